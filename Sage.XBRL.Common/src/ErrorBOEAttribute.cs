namespace Sage.XBRL
{
	using System;

	/// <summary>
	/// Marca un método EvalCode_&lt;Tipo&gt;_&lt;Orden&gt; de las expresiones de validación: devuelve
	/// true cuando el depósito cumple la regla; si no, el componente anota Descripcion como error.
	/// </summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class ErrorBOEAttribute : Attribute
	{
		public int Tipo { get; set; }

		public int Orden { get; set; }

		public string Cuadro { get; set; }

		public string Condicion { get; set; }

		public string Descripcion { get; set; }

		/// <summary>
		/// Los códigos que lee la regla, separados por comas.
		/// </summary>
		public string Codes { get; set; }
	}
}
