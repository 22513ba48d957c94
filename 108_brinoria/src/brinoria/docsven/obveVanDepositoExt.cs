/*
 * Copies the lines of this deposit document that are marked for transfer into a destination
 * document. tnDocumentoOrigen chooses the direction: 1 builds deposit lines with negated
 * quantities, and any other value builds TPV lines with positive quantities. Each copy is cloned
 * from its source, given the transfer quantities and linked back to the source line. It is then
 * repriced, optionally re-costed, and passed to extension and add-on hooks, while the source
 * line's served counters are advanced. Observers get a start call, one progress call per source
 * line and a completion call.
 */
using brinoria.ewbase;
using brinoria.docventatpv;
using System.Runtime.CompilerServices;
using System;
using System.Data.Common;
using System.Web;
using System.Linq.Expressions;

namespace brinoria.docsven
{
    public partial class obveVanDEPOSITO : Docsven.obveVan< obveVanCabDEPOSITO, obveVanLinDEPOSITO, obveVanPieDEPOSITO >
    {
        /// <summary>
        /// Always returns true; tnTipoDoc, tdFecha and tlEsNuevo are not read in this body.
        /// </summary>
        private bool To_Documento_Lineas_Destino(int tnTipoDoc, DateTime tdFecha, int tnDocumentoOrigen, dynamic toDocumento, bool tlEsNuevo, bool tlActCoste = true, bool tlInsertComen = false)
        {
            obveVanLinDEPOSITO loLinOld = null;
            dynamic toLinea = null;
            int lnSigno = 1;
            bool llHaInsertadoNota = false;
            int lnProgres = 0;
            int lnOporADum = 0;
            // Integer division happens before the conversion to decimal: with 3 lines the factor
            // is 33, so progress reads 33, 66, 99; with no lines it is 0 and the loop never runs.
            decimal lnFactorProgres = this._Lineas.Count > 0 ? 100 / this._Lineas.Count : 0;

            this._lisObservadores.ForEach(loEle => loEle.OnStart());

            // Meter la nota de la cabecera como primera línea
            if (tnDocumentoOrigen == 2 & tlInsertComen && !string.IsNullOrWhiteSpace(this._Cabecera._Nota))
            {
                // The note line is added before any copied line so it comes first;
                // llHaInsertadoNota lets the end of the method remove it again.
                toLinea = new obveVanLinTPV( toDocumento );
                
                toLinea._Definicion = this._Cabecera._Nota;
                
                toDocumento._AddLinea( toLinea );
                
                toLinea = null;
                
                llHaInsertadoNota = true;
            }

            for (int lnI = 0; lnI < this._Lineas.Count; lnI++)
            {
                lnOporADum = lnOporADum + 1;

                // Progress is reported for every source line, transferred or not, counting from 1.
                lnProgres = Convert.ToInt32(lnOporADum * lnFactorProgres);
                
                this._lisObservadores.ForEach(loEle => loEle.OnNext(new ProgresoProceso(this,"",lnProgres,"")));
                
                if (this._Lineas[lnI]._TraspasarLinea)
                {
                    // loLinOld is the same object as this._Lineas[lnI], so the served counters
                    // written below through either name land on the same line.
                    loLinOld = this._Lineas[lnI];

                    if (tnDocumentoOrigen == 1) // de Depot a Albar√°n
                    {
                        toLinea = new obveVanLinDEPOSITO( toDocumento );

                        lnSigno = -1;
                    }
                    else // de Albaran a Depot
                    {
                        toLinea = new obveVanLinTPV(toDocumento);

                        lnSigno = 1;
                    }

                    // The flag is forced to true only around _Clonar and then restored, so the
                    // caller's setting survives the copy.
                    bool llPreTraspaso = this._llSinControlStockClonar;
                    this._llSinControlStockClonar = true;

                    toLinea._Clonar( loLinOld );

                    toDocumento._Mensaje_Error = String.Empty;

                    this._llSinControlStockClonar = llPreTraspaso;

                    toLinea._Traspasando = true;

                    // A line takes the transfer quantities when _TipoIva is set, or when it is
                    // blank but _Unidades is non-zero; otherwise the cloned quantities stay as
                    // they are.
                    bool llTieneUnidadesTraspaso = ( !string.IsNullOrWhiteSpace( loLinOld._TipoIva ) );
                    
                    bool llTieneCajasMezcladas = ( ( !llTieneUnidadesTraspaso ) && ( loLinOld._Unidades != 0.0M) );
                    
                    if ( llTieneUnidadesTraspaso || llTieneCajasMezcladas )
                    {
                        toLinea._Doc_Unid = loLinOld._Traspasar_Unidades;
                        
                        // With origin 1 and 2 units to transfer, the new line gets -2 units; with
                        // any other origin it gets 2.
                        toLinea._nUnidades._NewVal = ( lnSigno * loLinOld._Traspasar_Unidades );
                        
                        toLinea._Doc_Caja = loLinOld._Traspasar_Cajas;
                        
                        toLinea._nCajas._NewVal = ( lnSigno * loLinOld._Traspasar_Cajas );
                        
                        // _NumAgrup follows the signed boxes only when the global variable
                        // "wl_torbetro" converts to true.
                        if ( Convert.ToBoolean( brinoria.@global.EW_GLOBAL._GetVariable( "wl_torbetro" ) ) )
                        {
                            toLinea._NumAgrup = ( lnSigno * loLinOld._Traspasar_Cajas );
                        }
                        
                        toLinea._nPeso._NewVal = ( lnSigno * loLinOld._Traspasar_Peso );
                        
                        if (tnDocumentoOrigen == 1)
                        {
                            // Origin 1 sets both old and new values to the same total; e.g. 3
                            // served plus 2 transferred gives 5 in both.
                            this._Lineas[lnI]._nServidas._OldVal = this._Lineas[lnI]._nServidas._NewVal = ( loLinOld._Servidas  + loLinOld._Traspasar_Unidades  );
                            
                            this._Lineas[lnI]._nCajaserv._OldVal = this._Lineas[lnI]._nCajaserv._NewVal = ( loLinOld._CajaServ + loLinOld._Traspasar_Cajas );
                        }
                        else
                        {
                            this._Lineas[ lnI ]._Servidas = ( loLinOld._Servidas  + loLinOld._Traspasar_Unidades  );
                            this._Lineas[ lnI ]._CajaServ = ( loLinOld._CajaServ + loLinOld._Traspasar_Cajas );                            
                        }
                        
                        if ( tnDocumentoOrigen == 1 )
                        {
                            toLinea._Servidas = ( lnSigno * loLinOld._Traspasar_Unidades );
                            toLinea._CajaServ = ( lnSigno * loLinOld._Traspasar_Cajas );
                        }
                        
                        this._Lineas[lnI]._Traspaso = 0;
                    }

                    // Document type 2, this document's number combined with its letter, and the
                    // source line number tie the copy to its source.
                    toLinea._Doc = 2;
                    
                    toLinea._Doc_Num = ( this._Numero + this._Letra );

                    toLinea._Doc_Lin = loLinOld._Linea;

                    // The amount is recalculated after the quantities are set, so it reflects the
                    // transferred units rather than the cloned ones.
                    toLinea._Recalcular_Importe();

                    if ( tlActCoste )
                    {
                        // Cost is recalculated only for lines with an article whose _Escandal is
                        // blank or, after trimming trailing spaces, does not end in "LIN".
                        if ( !string.IsNullOrWhiteSpace( toLinea._Articulo ) && ( string.IsNullOrWhiteSpace( toLinea._Escandal ) || !toLinea._Escandal.TrimEnd().EndsWith( "LIN" ) ) )
                        {
                            toLinea._Recalcular_Coste();
                        }
                    }

                    // The source _PuntoVerde is kept only when the article has _PVerde set and the
                    // line's full units are being transferred.
                    if ( toLinea._PuntoVerde != loLinOld._PuntoVerde && loLinOld._oArticulo._PVerde && loLinOld._Unidades == loLinOld._Traspasar_Unidades )
                    {
                        toLinea._PuntoVerde = loLinOld._PuntoVerde;
                    }
                    
                    toDocumento._AddLinea(toLinea);

                    // _Traspasando stays true until after _AddLinea, so the add runs while the
                    // line is still flagged.
                    toLinea._Traspasando = false;

                    Docsven.IDocVentaLin loLinAux;
                    loLinAux = toLinea as Docsven.IDocVentaLin;

                    // Solo copiamos las extensiones de las l√≠neas traspasadas
                    ExtensionesVentasExt.__Traspaso_Extendido_Ventas(loLinOld, loLinAux,  this._Lineas[lnI]._Traspasar_Extensiones);

                    this._Addons_LineaToDocumento(this, toDocumento, loLinOld, toLinea);

                    // Si estamos de albar√°n a TPV tenemos que hacer un cambio en el documento destino
                    if (tnDocumentoOrigen != 1)
                    {
                        // For origins other than 1, the deposit is updated with the negated
                        // transfer units; 2 units transferred passes -2.
                        this.Actualizar_Deposito(toLinea, (loLinOld._Traspasar_Unidades * -1));
                    }
                }
            }

            loLinOld = null;
            toLinea = null;

            // Si solo queda la nota añadida al principio, se elimina
            if ( llHaInsertadoNota && toDocumento._Lineas.Count == 1 )
            {
                // When the note was inserted and the destination holds only one line, that line is
                // deleted, so no note-only document is left.
                toDocumento._Lineas[ 0 ]._Delete( false );
            }

            this._lisObservadores.ForEach(loEle => loEle.OnCompleted());

            return true;
        }
    }
}
