/*
 * Builds the general ledger report's column list, captions, widths and amount masks. It also
 * prepares and positions the option controls for secondary analytic detail, and validates the
 * chosen options before the report runs. _ReportColumns puts the column keys together from fixed
 * base lists, then from secondary-analytic columns chosen by order type, grouping and currency
 * use, then from supplementary columns. _SetColumnCaptions, _SetColumnWidth and _SetColumnMasks
 * map those same keys to headings, widths and masks, and each then hands off to the base class.
 * _SetDefaultValues stores option controls in fields that _RefreshScreen and the checkbox handler
 * use later, so it has to run first with the same options dictionary. _Valid checks each
 * incompatible option combination in turn and stops at the first one that fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox.UserControls;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Libro mayor.
    /// </summary>
    public partial class LibroMayor : brinoria.listados.Clases.Listados
    {
        #region <PROPIEDADES>

        /// <summary>
        /// Gets _report columns.
        /// </summary>
        /// <value>
        /// The _ report columns.
        /// </value>
        public override List<string> _ReportColumns
        {
            get
            {
                // OpcionesListado runs before any option field is read here. Every read of this
                // property therefore rebuilds the column list from the options as they stand at
                // that moment.
                this.OpcionesListado();

                List<string> columnList = new List<string>();

                // _dicDefEntidades is replaced on every read of the property. Both entries point
                // at GESTION.ASIENTOS. "numero" links to "linea" through _Relacion and is flagged
                // _Empresa, while "linea" has no relation.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>() {
                    {"numero", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "NUMERO", _Relacion = "linea", _Empresa = true }},
                    {"linea", new brinoria.listados.Clases.DefEntidad() { _DB = "GESTION", _Tabla = "ASIENTOS", _Campo = "LINEA", _Relacion = "" }}};

                // With more than one ejercicio selected, "multiejercicio" is added before anything
                // else, so it is always the first column.
                if (_Ejercicios.Length > 1)
                {
                    columnList.Add("multiejercicio");
                }

                #region << ESTRUCTURA DE CAMPOS CON ANALÍTICA SECUNDARIA SEGÚN TIPO DE ORDEN SELECCIONADO >>

                // Siempre se poblarán la primera parte de columnas básicas.
                if (!this.incluirSecundarias || this._tipoOrden == TipoOrden.Cuenta_contable)
                {
                    // Base columns are added when secondaries are off, or when ordering is by
                    // account. When ordering by Plan_analitico with secondaries on, no base list
                    // is added, and the cases below supply their own numero, fecha, debe, haber
                    // and saldo columns.
                    if (this._usarDivisa)
                    {
                        columnList.AddRange(this.listaCamposBaseDivisa);

                        // List.Remove drops only the first "divisa_saldo" and does nothing if the
                        // base currency list lacks it.
                        if (this._DivisaConfig._DivisaTodas)
                        {
                            // Eliminamos las columnas de saldo en divisa si se pretenden imprimir todas las divisas.
                            columnList.Remove("divisa_saldo");
                        }
                    }
                    else
                    {
                        // Listado sin divisas.
                        columnList.AddRange(this.listaCamposBase);
                    }
                }

                // Poblamos la segunda parte de columnas, sólo si el usuario quiere incluir las secundarias en el informe.
                if (this.incluirSecundarias)
                {
                    // Only Cuenta_contable and Plan_analitico add columns here. Any other order
                    // value with secondaries on gets neither base nor analytic columns, only the
                    // supplementary ones further down.
                    switch (this._tipoOrden)
                    {
                        case TipoOrden.Cuenta_contable:
                            // The currency layouts match the non-currency ones below, except that
                            // each debe or haber amount is followed by its divisa_ counterpart.
                            if (this._usarDivisa)
                            {
                                switch (this._tipoAgrupacion)
                                {
                                    case TipoAgrupacion.Sin_agrupar:
                                        columnList.AddRange(this.listaCamposSecundariasDivisa);

                                        // When _lColSecUnico is false, the level-2 analytic
                                        // columns are added after the level-1 ones. When it is
                                        // true, only level 1 is shown.
                                        if (!this._lColSecUnico)
                                        {
                                            columnList.AddRange(this.listaCamposSecundariasDivisaConNivel2);
                                        }

                                        break;
                                    // Plan and Codigo_analitico groupings reuse the
                                    // debena1/haberna1 keys for their totals. _SetColumnCaptions
                                    // renames those headings to "plan" or "CA" to match.
                                    case TipoAgrupacion.Plan:
                                        columnList.AddRange(new[] { "plananalitico", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1" });
                                        break;
                                    case TipoAgrupacion.Nivel_1:
                                        columnList.AddRange(new[] { "plananalitico", "nivelanalitico1", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1" });
                                        break;
                                    // Grouping by Nivel_2 shows the level-2 amounts
                                    // (debena2/haberna2) instead of the level-1 ones.
                                    case TipoAgrupacion.Nivel_2:
                                        columnList.AddRange(new[] { "plananalitico", "nivelanalitico2", "debena2", "divisa_debena2", "haberna2", "divisa_haberna2" });
                                        break;
                                    case TipoAgrupacion.Codigo_analitico:
                                        columnList.AddRange(new[] { "plananalitico", "codigoanalitico", "nombreanalitico", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1" });
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // Same choices as the currency branch above, without the divisa_
                                // columns.
                                switch (this._tipoAgrupacion)
                                {
                                    case TipoAgrupacion.Sin_agrupar:
                                        columnList.AddRange(this.listaCamposSecundarias);

                                        if (!this._lColSecUnico)
                                        {
                                            columnList.AddRange(this.listaCamposSecundariasConNivel2);
                                        }

                                        break;
                                    case TipoAgrupacion.Plan:
                                        columnList.AddRange(new[] { "plananalitico", "debena1", "haberna1" });
                                        break;
                                    case TipoAgrupacion.Nivel_1:
                                        columnList.AddRange(new[] { "plananalitico", "nivelanalitico1", "debena1", "haberna1" });
                                        break;
                                    case TipoAgrupacion.Nivel_2:
                                        columnList.AddRange(new[] { "plananalitico", "nivelanalitico2", "debena2", "haberna2" });
                                        break;
                                    case TipoAgrupacion.Codigo_analitico:
                                        columnList.AddRange(new[] { "plananalitico", "codigoanalitico", "nombreanalitico", "debena1", "haberna1" });
                                        break;
                                    default:
                                        break;
                                }
                            }

                            break;
                        // When ordering by analytic plan, each list starts with the analytic keys,
                        // then the entry columns numero, fecha, definicion, debe, haber and saldo,
                        // then the analytic amounts, and ends with comentario. With currency,
                        // Sin_agrupar and _lColSecUnico false, this gives 18 keys.
                        case TipoOrden.Plan_analitico:
                            if (this._usarDivisa)
                            {
                                switch (this._tipoAgrupacion)
                                {
                                    case TipoAgrupacion.Sin_agrupar:
                                        // _lColSecUnico true shows only nivelanalitico1 and its
                                        // amounts. False adds nivelanalitico2 and the level-2
                                        // debit and credit pairs.
                                        if (this._lColSecUnico)
                                        {
                                            columnList.AddRange(new[] { "plananalitico", "nivelanalitico1", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1", "comentario" });
                                        }
                                        else
                                        {
                                            columnList.AddRange(new[] { "plananalitico", "nivelanalitico1", "nivelanalitico2", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1", "debena2", "divisa_debena2", "haberna2", "divisa_haberna2", "comentario" });
                                        }

                                        break;
                                    case TipoAgrupacion.Plan:
                                        columnList.AddRange(new[] { "plananalitico", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1", "comentario" });
                                        break;
                                    case TipoAgrupacion.Nivel_1:
                                        columnList.AddRange(new[] { "plananalitico", "nivelanalitico1", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1", "comentario" });
                                        break;
                                    case TipoAgrupacion.Nivel_2:
                                        columnList.AddRange(new[] { "plananalitico", "nivelanalitico2", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena2", "divisa_debena2", "haberna2", "divisa_haberna2", "comentario" });
                                        break;
                                    case TipoAgrupacion.Codigo_analitico:
                                        columnList.AddRange(new[] { "plananalitico", "codigoanalitico", "nombreanalitico", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "divisa_debena1", "haberna1", "divisa_haberna1", "comentario" });
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // Same layouts as the currency branch, minus every divisa_ key.
                                // For example, Sin_agrupar with both levels gives 14 keys instead
                                // of 18.
                                switch (this._tipoAgrupacion)
                                {
                                    case TipoAgrupacion.Sin_agrupar:
                                        if (this._lColSecUnico)
                                        {
                                            columnList.AddRange(new[] { "plananalitico", "nivelanalitico1", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "haberna1", "comentario" });
                                        }
                                        else
                                        {
                                            columnList.AddRange(new[] { "plananalitico", "nivelanalitico1", "nivelanalitico2", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "haberna1", "debena2", "haberna2", "comentario" });
                                        }

                                        break;
                                    case TipoAgrupacion.Plan:
                                        columnList.AddRange(new[] { "plananalitico", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "haberna1", "comentario" });
                                        break;
                                    case TipoAgrupacion.Nivel_1:
                                        columnList.AddRange(new[] { "plananalitico", "nivelanalitico1", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "haberna1", "comentario" });
                                        break;
                                    case TipoAgrupacion.Nivel_2:
                                        columnList.AddRange(new[] { "plananalitico", "nivelanalitico2", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena2", "haberna2", "comentario" });
                                        break;
                                    case TipoAgrupacion.Codigo_analitico:
                                        columnList.AddRange(new[] { "plananalitico", "codigoanalitico", "nombreanalitico", "numero", "fecha", "definicion", "debe", "haber", "saldo", "debena1", "haberna1", "comentario" });
                                        break;
                                    default:
                                        break;
                                }
                            }

                            break;
                        default:
                            break;
                    }
                }
                #endregion << ESTRUCTURA DE CAMPOS CON ANALÍTICA SECUNDARIA SEGÚN TIPO DE ORDEN SELECCIONADO >>

                #region << CAMPOS SUPLEMENTARIOS >>

                // IVA columns go after all analytic columns. _Valid refuses this option together
                // with vertical printing.
                if (this.incluirDatosIva)
                {
                    columnList.AddRange(this.listaCamposIva);
                }

                if (this.saltoPagina)
                {
                    columnList.AddRange(this.listaSaltoPagina);
                }

                // "referencia" is added as a single key after the IVA and page-break columns.
                if (this.incluirreferencia)
                {
                    columnList.Add("referencia");
                }

                // "punteo" is added only when secondaries are off, and it is then always the last
                // column. Example: one ejercicio, no currency, IVA, page break or reference gives
                // listaCamposBase followed by "punteo".
                if (!this.incluirSecundarias)
                {
                    columnList.Add("punteo");
                }
                #endregion < CAMPOS SUPLEMENTARIOS >

                // Each read returns a newly built list, so changes a caller makes to it do not
                // carry over to later reads.
                return columnList;
            }
        }

        #endregion

        #region <MÉTODOS>

        #region <MÉTODOS PROTEGIDOS>

        /// <summary>
        /// Sets the default values.
        /// </summary>
        /// <param name="toControlsFiltros">To controls filtros.</param>
        /// <param name="toControlsOpciones">To controls opciones.</param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults are applied first. Then each option control is looked up by key,
            // and any key that is missing is skipped.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones != null)
            {
                if (toControlsOpciones.ContainsKey("chIncluirdetalleanal"))
                {
                    ewcheckbox LocheckWithDetailSec = (ewcheckbox)toControlsOpciones["chIncluirdetalleanal"];

                    // The chained assignment sets Visible and Enabled to the same
                    // _lUsarSecundariasFlag, so the checkbox is either shown and usable or hidden
                    // and disabled.
                    LocheckWithDetailSec.Enabled = LocheckWithDetailSec.Visible = this._lUsarSecundariasFlag;

                    // Unchecking this box makes the handler below reset the ordering and grouping
                    // controls.
                    LocheckWithDetailSec.CheckedChanged += LoCheckSecundarias_CheckedChanged;
                }

                if (toControlsOpciones.ContainsKey("ewlabelOrdenadopor"))
                {
                    // The label, combo and grouping control stored in these fields are used later
                    // by _RefreshScreen and LoCheckSecundarias_CheckedChanged.
                    loLabelOrdenado = (ewlabel)toControlsOpciones["ewlabelOrdenadopor"];

                    loLabelOrdenado.Visible = this._lUsarSecundariasFlag;
                }

                if (toControlsOpciones.ContainsKey("cmbCuentacontablePla"))
                {
                    loComboOrdenado = (ewcombobox)toControlsOpciones["cmbCuentacontablePla"];

                    loComboOrdenado.Enabled = loComboOrdenado.Visible = this._lUsarSecundariasFlag;
                }

                if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
                {
                    loLabelAgrupado = (ewlabel)toControlsOpciones["ewlabelAgrupadopor"];

                    loLabelAgrupado.Visible = this._lUsarSecundariasFlag;
                }

                if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
                {
                    loComboAgrupado = (txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"];

                    loComboAgrupado.Visible = this._lUsarSecundariasFlag;

                    // _Reload_propiedades is called after the grouping control's visibility has
                    // been set from the flag.
                    loComboAgrupado._Reload_propiedades();
                }
            }
        }

        /// <summary>
        /// Método para deshabilitar el combo de tipos de informe y poner la selección en cuenta contable.
        /// </summary>
        /// <param name="sender">botón</param>
        /// <param name="e">evento</param>
        private void LoCheckSecundarias_CheckedChanged(object sender, EventArgs e)
        {
            // The handler reads the checkbox from diccionarioControlesOpciones, not from sender.
            // It acts only when the box exists there and is now unchecked; checking the box
            // changes nothing.
            if (this.diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal") && !(((ewcheckbox)this.diccionarioControlesOpciones["chIncluirdetalleanal"]).Checked))
            {
                // Cambiamos las propiedades para que al desmarcar la casilla pase a ordenar por cuenta contable.
                if (this.diccionarioControlesOpciones.ContainsKey("cmbCuentacontablePla"))
                {
                    this.loComboOrdenado = (ewcombobox)this.diccionarioControlesOpciones["cmbCuentacontablePla"];

                    // SelectedIndex is set to the numeric value of TipoOrden.Cuenta_contable, so
                    // the combo's item order must follow the enum order.
                    this.loComboOrdenado.SelectedIndex = Convert.ToInt32(TipoOrden.Cuenta_contable);
                }

                // Cambiamos las propiedades para que al desmarcar la casilla pase a ordenar por cuenta contable.
                if (this.diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
                {
                    this.loComboAgrupado = (txtFiltroAgrupacionAnalitica)this.diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"];

                    // The grouping code is the enum's integer padded to two digits. For example,
                    // an enum value of 3 would become "03", and a value of 12 would stay "12".
                    this.loComboAgrupado._Codigo = Convert.ToString(Convert.ToInt32(TipoAgrupacion.Sin_agrupar)).PadLeft(2, '0');
                }
            }
        }

        /// <summary>
        /// Método para recolocar algunos controles de la pestaña parámetros.
        /// </summary>
        /// <param name="toControlsFiltros">Diccionario de controles incluidos en la pestaña FILTROS del listado</param>
        /// <param name="toControlsOpciones">Diccionario de controles incluidos en la pestaña PARÁMETROS del listado</param>
        public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // Margen de controles de contabilidad secundaria
            if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
            {
                // Padding arguments are left, top, right, bottom. Labels are indented 20 and their
                // combos 50, so each combo sits to the right of its label. These fields are set in
                // _SetDefaultValues, and toControlsOpciones must not be null because it is read
                // directly.
                this.loLabelAgrupado.Margin = new Padding(20, 5, 0, 1);
            }

            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                this.loComboAgrupado.Margin = new Padding(50, 5, 0, 1);
            }

            if (toControlsOpciones.ContainsKey("ewlabelOrdenadopor"))
            {
                this.loLabelOrdenado.Margin = new Padding(20, 5, 0, 1);
            }

            if (toControlsOpciones.ContainsKey("cmbCuentacontablePla"))
            {
                this.loComboOrdenado.Margin = new Padding(50, 5, 0, 1);
            }
        }

        /// <summary>
        /// Método para asignar encabezados a las columnas.
        /// </summary>
        /// <param name="tldTranslate">Lista de valores para sustituir</param>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // These defaults are the NA1 headings. Only the Plan and Codigo_analitico groupings
            // replace them, and only when secondaries are included.
            string lcos_debena1 = "@Debe NA1";
            string lcos_haberna1 = "@Haber NA1";
            // The currency symbol goes in parentheses after the heading. A symbol X gives "@Debe
            // NA1 (X)".
            string lcos_divisa_debena1 = "@Debe NA1 (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")";
            string lcos_divisa_haberna1 = "@Haber NA1 (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")";

            if (this.incluirSecundarias)
            {
                switch (this._tipoAgrupacion)
                {
                    // The Plan headings have no leading "@". In the Codigo_analitico case the
                    // plain headings keep it but the currency headings do not.
                    case TipoAgrupacion.Plan:
                        lcos_debena1 = "Debe plan";
                        lcos_haberna1 = "Haber plan";
                        lcos_divisa_debena1 = "Debe plan (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")";
                        lcos_divisa_haberna1 = "Haber plan (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")";
                        break;
                    case TipoAgrupacion.Codigo_analitico:
                        lcos_debena1 = "@Debe CA";
                        lcos_haberna1 = "@Haber CA";
                        lcos_divisa_debena1 = "Debe CA (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")";
                        lcos_divisa_haberna1 = "Haber CA (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")";
                        break;
                    default:
                        break;
                }
            }

            // The NA1 and currency-NA1 headings come from the variables chosen above. divisa_saldo
            // and the NA2 headings always use fixed text plus the symbol.
            Dictionary<string, string> loTranslator = new Dictionary<string, string> { { "multiejercicio", "Ejercicio" }, { "cuenta", "Cuenta" }, { "numero", "Número" }, { "asiento", "Asiento" }, { "fecha", "Fecha" }, { "definicion", "Concepto" }, { "debe", "Debe" }, { "haber", "Haber" }, { "saldo", "Saldo" }, { "comentario", "Observaciones" }, { "documento", "Documento" }, { "contrapartida", "Contrapartida" }, { "nombrecontrapartida", "Definición contrapartida" }, { "punteo", "Punteo" }, { "plananalitico", "Plan analítico" }, { "codplan", "C. Plan Analítico" }, { "nomplan", "N. Plan Analítico" }, { "nivelanalitico1", "Nivel analítico 1" }, { "codigona1", "C. NA1" }, { "nombrena1", "N. NA1" }, { "debena1", lcos_debena1 }, { "haberna1", lcos_haberna1 }, { "nivelanalitico2", "Nivel analítico 2" }, { "codigona2", "C. NA2" }, { "nombrena2", "N. NA2" }, { "debena2", "@Debe NA2" }, { "haberna2", "@Haber NA2" }, { "codigoanalitico", "Código analítico" }, { "nombreanalitico", "Nombre analítico" }, { "divisa_debena1", lcos_divisa_debena1 }, { "divisa_haberna1", lcos_divisa_haberna1 }, { "divisa_saldo", "@Saldo (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" }, { "divisa_debena2", "@Debe NA2 (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" }, { "divisa_haberna2", "@Haber NA2 (" + this._DivisaConfig.ObtenerSimboloDivisa() + ")" } };
            // The symbol is fetched once here and reused in the report filter texts below.
            string lcsSimbolo = this._DivisaConfig.ObtenerSimboloDivisa();

            // Se añaden filtros concretos para el informe con el resto
            this._AddFilterReport("wc_debena1", lcos_debena1.Replace("@", ""), FilterReportBase.TypeFilter.String);
            this._AddFilterReport("wc_haberna1", lcos_haberna1.Replace("@", ""), FilterReportBase.TypeFilter.String);
            // MostrarDivisa receives the string "true" or "false" returned by
            // _MostrarDivisaTitulos, not a boolean.
            this._AddFilterReport("MostrarDivisa", this._MostrarDivisaTitulos(), FilterReportBase.TypeFilter.String);
            this._AddFilterReport("wc_divisasaldo", "Saldo (" + lcsSimbolo + ")", FilterReportBase.TypeFilter.String);
            this._AddFilterReport("wc_divisadebe", "Debe (" + lcsSimbolo + ")", FilterReportBase.TypeFilter.String);
            this._AddFilterReport("wc_divisahaber", "Haber (" + lcsSimbolo + ")", FilterReportBase.TypeFilter.String);
            this._AddFilterReport("wc_divisa_debena1", lcos_divisa_debena1.Replace("@", ""), FilterReportBase.TypeFilter.String);
            this._AddFilterReport("wc_divisa_haberna1", lcos_divisa_haberna1.Replace("@", ""), FilterReportBase.TypeFilter.String);
            this._AddFilterReport("wc_divisa_debena2", "Debe NA2 (" + lcsSimbolo + ")", FilterReportBase.TypeFilter.String);
            this._AddFilterReport("wc_divisa_haberna2", "Haber NA2 (" + lcsSimbolo + ")", FilterReportBase.TypeFilter.String);

            // The base class receives the translator dictionary built here.
            base._SetColumnCaptions(loTranslator);
        }

        /// <summary>
        /// Valida la ejecución del listado.
        /// </summary>
        /// <returns>True o False si todo ha pasado correctamente.</returns>
        public override bool _Valid()
        {
            // OpcionesListado runs first so that every check below sees the current option values.
            // Each failing check sets _Error_Message and returns false before any later check
            // runs.
            this.OpcionesListado();

            // Vertical printing is allowed only with the company currency. It fails when all
            // currencies are chosen or when the chosen code differs from
            // EW_GLOBAL._Moneda._Codigo.
            if (this.imprimirVertical && (this._DivisaConfig._DivisaTodas || this._DivisaConfig._DivisaCodigo != EW_GLOBAL._Moneda._Codigo))
            {
                this._Error_Message = "No es posible seleccionar 'Imprimir en vertical' con una divisa diferente a la de la empresa.";
                return false;
            }

            if (this.imprimirVertical && this.incluirDatosIva)
            {
                this._Error_Message = "Las opciones de 'Imprimir en vertical' y 'Datos contrapartida' son incompatibles. ";
                return false;
            }

            // Ordering by analytic plan needs secondary detail, which is also why unchecking the
            // detail box resets the order combo to account.
            if (!this.incluirSecundarias && this._tipoOrden == TipoOrden.Plan_analitico)
            {
                this._Error_Message = "La opción ordenado por 'Plan analítico' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";
                return false;
            }

            // A grouping other than Sin_agrupar without secondaries fails only when the grouping
            // control is present. The control's description is put in the message to name the
            // grouping; without the control, validation continues.
            if (!this.incluirSecundarias && this._tipoAgrupacion != TipoAgrupacion.Sin_agrupar)
            {
                if (this.diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
                {
                    string lcsDescripcion = string.Empty;

                    ((txtFiltroAgrupacionAnalitica)diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"])._Refrescar_Descripcion_Datatable_Personalizado(out lcsDescripcion);

                    this._Error_Message = "La opción agrupado por '" + lcsDescripcion + "' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";

                    return false;
                }
            }

            // Obligamos a que si el usuario filtra por alguna cuenta analítica, el listado sólo pueda tener visualizar un plan
            if (!string.IsNullOrWhiteSpace(this._Filtro_String(this._Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And, false) + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And, false) + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And, false) + this._Filtro_String(this._Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And, false)))
            {
                // The four filter strings are joined, and any non-blank result means an analytic
                // filter is active. A plan list with more than one entry then fails, while zero or
                // one entry passes.
                if (this._Filtros.ContainsKey("PlanAnaliticoLista"))
                {
                    if (((List<string>)this._Filtros["PlanAnaliticoLista"]).Count > 1)
                    {
                        this._Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
                else if (!this._Filtros.ContainsKey("PlanAnaliticoUnico"))
                {
                    // With no plan list and no stored single plan, ObtencionPlanAnaliticoUnico is
                    // asked for one plan.
                    string lcsPlanTmp;

                    if (this.ObtencionPlanAnaliticoUnico(out lcsPlanTmp, true))
                    {
                        // The plan found is stored in _Filtros under "PlanAnaliticoUnico". A later
                        // _Valid call then skips the lookup, and the ContainsKey check above keeps
                        // Add from meeting a duplicate key.
                        this._Filtros.Add("PlanAnaliticoUnico", lcsPlanTmp);
                    }
                    else
                    {
                        this._Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
            }

            // The base validation runs only after every local check has passed.
            return base._Valid();
        }

        /// <summary>
        /// Indica si los títulos de divisa deben mostrarse (otra divisa diferente)
        /// </summary>
        /// <returns>"true" o "false"</returns>
        protected string _MostrarDivisaTitulos()
        {
            // WC_MONEDA is read from the global variables as a string and compared with the
            // specific currency code below.
            var wcMoneda = Convert.ToString(EW_GLOBAL._GetVariable("WC_MONEDA"));

            // Returns "true" only when currency is in use and it is not a specific currency equal
            // to WC_MONEDA. For example, with all currencies selected and _DivisaEspecifica false,
            // the result is "true".
            if (this._usarDivisa)
            {
                if (this._DivisaConfig._DivisaEspecifica && (wcMoneda == this._DivisaConfig._DivisaCodigo))
                {
                    return "false";
                }
                else
                {
                    return "true";
                }
            }
            else
            {
                return "false";
            }
        }

        /// <summary>
        /// Método para asignar el ancho de las columnas.
        /// </summary>
        /// <param name="tldTranslate">Lista de valores para sustituir</param>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Restablecemos valores de lista métrica.
            Dictionary<string, int> loTranslator = new Dictionary<string, int>() { { "numero", 50 }, { "cuenta", 80 }, { "fecha", 80 }, { "definicion", 150 }, { "debe", 100 }, { "haber", 100 }, { "saldo", 100 }, { "plananalitico", 150 }, { "nivelanalitico1", 180 }, { "debena1", 100 }, { "haberna1", 100 }, { "nivelanalitico2", 180 }, { "debena2", 100 }, { "haberna2", 100 }, { "codigoanalitico", 100 }, { "nombreanalitico", 150 }, { "comentario", 150 }, { "documento", 60 }, { "contrapartida", 80 }, { "nombrecontrapartida", 150 }, { "divisa", 50 }, { "divisa_debe", 100 }, { "divisa_haber", 100 }, { "divisa_debena1", 100 }, { "divisa_haberna1", 100 }, { "divisa_debena2", 100 }, { "divisa_haberna2", 100 }, { "divisa_saldo", 100 } };

            // Keys not listed in this dictionary, such as multiejercicio, punteo or referencia,
            // get no width from it.
            base._SetColumnWidth(loTranslator);
        }

        /// <summary>
        /// Asignación de máscaras editables en las columnas del reporte.
        /// </summary>
        public override void _SetColumnMasks()
        {
            // Comprobamos que hay datos en el informe
            if (this._Resultados == null)
            {
                // With no results, the method returns without calling base._SetColumnMasks.
                return;
            }

            // Recorremos las columnas de todo el reporte.
            foreach (DataColumn lcoColumnaResultado in this._Resultados.Columns)
            {
                // Comprobamos en qué columnas aplica la máscara
                switch (lcoColumnaResultado.ColumnName.ToString().Trim())
                {
                    case "debe":
                    case "haber":
                    case "saldo":
                    case "divisa_debe":
                    case "divisa_haber":
                    case "divisa_saldo":
                    case "debena1":
                    case "debena2":
                    case "haberna1":
                    case "haberna2":
                    case "divisa_debena1":
                    case "divisa_debena2":
                    case "divisa_haberna1":
                    case "divisa_haberna2":
                        // Every debit, credit and balance column, in company or foreign currency,
                        // gets _Mascara_Importe. ExtendedProperties.Add throws on a duplicate key,
                        // so a column must not already carry "Mascara".
                        lcoColumnaResultado.ExtendedProperties.Add("Mascara", this._Mascara_Importe);
                        break;

                    default:
                        break;
                }
            }

            // The base masks are applied after the amount masks have been attached.
            base._SetColumnMasks();
        }
        #endregion

        #endregion
    }
}
