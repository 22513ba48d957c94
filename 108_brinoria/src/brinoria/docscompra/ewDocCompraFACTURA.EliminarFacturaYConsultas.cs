/*
 * Saves or removes a purchase invoice together with the albaranes it bills, and runs the lookups
 * that deletion depends on. SaveAlbaranesFactura either persists the invoice and then re-saves
 * every affected albaran held in _dicAlbaranes, or, when the document is empty, clears the
 * invoice's database traces through _Delete_InfoFacturaBd and deletes its header.
 * _Delete_InfoFacturaBd runs the Eliminar* cleanup steps in parallel and then reports the first
 * failure, in a fixed order, through _Mensaje_Error. Comprobaciones_Factura applies the checks and
 * user confirmations that decide whether a deletion may go ahead. The Consulta* methods build
 * joined albaran queries filtered by the current company and supplier.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static brinoria.docscompra.DocsCompra;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.docscompra;
using brinoria.docscompra.DataAccess;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using static brinoria.docscompra.Proveedor;

namespace brinoria.docscompra
{
    public partial class ewDocCompraFACTURA : ewDocCompra<ewDocCompraCabFACTURA, ewDocCompraLinFACTURA, ewDocCompraPieFACTURA>, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        /// <summary>
        /// Returns false as soon as _SaveData fails, and in that case no albaran is re-saved; on
        /// the empty-document branch it returns the result of _Borrar_Capsalera.
        /// </summary>
        private bool SaveAlbaranesFactura(bool esFacturaCompraAutofactura = false)
        {
            var tlRetorno = true;
            if (!_Documento_Vacio())
            {
                // Values are gathered and totals computed before _SaveData writes the invoice, so
                // the saved amounts match the current lines.
                ObtenerValoresModificar();
                _Totalizar();
                tlRetorno = _SaveData(esFacturaCompraAutofactura);
                if (!tlRetorno) return false;
                // The current albaran is saved here only when it is not in lstAlbaranesActualiza,
                // because the loop below saves those; this keeps it from being saved twice.
                // Lookups use the trimmed _NumeroAlb, so keys in _dicAlbaranes must be trimmed for
                // this branch to match.
                if (!lstAlbaranesActualiza.Contains(_NumeroAlb.Trim()))
                {
                    if (_dicAlbaranes.ContainsKey(_NumeroAlb.Trim()))
                    {
                        if (_dicAlbaranes[_NumeroAlb.Trim()]._Pie != null) _dicAlbaranes[_NumeroAlb.Trim()]._Totalizar();
                        // The fully-transferred state is recomputed from the albaran's own lines
                        // and stored in its header before _Save persists it.
                        _dicAlbaranes[_NumeroAlb.Trim()]._Cabecera._Traspasado = _dicAlbaranes[_NumeroAlb.Trim()]._Documento_Traspasado_Totalmente();
                        _dicAlbaranes[_NumeroAlb.Trim()]._Save();
                    }
                }

                // Each listed albaran gets the invoice header fields copied in, its transfer flag
                // refreshed and, when it has a _Pie, its totals recomputed before saving; numbers
                // not present in _dicAlbaranes are skipped.
                foreach (string tcAlbaraRecuperar in lstAlbaranesActualiza)
                {
                    if (!_dicAlbaranes.ContainsKey(tcAlbaraRecuperar)) continue;

                    ActualizaCamposCabecera(_dicAlbaranes[tcAlbaraRecuperar]);
                    _dicAlbaranes[tcAlbaraRecuperar]._Cabecera._Traspasado = _dicAlbaranes[tcAlbaraRecuperar]._Documento_Traspasado_Totalmente();
                    if (_dicAlbaranes[tcAlbaraRecuperar]._Pie != null) _dicAlbaranes[tcAlbaraRecuperar]._Totalizar();

                    _dicAlbaranes[tcAlbaraRecuperar]._Save();
                }
            }
            else
            {
                // Empty document: invoice rows are cleared with analytic levels removed (third
                // argument true) but without tlDescontabilizar or tlBorrarAutofactura, and the
                // header is deleted only if that cleanup succeeds.
                if (!_Delete_InfoFacturaBd(_Numero, false, true, false))
                {
                    return false;
                }

                tlRetorno = _Borrar_Capsalera(true);
            }

            return tlRetorno;
        }

        /// <summary>
        /// Parameterless form that saves with esFacturaCompraAutofactura set to false.
        /// </summary>
        private bool SaveAlbaranesFactura()
        {
            return SaveAlbaranesFactura(false);
        }

        private void FacturarAlbaranes_Salida_Anormal()
        {
            // En caso que factura se repita, volvemos a dejar los contadores como estaban
            if (!_llRepeticionFactura)
            {
                // Convert.ToBoolean turns a null global value into false, in which case the
                // purchase invoice counter is not touched.
                Boolean llFactucom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factucom"));
                if ((_oGeneradorFactura != null 
                    && !String.IsNullOrWhiteSpace(_oGeneradorFactura._Factura))
                    & llFactucom)
                {
                    // Gives back the invoice number the generator had reserved, so the next
                    // invoice can reuse it.
                    CONTABILIDAD._Resta_Numero_Factura_Compra(_lcEmpresa, _oGeneradorFactura._Factura);
                }
            }

            // The normal exit runs on both paths, after any counter rollback.
            FacturarAlbaranes_Salida_Normal();
        }

        /// <summary>
        /// Moves the generator's error text into _Mensaje_Error and then blanks it on the
        /// generator; the whitespace test makes any re-entry caused by that blanking do nothing.
        /// </summary>
        private void _oGeneradorFactura_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender != null && e.PropertyName == "_Error_Message" && !String.IsNullOrWhiteSpace(_oGeneradorFactura._Error_Message))
            {
                _Mensaje_Error = _oGeneradorFactura._Error_Message;
                _oGeneradorFactura._Error_Message = "";
            }
        }

        /// <summary>
        /// For every ivasopor row of this invoice, looks up the series of its tipo_iva in the
        /// ord_sop tables and decrements that series' order counter by the row's orden; the
        /// returned value is the outcome of the second query.
        /// </summary>
        private Boolean RestaNumeroOrdenesSoportados(string tcFactura)
        {
            Boolean lrRetorno = false;
            string lcFactura = string.Empty,
                   lcOrden = string.Empty,
                   lcSerie = "00";

            System.Data.DataTable toCursorIvasop = new System.Data.DataTable();
            System.Data.DataTable toCursorOrdene = new System.Data.DataTable();

            // The number is trimmed and left-padded with spaces to _LongFactCompra to compare
            // against numfra in that form; for example "123" with a length of 10 becomes seven
            // spaces followed by "123".
            lcFactura = tcFactura.Trim().PadLeft(_LongFactCompra);

            lrRetorno = DB.SQLExec("select tipo_iva, orden from " + DB.SQLDatabase("gestion", "ivasopor") + " where empresa = " + DB.SQLString(_Empresa) + " and cuenta = " + DB.SQLString(_Cabecera._Proveedor) + " and numfra = " + DB.SQLString(lcFactura) + " ", ref toCursorIvasop, 0, false);
            lrRetorno = DB.SQLExec("select t.tipo_iva, t.serie from " + DB.SQLDatabase("gestion", "ord_sop") + " s inner join " + DB.SQLDatabase("gestion", "ord_sopm") + " m ON s.empresa = " + DB.SQLString(_Empresa) + " AND s.serie = m.codigo inner join " + DB.SQLDatabase("gestion", "ord_sopt") + " t ON s.serie = t.serie where s.empresa = " + DB.SQLString(_Empresa) + " ", ref toCursorOrdene, 0, false);

            if (lrRetorno && toCursorIvasop.Rows.Count > 0)
            {
                foreach (DataRow toRow in toCursorIvasop.Rows)
                {
                    if (toCursorIvasop.Rows.Count > 0)
                    {
                        // Only the first matching series is used; if a row's tipo_iva has no match
                        // in the joined tables, the series falls back to "00".
                        DataRow[] taDataRow = toCursorOrdene.Select("tipo_iva='" + Convert.ToString(toRow["tipo_iva"]) + "'");
                        if (taDataRow.Count() > 0)
                        {
                            lcSerie = Convert.ToString(taDataRow[0]["serie"]);
                        }
                        else
                        {
                            // lcSerie is reused across rows, so it must be reset here; otherwise a
                            // series found for an earlier row would carry over to a row without a
                            // match.
                            lcSerie = "00";
                        }

                        CONTABILIDAD._Resta_Numero_Orden_Soportado(_Empresa, lcSerie, Convert.ToInt32(toRow["orden"]));
                    }
                }

            }

            return lrRetorno;
        }

        private Boolean EliminarFactura(string tcFactura)
        {
            // Unlinks the albaranes from the invoice by blanking asi and factura on the c_albcom
            // rows of this company, supplier and number, and stamps modified with the current
            // time; the albaran rows themselves remain.
            return DB.SQLExec("Update " + DB.SQLDatabase("gestion", "c_albcom") + " Set asi='', factura =  '',  modified = " + DB.SQLString(DateTime.Now) + " where empresa = " + DB.SQLString(_Empresa) + " and proveedor = " + DB.SQLString(_Cabecera._Proveedor) + " and factura = " + DB.SQLString(tcFactura) + " ");
        }

        /// <summary>
        /// Builds a one-row table with the supplier, invoice number and albaran list, each prefixed
        /// with "@!", writes it to a temporary XML file and returns the string that
        /// _CreateFileTemporalXML gives back.
        /// </summary>
        private string ContabilizarAlbaranesXML(string tcAlbaranes)
        {
            var toFactura = new DataTable("ContabilizarFactura");
            var FacturaDataType = typeof(string);

            toFactura.Columns.Add(new DataColumn("proveedor", FacturaDataType));
            toFactura.Columns.Add(new DataColumn("factura", FacturaDataType));
            toFactura.Columns.Add(new DataColumn("albaranes", FacturaDataType));

            // Create new DataRow objects and add to DataTable.
            var oRow = toFactura.NewRow();

            oRow["proveedor"] = Convert.ToString("@!" + _Cabecera._Proveedor);
            oRow["factura"] = Convert.ToString("@!" + _Numero);
            oRow["albaranes"] = Convert.ToString("@!" + tcAlbaranes);

            toFactura.Rows.Add(oRow);

            return FUNCTIONS._CreateFileTemporalXML(@"ContabilizarFactura.xml", toFactura);
        }

        /// <summary>
        /// A blank number returns true with nothing done. Otherwise the extra-expense removal runs
        /// first on its own, the other cleanup steps run together, and the flags are then checked
        /// in a fixed order so only the first failure's message reaches _Mensaje_Error. Optional
        /// steps that are switched off leave their flag false and never block.
        /// </summary>
        private bool _Delete_InfoFacturaBd(string tcNumFra, bool tlDescontabilizar = false, bool tlBorrarNivelesAnaliticos = false, bool tlBorrarAutofactura = false)
        {
            bool llErrorFactura = false;
            bool llErrorPrevisiones = false;
            bool llErrorEntre_Cl = false;
            bool llErrorMod349R = false;
            bool llErrorMod347I = false;
            bool llErrorNiveles = false;
            bool errorPropiedadesAdicionales = false;
            bool errorAutofactura = false;

            string lcMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            string lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).Trim().ToUpper();

            if (string.IsNullOrWhiteSpace(tcNumFra))
                return true;

            // Runs before the parallel block so the cost recalculation it triggers finishes before
            // the other rows are removed; it is skipped for a repeated invoice.
            if (!_llRepeticionFactura)
            {
                //Recálculo de la factura por la eliminación de gastos adicionales
                EliminarGastosAdicionales(tcNumFra);
            }


            // Each lambda writes only its own flag, and Parallel.Invoke returns only after all of
            // them finish, so the checks below read final values; if any lambda throws, the others
            // still run and an AggregateException is raised afterwards.
            Parallel.Invoke(
                () => { llErrorFactura = !EliminarFactura(tcNumFra); },
                () => { llErrorPrevisiones = !EliminarAsientoPrevisiones(tcNumFra); },
                () => { llErrorEntre_Cl = _Divisa == lcMonedaEmpresa ? !EliminarEntre_Cl(tcNumFra) : false; },
                () => { llErrorMod349R = !EliminarMod349R(tcNumFra); },
                () => { llErrorMod347I = !EliminarMod347I(tcNumFra); },
                () => { errorPropiedadesAdicionales = !DeletePropiedadesAdicionales(tlDescontabilizar); },
                () => { llErrorNiveles = tlBorrarNivelesAnaliticos ? !EliminarNivelesAnaliticos(tcNumFra) : false; },
                () => { errorAutofactura = tlBorrarAutofactura && !EliminarAutofactura(tcNumFra); }
            );

            // The order of these checks fixes which message is reported when several steps fail at
            // once.
            if (llErrorFactura)
            {
                _Mensaje_Error =
                    "Error al marcar los albaranes de compra como no facturados.";
                return false;
            }

            if (llErrorPrevisiones)
            {
                _Mensaje_Error =
                    "Error al borrar el asiento/previsiones de pago de la factura.";
                return false;
            }

            if (llErrorEntre_Cl)
            {
                _Mensaje_Error =
                    "Error al desmarcar factura de las entregas a cuenta de proveedor.";
                return false;
            }

            if (llErrorMod349R)
            {
                _Mensaje_Error =
                    "Error al borrar las rectificaciones del modelo 349 de la factura.";
                return false;
            }

            if (llErrorMod347I)
            {
                _Mensaje_Error =
                    "Error al borrar las referencias catastrales de la factura.";
                return false;
            }

            if (llErrorNiveles)
            {
                _Mensaje_Error =
                    "Error al borrar los niveles analiticos de la factura.";
                return false;
            }

            if (errorPropiedadesAdicionales)
            {
                _Mensaje_Error =
                    "Error al borrar las propiedades adicionales de la factura.";
                return false;
            }

            if (errorAutofactura)
            {
                _Mensaje_Error =
                    "Error al borrar la autofactura asociada a la factura de compra.";
                return false;
            }
            // Reached only when every flag is clear.
            return true;
        }

        /// <summary>
        /// Eliminar previsiones de pago de la factura
        /// </summary>
        /// <param name="tcFactura"></param>
        /// <returns></returns>
        private bool EliminarAsientoPrevisiones(string tcFactura)
        {
            // Deletes the invoice's entry only when _oAsiento exists and has a positive number;
            // with nothing to delete the result is true.
            var llRetorno = true;
            if (this._oAsiento != null)
            {
                if (this._oAsiento._Numero > 0)
                {
                    llRetorno = this._oAsiento._Delete();
                }
            }

            return llRetorno;
        }

        private bool EliminarAutofactura(string tcFactura)
        {
            // Missing company, invoice or supplier counts as success, so an incomplete key never
            // makes the deletion fail.
            if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(tcFactura) || string.IsNullOrWhiteSpace(_Cabecera._Proveedor))
            {
                return true;
            }

            return _dataAccessCompra.DeleteAutofactura(_Empresa, tcFactura, _Cabecera._Proveedor);
        }

        private bool EliminarNivelesAnaliticos(string tcFactura)
        {
            // A blank company or invoice number returns true without touching c_factcana.
            if (string.IsNullOrWhiteSpace(_Empresa) || string.IsNullOrWhiteSpace(tcFactura))
                return true;

            return DB.SQLExec("delete from " + DB.SQLDatabase("gestion", "c_factcana") + " where empresa=" + DB.SQLString(_Empresa) + " and proveedor=" + DB.SQLString(_Cabecera._Proveedor) + " and factura=" + DB.SQLString(tcFactura));
        }

        private bool EliminarGastosAdicionales(string tcFactura)
        {
            // Captured before _Delete so the recalculation knows whether there were any article
            // rows to remove.
            var llGastosAdicionalesEliminados = _Cabecera._oGastosAdicionales != null && _Cabecera._oGastosAdicionales._Articulos.Rows.Count > 0;
            // The cost is recalculated only when the deletion succeeds; the returned flag is that
            // deletion's result.
            var llEliminadoOk = _Cabecera._GastosAdicionales._Delete(true);
            // Recalcular factura
            if (llEliminadoOk)
                RecalcularCosteFactura(llGastosAdicionalesEliminados);

            return llEliminadoOk;
        }

        private bool EliminarEntre_Cl(string tcFactura)
        {
            var llRetorno = true;
            // Advance payments are touched only when _llEntFac is set; otherwise the step reports
            // success.
            if (_llEntFac)
            {
                var oEntregasProveedor = new EntregasProveedor(_Cabecera._Proveedor, tcFactura);
                llRetorno = oEntregasProveedor._DeleteEntregasFactura();
            }

            return llRetorno;
        }

        private bool EliminarMod349R(string tcFactura)
        {
            var lcMensaje = string.Empty;
            // Removes only the mod349r rows of type 1 for this company, supplier (as cuenta) and
            // invoice number.
            var llRetorno = DB.SQLExec(
                "delete from " + DB.SQLDatabase("gestion", "mod349r") +
                " where empresa=" + DB.SQLString(_Empresa) +
                " and cuenta = " + DB.SQLString(_Cabecera._Proveedor) +
                " and numfra = " + DB.SQLString(tcFactura) +
                " and tipo = 1");
            return llRetorno;
        }

        private bool EliminarMod347I(string tcFactura)
        {
            var lcMensaje = string.Empty;
            // Removes only the mod347i rows of type 'S' for this company, supplier and invoice
            // number.
            var llRetorno = DB.SQLExec(
                "delete from " + DB.SQLDatabase("gestion", "mod347i") +
                " where empresa=" + DB.SQLString(_Empresa) +
                " and cuenta = " + DB.SQLString(_Cabecera._Proveedor) +
                " and numfra = " + DB.SQLString(tcFactura) +
                " and tipo = 'S'");

            return llRetorno;
        }

        //Comprobaciones antes de borrar la factura
        private bool Comprobaciones_Factura(bool tlMensaje = false, bool tlContabilizar = false)
        {
            var lcMensaje = string.Empty;
            var lcMensajeAdicional = string.Empty;

            DialogResult llContinuar = DialogResult.No;
            // An invoice in use always blocks; the message is only shown when tlMensaje is set.
            if (_EnUso == true)
            {
                if (tlMensaje == true)
                    _MessageBox("La factura esta en uso y no se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            // Read-only invoices block unless the invoice is a self-invoice; the message is shown
            // only if one was left in _Mensaje_Error.
            if (SoloLecturaSinOpcionDeBorrado() && !_FacturaCompraEsAutoFacturaFactura)
            {
                if (tlMensaje && !string.IsNullOrWhiteSpace(_Mensaje_Error))
                {
                    _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return false;
            }

            // Without a number nothing can be deleted; the supplier's data is still unloaded
            // through _DescargarDatos when a supplier is set.
            if (String.IsNullOrWhiteSpace(_Numero))
            {
                if (tlMensaje == true)
                    _MessageBox("No hay número de factura para anular.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                if (!string.IsNullOrWhiteSpace(_Cabecera._Proveedor))
                    _DescargarDatos();
                return false;
            }

            // With no albaranes loaded, every check below is skipped and deletion is allowed.
            if (_dicAlbaranes.Count == 0)
                return true;

            // The closed-month check applies only when the invoice has an _Asi and an entry date;
            // _llTorbetro and _llStandalone only choose which message is shown.
            if (!string.IsNullOrWhiteSpace(_Asi))
            {
                if (_Cabecera._Fecha_Asi.HasValue)
                {
                    if (FUNCTIONS._Comprovar_Mes_Cerrado(Convert.ToDateTime(_Cabecera._Fecha_Asi)) == true)
                    {
                        if (tlMensaje == true)
                        {
                            if (!_llTorbetro && !_llStandalone)
                            {
                                _MessageBox("No se puede borrar la factura porqué borraría el asiento contable y el mes a nivel contable está cerrado." + Environment.NewLine + "Si desea borrar la factura debe abrir el mes a nivel contable.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            else
                            {
                                _MessageBox("No se puede borrar porqué el mes a nivel contable está cerrado." + Environment.NewLine + "Si desea borrar la factura debe abrir el mes a nivel contable.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }

                        }
                        return false;
                    }
                }
            }

            if (tlContabilizar == false)
            {
                // This message is shown even when tlMensaje is false, and _Mensaje_Error is
                // cleared afterwards so it does not surface again later.
                if (EsFacturaDTS(2))
                {
                    _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    _Mensaje_Error = "";
                    return false;
                }
            }

            //Comprobar que esta factura no tenga previsiones asociadas a una agrupacion de previsiones
            if (Consultar_Previsiones_En_Agrupacion(_Numero))
            {
                // Consultar_Previsiones_En_Agrupacion has already listed the groups, so the user
                // sees two messages before the deletion is refused.
                _MessageBox("Hay previsiones de esta factura que están incluidas en pagarés." + System.Environment.NewLine + "Para poder borrar esta factura antes debe borrar primero los pagarés de las previsiones de pago.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }


            // The liquidation period number comes from ivasopor, and 0 means not liquidated; for
            // example, 3 produces a question naming period nº 3, and without tlMensaje llContinuar
            // stays No and the method returns false.
            var lnLiquidada = FacturaCompraLiquidada(_Numero);
            if (lnLiquidada > 0)
            {
                llContinuar = DialogResult.No;
                if (tlMensaje == true)
                {
                    llContinuar = _MessageBox("La factura " + _Numero.Trim() + " tiene el IVA liquidado en el período nº " + Convert.ToString(lnLiquidada) + ",en caso que anule la factura el IVA de esta factura quedará desliquidado." + Environment.NewLine + "En caso que vuelva a realizar una factura con este número, el IVA no se liquidará automaticamente." + Environment.NewLine + Environment.NewLine +
                   "¿Desea borrar la factura " + _Numero.Trim() + "?",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                }
                if (llContinuar == DialogResult.No)
                    return false;

            }



            // Nuevo para SII
            if (_oAsiento != null && _oAsiento._Numero > 0 && ((Asientos)_oAsiento)._EstadoSII(false) > 0)
            {

                // A positive _EstadoSII on the invoice's entry needs an explicit Yes from the
                // user; without tlMensaje it blocks.
                llContinuar = DialogResult.No;
                if (tlMensaje == true)
                {
                    llContinuar = _MessageBox("La factura " + _Numero.Trim() + " está enviada a la AEAT, si la anula recuerde informar de la baja pertinente desde la pantalla del SII." + Environment.NewLine + Environment.NewLine +
                   "¿Desea borrar la factura?",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                }
                if (llContinuar == DialogResult.No)
                    return false;
            }

            // Paid, remitted or grouped payment forecasts are a hard stop, and this message is
            // shown regardless of tlMensaje.
            if (_Cabecera._oProveedor._Previsiones_Pagadas(_Numero, 0))
            {
                lcMensaje = "Hay previsiones de la factura pagadas, remesadas, agrupadas o en pagarés." + Environment.NewLine + Environment.NewLine + "Para poder borrar esta factura antes debe deshacer el proceso que corresponda (remesa bancaria, agrupación de previsiones, pagaré).";
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                return false;
            }

            // Self-invoices also warn that the self-invoice will be deleted; _llTorbetro or
            // _llStandalone leave out the entry from the reminder.
            if (_FacturaCompraEsAutoFacturaFactura)
            {
                lcMensaje = "RECUERDE: Se borrará el asiento de compra, las previsiones creadas para esta factura y la autofactura. " + Environment.NewLine;
            }
            else if (!_llTorbetro && !_llStandalone)
            {
                lcMensaje = "RECUERDE: Se borrará el asiento de compra y las previsiones creadas para esta factura. " + Environment.NewLine;
            }
            else
            {
                lcMensaje = "RECUERDE: Se borrarán las previsiones creadas para esta factura." + Environment.NewLine;
            }
            // The reminder is dropped when there is no _Asi, and EsFacturaEjercicioAnterior may
            // then append its own text through the ref parameter.
            lcMensaje = (string.IsNullOrWhiteSpace(_Asi) ? "" : lcMensaje);
            EsFacturaEjercicioAnterior(ref lcMensaje);

            // The blank-line separator is added only when some text comes before the question;
            // with an empty reminder the prompt is just the question.
            lcMensaje += (string.IsNullOrWhiteSpace(lcMensaje) ? "" : Environment.NewLine + Environment.NewLine);
            lcMensaje = lcMensaje + "¿Desea borrar la factura " + _Numero.Trim() + "?";

            // Defaults to Yes so that silent calls and contabilizar calls go ahead without a
            // prompt.
            llContinuar = DialogResult.Yes;
            if (tlMensaje == true && tlContabilizar == false)
            {
                llContinuar = _MessageBox(lcMensaje,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
            }
            if (llContinuar == DialogResult.No)
                return false;

            // After confirmation, an entry dated in a later year than _lcAny only produces a
            // warning to delete the forecasts by hand; it does not block.
            if (!_llTorbetro && !_llStandalone && !string.IsNullOrWhiteSpace(_Asi))
            {
                if (_Cabecera._Fecha_Asi.HasValue)
                {
                    if (_Cabecera._Fecha_Asi.Value.Year > (Convert.ToInt32(_lcAny.Trim())))
                    {
                        FUNCTIONS._MessageBox(
                            "El asiento contable de la factura pertenece a otro periodo. Deberá borrar las previsiones de pago de la factura manualmente.",
                            "Factura de compra");
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads LIQUIDACIO from the IVASOPOR row matching company, supplier (cuenta) and invoice
        /// number; the caller treats 0 as not liquidated.
        /// </summary>
        private Int32 FacturaCompraLiquidada(string tcFactura)
        {
            var taCondicion = new string[3] { "empresa", "cuenta", "numfra" };
            var taValores = new string[3] { _Empresa, _Cabecera._Proveedor, tcFactura };
            Int32 lnLiquidada =
                Convert.ToInt32(DB.SQLValor("IVASOPOR", taCondicion, taValores, "LIQUIDACIO", "GESTION"));
            return lnLiquidada;
        }

        /// <summary>
        /// Funcion para consultar previsiones incluidas en agrupaciones (pagares) antes de borrar la factura
        /// </summary>
        /// <param name="tcFactura"></param>
        private bool Consultar_Previsiones_En_Agrupacion(string tcFactura)
        {
            // Groups the non-blank refundir values of the invoice's forecasts for the period in
            // wc_any; any row makes the result true and shows the values one per line. A failed
            // query returns false, which lets deletion continue.
            bool llRetorno = false;
            string lcCadenaAdicionada = "";
            System.Data.DataTable loTabla = new System.Data.DataTable();
            if (DB.SQLExec("Select refundir " +
                " From " + brinoria.db.DB.SQLDatabase("comunes", "previs") +
                " Where empresa = " + DB.SQLString(_Empresa) +
                "  and proveedor = " + DB.SQLString(_Cabecera._Proveedor) +
                "  and factura = " + DB.SQLString(tcFactura) +
                "  and periodo = " + DB.SQLString(Convert.ToInt32(brinoria.@global.EW_GLOBAL._GetVariable("wc_any")), 0, ' ', false) +
                "  and refundir!=''" +
                "  group by refundir", ref loTabla, 0, false))
            {
                foreach (System.Data.DataRow toRow in loTabla.Rows)
                {
                    llRetorno = true;
                    lcCadenaAdicionada = lcCadenaAdicionada + toRow["refundir"].ToString() + "\n";
                }
                if (llRetorno && !string.IsNullOrWhiteSpace(lcCadenaAdicionada))
                {
                    _MessageBox("La factura " + tcFactura.Trim() + " " + Environment.NewLine +
                        "tiene previsiones asociadas a las siguientes agrupaciones: " + Environment.NewLine +
                        lcCadenaAdicionada + Environment.NewLine +
                        "Antes de borrar la factura tendrá que deshacer dichas agrupaciones.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            return llRetorno;
        }

        /// <summary>
        /// tcWhere is appended after the company filter, so it must start with " and"; for example
        /// " and c.factura='X'". tcEjercicio selects the database. The inner join with d_albcom
        /// gives one row per line, and the left joins with SQLNvl defaults keep albaranes that have
        /// no portesc or c_factucom row.
        /// </summary>
        private DataTable ConsultaAlbaranesCompra(string tcWhere, string tcEjercicio = "GESTION")
        {
            DataTable toCursor = new DataTable();

            string lcCampos = string.Empty;
            string lcCamposJoin = string.Empty;

            if (_llLineasCliente)
            {
                // The client name comes from the CLIENTES join added below, with a blank string
                // when the line has no matching client.
                lcCampos = ",  " + DB.SQLNvl("cli.nombre", DB.SQLString("")) + "  as nombrecliente ";
            }
            else
            {
                // A blank nombrecliente column is still selected, so the result has the same
                // columns whether or not _llLineasCliente is set.
                lcCampos = ",''  as nombrecliente ";
            }

            if (_llLineasCliente)
            {
                lcCamposJoin =
                    " Left Join " + DB.SQLDatabase(tcEjercicio, "CLIENTES") + " cli On d.cliente = cli.codigo ";
            }

            DB.SQLExec(
                "Select " +
                " c.empresa, c.numero, c.proveedor, c.fecha, c.pronto, c.almacen, c.factura, c.fecha_fac, c.asi as asicab, c.fpag, c.importe as importecab, c.observacio, c.descfac, c.divisa, c.impdivisa, c.cambio, c.traspasado, c.recequiv, c.obra, c.albven, c.operario, c.comms, c.keycopy, c.stock_coef, c.facturable, c.fechastock, c.isp, c.recc, c.totaldoc, c.encargado, c.traspejer,  c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, coalesce(cfac.impreso, 0) as impreso, c.fradirecta, c.porcen_ret, c.modo_ret, c.girmescomp, " +
                " d.articulo, d.definicion, d.unidades, d.precio, d.dto1, d.dto2, d.importe, d.tipo_iva, d.coste, d.cuenta, d.pedido, d.linia, d.cajas, d.preciodiv, d.importediv, d.garantia, d.escandal, d.peso, d.doc, d.doc_lin, d.doc_unid, d.doc_num, d.cliente, d.color, d.talla, d.dto4, d.dto5, d.dto6, d.dto7, d.lote, d.rappel, d.albven as albvenlinia, d.doc_caja, d.almacen, d.tipoprec, d.asi, " +
                DB.SQLNvl("p.inc_pp", false) + " as portesc_inc_pp, " + DB.SQLNvl("p.iva_inc", false) + " as portesc_iva_inc, " + DB.SQLNvl("p.tipo_iva", "'  '") + " as portesc_tipo_iva, " + DB.SQLNvl("p.c_ent", "'   '") + " as portesc_c_ent, " + DB.SQLNvl("p.agencia", "'   '") + " as portesc_agencia, " + DB.SQLNvl("p.importe", 0.0m) + " as portesc_importe, " + DB.SQLNvl("p.importediv", 0.0m) + " as portesc_importediv, " + DB.SQLNvl("cfac.referencia", DB.SQLString("", 0, ' ', false)) +
                " as referencia, c.keycopy, d.guid_id as guid_iddet, d.created as createddet, " +
                DB.SQLNvl("cfac.invoiceid", "'" + new String(' ', 50) + "'") +
                " as invoiceid, d.modified as modifieddet " +
                lcCampos +
                " From " +
                DB.SQLDatabase(tcEjercicio, "c_albcom") + " c " +
                " Inner Join " + DB.SQLDatabase(tcEjercicio, "d_albcom") + " d " +
                " On d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor " +
                " left join " + DB.SQLDatabase(tcEjercicio, "portesc") + " p on p.empresa=c.empresa and p.albaran=c.numero and p.proveedor=c.proveedor " +
                " left join " + DB.SQLDatabase(tcEjercicio, "c_factucom") + " cfac on cfac.empresa=c.empresa and cfac.numero=c.factura and cfac.proveedor=c.proveedor " +
                lcCamposJoin +
                " where c.empresa= " + DB.SQLString(_Empresa) + " " +
                tcWhere + " and c.proveedor= " + DB.SQLString(_Cabecera._Proveedor) +
                " order by c.numero"
                , ref toCursor, 0, false);

            return toCursor;
        }

        /// <summary>
        /// Same joins and tcWhere rule as ConsultaAlbaranesCompra, but always on the gestion
        /// database and without the line fields or client name; the inner join with d_albcom still
        /// returns one row per line.
        /// </summary>
        private DataTable ConsultaCaberceraAlbaranesCompra(string tcWhere)
        {
            DataTable toCursor = new DataTable();

            string lcCampos = string.Empty;

            DB.SQLExec(
                "Select " +
                " c.empresa, c.numero, c.proveedor, c.fecha, c.pronto, c.almacen, c.factura, c.fecha_fac, c.asi as asicab, c.fpag, c.importe as importecab, c.observacio, c.descfac, c.divisa, c.impdivisa, c.cambio, c.traspasado, c.recequiv, c.obra, c.albven, c.operario, c.comms, c.keycopy, c.stock_coef, c.facturable, c.fechastock, c.isp, c.recc, c.totaldoc, c.encargado, c.traspejer,  c.guid_id as guid_idcab, c.created as createdcab, c.modified as modifiedcab, coalesce(cfac.impreso, 0) as impreso, " +
                DB.SQLNvl("p.inc_pp", false) + " as portesc_inc_pp, " + DB.SQLNvl("p.iva_inc", false) + " as portesc_iva_inc, " + DB.SQLNvl("p.tipo_iva", "'  '") + " as portesc_tipo_iva, " + DB.SQLNvl("p.c_ent", "'   '") + " as portesc_c_ent, " + DB.SQLNvl("p.agencia", "'   '") + " as portesc_agencia, " + DB.SQLNvl("p.importe", 0.0m) + " as portesc_importe, " + DB.SQLNvl("p.importediv", 0.0m) + " as portesc_importediv, " + DB.SQLNvl("cfac.referencia", DB.SQLString("", 0, ' ', false)) +
                " as referencia, c.keycopy, d.guid_id as guid_iddet, d.created as createddet, d.modified as modifieddet " +
                lcCampos +
                " From " +
                DB.SQLDatabase("gestion", "c_albcom") + " c " +
                " Inner Join " + DB.SQLDatabase("GESTION", "d_albcom") + " d " +
                " On d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor " +
                " left join " + DB.SQLDatabase("GESTION", "portesc") + " p on p.empresa=c.empresa and p.albaran=c.numero and p.proveedor=c.proveedor " +
                " left join " + DB.SQLDatabase("GESTION", "c_factucom") + " cfac on cfac.empresa=c.empresa and cfac.numero=c.factura and cfac.proveedor=c.proveedor " +
                " where c.empresa= " + DB.SQLString(_Empresa) + " " +
                tcWhere + " and c.proveedor= " + DB.SQLString(_Cabecera._Proveedor) +
                " order by c.numero"
                , ref toCursor, 0, false);

            return toCursor;
        }

        private bool ValidCambiosPendientes()
        {
            // True when no entry in _AlbaranesCompraFactura has a blank _Asi; an empty collection
            // also yields true.
            return this._AlbaranesCompraFactura.Where(pendienteContabilizar => pendienteContabilizar._Asi.Trim() == string.Empty).Count() == 0;
        }
    }
}
