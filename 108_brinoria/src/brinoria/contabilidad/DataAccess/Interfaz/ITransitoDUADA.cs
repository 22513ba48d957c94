/*
 * Data access for transit and DUA entries, built on document and base data access. Lookups cover
 * invoices, entries, suppliers and VAT types.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.interficies;

namespace Brinoria.contabilidad.DataAccess.Interfaz;

public interface ITransitoDUADA : IDocumentoBaseDA, IBaseDA
{
	DataTable _GetFacturaPorAsi(string asi, string tcDataBase, string tcTabla);

	string _SetCuentaTran_GetContraparProveedor(string proveedor);

	bool _EsValidoIvasDUA_GetInmovilTipoIva(string tipoIva);

	string _Load_GetAsi_AsientoAsiTrans(string asiTrans);

	string _Load_GetAsi_AsientoAsiDUA(string asiDUA);

	/// <summary>
	/// tipoIva arrives as object and the result is an int.
	/// </summary>
	int _OtherValidations_GetTipoTipoIva(object tipoIva);

	/// <summary>
	/// Supplier properties come back as name-to-value pairs with object values.
	/// </summary>
	Dictionary<string, object> _GetPropsProveedor(string proveedor);
}
