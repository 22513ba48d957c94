using System;
using System.Windows.Forms;
using System.Collections.Generic;

using brinoria.ewbase;
using brinoria.interficies;
using brinoria.docventatpv;
using brinoria.articulo;


namespace brinoria.docsven
{
    /// <summary>
    /// Documento de Ventas de Tipo Pedido.
    /// </summary>
    public partial class obveVanPED : Docsven.obveVan<obveVanCabPED, obveVanLinPED, obveVanPiePED>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas
    {
        private bool To_Documento_Lineas_Destino(int tnTipoDoc, DateTime tdFecha, int tnDocumentoOrigen, dynamic toDocumento, bool tlEsNuevo, bool tlActCoste = true, bool tlInsertComen = false)
        {
            obveVanLinPED loOriginal = null;
            dynamic loDestino = null;
            bool llLineaComentarioAnyadida = false;
            int lnProgres = 0;

            // Contador de líneas
            int lnContador = 0;

            // Calculamos interval para poder llamar al delegado con todo el rango de opciones (de 0 a 100)
            decimal lnInterval = _Lineas.Count > 0 ? 100 / _Lineas.Count : 0;

            // Actualizo observadores
            _lisObservadores.ForEach(delegate (IProgresoObserver<ProgresoProceso> loEle)
            {
                loEle.OnStart();
            });

            // Mirar si añadimos una línea con el comentario de cabecera
            if (tnDocumentoOrigen == 2 && tlInsertComen == true)
                if (!string.IsNullOrWhiteSpace(_Cabecera._Nota))
                {
                    // The order note becomes a comment line ahead of the transferred lines. This
                    // only happens when tnDocumentoOrigen is 2 and tlInsertComen is set.
                    loDestino = new obveVanLinTPV(toDocumento);
                    loDestino._Definicion = _Cabecera._Nota;
                    toDocumento._AddLinea(loDestino);
                    loDestino = null;

                    llLineaComentarioAnyadida = true;
                }

            List<Docsven.IDocVentaLin> llLineasMontajeRecArticulos = new List<Docsven.IDocVentaLin>();


            for (int i = 0; i < _Lineas.Count; i++)
            {

                // Incrementamos contador
                lnContador += 1;

                // Avisamos progreso 
                lnProgres = Convert.ToInt32(lnContador * lnInterval);
                // The step comes from integer division, so the last report can fall short of 100.
                // With 3 lines the step is 33 and the reports are 33, 66 and 99. Skipped lines
                // still advance the progress.
                _lisObservadores.ForEach(delegate (IProgresoObserver<ProgresoProceso> loEle)
                {
                    loEle.OnNext(new ProgresoProceso(this, "", lnProgres, ""));
                });

                // --------------------------------------------------------------------
                // Marca de traspaso:
                // true:  se traspasa 
                // false: NO se traspasa 
                // --------------------------------------------------------------------
                if (_Lineas[i]._TraspasarLinea == false)
                {
                    continue;
                }

                // Ya estamos dentro de la línea
                loOriginal = _Lineas[i];

                // Creo linea de documento 
                if (tnDocumentoOrigen == 1) loDestino = new obveVanLinDEPOSITO(toDocumento);
                else if (tnDocumentoOrigen == 2) loDestino = new obveVanLinTPV(toDocumento);
                loDestino._Clonar(loOriginal);

                // Si es una línea de montaje se deja sin tipo de IVA
                if (_EsLineaMontaje(loOriginal, false) == true)
                {
                    // Assembly lines carry no VAT type, so they skip the units, boxes and served
                    // updates below.
                    loDestino._TipoIva = "";
                }

                // The flag stays on while quantities and amounts are set. It is cleared before
                // saving.
                loDestino._Traspasando = true;

                // ------------------------------------------------------------
                // Líneas con tipo de IVA: unidades, cajas y peso a traspasar
                // ------------------------------------------------------------
                bool llTieneTipoIva = String.IsNullOrWhiteSpace(loOriginal._TipoIva) == false;
                if (llTieneTipoIva)
                {

                    // ----- Unidades a pasar 
                    loDestino._Doc_Unid = loOriginal._Traspasar_Unidades;
                    loDestino._Unidades = loOriginal._Traspasar_Unidades;

                    #region Traspaso_Extensiones 

                    // Si la línea destino se ha quedado sin unidades no se crea
                    if (loDestino._Unidades == 0 && loDestino._Unidades != loOriginal._Traspasar_Unidades)
                    {
                        if (!string.IsNullOrWhiteSpace(toDocumento._Mensaje_Error))
                        {
                            _MessageBox(toDocumento._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                        // Assembly sub-lines are unmarked here so they are not transferred without
                        // their parent. They are collected in the list so the marks can be
                        // restored after the loop.
                        loOriginal._TraspasoDesmarcarLineasEscandallo(ref llLineasMontajeRecArticulos);
                        loDestino._Traspasando = false;
                        loDestino = null;

                        continue;
                    }

                    #endregion Traspaso_Extensiones 

                    // Cajas y peso a traspasar, y actualizamos lo servido en el pedido
                    loDestino._Doc_Caja = loOriginal._Traspasar_Cajas;
                    loDestino._Cajas = loOriginal._Traspasar_Cajas;
                    loDestino._Peso = loOriginal._Traspasar_Peso; 

                    // Served units and boxes on the order are only updated for lines with a VAT
                    // type. The pending transfer amount is then reset to zero.
                    _Lineas[i]._Servidas = loOriginal._Servidas + loOriginal._Traspasar_Unidades;
                    _Lineas[i]._CajaServ = loOriginal._CajaServ + loOriginal._Traspasar_Cajas;
                    _Lineas[i]._Traspaso = 0;
                }

                // Datos del documento de origen
                loDestino._Doc = 1;
                // The source reference joins the order number and its letter into one string.
                loDestino._Doc_Num = _Numero + _Letra;
                loDestino._Doc_Lin = loOriginal._Linea;
                loDestino._Recalcular_Importe();

                // Recalcular el coste salvo en las líneas de escandallo acabadas en LIN
                if (tlActCoste == true)
                {
                    // The cost is recalculated only for lines with an article, and never for
                    // escandallo lines whose code ends in LIN.
                    if (!string.IsNullOrWhiteSpace(loDestino._Articulo) && (string.IsNullOrWhiteSpace(loDestino._Escandal) || !loDestino._Escandal.TrimEnd().EndsWith("LIN")))
                    {
                        loDestino._Recalcular_Coste();
                    }
                }

                // Mantener el punto verde de la línea original
                if (loDestino._PuntoVerde != loOriginal._PuntoVerde && loOriginal._oArticulo._PVerde && loOriginal._Unidades == loOriginal._Traspasar_Unidades)                    
                {                        
                    // The green point is kept only when the whole quantity of the line is
                    // transferred and the article uses it. With a partial transfer, the
                    // destination keeps its own value.
                    loDestino._PuntoVerde = loOriginal._PuntoVerde;
                }

                toDocumento._AddLinea(loDestino);

                loDestino._Traspasando = false;
                loDestino._Save();

                #region Traspaso_Extensiones 

                // Extensions and serials are carried after the destination line is saved, using
                // the amounts marked on the original line.
                ExtensionesVentasExt.__Traspaso_Extendido_Ventas(loOriginal, loDestino as Docsven.IDocVentaLin, loOriginal._Traspasar_Extensiones);

                if (llTieneTipoIva && loOriginal._oArticulo._UsaSeries == true) { loDestino._UsaSeries = true; }

                #endregion Traspaso_Extensiones 

                // ----- Pregunta para poder meter campos clientes 
                toDocumento._Addons_LineaToDocumento(this, loOriginal, loDestino);
            }

            // Restores the transfer mark on the assembly lines unmarked above, so the order's
            // marks end up as the user left them.
            llLineasMontajeRecArticulos?.ForEach((Docsven.IDocVentaLin l) => { ((obveVanLinPED)l)._TraspasarLinea = true; });
            llLineasMontajeRecArticulos?.Clear();
            llLineasMontajeRecArticulos = null;

            loOriginal = null;
            loDestino = null;

            // Si solo queda la línea de comentario añadida, se elimina
            if (llLineaComentarioAnyadida && toDocumento._Lineas.Count == 1)
            {
                // The note comment only makes sense next to transferred lines. If it is the only
                // line in the destination, it is removed.
                toDocumento._Delete(toDocumento._Lineas[0], false);
            }

            // Actualizamos observadores            
            _lisObservadores.ForEach(delegate (IProgresoObserver<ProgresoProceso> loEle)
            {
                loEle.OnCompleted();
            });

            // Always returns true; failures on single lines are handled by skipping them.
            return true;
        }

    }
}
