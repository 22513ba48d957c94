/*
 * Provides a base extension for sales documents that turns the field-change events of the assigned
 * document into overridable hook methods, plus default hooks for conversion, invoicing, numbering,
 * series and rectification steps. When a document is assigned, it is tested against five concrete
 * sales document types, and for each match this object subscribes to the header-before,
 * header-after and line change events (and, for orders, the order-line event). Each event handler
 * forwards to a public virtual method, so subclasses only override the hooks they need. In this
 * class most hooks return true or do nothing. Loading and creation delegate to the base class, and
 * _GetCampoBase maps generic key names to configured column names.
 */
namespace brinoria.ewbase
{
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Collections.Generic;


    public class _ExtensionDocVentaDocumento : _ExtensionDocumento, brinoria.interficies.IExtensionDocVentaDocumento, brinoria.interficies.IExtensionDocsDocumento, brinoria.interficies.IGetPropiedades
    {

        //-------------------------------------------------------------------

        /// <summary>
        /// Alias de Campoclave3, el campo letra en code de los documentos de venta.
        /// </summary>
        public string _CampoLetra
        {
            // Reads and writes the same storage as _CampoClave3, so a change through either name
            // is seen by the "letra" case of _GetCampoBase.
            get { return _CampoClave3; }
            set { _CampoClave3 = value; }
        }

        //-------------------------------------------------------------------

        public override void _Documento_Asignado()
        {
            // The base assignment runs first, then subscriptions are added only when a document is
            // actually present.
            base._Documento_Asignado();

            if (_Documento != null)
            {
                // Each test is independent rather than else-if, so every type the document matches
                // gets its own set of subscriptions.
                if (_Documento is brinoria.docventatpv.obveVanTPV)
                {
                    brinoria.docventatpv.obveVanTPV loDoc = (brinoria.docventatpv.obveVanTPV)_Documento;
                    loDoc._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    loDoc._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    loDoc._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }

                if (_Documento is brinoria.docsven.obveVanPRESUP)
                {
                    brinoria.docsven.obveVanPRESUP loDoc = (brinoria.docsven.obveVanPRESUP)_Documento;
                    loDoc._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    loDoc._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    loDoc._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }

                if (_Documento is brinoria.docsven.obveVanDEPOSITO)
                {
                    brinoria.docsven.obveVanDEPOSITO loDoc = (brinoria.docsven.obveVanDEPOSITO)_Documento;
                    loDoc._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    loDoc._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    loDoc._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }

                if (_Documento is brinoria.docsven.obveVanFRA)
                {
                    brinoria.docsven.obveVanFRA loDoc = (brinoria.docsven.obveVanFRA)_Documento;
                    loDoc._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    loDoc._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    loDoc._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                }

                // Orders are the only type here that also wires _Event_Camps_Lin_Ped_Change, which
                // ends in the same hook as the ordinary line event.
                if (_Documento is brinoria.docsven.obveVanPED)
                {
                    brinoria.docsven.obveVanPED loDoc = (brinoria.docsven.obveVanPED)_Documento;
                    loDoc._Event_Camps_Cab_Change_Before += _Event_Camps_Cab_Change_Before;
                    loDoc._Event_Camps_Cab_Change_After += _Event_Camps_Cab_Change_After;
                    loDoc._Event_Camps_Lin_Change += _Event_Camps_Lin_Change;
                    loDoc._Event_Camps_Lin_Ped_Change += _Event_Camps_Lin_Ped_Change;
                }
            }
        }

        //-------------------------------------------------------------------

        public Dictionary<string, object> _GetPropiedades()
        {
            // An empty list is passed, so FUNCTIONS._GetPropiedades receives this extension and
            // the current document with no extra names.
            List<string> loLista = new List<string>();

            return brinoria.functions.FUNCTIONS._GetPropiedades(this, loLista, _Documento);
        }

        //-------------------------------------------------------------------

        private void _Event_Camps_Lin_Ped_Change(brinoria.docsven.CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo)
        {
            // Forwards to the same hook as _Event_Camps_Lin_Change, so an override receives both
            // kinds of line change through one call and cannot tell them apart from the arguments
            // alone.
            _Camps_Lin_Change(teCampo, toLinia, toewCampo);
        }

        //-------------------------------------------------------------------

        private void _Event_Camps_Lin_Change(brinoria.docsven.CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo)
        {
            // Routes every subscribed line change to the virtual hook; the default hook does
            // nothing.
            _Camps_Lin_Change(teCampo, toLinia, toewCampo);
        }

        //-------------------------------------------------------------------

        public virtual void _Camps_Lin_Change(brinoria.docsven.CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo)
        {
        }

        //-------------------------------------------------------------------

        private void _Event_Camps_Cab_Change_Before(brinoria.docsven.CampsDocVentaCab teCampo, ewCampo toewCampo, ref bool tlOk)
        {
            // The hook runs only while tlOk is still true, so a rejection that arrives already set
            // stays in place. For example, if tlOk comes in false, the hook is skipped and false
            // is kept. If it comes in true and the hook returns false, the change is rejected.
            if (tlOk == true)
            {
                tlOk = _Camps_Cab_Change_Before(teCampo, toewCampo);
            }
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// Para chequear codigos de cliente, terminos de pago, etc...
        /// </summary>
        public virtual bool _Camps_Cab_Change_Before(brinoria.docsven.CampsDocVentaCab teCampo, ewCampo toewCampo)
        {
            // Default accepts every header change. An override returns false to veto the change
            // through the tlOk flag of the event.
            return true;
        }

        //-------------------------------------------------------------------

        private void _Event_Camps_Cab_Change_After(brinoria.docsven.CampsDocVentaCab teCampo, ewCampo toewCampo)
        {
            // Called after the header field has changed. It has no veto, unlike the before hook.
            _Camps_Cab_Change_After(teCampo, toewCampo);
        }

        //-------------------------------------------------------------------

        public virtual void _Camps_Cab_Change_After(brinoria.docsven.CampsDocVentaCab teCampo, ewCampo toewCampo)
        {
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// Para el proceso de duplicar.
        /// </summary>
        public virtual bool _Clonar(brinoria.docsven.Docsven.IDocVenta<brinoria.docsven.Docsven.IDocVentaCab, brinoria.docsven.Docsven.IDocVentaLin, brinoria.docsven.Docsven.IDocVentaPie> toDocumento, ref brinoria.docsven.Docsven.IDocVenta<brinoria.docsven.Docsven.IDocVentaCab, brinoria.docsven.Docsven.IDocVentaLin, brinoria.docsven.Docsven.IDocVentaPie> toDocumentoDuplicado)
        {
            return true;
        }

        //-------------------------------------------------------------------

        public override string _SqlConculta(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            // Delegates unchanged, so the query text is whatever _ExtensionDocumento builds for
            // these key values.
            return base._SqlConculta(tcEmpresa, tcNumero, tcLetra);
        }

        //-------------------------------------------------------------------

        public override bool _Load(string tcEmpresa, string tcNumero, string tcLetra = "")
        {
            // Delegates unchanged to the base load for the given company, number and letter.
            return base._Load(tcEmpresa, tcNumero, tcLetra);
        }

        //-------------------------------------------------------------------

        public override bool _Load()
        {
            // Reloads using the assigned document's own keys. With no document assigned, all three
            // arguments are null and go to the overload above as nulls.
            return _Load(_Documento?._Empresa, _Documento?._Numero, _Documento?._Letra);
        }

        //-------------------------------------------------------------------

        public override bool _New(string tcEmpresa, string tcNumero = "", string tcLetra = "")
        {
            // Delegates unchanged; the number and letter default to empty strings when omitted.
            return base._New(tcEmpresa, tcNumero, tcLetra);
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// Todos los codigos de impuestos necesarios, tiquet, albaran, factura y abonos.
        /// </summary>
        public virtual bool _Tiquet_to_albaran(object toDocumentoOrigen, object toDocumentoDestino)
        {
            // Default conversion hook from ticket to delivery note; it changes neither document
            // and reports success.
            return true;
        }

        //-------------------------------------------------------------------

        public virtual bool _Albaran_to_Tiquet(object toDocumentoOrigen, object toDocumentoDestino)
        {
            // Reverse conversion hook; the default also accepts without touching either document.
            return true;   
        }

        //-------------------------------------------------------------------
        //-------------------------------------------------------------------

        public virtual bool _CodigoCambiado(brinoria.docsven.CampsDocVentaCab teCampo, ewCampo teValor)
        {
            // Default treats every code change as valid.
            return true;   
        }

        //-------------------------------------------------------------------

        public virtual bool _CobrarTiquet()
        {
            // Default charge step for a ticket always succeeds without doing anything.
            return true;
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// Para generar factura desde albaranes.
        /// </summary>
        public virtual bool _Facturar(List<string> tlisAlbaranes, string tcNumeroFra = "", string tcSerieFra = "", bool tlFechaOperacion = false, decimal? tnCambio = null)
        {
            // Default invoicing from the list of delivery notes creates nothing and reports
            // success. The optional number, series, operation-date flag and exchange rate reach
            // only overrides.
            return true;
        }

        //-------------------------------------------------------------------

        public virtual void _FacturarError()
        {

        }

        //-------------------------------------------------------------------

        public virtual bool _RestarNumero()
        {
            // Default numbering step reports success without altering any number.
            return true;
        }

        //-------------------------------------------------------------------

        public virtual bool _CambiarNumeroDocumento(string tcOldNumero, string tcNewNumero)
        {
            // Default accepts any renumbering from tcOldNumero to tcNewNumero without acting on
            // it.
            return true;
        }

        //-------------------------------------------------------------------

        public virtual bool _RevisarAbonoDocumento(object toDocumentoOriginal)
        {
            // Default check of a credit against its original document always passes.
            return true;
        }

        //-------------------------------------------------------------------

        public virtual bool _Validar_Ticket0()
        {
            // Default validation for a zero ticket always passes.
            return true;
        }

        //-------------------------------------------------------------------

        public virtual bool _PropagarOtrosDatosDeAlbaranaAFactura(brinoria.docsven.obveVanFRA toFactura)
        {
            // Default passes no extra data to the invoice and reports success.
            return true;
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// Devuelve el _SerieCliente y _SerieClienteRectificativa.
        /// </summary>
        public virtual bool _SerieCliente(ref string tcSerieCliente)
        {
            // Default leaves tcSerieCliente as the caller passed it and returns true, so the
            // caller keeps its own series.
            return true;
        }

        //-------------------------------------------------------------------

        public virtual bool _SerieClienteRectificativa(ref string tcSerieCliente)
        {
            // Same default for the rectifying series: the ref value is left unchanged.
            return true;
        }

        //-------------------------------------------------------------------

        /// <summary>
        /// Establece las cifras para el apartado de "Datos de la rectificativa de abono"
        /// </summary>
        public virtual void _DatosRectificativaAbono(ref brinoria.docsven.DatosIvaRectificativa stDatos, DataTable dtDatos)
        {
        }

        //-------------------------------------------------------------------

        public virtual List<string> GetTiposExcluidos()
        {
            // Returns a new empty list on each call, so a caller can add to it without affecting
            // later calls.
            return new List<string>();
        }

        //-------------------------------------------------------------------

        public virtual bool EsDocumentoARectificarCertificado()
        {
            // Default treats the document to rectify as certified.
            return true;
        }

        //-------------------------------------------------------------------

		protected internal string _GetCampoBase(string tcCampo)
        {
			// Matching ignores case and surrounding spaces, and only four names are mapped.
			// tcCampo must not be null because ToLower is called on it.
			switch (tcCampo.ToLower().Trim())
            {
				case "empresa":
                    // Falls back to the name as passed when no column is configured. For example,
                    // " Empresa " with _CampoEmpresa empty returns " Empresa " untrimmed.
                    return (string.IsNullOrWhiteSpace(_CampoEmpresa)) ? tcCampo : _CampoEmpresa;

				case "numero":
					return (string.IsNullOrWhiteSpace(_CampoNumero)) ? tcCampo : _CampoNumero;

                case "letra":
                    // Uses the letter alias, so "LETRA" returns the configured _CampoClave3 value
                    // when it is not blank.
                    return (string.IsNullOrWhiteSpace(_CampoLetra)) ? tcCampo : _CampoLetra;

                case "linea":
                    return (string.IsNullOrWhiteSpace(_CampoLinea)) ? tcCampo : _CampoLinea;

                default:
                    // Any other name, such as "fecha", is returned exactly as given.
                    return tcCampo;
            }
        }

        //-------------------------------------------------------------------

    }

}
