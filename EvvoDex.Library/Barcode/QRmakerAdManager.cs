/*
 * Shares one form instance for the whole process and returns its QR control, or null after logging
 * a warning if access throws.
 */
using System;
using System.Diagnostics;

namespace EvvoDex.Library.Barcode
{
	static class QRmakerAdManager
	{
		static QRmakerAdForm _form = new QRmakerAdForm();

		public static AxQRMAKERADLib.AxQRmakerAd AxQRmakerAd
		{
			get
			{
				try
				{
					return _form.AxQRmakerAd;
				}
				catch (Exception e)
				{
					EvvoDex.Core.Common.Trace.Core.TraceData(TraceEventType.Warning, 0, e);
					return null;
				}
			}
		}
	}
}
