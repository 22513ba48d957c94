/*
 * Adjusts the text of a pending message box for the TPV sales document form, based on the
 * territory, the company's SII flag and the document's series. It can also relabel the dialog's
 * buttons through toParam. It returns true only when it has written replacement text into
 * tcMensaje, and uses tlComprobarEstado to tell the caller whether to keep checking state.
 */
using gardenix.factucert;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.@global;
using brinoria.perfiles.Forms;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Interficies;
using brinoria.formul;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmDocVentaTpvFactuCert : frmBaseFactuCert
    {
        #region metodos_protegidos_y_públicos
        private bool CambiarMensaje(MessageBoxParam toParam, ref string tcMensaje, out bool tlComprobarEstado)
        {
            // These defaults mean no replacement and state checking on, and every path that
            // returns false keeps them.
            tcMensaje = String.Empty;
            tlComprobarEstado = true;

            // Vizcaya with SII: the AEAT deletion warning is extended by rewriting every "SII." in
            // the text to add the model 240 reference.
            if (FACTUCERT._FactuCertConfig._Territorio == (int)gardenix.factucert.Negocio.Enums.TerritoriosFactuCert.Vizcaya && EW_GLOBAL._Empresa._SII)
            {
                if (Regex.IsMatch(toParam._Mensaje, "Este asiento está enviado a la AEAT, si lo elimina recuerde informar de la baja pertinente desde la pantalla del SII.*"))
                {
                    tcMensaje = toParam._Mensaje.Replace("SII.", "SII y también en el modelo 240.");
                    return true;
                }
            }

            // Vizcaya without SII: a notice naming the model in _Modelo goes before the original
            // message, with a blank line between them.
            if (FACTUCERT._FactuCertConfig._Territorio == (int)gardenix.factucert.Negocio.Enums.TerritoriosFactuCert.Vizcaya && !EW_GLOBAL._Empresa._SII)
            {
                if (Regex.IsMatch(toParam._Mensaje, "RECUERDE: Se borrará el asiento de venta y.*") || Regex.IsMatch(toParam._Mensaje, "Se eliminará el asiento, el*"))
                {
                    tcMensaje = "Esta factura se ha enviado en el modelo " + _Modelo + ", si la elimina recuerde informar de la baja pertinente desde la pantalla del modelo " + _Modelo + ". " + Environment.NewLine + Environment.NewLine + toParam._Mensaje;
                    return true;
                }
            }

            
            if (Regex.IsMatch(toParam._Mensaje, "Se creará una factura rectificativa de abono de.*"))
            {
                if (FACTUCERT.SeConsideraActivadaFacturacionCertificada() && _oFrmDocVentaTpv._Documento is obveVanFRA)
                {
                    string lcSerie = ((obveVanFRA)_oFrmDocVentaTpv._Documento)._Letra;
                    // Only series that are neither uncertified nor certified by third parties get
                    // the certified-or-draft choice.
                    if (!FACTUCERT.SerieNoCertificada(lcSerie) && !FACTUCERT.SerieCertificadaTerceros(lcSerie))
                    {
                        tcMensaje = toParam._Mensaje.Replace("¿ Desea contabilizar el abono que se va a crear ?", "¿Cómo desea crear la factura?");
                        Dictionary<eBotonesMessagebox, string> lDic = new Dictionary<eBotonesMessagebox, string>();
                        // Cancel is relabelled Certificada and Ok is relabelled Borrador, so the
                        // user's choice comes back as one of these two results.
                        lDic.Add(eBotonesMessagebox.Cancel, "Certificada");
                        lDic.Add(eBotonesMessagebox.Ok, "Borrador");
                        toParam._DicLiteralesBotones = lDic;

                        // This is the only branch that turns state checking off.
                        tlComprobarEstado = false;
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion
    }
}
