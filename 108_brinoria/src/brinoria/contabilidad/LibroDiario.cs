/*
 * Chooses the report layout file and the ordered list of data columns for a journal listing from
 * the options a user picked. `_ReportFile` reads the book type from option "nBorradorOficialOf"
 * into `tipoLibro`. It then walks the secondary-accounts, vertical, grouping, ordering, VAT,
 * reference and observation flags to a report name. `_ReportColumns` reloads the options, rebuilds
 * the entity definitions and appends column names from the fixed lists below, picking currency
 * variants through `ListadoConDivisa`. `tipoLibro` is assigned by `_ReportFile` and read by
 * `_ReportColumns` and `ListadoConDivisa`, which do not assign it themselves.
 */
using System;
using System.Collections.Generic;

///Imports necesarios
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

///Fin imports necesarios

namespace brinoria.contabilidad
{
    public partial class LibroDiario: brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Analytic grouping that selects both the report file and the column set. It starts as
        /// `Sin_agrupar`, which `_ReportFile` handles in the same branch as unknown values.
        /// </summary>
        TipoAgrupacion agrupacionAnalitica = TipoAgrupacion.Sin_agrupar;
        private ewlabel loLabelAgrupado;
        private txtFiltroAgrupacionAnalitica loComboAgrupado;
        private ewcheckbox loCheckOrdenado;

        /// <summary>
        /// Filter text fragments; each starts as an empty string rather than null.
        /// </summary>
        string _cFiltroFecha="";
        string _cFiltrosFormulario="";
        string _cFiltrocuenta="";
        string _cFiltroPlan="";
        string _cFiltroSecN1 ="";
        string _cFiltroSecN2 ="";
        string _cFiltroCodigoAnalitico="";
        string _cFiltroNivel1="";
        string _cFiltroNivel2 = "";
        string _cFiltroNivel3 = "";
        string _cFiltroNivel4 = "";
        /// <summary>
        /// Column name for grouping; "denominacion" also appears in both base column lists.
        /// </summary>
        readonly string nombreColumnaAgupacion = "denominacion";

        /// <summary>
        /// These readonly values are read once from global variables when the listing object is
        /// created, since field initializers run before the constructor body. `Convert.ToString`
        /// turns a null variable into an empty string.
        /// </summary>
        readonly String _cAnyActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        readonly string nombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        /// <summary>
        /// Configured length of account codes; `Convert.ToInt32` gives 0 if the stored value is
        /// null.
        /// </summary>
        readonly int _lnLenCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        readonly string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// True only when "wl_secundar" is true and "wn_TipoProd" converts to a number above 0. For
        /// example, `wl_secundar` true with `wn_TipoProd` 0 gives false.
        /// </summary>
        readonly bool _lUsarSecundariasFlag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar")) && Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd", 0)) > 0;
        /// <summary>
        /// When true, the ungrouped non-ordered column sets leave out the level-2 analytic columns.
        /// </summary>
        readonly bool _lColSecUnico = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secunico"));

        /// <summary>
        /// Listing option flags. Of these, the report and column getters read `incluirSecundarias`,
        /// `imprimirVertical`, `incluirObservaciones`, `incluirDatosIva`, `ordenadoPlanAnalitico`
        /// and `incluirreferencia`.
        /// </summary>
        bool excluirAsientoApertura;
        bool excluirAsientoCierre;
        bool desglosarAperturaRegularizacionCierre;
        bool excluirImportesCero;
        bool excluirSubtotales;
        bool imprimirVertical;
        bool incluirObservaciones;
        bool incluirDatosIva;
        bool incluirAcumulados;
        bool incluirSecundarias;
        bool ordenadoPlanAnalitico;
        bool _lAgrupadoporejercicio;
        bool incluirreferencia;
        bool usarLineasSeparacion;
        int ordenacionFecha;
        /// <summary>
        /// Book type cast from an integer option in `_ReportFile`. The monthly official and draft
        /// values change which report and columns are used.
        /// </summary>
        eTipoLibro tipoLibro;
        eNivelCuentas nivelCuentas;

        bool usarFiltroCuentas;
        bool usarFiltroSecundarias;
        bool usarFiltroNivel1;
        bool usarFiltroNivel2;
        bool usarFiltroNivel3;
        bool usarFiltroNivel4;

        /// <summary>
        /// Columns for the monthly official book, appended after the optional "multiejercicio" and
        /// before the optional "referencia".
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposMensual = new System.Collections.Generic.List<string>()
        {
            "cuenta",
            "definicion",
            "debe",
            "haber"
        };

        /// <summary>
        /// Base columns used whenever the listing is not in currency mode; list order is the column
        /// order appended.
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposBase = new System.Collections.Generic.List<string>()
        {
            "GroupSageReports2",
            "GroupSageReports3",
            "asiento",
            "fecha",
            "cuenta",
            "denominacion",
            "definicion",
            "debe",
            "haber"
        };

        /// <summary>
        /// Currency variant of the base list: it adds "divisa" after "definicion" and a `divisa_`
        /// amount after each of "debe" and "haber".
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposBaseDivisa = new System.Collections.Generic.List<string>()
        {
            "GroupSageReports2",
            "GroupSageReports3",
            "asiento",
            "fecha",
            "cuenta",
            "denominacion",
            "definicion",
            "divisa",
            "debe",
            "divisa_debe",
            "haber",
            "divisa_haber"
        };

        /// <summary>
        /// Level-1 analytic columns, used for the ungrouped and `Nivel_1` cases when the listing is
        /// not ordered by analytic plan.
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposSecundarias = new System.Collections.Generic.List<string>()
        {
            "plananalitico",
            "nivelanalitico1",
            "debena1",
            "haberna1",
        };

        /// <summary>
        /// Level-2 additions, appended after the level-1 list only for the ungrouped case when
        /// `_lColSecUnico` is false.
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposSecundariasConNivel2 = new System.Collections.Generic.List<string>()
        {
            "nivelanalitico2",
            "debena2",
            "haberna2"
        };

        /// <summary>
        /// Currency counterpart of the level-1 analytic list, with a `divisa_` amount after each
        /// amount.
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposSecundariasDivisa = new System.Collections.Generic.List<string>()
        {
            "plananalitico",
            "nivelanalitico1",
            "debena1",
            "divisa_debena1",
            "haberna1",
            "divisa_haberna1",
        };

        /// <summary>
        /// Currency counterpart of the level-2 additions.
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposSecundariasDivisaConNivel2 = new System.Collections.Generic.List<string>()
        {
            "nivelanalitico2",
            "debena2",
            "divisa_debena2",
            "haberna2",
            "divisa_haberna2"
        };

        /// <summary>
        /// VAT columns, appended near the end when `incluirDatosIva` is set, before any
        /// "referencia".
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposIva = new System.Collections.Generic.List<string>()
        {
            "factura",
            "cuentaiva",
            "nombrecontrapartida",
            "baseimp",
            "importeiva",
            "porcen_iva",
            "porcen_rec"
        };

        /// <summary>
        /// Currency counterpart of the VAT columns, with `divisa_` amounts after the base and tax
        /// amounts.
        /// </summary>
        readonly System.Collections.Generic.List<string> listaCamposIvaDivisa = new System.Collections.Generic.List<string>()
        {
            "factura",
            "cuentaiva",
            "nombrecontrapartida",
            "baseimp",
            "divisa_baseimp",
            "importeiva",
            "divisa_importeiva",
            "porcen_iva",
            "porcen_rec"
        };

        /// <summary>
        /// Company-wide currency switch; `ListadoConDivisa` combines it with the book type.
        /// </summary>
        readonly bool _usarDivisa = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaconta"));

        public LibroDiario()
        {
            _Imprimir_CambiarFecha = true;
            _Imprimir_CambiarNumPagina = true;
            VerImportes0 = true;
        }

        /// <summary>
        /// The file name is passed on by value, so the caller's `ref` string is left unchanged by
        /// this method.
        /// </summary>
        public override bool _ExportarCSV(ref string tcNombreFichero)
        {
            return ExportacionCSVGenerica(tcNombreFichero);
        }

        public override string _ReportFile
        {
            get
            {
                // Any integer converts to `eTipoLibro` without error, including values outside the
                // enum. The default 0 is used when the option is absent.
                tipoLibro = (eTipoLibro)_Opcion_Entero("nBorradorOficialOf", 0);
                //Actualización Librodiario a sage50 2021.3
                if (tipoLibro == eTipoLibro.OficialMensual)
                {
                    // Returns before `recuperarOpcionesListado` runs, so the monthly book's report
                    // file does not depend on any other option.
                    return "list_LibroDiarioMensual.report";
                }
                // Options must be loaded before the flags below are read; otherwise the branches
                // would use values from an earlier call.
                recuperarOpcionesListado();

                if (incluirSecundarias)
                {
					// With secondary accounts, vertical layouts choose by grouping. Only the
					// ungrouped case looks further, at the plan ordering and the reference and
					// observation flags; VAT data is not checked here.
					if (imprimirVertical)
					{
						switch (agrupacionAnalitica)
						{
							case TipoAgrupacion.Plan:
                                return "list_LibroDiarioCompleto_vertical.opc102.report";
							case TipoAgrupacion.Nivel_1:
                                return "list_LibroDiarioCompleto_vertical.opc103.report";
							case TipoAgrupacion.Nivel_2:
                                return "list_LibroDiarioCompleto_vertical.opc104.report";
							case TipoAgrupacion.Codigo_analitico:
                                return "list_LibroDiarioCompleto_vertical.opc105.report";
							case TipoAgrupacion.Sin_agrupar:
							default:
								// Ordered by analytic plan: both reference and observations give
								// OPA.103, reference alone gives OPA.102, and observations alone
								// give OPA.101. Neither flag gives the Basico file.
								if (ordenadoPlanAnalitico)
                                {
                                    if (incluirreferencia && incluirObservaciones)
                                    {
                                        return "list_LibroDiarioCompleto_vertical.OPA.103.report";
                                    }
                                    else if (incluirreferencia)
                                    {
                                        return "list_LibroDiarioCompleto_vertical.OPA.102.report";
                                    }
                                    else if (incluirObservaciones)
                                    {
                                        return "list_LibroDiarioCompleto_vertical.OPA.101.report";
                                    }
                                    return "list_LibroDiarioCompleto_vertical.OPA.Basico.report";
                                }
                                return "list_LibroDiarioCompleto_vertical.report";
						}
					}
					else
					{
						// Landscape layout with secondaries. Each grouping has an A/B pair when
						// ordered by plan: A only when VAT data, observations and reference are
						// all off, B otherwise.
						switch (agrupacionAnalitica)
						{
							case TipoAgrupacion.Plan:
                                if (ordenadoPlanAnalitico)
                                {
                                    // For example, observations on with VAT and reference off
                                    // fails the all-false test and yields OPA.102B.
                                    if (incluirDatosIva == false && incluirObservaciones == false && incluirreferencia == false) { return "list_LibroDiarioCompleto.OPA.102A.report"; }
                                    else { return "list_LibroDiarioCompleto.OPA.102B.report"; }
                                }
                                return "list_LibroDiarioCompleto.opc102.report";
							case TipoAgrupacion.Nivel_1:
                                if (ordenadoPlanAnalitico)
                                {
                                    if (incluirDatosIva == false && incluirObservaciones == false && incluirreferencia == false) { return "list_LibroDiarioCompleto.OPA.103A.report"; }
                                    else { return "list_LibroDiarioCompleto.OPA.103B.report"; }
                                }
                                return "list_LibroDiarioCompleto.opc103.report";
							case TipoAgrupacion.Nivel_2:
                                if (ordenadoPlanAnalitico)
                                {
                                    if (incluirDatosIva == false && incluirObservaciones == false && incluirreferencia == false) { return "list_LibroDiarioCompleto.OPA.104A.report"; }
                                    else { return "list_LibroDiarioCompleto.OPA.104B.report"; }
                                }
                                return "list_LibroDiarioCompleto.opc104.report";
							case TipoAgrupacion.Codigo_analitico:
                                if (ordenadoPlanAnalitico)
                                {
                                    if (incluirDatosIva == false && incluirObservaciones == false && incluirreferencia == false) { return "list_LibroDiarioCompleto.OPA.105A.report"; }
                                    else { return "list_LibroDiarioCompleto.OPA.105B.report"; }
                                }
                                return "list_LibroDiarioCompleto.opc105.report";
							case TipoAgrupacion.Sin_agrupar:
							default:
                                // Ungrouped and ordered by plan. Without VAT, currency mode with
                                // all currencies, or with a configured currency different from the
                                // company currency, gives 101A; any other case gives the plain OPA
                                // file. VAT data always gives 101B.
                                if (ordenadoPlanAnalitico)
                                {
                                    if (incluirDatosIva == false)
                                    {
                                        // The conditional yields false whenever `ListadoConDivisa`
                                        // is false, so the currency settings are only consulted in
                                        // currency mode.
                                        if (ListadoConDivisa() ? _DivisaConfig._DivisaTodas || _DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo : false) { return "list_LibroDiarioCompleto.OPA.101A.report"; }
                                        else { return "list_LibroDiarioCompleto.OPA.report"; }
                                    }
                                    else { return "list_LibroDiarioCompleto.OPA.101B.report"; } //Si hay datos de Iva no podemos tener detalle por Plan analítico en estas posiciones
                                }
                                return "list_LibroDiarioCompleto.report";
						}
					}
				}
				else
				{
					// Without secondaries, VAT data picks the same report whatever the
					// orientation; otherwise orientation picks the reduced vertical or landscape
					// file.
					if (incluirDatosIva == true)
					{
						return "list_LibroDiario.report";
					}
					else
					{
						if (imprimirVertical == true)
						{
							return "list_LibroDiarioReducido_vertical.report";
						}
						else
						{
							return "list_LibroDiarioReducido.report";
						}
					}	
				}
			}
        }

        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                // Options are reloaded here too because the column getter may run on its own, and
                // every branch below depends on them.
                recuperarOpcionesListado();

                // A new dictionary each call keeps repeated calls from hitting `Dictionary.Add`'s
                // exception on duplicate keys.
                _dicDefEntidades = new System.Collections.Generic.Dictionary<string, brinoria.interficies.IDefEntidad>();

                List<String> lista = new List<string>();
                //Actualización Librodiario a sage50 2021.3
                if (tipoLibro == eTipoLibro.OficialMensual)
                {
                    // The monthly book only needs the account entity; the entries and columns
                    // below are never built for it.
                    _dicDefEntidades.Add("cuenta", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                    // More than one exercise adds "multiejercicio" as the first column.
                    if (_Ejercicios.Length > 1)
                    {
                        lista.Add("multiejercicio");
                    }

                    lista.AddRange(listaCamposMensual);

                    if (incluirreferencia)
                    {
                        lista.Add("referencia");
                    }

                    return lista;
                }

                // `asientonav`'s `_Relacion` names the "linea" key added on the next line, and
                // only `asientonav` sets `_Empresa` to true.
                _dicDefEntidades.Add("asientonav", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "NUMERO", _Relacion = "linea", _Empresa = true });
                _dicDefEntidades.Add("linea", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "LINEA", _Relacion = "" });
                _dicDefEntidades.Add("cuenta", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // The "multiejercicio" column again leads the list when several exercises are
                // selected.
                if (_Ejercicios.Length > 1)
                {
                    lista.Add("multiejercicio");
                }

                // When ordered by plan, the analytic key columns come first, before the base
                // columns. The ungrouped case always includes "nivelanalitico2", regardless of
                // `_lColSecUnico`.
                if (ordenadoPlanAnalitico)
                {
                    switch (agrupacionAnalitica)
                    {
                        case TipoAgrupacion.Sin_agrupar:
                            lista.AddRange(new string[] { "plananalitico", "nivelanalitico1", "nivelanalitico2" });
                            break;
                        case TipoAgrupacion.Plan:
                            lista.AddRange(new string[] { "plananalitico" });
                            break;
                        case TipoAgrupacion.Nivel_1:
                            lista.AddRange(new string[] { "plananalitico", "nivelanalitico1" });
                            break;
                        case TipoAgrupacion.Nivel_2:
                            lista.AddRange(new string[] { "plananalitico", "nivelanalitico2" });
                            break;
                        case TipoAgrupacion.Codigo_analitico:
                            lista.AddRange(new string[] { "plananalitico", "codigoanalitico", "nombreanalitico" });
                            break;
                    }

                    if (ListadoConDivisa())
                    {
                        lista.AddRange(listaCamposBaseDivisa);
                    }
                    else
                    {
                        lista.AddRange(listaCamposBase);
                    }

                    // In the ordered case only amount columns follow the base list. The grouping
                    // decides whether they are for level 1, level 2 or both.
                    if (incluirSecundarias)
                    {
                        if (ListadoConDivisa())
                        {
                            switch (agrupacionAnalitica)
                            {
                                case TipoAgrupacion.Sin_agrupar:
                                    // Ungrouped in currency mode gives eight amount columns, level
                                    // 1 followed by level 2, each with its currency counterpart.
                                    lista.AddRange(new string[] { "debena1", "divisa_debena1", "haberna1", "divisa_haberna1", "debena2", "divisa_debena2", "haberna2", "divisa_haberna2" });
                                    break;
                                case TipoAgrupacion.Plan:
                                case TipoAgrupacion.Nivel_1:
                                case TipoAgrupacion.Codigo_analitico:
                                    lista.AddRange(new string[] { "debena1", "divisa_debena1", "haberna1", "divisa_haberna1" });
                                    break;
                                case TipoAgrupacion.Nivel_2:
                                    lista.AddRange(new string[] { "debena2", "divisa_debena2", "haberna2", "divisa_haberna2" });
                                    break;
                            }
                        }
                        else
                        {
                            switch (agrupacionAnalitica)
                            {
                                case TipoAgrupacion.Sin_agrupar:
                                    lista.AddRange(new string[] { "debena1", "haberna1", "debena2", "haberna2" });
                                    break;
                                case TipoAgrupacion.Plan:
                                case TipoAgrupacion.Nivel_1:
                                case TipoAgrupacion.Codigo_analitico:
                                    lista.AddRange(new string[] { "debena1", "haberna1" });
                                    break;
                                case TipoAgrupacion.Nivel_2:
                                    lista.AddRange(new string[] { "debena2", "haberna2" });
                                    break;
                            }
                        }

                        // In the ordered branch "comentario" appears only with secondary accounts,
                        // after the amounts.
                        lista.Add("comentario");
                    }
                }
                else
                {
                    // Not ordered by plan: the base columns and "comentario" always come first,
                    // followed by the analytic keys and amounts for the grouping.
                    if (ListadoConDivisa())
                    {
                        lista.AddRange(listaCamposBaseDivisa);
                    }
                    else
                    {
                        lista.AddRange(listaCamposBase);
                    }

                    //añadimos comentario sólo si NO es ordenado por plan analítico
                    lista.Add("comentario");

                    if (incluirSecundarias)
                    {
                        if (ListadoConDivisa())
                        {
                            switch (agrupacionAnalitica)
                            {
                                case TipoAgrupacion.Sin_agrupar:
                                    lista.AddRange(listaCamposSecundariasDivisa);
                                    // For example, ungrouped with `_lColSecUnico` true adds only
                                    // the six level-1 currency columns; false adds the five
                                    // level-2 ones as well.
                                    if (_lColSecUnico == false)
                                    {
                                        lista.AddRange(listaCamposSecundariasDivisaConNivel2);
                                    }
                                    break;
                                case TipoAgrupacion.Plan:
                                    lista.AddRange(new string[] { "plananalitico", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1" });
                                    break;
                                case TipoAgrupacion.Nivel_1:
                                    // `Nivel_1` reuses the full level-1 list, which already
                                    // carries both "plananalitico" and "nivelanalitico1".
                                    lista.AddRange(listaCamposSecundariasDivisa); ;
                                    break;

                                case TipoAgrupacion.Nivel_2:
                                    lista.AddRange(new string[] { "plananalitico", "nivelanalitico2", "debena2", "divisa_debena2", "haberna2", "divisa_haberna2" });
                                    break;
                                case TipoAgrupacion.Codigo_analitico:
                                    lista.AddRange(new string[] { "plananalitico", "codigoanalitico", "nombreanalitico", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1" });
                                    break;
                            }
                        }
                        else
                        {
                            switch (agrupacionAnalitica)
                            {
                                case TipoAgrupacion.Sin_agrupar:
                                    // Traced case: not ordered, no currency, one exercise,
                                    // secondaries, `Plan` grouping, no VAT or reference. This
                                    // gives the 9 base columns plus "comentario", "plananalitico",
                                    // "debena1" and "haberna1", which is 13 columns.
                                    lista.AddRange(listaCamposSecundarias);
                                    if (_lColSecUnico == false)
                                    {
                                        lista.AddRange(listaCamposSecundariasConNivel2);
                                    }
                                    break;
                                case TipoAgrupacion.Plan:
                                    lista.AddRange(new string[] { "plananalitico", "debena1", "haberna1" });
                                    break;
                                case TipoAgrupacion.Nivel_1:
                                    lista.AddRange(listaCamposSecundarias);
                                    break;
                                case TipoAgrupacion.Nivel_2:
                                    lista.AddRange(new string[] { "plananalitico", "nivelanalitico2", "debena2", "haberna2" });
                                    break;
                                case TipoAgrupacion.Codigo_analitico:
                                    lista.AddRange(new string[] { "plananalitico", "codigoanalitico", "nombreanalitico", "debena1", "haberna1" });
                                    break;
                            }
                        }
                    }
                }

                // VAT columns follow every non-monthly layout, ordered or not, in the same
                // currency mode as the base columns.
                if (incluirDatosIva)
                {
                    if (ListadoConDivisa())
                    {
                        lista.AddRange(listaCamposIvaDivisa);
                    }
                    else
                    {
                        lista.AddRange(listaCamposIva);
                    }
                }

                // "referencia" is always the last column when requested, in both the monthly and
                // the other paths.
                if (incluirreferencia)
                {
                    lista.Add("referencia");
                }

                return lista;
            }
        }

        private bool ListadoConDivisa()
        {
            // Currency columns apply only to the draft book. Official books use the plain lists
            // even when company currency is enabled.
            return _usarDivisa && tipoLibro == eTipoLibro.Borrador;
        }

        //Esta la necesita el propio listado si hay opciones que no se prentende mostrar al usuario...
        private void AddColumnCaptions(ref System.Collections.Generic.Dictionary<string, string> tldTranslate, Dictionary<string, string> tldTranslateNew = null)
        {
            // A null second dictionary adds nothing. Keys already present keep their captions, so
            // with existing {"debe":"Debe"} and new {"debe":"X","haber":"Haber"} only "haber" is
            // added.
            if (tldTranslateNew != null)
            {
                foreach (KeyValuePair<string, string> entryTranslateNew in tldTranslateNew)
                {
                    if (!tldTranslate.ContainsKey(entryTranslateNew.Key))
                    {
                        tldTranslate.Add(entryTranslateNew.Key, entryTranslateNew.Value);
                    }
                }
            }
        }
    }
}
