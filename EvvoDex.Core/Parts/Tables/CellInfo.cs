using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Text;

namespace EvvoDex.Core.Parts.Tables
{
	/// <summary>
	/// One cell: group and area numbers, fill style, four side frames, text and a view flag.
	/// Setters notify only on real change.
	/// </summary>
	[Serializable]
	public class CellInfo : ObjectBase
	{
		private int _groupNo;
		private int _fillAreaNo;
		private int _borderAreaNo;
		private bool _allView;

		#region Public Properties
		public int GroupNo
		{
			get { return _groupNo; }
			set
			{
				if (value != _groupNo)
				{
					BeginUpdate();
					_groupNo = value;
					EndUpdate(true);
				}
			}
		}

		public int FillAreaNo
		{
			get { return _fillAreaNo; }
			set
			{
				if (value != _fillAreaNo)
				{
					BeginUpdate();
					_fillAreaNo = value;
					EndUpdate(true);
				}
			}
		}

		public int BorderAreaNo
		{
			get { return _borderAreaNo; }
			set
			{
				if (value != _borderAreaNo)
				{
					BeginUpdate();
					_borderAreaNo = value;
					EndUpdate(true);
				}
			}
		}
		/// <summary>
		/// Gets or sets the cell style.
		/// </summary>
		/// <exception cref="ArgumentNullException">The cell style is null.</exception>
		public CellStyle CellStyle
		{
			get { return _cellStyle; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				if (value != _cellStyle)
				{
					BeginUpdate();
					_cellStyle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the four style structures for the cell.
		/// </summary>
		/// <exception cref="ArgumentNullException">FrameStyles are null.</exception>
		public FrameStyle[] FrameStyle
		{
			get { return _frameStyle; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				// Only the array reference is compared; writing into elements of the returned
				// array raises no notification.
				if (value != _frameStyle)
				{
					BeginUpdate();
					_frameStyle = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets the text object.
		/// </summary>
		/// <exception cref="ArgumentNullException">The text object is null.</exception>
		public TextBase Text
		{
			get { return _text; }
			set
			{
				if (value == null)
					throw new ArgumentNullException();
				if (value != _text)
				{
					BeginUpdate();
					_text = value;
					EndUpdate(true);
				}
			}
		}

		/// <summary>
		/// Gets or sets a View of a matrix.
		/// </summary>
		public bool AllView
		{
			get { return _allView; }
			set
			{
				if (value != _allView)
				{
					BeginUpdate();
					_allView = value;
					EndUpdate(true);
				}
			}
		}
		#endregion


		#region Private members
		/// <summary>
		/// Every cell starts with its own CellStyle, frames and TextBase, so none of them is null
		/// after construction.
		/// </summary>
		private CellStyle _cellStyle = new CellStyle();

		// Four sides to the cell
		private FrameStyle[] _frameStyle = new FrameStyle[4];

		private TextBase _text = new TextBase();

		#endregion

		#region Constructor and Destructor
		/// <summary>
		/// The array has exactly four slots and every loop and serialization key assumes indices 0
		/// to 3.
		/// </summary>
		public CellInfo()
		{
			//Create structures for each of four sides of a cell.
			FrameStyle[0] = new FrameStyle();
			FrameStyle[1] = new FrameStyle();
			FrameStyle[2] = new FrameStyle();
			FrameStyle[3] = new FrameStyle();
		}
		/// <summary>
		/// FrameStyle[i] here writes into the array from the field initializer; the default
		/// constructor does not run, so those slots are null until this loop fills them.
		/// </summary>
		protected CellInfo(CellInfo source)
		{
			GroupNo = source.GroupNo;
			FillAreaNo = source.FillAreaNo;
			BorderAreaNo = source.BorderAreaNo;

			// Because it is a reference type, it requires a clone.
			CellStyle = source.CellStyle.Clone();
			for (int i = 0; i < 4; i++)
			{
				FrameStyle[i] = source.FrameStyle[i].Clone();
			}
			// Cast through PartsBase to reach its Clone, whose result is cast back to TextBase.
			Text = (TextBase)((PartsBase)source.Text).Clone();

			AllView = source.AllView;
		}
		#endregion

		#region Implement ICloneable

		public virtual CellInfo Clone()
		{
			return new CellInfo(this);
		}

		#endregion

		#region Implement ObjectBase

		public override void Copy(object sender)
		{
			CellInfo copy = sender as CellInfo;
			if (copy == null)
				throw new InvalidCastException();

			BeginUpdate();
			base.Copy(copy);

			//プロパティをコピーします。
			GroupNo = copy.GroupNo;
			FillAreaNo = copy.FillAreaNo;
			BorderAreaNo = copy.BorderAreaNo;

			//Because it is a reference type, it requires a clone.
			CellStyle = copy.CellStyle.Clone();
			// Element assignment bypasses the FrameStyle setter, so replacing the sides raises no
			// notification of its own.
			for (int i = 0; i < 4; i++)
			{
				FrameStyle[i] = copy.FrameStyle[i].Clone();
			}
			Text = (TextBase)((PartsBase)copy.Text).Clone();

			AllView = copy.AllView;

			//Send a message about the end of the copy to the higher layer objects.
			EndUpdate(false);
		}

		#endregion

		#region Implement ISerializable

		public Version CurrentVersion
		{
			get { return new Version(1, 0); }
		}

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info">保存用データホルダーオブジェクト</param>
		/// <param name="context">保存時の転送コンテキスト</param>
		protected CellInfo(SerializationInfo info, StreamingContext context)
		{
			try
			{
				Version objVersion = (Version)info.GetValue("CellInfo_Version", typeof(Version));
				// All ten values are read only for version 1.0 or above; FrameStyle[0] to [3] fill
				// the array from the field initializer, whose slots are otherwise null.
				if (objVersion >= new Version(1, 0))
				{
					GroupNo = (int)info.GetValue("GroupNo", typeof(int));
					FillAreaNo = (int)info.GetValue("FillAreaNo", typeof(int));
					BorderAreaNo = (int)info.GetValue("BorderAreaNo", typeof(int));
					CellStyle = (CellStyle)info.GetValue("CellStyle", typeof(CellStyle));
					FrameStyle[0] = (FrameStyle)info.GetValue("FrameStyle0", typeof(FrameStyle));
					FrameStyle[1] = (FrameStyle)info.GetValue("FrameStyle1", typeof(FrameStyle));
					FrameStyle[2] = (FrameStyle)info.GetValue("FrameStyle2", typeof(FrameStyle));
					FrameStyle[3] = (FrameStyle)info.GetValue("FrameStyle3", typeof(FrameStyle));
					Text = (TextBase)info.GetValue("Text", typeof(TextBase));
					AllView = (bool)info.GetValue("AllView", typeof(bool));
				}
			}
			catch (SerializationException e)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}
		/// <summary>
		/// Object serialize
		/// </summary>
		/// <param name="info">串行化的数据存储对象</param>
		/// <param name="context">串行化目标</param>
		/// <exception cref="System.Security.SecurityException">执行操作的调用程序没有所需的许可权限.</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			try
			{
				info.AddValue("CellInfo_Version", CurrentVersion);
				info.AddValue("GroupNo", GroupNo);
				info.AddValue("FillAreaNo", FillAreaNo);
				info.AddValue("BorderAreaNo", BorderAreaNo);
				info.AddValue("CellStyle", CellStyle);
				// Each side is stored under its own key, FrameStyle0 to FrameStyle3; the reader
				// expects exactly these four.
				info.AddValue("FrameStyle0", FrameStyle[0]);
				info.AddValue("FrameStyle1", FrameStyle[1]);
				info.AddValue("FrameStyle2", FrameStyle[2]);
				info.AddValue("FrameStyle3", FrameStyle[3]);
				info.AddValue("Text", Text);
				info.AddValue("AllView", AllView);
			}
			catch (SerializationException e)
			{
				System.Console.WriteLine("Failed to serialize. Reason: " + e.Message);
				throw;
			}
		}
		#endregion
	}
}
