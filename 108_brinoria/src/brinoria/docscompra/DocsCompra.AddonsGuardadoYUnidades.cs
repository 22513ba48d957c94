/*
 * Connects a purchase-document line to the extensions registered on its owning document. Each
 * method walks the document's _Addons entries, treating each as a string-keyed pair whose value is
 * a document extension. Saving asks each extension for its per-line extension and combines their
 * results. Validating a change of units stops at the first refusal. Moving a line is passed on
 * only in the After phase.
 */
using System;
using System.Collections.Generic;
using System.Data;


namespace brinoria.docscompra
{
    using brinoria.ewbase;

    public partial class DocsCompra
    {

        #region ewDocCompraLines    ///Lineas
        public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            #region Addons
            /// <summary>
            /// Returns false if any line extension's _Save returns false, and true otherwise.
            /// </summary>
            protected internal bool _Addons_Save(brinoria.interficies.TipoExecute teBeforeAfter)
            {
                bool lbBoo = true;
                // A line without a number, or a document with no extensions, counts as saved
                // without asking anyone.
                if (string.IsNullOrWhiteSpace(_Numero))
                    return true;
                if (_oDocumentoRef._Addons.Count <= 0) return true;

                foreach (var obj in _oDocumentoRef._Addons)
                {
                    KeyValuePair<string, object> loExt = (KeyValuePair<string, object>)obj;
                    try
                    {
                        // An extension may return null here, meaning it has nothing for this line,
                        // and it is then skipped.
                        brinoria.ewbase._ExtensionDocCompraDocumentoLinea _oExtLinea = (brinoria.ewbase._ExtensionDocCompraDocumentoLinea)((brinoria.ewbase._ExtensionDocCompraDocumento)loExt.Value)._Get_Linea_Ext(this);
                        if (_oExtLinea != null)
                        {
                            // The phase is set just before _Save so the line extension knows
                            // whether it runs before or after the line is stored.
                            _oExtLinea._eBeforeAfter = teBeforeAfter;
                            // Every extension is still asked, and a rejection by any of them is
                            // kept in the value returned.
                            lbBoo = _oExtLinea._Save() && lbBoo;
                        }
                    }
                    catch (Exception ex)
                    {
                        // A throwing extension is reported under its key and leaves the combined
                        // result as it was.
                        _oDocumentoRef._Addons_Messagebox(loExt.Key, "Save_Linea", ex.Message);
                    }
                }

                return lbBoo;
            }

            /// <summary>
            /// An empty line number or an empty extension list accepts the change at once.
            /// </summary>
            protected internal bool Addons_ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable loResultados)
            {
                if (string.IsNullOrWhiteSpace(_Numero) || (_oDocumentoRef._Addons.Count <= 0)) return true;


                foreach (var obj in _oDocumentoRef._Addons)
                {
                    KeyValuePair<string, object> loExt = (KeyValuePair<string, object>)obj;
                    try
                    {
                        // The first extension that refuses ends the loop, so later extensions are
                        // not consulted.
                        if (!((brinoria.ewbase._ExtensionDocCompraDocumento)loExt.Value)._ValidacionModificacionUnidades(tlOrigenUnidades, tnUnidadesOld, loResultados, this))
                            return false;
                    }
                    catch (Exception ex)
                    {
                        // An exception is reported and does not count as a refusal.
                        _oDocumentoRef._Addons_Messagebox(loExt.Key, "_ValidacionModificacionUnidades", ex.Message);
                    }
                }

                return true;
            }

            protected internal void _Addons_MoverLinea(brinoria.interficies.TipoExecute teBeforeAfter, int tnLineaAnt, int tnLineaDestino)
            {
                // Before phase calls do nothing. With no exception handling here, an extension
                // that throws stops the loop and the exception reaches the caller.
                if (teBeforeAfter == brinoria.interficies.TipoExecute.After)
                {
                    foreach (var obj in _oDocumentoRef._Addons)
                    {
                        KeyValuePair<string, object> loExt = (KeyValuePair<string, object>)obj;
                        brinoria.ewbase._ExtensionDocCompraDocumento _obj = (brinoria.ewbase._ExtensionDocCompraDocumento)loExt.Value;
                        if (_obj != null)
                            _obj._LineaMover(tnLineaAnt, tnLineaDestino);
                    }
                }
            }


            #endregion

        }
        #endregion

    }
}
