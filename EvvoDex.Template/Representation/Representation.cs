/*
 * Holds, for one client code, up to two representer names and two related data strings, and keeps
 * a serializable collection of these entries. The collection builds entries from a client code and
 * a representer array, then searches them by client code. It can also list the clients a given
 * user represents. Entries round-trip through SerializationInfo under the keys "Representer",
 * "RepData" and "Client". The collection keeps its own deserialization info, and later Add calls
 * reuse it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Xml.Serialization;
using System.Runtime.Remoting;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts;

namespace EvvoDex.Template.Representation
{
    /// <summary>
    /// 代表者付き得意先の代表者を示すクラス
    /// </summary>
    [Serializable]
    public class Representation : ObjectBase
    {
        /// <summary>
        /// 代表者の配列
        /// </summary>
        private string[] representer = new string[2];
        /// <summary>
        /// 代表者データの配列
        /// </summary>
        private string[] repData = new string[2];
        /// <summary>
        /// 得意先コード
        /// </summary>
        private string client = string.Empty;

        public Representation()
        {
        }

        /// <summary>
        /// Deserialization constructor. Each value is read in its own try block, so a missing or
        /// mistyped key resets only that value: the arrays become two-element arrays and the client
        /// becomes empty.
        /// </summary>
        public Representation(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            try
            {
                this.Representer = (string[])info.GetValue("Representer", typeof(string[]));
            }
            catch { this.Representer = new string[2]; }

            try
            {
                this.RepData = (string[])info.GetValue("RepData", typeof(string[]));
            }
            catch { this.RepData = new string[2]; }

            try
            {
                this.Client = (string)info.GetValue("Client", typeof(string));
            }
            catch { this.Client = string.Empty; }
        }

        public string[] Representer
        {
            get { return representer; }
            set { representer = value; }
        }

        public string[] RepData
        {
            get { return repData; }
            set { repData = value; }
        }

        public string Client
        {
            get { return client; }
            set { client = value; }
        }

        /// <summary>
        /// Writes the same three keys that the deserialization constructor reads back, so renaming
        /// one key on either side loses that value on load.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Representer", this.Representer);
            info.AddValue("RepData", this.RepData);
            info.AddValue("Client", this.Client);
        }
    }

    /// <summary>
    /// 代表者付き得意先のコレクションクラス
    /// </summary>
    [Serializable]
    public class RepresentCollection : CollectionBase<Representation>
    {
        /// <summary>
        /// Set only by the deserialization constructor and kept for later calls to the two-argument
        /// Add. For a collection made with the default constructor it stays null.
        /// </summary>
        private SerializationInfo info;
        private StreamingContext context;

        public RepresentCollection()
        {
        }

        public RepresentCollection(SerializationInfo _info, StreamingContext _context)
            : base(_info, _context)
        {
            this.info = _info;
            this.context = _context;
        }

        /// <summary>
        /// クライアントを指定して、Representationのインスタンスを作成し、
        /// コレクションに追加するメソッド
        /// </summary>
        public void Add(string client, string[] representors)
        {
            Representation tmp = null;
            // A deserialized collection builds the new item from the kept data, so values not
            // overwritten below come from that data. Otherwise the item starts from default
            // values.
            if (this.info != null)
            {
                tmp = new Representation(this.info, this.context);
            }
            else
            {
                tmp = new Representation();
            }

            tmp.Client = client;
            // The caller's array is stored as is, so it may have any length, not just two.
            tmp.Representer = representors;

            this.Add(tmp);
        }

        /// <summary>
        /// newItemがtrueの場合、新しいRepresentationのインスタンスを作成し、
        /// コレクションに追加するメソッド
        /// </summary>
        public void Add(string client, string[] representors, bool newItem)
        {
            // When newItem is false, nothing is added.
            if (newItem)
            {
                Representation tmp = new Representation();
                tmp.Client = client;
                tmp.Representer = representors;

                this.Add(tmp);
            }
        }

        /// <summary>
        /// 指定したクライアントを持つインスタンスを取得するメソッド
        /// </summary>
        /// <returns>該当するインスタンス。無い場合はnull</returns>
        public Representation Find(string name)
        {
            // Linear search with ordinal string equality. It returns the first entry whose client
            // matches, so later duplicates are never found.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Client == name)
                {
                    return this[i];
                }
            }

            return null;
        }

        /// <summary>
        /// ログインユーザーが代表者となっている得意先の一覧を取得するメソッド
        /// </summary>
        internal List<string> GetRepList(string loginUser)
        {
            // Example: an entry with client "C" and representers {"A","B"}, searched with
            // loginUser "A", adds "C". An entry whose client is "A" is skipped.
            List<string> list = new List<string>();
            foreach (Representation rep in this)
            {
                for (int i = 0; i < rep.Representer.Length; i++)
                {
                    if (rep.Representer[i] == loginUser && loginUser != rep.Client && !list.Contains(rep.Client))
                    {
                        list.Add(rep.Client);
                        // Stops scanning this entry's representers once its client is added.
                        break;
                    }
                }
            }

            return list;
        }

        /// <summary>
        /// 指定したクライアントが登録済みかどうかを調べ、その位置を取得するメソッド
        /// </summary>
        internal bool IsRegistedClient(string clientName, ref int index)
        {
            // index is written only on a match. When the method returns false, the caller's value
            // stays unchanged.
            for (int i = 0; i < this.Count; i++)
            {
                if (this[i].Client == clientName)
                {
                    index = i;
                    return true;
                }
            }

            return false;
        }
    }
}
