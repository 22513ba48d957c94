/*
 * Checks that the options and filters chosen for a profit-and-loss listing fit together, and opens
 * other reports from a result row. _Valid first reads the checkbox, integer and string options
 * into fields of the class, then checks combinations one rule at a time; at the first conflict it
 * sets _Error_Message and returns false. When analytic filters are active, it requires a single
 * analytic plan and stores a derived one under "PlanAnaliticoUnico" in _Filtros. _Navigate takes
 * the row's account, the current date filters and the opening/closing entry flags, and uses them
 * to prefill and launch the "ESTRAC" listing or an account statistics dialog.
 */
using brinoria.global;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Data;

namespace brinoria.contabilidad
{
    public partial class BalanceDePerdidasYGanancias : Listados
    {
        /// <summary>
        /// All options are read before any rule runs, because the later checks compare them with
        /// each other. Each rule returns on its own failure, so only the first conflict found is
        /// reported; true means every rule passed.
        /// </summary>
        public override Boolean _Valid()
        {
            //METE LOS PARAMETROS DE LOS CHECKBOX
            imprimirVertical = this._Opcion_Logico("lImprimirenvertical", false);
            _incluirSecundarias = this._Opcion_Logico("lIncluirdetalleanal", false);
            // The stored integer is cast straight to TipoOrden, so 0 (the default when the option
            // is absent) becomes that enum's zero value.
            ordenadoPlanAnalitico = (TipoOrden)this._Opcion_Entero("nCuentacontablePla", 0);
            _incluiracumulado = this._Opcion_Logico("lIncluiracumulado", false);
            mostrarMeses = this._Opcion_Logico("lMostrarmeses", false);
            existencias = this._Opcion_Logico("lExistencias", false);
            albaranesDeCompra = this._Opcion_Logico("lAlbaranesdecomprap", false);
            albaranesDeVenta = this._Opcion_Logico("lAlbaranesFacturasd", false);
            // An empty grouping option falls back to 1 before the cast to TipoAgrupacion; any
            // other text goes through Convert.ToInt32, so it must be numeric.
            agrupacionAnalitica = (TipoAgrupacion)(string.IsNullOrEmpty(this._Opcion_String("ctxtFiltroAgrupacion")) ? 1 : Convert.ToInt32(this._Opcion_String("ctxtFiltroAgrupacion")));
            if (this.diccionarioControlesFiltros.ContainsKey("txtNivelVariableDesdeHasta"))
            {
                // Runs only when the level filter control exists; otherwise
                // numDigitosNivelVariable keeps whatever value it already had. The digit count
                // comes from the length of the control's "from" box.
                var control_txt = (txtNivelVariableDesdeHasta)this.diccionarioControlesFiltros["txtNivelVariableDesdeHasta"];
                this.numDigitosNivelVariable = control_txt._oFiltroDesde._Len;
            }

            /* lista de niveles a seleccionar */
            if (diccionarioControlesOpciones.ContainsKey("ewchklistListaselecc"))
            {
                // The control is looked up by its own key, but the selected values are read from
                // the option with the "_list" suffix. An empty selection stops validation.
                this.lisNivelesSeleccionados = this._Opcion_List<int>("ewchklistListaselecc_list");
                if (lisNivelesSeleccionados.Count == 0)
                {
                    this._Error_Message = "Debe seleccionar al menos un nivel.";
                    return false;
                }

            }

            /* Validar opción 'Imprimir en vertical' */
            if (imprimirVertical)
            {
                // Vertical printing excludes three options, checked in this order: accumulated,
                // analytic detail, then months. If several are marked, only the first one gets a
                // message.
                if (_incluiracumulado)
                {
                    this._Error_Message = "La opción 'Incluir acumulado' no se puede mostrar en la impresión en vertical. " + Environment.NewLine + Environment.NewLine +
                            "Si desea marcar esta opción tendrá que desmarcar la opción 'Imprimir en vertical'.";
                    return false;
                }

                if (_incluirSecundarias)
                {
                    this._Error_Message = "La opción 'Incluir detalle analítico' no se puede mostrar en la impresión en vertical. " + Environment.NewLine + Environment.NewLine +
                        "Si desea marcar esta opción tendrá que desmarcar la opción 'Imprimir en vertical'.";
                    return false;
                }
                if (mostrarMeses)
                {
                    this._Error_Message = "La opción 'Mostrar meses' no se puede mostrar en la impresión en vertical. " + Environment.NewLine + Environment.NewLine +
                     "Si desea marcar esta opción tendrá que desmarcar la opción 'Imprimir en vertical'.";
                    return false;
                }
            }


            /* Validar opciones del listado Ordenado por 'Plan analítico'*/
            if (ordenadoPlanAnalitico == TipoOrden.Plan_analitico)
            {
                // Ordering by analytic plan needs analytic detail switched on, and it rules out
                // stock, pending purchase notes and pending sales notes.
                if (!_incluirSecundarias)
                {
                    this._Error_Message = "La opción ordenado por 'Plan analítico' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";
                    return false;
                }
                if (existencias)
                {
                    this._Error_Message = "La opción 'Existencias' no puede mostrarse si se selecciona ordenado por 'Plan analítico'.";
                    return false;
                }
                if (albaranesDeCompra)
                {
                    this._Error_Message = "La opción 'Albaranes de compra pendientes' no puede mostrarse si se selecciona ordenado por 'Plan analítico'.";
                    return false;
                }
                if (albaranesDeVenta)
                {
                    this._Error_Message = "La opción 'Albaranes de venta pendientes' no puede mostrarse si se selecciona ordenado por 'Plan analítico'.";
                    return false;
                }
            }

            /* Validar opciones del listado Agrupado por 'Plan analítico' */
            if (!_incluirSecundarias && agrupacionAnalitica != TipoAgrupacion.Sin_agrupar && this.diccionarioControlesOpciones.ContainsKey("txtFiltroAgrupacionAnalitica"))
            {
                // Reached only when a grouping other than Sin_agrupar is chosen without analytic
                // detail. The control's description lookup supplies the grouping name, which the
                // message uses in place of the numeric code.
                var textBoxPlanAnalitico = ((txtFiltroAgrupacionAnalitica)this.diccionarioControlesOpciones["txtFiltroAgrupacionAnalitica"]);
                String NombreAgrupacionAnalitica = String.Empty;
                textBoxPlanAnalitico._Refrescar_Descripcion_Datatable_Personalizado(out NombreAgrupacionAnalitica);

                _Error_Message = "La opción agrupado por '" + NombreAgrupacionAnalitica + "' no puede mostrarse si no selecciona previamente la opción 'Incluir detalle analítico'.";

                return false;
            }


            // REGLAS PARA PLAN ANALITICO
            if (!string.IsNullOrWhiteSpace(_Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.PlanAnalitico, "DatosSecundaria", "codplan", Listados._Operador_Condicional.And)
                + _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel1, "DatosSecundaria", "codigona1", Listados._Operador_Condicional.And)
                + _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.AnaliticaNivel2, "DatosSecundaria", "codigona2", Listados._Operador_Condicional.And)
                + _Filtro_String(this._Filtros, Listados._Tipo_Filtro_String.CodigoAnalitico, "DatosSecundaria", "codigoanalitico", Listados._Operador_Condicional.And)))
            {
                // The four filter fragments are joined, and any non-blank result means some
                // analytic filter is active. A plan list with more than one entry is rejected. A
                // one-entry list passes without adding a "PlanAnaliticoUnico" entry.
                if (this._Filtros.ContainsKey("PlanAnaliticoLista"))
                {
                    var filtroPlanAnalitico = new List<string>();
                    filtroPlanAnalitico.AddRange(((List<string>)this._Filtros["PlanAnaliticoLista"]));
                    if (filtroPlanAnalitico.Count > 1)
                    {
                        _Error_Message = "Es necesario seleccionar un único plan analítico para poder ejecutar el listado.";
                        return false;
                    }
                }
                else if (!(_Filtros.ContainsKey("PlanAnaliticoUnico")))
                {
                    string cPlanAnaliticoUnico;
                    // Without a list, a single plan is derived and stored unless one is already
                    // present. The ContainsKey guard means a repeated _Valid call does not add the
                    // key a second time.
                    if (ObtencionPlanAnaliticoUnico(out cPlanAnaliticoUnico, true))
                    {
                        _Filtros.Add("PlanAnaliticoUnico", cPlanAnaliticoUnico);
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
        /// True only when the filter control exists and is not set to "all" (_Todos). A missing
        /// control counts as inactive.
        /// </summary>
        private bool FiltroDesdeHastaActivo(string nombreFiltro, bool requeridoValorUnico = false)
        {
            return this.diccionarioControlesFiltros.ContainsKey(nombreFiltro)
                && !((txtFiltroBase)this.diccionarioControlesFiltros[nombreFiltro])._Todos;
        }
        /// <summary>
        /// A filter has a single value when its _Unico is non-blank or its _Lista holds exactly one
        /// item. For example, a list with one account gives true and a list with two gives false. A
        /// missing control or a null list gives false.
        /// </summary>
        private bool FiltroDesdeHastaConValorUnico(string nombreFiltro)
        {
            if (this.diccionarioControlesFiltros.ContainsKey(nombreFiltro))
            {
                ConfiguradorFiltroVisual configuradorFiltro = ((txtFiltroBase)this.diccionarioControlesFiltros[nombreFiltro])._ToConfiguradorFiltroVisual();

                if (string.IsNullOrWhiteSpace(configuradorFiltro._Unico))
                {
                    if (configuradorFiltro._Lista != null)
                    {
                        return configuradorFiltro._Lista.Count.Equals(1);
                    }
                    else return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Does nothing for a null row or a row with a blank account. A key other than "Extracto"
        /// or "Estadistica" also does nothing.
        /// </summary>
        public override void _Navigate(String tcKeyNavigate, DataRow trRow)
        {
            ConfiguradorFiltroVisual oConfig;

            if (trRow == null)
                return;


            if (!String.IsNullOrWhiteSpace(Convert.ToString(trRow["cuenta"])))
            {
                switch (tcKeyNavigate)
                {
                    case "Extracto":
                        {
                            // The target listing is named, and its default values are keyed by the
                            // names of that listing's own controls. The account is passed as a
                            // single value.
                            brinoria.botones.Clases.btListados oBotonListado = new brinoria.botones.Clases.btListados();

                            oBotonListado._NombreListado = "ESTRAC";

                            oConfig = new ConfiguradorFiltroVisual();
                            oConfig._Unico = trRow["cuenta"].ToString();
                            oBotonListado._DefaultValues.Add("txtCuentaDesdeHasta", oConfig);

                            #region Fechas
                            oConfig = new ConfiguradorFiltroVisual();
                            // Date filters are handed over in priority order: a single date
                            // becomes both ends of the range, a list becomes its earliest to
                            // latest date, and otherwise the separate from/to entries are copied.
                            // Either of those last two may be absent.
                            if (_Filtros.ContainsKey("FechaUnico"))
                            {
                                oConfig._Desde = Convert.ToString(_Filtros["FechaUnico"]);
                                oConfig._Hasta = Convert.ToString(_Filtros["FechaUnico"]);
                                oBotonListado._DefaultValues.Add("txtFechaDesdeHasta", oConfig);
                            }


                            else if (_Filtros.ContainsKey("FechaLista"))
                            {
                                // The minimum starts at MaxValue and the maximum at MinValue, so
                                // the first parsed date sets both. With three dates, _Desde gets
                                // the earliest and _Hasta the latest, whatever their order in the
                                // list. DateTime.Parse uses the current culture.
                                DateTime dtMinimo = DateTime.MaxValue;
                                DateTime dtMaximo = DateTime.MinValue;
                                foreach (String tcFecha in (List<string>)_Filtros["FechaLista"])
                                {
                                    DateTime dtFechafor = DateTime.Parse(tcFecha);
                                    if (dtFechafor < dtMinimo)
                                    {
                                        dtMinimo = dtFechafor;
                                    }

                                    if (dtFechafor > dtMaximo)
                                    {
                                        dtMaximo = dtFechafor;
                                    }
                                }
                                oConfig._Desde = dtMinimo.ToString(EW_GLOBAL._CustomFormatDate);
                                oConfig._Hasta = dtMaximo.ToString(EW_GLOBAL._CustomFormatDate);
                                oBotonListado._DefaultValues.Add("txtFechaDesdeHasta", oConfig);
                            }


                            else
                            {
                                if (_Filtros.ContainsKey("FechaDesde"))
                                {
                                    oConfig._Desde = _Filtros["FechaDesde"].ToString();
                                }

                                if (_Filtros.ContainsKey("FechaHasta"))
                                {
                                    oConfig._Hasta = _Filtros["FechaHasta"].ToString();
                                }

                                oBotonListado._DefaultValues.Add("txtFechaDesdeHasta", oConfig);
                            }

                            #endregion

                            // The order of the items matters, because the index chosen below is
                            // tied to it.
                            ewcombobox cmbaperturaCierreTod = new ewcombobox();
                            cmbaperturaCierreTod.Items.Add("Apertura");
                            cmbaperturaCierreTod.Items.Add("Cierre");
                            cmbaperturaCierreTod.Items.Add("Todos");
                            cmbaperturaCierreTod.Items.Add("Ninguno");

                            // The two flags map to the items: opening only is 0, closing only is
                            // 1, both is 2, neither is 3.
                            if (this._incluirAsientoApertura == true && this._incluirAsientoCierre == false)
                            {
                                cmbaperturaCierreTod.SelectedIndex = 0;
                            }
                            else if (this._incluirAsientoApertura == false && this._incluirAsientoCierre == true)
                            {
                                cmbaperturaCierreTod.SelectedIndex = 1;
                            }
                            else if (this._incluirAsientoApertura == true && this._incluirAsientoCierre == true)
                            {
                                cmbaperturaCierreTod.SelectedIndex = 2;
                            }
                            else
                            {
                                cmbaperturaCierreTod.SelectedIndex = 3;
                            }

                            oBotonListado._DefaultValues.Add("cmbAperturaCierreTod", cmbaperturaCierreTod);

                            ewcheckbox chAcumulado = new ewcheckbox();

                            // The raw option value is converted again here instead of reusing
                            // _incluiracumulado, so the target listing gets whatever is stored in
                            // _Opciones at the moment of navigation.
                            chAcumulado.Checked = Convert.ToBoolean(this._Opciones["lIncluiracumulado"]);

                            oBotonListado._DefaultValues.Add("chAcumulado", chAcumulado);

                            // Direct navigation is switched on before the simulated click, which
                            // is what actually opens the listing with these defaults.
                            oBotonListado._NavegacionDirecta = true;
                            oBotonListado.PerformClick();
                            break;
                        }

                    case "Estadistica":
                        {
                            // The statistics dialog gets the trimmed account, its description from
                            // the row's "definicion" column, and the same opening/closing flags as
                            // the extract path.
                            frmListEstCuentaContables frmListEstCuentaContables = new frmListEstCuentaContables();
                            frmListEstCuentaContables._Cuenta = trRow["cuenta"].ToString().Trim();
                            frmListEstCuentaContables._DescripCuenta = trRow["definicion"].ToString();
                            frmListEstCuentaContables._Apertura = _incluirAsientoApertura;
                            frmListEstCuentaContables._Cierre = _incluirAsientoCierre;
                            frmListEstCuentaContables._ShowDialog();
                            break;
                        }
                }
            }

        } // _Navigate
    }
}
