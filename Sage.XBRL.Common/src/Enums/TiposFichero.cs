namespace Sage.XBRL.Enums
{
	/// <summary>
	/// Tipos de los ficheros adjuntos al depósito (el número que recibe Ficheros.Add).
	/// </summary>
	public enum TiposFichero
	{
		Memoria = 1,
		Acciones = 2,
		Gestion = 3,
		Auditoria = 4,
		NoFinanciera = 5,
		SICAV = 6,
		Convocatoria = 7,
		Otros = 8,
		InformacionPaises = 9
	}
}
