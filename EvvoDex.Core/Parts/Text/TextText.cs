using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using EvvoDex.Core.Common;

namespace EvvoDex.Core.Parts.Text
{
	/// <summary>
	/// The text of a TypeAlign part, kept as an object of its own with change notification:
	/// TypeAlignBase.TextText hears its changes as changes of the part and saves it whole.
	/// </summary>
	[Serializable]
	public class TextText : ObjectBase
	{
		private string _text = string.Empty;

		public TextText()
		{
		}

		protected TextText(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			_text = info.GetString("Text") ?? string.Empty;
		}

		/// <summary>The text. Null is stored as an empty string.</summary>
		public string Text
		{
			get { return _text; }
			set { SetProperty(ref _text, value ?? string.Empty); }
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("Text", _text);
		}
	}
}
