/*
 * Holds named row colours grouped into tables keyed by a field name, plus a bundle of five tables
 * for insertion. Each class copies through a Clone(source) method that builds the result from its
 * argument rather than from this. Each class saves through GetObjectData with a version entry that
 * the protected constructor checks before reading. Edits are tracked by isModified flags that
 * setters raise; a table's own flag covers only Field, and row edits are found through
 * CheckColorRowModified.
 */
namespace EvvoDex.Template.CftDrawing.Fx20
{
    using EvvoDex.Core.Common;
    using System;
    using System.Drawing;
    using Color = System.Drawing.Color;
    using System.Runtime.Serialization;
    using System.Security.Permissions;

    [Serializable]
    public class ColorRows : ObjectBase
    {
        /// <summary>
        /// Set by the setters when a new value differs and never cleared here; the deserialization
        /// constructor writes fields directly, so a loaded row starts unmodified.
        /// </summary>
        private bool isModified;
        private string _name;
        private Color _rowColor;

        public bool IsModified
        {
            get { return this.isModified; }
        }

        public string Name
        {
            get { return this._name; }
            set
            {
                if (this._name != value)
                {
                    this.isModified = true;
                }
                this._name = value;
            }
        }

        public Color RowColor
        {
            get { return this._rowColor; }
            set
            {
                // Color equality compares more than ARGB: Color.White and Color.FromArgb(255, 255,
                // 255) are unequal, so assigning the latter marks the row modified.
                if (this._rowColor != value)
                {
                    this.isModified = true;
                }
                this._rowColor = value;
            }
        }

        public ColorRows()
        {
            this._name = string.Empty;
            this._rowColor = Color.White;
        }

        /// <summary>
        /// Values go through the setters, so the copy reports IsModified whenever they differ from
        /// the defaults: a source with RowColor Color.Red gives a modified copy, while one with an
        /// empty Name and Color.White does not.
        /// </summary>
        public ColorRows Clone(ColorRows source)
        {
            ColorRows rtn = new ColorRows()
            {
                Name = source.Name,
                RowColor = source.RowColor

            };
            return rtn;
        }

        public Version CurrentVersion
        {
            get
            {
                return new Version(1, 0);
            }
        }

        protected ColorRows(SerializationInfo info, StreamingContext context)
        {
            // Below version 1.0 nothing is read, and since the parameterless constructor does not
            // run here, _name stays null and _rowColor stays Color.Empty.
            Version ver = (Version)info.GetValue("ColorRows_Version", typeof(Version));
            if (ver >= new Version(1, 0))
            {
                this._name = (string)info.GetValue("Name", typeof(string));
                this._rowColor = (Color)info.GetValue("Color", typeof(Color));

            }
        }

        /// <summary>
        /// The keys written here must match those the protected constructor reads; LinkDemand
        /// requires the immediate caller to hold serialization-formatter permission.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ColorRows_Version", this.CurrentVersion);
            info.AddValue("Name", this._name);
            info.AddValue("Color", this._rowColor);
        }
    }

    [Serializable]
    public class ColorTable : ObjectBase
    {
        /// <summary>
        /// Row count of a newly constructed table only; arrays supplied by the Table setter, Clone
        /// or deserialization keep their own length.
        /// </summary>
        public const int colorRowsMax = 40;

        private bool isModified;
        private ColorRows[] _table = new ColorRows[colorRowsMax];
        private TableSetItem _tableset;
        private string _field;

        private ColorRows _defaultColor;


        public bool IsModified
        {
            get { return this.isModified; }
            set { this.isModified = value; }
        }

        public TableSetItem TableSet
        {
            get { return this._tableset; }
            set { this._tableset = value; }
        }

        public string Field
        {
            get
            {
                return this._field;
            }
            set
            {
                if (this._field != value)
                {
                    this.isModified = true;
                }
                this._field = value;
            }
        }

        public ColorRows[] Table
        {
            get { return this._table; }
            set { this._table = value; }
        }

        public ColorRows DefaultColor
        {
            get { return this._defaultColor; }
            set { this._defaultColor = value; }
        }

        /// <summary>
        /// Every slot gets a fresh row, so Table has no null entries after this constructor.
        /// Setting the default to black goes through the setter and so marks that row modified.
        /// </summary>
        public ColorTable()
        {
            this._tableset = TableSetItem._a;
            this._field = string.Empty;
            for (int i = 0; i < this._table.Length; ++i)
            {
                this._table[i] = new ColorRows();
            }

            this._defaultColor = new ColorRows();
            this._defaultColor.Name = string.Empty;
            this._defaultColor.RowColor = Color.Black;
        }

        public ColorTable Clone(ColorTable source)
        {
            ColorTable rtn = new ColorTable();

            // Rows are copied one by one, so editing the result's rows leaves the source
            // unchanged.
            ColorRows[] table = new ColorRows[source.Table.Length];
            for (int i = 0; i < source.Table.Length; i++)
            {
                table[i] = source.Table[i].Clone(source.Table[i]);
            }

            rtn.Field = source.Field;
            rtn.Table = table;
            rtn.TableSet = source.TableSet;
            rtn.DefaultColor = source.DefaultColor;
            return rtn;
        }

        public Version CurrentVersion
        {
            get
            {
                return new Version(1, 0);
            }
        }

        protected ColorTable(SerializationInfo info, StreamingContext context)
        {
            Version ver = (Version)info.GetValue("ColorTable_Version", typeof(Version));
            if (ver >= new Version(1, 0))
            {
                TableSet = (TableSetItem)info.GetValue("TableSet", typeof(TableSetItem));
                this.Field = (string)info.GetValue("Field", typeof(string));
                this.Table = (ColorRows[])info.GetValue("Table", typeof(ColorRows[]));
                // GetValue throws when the DefaultColor entry is absent, so such data falls back
                // to the black, unnamed default that the parameterless constructor builds.
                try
                {
                    this.DefaultColor = (ColorRows)info.GetValue("DefaultColor", typeof(ColorRows));
                }
                catch
                {
                    this.DefaultColor = new ColorRows();
                    this.DefaultColor.Name = string.Empty;
                    this.DefaultColor.RowColor = Color.Black;
                }
            }
            // The Field setter above raised isModified, because the field started as null here and
            // any loaded string differs. The flag is cleared so that a loaded table starts
            // unmodified.
            isModified = false;
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ColorTable_Version", this.CurrentVersion);
            info.AddValue("TableSet", this.TableSet);
            info.AddValue("Field", this.Field);
            info.AddValue("Table", this.Table);
            info.AddValue("DefaultColor", this.DefaultColor);
        }

        /// <summary>
        /// Stops at the first row reporting IsModified; an empty Table gives false.
        /// </summary>
        internal bool CheckColorRowModified()
        {
            for (int i = 0; i < Table.Length; ++i)
            {
                if (Table[i].IsModified)
                {
                    return true;
                }
            }
            return false;
        }
    }

    [Serializable]
    public class InsertColorTable : ObjectBase
    {
        private ColorTable[] _colortable = new ColorTable[] { new ColorTable() , new ColorTable()
            , new ColorTable() , new ColorTable() , new ColorTable() };
        public ColorTable[] ColorTable
        {
            get
            {
                return _colortable;
            }
            set
            {
                _colortable = value;
            }

        }

        public InsertColorTable()
        {
        }

        /// <summary>
        /// Each table goes through ColorTable.Clone, and the array is sized from source rather than
        /// from the default five.
        /// </summary>
        public InsertColorTable Clone(InsertColorTable source)
        {
            InsertColorTable rtn = new InsertColorTable();

            ColorTable[] table = new ColorTable[source.ColorTable.Length];
            for (int i = 0; i < source.ColorTable.Length; i++)
            {
                table[i] = source.ColorTable[i].Clone(source.ColorTable[i]);
            }

            rtn.ColorTable = table;

            return rtn;
        }

        public Version CurrentVersion
        {
            get
            {
                return new Version(1, 0);
            }
        }

        protected InsertColorTable(SerializationInfo info, StreamingContext context)
        {
            Version ver = (Version)info.GetValue("InsertColorTable_Version", typeof(Version));
            if (ver >= new Version(1, 0))
            {
                // For a version below 1.0 the five default tables from the field initializer
                // remain.
                ColorTable = (ColorTable[])info.GetValue("ColorTable", typeof(ColorTable[]));
            }
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("InsertColorTable_Version", this.CurrentVersion);
            info.AddValue("ColorTable", this.ColorTable);
        }
    }
}
