/*
 * Builds a 375×375 barcode element whose symbology can be chosen, relying on the base class for
 * binding, font, name and conditional formatting. It then attaches a format with that symbology
 * and the inherited text placement and spacing.
 */
using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
	public sealed class BarcodeGenerator : BarcodeGeneratorElement
	{
		public BarcodeSymbology _Symbology
		{
			get { return _oSymbology; }
			set { _oSymbology = value; }
		}

		/// <summary>
		/// Default symbology; callers can switch it through _Symbology before generation.
		/// </summary>
		private BarcodeSymbology _oSymbology = BarcodeSymbology.QRCode;

		internal override Sage.Designer.Model.IElement _Generate(FilterReportBase toFilter, ICanvas toCanvas)
		{
			BarcodeFormat loBarcodeFormat = new BarcodeFormat();
			// The base call returns a BarcodeElement, so the cast holds; this method only adds
			// size and format on top.
			BarcodeElement loBarcode = (BarcodeElement)base._Generate(toFilter, toCanvas);

			loBarcode.Dimension = new SizeF(375, 375);
			loBarcodeFormat.Symbology = this._Symbology;
			loBarcodeFormat.TextLocation = _TextLocation;
			loBarcodeFormat.TextSpace = _TextSpace;
			loBarcode.BarcodeFormat = loBarcodeFormat;

			return loBarcode;
		}
	}
}
