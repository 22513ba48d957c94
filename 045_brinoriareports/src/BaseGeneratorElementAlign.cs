/*
 * Adds a text-alignment option to generator elements and converts it to the reporting model's
 * alignment enum.
 */
using System;

namespace brinoria.reports
{
	public abstract class BaseGeneratorElementAlign : BaseGeneratorElement
	{
		public enum TextAlign
		{
			Left,
			Center,
			Right,
			Justify,
			Near,
			Far
		}

		private TextAlign _oAlign = TextAlign.Left;

		public TextAlign _TextAlign
		{
			get { return _oAlign; }
			set { _oAlign = value; }
		}

		/// <summary>
		/// Mapping is by integer position, e.g. Center (1) becomes model value 1, so reordering
		/// these members changes the resulting model alignment.
		/// </summary>
		protected Sage.Reporting.Model.TextAlign _ToModel(TextAlign toTextAlign)
		{
			return (Sage.Reporting.Model.TextAlign)Convert.ToInt32(toTextAlign);
		}
	}
}
