/*
 * Handles two jobs for a sales document line: dealing with the lines linked to it, and checking a
 * colour against the article's colour table. DeleteLineasAsociadas reads a link key out of
 * _Escandal and asks the owning document (_oDocVentaRef) for the lines that share that key. For
 * each one, it either deletes the line or clears its _Escandal and saves it. Validar_Color pads
 * the colour, looks it up in ART_COLO and warns through the document's message box when no match
 * comes back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region obveVanLin
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// When tlMensaje is false, the user is not asked, and the linked lines are deleted as
            /// if the answer were Yes.
            /// </summary>
            private void DeleteLineasAsociadas(Boolean tlMensaje = false)
            {
                DialogResult llSigeiro;
                Boolean llAsociado = false;
                String lcAsociar = "";

                // Values that are empty or contain LIN or TYC carry no link, so nothing happens
                // for them. Otherwise the key is the trimmed text starting at the index returned
                // by Posicion_Primer_Numero_String. For example, "REG 12" with index 4 gives the
                // key "12".
                if (!String.IsNullOrWhiteSpace(_Escandal) && !_Escandal.Contains("LIN") && !_Escandal.Contains("TYC"))
                {
                    llAsociado = true;

                    Int32 lwPosicionNumero = Posicion_Primer_Numero_String(_Escandal);

                    lcAsociar = _Escandal.Substring(lwPosicionNumero).Trim();
                }

                if (llAsociado == true)
                {
                    // A key that itself contains REG or AMP is not used for the lookup.
                    if (!lcAsociar.Contains("REG") && !lcAsociar.Contains("AMP"))
                    {
                        // The key and this line's number are passed on, and the document decides
                        // which lines count as linked.
                        List<IDocVentaLin> loDocVentaLins = _oDocVentaRef._Consultar_Asociadas(lcAsociar, _Linea);

                        if (loDocVentaLins.Count > 0)
                        {
                            string mensaje = "";
                            string Funcion = "";

                            // The first three characters of _Escandal pick the prompt text and the
                            // identifier. Both go, together with the screen name, to
                            // FUNCTIONS._MessageBoxAutomatico.
                            if (_Escandal.Substring(0, 3) == "REG")
                            {
                                mensaje = "Este producto dispone de regalo.\n¿Desea borrar los productos de regalo?";
                                Funcion = "7952AB5D-1785-448B-8C6A-14B096EEB6C3";
                            }
                            else if (_Escandal.Substring(0, 3) == "AMP")
                            {
                                mensaje = "Este producto dispone de ampliación de definición.\n¿Desea borrar la ampliación de definición?";
                                Funcion = "0B460FC9-3C8C-4DDA-9382-6CD064CBE236";
                            }
                            else
                            {
                                mensaje = "Este producto dispone de desglose en venta.\n¿Desea borrar los productos asociados?";
                                Funcion = "40E8ED59-CC13-4FD1-AE1C-388B04926877";
                            }

                            if (tlMensaje)
                            {
                                String Pantalla = _oDocVentaRef._FormDocumento?._Pantalla;

                                llSigeiro = _oDocVentaRef._MessageBox(mensaje, System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question,
                                                                    System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(Pantalla, Funcion));
                            }
                            else
                            {
                                llSigeiro = DialogResult.Yes;
                            }

                            foreach (IDocVentaLin loDocVentaLin in loDocVentaLins)
                            {
                                // The result may include this line itself, which must not be
                                // deleted or unlinked from here.
                                if (loDocVentaLin._Linea == this._Linea) { continue; }

                                // Each linked line is fetched again through the document and
                                // called dynamically, so that its own _Delete or _Save runs.
                                dynamic loDocVentaLin_dynamic = _oDocVentaRef._FindLinea(loDocVentaLin._Linea);

                                if (llSigeiro == DialogResult.Yes)
                                {
                                    loDocVentaLin_dynamic._Delete(false);
                                }
                                else
                                {
                                    // When the answer is No, the line is kept but detached:
                                    // clearing _Escandal breaks the link, and _Save stores the
                                    // change.
                                    loDocVentaLin_dynamic._Escandal = "";
                                    loDocVentaLin_dynamic._Save();
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns true when the colour is blank or exists for the article. It returns false,
            /// after showing a warning, only when the lookup finds nothing.
            /// </summary>
            private Boolean Validar_Color(String tcColor)
            {
                Boolean lwSwExisteColor = true;

                if (!String.IsNullOrWhiteSpace(tcColor))
                {
                    // The value is padded to the document's colour length so it matches
                    // fixed-width stored values. For example, with length 3, "R" becomes "R  ".
                    tcColor = Convert.ToString(tcColor.Trim().PadRight(_oDocVentaRef._nLongColor));

                    string[] Campos_Comun;
                    // With _llColorGrupem, the document's group becomes the first key.
                    // Campos_Comun and Parametros have to stay the same length and in the same
                    // order, because each field is matched to the value at the same position.
                    if (_oDocVentaRef._llColorGrupem)
                    {
                        Campos_Comun = new string[]
                        {
                            "GRUPO",
                            "ARTICULO",
                            "COLOR",
                        };
                    }
                    else
                    {
                        Campos_Comun = new string[]
                        {
                            "ARTICULO",
                            "COLOR",
                        };
                    }

                    string[] Parametros;
                    if (_oDocVentaRef._llColorGrupem)
                    {
                        Parametros = new string[]
                        {
                            _oDocVentaRef._lcGrupo,
                            _Articulo,
                            tcColor
                        };
                    }
                    else
                    {
                        Parametros = new string[]
                        {
                            _Articulo,
                            tcColor
                        };
                    }
                    
                    // The value requested is the COLOR column of the matching ART_COLO row. A
                    // blank result is treated as "no such colour for this article".
                    String lcColorArticulo = Convert.ToString(DB.SQLValor("ART_COLO", Campos_Comun, Parametros, "COLOR", "COMUNES"));

                    if (String.IsNullOrWhiteSpace(lcColorArticulo))
                    {
                        _oDocVentaRef._MessageBox("El color indicado no está definido para este artículo.",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);

                        lwSwExisteColor = false;
                    }
                }

                return lwSwExisteColor;
            }
        }
        #endregion
    }
}
