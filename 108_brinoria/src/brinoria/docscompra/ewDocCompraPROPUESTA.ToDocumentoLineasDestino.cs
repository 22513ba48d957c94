/*
 * Copies every line of this purchase proposal that is flagged for transfer into a target purchase
 * document, built as PEDIDO or ALBARAN lines according to the type code. Each copy is cloned,
 * recalculated and linked back to this document and line, then given the transfer quantities and
 * added to the target. Each source line's served units and boxes are then updated. Registered
 * observers get a start call, one progress call per line and a completion call. Quantity warnings
 * from non-PEDIDO targets are collected and shown together before completion.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;

using brinoria.interficies;
using brinoria.ewbase;
using static brinoria.docscompra.DocsCompra;

namespace brinoria.docscompra
{
    public partial class ewDocCompraPROPUESTA : DocsCompra.ewDocCompra<ewDocCompraCabPROPUESTA, ewDocCompraLinPROPUESTA, ewDocCompraPiePROPUESTA>, IDocumentoMarcas
    {
        private bool To_Documento_Lineas_Destino(int tnTipoDoc, object toDocCompra)
        {
            ewDocCompraLinPROPUESTA loDocCompraLinOrigen = null;
            String lsErrorLinOportunidad = String.Empty;
            dynamic loDocCompraLinDestino = null;

            Int32 lnProgres = 0;
            Int32 i = 0;
            // Integer division, so progress may not reach 100: with 3 lines the step is 33 and the
            // last value is 99, and above 100 lines the step is 0. With no lines the step is 0,
            // which avoids dividing by zero.
            Decimal lnProgresSuma = Convert.ToDecimal(_Lineas.Count > 0 ? (100 / _Lineas.Count) : 0);
            _lisObservadores.ForEach(loEle => loEle.OnStart());

            Boolean lTraspaActuRef = false;
            // The question is asked once for all lines, only for ALBARAN targets and only when
            // _llPregActTar is set. The default button is No.
            if ((tnTipoDoc == (int)RESERVA_ALBARAN_PEDIDO.ALBARAN) && _llPregActTar)
            {
                lTraspaActuRef = (_MessageBox("¿Desea actualizar la referencia del proveedor?", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes);
            }

            // Decided once for the whole target document, before any line is copied.
            Boolean lTraspaExtendido = _Addons_Traspasable((dynamic)toDocCompra);

            for (Int32 ContLineas = 0; ContLineas < _Lineas.Count; ContLineas++)
            {
                i++;
                // i counts every line, including those not transferred, so progress advances for
                // skipped lines too.
                lnProgres = Convert.ToInt32(i * lnProgresSuma);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this, "", lnProgres, "")));

                if (_Lineas[ContLineas]._TraspasarLinea)
                {
                    loDocCompraLinOrigen = _Lineas[ContLineas];
                    if (tnTipoDoc == (int)RESERVA_ALBARAN_PEDIDO.PEDIDO)
                    {
                        loDocCompraLinDestino = new ewDocCompraLinPEDIDO((dynamic)toDocCompra);
                    }
                    else
                    {
                        loDocCompraLinDestino = new ewDocCompraLinALBARAN((dynamic)toDocCompra);
                        loDocCompraLinDestino._TraspasarLinea = true; //Para que no de un error al hacer el recálculo
                    }
                    loDocCompraLinDestino._Clonar(loDocCompraLinOrigen);
                    loDocCompraLinDestino._llTraspActuaRef = lTraspaActuRef;
                    loDocCompraLinDestino._Recalcular_Importe();
                    loDocCompraLinDestino._TraspasarLinea = false; //para que vuelva a hacer el recálculo
                    loDocCompraLinDestino._Doc = 2;
                    // These fields point the new line back to this document's number and the
                    // source line.
                    loDocCompraLinDestino._Doc_Num = _Numero;
                    loDocCompraLinDestino._Doc_Lin = loDocCompraLinOrigen._Linea;
                    loDocCompraLinDestino._Traspasando = true;

                    // Quantities are moved only when the source has a VAT type or nonzero units.
                    // Otherwise the copy keeps its cloned values and the source counters stay
                    // unchanged.
                    if (!string.IsNullOrWhiteSpace(loDocCompraLinOrigen._TipoIva) || loDocCompraLinOrigen._Unidades != 0)
                    {
                        loDocCompraLinDestino._Doc_Unid = loDocCompraLinOrigen._Traspasar_Unidades;
                        loDocCompraLinDestino._Unidades = loDocCompraLinOrigen._Traspasar_Unidades;
                        loDocCompraLinDestino._Doc_Caja = loDocCompraLinOrigen._Traspasar_Cajas;
                        loDocCompraLinDestino._Cajas = loDocCompraLinOrigen._Traspasar_Cajas;
                        loDocCompraLinDestino._Peso = loDocCompraLinOrigen._Traspasar_Peso;
                        // Actualizar el origen
                        _Lineas[ContLineas]._Servidas = loDocCompraLinOrigen._Servidas + loDocCompraLinOrigen._Traspasar_Unidades;
                        _Lineas[ContLineas]._CajaServ = loDocCompraLinOrigen._CajaServ + loDocCompraLinOrigen._Traspasar_Cajas;
                        _Lineas[ContLineas]._Traspaso = 0;
                    }

                    //Esto cuando se traspasa una línea ya existente y requiere de un recálculo
                    ((dynamic)toDocCompra)._AddLinea(loDocCompraLinDestino);
                    // _Traspasando stays true only while quantities are set and the line is added.
                    loDocCompraLinDestino._Traspasando = false;
                    if (tnTipoDoc != (int)RESERVA_ALBARAN_PEDIDO.PEDIDO)
                    {
                        // PEDIDO lines are added to the target but not saved here.
                        loDocCompraLinDestino._Save();
                    }
                    loDocCompraLinOrigen.__Traspaso_Extendido_Compras(
                        loDocCompraLinDestino as brinoria.interficies.IDocCompraLin,
                        _Lineas[ContLineas]._Traspasar_Extensiones);

                    string lsErrorLinea = string.Empty;

                    // The && short-circuits, so _ValidaCantidadMax is never called for PEDIDO
                    // targets. Messages are concatenated with no separator.
                    if (tnTipoDoc != (int)RESERVA_ALBARAN_PEDIDO.PEDIDO
                                    && loDocCompraLinDestino._ValidaCantidadMax(out lsErrorLinea))
                    {
                        lsErrorLinOportunidad += lsErrorLinea;
                    }

                    if (lTraspaExtendido)
                        _Addons_LineaToDocumento((dynamic)toDocCompra, loDocCompraLinOrigen, loDocCompraLinDestino);
                }
            }

            loDocCompraLinOrigen = null;
            loDocCompraLinDestino = null;

            if (!String.IsNullOrWhiteSpace(lsErrorLinOportunidad))
            {
                _MessageBox(lsErrorLinOportunidad, MessageBoxButtons.OK,
                           MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }

            // Observers are completed only after the user dismisses any warning message.
            _lisObservadores.ForEach(loEle => loEle.OnCompleted());
            return true;
        }
    }
}
