/*
 * Reads the installed Internet Explorer major version and manages the per-user
 * FEATURE_BROWSER_EMULATION registry value, which selects the engine mode the browser control uses
 * for this executable. The value name is the file name of the first command-line argument, and the
 * data is one of the BrowserEmulationVersion numbers stored as a DWORD. The parameterless
 * _SetBrowserEmulationVersion maps the detected version to an enum member and writes it, while
 * _IsBrowserEmulation reports whether a non-default value is present. Security and access
 * exceptions are caught; on the write paths they leave a message in _Mensaje_Error.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Security;

namespace CallaBex.Onboarding.UserControls
{
	public class WebBrowserEmulator : IDisposable
	{
		/// <summary>
		/// Members are written as their numeric value. Default is never stored: it stands for "no
		/// value present", and setting it deletes the value.
		/// </summary>
		public enum BrowserEmulationVersion
		{
			Default = 0,
			Version7 = 7000,
			Version8 = 8000,
			Version8Standards = 8888,
			Version9 = 9000,
			Version9Standards = 9999,
			Version10 = 10000,
			Version10Standards = 10001,
			Version11 = 11000,
			Version11Edge = 11001
		}
		private const string InternetExplorerRootKey = "Software\\Microsoft\\Internet Explorer";
		private const string BrowserEmulationKey = "Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION";
		public string _Mensaje_Error = string.Empty;
		/// <summary>
		/// Prefers svcVersion over Version and parses the text before the first dot, so "11.0.9600"
		/// gives 11. A missing key, missing values, text with no dot, a non-numeric prefix or a
		/// permission error all give 0.
		/// </summary>
		public int _GetInternetExplorerMajorVersion()
		{
			int num = 0;
			try
			{
				RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Internet Explorer");
				if (registryKey != null)
				{
					object obj = registryKey.GetValue("svcVersion", null) ?? registryKey.GetValue("Version", null);
					if (obj != null)
					{
						string text = obj.ToString();
						int num2 = text.IndexOf('.');
						if (num2 != -1)
						{
							int.TryParse(text.Substring(0, num2), out num);
						}
					}
				}
			}
			catch (SecurityException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return num;
		}
		/// <summary>
		/// Opens the key for writing and, when it does not exist, creates it and opens it again, so
		/// even this read can write to the registry. Returns Default when this executable has no
		/// value or the key cannot be opened. A stored number outside the enum is cast through
		/// unchanged.
		/// </summary>
		public CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion _GetBrowserEmulationVersion()
		{
			CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion browserEmulationVersion = CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion.Default;
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION", true);
				if (registryKey == null)
				{
					this.CreateSusbKeyBrowserEmulation();
					registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION", true);
				}
				if (registryKey != null)
				{
					string fileName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
					object value = registryKey.GetValue(fileName, null);
					if (value != null)
					{
						browserEmulationVersion = (CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion)Convert.ToInt32(value);
					}
				}
			}
			catch (SecurityException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
			return browserEmulationVersion;
		}
		/// <summary>
		/// Does not create the key: when it is missing, the result is false and _Mensaje_Error is
		/// left as it was. Default deletes this executable's value (with no error if it is absent),
		/// returns false and sets the error text; any other member is written and returns true.
		/// </summary>
		public bool _SetBrowserEmulationVersion(CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion toBrowserEmulationVersion)
		{
			bool result = false;
			try
			{
				RegistryKey registryKey = Registry.CurrentUser.OpenSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION", true);
				if (registryKey != null)
				{
					string fileName = Path.GetFileName(Environment.GetCommandLineArgs()[0]);
					if (toBrowserEmulationVersion != CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion.Default)
					{
						registryKey.SetValue(fileName, (int)toBrowserEmulationVersion, RegistryValueKind.DWord);
						result = true;
					}
					else
					{
						registryKey.DeleteValue(fileName, false);
						result = false;
						this._Mensaje_Error = "No se ha podido registrar el visor de vídeos de la ayuda contextual.";
					}
				}
			}
			catch (SecurityException)
			{
				this._Mensaje_Error = "El usuario no tiene permisos para registrar el visor de la ayuda contextual.";
			}
			catch (UnauthorizedAccessException)
			{
				this._Mensaje_Error = "El usuario no tiene permisos necesarios para registrar el visor de la ayuda contextual.";
			}
			return result;
		}
		/// <summary>
		/// Example: major version 9 selects Version9, written as 9000. Versions 12 and above still
		/// select Version11. A 0 from an unreadable version, or anything below 8, falls back to
		/// Version7.
		/// </summary>
		public bool _SetBrowserEmulationVersion()
		{
			int num = this._GetInternetExplorerMajorVersion();
			CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion browserEmulationVersion;
			if (num >= 11)
			{
				browserEmulationVersion = CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion.Version11;
			}
			else
			{
				switch (num)
				{
				case 10:
					browserEmulationVersion = CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion.Version10;
					break;
				case 9:
					browserEmulationVersion = CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion.Version9;
					break;
				case 8:
					browserEmulationVersion = CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion.Version8;
					break;
				default:
					browserEmulationVersion = CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion.Version7;
					break;
				}
			}
			return this._SetBrowserEmulationVersion(browserEmulationVersion);
		}
		/// <summary>
		/// Can create the key as a side effect, through _GetBrowserEmulationVersion.
		/// </summary>
		public bool _IsBrowserEmulation()
		{
			return this._GetBrowserEmulationVersion() != CallaBex.Onboarding.UserControls.WebBrowserEmulator.BrowserEmulationVersion.Default;
		}
		public void Dispose()
		{
		}
		/// <summary>
		/// Failures are recorded only in _Mensaje_Error. The caller opens the key again and treats
		/// a null result as "no value".
		/// </summary>
		private void CreateSusbKeyBrowserEmulation()
		{
			try
			{
				Registry.CurrentUser.CreateSubKey("Software\\Microsoft\\Internet Explorer\\Main\\FeatureControl\\FEATURE_BROWSER_EMULATION");
			}
			catch (SecurityException)
			{
				this._Mensaje_Error = "El usuario no tiene permisos para registrar el visor de la ayuda contextual.";
			}
			catch (UnauthorizedAccessException)
			{
				this._Mensaje_Error = "El usuario no tiene permisos necesarios para registrar el visor de la ayuda contextual.";
			}
		}
	}
}
