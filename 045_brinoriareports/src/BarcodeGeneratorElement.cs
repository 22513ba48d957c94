/*
 * Shared base for barcode generators that creates a BarcodeElement bound to the filter field
 * "Filtro.<key>". Subclasses call this, then set size and a BarcodeFormat built from _TextLocation
 * and _TextSpace.
 */
using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
	public abstract class BarcodeGeneratorElement : BaseGeneratorElement
	{
		public BarcodeTextLocation _TextLocation
		{
			get { return _oTextLocation; }
			set { _oTextLocation = value; }
		}


		public float _TextSpace
		{
			get { return _oTextSpace; }
			set { _oTextSpace = value; }
		}

		/// <summary>
		/// Defaults put the human-readable text above the code with spacing 11; subclasses may
		/// override them in their constructors.
		/// </summary>
		private float _oTextSpace = 11;
		private BarcodeTextLocation _oTextLocation = BarcodeTextLocation.Top;

		internal override Sage.Designer.Model.IElement _Generate(FilterReportBase toFilter, ICanvas toCanvas)
		{
			BarcodeElement loBarcode = new BarcodeElement();

			loBarcode.Expression = string.Format("Filtro.{0}", toFilter._Key);
			loBarcode.TextStyle.Size = _FontSize;
			loBarcode.TextStyle.FontName = "Verdana";
			loBarcode.Name = toFilter._Key;

			// Conditional formatting is attached only when Condition has non-whitespace content;
			// null, empty or blank leaves the element unconditioned.
			if (!string.IsNullOrEmpty(Condition?.Trim()))
			{
				loBarcode.ConditionalFormatting = Condition;
			}

			return loBarcode;
		}

	}
}
