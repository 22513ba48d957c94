/*
 * Lets the user pick a periodicity from the values of CirculoBase.eTipoPeriodicidadReucida and
 * enter a decimal target for each period in a grid bound to a list of ObjetivoItem. The
 * constructor sets the labels, fills the combo, subscribes to its value change and builds the grid
 * through _PrepararGrid. Each later change of periodicity rebuilds the rows and columns with zero
 * targets. The type and the targets travel as strings, the enum name and a JSON array, through
 * _Serialize or the _TipoPeriodicidad and _Objetivos properties. When restoring, set
 * _TipoPeriodicidad before _Objetivos, because a change of type rebuilds the list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using brinoria.ewbase;
using brinoria.formul.Forms;

namespace brinoria.objetos
{
    public class CirculoDesktopConfig : UserControl
    {
        #region Declaracion clases y variables
        /// <summary>
        /// Formatting rules for the target column: _PrepararGrid takes this mask's .NET format
        /// string, decimal places, minimum and maximum.
        /// </summary>
        ewMascara _oMascara = new ewMascara("9,999,999.99");

        int _nModoFuncionamiento = 1;
        /// <summary>
        /// Setting the mode also rewrites the step labels through Adaptar_Modo_Formulario, so it
        /// must run after InitializeComponent has created them.
        /// </summary>
        public int _ModoFuncionamiento
        {
            get { return _nModoFuncionamiento; }
            set { _nModoFuncionamiento = value;
                Adaptar_Modo_Formulario();
            }
        }

        string _cTipoPeriodicidad = string.Empty;
        public string _TipoPeriodicidad
        {
            get { return _cTipoPeriodicidad; }
            set { _cTipoPeriodicidad = value;

                // The enum's numeric value is used directly as the combo index, which holds only
                // while each member's value equals its position in Enum.GetValues order. A null,
                // empty or unknown name makes Enum.Parse throw after the field is already stored.
                // When the index changes after construction, SelectedValueChanged rebuilds the
                // grid with zero targets.
                ewComboSeleccion.SelectedIndex = (int)Enum.Parse(typeof(CirculoBase.eTipoPeriodicidadReucida), Convert.ToString(value));
            }
        }
        /// <summary>
        /// The grid binds to this instance, so edits in the Objetivo column land in its items'
        /// _Valor.
        /// </summary>
        List<ObjetivoItem> _oListObjetivos = new List<ObjetivoItem>();
        public string _Objetivos
        {
            get {
                // Serializes the list as it stands, including values edited in the grid; an annual
                // setup gives a one-element array with _Clave "1" and _Nombre "Anual".
                JavaScriptSerializer oject = new JavaScriptSerializer();
                return oject.Serialize(_oListObjetivos);
            }
            set
            {
                // Blank input is ignored and the current rows stay. Otherwise the deserialized
                // list replaces the backing instance and the grid is rebound to it. The columns
                // from _PrepararGrid remain because automatic column generation is off.
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // clean en grid
                    _oListObjetivos.Clear();
                    JavaScriptSerializer oject = new JavaScriptSerializer();
                    _oListObjetivos = oject.Deserialize<List<ObjetivoItem>>(value);
                    _oGrid.DataSource = _oListObjetivos;
                }
            }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// tnTipo selects the mode; the combo and grid are loaded only when DesignMode is false.
        /// </summary>
        public CirculoDesktopConfig(int tnTipo = 1)
        {
            InitializeComponent();

            _ModoFuncionamiento = tnTipo;

            if (this.DesignMode) return;
            _LoadComboValues();
        }
        #endregion

        #region Listados

        protected bool _LoadComboValues()
        {
            // Enum.GetValues returns the members sorted by value, so combo positions follow the
            // enum's numeric order.
            ewComboSeleccion.DataSource = Enum.GetValues(typeof(CirculoBase.eTipoPeriodicidadReucida));

            _LoadConfigurationPanel();

            return true;
        }

        public void _LoadConfigurationPanel()
        {


            // Applies a pending periodicity name, then clears the field so it is used once. From
            // the constructor the field is still empty, so this branch is skipped there.
            if (!string.IsNullOrWhiteSpace(this._TipoPeriodicidad))
            {
                ewComboSeleccion.SelectedItem = Enum.Parse(typeof(CirculoBase.eTipoPeriodicidadReucida), this._TipoPeriodicidad);
                _cTipoPeriodicidad = string.Empty;
            }

            // The handler is attached after the initial selection, so that selection does not
            // raise it; the grid is built by the direct call below. Calling this method again adds
            // a further handler.
            ewComboSeleccion.SelectedValueChanged += Evento_SelectedValueChanged;
            _PrepararGrid();
        }
        private void Evento_SelectedValueChanged(object sender, EventArgs e)
        {
            // Rebuilding discards any targets typed for the previous periodicity.
            if (sender != null)
            {
                _PrepararGrid();
            }
        }
        private void _PrepararGrid()
        {
            CirculoBase.eTipoPeriodicidadReucida enumVal;

            // If the value does not parse, enumVal is left at the enum's zero value and the result
            // is not checked.
            System.Enum.TryParse(this.ewComboSeleccion.SelectedValue.ToString(), out enumVal);

            // The grid is detached before the list is emptied, and because the list was just
            // cleared the count check below is true on every call.
            _oGrid.DataSource = null;
            this._oListObjetivos.Clear();

            if (_oListObjetivos.Count == 0)
            {
                // Anual yields one row keyed "1". Mensual yields twelve rows keyed "1" to "12",
                // named with the current culture's month names. Any other member leaves the list
                // empty. Every row starts at 0.
                switch (enumVal)
                {
                    case CirculoBase.eTipoPeriodicidadReucida.Anual:
                        this._oListObjetivos.Add(new ObjetivoItem("1", "Anual", 0.0m));
                        break;
                    case CirculoBase.eTipoPeriodicidadReucida.Mensual:
                        for (int i = 1; i < 13; i++)
                        {
                            this._oListObjetivos.Add(new ObjetivoItem(i.ToString(), System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(i), 0.0m));
                        }

                        break;
                } 
            }

            // Columns are rebuilt on each call with automatic generation off, so only the three
            // columns below appear, bound by DataPropertyName to ObjetivoItem's properties.
            _oGrid.DataSource = _oListObjetivos;
            _oGrid.Columns.Clear();
            _oGrid.AutoGenerateColumns = false;

            var colClave = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            {
                colClave.Name = "Id";
                colClave.HeaderText = "Id";
                colClave.ValueType = typeof(string);
                colClave.Visible = false;
                colClave.ReadOnly = true;
                colClave.DataPropertyName = "_Clave";
                colClave.ToolTipText = "Id";
                _oGrid.Columns.Add(colClave);
            }
            var colNombre = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            {
                colNombre.Name = "Período";
                colNombre.HeaderText = "Período";
                colNombre.ValueType = typeof(string);
                colNombre.ReadOnly = true;
                colNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                colNombre.DataPropertyName = "_Nombre";
                colNombre.ToolTipText = "Período";

                _oGrid.Columns.Add(colNombre);
            }
            // The only editable column. Its numeric editor takes format, decimals and range from
            // _oMascara, steps by one and shows no thousands separators.
            var colValor = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            {
                colValor.Name = "Objetivo";
                colValor.HeaderText = "Objetivo";
                colValor.ValueType = typeof(decimal);
                colValor.ReadOnly = false;
                colValor.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colValor.DataPropertyName = "_Valor";
                colValor.ToolTipText = "Objetivo";
                colValor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                colValor.DefaultCellStyle.Format = _oMascara._Mascara_Net;
                colValor.DecimalPlaces = _oMascara._Num_Decimales;
                colValor.Maximum = _oMascara._Rango_Max;
                colValor.Minimum = _oMascara._Rango_Min;
                colValor.Increment = decimal.One;
                colValor.ThousandsSeparator = false;

                _oGrid.Columns.Add(colValor);
            }

            // The key column is looked up by its Name "Id", so a rename above must be matched
            // here.
            _oGrid.Columns["Id"].Visible = false;
        }
        private void Adaptar_Modo_Formulario()
        {
            // Every mode falls to the default branch, so all modes show the same two step labels.
            switch (_nModoFuncionamiento)
            {
                default:
                    lblSeleccion.Text = "Paso 1 : Selecciona una periodicidad de la lista";
                    lblFiltros.Text = "Paso 2 : Define los valores objetivo";
                    break;
            }
        }
        /// <summary>
        /// tcTipo receives the enum member name shown in the combo, which _TipoPeriodicidad accepts
        /// back. tcObjetivos receives the same JSON as the _Objetivos getter. The result is true in
        /// every case.
        /// </summary>
        public bool _Serialize(ref string tcTipo, ref string tcObjetivos)
        {
            tcTipo = this.ewComboSeleccion.SelectedValue.ToString();

            JavaScriptSerializer oject = new JavaScriptSerializer();
            tcObjetivos = oject.Serialize(_oListObjetivos);

            return true;
        }



        #endregion

        #region Código generado por el Diseñador de componentes
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this._oFlowPpal = new brinoria.objetos.ewtablelayoutpanel();
            this._oPanelSeleccion = new brinoria.objetos.ewpanel();
            this.lblSeleccion = new brinoria.objetos.ewlabel();
            this.ewComboSeleccion = new brinoria.objetos.ewcombobox();
            this._oPanelFiltros = new brinoria.objetos.ewpanel();
            this.lblFiltros = new brinoria.objetos.ewlabel();
            this._oGrid = new brinoria.objetos.ewgrid();
            this.ewpanel1.SuspendLayout();
            this._oFlowPpal.SuspendLayout();
            this._oPanelSeleccion.SuspendLayout();
            this._oPanelFiltros.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this._oFlowPpal);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(433, 456);
            this.ewpanel1.TabIndex = 4;
            // 
            // _oFlowPpal
            // 
            this._oFlowPpal.ColumnCount = 1;
            this._oFlowPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oFlowPpal.Controls.Add(this._oPanelSeleccion, 0, 0);
            this._oFlowPpal.Controls.Add(this._oPanelFiltros, 0, 1);
            this._oFlowPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oFlowPpal.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oFlowPpal.Location = new System.Drawing.Point(0, 0);
            this._oFlowPpal.Name = "_oFlowPpal";
            this._oFlowPpal.RowCount = 2;
            this._oFlowPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this._oFlowPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this._oFlowPpal.Size = new System.Drawing.Size(433, 456);
            this._oFlowPpal.TabIndex = 0;
            // 
            // _oPanelSeleccion
            // 
            this._oPanelSeleccion.Controls.Add(this.lblSeleccion);
            this._oPanelSeleccion.Controls.Add(this.ewComboSeleccion);
            this._oPanelSeleccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelSeleccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelSeleccion.Location = new System.Drawing.Point(3, 3);
            this._oPanelSeleccion.Name = "_oPanelSeleccion";
            this._oPanelSeleccion.Size = new System.Drawing.Size(427, 69);
            this._oPanelSeleccion.TabIndex = 0;
            // 
            // lblSeleccion
            // 
            this.lblSeleccion.AutoSize = true;
            this.lblSeleccion.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeleccion.Location = new System.Drawing.Point(12, 9);
            this.lblSeleccion.Name = "lblSeleccion";
            this.lblSeleccion.Size = new System.Drawing.Size(311, 16);
            this.lblSeleccion.TabIndex = 2;
            this.lblSeleccion.Text = "Paso 1 : Selecciona una periodicidad de la lista";
            // 
            // ewComboSeleccion
            // 
            this.ewComboSeleccion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboSeleccion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboSeleccion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboSeleccion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewComboSeleccion.FormattingEnabled = true;
            this.ewComboSeleccion.Location = new System.Drawing.Point(15, 35);
            this.ewComboSeleccion.Name = "ewComboSeleccion";
            this.ewComboSeleccion.Size = new System.Drawing.Size(396, 24);
            this.ewComboSeleccion.TabIndex = 3;
            // 
            // _oPanelFiltros
            // 
            this._oPanelFiltros.Controls.Add(this._oGrid);
            this._oPanelFiltros.Controls.Add(this.lblFiltros);
            this._oPanelFiltros.Dock = System.Windows.Forms.DockStyle.Fill;
            this._oPanelFiltros.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oPanelFiltros.Location = new System.Drawing.Point(3, 78);
            this._oPanelFiltros.Name = "_oPanelFiltros";
            this._oPanelFiltros.Size = new System.Drawing.Size(427, 375);
            this._oPanelFiltros.TabIndex = 1;
            // 
            // lblFiltros
            // 
            this.lblFiltros.AutoSize = true;
            this.lblFiltros.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFiltros.Location = new System.Drawing.Point(12, 16);
            this.lblFiltros.Name = "lblFiltros";
            this.lblFiltros.Size = new System.Drawing.Size(230, 16);
            this.lblFiltros.TabIndex = 3;
            this.lblFiltros.Text = "Paso 2 : Define los valores objetivo";
            // 
            // _oGrid
            // 
            this._oGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this._oGrid.DefaultCellStyle = dataGridViewCellStyle1;
            this._oGrid.EnableHeadersVisualStyles = false;
            this._oGrid.Location = new System.Drawing.Point(15, 61);
            this._oGrid.Name = "_oGrid";
            this._oGrid.Size = new System.Drawing.Size(396, 296);
            this._oGrid.TabIndex = 4;
            // 
            // CirculoDesktopConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.ewpanel1);
            this.Name = "CirculoDesktopConfig";
            this.Size = new System.Drawing.Size(433, 456);
            this.ewpanel1.ResumeLayout(false);
            this._oFlowPpal.ResumeLayout(false);
            this._oPanelSeleccion.ResumeLayout(false);
            this._oPanelSeleccion.PerformLayout();
            this._oPanelFiltros.ResumeLayout(false);
            this._oPanelFiltros.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oGrid)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private ewlabel lblSeleccion;
        private ewcombobox ewComboSeleccion;
        private ewpanel ewpanel1;
        private ewtablelayoutpanel _oFlowPpal;
        private ewpanel _oPanelSeleccion;
        private ewpanel _oPanelFiltros;
        private ewlabel lblFiltros;
        private ewgrid _oGrid;
        #endregion
    }
}
