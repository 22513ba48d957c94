/*
 * Posts one accounting entry for the cash collected on the receipts billed together in a sales
 * invoice, and handles related invoice tasks: describing corrective invoices, saving the delivery
 * notes tied to the invoice, choosing a new document's date, deleting its template, and listing
 * its scheduled collections. The posting method reads the notes that carry the invoice key. It
 * gathers payment, commission and voucher amounts into one in-memory Asientos object, balances
 * them against the scheduled collections, saves the entry and then marks those collections as
 * posted. The other members read and update instance state shared across the class, such as
 * _Cabecera, _Asi, _dicAlbaranes, lstAlbaranesActualiza and dicCamposCab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using static brinoria.docsven.Docsven;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;
using brinoria.cliente;
using brinoria.functions;
using System.Data;
using brinoria.images;
using brinoria.docventatpv;

namespace brinoria.docsven
{
    public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>
                                        , IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP
                                        , IDocumentoMarcas, IGridPlanesAnaliticos
    {
        #region Metodos
        #region [DTS] Facturación tikets
        /// <summary>
        /// Returns true only after the entry is saved. Every failing step after the header query
        /// shows a message and returns false, which leaves the remaining steps undone.
        /// </summary>
        private bool Contabilizar_Facturacion_Tickets(string tcEmpresa, string tcNumero, string tcLetra, DateTime? tdFechaFac)
        {
            // lnTotalEntregas sums the net payments from all tickets. lnTotalPrevisiones starts as
            // the total of the scheduled collections, and the voucher credits are added to it
            // before the cash difference is worked out.
            decimal lnTotalPrevisiones = 0, lnTotalEntregas = 0, lnTotalComision = 0;

            // The invoice key is the letter followed by the number, in the form the factura column
            // of the note headers is compared with below.
            string valor = tcLetra + tcNumero;
            // Account codes are read from global variables: the payment method code for vouchers,
            // and the two accounts used for a positive or a negative cash difference.
            string lcVales = EW_GLOBAL._GetVariable("wc_vales").ToString(),
                   lcPosCam = EW_GLOBAL._GetVariable("wc_difposcam").ToString(),
                   lcNegCam = EW_GLOBAL._GetVariable("wc_difnegcam").ToString();

            // Number of decimals used to round each commission amount.
            int lnDecimales = Convert.ToInt16(EW_GLOBAL._GetVariable("wn_decimales"));

            DataTable ldTbTikets = new DataTable();
            // Fetches every note header marked with this invoice key. Only the first row supplies
            // the customer and currency, but every row is walked for payments and vouchers.
            bool SqlCommand = DB.SQLExec("Select numero, letra, cliente, clifinal, divisa "
                                            + " From " + DB.SQLDatabase("GESTION", "C_ALBVEN")
                                            + " Where empresa=" + DB.SQLString(tcEmpresa)
                                            + " and factura=" + DB.SQLString(valor)
                                         , ref ldTbTikets
                                         );
            // A failed query returns false without showing any message.
            if (!SqlCommand)
            {
                FUNCTIONS._DisposeDatatable(ref ldTbTikets);
                return false;
            }

            // With no matching notes the user is told that no collection entry will be made, and
            // the method stops.
            if (ldTbTikets.Rows.Count == 0)
            {
                this._MessageBox("No se han hallado los tickets marcados con el nº de factura '"
                                            + valor + "' que se acaba de generar." + Environment.NewLine
                                            + Environment.NewLine + "No se realizará ningún asiento de contabilización de cobro de tickets, "
                                            + "revise las posibles causas de esta incidencia.");

                FUNCTIONS._DisposeDatatable(ref ldTbTikets);
                return false;
            }

            //--Guardamos el c_codigo y la divisa de la factura para luego generar la linea del Haber del asiento
            string lcCliente = Convert.ToString(ldTbTikets.Rows[0]["cliente"]);
            // A non-blank final customer replaces the customer. For example, cliente 430001 with
            // clifinal 430009 puts the customer line on 430009.
            string lcClifinal = Convert.ToString(ldTbTikets.Rows[0]["clifinal"]);
            lcCliente = string.IsNullOrWhiteSpace(lcClifinal) == false ? lcClifinal : lcCliente;
            string lcDivisa = Convert.ToString(ldTbTikets.Rows[0]["divisa"]);
            // A blank currency falls back to the company currency held in _lcMonedaEmpresa.
            lcDivisa = string.IsNullOrWhiteSpace(lcDivisa) == true ? this._lcMonedaEmpresa : lcDivisa;

            // The scheduled-collection lookup is keyed by company, the collection period derived
            // from the invoice date, and the invoice key.
            PrevisionCobro loPrevision = new PrevisionCobro(tcEmpresa,
                                            FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(tdFechaFac)),
                                            valor, 1, 0, 0);

            List<PrevisionCobro> lstPrevision;
            // When the key is non-blank but the lookup object reports a blank _Factura, an empty
            // list is used. The scheduled total is then zero, and no collection is updated after
            // saving.
            if (!string.IsNullOrWhiteSpace(valor) && string.IsNullOrWhiteSpace(loPrevision._Factura))
            {
                lstPrevision = new List<PrevisionCobro>();
            }
            else
            {
                lstPrevision = loPrevision._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas);
            }

            // Sum of all scheduled amounts, whatever their state, because the list is requested
            // with EstadoPrevisiones.Todas.
            lnTotalPrevisiones = lstPrevision.Sum(lin => lin._Importe);

            // Base failure text. Each error path below prefixes it with the entry's own error
            // message when there is one.
            string lcMensaje__ = "El asiento de cobro de tickets de la factura " + valor.Trim() + " no se ha generado.";

            // Becomes true once any payment line is created. It decides whether the customer line
            // is a credit or a negative debit.
            bool lnLineaCliente = false;

            // Commission lines are collected here and added to the entry as debits after all
            // tickets are read, one per commission account.
            List<AsientosLinea> LstCuentasClientesEntregas = new List<AsientosLinea>();
            // Voucher lines are collected here and added as credits after all tickets are read,
            // one per account.
            List<AsientosLinea> LstCuentasClientesCambio = new List<AsientosLinea>();
            List<AsientosLinea> LstAsientosComision = new List<AsientosLinea>();

            // The single entry is dated on the invoice date and takes the resolved currency. It is
            // written by _Save at the end.
            Asientos LoTicketAsiento = new Asientos();
            LoTicketAsiento._Empresa = tcEmpresa;
            LoTicketAsiento._Fecha = Convert.ToDateTime(tdFechaFac);
            LoTicketAsiento._Factura = string.Empty;
            LoTicketAsiento._Proveedor = string.Empty;
            LoTicketAsiento._Divisa = lcDivisa;
            LoTicketAsiento._Arqueo = 0;


            // Each note adds its payments and its vouchers to the same entry.
            foreach (DataRow ldrRow in ldTbTikets.Rows)
            {
                DataTable ldTbCobrosTicket = new DataTable();
                // Net payment per row is the amount delivered minus the change given. The payment
                // method join adds the commission account, the percentage and a name for the line
                // description. The ticket number is right-aligned in 10 characters and then padded
                // to 20, so "123" becomes 7 spaces, "123" and 10 spaces.
                SqlCommand = DB.SQLExec("Select t.cuenta, (t.entrega - t.cambio_e) as importe, t.cotizacion, t.moneda, "
                                     + " t.forma_cob, f.ctacomis, f.comision, f.nombre " //--Le pasamos el nombre de la forma de cobro(cuenta) para que nos quede 
                                                                                         //-- una definicion mas descriptiva del asiento
                                     + " From " + DB.SQLDatabase("TPV", "TIKETS") + " t " +
                                       " Left Join " + DB.SQLDatabase("TPV", "F_COBROS") + " f On f.codigo = t.forma_cob " +
                                       " Where t.empresa=" + DB.SQLString(tcEmpresa) +
                                       " and t.ejercicio = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) +
                                       " and t.numero = " + DB.SQLString(ldrRow["numero"].ToString().PadLeft(10).PadRight(20)) +
                                       " and t.letra = " + DB.SQLString(ldrRow["letra"]) +
                                       " and (t.entrega - t.cambio_e)!=0 " +
                                       " and t.tipo = 1 " //--factura ordinaria
                                     , ref ldTbCobrosTicket
                                     );
                // If this query fails, the ticket's payments are skipped and processing continues
                // with its vouchers.
                if (SqlCommand)
                {
                    foreach (DataRow ldrFila in ldTbCobrosTicket.Rows)
                    {
                        // Payments to an account that already has a line in the entry are added to
                        // that line, so each payment account gets a single debit line.
                        List<AsientosLinea> LstCuentasClientes = LoTicketAsiento._dicLineas.Values
                            .Where(loEle => loEle._Cuenta == ldrFila["cuenta"].ToString()).ToList();

                        AsientosLinea loClienteEntrega = new AsientosLinea();
                        // A new line is added with a zero debit. It is then taken back from the
                        // entry by _MaxLinea so that its debit can be raised in place.
                        if (LstCuentasClientes.Count() == 0)
                        {
                            lnLineaCliente = true;
                            //generamos la línea
                            string lcDefinicion__ = "COBRO TICKETS FRA " + valor.Trim();
                            if (LoTicketAsiento._Add(ldrFila["cuenta"].ToString(),
                                                    lcDefinicion__,
                                                    Asientos.DebeHaber.Debe, Convert.ToDecimal(0.0), 0) &&
                                 LoTicketAsiento._dicLineas.ContainsKey(LoTicketAsiento._MaxLinea))
                            {
                                loClienteEntrega = LoTicketAsiento._dicLineas[LoTicketAsiento._MaxLinea];
                            }
                            else
                            {
                                // Adding the line failed, or it could not be found under
                                // _MaxLinea, so the whole posting is abandoned.
                                lcMensaje__ = (!string.IsNullOrWhiteSpace(LoTicketAsiento._Mensaje_Error) ? LoTicketAsiento._Mensaje_Error + Environment.NewLine : "") + lcMensaje__;
                                this._MessageBox(lcMensaje__);
                                return false;
                            }
                        }
                        else
                        {
                            loClienteEntrega = LstCuentasClientes[0];
                        }

                        // The full net amount goes to the payment line first. Any commission is
                        // taken back out of it below.
                        loClienteEntrega._Debe += Convert.ToDecimal(ldrFila["importe"]);

                        //--comisión por cobro
                        if (Convert.ToDecimal(ldrFila["comision"]) > 0 && !string.IsNullOrWhiteSpace(ldrFila["ctacomis"].ToString()))
                        {
                            // Commission is the amount times the percentage over 100, rounded to
                            // the configured decimals. For example, 50.00 at 1.5% with 2 decimals
                            // gives 0.75. The payment debit drops by 0.75 and the commission debit
                            // rises by 0.75, so the total debit is unchanged.
                            decimal Comision = Math.Round((Convert.ToDecimal(ldrFila["importe"]) * Convert.ToDecimal(ldrFila["comision"]) / 100), lnDecimales);
                            loClienteEntrega._Debe -= Comision;

                            // The commission line is looked up by account, so commissions of
                            // several methods sharing an account accumulate on one line. That line
                            // is named after the first method that created it.
                            List<AsientosLinea> LstHaberComision = LstCuentasClientesEntregas
                                    .Where(loEle => loEle._Cuenta == ldrFila["ctacomis"].ToString()).ToList();

                            if (LstHaberComision.Count() == 0)
                            {
                                AsientosLinea loLinAsienComision = new AsientosLinea();
                                loLinAsienComision._Cuenta = ldrFila["ctacomis"].ToString();
                                loLinAsienComision._Definicion = "COMISIONES " + ldrFila["nombre"].ToString();
                                loLinAsienComision._Debe = 0;
                                LstCuentasClientesEntregas.Add(loLinAsienComision);
                                // The new line is also put into the lookup result, so index 0
                                // below refers to it.
                                LstHaberComision.Add(loLinAsienComision);
                            }

                            LstHaberComision[0]._Debe += Comision;
                            LstHaberComision = null;
                        }


                        // The total uses the amount before commission, which matches the sum of
                        // all debits created so far.
                        lnTotalEntregas += Convert.ToDecimal(ldrFila["importe"]);

                    }
                }

                FUNCTIONS._DisposeDatatable(ref ldTbCobrosTicket);

                DataTable ldTbValesTicket = new DataTable();
                // Adds up the vouchers of the ticket, taking the account configured for the
                // voucher payment method on the ticket's till. Unlike the payment query, the
                // ticket number is compared here without padding.
                SqlCommand = DB.SQLExec("Select max(f.cuenta) as cuenta, sum(v.importe) as importe "
                                     + " From " + DB.SQLDatabase("TPV", "VALES") + " v" +
                                       " Left Join " + DB.SQLDatabase("TPV", "CAJ_FCOB") +
                                       " f On f.empresa = " + DB.SQLString(tcEmpresa) +
                                       " and f.caja = v.caja" +
                                       " and f.forma_cob = " + DB.SQLString(lcVales) +
                                       " Where v.empresa=" + DB.SQLString(tcEmpresa) +
                                       " and v.ejercicio = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_any"))) +
                                       " and v.letra = " + DB.SQLString(ldrRow["letra"]) +
                                       " and v.ticket = " + DB.SQLString(ldrRow["numero"].ToString()) +
                                       " and v.orden = 1 " +
                                       " group by v.ejercicio, v.empresa, v.letra, v.ticket "
                                     , ref ldTbValesTicket
                                     );
                // The where clause fixes every grouping column, so this returns at most one row
                // per ticket.
                if (SqlCommand)
                {
                    foreach (DataRow ldrFila in ldTbValesTicket.Rows)
                    {
                        // Voucher amounts for the same account, across all tickets, accumulate on
                        // one credit line.
                        List<AsientosLinea> LstCuentasHaber = LstCuentasClientesCambio
                               .Where(loEle => loEle._Cuenta == ldrFila["cuenta"].ToString()).ToList();

                        if (LstCuentasHaber.Count() == 0)
                        {
                            AsientosLinea loLinAsienEntrega = new AsientosLinea();
                            loLinAsienEntrega._Cuenta = ldrFila["cuenta"].ToString();
                            loLinAsienEntrega._Definicion = "COBRO TICKETS FRA " + valor.Trim();
                            loLinAsienEntrega._Haber = 0;
                            LstCuentasClientesCambio.Add(loLinAsienEntrega);
                            LstCuentasHaber.Add(loLinAsienEntrega);
                        }

                        LstCuentasHaber[0]._Haber += Convert.ToDecimal(ldrFila["importe"]);
                        LstCuentasHaber = null;
                    }
                }

                FUNCTIONS._DisposeDatatable(ref ldTbValesTicket);
            }

            // Once all notes are read, the collected commission lines are added as debits and the
            // voucher lines as credits. Any failed addition ends the posting.
            FUNCTIONS._DisposeDatatable(ref ldTbTikets);


            //Completamos el asiento con las lineas calculadas relativas a la facturación de tikets
            foreach (AsientosLinea loEle in LstCuentasClientesEntregas)
            {
                //generamos la línea
                if (!LoTicketAsiento._Add(loEle._Cuenta,
                                        loEle._Definicion,
                                        Asientos.DebeHaber.Debe, loEle._Debe, 0))
                {
                    lcMensaje__ = (!string.IsNullOrWhiteSpace(LoTicketAsiento._Mensaje_Error) ? LoTicketAsiento._Mensaje_Error + Environment.NewLine : "") + lcMensaje__;
                    this._MessageBox(lcMensaje__);
                    return false;
                }
            }

            // Total of the voucher credits, which is added to the scheduled total before the
            // difference check.
            decimal lnTotalCambio = 0;
            foreach (AsientosLinea loEle in LstCuentasClientesCambio)
            {
                //generamos la línea
                if (!LoTicketAsiento._Add(loEle._Cuenta,
                                        loEle._Definicion,
                                        Asientos.DebeHaber.Haber, loEle._Haber, 0))
                {
                    lcMensaje__ = (!string.IsNullOrWhiteSpace(LoTicketAsiento._Mensaje_Error) ? LoTicketAsiento._Mensaje_Error + Environment.NewLine : "") + lcMensaje__;
                    this._MessageBox(lcMensaje__);
                    return false;

                }
                lnTotalCambio += loEle._Haber;
            }

            //generamos la linea de la forma de cobro
            if (lnLineaCliente || LstCuentasClientesCambio.Count > 0)
            {
                // The customer line is added only when a payment or voucher line exists. With
                // payments, the scheduled total is credited to the customer. With vouchers only,
                // the debit side gets the negative of that total, for example -100 for 100
                // scheduled.
                string lcDefinicion__ = "COBRO TICKETS FRA " + valor.Trim();
                bool llAdd = true;
                if (lnLineaCliente)
                {
                    llAdd = LoTicketAsiento._Add(lcCliente,
                                                 lcDefinicion__,
                                                 Asientos.DebeHaber.Haber, lnTotalPrevisiones, 0);
                }
                else
                {
                    llAdd = LoTicketAsiento._Add(lcCliente,
                                                 lcDefinicion__,
                                                 Asientos.DebeHaber.Debe, (lnTotalPrevisiones * -1), 0);
                }

                if (!llAdd)
                {
                    lcMensaje__ = (!string.IsNullOrWhiteSpace(LoTicketAsiento._Mensaje_Error) ? LoTicketAsiento._Mensaje_Error + Environment.NewLine : "") + lcMensaje__;
                    this._MessageBox(lcMensaje__);
                    return false;
                }
            }



            // calculamos el resultado si hay vales en el asiento ***********************
            lnTotalPrevisiones = lnTotalPrevisiones + lnTotalCambio;

            //--------------------------------------------------------------
            //--si el total entregas  != total previsiones generamos el asiento correctivo
            //--------------------------------------------------------------
            if (lnTotalEntregas != lnTotalPrevisiones)
            {
                // Difference equals payments minus scheduled amounts plus vouchers. For example,
                // payments of 105, 100 scheduled and no vouchers give +5, credited to the positive
                // account. Payments of 95 give -5, and 5 is debited to the negative account.
                // Either way debits and credits come out equal.
                decimal resultado_diff = lnTotalEntregas - lnTotalPrevisiones;
                // The "/1" suffix is part of the fixed description of the difference line.
                string lcDefinicion__ = "DIFERENCIA DE CAJA FRA. " + valor.Trim() + "/1";
                //--Si el arqueo finaliza cuadrado no generará el registro del asiento correctivo. 

                bool llResultado;
                if (resultado_diff > 0)
                {
                    llResultado = LoTicketAsiento._Add(lcPosCam,
                                                      lcDefinicion__,
                                                      Asientos.DebeHaber.Haber, resultado_diff, 0);
                }
                else
                {
                    llResultado = LoTicketAsiento._Add(lcNegCam,
                                                      lcDefinicion__,
                                                      Asientos.DebeHaber.Debe, Math.Abs(resultado_diff), 0);
                }
                if (!llResultado)
                {
                    lcMensaje__ = (!string.IsNullOrWhiteSpace(LoTicketAsiento._Mensaje_Error) ? LoTicketAsiento._Mensaje_Error + Environment.NewLine : "") + lcMensaje__;
                    this._MessageBox(lcMensaje__);
                    return false;
                }
            }

            // After saving, the scheduled collections are stamped with the entry of the lowest
            // numbered line and that line's account as bank. They are marked posted and given the
            // invoice date as collection date.
            if (LoTicketAsiento._Save())
            {
                if (LoTicketAsiento._dicLineas.Count() > 0)
                {
                    //Actualizamos la tabla previ_cl en caso de haberse generado previsiones
                    int lnLinea = LoTicketAsiento._dicLineas.Min(lin => lin.Value._Linea);
                    // The update is skipped when the lowest line number is not positive.
                    if (lnLinea > 0)
                    {
                        foreach (var lin in lstPrevision)
                        {
                            // The lowest line number is used as the key into _dicLineas to reach
                            // that line.
                            lin._Asi = LoTicketAsiento._dicLineas[lnLinea]._Asi;
                            lin._Banco = LoTicketAsiento._dicLineas[lnLinea]._Cuenta;
                            lin._Asiento = true;
                            lin._Fecha_Cobro = tdFechaFac;
                            lin._Save();
                        }
                    }
                }
                // A saved entry counts as success even when it has no lines or no collections were
                // updated.
                return true;
            }

            // The save failed, so the user is shown the entry's error with the base text.
            lcMensaje__ = (!string.IsNullOrWhiteSpace(LoTicketAsiento._Mensaje_Error) ? LoTicketAsiento._Mensaje_Error + Environment.NewLine : "") + lcMensaje__;
            this._MessageBox(lcMensaje__);
            return false;

        }

        #endregion
        #region [DTS] Facturas rectificativas
        /// <summary>
        /// Informa si la factura es rectificativa para mostrar el dato en el código de labels
        /// y pasar informacoón como Observaciones del asiento
        /// </summary>
        /// <returns></returns>
        private string InformacionFacturaRectificativa()
        {
            // Stays empty for an invoice that is not corrective, so the caller gets an empty
            // string.
            string lcTipoRectificacion = string.Empty;
            DateTime? ldFacturaOriginal = null;
            // The check fills ldFacturaOriginal with the date of the invoice being corrected.
            if (_oAsiento._EsFacturaRectificativa(ref ldFacturaOriginal))
            {
                // Read-only optimisation is switched on just while the SII data is read and
                // switched off before returning.
                ActivaOptimizacionSoloLectura(true);
                lcTipoRectificacion = "RECTIFICATIVA DE ";
                // A whole-invoice correction gives "RECTIFICATIVA DE LA FACTURA <number> FECHA
                // <date>", using the global date format. Any other kind gives "RECTIFICATIVA DE
                // VARIAS FACTURAS ".
                if (_loAsiento._DatosSII._SIIRectificar ==
                        (int)ewAsiCabSII.EnumRectificarFra.poFacturaCompleta)
                {
                    lcTipoRectificacion += "LA FACTURA " +
                                            _loAsiento._DatosSII._SIIFactura.Trim() + " ";
                    lcTipoRectificacion += "FECHA " +
                        Convert.ToDateTime(ldFacturaOriginal).ToString(EW_GLOBAL._CustomFormatDate);
                }
                else
                {
                    lcTipoRectificacion += "VARIAS FACTURAS ";
                }
                ActivaOptimizacionSoloLectura(false);
            }
            return lcTipoRectificacion;
        }
        #endregion


        #region [DTS] Guardar los albaranes que habia en esta factura y los que se tienen que actualizar
        /// <summary>
        /// Rebuilds dicCamposCab with one flag per header field, saying whether that field may be
        /// changed. The dictionary is cleared first because Add throws on a key that is already
        /// present.
        /// </summary>
        private void ObtenerValoresModificar()
        {
            if (dicCamposCab != null)
            { dicCamposCab.Clear(); }
            else
            { dicCamposCab = new Dictionary<string, bool>(); }

            dicCamposCab.Add("almacen", _Cabecera._PuedoModificarValor(CampsDocVentaCab.Almacen));
            dicCamposCab.Add("cambio", _Cabecera._PuedoModificarValor(CampsDocVentaCab.Cambio));
            dicCamposCab.Add("operario", _Cabecera._PuedoModificarValor(CampsDocVentaCab.Operario));
            dicCamposCab.Add("ruta", _Cabecera._PuedoModificarValor(CampsDocVentaCab.Ruta));
            dicCamposCab.Add("vendedor", _Cabecera._PuedoModificarValor(CampsDocVentaCab.Vendedor));
            dicCamposCab.Add("canal", _Cabecera._PuedoModificarValor(CampsDocVentaCab.Canal));
            dicCamposCab.Add("obra", _Cabecera._PuedoModificarValor(CampsDocVentaCab.Obra));
            dicCamposCab.Add("tarifa", _Cabecera._PuedoModificarValor(CampsDocVentaCab.Tarifa));
        }

        /// <summary>
        /// For a non-empty document, it refreshes the field flags, totals the document and saves
        /// it. It then saves the current note and every note listed for update. The returned value
        /// comes from _SaveData; the notes' own save results are not checked. An empty document
        /// instead has its info records and header deleted.
        /// </summary>
        private bool SaveAlbaranesFactura()
        {
            bool llRet = true;
            if (!_Documento_Vacio())
            {
                ObtenerValoresModificar();
                _Totalizar();
                llRet = _SaveData();

                // The current note, keyed by letter and number, is saved here only when it is not
                // in the update list. A listed note is saved by the loop below, so it is not saved
                // twice.
                if (!lstAlbaranesActualiza.Contains(_LetraAlb + _NumeroAlb)
                    && _dicAlbaranes.ContainsKey(_LetraAlb + _NumeroAlb))
                {
                    // A note is totalled without the argument's default behaviour only when it has
                    // a footer. A note without one is saved as it stands.
                    if (_dicAlbaranes[_LetraAlb + _NumeroAlb]._Pie != null)
                    {
                        _dicAlbaranes[_LetraAlb + _NumeroAlb]._Totalizar(false);
                    }
                    _dicAlbaranes[_LetraAlb + _NumeroAlb]._Save();
                }

                foreach (var item in lstAlbaranesActualiza)
                {
                    if (_dicAlbaranes.ContainsKey(item))
                    {
                        // Header values are copied into each listed note before it is totalled and
                        // saved.
                        ActualizaCamposCabecera(_dicAlbaranes[item]);
                        if (_dicAlbaranes[item]._Pie != null)
                        {
                            _dicAlbaranes[item]._Totalizar(false);
                        }
                        _dicAlbaranes[item]._Save();
                    }
                }
            }
            else
            {
                #region Eliminar registros de información de Info de Factura
                // Borramos registros DGI de la Info de la Factura
                if (!_Delete_InfoFacturaBd(_ll_FactSer && _ll_SerFact ? _Letra + _Numero : _Numero, false, true))
                {
                    // Info records are keyed by letter and number when both series flags are set,
                    // otherwise by number alone. If their deletion fails, the header is kept.
                    return false;
                }
                #endregion

                llRet = _Borrar_Capsalera();
            }
            return llRet;
        }
        #endregion

        #region [DTS] Validaciones antes de guardar    
        /// <summary>
        /// A document is pending posting when it has a number and lines but no entry reference in
        /// _Asi.
        /// </summary>
        private bool DocumentoPendienteContabilizar()
        {
            return !string.IsNullOrWhiteSpace(_Numero) && !_Documento_Vacio() && string.IsNullOrWhiteSpace(_Asi);
        }
        #endregion
        #region [DTS] Validaciones de arranque formularios
        /// <summary>
        /// A new document defaults to today. When it is linked to a form, the form's validated date
        /// is used instead.
        /// </summary>
        private void FechaDocumentoNuevo()
        {
            DateTime ldFecha = DateTime.Now.Date;
            if (_LinkForm)
            {
                ldFecha = FUNCTIONS._ValidFechaDocumentoNuevo(_FormDocumento);
            }
            _Cabecera._FechaFac = ldFecha;
        }
        #endregion

        #region [DTS] Valida existencia de facturas posteriores  
        private bool ExistenFacturasPosteriores(DateTime? tdFecha, string tcSerie)
        {
            // A null date becomes DateTime.MinValue through Convert.ToDateTime before the check
            // for later invoices in the series.
            return FUNCTIONS._Validar_Facturas_Posteriores(Convert.ToDateTime(tdFecha), tcSerie,
                                                            _LinkForm, "", true);
        }
        #endregion
        #region [DTS] Borrar Plantilla
        /// <summary>
        /// Nothing is deleted for a repeated invoice. Otherwise the template is deleted by the guid
        /// stored on the invoice header.
        /// </summary>
        private void DeletePlantilla()
        {
            bool SqlCommand = false;
            DataTable ldTbFactura = new DataTable();
            if (_llRepeticionFactura)
            {
                return;
            }
            else
            {
                string lcGuid;
                SqlCommand = DB.SQLExec(@"
                           SELECT empresa, numero, guid_id FROM "
                          + DB.SQLDatabase("GESTION", "C_FACTUVEN") + @" 
                           WHERE empresa = " + DB.SQLString(_Empresa)
                          + " AND numero = " + DB.SQLString(_Cabecera._Factura)
                               , ref ldTbFactura);

                if (SqlCommand && ldTbFactura.Rows.Count > 0)
                {
                    // If the query fails or finds no header, the template deletion receives an
                    // empty guid.
                    lcGuid = Convert.ToString(ldTbFactura.Rows[0]["guid_id"]);
                }
                else
                {
                    lcGuid = string.Empty;
                }
                FUNCTIONS._DisposeDatatable(ref ldTbFactura);

                _DeletePlantilla(lcGuid);
            }
        }
        #endregion
        #region [DTS] Indicar si esta contabilizada calculando por el asiento o el texto 
        /// <summary>
        /// True only when _Asi, trimmed and upper-cased, reads "CONTABILIZADA". A real entry number
        /// in _Asi gives false.
        /// </summary>
        protected internal bool _EsAsiDTS()
        {
            bool llRetorno = false;
            //Comprobar si el documento esta contabilizado/
            if (!string.IsNullOrWhiteSpace(_Asi)) //comprueba que no contenga el asiento vacio
            {
                llRetorno = _Asi.ToUpper().Trim() == "CONTABILIZADA";
            }
            return llRetorno;
        }
        #endregion

        #region [DTS] Obtener Lista de borajes en facturacion
        /// <summary>
        /// Returns null for a document without a number or without an entry reference. Otherwise it
        /// returns the invoice's unpaid collections ordered by due date, each with a COBRADA flag.
        /// </summary>
        protected internal DataTable _ListaGirosFactura()
        {
            if (string.IsNullOrWhiteSpace(_Numero) ||
                string.IsNullOrWhiteSpace(_Asi))
            {
                return null;
            }

            // COBRADA is true when a row has a bank and was not merged, or when it was merged and
            // the unpaid row it was merged into has a bank. Rows are filtered by collection
            // period, company, invoice and customer.
            DataTable ldtbGiros = new DataTable();

            // Se obtiene la lista de giros de la facturación de venta, ordenado por fecha de vencimiento.
            DB.SQLExec("Select PREVI_CL.*, " + DB.SQLIif("(PREVI_CL.BANCO != ''  AND PREVI_CL.REFUNDIR = '')  OR (PREVI_CL.REFUNDIR != '' AND AGRUPACION.BANCO != '')", DB.SQLTrue(), DB.SQLFalse()) + " AS COBRADA "
                                + " From " + DB.SQLDatabase("COMUNES", "PREVI_CL") + " AS PREVI_CL "
                                + " LEFT JOIN " + DB.SQLDatabase("COMUNES", "PREVI_CL") +
                                " AS AGRUPACION ON PREVI_CL.EMPRESA = AGRUPACION.EMPRESA AND PREVI_CL.REFUNDIR = AGRUPACION.FACTURA AND AGRUPACION.IMPAGADO = 0 "
                                + " WHERE PREVI_CL.PERIODO = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(_Cabecera._FechaFac), _llDocumentoEjercicioAnterior))
                                + " AND PREVI_CL.EMPRESA = " + DB.SQLString(_Empresa)
                                + " AND PREVI_CL.FACTURA = " + DB.SQLString(_Cabecera._Factura)
                                + " AND PREVI_CL.CLIENTE = " + DB.SQLString(_Cabecera._Cliente)
                                + " AND PREVI_CL.IMPAGADO = 0"
                                + " ORDER BY PREVI_CL.FACTURA, PREVI_CL.VENCIM "
                                , ref ldtbGiros);

            // Duplicates are only removed when some row was merged into another, so without merged
            // rows the table is returned unchanged.
            if (ldtbGiros.Select("refundir <> ''").Count() == 0)
                return ldtbGiros;

            //Borramos la duplicidad de registros en la tabla previ_cl.
            List<string> lstRegistrosPrevi = new List<string>();
            List<DataRow> lstNoDuplicados = new List<DataRow>();
            bool llDuplicados = false;
            foreach (DataRow ldtbFila in ldtbGiros.Rows)
            {
                // Rows are keyed by order and pending number, each zero-padded to three digits, so
                // order 1 with pending 2 gives "001002". The first row with a key is kept and each
                // later row with that key is collected.
                string lcClave = ldtbFila["orden"].ToString().Trim().PadLeft(3, '0') +
                                    ldtbFila["pendiente"].ToString().Trim().PadLeft(3, '0');
                if (lstRegistrosPrevi.Contains(lcClave))
                {
                    lstNoDuplicados.Add(ldtbFila);
                    llDuplicados = true;
                }
                else
                {
                    lstRegistrosPrevi.Add(lcClave);
                }
            }
            // Deleting the collected rows and then accepting changes removes them from the
            // returned table.
            if (llDuplicados)
            {
                foreach (var loData in lstNoDuplicados)
                {
                    loData.Delete();
                }
                ldtbGiros.AcceptChanges();
            }
            //fin de borrado
            return ldtbGiros;
        }
        #endregion

        #region[DTS] Gestión fecha operación
        /// <summary>
        /// Obtiene la fecha de la operacion.
        /// Si tiene fecha en la info de factura, la coge
        /// si no, la fecha maxima de las fechas de las líneas de la factura
        /// </summary>
        /// <returns></returns>
        protected internal DateTime _Fecha_Operacion()
        {
            // Both branches overwrite this default, so today's date is never returned.
            DateTime ldFechaOperacion = DateTime.Today;
            DateTime? ldFecha = _DatosAdicionalesFactura?._DatosGenerales?._FechaOperacion;

            // A date stored in the invoice's additional general data wins over the line dates.
            if (ldFecha != null)
            {
                ldFechaOperacion = Convert.ToDateTime(ldFecha);
            }
            else
            {
                // Otherwise the latest line date is used. With no lines, Max on the empty sequence
                // throws InvalidOperationException.
                ldFechaOperacion = _Lineas.ToList()
                    .Max(lcConsulta => lcConsulta._Fecha);
            }
            return ldFechaOperacion;
        }

        #endregion

        #endregion
    }
}
