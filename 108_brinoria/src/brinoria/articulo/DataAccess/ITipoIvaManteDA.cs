/*
 * Data access for VAT type maintenance. Checks and validations return a result and hand back extra
 * text through parameters.
 */
using System.Data;
using brinoria.interficies;

namespace brinoria.articulo.DataAccess;

public interface ITipoIvaManteDA : IBaseDA
{
	/// <summary>
	/// The table comes back as the return value, and the SQL text behind it comes back through
	/// lcSql.
	/// </summary>
	DataTable GetBrowserDataTable(bool tlRecc, bool tlProrrata, out string lcSql);

	DataTable _Control_Iva_Deducible(string tcCodigo, bool tlIvaDeducible, string tcCampoCuenta, string tcValorCuenta);

	/// <summary>
	/// Returns whether the account set passes, with the explanation written to tcMensaje.
	/// </summary>
	bool _Comprobar_Ctas_Iva(string tcCodigo, string tcTipoImpuesto, string tcIvaSop, string tcIvaRep, string tcRecSop, string tcRecRep, string tcCriIvaSop, string tcCriIvaRep, string tcCriRecSop, string tcCriRecRep, string tcProrrataIvaSop, string tcProrrataCriIvaSop, out string tcMensaje, string tcEjercicio);

	/// <summary>
	/// lcErrorMessage is passed by ref, so the implementation may overwrite the caller's string.
	/// </summary>
	bool _ValidaCuenta(string tcCuenta, string tcPrefijo, string tcDescripcion, string tcDescripcionStandard, ref string lcErrorMessage);
}
