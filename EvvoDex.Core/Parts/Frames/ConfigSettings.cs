/*
 * Exposes application settings as read-only static properties in three nested structs, which only
 * group names and hold no instance data. Every getter reads Properties.Settings.Default at call
 * time, so nothing is cached and a changed setting shows on the next read. FrameBase takes its
 * default prefix, suffix, pen and brush from here. DataFrame takes the index of the first data
 * column from here.
 */
namespace EvvoDex.Core.Parts.Frames
{
	/// <summary>
	/// このクラスは変更しないでください。
	/// </summary>
	public sealed class ConfigSettings
	{
		/// <summary>
		/// Empty constructor; every member is static, so an instance carries no state.
		/// </summary>
		public ConfigSettings()
		{
		}

		/// <summary>
		/// このクラスは変更しないでください。
		/// </summary>
		public struct FrameBase
		{
			public static string DefaultPrefixText
			{
				get
				{
					return Properties.Settings.Default.FrameBase_PrefixText;
				}
			}
			public static string DefaultSuffixText
			{
				get
				{
					return Properties.Settings.Default.FrameBase_SuffixText;
				}
			}
			/// <summary>
			/// Builds a new Pen from the stored stroke color on every read. Each FrameBase that
			/// starts from this value gets its own instance, so subscribing to or changing one pen
			/// does not touch another frame's pen.
			/// </summary>
			public static Core.Common.Pen DefaultPen
			{
				get
				{
					return new Core.Common.Pen(Properties.Settings.Default.FrameBase_Stroke_Color);
				}
			}
			/// <summary>
			/// Returns a new SolidBrush from the stored fill color on every read, typed as the
			/// Brush base, for the same per-instance reason as DefaultPen.
			/// </summary>
			public static Core.Common.Brush DefaultBrush
			{
				get
				{
					return new Core.Common.SolidBrush(Properties.Settings.Default.FrameBase_Fill_Color);
				}
			}
		}

		/// <summary>
		/// このクラスは変更しないでください。
		/// </summary>
		public struct NumberBase
		{
			public static double DefaultInitial
			{
				get
				{
					return Properties.Settings.Default.NumberBase_Initial;
				}
			}
			public static double DefaultIncrement
			{
				get
				{
					return Properties.Settings.Default.NumberBase_Increment;
				}
			}
			public static int DefaultIntegralDigits
			{
				get
				{
					return Properties.Settings.Default.NumberBase_IntegralDigits;
				}
			}
			/// <summary>
			/// These bounds are returned exactly as stored in settings; no check here ties the
			/// default digit count to them.
			/// </summary>
			public static int MinimumIntegralDigits
			{
				get
				{
					return Properties.Settings.Default.NumberBase_IntegralDigits_Minimum;
				}
			}
			public static int MaximumIntegralDigits
			{
				get
				{
					return Properties.Settings.Default.NumberBase_IntegralDigits_Maximum;
				}
			}
			public static int DefaultDecimalDigits
			{
				get
				{
					return Properties.Settings.Default.NumberBase_DecimalDigits;
				}
			}
			public static int MinimumDecimalDigits
			{
				get
				{
					return Properties.Settings.Default.NumberBase_DecimalDigits_Minimum;
				}
			}
			public static int MaximumDecimalDigits
			{
				get
				{
					return Properties.Settings.Default.NumberBase_DecimalDigits_Maximum;
				}
			}
			public static bool DefaultHexadecimal
			{
				get
				{
					return Properties.Settings.Default.NumberBase_Hexadecimal;
				}
			}
			public static bool DefaultThousandsSeparator
			{
				get
				{
					return Properties.Settings.Default.NumberBase_ThousandsSeparator;
				}
			}
			public static bool DefaultZeroFill
			{
				get
				{
					return Properties.Settings.Default.NumberBase_ZeroFill;
				}
			}
		}

		/// <summary>
		/// このクラスは変更しないでください。
		/// </summary>
		public struct FrameTable
		{
			public static int MaximumColumns
			{
				get
				{
					return Properties.Settings.Default.FrameTable_Columns_Maximum;
				}
			}
			public static int MaximumRows
			{
				get
				{
					return Properties.Settings.Default.FrameTable_Rows_Maximum;
				}
			}
			public static int DataColumns
			{
				get
				{
					return Properties.Settings.Default.FrameTable_Data_Columns;
				}
			}
			public static int ControlColumns
			{
				get
				{
					return Properties.Settings.Default.FrameTable_Control_Columns;
				}
			}
			/// <summary>
			/// DataFrame.ResetFieldAttr starts reading table columns at this index, so columns
			/// before it never appear in a frame's field names or field data.
			/// </summary>
			public static int DataColumnFirstIndex
			{
				get
				{
					return Properties.Settings.Default.FrameTable_Data_Clomun_First_Index;
				}
			}
			public static int ControlColumnFirstIndex
			{
				get
				{
					return Properties.Settings.Default.FrameTable_Control_Column_First_Index;
				}
			}
		}
	}
}
