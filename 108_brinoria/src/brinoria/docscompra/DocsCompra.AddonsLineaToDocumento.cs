/*
 * Carries each addon extension of a purchase document over to a destination document when one
 * source line is copied into one destination line. The method walks the source document's _Addons
 * dictionary. For every extension marked as transferable, it finds the extension with the same key
 * in the destination document. It then asks the source extension to copy the line data into that
 * one. Errors are caught per addon, so one failing addon does not stop the others.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Windows.Forms;

using brinoria.ewbase;
using brinoria.interficies;

using CloudId = CallaBex.S50.CloudId;
using brinoria.global;


namespace brinoria.docscompra
{
    /// <remarks>
    /// Definición del documento Docs
    /// </remarks>
    public partial class DocsCompra
    {
        /// <summary>
        /// Clase de creación de documentos de tipo Compra
        /// </summary>
        /// <remarks>
        /// Contiene los campos de las tablas del documento tipificadas por IDocCompra
        /// </remarks>
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> : brinoria.interficies.IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>
            where _TipoDocCompraCab : brinoria.interficies.IDocCompraCab
            where _TipoDocCompraLin : brinoria.interficies.IDocCompraLin
            where _TipoDocCompraPie : brinoria.interficies.IDocCompraPie
        {
            #region Addons (Extensiones)

            protected internal bool _Addons_LineaToDocumento(dynamic toDocumentoDestino, dynamic toLineaOrigen, dynamic toLineaDestino)
            {
                // With no addons, or with any null argument, there is nothing to transfer, so the
                // method reports success.
                if (_Addons.Count <= 0 || toLineaOrigen == null || toLineaDestino == null || toDocumentoDestino == null)
                    return true;

                // Starts true and is only ever set to false, so a single failing addon makes the
                // whole call return false even if later addons succeed.
                bool _resultado = true;
                string _mensaje = string.Empty;

                _ExtensionDocCompraDocumento _extensionDocumento = null;
                foreach (KeyValuePair<string, object> item in _Addons)
                {
                    try
                    {
                        // A null value casts to null and is skipped; a value of another type
                        // throws here and is handled by the catch below.
                        _extensionDocumento = (_ExtensionDocCompraDocumento)item.Value;
                        if (_extensionDocumento != null)
                            if (_extensionDocumento._IsTraspasable())
                                if (!toDocumentoDestino._Addons.ContainsKey(item.Key))
                                {
                                    // A missing destination extension counts as failure; the
                                    // warning appears only when the global wl_prueva is true or a
                                    // debugger is attached.
                                    _resultado = false;
                                    if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_prueva")) || Debugger.IsAttached)
                                        _MessageBox("El documento origen es traspasable, pero el documento destino no tiene la implementación necesaria." + Environment.NewLine +
                                                    Environment.NewLine + "Revise el Addon " + item.Key + " si es necesario realizar el traspaso de la información."
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                }
                                else
                                {
                                    // Safe to index directly because ContainsKey has just
                                    // confirmed the key exists.
                                    _ExtensionDocCompraDocumento _extensionDocumentoDestino = (_ExtensionDocCompraDocumento)toDocumentoDestino._Addons[item.Key];
                                    if (_extensionDocumentoDestino != null)
                                        if (!_extensionDocumento._LineaToDocumento(_extensionDocumentoDestino, toLineaOrigen, toLineaDestino))
                                            _resultado = false;
                                }
                    }
                    catch (System.Exception ex)
                    {
                        // An exception leaves _resultado unchanged, so a throwing addon does not
                        // by itself make the call fail; the message is shown only when wl_prueva
                        // is true.
                        if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_prueva")))
                            _Addons_Messagebox(item.Key, "_Addons_LineaToDocumento", ex.Message);
                    }
                }

                return _resultado;
            }
            #endregion
        }
    }
}
