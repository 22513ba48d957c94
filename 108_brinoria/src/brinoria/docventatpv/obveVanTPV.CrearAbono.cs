/*
 * Voids ("abona") a fully collected TPV ticket by creating a rectifying ticket, and can carry the
 * ticket's cash payments over as negative cash amounts. AbonarTicket drives the flow: it validates
 * and saves the ticket, fetches the series and date of the credit, creates the rectifying ticket,
 * and optionally books the reversed collections through CobroTicketsRectificativo. After a
 * successful collection, both tickets get a TFAC plus month-and-day code in their invoice fields.
 * Separately, ValidTicketToFactura checks whether a ticket may become an invoice, and
 * ContabilizarCobrosFactura moves the ticket's deliveries and collections onto the unposted
 * payment forecasts of an invoice. FormaCobroEfectivo caches the cash payment-form code in
 * _cFormaCobroEf for all these paths.
 */
using static brinoria.docsven.Docsven;
using brinoria.functions;
using brinoria.images;
using brinoria.tpv.Clases;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.docventatpv
{
    public partial class obveVanTPV: obveVan<obveVanCabTPV, obveVanLinTPV, obveVanPieTPV>, brinoria.interficies.IDocumentoImprimible
        , brinoria.interficies.ISageReportsFilterProvider
        , brinoria.interficies.ISageReportsDataProvider
        , brinoria.interficies.IDocumentoImprimibleVFP
        , brinoria.interficies.IMarcaImpreso
        , brinoria.interficies.IDocumentoMarcas
    {
        /// <summary>
        /// Returns false for an empty document or one that is not a ticket; otherwise always
        /// returns true, even when nothing was written.
        /// </summary>
        private bool ActualizarFacturaTicketRectificativo(obveVanTPV toTicket)
        {
            // Never changes after this point, so only the two early exits can produce false.
            Boolean lbResultado = true;
            // The checks run in this order, so an empty document is rejected before its type is
            // looked at.
            if(toTicket._Documento_Vacio())
                return false;
            if(toTicket._TipoDocumento != brinoria.docsven.eTipoDocumento.Ticket)
                return false;
            //Todos los tickets rectificativos deben tener el campo Tfactura informado con Tfactura+Mes+Dia de la fecha de creacion del ticket.
            toTicket._Solo_Lectura_disabled = true;
            // The unpark changes are persisted only if the _Save below runs, that is only when a
            // code is assigned.
            toTicket._Cabecera._Aparcado = false;
            toTicket._Cabecera._ImpAparcad = 0;
            // A blank result means toTicket already has a TFactura, so that ticket is left
            // unsaved.
            String lcFacturaTicket = this.FacturaTicketRectificado(toTicket);
            if(!string.IsNullOrWhiteSpace(lcFacturaTicket))
            {
                // The same code goes into both TFactura and Factura; a later call then sees
                // TFactura filled and does nothing.
                toTicket._Cabecera._TFactura = lcFacturaTicket;
                toTicket._Cabecera._Factura = lcFacturaTicket;
                toTicket._Save();
            }
            toTicket._Solo_Lectura_disabled = false;
            return lbResultado;
        }
        /// <summary>
        /// Only the in-memory header changes; nothing is saved here.
        /// </summary>
        private void DesaparcarTicket()
        {
            if(this._Cabecera._Aparcado)
            {
                this._Cabecera._Aparcado = false;
                this._Cabecera._ImpAparcad = 0;
            }
        }
        /// <summary>
        /// Each check runs only while no earlier one has set a message, so the first failure alone
        /// is reported.
        /// </summary>
        private Boolean ValidTicketToFactura()
        {
            Boolean lbErrorAbono = false;
            string lcMensajeError = string.Empty;
            // Shared prefix for the messages about a ticket that cannot be voided to become an
            // invoice.
            string lcMensaje = "El ticket que se pretende anular para convertirlo en factura";
            //
            if (this._Documento_Vacio())
                lcMensajeError = "El documento está vacío.";
            //
            if (string.IsNullOrEmpty(lcMensajeError))
            {
                // Computed before the TFactura check but used only when TFactura is blank.
                Boolean lbEsRectificativa = new brinoria.contabilidad.DatosRectificativa()._EsRectificativa(this);
                // A filled TFactura means the ticket was already voided and invoiced; this and the
                // rectifying case are the two "abono" errors.
                if (!string.IsNullOrWhiteSpace(this._Cabecera._TFactura))
                {
                    // This flag picks the Warning icon and suppresses the generic "cannot void"
                    // line added below.
                    lbErrorAbono = true;
                    lcMensajeError = "El ticket se ha anulado y se ha creado una nueva factura." + Environment.NewLine + Environment.NewLine + "Imposible convertirlo en factura de nuevo.";
                }
                else if (lbEsRectificativa)
                {
                    lbErrorAbono = true;
                    lcMensajeError = lcMensaje + " está en negativo o es un ticket rectificativo." + Environment.NewLine + Environment.NewLine + "No se puede convertir en factura.";
                }
            }
            //
            if (String.IsNullOrWhiteSpace(lcMensajeError) && this._TipoDocumento != brinoria.docsven.eTipoDocumento.Ticket)
                lcMensajeError = "El documento no es ticket. No se puede convertir en factura.";
            //
            if (String.IsNullOrWhiteSpace(lcMensajeError) && this._EnUso)
                lcMensajeError = "El documento está en uso.";
            //
            if (String.IsNullOrWhiteSpace(lcMensajeError) && string.IsNullOrWhiteSpace(this._Cabecera._Factura) && this._Entregas_Parciales)
                lcMensajeError = lcMensaje + " está parcialmente cobrado." + Environment.NewLine + Environment.NewLine + "Si desea convertirlo en factura ha de cobrar el ticket totalmente o dejarlo sin cobrar.";
            //
            if (String.IsNullOrWhiteSpace(lcMensajeError) && !brinoria.functions.FUNCTIONS._PermitirGenerarAlbaranesFacturas(false))
                lcMensajeError = "No está seleccionada la opción de: Permitir generar albaranes y facturas, en Empresa/ Add - on / Sage TPV extra pestaña: General." + Environment.NewLine + " " + Environment.NewLine + "No podrá crear una factura.";
            //
            if (!String.IsNullOrWhiteSpace(lcMensajeError))
            {
                // Every failure except the two abono errors gets the generic line appended.
                if (!lbErrorAbono)
                    lcMensajeError += Environment.NewLine + "No se puede realizar el abono de este documento.";
                //
                if (this._LinkForm)
                    brinoria.functions.FUNCTIONS._MessageBox(lcMensajeError, MessageBoxButtons.OK, (lbErrorAbono ? MessageBoxIcon.Warning : MessageBoxIcon.Information)
                        , MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK, true);
                else
                    this._Mensaje_Error = lcMensajeError;
                //
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Returns the rectifying ticket, or null after showing a message on any validation,
        /// confirmation, data or saving failure. toDictDatosAbono keeps the credit data only when
        /// tlFiltrosFactura is true; otherwise it comes back null or empty. With tlValidaciones
        /// false, both the paid check and the confirmation prompt are skipped.
        /// </summary>
        private obveVanTPV AbonarTicket(out Dictionary<string, object> toDictDatosAbono, Boolean tlFiltrosFactura = false, Boolean tlValidaciones = true, Boolean tlCobrarTicket = false, brinoria.formul.Forms.frmProgreso tofrmProgreso = null)
        {
            String lcError = string.Empty;
            Boolean lbResul = false;
            // The same instance is used for the rectifying check and is passed nowhere else.
            brinoria.interficies.IDatosRectificativa loDatosRectificativa = new brinoria.contabilidad.DatosRectificativa();
            //
            toDictDatosAbono = new Dictionary<string, object>();

            // Requires the ticket to be fully collected or paid and not itself rectifying, so a
            // credit cannot be voided again.
            if (tlValidaciones)
            {
                Boolean lbTicketCobradoPagado = (_Documento_CobradoOPagado(false));
                Boolean lbEsRectificativa = loDatosRectificativa._EsRectificativa(this);
                //
                if (!lbTicketCobradoPagado || lbEsRectificativa)
                {
                    _MessageBox("No se puede crear el abono. Sólo se pueden crear abonos de tickets cobrados totalmente que no sean rectificativos.",
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return null;
                }
            }
            //
            _Save();
            //
            if (tlValidaciones && _MessageBox("Se creará un ticket rectificativo de abono " + Environment.NewLine + "del ticket " + this._Letra.Trim() + " " + this._Numero.Trim() + "." + Environment.NewLine + Environment.NewLine + "¿Desea continuar?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.No)
            {
                return null;
            }
            //
            if (tlFiltrosFactura)
            {
                // The invoice variant also receives the ticket header date; both variants report
                // problems through lcError.
                toDictDatosAbono = brinoria.contabilidad.CONTABILIDAD._ObtenerDatosAbonoFactura(this, out lcError, _Cabecera._Fecha);
            }
            else
            {
                toDictDatosAbono = brinoria.contabilidad.CONTABILIDAD._ObtenerDatosAbono(this, out lcError);
            }
            //
            if (toDictDatosAbono == null || toDictDatosAbono != null && toDictDatosAbono.Count <= 0)
            {
                if (!String.IsNullOrWhiteSpace(lcError))
                {
                    _MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                //
                return null;
            }
            //
            if (string.IsNullOrWhiteSpace(this._Cabecera._Factura) && !PreAbonarTicket())
            {
                return null;
            }
            //
            if (tofrmProgreso != null)
            {
                tofrmProgreso._Show();
            }
            //
            if (tofrmProgreso != null)
            {
                tofrmProgreso._PerformStep();
            }
            //
            String lcSerie = Convert.ToString(toDictDatosAbono["SERIE"]);
            DateTime lddFecha = Convert.ToDateTime(toDictDatosAbono["FECHA"]);
            if (!tlFiltrosFactura)
            {
                // Clearing the dictionary here also skips the DATOSCONTADO copy below, so
                // cash-customer data carries over only in the invoice variant.
                toDictDatosAbono = null;
            }
            //
            obveVanTPV loTicketRectificativo = CrearTicketRectificativo(lcSerie, lddFecha, tlValidaciones);
            //
            if (tofrmProgreso != null)
            {
                tofrmProgreso._PerformStep();
            }
            //
            lbResul = (loTicketRectificativo != null);
            //
            if (toDictDatosAbono != null)
            {
                // DATOSCONTADO is optional; without it the rectifying ticket keeps its own
                // cash-customer data.
                brinoria.docsven.Docsven.ewDatosContado loDatosContado = toDictDatosAbono.ContainsKey("DATOSCONTADO")
                                                                        ? (brinoria.docsven.Docsven.ewDatosContado)toDictDatosAbono["DATOSCONTADO"] : null;
                //
                if (loDatosContado != null)
                {
                    loTicketRectificativo._Cabecera._DatosContado._Clonar(loDatosContado);
                    loTicketRectificativo._Cabecera._DatosContado._Save();
                }
            }
            //
            if (lbResul && tlCobrarTicket)
            {
                //Cobro del ticket original y el nuevo ticket rectificativo
                lbResul = CobroTicketsRectificativo(loTicketRectificativo);
                if (tofrmProgreso != null)
                {
                    tofrmProgreso._PerformStep();
                }
                //
                if (lbResul)
                {
                    // The invoice codes are stamped only after the collection save succeeded,
                    // first on the original ticket and then on the rectifying one.
                    ActualizarFacturaTicketRectificativo(this);
                    ActualizarFacturaTicketRectificativo(loTicketRectificativo);
                }
            }
            //
            if (tofrmProgreso != null)
            {
                tofrmProgreso._PerformStep();
            }
            // The add-on hook after the credit runs only if every earlier step succeeded, because
            // && short-circuits.
            lbResul = lbResul && loTicketRectificativo._Addons_RevisarAbonoTicket(brinoria.interficies.TipoExecute.After, this);
            if (tofrmProgreso != null)
            {
                tofrmProgreso._PerformStep();
            }
            //

            if (!lbResul)
            {
                // The rectifying ticket's own error text is preferred over the generic message.
                string lcMensaje = (loTicketRectificativo != null && !string.IsNullOrWhiteSpace(loTicketRectificativo._Mensaje_Error)) ? loTicketRectificativo._Mensaje_Error : "No ha sido posible realizar el abono.";
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return null;
            }
            else
            {
                return loTicketRectificativo;
            }
        }
        /// <summary>
        /// Loads this ticket's partial deliveries (EntregasAlbaranes type) and its ordinary
        /// collections into the two containers the caller passes in.
        /// </summary>
        private void CobrosEntregasTicket_Load(ref CobrosCaja toEntregas, ref CobrosCaja toCobros)
        {
            toEntregas._Documento = this;
            toEntregas._Tipo = MovCaja.TipoCobro.EntregasAlbaranes;
            toEntregas._Load();
            //
            toCobros._Documento = this;
            toCobros._Load();
        }
        /// <summary>
        /// Reverses this ticket's payments on the rectifying ticket: each delivery or collection
        /// line with positive net (Entrega minus Cambio) is added, negated, to the cash line of a
        /// new collection record dated and assigned to the rectifying ticket's till and operator.
        /// For example, Entrega 50 and Cambio 5 add -45 to that cash line's Importe and Entrega.
        /// Returns the result of saving that record.
        /// </summary>
        private Boolean CobroTicketsRectificativo(obveVanTPV toTicketRecti)
        {
            CobrosCaja loEntregas = new CobrosCaja();
            loEntregas._Documento = this;
            loEntregas._Tipo = MovCaja.TipoCobro.EntregasAlbaranes;
            loEntregas._Load();
            //
            CobrosCaja loCobros = new CobrosCaja();
            loCobros._Documento = this;
            loCobros._Load();
            //
            CobrosCaja loCobrosCaja = new CobrosCaja();
            // Till, date and operator come from the rectifying ticket, so the reversal is booked
            // where that ticket lives.
            loCobrosCaja._Caja = toTicketRecti._Cabecera._Caja;
            loCobrosCaja._Fecha = toTicketRecti._Fecha;
            loCobrosCaja._Operario = toTicketRecti._Cabecera._Operario;
            loCobrosCaja._Documento = toTicketRecti;
            loCobrosCaja._Load();
            //
            loEntregas._lisDetalleMov.AsEnumerable().Where(ent=>(ent._Entrega - ent._Cambio) > 0).ToList().ForEach(ent => { LineaCobroTickets(ref loCobrosCaja, ent, true); });
            loCobros._lisDetalleMov.AsEnumerable().Where(ent => (ent._Entrega - ent._Cambio) > 0).ToList().ForEach(ent => { LineaCobroTickets(ref loCobrosCaja, ent, true); });
            //
            loCobrosCaja._ForzarCertificadoAlSalvar = true;
            return loCobrosCaja._Save();
        }
        /// <summary>
        /// Adds the net of the source line to the destination's cash line, negated when
        /// tlTicketRectificativo is true. Any payment form on the source is folded into cash, and
        /// if the destination has no cash line the amount is dropped without notice.
        /// </summary>
        private void LineaCobroTickets(ref CobrosCaja toCobrosCaja, MovCajaLinea toMovCajaLineaOri, Boolean tlTicketRectificativo)
        {
            if(toMovCajaLineaOri._Entrega - toMovCajaLineaOri._Cambio == 0)
                return;
            string lcFormaCob = FormaCobroEfectivo();
            //
            MovCajaLinea loMovCajaLineaDestino= toCobrosCaja._lisDetalleMov.AsEnumerable().Where(c=>c._Forma_Cob == lcFormaCob).FirstOrDefault();
            decimal lnImporte = (toMovCajaLineaOri._Entrega - toMovCajaLineaOri._Cambio) * (tlTicketRectificativo ? -1 : 1);
            if(loMovCajaLineaDestino != null)
            {
                loMovCajaLineaDestino._Importe += lnImporte;
                loMovCajaLineaDestino._Entrega += lnImporte;
            }
        }
        /// <summary>
        /// Returns false when no payment forecast matches this company and invoice number in the
        /// period of tdFechaFra. Otherwise it loads the ticket's deliveries and collections,
        /// applies them to the invoice's unposted forecasts, saves, and returns true.
        /// </summary>
        private bool ContabilizarCobrosFactura(obveVanTPV toFactura, DateTime tdFechaFra)
        {
            Boolean lbResultado = false;
            brinoria.tpv.Clases.CobrosCaja loEntregas = new brinoria.tpv.Clases.CobrosCaja();
            brinoria.tpv.Clases.CobrosCaja loCobros = new brinoria.tpv.Clases.CobrosCaja();
            CobrosEntregasTicket_Load(ref loEntregas, ref loCobros);

            // The period is derived from the invoice date; the numeric arguments are passed as
            // they stand.
            brinoria.cliente.PrevisionCobro loPrevisiones = new brinoria.cliente.PrevisionCobro(this._cEmpresa, brinoria.functions.FUNCTIONS._PeriodoPrevision(tdFechaFra), toFactura._Cabecera._Factura, 1, 0, 0);
            // An empty or unmatched forecast lacks this company and invoice, and that is how a
            // missing one is detected.
            if (loPrevisiones._Empresa == this._cEmpresa && loPrevisiones._Factura == toFactura._Cabecera._Factura)
            {
                brinoria.tpv.Clases.CobrosPrevision loCobrosPrevision = new brinoria.tpv.Clases.CobrosPrevision();
                loCobrosPrevision._Divisa = toFactura._Cabecera._Divisa;
                loCobrosPrevision._Load();
                // Only forecasts with no entry in _Asi, that is not yet posted, are offered for
                // collection.
                var Previs = loPrevisiones._Lista_Previsiones(brinoria.cliente.PrevisionCobro.EstadoPrevisiones.Todas).AsEnumerable().Where(prev => string.IsNullOrWhiteSpace(prev._Asi)).ToList();
                loCobrosPrevision._lisPrevis = Previs;
                // Loaded a second time so the container works from the filtered forecast list.
                loCobrosPrevision._Load();
                // Unlike the ticket reversal, this keeps lines with negative net too; only zero is
                // skipped.
                loEntregas._lisDetalleMov.AsEnumerable().Where(ent => (ent._Entrega - ent._Cambio) != 0).ToList().ForEach(ent => { LineaCobroFactura(ref loCobrosPrevision, ent); });
                loCobros._lisDetalleMov.AsEnumerable().Where(ent => (ent._Entrega - ent._Cambio) != 0).ToList().ForEach(ent => { LineaCobroFactura(ref loCobrosPrevision, ent); });
                loCobrosPrevision._Save();
                loEntregas.Dispose();
                loEntregas = null;
                loCobros.Dispose();
                loCobros = null;
                lbResultado = true;
            }
            return lbResultado;
        }
        /// <summary>
        /// Ordinary till collections keep their own payment form, while deliveries and lines with a
        /// blank form are booked as cash. The net amount is added unchanged, and only when a
        /// matching destination line exists and at least one forecast is loaded.
        /// </summary>
        private void LineaCobroFactura(ref CobrosPrevision toCobrosPrevision, MovCajaLinea toMovCajaLineaOri)
        {
            if (toMovCajaLineaOri._Entrega - toMovCajaLineaOri._Cambio == 0)
                return;
            //
            string lcFormaCobOri = toMovCajaLineaOri._Forma_Cob;
            string lcFormaCob = (toMovCajaLineaOri._oTipo == MovCaja.TipoCobro.CobrosCaja && !String.IsNullOrWhiteSpace(lcFormaCobOri)) ? lcFormaCobOri : FormaCobroEfectivo();
            MovCajaLinea loMovCajaLineaDestino = toCobrosPrevision._lisDetalleMov.AsEnumerable().Where(c => c._Forma_Cob == lcFormaCob).FirstOrDefault();
            decimal lnImporte = toMovCajaLineaOri._Entrega - toMovCajaLineaOri._Cambio;
            if (loMovCajaLineaDestino != null && lnImporte != 0 && toCobrosPrevision._lisPrevis.Count > 0)
            {
                loMovCajaLineaDestino._Importe += lnImporte;
                loMovCajaLineaDestino._Entrega += lnImporte;
            }
        }
        /// <summary>
        /// The cash payment-form code is cached per document; a blank result is not cached, so the
        /// lookup runs again on the next call.
        /// </summary>
        private string FormaCobroEfectivo()
        {
            if(!string.IsNullOrWhiteSpace(this._cFormaCobroEf))
            {
                return this._cFormaCobroEf;
            }
            // Looks up the CODIGO in F_COBROS of the row flagged EFECTIVO whose MONEDA matches the
            // current wc_moneda value.
            string lcMonedaSage = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_moneda"));//Por tema de cambios se pasa por parámetro
            this._cFormaCobroEf = Convert.ToString(brinoria.db.DB.SQLValor("F_COBROS", "EFECTIVO" + " = " + brinoria.db.DB.SQLString(true) + " AND MONEDA",
                                       lcMonedaSage, "CODIGO", "TPV"));
            return this._cFormaCobroEf;
        }
        /// <summary>
        /// Builds a ten-character invoice code from this document's header date, not toTicket's.
        /// Returns an empty string when toTicket already has a TFactura.
        /// </summary>
        private string FacturaTicketRectificado(obveVanTPV toTicket)
        {
            if (!string.IsNullOrWhiteSpace(toTicket._Cabecera._TFactura))
                return "";
            //
            string lcDia = this._Cabecera._Fecha.Day.ToString().PadLeft(2, '0');
            string lcMes = this._Cabecera._Fecha.Month.ToString().PadLeft(2, '0');
            // Month and day are always two digits, so "TFAC" plus MMDD is eight characters and
            // PadLeft adds two leading spaces: on March 5 the code is "  TFAC0305".
            string lcWhere = ("TFAC" + lcMes + lcDia).PadLeft(10); ;
            return lcWhere;
        }
    }
}
