namespace Sage.XBRL.Enums
{
	/// <summary>
	/// Tipos de error del depósito. Sólo los Recomendado no bloquean la generación.
	/// </summary>
	public enum TiposError
	{
		Obligatorio = 0,
		Recomendado = 1,
		Validacion = 2,
		Memoria = 3,
		Sistema = 4
	}
}
