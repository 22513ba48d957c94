/*
 * Builds and signs a Verifactu XML for modifying an already certified ticket, and lets attached
 * addons adjust the VAT totals of a rectifying or credit delivery note. The first method fills a
 * ParamGenerarXmlFirmar from the server clock, the current document's draft number, number and
 * letter, the fiscal year, the company and a copy of the editable party data. It hands that to
 * FunctionsFactuCert._GenerarXmlFirmar and copies the signed results back out. The second method
 * passes base, VAT and surcharge through each addon in turn, so every addon sees the values left
 * by the one before it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.interficies;
using _ExtensionDocVentaDocumento = brinoria.ewbase._ExtensionDocVentaDocumento;
using gardenix.fendezo.Negocio.Clases;

namespace gardenix.factucert.Negocio.Documentos
{
    public partial class ExtensionAlbaranVenta : ExtensionBaseAlbaran
    {
        public bool _GenerarXmlFirmarModificacionTicketVerifactu(obveVanTPV loTicket, DatosModificablesFraCertifVerifactu toDatosModificablesVerifactu, string terminalBajaVerifactu, out DatosDevueltosCertificacionVerifactu toDatosDevueltos)
        {
            // One server timestamp feeds the parameter's server time, its certification hour and
            // the returned hour, so all three agree.
            DateTime dtHoraServidor = DB.SQLGetDateTime();

            ParamGenerarXmlFirmar loParam = new ParamGenerarXmlFirmar();
            loParam._FechaHoraServidor = dtHoraServidor;
            loParam._TipoDocumentoCertificar = TipoDocumentoCertificar.Ticket;
            loParam._Ejercicio = this._Ejercicio;
            loParam._Empresa = _cEmpresa;

            loParam._NumDocumentoBorrador = _NumeroBorrador;
            loParam._NumDocumentoCertificado = _Documento._Numero;
            loParam._Letra = _Documento._Letra;
            loParam._HoraCertificacion = dtHoraServidor;

            loParam._Ticket = loTicket;
            // No accounting entries are passed, and the run is flagged as a Verifactu
            // recertification.
            loParam._AsientosFacturasVentaGenerador = null;
            loParam._RecertificacionVerifactu = true;

            // The seven fields are copied into a new object, so the parameter does not hold the
            // caller's instance.
            loParam._DatosModificablesVerifactu = new DatosModificablesFraCertifVerifactu
            {
                _RazonSocialEmpresa = toDatosModificablesVerifactu._RazonSocialEmpresa,
                _NombreEmpresa = toDatosModificablesVerifactu._NombreEmpresa,
                _CifEmpresa = toDatosModificablesVerifactu._CifEmpresa,
                _NombreCliente = toDatosModificablesVerifactu._NombreCliente,
                _TipoIdentificacionFiscalCliente = toDatosModificablesVerifactu._TipoIdentificacionFiscalCliente,
                _CifCliente = toDatosModificablesVerifactu._CifCliente,
                _PaisCliente = toDatosModificablesVerifactu._PaisCliente
            };
            loParam._TerminalParaEnvioBajaVerifactu = terminalBajaVerifactu;



            // On success the helper leaves its outputs on loParam (file path, chain, fingerprints,
            // signature, totals, QR and reference), and they are read back below.
            bool lbResult = FunctionsFactuCert._GenerarXmlFirmar(loParam);


            // The out value is assigned on both paths, so on failure the caller gets an empty
            // object rather than null.
            toDatosDevueltos = new DatosDevueltosCertificacionVerifactu();

            if (lbResult)
            {
                toDatosDevueltos._RutaFicheroXml = loParam._RutaFicheroXmlGenerado;
                toDatosDevueltos._Encadena = loParam._Encadena;
                toDatosDevueltos._Huella = loParam._Huella;
                toDatosDevueltos._Huella_Ant = loParam._HuellaDocumentoAnterior;
                toDatosDevueltos._HuellaEstVericer = loParam._HuellaEsvericer;
                toDatosDevueltos._Firma = loParam._Firma;
                toDatosDevueltos._CuotaTotal = loParam._CuotaTotal;
                toDatosDevueltos._ImporteTotal = loParam._ImporteTotal;
                toDatosDevueltos._TipoFactura = loParam._TipoFactura;
                toDatosDevueltos._NumSerieFactura = loParam._NumSerieFactura;
                // The QR value is taken from the parameter's _QRTBAI field.
                toDatosDevueltos._QrVerifac = loParam._QRTBAI;
                toDatosDevueltos._HoraCertificacion = dtHoraServidor;
                toDatosDevueltos._RefExterna = loParam._RefExterna;
                return lbResult;
            }
            else
            {
                // On failure the helper's message is kept in _Mensaje_Error and false is returned.
                _Mensaje_Error = loParam._MensajeError;
                return lbResult;
            }

        }


        /// <summary>
        /// The amounts come in and go out through the ref parameters, and they stay unchanged when
        /// no addon applies.
        /// </summary>
        protected void _AddonsDatosAlbaranRectificativaAbono(ref decimal lnBaseIva, ref decimal lnIva, ref decimal lnRecargo, DataTable dtDatos)
        {
            DatosIvaRectificativa loDatosIvaRectificativa = new DatosIvaRectificativa
            {
                BaseIva = lnBaseIva,
                Iva = lnIva,
                Recargo = lnRecargo
            };


            // Nothing runs when the document has no number or no addons.
            if (!string.IsNullOrWhiteSpace(_Documento._Numero) && _Documento._Addons != null && _Documento._Addons.Count > 0)
            {
                foreach (var o in _Documento._Addons)
                {
                    // The key names the addon in error reports.
                    KeyValuePair<string, object> oAona = (KeyValuePair<string, object>)o;

                    if (oAona.Value is _ExtensionDocVentaDocumento)
                    {
                        _ExtensionDocVentaDocumento oAddon = ((_ExtensionDocVentaDocumento)(oAona.Value));

                        try
                        {
                            // The addon is put in the After phase before its hook runs.
                            oAddon._eBeforeAfter = TipoExecute.After;

                            oAddon._DatosRectificativaAbono(ref loDatosIvaRectificativa, dtDatos);

                            // The amounts are written back after each addon, so the caller keeps
                            // the last successful values even if a later addon throws.
                            lnBaseIva = loDatosIvaRectificativa.BaseIva;
                            lnIva = loDatosIvaRectificativa.Iva;
                            lnRecargo = loDatosIvaRectificativa.Recargo;
                        }
                        catch (Exception e)
                        {
                            // A failing addon is reported and the loop moves on to the next one.
                            _Documento._Addons_Messagebox(oAona.Key, "_AddonsDatosAlbaranRectificativaAbono", e.Message);
                        }
                    }
                }
            }
        }
    }
}
