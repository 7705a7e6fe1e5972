using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;
using EvvoDex.Core.Parts.Tables;

namespace EvvoDex.Template.Parts
{
    #region Class TableAtl 表 テンプレート用
    /// <summary>
    /// Table に、テンプレート用のサポート（セルの選択、罫線の移動、差し込みデータ）を追加したパーツです。
    /// </summary>
    [Serializable]
    public class TableAtl : Table
    {
        #region Properties

        #region FieldNames
        private ArrayList _fieldNames;

        /// <summary>
        /// フィールド名
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldNames
        {
            get { return _fieldNames; }
            set { _fieldNames = value; }
        }
        #endregion

        #region FieldDatas
        private ArrayList _fieldDatas;

        /// <summary>
        /// フィールドのデータ
        /// </summary>
        [Browsable(false)]
        public virtual ArrayList FieldDatas
        {
            get { return _fieldDatas; }
            set { _fieldDatas = value; }
        }
        #endregion

        #region CellSelected
        [NonSerialized]
        private bool _cellSelected;

        /// <summary>
        /// セルが選択されていれば true。
        /// </summary>
        [Browsable(false)]
        public bool CellSelected
        {
            get { return this._cellSelected; }
        }
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// 新しいインスタンスを初期化します。
        /// </summary>
        public TableAtl()
        {
        }

        /// <summary>
        /// sourceの値を、新しいオブジェクトにコピーします。
        /// </summary>
        protected TableAtl(TableAtl source)
            : base(source)
        {
        }

        /// <summary>
        /// シリアライズされたデータから新しいインスタンスを初期化します。
        /// </summary>
        protected TableAtl(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion

        #region Clone
        /// <summary>
        /// ディープなコピーを行います。
        /// </summary>
        public override PartsBase Clone()
        {
            return new TableAtl(this);
        }
        #endregion

        #region GetObjectData
        /// <summary>
        /// シリアル化に必要なデータを提供します。
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }
        #endregion

        #region セルと罫線の編集
        /// <summary>
        /// point（部品の単位、回転前の座標）にあるセルを選択します。
        /// </summary>
        public void SelectCell(PointD point, double tolerance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 選択したセルの罫線（border が true なら外枠）の線を返します。
        /// </summary>
        public List<Pen> GetCellLineStyles(bool border)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 罫線（lineType 1:縦, 2:横）の lineIndex 番を offset だけ動かします。
        /// </summary>
        public void MoveLine(int lineType, int lineIndex, SizeD offset)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// 動かした罫線の位置を destination から取り込みます。
        /// </summary>
        public void UpdateLinePosition(PartsBase destination, int lineType, int lineIndex)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
    #endregion
}
