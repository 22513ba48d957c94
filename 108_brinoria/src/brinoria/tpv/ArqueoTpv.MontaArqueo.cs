/*
 * Builds the cash-count report as a DataTable. The addon before-hook runs first; then the layout
 * is created for the configured currencies and, when the invoice sales table is loaded, sections
 * are appended for sales, cash operations, the cash count and an optional breakdown by family.
 * Each section walks the currencies in _dicMonedas, copies the source rows whose "moneda" matches,
 * sums their "importediv" and, if any row matched, adds a formatted total line. The company
 * currency's cash-count block also gets the keyed amount and its difference, through the
 * overridable _Afegir_Total_Tecleado_Diferencia. The after-hook runs last, and the table kept in
 * _oDtArqueo is returned.
 */
#region Importaciones

using System;
using System.Data;
using System.Collections.Generic;

using brinoria.@global;
using System.Windows.Forms;
using brinoria.ewbase;
using System.Linq;

using brinoria.reports;
using brinoria.interficies;
using Diccionarios = brinoria.@global.Diccionarios;

#endregion

namespace brinoria.tpv
{
    public partial class ArqueoTpv : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IAddons, IArqueoTpv
    {
        //------------------------------------------------------------------------------

        #region metodo MontaArqueo

        public DataTable _MontaArqueo()
        {
            // Reset for each currency in every section, this flag records whether at least one
            // source row matched. A currency with no movements therefore gets no total line and no
            // spacing. A matched row whose amount is zero still sets it.
            bool tlSiAxis = false;

            // The before-hook runs before _oDtArqueo is reassigned to a fresh structure, so at
            // this point the field still refers to whatever table it held before this call.
            _Addons_MontaArqueo(TipoExecute.Before);

            // These running totals are zeroed inside each per-currency loop, so no amount carries
            // over from one currency to the next.
            int tnCountVentasTiquets; decimal tnTotalVentasTiquets, tnTotalVentasAlbaranes, tnTotalVentasFacturas;
            decimal tnTotalOperCaja, tnTotalArqueoCaja, tnSubtotalDesgFamilias;

            // Obtener mascaras
            string tcMain_mask = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total))._Mascara_Net;

            // Establecer Display Format para los importes
            string tcCadenaFormat = string.Concat("{", $"0:{tcMain_mask}", "}");

            // Creacion de la estructura
            _oDtArqueo = _DataTableCierreCaja(_Monedas);

            #region Registramos Import Records

            // This null check is the only gate on all four sections. When _dtVentas_Facturas is
            // null, the method returns just the new structure plus whatever the hooks add. The
            // other source tables are read without a null check.
            if (_dtVentas_Facturas != null)
            {
                // Num tickets ventas
                string tcTicket_Initial_Value = _Numero_Tiquet_Inicial;
                // Without the series setting (_llFactSer), the plain initial and final numbers are
                // shown unchanged.
                string tcTicket_Final_Value = _Numero_Tiquet_Final;
                if (_llFactSer)
                {
                    // With a series letter, the value becomes three spaces, the letter, a dash and
                    // the trimmed number. For example, letter "B" and number "  27" give "
                    // B-27". An empty or whitespace-only letter leaves the number as it was,
                    // padding included.
                    tcTicket_Initial_Value = (string.IsNullOrEmpty(_Letra_Tiquet_Inicial) || string.IsNullOrWhiteSpace(_Letra_Tiquet_Inicial)) ? tcTicket_Initial_Value : new string(' ', 3) + _Letra_Tiquet_Inicial + "-" + tcTicket_Initial_Value.Trim();
                    tcTicket_Final_Value = (string.IsNullOrEmpty(_Letra_Tiquet_Final) || string.IsNullOrWhiteSpace(_Letra_Tiquet_Final)) ? tcTicket_Final_Value : new string(' ', 3) + _Letra_Tiquet_Final + "-" + tcTicket_Final_Value.Trim();
                }    

                // The count shown comes from _Numero_Tiquets, not from counting the rows of
                // _dtVentas_Tiquets.
                tnCountVentasTiquets = _Numero_Tiquets;
                
                #region Ventas Tiquets

                // Section headers pass level 1 and Navegacion.No. Total lines pass 2, and
                // informational or detail lines pass 0.
                _oDtArqueo.Rows.Add(_addRow("I.", "VENTAS", "", 1, Navegacion.No));
                _oDtArqueo.Rows.Add(_addRow("", $"Nº de Facturas Simplificadas:{tnCountVentasTiquets}", "", 0, Navegacion.VentasTickets));
                _oDtArqueo.Rows.Add(_addRow("", $"Factura simplificada inicial:{tcTicket_Initial_Value}", "", 0, Navegacion.VentasTickets));
                _oDtArqueo.Rows.Add(_addRow("", $"Factura simplificada final:{tcTicket_Final_Value}", "", 0, Navegacion.VentasTickets));
                _AddBlank(true);

                // Currencies are visited in the dictionary's enumeration order. The match uses
                // exact string equality on the row's "moneda", so a row whose currency is not a
                // key of _dicMonedas never appears in the report.
                foreach (KeyValuePair<string, Dictionary<string, object>> mon in _dicMonedas)
                {
                    tlSiAxis = false;
                    tnTotalVentasFacturas = tnTotalVentasAlbaranes = tnTotalVentasTiquets = 0;
                    
                    // -- Collect moneda info
                    string tcMoneda = Convert.ToString(mon.Key); //key moneda
                    // The "nombre" entry labels the total line. The Dictionary indexer throws
                    // KeyNotFoundException if a currency lacks that entry.
                    string tcSimbolo = Convert.ToString(mon.Value["nombre"]).Trim();
                    // ----------
                    foreach (DataRow d3 in _dtVentas_Tiquets.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        // Each source row is added through the DataRow overload. The navigation
                        // kind tags the line with its source category: tickets, delivery notes or
                        // invoices.
                        _oDtArqueo.Rows.Add(_addRow(d3, Navegacion.VentasTickets));
                        tnTotalVentasTiquets += Convert.ToDecimal(d3["importediv"]);
                        tlSiAxis = true;
                    }

                    foreach (DataRow d1 in _dtVentas_Albaranes.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d1, Navegacion.VentasAlbaranes));
                        tnTotalVentasAlbaranes += Convert.ToDecimal(d1["importediv"]);
                        tlSiAxis = true;
                    }

                    foreach (DataRow d2 in _dtVentas_Facturas.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d2, Navegacion.VentasFacturas));
                        tnTotalVentasFacturas += Convert.ToDecimal(d2["importediv"]);
                        tlSiAxis = true;
                    }
                    
                    // The three sales sources are added together. For example, tickets 120.00,
                    // delivery notes 30.00 and invoices 50.00 give 200.00, which is formatted with
                    // the amount mask.
                    var lnTotalVentas = tnTotalVentasFacturas + tnTotalVentasAlbaranes + tnTotalVentasTiquets;

                    if (tlSiAxis)
                    {
                        // The label wraps the trimmed currency name, for example "Total (Euros) .
                        // . .".
                        _oDtArqueo.Rows.Add(_addRow("", $"Total ({tcSimbolo}) . . .", string.Format(tcCadenaFormat, lnTotalVentas), 2, Navegacion.No));

                        _AddBlank(true);
                    }
                }

                #endregion

                #region Operaciones Caja

                // Operaciones de Caja  ----------------------------------------------
                // Step 1

                _oDtArqueo.Rows.Add(_addRow("II.", "OPERACIONES CAJA", "", 1, Navegacion.No));

                // The same per-currency pattern sums ten operation sources into one total, in the
                // order below. Amounts are added exactly as stored, so any sign for payments or
                // withdrawals must already be in "importediv".
                foreach (KeyValuePair<string, Dictionary<string, object>> mon in _dicMonedas)
                {
                    // -- Collect moneda info
                    string tcMoneda = Convert.ToString(mon.Key); //key moneda
                    string tcSimbolo = Convert.ToString(mon.Value["nombre"]).Trim();
                    // ----------

                    tlSiAxis = false;
                    // Step 2

                    tnTotalOperCaja = 0;


                    //Reposiciones Caja
                    var temporal = _dtOperCaja_Reposiciones.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList();
                    // The filtered rows are materialised into a list before the loop starts adding
                    // lines to _oDtArqueo.
                    foreach (DataRow d6 in temporal)
                    {
                        _oDtArqueo.Rows.Add(_addRow(d6, Navegacion.OperCajaReposiciones));
                        tnTotalOperCaja += Convert.ToDecimal(d6["importediv"]);
                        tlSiAxis = true;
                    }


                    foreach (DataRow d11 in _dtOperCaja_Cobros_Tiquets.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d11, Navegacion.OperCajaCobrosTickets));
                        tnTotalOperCaja += Convert.ToDecimal(d11["importediv"]);
                        tlSiAxis = true;
                    }

                    foreach (DataRow d15 in _dtOperCaja_Vales_Efectuados.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d15, Navegacion.OperCajaValesEjecutados));
                        tnTotalOperCaja += Convert.ToDecimal(d15["importediv"]);
                        tlSiAxis = true;
                    }

                    foreach (DataRow d16 in _dtOperCaja_Entregas_Cuenta_Albaranes.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d16, Navegacion.OperCajaEntregasCuentaAlbaranes));
                        tnTotalOperCaja += Convert.ToDecimal(d16["importediv"]);
                        tlSiAxis = true;
                    }

                    foreach (DataRow d17 in _dtOperCaja_Entregas_Cuenta_Pedidos.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d17, Navegacion.OperCajaEntregasCuentaPedidos));
                        tnTotalOperCaja += Convert.ToDecimal(d17["importediv"]);
                        tlSiAxis = true;
                    }

                    foreach (DataRow d12 in _dtOperCaja_Cobros_Varios.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d12, Navegacion.OperCajaCobrosVarios));
                        tnTotalOperCaja += Convert.ToDecimal(d12["importediv"]);
                        tlSiAxis = true;
                    }
                    foreach (DataRow d13 in _dtOperCaja_Cobros_Facturas.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d13, Navegacion.OperCajaCobrosFacturas));
                        tnTotalOperCaja += Convert.ToDecimal(d13["importediv"]);
                        tlSiAxis = true;
                    }

                    // Payments are added with += like the receipts above, so the total nets them
                    // only if their stored amounts carry a sign.
                    foreach (DataRow d9 in _dtOperCaja_Pagos_Varios.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d9, Navegacion.OperCajaPagosVarios));
                        tnTotalOperCaja += Convert.ToDecimal(d9["importediv"]);
                        tlSiAxis = true;
                    }

                    foreach (DataRow d10 in _dtOperCaja_Pagos_Facturas.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d10, Navegacion.OperCajaPagosFacturas));
                        tnTotalOperCaja += Convert.ToDecimal(d10["importediv"]);
                        tlSiAxis = true;
                    }

                    // Withdrawals are the last source summed into this currency's operations
                    // total.
                    foreach (DataRow d14 in _dtOperCaja_Retiradas.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                    {
                        _oDtArqueo.Rows.Add(_addRow(d14, Navegacion.OperCajaRetiradas));
                        tnTotalOperCaja += Convert.ToDecimal(d14["importediv"]);
                        tlSiAxis = true;
                    }

                    if (tlSiAxis)
                    {
                        _oDtArqueo.Rows.Add(_addRow("", $"Total ({tcSimbolo}) . . .", string.Format(tcCadenaFormat, tnTotalOperCaja), 2, Navegacion.No));

                        _AddBlank(true);
                    }
                }
                #endregion

                #region Arqueo Caja
                // Codigo añadido para realizar el arqueo caja ----------------------------------
                //--------------------------------------------------------------------------------

                _AddBlank(true);

                // The cash-count section is always written once the sales check passes, even when
                // no currency has cash-count rows.
                _oDtArqueo.Rows.Add(_addRow("III.", "ARQUEO CAJA", "", 1, Navegacion.No));

                foreach (KeyValuePair<string, Dictionary<string, object>> mon in _dicMonedas)
                {
                    // -- Collect moneda info
                    string tcMoneda = Convert.ToString(mon.Key); //key moneda
                    string tcSimbolo = Convert.ToString(mon.Value["nombre"]).Trim();
                    // ----------

                    tlSiAxis = false;
                    // This total covers only this currency's rows of _dtArqueo_Caja.
                    tnTotalArqueoCaja = 0;


                    //Mostrar dataTable Arqueo Caja
                    var lsdAcaja = _dtArqueo_Caja.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList();
                    foreach (DataRow d7 in lsdAcaja)
                    {
                        // Rows whose first column holds "__" navigate to executed vouchers instead
                        // of the cash detail. Both kinds still add to the currency total.
                        if (d7[0].ToString() == "__")
                        {
                            _oDtArqueo.Rows.Add(_addRow(d7, Navegacion.OperCajaValesEjecutados));
                        }
                        else
                        {
                            _oDtArqueo.Rows.Add(_addRow(d7, Navegacion.Caja));
                        }
                        tnTotalArqueoCaja += Convert.ToDecimal(d7["importediv"]);
                        tlSiAxis = true;
                    }

                    if (tlSiAxis)
                    {
                        _oDtArqueo.Rows.Add(_addRow("", $"Total ({tcSimbolo}) . . .", string.Format(tcCadenaFormat, tnTotalArqueoCaja), 2, Navegacion.No));

                        // A bare separator row follows the total only for currencies other than
                        // the company currency. The company currency continues instead with the
                        // keyed-amount and difference rows below.
                        if (tcMoneda != EW_GLOBAL._Empresa._Moneda) { _oDtArqueo.Rows.Add(_addRow("", "", "", 0, Navegacion.No)); } // Sep.
                    }

                    // Mostrar fila importe en caja de posible exceso o defecto
                    if (tcMoneda == EW_GLOBAL._Empresa._Moneda)
                    {
                        // This is a virtual call, so an override may change the rows or the
                        // returned value, and that value is stored in _ImporteTecleado. The base
                        // implementation returns _ImporteTecleado itself, so with it the field
                        // keeps its value.
                        decimal tnDiferencia_Tecleado= _Afegir_Total_Tecleado_Diferencia(ref _oDtArqueo, tcCadenaFormat);

                        _ImporteRepEnCaja = _ImporteRepEnCaja;
                        _ImporteTecleado = tnDiferencia_Tecleado;

                        _AddBlank(true);
                    }
                }
                #endregion
             

                #region Desglose Por Familias

                // The family breakdown is added only when _DesgloseFamilias is set. Otherwise the
                // table ends after the cash-count section.
                if (_DesgloseFamilias)
                {
                    _AddBlank(true);
                    _oDtArqueo.Rows.Add(_addRow("IV.", "DESGLOSE POR FAMILIAS", "", 1, Navegacion.No));
                    foreach (KeyValuePair<string, Dictionary<string, object>> mon in _dicMonedas)
                    {
                        // -- Collect moneda info
                        string tcMoneda = Convert.ToString(mon.Key); //key moneda
                        string tcSimbolo = Convert.ToString(mon.Value["nombre"]).Trim();
                        // ----------

                        tnSubtotalDesgFamilias = 0;

                        tlSiAxis = false;

                        // Rows are filtered by currency exactly as in the other sections, and
                        // their "importediv" values form the family subtotal.
                        foreach (DataRow d17 in _dtDesg_Familias.AsEnumerable().Where(x => x["moneda"].ToString() == tcMoneda).ToList())
                        {
                            _oDtArqueo.Rows.Add(_addRow(d17, Navegacion.Familias));
                            tnSubtotalDesgFamilias += Convert.ToDecimal(d17["importediv"]);
                            tlSiAxis = true;
                        }

                        if (tlSiAxis)
                        {
                            _oDtArqueo.Rows.Add(_addRow("", $"Total ({tcSimbolo}) . . .", string.Format(tcCadenaFormat, tnSubtotalDesgFamilias), 2, Navegacion.No));

                            _AddBlank(true);
                        }
                    }
                }



                #endregion

            }

            #endregion

            // The after-hook receives control with the finished table still in _oDtArqueo. It is
            // also reached when the sections were skipped because the invoice sales table was
            // null.
            _Addons_MontaArqueo(TipoExecute.After);

            return _oDtArqueo;
        }
        #endregion

        #region metodos Cierre caja
        // Metodo creado para agregar total lo tecleado y la diferencia
        //---------------------------------------------------------------------

        public virtual decimal _Afegir_Total_Tecleado_Diferencia(ref DataTable tdtTable, string tcCadenaFormat)
        {
            // Two total-level rows are appended to the given table. The first shows the keyed
            // amount. The second shows _ImporteTecleado minus _ImporteEfectivoArqueo: keyed 500.00
            // against counted 480.00 gives 20.00, and keying less than was counted gives a
            // negative value.
            tdtTable.Rows.Add(_addRow("", "Tecleado", string.Format(tcCadenaFormat, _ImporteTecleado), 2, Navegacion.No));
            tdtTable.Rows.Add(_addRow("", "Diferencia", string.Format(tcCadenaFormat, (_ImporteTecleado - _ImporteEfectivoArqueo)), 2, Navegacion.No));

            // Returns the keyed amount, not the difference shown in the row above it.
            return _ImporteTecleado;
        }
        #endregion
    }
}
