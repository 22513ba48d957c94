/*
 * Creates a 300×300 linked image bound to the filter field "Filtro.<key>", stretched to fill that
 * box.
 */
using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Engine.Model;
using Sage.Reporting.Model;

namespace brinoria.reports
{
	public sealed class ImageGeneratorElement : BaseGeneratorElement
	{
		internal override Sage.Designer.Model.IElement _Generate(FilterReportBase toFilter, ICanvas toCanvas)
		{
			LinkedImage loLinkedImage = null;

			loLinkedImage = new LinkedImage();
			loLinkedImage.Expression = string.Format("Filtro.{0}", toFilter._Key);
			loLinkedImage.SizeMethod = ImageSizeMethod.StretchImage;   //Tamaño tipo Exacto
			loLinkedImage.Dimension = new SizeF(300, 300);

			// Conditional formatting is applied only when Condition holds non-whitespace text.
			if (!string.IsNullOrEmpty(Condition?.Trim()))
			{
				loLinkedImage.ConditionalFormatting = Condition;
			}

			return loLinkedImage;
		}

	}
}
