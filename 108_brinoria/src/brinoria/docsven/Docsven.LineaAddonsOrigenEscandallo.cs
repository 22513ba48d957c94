/*
 * Passes two line-level events of a sales document line to each registered addon: whether the line
 * has an origin line, and the insertion of escandallo component articles. For each addon, the
 * value is cast to a document extension and asked for its extension for this line. That line
 * extension gets the before/after phase and is then called. An exception from one addon is shown
 * through _Addons_Messagebox and the loop moves on to the next. Both methods skip the addons when
 * the line has no number or no addons are registered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;


namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanLin : IDocVentaLin
        {
            protected internal bool _Addons_ExisteLineaOrigen(TipoExecute teBeforeAfter)
            {
                bool existe = false;

                // With no line number the result is false and no addon is asked.
                if (String.IsNullOrWhiteSpace(this._Numero))
                {
                    return existe;
                }
                if (this._oDocVentaRef._Addons.Count <= 0)
                {
                    return existe;
                }

                // The loop stops at the first addon that sets existe to true; because existe is
                // passed by ref, an addon can also leave it as it was.
                foreach (KeyValuePair<string, object> i in this._oDocVentaRef._Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumentoLinea ordLinea = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)i.Value)._Get_Linea_Ext(this);
                        if (ordLinea != null)
                        {
                            ordLinea._eBeforeAfter = teBeforeAfter;
                            ordLinea._ExisteLineaOrigen(ref existe);

                            if(existe)
                            {
                                break;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failing addon, including a failed cast, is reported and skipped, and
                        // existe keeps its earlier value.
                        this._oDocVentaRef._Addons_Messagebox(i.Key, "_ExisteLineaOrigen", e.Message);
                    }
                }

                return existe;
            }

            protected internal bool _Addons_Insertar_Articulos_Escandallo(TipoExecute teBeforeAfter, DataTable componentes, ref DialogResult respuesta)
            {
                // The default is true, so the result is true when there is no line number, no
                // addons, or no addon returns a line extension.
                bool cancelar = true;

                if (String.IsNullOrWhiteSpace(this._Numero))
                {
                    return true;
                }
                if (this._oDocVentaRef._Addons.Count <= 0)
                {
                    return true;
                }

                foreach (KeyValuePair<string, object> i in this._oDocVentaRef._Addons)
                {
                    try
                    {
                        _ExtensionDocVentaDocumentoLinea ordLinea = (_ExtensionDocVentaDocumentoLinea)((_ExtensionDocVentaDocumento)i.Value)._Get_Linea_Ext(this);
                        if (ordLinea != null)
                        {
                            ordLinea._eBeforeAfter = teBeforeAfter;
                            // Each addon overwrites cancelar, so the last addon that returns a
                            // line extension decides the result, while respuesta is passed by ref
                            // from one addon to the next.
                            cancelar = ordLinea._Insertar_Articulos_Escandallo(componentes, ref respuesta);
                        }
                    }
                    catch (Exception e)
                    {
                        this._oDocVentaRef._Addons_Messagebox(i.Key, "_Insertar_Articulos_Escandallo", e.Message);
                    }
                }

                return cancelar;
            }
        }

    }
}
