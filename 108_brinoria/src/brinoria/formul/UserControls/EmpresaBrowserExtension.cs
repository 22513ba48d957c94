using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.usuario;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace brinoria.formul.UserControls
{
    public partial class EmpresaBrowserExtension : BrowserPropiedadesExtendidas
    {
        // Variables de instancia para el tratamiento de los diferentes eventos de la extensión
        private DataRow previousRow = null;
        private DataRowView lastRow = null;
        private GrupoEmpresaSel grupoEmpresas = new GrupoEmpresaSel();

        /// <summary>
        /// Read once when the control is built, so a change to the global year later on is not
        /// picked up. All comparisons against it are plain string comparisons.
        /// </summary>
        private string ejercicioActual = EW_GLOBAL._GetVariable("wc_any").ToString();
        private string grupoActual = GrupoEmpresa._CodigoGrupoActual();
        private string codiEmpresaSel = "";

        public EmpresaBrowserExtension()
        {
            InitializeComponent();

            // ENLACE DE EVENTOS
            ewgridEjercicios.DoubleClick += new EventHandler(EwgridEjercicios_DoubleClick);

            // Runs after InitializeComponent, because it needs the grid instance created there.
            ConfigurarGridEjercicios();
        }

        /// <summary>
        /// Método lanzado cuando se hace doble click en el grid de Ejercicios de la Empresa.
        /// Es el equivalente a presionar el botón Aceptar del form
        /// </summary>
        private void EwgridEjercicios_DoubleClick(object sender, EventArgs e)
        {
            // The Accept button is looked up by name on the hosting form. If it is not found, the
            // double click does nothing.
            Control ctrol = ((FormBase)(FindForm()))._FindControl("btDocAceptar1");
            if (ctrol != null)
            {
                ((ewbutton)ctrol).PerformClick();
            }
        }

        /// <summary>
        /// Configura la apariencia y comportamiento del grid de Ejercicios de la Empresa
        /// </summary>
        private void ConfigurarGridEjercicios()
        {
            // Columns are not generated automatically, so only the six columns defined below
            // appear. Each one binds through its DataPropertyName.
            ewgridEjercicios.AutoGenerateColumns = false;
            ewgridEjercicios.AllowUserToAddRows = false;
            ewgridEjercicios.AllowUserToResizeColumns = true;
            ewgridEjercicios.AllowUserToOrderColumns = true;
            ewgridEjercicios.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            // Ejercicio
            ewDataGridViewTextBoxColumn column = new ewDataGridViewTextBoxColumn();
            column.Name = "Ejercicio";
            column.HeaderText = "Ejercicio";
            column.ValueType = typeof(String);
            column.Width = 65;
            column.MinimumWidth = 65;
            column.Visible = true;
            column._NoParar = false;
            column.ReadOnly = true;
            column.DataPropertyName = "Ejercicio";
            ewgridEjercicios.Columns.Add(column);

            // Periodo inicio
            CalendarColumn column1 = new CalendarColumn();
            column1.Name = "Periodoini";
            column1.HeaderText = "Fecha inicio";
            column1.ValueType = typeof(DateTime);
            column1.Visible = true;
            column1._NoParar = false;
            column1.ReadOnly = true;
            column1.Width = 120;
            column1.DataPropertyName = "Periodoini";
            ewgridEjercicios.Columns.Add(column1);

            // Periodo fin
            CalendarColumn column2 = new CalendarColumn();
            column2.Name = "Periodofin";
            column2.HeaderText = "Fecha fin";
            column2.ValueType = typeof(DateTime);
            column2.Visible = true;
            column2._NoParar = false;
            column2.ReadOnly = true;
            column2.Width = 120;
            column2.DataPropertyName = "Periodofin";
            ewgridEjercicios.Columns.Add(column2);

            // Estado
            ewDataGridViewTextBoxColumn column3 = new ewDataGridViewTextBoxColumn();
            column3.Name = "Estado";
            column3.HeaderText = "Estado";
            column3.ValueType = typeof(String);
            column3.Width = 150;
            column3.MinimumWidth = 150;
            column3.Visible = true;
            column3._NoParar = false;
            column3.ReadOnly = true;
            column3.DataPropertyName = "Estado";
            ewgridEjercicios.Columns.Add(column3);

            // Periodos declaración IVA
            ewDataGridViewTextBoxColumn column4 = new ewDataGridViewTextBoxColumn();
            column4.Name = "PeriodosIVA";
            // The header text comes from the global "wc_iva" variable, so it follows that setting
            // rather than being fixed.
            column4.HeaderText = "Periodos " + EW_GLOBAL._GetVariable("wc_iva").ToString();
            column4.ValueType = typeof(String);
            column4.Width = 150;
            column4.MinimumWidth = 150;
            column4.Visible = true;
            column4._NoParar = false;
            column4.ReadOnly = true;
            column4.DataPropertyName = "PeriodosIVA";
            ewgridEjercicios.Columns.Add(column4);

            // Periodos declaración retención
            ewDataGridViewTextBoxColumn column5 = new ewDataGridViewTextBoxColumn();
            column5.Name = "PeriodosRet";
            column5.HeaderText = "Periodos retención";
            column5.ValueType = typeof(String);
            column5.Width = 150;
            column5.MinimumWidth = 150;
            column5.Visible = true;
            column5._NoParar = false;
            column5.ReadOnly = true;
            column5.DataPropertyName = "PeriodosRet";
            ewgridEjercicios.Columns.Add(column5);

            // ENLACE DE EVENTOS
            ewgridEjercicios.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwgridEjercicios_RowPrePaint);
            ewgridEjercicios.CurrentCellChanged += new EventHandler(this.EwgridEjercicios_CurrentCellChanged);
        }

        /// <summary>
        /// Método lanzado cuando cambia de fila el grid de Ejercicios de la Empresa
        /// </summary>
        private void EwgridEjercicios_CurrentCellChanged(object sender, EventArgs e)
        {
            if (ewgridEjercicios.CurrentRow == null) return;

            DataRowView dr = (DataRowView)ewgridEjercicios.CurrentRow.DataBoundItem;
            if (dr != null)
            {
                // This is a reference comparison, so the return value is only rewritten when the
                // bound item really changes, not on every cell move within the same row.
                if ((lastRow == null) || (lastRow != dr))
                {
                    lastRow = dr;

                    // Capturo el valor correspondiente a la columna Ejercicio
                    string ej = "";
                    // Busco la columna que me interesa dentro de lo que se devuelve
                    if (dr.DataView.Table.Columns.Contains("Ejercicio"))
                        ej = dr["Ejercicio"].ToString();

                    // The "ejercicio" entry is added the first time and overwritten afterwards, so
                    // the list holds only the latest pick. It is an empty string when the data has
                    // no Ejercicio column.
                    if (!this._ReturnValuesList.ContainsKey("ejercicio"))
                        this._ReturnValuesList.Add("ejercicio", ej);
                    else
                        this._ReturnValuesList["ejercicio"] = ej;
                }
            }
        }

        /// <summary>
        /// Pinta de color verde la fila del ejercicio actual de la Empresa.
        /// </summary>
        private void EwgridEjercicios_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (ewgridEjercicios.CurrentRow != null)
            {
                // Only the current row is checked on each paint. Its forecolor is set to green
                // when its year equals ejercicioActual.
                if (((DataRowView)ewgridEjercicios.CurrentRow.DataBoundItem)["Ejercicio"].ToString() == ejercicioActual)
                {
                    ewgridEjercicios.CurrentRow.DefaultCellStyle.ForeColor = System.Drawing.Color.Green;
                }
            }
        }

        /// <summary>
        /// Este es el evento lanzado cuando cambia la fila en el grid grande. Es decir, cuando se elige una Empresa
        /// </summary>
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                // The title is rewritten on every call, with the group and year fixed at
                // construction.
                FormBase fm = (FormBase)(FindForm());
                if (fm != null)
                    fm.Text = "Listado de empresas (Grupo: " + grupoActual + " - Ejercicio: " + ejercicioActual + ")";

                if (_CurrentRow != null)
                {
                    if ((previousRow == null) || (previousRow != _CurrentRow))
                    {
                        codiEmpresaSel = "";
                        // If the main grid has no key column, codiEmpresaSel stays empty and the
                        // cleanup below applies.
                        if (_CurrentRow.Table.Columns.Contains(_Clave))
                        {
                            codiEmpresaSel = _CurrentRow[_Clave].ToString().Trim();

                            ewlabelEmpresa.Text = "Ejercicios de la empresa " + codiEmpresaSel;

                            // Captura los datos de la empresa y sus ejercicios
                            grupoEmpresas.ObtenerEjerciciosDelGrupo(grupoActual, codiEmpresaSel);

                            // Rebinding on every company change replaces the previous company's
                            // years. Column DataPropertyNames must match the names in this table.
                            ewgridEjercicios.DataSource = grupoEmpresas.ejerciciosDelGrupo;

                            int fila = SelEjercicioActual();

                            // Guards the Rows[fila] access. With an empty result, fila is 0 but no
                            // row exists.
                            if (ewgridEjercicios.Rows.Count > 0)
                                // Selecciona la fila del ejercicio actual
                                ewgridEjercicios.Rows[fila].Selected = true;
                        }
                    }
                }

                // Runs after the block above. A missing company, or a key that is blank after
                // trimming, empties the bound table and the label so no stale years stay visible.
                if (_CurrentRow == null || string.IsNullOrWhiteSpace(codiEmpresaSel))
                {
                    // No se ha seleccionado ninguna empresa --> limpio los datos del grid
                    if (ewgridEjercicios.DataSource is System.Data.DataTable) { ((DataTable)ewgridEjercicios.DataSource).Rows.Clear(); }

                    ewlabelEmpresa.Text = "";
                }

            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. The grid keeps whatever it showed before the
                // failure.
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Esto consigue que el curso se ponga siempre en la fila correspondiente al ejercicio actual
        /// </summary>
        private int SelEjercicioActual()
        {
            // Selecciona la fila del ejercicio actual
            int i = -1;
            int fila = 0;
            if (!grupoEmpresas.ejerciciosDelGrupo.Columns.Contains("ejercicio"))
                return fila;

            foreach (DataRow row in grupoEmpresas.ejerciciosDelGrupo.Rows)
            {
                // The counter skips deleted and detached rows because the grid's view does not
                // show them. This keeps i in step with the grid row index, as long as the grid
                // shows rows in table order.
                if ((row.RowState != DataRowState.Deleted) && (row.RowState != DataRowState.Detached))
                {
                    i++;
                    // The stored value is trimmed before comparing. If several rows match, the
                    // last one wins for both the current cell and the returned index.
                    if (Convert.ToString(row["ejercicio"]).Trim() == ejercicioActual)
                    {
                        ewgridEjercicios.CurrentCell = ewgridEjercicios.Rows[i].Cells[0];
                        fila = i;
                    }
                }
            }
            // Returns 0 when no row matches or the "ejercicio" column is absent, so the caller
            // then selects the first row.
            return fila;
        }
    }
}
