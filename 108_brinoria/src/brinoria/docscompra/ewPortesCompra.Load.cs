/*
 * Loads the freight settings of a purchase document into this object's fields. _Load checks the
 * key values, queries through ConsultarPortes and picks one row: the first row, or for purchase
 * invoices the one AlbaranConPortes returns. It copies that row's columns, filling blanks from the
 * supplier and Iva_Portes, or sets defaults when no row exists. Failures set _Error and
 * _Mensaje_Error and return false.
 */
using System;
using System.Data;
using brinoria.db;
using brinoria.docsven;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class ewPortesCompra : IPortes
    {
        public bool _Load()
        {
            bool result = false;
            DataTable dataTable = new DataTable();

            // The ?. makes a null supplier count as a missing key, so it fails here instead of
            // throwing.
            if (string.IsNullOrWhiteSpace(_cEmpresa) || string.IsNullOrWhiteSpace(_cNumero) || string.IsNullOrWhiteSpace(_oProveedor?._Codigo))
            {
                _Error = true;
                _Mensaje_Error = "Valores clave de PORTESC no instanciados (_Load)";
                return false;
            }

            // Only the delivery-terms fallback and the prompt-payment VAT rule depend on this
            // flag.
            bool lDocumentoValido = _oDocCompraRef != null && !string.IsNullOrWhiteSpace(_oDocCompraRef._Empresa) && !string.IsNullOrWhiteSpace(_oDocCompraRef._Numero) && !string.IsNullOrWhiteSpace(_oDocCompraRef._Cabecera._Proveedor);

            // ConsultarPortes fills dataTable by ref; false means the query failed, not that it
            // found no row.
            result = ConsultarPortes(ref dataTable);
            if (result)
            {
                DataRow dataRow = null;
                // Purchase invoices delegate the row choice to AlbaranConPortes; a null result
                // leads to the defaults branch.
                if (_oDocCompraRef._TipoDocumento != eTipoDocumento.FacturaCompra)
                {
                    if (dataTable.Rows.Count > 0)
                    {
                        dataRow = dataTable.Rows[0];
                    }
                }
                else
                {
                    dataRow = AlbaranConPortes(dataTable);
                }

                if (dataRow != null)
                {
                    _lIncluir_ProntoPago = Convert.ToBoolean(dataRow["inc_pp"]);
                    _lIncluir_EnFactura = Convert.ToBoolean(dataRow["inc_fra"]);
                    _lIva_Incluido = Convert.ToBoolean(dataRow["iva_inc"]);
                    _cTipo_Iva = Convert.ToString(dataRow["tipo_iva"]);
                    _cAgencia = Convert.ToString(dataRow["agencia"]);
                    _cCondiciones_Entrega = Convert.ToString(dataRow["c_ent"]);
                    _cPais = Convert.ToString(dataRow["pais"]);
                    _nGastosNF = Convert.ToDecimal(dataRow["gastosnf"]);
                    _nKmDestino = Convert.ToDecimal(dataRow["kmdestino"]);
                    _nKmFrontera = Convert.ToDecimal(dataRow["kmfrontera"]);
                    _lTriangular = Convert.ToBoolean(dataRow["triangular"]);

                    // Blank delivery terms from the row fall back to the c_ent field of the
                    // referenced document's supplier.
                    if (string.IsNullOrWhiteSpace(_cCondiciones_Entrega) & lDocumentoValido)
                    {
                        _cCondiciones_Entrega = Convert.ToString(_oDocCompraRef._Cabecera._oProveedor._Campo("c_ent"));
                    }

                    if (string.IsNullOrWhiteSpace(_cTipo_Iva))
                    {
                        _cTipo_Iva = Iva_Portes("");
                    }

                    // Freight included in the prompt-payment discount forces VAT to not included,
                    // overriding the stored iva_inc.
                    if (lDocumentoValido && _lIncluir_ProntoPago)
                    {
                        _lIva_Incluido = false;
                    }
                }
                else
                {
                    // Without a stored row, inclusion in the prompt-payment discount depends on
                    // _llTorbetro. Country and carrier default to three blanks.
                    _lIncluir_ProntoPago = !_llTorbetro;
                    _lIncluir_EnFactura = true;
                    _lIva_Incluido = false;
                    _cTipo_Iva = Iva_Portes("");
                    _cPais = new string(' ', 3);
                    _cAgencia = new string(' ', 3);
                    _cCondiciones_Entrega = _oProveedor?._CondicionesEntrega;
                    _GastosNF = 0.0M;
                    _KmDestino = 0.0M;
                    _KmFrontera = 0.0M;
                    _Triangular = false;
                }

                // Runs after both the row and default paths, so the copy reflects the fields just
                // loaded.
                _dicLineaCopia = DiccionarioLinea();
            }
            else
            {
                _Error = true;
                // The fields keep their previous values and _Load returns false.
                _Mensaje_Error = "Error en la consulta SELECT para obtener registro PORTES (_Load)";
            }

            return result;
        }
    }
}
