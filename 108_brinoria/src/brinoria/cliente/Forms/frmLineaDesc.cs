/*
 * Shows one discount line in a dialog, with its code and name in read-only boxes above a grid of
 * per-item discounts: article, family, subfamily, brand, two discounts, date and unit ranges,
 * price and definition. The caller assigns _LineaDescuento, which fills the boxes and builds the
 * grid columns through init_grid. The caller then assigns _Estado and opens the dialog. The Load
 * handler reads _Estado and the Torbetro flag to decide whether the grid is editable and whether
 * the Accept button is shown. Under Torbetro the dialog only shows data, several columns are
 * hidden and the cancel button becomes an exit button.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.cliente.Forms
{
    public partial class frmLineaDesc : FormDialog
    {
        #region Variables privadas

        /// <summary>
        /// Maintenance state copied in by the caller. It is only read in the Load handler, so it
        /// must be set before the dialog is shown.
        /// </summary>
        private ewMante._EstadosMantenimiento _oEstado;
        /// <summary>
        /// The line being displayed; it stays null until _LineaDescuento is assigned a value.
        /// </summary>
        LineaDescuento _oLineaDescuento;

        #endregion

        #region Variables públicas

        /// <summary>
        /// Indica en que modo estamos (añadiendo, borrando...).
        /// </summary>
        public ewMante._EstadosMantenimiento _Estado
        {
            get { return _oEstado; }
            set { _oEstado = value; }
        }

        #endregion

        /// <summary>
        /// Unos booleanos para no bloquear cosas 
        /// </summary>
        bool _lbTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));

        /// <summary>
        /// Constructor de la clase.
        /// </summary>
        public frmLineaDesc()
            : base()
        {
            // The _lbTorbetro field initializer has already run before this body, so the flag is
            // ready for any later call to the setter or for Load.
            InitializeComponent();

            // Screen key kept by the base form; it is a different key from the "LINEAS" used by
            // frmLineasDescuento.
            _Pantalla = "LIN_DESC";
        }

        #region Propiedades Públicas

        /// <summary>
        /// Indica si es Torbetro
        /// </summary>
        public bool _Torbetro
        {
            // Read-only view of the flag read once from the global variable wl_torbetro when the
            // form is built. A null value converts to false, so in that case the dialog behaves in
            // its normal mode.
            get { return _lbTorbetro; }
        }

        /// <summary>
        /// Establece la línea de descuento a mostrar en la ventana.
        /// </summary>
        public LineaDescuento _LineaDescuento
        {
            // Write-only, so the line can be handed in but not read back. Set it once per
            // instance: every non-null assignment calls init_grid again, and init_grid appends
            // columns without removing earlier ones.
            set
            {
                _oLineaDescuento = value;

                // A null assignment only clears the stored line and leaves the text boxes and the
                // columns as they were.
                if (_oLineaDescuento != null)
                {
                    txtLineaDescuento.Text = _oLineaDescuento._Codigo;
                    txtNomLineaDescuento.Text = _oLineaDescuento._Nombre;

                    // Creamos las columnas.
                    init_grid();
                }
            }
        }

        #endregion

        /// <summary>
        /// Carga el grid del formulario.
        /// </summary>
        private void init_grid()
        {
            // Each mask is looked up by a dictionary key, and its _Mascara_Net string becomes a
            // column's .NET format string: units for the two unit-range columns, sale price for
            // PVP, and percentage for both discounts.
            brinoria.ewbase.ewMascara lw_mascara_unidades = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades);
            brinoria.ewbase.ewMascara lw_mascara_importe = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
            brinoria.ewbase.ewMascara lw_mascara_tpc = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);

            #region Creación de columnas del grid
            // Each block builds one column and appends it, so columns appear left to right in the
            // order they are added here. That order differs from the order of NombreColumnas, with
            // the dates before the unit range.
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.Name = NombreColumnas.Articulo.ToString();
                column.HeaderText = "Artículo";
                column.ValueType = typeof(System.String);
                // DataPropertyName ties the column to the member of that name on the row objects
                // once the grid is bound. The spelling must match exactly, for example
                // "_Subfamilia" with a lowercase f, while the enum member is SubFamilia.
                column.DataPropertyName = "_Articulo";
                // Sorting is turned off on every column, so rows stay in the order the bound data
                // gives them.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Fill columns share whatever width is left after the AllCells columns (dates and
                // units) size themselves to their content.
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid._Grid.Columns.Add(column);
            }
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.Name = NombreColumnas.Familia.ToString();
                column.HeaderText = "Familia";
                column.ValueType = typeof(System.String);
                column.DataPropertyName = "_Familia";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid._Grid.Columns.Add(column);
            }
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.Name = NombreColumnas.SubFamilia.ToString();
                column.HeaderText = "Subfamilia";
                column.ValueType = typeof(System.String);
                column.DataPropertyName = "_Subfamilia";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // When the Torbetro variable is set, only article, family, the first discount, dates,
                // unit range and definition stay visible.
                column.Visible = !_Torbetro; // Torbetro
                mantegrid._Grid.Columns.Add(column);
            }
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.Name =NombreColumnas.Marca.ToString();
                column.HeaderText = "Marca";
                column.ValueType = typeof(System.String);
                column.DataPropertyName = "_Marca";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                column.Visible = !_Torbetro; // Torbetro
                mantegrid._Grid.Columns.Add(column);
            }
            // Both discounts use the numeric up-down column type for editing, and both use the
            // percentage mask.
            using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn cboCol_Dto1 = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                cboCol_Dto1.Name = NombreColumnas.Dto1.ToString();
                // With a single visible discount column under Torbetro, Dto1 is labelled plainly as
                // the discount.
                if (_Torbetro)
                {
                    cboCol_Dto1.HeaderText = "Descuento";
                }
                else
                {
                    cboCol_Dto1.HeaderText = "Dto1";
                }
                // The width is given, but with AutoSizeMode set to Fill the grid sizes this column
                // together with the other Fill columns.
                cboCol_Dto1.Width = 100;
                cboCol_Dto1.DataPropertyName = "_Dto1";
                cboCol_Dto1.SortMode = DataGridViewColumnSortMode.NotSortable;
                cboCol_Dto1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                cboCol_Dto1.DefaultCellStyle.Format = lw_mascara_tpc._Mascara_Net;
                mantegrid._Grid.Columns.Add(cboCol_Dto1);
            }
            using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn cboCol_Dto2 = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                cboCol_Dto2.Name = NombreColumnas.Dto2.ToString();
                cboCol_Dto2.HeaderText = "Dto2";
                cboCol_Dto2.Width = 100;
                cboCol_Dto2.DataPropertyName = "_Dto2";
                cboCol_Dto2.SortMode = DataGridViewColumnSortMode.NotSortable;
                cboCol_Dto2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // Dto2 is hidden under Torbetro, which is why Dto1 gets the plain "Descuento"
                // header above.
                cboCol_Dto2.Visible = !_Torbetro; // Torbetro
                cboCol_Dto2.DefaultCellStyle.Format = lw_mascara_tpc._Mascara_Net;
                mantegrid._Grid.Columns.Add(cboCol_Dto2);
            }
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.Name = NombreColumnas.FechaIni.ToString();
                column.HeaderText = "Fecha Inicial";
                column.ValueType = typeof(System.String);
                column.DataPropertyName = "_Fecha_Ini";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // AllCells sizes the date column to its widest cell or header, so it does not take
                // part in sharing space with the Fill columns.
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                mantegrid._Grid.Columns.Add(column);
            }
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.Name = NombreColumnas.FechaFin.ToString();
                column.HeaderText = "Fecha Final";
                column.ValueType = typeof(System.String);
                column.DataPropertyName = "_Fecha_Fin";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                mantegrid._Grid.Columns.Add(column);
            }
            using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn column = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                column.Name = NombreColumnas.Uni_ini.ToString();
                column.HeaderText = "Desde ud.";
                // The unit bounds are typed as decimal and right-aligned, header included, so the
                // numbers line up under their headers.
                column.ValueType = typeof(System.Decimal);
                column.DataPropertyName = "_Uni_ini";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.DefaultCellStyle.Format = lw_mascara_unidades._Mascara_Net;

                mantegrid._Grid.Columns.Add(column);
            }
            using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn column = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                column.Name = NombreColumnas.Uni_fin.ToString();
                column.HeaderText = "Hasta ud.";
                column.ValueType = typeof(System.Decimal);
                column.DataPropertyName = "_Uni_fin";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                column.DefaultCellStyle.Format = lw_mascara_unidades._Mascara_Net;
                mantegrid._Grid.Columns.Add(column);
            }
            using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn cbo = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                cbo.Name = NombreColumnas.Pvp.ToString();
                cbo.HeaderText = "PVP";
                cbo.ValueType = typeof(System.String);
                cbo.DataPropertyName = "_PVP";
                cbo.SortMode = DataGridViewColumnSortMode.NotSortable;
                cbo.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                // PVP is also hidden under Torbetro. With SubFamilia, Marca and Dto2, that makes
                // four hidden columns out of twelve.
                cbo.Visible = !_Torbetro; // Torbetro
                cbo.DefaultCellStyle.Format = lw_mascara_importe._Mascara_Net;
                mantegrid._Grid.Columns.Add(cbo);
            }
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn column = new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                column.Name = NombreColumnas.Definicion.ToString();
                column.HeaderText = "Definición";
                column.ValueType = typeof(System.String);
                column.DataPropertyName = "_Definicion";
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                mantegrid._Grid.Columns.Add(column);
            }
            #endregion

            // This is set after the explicit columns exist. When a data source is bound, the grid
            // then adds no column of its own for each public property of the row type.
            mantegrid._Grid.AutoGenerateColumns = false;
        }

        /// <summary>
        /// Función Load del formulario.
        /// </summary>
        private void frmLineaDesc_Load(object sender, System.EventArgs e)
        {
            // Activamos o desactivamos los controles según el modo en el que estamos.
            txtLineaDescuento.ReadOnly = txtNomLineaDescuento.ReadOnly = true;
            // The grid is editable only outside Torbetro mode, and only when the state is neither
            // Nuevo nor MostrandoRegistro, which in practice means editing or duplicating.
            mantegrid._ReadOnly = _Torbetro || _Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo || _Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro;

            // This condition is the exact negation of the grid's read-only condition, so Accept is
            // visible exactly when the grid can be edited. For example, with Torbetro off and
            // _Estado set to EditandoRegistro, ReadOnly is false and Visible is true.
            btDocAceptar1.Visible = !_Torbetro && _Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo && _Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro;

            #region Torbetro
            if (_lbTorbetro) // Torbetro
            {
                // With Accept hidden, the cancel button is the only way out, so it is relabelled
                // and given the exit image.
                btDocCancelar1.Text = "Salir";
                btDocCancelar1.Image = brinoria.images.Properties.Resources.exit;
                // Moving right by 25 and shrinking by 25 keeps the right edge fixed. From the
                // designer X of 762 the button starts at 787, and X + Width is unchanged.
                btDocCancelar1.Location = new System.Drawing.Point(btDocCancelar1.Location.X + 25, btDocCancelar1.Location.Y);
                btDocCancelar1.Width -= 25;

                // Under Torbetro, rows can be neither added nor removed, in line with the read-only
                // grid.
                mantegrid._Anadir_Visible = false;
                mantegrid._Borrar_Visible = false;
            }
            #endregion

            // Leaves the form with no accept button, so pressing Enter, for example while typing
            // in a grid cell, does not click a button on the form.
            AcceptButton = null;
        }

        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a form shown modally closes it and reports Cancel to the
            // caller.
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Enumerado de nombres de columnas
        /// </summary>
        public enum NombreColumnas
        {
            /// <summary>
            /// Each member supplies a column's Name through ToString(), so these members are the
            /// keys for finding a column; their order is not the display order.
            /// </summary>
            Articulo,
            Familia,
            SubFamilia,
            Marca,
            Dto1,
            Dto2,
            Uni_ini,
            Uni_fin,
            FechaIni,
            FechaFin,
            Pvp,
            Definicion
        };

    }
}
