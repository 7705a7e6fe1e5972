/*
 * Supplies table defaults from the application settings through static getters on a nested struct.
 * Each getter reads the settings again on every call.
 */
using EvvoDex.Core.Common;
using EvvoDex.Core.Parts.Tables.Properties;

namespace EvvoDex.Core.Parts.Tables
{
	public sealed class ConfigSettings
	{
		public struct Table
		{
			public static int MinimumRows
			{
				get { return EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Table_Rows_Minimum; }
			}

			public static int MaximumRows
			{
				get { return EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Table_Rows_Maximum; }
			}

			public static int DefaultRows
			{
				get { return EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Table_Rows_Default; }
			}

			public static int MinimumColumns
			{
				get { return EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Table_Columns_Minimum; }
			}

			public static int MaximumColumns
			{
				get { return EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Table_Columns_Maximum; }
			}

			public static int DefaultColumns
			{
				get { return EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Table_Columns_Default; }
			}

			/// <summary>
			/// Each Pen and Brush getter constructs a new object on every read. Callers such as
			/// TableInfo, FrameStyle and CellStyle therefore each own their default and can attach
			/// handlers or change it without affecting one another. For example, TableInfo sets
			/// round caps on its border pen only.
			/// </summary>
			public static Pen DefaultBorderStyle
			{
				get { return new Pen(EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Border_Color); }
			}

			public static Pen DefaultLineStyle
			{
				get { return new Pen(EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Line_Color); }
			}

			public static Brush DefaultFillStyle
			{
				get { return new SolidBrush(EvvoDex.Core.Parts.Tables.Properties.Settings.Default.Cell_Fill_Color); }
			}

			public static double DefaultWidth
			{
				get { return Settings.Default.Default_Width; }
			}

			public static double DefaultHeight
			{
				get { return Settings.Default.Default_Height; }
			}
		}
	}
}
