using System;

namespace EvvoDex.Core.Common
{
	/// <summary>
	/// 画像の補正の設定。描画の前に EvvoDex.Library.Image.ColorConverter がこの順で適用する：
	/// 透過色、明るさ・コントラスト・ガンマ、ぼかし、単色化、モザイク、モノクロ化。
	/// </summary>
	[Serializable]
	public class ImageAdjustment : ICloneable
	{
		/// <summary>単色化（モノクロ）の色。</summary>
		public static Color MonochromeColor { get { return Color.FromArgb(255, 128, 128, 128); } }

		/// <summary>単色化（セピア）の色。</summary>
		public static Color SepiaColor { get { return Color.FromArgb(255, 112, 66, 20); } }

		public bool IsTransparent { get; set; }
		public TransparentColor[] TransparentColors { get; set; }

		/// <summary>明るさ（0 で変えない）。</summary>
		public int Brightness { get; set; }

		/// <summary>コントラスト（0 で変えない）。</summary>
		public int Contrast { get; set; }

		/// <summary>ガンマ（1 で変えない）。</summary>
		public double GammaCorrection { get; set; } = 1.0;

		public bool IsBlur { get; set; }
		public int BlurValue { get; set; } = 1;

		public MonotoneTypes MonotoneType { get; set; }
		public Color MonotoneColor { get; set; } = MonochromeColor;

		public bool IsMosaic { get; set; }
		public int MosaicValue { get; set; } = 2;

		public MonochromeTypes Monochrome { get; set; }
		public int ThresholdValue { get; set; } = 128;

		public ImageAdjustment Clone()
		{
			// MemberwiseClone copies the value settings but shares the TransparentColors array.
			ImageAdjustment clone = (ImageAdjustment)MemberwiseClone();
			if (TransparentColors != null)
			{
				// The array is rebuilt so edits to the clone's array do not reach this one. A null
				// array stays null.
				clone.TransparentColors = new TransparentColor[TransparentColors.Length];
				for (int i = 0; i < TransparentColors.Length; i++)
				{
					clone.TransparentColors[i] = new TransparentColor(TransparentColors[i].Color, TransparentColors[i].Ratio);
				}
			}
			return clone;
		}

		object ICloneable.Clone()
		{
			return Clone();
		}
	}
}
