using System;
using System.ComponentModel;
using System.Globalization;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// Color と文字列の変換。設定ファイルの既定値（"Black"、"Transparent"、"#AARRGGBB"、"R, G, B"）を読む。
	/// </summary>
	public class ColorTypeConverter : TypeConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			string text = value as string;
			if (text != null)
			{
				// 名前、#16 進、カンマ区切りの書き方は System.Drawing の変換に任せる。
				System.Drawing.Color color = (System.Drawing.Color)new System.Drawing.ColorConverter().ConvertFrom(context, culture ?? CultureInfo.InvariantCulture, text.Trim());
				// The value goes through ToArgb so alpha is kept.
				return Color.FromArgb(color.ToArgb());
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Color)
			{
				// This writes "#AARRGGBB", which ConvertFrom reads back.
				return ((Color)value).ToString();
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
