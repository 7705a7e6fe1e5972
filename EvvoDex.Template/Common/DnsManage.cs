/*
 * Wraps DNS lookups and a check for the Administrator role on the current Windows user. Lookup
 * failures are logged and turned into null or empty results instead of being thrown. CheckAdmin
 * sets the principal policy before reading the thread principal, and returns Error if either step
 * throws.
 */
using System;
using System.Net;
using System.Security.Principal;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;

namespace EvvoDex.Template.Common
{
	/// <summary>
	/// ネットワーク情報とAdministrator権限が割り当てられているかの確認
	/// </summary>
	public static class DnsManage
	{
		/// <summary>
		/// IPを取得するメソッド
		/// </summary>
		public static string GetMyIP(string hostName)
		{
			// A null or empty host name returns null; a lookup failure also returns null, while a
			// name with no addresses returns an empty string.
			if (string.IsNullOrEmpty(hostName)==true)
			{
				return null;
			}
			string myIP = string.Empty;
			try
			{
				IPAddress[] adrList = Dns.GetHostAddresses(hostName);
				// Each address overwrites the previous one, so the result is the last address in
				// the returned list.
				foreach (IPAddress address in adrList)
				{
					myIP = address.ToString();
				}
			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::GetMyIP()Error!!! {0}", ex.Message);
				myIP = null;
			}
			return myIP;
		}
		/// <summary>
		/// IPのフルネームを取得するメソッド
		/// </summary>
		public static string GetMyFullName(string ip)
		{
			if (string.IsNullOrEmpty(ip) == true)
			{
				return null;
			}
			IPHostEntry ipEntry = null;
			try
			{
				// A failed reverse lookup is logged and leaves ipEntry null, giving an empty
				// string instead of null.
				ipEntry = Dns.GetHostEntry(ip);
			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::GetMyFullName()Error!!! {0}", ex.Message);
			}
			var retip = string.Empty;
			if (ipEntry != null)
			{
				retip = ipEntry.HostName;
			}
			return retip;
		}
		/// <summary>
		/// ホスト名を取得するメソッド
		/// </summary>
		public static string GetMyHostInfo()
		{
			string hostName = string.Empty;
			try
			{
				hostName = Dns.GetHostName();
			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::GetMyHostInfo()Error!!! {0}", ex.Message);
			}
			return hostName;
		}
		/// <summary>
		/// 管理者権限で割り当てられているかを確認する
		/// </summary>
		/// <returns></returns>
		public static LogonUserResult CheckAdmin()
		{

			try
			{
				// The policy makes Thread.CurrentPrincipal a WindowsPrincipal, which is what the
				// cast below expects.
				AppDomain.CurrentDomain.SetPrincipalPolicy(PrincipalPolicy.WindowsPrincipal);
			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::CheckAdmin() SetPrincipalPolicy Error!!! {0}", ex.Message);
				return LogonUserResult.Error;
			}
			

			WindowsPrincipal wp = null;
			try
			{
				wp = (WindowsPrincipal)Thread.CurrentPrincipal;

			}
			catch (Exception ex)
			{
				CreateDebug.WriteLine(TraceLevel.Error, "DnsManage::CheckAdmin() CurrentPrincipal Error!!! {0}", ex.Message);
				return LogonUserResult.Error;
			}
			// Administrator role membership gives Admin; any other user gives Normal.
			if (wp.IsInRole(WindowsBuiltInRole.Administrator))
			{
				return LogonUserResult.Admin;
			}
			else
			{
				return LogonUserResult.Normal;
			}
		}
	}
}
