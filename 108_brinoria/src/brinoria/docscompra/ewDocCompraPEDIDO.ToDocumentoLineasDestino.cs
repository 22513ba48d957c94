using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.global;
using static brinoria.docscompra.DocsCompra;
using Unity;
using SEPA = CallaBex.ERP.SEPA;

namespace brinoria.docscompra
{
    /// <summary>
    /// Descripción breve de ewDocCompraPEDIDO.
    /// </summary>
    public partial class ewDocCompraPEDIDO : ewDocCompra<ewDocCompraCabPEDIDO, ewDocCompraLinPEDIDO, ewDocCompraPiePEDIDO>,IDocumentoMarcas
    {

        #region Copiar a Otro Documento

        /// <summary>
        /// 
        /// </summary>
        /// <param name="tnTipoDoc"></param>
        /// <param name="toDocCompra"></param>
        /// <returns></returns>
        private bool To_Documento_Lineas_Destino(int tnTipoDoc, dynamic toDocCompra)
        {
            ewDocCompraLinPEDIDO loEleAux = null;
            string lcMensaje = string.Empty;
            dynamic loDocCompraMvDestino = null;
            int lnProgres = 0;
            int lnConta = 0;
            // Progress step per line, so with 8 lines each line adds 12.5 and the last one reports
            // 100. With no lines the step is 0, which avoids dividing by zero.
            decimal lnPasoProg = _Lineas.Count > 0 ? (100m / _Lineas.Count) : 0;
            bool llActAliasProveedor;

            // Notificar comienzo
            _lisObservadores.ForEach(loEle => loEle.OnStart());

            // Si el traspaso es a Albarán se pregunta si se quiere actualizar o no la referencia del proveedor.
            llActAliasProveedor = false;
            // The supplier-reference question is asked only for delivery notes and only when
            // _llPregActTar is set. In every other case the answer stays false.
            if (tnTipoDoc == (int)RESERVA_ALBARAN_PEDIDO.ALBARAN && this._llPregActTar)
            {
                llActAliasProveedor = _MessageBox("¿Desea actualizar la referencia del proveedor?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }

            bool llDocTieneCompraExt = _Addons_Traspasable(toDocCompra);

            for (int lnLin = 0; lnLin < this._Lineas.Count; lnLin++)
            {
                lnConta = lnConta + 1;
                // The progress counter grows for every line, marked or not, so the percentage
                // follows the whole loop and not only the lines that are transferred.
                lnProgres = (Convert.ToInt32(lnConta * lnPasoProg));

                // Notificar progreso
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));

                /*Si en la tabla del traspso la linea esta marcada...*/
                if (this._Lineas[lnLin]._TraspasarLinea)
                {
                    // La línea a importar es ésta.
                    loEleAux = this._Lineas[lnLin];
                    // Preparar nueva línea del documento destino.
                    if (tnTipoDoc == 1) // 1: depósito (_To_Deposito)
                    {
                        loDocCompraMvDestino = new ewDocCompraLinDEPOSITO(toDocCompra);
                    }
                    else
                    {
                        loDocCompraMvDestino = new ewDocCompraLinALBARAN(toDocCompra);
                        // The marked flag is set before _Clonar and cleared again after the amount
                        // is recalculated, so the new line never stays marked for transfer.
                        loDocCompraMvDestino._TraspasarLinea = true;
                    }

                    //Clono la linea a traspasar
                    loDocCompraMvDestino._Clonar(loEleAux);
                    loDocCompraMvDestino._llTraspActuaRef = llActAliasProveedor;

                    loDocCompraMvDestino._Recalcular_Importe();
                    loDocCompraMvDestino._TraspasarLinea = false; // Por lo que sea me tengo que asegurar que la línea destino no está marcada para traspasar.

                    // Marcar documento origen.
                    loDocCompraMvDestino._Doc = 1; // 1: la línea viene de un pedido
                    loDocCompraMvDestino._Doc_Num = this._Numero;
                    loDocCompraMvDestino._Doc_Lin = loEleAux._Linea;

                    //digo que estoy traspasando el documento para que modifique el campo _ttb_traspasos-V6 (se necesita para que el cajas de L->V sea exacto
                    loDocCompraMvDestino._Traspasando = true;

                    // Lines with no VAT type and zero units copy no quantities and leave the
                    // order's served counters unchanged.
                    if (!string.IsNullOrWhiteSpace(loEleAux._TipoIva) || loEleAux._Unidades != 0)
                    {

                        loDocCompraMvDestino._Doc_Unid = loEleAux._Traspasar_Unidades;                                  // EW-14124
                        loDocCompraMvDestino._Unidades = loEleAux._Traspasar_Unidades;                                  // EW-14124
                        loDocCompraMvDestino._Doc_Caja = loEleAux._Traspasar_Cajas;                                       // EW-14124
                        loDocCompraMvDestino._Cajas = loEleAux._Traspasar_Cajas;                                        // EW-14124
                        if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                        {
                            loDocCompraMvDestino._NumAgrup = loEleAux._Traspasar_Cajas;                                   // EW-14293
                        }

                        loDocCompraMvDestino._Peso = loEleAux._Traspasar_Peso;                                          // V6-11578_EW-14550

                        // Actualizar campos unidades en el documento origen.
                        this._Lineas[lnLin]._Servidas = loEleAux._Servidas + loEleAux._Traspasar_Unidades;
                        this._Lineas[lnLin]._CajaServ = loEleAux._CajaServ + loEleAux._Traspasar_Cajas;
                        this._Lineas[lnLin]._Traspaso = 0;
                    }

                    // Añadir la nueva línea al documento destino.

                    toDocCompra._AddLinea(loDocCompraMvDestino);

                    // _Traspasando stays true only while the line is added, and it is cleared
                    // before _Save.
                    loDocCompraMvDestino._Traspasando = false;
                    loDocCompraMvDestino._Save();

                    // Caso de documento a traspasar con compra extendida, copiar campos a nuevo documento.
                    var loEleDest = loDocCompraMvDestino as IDocCompraLin;
                    // Extension fields are copied after the save, and the maximum-quantity check
                    // runs on the saved line.
                    ExtensionesComprasExt.__Traspaso_Extendido_Compras(loEleAux, loEleDest, this._Lineas[lnLin]._Traspasar_Extensiones);
                    if (loDocCompraMvDestino._ValidaCantidadMax(out string mensaje))
                    {
                        // Messages from each line are concatenated and shown in one warning once
                        // the loop has finished.
                        lcMensaje += mensaje;
                    }

                    // Add-on handling runs only when _Addons_Traspasable reported that the target
                    // document supports it, which is checked once before the loop.
                    if (llDocTieneCompraExt)
                        _Addons_LineaToDocumento(toDocCompra, loEleAux, loDocCompraMvDestino);

                }
            }

            loEleAux = null;
            loDocCompraMvDestino = null;
            if (!string.IsNullOrWhiteSpace(lcMensaje))
            {
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

            // Notificar fin
            _lisObservadores.ForEach(loEle => loEle.OnCompleted());

            return true;
        }

        #endregion Copiar a Otro Documento
    }
}
