/*
 * Places an element below the previous one and centres it between the margins, or right-aligns it
 * on wide pages.
 */
using System.Drawing.Printing;
using System.Drawing;

namespace brinoria.reports
{
	public class CenterCustomLocation : BasePointGenerator
	{
		public override PointF _Calculate(Sage.Reporting.Model.IReport toReport, Sage.Reporting.Model.IPage toPage, Sage.Reporting.Model.ISection toSection, Sage.Designer.Model.IElement toElementBefore, Sage.Designer.Model.IElement toElement, PointF toPoint)
		{
			PointF oPoint = new PointF();
			// Right edge uses the section width when positive, otherwise the page width, minus the
			// right margin.
			float lnRightMargin = (toSection.Dimension.Width > 0 ? toSection.Dimension.Width : toPage.Dimension.Width) - toPage.RightMargin;
			// With a previous element at Y 50 and height 30 the new Y is 100; with none it is
			// toPoint.Y + 10.
			oPoint.Y = toElementBefore != null ? toElementBefore.Location.Y + toElementBefore.Dimension.Height + 20 : toPoint.Y + 10;

			// Example: page 2000 wide, margins 100, section width 0, element 400 wide gives right
			// edge 1900 and X = 100 + 900 - 200 = 800; at width 2500 or more X = right edge -
			// width - 20.
			if (toPage.Dimension.Width < 2500)
				oPoint.X = (toPage.LeftMargin + (lnRightMargin - toPage.LeftMargin) / 2) - (toElement.Dimension.Width / 2);
			else
				oPoint.X = lnRightMargin - (toElement.Dimension.Width + 20);

			return oPoint;
		}

	}
}
