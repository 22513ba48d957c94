/*
 * Drives the screen for a stock-adjustment closing entry. The constructor creates an
 * AsientoCierreRegularizacionExistencias model. When the control is created, it adds images to the
 * buttons, builds the grid over the model's Items, binds the date and concept fields to the model
 * and hooks up the grid and button events. A click on a grid row stores that row as the model's
 * CurrentItem, and the report buttons read it to pre-fill the account. Edits to the final balance
 * or to the date raise the base reload event. _Reload swaps in a fresh model and rebinds the
 * fields and the grid to it.
 */
using brinoria.botones.Clases;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using System;
using System.Drawing;
using System.Windows.Forms;
using static brinoria.contabilidad.Clases.AsientoCierreRegularizacionExistencias;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    /// <summary>
    /// Cierre y creación de asiento de regularización de las cuentas de existencias.
    /// </summary>
    public partial class AsientoCierreAsientoRegularizacionExistenciasUC : AsientoCierreAsientoBase
    {
        /// <summary>
        /// Casts the base _AsientoCierre with "as", so it yields null if the base holds another
        /// closing type; only _InicializarBindings checks for that null.
        /// </summary>
        public Clases.AsientoCierreRegularizacionExistencias _AsientoCierreRegularizacionExistencias
        {
            get { return _AsientoCierre as Clases.AsientoCierreRegularizacionExistencias; }
        }

        public AsientoCierreAsientoRegularizacionExistenciasUC() : base()
        {
            InitializeComponent();
            // The model must exist before OnCreateControl runs, because _InicializarGrid reads its
            // Items to set the grid's DataSource.
            _AsientoCierre = new Clases.AsientoCierreRegularizacionExistencias();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Setup runs here rather than in the constructor, so the DesignMode check in
            // _SuscripcionEventos sees the control already sited.
            InicializarControl();
            // Caps the concept text at 100 characters.
            txtConcepto.MaxLength = 100;
        }

        private void InicializarControl()
        {
            // The event handlers are attached last, once the grid columns, data source and
            // bindings are in place.
            _InicializarBotones();
            _InicializarGrid();
            _InicializarBindings();
            _SuscripcionEventos();
        }

        private void _InicializarBotones()
        {
            ConfigurarBoton(btEstadistica, brinoria.images.Properties.Resources.mant_graph);
            ConfigurarBoton(btExtracto, brinoria.images.Properties.Resources.icon_report);
            ConfigurarBoton(btMayor, brinoria.images.Properties.Resources.icon_report);
            ConfigurarBoton(btRevision, brinoria.images.Properties.Resources.icon_report);
        }

        private void ConfigurarBoton(ewbutton boton, Image toImage)
        {
            boton.Image = toImage;
        }

        /// <summary>
        /// The date picker's ValueChanged is not wired here; InitializeComponent wires it, so it is
        /// attached even in design mode.
        /// </summary>
        private void _SuscripcionEventos()
        {
            if (!DesignMode)
            {
                ewGridRegularizacionExistencias.CellClick += GridRegularizacionExistencias_CellClick;
                ewGridRegularizacionExistencias.CellValueChanged += EwGridRegularizacionExistencias_CellValueChanged;
                btRevision.Click += VerRevision_Click;
                btMayor.Click += VerMayor_Click;
                btExtracto.Click += VerExtracto_Click;
                btEstadistica.Click += VerEstadistica_Click;
            }
        }

        /// <summary>
        /// Only ImporteFinal is editable, so in practice a final-balance edit is what notifies
        /// reload listeners.
        /// </summary>
        private void EwGridRegularizacionExistencias_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            RaiseReloadEvent();
        }

        /// <summary>
        /// Each binding is removed before it is re-added, so repeated calls from _Reload do not
        /// bind Text twice; a second binding on the same property would throw. The last argument
        /// enables formatting for the date and text conversion.
        /// </summary>
        private void _InicializarBindings()
        {
            if (_AsientoCierreRegularizacionExistencias != null)
            {
                if (ewdateAsiento.DataBindings.Count > 0)
                {
                    ewdateAsiento.DataBindings.RemoveAt(0);
                }
                ewdateAsiento.DataBindings.Add("Text", _AsientoCierreRegularizacionExistencias, "_FechaAsiento", true);

                if (txtConcepto.DataBindings.Count > 0)
                {
                    txtConcepto.DataBindings.RemoveAt(0);
                }
                txtConcepto.DataBindings.Add("Text", _AsientoCierreRegularizacionExistencias, "_ConceptoAsiento", true);
            }
        }

        private void _InicializarGrid()
        {
            // The wc_total mask supplies the decimal places, the minimum and maximum, and the
            // display format for both balance columns.
            var InfoTotal = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));

            // With auto-generation off, only the five columns built below appear, each matched to
            // item properties by DataPropertyName.
            ewGridRegularizacionExistencias.AutoGenerateColumns = false;
            ewGridRegularizacionExistencias.AllowUserToAddRows = false;
            ewGridRegularizacionExistencias.RowHeadersVisible = false;
            ewGridRegularizacionExistencias.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            using (var colCuenta = new ewDataGridViewTextBoxColumn())
            {
                colCuenta.Name = "CUENTA";
                colCuenta.HeaderText = "Cuenta";
                colCuenta.ValueType = typeof(string);
                colCuenta.DataPropertyName = "Cuenta";

                colCuenta.MinimumWidth = 100;
                colCuenta.Visible = true;
                colCuenta._NoParar = true;
                colCuenta.ReadOnly = true;
                colCuenta.ToolTipText = "Código de cuenta contable";
                ewGridRegularizacionExistencias.Columns.Add(colCuenta);
            }

            using (var colNombre = new ewDataGridViewTextBoxColumn())
            {
                colNombre.Name = "NOMBRE";
                colNombre.HeaderText = "Definición";
                colNombre.ValueType = typeof(string);
                colNombre.DataPropertyName = "Nombre";

                colNombre.MinimumWidth = 100;
                // Definición fills the remaining width, while the other columns size to their
                // content under AllCells.
                colNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                colNombre.Visible = true;
                colNombre._NoParar = true;
                colNombre.ReadOnly = true;
                colNombre.ToolTipText = "nombre de la cuenta contable";
                ewGridRegularizacionExistencias.Columns.Add(colNombre);
            }

            using (var colCuentaVariacion = new ewDataGridViewTextBoxColumn())
            {
                colCuentaVariacion.Name = "CuentaVariacion";
                colCuentaVariacion.HeaderText = "Cuenta variación";
                colCuentaVariacion.ValueType = typeof(string);
                colCuentaVariacion.DataPropertyName = "CuentaVariacion";
                colCuentaVariacion.Visible = true;
                colCuentaVariacion._NoParar = true;
                colCuentaVariacion.ReadOnly = true;
                // This overrides the true set above, so the variation account stays bound but
                // hidden.
                colCuentaVariacion.Visible = false;
                colCuentaVariacion.ToolTipText = "Código de la cuenta contable de variación de existéncias";
                ewGridRegularizacionExistencias.Columns.Add(colCuentaVariacion);
            }

            using (var colImpInicial = new DataGridViewNumericUpDownColumn())
            {
                colImpInicial.Name = "ImporteInicial";
                colImpInicial.HeaderText = "Saldo inicial";
                colImpInicial.ValueType = typeof(decimal);
                colImpInicial.DataPropertyName = "ImporteInicial";

                colImpInicial.Width = 140;
                colImpInicial.MinimumWidth = 100;
                colImpInicial.Visible = true;
                colImpInicial._NoParar = true;
                colImpInicial.ReadOnly = true;
                colImpInicial.ToolTipText = "Saldo inicial de la cuenta";
                colImpInicial.DecimalPlaces = InfoTotal._Num_Decimales;
                colImpInicial.Maximum = InfoTotal._Rango_Max;
                colImpInicial.Minimum = InfoTotal._Rango_Min;
                colImpInicial.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                colImpInicial.DefaultCellStyle.Format = InfoTotal._Mascara_Net;
                colImpInicial.Increment = 1;
                colImpInicial.ThousandsSeparator = false;
                ewGridRegularizacionExistencias.Columns.Add(colImpInicial);
            }

            using (var colImpFinal = new DataGridViewNumericUpDownColumn())
            {
                colImpFinal.Name = "ImporteFinal";
                colImpFinal.HeaderText = "Saldo final";
                colImpFinal.ValueType = typeof(decimal);
                colImpFinal.DataPropertyName = "ImporteFinal";

                colImpFinal.Width = 140;
                colImpFinal.MinimumWidth = 100;
                colImpFinal.Visible = true;
                colImpFinal._NoParar = true;
                // This is the only editable column; entered values are limited to the mask's
                // minimum and maximum.
                colImpFinal.ReadOnly = false;
                colImpFinal.ToolTipText = "Saldo final de la cuenta";
                colImpFinal.DecimalPlaces = InfoTotal._Num_Decimales;
                colImpFinal.Maximum = InfoTotal._Rango_Max;
                colImpFinal.Minimum = InfoTotal._Rango_Min;
                colImpFinal.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                colImpFinal.DefaultCellStyle.Format = InfoTotal._Mascara_Net;
                colImpFinal.Increment = 1;
                colImpFinal.ThousandsSeparator = false;
                ewGridRegularizacionExistencias.Columns.Add(colImpFinal);
            }
            
            // The DataSource is assigned after the columns exist, so rows bind to the defined
            // columns.
            ewGridRegularizacionExistencias.DataSource = _AsientoCierreRegularizacionExistencias.Items;
        }

        private void GridRegularizacionExistencias_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A RowIndex of -1 is a header click and leaves CurrentItem unchanged. The item is
            // taken from CurrentRow, not from e.RowIndex.
            if (sender != null && e.RowIndex >= 0)
            {
                _AsientoCierreRegularizacionExistencias.CurrentItem = (SaldoCuentaExistencias)ewGridRegularizacionExistencias.CurrentRow.DataBoundItem;
            }
        }

        private void VerEstadistica_Click(object sender, EventArgs e)
        {
            // With no row selected, empty strings are passed, so the statistics dialog opens
            // without an account.
            string sCuenta = _AsientoCierreRegularizacionExistencias.CurrentItem != null ? _AsientoCierreRegularizacionExistencias.CurrentItem.Cuenta : "";
            string sDescripCta = _AsientoCierreRegularizacionExistencias.CurrentItem != null ? _AsientoCierreRegularizacionExistencias.CurrentItem.Nombre : "";

            frmListEstCuentaContables listado = new frmListEstCuentaContables
            {
                _Cuenta = sCuenta,
                _DescripCuenta = sDescripCta
            };
            listado._ShowDialog();
        }

        private void VerExtracto_Click(object sender, EventArgs e)
        {
            VerListado("ESTRAC");
        }

        private void VerMayor_Click(object sender, EventArgs e)
        {
            VerListado("MAYOR");
        }

        private void VerRevision_Click(object sender, EventArgs e)
        {
            VerListado("REV_AS");
        }

        /// <summary>
        /// Builds a report button in code and clicks it programmatically. The name picks the
        /// report, and a selected account becomes the default for the txtCuentaDesdeHasta filter;
        /// with no selection, the report opens with no default.
        /// </summary>
        private void VerListado(string nomreListado)
        {
            btListados boton = new btListados();
            boton._NombreListado = nomreListado;
            if (_AsientoCierreRegularizacionExistencias.CurrentItem != null)
            {
                boton._SetDefaultValues("txtCuentaDesdeHasta", _AsientoCierreRegularizacionExistencias.CurrentItem.Cuenta);
            }
            boton.PerformClick();
        }

        public override void _Reload()
        {
            // Replacing the model discards the current edits and selection. The bindings and grid
            // source must be redone, since they still point at the old object.
            _AsientoCierre = new Clases.AsientoCierreRegularizacionExistencias();
            _InicializarBindings();
            ewGridRegularizacionExistencias.DataSource = _AsientoCierreRegularizacionExistencias.Items;
        }
        
        private void ewdateAsiento_ValueChanged(object sender, EventArgs e)
        {
            if (ewdateAsiento.DataBindings.Count > 0)
            {
                // WriteValue pushes the picked date into _FechaAsiento at once, instead of waiting
                // for validation. That way _ValidacionVisual and the reload listeners see the new
                // date.
                ewdateAsiento.DataBindings[0].WriteValue();
            }

            _ValidacionVisual();
            RaiseReloadEvent();
        }
    }
}
