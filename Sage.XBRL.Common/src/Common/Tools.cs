namespace Sage.XBRL.Common
{
	using System.Globalization;

	/// <summary>
	/// Utilidades del componente común.
	/// </summary>
	public static class Tools
	{
		private static readonly CultureInfo _cultureInfo = new CultureInfo("es-ES");

		/// <summary>
		/// Cultura con la que el componente lee y escribe fechas e importes (la española).
		/// </summary>
		public static CultureInfo CultureInfo
		{
			get
			{
				return _cultureInfo;
			}
		}

		/// <summary>
		/// Lee un importe con coma o con punto decimal: los importes del balance llegan como texto
		/// de la cultura del equipo y los de la portada con punto.
		/// </summary>
		public static decimal GetDecimal(string value)
		{
			return decimal.Parse(value.Replace('.', ','), NumberStyles.Float, _cultureInfo);
		}
	}
}
