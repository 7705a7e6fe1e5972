/*
 * Keeps one shared list of open documents and tracks the active one by path in ActivePath rather
 * than by index. Documents are matched by PathName, and lookups return the first match. AddDoc
 * turns a path with no extension into an empty string unless the document is named dummy, so
 * unsaved documents match each other. GetDoc, which most lookups use, also makes the found
 * document active, so queries such as CheckChangeDoc and GetCloseNextDoc switch ActivePath too.
 */
namespace EvvoDex.Template.Documents
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class Binder
    {
        /// <summary>
        /// Created on the first GetInstance call and shared by all callers.
        /// </summary>
        private static Binder manager;

        private string activePath = string.Empty;
        public string ActivePath
        {
            get
            {
                return this.activePath;
            }
            set
            {
                this.activePath = value;
            }
        }

        private List<Document> docCollection = new List<Document>();
        public List<Document> DocCollection
        {
            get
            {
                return this.docCollection;
            }
            set
            {
                this.docCollection = value;
            }
        }

        private Binder()
        {
        }

        public static Binder GetInstance()
        {
            if (manager == null)
            {
                manager = new Binder();
            }

            return manager;
        }

        internal void ClearDocCollection()
        {
            this.DocCollection.Clear();
        }

        /// <summary>
        /// Returns null when index is at or past Count; a negative index throws from the list
        /// indexer.
        /// </summary>
        public Document GetDoc(int index)
        {
            if (this.DocCollection.Count <= index)
            {
                return null;
            }

            Document doc = this.DocCollection[index];
            this.ActivePath = doc.PathName;

            return doc;
        }

        /// <summary>
        /// With several unsaved documents sharing the empty path, this returns the earliest.
        /// </summary>
        public Document GetDoc(string path)
        {
            foreach (Document doc in this.DocCollection)
            {
                if (doc.PathName == path)
                {
                    this.ActivePath = path;
                    return doc;
                }
            }

            return null;
        }

        internal Document GetCurrentDoc()
        {
            return this.GetDoc(this.ActivePath);
        }

        /// <summary>
        /// Example: PathName "draft" has no extension, so it becomes empty and the document
        /// replaces an existing unsaved entry in place; "draft.ext" with no match is registered as
        /// new.
        /// </summary>
        public void AddDoc(Document doc)
        {
            if (doc.Name == string.Empty)
            {
                return;
            }

            if ((Path.GetExtension(doc.PathName) == string.Empty) && (doc.Name != "dummy"))
            {
                doc.PathName = string.Empty;
            }

            Document regDoc = this.GetDoc(doc.PathName);
            if (regDoc == null)
            {
                this.NewDocRegist(doc);
            }
            else
            {
                int index = this.DocCollection.IndexOf(regDoc);
                this.DocUpdate(doc, index);
            }
        }

        /// <summary>
        /// True only when the last entry is named dummy and has the configured DummyPathName; an
        /// empty list gives false.
        /// </summary>
        internal bool GetReadyDummyReplace()
        {
            if (this.DocCollection.Count > 0)
            {
                if ((this.DocCollection[DocCollection.Count - 1].Name == "dummy") && (this.DocCollection[DocCollection.Count - 1].PathName == Properties.Settings.Default.DummyPathName))
                {
                    return true;
                }
            }
            return false;
        }

        internal void DocUpdate(Document doc, int index)
        {
            this.DocCollection[index] = doc;
            this.ActivePath = doc.PathName;
        }

        /// <summary>
        /// The current document and its index are taken before the add changes ActivePath. The new
        /// GUID is written to the argument itself before its clone is stored.
        /// </summary>
        private Document NewDocRegist(Document doc)
        {
            bool noSeveFilename = false;
            Document currentDoc = this.GetCurrentDoc();
            int noEditIndex = this.GetDocIndex(currentDoc);

            doc.MyGuid = Guid.NewGuid();
            if (ActivePath == string.Empty)
            {
                noSeveFilename = true;
            }
            this.ActivePath = doc.PathName;
            this.DocCollection.Add(doc.Clone());
            // An unsaved, unedited previous document is dropped: ActivePath was empty and none of
            // its four flags is set. The add appended at the end, so noEditIndex still points at
            // that document, and the last element returned below is the new document.
            if (noSeveFilename && noEditIndex > -1 && 
                            (!currentDoc.IsModified && !currentDoc.DbModified && !currentDoc.AvhModified && !currentDoc.TmModified))
            {
                this.RemoveDoc(noEditIndex);
            }
            return DocCollection[DocCollection.Count - 1];
        }

        internal void RemoveDoc(int index)
        {
            this.DocCollection.RemoveAt(index);
        }

        internal void RemoveDoc(Document doc)
        {
            this.DocCollection.Remove(doc);
        }

        /// <summary>
        /// Unlike DocUpdate, this leaves ActivePath unchanged; it returns false when no entry has
        /// that path.
        /// </summary>
        internal bool ReplaceDoc(Document doc, string path)
        {
            bool rtn = false;
            for (int i = 0; i < DocCollection.Count; i++)
            {
                if (DocCollection[i].PathName == path)
                {
                    DocCollection[i] = doc;
                    return true;
                }

            }
            return rtn;
        }

        internal bool ReplaceConvDoc(Document doc, int index)
        {
            DocCollection[index] = doc;
            return true;
        }

        internal List<string> GetDocNames()
        {
            List<string> names = new List<string>();
            foreach (Document doc in this.docCollection)
            {
                names.Add(doc.Name);
            }

            return names;
        }

        /// <summary>
        /// The argument's path is normalised as AddDoc does, so an extension-less document finds
        /// the stored empty-path entry.
        /// </summary>
        internal int GetDocIndex(Document document)
        {
            if (document == null)
            {
                return -1;
            }

            int count = 0;
            foreach (Document doc in this.docCollection)
            {
                string path = document.PathName;
                if (Path.GetExtension(path) == string.Empty)
                {
                    path = string.Empty;
                }
                if (path == doc.PathName)
                {
                    return count;
                }
                count++;
            }
            return -1;
        }

        /// <summary>
        /// Picks the next entry, or the previous one if the current is last. Example: with three
        /// documents and the current at index 2, index 1 is returned and becomes active via GetDoc.
        /// Returns null when the current is missing or is the only document.
        /// </summary>
        internal Document GetCloseNextDoc()
        {
            Document next = null;

            int index = this.DocCollection.IndexOf(GetCurrentDoc());
            if(index == -1)
            {
                return null;
            }

            if (this.DocCollection.Count == 1)
            {
                return null;
            }
            else if (index + 1 < this.DocCollection.Count)
            {
                next = GetDoc(index + 1);
            }
            else
            {
                next = GetDoc(index - 1);
            }

            return next;
        }
        internal int GetDocCount()
        {
            return this.DocCollection.Count;
        }

        /// <summary>
        /// GetDoc(newIndex) makes that document active when it exists.
        /// </summary>
        internal bool CheckChangeDoc(int newIndex)
        {
            Document curentDoc = this.GetCurrentDoc();
            Document regdoc = this.GetDoc(newIndex);

            if (curentDoc == null || regdoc == null)
            {
                return true;
            }

            if (curentDoc.PathName != regdoc.PathName)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Compares paths only, so another unsaved document with an empty path also counts as
        /// active.
        /// </summary>
        internal bool IsActiveDoc(Document regDoc)
        {
            if (this.ActivePath != regDoc.PathName)
            {
                return false;
            }
            return true;
        }

        internal bool NoNameFileNoEdit()
        {
            bool rtn = false;
            int index = NoNameFileIndex();
            if ((index > 0) && (!this.docCollection[index].IsModified) && (!this.docCollection[index].DbModified) &&
                    (!this.docCollection[index].AvhModified) && (!this.docCollection[index].TmModified))
            {
                rtn = true;
            }
            return rtn;
        }

        public int NoNameFileIndex()
        {
            int count = 0;
            foreach (Document doc in this.docCollection)
            {
                if (Path.GetExtension(doc.PathName) == string.Empty)
                {
                    return count;
                }
                count++;
            }
            return -1;
        }

        /// <summary>
        /// An out-of-range index yields a new GUID on every call, so two such results will not
        /// match; a negative index throws.
        /// </summary>
        internal Guid GetGuid(int docIndex)
        {
            if (this.DocCollection.Count > docIndex)
            {
                return this.DocCollection[docIndex].MyGuid;
            }
            else
            {
                return Guid.NewGuid();
            }
        }

        /// <summary>
        /// Skips the configured dummy path, so only a real unsaved document is returned.
        /// </summary>
        internal Document GetNewRegistDoc()
        {
            foreach (Document doc in this.DocCollection)
            {
                if ((Path.GetExtension(doc.PathName) == string.Empty) && (doc.PathName != Properties.Settings.Default.DummyPathName))
                {
                    return doc;
                }
            }
            return null;
        }
    }
}
