/*
 * Handles loyalty gift cards and report data for a sales document when the global "wl_puntos"
 * variable is true. When a sales line is deleted, the method runs in a before phase or an after
 * phase, chosen by _eBeforeAfter. In the before phase it looks up the line's gift card balance on
 * the loyalty web service and warns the user. In the after phase it deletes the line through the
 * base class first, then cancels the card only if it was never used. The second method gathers the
 * document's loyalty figures into a filter dictionary for reports.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.@global;

namespace gardenix.fideliza.Negocio.Clases
{
    public partial class ExtDocVenta_Fideliza : _ExtensionDocVentaDocumento
    {
        public override bool _Delete_Linea(IDocumentLinea toLineaDocumento)
        {
            bool bRet = true;
            // With the variable false, the method returns true at once and base._Delete_Linea is
            // never called here.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos")))
                return true;
            //
            string serie = _Documento._Numero;
            string numero = _Documento._Letra;
            //
            string sMsg;
            // Matches by reference to the given document line; if no extension line matches, bRet
            // stays true and nothing else runs.
            _Extension_Lin_AV linea = (_Extension_Lin_AV)_Lineas.Find(delegate(IExtensionDocsDocumentoLinea linia)
            {
                return linia._LineaDocumento == toLineaDocumento;
            }
            );
            if (linea != null)
            {
                // The before phase only warns and never changes bRet, so the deletion always goes
                // on.
                if (_eBeforeAfter == TipoExecute.Before)
                {
                    string sTarjeta = linea._TarjetaReg.Trim();
                    if (!string.IsNullOrWhiteSpace(sTarjeta))
                    {
                        decimal mImporteOriginal = 0;
                        // A card counts as used when its current balance differs from its original
                        // amount: for example, original 50 and balance 30 means used, while 50 and
                        // 50 means unused.
                        decimal mSaldoActual = _ofideliza._FidelizaWS._SaldoTarjetaRegalo(sTarjeta, out mImporteOriginal);
                        bool bOperada = false;
                        // Comprobar si operada
                        if (mSaldoActual != mImporteOriginal)
                            bOperada = true;
                        //
                        if (bOperada)
                            sMsg = "La línea de venta que desea borrar tiene una tarjeta de regalo asociada que ya ha realizado operaciones." + Environment.NewLine + "La tarjeta de regalo no se borrará de la web de fidelización.";
                        else
                            sMsg = "La línea de venta que desea borrar tiene una tarjeta de regalo asociada." + Environment.NewLine + "Se borrará la tarjeta de regalo de la web de fidelización.";
                        // The message offers only OK, so the user cannot stop the deletion from
                        // here.
                        brinoria.functions.FUNCTIONS._MessageBox(_Documento, sMsg, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
                else
                {
                    // Primero la linea del documento de venta
                    bRet = base._Delete_Linea(toLineaDocumento);
                    // The card is looked at only after the base deletion succeeds; on failure
                    // false is returned and the card stays as it was.
                    if (bRet)
                    {
                        // Despues la tarjeta de regalo
                        string sTarjeta = linea._TarjetaReg.Trim();
                        if (!string.IsNullOrWhiteSpace(sTarjeta))
                        {
                            decimal mImporteOriginal = 0;
                            decimal mSaldoActual = _ofideliza._FidelizaWS._SaldoTarjetaRegalo(sTarjeta, out mImporteOriginal);
                            // Only an unused card is cancelled, by sending its original amount
                            // negated (50 becomes -50); a used card stays on the web.
                            if (mSaldoActual == mImporteOriginal)
                            {
                                // Desactivar la tarjeta de regalo
                                _ofideliza._FidelizaWS._ActivarTarjetaRegalo(serie, numero, sTarjeta, mImporteOriginal * -1);
                            }
                        }
                    }
                }
            }
            return bRet;
        }
        /// <summary>
        /// Always returns the same four string entries; when the flag is off, there is no document,
        /// or the service finds no data, they stay "false", "0", "0" and "".
        /// </summary>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            string sCodigoCliente, sTarjeta = "";
            decimal mImporteDoc = 0;
            int iPuntosDocumento, iPuntosADescontar, iPuntos;
            DateTime mFechaCaducidad = DateTime.Now;
            Dictionary<string, object> dicRetorno = new Dictionary<string, object>();
            bool bEsFideliza = false;
            //
            iPuntos = iPuntosDocumento = iPuntosADescontar = 0;
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_puntos")) && _Documento != null)
            {
                if (_ofideliza._FidelizaWS._ObtenerDatosDocumento(
                    _Documento._Numero, _Documento._Letra, out mImporteDoc, out iPuntosDocumento, out sTarjeta, out mFechaCaducidad))
                {
                    // The available balance is accumulated points minus the points still to be
                    // settled for this document: for example, 120 minus 20 gives 100.
                    iPuntos = _ofideliza._FidelizaWS._PuntosAcumulados(sTarjeta, out sCodigoCliente);
                    iPuntosADescontar = _ofideliza._FidelizaFuncs._ObtenerPuntosALiquidar(_Documento._Numero, _Documento._Letra);
                    iPuntos = iPuntos - iPuntosADescontar;
                    bEsFideliza = true;
                }
            }
            dicRetorno.Add("wl_FidelizaActivo", bEsFideliza ? "true" : "false");
            dicRetorno.Add("wc_Puntos", Convert.ToString(iPuntosDocumento));
            dicRetorno.Add("wc_PuntosAcumulados", Convert.ToString(iPuntos));
            dicRetorno.Add("wc_Tarjeta", Convert.ToString(sTarjeta));
            //
            return dicRetorno;
        }
    }
}
