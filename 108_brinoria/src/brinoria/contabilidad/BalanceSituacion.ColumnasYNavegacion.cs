/*
 * Builds the options, validation, columns, drill-down and pending delivery-note queries of a
 * balance listing by account levels. _SetDefaultValues fills the options panel and stores the
 * grouping label and control, which _RefreshScreen later repositions. _Valid reads the options and
 * turns the checked levels into lisNivelesSeleccionados and nivelSeleccionado. _ReportColumns,
 * _NavigateButtons and both query methods then depend on those values. _Navigate opens an extract
 * listing or a statistics form for an account row. Buscar_AlbaCom and Buscar_AlbaVen sum the
 * uninvoiced c_albcom and c_albven rows into curSituaCom and curSituaVen, grouped by code prefixes
 * at the chosen levels.
 */
using brinoria.db;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class BalanceSituacion : brinoria.listados.Clases.Listados
    {
        /// <summary>
        /// Rebuilt on every read. It also recreates _dicDefEntidades, so the column list and the
        /// "codigo" entity definition always follow the current nivelSeleccionado,
        /// _incluirSecundarias and _tipoAgrupacion. saldo and total are always the last two
        /// columns.
        /// </summary>
        public override System.Collections.Generic.List<string> _ReportColumns
        {
            get
            {
                System.Collections.Generic.List<string> listReportColumns = new System.Collections.Generic.List<string>();

                // A new dictionary each time, so an entry from an earlier level cannot linger and
                // Add cannot hit a duplicate "codigo" key.
                _dicDefEntidades = new Dictionary<string, brinoria.interficies.IDefEntidad>();

                // Called before nivelSeleccionado, _incluirSecundarias and _tipoAgrupacion are
                // read here, just as _Valid calls it first.
                OpcionesListado();

                // Levels 1 to 4 link "codigo" to the NIVEL1 to NIVEL4 tables of GESTION, and a
                // level equal to numDigitosCuenta links it to CUENTAS. Any other level, for
                // example 6 with numDigitosCuenta 8, gets no definition for "codigo".
                switch (nivelSeleccionado)
                {
                    case 1:
                        _dicDefEntidades.Add("codigo", new brinoria.listados.Clases.DefEntidad()
                        {
                            _DB = "GESTION",
                            _Tabla = "NIVEL1",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        break;

                    case 2:
                        _dicDefEntidades.Add("codigo", new brinoria.listados.Clases.DefEntidad()
                        {
                            _DB = "GESTION",
                            _Tabla = "NIVEL2",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        break;

                    case 3:
                        _dicDefEntidades.Add("codigo", new brinoria.listados.Clases.DefEntidad()
                        {
                            _DB = "GESTION",
                            _Tabla = "NIVEL3",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        break;

                    case 4:
                        _dicDefEntidades.Add("codigo", new brinoria.listados.Clases.DefEntidad()
                        {
                            _DB = "GESTION",
                            _Tabla = "NIVEL4",
                            _Campo = "CODIGO",
                            _Relacion = "",
                            _Empresa = false
                        });
                        break;

                    default:

                        if (nivelSeleccionado == numDigitosCuenta)
                        {
                            _dicDefEntidades.Add("codigo", new brinoria.listados.Clases.DefEntidad()
                            {
                                _DB = "GESTION",
                                _Tabla = "CUENTAS",
                                _Campo = "CODIGO",
                                _Relacion = "",
                                _Empresa = false
                            });
                        }
                        break;
                }

                // With analytic detail, the plan column is always added. After it come the
                // analytic columns the grouping keeps: both analytic levels when ungrouped, one
                // level for a level grouping, or the analytic code and name.
                if (_incluirSecundarias)
                {
                    listReportColumns.Add("codigo");
                    listReportColumns.Add("nombre");
                    listReportColumns.Add("codplannomplan");

                    switch (_tipoAgrupacion)
                    {
                        // A grouping value outside these four cases adds no analytic column beyond
                        // codplannomplan.
                        case TipoAgrupacion.Sin_agrupar:
                            listReportColumns.Add("codigona1nombrena1");
                            listReportColumns.Add("codigona2nombrena2");
                            break;
                        case TipoAgrupacion.Nivel_1:                            
                            listReportColumns.Add("codigona1nombrena1");
                            break;
                        case TipoAgrupacion.Nivel_2:
                            listReportColumns.Add("codigona2nombrena2");
                            break;
                        case TipoAgrupacion.Codigo_analitico:
                            listReportColumns.Add("codigoanalitico");
                            listReportColumns.Add("nombreanalitico");
                            break;
                    }
                }
                else
                {
                    listReportColumns.Add("codigo");
                    listReportColumns.Add("nombre");
                }

                listReportColumns.Add("saldo");
                listReportColumns.Add("total");

                return listReportColumns;
            }
        }

        /// <summary>
        /// The tldTranslate argument is not read; the captions are built here and handed to the
        /// base class. When analytic detail is on, all five analytic captions are added, even those
        /// the current grouping leaves out of _ReportColumns.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            Dictionary<string, string> ldTranslate = new Dictionary<string, string>
            {
                { "codigo", "Código" },
                { "nombre", "Descripción" },
            };

            if (_incluirSecundarias)
            {
                ldTranslate.Add("codplannomplan", "@Plan analítico");
                ldTranslate.Add("codigona1nombrena1", "@Nivel analítico 1");
                ldTranslate.Add("codigona2nombrena2", "@Nivel analítico 2");
                ldTranslate.Add("codigoanalitico", "@Código analítico");
                ldTranslate.Add("nombreanalitico", "@Nombre analítico");
            }

            // The saldo column is shown under the caption "Subtotal".
            ldTranslate.Add("saldo", "Subtotal");
            ldTranslate.Add("total", "Total");

            base._SetColumnCaptions(ldTranslate);
        }

        /// <summary>
        /// Widths follow the same choices as _ReportColumns, column for column, and the
        /// tldTranslate argument is not read. With analytic detail and no grouping, for example,
        /// the widths are 60, 200, 120, 120, 120, 80 and 80.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            Dictionary<string, int> ldTranslate = new Dictionary<string, int>
            {
                { "codigo", 60 },
                { "nombre", 200 },
            };

            if (_incluirSecundarias)
            {
                ldTranslate.Add("codplannomplan", 120);

                switch (_tipoAgrupacion)
                {
                    case TipoAgrupacion.Sin_agrupar:
                        ldTranslate.Add("codigona1nombrena1", 120);
                        ldTranslate.Add("codigona2nombrena2", 120);
                        break;
                    case TipoAgrupacion.Nivel_1:
                        ldTranslate.Add("codigona1nombrena1", 120);
                        break;
                    case TipoAgrupacion.Nivel_2:
                        ldTranslate.Add("codigona2nombrena2", 120);
                        break;
                    case TipoAgrupacion.Codigo_analitico:
                        ldTranslate.Add("codigoanalitico", 120);
                        ldTranslate.Add("nombreanalitico", 120);
                        break;
                }
            }

            ldTranslate.Add("saldo", 80);
            ldTranslate.Add("total", 80);

            base._SetColumnWidth(ldTranslate);
        }

        /// <summary>
        /// Runs after the base defaults and fills the options panel by control key; each block acts
        /// only when its control is in toControlsOpciones. It also keeps the grouping label and
        /// control in loLabelAgrupado and loComboAgrupado for _RefreshScreen.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("ewchklistListaselecc"))
            {
                ewcheckedlistbox ewcklbListaselecc = (ewcheckedlistbox)toControlsOpciones["ewchklistListaselecc"];
                // Adds "Nivel 1" to "Nivel n-1" with only "Nivel 3" checked, then a checked
                // "Cuentas". With numDigitosCuenta 8, that gives seven level items at indexes 0 to
                // 6 and "Cuentas" at index 7, the layout that the index-plus-one mapping in _Valid
                // assumes.
                for (int i = 1; i < numDigitosCuenta; i++)
                {
                    ewcklbListaselecc.Items.Add("Nivel " + i.ToString(), i == 3);
                }
                ewcklbListaselecc.Items.Add("Cuentas", true);
            }

            if (toControlsOpciones.ContainsKey("chIncluirasientodeap"))
            {
                ewcheckbox ewckbIncAP = (ewcheckbox)toControlsOpciones["chIncluirasientodeap"];
                ewckbIncAP.Checked = true;
            }

            if (toControlsOpciones.ContainsKey("cmbSoloActivoSoloPas"))
            {
                ewcombobox ewcmbSolo = (ewcombobox)toControlsOpciones["cmbSoloActivoSoloPas"];
                // The combo starts on its third item and is widened to 170.
                ewcmbSolo.SelectedIndex = 2;
                ewcmbSolo.Width = 170;
            }

            // The analytic detail box is shown and enabled only when _lUsarSecundariasFlag is set.
            // The handler added here resets the grouping when the box is cleared.
            if (toControlsOpciones != null && toControlsOpciones.ContainsKey("chIncluirdetalleanal"))
            {
                ewcheckbox ewcForcheIncluirDetalle = (ewcheckbox)toControlsOpciones["chIncluirdetalleanal"];
                ewcForcheIncluirDetalle.Enabled = ewcForcheIncluirDetalle.Visible = this._lUsarSecundariasFlag;
                ewcForcheIncluirDetalle.CheckedChanged += LoCheckSecundarias_CheckedChanged;
            }

            if (toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
            {
                // Kept in a field because _RefreshScreen sets its margin later; it is hidden along
                // with the checkbox when _lUsarSecundariasFlag is off.
                loLabelAgrupado = (ewlabel)toControlsOpciones["ewlabelAgrupadopor"];
                loLabelAgrupado.Visible = this._lUsarSecundariasFlag;
            }

            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                // Kept in a field for _RefreshScreen and the checkbox handler; _Reload_propiedades
                // runs after its visibility is set.
                loComboAgrupado = (brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica)toControlsOpciones["txtFiltroAgrupacionAnalitica"];
                loComboAgrupado.Visible = this._lUsarSecundariasFlag;
                loComboAgrupado._Reload_propiedades();
            }
        }

        /// <summary>
        /// Acts only when the box is now unchecked and both controls exist. It sets the grouping
        /// control's code to the integer value of TipoAgrupacion.Sin_agrupar, padded to two digits
        /// (a value of 1 would become "01"). That matches the only grouping _Valid accepts while
        /// analytic detail is off.
        /// </summary>
        private void LoCheckSecundarias_CheckedChanged(object sender, EventArgs e)
        {
            if (diccionarioControlesOpciones.ContainsKey("chIncluirdetalleanal") &&
                !((ewcheckbox)diccionarioControlesOpciones["chIncluirdetalleanal"]).Checked &&
                diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                loComboAgrupado = (brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica)diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"];
                loComboAgrupado._Codigo = Convert.ToString(Convert.ToInt32(TipoAgrupacion.Sin_agrupar)).PadLeft(2, '0');
            }
        }

        /// <summary>
        /// Only sets the margins of the label and grouping control that _SetDefaultValues stored in
        /// loLabelAgrupado and loComboAgrupado. It therefore relies on that method having run first
        /// with the same option controls.
        /// </summary>
        public override void _RefreshScreen(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if(toControlsOpciones.ContainsKey("ewlabelAgrupadopor"))
            {
                loLabelAgrupado.Margin = new Padding(20,5, 0,1);
            }

            if (toControlsOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                loComboAgrupado.Margin = new Padding(50, 5, 0, 1);
            }
        }

        /// <summary>
        /// Reads the options again, then stops at the first failing rule, setting _Error_Message
        /// and returning false. The rules are: no level checked, deepest level under 4, analytic
        /// detail with vertical printing, a grouping without analytic detail, or analytic filters
        /// without a single plan. It also sets nivelSeleccionado, lisNivelesSeleccionados and
        /// numDigitosNivelVariable, which the columns, navigation and queries read later.
        /// </summary>
        public override bool _Valid()
        {
            OpcionesListado();

            if (diccionarioControlesFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                brinoria.txtbox.UserControls.txtNivelVariableDesdeHasta txtNivelVariableDesdeHasta = (brinoria.txtbox.UserControls.txtNivelVariableDesdeHasta)diccionarioControlesFiltros["txtNivelVariableDesdeHasta"];
                // numDigitosNivelVariable is taken from the length of the variable-level filter's
                // lower bound.
                numDigitosNivelVariable = txtNivelVariableDesdeHasta._oFiltroDesde._Len;
            }

            // Without the level checklist, nivelSeleccionado and lisNivelesSeleccionados keep
            // whatever values they held before.
            if (diccionarioControlesOpciones.ContainsKey("ewchklistListaselecc"))
            {
                // A copy, as the loop below turns the stored indexes into levels.
                lisNivelesSeleccionados = new List<int>(this._Opcion_List<int>("ewchklistListaselecc_list"));

                if (lisNivelesSeleccionados.Count == 0)
                {
                    _Error_Message = "Debe seleccionar al menos un nivel.";
                    return false;
                }

                // The list holds zero-based checked indexes, in order. The loop turns each into
                // its level (index plus one) and leaves nivelSeleccionado at the deepest one. The items are "Nivel 1" to "Nivel
                // n-1" followed by "Cuentas", so "Cuentas" maps to numDigitosCuenta. For example,
                // with numDigitosCuenta 8, index 7 gives level 8.
                for (int i = 0; i < lisNivelesSeleccionados.Count; i++)
                {
                    lisNivelesSeleccionados[i] = lisNivelesSeleccionados[i] + 1;
                    nivelSeleccionado = lisNivelesSeleccionados[i];
                }

                // The deepest checked level must be at least 4. If only "Nivel 1" to "Nivel 3" are
                // checked, nivelSeleccionado ends at 3 and the run is refused. Any list that
                // includes "Cuentas" passes this check when numDigitosCuenta is 4 or more.
                if(nivelSeleccionado < 4)
                {
                    _Error_Message = "Debe seleccionar al menos otro nivel superior a 3.";
                    return false;
                }
            }

            // This pairing is refused before any filter work, whatever levels were chosen.
            if (imprimirVertical && _incluirSecundarias)
            {
                _Error_Message = "La opción 'Incluir detalle analítico' no se puede mostrar en la impresión en vertical. " + Environment.NewLine + Environment.NewLine +
                                 "Si desea marcar esta opción tendrá que desmarcar la opción 'Imprimir en vertical'.";
                return false;
            }

            // Any grouping other than ungrouped needs analytic detail. The message names the
            // chosen grouping, using the description the control returns.
            if (!_incluirSecundarias && _tipoAgrupacion != TipoAgrupacion.Sin_agrupar && diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                string lcDescripcion = string.Empty;

                ((brinoria.txtbox.UserControls.txtFiltroAgrupacionAnalitica)diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"])._Refrescar_Descripcion_Datatable_Personalizado(out lcDescripcion);
                _Error_Message = "La opción agrupado por '" + lcDescripcion + "' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";
                return false;
            }

            string lcFiltrosWhereSecundarias = string.Empty;

            // Joins the four analytic filter conditions on the DatosSecundaria alias. A blank
            // result means no analytic filter is set, and the plan check below is skipped.
            lcFiltrosWhereSecundarias += _Filtro_String(_Filtros, _Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", _Operador_Condicional.And, false) +
                                         _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", _Operador_Condicional.And, false) +
                                         _Filtro_String(_Filtros, _Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", _Operador_Condicional.And, false) +
                                         _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", _Operador_Condicional.And, false);

            if (!string.IsNullOrWhiteSpace(lcFiltrosWhereSecundarias))
            {
                // A plan list passes only with at most one entry. With no list and no single plan
                // already stored, ObtencionPlanAnaliticoUnico must yield one.
                if (_Filtros.ContainsKey("PlanAnaliticoLista"))
                {
                    List<string> PlanAnaliticoLista = new List<string>();

                    PlanAnaliticoLista = (List<string>)_Filtros["PlanAnaliticoLista"];

                    if (PlanAnaliticoLista.Count > 1)
                    {
                        _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
                else if (!_Filtros.ContainsKey("PlanAnaliticoUnico"))
                {
                    string lcCodigoPlanAnalitico;
                    // On success the plan is stored under PlanAnaliticoUnico. The next validation
                    // then finds the key and skips this lookup instead of adding it a second time.
                    if (ObtencionPlanAnaliticoUnico(out lcCodigoPlanAnalitico, true))
                    {
                        _Filtros.Add("PlanAnaliticoUnico", lcCodigoPlanAnalitico);
                    }
                    else
                    {
                        _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// True when the named filter control exists and is not set to all values (_Todos). The
        /// requeridoValorUnico argument does not affect the result.
        /// </summary>
        private bool FiltroDesdeHastaActivo(string nombreFiltro, bool requeridoValorUnico = false)
        {
            return diccionarioControlesFiltros.ContainsKey(nombreFiltro) && !((brinoria.txtbox.UserControls.txtFiltroBase)diccionarioControlesFiltros[nombreFiltro])._Todos;
        }

        /// <summary>
        /// True when the named filter resolves to one value: either _Unico is not blank, or _Unico
        /// is blank and _Lista holds exactly one entry. A missing control, a null list, or a list
        /// with zero or several entries gives false.
        /// </summary>
        private bool FiltroDesdeHastaConValorUnico(string nombreFiltro)
        {
            if (diccionarioControlesFiltros.ContainsKey(nombreFiltro))
            {
                brinoria.listados.Clases.ConfiguradorFiltroVisual oFltrosVisual = ((brinoria.txtbox.UserControls.txtFiltroBase)diccionarioControlesFiltros[nombreFiltro])._ToConfiguradorFiltroVisual();
                if(string.IsNullOrWhiteSpace(oFltrosVisual._Unico))
                {
                    if (oFltrosVisual._Lista != null)
                    {
                        return oFltrosVisual._Lista.Count.Equals(1);
                    }
                    else
                        return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Extract and statistics buttons are offered only at the account level, where
        /// nivelSeleccionado equals numDigitosCuenta; any other level uses the base buttons. At the
        /// account level, a value passed to the setter goes to the base but is not returned here.
        /// The ampersand marks the keyboard access letter in the button text.
        /// </summary>
        public override System.Collections.Generic.Dictionary<string, string> _NavigateButtons
        {
            get
            {
                if(nivelSeleccionado != numDigitosCuenta)
                    return base._NavigateButtons;

                return new Dictionary<string, string>
                {
                    { "Extracto", "&Ver Extracto de Cuenta" },
                    { "Estadistica", "Ver &Estadística de la Cuenta" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Does nothing without a row or with a blank codigo. "Extracto" presets the "ESTRAC"
        /// listing with this account, the current date filter, the opening and closing choice and a
        /// non-accumulated view. "Estadistica" opens the account statistics form, and any other key
        /// is ignored.
        /// </summary>
        public override void _Navigate(string tcKeyNavigate, System.Data.DataRow trRow)
        {
            if (trRow == null) return;
            if (string.IsNullOrWhiteSpace(Convert.ToString(trRow["codigo"]))) return;

            switch (tcKeyNavigate)
            {
                case "Extracto":
                    brinoria.botones.Clases.btListados loNavegar = new botones.Clases.btListados()
                    {
                        _NombreListado = "ESTRAC"
                    };

                    // 1. Filtro Cuenta
                    brinoria.listados.Clases.ConfiguradorFiltroVisual loFiltroCuenta = new brinoria.listados.Clases.ConfiguradorFiltroVisual()
                    {
                        _Unico = trRow["codigo"].ToString()
                    };

                    // The account code is passed untrimmed as the single value.
                    loNavegar._DefaultValues.Add("txtCuentaDesdeHasta", loFiltroCuenta);

                    // 2. Filtro Fecha
                    brinoria.listados.Clases.ConfiguradorFiltroVisual loFiltroFecha = new brinoria.listados.Clases.ConfiguradorFiltroVisual();
                    // The date filter is carried over in one of three forms, checked in this
                    // order. A single date becomes a one-day range, and a date list becomes the
                    // range from its earliest to its latest entry. Otherwise FechaDesde and
                    // FechaHasta are copied as given; either may be absent, which leaves that
                    // bound unset.
                    if (_Filtros.ContainsKey("FechaUnico"))
                    {
                        loFiltroFecha._Desde = Convert.ToString(_Filtros["FechaUnico"]);
                        loFiltroFecha._Hasta = Convert.ToString(_Filtros["FechaUnico"]);
                        loNavegar._DefaultValues.Add("txtFechaDesdeHasta", loFiltroFecha);
                    }
                    else if(_Filtros.ContainsKey("FechaLista"))
                    {
                        DateTime ldDesde = DateTime.MaxValue;
                        DateTime ldHasta = DateTime.MinValue;
                        List<string> llsFecha = (List<string>)_Filtros["FechaLista"];
                        // Each entry is parsed with DateTime.Parse under the current culture, and
                        // an entry that cannot be parsed throws. An empty list leaves ldDesde at
                        // DateTime.MaxValue and ldHasta at DateTime.MinValue, and those values are
                        // what get formatted.
                        foreach (string lsFecha in llsFecha)
                        {
                            DateTime ld = DateTime.Parse(lsFecha);
                            if (ld < ldDesde)
                                ldDesde = ld;
                            if (ld > ldHasta)
                                ldHasta = ld;
                        }
                        loFiltroFecha._Desde = ldDesde.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate);
                        loFiltroFecha._Hasta = ldHasta.ToString(brinoria.@global.EW_GLOBAL._CustomFormatDate);
                        loNavegar._DefaultValues.Add("txtFechaDesdeHasta", loFiltroFecha);
                    }
                    else
                    {
                        if(_Filtros.ContainsKey("FechaDesde"))
                            loFiltroFecha._Desde = _Filtros["FechaDesde"].ToString();
                        if (_Filtros.ContainsKey("FechaHasta"))
                            loFiltroFecha._Hasta = _Filtros["FechaHasta"].ToString();
                        loNavegar._DefaultValues.Add("txtFechaDesdeHasta", loFiltroFecha);
                    }

                    ewcombobox ewcmb = new ewcombobox();
                    ewcmb.Items.Add("Apertura");
                    ewcmb.Items.Add("Cierre");
                    ewcmb.Items.Add("Todos");
                    ewcmb.Items.Add("Ninguno");

                    if (bIncluirasientodeap && !bIncluirasientodeci)
                    {
                        ewcmb.SelectedIndex = 0;
                    }
                    else if (!bIncluirasientodeap && bIncluirasientodeci)
                    {
                        ewcmb.SelectedIndex = 1;
                    }
                    else if (bIncluirasientodeap && bIncluirasientodeci)
                    {
                        ewcmb.SelectedIndex = 2;
                    }
                    else
                    {
                        ewcmb.SelectedIndex = 3;
                    }
                    
                    loNavegar._DefaultValues.Add("cmbAperturaCierreTod", ewcmb);
                    loNavegar._DefaultValues.Add("chAcumulado", false);
                    // All defaults are in place before PerformClick triggers the button.
                    loNavegar._NavegacionDirecta = true;
                    loNavegar.PerformClick();


                    break;
                case "Estadistica":
                    // Unlike the extract, the account code is trimmed here; the opening and
                    // closing flags pass straight through.
                    frmListEstCuentaContables frm = new frmListEstCuentaContables()
                    {
                        _Cuenta = trRow["codigo"].ToString().Trim(),
                        _DescripCuenta = trRow["nombre"].ToString(),
                        _Apertura = this.bIncluirasientodeap,
                        _Cierre = this.bIncluirasientodeci
                    };
                    frm._ShowDialog();
                    break;
            }
        }

        #region proveedores/cliente -> pasivos/activos

        /// <summary>
        /// Fills curSituaCom with summed c_albcom rows keyed by prefixes of proveedor and returns
        /// whether any row came back. Each row carries the code prefix and a name, plus the acpas,
        /// orden and name from inventar. It also has the summed importe and the ctasitua and
        /// ctasitua2 values from nivel4.
        /// </summary>
        protected bool Buscar_AlbaCom()
        {
            curSituaCom = new DataTable();
            string sSentencia = String.Empty;
            curSituaCom.Columns.Add(new DataColumn("codigo", typeof(string)));
            curSituaCom.Columns.Add(new DataColumn("nombre", typeof(string)));
            curSituaCom.Columns.Add(new DataColumn("acpas", typeof(string)));
            curSituaCom.Columns.Add(new DataColumn("orden", typeof(int)));
            curSituaCom.Columns.Add(new DataColumn("nombre2", typeof(string)));
            curSituaCom.Columns.Add(new DataColumn("saldo", typeof(decimal)));
            curSituaCom.Columns.Add(new DataColumn("ctasitua", typeof(string)));
            curSituaCom.Columns.Add(new DataColumn("ctadoble", typeof(string)));

            // With subtotals by group, one SELECT is built for each checked level from 1 up to
            // nivelSeleccionado, and the SELECTs are joined with UNION, which also drops duplicate
            // rows. After _Valid, nivelSeleccionado is the deepest checked level, so the last
            // SELECT appended gets no trailing UNION.
            if (this.bSubtotalesporgrupo)
            {
                for (int i = 1; i <= nivelSeleccionado; i++)
                {
                    if(lisNivelesSeleccionados.Contains(i))
                    {
                        // codigo is the first i characters of proveedor. For i up to 4 the name
                        // comes from NIVEL1 to NIVEL4, and when i equals numDigitosCuenta it comes
                        // from cuentas. For levels in between it comes from the nivel4 row of the
                        // first four characters. With numDigitosCuenta 8, i 6 groups by six
                        // characters but shows the four-character group name.
                        sSentencia += "SELECT LEFT(c_albcom.proveedor," + i.ToString() + ") as codigo, " + (i > 4 && i < numDigitosCuenta ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ") + " AS nombre, ";
                        // nivel4 is joined on the first numDigitosNivel4 characters of proveedor,
                        // and inventar on nivel4.ctasitua. These are inner joins, so a row without
                        // matching nivel4 and inventar entries is left out.
                        sSentencia += "inventar.acpas as acpas, inventar.orden as orden, MAX(Inventar.nombre) as nombre2, SUM(c_albcom.importe) as saldo, nivel4.ctasitua as ctasitua, MAX(nivel4.ctasitua2) as ctadoble FROM (( " + DB.SQLDatabase("gestion", "nivel4") + " INNER JOIN " + DB.SQLDatabase("gestion", "c_albcom") + " ON LEFT(Nivel4.codigo, " + numDigitosNivel4.ToString().Trim() + ")=LEFT(c_albcom.proveedor, " + numDigitosNivel4.ToString().Trim() + ")) INNER JOIN " + DB.SQLDatabase("gestion", "inventar") + " ON nivel4.ctasitua = inventar.codigo ) ";
                        if (i > 4)
                        {
                            // Above level 4, an inner join also requires the row to match cuentas
                            // on the full proveedor code.
                            sSentencia += "INNER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = c_albcom.proveedor ";
                            sSentencia += "LEFT JOIN " + DB.SQLDatabase("gestion", "nivel4") + " N on N.codigo = LEFT(c_albcom.proveedor, 4) ";
                        }
                        else
                        {
                            sSentencia += "INNER JOIN " + DB.SQLDatabase("gestion", "nivel" + i.ToString().Trim()) + " C ON LEFT(c_albcom.proveedor," + i.ToString().Trim() + ") = C.CODIGO ";
                        }

                        // The date and invoicing conditions are appended, starting with AND, after
                        // the text BuildFilterExpression returns.
                        sSentencia += BuildFilterExpression("c_albcom", "proveedor", true);
                        // Keeps rows dated from sFechaIni to sFechaFin and marked facturable. Each
                        // must also have no invoice number, or be invoiced only after sFechaFin.
                        sSentencia += " AND c_albcom.Fecha >= '" + sFechaIni + "' AND c_albcom.Fecha <= '" + sFechaFin + "'  AND c_albcom.facturable = " + DB.SQLTrue() + "AND (c_albcom.factura = '' OR (c_albcom.factura <> '' AND c_albcom.fecha_fac > '" + sFechaFin + "' )) ";
                        // Groups are formed per prefix and per inventar and ctasitua values, so
                        // one prefix can give several rows. HAVING drops groups whose total is
                        // zero.
                        sSentencia += string.Format("GROUP BY LEFT(c_albcom.proveedor,{0}), inventar.acpas, inventar.orden, nivel4.ctasitua HAVING SUM(c_albcom.importe) <> 0 ", i);
                        if (i != nivelSeleccionado)
                        {
                            sSentencia += " UNION ";
                        }
                    }
                }
            }
            else
            {
                // Without subtotals only nivelSeleccionado is queried, as one step of the loop
                // above. With nivelSeleccionado 4, for example, codigo is the first four
                // characters and the name comes from nivel4.
                sSentencia = String.Format("SELECT LEFT(c_albcom.proveedor,{0}) as codigo, " + (nivelSeleccionado > 4 && nivelSeleccionado < numDigitosCuenta ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ") + " AS nombre, ", nivelSeleccionado);
                sSentencia += "inventar.acpas as acpas, inventar.orden as orden, MAX(Inventar.nombre) as nombre2, SUM(c_albcom.importe) as saldo, nivel4.ctasitua as ctasitua, MAX(nivel4.ctasitua2) as ctadoble FROM (( " + DB.SQLDatabase("gestion", "nivel4") + " INNER JOIN " + DB.SQLDatabase("gestion", "c_albcom") + " ON LEFT(Nivel4.codigo, " + numDigitosNivel4.ToString().Trim() + ")=LEFT(c_albcom.proveedor, " + numDigitosNivel4.ToString().Trim() + ")) INNER JOIN " + DB.SQLDatabase("gestion", "inventar") + " ON nivel4.ctasitua = inventar.codigo ) ";
                if (nivelSeleccionado > 4)
                {
                    sSentencia += "INNER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = c_albcom.proveedor ";
                    sSentencia += "LEFT JOIN " + DB.SQLDatabase("gestion", "nivel4") + " N on N.codigo = LEFT(c_albcom.proveedor, 4) ";
                }
                else
                {
                    sSentencia += "INNER JOIN " + DB.SQLDatabase("gestion", "nivel" + nivelSeleccionado.ToString().Trim()) + " C ON LEFT(c_albcom.proveedor," + nivelSeleccionado.ToString().Trim() + ") = C.CODIGO ";
                }

                sSentencia += BuildFilterExpression("c_albcom", "proveedor", true);
                sSentencia += " AND c_albcom.Fecha >= '" + sFechaIni + "' AND c_albcom.Fecha <= '" + sFechaFin + "'  AND c_albcom.facturable = " + DB.SQLTrue() + " AND (c_albcom.factura = '' OR (c_albcom.factura <> '' AND c_albcom.fecha_fac > '" + sFechaFin + "' )) ";
                sSentencia += String.Format("GROUP BY LEFT(c_albcom.proveedor,{0}), inventar.acpas, inventar.orden, nivel4.ctasitua HAVING SUM(c_albcom.importe) <> 0 ", nivelSeleccionado);
            }

            // DB.SQLExec fills the table built above through the ref argument.
            DB.SQLExec(sSentencia, ref curSituaCom);

            return (curSituaCom.Rows.Count > 0);
        }

        /// <summary>
        /// Built like Buscar_AlbaCom, but for c_albven rows keyed by cliente and filling
        /// curSituaVen. Each row's amount is importe plus the matching portes importe, or plus zero
        /// when there is none.
        /// </summary>
        protected bool Buscar_AlbaVen()
        {
            curSituaVen = new DataTable();
            string sSentencia = String.Empty;
            curSituaVen.Columns.Add(new DataColumn("codigo", typeof(string)));
            curSituaVen.Columns.Add(new DataColumn("nombre", typeof(string)));
            curSituaVen.Columns.Add(new DataColumn("acpas", typeof(string)));
            curSituaVen.Columns.Add(new DataColumn("orden", typeof(int)));
            curSituaVen.Columns.Add(new DataColumn("nombre2", typeof(string)));
            curSituaVen.Columns.Add(new DataColumn("saldo", typeof(decimal)));
            curSituaVen.Columns.Add(new DataColumn("ctasitua", typeof(string)));
            curSituaVen.Columns.Add(new DataColumn("ctadoble", typeof(string)));

            if (this.bSubtotalesporgrupo)
            {
                for (int i = 1; i <= nivelSeleccionado; i++)
                {
                    if (lisNivelesSeleccionados.Contains(i))
                    {
                        sSentencia += "SELECT LEFT(c_albven.cliente," + i.ToString() + ") as codigo, " + (i > 4 && i < numDigitosCuenta ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ") + " AS nombre, ";
                        sSentencia += "inventar.acpas as acpas, inventar.orden as orden, MAX(Inventar.nombre) as nombre2, SUM(c_albven.importe+ISNULL(portes.importe,000000000000000.0000)) as saldo, nivel4.ctasitua as ctasitua, MAX(nivel4.ctasitua2) as ctadoble FROM (( " + DB.SQLDatabase("gestion", "nivel4") + " INNER JOIN " + DB.SQLDatabase("gestion", "c_albven") + " ON LEFT(Nivel4.codigo, " + numDigitosNivel4.ToString().Trim() + ")=LEFT(c_albven.cliente, " + numDigitosNivel4.ToString().Trim() + ")) INNER JOIN " + DB.SQLDatabase("gestion", "inventar") + " ON nivel4.ctasitua = inventar.codigo ) ";
                        if (i > 4)
                        {
                            sSentencia += "INNER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = c_albven.cliente ";
                            sSentencia += "LEFT JOIN " + DB.SQLDatabase("gestion", "nivel4") + " N on N.codigo = LEFT(c_albven.cliente, 4) ";
                        }
                        else
                        {
                            sSentencia += "INNER JOIN " + DB.SQLDatabase("gestion", "nivel" + i.ToString().Trim()) + " C ON LEFT(c_albven.cliente," + i.ToString().Trim() + ") = C.CODIGO ";
                        }

                        // portes is matched by comparing empresa, numero and letra concatenated
                        // against empresa, albaran and letra concatenated. The outer join keeps
                        // rows with no portes entry, and for those the ISNULL term is zero.
                        sSentencia += "LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "portes") + " ON c_albven.empresa+c_albven.numero+c_albven.letra=portes.empresa+portes.albaran+portes.letra ";
                        sSentencia += BuildFilterExpression("c_albven", "cliente", true);
                        sSentencia += " AND c_albven.Fecha >= '" + sFechaIni + "' AND c_albven.Fecha <= '" + sFechaFin + "'  AND c_albven.facturable = " + DB.SQLTrue() + " AND (c_albven.factura = '' OR (c_albven.factura <> '' AND c_albven.fecha_fac > '" + sFechaFin + "' )) ";
                        // The HAVING sum repeats the portes term, so a group is dropped only when
                        // importe plus portes totals zero.
                        sSentencia += string.Format("GROUP BY LEFT(c_albven.cliente,{0}), inventar.acpas, inventar.orden, nivel4.ctasitua HAVING SUM(c_albven.importe+ISNULL(portes.importe,000000000000000.0000)) <> 0 ", i);
                        if (i != nivelSeleccionado)
                        {
                            sSentencia += " UNION ";
                        }
                    }
                }
            }
            else
            {
                // The single-level form uses the same joins and conditions as one loop step, with
                // nivelSeleccionado as the prefix length.
                sSentencia = string.Format("SELECT LEFT(c_albven.cliente,{0}) as codigo, " + (nivelSeleccionado > 4 && nivelSeleccionado < numDigitosCuenta ? " MAX(N.NOMBRE) " : " MAX(C.NOMBRE) ") + " AS nombre, ", nivelSeleccionado);
                sSentencia += "inventar.acpas as acpas, inventar.orden as orden, MAX(Inventar.nombre) as nombre2, SUM(c_albven.importe+ISNULL(portes.importe,000000000000000.0000)) as saldo, nivel4.ctasitua as ctasitua, MAX(nivel4.ctasitua2) as ctadoble FROM (( " + DB.SQLDatabase("gestion", "nivel4") + " INNER JOIN " + DB.SQLDatabase("gestion", "c_albven") + " ON LEFT(Nivel4.codigo, " + numDigitosNivel4.ToString().Trim() + ")=LEFT(c_albven.cliente, " + numDigitosNivel4.ToString().Trim() + ")) INNER JOIN " + DB.SQLDatabase("gestion", "inventar") + " ON nivel4.ctasitua = inventar.codigo ) ";
                if (nivelSeleccionado > 4)
                {
                    sSentencia += "INNER JOIN " + DB.SQLDatabase("gestion", "cuentas") + " C on C.codigo = c_albven.cliente ";
                    sSentencia += "LEFT JOIN " + DB.SQLDatabase("gestion", "nivel4") + " N on N.codigo = LEFT(c_albven.cliente, 4) ";
                }
                else
                {
                    sSentencia += "INNER JOIN " + DB.SQLDatabase("gestion", "nivel" + nivelSeleccionado.ToString().Trim()) + " C ON LEFT(c_albven.cliente," + nivelSeleccionado.ToString().Trim() + ") = C.CODIGO ";
                }

                sSentencia += "LEFT OUTER JOIN " + DB.SQLDatabase("gestion", "portes") + " ON c_albven.empresa+c_albven.numero+c_albven.letra=portes.empresa+portes.albaran+portes.letra ";

                sSentencia += BuildFilterExpression("c_albven", "cliente", true);
                sSentencia += " AND c_albven.Fecha >= '" + sFechaIni + "' AND c_albven.Fecha <= '" + sFechaFin + "'  AND c_albven.facturable = " + DB.SQLTrue() + "AND (c_albven.factura = '' OR (c_albven.factura <> '' AND c_albven.fecha_fac > '" + sFechaFin + "' )) ";
                sSentencia += string.Format("GROUP BY LEFT(c_albven.cliente,{0}), inventar.acpas, inventar.orden, nivel4.ctasitua HAVING SUM(c_albven.importe+ISNULL(portes.importe,000000000000000.0000)) <> 0 ", nivelSeleccionado);
            }

            // Returns true only if at least one grouped row has a non-zero total.
            DB.SQLExec(sSentencia, ref curSituaVen);

            return (curSituaVen.Rows.Count > 0);
        }
        #endregion

    }
}
