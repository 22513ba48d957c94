/*
 * Asks the user, through the owning document's message box, whether to keep or change a purchase
 * line price that differs from the price taken from supplier references or segmented discounts.
 * The prompt is built from the line's size and colour names, the price type and the two prices,
 * and the answer to one Yes/No dialog becomes the boolean returned to the caller.
 */
namespace brinoria.docscompra
{
    using System;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    using brinoria.articulo;
    using brinoria.interficies;

    using Microsoft.CSharp;
    using System.Linq.Expressions;
    using Newtonsoft.Json;
    using System.Web;
    using Microsoft.VisualBasic;

    partial class DocsCompra
    {

        public partial class ewDocCompraLin : IDocCompraLin
        {
            /// <summary>
            /// Returns the result of a single Yes/No dialog. tnTipoPrecio picks the wording of the
            /// price source and which parts of the message appear, while llManual picks between the
            /// manual-price prompt and the change prompt.
            /// </summary>
            private bool MensajeValidacion(int tnTipoPrecio, bool llManual, decimal tnPrecioActual, decimal tnPrecioAnterior)
            {
                bool bContinuar = false;
                string lcTalla = string.Empty, lcColor = string.Empty, lcMsg = string.Empty;

                if (!string.IsNullOrWhiteSpace(_Talla))
                {
                    lcTalla = new Talla(_Talla)._Nombre;
                }

                if (!string.IsNullOrWhiteSpace(_Color))
                {
                    lcColor = new Colores(_Color)._Nombre;
                }

                // The size and colour suffix is built only when both names resolve to non-blank
                // text, so a line with only a size, or only a colour, gets an empty suffix.
                if (!string.IsNullOrWhiteSpace(lcTalla) && !string.IsNullOrWhiteSpace(lcColor))
                {
                    lcMsg = "(Talla: " + lcTalla + ", Color: " + lcColor + ")";
                }

                string msg;
                // RefPro, RefProTal and RefProTalCol name the source as supplier references. Every
                // other price type, DtoSeg and DtoSegTal included, is named as segmented
                // discounts.
                bool Esestreferenciaproveedor = tnTipoPrecio == (int)TiposTarifasPrecios.RefPro || tnTipoPrecio == (int)TiposTarifasPrecios.RefProTal || tnTipoPrecio == (int)TiposTarifasPrecios.RefProTalCol;
                if (Esestreferenciaproveedor == true)
                {
                    msg = "las referencias del proveedor";
                }
                else
                {
                    msg = "los descuentos segmentados";
                }

                if (llManual == true)
                {
                    string msgpreciosuperior = "Ha especificado un precio superior al de " + msg + " para este artículo." + Environment.NewLine + Environment.NewLine + " ¿Desea continuar?";
                    if (_oDocumentoRef._MessageBox(msgpreciosuperior, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                    {
                        bContinuar = false;
                    }
                    else
                    {
                        bContinuar = true;
                    }
                }
                else
                {
                    string lcMensaje = "";
                    string lcDescuentos = "";
                    // The discount-change note is left out only for RefPro and DtoSeg. For
                    // example, RefProTalCol gets the note.
                    switch (tnTipoPrecio)
                    {
                        case (int)TiposTarifasPrecios.RefPro:
                        case (int)TiposTarifasPrecios.DtoSeg:
                            lcDescuentos = "";
                            break;
                        default:
                            lcDescuentos = "Ha variado algún descuento aplicado actualmente." + Environment.NewLine + Environment.NewLine;
                            break;
                    }

                    // RefProTal and DtoSegTal never show the price comparison. Other types show it
                    // only when the two prices differ: 10 against 12 lists both prices with the
                    // document's currency symbol, while 10 against 10 adds nothing.
                    switch (tnTipoPrecio)
                    {
                        case (int)TiposTarifasPrecios.RefProTal:
                        case (int)TiposTarifasPrecios.DtoSegTal:
                            break;
                        default:
                            if (tnPrecioActual != tnPrecioAnterior)
                            {
                                lcMensaje = "El precio del artículo " + lcMsg + " para este proveedor ha variado: " + Environment.NewLine + Environment.NewLine + " - Precio del documento : " + Convert.ToString(tnPrecioActual) + " (" + _oDocumentoRef._ObtenerSimboloDivisa(_oDocumentoRef._oDivisa, _oDocumentoRef._Cabecera) + ")" + Environment.NewLine + " - Precio de " + msg + " : " + Convert.ToString(tnPrecioAnterior) + " (" + _oDocumentoRef._ObtenerSimboloDivisa(_oDocumentoRef._oDivisa, _oDocumentoRef._Cabecera) + ")" + Environment.NewLine + Environment.NewLine;
                            }
                            break;
                    }

                    // With RefPro and equal prices, both parts are empty, so the dialog shows only
                    // the closing question.
                    lcMensaje = lcMensaje + lcDescuentos + "¿Desea cambiarlo?";

                    // A Yes answer makes this branch return true, and any other answer returns
                    // false.
                    if (_oDocumentoRef._MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
                    {
                        bContinuar = true;
                    }
                    else
                    {
                        bContinuar = false;
                    }
                }
                return bContinuar;
            }
        }
    }
}
