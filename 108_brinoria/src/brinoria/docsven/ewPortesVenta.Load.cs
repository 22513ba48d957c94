/*
 * Loads the shipping-charge (portes) settings for a sales document into this object's fields.
 * ConsultarPortes fetches the records and one row is chosen from them. Its columns are copied, or,
 * without a row, defaults come from the referenced sales document's header and customer. On both
 * paths, owed charges become paid (type 2) when the line total exceeds the customer's portcomp
 * threshold. Finally, a header with VAT included overrides the early-payment and VAT flags.
 */
using System;
using System.Data;

namespace brinoria.docsven
{
    public partial class ewPortesVenta : brinoria.interficies.IPortes
    {
        public bool _Load()
        {
            DataTable dt = new DataTable();
            decimal n_PortComp = 0;
            decimal n_TotalLineas = 0;
            bool r = false;

            // dr is true only when a reference document exists with a non-blank company and
            // number, and every later use of _oDocVentaRef is guarded by it.
            bool dr = _oDocVentaRef != null
                      && !string.IsNullOrWhiteSpace(_oDocVentaRef._Empresa)
                      && !string.IsNullOrWhiteSpace(_oDocVentaRef._Numero);

            bool lNoFactura = DocumentoNoFactura();

            // When the company or number is blank, the query never runs and false is returned with
            // a message.
            if (string.IsNullOrWhiteSpace(_cEmpresa) || string.IsNullOrWhiteSpace(_cNumero))
            {
                _Error = true;
                _Mensaje_Error = "Valores clave de PORTES no instanciados (_Load)";
                return false; // método exit
            }

            // ConsultarPortes fills dt through ref, and its result becomes this method's return
            // value, so a failed query ends in the final else with an error message.
            r = ConsultarPortes(ref dt);

            if (r)
            {
                DataRow row = null;

                // Documents that are not invoices use the first returned row, or none when the
                // table is empty; invoices leave the choice to AlbaranConPortes. A null row means
                // no record and selects the default path below.
                if (lNoFactura)
                {
                    if (dt.Rows.Count > 0)
                    {
                        row = dt.Rows[0];
                    }
                }
                else
                {
                    row = AlbaranConPortes(dt);
                }

                bool lConPortes = (row != null);

                if (dr)
                {
                    // A reference document without a customer ends the load with _Error set and
                    // false returned, even though the query succeeded.
                    if (string.IsNullOrWhiteSpace(_oDocVentaRef._Cabecera._Cliente))
                    {
                        _Error = true;
                        return false;
                    }

                    _cCliente = _oDocVentaRef._Cabecera._Cliente;
                }
                else if (lConPortes)
                {
                    _cCliente = Convert.ToString(row["cliente"]);
                }
                else
                {
                    // With no reference document and no record, the customer is padded with spaces
                    // to _lnDigitos characters, for example 6 spaces when _lnDigitos is 6.
                    _cCliente = (new string(' ', _lnDigitos));
                }

                // Without a record, early-payment inclusion is the opposite of _llTorbetro, and
                // invoice inclusion defaults to true.
                _lIncluir_ProntoPago = lConPortes ? Convert.ToBoolean(row["inc_pp"]) : !_llTorbetro;
                _lIncluir_EnFactura = lConPortes ? Convert.ToBoolean(row["inc_fra"]) : true;

                // VAT-included comes from the record, or else from the reference header, or else
                // is false.
                _lIva_Incluido = lConPortes ? Convert.ToBoolean(row["iva_inc"]) : (dr ? _oDocVentaRef._Cabecera._IvaInc : false);

                if (lConPortes)
                {
                    _lManual = Convert.ToBoolean(row["manual"]);

                    _cAgencia = Convert.ToString(row["agencia"]);

                    _nTipo_Portes = Convert.ToInt32(row["tipo_porte"]);

                    // Paid charges (type 2) are always included in the invoice, whatever inc_fra
                    // held.
                    if (_nTipo_Portes == 2) // portes pagados
                    {
                        _lIncluir_EnFactura = true;
                    }

                    _cCondiciones_Entrega = (Convert.ToString(row["c_ent"]));


                    // These columns may be missing from the result, so each one falls back to zero
                    // or false when the table lacks it.
                    _nGastosNF = row.Table.Columns.Contains("gastosnf") ? Convert.ToDecimal(row["gastosnf"]) : 0.0m;
                    _nKmDestino = row.Table.Columns.Contains("kmdestino") ? Convert.ToDecimal(row["kmdestino"]) : 0.0m;
                    _nKmFrontera = row.Table.Columns.Contains("kmfrontera") ? Convert.ToDecimal(row["kmfrontera"]) : 0.0m;
                    _lTriangular = row.Table.Columns.Contains("triangular") ? Convert.ToBoolean(row["triangular"]) : false;

                    // sin condiciones de entrega se toman las del cliente
                    if (string.IsNullOrWhiteSpace(_cCondiciones_Entrega) && dr &&
                        !(_oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta && _oDocVentaRef._Cabecera._Futuro))
                    {
                        _cCondiciones_Entrega = Convert.ToString(_oDocVentaRef._Cabecera._oCliente._Campo("c_ent"));
                    }

                    // A blank tipo_iva column falls back to Iva_Portes("").
                    _cTipo_Iva = (string.IsNullOrWhiteSpace((row["tipo_iva"]).ToString()) ? Iva_Portes("") : Convert.ToString(row["tipo_iva"]));

                    // Automatic switch to paid charges applies only to owed charges (type 1) that
                    // are not manual, with automatic charges enabled, and not to sales invoices,
                    // deposits or future quotes. Example: portcomp 500 and lines summing 620 give
                    // 620 > 500, so the type becomes 2 and both amounts are zeroed. A portcomp of
                    // 0 turns the switch off.
                    if (_nTipo_Portes == 1 && _llPortes_Automaticos && !_lManual && dr &&
                        _oDocVentaRef._TipoDocumento != eTipoDocumento.FacturaVenta &&
                        _oDocVentaRef._TipoDocumento != eTipoDocumento.DepositoVenta &&
                        !(_oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta && _oDocVentaRef._Cabecera._Futuro))
                    {
                        foreach (Docsven.obveVanLin linea in _oDocVentaRef._Lineas)
                        {
                            n_TotalLineas += linea._Importe;
                        }

                        n_PortComp = Convert.ToDecimal(_oDocVentaRef._Cabecera._oCliente._Campo("portcomp"));

                        if (n_PortComp > 0 && n_TotalLineas > n_PortComp)
                        {
                            _nTipo_Portes = 2; // portes pagados
                            _nImporte = 0;
                            _nImporteDivisa = 0;
                            _lIncluir_EnFactura = true;
                        }
                    }

                    if (dr)
                    {
                        // When the header excludes VAT and early payment is included, the charge
                        // is treated as VAT-exclusive.
                        if (!_oDocVentaRef._Cabecera._IvaInc && _lIncluir_ProntoPago)
                        {
                            _lIva_Incluido = false;
                        }
                    }
                }
                else
                {
                    // With no record, the VAT type takes its default, and the other values come
                    // from the reference document's customer.
                    _cTipo_Iva = Iva_Portes("");

                    if (dr)
                    {
                        string _cPortes = "";

                        if (!(_oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta && _oDocVentaRef._Cabecera._Futuro))
                        {
                            _cPortes = Convert.ToString(_oDocVentaRef._Cabecera._oCliente._Campo("portes"));

                            _cAgencia = Convert.ToString(_oDocVentaRef._Cabecera._oCliente._Campo("agencia"));

                            // A customer portes code starting with P or p gives paid (2), and any
                            // other or empty code gives owed (1), for example "Pag" gives 2 and ""
                            // gives 1.
                            _nTipo_Portes = _cPortes.Length > 0 && (_cPortes.ToUpper()).Substring(0, 1) == "P" ? 2 : 1;

                            _cCondiciones_Entrega = Convert.ToString(_oDocVentaRef._Cabecera._oCliente._Campo("c_ent"));
                        }

                        _lIva_Incluido = _oDocVentaRef._Cabecera._IvaInc;
                    }
                    else
                    {
                        // Without a reference document, the agency and delivery terms are three
                        // spaces and the charges are owed.
                        _cAgencia = new string(' ', 3);
                        _nTipo_Portes = 1; // portes debidos
                        _cCondiciones_Entrega = new string(' ', 3);
                    }


                    _GastosNF = 0.0m;
                    _KmDestino = 0.0m;
                    _KmFrontera = 0.0m;
                    _Triangular = false;

                    // This is the same threshold test as on the record path, but it also skips
                    // generic invoices and tickets. Below the threshold, the amount is taken from
                    // the customer's valportes field instead of being zeroed.
                    if (dr && _oDocVentaRef._TipoDocumento != eTipoDocumento.FacturaVenta &&
                        _oDocVentaRef._TipoDocumento != eTipoDocumento.Factura &&
                        _oDocVentaRef._TipoDocumento != eTipoDocumento.DepositoVenta)
                    {
                        if (_nTipo_Portes == 1 && _llPortes_Automaticos && dr)
                        {
                            if (_oDocVentaRef._TipoDocumento != eTipoDocumento.Ticket &&
                                !(_oDocVentaRef._TipoDocumento == eTipoDocumento.PresupuestoVenta && _oDocVentaRef._Cabecera._Futuro))
                            {
                                n_PortComp = Convert.ToDecimal(_oDocVentaRef._Cabecera._oCliente._Campo("portcomp"));
                                n_TotalLineas = 0;

                                foreach (Docsven.obveVanLin linea in _oDocVentaRef._Lineas)
                                {
                                    n_TotalLineas += linea._Importe;
                                }

                                if (n_PortComp > 0 && n_TotalLineas > n_PortComp)
                                {
                                    _nTipo_Portes = 2; // portes pagados
                                }
                                else
                                {
                                    _Importe = Convert.ToDecimal(_oDocVentaRef._Cabecera._oCliente._Campo("valportes"));
                                }
                            }
                        }
                    }

                    if (_nTipo_Portes == 2)
                    {
                        _lIncluir_EnFactura = true;
                    }
                }

                // The manual flag is re-read from the row, or is false without a record, so the
                // default path always ends up not manual.
                _lManual = Convert.ToBoolean(lConPortes ? row["manual"] : false);


                // A header with VAT included overrides everything above: early payment is excluded
                // and VAT is included, whatever the record held.
                if (dr && _oDocVentaRef._Cabecera._IvaInc)
                {
                    _lIncluir_ProntoPago = false;
                    _lIva_Incluido = true;
                }

                // Reached only after a successful query, once all the fields above have been set.
                _dicLineaCopia = DiccionarioLinea();

            }
            else { _Error = true; _Mensaje_Error = "Error en la consulta SELECT para obtener registro PORTES (_Load)"; }

            return r;
        }
    }
}
