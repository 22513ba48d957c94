/*
 * Looks up a printer's stored settings and always hands back a usable PrinterSettings object.
 */
using System.Drawing.Printing;

namespace brinoria.reports
{
	public class PrintersConfigManager
	{
		public static bool GetPrinterSettings(string tcPathServer, string tcPrinter, out PrinterSettings toPrinterSettings)
		{
			PrinterSettings loPrinterSettings = null;
			PrinterConfig loPrinterConfig = new PrinterConfig(tcPathServer, tcPrinter);
			
			loPrinterSettings = loPrinterConfig.GetPrinterSettings();
			// On a missing or unreadable configuration the out value is a fresh default
			// PrinterSettings, and the return value false tells the caller it is not stored data.
			toPrinterSettings = (loPrinterSettings != null) ? loPrinterSettings : new PrinterSettings();
			
			return (loPrinterSettings != null);
		}
	}
}
