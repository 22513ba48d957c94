/*
 * Records, for one field of a sales document line, whether a value taken from a template failed to
 * land on the line, and appends a readable incidence to a shared text. Text-like fields fail when
 * the template value is non-blank but the line's value is blank. Numeric fields fail when the
 * template value is non-zero but the line's value is zero. On failure the incidence also carries
 * the document's pending error message. Without a failure that message becomes a warning instead.
 * The message is then cleared so the next field starts clean.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;
using brinoria.docsven;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CallaBex.S50.WebView;
using log4net;
using System.Data.SqlClient;

namespace brinoria.listados.Procesos
{
    public partial class GenerarDocumentosVenta : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// tlErrorLinea is only ever set to true here and never reset, so across calls it
        /// accumulates to "some field of this line failed". Field names outside both lists never
        /// fail, but they can still produce a warning.
        /// </summary>
        private void controlErrorAsignacionCampo(string tcCampo, object toValorOrigen, object toValorDestino, dynamic toDocumento, Docsven.IDocVentaLin toLinea, int tnLineaActual, string tcArticulo, ref string tcIncidencias, ref bool tlErrorLinea)
        {
            bool llError = false;
            string lcValorOrigen = string.Empty;
            string lcValorDestino = string.Empty;
            // These labels embed _cIVA, so tcCampo must match them exactly, including case, to
            // fall into the numeric branch.
            string lcPrecioSin = "precio sin " + _cIVA;
            string lcPrecioCon = "precio con " + _cIVA;
            string lcPrecioDivisaSin = "precio divisa sin " + _cIVA;
            string lcPrecioDivisaCon = "precio divisa con " + _cIVA;
            string lcMascara = string.Empty;

            if (tcCampo == "artículo" || tcCampo == "definición" || tcCampo == "talla"
                      || tcCampo == "color" || tcCampo == "tipo de " + _cIVA
                      || tcCampo == "cuenta contable ventas" || tcCampo == "escandal")
            {
                // Convert.ToString(null) gives an empty string, so a null template value never
                // counts as an error.
                llError = !String.IsNullOrWhiteSpace(Convert.ToString(toValorOrigen)) && String.IsNullOrWhiteSpace(Convert.ToString(toValorDestino));
                if (llError)
                {
                    lcValorOrigen = "'" + Convert.ToString(toValorOrigen) + "'";
                    lcValorDestino = "'" + Convert.ToString(toValorDestino) + "'";
                }
            }
            else if (tcCampo == "cajas" || tcCampo == "unidades" || tcCampo == "peso"
                     || tcCampo == lcPrecioSin || tcCampo == lcPrecioCon
                     || tcCampo == lcPrecioDivisaSin || tcCampo == lcPrecioDivisaCon
                     || tcCampo == "coste" || tcCampo == "dto1" || tcCampo == "dto2")
            {
                // Convert.ToDecimal(null) gives 0, so a missing value reads as zero. A non-numeric
                // value throws instead of being reported.
                llError = Convert.ToDecimal(toValorOrigen) != 0m && Convert.ToDecimal(toValorDestino) == 0m;
                if (llError)
                {
                    if (tcCampo == "cajas")
                    {
                        lcMascara = mascaraCajas;
                    }
                    else if (tcCampo == "unidades")
                    {
                        lcMascara = mascaraUnidades;
                    }
                    else if (tcCampo == "peso")
                    {
                        lcMascara = mascaraPeso;
                    }
                    else if (tcCampo == lcPrecioSin || tcCampo == lcPrecioCon
                             || tcCampo == lcPrecioDivisaSin || tcCampo == lcPrecioDivisaCon
                             || tcCampo == "coste")
                    {
                        lcMascara = mascaraPrecio;
                    }
                    else if (tcCampo == "dto1" || tcCampo == "dto2")
                    {
                        lcMascara = mascaraDto;
                    }

                    // Each numeric field falls into exactly one mask branch above, so the mask is
                    // set before it is used here.
                    lcValorOrigen = Convert.ToDecimal(toValorOrigen).ToString(lcMascara);
                    lcValorDestino = Convert.ToDecimal(toValorDestino).ToString(lcMascara);
                }
            }

            if (llError)
            {
                // Entries are separated by a blank line. For example, field "cajas" with template
                // value 5 and line value 0 yields "...no se ha podido actualizar el campo CAJAS,
                // valor en plantilla 5... valor destino 0...", formatted with mascaraCajas. _Tipo
                // 1 is reported as "artículo" and any other value as "concepto facturable".
                tcIncidencias += (!String.IsNullOrWhiteSpace(tcIncidencias) ? Environment.NewLine + Environment.NewLine : "") +
                    "Linea " + tnLineaActual.ToString().Trim() + " correspondiente al " + (toLinea._oArticulo._Tipo == 1 ? "artículo" : "concepto facturable") +
                    " '" + tcArticulo + "': no se ha podido actualizar el campo " + tcCampo.ToUpper() + ", valor en plantilla " + lcValorOrigen +
                    " valor destino " + lcValorDestino + " " +
                    (!String.IsNullOrWhiteSpace(toDocumento._Mensaje_Error) ? ", mensaje de error '" + toDocumento._Mensaje_Error.Trim() + "'" : "") + ".";
                tlErrorLinea = true;
            }
            else
            {
                if (!String.IsNullOrWhiteSpace(toDocumento._Mensaje_Error))
                {
                    string lcAviso = "Linea " + tnLineaActual.ToString().Trim() + " correspondiente al " + (toLinea._oArticulo._Tipo == 1 ? "artículo" : "concepto facturable") +
                        " '" + tcArticulo + "': Aviso: '" + toDocumento._Mensaje_Error.Trim() + "'.";
                    // This skips a warning whose exact text is already recorded. Several fields of
                    // the same line can see the same document message, and this keeps it from
                    // repeating.
                    if (!tcIncidencias.Contains(lcAviso))
                    {
                        tcIncidencias = tcIncidencias + (!String.IsNullOrWhiteSpace(tcIncidencias) ? Environment.NewLine + Environment.NewLine : "") +
                            lcAviso;
                    }
                }
            }

            // The message is cleared in every case, so it is attributed to this field only and not
            // carried over into the next check.
            toDocumento._Mensaje_Error = "";
        }
    }
}
