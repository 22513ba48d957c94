/*
 * Forwards two sales-line events to each add-on registered on the owning document. Each method
 * reads the add-on map through dynamic calls, asks each add-on for its extension of this line,
 * sets the before/after phase on it and calls the matching handler. A failing add-on is reported
 * through the document's add-on message box, and the loop moves on.
 */
namespace brinoria.docsven {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using brinoria;
    using brinoria.ewbase;
    using brinoria.interficies;

    public partial class Docsven {
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable {
            protected internal bool _Addons_Insertar_Articulos_Oferta(TipoExecute teBeforeAfter, DataTable componentes, ref DialogResult respuesta) {
                bool flag = true;
                // Lines with a blank _Numero, and documents with no add-ons, return true without
                // calling any extension.
                if (string.IsNullOrWhiteSpace(_Numero)) {
                    return true;
                }
                if (((dynamic)_oDocVentaRef)._Addons.Count <= 0) {
                    return true;
                }
                foreach (KeyValuePair<string, object> keyValuePair in ((dynamic)_oDocVentaRef)._Addons) {
                    try {
                        // An add-on whose value is not an _ExtensionDocVentaDocumento throws on
                        // the cast and is reported by the catch below; a null line extension is
                        // skipped.
                        _ExtensionDocVentaDocumentoLinea extensionDocVentaDocumentoLinea = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)keyValuePair.Value)._Get_Linea_Ext(this);
                        if (extensionDocVentaDocumentoLinea != null) {
                            extensionDocVentaDocumentoLinea._eBeforeAfter = teBeforeAfter;
                            // Each extension can change respuesta in turn, and flag is
                            // overwritten, so the result is that of the last extension that ran
                            // without throwing.
                            flag = extensionDocVentaDocumentoLinea._Insertar_Articulos_Oferta(componentes, ref respuesta, false);
                        }
                    } catch (Exception ex) {
                        ((dynamic)_oDocVentaRef)._Addons_Messagebox(keyValuePair.Key, "_Insertar_Articulos_Oferta", ex.Message);
                    }
                }
                return flag;
            }

            protected internal bool _AddonsActualizarMarcaDocumentoTraspasado(TipoExecute teBeforeAfter) {
                // A blank _Numero makes flag false, which skips the loop, yet the method still
                // returns true.
                bool flag = !string.IsNullOrWhiteSpace(_Numero);
                if (flag && ((dynamic)_oDocVentaRef)._Addons.Count > 0) {
                    foreach (KeyValuePair<string, object> keyValuePair in ((dynamic)_oDocVentaRef)._Addons) {
                        try {
                            _ExtensionDocVentaDocumentoLinea extensionDocVentaDocumentoLinea = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)keyValuePair.Value)._Get_Linea_Ext(this);
                            if (extensionDocVentaDocumentoLinea != null) {
                                extensionDocVentaDocumentoLinea._eBeforeAfter = teBeforeAfter;
                                // The first extension that returns false ends the method with
                                // false, so later add-ons are not called.
                                if (!extensionDocVentaDocumentoLinea._ActualizarMarcaDocumentoTraspasado()) {
                                    flag = false;
                                    return flag;
                                }
                            }
                        } catch (Exception ex) {
                            ((dynamic)_oDocVentaRef)._Addons_Messagebox(keyValuePair.Key, "_ActualizarMarcaDocumentoTraspasado", ex.Message);
                        }
                    }
                }
                // Reached when every extension returned true or threw, or when there were none.
                return true;
            }
        }
    }
}
