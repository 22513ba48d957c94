namespace Sage.XBRL
{
	using Sage.XBRL.Enums;

	/// <summary>
	/// Datos de cabecera del depósito. CCXBRLAdapter.AddDatosCabecera los asigna por el nombre de
	/// la propiedad.
	/// </summary>
	public class DatosCabecera
	{
		public TiposBalance TipoBalance { get; set; }

		public string TipoCuestionario { get; set; } = "";

		public string Empresa { get; set; } = "";

		public string URI { get; set; } = "";

		public string RegistroMercantil { get; set; } = "";

		public int Ejercicio { get; set; }

		public string Digito { get; set; } = "";

		public string IdiomaCuestionario { get; set; } = "";

		public bool MemoriaNormalizada { get; set; }
	}
}
