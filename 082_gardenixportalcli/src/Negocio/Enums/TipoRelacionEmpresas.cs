using System.ComponentModel;

namespace gardenix.portalcli.Negocio.Enums
{
	/// <summary>
	/// Outcome of matching the selected ERP company against the portal's companies.
	/// </summary>
	public enum TipoRelacionEmpresas
	{
		/// <summary>
		///  0. valor inicial
		/// </summary>
		[Description("Ninguna")]
		Ninguna = 0,
		/// <summary>
		///  No hay empresas configuradas en Alvilia
		/// </summary>
		[Description("SinEmpresas")]
		SinEmpresas = 1,
		/// <summary>
		///  Una empresa asociada en Alvilia y permisos ok
		/// </summary>
		[Description("EmpresaUnicaConPermisos")]
		EmpresaUnicaConPermisos = 2,
		/// <summary>
		///  1..n empresas asociadas en Alvilia con permisos ok
		/// </summary>
		[Description("VariasEmpresasConPermisos")]
		VariasEmpresasConPermisos = 3,
		/// <summary>
		///  1..n empresas asociadas con permisos y  empresa conectada previamente con permisos
		/// </summary>
		[Description("EmpresaConectadaPreviamenteConPermisos")]
		EmpresaConectadaPreviamenteConPermisos = 4,
		/// <summary>
		///  Empresa seleccionada con el CIF que corresponde pero sin permisos de Alvilia. CIF correcto.
		/// </summary>
		[Description("EmpresaSinPermisos")]
		EmpresaSinPermisos = 5,
		/// <summary>
		///  Empresa seleccionada sin CIF en Sage
		/// </summary>
		[Description("EmpresaSinCIF")]
		EmpresaSinCIF = 6,
		/// <summary>
		///  Empresa conectada y no disponibe en Alvilia
		/// </summary>
		[Description("EmpresaConectadaPreviamente")]
		EmpresaConectadaPreviamente = 7,
		// Written from their callers (EmpConnectRelacion): a blank CIF on the program's side or
		// on the portal's side.
		[Description("SinCIFEmpresaContPlus")]
		SinCIFEmpresaContPlus = 8,
		[Description("SinCIFEmpresaAlvilia")]
		SinCIFEmpresaAlvilia = 9
	}
}
