/*
 * Builds a data-bound variable that shows the filter field "Filtro.<key>", optionally as a
 * hyperlink. It is sized by measuring a sample string on the canvas.
 */
using System.Drawing;
using Sage.Designer.Model;
using Sage.Reporting.Engine.Model;

namespace brinoria.reports
{
	public sealed class VariableGeneratorElement : BaseGeneratorElementAlign
	{
		internal override Sage.Designer.Model.IElement _Generate(FilterReportBase toFilter, ICanvas toCanvas)
		{
			Variable loVariable = new Variable();

			loVariable.AutoGrow = true;
			// The final word wrap comes from _WordWrap assigned a few lines below; AutoGrow stays
			// true.
			loVariable.WordWrap = true;
			loVariable.TextStyle.Bold = _Bold;
			loVariable.Expression = string.Format("Filtro.{0}", toFilter._Key);
			loVariable.TextStyle.Alignment = _ToModel(_TextAlign);
			loVariable.TextStyle.Size = _FontSize;
			loVariable.TextStyle.FontName = "Verdana";
			loVariable.Name = toFilter._Key;
			loVariable.WordWrap = this._WordWrap;
			// A drill-down hyperlink is attached only when the filter supplies a non-empty URL.
			if (!string.IsNullOrEmpty(toFilter._Url))
			{
				IDrillDownProcessor loHyperlink = new Hyperlink { Url = toFilter._Url };
				loVariable.DrillDown = loHyperlink;
			}

			// Sizing text: _StringLength when set, otherwise the trimmed value, otherwise the key;
			// e.g. value " 12 " measures "12", value "   " measures the key.
			string lcCamposLargos = string.IsNullOrEmpty(_StringLength) ? string.IsNullOrEmpty(toFilter._Value.Trim()) ? toFilter._Key : toFilter._Value.Trim() : _StringLength;
			loVariable.Dimension = Utils.MeasureString(lcCamposLargos, loVariable.TextStyle, toCanvas);

			// Conditional formatting is added only for a Condition with non-whitespace text.
			if (!string.IsNullOrEmpty(Condition?.Trim()))
			{
				loVariable.ConditionalFormatting = Condition;
			}

			return loVariable;
		}
	}
}
