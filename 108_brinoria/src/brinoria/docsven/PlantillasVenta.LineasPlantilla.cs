/*
 * Holds the lines of a sales template. Each line keeps its article, units, boxes, weight, size and
 * colour fields, and reads company-wide switches once when it is created. Articulos_Escandallo
 * expands the article's component list into a table. Each component's quantity is scaled by the
 * given units, and its prices are chosen by breakdown mode and by whether the article has a model.
 * DeleteLineasAsociadas strips the leading type prefixes from the line's breakdown code and asks
 * the owning template for its linked lines. After a Yes from the user, it removes those lines from
 * the template's line collection. _Calcular_Peso derives the line weight from article weight times
 * units.
 */
namespace brinoria.docsven
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Text.RegularExpressions;

    using functions;
    using ewbase;
    using @global;
    using db;
    using articulo;
    using interficies;

    using WindowsForm = System.Windows.Forms;

    // Lineas de Plantilla.
    public partial class PlantillasVenta
    {
        // Lineas de la plantilla.
        public partial class LineasPlantilla : ewManteTRel<LineasPlantilla.LineaPlantilla, LineasPlantilla.Clave>
        {
            // Linea Plantilla.
            public partial class LineaPlantilla : ILinTRel, IDocumentLinea
            {
                /// <summary>
                /// Company code read from the global variables when the line object is created;
                /// later changes to that variable do not reach an existing line.
                /// </summary>
                private readonly string _empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

                /// <summary>
                /// Feature switches for boxes, weight and size/colour are captured per line at
                /// construction; _Calcular_Peso does nothing unless the weight switch is on.
                /// </summary>
                private readonly bool _trabajaConCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas"));
                private readonly bool _trabajaConPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso"));
                private readonly bool _trabajaConTallaColor = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_color"));

                /// <summary>
                /// True when either of the two global settings is on.
                /// </summary>
                internal Boolean _llAmDefCom = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_amdefcom")) || Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ampven"));

                /// <summary>
                /// Article of this line; Articulos_Escandallo and _Calcular_Peso read its code,
                /// fields, weight and component list, and a blank code makes both treat the line as
                /// having no article.
                /// </summary>
                internal Articulo _oArticulo = new Articulo();

                protected internal ewCampo _nCajas = new ewCampo();
                protected internal ewCampo _nUnidades = new ewCampo();
                protected internal ewCampo _nPeso = new ewCampo();
                protected internal ewCampo _cTalla = new ewCampo();
                protected internal ewCampo _cColor = new ewCampo();
                protected internal ewCampo _cArticulo = new ewCampo();

                // Variables Privadas.
                private String _cPlantilla = "";
                private String _privateArticulo = "", _cDefinicion = "", _privateTalla = "", _privateColor = "", _cTipoIVA = "", _cCuenta = "";
                private String _cEscandallo = "";
                /// <summary>
                /// Current user name with a fixed _NET suffix appended.
                /// </summary>
                private String _cUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET";

                // Método que calcula los costes de las lineas de Escandallo.
                private DataTable Articulos_Escandallo(decimal tnUnidades, Boolean tlEsCaja = false)
                {
                    // Returned as is when the line has no article, so in that case the result has
                    // no columns at all and callers must not assume the component columns exist.
                    DataTable ltEscandallo = new DataTable();
                    if (String.IsNullOrWhiteSpace(_oArticulo._Codigo)) { return ltEscandallo; }

                    // Stays true unless the article has a model, and selects which pricing branch
                    // each component takes.
                    Boolean llAplicAlbaranCaja = true;
                    Int32 lnDesglose = 0;
                    string lcPaisActual = string.Empty;
                    string lcPaisComponente = string.Empty;
                    var ltEscandalloControlCanon = new DataTable();

                    // Result columns; text widths come from the owning template's configured
                    // lengths, so the line must already belong to a PlantillasVenta parent.
                    ltEscandallo = DBfunctions._Crear_DtTable(new Object[,] {
                        {"componente","string",((PlantillasVenta)loParent._ewMantePrincipal)._nLongArt,"Y"},
                        {"precio1","decimal",0,"y"},
                        {"esunicaja","boolean",0,"y"},
                        {"uniescan1","decimal",0,"y"},
                        {"uniescan2","decimal",0,"y"},
                        {"ndesglose","int",0,"y"},
                        {"nombre","string",((PlantillasVenta)loParent._ewMantePrincipal)._nLongNomArt,"Y"},
                        {"familia","string",((PlantillasVenta)loParent._ewMantePrincipal)._nLongFamilia,"Y"},
                        {"iva","string",2,"Y"},
                        {"costeart","decimal",0,"y"},
                        {"precio2","decimal",0,"y"},
                        {"precio3","decimal",0,"y"},
                        {"talla","string",((PlantillasVenta)loParent._ewMantePrincipal)._nLongTalla,"Y"},
                        {"color","string",((PlantillasVenta)loParent._ewMantePrincipal)._nLongColor,"Y"},
                        {"cajas","decimal",0,"y"}});

                    // Breakdown mode of the article; zero or below means no components are added
                    // and the structured but empty table is returned.
                    lnDesglose = Convert.ToInt16(_oArticulo._Campo("desglose"));

                    if (!string.IsNullOrWhiteSpace(_oArticulo._Campo("modelo").ToString()))
                    {
                        llAplicAlbaranCaja = false;
                    }

                    if (lnDesglose > 0)
                    {
                        // Only component types 1 and 3 are expanded; any other type gives an empty
                        // table.
                        if (Convert.ToInt16(_oArticulo._Campo("tipo_escan")) == 1 || Convert.ToInt16(_oArticulo._Campo("tipo_escan")) == 3)
                        {
                            ltEscandalloControlCanon = _oArticulo.Escandallo;

                            if (ltEscandalloControlCanon.Rows.Count != 0)
                            {
                                lcPaisActual = EW_GLOBAL._Empresa._Pais;
                                lcPaisComponente = string.IsNullOrWhiteSpace(lcPaisComponente) ? lcPaisActual : lcPaisComponente;

                                foreach (DataRow lrPos in ltEscandalloControlCanon.Rows)
                                {
                                    DataRow lrItemCalcular = ltEscandallo.NewRow();
                                    Articulo loArticulo = new Articulo();

                                    // A fresh Articulo per component, keyed by the component code,
                                    // supplies name, family, cost and the canon and box flags.
                                    loArticulo._Codigo = lrPos["componente"].ToString();

                                    // Si el componente es del mismo país o no es un artículo de canon se añade al escandallo
                                    if (lcPaisActual == lcPaisComponente || !Convert.ToBoolean(loArticulo._Campo("art_canon")))
                                    {
                                        lrItemCalcular["componente"] = loArticulo._Codigo;
                                        lrItemCalcular["esunicaja"] = Convert.ToDecimal(loArticulo._Campo("unicaja")) != 0;
                                        // Component quantity is line units times units per parent,
                                        // e.g. 3 line units with 2 per parent give 6 in both
                                        // uniescan columns.
                                        lrItemCalcular["uniescan1"] = tnUnidades * Convert.ToDecimal(lrPos["unidades"]);
                                        lrItemCalcular["uniescan2"] = tnUnidades * Convert.ToDecimal(lrPos["unidades"]);
                                        lrItemCalcular["nDesglose"] = lnDesglose;
                                        lrItemCalcular["nombre"] = loArticulo._Campo("nombre").ToString();
                                        lrItemCalcular["familia"] = loArticulo._Campo("familia").ToString();
                                        lrItemCalcular["iva"] = string.Empty;
                                        lrItemCalcular["costeart"] = loArticulo._Coste(string.Empty);
                                        lrItemCalcular["cajas"] = 0;

                                        // Size and colour are copied from the component row only
                                        // when the template works with them; otherwise they are
                                        // blanked.
                                        if (((PlantillasVenta)loParent._ewMantePrincipal)._trabajaConTallaColor)
                                        {
                                            lrItemCalcular["talla"] = lrPos["talla"].ToString();
                                            lrItemCalcular["color"] = lrPos["color"].ToString();
                                        }
                                        else
                                        {
                                            lrItemCalcular["talla"] = string.Empty;
                                            lrItemCalcular["color"] = string.Empty;
                                        }

                                        if (llAplicAlbaranCaja)
                                        {
                                            Decimal[] laDatosPvp = new decimal[4] { 0m, 0m, 0m, 0m };
                                            // Non-valued components in breakdown modes 1 and 4
                                            // carry no price at all.
                                            if (!Convert.ToBoolean(lrPos["valorado"]) && (lnDesglose == 1 || lnDesglose == 4))
                                            {
                                                lrItemCalcular["precio1"] = 0.0M;
                                                lrItemCalcular["precio2"] = 0.0M;
                                                lrItemCalcular["precio3"] = 0.0M;
                                            }
                                            else
                                            {
                                                // A component price of 0 that was not entered
                                                // manually is replaced from laDatosPvp; any other
                                                // value, including a manual zero, is used as given.
                                                if (!Convert.ToBoolean(lrPos["pmanual"]) && Convert.ToDecimal((lrPos["pvp"])) == 0m)
                                                {
                                                    lrItemCalcular["precio1"] = laDatosPvp[0];
                                                }
                                                else
                                                {
                                                    lrItemCalcular["precio1"] = Convert.ToDecimal(lrPos["pvp"]);
                                                }

                                                // Canon articles always get zero in the second and
                                                // third price.
                                                if (!Convert.ToBoolean(loArticulo._Campo("art_canon")))
                                                {
                                                    lrItemCalcular["precio2"] = laDatosPvp[1];
                                                    lrItemCalcular["precio3"] = laDatosPvp[2];
                                                }
                                                else
                                                {
                                                    lrItemCalcular["precio2"] = 0;
                                                    lrItemCalcular["precio3"] = 0;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // With a model, the component's own pvp is used when
                                            // the breakdown mode is above 1 or the component is
                                            // valued, e.g. mode 1 and not valued gives 0; the
                                            // second and third prices are not set in this branch.
                                            lrItemCalcular["precio1"] = lnDesglose > 1 || Convert.ToBoolean(lrPos["valorado"]) ? Convert.ToDecimal(lrPos["pvp"]) : 0m;
                                        }

                                        ltEscandallo.Rows.Add(lrItemCalcular);

                                        lrItemCalcular = null;
                                    }
                                }
                            }
                        }
                    }

                    // Borramos datable para liberar memoria.
                    FUNCTIONS._DisposeDatatable(ref ltEscandalloControlCanon);

                    return ltEscandallo;
                }

                private Int32 Posicion_Primer_Numero_String(string tcCadena)
                {
                    Regex loReg;
                    Match loMatch;

                    var lnPosicion = 0;

                    // Matches any run of the prefixes AMP, LIN, REG and TYC at the start of the
                    // string; because of the star it also succeeds with an empty match.
                    loReg = new Regex("^(?:AMP|LIN|REG|TYC)*");

                    loMatch = loReg.Match(tcCadena);

                    if (loMatch.Success)
                    {
                        // Result is the length of that prefix run, e.g. REG15 gives 3, AMPREG15
                        // gives 6 and 15 gives 0; callers use it as the start of the remaining
                        // code.
                        lnPosicion = loMatch.Length;
                    }

                    if (lnPosicion < 0)
                    {
                        lnPosicion = 0;
                    }

                    return lnPosicion;
                }

                // Método para el borrado de lineas de regalos/ampliación, desglose relacionados.
                protected internal void DeleteLineasAsociadas(bool tlMensaje = false)
                {
                    Boolean llContinuar = false;
                    String lcComp = "";

                    // Lines whose breakdown code contains LIN or TYC are left alone; for the
                    // others the code after the leading prefixes is kept, e.g. REG 15 becomes 15
                    // after trimming.
                    if (!string.IsNullOrWhiteSpace(_Escandallo))
                    {
                        if (!_Escandallo.Contains("LIN") && !_Escandallo.Contains("TYC"))
                        {
                            llContinuar = true;
                            Int32 lnPos = Posicion_Primer_Numero_String(_Escandallo);

                            lcComp = _Escandallo.Substring(lnPos).Trim();
                        }
                    }

                    // Borramos lineas asociadas.
                    if ((llContinuar && !lcComp.Contains("REG")) && !lcComp.Contains("AMP"))
                    {
                        var lttAsociados = ((PlantillasVenta)loParent._ewMantePrincipal)._Consultar_Asociadas(lcComp, 0);
                        if (lttAsociados.Count > 0)
                        {
                            var lcMessage = "";
                            // The message wording depends on the first three characters of the
                            // unstripped code: REG asks about gifts, AMP about the definition
                            // extension, anything else about the sale breakdown.
                            if (_Escandallo.Substring(0, 3) == "REG")
                                lcMessage = "Este producto dispone de regalo.\n¿Desea borrar los productos de regalo?";
                            else if (_Escandallo.Substring(0, 3) == "AMP")
                                lcMessage = "Este producto dispone de ampliación de definición.\n¿Desea borrar la ampliación de definición?";
                            else
                                lcMessage = "Este producto dispone de desglose en venta.\n¿Desea borrar los productos asociados?";

                            // Nothing is deleted unless the user answers Yes, which is also the
                            // default button.
                            if (FUNCTIONS._MessageBox(lcMessage, WindowsForm.MessageBoxButtons.YesNo, WindowsForm.MessageBoxIcon.Question, WindowsForm.MessageBoxDefaultButton.Button1, WindowsForm.DialogResult.Yes, true, "") == WindowsForm.DialogResult.Yes)
                            {
                                foreach (LineaPlantilla lstLin in lttAsociados)
                                {
                                    // Each associated entry is matched by line number against the
                                    // parent's current line items, and the match is deleted
                                    // through the parent's line collection.
                                    dynamic loLinea = ((PlantillasVenta)loParent._ewMantePrincipal)._Lineas._Items.ToList<LineaPlantilla>().Find(lnLinea => lnLinea._Linea == lstLin._Linea);

                                    ((PlantillasVenta)loParent._ewMantePrincipal)._Lineas._DeleteItem(loLinea);
                                }
                            }
                        }
                    }
                }

                // Peso de Linea.
                public void _Calcular_Peso(decimal tnPeso = 0m)
                {
                    // Weight is only maintained when the company works with weights.
                    if (_trabajaConPeso)
                    {
                        // Calcular el peso en Kgs por línea.
                        decimal lnPeso = string.IsNullOrWhiteSpace(_oArticulo._Codigo) ? 0.0M : _oArticulo._Peso;

                        // An article with zero weight, or no article at all, resets the line
                        // weight to 0 whatever tnPeso is.
                        if (lnPeso != 0.0M)
                        {
                            // A non-zero tnPeso leaves the stored weight as it is; with tnPeso 0
                            // the weight becomes article weight times units, e.g. 0.5 times 4
                            // units gives 2, written to both old and new values.
                            if (tnPeso == 0.0M)
                            {
                                _nPeso._OldVal = _nPeso._NewVal = lnPeso * _Unidades;
                            }
                        }
                        else
                            _nPeso._OldVal = _nPeso._NewVal = 0;
                    }
                }

               // Método que busca las lineas asociadas.
               private List<LineaPlantilla> _Lineas_Asociadas()
                {
                    // Associated lines are looked up by the full breakdown code together with this
                    // line's own number.
                    return ((PlantillasVenta)loParent._ewMantePrincipal)._Consultar_Asociadas(_Escandallo, _Linea);
                }
            }
        }

    }
}
