/*
 * Handles the follow-up work for an accounting entry when it is loaded, deleted or edited. It
 * loads the EOS rows that match the entry's lines. It deletes the sales or purchase forecasts
 * (previsiones) of the entry's invoice, and for each forecast row it first removes the matching
 * TPV collection or payment tickets. It checks the entry date against the start of the fiscal
 * period and decides whether the invoice is a rectification, using series tables or VAT lines with
 * a negative base. It also opens the SII additional-data dialog, aligns the currency rate of the
 * entry and its lines, and combines addon hooks, user access, SII state and closed-month checks
 * into the read-only flags. Methods share `_Lineas`, `_Empresa`, `_Fecha` and `_Cambio`, and
 * several report failures through `_Mensaje_Error` instead of throwing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.functions;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.ewbase;
using brinoria.formul;
using System.Windows.Forms;
using brinoria.usuario;
using brinoria.cliente;
using brinoria.cliente.Clases;
using brinoria.docscompra;

namespace brinoria.contabilidad
{
    public partial class Asientos : interficies.IAsientos, interficies.IDivisaOperable, interficies.IGestionDocumental, interficies.IAddons, IDisposable
    {
        #region EOS
        /// <summary>
        /// Fills `_oDatosEOS` with the EOS rows of this company whose ASI matches any line of the
        /// entry. `_oDatosEOS` stays null when the company does not work with EOS, the entry has no
        /// lines, the query fails or no row matches.
        /// </summary>
        private void Load_EOS()
        {
            // Advances the progress form, when one is open, before the EOS query runs.
            if (_ofrmProgreso != null)
            {
                _ofrmProgreso._PerformStep();
            }

            // Reset first, because the list is only rebuilt when rows are found, so a reload never
            // keeps EOS data from an earlier load.
            _oDatosEOS = null;

            if (EW_GLOBAL._Empresa._TrabajaEOS && (_Lineas.Count > 0))
            {
                DataTable ldtTemp = new DataTable();
                string lcConsulta = $@"SELECT * FROM {DB.SQLDatabase("GESTION", "EOS")} e WHERE e.EMPRESA = {DB.SQLString(_lcEmpresa)}";
                string lcWhere = "";

                foreach (interficies.IAsientosLinea loAsiLin in _Lineas)
                {
                    // The first line opens the group with " AND (" and the next ones join with "
                    // OR ". For lines with ASI A and B the filter becomes " AND (e.ASI = 'A' OR
                    // e.ASI = 'B')".
                    lcWhere += string.IsNullOrWhiteSpace(lcWhere) 
                                    ? " AND (" 
                                    : " OR ";

                    lcWhere += $@"e.ASI = {DB.SQLString(loAsiLin._Asi)}";
                }

                // The closing parenthesis is added only when the group was opened, so the SQL
                // stays balanced.
                if (string.IsNullOrWhiteSpace(lcWhere) == false)
                {
                    lcWhere += ")";
                }

                lcConsulta += lcWhere;

                // The list is created only when the query succeeds and returns rows, so callers
                // can test `_oDatosEOS` for null to know whether EOS data exists.
                if ((DB.SQLExec(lcConsulta, ref ldtTemp) == true) && (ldtTemp.Rows.Count > 0))
                {
                    _oDatosEOS = new BindingList<interficies.IAsientosDatosEOS>();
                    
                    foreach  (DataRow ldrEOSRow in ldtTemp.Rows)
                    { 
                        // Each EOS row is wrapped in an AsientosDatosEOS bound to this entry, and
                        // its `_CopiaLinea` is called.
                        new AsientosDatosEOS(this, ldrEOSRow)._CopiaLinea();
                    }
                }

                // The temporary table is released whether the query succeeded or not.
                FUNCTIONS._DisposeDatatable(ref ldtTemp);
            }
        }
        #endregion

        /// <summary>
        /// Skipped only when called as a validation for a business-type entry. Otherwise the
        /// entry's company and number, converted to int, go to `FUNCTIONS._RestaNumero` for the
        /// ASIENTO table.
        /// </summary>
        private void RestaNumero(bool tlValidacion = false)
        {
            if (tlValidacion == true && _lEsTipoEntradaAsientosNegocio == true)
            {
                return;
            }

            FUNCTIONS._RestaNumero(_Empresa, System.Convert.ToInt32(_Numero), "ASIENTO", "EMPRESA", "GESTION", "CODIGO");
        }
        /// <summary>
        /// Delegates the evaluation-version check to the shared helper for the asientos table,
        /// keyed by empresa and numero.
        /// </summary>
        private bool Es_Version_Evaluacion()
        {
            return FUNCTIONS._Es_Version_Evaluacion("asientos", 50, false, "empresa,numero");
        }
        /// <summary>
        /// Deletes the customer forecasts of an invoice after confirmation, together with their TPV
        /// collection tickets, and then recalculates each client's credit limit. Nothing is deleted
        /// when any forecast is already being processed.
        /// </summary>
        private void BorrarPrevisionVenta(string tcFactura)
        {
            DataTable ldtTemp = new DataTable();

            // The invoice number is trimmed and left-padded to 10 characters to match the stored
            // key, so "123" is searched as seven spaces followed by 123. The period comes from the
            // invoice date, not the entry date.
            if (DB.SQLExec("Select * FROM " + DB.SQLDatabase("COMUNES", "PREVI_CL") + "  WHERE EMPRESA = " + DB.SQLString(_Empresa) 
                            + " and factura = " + DB.SQLString(tcFactura.Trim().PadLeft(10)) +  " and periodo = "
                            + DB.SQLString(FUNCTIONS._PeriodoPrevision(_FechaFactura())), ref ldtTemp) == true)
            {
                // No forecasts means there is nothing to ask or delete.
                if (ldtTemp.Rows.Count == 0)
                {
                    return;
                }

                // Deletion goes ahead only when no row has a bank, refundir or pagare value, nor a
                // non-zero remesa or impagado. If any row has one, the method ends without a
                // message.
                if (ldtTemp.AsEnumerable().Where(previcl => previcl.Field<string>("banco").Trim() != ""
                                                        || previcl.Field<string>("refundir").Trim() != "" 
                                                        || previcl.Field<int>("remesa") != 0 
                                                        || previcl.Field<int>("impagado") != 0 
                                                        || previcl.Field<string>("pagare").Trim() != "")
                               .Count() == 0)
                {
                    // With `_llOtherLayout` the question is skipped and deletion proceeds. The
                    // last argument is Yes when there is no form and No otherwise.
                    if (_llOtherLayout || _MessageBox("¿Desea borrar las previsiones correspondientes a la factura "
                                + tcFactura.Trim() + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, _oForm == null ? DialogResult.Yes : DialogResult.No)
                        == DialogResult.Yes)
                    {
                        int lnMaxRows = ldtTemp.Rows.Count;

                        // Row count is taken once, because each row's fields are read by index
                        // while related records are deleted.
                        for (int lnRow = 0; lnRow < lnMaxRows; lnRow++)
                        {
                            string lcAsiPrevision = System.Convert.ToString(ldtTemp.Rows[lnRow]["asi"]).TrimEnd();

                            // Primero cobros y pagos de tpv
                            BorrarPrevisionCobroTPV(lcAsiPrevision);

                            // Y luego la previsión de cobro
                            using (PrevisionCobro loPrevisionCobro = new PrevisionCobro())
                            {
                                // Key fields of the forecast row are copied into PrevisionCobro so
                                // that `_Delete` targets exactly that row.
                                loPrevisionCobro._Empresa = _cEmpresa;
                                loPrevisionCobro._Ejercicio = System.Convert.ToInt32(ldtTemp.Rows[lnRow]["periodo"]);
                                loPrevisionCobro._Factura = System.Convert.ToString(ldtTemp.Rows[lnRow]["factura"]);
                                loPrevisionCobro._Orden = System.Convert.ToInt32(ldtTemp.Rows[lnRow]["orden"]);
                                loPrevisionCobro._Impagado = System.Convert.ToInt32(ldtTemp.Rows[lnRow]["impagado"]);
                                loPrevisionCobro._Pendiente = System.Convert.ToInt32(ldtTemp.Rows[lnRow]["pendiente"]);
                                loPrevisionCobro._Delete();
                            }

                            // Credit limit is recalculated for each row's client after its
                            // forecast is gone, so the pending risk no longer counts it.
                            clsLimiteCredito loLimiteCredito = new clsLimiteCredito { _CodigoCliente = System.Convert.ToString(ldtTemp.Rows[lnRow]["cliente"])};
                            loLimiteCredito._RecalcularYGuardar(true);
                        }
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(ref ldtTemp);
        }
        /// <summary>
        /// Purchase counterpart of the sales forecast deletion: finds the supplier forecasts of the
        /// invoice, refuses if any is paid, and after confirmation deletes each one after its TPV
        /// payment tickets.
        /// </summary>
        private void BorrarPrevisionCompra(string tcFactura, string tcProveedor)
        {
            string lcFactura = tcFactura;
            string lcProveedor = tcProveedor;

            // When both transit invoice and transit account are set, they replace the given
            // invoice and supplier as the search key.
            if (string.IsNullOrWhiteSpace(_FacturaTransitario)==false && string.IsNullOrWhiteSpace(_CuentaTransitario)==false)
            {
                lcFactura = _FacturaTransitario;
                lcProveedor = _CuentaTransitario;
            }

            DataTable ldtTemp = new DataTable();
            // The invoice is padded to `_nLongFactCompra`. The period is the year of the entry
            // date, unlike the sales path, which uses the invoice date.
            if (DB.SQLExec("Select * FROM " + DB.SQLDatabase("COMUNES", "PREVIS")
                            + "  WHERE EMPRESA = " + DB.SQLString(_Empresa) + " and factura = "
                            + DB.SQLString(lcFactura.Trim().PadLeft(_nLongFactCompra)) + " and proveedor = "
                            + DB.SQLString(lcProveedor) + " and periodo = "
                            + DB.SQLString(_Fecha.Year), ref ldtTemp) == true)
            {
                if (ldtTemp.Rows.Count == 0)
                {
                    return;
                }

                // Entries generated from a transit DUA document keep their forecasts. The user is
                // told which entry they are linked to, and the method returns.
                if (_EsTransitarioDUA == true)
                {
                    _MessageBox("El asiento eliminado se ha generado a partir "
                                            + Environment.NewLine + "del documento Transitario - DUA y está "
                                            + Environment.NewLine + "relacionado con el asiento nº " + _AsientoTransitario.ToString().Trim()
                                            + "." + Environment.NewLine + Environment.NewLine + "Las previsiones relacionadas no se van a eliminar.", MessageBoxButtons.OK,
                                            MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);

                    return;
                }

                // A row counts as paid when pagada is "S", num_pag is not blank or remesa is
                // positive. Any paid row blocks deletion of all rows.
                if (ldtTemp.AsEnumerable().Where(previcl => 
                                                    previcl.Field<string>("pagada") == "S"
                                                    || previcl.Field<string>("num_pag").Trim() != "" 
                                                    || previcl.Field<int>("remesa") > 0)
                               .Count() == 0)
                {
                    if (_llOtherLayout || _MessageBox("¿Desea borrar las previsiones correspondientes a la factura "
                                + lcFactura.Trim() + " del proveedor " + lcProveedor.Trim() + "?", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, _oForm == null ? DialogResult.Yes : DialogResult.No)
                        == DialogResult.Yes)
                    {
                        int lnMaxRows = ldtTemp.Rows.Count;

                        for (int lnRow = 0; lnRow < lnMaxRows; lnRow++)
                        {
                            string lcAsiPrevision = System.Convert.ToString(ldtTemp.Rows[lnRow]["asi"]).TrimEnd();

                            // Primero cobros y pagos de tpv
                            BorrarPrevisionPagoTPV(lcAsiPrevision);

                            // Y luego la previsión de pago
                            using (PrevisionPago loPrevisionPago = new PrevisionPago())
                            {
                                // Key fields are copied so that `_Delete` removes only the
                                // forecast row of this supplier, invoice, numereb and pendiente.
                                loPrevisionPago._Empresa = _cEmpresa;
                                loPrevisionPago._Ejercicio = System.Convert.ToInt32(ldtTemp.Rows[lnRow]["periodo"]);
                                loPrevisionPago._Proveedor = System.Convert.ToString(ldtTemp.Rows[lnRow]["proveedor"]);
                                loPrevisionPago._Factura = System.Convert.ToString(ldtTemp.Rows[lnRow]["factura"]);
                                loPrevisionPago._Numereb = System.Convert.ToInt32(ldtTemp.Rows[lnRow]["numereb"]);
                                loPrevisionPago._Pendiente = System.Convert.ToInt32(ldtTemp.Rows[lnRow]["pendiente"]);
                                loPrevisionPago._Delete();
                            }
                        }
                    }
                }
                else
                {
                    // Informs the user instead of deleting partially.
                    _MessageBox("Las previsiones de la factura no serán borradas debido a que hay previsiones pagadas de esta factura de compra.", MessageBoxButtons.OK,
                                MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            FUNCTIONS._DisposeDatatable(ref ldtTemp);
        }

        /// <summary>
        /// Deletes TPV tickets linked to a forecast's ASI in the current working year. A positive
        /// `tnTipo` limits the search to that ticket type. The default 0 matches both collections
        /// and payments.
        /// </summary>
        protected internal void _BorrarPrevisionCobroPagoTPV(string tcAsiPrevision, int tnTipo = 0)
        {
            string lcTipo = String.Empty;
            DataTable ldtTemp = new DataTable();

            // A blank ASI would match unrelated tickets, so nothing is done.
            if (string.IsNullOrWhiteSpace(tcAsiPrevision)) { return; }

            // Runs only when a TPV cash register is configured or the TPV module is active.
            if (!string.IsNullOrWhiteSpace(EW_GLOBAL._GetVariable("wc_cajatpv").ToString()) || EW_GLOBAL._ModuloActivo("TPV"))
            {
                if (tnTipo > 0)
                    lcTipo = " t.tipo = " + DB.SQLString(tnTipo);
                else
                    lcTipo = " (t.tipo = " + DB.SQLString((int)tpv.clsTikets_Tipo.Cobro) + " OR t.tipo = " + DB.SQLString((int)tpv.clsTikets_Tipo.Pago) + ") ";

                // The LEFT JOIN to arqueos supplies the closing date and cash register for the
                // message and leaves them null when the ticket is not in a closing. The year comes
                // from `wc_any`, not from the entry.
                if (DB.SQLExec(
                    "SELECT t.arqueo, t.tipo, a.fecha, a.caja  FROM " + DB.SQLDatabase("tpv", "tikets") + " t " + Environment.NewLine 
                    + " LEFT JOIN " + DB.SQLDatabase("tpv", "arqueos") + " a ON a.empresa = t.empresa AND a.ejercicio = t.ejercicio AND a.numero = t.arqueo " + Environment.NewLine
                    + " WHERE t.empresa = "         + DB.SQLString(_Empresa) + Environment.NewLine 
                    + " AND t.ejercicio = "         + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) + Environment.NewLine 
                    + " AND " + lcTipo 
                    + " AND t.asi = "               + DB.SQLString(tcAsiPrevision), ref ldtTemp) == true)
                {
                    // Only the first returned row is inspected. Its type decides which tickets are
                    // deleted, so with `tnTipo` 0 only that one type is removed.
                    if (ldtTemp.Rows.Count > 0)
                    {
                        int tipo = Convert.ToInt32(ldtTemp.Rows[0]["tipo"]);

                        // A ticket already included in a cash closing is still deleted. The user
                        // is only told which closing to review.
                        if (Convert.ToInt32(ldtTemp.Rows[0]["arqueo"]) > 0)
                        {
                            string ldcTipoCP = tipo == (int)tpv.clsTikets_Tipo.Cobro ? "cobro" : "pago";
                            _MessageBox("El " + ldcTipoCP + " está incluido en el arqueo número " + Convert.ToString(ldtTemp.Rows[0]["arqueo"]).Trim() +
                                        " de la caja " + Convert.ToString(ldtTemp.Rows[0]["caja"]).Trim() + " con fecha " +
                                        Convert.ToString(Convert.ToDateTime(ldtTemp.Rows[0]["fecha"]).ToShortDateString()).Trim() + "." +
                                        Environment.NewLine + Environment.NewLine + "Revise el arqueo si es necesario.", MessageBoxButtons.OK,
                                        MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }

                        // Deletes every ticket of that type with this ASI in the year, not just
                        // the first row read.
                        DB.SQLExec(
                            "delete from " + DB.SQLDatabase("tpv", "tikets") 
                            + Environment.NewLine + " where empresa="      + DB.SQLString(_Empresa) 
                            + Environment.NewLine + " and ejercicio = "    + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) 
                            + Environment.NewLine + " and tipo = "         + DB.SQLString(tipo) 
                            + " and asi= "                                 + DB.SQLString(tcAsiPrevision));
                    }
                }

                FUNCTIONS._DisposeDatatable(ref ldtTemp);
            }
        }
        /// <summary>
        /// Collection-only variant, used by the sales forecast deletion.
        /// </summary>
        private void BorrarPrevisionCobroTPV(string tcAsiPrevision)
        {
            _BorrarPrevisionCobroPagoTPV(tcAsiPrevision, (int)tpv.clsTikets_Tipo.Cobro);
        }
        /// <summary>
        /// Payment-only variant, used by the purchase forecast deletion.
        /// </summary>
        private void BorrarPrevisionPagoTPV(string tcAsiPrevision)
        {
            _BorrarPrevisionCobroPagoTPV(tcAsiPrevision, (int)tpv.clsTikets_Tipo.Pago);
        }
        /// <summary>
        /// Rejects dates before the fiscal period start and sets `_Mensaje_Error`.
        /// </summary>
        private bool FechaAsientoValida()
        {
            bool llPretiti = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));
            DateTime ldWPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));

            if (_Fecha.Date < ldWPeriodoIni.Date)
            {
                // With `wl_Parti` set, an earlier date is accepted only when it falls in a
                // different year from the period start. Example: with a period starting in March
                // of year N, February of N is rejected, and December of N-1 passes only when
                // `wl_Parti` is true.
                if (llPretiti == false || (llPretiti == true && _Fecha.Year == ldWPeriodoIni.Year))
                {
                    _Mensaje_Error = "La fecha no debe ser inferior a la fecha de inicio del ejercicio.";
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Decides whether the invoice can be flagged as a rectification. An empty invoice is never
        /// one.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        private bool FacturaCompraVentaRectificacion(bool tlExento)
        {
            if (string.IsNullOrWhiteSpace(_Factura))
            {
                return false;
            }

            bool llSerieFactura = Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact"));
            bool llResult = false;
            string lcSerie = "";
            DataTable ldtTemp = new DataTable();

            switch (_eTipoAsiento)
            {
                case eTipoAsiento.AsientoFacturaVenta:
                    // Without invoice series, a sales invoice is a rectification when its trimmed
                    // number starts with "R".
                    if (llSerieFactura == false)
                    {
                        return _Factura.Trim().Substring(0, 1) == "R";
                    }
                    else
                    {
                        // Two blank leading positions mean the number has no series, so the "R"
                        // prefix rule applies.
                        if (string.IsNullOrWhiteSpace(_Factura.Substring(0, 2)))
                        {
                            return _Factura.Trim().Substring(0, 1) == "R";
                        }

                        // The series is the first two characters of the trimmed number, so " AB12"
                        // gives "AB".
                        lcSerie = _Factura.Trim().Substring(0, 2);
                    
                        // A non-blank letra found in modrecti for this company and series marks it
                        // as rectifying. Failing that, the fact_rect flag of the series in letras
                        // decides.
                        llResult = (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("modrecti", "modelo = '340' AND empresa = " + DB.SQLString(_Empresa) +
                                "" + " AND letra", lcSerie, "letra", "GESTION"))) == false);

                        if (llResult == false)
                        {
                            llResult = Convert.ToBoolean(DB.SQLValor("letras", "codigo", lcSerie, "fact_rect", "COMUNES"));
                        }
                    }
                    break;
                case eTipoAsiento.AsientoFacturaCompra:
                    // Siempre podrá activarla en este caso.
                    llResult = true;
                    break;
                case eTipoAsiento.AsientoDefecto:
                    // No hay restricciones
                    break;
            }

            FUNCTIONS._DisposeDatatable(ref ldtTemp);

            // Sales invoices with series rely only on the series tables. All other cases,
            // including default entries, fall back to looking for a VAT line with a negative base.
            bool llProcede = !(_eTipoAsiento == eTipoAsiento.AsientoFacturaVenta && llSerieFactura == true);

            // Mirar si tiene dentro de los asientos un iva que cuadre
            if (llResult == false && llProcede==true)
            {
                llResult = IvaRectificacion(true)!=null;
            }

            return llResult;
        }
        /// <summary>
        /// Returns the VAT line used for SII data, or null. Input VAT (soportado) lines take
        /// priority over output VAT (repercutido) lines. Only lines with `_DatosIva` and a
        /// non-blank VAT type count.
        /// </summary>
        private interficies.IAsientosLinea IvaRectificacion(bool tlRectificacion)
        {
            interficies.IAsientosLinea loResult = null;

            // For rectifications, only lines whose taxable base is below zero qualify.
            if (tlRectificacion==true)
            {
                // Si la factura es una rectificación busco el iva negativo
                var loIva
                = _Lineas.Where(iva => iva._EsIva == true && iva._DatosIva != null
                                                           && iva._TipoLinea == eTipoCuenta.IVASoportado
                                                           && string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva) == false 
                                                           && iva._DatosIva._Bimpo < decimal.Zero);

                if (loIva != null && loIva.Count() > 0)
                {
                    // The first matching line in `_Lineas` order is used.
                    loResult = loIva.First();
                }
                else
                {
                    var loIvaRepercutido 
                    = _Lineas.Where(iva => iva._EsIva == true && iva._DatosIva != null
                                                              && iva._TipoLinea == eTipoCuenta.IVARepercutido
                                                              && string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva) == false 
                                                              && iva._DatosIva._Bimpo < decimal.Zero);

                    if (loIvaRepercutido != null && loIvaRepercutido.Count() > 0)
                    {
                        loResult = loIvaRepercutido.First();
                    }
                }
            }
            else
            {
                // Si la factura no es una rectificación busco el iva positivo
                var loIva
                = _Lineas.Where(iva => iva._EsIva == true && iva._DatosIva != null
                                                           && iva._TipoLinea == eTipoCuenta.IVASoportado
                                                           && string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva) == false);

                if (loIva != null && loIva.Count() > 0)
                {
                    loResult = loIva.First();
                }
                else
                {
                    var loIvaRepercutido
                   = _Lineas.Where(iva => iva._EsIva == true && iva._DatosIva != null
                                                             && iva._TipoLinea == eTipoCuenta.IVARepercutido
                                                             && string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva) == false);

                    if (loIvaRepercutido != null && loIvaRepercutido.Count() > 0)
                    {
                        loResult = loIvaRepercutido.First();
                    }
                }
            }

            return loResult;
        }

        /// <summary>
        /// Opens the SII additional-data dialog on the first qualifying VAT line. It returns false
        /// with "Debe seleccionar una factura." when the entry has none.
        /// </summary>
        private bool ShowAdicionalesSIIIva(bool tlReadOnly)
        {
            interficies.IAsientosLinea loAsientoLinea = IvaRectificacion(false);

            if (loAsientoLinea != null)
            {
                frmSIIAdicionales loForm = new frmSIIAdicionales();
                
                if (loForm != null)
                {
                    // Read-only mode is set before `_AsientoLinea` and before the dialog is shown.
                    loForm._ReadOnly = tlReadOnly;
                    loForm._AsientoLinea = loAsientoLinea;
                    loForm._ShowDialog();
                }

                return true;
            }

            _Mensaje_Error = "Debe seleccionar una factura.";

            return false;
        }
        /// <summary>
        /// Same dialog for VAT-exempt invoices. It requires at least one exempt line with a
        /// non-blank account.
        /// </summary>
        private bool ShowAdicionalesSIIIvaExento(bool tlReadOnly)
        {
            var loLinea 
            = _Lineas.Where(lin => lin._EsIvaExento == true && lin._DatosIvaExento != null 
                                                            && string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta) == false);

            bool llOK = loLinea != null && loLinea.Count() > 0;

            if (llOK == true)
            {
                // The dialog receives the entry's first line, not the exempt line found by the
                // check.
                interficies.IAsientosLinea loLinex = _Lineas[0];
                frmSIIAdicionales loForm = new frmSIIAdicionales();
                
                if (loForm != null)
                {
                    loForm._ReadOnly = tlReadOnly;
                    loForm._AsientoLinea = loLinex;
                    loForm._ShowDialog();
                }
            }
            else
            {
                _Mensaje_Error = "Debe seleccionar una factura.";

                return false;
            }

            return llOK;
        }
        /// <summary>
        /// For multi-currency entries, compares `_Cambio` with the latest quote of the entry's
        /// currency on the given date. With no message, the rate is replaced silently. With a
        /// message, the user is asked and Yes is the default.
        /// </summary>
        private void RevisarCotizacion(System.DateTime tdFecha, string tcMensaje = "")
        {
            if (_Multidivisa == true)
            {
                decimal lnCambio = Divisa._Ultima_Cotizacion(_loDivisa._Codigo, tdFecha);

                if (_Cambio != lnCambio)
                {
                    // Starts as Yes so that the no-message case updates without a prompt.
                    System.Windows.Forms.DialogResult lnRespuesta = System.Windows.Forms.DialogResult.Yes;

                    if (string.IsNullOrWhiteSpace(tcMensaje) == false)
                    {
                        tcMensaje = tcMensaje + Environment.NewLine + Environment.NewLine + "¿Desea modificar la cotización del asiento?";

                        lnRespuesta = _MessageBox(tcMensaje, MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1,
                                        DialogResult.Yes);
                    }

                    if (lnRespuesta == System.Windows.Forms.DialogResult.Yes)
                    {
                        _Cambio = lnCambio;
                    }
                }
            }
        }
        /// <summary>
        /// Pushes the entry's `_Cambio` onto its lines in multi-currency entries.
        /// </summary>
        private void RecalculoImporteApuntes()
        {
            if (_Multidivisa == true)
            {
                if (_Documento_Vacio() == false)
                {
                    // On a non-empty document, the lines are updated only when `_Conversion` is
                    // set. Each line must be an AsientosLinea for the cast.
                    if (_Conversion == true)
                    {
                        foreach (interficies.IAsientosLinea loApunte in _Lineas)
                        {
                            ((AsientosLinea)loApunte)._Cambio = _Cambio;
                        }
                    }
                }
                else
                {
                    // On an empty document, only a single line gets the rate.
                    if (_Lineas.Count == 1)
                    {
                        _Lineas[0]._Cambio = _Cambio;
                    }
                }
            }
        }
        /// <summary>
        /// Addon hook before the business rules: when it returns true, the entry is editable and no
        /// further check runs. Otherwise the business rules or a blocked evaluation make it
        /// read-only, and only when both say editable can the After hook still force read-only.
        /// </summary>
        private bool _SoloLectura(bool tlComprobarSoloLecturaSII = true)
        {
            bool llSoloLectura = false;

            if (_Addons_Validar_Solo_Lectura(interficies.TipoExecute.Before))
            {
                return llSoloLectura;
            }

            llSoloLectura = EvaluarSoloLecturaNegocio(tlComprobarSoloLecturaSII) || _lEvaluacionBloqueada;

            if (llSoloLectura == false)
            {
                llSoloLectura =_Addons_Validar_Solo_Lectura(interficies.TipoExecute.After);
            }

            return llSoloLectura;
        }
        /// <summary>
        /// Returns true when any read-only reason holds: in use, `_ISV`, SII state, DTS value 2,
        /// closed month, a document from the previous year, or `wl_solofactu` while shown in
        /// frmAsientos.
        /// </summary>
        private bool EvaluarSoloLecturaNegocio(bool tlComprobarSoloLecturaSII = true)
        {
            _TiposAccesosPantalla lnAcceso = _oUsuario._Acceso(_cFormAcceso, false);

            // SII state counts only when requested and when neither `_SaltarComprobacionSII` nor
            // `_lSoloLecturaDisabled` is set.
            bool llSII = tlComprobarSoloLecturaSII ? (_EstadoSII(false) > 0) : false;

            if (_SaltarComprobacionSII || _lSoloLecturaDisabled)
            {
                llSII = false;
            }

            // The same parameter also controls the DTS check, so passing false skips both SII and
            // DTS.
            bool llDTS = tlComprobarSoloLecturaSII ? (_DTS == 2) : false;

            // `_lSoloLecturaDisabled` also suppresses the closed-month check.
            bool llMesCerrado = _lSoloLecturaDisabled ? false : FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha);

            // Because && binds tighter than ||, the user-access check (no access, read-only or
            // cancelled subscription) applies only to business-type entries.
            return _EnUso || (lnAcceso == 0 || lnAcceso == _TiposAccesosPantalla.SoloLectura || lnAcceso == _TiposAccesosPantalla.BajaSuscripcion) && _lEsTipoEntradaAsientosNegocio || _ISV
                || llSII || llDTS || llMesCerrado || _llDocumentoEjercicioAnterior || (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_solofactu")) && _oForm != null && _oForm is frmAsientos);
        }
        /// <summary>
        /// True when the business rules make the entry read-only while the evaluation is not
        /// blocked. Addon hooks are not consulted here.
        /// </summary>
        private bool SoloLecturaSinOpcionDeBorrado(bool tlComprobarSoloLectura = true)
        {
            bool llSoloLectura = EvaluarSoloLecturaNegocio(tlComprobarSoloLectura);

            bool llEvaluacionBloqueada = _lEvaluacionBloqueada;

            return llSoloLectura && llEvaluacionBloqueada == false;
        }

        /// <summary>
        /// Narrow check that ignores user access, closed months and addons. Only in use, `_ISV`
        /// and, when requested, SII state make the entry read-only.
        /// </summary>
        private bool _SoloLecturaSinAccesos(bool tlComprobarEstadoSII = true)
        {
            bool llSII = tlComprobarEstadoSII ? ((_EstadoSII(false) > 0)) : false;

            return _EnUso || _ISV || llSII;
        }
    }
}
