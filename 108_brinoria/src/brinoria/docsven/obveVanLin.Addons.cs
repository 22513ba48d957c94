/*
 * Runs the add-on extensions of this line's owning sales document during a save. Both methods
 * reach the document through dynamic, take its _Addons dictionary, ask each add-on for this line's
 * extension, set the before/after phase on it and call it. _Addons_Save calls every extension and
 * reports failure if any returns false. _AddonsGestionarServidas stops at the first refusal. In
 * both methods an exception is reported through the document's _Addons_Messagebox, and the loop
 * then moves on without changing the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.ewbase;
using brinoria.interficies;
using Microsoft.CSharp;


namespace brinoria.docsven
{
public partial class Docsven
    {

        public partial class obveVanLin :IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
    {
        #region Métodos
      
            /// <summary>
            /// Ejecución de los Addons'. Se llaman en todos }los eventos del Guardado
            /// </summary>
            /// <param name="teBeforeAfter"></param>
            /// <returns></returns>

            protected internal bool _Addons_Save(TipoExecute teBeforeAfter)
            {
                // Set to false when any add-on's _Save returns false; every add-on is still run.
                bool Value = true;

                // A line with no _Numero skips the add-ons and counts as success.
                if (string.IsNullOrWhiteSpace(_Numero)) return true;

                dynamic _DocVenta = _oDocVentaRef;
                if (_DocVenta._Addons.Count <= 0) return true;

                foreach (KeyValuePair<string, dynamic> _child in _DocVenta._Addons)
                {
                    try
                    {
                        // Each add-on value is cast to the document extension type, which returns
                        // its extension for this line; null means that add-on has none.
                        _ExtensionDocVentaDocumentoLinea _ext = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)_child.Value)._Get_Linea_Ext(this);
                        if (_ext == null) continue;
                        // The phase is set before the call so the extension sees which side of the
                        // save it runs on.
                        _ext._eBeforeAfter = teBeforeAfter;
                        if (!_ext._Save()) Value = false;
                    }
                    catch (Exception e)
                    {
                        // The add-on's key and "Save_Linea" label the message.
                        _DocVenta._Addons_Messagebox(_child.Key, "Save_Linea", e.Message);
                    }
                }

                return Value;
            }

            
            /// <summary>
            /// Ejecución de los Addons' de la Gestión de Servidas. Se llaman en todos }los eventos del Guardado
            /// </summary>
            /// <param name="teBeforeAfter"></param>
            /// <param name="tlDelete"></param>
            /// <returns></returns>
            protected internal bool _AddonsGestionarServidas(TipoExecute teBeforeAfter, bool tlDelete)
            {
                bool v = true;
                // As in _Addons_Save, a line with no number or a document with no add-ons returns
                // true.
                if ((string.IsNullOrWhiteSpace(_Numero)) || (((dynamic)_oDocVentaRef)._Addons.Count <= 0)) return v;

                dynamic _DocVenta = _oDocVentaRef;

                foreach (KeyValuePair<string, dynamic> _child in _DocVenta._Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumentoLinea _ext = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)_child.Value)._Get_Linea_Ext(this);
                        if (_ext == null) continue;
                        _ext._eBeforeAfter = teBeforeAfter;
                        // With three add-ons where the second returns false, the third is never
                        // called and false is returned.
                        if (!_ext._GestionarServidas(tlDelete))
                        {
                            v = false;
                            break;
                        }
                    }
                    catch (Exception e)
                    {
                        // The exception is reported and skipped, so v stays as it was.
                        _DocVenta._Addons_Messagebox(_child.Key, "_AddonsGestionarServidas", e.Message);
                    }
                }
                return v;
            }

            #endregion
    }
    }
}
