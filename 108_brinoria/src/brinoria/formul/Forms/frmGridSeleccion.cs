/*
 * Shows rows from an IGridSeleccionable source in a grid whose first column is a tick box, lets
 * the user narrow them with a text filter, and closes with OK or Cancel. Load reads the caller-set
 * datos, where, headers, sizes and tipoReg, fetches the table, turns its DateTime columns into
 * text columns and builds the grid columns by hand. Each key release in the search box runs
 * Filtrar, which passes the chosen column and text to Filter to build a RowFilter over the loaded
 * table, or fetches the data again when the text is empty. Clicks on column 0 and the select-all
 * box set the tick marks.
 */
using brinoria.formul.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Odbc;
using System.Text;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class frmGridSeleccion : FormBase
    {
        /// <summary>
        /// Data source called by Load and by Filtrar; it must be set before the form loads, since
        /// Load calls GetData on it without a check.
        /// </summary>
        public IGridSeleccionable datos = null;
        public DataTable dt = null;

        /// <summary>
        /// Header text per table column, by position; Load reads one entry for every column of dt,
        /// so a shorter list throws.
        /// </summary>
        public List<string> headers;
        /// <summary>
        /// Column widths in pixels, matched to table columns by position like headers.
        /// </summary>
        public List<int> sizes;
        /// <summary>
        /// Passed as-is to datos.GetData on Load and on every unfiltered reload.
        /// </summary>
        public string where = string.Empty;
        /// <summary>
        /// Word shown after the row count in the status box, e.g. 12 rows and "artículos" give "12
        /// artículos".
        /// </summary>
        public string tipoReg;

        public frmGridSeleccion()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the filter passed to GetData; a call with no arguments binds to the parameterless
        /// constructor instead, which leaves where empty.
        /// </summary>
        public frmGridSeleccion(string _where = "")
        {
            this.InitializeComponent();

            this.where = _where;
        }

        private void frmArticulosOffline_Load(object sender, EventArgs e)
        {
            _MenuOpcionesBoton = false;

            ewgrid1.AutoGenerateColumns = false;

            // DateTime columns are swapped for text columns before binding, so the grid never sees
            // a DateTime column from dt.
            this.dt = this.datos.GetData(this.where);

            for (int ic = 0; ic < dt.Columns.Count; ic++)
            {
                DataColumn columna = dt.Columns[ic];

                if (columna.DataType == typeof(DateTime))
                {
                    this.ConvertColumnType(this.dt, columna.ColumnName);// Para solucionar un bug: En ewgrid1 no se muestra el baja cuando es false.
                }
            }

            ewgrid1.DataSource = this.dt;
            ewgrid1.DefaultCellStyle.NullValue = string.Empty;
            if (dt != null)
            {
                Type columnType = typeof(String);

                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    columnType = typeof(String);
                    columnType = dt.Columns[i].DataType;
                    // Column 0 always becomes a tick box, whatever its type, because the click and
                    // select-all handlers read and write Cells[0].
                    if (i == 0 || columnType == typeof(Boolean))
                    {
                        DataGridViewCheckBoxColumn chkColum = new DataGridViewCheckBoxColumn();
                        chkColum.DataPropertyName = dt.Columns[i].ColumnName;
                        chkColum.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                        ewgrid1.Columns.Add(chkColum);
                    }
                    else
                    {
                        DataGridViewTextBoxColumn txtColumn = new DataGridViewTextBoxColumn();
                        txtColumn.DataPropertyName = dt.Columns[i].ColumnName;
                        ewgrid1.Columns.Add(txtColumn);
                        if (columnType == typeof(DateTime))
                        {
                            ewgrid1.Columns[i].DefaultCellStyle.Format = "dd/MM/yyyy";
                        }
                    }

                    // Grid columns are added in table order, so index i here is the same as table
                    // column i.
                    ewgrid1.Columns[i].HeaderText = this.headers[i];
                    ewgrid1.Columns[i].Width = this.sizes[i];
                }
                ewgrid1.Columns[0].Frozen = true;
                // The last visible column fills the leftover width.
                ewgrid1.Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None).AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

                this.ewtextboxStatus.Text = dt.Rows.Count + " " + tipoReg;
                
                ewbtnOk.BackColor = System.Drawing.Color.Green;

                this.ewcomboboxSelFiltro.Items.Add("(todas las columnas)");
                // Lists headers from column 1 up to the second to last, so the tick column and the
                // last column are not offered as single filter targets.
                for (int i = 1; i < ewgrid1.Columns.Count - 1; i++)
                {
                    this.ewcomboboxSelFiltro.Items.Add(ewgrid1.Columns[i].HeaderText);
                }
                this.ewcomboboxSelFiltro.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Replaces a column with a string column of the same name and position. Only rows whose
        /// "baja" value is true get text, the first 10 characters of the value's string form, and
        /// all other rows stay null; the table must have a "baja" column.
        /// </summary>
        private void ConvertColumnType(DataTable dt, string columnName)
        {
            using (DataColumn dc = new DataColumn(columnName + "_new", typeof(System.String)))
            {
                int columnIndex = dt.Columns[columnName].Ordinal;
                dt.Columns.Add(dc);
                dc.SetOrdinal(columnIndex);// Apportar al nou camp al lloc on estava l'anterior.

                foreach (DataRow dr in dt.Rows)
                {
                    if (Convert.ToBoolean(dr["baja"]))
                        dr[dc.ColumnName] = Convert.ToString(dr[columnName]).Substring(0, 10);
                }

                dt.Columns.Remove(columnName);
                dc.ColumnName = columnName;
            }
        }

        /// <summary>
        /// Builds a DataView over dt for the given column name and search text, or returns null for
        /// empty text so that the caller fetches the data again.
        /// </summary>
        private DataView Filter(string campo, string value)
        {
            if (string.IsNullOrEmpty(value))
                return null;
            // Doubles single quotes so the text stays inside a RowFilter string literal, e.g.
            // O'Neil becomes O''Neil.
            string likeValue = value.Replace("'", "''");
            StringBuilder filter = new StringBuilder();
            List<string> filters = new List<string>();

            if (campo.Equals("(todas las columnas)"))
            {
                foreach (DataColumn columna in dt.Columns)
                {
                    if (columna.DataType == typeof(string) || columna.DataType == typeof(DateTime))
                    {
                        filters.Add(columna.ColumnName + " LIKE '%" + likeValue + "%' ");
                    }
                    else if (columna.DataType == typeof(int) || columna.DataType == typeof(bool))
                    {
                        int iValor = -1;
                        // Number and bool columns match only text that parses as an int and does
                        // not start with "0". "12" gives "col = 12", while "012" and "abc" add
                        // nothing.
                        if ((value.Substring(0, 1) != "0") && (int.TryParse(value, out iValor)))
                        {
                            filters.Add(columna.ColumnName + " = " + value);
                        }
                    }
                }
            }
            else
            {
                Type columType = typeof(string);
                for (int i = 0; i < dt.Columns.Count; i++)
                {
                    // Only a lowercase table column name can match; when none does, columType
                    // stays string and a LIKE condition is built.
                    if (dt.Columns[i].ColumnName == campo.ToLower())
                    {
                        columType = dt.Columns[i].DataType;
                        break;
                    }
                }
                if (columType == typeof(string)) {
                    filters.Add(campo + " LIKE '%" + likeValue + "%' ");    
                }
                else if (columType == typeof(int) || columType == typeof(bool))
                {
                    int iValor = -1;
                    if ((value.Substring(0, 1) != "0") && (int.TryParse(value, out iValor)))
                    {
                        filters.Add(campo + " = " + value);
                    }
                }
            }

            // Joins the conditions with " or " before every one but the first. With no conditions,
            // RowFilter is empty and the view shows every row.
            for (int ik = 0; ik < filters.Count; ik++)
            {
                if(ik > 0 && ik < filters.Count) {
                    filter.Append(" or ");  //put an OR between two conditions     
                }
                filter.Append(filters[ik]);
            }

            // The view shares rows with dt, so tick marks made while filtered stay in dt.
            return new DataView(dt) { RowFilter = filter.ToString() };
        }

        private void ewbuttonKeysInfo_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Teclas rápidas aplicables a los filtros." + Environment.NewLine + Environment.NewLine +
                            "Ctrl + Alt + T->Búsqueda por contiene." + Environment.NewLine +
                            "Ctrl + Alt + U->Filtrar automáticamente." + Environment.NewLine +
                            "Ctrl + Alt + M->Marcar / Desmarcar todo." + Environment.NewLine +
                            "Ctrl + Alt + F->Aplicar filtros." + Environment.NewLine +
                            "Ctrl + Alt + R->Borrar filtros." + Environment.NewLine +
                            "Ctrl + Alt + I->Muestra este mensaje."
                            , "Información sobre las teclas rápidas"
                            , MessageBoxButtons.OK
                            , MessageBoxIcon.Information);
        }

        /// <summary>
        /// Wired to KeyUp, so every released key reruns the filter on the current text.
        /// </summary>
        private void ewtextboxGenericSearch_KeyDown(object sender, KeyEventArgs e)
        {
            this.Filtrar();
        }

        private void Filtrar()
        {
            // Turns the chosen header back into its DataPropertyName, which is the table column
            // name that Filter needs.
            string sColumnaFiltro = this.ewcomboboxSelFiltro.SelectedItem.ToString();
            string sTextoFiltro = this.ewtextboxGenericSearch.Text;

            if (sColumnaFiltro != "(todas las columnas)")
            {
                foreach (DataGridViewColumn columna in ewgrid1.Columns)
                {
                    if (columna.HeaderText == sColumnaFiltro)
                    {
                        sColumnaFiltro = columna.DataPropertyName;
                        break;
                    }
                }
            }

            DataView search = this.Filter(sColumnaFiltro, sTextoFiltro);

            if (search != null)
            {
                ewgrid1.DataSource = search;
                ewtextboxStatus.Text = search.Count + " " + tipoReg;
            }
            else
            {
                // Binds a newly fetched table, not dt. That table is not run through the
                // date-to-text step done in Load, and later filters still run on dt.
                DataTable search2 = this.datos.GetData(this.where);
                ewgrid1.DataSource = search2;
                ewtextboxStatus.Text = search2.Rows.Count + " " + tipoReg;
            }
        }

        /// <summary>
        /// Sets the tick cell of every row in the grid's current data source, so a filtered view
        /// only changes the rows it shows.
        /// </summary>
        private void ewcheckSelAll_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in ewgrid1.Rows)
            {
                row.Cells[0].Value = ewcheckSelAll.Checked;
            }
        }

        /// <summary>
        /// The grid is EditProgrammatically, so tick boxes do not toggle by themselves; the click
        /// flips the value here. RowIndex -1 is the header and is skipped.
        /// </summary>
        private void ewgrid1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 0 && e.RowIndex >= 0)
            {
                ewgrid1.Rows[e.RowIndex].Cells[0].Value = !Convert.ToBoolean(ewgrid1.Rows[e.RowIndex].Cells[0].Value);
            }
        }

        /// <summary>
        /// Clearing the text makes Filtrar fetch the data again unfiltered.
        /// </summary>
        private void ewbuttonResetCabecera_Click(object sender, EventArgs e)
        {
            this.ewtextboxGenericSearch.Text = "";
            this.Filtrar();
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Releases designer components only on an explicit dispose, then lets the base form
            // clean up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGridSeleccion));
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewgrid1 = new brinoria.objetos.ewgrid();
            this.ewcheckSelAll = new brinoria.objetos.ewcheckbox();
            this.ewbuttonRestablecerColumnas = new brinoria.formul.UserControls.ewbuttonRestablecerColumnasBrowser();
            this.ewbuttonKeysInfo = new brinoria.objetos.ewbutton();
            this.ewcomboboxSelFiltro = new brinoria.objetos.ewcombobox();
            this.ewtextboxGenericSearch = new brinoria.objetos.ewtextbox();
            this.ewlabelTitolSeleccionar = new brinoria.objetos.ewlabel();
            this.ewbuttonResetCabecera = new brinoria.formul.UserControls.ewbuttonResetCabeceraBrowser();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabelMostrando = new brinoria.objetos.ewlabel();
            this.ewtextboxStatus = new brinoria.objetos.ewtextbox();
            this.ewbtnOk = new brinoria.objetos.ewbutton();
            this.ewbutton2 = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).BeginInit();
            this.ewgrid1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.ewpanel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ewpanel1.Controls.Add(this.ewgrid1);
            this.ewpanel1.Controls.Add(this.ewbuttonRestablecerColumnas);
            this.ewpanel1.Controls.Add(this.ewbuttonKeysInfo);
            this.ewpanel1.Controls.Add(this.ewcomboboxSelFiltro);
            this.ewpanel1.Controls.Add(this.ewtextboxGenericSearch);
            this.ewpanel1.Controls.Add(this.ewlabelTitolSeleccionar);
            this.ewpanel1.Controls.Add(this.ewbuttonResetCabecera);
            this.ewpanel1.Controls.Add(this.ewlabel2);
            this.ewpanel1.Controls.Add(this.ewlabelMostrando);
            this.ewpanel1.Controls.Add(this.ewtextboxStatus);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(16, 15);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(1053, 587);
            this.ewpanel1.TabIndex = 0;
            // 
            // ewgrid1
            // 
            this.ewgrid1._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.AllowUserToAddRows = false;
            this.ewgrid1.AllowUserToDeleteRows = false;
            this.ewgrid1.AllowUserToResizeRows = false;
            this.ewgrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgrid1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgrid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgrid1.Controls.Add(this.ewcheckSelAll);
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgrid1.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgrid1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ewgrid1.EnableHeadersVisualStyles = false;
            this.ewgrid1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgrid1.Location = new System.Drawing.Point(-1, 62);
            this.ewgrid1.Name = "ewgrid1";
            this.ewgrid1.RowHeadersVisible = false;
            this.ewgrid1.RowHeadersWidth = 22;
            this.ewgrid1.Size = new System.Drawing.Size(1053, 501);
            this.ewgrid1.TabIndex = 0;
            this.ewgrid1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewgrid1_CellClick);
            // 
            // ewcheckSelAll
            // 
            this.ewcheckSelAll._GuardarEnSettings = false;
            this.ewcheckSelAll._OpcionConfiguracion = "";
            this.ewcheckSelAll._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcheckSelAll._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcheckSelAll.AutoSize = true;
            this.ewcheckSelAll.BackColor = System.Drawing.Color.Transparent;
            this.ewcheckSelAll.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcheckSelAll.Location = new System.Drawing.Point(15, 5);
            this.ewcheckSelAll.Name = "ewcheckSelAll";
            this.ewcheckSelAll.Size = new System.Drawing.Size(15, 14);
            this.ewcheckSelAll.TabIndex = 27;
            this.ewcheckSelAll.UseVisualStyleBackColor = false;
            this.ewcheckSelAll.CheckedChanged += new System.EventHandler(this.ewcheckSelAll_CheckedChanged);
            // 
            // ewbuttonRestablecerColumnas
            // 
            this.ewbuttonRestablecerColumnas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonRestablecerColumnas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonRestablecerColumnas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonRestablecerColumnas._Tooltip = "Restablecer configuración original de las columnas";
            this.ewbuttonRestablecerColumnas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonRestablecerColumnas.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbuttonRestablecerColumnas.ForeColor = System.Drawing.Color.Gold;
            this.ewbuttonRestablecerColumnas.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonRestablecerColumnas.Image")));
            this.ewbuttonRestablecerColumnas.Location = new System.Drawing.Point(993, 563);
            this.ewbuttonRestablecerColumnas.Name = "ewbuttonRestablecerColumnas";
            this.ewbuttonRestablecerColumnas.Size = new System.Drawing.Size(26, 21);
            this.ewbuttonRestablecerColumnas.TabIndex = 26;
            this.ewbuttonRestablecerColumnas.UseVisualStyleBackColor = true;
            // 
            // ewbuttonKeysInfo
            // 
            this.ewbuttonKeysInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonKeysInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonKeysInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonKeysInfo._Tooltip = "Información sobre teclas rápidas";
            this.ewbuttonKeysInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonKeysInfo.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbuttonKeysInfo.ForeColor = System.Drawing.Color.Gold;
            this.ewbuttonKeysInfo.Location = new System.Drawing.Point(1021, 563);
            this.ewbuttonKeysInfo.Name = "ewbuttonKeysInfo";
            this.ewbuttonKeysInfo.Size = new System.Drawing.Size(26, 21);
            this.ewbuttonKeysInfo.TabIndex = 25;
            this.ewbuttonKeysInfo.Text = "&i";
            this.ewbuttonKeysInfo.UseVisualStyleBackColor = true;
            this.ewbuttonKeysInfo.Click += new System.EventHandler(this.ewbuttonKeysInfo_Click);
            // 
            // ewcomboboxSelFiltro
            // 
            this.ewcomboboxSelFiltro._ErrorValidation = false;
            this.ewcomboboxSelFiltro._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxSelFiltro._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxSelFiltro._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxSelFiltro.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxSelFiltro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxSelFiltro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxSelFiltro.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxSelFiltro.FormattingEnabled = true;
            this.ewcomboboxSelFiltro.Location = new System.Drawing.Point(8, 30);
            this.ewcomboboxSelFiltro.Name = "ewcomboboxSelFiltro";
            this.ewcomboboxSelFiltro.Size = new System.Drawing.Size(186, 24);
            this.ewcomboboxSelFiltro.TabIndex = 18;
            // 
            // ewtextboxGenericSearch
            // 
            this.ewtextboxGenericSearch._CanChangeStyle = false;
            this.ewtextboxGenericSearch._ErrorValidation = false;
            this.ewtextboxGenericSearch._NoMostrarTecladoTactil = false;
            this.ewtextboxGenericSearch._PasswordChar = '\0';
            this.ewtextboxGenericSearch._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxGenericSearch._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtextboxGenericSearch._SoloNumeros = false;
            this.ewtextboxGenericSearch._Tactil_Teclat_Numeric = false;
            this.ewtextboxGenericSearch._Tooltip = "";
            this.ewtextboxGenericSearch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxGenericSearch.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxGenericSearch.Location = new System.Drawing.Point(198, 30);
            this.ewtextboxGenericSearch.Name = "ewtextboxGenericSearch";
            this.ewtextboxGenericSearch.Size = new System.Drawing.Size(813, 24);
            this.ewtextboxGenericSearch.TabIndex = 20;
            this.ewtextboxGenericSearch.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ewtextboxGenericSearch_KeyDown);
            // 
            // ewlabelTitolSeleccionar
            // 
            this.ewlabelTitolSeleccionar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelTitolSeleccionar.AutoEllipsis = true;
            this.ewlabelTitolSeleccionar.AutoSize = true;
            this.ewlabelTitolSeleccionar.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelTitolSeleccionar.Location = new System.Drawing.Point(4, 10);
            this.ewlabelTitolSeleccionar.Name = "ewlabelTitolSeleccionar";
            this.ewlabelTitolSeleccionar.Size = new System.Drawing.Size(61, 15);
            this.ewlabelTitolSeleccionar.TabIndex = 19;
            this.ewlabelTitolSeleccionar.Text = "Filtrar &por:";
            // 
            // ewbuttonResetCabecera
            // 
            this.ewbuttonResetCabecera._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Silver;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.Transparent;
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbuttonResetCabecera._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbuttonResetCabecera._Tooltip = "Borrar filtros (Ctrl+r)";
            this.ewbuttonResetCabecera.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbuttonResetCabecera.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ewbuttonResetCabecera.Enabled = false;
            this.ewbuttonResetCabecera.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ewbuttonResetCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbuttonResetCabecera.Image = ((System.Drawing.Image)(resources.GetObject("ewbuttonResetCabecera.Image")));
            this.ewbuttonResetCabecera.Location = new System.Drawing.Point(1017, 26);
            this.ewbuttonResetCabecera.Name = "ewbuttonResetCabecera";
            this.ewbuttonResetCabecera.Size = new System.Drawing.Size(30, 30);
            this.ewbuttonResetCabecera.TabIndex = 21;
            this.ewbuttonResetCabecera.TabStop = false;
            this.ewbuttonResetCabecera.UseVisualStyleBackColor = false;
            this.ewbuttonResetCabecera.Click += new System.EventHandler(this.ewbuttonResetCabecera_Click);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.DimGray;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.ForeColor = System.Drawing.Color.DimGray;
            this.ewlabel2.Location = new System.Drawing.Point(101, 10);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(76, 17);
            this.ewlabel2.TabIndex = 23;
            this.ewlabel2.Text = "Mostrando:";
            this.ewlabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ewlabel2.Visible = false;
            // 
            // ewlabelMostrando
            // 
            this.ewlabelMostrando._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelMostrando.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelMostrando.AutoEllipsis = true;
            this.ewlabelMostrando.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelMostrando.Location = new System.Drawing.Point(178, 11);
            this.ewlabelMostrando.Name = "ewlabelMostrando";
            this.ewlabelMostrando.Size = new System.Drawing.Size(859, 16);
            this.ewlabelMostrando.TabIndex = 22;
            this.ewlabelMostrando.Text = "lblMostrando";
            this.ewlabelMostrando.Visible = false;
            // 
            // ewtextboxStatus
            // 
            this.ewtextboxStatus._CanChangeStyle = false;
            this.ewtextboxStatus._ErrorValidation = false;
            this.ewtextboxStatus._NoMostrarTecladoTactil = false;
            this.ewtextboxStatus._PasswordChar = '\0';
            this.ewtextboxStatus._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxStatus._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxStatus._SoloNumeros = false;
            this.ewtextboxStatus._Tactil_Teclat_Numeric = false;
            this.ewtextboxStatus._Tooltip = "";
            this.ewtextboxStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtextboxStatus.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtextboxStatus.Location = new System.Drawing.Point(-1, 562);
            this.ewtextboxStatus.Name = "ewtextboxStatus";
            this.ewtextboxStatus.ReadOnly = true;
            this.ewtextboxStatus.Size = new System.Drawing.Size(1053, 24);
            this.ewtextboxStatus.TabIndex = 24;
            // 
            // ewbtnOk
            // 
            this.ewbtnOk._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbtnOk._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.ForestGreen;
            this.ewbtnOk._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.ForestGreen;
            this.ewbtnOk._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.ForestGreen;
            this.ewbtnOk._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.ForestGreen;
            this.ewbtnOk._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.ForestGreen;
            this.ewbtnOk._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.ForestGreen;
            this.ewbtnOk._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.ForestGreen;
            this.ewbtnOk._PropiedadesDeEstilos._ColorFuente = System.Drawing.SystemColors.Window;
            this.ewbtnOk._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.ForestGreen;
            this.ewbtnOk._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbtnOk._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbtnOk._Tooltip = "";
            this.ewbtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.ewbtnOk.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbtnOk.Location = new System.Drawing.Point(823, 607);
            this.ewbtnOk.Name = "ewbtnOk";
            this.ewbtnOk.Size = new System.Drawing.Size(120, 32);
            this.ewbtnOk.TabIndex = 1;
            this.ewbtnOk.Text = "Aceptar";
            this.ewbtnOk.UseVisualStyleBackColor = true;
            // 
            // ewbutton2
            // 
            this.ewbutton2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewbutton2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewbutton2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewbutton2._Tooltip = "";
            this.ewbutton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewbutton2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ewbutton2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewbutton2.Location = new System.Drawing.Point(953, 607);
            this.ewbutton2.Name = "ewbutton2";
            this.ewbutton2.Size = new System.Drawing.Size(120, 32);
            this.ewbutton2.TabIndex = 1;
            this.ewbutton2.Text = "Cancelar";
            this.ewbutton2.UseVisualStyleBackColor = true;
            // 
            // frmGridSeleccion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1085, 651);
            this.Controls.Add(this.ewbutton2);
            this.Controls.Add(this.ewbtnOk);
            this.Controls.Add(this.ewpanel1);
            this.Name = "frmArticulosOffline";
            this.ShowIcon = false;
            this.Text = "Selección manual de artículos a enviar a sucursal";
            this.Load += new System.EventHandler(this.frmArticulosOffline_Load);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgrid1)).EndInit();
            this.ewgrid1.ResumeLayout(false);
            this.ewgrid1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewpanel ewpanel1;
        /// <summary>
        /// Closes the form with DialogResult.OK; the caller reads the tick marks.
        /// </summary>
        private brinoria.objetos.ewbutton ewbtnOk;
        /// <summary>
        /// Closes the form with DialogResult.Cancel.
        /// </summary>
        private brinoria.objetos.ewbutton ewbutton2;
        private brinoria.objetos.ewgrid ewgrid1;
        private UserControls.ewbuttonRestablecerColumnasBrowser ewbuttonRestablecerColumnas;
        private objetos.ewbutton ewbuttonKeysInfo;
        private objetos.ewcombobox ewcomboboxSelFiltro;
        private objetos.ewtextbox ewtextboxGenericSearch;
        private objetos.ewlabel ewlabelTitolSeleccionar;
        protected internal UserControls.ewbuttonResetCabeceraBrowser ewbuttonResetCabecera;
        private objetos.ewlabel ewlabel2;
        private objetos.ewlabel ewlabelMostrando;
        protected internal objetos.ewtextbox ewtextboxStatus;
        /// <summary>
        /// Sits inside the grid over the tick column header and drives select-all.
        /// </summary>
        private objetos.ewcheckbox ewcheckSelAll;
    }
}
