/*
 * Moves a purchase document line to another line number and lets the document's addons act on its
 * served quantities. All document access goes through the dynamic _oDocumentoRef: line renumbering
 * is saved with _Save_Linea and then reported to addons through _Addons_MoverLinea with
 * TipoExecute.After.
 */
using System;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docscompra
{
    /// <summary>
    /// clase de documentos de compra
    /// </summary>
    public partial class DocsCompra
    {
        /// <summary>
        /// clase de linea de documento de compra
        /// </summary>
        public partial class ewDocCompraLin : IDocCompraLin
        {
            #region métodos propios
            /// <summary>
            /// When tlInsertar is set, parks the line on a number past every existing one and saves
            /// that renumbering. Otherwise it changes nothing and returns the current _Linea.
            /// </summary>
            private int MoverLineaPosicionTemporal(bool tlInsertar)
            {
                int tnLineaAnt = _Linea;
                if (tlInsertar)
                {
                    // For example, a highest line number of 10 and 4 lines in the list gives 10 +
                    // 4 + 1 = 15.
                    _Linea = ((dynamic)_oDocumentoRef)._Maximo_Numero_Linea(false) + ((dynamic)_oDocumentoRef)._Lineas.Count + 1;
                    ((dynamic)_oDocumentoRef)._Save_Linea(tnLineaAnt, _Linea);
                    _Addons_MoverLinea(TipoExecute.After, tnLineaAnt, _Linea);
                }
                return _Linea;
            }
            /// <summary>
            /// Takes the line out of the document's list first, then puts it back. Without
            /// tlInsertar it is appended with the destination number; with it, the document inserts
            /// it at that position.
            /// </summary>
            private void MoverLiniaADestino(int tnLineaAnt, int tnLineaDestino, bool tlInsertar)
            {
                dynamic loThis = this;
                RemoveLineaLista();
                if (!tlInsertar)
                {
                    _Linea = tnLineaDestino;
                    ((dynamic)_oDocumentoRef)._Lineas.Add(loThis);
                }
                else
                {
                    ((dynamic)_oDocumentoRef)._Insertar_Linea_Posicion(tnLineaDestino, loThis, true, true);
                    _Linea = tnLineaDestino;
                }
                ((dynamic)_oDocumentoRef)._Save_Linea(tnLineaAnt, tnLineaDestino);
                _Addons_MoverLinea(TipoExecute.After, tnLineaAnt, tnLineaDestino);
            }
            #region idebase addons
            /// <summary>
            /// Returns true when _Numero is blank or there are no addons. Otherwise it stops with
            /// false at the first addon whose _GestionarServidas returns false. An exception is
            /// shown through _Addons_Messagebox, and the loop moves on to the next addon.
            /// </summary>
            protected internal bool _AddonsGestionarServidas(TipoExecute teBeforeAfter, bool tlDelete)
            {
                if (!String.IsNullOrWhiteSpace(_Numero) && (((dynamic)_oDocumentoRef)._Addons.Count > 0))
                {
                    foreach (KeyValuePair<string, object> loAddon in ((dynamic)_oDocumentoRef)._Addons)
                    {
                        try
                        {
                            _ExtensionDocCompraDocumentoLinea addon = (_ExtensionDocCompraDocumentoLinea)((_ExtensionDocCompraDocumento)loAddon.Value)._Get_Linea_Ext(this);
                            // Addons that return no extension for this line are skipped.
                            if (addon != null)
                            {
                                addon._eBeforeAfter = teBeforeAfter;
                                if (!addon._GestionarServidas(tlDelete)) return false;
                            }
                        }
                        catch (Exception e)
                        {
                            ((dynamic)_oDocumentoRef)._Addons_Messagebox(loAddon.Key, "_AddonsGestionarServidas", e.Message);
                        }
                    }
                }
                return true;
            }
            #endregion
            #endregion
        }
    }
}
