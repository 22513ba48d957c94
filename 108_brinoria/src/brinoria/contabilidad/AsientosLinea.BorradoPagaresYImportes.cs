/*
 * Supports deleting a line from an accounting entry and recalculating its amounts.
 * ComprobarPrevisionesCobroPago blocks the deletion, with a message, when collection or payment
 * forecasts in PREVI_CL or PREVIS point to the entry's key. BorrarEntregasPagares and
 * BorrarPagares clear this entry's reference from delivery rows and promissory-note rows.
 * BorrarPagares passes customer notes to BorrarPagareVentas and supplier notes to
 * BorrarPagareCompras, and each of these also resets the linked forecasts. CalcularImporte derives
 * local amounts from currency amounts through CalcularImporteDebe and CalcularImporteHaber, then
 * refreshes the VAT, withholding and exempt-VAT data.
 */
namespace brinoria.contabilidad
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.interficies;

    public partial class AsientosLinea : IAsientosLinea, IDivisaOperable
    {
        /// <summary>
        /// Returns true, so the line may be deleted, when EsCobroPago reports no collection or
        /// payment key or when _EntradaMan is set. Otherwise the key filled in by reference filters
        /// the forecast query, and any matching row shows a message and returns false.
        /// </summary>
        private bool ComprobarPrevisionesCobroPago()
        {
            var llRetorno = true;
            var lcClaveCobroPago = string.Empty;
            if (!this.EsCobroPago(ref lcClaveCobroPago))
            {
                return true;
            }

            if (this._EntradaMan)
            {
                return true;
            }

            var ldtResultado = new DataTable();
            // UNION ALL combines customer forecasts (orden, blank proveedor, tipo 'cobro') with
            // supplier forecasts (numereb aliased to orden, tipo 'pago'). The columns line up by
            // position, so one result covers both tables.
            var lcSql = "SELECT empresa, factura, orden, '' as proveedor, 'cobro' as tipo FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + "  "
                + "WHERE EMPRESA = " + DB.SQLString(this._Empresa)
                + " AND ASI = " + DB.SQLString(lcClaveCobroPago)
                + " UNION ALL "
                + "SELECT empresa, factura, numereb as orden, proveedor, 'pago' as tipo "
                + "FROM " + DB.SQLDatabase("COMUNES", "PREVIS") + "  "
                + "WHERE EMPRESA = " + DB.SQLString(this._Empresa)
                + " AND ASI = " + DB.SQLString(lcClaveCobroPago);
            if (DB.SQLExec(lcSql, ref ldtResultado) && (ldtResultado.Rows.Count > 0))
            {
                // Only the first row decides the wording, and a nonblank supplier means payment.
                // For example, proveedor "P01" gives " del proveedor P01" and lcTipo "pago".
                var lcProveedor = Convert.ToString(ldtResultado.Rows[0]["proveedor"]);
                lcProveedor = !(string.IsNullOrWhiteSpace(lcProveedor)) ? " del proveedor " + lcProveedor : string.Empty;
                var lcTipo = !(string.IsNullOrWhiteSpace(lcProveedor)) ? "pago" : "cobro";
                // lcTipo is reused as the full message text. With exactly one row, the message
                // names that row's type, invoice/order and supplier. With several rows, it uses
                // the generic collection or payment sentence.
                if (ldtResultado.Rows.Count == 1)
                {
                    lcTipo = "Si desea eliminar el asiento de " + Convert.ToString(ldtResultado.Rows[0]["tipo"]).Trim()
                        + " relacionado con la previsión " + Convert.ToString(ldtResultado.Rows[0]["factura"]).Trim()
                        + "/" + Convert.ToString(ldtResultado.Rows[0]["orden"]).Trim() + " " + lcProveedor.Trim() + " deberá eliminar todo el asiento.";
                }
                else
                {
                    lcTipo = "El asiento está relacionado con el " + lcTipo + " de previsiones, deberá borrar todo el asiento.";
                }
                this._oAsiento._MessageBox("No se puede borrar la línea." + Environment.NewLine + Environment.NewLine
                    + lcTipo, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                // Returning false keeps the line. The result table is disposed on both paths
                // before returning.
                llRetorno = false;
            }

            FUNCTIONS._DisposeDatatable(ref ldtResultado);
            return llRetorno;
        }

        private void BorrarEntregasPagares()
        {
            if (this._oAsiento._Tipo != "0")
            {
                return;
            }

            var lnLineaMinima = this._oAsiento._Lineas.Min(lin => lin._Linea);
            if (this._Linea == lnLineaMinima)
            {
                var lnReg = 0;
                if (FUNCTIONS._Es_Cliente(this._Cuenta) || FUNCTIONS._Es_Proveedor(this._Cuenta))
                {
                    var lcSql = "Update " + DB.SQLDatabase("GESTION", "ENTRE_CL") + "  "
                        + "SET FACTURA = '', ASI = '', MODIFIED = " + DB.SQLString(DateTime.Now) + " "
                        + "WHERE EMPRESA = " + DB.SQLString(this._Empresa)
                        + " AND ASI = " + DB.SQLString(this._Asi);
                    DB.SQLExec(lcSql, out lnReg);
                }
            }
        }

        /// <summary>
        /// Searches customer notes in which the entry is either the registration entry (asiento) or
        /// the discount entry (asiefedesc). Supplier notes are checked by asiento only when that
        /// search finds nothing or fails. The result is true on every path; the helpers report
        /// failures through messages.
        /// </summary>
        private bool BorrarPagares()
        {
            _ = string.Empty;
            var dtPagares = new DataTable();
            var llRetorno = true;

            var lcSql = "Select empresa, asiento, asiefedesc, cliente, pagare, f_ingreso  "
                + "From " + DB.SQLDatabase("Gestion", "pagare_c") + " "
                + "Where empresa = " + DB.SQLString(this._Empresa)
                + " and (asiento = " + DB.SQLString(this._Asi) + " or asiefedesc = " + DB.SQLString(this._Asi) + ") ";
            if (DB.SQLExec(lcSql, ref dtPagares) && dtPagares.Rows.Count > 0)
            {
                BorrarPagareVentas(dtPagares);
            }
            else
            {
                lcSql = "Select empresa, proveedor, banco, pagare  "
                    + "From " + DB.SQLDatabase("Gestion", "pagare_p") + " "
                    + "Where empresa = " + DB.SQLString(this._Empresa)
                    + " and asiento = " + DB.SQLString(this._Asi);
                if (DB.SQLExec(lcSql, ref dtPagares) && dtPagares.Rows.Count > 0)
                {
                    BorrarPagareCompras(dtPagares);
                }
            }

            FUNCTIONS._DisposeDatatable(ref dtPagares);
            return llRetorno;
        }

        /// <summary>
        /// The mode comes from the first row. If that row's asiento equals _Asi, the entry being
        /// removed is the note's registration entry; otherwise it is treated as the discount entry.
        /// The first row's f_ingreso is also written as the forecast collection date for every row.
        /// </summary>
        private bool BorrarPagareVentas(DataTable tdtPagares)
        {
            var lcSql = string.Empty;
            var lcCliente = string.Empty;
            var lcPagare = string.Empty;
            var lcDate = string.Empty;
            var llRetorno = true;
            var llBorrarAsiento = Convert.ToString(tdtPagares.Rows[0]["asiento"]).Trim() == Convert.ToString(this._Asi).Trim();
            var ldtFechaPag = Convert.ToDateTime(tdtPagares.Rows[0]["f_ingreso"]);

            foreach (DataRow ldrPagare in tdtPagares.Rows)
            {
                lcCliente = Convert.ToString(ldrPagare["cliente"]);
                lcPagare = Convert.ToString(ldrPagare["pagare"]);
                llRetorno = true;

                if (llBorrarAsiento)
                {
                    lcSql = "Update " + DB.SQLDatabase("Gestion", "pagare_c") + " "
                        + "Set asiento = '', MODIFIED = " + DB.SQLString(DateTime.Now) + "  "
                        + "Where empresa = " + DB.SQLString(this._Empresa) + " " + "And pagare = " + DB.SQLString(lcPagare) + " " + "And cliente = " + DB.SQLString(lcCliente) + " "
                        + "And asiento != ''";
                    // The order matters. asiento is cleared first, so the next update can clear
                    // f_ingreso only where both asiento and asiefedesc are now empty. This keeps
                    // the date while a discount entry still exists, and llRetorno is true only if
                    // both updates succeed.
                    llRetorno = DB.SQLExec(lcSql);
                    lcSql = "Update " + DB.SQLDatabase("Gestion", "pagare_c") + " "
                        + "Set f_ingreso = null, MODIFIED = " + DB.SQLString(DateTime.Now) + "  "
                        + "Where empresa = " + DB.SQLString(this._Empresa) + " " + "And pagare = " + DB.SQLString(lcPagare) + " " + "And cliente = " + DB.SQLString(lcCliente) + " "
                        + "And asiento = '' And asiefedesc = ''";
                    llRetorno = llRetorno && DB.SQLExec(lcSql);
                }
                else
                {
                    // When undoing the discount entry, asiefedesc and f_ingreso are cleared
                    // whatever the value of asiento.
                    lcSql = "Update " + DB.SQLDatabase("Gestion", "pagare_c") + " "
                        + "Set asiefedesc = '',f_ingreso = null, MODIFIED = " + DB.SQLString(DateTime.Now) + "  "
                        + "Where empresa = " + DB.SQLString(this._Empresa) + " " + "And pagare = " + DB.SQLString(lcPagare) + " " + "And cliente = " + DB.SQLString(lcCliente);
                    llRetorno = DB.SQLExec(lcSql);
                }

                if (llRetorno)
                {
                    // fechades is reset only when undoing the discount entry. In both modes the
                    // forecasts lose their asi, asiento and banco link.
                    lcDate = llBorrarAsiento ? string.Empty : ",fechades = null";
                    lcSql = "Update " + DB.SQLDatabase("Comunes", "previ_cl") + " "
                          + "Set asi = '', cobro = " + DB.SQLString(ldtFechaPag) + " , asiento = 0, banco = '', MODIFIED = " + DB.SQLString(DateTime.Now) + " " + lcDate
                          + " Where empresa = " + DB.SQLString(this._Empresa) + " And cliente = " + DB.SQLString(lcCliente) + " And pagare = " + DB.SQLString(lcPagare);
                    llRetorno = DB.SQLExec(lcSql);
                    if (!llRetorno)
                    {
                        // A failure for one note only shows a warning, and the loop continues with
                        // the next note. The method still returns true.
                        this._oAsiento._MessageBox("No se han podido actualizar las previsiones de cobro." + Environment.NewLine + "Compruebe que las previsiones del pagaré " + lcPagare.Trim() + " del cliente " + lcCliente + " no estén cobradas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    this._oAsiento._MessageBox("Deberá borrar manualmente la asignación del asiento en el pagaré de clientes nº " + lcPagare.Trim() + " del cliente " + lcCliente + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            return true;
        }

        /// <summary>
        /// For each supplier note, clears pagare_p.asiento. Only if that update succeeds are the
        /// PREVIS rows matching proveedor and num_pag marked unpaid ('N') and unlinked. Failures
        /// are warned per note, and the result is true on every path.
        /// </summary>
        private bool BorrarPagareCompras(DataTable tdtPagares)
        {
            _ = string.Empty;
            var lcProveedor = string.Empty;
            var lcPagare = string.Empty;
            var llRetorno = true;
            foreach (DataRow ldrPagare in tdtPagares.Rows)
            {
                lcProveedor = Convert.ToString(ldrPagare["proveedor"]);
                lcPagare = Convert.ToString(ldrPagare["pagare"]);
                var lcSql = "Update " + DB.SQLDatabase("Gestion", "pagare_p") + " "
                    + "Set asiento = '', MODIFIED = " + DB.SQLString(DateTime.Now) + "  "
                    + "Where empresa = " + DB.SQLString(this._Empresa) + " And pagare = " + DB.SQLString(lcPagare) + " And proveedor = " + DB.SQLString(lcProveedor);
                if (DB.SQLExec(lcSql))
                {
                    lcSql = "Update " + DB.SQLDatabase("Comunes", "previs") + " "
                        + "Set asi = '', asiento = 0, pagada = 'N', MODIFIED = " + DB.SQLString(DateTime.Now) + "  "
                        + "Where empresa = " + DB.SQLString(this._Empresa) + " And proveedor = " + DB.SQLString(lcProveedor) + " And num_pag = " + DB.SQLString(lcPagare);
                    if (!DB.SQLExec(lcSql))
                    {
                        this._oAsiento._MessageBox("No se han podido actualizar las previsiones de cobro." + Environment.NewLine + "Compruebe que las previsiones del pagaré " + lcPagare.Trim() + " del proveedor " + lcProveedor + " no estén cobradas.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    this._oAsiento._MessageBox("Deberá borrar manualmente la asignación del asiento en el pagaré de proveedores nº " + lcPagare.Trim() + " del proveedor " + lcProveedor + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            return llRetorno;
        }

        /// <summary>
        /// Each nonzero currency amount is passed as both its new and its old value. The VAT data
        /// then receives the rate that CalcularImporteDebe may have just updated, and withholding,
        /// exempt VAT and secondary rates are recomputed in that order.
        /// </summary>
        private void CalcularImporte()
        {
            // On a foreign-currency line where both sides are nonzero, CalcularImporteDebe sets
            // _HaberDiv to 0, so the haber branch below is skipped.
            if (this._DebeDiv != 0)
            {
                this.CalcularImporteDebe(this._DebeDiv, this._DebeDiv);
            }
            if (this._HaberDiv != 0)
            {
                this.CalcularImporteHaber(this._HaberDiv, this._HaberDiv);
            }
            if (this._EsIva && this._DatosIva != null)
            {
                this._DatosIva._Cambio = this._Cambio;
            }
            if (this._EsRetencion && this._DatosRetencion != null)
            {
                ((AsientosDatosRetencion)this._DatosRetencion)._RecalcularImportesCotizacion();
            }
            if (this._EsIvaExento && this._DatosIvaExento != null)
            {
                ((AsientosDatosIvaExento)this._DatosIvaExento)._RecalcularImportesCotizacion();
            }
            this.CalcularSecundariasCotizacion();
        }

        /// <summary>
        /// The rate is the local amount divided by the currency amount, rounded to 6 decimals. For
        /// example, 110 / 100 gives 1.100000. A zero currency amount leaves _Cambio unchanged,
        /// which avoids dividing by zero.
        /// </summary>
        private void ActualizarCambioLineal(decimal tnImporte, decimal tnImporteDivisa)
        {
            if (tnImporteDivisa != 0)
            {
                var ldCambio = FUNCTIONS._Round(tnImporte / tnImporteDivisa, 6);
                this._Cambio = ldCambio;
            }
        }

        /// <summary>
        /// In local currency, or with no currency set, _Debe simply takes the currency amount. With
        /// _llConversion, the amount is converted at _Cambio and stored as both the old and new
        /// value of _nDebe. Without it, _Debe is kept and the rate is derived from it.
        /// </summary>
        private void CalcularImporteDebe(decimal tnDebeDiv, decimal tnOldDebe)
        {
            if (this._Divisa == EW_GLOBAL._Moneda._Codigo || string.IsNullOrWhiteSpace(this._Divisa))
            {
                this._Debe = tnDebeDiv;
                return;
            }

            if (this._llConversion)
            {
                this._nDebe._OldVal = this._nDebe._NewVal = Divisa._Convertir_Importe_Moneda(tnDebeDiv, this._Divisa, EW_GLOBAL._Moneda._Codigo, this._Cambio);
            }
            else
            {
                this.ActualizarCambioLineal(this._Debe, this._DebeDiv);
            }

            var ldOldHaberDiv = this._HaberDiv;
            // A line holds only one side, so entering a debit while a credit exists clears the
            // credit. For example, a credit of 50 replaced by a debit of 80 sets both flags, while
            // a debit of 50 over a credit of 50 sets only llChangeDebe.
            var llChangeDebe = tnDebeDiv != 0 && this._HaberDiv != 0;
            var llChangeDebeHaber = llChangeDebe && tnDebeDiv != this._HaberDiv;
            if (llChangeDebe)
            {
                this._HaberDiv = 0;
            }

            // Related documents are refreshed whenever the credit is now zero, whether it was just
            // cleared or was zero already.
            if (this._HaberDiv == 0)
            {
                this.ActualizarCambiosDocumentosRelacionados(llChangeDebe, llChangeDebeHaber);
            }

            // The pattern receives the old debit and the credit captured before the clear, so it
            // sees the values from before the change. The counter-entry is reviewed after the
            // pattern runs.
            if (this._lEsTipoEntradaAsientos && this._HaberDiv == 0 && this._llConversion)
            {
                this._oAsiento._oPatrones._EjecutarPatron(eTipoPatron.PatronModificacionGastoIngreso, this._oAsiento, this, eAccionAsientos.Nada, tnOldDebe, ldOldHaberDiv);
                this.RevisarContrapartidaAsiento();
            }
        }
    }
}
