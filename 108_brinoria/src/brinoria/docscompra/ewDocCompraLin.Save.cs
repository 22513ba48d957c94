// Written from its callers (ewDocCompra._Save and ewDocCompraLin._Save call _SaveLineas; the
// ALBARAN, DEPOSITO, PEDIDO and PROPUESTA lines override it, call base._SaveLineas and then write
// their own columns when _eInsertUpdate is not Nothing): saving the common columns of one purchase
// document line to the document's line table (_cTablaDatos). The columns are the ones _Load_Linea
// (DocsCompra_linea.cs) reads, less nombrecliente (read from CLIENTES) and doc* (written by the
// orders', deposits' and delivery notes' own _Save_Linea), the key the one the line delete
// (DocsCompra.Delete.cs) uses; the checks are those of the invoice line's _SaveLineas
// (ewDocCompraLinFACTURA.SaveLineas.cs). _InsertUpdateLinea (ewDocCompraLin.CamposFormularioYGuardado.cs) decides between insert,
// update or nothing.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using brinoria.db;
using brinoria.enumerations;
using brinoria.interficies;
using static brinoria.db.DB;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Guarda los campos comunes de la línea. False when the document has no number or the
            /// SQL fails; a read-only document (unless forced) or a line without changes counts as
            /// saved.
            /// </summary>
            protected internal virtual bool _SaveLineas(bool tlForzar = false)
            {
                if (string.IsNullOrWhiteSpace(_oDocumentoRef._Numero))
                    return false;
                if (_oDocumentoRef._Solo_Lectura && !tlForzar)
                    return true;
                if (!_Addons_Save(TipoExecute.Before))
                    return false;

                _InsertUpdateLinea();
                if (_eInsertUpdate == eTipoActualizacionDocumento.Nothing)
                    return true;

                var loCampos = new List<KeyValuePair<string, QueryParams>>
                {
                    _SaveParam("articulo", _Articulo, SqlDbType.NVarChar),
                    _SaveParam("definicion", _cDefinicion, SqlDbType.NVarChar),
                    _SaveParam("unidades", _Unidades, SqlDbType.Decimal),
                    _SaveParam("precio", _Precio, SqlDbType.Decimal),
                    _SaveParam("dto1", _Dto1, SqlDbType.Decimal),
                    _SaveParam("dto2", _Dto2, SqlDbType.Decimal),
                    // _Dto3 to _Dto6 go to the columns dto4 to dto7, as _Load_Linea reads them.
                    _SaveParam("dto4", _Dto3, SqlDbType.Decimal),
                    _SaveParam("dto5", _Dto4, SqlDbType.Decimal),
                    _SaveParam("dto6", _Dto5, SqlDbType.Decimal),
                    _SaveParam("dto7", _Dto6, SqlDbType.Decimal),
                    _SaveParam("tipo_iva", _cTipoIva, SqlDbType.NVarChar),
                    _SaveParam("coste", _Coste, SqlDbType.Decimal),
                    _SaveParam("cuenta", _cCuenta, SqlDbType.NVarChar),
                    _SaveParam("cajas", _Cajas, SqlDbType.Decimal),
                    _SaveParam("preciodiv", _PrecioDivisa, SqlDbType.Decimal),
                    _SaveParam("peso", _Peso, SqlDbType.Decimal),
                    _SaveParam("color", _Color, SqlDbType.NVarChar),
                    _SaveParam("talla", _Talla, SqlDbType.NVarChar),
                    _SaveParam("asi", _cAsi, SqlDbType.NVarChar),
                    _SaveParam("escandal", _cEscandal, SqlDbType.NVarChar),
                    _SaveParam("cliente", _cCliente, SqlDbType.NVarChar),
                    _SaveParam("tipoprec", _nTipoPrec, SqlDbType.Int),
                    _SaveParam("importe", _Importe, SqlDbType.Decimal),
                    _SaveParam("importediv", _ImporteDivisa, SqlDbType.Decimal),
                    _SaveParam("modified", DateTime.Now, SqlDbType.DateTime)
                };

                bool llOk;
                if (_eInsertUpdate == eTipoActualizacionDocumento.Insert)
                {
                    var loClave = new List<KeyValuePair<string, QueryParams>>
                    {
                        _SaveParam("empresa", _oDocumentoRef._Empresa, SqlDbType.NVarChar),
                        _SaveParam("numero", _NumeroTabla(), SqlDbType.NVarChar),
                        _SaveParam("linia", _Linea, SqlDbType.Int)
                    };
                    // Documents whose rows are keyed by supplier too (the delivery notes, see their
                    // _Condicion_Consulta) also get the supplier column.
                    if (_oDocumentoRef._cCondicionConsulta.Contains("proveedor"))
                        loClave.Add(_SaveParam("proveedor", _oDocumentoRef._Cabecera._Proveedor, SqlDbType.NVarChar));
                    // As the header insert: the line's id and creation date, and its check column.
                    loClave.Add(_SaveParam("guid_id", _Guid_Id, SqlDbType.NVarChar));
                    loClave.Add(_SaveParam("created", _Created, SqlDbType.DateTime));
                    string lcCampoValidCheck = "", lcValorValidCheck = "";
                    _CalcularValidCheckLinea(ref lcCampoValidCheck, ref lcValorValidCheck);
                    var loTodos = loClave.Concat(loCampos).ToList();
                    llOk = DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTION", _oDocumentoRef._cTablaDatos) +
                                            " (" + string.Join(", ", loTodos.Select(p => p.Key)) + lcCampoValidCheck + ") VALUES (" +
                                            string.Join(", ", loTodos.Select(p => p.Value.NameParam)) + (!string.IsNullOrWhiteSpace(lcValorValidCheck) ? ", " + lcValorValidCheck : "") + ")",
                                            loTodos.Select(p => p.Value).ToList());
                }
                else
                {
                    // The row is addressed as the line delete does: the header condition plus the
                    // line number; without a condition nothing is written.
                    if (string.IsNullOrWhiteSpace(_oDocumentoRef._cCondicionConsulta))
                        return false;
                    var loParams = loCampos.Concat(new[] { _SaveParam("linia", _Linea, SqlDbType.Int) }).ToList();
                    llOk = DB.SQLExecParams("UPDATE " + DB.SQLDatabase("GESTION", _oDocumentoRef._cTablaDatos) +
                                            " SET " + string.Join(", ", loCampos.Select(p => p.Key + " = " + p.Value.NameParam)) +
                                            " WHERE " + _oDocumentoRef._cCondicionConsulta + " and linia = @linia",
                                            loParams.Select(p => p.Value).ToList());
                }

                if (llOk)
                    _Addons_Save(TipoExecute.After);
                return llOk;
            }

            /// <summary>
            /// The document number as the line table holds it: its last 10 characters, as in
            /// _Condicion_Consulta.
            /// </summary>
            private string _NumeroTabla()
            {
                string lcNumero = Convert.ToString(_oDocumentoRef._Numero);
                return lcNumero.Length > 10 ? lcNumero.Substring(lcNumero.Length - 10, 10) : lcNumero;
            }

            protected internal static KeyValuePair<string, QueryParams> _SaveParam(string tcColumna, object toValor, SqlDbType teTipo)
            {
                string lcValor = toValor is DateTime ldFecha ? ldFecha.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture)
                               : Convert.ToString(toValor, CultureInfo.InvariantCulture);
                return new KeyValuePair<string, QueryParams>(tcColumna, new QueryParams("@" + tcColumna, lcValor ?? "", teTipo));
            }
        }
    }
}
