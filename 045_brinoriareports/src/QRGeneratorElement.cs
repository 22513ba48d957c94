/*
 * Produces a 375×375 QR code element with small text below it. Binding and naming come from the
 * barcode base class.
 */
using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
	public sealed class QRGeneratorElement : BarcodeGeneratorElement
	{
		public QRGeneratorElement()
		{
			// Overrides the base defaults: font size 3, text at the bottom, spacing 5 instead of
			// 11.
			_FontSize = 3;
			_TextLocation = BarcodeTextLocation.Bottom;
			_TextSpace = 5;
		}

		internal override Sage.Designer.Model.IElement _Generate(FilterReportBase toFilter, ICanvas toCanvas)
		{
			BarcodeFormat loBarcodeFormat = new BarcodeFormat();
			BarcodeElement loBarcode = (BarcodeElement)base._Generate(toFilter, toCanvas);

			loBarcode.Dimension = new SizeF(375, 375);
			// Symbology is fixed to QR here regardless of any other setting.
			loBarcodeFormat.Symbology = BarcodeSymbology.QRCode;
			loBarcodeFormat.TextLocation = _TextLocation;
			loBarcodeFormat.TextSpace = _TextSpace;
			loBarcode.BarcodeFormat = loBarcodeFormat;

			return loBarcode;
		}
	}
}
