/*
 * Lists the articles matching the family, subfamily, brand and article filters next to an
 * automatic tariff and margin chosen in the options, and lets the user assign both to the checked
 * rows and recalculate prices. _SetDefaultValues binds the tariff combo and margin spinner into
 * fields, so it must run before _Valid and the query. _DataTable captures the related-tariffs
 * option and builds the listing through ConsultarDatos and PrepararListado. The "Actualizar" check
 * button then drives _NavigateChecks, which passes the checked rows to Tarifa, recalculates prices
 * and reports the outcome in one message box.
 */
using brinoria.db;
using brinoria.enumerations;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos;
using brinoria.articulo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    public class AsignarTarifasAuto : Clases.Listados
    {
        #region Private
        /// <summary>
        /// Set in _DataTable and read later by _NavigateChecks, so the update uses the option value
        /// from the last query run.
        /// </summary>
        private bool _lActualizarPreciosTarifasRelacionadas;
        /// <summary>
        /// Bound in _SetDefaultValues; _Valid and ConsultarDatos both read its data source and
        /// selected row.
        /// </summary>
        private ewcombobox cmbTarifaAuto;
        private ewnumericupdown nudMargen;

        /// <summary>
        /// Sorting through DefaultView and ToTable returns a new table in that order, replacing the
        /// SQL order by name. Because tarifa is the same constant on every row, the order is in
        /// effect by article code.
        /// </summary>
        private DataTable PrepararListado(DataTable ldtFinal)
        {
            ldtFinal.DefaultView.Sort = " articulo ASC, tarifa ASC ";
            ldtFinal = ldtFinal.DefaultView.ToTable();

            return ldtFinal;
        }

        /// <summary>
        /// Returns one row per article that passes the filters, with the selected tariff and margin
        /// added as constant columns.
        /// </summary>
        private DataTable ConsultarDatos()
        {
            string lcFiltrosCondicionalAnd = "";
            DataTable ldtFinal = new DataTable();
            // The combo is bound to a DataTable, so its selected item is a DataRowView holding the
            // codigo and descripcion columns.
            DataRowView loTarifaAuto = (DataRowView)cmbTarifaAuto.SelectedItem;
            decimal lnValorDecimal = _Opcion_Decimal("nSpinner", 0.0M);

            // Adding 0.0M keeps the value but raises the decimal's scale to one, so 5 becomes 5.0
            // and prints as "5.0".
            if (lnValorDecimal == Math.Truncate(lnValorDecimal))
            {
                lnValorDecimal += 0.0M;
            }

            // Each call adds the condition for one filter on a column of alias A. The WHERE 1=1
            // below lets every such AND clause be appended without treating the first one
            // differently.
            lcFiltrosCondicionalAnd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "A", "familia", _Operador_Condicional.And);
            lcFiltrosCondicionalAnd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "A", "subfamilia", _Operador_Condicional.And);
            lcFiltrosCondicionalAnd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "A", "marca", _Operador_Condicional.And);
            lcFiltrosCondicionalAnd += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "A", "codigo", _Operador_Condicional.And);

            // Tariff code, description and margin are written into the SQL as literals, so every
            // returned row carries the same three values.
            DB.SQLExec(
                "SELECT  a.codigo as articulo, a.nombre, " +
                DB.SQLString(loTarifaAuto["codigo"]) + " as tarifa, " +
                DB.SQLString(loTarifaAuto["descripcion"]) + " as nomtarifa, " +
                DB.SQLString(lnValorDecimal) + " as margen " +
                "FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " A " +
                "WHERE 1=1 " +
                lcFiltrosCondicionalAnd +
                " ORDER BY a.nombre ",
                ref ldtFinal);

            return ldtFinal;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Once the form is shown with rows, this calls the grid's column-header click handler with
        /// column index 0 and a single left click, as if the user had clicked the first header.
        /// </summary>
        private void _FormListadoResultados_Shown(object sender, System.EventArgs e)
        {
            gridViewList loGrid = (gridViewList)_FormListadoResultados._FindControl("gridViewList1");

            if (loGrid != null && loGrid.Rows.Count > 0)
            {
                MouseEventArgs loMouseArgs = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
                DataGridViewCellMouseEventArgs loCellArgs = new DataGridViewCellMouseEventArgs(0, 0, 0, 0, loMouseArgs);
                loGrid.gridViewList1_ColumnHeaderMouseClick(sender, loCellArgs);
            }
        }

        public override bool _Valid()
        {
            DataTable loDtTarifasAutomaticas = (DataTable)cmbTarifaAuto.DataSource;

            // With no automatic tariffs there is nothing to assign, so validation stops with a
            // warning.
            if (loDtTarifasAutomaticas == null ||
                (loDtTarifasAutomaticas != null && loDtTarifasAutomaticas.Rows.Count < 1))
            {
                FUNCTIONS._MessageBox("Para realizar la asignación debe tener tarifas automáticas creadas.", _Nombre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // A nonzero margin is rejected when the selected tariff's formula has _Ap_marart set.
            // The spinner is reset to 0, so the next attempt passes this check.
            if (nudMargen.Value != 0 &&
                new FormulasTCP(Convert.ToString(((DataRowView)cmbTarifaAuto.SelectedItem)["codigo"]))._Ap_marart)
            {
                FUNCTIONS._MessageBox("No puede modificar el margen con una tarifa automática configurable configurada para calcular el margen.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
                nudMargen.Value = 0;
                return false;
            }

            return base._Valid();
        }

        public override DataTable _DataTable()
        {
            // Read before the query so the flag matches the options used to build this result.
            _lActualizarPreciosTarifasRelacionadas = _Opcion_Logico("lActualizarpreciode", false);

            DataTable ldtRetorno = ConsultarDatos();

            // A null query result becomes an empty table, so callers always get a DataTable.
            if (ldtRetorno == null)
                return new DataTable();

            return PrepararListado(ldtRetorno);
        }

        public override FormListadoResultados _FormListadoResultados
        {
            get
            {
                return base._FormListadoResultados;
            }
            set
            {
                // Each non-null form assigned here gets the Shown handler, which the grid click
                // above depends on.
                base._FormListadoResultados = value;

                if (_FormListadoResultados != null)
                {
                    _FormListadoResultados.Shown += _FormListadoResultados_Shown;
                }
            }
        }

        public override void _NavigateChecks(string tcKeyNavigate, DataRow[] trRowList)
        {
            if (tcKeyNavigate == "Actualizar" &&
                _ResultadoOriginal.Rows.Count > 0 &&
                (gridViewList)_FormListadoResultados._FindControl("gridViewList1") != null)
            {
                string lcMsgChecks = "";
                // Only rows whose checkselec column is true become ArticuloAsignarTarifaMargen
                // items.
                List<IArticuloAsignarTarifaMargen> loLstArticulosATarifarMargen = new List<IArticuloAsignarTarifaMargen>(_ResultadoOriginal.AsEnumerable().Where(loEle => loEle.Field<bool>("checkselec")).Select(m => new ArticuloAsignarTarifaMargen(m))).ToList<IArticuloAsignarTarifaMargen>();
                // Asignar
                var loTarifa = new Tarifa();

                bool llResultado = loTarifa._AsignarTarifaMargenAArticulos(loLstArticulosATarifarMargen);
                // This flag only changes the wording of the messages below.
                bool llAsignarMargen = loLstArticulosATarifarMargen[0]._Margen != 0;

                // El margen siempre es el mismo para todos, cojo el de la primera linea.
                if (llResultado)
                {
                    lcMsgChecks = "- Tarifa automática " + (llAsignarMargen ? "y margen asignados" : "asignada") + " correctamente a los artículos seleccionados.";
                }
                else
                {
                    lcMsgChecks = "- No ha sido posible asignar la tarifa automática" + (llAsignarMargen ? " y el margen" : "") + " a los artículos seleccionados.";
                }

                // Recalcular
                if (llResultado)
                {
                    List<IArticuloPrecio> loLstArticulosPrecio = new List<IArticuloPrecio>();

                    // Each recalculation entry carries only the article code.
                    foreach (IArticuloAsignarTarifaMargen loArt in loLstArticulosATarifarMargen)
                    {
                        IArticuloPrecio loArt2Precio;
                        loArt2Precio = new Tarifa.Recalcular.ArticuloPrecio();

                        loArt2Precio = new Tarifa.Recalcular.ArticuloPrecio();
                        loArt2Precio._Articulo = loArt._Articulo;
                        loLstArticulosPrecio.Add(loArt2Precio);
                    }
                    
                    // The related-tariffs flag captured in _DataTable decides whether dependent
                    // tariffs are updated as well.
                    FUNCTIONS._RecalcularPreciosTarifas(loLstArticulosPrecio, TipoCalculoPreciosTarifa.Automatico, ModoCalculoPreciosTarifa.TarifaAutomatica, _lActualizarPreciosTarifasRelacionadas);

                    lcMsgChecks += Environment.NewLine + Environment.NewLine + "- Precios de las tarifas automáticas actualizados correctamente.";
                }
                else
                {
                    lcMsgChecks += Environment.NewLine + Environment.NewLine + "- No ha sido posible actualizar los precios de las tarifas automáticas.";
                }

                // The related-tariffs line appears only when that option was on. Like the lines
                // above, its success or failure text depends on llResultado alone.
                if (_lActualizarPreciosTarifasRelacionadas)
                {
                    lcMsgChecks += Environment.NewLine + Environment.NewLine;

                    if (llResultado)
                    {
                        lcMsgChecks += "- Precios de las tarifas relacionadas con tarifas automáticas actualizados correctamente.";
                    }
                    else
                    {
                        lcMsgChecks += "- No ha sido posible actualizar los precios de las tarifas relacionadas con las tarifas automáticas.";
                    }
                }

                // The same combined text is shown as information on success and as a warning on
                // failure.
                if (llResultado)
                {
                    FUNCTIONS._MessageBox(lcMsgChecks, _Nombre, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    FUNCTIONS._MessageBox(lcMsgChecks, _Nombre, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // The base handler runs for every key, including after the update above.
            base._NavigateChecks(tcKeyNavigate, trRowList);
        }

        /// <summary>
        /// Its key "Actualizar" is the one _NavigateChecks handles.
        /// </summary>
        public override Dictionary<string, string> _NavigateButtonsCheck
        {
            get
            {
                return new Dictionary<string, string>()
                {
                    { "Actualizar", "Actualizar tarifa y margen" }
                };
            }
        }

        /// <summary>
        /// Every read rebuilds _dicDefEntidades, mapping the articulo and tarifa columns to the
        /// CODIGO field of the GESTION tables. The tarifa code itself is not among the four columns
        /// returned.
        /// </summary>
        public override List<string> _ReportColumns
        {
            get
            {
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add(
                    "articulo",
                    new DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "ARTICULO",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    }
                );
                _dicDefEntidades.Add(
                    "tarifa",
                    new DefEntidad()
                    {
                        _DB = "GESTION",
                        _Tabla = "TARIFAS",
                        _Campo = "CODIGO",
                        _Relacion = "",
                        _Empresa = false
                    }
                );
                return new List<string>()
                {
                    "articulo",
                    "nombre",
                    "nomtarifa",
                    "margen"
                };
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "asignartarifas.report";
            }
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Any dictionary passed in is replaced, so only these two captions are sent to the
            // base.
            tldTranslate = new Dictionary<string, string>();
            tldTranslate.Add("nombre","Descripción");
            tldTranslate.Add("nomtarifa", "Tarifa");
            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnMasks()
        {
            // Without results there are no columns to mask, so the base call is skipped too.
            if (_Resultados == null)
            {
                return;
            }
            foreach (DataColumn loColumn in _Resultados.Columns)
            {
                if (loColumn.ColumnName.ToString().Trim() == "margen")
                {
                    // Only the margen column gets the amount mask.
                    loColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                }
            }
            base._SetColumnMasks();
        }

        public override void _SetDefaultValues(Dictionary<string, dynamic> toControlsFiltros = null, Dictionary<string, dynamic> toControlsOpciones = null)
        {
            // The base defaults are applied first; the bindings below then override or extend the
            // option controls.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);

            if (toControlsOpciones.ContainsKey("cmbOpcion1Opcion2com"))
            {
                // The combo shows each tariff's descripcion and keeps codigo as its value;
                // ConsultarDatos reads both from the selected row.
                cmbTarifaAuto = (ewcombobox)toControlsOpciones["cmbOpcion1Opcion2com"];
                cmbTarifaAuto.Width = 350;
                cmbTarifaAuto.DropDownWidth = 350;
                cmbTarifaAuto.DataSource = Tarifa._ObtenerTarifasAutomaticasTCP();
                cmbTarifaAuto.DisplayMember = "descripcion";
                cmbTarifaAuto.ValueMember = "codigo";
            }

            if (toControlsOpciones.ContainsKey("chActualizarpreciode"))
            {
                ((ewcheckbox)toControlsOpciones["chActualizarpreciode"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("nudSpinner"))
            {
                // _Valid reads this spinner's Value directly, while ConsultarDatos reads the
                // margin through the "nSpinner" option.
                nudMargen = (ewnumericupdown)toControlsOpciones["nudSpinner"];
            }
        }

        #region INavigate

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // The getter always returns this single article button, whatever the setter stored
                // in the base.
                return new Dictionary<string, string>()
                {
                    { "Articulo", "Ver artículo" }
                };
            }
            set
            {
                base._NavigateButtons = value;
            }
        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Calls with no row or a blank article code do nothing; otherwise the article screen
            // opens for that code.
            if (trRow == null)
            {
                return;
            }
            if (tcKeyNavigate == "Articulo")
            {
                string lcCodArticulo = Convert.ToString(trRow["articulo"]);
                if (!string.IsNullOrWhiteSpace(lcCodArticulo))
                {
                    _Navegar(Pantalla.Articulo, new List<string>() { lcCodArticulo });
                }
            }
        }

        #endregion //INavigate

        #endregion //Overrides
    }
}
