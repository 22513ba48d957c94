/*
 * Fills the certification form for point-of-sale sale documents. PrepararFormularioTicket checks
 * the document type, retitles the form when the ticket is being charged, and attaches
 * rectification, exempt and not-subject data objects to _oFormCertifica based on the document's
 * letter and its zero-rate VAT lines. The helpers read _Documento and _oForm, which are shared
 * with the rest of the class. Both must be set before PrepararFormularioTicket runs.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.articulo;
using brinoria.ewbase;
using CallaBex.ERP.SignXAdES.Interface;
using CallaBex.ERP.SignXAdES;

using brinoria.formul;
using CallaBex.Verifactu;
using brinoria.objetos;
using brinoria.interficies;
using gardenix.factucert.Visual.UserControls;
using gardenix.factucert.Visual.Forms;
using brinoria.perfiles.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class btOpcionesFacturaTicket : AddonBotonMenuDoc
    {
        private void PrepararFormularioTicket()
        {
            if (_Documento is obveVanTPV)
            {
                // The is check above guarantees this cast succeeds, so the null test never fails
                // here.
                var _oDocTPV = _Documento as obveVanTPV;
                if (_oDocTPV != null)
                {
                    if (EsCobroTicket())
                        _oFormCertifica._TituloForm = "Datos de certificación del ticket";

                    // Custom objects are added in a fixed order: rectification first, then exempt,
                    // then not-subject.
                    if (AddDatosRectiEnVales(_oDocTPV))
                    {
                        DatosTicketRectificado _ticketRectificado = new DatosTicketRectificado();
                        _ticketRectificado._Documento = _oDocTPV;
                        _oFormCertifica._AddonsAddCustomObject(_ticketRectificado);
                    }
                    
                    // Both flags start false and can only be raised by the helper.
                    bool tlExenta = false;
                    bool tlNoSujeta = false;
                    AddDatosExentosNoSujetosEnVales(_oDocTPV, ref tlExenta, ref tlNoSujeta);
                    if (tlExenta)
                    {
                        DatosTicketExento _datosTicketExento = new DatosTicketExento();
                        _datosTicketExento._Documento = _oDocTPV;
                        _oFormCertifica._AddonsAddCustomObject(_datosTicketExento);
                    }
                    if (tlNoSujeta)
                    {
                        DatosTicketNoSujeto _datosTicketNoSujeto = new DatosTicketNoSujeto();
                        _datosTicketNoSujeto._Documento = _oDocTPV;
                        _oFormCertifica._AddonsAddCustomObject(_datosTicketNoSujeto);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when the document is not null, has a number that is not blank, and its
        /// letter, looked up through Letras, is marked _Fact_Rect. Otherwise it returns false
        /// without creating Letras. Despite the name, it adds nothing itself.
        /// </summary>
        private bool AddDatosRectiEnVales(obveVanTPV toDoc)
        {
            bool tlEsRecti = false;
            if (toDoc != null && !string.IsNullOrWhiteSpace(toDoc._Numero))
            {
                Letras _Letra = new Letras(toDoc._Letra);
                tlEsRecti = _Letra._Fact_Rect;
            }
            return tlEsRecti;
        }

        /// <summary>
        /// Scans the footer's VAT summary rows and looks only at rows whose iva_tan converts to 0,
        /// resolving each one to a TipoIVA by its codigo. The flags are only ever raised, never
        /// cleared, so callers must pass them in as false. When _Pie._Iva is null, both flags stay
        /// untouched, but _Pie itself is read without a check.
        /// </summary>
        private void AddDatosExentosNoSujetosEnVales(obveVanTPV toDoc, ref bool tlAddExentos, ref bool tlAddNoSujetos)
        {
            if (toDoc._Pie._Iva != null)
            {
                foreach (DataRow _line in toDoc._Pie._Iva.Rows)
                {
                    // For example, a row at rate 21 is skipped, while a row at rate 0 is looked
                    // up.
                    if (Convert.ToDecimal(_line["iva_tan"]) == 0)
                    {
                        var oTipoIva = new TipoIVA();
                        oTipoIva._Codigo = Convert.ToString(_line["codigo"]);

                        if (!tlAddExentos)
                            tlAddExentos = oTipoIva._IVA_Exento ? false : true;

                        if (!tlAddNoSujetos)
                            tlAddNoSujetos = oTipoIva._IVA_Exento == true ? true : false;
                    }
                }
            }
        }

        /// <summary>
        /// True for Ticket documents when there is no form, or when the form is a frmGestionPerfil
        /// that is not the S50 profile on the albaven screen. A form of any other type gives false.
        /// _TipoDocumento is bound at runtime through dynamic.
        /// </summary>
        private bool EsCobroTicket()
        {
            bool _resultado = false;
            if (_oForm != null && _oForm is frmGestionPerfil &&
                (((dynamic)this._Documento)._TipoDocumento == eTipoDocumento.Ticket))
            {
                var _formPerfil = _oForm as frmGestionPerfil;
                if (_formPerfil != null && !(_formPerfil._PerfilS50 && _formPerfil._Pantalla == "albaven"))
                    _resultado = true;
            }
            else if (_oForm == null && (((dynamic)this._Documento)._TipoDocumento == eTipoDocumento.Ticket))
            {
                _resultado = true;
            }
            return _resultado;
        }

        /// <summary>
        /// Uses the same rules as EsCobroTicket, applied to AlbaranVenta documents.
        /// </summary>
        private bool EsAlbaranVenta()
        {
            bool _resultado = false;
            if (_oForm != null && _oForm is frmGestionPerfil &&
                (((dynamic)this._Documento)._TipoDocumento == eTipoDocumento.AlbaranVenta))
            {
                var _formPerfil = _oForm as frmGestionPerfil;
                if (_formPerfil != null && !(_formPerfil._PerfilS50 && _formPerfil._Pantalla == "albaven"))
                    _resultado = true;
            }
            else if (_oForm == null && (((dynamic)this._Documento)._TipoDocumento == eTipoDocumento.AlbaranVenta))
            {
                _resultado = true;
            }
            return _resultado;
        }
    }
}
