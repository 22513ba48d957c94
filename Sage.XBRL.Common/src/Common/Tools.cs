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
	}
}
