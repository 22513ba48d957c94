/*
 * Shows a dialog listing an article's supplier references in a grid, with the article, size and
 * colour displayed read-only above it, and hands back the row the user accepts. The caller fills
 * _Articulo, _Talla, _Color and _Referencias before the form is created, and OnCreateControl then
 * copies them into the header controls, builds the grid columns by hand and binds the grid to the
 * reference list. Accepting stores the first selected row in _ReferenciaSeleccionada and its
 * supplier code in _ProveedorSeleccionado, and cancelling clears both. While cells are formatted,
 * each row's currency is fetched through a per-form cache so amounts use that currency's mask and
 * the currency column shows its symbol.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using brinoria.@global;
using ew = brinoria;

//TDU: VISUAL: formulario frmSelectorProveedor - Selector de proveedor para relacionar con pedido de compra.
namespace gardenix.gaped.Visual.Forms
{
    public partial class frmSelectorProveedor : ew.formul.FormBase
    {
        // Referencia al artículo a relacionar
        private brinoria.articulo.Articulo _oArticulo;
        /// <summary>
        /// Size and colour codes. While they are null or empty, OnCreateControl hides the matching
        /// panel.
        /// </summary>
        private string _cTalla;
        private string _cColor;
        /// <summary>
        /// Written only by the accept and cancel handlers, so it stays null if the dialog closes
        /// any other way.
        /// </summary>
        public brinoria.articulo.Articulo.Referencias.Referencia _ReferenciaSeleccionada { get; set; }
        #region Properties
        public brinoria.articulo.Articulo _Articulo
        {
            get { return _oArticulo; }
            set { _oArticulo = value; }
        }

        public string _Talla
        {
            get { return _cTalla; }
            // Trim runs on the incoming value, so assigning null throws a NullReferenceException.
            // A blank value such as "  " is stored as "" and later hides the size panel.
            set { _cTalla = value.Trim(); }
        }
        public string _Color
        {
            get { return _cColor; }
            set { _cColor = value.Trim(); }
        }

        private string _cProveedorSeleccionado;
        /// <summary>
        /// Has no setter. It holds the accepted row's supplier code, an empty string after Cancel,
        /// or null if neither button ran.
        /// </summary>
        public string _ProveedorSeleccionado
        {
            get { return _cProveedorSeleccionado; }
        }
        #endregion
        /// <summary>
        /// Read once per form, when the field is initialised before the constructor body. It
        /// decides whether the currency symbol and converted cost columns are added to the grid.
        /// </summary>
        private bool UsarDivisaEnCompras = Convert.ToBoolean(ew.@global.EW_GLOBAL._GetVariable("wl_divisacompra"));
        //TDU: EWBASE: permite recuperar las divisas bajo demanda, diccionario de divisas para mejorar rendimiento
        private Dictionary<string, ew.ewbase.Divisa> _oDivisas = new Dictionary<string, ew.ewbase.Divisa>();
        // Referencias encontradas del artículo
        private List<brinoria.articulo.Articulo.Referencias.Referencia> _oReferencias = new List<brinoria.articulo.Articulo.Referencias.Referencia>();
        /// <summary>
        /// The grid keeps a reference to the list it was given in OnCreateControl. Assign the list
        /// before the form is shown, because replacing it afterwards does not rebind the grid.
        /// </summary>
        public List<brinoria.articulo.Articulo.Referencias.Referencia> _Referencias
        {
            get { return _oReferencias; }
            set { _oReferencias = value; }
        }

        #region Constructors
        public frmSelectorProveedor()
        {
            InitializeComponent();
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        #endregion

        /// <summary>
        /// All data loading happens here rather than in the constructor, so the public properties
        /// can be set between construction and display. _Articulo must be non-null by this point,
        /// because its code is read straight away.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            //PATRON: carga de los datos en los controles del formualrio
            txtArticulo._Codigo = this._oArticulo._Codigo;
            txtTalla._Codigo = this._Talla;
            // A FlowLayoutPanel skips hidden children, so when there is no size the colour panel
            // moves left next to the article panel.
            this.ewPanelTalla.Visible = !string.IsNullOrEmpty(this._Talla);
            txtColor._Codigo = this._Color;
            this.ewPanelColor.Visible = !string.IsNullOrEmpty(this._Color);
            //PATRON: los datos de cabecera son de solo lectura
            txtArticulo._ReadOnly = txtColor._ReadOnly = txtTalla._ReadOnly = true;
            //TDU: VISUAL: al no estar creadas las columnas de forma estática hay que incluirlas al Grid.
            //Se incluye un CheckBox indicando cuál es la marca de predeterminado
            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn _oCheckPredeterminado =
                new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewCheckBoxColumn())
            {
                // EwGridReferencias_CellFormatting matches on this Name, while DataPropertyName
                // binds the column to the reference property of the same name.
                _oCheckPredeterminado.Name = "_Predet";
                _oCheckPredeterminado.HeaderText = "Predet.";
                _oCheckPredeterminado.DataPropertyName = "_Predet";
                _oCheckPredeterminado.ValueType = typeof(bool);
                _oCheckPredeterminado.Width = 60;
                _oCheckPredeterminado._ReadOnly = true;
                _oCheckPredeterminado.DefaultCellStyle.DataSourceNullValue = string.Empty;
                this.ewGridReferencias.Columns.Add(_oCheckPredeterminado);
            }

            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn _oTextColumnCodProv =
                new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                _oTextColumnCodProv.Name = "_Proveedor";
                _oTextColumnCodProv.HeaderText = "Proveedor";
                _oTextColumnCodProv.DataPropertyName = "_Proveedor";
                _oTextColumnCodProv.ValueType = typeof(string);
                _oTextColumnCodProv._ReadOnly = true;
                _oTextColumnCodProv.DefaultCellStyle.DataSourceNullValue = string.Empty;
                this.ewGridReferencias.Columns.Add(_oTextColumnCodProv);
            }

            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn _oTextColumNomProv =
                new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                _oTextColumNomProv.Name = "_Nombre";
                _oTextColumNomProv.HeaderText = "Nombre proveedor";
                _oTextColumNomProv.DataPropertyName = "_Nombre";
                _oTextColumNomProv.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                _oTextColumNomProv.ValueType = typeof(string);
                _oTextColumNomProv._ReadOnly = true;
                _oTextColumNomProv.DefaultCellStyle.DataSourceNullValue = string.Empty;
                this.ewGridReferencias.Columns.Add(_oTextColumNomProv);
            }

            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn _oTextColumnTarifa =
                new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                _oTextColumnTarifa.Name = "_Tarifa";
                _oTextColumnTarifa.HeaderText = "Tarifa";
                // The column named "_Tarifa" displays the _Pcompra property. The formatting
                // handler matches on the name "_Tarifa", so renaming the column would stop the
                // currency mask from being applied.
                _oTextColumnTarifa.DataPropertyName = "_Pcompra";
                _oTextColumnTarifa.ValueType = typeof(decimal);
                _oTextColumnTarifa._ReadOnly = true;
                _oTextColumnTarifa.Width = 80;
                _oTextColumnTarifa.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                _oTextColumnTarifa.DefaultCellStyle.DataSourceNullValue = string.Empty;
                this.ewGridReferencias.Columns.Add(_oTextColumnTarifa);
            }

            using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn _oTextColumnCoste =
                new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                _oTextColumnCoste.Name = "_Coste";
                _oTextColumnCoste.HeaderText = "Coste";
                _oTextColumnCoste.DataPropertyName = "_SubTotalCoste";
                _oTextColumnCoste.ValueType = typeof(decimal);
                _oTextColumnCoste._ReadOnly = true;
                _oTextColumnCoste.Width = 80;
                _oTextColumnCoste.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                _oTextColumnCoste.DefaultCellStyle.DataSourceNullValue = string.Empty;
                this.ewGridReferencias.Columns.Add(_oTextColumnCoste);
            }

            // The two currency columns exist only when the global flag is true. Otherwise no
            // column is named "_DivisaSimbolo", and the symbol branch of the formatting handler
            // never runs.
            if (UsarDivisaEnCompras)
            {
                using (brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn _oTextColumnDivisa =
                    new brinoria.objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
                {
                    // This column has no DataPropertyName, so its cells get their text only from
                    // the formatting handler, which puts the row currency's symbol into e.Value.
                    _oTextColumnDivisa.Name = "_DivisaSimbolo";
                    _oTextColumnDivisa.HeaderText = "Divisa";
                    _oTextColumnDivisa.ValueType = typeof(string);
                    _oTextColumnDivisa._ReadOnly = true;
                    _oTextColumnDivisa.Width = 60;
                    _oTextColumnDivisa.DefaultCellStyle.DataSourceNullValue = string.Empty;
                    this.ewGridReferencias.Columns.Add(_oTextColumnDivisa);
                }

                using (brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn _oTextColumnCosteEuro =
                    new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
                {
                    _oTextColumnCosteEuro.Name = "_CosteEuro";
                    // The header wraps the symbol of the currency held in the "wc_moneda"
                    // variable, so a symbol S gives the header "Coste(S)".
                    _oTextColumnCosteEuro.HeaderText = "Coste" + "(" +
                                                       ew.ewbase.Divisa._ObtenerSimboloDivisa(
                                                           Convert.ToString(ew.@global.EW_GLOBAL._GetVariable("wc_moneda")))
                                                       + ")";
                    _oTextColumnCosteEuro.DataPropertyName = "_CosteEuro";
                    _oTextColumnCosteEuro.ValueType = typeof(decimal);
                    _oTextColumnCosteEuro._ReadOnly = true;

                    // Format, decimal places and range come from the company currency's amount
                    // mask, fetched through the cache, so every row in this column shares one
                    // format whatever its own currency is.
                    brinoria.ewbase.ewMascara _oMask = this._GetDivisa(ew.@global.EW_GLOBAL._Empresa._Moneda)._MascaraImporte;
                    _oTextColumnCosteEuro.DefaultCellStyle.Format = _oMask._Mascara_Net;
                    _oTextColumnCosteEuro.DecimalPlaces = _oMask._Num_Decimales;
                    _oTextColumnCosteEuro.Maximum = _oMask._Rango_Max;
                    _oTextColumnCosteEuro.Minimum = _oMask._Rango_Min;
                    _oTextColumnCosteEuro.Width = 80;
                    _oTextColumnCosteEuro.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    this.ewGridReferencias.Columns.Add(_oTextColumnCosteEuro);
                }
            }
            using (brinoria.objetos.UserControls.Mantegrid.CalendarColumn _oTextColumnUltCompra =
                new brinoria.objetos.UserControls.Mantegrid.CalendarColumn())
            {
                _oTextColumnUltCompra.Name = "_UltCompra";
                _oTextColumnUltCompra.HeaderText = "Últ. compra";
                _oTextColumnUltCompra.DataPropertyName = "_Fecha_Ult";
                // The date column is bound to _Fecha_Ult with a string value type.
                _oTextColumnUltCompra.ValueType = typeof(string);
                _oTextColumnUltCompra._ReadOnly = true;
                _oTextColumnUltCompra.DefaultCellStyle.DataSourceNullValue = string.Empty;
                this.ewGridReferencias.Columns.Add(_oTextColumnUltCompra);
            }

            this.ewGridReferencias.AllowUserToAddRows = false;
            this.ewGridReferencias.AllowUserToOrderColumns = false;
            // This must be false before DataSource is assigned. Otherwise binding would add a
            // generated column for every public property of the reference next to these manual
            // ones.
            this.ewGridReferencias.AutoGenerateColumns = false;
            this.ewGridReferencias.ScrollBars = ScrollBars.Vertical;
            this.ewGridReferencias.ReadOnly = true;
            // Binding happens last, after all columns and options are in place.
            this.ewGridReferencias.DataSource = _oReferencias;
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            // Both results are cleared so a caller reading them after Cancel does not see values
            // left from an earlier accept. The button's DialogResult is Cancel, so the form then
            // closes.
            _cProveedorSeleccionado = string.Empty;
            _ReferenciaSeleccionada = null;
        }

        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used. With FullRowSelect, a click on any cell selects
            // its whole row.
            if (this.ewGridReferencias.SelectedRows.Count > 0)
            {
                brinoria.articulo.Articulo.Referencias.Referencia _oReferencia =
                    ((brinoria.articulo.Articulo.Referencias.Referencia) this.ewGridReferencias.SelectedRows[0].DataBoundItem);
                // The supplier code is copied out so the caller can read it without touching the
                // reference object.
                _cProveedorSeleccionado = _oReferencia._Proveedor;
                _ReferenciaSeleccionada = _oReferencia;
                //TDU: VISUAL: PATRON: aceptar proceso: en los métodos de la capa visual se tendrá que indicar el resultado del cuadro de diálogo
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                base._MessageBox("Debe seleccionar un registro", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The designer gives this button DialogResult OK, which the form takes when the
                // button is clicked. Resetting it to None here keeps the dialog open until a row
                // is chosen.
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// Lazy cache keyed by currency code. The first request for a code builds a Divisa and
        /// stores it, and later requests return that same object. A null code makes the dictionary
        /// throw ArgumentNullException.
        /// </summary>
        private ew.ewbase.Divisa _GetDivisa(string tcCodigoDivisa)
        {
            ew.ewbase.Divisa _oDivisa;
            if (_oDivisas.ContainsKey(tcCodigoDivisa))
            {
                _oDivisa = _oDivisas[tcCodigoDivisa];
            }
            else
            {
                //TDU: la divisa se crea bajo demanda y se guarda en el diccionario, no en el evento OnCreateControl
                _oDivisa = new ew.ewbase.Divisa(tcCodigoDivisa);
                _oDivisas.Add(tcCodigoDivisa, _oDivisa);
            }

            return _oDivisa;
        }

        /// <summary>
        /// Raised for each cell as it is formatted, and only three columns are handled. Amounts
        /// take the format of their own row's currency, so two rows in different currencies can
        /// show different decimals. "_CosteEuro" is not handled here, since its format was fixed
        /// when the column was built.
        /// </summary>
        private void EwGridReferencias_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Matching uses the column Name, not its DataPropertyName, which is why "_Tarifa"
            // matches even though it is bound to _Pcompra.
            string _cColName = this.ewGridReferencias.Columns[e.ColumnIndex].Name;
            if (_cColName == "_Coste" || _cColName == "_Tarifa" || _cColName == "_DivisaSimbolo")
            {
                brinoria.articulo.Articulo.Referencias.Referencia _oReferencia =
                    ((brinoria.articulo.Articulo.Referencias.Referencia) this.ewGridReferencias.Rows[e.RowIndex].DataBoundItem);
                DataGridViewCell _oCell = this.ewGridReferencias.Rows[e.RowIndex].Cells[e.ColumnIndex];
                // Each row's _Moneda is passed to the cache, so formatting many rows of one
                // currency builds only one Divisa.
                ew.ewbase.Divisa _oDivisa = this._GetDivisa(_oReferencia._Moneda);
                // Amount cells keep their value and only get a format, while the symbol cell has
                // its value replaced by the currency symbol.
                if (_cColName == "_Coste" || _cColName == "_Tarifa")
                    _oCell.Style.Format = _oDivisa._MascaraImporte._Mascara_Net;
                else
                    e.Value = _oDivisa._Simbolo;
            }
        }
    }
}
