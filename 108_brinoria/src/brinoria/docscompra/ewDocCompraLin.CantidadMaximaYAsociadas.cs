/*
 * Checks a purchase document line's article against its configured maximum stock, and deletes the
 * lines associated with the current one. The stock check runs only when the article's _Aviso is
 * set, and the global variable "wl_stalm" decides which maximum it uses: the article's own _Maximo
 * or the per-warehouse value from _StockAlmacenMinimoMaximo. The protected overload shows the
 * resulting message through the owning document's _MessageBox. DeleteLineasAsociadas strips the
 * leading tokens from _Escandal with Posicion_Primer_Numero_String and asks the document for the
 * associated lines. It can confirm with the user, then deletes each associated line other than
 * this one through the document's _FindLinea.
 */
namespace brinoria.docscompra
{
    using brinoria.@global;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public partial class DocsCompra
    {
        public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
        {
            /// <summary>
            /// Shows a message only when the check returns true; the message box is reached by
            /// dynamic dispatch on _oDocumentoRef, so a missing member fails only at run time.
            /// </summary>
            protected void _ValidaCantidadMax()
            {
                string str;
                if (this._ValidaCantidadMax(out str))
                {
                    dynamic dymamic2 = this._oDocumentoRef;
                    dymamic2._MessageBox(str, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            /// <summary>
            /// Returns true with the full text in tcMensaje when stock exceeds a non-zero maximum,
            /// otherwise false with an empty message; a maximum of zero means no limit is checked.
            /// </summary>
            public bool _ValidaCantidadMax(out string tcMensaje)
            {
                decimal num = 0M;
                decimal num2 = 0M;
                bool flag = false;
                DataTable oDatos = new DataTable();
                tcMensaje = "";
                if (this._oArticulo._Aviso)
                {
                    // With wl_stalm false, clearing _Almacen makes the stock total cover all
                    // warehouses, and the article-level maximum applies.
                    if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_stalm")))
                    {
                        this._oArticulo._Stock._Almacen = "";
                        // Size and colour are set before _GetStock so the totals refer to this
                        // line's variant.
                        this._oArticulo._Stock._Talla = this._Talla;
                        this._oArticulo._Stock._Color = this._Color;
                        this._oArticulo._Stock._GetStock();
                        num = this._oArticulo._Maximo;
                        num2 = this._oArticulo._Stock._Total_Existencias;
                        if ((num != 0M) && (num2 > num))
                        {
                            flag = true;
                            tcMensaje = this._Articulo;
                        }
                    }
                    else
                    {
                        this._oArticulo._Stock._Almacen = this._Almacen;
                        this._oArticulo._Stock._Talla = this._Talla;
                        this._oArticulo._Stock._Color = this._Color;
                        this._oArticulo._Stock._GetStock();
                        // Only the first row's MAXIMO is used; with no rows no comparison happens
                        // and flag stays false.
                        oDatos = this._oArticulo._StockAlmacenMinimoMaximo(this._Talla, this._Color, this._Almacen);
                        if (oDatos.Rows.Count > 0)
                        {
                            num = Convert.ToDecimal(oDatos.Rows[0]["MAXIMO"]);
                            num2 = this._oArticulo._Stock._Total_Existencias;
                            // For example, MAXIMO 50 with 60 units raises the warning, while
                            // exactly 50 units does not, since equality is allowed.
                            if ((num != 0M) && (num < num2))
                            {
                                flag = true;
                                tcMensaje = this._Articulo + " para el almacén " + this._oArticulo._Stock._Almacen;
                            }
                        }
                    }
                    if (flag)
                    {
                        // Both quantities are formatted with the wc_unidades mask so the message
                        // matches the configured unit display.
                        string str = num2.ToString(new ewbase.ewMascara("wc_unidades")._Mascara_Net);
                        string str2 = num.ToString(new ewbase.ewMascara("wc_unidades")._Mascara_Net);
                        tcMensaje = "Del artículo " + tcMensaje + " hay " + str + " unidades cuando debería haber como máximo " + str2 + " unidades.";
                    }
                }
                // The table is disposed on every path, including when _Aviso is false and it was
                // never filled.
                functions.FUNCTIONS._DisposeDatatable(ref oDatos);
                return flag;
            }

            /// <summary>
            /// Returns the length of the run of leading AMP, LIN, REG or TYC tokens, which is the
            /// index just after them; "AMPREG12" gives 6, and "12" gives 0 because the pattern can
            /// match empty.
            /// </summary>
            private int Posicion_Primer_Numero_String(string tcCadena)
            {
                int num = 0;
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("^(?:AMP|LIN|REG|TYC)*");
                System.Text.RegularExpressions.Match match = regex.Match(tcCadena);
                if (match.Success)
                {
                    num = match.Length;
                }
                if (num < 0)
                {
                    num = 0;
                }
                return num;
            }

            private void DeleteLineasAsociadas(bool tlMensaje = false)
            {
                DialogResult none;
                string str;
                string str2;
                bool flag = false;
                string tcEscandAux = "";
                // Only non-blank codes without LIN or TYC qualify; the leading tokens are removed
                // and the rest trimmed to form the key passed to _Consultar_Asociadas.
                if (!string.IsNullOrWhiteSpace(this._Escandal) && !this._Escandal.Contains("LIN") && !this._Escandal.Contains("TYC"))
                {
                    flag = true;
                    int startIndex = this.Posicion_Primer_Numero_String(this._Escandal);
                    tcEscandAux = this._Escandal.Substring(startIndex).Trim();
                }
                if (flag && !tcEscandAux.Contains("AMP"))
                {
                    dynamic dymamic = this._oDocumentoRef;
                    List<brinoria.interficies.IDocCompraLin> loDatos = dymamic._Consultar_Asociadas(tcEscandAux, this._Linea);
                    if (loDatos.Count > 0)
                    {
                        // The first three characters pick the question text and its fixed
                        // identifier.
                        if (this._Escandal.Substring(0, 3) == "AMP")
                        {
                            str = "Este producto dispone de ampliación de definición.\n¿Desea borrar la ampliación de definición?";
                            str2 = "D31432A4-7B74-485D-9C5F-1815E81A6744";
                        }
                        else
                        {
                            str = "Este producto dispone de desglose en compra.\n¿Desea borrar los productos asociados?";
                            str2 = "DE333854-FC61-409E-8D97-3F96CCBECAD6";
                        }
                        // Without tlMensaje, deletion goes ahead as if the user had answered Yes.
                        if (tlMensaje)
                        {
                            dynamic dymamic3 = this._oDocumentoRef;
                            dynamic dymamic4 = dymamic3._FormDocumento;
                            // The title comes from the document form's _Pantalla, or null when no
                            // form is attached.
                            string tcTituloMostrar = dymamic4 != null ? dymamic4._Pantalla : null;
                            dynamic dymamic5 = this._oDocumentoRef;
                            none = dymamic5._MessageBox(str, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, functions.FUNCTIONS._MessageBoxAutomatico(tcTituloMostrar, str2));
                        }
                        else
                        {
                            none = DialogResult.Yes;
                        }
                        if (none == DialogResult.Yes)
                        {
                            foreach (brinoria.interficies.IDocCompraLin lin in loDatos)
                            {
                                // The current line is skipped if the query returns it, so only the
                                // other associated lines are deleted here.
                                if (lin._Linea != this._Linea)
                                {
                                    dynamic dymamic7 = this._oDocumentoRef;
                                    dynamic dymamic8 = dymamic7._FindLinea(lin._Linea);
                                    // Each associated line is located by its number within the
                                    // document and deleted with false passed to _Delete.
                                    dymamic8._Delete(false);
                                    dymamic8 = null;
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
