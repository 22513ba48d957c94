namespace Sage.XBRL.Enums
{
	/// <summary>
	/// Modelo de cuentas anuales del depósito.
	/// </summary>
	public enum TiposBalance
	{
		Normal = 0,
		Abreviado = 1,
		Pymes = 2
	}
}
