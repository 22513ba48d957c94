/*
 * Builds a static textbox that shows the filter's value rather than binding to a field. The box is
 * sized by measuring that text on the canvas.
 */
using System;
using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Engine.Model;

namespace brinoria.reports
{
	public sealed class TextGeneratorElement : BaseGeneratorElementAlign
	{
		internal override Sage.Designer.Model.IElement _Generate(FilterReportBase toFilter, ICanvas toCanvas)
		{
			Textbox loTextbox = new Textbox();

			// For a null or empty value an unnamed, unstyled, default-size textbox is returned.
			if (!String.IsNullOrEmpty(toFilter._Value))
			{
				loTextbox.Name = toFilter._Key;
				loTextbox.TextStyle.Bold = _Bold;
				loTextbox.TextStyle.Alignment = _ToModel(_TextAlign);
				loTextbox.TextStyle.Size = _FontSize;
				loTextbox.TextStyle.FontName = "Verdana";
				loTextbox.Text = loTextbox.Description = toFilter._Value;

				// A single formatting run covers the whole text, e.g. a value "Total" gives Length
				// 5, repeating the bold, alignment, size and font of the box.
				TextFormatting loFormatting = new TextFormatting();

				loFormatting.TextStyle.Bold = _Bold;
				loFormatting.TextStyle.Alignment = _ToModel(_TextAlign);
				loFormatting.TextStyle.Size = _FontSize;
				loFormatting.TextStyle.FontName = "Verdana";
				loFormatting.Length = toFilter._Value.Length;
				loTextbox.TextAttributes.Attributes.Add(loFormatting);
				loTextbox.TextAttributes.Alignment = _ToModel(_TextAlign);

				// Measurement uses the textbox style set above, so style must be assigned before
				// this call.
				loTextbox.Dimension = Utils.MeasureString(toFilter._Value, loTextbox.TextStyle, toCanvas);
				
			}
			return loTextbox;
		}
	}
}
