/*
 * A Windows Forms control that shows the account lines of an AsientoCancelacionSaldoIVANoDeducible
 * object in an editable grid (Cuenta, Nombre, Debe, Haber) and starts generation of its entry.
 * When the control is created, OnCreateControl builds the columns and hooks the grid events. The
 * host then calls _Load, which creates a new model object and fills the grid once through
 * Refrescar. Grid add and delete events are passed to the model's _Add and _Remove, and the grid
 * is rebound afterwards. Errors travel through the model's _MensajeError, which is shown and then
 * cleared. The grid handlers go through the model property, so they expect _Load to have run
 * first.
 */
using brinoria.ewbase;
using brinoria.botones;
using brinoria.contabilidad.Clases;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ewObjects = brinoria.objetos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad.UserControls
{
    public class AsientoCancelacionIVANoDeducible : UserControl
    {
        #region variables

        /// <summary>
        /// Backing field for _ReadOnly; its value is copied into the grid whenever it changes.
        /// </summary>
        bool _lReadOnly;
        /// <summary>
        /// Typed view of _oAsientoCierre: it is null until _Load assigns the field, or if the field
        /// holds some other IAsientoCierre type.
        /// </summary>
        private AsientoCancelacionSaldoIVANoDeducible _oAsientoCancelacionSaldoIVANoDeducible { get { return _oAsientoCierre as AsientoCancelacionSaldoIVANoDeducible; } }
        IAsientoCierre _oAsientoCierre;
        /// <summary>
        /// Mask taken from the dictionary entry wc_total; it supplies the format, decimal places
        /// and min/max range of the Debe and Haber columns.
        /// </summary>
        private ewMascara _oMascaraTotal = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
        /// <summary>
        /// Text read once, when the control is built, from the global variable "wc_iva", and
        /// inserted into titles and messages.
        /// </summary>
        string _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
        string _cCtaivadec = Convert.ToString(EW_GLOBAL._GetVariable("wc_ctaivadec"));
        /// <summary>
        /// Gate for Refrescar: _Load sets it to true, and Refrescar sets it to false after one
        /// calculation.
        /// </summary>
        bool _lRefrescar = true;

        private IContainer components;
        private ewObjects.ewtablelayoutpanel ewtablelayoutpanel1;
        private ewObjects.UserControls.ewPanelTitulo ewPanelResultado;
        private ewObjects.ewtablelayoutpanel ewtablelayoutpanelCuentas;
        private ewObjects.ewpanel ewpanelCuentas;
        private Mantegrid mantegridCuentas;
        private ewObjects.ewpanel ewpanelCabecera;
        private ewObjects.UserControls.ewPanelTitulo ewPanelTituloCuentas;


        /// <summary>
        /// Browse and maintenance buttons attached to the Cuenta column's F4 and F5 keys in
        /// GridDatos.
        /// </summary>
        btBrowCuenta _btBrowCuenta = new btBrowCuenta();
        btManteCuentas _btManteCuentas = new btManteCuentas();

        #endregion

        #region propiedades

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                // Passes the value on only when it differs from the stored one.
                if (_lReadOnly != value)
                {
                    _lReadOnly = value;
                    mantegridCuentas._ReadOnly = _lReadOnly;
                }

            }
        }
        #endregion

        #region constructores
        public AsientoCancelacionIVANoDeducible()
        {
            InitializeComponent();

            // The title is composed only at run time; in the designer the panel keeps its designer
            // title.
            if (!this.DesignMode)
            {
                this.ewPanelTituloCuentas._Titulo = "Cancelación de " + _cIva + " no deducible";
            }
        }

        #endregion

        /// <summary>
        /// Runs from OnCreateControl right after GridDatos, so the columns named here already exist
        /// when the handlers fire.
        /// </summary>
        private void SubscripcionEventos()
        {
            mantegridCuentas._DataSource_Row_New_Event += _EwgridDatos_DataSource_Row_New_Event;
            mantegridCuentas._DataSource_Row_Delete_Event += _EwgridDatos_DataSource_Row_Delete_Event;
            mantegridCuentas._Grid.CellValueChanged += Grid_CellValueChanged;
            mantegridCuentas._Grid.EditingControlShowing += Grid_EditingControlShowing;
            mantegridCuentas._BeforeColChange += Mantegrid_BeforeColChange;
        }

        /// <summary>
        /// Refuses the column change (tlOk = false) when the column passed in is Cuenta and the
        /// current row's line has a blank _Cuenta. A row with no bound item is let through.
        /// </summary>
        private void Mantegrid_BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if (tdgvCurrentCol != null && tdgvCurrentCol.Name == "Cuenta")
            {
                var _tDataGridCellActual = mantegridCuentas._Grid.CurrentCell;
                if (_tDataGridCellActual == null)
                    return;

                var _oCancelacionSaldoActual = (AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea)_tDataGridCellActual.OwningRow.DataBoundItem;
                if (_oCancelacionSaldoActual != null && string.IsNullOrWhiteSpace(_oCancelacionSaldoActual._Cuenta))
                    tlOk = false;
            }
        }

        /// <summary>
        /// Attaches the key handler only while a Cuenta cell is being edited.
        /// </summary>
        private void Grid_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (mantegridCuentas._Grid.CurrentCell == null) return;

            var _cColActual = ColumnaActual();
            if (_cColActual != "Cuenta") return;

            // DataGridView reuses editing controls, so removing the handler before adding it keeps
            // it subscribed exactly once.
            e.Control.PreviewKeyDown -= Control_PreviewKeyDownCuenta;
            e.Control.PreviewKeyDown += Control_PreviewKeyDownCuenta;
        }

        private void Control_PreviewKeyDownCuenta(object sender, PreviewKeyDownEventArgs e)
        {
            if (ColumnaActual() == "Cuenta")
            {
                // Keys that leave or commit the cell; only these trigger account expansion.
                var _lkeyCuenta = new List<Keys>() { Keys.Return, Keys.Tab, Keys.Up, Keys.Down, Keys.Right, Keys.Left };
                if (_lkeyCuenta.Contains(e.KeyCode))
                {
                    // The cast relies on Cuenta being a text box column, as GridDatos builds it.
                    var textBox = (DataGridViewTextBoxEditingControl)sender;
                    var cuenta = textBox.Text.Trim();
                    // Expands only non-blank, all-digit text whose length differs from the
                    // configured wn_digitos length. For example, with a length of 10, "4721" (4
                    // digits) is sent to PreviewKeyDownCuenta, while "4721000001" or "47A1" stays
                    // as typed.
                    if (!string.IsNullOrWhiteSpace(cuenta) && cuenta.Length != Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos)))
                    {
                        var lcuentainc = cuenta.All(c => char.IsDigit(c));
                        if (lcuentainc)
                        {
                            cuenta = PreviewKeyDownCuenta(cuenta);
                            textBox.Text = cuenta;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Passes the trimmed text to CONTABILIDAD._BrowserRaizCuenta and returns its result, which
        /// replaces the editor text.
        /// </summary>
        private string PreviewKeyDownCuenta(string tcCuenta)
        {
            return CONTABILIDAD._BrowserRaizCuenta(tcCuenta.Trim());
        }

        /// <summary>
        /// Returns the Name of the current cell's column, or "" when no cell is current. Callers
        /// compare it with "Cuenta", the column Name set in GridDatos, not with the data property
        /// "_Cuenta".
        /// </summary>
        private string ColumnaActual()
        {
            var _tDataGridCellActual = mantegridCuentas._Grid.CurrentCell;
            if (_tDataGridCellActual == null) return "";
            var _oCuenta = (AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea)_tDataGridCellActual.OwningRow.DataBoundItem;
            return _tDataGridCellActual.OwningColumn.Name;
        }

        /// <summary>
        /// Looks at the current cell rather than e. After a Cuenta change it shows any message the
        /// model holds in _MensajeError, then empties it so the same message does not appear again.
        /// </summary>
        private void Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var _tDataGridCellActual = mantegridCuentas._Grid.CurrentCell;
            if (_tDataGridCellActual == null) return;
            var _oCuenta = (AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea)_tDataGridCellActual.OwningRow.DataBoundItem;
            if (_tDataGridCellActual.OwningColumn.Name == "Cuenta")
            {
                var _cErrores = _oAsientoCancelacionSaldoIVANoDeducible._MensajeError;
                if (!string.IsNullOrWhiteSpace(_cErrores))
                {
                    _Messagebox(_cErrores, MessageBoxIcon.Error);
                }
                //limpiamos
                _oAsientoCancelacionSaldoIVANoDeducible._MensajeError = string.Empty;
            }
        }

        /// <summary>
        /// Shows the message under the ewPanelResultado title and also clears the model's
        /// _MensajeError.
        /// </summary>
        protected void _Messagebox(string tcMessage, MessageBoxIcon toMessageBoxIcon)
        {
            FUNCTIONS._MessageBox(tcMessage, MessageBoxButtons.OK, toMessageBoxIcon,
                                                    MessageBoxDefaultButton.Button1, DialogResult.None, true, ewPanelResultado._Titulo);
            _oAsientoCancelacionSaldoIVANoDeducible._MensajeError = "";
        }

        /// <summary>
        /// Removes from the model the line bound to the current cell's row (the trRowDelete
        /// argument is not used), then rebinds so the grid reflects the shortened list.
        /// </summary>
        private void _EwgridDatos_DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (mantegridCuentas._Grid.CurrentRow != null)
            {
                var _oDataGridCellActual = mantegridCuentas._Grid.CurrentCell;
                if (_oDataGridCellActual != null)
                {
                    var _oCuenta = (AsientoCancelacionSaldoIVANoDeducible.DatosCuentaLinea)_oDataGridCellActual.OwningRow.DataBoundItem;
                    _oAsientoCancelacionSaldoIVANoDeducible._Remove(_oCuenta);
                    RefreshDatasource();
                }
            }
        }

        /// <summary>
        /// Asks the model to add a line and rebinds only when _Add returns true; a false result
        /// leaves the grid as it was.
        /// </summary>
        private void _EwgridDatos_DataSource_Row_New_Event(int tnInsertLinea)
        {
            var _oAccionesMasivas = new AsientoCancelacionSaldoIVANoDeducible();
            if (_oAsientoCancelacionSaldoIVANoDeducible._Add())
                RefreshDatasource();
        }

        /// <summary>
        /// Assigning DataSource again makes the grid reread _DatosCancelacionSaldo after the model
        /// has added or removed lines.
        /// </summary>
        private void RefreshDatasource()
        {
            mantegridCuentas._Grid.DataSource = _oAsientoCancelacionSaldoIVANoDeducible._DatosCancelacionSaldo;
            mantegridCuentas.Refresh();
        }

        /// <summary>
        /// Builds the four columns by hand. With AutoGenerateColumns off, only these columns exist.
        /// Each DataPropertyName points to a DatosCuentaLinea property, and the handlers look each
        /// column up by its Name.
        /// </summary>
        private void GridDatos()
        {
            this.mantegridCuentas._Grid.Columns.Clear();
            this.mantegridCuentas._Grid.AutoGenerateColumns = false;

            #region columnas

            var edvcCuenta = new ewObjects.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            edvcCuenta.DataPropertyName = "_Cuenta";
            edvcCuenta.Name = "Cuenta";
            edvcCuenta.HeaderText = "Cuenta";
            edvcCuenta.ValueType = typeof(string);
            edvcCuenta.Visible = true;
            edvcCuenta._NoParar = false;
            edvcCuenta.ReadOnly = false;
            edvcCuenta.Width = 60;
            edvcCuenta.ToolTipText = "Cuenta";
            this.mantegridCuentas._Grid.Columns.Add(edvcCuenta);
            // F4 opens the account browser and F5 opens account maintenance from the Cuenta
            // column.
            this.mantegridCuentas._TeclaF4("Cuenta", this._btBrowCuenta);
            this.mantegridCuentas._TeclaF5("Cuenta", this._btManteCuentas);

            var edvcNombre = new ewObjects.UserControls.Mantegrid.ewDataGridViewTextBoxColumn();
            edvcNombre.DataPropertyName = "_Nombre";
            edvcNombre.Name = "Nombre";
            edvcNombre.HeaderText = "Nombre";
            edvcNombre.ValueType = typeof(string);
            edvcNombre.Visible = true;
            edvcNombre._NoParar = false;
            edvcNombre.ReadOnly = false;
            edvcNombre.Width = 30;
            edvcNombre.ToolTipText = "Nombre";
            edvcNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.mantegridCuentas._Grid.Columns.Add(edvcNombre);

            var edvcDebe = new ewObjects.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            edvcDebe.Name = "Debe";
            edvcDebe.DataPropertyName = "_Debe";
            edvcDebe.HeaderText = "Debe";
            edvcDebe.ValueType = typeof(decimal);
            edvcDebe.Visible = true;
            edvcDebe._NoParar = false;
            edvcDebe.ReadOnly = false;
            edvcDebe.Width = 110;
            edvcDebe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            // Debe and Haber share the wc_total mask, so both show and accept the same format,
            // decimal places and range.
            edvcDebe.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            edvcDebe.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            edvcDebe.Maximum = _oMascaraTotal._Rango_Max;
            edvcDebe.Minimum = _oMascaraTotal._Rango_Min;
            edvcDebe.Increment = decimal.One;
            edvcDebe.ThousandsSeparator = false;
            edvcDebe.ToolTipText = "Debe";
            this.mantegridCuentas._Grid.Columns.Add(edvcDebe);

            var edvcHaber = new ewObjects.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();
            edvcHaber.Name = "Haber";
            edvcHaber.DataPropertyName = "_Haber";
            edvcHaber.HeaderText = "Haber";
            edvcHaber.ValueType = typeof(decimal);
            edvcHaber.Visible = true;
            edvcHaber._NoParar = false;
            edvcHaber.ReadOnly = false;
            edvcHaber.Width = 110;
            edvcHaber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            edvcHaber.DefaultCellStyle.Format = _oMascaraTotal._Mascara_Net;
            edvcHaber.DecimalPlaces = _oMascaraTotal._Num_Decimales;
            edvcHaber.Maximum = _oMascaraTotal._Rango_Max;
            edvcHaber.Minimum = _oMascaraTotal._Rango_Min;
            edvcHaber.Increment = decimal.One;
            edvcHaber.ThousandsSeparator = false;
            edvcHaber.ToolTipText = "Haber";
            this.mantegridCuentas._Grid.Columns.Add(edvcHaber);

            #endregion
            // Users cannot add rows directly; new lines come only through the grid's new-row event
            // and the model's _Add.
            this.mantegridCuentas._Grid.AllowUserToAddRows = false;
        }

        /// <summary>
        /// Runs _ObtenerCalculo once per _Load. It binds the grid only when the list has lines, but
        /// clears _lRefrescar even when the list is empty, so later calls do nothing until _Load
        /// runs again.
        /// </summary>
        private void Refrescar()
        {
            if (_oAsientoCancelacionSaldoIVANoDeducible != null && _lRefrescar)
            {
                _oAsientoCancelacionSaldoIVANoDeducible._ObtenerCalculo();

                if (_oAsientoCancelacionSaldoIVANoDeducible._DatosCancelacionSaldo.Count > 0)
                {
                    this.mantegridCuentas._Grid.DataSource = _oAsientoCancelacionSaldoIVANoDeducible._DatosCancelacionSaldo;
                    this.mantegridCuentas.Refresh();
                }
                _lRefrescar = false;
            }

        }

        /// <summary>
        /// Columns and events are set up when the control is created, and skipped in the designer.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (!this.DesignMode)
            {
                GridDatos();
                SubscripcionEventos();
            }
        }

        /// <summary>
        /// Returns true without doing anything when no model is loaded. Otherwise it returns the
        /// model's _Generar result. On success a confirmation appears only when tlVerAsiento is
        /// false; on failure the model's _MensajeError is shown and cleared.
        /// </summary>
        public bool _Generar(bool tlVerAsiento)
        {
            var lRet = true;

            if (_oAsientoCancelacionSaldoIVANoDeducible != null)
            {
                lRet = _oAsientoCancelacionSaldoIVANoDeducible._Generar(tlVerAsiento);

                if (lRet)
                {
                    if (!tlVerAsiento)
                        FUNCTIONS._MessageBox("Se ha generado el asiento de la cancelación de saldos de " + _cIva + " no deducible.", MessageBoxButtons.OK, MessageBoxIcon.Information,
                                                   MessageBoxDefaultButton.Button1, DialogResult.None, true, this.ewPanelTituloCuentas._Titulo);
                }
                else
                {
                    _Messagebox(_oAsientoCancelacionSaldoIVANoDeducible._MensajeError, MessageBoxIcon.Error);
                }
            }
            return lRet;
        }

        /// <summary>
        /// Asks for confirmation with No as the default button, and returns true only when the user
        /// answers Yes.
        /// </summary>
        public bool _Cancel()
        {
            DialogResult Result;
            Result = FUNCTIONS._MessageBox("¿Desea cancelar la generación de de saldos de " + _cIva + " no deducible?", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                    MessageBoxDefaultButton.Button2, DialogResult.No, true, "Cancelación de saldos de " + _cIva + " no deducible");
            if (DialogResult.Yes == Result)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Each call replaces the model with a new object, dropping earlier lines, and forces one
        /// recalculation and grid fill through Refrescar.
        /// </summary>
        public void _Load()
        {
            _oAsientoCierre = new AsientoCancelacionSaldoIVANoDeducible();
            _lRefrescar = true;
            Refrescar();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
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
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelResultado = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutpanelCuentas = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelCuentas = new brinoria.objetos.ewpanel();
            this.mantegridCuentas = new brinoria.objetos.UserControls.Mantegrid();
            this.ewpanelCabecera = new brinoria.objetos.ewpanel();
            this.ewPanelTituloCuentas = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelResultado.SuspendLayout();
            this.ewtablelayoutpanelCuentas.SuspendLayout();
            this.ewpanelCuentas.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewPanelTituloCuentas.SuspendLayout();
            this.SuspendLayout();
            // ewtablelayoutpanel1
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelResultado, 0, 1);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(890, 480);
            this.ewtablelayoutpanel1.TabIndex = 21;
            // ewPanelResultado
            this.ewPanelResultado._Panel.AllowDrop = true;
            this.ewPanelResultado._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelResultado._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelResultado._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelResultado._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelResultado._Panel.Name = "_Panel";
            this.ewPanelResultado._Panel.Size = new System.Drawing.Size(890, 28);
            this.ewPanelResultado._Panel.TabIndex = 20;
            this.ewPanelResultado._Titulo = "Resultado saldos";
            this.ewPanelResultado.AllowDrop = true;
            this.ewPanelResultado.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelResultado.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelResultado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelResultado.Location = new System.Drawing.Point(0, 0);
            this.ewPanelResultado.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelResultado.Name = "ewPanelResultado";
            this.ewPanelResultado.Size = new System.Drawing.Size(890, 28);
            this.ewPanelResultado.TabIndex = 19;
            this.ewPanelResultado.Visible = false;
            // ewtablelayoutpanelCuentas
            this.ewtablelayoutpanelCuentas.ColumnCount = 1;
            this.ewtablelayoutpanelCuentas.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelCuentas.Controls.Add(this.ewpanelCuentas, 0, 1);
            this.ewtablelayoutpanelCuentas.Controls.Add(this.ewpanelCabecera, 0, 0);
            this.ewtablelayoutpanelCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanelCuentas.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanelCuentas.Name = "ewtablelayoutpanelCuentas";
            this.ewtablelayoutpanelCuentas.RowCount = 2;
            this.ewtablelayoutpanelCuentas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewtablelayoutpanelCuentas.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelCuentas.Size = new System.Drawing.Size(695, 425);
            this.ewtablelayoutpanelCuentas.TabIndex = 0;
            // ewpanelCuentas
            this.ewpanelCuentas.Controls.Add(this.mantegridCuentas);
            this.ewpanelCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuentas.Location = new System.Drawing.Point(0, 25);
            this.ewpanelCuentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCuentas.Name = "ewpanelCuentas";
            this.ewpanelCuentas.Size = new System.Drawing.Size(695, 400);
            this.ewpanelCuentas.TabIndex = 0;
            // mantegridCuentas
            this.mantegridCuentas._Anadir_Location = new System.Drawing.Point(0, 0);
            this.mantegridCuentas._Anadir_Text = "Añadir";
            this.mantegridCuentas._Anadir_Tooltip = "";
            this.mantegridCuentas._Borrar_Location = new System.Drawing.Point(82, 221);
            this.mantegridCuentas._Borrar_Text = "Borrar";
            this.mantegridCuentas._Borrar_Tooltip = "";
            this.mantegridCuentas._CurrentCel = null;
            this.mantegridCuentas._Insertar_Text = "Insertar";
            this.mantegridCuentas._Insertar_Tooltip = "";
            this.mantegridCuentas._InsertarConIntro = true;
            this.mantegridCuentas._ManteTRel = null;
            this.mantegridCuentas._MostrarBrowMante = true;
            this.mantegridCuentas._ReadOnly = false;
            this.mantegridCuentas._RecuadroVisible = false;
            this.mantegridCuentas._Tactil = false;
            this.mantegridCuentas._Texto_Borrar_Registro = "";
            this.mantegridCuentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mantegridCuentas.Location = new System.Drawing.Point(0, 0);
            this.mantegridCuentas.Name = "mantegridCuentas";
            this.mantegridCuentas.Size = new System.Drawing.Size(695, 400);
            this.mantegridCuentas.TabIndex = 0;
            // ewpanelCabecera
            this.ewpanelCabecera.Controls.Add(this.ewPanelTituloCuentas);
            this.ewpanelCabecera.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelCabecera.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCabecera.Location = new System.Drawing.Point(0, 0);
            this.ewpanelCabecera.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCabecera.Name = "ewpanelCabecera";
            this.ewpanelCabecera.Size = new System.Drawing.Size(695, 25);
            this.ewpanelCabecera.TabIndex = 1;
            // ewPanelTituloCuentas
            this.ewPanelTituloCuentas.AllowDrop = true;
            this.ewPanelTituloCuentas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloCuentas._Panel.AllowDrop = true;
            this.ewPanelTituloCuentas._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCuentas._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCuentas._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuentas._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTituloCuentas._Panel.Name = "_Panel";
            this.ewPanelTituloCuentas._Panel.Size = new System.Drawing.Size(695, 28);
            this.ewPanelTituloCuentas._Panel.TabIndex = 1;
            this.ewPanelTituloCuentas.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCuentas.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCuentas.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCuentas.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCuentas.Name = "ewPanelTituloCuentas";
            this.ewPanelTituloCuentas.Size = new System.Drawing.Size(695, 28);
            this.ewPanelTituloCuentas.TabIndex = 0;
            // AsientoCancelacionIVANoDeducible
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtablelayoutpanelCuentas);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "AsientoCancelacionIVANoDeducible";
            this.Size = new System.Drawing.Size(695, 425);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelResultado.ResumeLayout(false);
            this.ewtablelayoutpanelCuentas.ResumeLayout(false);
            this.ewpanelCuentas.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewPanelTituloCuentas.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
