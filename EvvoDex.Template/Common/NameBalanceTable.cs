/*
 * Keeps a table of spacing factors keyed by the character counts of the two parts of a name, and
 * splits a name at its first space to pick the matching entry. NameSpaceFactor is a small value
 * type holding two counts plus three factors; its constructor stores the smaller count first.
 * NameBalanceTable starts with twelve built-in entries and can replace them from a comma-separated
 * text file through LoadFile. It serializes them as a count followed by numbered keys.
 * GetNameBalance searches the current list in order, so whatever LoadFile or the SpaceFactors
 * setter leaves there decides the result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using EvvoDex.Core.Common;

namespace EvvoDex.Template.Common
{
	#region NameSpaceFactor structure
	[Serializable]
	public struct NameSpaceFactor
	{
		#region Constractor

		/// <summary>
		/// The two counts are put in ascending order, so (3, 1) and (1, 3) build the same key.
		/// GetNameBalance relies on this because it also compares the shorter part's length with
		/// Count1. The property setters do not reorder.
		/// </summary>
		public NameSpaceFactor( Int32 count1, Int32 count2, Double factor0, Double factor1, Double factor2 )
		{
			_count1	= Math.Min( count1, count2 );	// vi[0] < vi[1]
			_count2	= Math.Max( count1, count2 );
			_factor0 = factor0;
			_factor1 = factor1;
			_factor2 = factor2;
		}

		#endregion Constractor

		#region Member variable

		// attribute
		private Int32	_count1;
		private Int32	_count2;
		private Double	_factor0;
		private Double	_factor1;
		private Double	_factor2;

		#endregion Member variable

		#region Property

		public Int32 Count1
		{
			//Get
			get { return _count1; }

			//Set
			set { _count1 = value; }
		}

		public Int32 Count2
		{
			//Get
			get { return _count2; }

			//Set
			set { _count2 = value; }
		}

		public Double Factor0
		{
			//Get
			get { return _factor0; }

			//Set
			set { _factor0 = value; }
		}

		public Double Factor1
		{
			//Get
			get { return _factor1; }

			//Set
			set { _factor1 = value; }
		}

		public Double Factor2
		{
			//Get
			get { return _factor2; }

			//Set
			set { _factor2 = value; }
		}
		#endregion Property
	}

	#endregion NameSpaceFactor structure

	#region NameBalanceTable class

	[Serializable()]
	public class NameBalanceTable : ObjectBase
	{
		#region Member variable

		// attribute
		NameSpaceFactor[]				_defaultSpaceFactors = new NameSpaceFactor[12];
		/// <summary>
		/// The working table that GetNameBalance searches. The defaults array is only the seed
		/// copied into it by the parameterless constructor.
		/// </summary>
		List<NameSpaceFactor>		_spaceFactors = new List<NameSpaceFactor>();

		#endregion Member variable

		#region Constractor

		public NameBalanceTable() : base()
		{
			// The defaults cover count pairs up to (4,4), plus the pairs that combine 1 or 2 with
			// 5. Pairs such as (3,5) or (5,5) fall through to the fallback search in
			// GetNameBalance.
			_defaultSpaceFactors[0] = new NameSpaceFactor( 1, 1, 4, 0, 0 );
			_defaultSpaceFactors[1] = new NameSpaceFactor( 1, 2, 3, 0, 2 );
			_defaultSpaceFactors[2] = new NameSpaceFactor( 1, 3, 2, 0, 1 );
			_defaultSpaceFactors[3] = new NameSpaceFactor( 1, 4, 1.05, 0, 0.65 );
			_defaultSpaceFactors[4] = new NameSpaceFactor( 1, 5, 0.4, 0, 0.2 );
			_defaultSpaceFactors[5] = new NameSpaceFactor( 2, 2, 1.4, 1.3, 1.3 );
			_defaultSpaceFactors[6] = new NameSpaceFactor( 2, 3, 1.05, 0.75, 0.6 );
			_defaultSpaceFactors[7] = new NameSpaceFactor( 2, 4, 0.6, 0.38, 0.34 );
			_defaultSpaceFactors[8] = new NameSpaceFactor( 2, 5, 0.4, 0.2, 0.2 );
			_defaultSpaceFactors[9] = new NameSpaceFactor( 3, 3, 0.60, 0.35, 0.35 );
			_defaultSpaceFactors[10] = new NameSpaceFactor( 3, 4, 0.4, 0.2, 0.2 );
			_defaultSpaceFactors[11] = new NameSpaceFactor( 4, 4, 0.4, 0.2, 0.2 );

			// デフォルトのバランスファクターを設定
			foreach ( NameSpaceFactor spaceFactor in _defaultSpaceFactors )
			{
				SpaceFactors.Add( spaceFactor );
			}
		}

		/// <summary>
		/// Copies entry by entry into the list this instance already owns, so the clone never
		/// shares the source's list object. Rebuilding each entry through the constructor also
		/// re-sorts its counts. The built-in defaults are not added here; only the source's current
		/// entries are.
		/// </summary>
		protected NameBalanceTable(NameBalanceTable source) : base()
		{
			SpaceFactors.Clear();
			foreach ( NameSpaceFactor spaceFactor in source.SpaceFactors )
			{
				NameSpaceFactor sf = new NameSpaceFactor( spaceFactor.Count1, spaceFactor.Count2, spaceFactor.Factor0, spaceFactor.Factor1, spaceFactor.Factor2 );
				SpaceFactors.Add( sf );
			}
		}
		#endregion Constractor

		#region Property

		public List<NameSpaceFactor> SpaceFactors
		{
			//Get
			get { return _spaceFactors; }

			//Set
			set
			{
				// Comparing references skips self-assignment, which would otherwise clear the list
				// before copying from it and leave it empty. The contents go into the existing
				// list, so code holding the old reference sees the new entries. A null value
				// throws when ToArray is called.
				if (value != _spaceFactors)
				{
					_spaceFactors.Clear();
					_spaceFactors.AddRange( value.ToArray() );
				}
			}
		}

		#endregion Property

		#region Clone

		public virtual NameBalanceTable Clone()
		{
			return new NameBalanceTable( this );
		}

		#endregion Clone

		#region Serialize

		#region Version
        /// <summary>
        /// 現在のオブジェクトのクラスバージョンを取得します。
        /// </summary>
        /// <returns> クラスバージョン </returns>
		public Version CurrentVersion
		{
			get { return new Version( 1, 0 ); }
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
		protected NameBalanceTable(SerializationInfo info, StreamingContext context)
		{
			// The field initializer has already made an empty list, and it stays empty when the
			// stored version is below 1.0.
			Version version = (Version)info.GetValue( "NameBalanceTable_Version", typeof( Version ) );
			if ( version >= new Version( 1, 0 ) )
			{
				SpaceFactors.Clear();

				Int32 count = (Int32)info.GetValue( "SpaceFactors_Count", typeof( Int32 ) );
				for ( Int32 j=0; j < count; j++ )
				{
					// Keys are numbered from 1, matching GetObjectData, so list entry j is read
					// from key SpaceFactors-(j+1).
					SpaceFactors.Add( (NameSpaceFactor)info.GetValue( String.Format( "SpaceFactors-{0}", j + 1 ), typeof( NameSpaceFactor ) ) );
				}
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
			info.AddValue( "NameBalanceTable_Version", CurrentVersion );

			info.AddValue( "SpaceFactors_Count", SpaceFactors.Count );
			for ( Int32 j=0; j < SpaceFactors.Count; j++ )
			{
				info.AddValue( String.Format( "SpaceFactors-{0}", j + 1 ), SpaceFactors[j] );
			}
		}

		#endregion ISerializable メンバ

		#endregion Serialize
		#region Public Method

		#region NameBalanceTable

		public Boolean LoadFile( String pathName )
		{
			Boolean br = true;
			SpaceFactors.Clear();

			System.IO.StreamReader sr = null;
			try
			{
				sr = new System.IO.StreamReader( pathName, System.Text.Encoding.GetEncoding( "Shift_JIS" ) );

				// 1行ずつ読み込む
				string en;
				while ( ( en = sr.ReadLine() ) != null )
				{
					en.Trim();
					if ( en.Length == 0 )
					{
						continue;
					}

					//コメント("line;"と"line#")の行は、読み飛ばす
					if ( (en[0] == ';') || (en[0] == '#' ) )
					{
						continue;
					}

					//",", ","でフィールドを分割し、配列にする
					string[] values = en.Split( new char[] { ',' } );
					// A line with fewer than three fields is ignored, since a count pair and
					// factor0 are the minimum.
					if ( values.Length < 3 )
					{
						continue;
					}

					Int32 count1 = 0;
					Int32 count2 = 0;
					Double factor0 = 0;
					Double factor1 = 0;
					Double factor2 = 0;
					if ( Int32.TryParse( values[0], out count1 ) == false )
					{
						continue;
					}
					if ( Int32.TryParse( values[1], out count2 ) == false )
					{
						continue;
					}
					// A factor that fails to parse becomes 0 through TryParse's out value instead
					// of skipping the line; only the two counts must parse.
					Double.TryParse( values[2], out factor0 );
					if ( values.Length >= 4 )
					{
						Double.TryParse( values[3], out factor1 );
						if ( values.Length >= 5 )
						{
							Double.TryParse( values[4], out factor2 );
						}
					}
					NameSpaceFactor spaceFactor = new NameSpaceFactor( count1, count2, factor0, factor1, factor2 );
					SpaceFactors.Add( spaceFactor );
				}
			}
			catch ( Exception ex )
			{
				//例外発生
				EvvoDex.Core.Common.Trace.Core.TraceData( TraceEventType.Warning, 0, ex );
				br = false;	//ファイルの読み込みに失敗したらfalseを返す
			}
			finally
			{
				//ファイルを閉じる
				if ( sr != null )
				{
					sr.Close();
				}
			}
			return ( br );
		}

		// 文字列を姓名に分割して返す。 
		// 戻り値が返ってきたときの姓名の大きさは out で別途取得できます。
		public String[] GetNameBalance( String text, out NameSpaceFactor spaceFactor )
		{
			// 全角スペースまたはスペースで、分離する
			spaceFactor = new NameSpaceFactor( 1, 1, 4, 0, 0 );
			String[] bnSplit = new String[2];
			bnSplit[0] = String.Empty;
			bnSplit[1] = String.Empty;

			// Throws on a null text. Only the first line is kept, and it is split at its first
			// ASCII or full-width space into two trimmed parts. The returned array holds the parts
			// in text order, while spaceFactor is chosen from their lengths with the shorter
			// first. If either part ends up empty, null is returned and spaceFactor keeps the
			// (1,1) default.
			text = text.Trim();
			// 改行が見つかったら一行のみにする
			Int32 length = text.IndexOf( System.Environment.NewLine );
			if ( length != -1 )
			{
				text = text.Substring( 0, length );
			}

			length = text.IndexOfAny( new Char[] { '　', ' ' } );
			if ( length != -1 )
			{
				StringInfo si = new StringInfo( text );
				if ( text.Length > length + 1 )
				{
					bnSplit[0] = text.Substring( 0, length );
					bnSplit[1] = text.Substring( length + 1 );

					bnSplit[0] = bnSplit[0].Trim();
					bnSplit[1] = bnSplit[1].Trim();
				}
			}

			// どちらかが空文字列なら、何もしない
			if ( String.IsNullOrEmpty( bnSplit[0] ) || String.IsNullOrEmpty( bnSplit[1] ) )
			{
				return null;
			}

			StringInfo orig0 = new StringInfo( bnSplit[0] );
			// Lengths are counted in text elements, so a base character plus a combining mark
			// counts as one.
			Int32 orignalCount0Len = orig0.LengthInTextElements;

			StringInfo orig1 = new StringInfo( bnSplit[1] );
			Int32 orignalCount1Len = orig1.LengthInTextElements;
			// Ordering shorter-first matches NameSpaceFactor's ascending counts; parts of 3 and 2
			// elements give the key (2,3).
			Int32 count0Len = Math.Min( orignalCount0Len, orignalCount1Len );
			Int32 count1Len = Math.Max( orignalCount0Len, orignalCount1Len );

			Boolean br = false;
			// The first entry in list order with exactly these counts wins, so a duplicate pair
			// later in a loaded file is never reached.
			foreach ( NameSpaceFactor sf in SpaceFactors )
			{
				if ( ( count0Len == sf.Count1 ) && ( count1Len == sf.Count2 ) )
				{
					spaceFactor = sf;
					br = true;
					break;
				}
			}
			Int32 work = 0;
			// 見つからなくてデフォルトを探す必要があるとき。(例えば3,7とかの奇数の数)
			if (!br)
			{
				// 一致するものが見つからなければ、そのうち大きい方のレートを使用する
				length = -1;
				work = 0;
				// First fallback: among entries whose Count1 equals the shorter length, take the
				// one with the largest Count2, keeping the first on ties. With the defaults,
				// lengths 1 and 7 have no exact match and pick (1,5).
				for ( Int32 i=0; i < SpaceFactors.Count; i++ )
				{
					if ( count0Len == SpaceFactors[i].Count1 )
					{
						if ( work < SpaceFactors[i].Count2 )
						{
							work = SpaceFactors[i].Count2;
							length = i;
						}
					}
				}
				if ( length != -1 )
				{
					// 設定から該当を探して、数値が大きいほうを採用する
					spaceFactor = SpaceFactors[length];
				}
				else
				{
					// もっとも大きい数値を探す
					Int32 maxCount0Len = 0;
					// Second fallback, reached when no entry has Count1 equal to the shorter
					// length: find the largest Count1 in the table, then the largest Count2 under
					// it. With the defaults, lengths 5 and 5 end at (4,4).
					foreach ( NameSpaceFactor sf in SpaceFactors )
					{
						if ( maxCount0Len < sf.Count1 )
						{
							maxCount0Len = sf.Count1;
						}
					}
					// もっとも大きい数値から探せるだけ探す
					length = 0;
					// Starting at index 0 keeps the index valid even when no matching entry has a
					// Count2 above 0, so none replaces it.
					work = 0;
					for ( Int32 i=0; i < SpaceFactors.Count; i++ )
					{
						if ( maxCount0Len == SpaceFactors[i].Count1 )
						{
							if ( work < SpaceFactors[i].Count2 )
							{
								work = SpaceFactors[i].Count2;
								length = i;
							}
						}
					}
					// If the table is empty, the default factor set above is kept.
					if ( SpaceFactors.Count > 0 )
					{
						spaceFactor = SpaceFactors[length];
					}
				}
			}
			return ( bnSplit );
		}

		#endregion NameBalanceTable

		#endregion Public Method
	}

	#endregion NameBalanceTable class
}
