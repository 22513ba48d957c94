/*
 * Saves and loads PrinterSettings per printer as binary-serialized files under
 * "<server>\reports\brinoria.reports\configuraciones\". The constructor creates that folder if it
 * is absent, and every operation resolves the same file path from an MD5 hex of the printer name.
 * Reading returns null when the file is missing or deserialization fails, keeping the exception
 * message in _cErrorMessage. Deserialization goes through a binder that admits only a restricted
 * set of types.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Security.Cryptography;

namespace brinoria.reports
{
	public class PrinterConfig
	{
		public string Printer
		{
			get { return _cPrinterName; }
		}

		/// <summary>
		/// Checks for the hashed file on every call; nothing is cached.
		/// </summary>
		public bool HasConfig
		{
			get { return File.Exists(_GetFilePath()); }
		}

        private string _cErrorMessage;
        private string _cPathServer;
        private string _cPrinterName;
        private string _cHashPrinterName = string.Empty;

		/// <summary>
		/// Lowercase hex of the MD5 of the UTF-8 printer name, always 32 characters, computed on
		/// first use and cached in _cHashPrinterName.
		/// </summary>
		private string _ConfigurationName
		{
			get
			{
				if (string.IsNullOrEmpty(_cHashPrinterName))
				{
					byte[] hash;

					using (MD5 md5 = MD5.Create())
					{
						hash = md5.ComputeHash(Encoding.UTF8.GetBytes(_cPrinterName));

					}

					StringBuilder sb = new StringBuilder();

					for (int i = 0; i < hash.Length; i++)
						sb.Append(hash[i].ToString("x2"));

					_cHashPrinterName = sb.ToString();
				}

				return _cHashPrinterName;
			}
		}

		/// <summary>
		/// Creates the configuration folder as a side effect, so even lookups that only read leave
		/// it on disk.
		/// </summary>
		public PrinterConfig(string tcPathServer, string tcPrinterName)
		{
			this._cPathServer = tcPathServer;
			this._cPrinterName = tcPrinterName;

			if (!Directory.Exists(Path.Combine(_cPathServer, @"reports\brinoria.reports\configuraciones\")))
			{
				Directory.CreateDirectory(Path.Combine(_cPathServer, @"reports\brinoria.reports\configuraciones\"));
			}
		}

		public PrinterSettings GetPrinterSettings()
		{
			return _ReadConfiguration(_GetFilePath());
		}

		public bool SavePrinterSettings(PrinterSettings toPrinterSettings)
		{
			return _SaveConfiguration(_GetFilePath(), toPrinterSettings);
		}

		/// <summary>
		/// Returns true when the file is gone or never existed; false only when both deletion and
		/// the fallback move fail.
		/// </summary>
		public bool RemoveConfig()
		{
			try
			{
				try
				{

					if (File.Exists(_GetFilePath()))
					{
						File.Delete(_GetFilePath());
					}
				}
				catch
				{
					// If deletion throws, the file is moved to a random name in the temp folder so
					// the printer no longer finds a stored configuration.
					File.Move(_GetFilePath(), Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		private string _GetFilePath()
		{
			return Path.Combine(Path.Combine(_cPathServer, @"reports\brinoria.reports\configuraciones\"),
												 (_ConfigurationName));
		}

		private bool _SaveConfiguration(string tcPathConfiguration, PrinterSettings toPrinterSettings)
		{
			Stream loStream = null;

			try
			{
				BinaryFormatter loSerializationBinary = new BinaryFormatter();
				// Returns false with the message stored if opening or serializing throws; true
				// otherwise.
				loStream = new FileStream(tcPathConfiguration, FileMode.OpenOrCreate, FileAccess.Write, FileShare.None);
				loSerializationBinary.Serialize(loStream, toPrinterSettings);
				loStream.Close();
			}
			catch (Exception e)
			{
				_cErrorMessage = e.Message;
				return false;
			}
			finally
			{
				if (loStream is FileStream)
				{
					loStream.Close();
				}
			}
			return true;
		}

		/// <summary>
		/// Returns null, not an exception, on a missing file or any read or type failure; callers
		/// must test for null.
		/// </summary>
		private PrinterSettings _ReadConfiguration(string tcPathConfiguration)
		{
			Stream loStream = null;
			PrinterSettings loPrinterSettings = null;

			if (File.Exists(tcPathConfiguration))
			{
				try
				{
					BinaryFormatter loSerializationBinary = new BinaryFormatter();
					loSerializationBinary.Binder = new PrinterSettingsBinder();
					loStream = new FileStream(tcPathConfiguration, FileMode.Open, FileAccess.Read, FileShare.None);
					loPrinterSettings = (PrinterSettings)loSerializationBinary.Deserialize(loStream);
				}
				catch (Exception e)
				{
					_cErrorMessage = e.Message;
				}
				finally
				{
					if (loStream is FileStream)
					{
						loStream.Close();
					}
				}
			}
			return loPrinterSettings;
		}

		/// <summary>
		/// Rejects during deserialization any type not from the PrinterSettings assembly, not
		/// primitive, not string and not a primitive array, by throwing SerializationException.
		/// </summary>
		private sealed class PrinterSettingsBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Passing false makes an unresolvable name yield null, which then falls through to
				// the throw.
				Type loType = Type.GetType(typeName + ", " + assemblyName, false);

				if (loType != null &&
					(loType.Assembly == typeof(PrinterSettings).Assembly ||
					 loType.IsPrimitive ||
					 loType == typeof(string) ||
					 (loType.IsArray && loType.GetElementType().IsPrimitive)))
				{
					return loType;
				}

				throw new SerializationException("Tipo no permitido: " + typeName);
			}
		}
	}
}
