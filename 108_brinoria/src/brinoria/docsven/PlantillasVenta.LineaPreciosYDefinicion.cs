/*
 * Recalculates the prices of a sales-template line from the article's tariff prices and offers to
 * add the article's extended description as comment lines. _Recalcular_Precios picks a tariff and
 * chooses one of four price fields, depending on whether that tariff includes VAT and whether the
 * document currency is the base currency. It reads the current value of that field, and may
 * replace it with the article's price for that tariff. The price is then converted into the
 * document currency and written back to the same field. _Ampliacion_Definicion splits the
 * article's "nombre2" text into lines, and LineasRelacionadasDefinicion asks the user before
 * passing each line to loParent._AnadirComentarios.
 */
#define TRACE

using System;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using log4net;
using Newtonsoft.Json;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class PlantillasVenta : ewMante
    {
        public partial class LineasPlantilla : ewManteTRel<LineasPlantilla.LineaPlantilla, LineasPlantilla.Clave>
        {
            public partial class LineaPlantilla : ILinTRel, IDocumentLinea
            {

                #region "filtros"
                #endregion

                #region "Precios"
                #endregion

                #region "Escandallo"
                #endregion

                #region "Precios"
                public void _Recalcular_Precios(string tcTarifa = "")
                {
                    // Lines whose _Escandallo ends in "REG" keep their stored prices and are never
                    // recalculated.
                    if (!string.IsNullOrWhiteSpace(this._Articulo) && !string.IsNullOrWhiteSpace(this._Escandallo) && this._Escandallo.EndsWith("REG", StringComparison.Ordinal))
                    {
                        return;
                    }
                    // An empty or whitespace tcTarifa falls back to the parent document's tariff.
                    string lcTarifa = !string.IsNullOrWhiteSpace(tcTarifa) ? tcTarifa : ((PlantillasVenta)loParent._ewMantePrincipal)._nTarifa;
                    // For an accounting advisor the company tariff replaces any tariff, even one
                    // passed in explicitly.
                    if (loParent.esAsesorContable())
                    {
                        lcTarifa = EW_GLOBAL._Empresa._TarifaCF;
                    }
                    decimal lnPrecio = 0;
                    string lcDivisa = ((PlantillasVenta)loParent._ewMantePrincipal)._Divisa;
                    // The starting value is the line's stored price from the field this call will
                    // later write. If _CalcularPrecio is true, that stored value is only converted
                    // and written back.
                    if (((PlantillasVenta)loParent._ewMantePrincipal).esTarifaIVAIncluido(lcTarifa))
                    {
                        // EL PRECIO SE DEBERÍA SACAR EN LA DIVISA DEL DOCUMENTO

                        lnPrecio = (lcDivisa == EW_GLOBAL._Moneda._Codigo) ? _PrecioIVA : _PrecioDivisaIVA; 
                    }
                    else
                    {
                        // EL PRECIO SE DEBERÍA SACAR EN LA DIVISA DEL DOCUMENTO
                        lnPrecio = (lcDivisa == EW_GLOBAL._Moneda._Codigo) ? _Precio : _PrecioDivisa;
                    }

                    if(!_CalcularPrecio)
                    {
                        // In either lookup branch, if no matching price is found, lnPrecio keeps
                        // the stored value rather than becoming zero.
                        if (_oArticulo._Con_TallasyColores && _oArticulo._PreciosDistintos == 2)
                        {
                            foreach (brinoria.articulo.Articulo.PreciosTyC.PrecioTyC loPrecioTyC in _oArticulo._PreciosTyC)
                            {
                                // Size and colour are compared after trimming, while the tariff
                                // must match exactly; the first matching entry wins.
                                if (loPrecioTyC._Talla.Trim() == this._Talla.Trim() && loPrecioTyC._Color.Trim() == this._Color.Trim() && loPrecioTyC._Tarifa == lcTarifa)
                                {
                                    lnPrecio = loPrecioTyC._Pvp;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            brinoria.articulo.Articulo.Precios.Precio loPrecio = _oArticulo._Precios._GetItem("_Tarifa", lcTarifa, true);
                            if (loPrecio != null)
                            {
                                lnPrecio = loPrecio._Pvp;
                            }
                        }
                    }

                    // A zero price clears all four price fields, not only the one chosen above.
                    if (lnPrecio != 0)
                    {
                        string lcDivisaTarifa = ((PlantillasVenta)loParent._ewMantePrincipal).divisaTarifa(lcTarifa);
                        decimal pnPrecioTarifa = lnPrecio;

                        // Conversion happens only when the tariff currency differs from the
                        // document currency. The rate comes from the tariff currency when the
                        // document is in the base currency, and from the document currency
                        // otherwise.
                        if (lcDivisa != lcDivisaTarifa)
                        {
                            // CONVERTIR PRECIO SI SE DEBE
                            if (lcDivisa == EW_GLOBAL._Moneda._Codigo)
                            {
                                pnPrecioTarifa = Divisa._Convertir_Importe_Moneda(lnPrecio, lcDivisaTarifa, lcDivisa, Divisa._Ultima_Cotizacion(lcDivisaTarifa), 10);
                            }
                            else
                            {
                                pnPrecioTarifa = Divisa._Convertir_Importe_Moneda(lnPrecio, lcDivisaTarifa, lcDivisa, Divisa._Ultima_Cotizacion(lcDivisa), 10);
                            }
                        }

                        // The result goes into exactly one field, chosen by the same two
                        // conditions used when it was read, so the other three keep their values.
                        if (((PlantillasVenta)loParent._ewMantePrincipal).esTarifaIVAIncluido(lcTarifa))
                        {
                            // EL PRECIO SE DEBERÍA SACAR EN LA DIVISA DEL DOCUMENTO

                            if (lcDivisa == EW_GLOBAL._Moneda._Codigo)
                            {
                                _PrecioIVA = pnPrecioTarifa;
                            }
                            else
                            {
                                _PrecioDivisaIVA = pnPrecioTarifa;
                            }
                        }
                        else
                        {
                            // EL PRECIO SE DEBERÍA SACAR EN LA DIVISA DEL DOCUMENTO
                            if (lcDivisa == EW_GLOBAL._Moneda._Codigo)
                            {
                                _Precio = pnPrecioTarifa;
                            }
                            else
                            {
                                _PrecioDivisa = pnPrecioTarifa;
                            }
                        }

                    }
                    else
                    {
                        _Precio = 0;
                        _PrecioIVA = 0;
                        _PrecioDivisa = 0;
                        _PrecioDivisaIVA = 0;
                    }
                }

                private void _Ampliacion_Definicion()
                {
                    if (_llAmDefCom)
                    {
                        // Removing "\r" lets Windows line breaks split cleanly; for example,
                        // "A\r\nB\r\n" becomes "A\nB" and splits into ["A","B"].
                        string lcDefTmp = Convert.ToString(_oArticulo._Campo("nombre2")).Replace("\r", "").Trim();
                        string[] taDefinicion = lcDefTmp.Split('\n');
                        LineasRelacionadasDefinicion(taDefinicion);
                    }
                }

                private void LineasRelacionadasDefinicion(string[] taLineas)
                {
                    int lnTope = taLineas.Count();
                    // Only one trailing blank element is dropped. An empty "nombre2" splits into
                    // [""], so lnTope falls to 0 and no prompt is shown.
                    if (lnTope > 0 && string.IsNullOrWhiteSpace(taLineas[lnTope - 1]))
                        lnTope--;
                    if (lnTope>0)
                    {
                        // The default button is No, and a No answer returns without changing the
                        // template.
                        DialogResult loResult = FUNCTIONS._MessageBox("El " + (loParent.esAsesorContable()?"concepto":"artículo") + " tiene ampliación de definición." + Environment.NewLine + "Puedes añadirla a la plantilla o que solo se añada automáticamente en el momento de la generación de los documentos. " + Environment.NewLine + Environment.NewLine + "¿Desea añadir la ampliación a las líneas de la plantilla?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
                        if (loResult == DialogResult.No)
                            return;
                        // The text from AsiAmpliacionDefinicion is computed once and passed with
                        // every added line.
                        string lcMenAsi = AsiAmpliacionDefinicion();
                        // Blank lines in the middle of the description are still added as comment
                        // lines.
                        for (int i = 0; i < lnTope; i++)
                        {
                            loParent._AnadirComentarios(taLineas[i], lcMenAsi);
                        }
                    }
                }

                #endregion


            }
        }

    }
}
