/*
 * Holds four name-layout settings: whether a space is inserted, whether balancing is on, a spacing
 * preset, and a numeric character spacing. Every change goes through the ObjectBase
 * BeginUpdate/EndUpdate bracket. The Spacing preset and CharacterSpacing are coupled: choosing a
 * preset overwrites CharacterSpacing with the matching value from application settings, and
 * CharacterSpacing can still be set freely afterwards. Copy, the copy constructor and
 * deserialization all assign Spacing before CharacterSpacing, so a custom spacing survives the
 * preset's overwrite.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;
using EvvoDex.Template.Properties;

namespace EvvoDex.Template.Common
{
	#region NameBalance class

	[Serializable()]
	public class NameBalance : ObjectBase
	{
		#region Property

		public bool IsInsertSpace
		{
			//Get
			get { return _isInsertSpace; }

			//Set
			set
			{
				// An equal value returns early, so assigning the current value opens no update
				// bracket.
				if (value != _isInsertSpace)
				{
					BeginUpdate();	// Update Begin
					_isInsertSpace = value;
					EndUpdate(true);	// Update End
				}
			}
		}

		public bool IsBalance
		{
			//Get
			get { return _isBalance; }

			//Set
			set
			{
				if (value != _isBalance)
				{
					BeginUpdate();	// Update Begin
					_isBalance = value;
					EndUpdate(true);	// Update End
				}
			}
		}

		public NameCharSpacing Spacing
		{
			//Get
			get{ return _spacing; }

			//Set
			set
			{
				// Each named preset loads its spacing from application settings. A value outside
				// the three cases still changes _spacing but leaves _characterSpacing as it was.
				if (value != _spacing)
				{
					BeginUpdate();	// Update Begin
					_spacing = value;
					switch (_spacing)
					{
					case NameCharSpacing.Narrow:
						_characterSpacing = Settings.Default.NameCharacterSpacing_Narrow;
						break;
					case NameCharSpacing.Normal:
						_characterSpacing = Settings.Default.NameCharacterSpacing_Normal;
						break;
					case NameCharSpacing.Wide:
						_characterSpacing = Settings.Default.NameCharacterSpacing_Wide;
						break;
					}
					EndUpdate(true);	// Update End
				}
			}
		}

		public Double CharacterSpacing
		{
			//Get
			get { return _characterSpacing; }

			//Set
			set
			{
				if (value != _characterSpacing)
				{
					BeginUpdate();	// Update Begin
					_characterSpacing = value;
					EndUpdate(true);	// Update End
				}
			}
		}

		#endregion Property

		#region Member variable

		// attribute
		private Boolean _isInsertSpace = true;
		private Boolean _isBalance = true;
		private NameCharSpacing _spacing = NameCharSpacing.Normal;
		/// <summary>
		/// Starts equal to the Normal preset's setting, so the initial Spacing and CharacterSpacing
		/// agree.
		/// </summary>
		private Double _characterSpacing = Settings.Default.NameCharacterSpacing_Normal;
		#endregion Member variable

		#region Constractor

		public NameBalance()
		{

		}

		/// <summary>
		/// Goes through the setters rather than the fields. Spacing is assigned before
		/// CharacterSpacing because the Spacing setter overwrites CharacterSpacing; swapping the
		/// two would replace a custom source spacing with the preset value.
		/// </summary>
		protected NameBalance(NameBalance source)
		{
			this.IsInsertSpace = source.IsInsertSpace;
			this.IsBalance = source.IsBalance;
			this.Spacing = source.Spacing;
			this.CharacterSpacing = source.CharacterSpacing;
		}

		#endregion Constractor

		#region Clone & Copy

		public virtual NameBalance Clone()
		{
			return new NameBalance(this);
		}

		/// <summary>
		/// Throws InvalidCastException when sender is null or not a NameBalance. The whole copy
		/// sits inside one outer BeginUpdate, with each setter's own bracket nested inside it. The
		/// outer bracket closes with EndUpdate(false), where single setters use true.
		/// </summary>
		public override void Copy(object sender)
		{
			NameBalance source = sender as NameBalance;
			if (source == null)
			{
				throw new InvalidCastException();
			}

			BeginUpdate();	// Update Begin

			base.Copy(source);

			this.IsInsertSpace = source.IsInsertSpace;
			this.IsBalance = source.IsBalance;
			this.Spacing = source.Spacing;
			this.CharacterSpacing = source.CharacterSpacing;

			EndUpdate(false);	// Update End
		}

		#endregion Clone & Copy

		#region Serialize

		#region Version
        /// <summary>
        /// 現在のオブジェクトのクラスバージョンを取得します。
        /// </summary>
        /// <returns> クラスバージョン </returns>
		public Version CurrentVersion
		{
			// Written under the NameBalance_Version key with every serialized instance; the
			// deserialization constructor compares against it to decide which keys to read.
			get { return new Version(1, 0); }
		}
		#endregion Version

		#region ISerializable メンバ
        /// <summary>
        /// Binary Formatter で逆シリアル化する場合に使用するコンストラクタ
        /// </summary>
        /// <param name="info">
        /// メソッドの呼び出しに必要な、オブジェクトのシリアル化またはデシリアル化に必要なデータをすべて格納している 
        /// System.Runtime.Serialization.SerializationInfo。
        /// </param>
        /// <param name="context">
        ///  シリアル化ストリームのソースと送信先に関する 
        /// System.Runtime.Serialization.StreamingContext。
        /// </param>
		protected NameBalance(SerializationInfo info, StreamingContext context)
		{
			Version version = (Version)info.GetValue("NameBalance_Version", typeof(Version));
			// A stream whose version is below 1.0 leaves every field at its initializer default.
			if (version >= new Version(1, 0))
			{
				// -- NameBalance設定の読み込み --
				this.IsInsertSpace = ((Boolean)info.GetValue("IsInsertSpace", typeof(Boolean)));
				this.IsBalance = ((Boolean)info.GetValue("IsBalance", typeof(Boolean)));
				this.Spacing = ((NameCharSpacing)info.GetValue("Spacing", typeof(NameCharSpacing)));
				// Read after Spacing for the same reason as in the copy constructor: otherwise the
				// preset would overwrite the stored spacing.
				this.CharacterSpacing = ((Double)info.GetValue("CharacterSpacing", typeof(Double)));
			}
		}
        /// <summary>
        /// 指定された SerializationInfo を使用して、必要とされる追加データを取得します。
        /// </summary>
        /// <param name="info">
        /// 必要なデータを保持している object。 
        /// </param>
        /// <param name="context">
        /// serialization ストリームの Source に関する情報と、serialization ストリームが想定する送信先 に対する情報。 
        /// </param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// -- NameBalance設定の書き込み --
			info.AddValue("NameBalance_Version", CurrentVersion);
			info.AddValue("IsInsertSpace", IsInsertSpace);
			info.AddValue("IsBalance", IsBalance);
			info.AddValue("Spacing", Spacing);
			info.AddValue("CharacterSpacing", CharacterSpacing);
		}
        #endregion ISerializable メンバ

		#endregion Serialize

	}
	#endregion NameBalance class
}
