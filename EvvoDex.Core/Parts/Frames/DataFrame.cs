/*
 * Binds a frame to one column of a FrameTable and shows that column's data for the table's current
 * page. The column is found by matching ColumnName against column captions. Assigning a table or a
 * column name, and each PageIndexChanged from the bound table, runs ResetText. ResetText first
 * rebuilds the field lists with ResetFieldAttr and then lets FrameBase push the Text getter's
 * value into the internal part. Render refreshes the column title and field lists before drawing.
 * Only the column name is serialized, so the table must be assigned again after deserialization.
 */
using System;
using System.Collections;
using System.Data;
using System.ComponentModel;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// This class cannot be modified.
	/// </summary>
	[Serializable()]
	public class DataFrame : FrameBase
	{
		/// <summary>
		/// Each constructor calls this first, so no DataFrame can be created, copied or
		/// deserialized while the license flag is false; the NotSupportedException reaches the
		/// caller.
		/// </summary>
		private void checkProtectState()
		{
			if (!ProtectKeys.License.DataFrame)
			{
				throw new System.NotSupportedException("This feature has not been released for protection.");
			}
		}

		public override string Text
		{
			get
			{
                // Reads from FieldDatas, the list ResetFieldAttr fills from the table, using
                // ColumnIndex minus 3. When the list holds exactly 67 entries, the entry at
                // ColumnIndex itself is returned instead. Example: ColumnIndex 5 with a list of 10
                // entries returns entry 2.
                if (this.FrameTable != null && ColumnIndex >= 3 && ((IFrameInternalParts)InternalParts).FieldDatas[ColumnIndex - 3] != null)
				{
					if (((IFrameInternalParts)InternalParts).FieldDatas.Count == 67)
					{
						return ((IFrameInternalParts)InternalParts).FieldDatas[ColumnIndex].ToString();
					}
					return ((IFrameInternalParts)InternalParts).FieldDatas[ColumnIndex - 3].ToString();
				}
				// When a table is bound but no usable entry exists (ColumnIndex -1 or below 3, or
				// a null entry), the text is empty; only an unbound frame falls back to the stored
				// FrameBase.Text.
				if (FrameTable != null)
				{
					return string.Empty;
				}
				return base.Text;
			}
		}

		/// <summary>
		/// Filled in CreateEventHandler; keeping one delegate instance lets the FrameTable setter
		/// remove exactly the handler it added.
		/// </summary>
		protected EventHandler FrameTable_PageIndexChanged_EventHandler;

		private FrameTable _frameTable = null;
		[Browsable(false)]
		public virtual FrameTable FrameTable
		{
			get
			{
				return this._frameTable;
			}
			set
			{
				// Reassigning the same table does nothing. Otherwise the handler moves from the
				// old table to the new one. Text is refreshed only when a table is attached, so
				// setting null leaves the last text in place.
				if (value != this._frameTable)
				{
					if (this._frameTable != null)
					{
						this._frameTable.PageIndexChanged -= FrameTable_PageIndexChanged_EventHandler;
					}
					this._frameTable = value;
					if (this._frameTable != null)
					{
						this._frameTable.PageIndexChanged += FrameTable_PageIndexChanged_EventHandler;
						this.ResetText();
					}
				}
			}
		}

		public virtual int ColumnIndex
		{
			get
			{
				// Resolved by caption lookup on every read and never cached, so changing captions
				// or swapping tables changes the result without touching ColumnName.
				return this.ColumnCaptionIndex(this.ColumnName);
			}
		}

		private string _columnName = string.Empty;
		public virtual string ColumnName
		{
			get
			{
				return this._columnName;
			}
			set
			{
				string val = value;
				// An equal name does nothing; a new name rebuilds the field lists and text between
				// BeginUpdate and EndUpdate.
				if (val != this._columnName)
				{
					base.BeginUpdate();
					this._columnName = val;
					this.ResetText();
					base.EndUpdate(true);
				}
			}
		}

		public DataFrame()
		{
			checkProtectState();
		}
		protected DataFrame(Core.Parts.Frames.DataFrame source)
			: base(source)
		{
			checkProtectState();
			// The column name is set before the table so that the refresh triggered by the
			// FrameTable setter looks up the right column. The copy shares the source's table
			// object and subscribes to the same page changes.
			this._columnName = source.ColumnName;
			this.FrameTable = source.FrameTable;
		}

		public override PartsBase Clone()
		{
			return new Core.Parts.Frames.DataFrame(this);
		}

		public override void Copy(object sender)
		{
			// Throws InvalidCastException for anything that is not a DataFrame, including null.
			Core.Parts.Frames.DataFrame source = sender as Core.Parts.Frames.DataFrame;
			if (source == null)
			{
				throw new System.InvalidCastException();
			}

			base.BeginUpdate();
			base.Copy(source);
			this._columnName = source.ColumnName;
			this.FrameTable = source.FrameTable;
			base.EndUpdate(false);
		}

		public System.Version CurrentVersion
		{
			get
			{
				return new Version(1, 0);
			}
		}

		protected DataFrame(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			checkProtectState();

			// Data below version 1.0 is skipped, leaving ColumnName empty. Setting it through the
			// property runs ResetText, but no table is restored, so the frame stays unbound until
			// one is assigned.
			if ((Version)info.GetValue("DataFrame_Version", typeof(Version)) >= new Version(1, 0))
			{
				ColumnName = (string)info.GetValue("ColumnName", typeof(string));
			}
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("DataFrame_Version", this.CurrentVersion);
			info.AddValue("ColumnName", this.ColumnName);
		}

		public override void Dispose()
		{
			// Detaching the table removes this frame's PageIndexChanged handler from it before the
			// base cleanup runs.
			this.FrameTable = null;
			base.Dispose();
		}

		protected override void CreateEventHandler()
		{
			base.CreateEventHandler();
			this.FrameTable_PageIndexChanged_EventHandler = new EventHandler(FrameTable_PageIndexChanged);
		}

		protected virtual void FrameTable_PageIndexChanged(object sender, EventArgs e)
		{
			// Ignores page changes from any sender other than the table currently bound.
			if (sender == FrameTable)
			{
				ResetText();
			}
		}

		public override void Render(object drawingObject)
		{
			if (this.FrameTable != null && ColumnIndex >= 0)
			{
				// The matched column's caption becomes the internal part's column title. A bound
				// table with no matching column clears the title, and an unbound frame leaves the
				// title untouched.
				string caption = this.FrameTable.DataTable.Columns[ColumnIndex].Caption;
				((IFrameInternalParts)InternalParts).ColumnTitle = caption;
			}
			else if (FrameTable != null)
			{
				((IFrameInternalParts)InternalParts).ColumnTitle = string.Empty;
			}
			
			// The field lists are rebuilt right before drawing, so the rendered data matches the
			// table's current page even if no ResetText ran since the last change.
			ResetFieldAttr();

			if (base.Temporary)
			{
				base.RenderTemporary(drawingObject);
			}
			else
			{
				base.Render(drawingObject);
			}
		}

		/// <summary>
		/// Returns the ordinal of the first column whose non-empty caption equals the argument, or
		/// -1 when there is no table or no match. Example: with captions "", "Code" and "Name", the
		/// argument "Name" gives 2. An empty argument never matches, because empty captions are
		/// skipped.
		/// </summary>
		private int ColumnCaptionIndex(string caption)
		{
			if (this._frameTable == null)
			{
				return -1;
			}

			foreach (DataColumn item in this._frameTable.DataTable.Columns)
			{
				if (!string.IsNullOrEmpty(item.Caption) && item.Caption == caption)
				{
					return item.Ordinal;
				}
			}

			return -1;
		}

		protected override void ResetText()
		{
			// The field lists must be rebuilt before base.ResetText, because that reads the Text
			// getter, which indexes FieldDatas.
			this.ResetFieldAttr();
			
			base.ResetText();
		}

		public void ResetFieldAttr()
		{
			// Does nothing unless both an internal part and a table exist. New lists replace the
			// old ones. Entry k of FieldNames and FieldDatas belongs to table column
			// DataColumnFirstIndex + k: the names hold that column's caption, and the data holds
			// the FrameTable indexer's value for that column at the current PageIndex.
			if (InternalParts != null && this.FrameTable != null)
			{
				((IFrameInternalParts)InternalParts).FieldNames = new ArrayList();
				((IFrameInternalParts)InternalParts).FieldDatas = new ArrayList();
                for (int i = ConfigSettings.FrameTable.DataColumnFirstIndex; i < this.FrameTable.DataTable.Columns.Count; i++)
				{
					((IFrameInternalParts)InternalParts).FieldNames.Add(this.FrameTable.DataTable.Columns[i].Caption);
					((IFrameInternalParts)InternalParts).FieldDatas.Add(this.FrameTable[i, this.FrameTable.PageIndex]);
				}
			}
		}

		public void UpdateImageSource()
		{
			// Sends the current Text to the internal part through UpdateData; unlike ResetText, it
			// neither stores the value nor resizes the frame.
			base.UpdateText();
		}
	}
}
