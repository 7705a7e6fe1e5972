namespace EvvoDex.Template.Parts
{
	/// <summary>
	/// バーコードの種類ごとの入力制限（最小桁数、最大桁数、数字のみか）です。
	/// FieldBarcodeCft.barCodeIputInfo の表の一行になります。
	/// </summary>
	public struct BarcodeIputInfo
	{
		/// <summary>最小桁数</summary>
		public int minCodeLen;
		/// <summary>最大桁数</summary>
		public int maxCodeLen;
		/// <summary>数字のみ入力できる場合 true</summary>
		public bool numericOnly;

		/// <param name="minCodeLen">最小桁数</param>
		/// <param name="maxCodeLen">最大桁数</param>
		/// <param name="numericOnly">数字のみ入力できる場合 true</param>
		public BarcodeIputInfo(int minCodeLen, int maxCodeLen, bool numericOnly)
		{
			this.minCodeLen = minCodeLen;
			this.maxCodeLen = maxCodeLen;
			this.numericOnly = numericOnly;
		}
	}
}
