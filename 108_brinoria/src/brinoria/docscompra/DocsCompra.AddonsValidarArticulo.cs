using System;
using System.Collections.Generic;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Lets each add-on attached to the document check the item on this line, passing
            /// quantity, weight, units per box and barcode flag by ref so an add-on can change
            /// them. If any add-on rejects the item, the result is false.
            /// </summary>
            protected internal bool _Addons_Validar_Articulo(TipoExecute teBeforeAfter, articulo.Articulo toArticulo, ref decimal tnUnidades, ref decimal tnPeso, ref decimal tnUniCaja, ref bool tlEsCodigoBarras)
            {
                var lbRetorno = true;

                // A line with no number is not checked, so it always passes.
                if (string.IsNullOrWhiteSpace(this._Numero))
                {
                    return true;
                }

                if (((dynamic)this._oDocumentoRef)._Addons.Count <= 0)
                {
                    return true;
                }

                foreach (KeyValuePair<string, object> loDocumento in ((dynamic)this._oDocumentoRef)._Addons)
                {
                    try
                    {
                        // The add-on returns null when it has no extension for this line, and the
                        // loop skips it.
                        var extensionDocCompraDocumentoLinea = (_ExtensionDocCompraDocumentoLinea)((_ExtensionDocCompraDocumento)loDocumento.Value)._Get_Linea_Ext(this);

                        if (extensionDocCompraDocumentoLinea == null)
                        {
                            continue;
                        }

                        var cError = "";
                        var nTemp = default(decimal);
                        extensionDocCompraDocumentoLinea._eBeforeAfter = teBeforeAfter;
                        // A rejection from any add-on stands. An add-on that throws leaves
                        // the earlier verdict standing, and the check moves on to the next add-on.
                        lbRetorno &= extensionDocCompraDocumentoLinea._Validar_Articulo(toArticulo, ref tnUnidades, ref tnPeso, ref tnUniCaja, ref tlEsCodigoBarras, ref cError, ref nTemp);
                    }

                    catch (Exception exAddon)
                    {
                        ((dynamic)this._oDocumentoRef)._Addons_Messagebox(loDocumento.Key, "Save_Linea", exAddon.Message);
                    }
                }

                return lbRetorno;
            }
        }
    }
}
