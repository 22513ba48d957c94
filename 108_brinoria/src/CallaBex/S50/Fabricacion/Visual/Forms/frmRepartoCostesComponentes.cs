/*
 * Shows the cost distribution for one article of a delivery note across its component articles, in
 * a grid bound to the rows of a CostesComponentes object. The caller must set _CostesComponentes
 * before the form is shown, because the Shown handler dereferences that object to build the grid
 * columns, bind the grid and fill the header fields and totals. Editing a row's cost makes the
 * object recompute that row's unit cost, and the distributed total and the difference are
 * redisplayed. Accept saves through the object and closes only if saving succeeds; Cancel closes
 * without saving.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using brinoria.ewbase;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    /// <summary>
    /// Este form gestiona el reparto de costes  verticales
    /// </summary>
    public partial class frmRepartoCostesComponentes : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Price mask that supplies the display format, decimal places and allowed range for the
        /// cost columns and the total fields.
        /// </summary>
        private ewMascara _oMascaraPrecio = new ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
        private CostesComponentes _oCostesComponentes;

        /// <summary>
        /// Coste en componentes
        /// </summary>
        public object _CostesComponentes
        {
            get
            {
                return _oCostesComponentes;
            }
            set
            {
                // The value must be a CostesComponentes instance or the cast throws. Its component
                // articles are loaded as soon as it is assigned, so the grid has rows to bind when
                // the form is configured.
                _oCostesComponentes = (CostesComponentes)value;
                _oCostesComponentes._LoadArticulos();
            }
        }

        /// <summary>
        /// Constructor del form
        /// </summary>
        public frmRepartoCostesComponentes()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Screen code set only at run time, together with the window buttons and event
                // subscriptions, so the designer does not run them.
                _Pantalla = "REPCOSCOM";
                this.MinimizeBox = true;
                this.MaximizeBox = true;
                this.FormSuscripcionEventos();
            }
        }

        /// <summary>
        /// Evento que carga el formulario.
        /// </summary>
        private void frmRepartoCostesComponentes_Shown(object sender, EventArgs e)
        {
            if (!DesignMode)
            {
                this.ConfigureForm();
            }
        }

        /// <summary>
        /// Configura el diálogo. Carga los documentos entre otras cosas.
        /// </summary>
        private void ConfigureForm()
        {
            // Columns are created and the grid is bound before the header fields and totals are
            // filled, and all of it reads _oCostesComponentes, which must already be set.
            this.ConfigurarGrid();
            txtArticulo._Codigo = _oCostesComponentes._cArticulo;
            txtArticulo._ReadOnly = true;
            txtArticulo._Mostrar_Browser = false;
            ewTxtAlbaran.Text = _oCostesComponentes._cNumero.Trim();
            ewTxtAlbaran.ReadOnly = true;
            // The panel title appends the global unit-description variable, trimmed and
            // lower-cased, replacing the fixed title set in the designer.
            this.ewPanelTituloCostesComponentes._Titulo = "Reparto de costes por artículo componente con " + brinoria.global.EW_GLOBAL._GetVariable("wc_desunidades").ToString().TrimEnd().ToLower();

            this.RefreshTotales();
        }

        /// <summary>
        /// Actualiza totales
        /// </summary>
        private void RefreshTotales(bool tlValueChanged = false)
        {
            // The distributed total is recomputed on every call, so the total, reparto and
            // difference fields below always show the object's current values.
            _oCostesComponentes._RefreshTotalReparto();

            // Total costs are written only on the first refresh from ConfigureForm. Cell edits
            // pass true, so after a cost is edited only the reparto and difference fields change.
            if (!tlValueChanged)
            {
                ewtxtTotalCostes.Text = _oCostesComponentes._TotalCostes.ToString(_oMascaraPrecio._Mascara_Net);
            }

            ewtxtTotalReparto.Text = _oCostesComponentes._TotalReparto.ToString(_oMascaraPrecio._Mascara_Net);
            // The difference is shown in the field named ewtxtReferencia, which sits beside the
            // "Diferencia" label.
            ewtxtReferencia.Text = _oCostesComponentes._Diferencia.ToString(_oMascaraPrecio._Mascara_Net);
        }

        /// <summary>
        /// Configura el grid para añadir las columnas.
        /// </summary>
        private void ConfigurarGrid()
        {
            // Column width in pixels, derived from a field length for size and colour.
            int lnAnchoColumna = 0;
            // Running display position: with size and colour enabled the columns take positions 1
            // to 6 (Articulo, Talla, Color, Nombre, Coste, Coste_unit); without them Nombre is at
            // 2, Coste at 3 and Coste_unit at 4.
            int lnAux = 1;
            // With automatic generation off, the grid shows only the columns added here, even if
            // the bound table has more.
            this.ewGridReparto.AutoGenerateColumns = false;
            //artículo componente
            using (ewDataGridViewTextBoxColumn dgvColumn = new ewDataGridViewTextBoxColumn())
            {
                dgvColumn.Name = "Articulo";
                dgvColumn.HeaderText = "Artículo";
                dgvColumn.ValueType = typeof(string);
                dgvColumn.Width = 100;
                dgvColumn.DisplayIndex = lnAux;
                dgvColumn._NoParar = true;
                dgvColumn.ReadOnly = true;
                dgvColumn.ToolTipText = "Artículo del documento";
                dgvColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.ewGridReparto.Columns.Add(dgvColumn);
                lnAux++;
            }
            //talla color
            if (Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_color")))
            {
                using (ewDataGridViewTextBoxColumn dgvColumn = new ewDataGridViewTextBoxColumn())
                {
                    lnAnchoColumna = Convert.ToInt16(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_talla));
                    // Field lengths under 5 get a fixed width of 50; longer ones get 10 pixels per
                    // character, so a length of 8 gives 80.
                    if (lnAnchoColumna < 5)
                    {
                        lnAnchoColumna = 50;
                    }
                    else
                    {
                        lnAnchoColumna = lnAnchoColumna * 10;
                    }

                    dgvColumn.Name = "Talla";
                    dgvColumn.HeaderText = "Talla";
                    dgvColumn.ValueType = typeof(string);
                    dgvColumn.Width = lnAnchoColumna;
                    dgvColumn.DisplayIndex = lnAux;
                    dgvColumn._NoParar = true;
                    dgvColumn.ReadOnly = true;
                    dgvColumn.ToolTipText = "Talla del documento";
                    dgvColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    this.ewGridReparto.Columns.Add(dgvColumn);
                    lnAux++;
                }

                using (ewDataGridViewTextBoxColumn dgvColumn = new ewDataGridViewTextBoxColumn())
                {
                    lnAnchoColumna = Convert.ToInt16(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_color));
                    if (lnAnchoColumna < 5)
                    {
                        lnAnchoColumna = 50;
                    }
                    else
                    {
                        lnAnchoColumna = lnAnchoColumna * 10;
                    }

                    dgvColumn.Name = "Color";
                    dgvColumn.HeaderText = "Color";
                    dgvColumn.ValueType = typeof(string);
                    dgvColumn.Width = lnAnchoColumna;
                    dgvColumn.DisplayIndex = lnAux;
                    dgvColumn._NoParar = true;
                    dgvColumn.ReadOnly = true;
                    dgvColumn.ToolTipText = "Color del documento";
                    dgvColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                    this.ewGridReparto.Columns.Add(dgvColumn);
                    lnAux++;
                }
            }
            //definición
            using (ewDataGridViewTextBoxColumn dgvColumn = new ewDataGridViewTextBoxColumn())
            {
                dgvColumn.Name = "Nombre";
                dgvColumn.HeaderText = "Definición";
                dgvColumn.ValueType = typeof(string);
                dgvColumn.Width = 300;
                dgvColumn.DisplayIndex = lnAux;
                dgvColumn._NoParar = true;
                dgvColumn.ReadOnly = true;
                dgvColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                dgvColumn.ToolTipText = "Definición del documento";
                dgvColumn.SortMode = DataGridViewColumnSortMode.NotSortable;
                this.ewGridReparto.Columns.Add(dgvColumn);
                lnAux++;
            }
            //precio
            using (DataGridViewNumericUpDownColumn dgvColumn = new DataGridViewNumericUpDownColumn())
            {
                // Coste is the only editable column: a numeric up-down whose decimals, minimum and
                // maximum come from the price mask.
                dgvColumn.Name = "Coste";
                dgvColumn.HeaderText = "Coste";
                dgvColumn.Width = 150;
                dgvColumn.DisplayIndex = lnAux;
                dgvColumn.Visible = true;
                dgvColumn._NoParar = false;
                dgvColumn.ReadOnly = false;
                dgvColumn.ToolTipText = "Coste";
                dgvColumn.ValueType = typeof(decimal);
                dgvColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvColumn.DefaultCellStyle.Format = _oMascaraPrecio._Mascara_Net;
                dgvColumn.DecimalPlaces = _oMascaraPrecio._Num_Decimales;
                dgvColumn.Increment = 1;
                dgvColumn.Maximum = _oMascaraPrecio._Rango_Max;
                dgvColumn.Minimum = _oMascaraPrecio._Rango_Min;
                dgvColumn.ThousandsSeparator = false;
                this.ewGridReparto.Columns.Add(dgvColumn);
                lnAux++;
            }
            //Precio Unitario
            using (ewDataGridViewTextBoxColumn dgvColumn = new ewDataGridViewTextBoxColumn())
            {
                dgvColumn.Name = "Coste_unit";
                dgvColumn.HeaderText = "Coste unitario";
                dgvColumn.Width = 150;
                dgvColumn.DisplayIndex = lnAux;
                dgvColumn.Visible = true;
                dgvColumn._NoParar = false;
                // The unit cost cannot be edited by hand; it is recalculated when the cost in the
                // same row changes.
                dgvColumn.ReadOnly = true;
                dgvColumn.ToolTipText = "Coste unitario";
                dgvColumn.ValueType = typeof(decimal);
                dgvColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                dgvColumn.DefaultCellStyle.Format = _oMascaraPrecio._Mascara_Net;
                this.ewGridReparto.Columns.Add(dgvColumn);
                lnAux++;
            }

            this.ewGridReparto.CellFormatting += new DataGridViewCellFormattingEventHandler(brinoria.objetos.ExtensionesGrids.__Grid_CellFormatting);
            // The grid is bound to the object's component table, so editing a cell writes into
            // that table's rows.
            this.ewGridReparto.DataSource = _oCostesComponentes._Componentes;

            foreach (DataGridViewColumn gridColumn in this.ewGridReparto.Columns)
            {
                // Each column is linked to the table column with the same name, so the names above
                // must match the table's column names exactly or the cells stay empty.
                gridColumn.DataPropertyName = gridColumn.Name;
            }
        }

        /// <summary>
        /// Evento que cancela la acción
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Evento que valida los datos en las líneas del grid
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // The object does the validation and saving; on failure the form stays open so the
            // user can correct the costs.
            if (!this._oCostesComponentes._SaveArticulos(true))
            {
                return;
            }

            this.Close();
        }

        /// <summary>
        /// Suscribimos los eventos asociados a un objeto
        /// </summary>
        private void FormSuscripcionEventos()
        {
            //Cuando la celda cambia de valor recalcula el coste unitario
            this.ewGridReparto.CellValueChanged += GridRepartoCellValueChanged;

        }

        /// <summary>
        /// Runs after each committed cell change and takes the table row at the same index as the
        /// grid row. It recomputes that row's unit cost, repaints the grid so the new value
        /// appears, and refreshes the totals without touching total costs.
        /// </summary>
        private void GridRepartoCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            DataRow lrRow;
            //Bug 420022 - nos posicionamos en el grid y obtenemos la fila
            lrRow = this._oCostesComponentes._Componentes.Rows[e.RowIndex];
            //Actualizamos la linea del grid.
            _oCostesComponentes._CosteUnitario(lrRow, false);
            //Refrescamos el grid
            this.ewGridReparto.Refresh();
            this.RefreshTotales(true);
        }
    }
}
