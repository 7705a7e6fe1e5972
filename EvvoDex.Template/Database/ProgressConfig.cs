using System;
using System.Collections.Generic;
using EvvoDex.Template.Common;

namespace EvvoDex.Template.Database
{
    /// <summary>
    /// 処理中系のクラスの基本になるクラス
    /// </summary>
    public class ProgressConfig
    {
        /// <summary>
        /// Subclasses declare their own MsgList, which hides this one; each enum's values index
        /// into that class's messageList.
        /// </summary>
        public enum MsgList : int
        {
        /// <summary>
        /// 初期化
        /// </summary>
            Default,
        }

        #region メンバ変数

        #region メッセージ用

        /// <summary>
        /// メッセージリストです。
        /// </summary>
        protected List<string> messageList = new List<string>();

        /// <summary>
        /// タイトル
        /// </summary>
        protected string title = string.Empty;

        /// <summary>
        /// タイプ
        /// </summary>
        protected ProgressViewType type = ProgressViewType.WithoutCancel;

        #endregion

        #region 処理中ウィンドウサイズ設定用

        /// <summary>
        /// サイズ幅
        /// </summary>
        protected int width = 0;

        /// <summary>
        /// サイズ高さ
        /// </summary>
        protected int height = 0;

        #endregion

        #region キャンセルいするか

        /// <summary>
        /// あったらtrue
        /// </summary>
        private bool cancel = false;

        /// <summary>
        /// ちゃんと終了したらtrue
        /// </summary>
        private bool trueEnd = true;

        #endregion

        #endregion

        #region プロパティ

        /// <summary>
        /// 幅
        /// </summary>
        public int Width
        {
            // Stays 0 unless a subclass's SetSize assigns it.
            get { return this.width; }
        }

        /// <summary>
        /// 高さ
        /// </summary>
        public int Height
        {
            get { return this.height; }
        }

        /// <summary>
        /// メッセージリストを返します。
        /// </summary>
        public List<string> MessageList
        {
            // Returns the live list, so callers that add or remove entries change this instance's
            // messages.
            get { return this.messageList; }
        }

        /// <summary>
        /// タイトル
        /// </summary>
        public string Title
        {
            get { return this.title; }
        }

        /// <summary>
        /// タイプ
        /// </summary>
        public ProgressViewType Type
        {
            get { return this.type; }
        }

        /// <summary>
        /// キャンセルしたならtrue
        /// </summary>
        public bool Cancel
        {
            // Settable by callers to record a cancel request; it defaults to false and nothing in
            // this class reads it.
            get { return this.cancel; }
            set { this.cancel = value; }
        }

        /// <summary>
        /// 正常に終了したならtrue
        /// </summary>
        public bool TrueEnd
        {
            // Starts true, so a run counts as having ended normally unless a caller sets it false.
            get { return this.trueEnd; }
            set { this.trueEnd = value; }
        }

        #endregion

        #region 初期化

        /// <summary>
        /// 初期化
        /// </summary>
        public ProgressConfig()
        {
            // Runs from the base constructor, so each override executes before any field
            // initializer or constructor body of a subclass; overrides must read only base fields
            // and external state.
            this.Initialize();
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void Initialize()
        {
            // Messages, title, type and size are filled once here; later changes to the inputs
            // they read do not alter an existing instance.
            this.SetMessages();
            this.SetTitle();
            this.SetType();
            this.SetSize();
        }

        /// <summary>
        /// メッセージの設定
        /// </summary>
        protected virtual void SetMessages()
        {
            // ここは継承クラスに作成する
        }

        /// <summary>
        /// 表示タイプの設定
        /// </summary>
        protected virtual void SetType()
        {
            // ここは継承クラスに作成する
        }

        /// <summary>
        /// タイトルの設定
        /// </summary>
        protected virtual void SetTitle()
        {
            // ここは継承クラスに作成する
        }

        /// <summary>
        /// サイズの設定
        /// </summary>
        protected virtual void SetSize()
        {
            // ここは継承クラスに作成する
        }
        #endregion
    }
}
