/*
 * Declares a COM-visible contract of read-write settings for the host application: product
 * identity, licence data, locale, environment, a key store and an embedded resource name.
 */
using Sage.BankingCloud.Client.Interfaces;
using System;
using System.Runtime.InteropServices;

namespace Sage.Core.BankFeeds.Interfaces
{	
	[ComVisible(true)]
	public interface IApplicationInfo
	{
		string ProductCode { get; set; }
		string ProductName { get; set; }
		string ProductID { get; set; }
		string LicenseSerialNumber { get; set; }
		string LicenseVAT { get; set; }
		string ProviderHeader { get; set; }
		/// <summary>
		/// Held as a 32-bit int, so a window handle crosses as a plain number, not an IntPtr.
		/// </summary>
		int WindowHandle { get; set; }

		string AccountNumber { get; set; }
		string Language { get; set; }
		string Country { get ; set; }
		string Environment { get; set; }
		string InstallationId { get; set; }
		string ProductPropertyId { get; set; }
		string MessageManualKeyRefresh { get ; set; }
		IKeyStorage KeyStorage { get; set; }
		string EmbeddedResource { get; set; }
	}
}
