namespace Sage.XBRL.Enums
{
	/// <summary>
	/// Formato de ejecución del componente: para quién se generan los ficheros del depósito.
	/// </summary>
	public enum TipoSalida
	{
		Empresa = 0
	}
}
