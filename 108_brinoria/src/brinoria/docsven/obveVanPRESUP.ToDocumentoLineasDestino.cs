/*
 * Copies every source line flagged for transfer into a destination document passed in as a dynamic
 * object, building one destination line per source line. Progress goes to the registered
 * observers: start, then one step per source line, then completion. For each copied line, the
 * quantities sent are added to the source line's served units and boxes. Validation messages are
 * gathered and shown together at the end. When the header note was inserted as a comment line and
 * nothing else followed, that comment line is deleted again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.interficies;
using brinoria.db;
using brinoria.tpv;
using brinoria.docventatpv;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    public partial class obveVanPRESUP : obveVan<obveVanCabPRESUP, obveVanLinPRESUP, obveVanPiePRESUP>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        #region TRASPASO A DOCUMENTO DESTINO

        private bool To_Documento_Lineas_Destino(int tnTipoDoc, DateTime tdFecha, int tnDocumentoDestino, dynamic toDocumento, bool tlActCoste = true, bool tlInsertComen = false)
        {
            // GRABAR LÍNEAS //
            obveVanLinPRESUP loDVL = null;
            dynamic loLinea = null;
            bool llComentar = false;

            int lnProgres = 0;
            int i, e = 0;
            // Progress share per source line, counting skipped lines too. With 4 lines, f is 25,
            // so observers receive 25, 50, 75 and 100. With no lines, f is 0 and the loop never
            // runs.
            decimal f = _Lineas.Count > 0 ? 100m / _Lineas.Count : 0;

            _lisObservadores.ForEach(loEle => loEle.OnStart());

            // Only destination type 2 with tlInsertComen set gets the header note as a leading
            // comment line. llComentar records that it was added so it can be removed later if it
            // ends up alone.
            if ((tnDocumentoDestino == 2) & tlInsertComen)
            {
                if (!(String.IsNullOrWhiteSpace(_Cabecera._Nota)))
                {
                    loLinea = new obveVanLinTPV(toDocumento);
                    loLinea._Definicion = _Cabecera._Nota;
                    toDocumento._AddLinea(loLinea);
                    loLinea = null;
                    llComentar = true;
                }
            }

            List<IDocVentaLin> loLisT = new List<IDocVentaLin>();
            string lcMensajeError = String.Empty;

            for (i = 0; i <= _Lineas.Count - 1; i++)
            {
                e++;
                lnProgres = Convert.ToInt32(e * f);
                _lisObservadores.ForEach(loEle => loEle.OnNext(new brinoria.ewbase.ProgresoProceso(this, "", lnProgres, "")));
                if (_Lineas[i]._TraspasarLinea)
                {
                    loDVL = _Lineas[i];
                    if (tnDocumentoDestino == 1)
                    {
                        loLinea = new obveVanLinPED(toDocumento);
                    }
                    else
                    {
                        loLinea = new obveVanLinTPV(toDocumento);
                    }
                    // The clone is then re-pointed at this document through _Doc, _Doc_Num and
                    // _Doc_Lin, so the new line refers back to its source line.
                    loLinea._Clonar(loDVL);
                    loLinea._Doc = 3;
                    loLinea._Doc_Num = _Numero + _Letra;
                    loLinea._Doc_Lin = loDVL._Linea;
                    if (_EsLineaMontaje(loDVL, false))
                    {
                        // forzar que no tenga tipo de iva la línea de montaje, al traspasarla a documentos en curso 
                        loLinea._TipoIva = "";
                    }
                    loLinea._Traspasando = true;
                    // Source lines with an empty VAT type skip quantity copying and
                    // served-quantity updates. They keep whatever values the clone gave them.
                    if (!string.IsNullOrWhiteSpace(loDVL._TipoIva))
                    {
                        loLinea._Doc_Unid = loDVL._Traspasar_Unidades;
                        loLinea._Unidades = loDVL._Traspasar_Unidades;
                        // Taken only when the assigned units read back as zero while the requested
                        // amount was not zero. The line is then dropped, and its kit lines are
                        // unmarked and collected in loLisT so they can be re-marked after the
                        // loop.
                        if ((loLinea._Unidades == 0) & (loLinea._Unidades != loDVL._Traspasar_Unidades))
                        {
                            if (!(string.IsNullOrWhiteSpace(toDocumento._Mensaje_Error)))
                            {
                                _MessageBox(toDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            }
                            loDVL._TraspasoDesmarcarLineasEscandallo(ref loLisT);
                            loLinea._Traspasando = false;
                            loLinea = null;
                            continue;
                        }
                        else
                        {
                            loLinea._Doc_Caja = loDVL._Traspasar_Cajas;
                            loLinea._Cajas = loDVL._Traspasar_Cajas;
                            // Boxes also go to the grouping field, but only when the global
                            // variable wl_torbetro is true.
                            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                                loLinea._NumAgrup = loDVL._Traspasar_Cajas;

                            loLinea._Peso = loDVL._Traspasar_Peso; // viene el peso 

                            // The source line accumulates what has now been served. _Traspaso is
                            // reset so the same quantity is not sent twice.
                            _Lineas[i]._Servidas = loDVL._Servidas + loDVL._Traspasar_Unidades;
                            _Lineas[i]._CajaServ = loDVL._CajaServ + loDVL._Traspasar_Cajas;
                            _Lineas[i]._Traspaso = 0;
                            // sumamos el total de unidades y cajas servidas de la linea 
                            loLinea._Recalcular_Importe();
                            if (tlActCoste)
                            {
                                // Cost is recalculated only for lines with an article whose
                                // _Escandal value is empty or does not end in "LIN".
                                if (!(string.IsNullOrWhiteSpace(loLinea._Articulo)) && (string.IsNullOrWhiteSpace(loLinea._Escandal) || !loLinea._Escandal.TrimEnd().EndsWith("LIN")))
                                {
                                    loLinea._Recalcular_Coste();
                                }
                            }
                        }
                    }
                    // The source Punto Verde is copied only when all units are transferred and the
                    // article has _PVerde set.
                    if (loLinea._PuntoVerde != loDVL._PuntoVerde && loDVL._Unidades == loDVL._Traspasar_Unidades && loLinea._oArticulo._PVerde)
                    {
                        // Si el Punto Verde de la línea destino difiere del origen y se traspasan todas las unidades, copiamos el del origen
                        loLinea._PuntoVerde = loDVL._PuntoVerde;
                    }
                    toDocumento._AddLinea(loLinea);
                    loLinea._Traspasando = false;
                    // Destination type 1 lines are added but not saved here. Every other
                    // destination saves each line immediately.
                    if (tnDocumentoDestino != 1)
                    {
                        loLinea._Save();
                    }
                    IDocVentaLin loDVLA = loLinea as IDocVentaLin;
                    ExtensionesVentasExt.__Traspaso_Extendido_Ventas(loDVL, loDVLA, _Lineas[i]._Traspasar_Extensiones);

                    // Marcamos el flag de "UsaSeries" en la línea copiada 
                    if (!(tnDocumentoDestino == 1) & !string.IsNullOrWhiteSpace(loDVL._TipoIva) && loDVL._oArticulo._UsaSeries)
                    {
                        loLinea._UsaSeries = true;
                    }
                    if (tnDocumentoDestino != 1)
                    {
                        // Min/max quantity messages are accumulated so they appear in one dialog
                        // after the loop instead of once per line.
                        lcMensajeError += loLinea._ValidaCantidadMinMax(loLinea._Unidades);
                    }
                    _Addons_LineaToDocumento(toDocumento, loDVL, loLinea);
                }
                loDVL = null;
                loLinea = null;
            }
            // Restores the transfer flag on kit lines that were unmarked by rejected lines during
            // the loop.
            loLisT?.ForEach(l => ((obveVanLinPRESUP)l)._TraspasarLinea = true);
            loLisT?.Clear();
            loLisT = null;
            if (!string.IsNullOrWhiteSpace(lcMensajeError))
                _MessageBox(lcMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

            // Borramos la línea de comentario si es la única línea del documento
            if (llComentar && toDocumento._Lineas.Count == 1)
            {
                toDocumento._Lineas[0]._Delete(false);
            }
            _lisObservadores.ForEach(loEle => loEle.OnCompleted());
            // The result is true whenever the method returns; skipped lines are reported only
            // through messages.
            return true;
        }
        #endregion
    }
}
