/*
 * Extends the cash-movement maintenance so that, after a successful save, the sale document
 * attached to the collection is certified. _Save runs only in the After phase, checks the force
 * flag and whether certified invoicing is active on the document date, then calls
 * CertificarTicket. That method either reviews a ticket from a non-certified series or certifies
 * one from a certified series, running the rectification check and the suplido-only return check
 * on the way. A completed certification copies the document number into the collection and clears
 * its force flag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.tpv.Clases;
using brinoria.interficies;
using brinoria.formul;
using brinoria.docsven;
using brinoria.docventatpv;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;
using gardenix.factucert.Visual.UserControls;
using ew = brinoria;



namespace gardenix.factucert.Negocio.Mantes
{
    /// <summary>
    /// Class that implements the extension functionality for mant movimiento caja "ManteExtMovCaja": 
    /// certifies the ticket related to the cash movement when it is saved.
    /// <seealso cref="ew.ewbase._ExtensionMante" />
    /// </summary>
    public class ManteExtMovCaja : ew.ewbase._ExtensionMante
    {
        private bool _lNewSerieCertificable;

        /// <summary>
        /// The three ticket data controls are passed unchanged to the extension's
        /// _CertificarTicket; the rectification one is also validated first by
        /// ComprobarDatosRectificacion.
        /// </summary>
        private DatosTicketExento _oUCDatosExento;
        private DatosTicketNoSujeto _oUCDatosNoSujeto;
        private DatosTicketRectificado _oUCDatosRecti;
        private CobrosCaja _oCobrosCaja;

        /// <summary>
        /// Default constructor.
        /// </summary>
        public ManteExtMovCaja() : base()
        {
        }

        /// <summary>
        /// Constructor con el mantenimiento principal de movimiento de caja.
        /// </summary>
        /// <param name="toMantePrincipal">Mantenimiento de movimiento de caja</param>
        public ManteExtMovCaja(IMante toMantePrincipal):this()
        {
            _Mante = toMantePrincipal;
            // When the main maintenance is not a MovCaja, _oCobrosCaja stays null and _Save skips
            // certification altogether.
            if (_Mante != null && _Mante is MovCaja)
            {
                _oCobrosCaja = (CobrosCaja)_Mante;
            }
        }

        /// <summary>
        /// Inicializa las propiedades de la extension
        /// </summary>
        /// <param name="tcCodigo">Inicializa los datos en la extension</param>
        /// <returns></returns>
        public override bool _New(string tcCodigo = "")
        {
            return base._New(tcCodigo);
        }

        /// <summary>
        /// Este método se ejecuta despues de cargar los datos.
        /// </summary>
        /// <returns></returns>
        public override bool _Load()
        {
            return base._Load();
        }

        /// <summary>
        /// Este método se ejecuta al salvar los datos de el mantenimiento de movimiento caja.
        /// Control de la certificación:
        ///     - Si se fuerza la certificación al salvar y hay documento, se certifica el ticket.
        /// </summary>
        /// <returns></returns>
        public override bool _Save()
        {
            bool lContinuar = base._Save();
            // Certification runs only after the base save has succeeded and only in the After
            // phase, so the movement is already stored when the ticket is certified.
            if (lContinuar && this._eBeforeAfter == TipoExecute.After)
            {
                if (_oCobrosCaja != null && _oCobrosCaja._ForzarCertificadoAlSalvar && _oCobrosCaja._Documento != null)
                {
                    DateTime? ldFecha = _oCobrosCaja?._Documento?._Cabecera?._Fecha;
                    // Without a header date, the current day decides whether certified invoicing
                    // counts as active.
                    if (FACTUCERT.SeConsideraActivadaFacturacionCertificada(ldFecha ?? DateTime.Today.Date))
                    {
                        lContinuar = this.CertificarTicket(true);
                    }
                }
            }

            return lContinuar;
        }

        #region Private Methods

        private bool CertificarTicket(bool tlComprobarFormaCobro = true)
        {
            bool lClosedMonth = false;

            // lClosedMonth is true when _Comprovar_Mes_Cerrado returns false for the movement
            // date; when it is false the method returns true, letting the save go on without
            // certifying.
            lClosedMonth = !FUNCTIONS._Comprovar_Mes_Cerrado(_oCobrosCaja._Fecha);

            if (lClosedMonth && tlComprobarFormaCobro)
            {
                string lcPagaEfectivo = string.Empty;
                foreach (var mov in _oCobrosCaja._lisDetalleMov)
                {
                    if (mov._Entrega != 0)
                    {
                        lcPagaEfectivo = mov._Forma_Cob;
                        break;
                    }
                }
            }

            if (!lClosedMonth)
            {
                return true;
            }

            if (lClosedMonth && _oCobrosCaja._Documento != null)
            {
                // The document's extension is cast to ExtensionAlbaranVenta, and its additional
                // data are loaded from the document before any certified-state check reads them.
                ExtensionAlbaranVenta oExt = (ExtensionAlbaranVenta)FunctionsFactuCert._ExtensionBaseDocumento(_oCobrosCaja._Documento);
                oExt._DatosAdicionales._Load(_oCobrosCaja._Documento);


                // A ticket from a certified series that is already certified and has an invoice
                // number cannot have its collection delivered amount set to zero; the save is
                // reported as failed.
                if (!string.IsNullOrWhiteSpace(_oCobrosCaja._Documento._Cabecera._Factura) && _oCobrosCaja._Entrega == 0 &&
                    !FACTUCERT.SerieNoCertificada(_oCobrosCaja._Documento._Letra) && oExt != null && oExt._IsTicketCERTIFICADO())
                {
                    FUNCTIONS._MessageBox("No es posible borrar el cobro totalmente en un ticket certificado.", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return false;
                }

                if (oExt != null)
                {
                    // For a series that is not certified, the result is whatever
                    // _RevisarTicketVeriFactu returns, and no certification is attempted.
                    if (FACTUCERT.SerieNoCertificada(_oCobrosCaja._Documento._Letra))
                    {
                        lClosedMonth = oExt._RevisarTicketVeriFactu();
                    }
                    else
                    {
                        // An already certified ticket returns true at once; after that, each
                        // failed check returns false in this order: rectification data,
                        // suplido-only return, finished try-buy series, and refused automatic
                        // change.
                        if (oExt._IsTicketCERTIFICADO())
                        {
                            return true;
                        }

                        if (!this.ComprobarDatosRectificacion())
                        {//Mensaje informativo de los datos de rectificación incorrectos
                            return false;
                        }

                        //pregunta ticket solo suplidos
                        if (this.EsTicketSoloSuplidos())
                        {
                            return false;
                        }

                        if (FACTUCERT._SerieCertificadaTryBuyFinalizado(_oCobrosCaja._Documento._Letra))
                        {
                            return false;
                        }

                        bool lAutomatico = true;
                        FACTUCERT._ComprobarCambioAutomatico = true;
                        // When _CambioAutomatico leaves lAutomatico false through the ref
                        // argument, certification stops with false.
                        FACTUCERT._Get_Objeto_Modulo()._CambioAutomatico(ref lAutomatico);
                        if (!lAutomatico)
                        {
                            return false;
                        }
                        if (!oExt._CertificarTicket(_oUCDatosExento, _oUCDatosNoSujeto, _oUCDatosRecti))
                        {
                            return false;
                        }

                        // After certifying, the additional data are reloaded and the document
                        // number is copied into the collection; clearing the force flag makes
                        // later saves of this collection skip the check in _Save.
                        oExt._DatosAdicionales._Load(_oCobrosCaja._Documento);
                        _oCobrosCaja._Numero = _oCobrosCaja._Documento._Numero;
                        _oCobrosCaja._ForzarCertificadoAlSalvar = false;
                    }

                    // Any error message the extension holds is shown, whichever path set it,
                    // without changing the result.
                    if (!string.IsNullOrWhiteSpace(oExt._MensajeError))
                    {
                        FUNCTIONS._MessageBox(oExt._MensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }
            }

            // At this point lClosedMonth is true unless _RevisarTicketVeriFactu returned false, so
            // a certified-series ticket that passed every step, or a collection without a
            // document, yields true.
            return lClosedMonth;
        }

        private bool ComprobarDatosRectificacion()
        {
            bool lCorrecto = true;
            // With no rectification control there is nothing to validate and the result is true;
            // an invalid control shows its error message only when that message has text.
            if (_oUCDatosRecti != null)
            {
                lCorrecto = _oUCDatosRecti._Valid();
                if (!lCorrecto && !string.IsNullOrWhiteSpace(_oUCDatosRecti.ErrorMessage))
                {
                    FUNCTIONS._MessageBox(_oUCDatosRecti.ErrorMessage,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            return lCorrecto;
        }

        private bool EsTicketSoloSuplidos()
        {
            if (_oCobrosCaja._Documento != null)
            {
                // Only returns are checked, and lines with a blank VAT type are left out of both
                // counts. For example, a return with two suplido lines and no other typed lines
                // gives counts of 0 and 2, shows the message and returns true, which makes
                // CertificarTicket fail.
                obveVanTPV lTicket = (obveVanTPV)_oCobrosCaja._Documento;
                if (lTicket._TipoDocumento == eTipoDocumento.Devolucion)
                {
                    int lContLDevMateriales = lTicket._Lineas.Where(l => !string.IsNullOrWhiteSpace(l._TipoIva) && !l._Suplido).Count();
                    int lContLDevSuplidos = lTicket._Lineas.Where(l => !string.IsNullOrWhiteSpace(l._TipoIva) && l._Suplido).Count();
                    if (lContLDevSuplidos > 0 && lContLDevMateriales == 0)
                    {
                        FUNCTIONS._MessageBox("No se puede certificar ticket en un ticket que todas las lineas son suplidos.", "Certificar ticket",
                                                MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return true;
                    }
                }


            }
            return false;
        }

        #endregion //Private Methods
    }
}
