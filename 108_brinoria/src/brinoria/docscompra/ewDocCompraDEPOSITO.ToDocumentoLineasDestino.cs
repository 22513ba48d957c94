/*
 * Copies the lines marked for transfer from this deposit purchase document into another purchase
 * document. When tnTipoDoc is 1, each copy is a deposit line with negated quantities. Otherwise,
 * each copy is a delivery-note line with positive quantities, and the deposit is reduced by the
 * same amount. For every marked line, the source line is cloned, the transfer quantities are
 * applied, the source line's served counts are increased, and the copy is recalculated and added
 * to the target. Observers are notified on start, after each line and on completion, and
 * quantity-limit warnings are shown together at the end.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using brinoria.ewbase;
using brinoria.db;
using brinoria.global;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class ewDocCompraDEPOSITO
        : DocsCompra.ewDocCompra<ewDocCompraCabDEPOSITO, ewDocCompraLinDEPOSITO, ewDocCompraPieDEPOSITO>
    {
        #region Funciones
        new private bool To_Documento_Lineas_Destino(int tnTipoDoc, dynamic toDocCompra)
        {
            ewDocCompraLinDEPOSITO loLinea = null;
            string lcMsgErr = string.Empty;
            dynamic loNewLinea = null;
            int lnSigno = 1;
            bool llActuaRef = false;

            // The user is asked only once, before the loop, and the answer is applied to every new
            // line through _llTraspActuaRef. Button2 makes No the default answer.
            if (tnTipoDoc == 2 && _llPregActTar)
            {
                if (
                    _MessageBox("¿Desea actualizar la referencia del proveedor?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes)
                {
                    llActuaRef = true;
                }
            }

            int lnProgres = 0, lnCont = 0;
            // Each line advances progress by an equal share. With 8 lines the share is 12.5, so
            // the third line reports Convert.ToInt32(37.5) = 38. Lines that are not transferred
            // also advance progress. An empty list uses 0, which avoids dividing by zero.
            decimal lnPasoPorc = _Lineas.Count > 0 ? (100m / _Lineas.Count) : 0;
            _lisObservadores.ForEach(loEle => loEle.OnStart());
            bool llAddons = _Addons_Traspasable(toDocCompra);
            for (int i = 0; i < _Lineas.Count; i++)
            {
                lnCont++;
                lnProgres = Convert.ToInt32(lnCont * lnPasoPorc);


                _lisObservadores.ForEach(loEle => loEle.OnNext(new ewbase.ProgresoProceso(this, "", lnProgres, "")));
                if (_Lineas[i]._TraspasarLinea)
                {
                    loLinea = _Lineas[i];

                    // Asigno los datos y el tipo de linea
                    if (tnTipoDoc == 1)
                    {
                        loNewLinea = new ewDocCompraLinDEPOSITO(toDocCompra);
                        // lnSigno flips the transferred quantities to negative for a
                        // deposit-to-deposit copy.
                        lnSigno = -1;
                    }
                    else
                    {
                        loNewLinea = new ewDocCompraLinALBARAN(toDocCompra);
                        loNewLinea._TraspasarLinea = true;
                        lnSigno = 1;
                    }

                    // Cloning happens first, so the quantity assignments below overwrite the
                    // cloned values.
                    loNewLinea._Clonar(loLinea);
                    loNewLinea._llTraspActuaRef = llActuaRef;
                    loNewLinea._Traspasando = true;

                    // Solo se asignan cantidades si la línea tiene "Tipo IVA" o unidades.
                    if (!string.IsNullOrWhiteSpace(loLinea._TipoIva) || loLinea._Unidades != 0)
                    {
                        // _Doc_Unid and _Doc_Caja keep the unsigned amounts, while _nUnidades and
                        // _nCajas receive the signed ones.
                        loNewLinea._Doc_Unid = loLinea._Traspasar_Unidades;
                        loNewLinea._nUnidades._NewVal = (lnSigno * loLinea._Traspasar_Unidades);
                        loNewLinea._Doc_Caja = loLinea._Traspasar_Cajas;
                        loNewLinea._nCajas._NewVal = (lnSigno * loLinea._Traspasar_Cajas);

                        // Asigna valor al campo de NumAgrup
                        if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_torbetro")))
                        {
                            loNewLinea._NumAgrup = (lnSigno * loLinea._Traspasar_Cajas);
                        }

                        loNewLinea._nPeso._NewVal = (lnSigno * loLinea._Traspasar_Peso);

                        // Cantidades servidas
                        if (tnTipoDoc == 1)
                        {
                            // For tnTipoDoc 1, both the old and new tracked values are set on the
                            // source line. For example, 4 served plus 6 transferred gives 10 in
                            // both.
                            loLinea._nServidas._OldVal = loLinea._nServidas._NewVal
                                = loLinea._Servidas + loLinea._Traspasar_Unidades;
                            loLinea._nCajaserv._OldVal = loLinea._nCajaserv._NewVal
                                = loLinea._CajaServ + loLinea._Traspasar_Cajas;
                        }
                        else
                        {
                            loLinea._Servidas = loLinea._Servidas + loLinea._Traspasar_Unidades;
                            loLinea._CajaServ = loLinea._CajaServ + loLinea._Traspasar_Cajas;

                        }

                        // Actualizar unidades y cajas
                        if (tnTipoDoc == 1)
                        {
                            loNewLinea._Servidas = (lnSigno * loLinea._Traspasar_Unidades);
                            loNewLinea._CajaServ = (lnSigno * loLinea._Traspasar_Cajas);
                        }

                        // _Traspaso is cleared only when quantities were carried over.
                        loLinea._Traspaso = 0;
                    }

                    // Calculos que se realizan al agregar una linea - cantidad y precio
                    loNewLinea._Doc = 3;
                    // The new line records this document's number and the source line number.
                    loNewLinea._Doc_Num = _Numero;
                    loNewLinea._Doc_Lin = loLinea._Linea;

                    // The amount is recalculated after the quantities are set and before the line
                    // is added.
                    loNewLinea._Recalcular_Importe();

                    // Inserta la linea
                    loNewLinea._TraspasarLinea = false;
                    // _TraspasarLinea is cleared just before adding, and _Traspasando stays true
                    // during the add.
                    toDocCompra._AddLinea(loNewLinea);
                    loNewLinea._Traspasando = false;

                    IDocCompraLin interfazNueva = loNewLinea as IDocCompraLin;
                    // Extended data is copied after the new line has been added to the target.
                    loLinea.__Traspaso_Extendido_Compras(interfazNueva, loLinea._Traspasar_Extensiones);

                    // Compruebo la cantidad maxima del artículo
                    if (loNewLinea._ValidaCantidadMax(out string lcMsgMax))
                    {
                        // Messages are concatenated without any separator.
                        lcMsgErr += lcMsgMax;
                    }

                    if (llAddons)
                    {
                        _Addons_LineaToDocumento(toDocCompra, loLinea, loNewLinea);
                    }

                    // Actualizo Depositos
                    if (tnTipoDoc != 1)
                    {
                        // For example, transferring 6 units passes -6 to Actualizar_Deposito.
                        this.Actualizar_Deposito(loNewLinea, loLinea._Traspasar_Unidades * -1);
                    }
                }
            }

            loLinea = null;
            loNewLinea = null;

            // All warnings are shown in a single box, after every line has been processed.
            if (!string.IsNullOrWhiteSpace(lcMsgErr))
                _MessageBox(
                    lcMsgErr, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
            _lisObservadores.ForEach(loEle => loEle.OnCompleted());

            return true;
        }
        #endregion

    }
}
