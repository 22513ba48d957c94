/*
 * Page where the user assigns, for each company, the order series and the services series used in
 * the transfer for documents that have no series. Rows come in and go out through _SeriesEmpresas,
 * which binds a DataTable to ewGridSeries. The constructor builds fixed columns, and only
 * LETRA_ORDRES and LETRA_SERV can be edited. Editing depends on call order: CellEnter saves the
 * cell's value in its Tag, then CellEndEdit checks the new value and, if it rejects it, warns and
 * writes the Tag value back. Rows cannot be added or deleted from the grid.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using gardenix.services.Negocio.DTS;
using brinoria.botones;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace gardenix.services.Visual.UserControls
{
	public class ServicesWizardConfig : UserControl
	{
		private IContainer components;
		private ewlabel ewlabel7;
		private Mantegrid ewGridSeries;
        private ewlabel ewlabel1;

        /// <summary>
        /// The getter returns the bound table, including edits committed in the grid, or null when
        /// the DataSource is missing or is not a DataTable. The setter binds the table as given.
        /// Because AutoGenerateColumns is off, only table columns named EMPRESA, NOMBRE,
        /// LETRA_ORDRES, LETRA_SERV or MODIFICADO are shown.
        /// </summary>
        public DataTable _SeriesEmpresas
        {
            get
            {
                if (ewGridSeries._Grid.DataSource != null && ewGridSeries._Grid.DataSource is DataTable)
                    return (DataTable)ewGridSeries._Grid.DataSource;
                return null;
            }
            set
            {
                ewGridSeries._Grid.DataSource = value;
            }
        }

        #region "Manejo de Browser y Mantenimiento de series"        
        /// <summary>
        /// These are field initializers, so both buttons exist before the constructor calls
        /// ConfigurarGridSeries; the same browse and maintenance instances serve both series
        /// columns.
        /// </summary>
        private btBrowLetra _btBrowSerie = new btBrowLetra();
        private btManteLetras _btManteSerie = new btManteLetras();
        #endregion

        public ServicesWizardConfig()
        {
            // Must run before ConfigurarGridSeries, which uses the ewGridSeries created here and
            // overrides designer settings such as _MostrarBrowMante.
            InitializeComponent();

            ConfigurarGridSeries();

        }

        /// <summary>
        /// Configurar Grid series por defecto
        /// </summary>
        private void ConfigurarGridSeries()
        {
            //Usamos eventos directos para el CellEnter, hay que validar en el evento si la columna pertenece o no
            ewGridSeries._Grid.CellEnter += ewGridSeries_Grid_CellEnter;
            // CellEndEdit compares against the Tag that CellEnter stored, so both handlers must
            // stay attached together.
            ewGridSeries._Grid.CellEndEdit += ewGridSeries_Grid_CellEndEdit;

            // Vetoes every new row by setting tlOk to false, backing up AllowUserToAddRows = false
            // and the hidden add button.
            ewGridSeries._Row_New_Before += EwGridSeries__Row_New_Before;

            ewGridSeries._Grid.AllowUserToAddRows = false;
            ewGridSeries._Grid.AllowUserToDeleteRows = false;
            // With AutoGenerateColumns off and the collection cleared, only the five columns
            // defined below exist, each bound to its table column by DataPropertyName.
            ewGridSeries._Grid.AutoGenerateColumns = false;
            ewGridSeries._Grid.Columns.Clear();

            #region " Columna Empresa"
            using (Mantegrid.ewDataGridViewTextBoxColumn ewGridColumnEmpresa = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                ewGridColumnEmpresa.Name = "EMPRESA";
                ewGridColumnEmpresa.HeaderText = "Empresa";
                ewGridColumnEmpresa.DataPropertyName = "EMPRESA";
                ewGridColumnEmpresa.ValueType = typeof(String);
                ewGridColumnEmpresa.ReadOnly = true;
                ewGridColumnEmpresa._NoParar = true;
                ewGridColumnEmpresa.Width = 80;
                ewGridSeries._Grid.Columns.Add(ewGridColumnEmpresa);
            }
            #endregion

            #region " Columna Nombre de Empresa"
            using (Mantegrid.ewDataGridViewTextBoxColumn ewGridColumnNombre = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                ewGridColumnNombre.Name = "NOMBRE";
                ewGridColumnNombre.HeaderText = "Nombre empresa";
                ewGridColumnNombre.DataPropertyName = "NOMBRE";
                ewGridColumnNombre.ValueType = typeof(String);
                ewGridColumnNombre.ReadOnly = true;
                ewGridColumnNombre._NoParar = true;
                ewGridColumnNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewGridSeries._Grid.Columns.Add(ewGridColumnNombre);
            }
            #endregion

            #region " Columna Letra Documento Ventas"
            using (Mantegrid.ewDataGridViewTextBoxColumn ewGridColumnLetraOrdres = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                ewGridColumnLetraOrdres.Name = "LETRA_ORDRES";
                ewGridColumnLetraOrdres.HeaderText = "Serie Ordenes";
                ewGridColumnLetraOrdres.DataPropertyName = "LETRA_ORDRES";
                ewGridColumnLetraOrdres.ValueType = typeof(String);
                // Limits typed series codes to two characters; the value is checked against Letras
                // only after editing ends.
                ewGridColumnLetraOrdres.MaxInputLength = 2;
                ewGridColumnLetraOrdres.ReadOnly = false;
                ewGridColumnLetraOrdres._NoParar = false;
                ewGridColumnLetraOrdres.Width = 100;
                // Registers the shared browse and maintenance buttons for this column by name; the
                // same pair is registered again for LETRA_SERV.
                ewGridSeries._TeclaF4("LETRA_ORDRES", _btBrowSerie);
                ewGridSeries._TeclaF5("LETRA_ORDRES", _btManteSerie);
                ewGridSeries._Grid.Columns.Add(ewGridColumnLetraOrdres);
            }
            #endregion

            #region " Columna Letra Documento Ventas"
            using (Mantegrid.ewDataGridViewTextBoxColumn ewGridColumnLetraServ = new Mantegrid.ewDataGridViewTextBoxColumn())
            {
                ewGridColumnLetraServ.Name = "LETRA_SERV";
                ewGridColumnLetraServ.HeaderText = "Serie Servicios";
                ewGridColumnLetraServ.DataPropertyName = "LETRA_SERV";
                ewGridColumnLetraServ.ValueType = typeof(String);
                ewGridColumnLetraServ.MaxInputLength = 2;
                ewGridColumnLetraServ.ReadOnly = false;
                ewGridColumnLetraServ._NoParar = false;
                ewGridColumnLetraServ.Width = 100;
                ewGridSeries._TeclaF4("LETRA_SERV", _btBrowSerie);
                ewGridSeries._TeclaF5("LETRA_SERV", _btManteSerie);
                ewGridSeries._Grid.Columns.Add(ewGridColumnLetraServ);
            }
            #endregion

            #region " Columna que identifica si se ha modificado"
            using (Mantegrid.ewDataGridViewCheckBoxColumn ewGridColumnModificado = new Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                ewGridColumnModificado.Name = "MODIFICADO";
                ewGridColumnModificado.HeaderText = "Modificado";
                ewGridColumnModificado.DataPropertyName = "MODIFICADO";
                ewGridColumnModificado.ValueType = typeof(Boolean);
                ewGridColumnModificado.ReadOnly = true;
                ewGridColumnModificado._NoParar = true;
                // Hidden and read-only; this control never writes it, so it only carries whatever
                // the bound table holds.
                ewGridColumnModificado.Visible = false;
                ewGridSeries._Grid.Columns.Add(ewGridColumnModificado);
            }
            #endregion


            // Replaces the designer's _MostrarBrowMante = false; add and delete stay hidden
            // because the bound table fixes the rows.
            ewGridSeries._MostrarBrowMante = true;
            ewGridSeries._Anadir_Visible = false;
            ewGridSeries._Borrar_Visible = false;
        }

        /// <summary>
        /// Método para inhabilitar las filas que se agregan al Grid
        /// </summary>
        /// <param name="tlOk"></param>
        /// <param name="tlInsert"></param>
        private void EwGridSeries__Row_New_Before(ref bool tlOk, bool tlInsert = false)
        {
            //No deseamos permitir agregar filas al Grid
            tlOk = false;
        }

        /// <summary>
        /// Entrando en la celda para validaciones de series
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewGridSeries_Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            //Si no tenemos una celda actual entonces no hay nada que ver
            if (ewGridSeries._Grid.CurrentCell == null)
                return;

            // Columns are found by name because their indexes depend on the order
            // ConfigurarGridSeries added them; cells in other columns leave their Tag untouched.
            bool esColumnaOrdenServ = ewGridSeries._Grid.CurrentCell.ColumnIndex == ewGridSeries._Grid.Columns["LETRA_ORDRES"].Index;
            bool esColumnaServ = ewGridSeries._Grid.CurrentCell.ColumnIndex == ewGridSeries._Grid.Columns["LETRA_SERV"].Index;


            // Nos aseguramos de que la celda sea la de Letra de Documento
            if (!(esColumnaOrdenServ || esColumnaServ))
                return;

            //Guardar el valor original antes de hacer cambios
            ewGridSeries._Grid.CurrentCell.Tag = ewGridSeries._Grid.CurrentCell.Value;
        }


        /// <summary>
        /// EndEdit de la Celda para validaciones de series
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ewGridSeries_Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Guards against CellEndEdit firing with no current cell, since every later step reads
            // CurrentCell.
            if (ewGridSeries._Grid.CurrentCell == null)
                return;

            // Convert.ToString turns null and DBNull into an empty string, so an unset cell
            // compares as "". Trimming means " A" against a saved "A" counts as unchanged and
            // skips validation.
            string currentValue = Convert.ToString(ewGridSeries._Grid.CurrentCell.Value).Trim();

            //Si el valor no ha cambiado respecto al original no hay nada que validar
            if (currentValue == Convert.ToString(ewGridSeries._Grid.CurrentCell.Tag).Trim())
                return;

            // These indexes are reused below to read both series from the edited row.
            var colOrdServIndex = ewGridSeries._Grid.Columns["LETRA_ORDRES"].Index;
            var colServIndex = ewGridSeries._Grid.Columns["LETRA_SERV"].Index;

            bool esColumnaOrdenServ = ewGridSeries._Grid.CurrentCell.ColumnIndex == colOrdServIndex;
            bool esColumnaServ = ewGridSeries._Grid.CurrentCell.ColumnIndex == colServIndex;

            // Nos aseguramos de que la celda sea la de Letra de Documento
            if (!(esColumnaOrdenServ || esColumnaServ))
                return;

            // A blank series is accepted without further checks, so either column can be cleared,
            // and two blank columns never trigger the equality rule.
            if (String.IsNullOrWhiteSpace(currentValue))
                return;

            // Codes that Letras does not recognise are rejected first. On rejection the cell gets
            // back the value saved in its Tag on entry, and the return skips the remaining checks.
            if (!new Letras(currentValue)._Existe_Registro())
            {
                FUNCTIONS._MessageBox("La serie introducida no existe.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                ewGridSeries._Grid.CurrentCell.Value = ewGridSeries._Grid.CurrentCell.Tag;
                return;
            }

            // Reads both series of the edited row, trimmed, including the value just typed.
            // Example: LETRA_ORDRES holds "A" and the user types "A " in LETRA_SERV; both trim to
            // "A", so the edit is reverted.
            string currentSerieOrdServ = Convert.ToString(ewGridSeries._Grid[colOrdServIndex, e.RowIndex].Value).Trim();
            string currentSerieServ = Convert.ToString(ewGridSeries._Grid[colServIndex, e.RowIndex].Value).Trim();

            //Si las series entre órdenes servicio y serv no pueden ser iguales
            //Se evita el problema futuro: Las series en órdenes servicio, se repetirían en la tabla DOCSVEN.
            if (currentSerieOrdServ == currentSerieServ)
            {
                FUNCTIONS._MessageBox("Las series introducidas para órdenes y servicios no pueden ser igual en la misma empresa.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                ewGridSeries._Grid.CurrentCell.Value = ewGridSeries._Grid.CurrentCell.Tag;
                return;
            }

            //Vamos a comprobar si la serie seleccionada para orden servicio o serv ha sido usar en órdenes de servicio del antiguo add-on.
            //De esta manera, añadir la serie al add-on nuevo en el wizard de traspaso de aadons - servicios, por defecto, podríamos crear
            //Nuevas ordenes de servicio con series iguales a ordenes de servicio del antiguo add-on, provocando duplicacion de números de serie.
            if (esColumnaServ || esColumnaOrdenServ)
            {
                // Only one lookup runs per edit: the series of the column being edited, which is
                // already known to exist and to differ from the other column.
                bool lbExiste = false;

                var colEmpresaIndex = ewGridSeries._Grid.Columns["EMPRESA"].Index;
                // The row's EMPRESA value is passed along with the series, so each row is checked
                // for its own company.
                string currentEmpresa = Convert.ToString(ewGridSeries._Grid[colEmpresaIndex, e.RowIndex].Value).Trim();
                
                if (esColumnaServ)
                    lbExiste = SerieUsadaEnOrdenes(currentEmpresa, currentSerieServ);
                else if (esColumnaOrdenServ)
                    lbExiste = SerieUsadaEnOrdenes(currentEmpresa, currentSerieOrdServ);
                
                // A series that is already used is reverted like the other failures; the restored
                // Tag value is not validated again.
                if (lbExiste)
                {
                    FUNCTIONS._MessageBox("No es posible seleccionar esta serie, ha sido usada en Ordenes de trabajo en el antiguo Add-on de Servicios.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    ewGridSeries._Grid.CurrentCell.Value = ewGridSeries._Grid.CurrentCell.Tag;
                    return;
                }
            }
        }

        /// <summary>
        /// Creates a new DTSManager on every call and returns its _SerieUsadaEnOrdenes result
        /// unchanged; CellEndEdit calls it at most once per changed, non-blank, existing series.
        /// </summary>
        private bool SerieUsadaEnOrdenes(string tcEmpresa, string tcSerieServ)
        {
            DTSManager dtsMgr = new DTSManager();
            return dtsMgr._SerieUsadaEnOrdenes(tcEmpresa, tcSerieServ);
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ewlabel7 = new ewlabel();
            ewGridSeries = new Mantegrid();
            ewlabel1 = new ewlabel();
            SuspendLayout();
            // ewlabel7
            ewlabel7._Localizacion = LocalizacionOpcion.NoTraducir;
            ewlabel7.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewlabel7.Location = new Point(20, 77);
            ewlabel7.Name = "ewlabel7";
            ewlabel7.Size = new Size(726, 35);
            ewlabel7.TabIndex = 26;
            ewlabel7.Text = "Indique las series de documentos que se asignarán en el traspaso a los Servicios externos y Órdenes de trabajo para aquellos documentos que actualmente no tengan serie.";
            // ewGridSeries
            ewGridSeries._Anadir_Location = new Point(0, 0);
            ewGridSeries._Anadir_Text = "Añadir";
            ewGridSeries._Anadir_Tooltip = "";
            ewGridSeries._Borrar_Location = new Point(82, 221);
            ewGridSeries._Borrar_Text = "Borrar";
            ewGridSeries._Borrar_Tooltip = "";
            ewGridSeries._CurrentCel = null;
            ewGridSeries._Insertar_Text = "Insertar";
            ewGridSeries._Insertar_Tooltip = "";
            ewGridSeries._InsertarConIntro = true;
            ewGridSeries._ManteTRel = null;
            ewGridSeries._MostrarBrowMante = false;
            ewGridSeries._ReadOnly = false;
            ewGridSeries._RecuadroVisible = true;
            ewGridSeries._Tactil = false;
            ewGridSeries._Texto_Borrar_Registro = "";
            ewGridSeries.Font = new Font("Segoe UI", 9.5F);
            ewGridSeries.Location = new Point(23, 115);
            ewGridSeries.Name = "ewGridSeries";
            ewGridSeries.Size = new Size(723, 262);
            ewGridSeries.TabIndex = 28;
            // ewlabel1
            ewlabel1._Localizacion = LocalizacionOpcion.NoTraducir;
            ewlabel1.AutoSize = true;
            ewlabel1.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            ewlabel1.Location = new Point(20, 20);
            ewlabel1.Name = "ewlabel1";
            ewlabel1.Size = new Size(115, 32);
            ewlabel1.TabIndex = 29;
            ewlabel1.Text = "Opciones";
            // ServicesWizardConfig
            AutoScaleDimensions = new System.Drawing.SizeF(9F, 21F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(ewlabel1);
            Controls.Add(ewGridSeries);
            Controls.Add(ewlabel7);
            Font = new Font("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            Name = "ServicesWizardConfig";
            Size = new Size(760, 402);
            ResumeLayout(false);
            PerformLayout();

		}
		#endregion
	}
}
