/*
 * Edits one additional-field record held in _ewMante as a CamposAdicionales: its type, its length,
 * where it is shown, and a grid of default values. On load, PrepararFormulario fills the type list
 * and shows the checkboxes that match the module, and OnLoad then links the record's
 * default-values list to the grid. The selected type drives Configurar_Longitud, which sets the
 * length limits, the hint labels and the list's value type, and _EstableceValidaciones, which
 * shapes the _Valor column while the defaults tab is shown. _Binding ties the controls to the
 * record, _BloquearControles decides what can be edited in each state, and _Guardar checks the
 * chosen display options before the base save runs.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.functions;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.global;
using brinoria.images;

namespace brinoria.formul.Forms
{
    public partial class frmCamposAdicionales : brinoria.formul.Forms.FormMante
    {
        #region "propiedades"
        /// <summary>
        /// Takes the module from the loaded record when there is one, and otherwise from the global
        /// wc_modulo variable; each read also stores the result in _cModulo.
        /// </summary>
        public string _Modulo
        {
            get
            {
                if (_ewMante != null)
                {
                    _cModulo = ((CamposAdicionales)_ewMante)._Modulo;
                }
                else
                {
                    _cModulo = Convert.ToString(EW_GLOBAL._GetVariable("wc_modulo", ""));
                }
                return _cModulo;
            }
        }

        /// <summary>
        /// Starts from the same global variable and is refreshed on every read of _Modulo; _Guardar
        /// switches on this field rather than on the property.
        /// </summary>
        private string _cModulo = Convert.ToString(EW_GLOBAL._GetVariable("wc_modulo", ""));
        /// <summary>
        /// Set while ManteGridValoresDefecto_CellValueChanged writes a normalized value back, so
        /// the CellValueChanged raised by that write is ignored.
        /// </summary>
        private bool _bLoading;
        /// <summary>
        /// Set only while cmbTipo_SelectedIndexChanged puts the stored type back after the user
        /// declines the change.
        /// </summary>
        private bool _bRestaurandoTipo;
        /// <summary>
        /// The current record's default-values list, first assigned in OnLoad; Configurar_Longitud
        /// and cmbTipo_SelectedIndexChanged check it for null before using it.
        /// </summary>
        private CamposAdicionales.ValoresDefecto _oValoresDefecto;
        #endregion

        #region "Construcciones"
        public frmCamposAdicionales()
        {
            InitializeComponent();
            _Relleno = '0';
        }
        #endregion

        #region "Eventos"

        #region "Métodos"
        /// <summary>
        /// Configuraciones previas del mantenimientos
        /// </summary>
        private void PrepararFormulario()
        {
            _Pantalla = "MULTICAM";

            // The valores_defecto column marks which types accept a list of default values;
            // cmbTipo_SelectedIndexChanged and _BloquearControles read it to keep the grid
            // read-only for Fecha, Lógico and Link.
            DataTable dtTipo = new DataTable();
            dtTipo.Columns.Add("codigo", typeof(string));
            dtTipo.Columns.Add("nombre", typeof(string));
            dtTipo.Columns.Add("valores_defecto", typeof(Boolean));
            dtTipo.Rows.Add(new object[] { "C", "Carácter", true });
            dtTipo.Rows.Add(new object[] { "N", "Numérico", true });
            dtTipo.Rows.Add(new object[] { "M", "Numérico con decimales", true });
            dtTipo.Rows.Add(new object[] { "D", "Fecha", false });
            dtTipo.Rows.Add(new object[] { "L", "Lógico", false });
            dtTipo.Rows.Add(new object[] { "H", "Link", false });

            // Configurar_Longitud switches on the display text, so each nombre here must match one
            // of its case labels exactly.
            cmbTipo.DataSource = dtTipo;
            cmbTipo.ValueMember = "codigo";
            cmbTipo.DisplayMember = "nombre";
            // Selecting by display text makes the C row the starting type.
            cmbTipo.Text = "Carácter";

            this.txtLongitud._SelectOnEntry = true;
            // Lengths are whole numbers, so the box shows no decimals.
            this.txtLongitud.DecimalPlaces = 0;

            // While _oValoresDefecto is still null, this call sets only the length limits and the
            // hint labels.
            Configurar_Longitud();

            // All eight checkboxes start hidden, and the switch below shows only those that apply
            // to the module.
            this.chkClientes.Visible = false;
            this.chkVentas.Visible = false;
            this.chkVentasPreguntar.Visible = false;
            this.chkProveedores.Visible = false;
            this.chkCompras.Visible = false;
            this.chkComprasPreguntar.Visible = false;
            this.chkArticulos.Visible = false;
            this.chkLotes.Visible = false;
            switch (_Modulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    var _sLote = Convert.ToString(EW_GLOBAL._GetVariable("wc_Deflote"));
                    // Capitalizes the first letter and lowercases and trims the rest, e.g. "LOTE"
                    // becomes "Lote".
                    this.chkLotes.Text = _sLote.First().ToString().ToUpper() + _sLote.Substring(1).ToString().ToLower().Trim();
                    this.chkLotes.Visible = true;
                    // The lot checkbox takes the place of the hidden Clientes box.
                    this.chkLotes.Location = this.chkClientes.Location;
                    // Shrinks the form by the height the panel gives up; with the designer height
                    // of 180, the form loses 130 pixels and the panel keeps 50.
                    this.Height = this.Height - (ewPanelTituloIncluir.Height - 50);
                    ewPanelTituloIncluir.Height = 50;
                    break;
                case "SERVICES":
                    // No checkbox is shown for this module; _Guardar ticks Clientes and Ventas
                    // itself.
                    ewPanelTituloIncluir.Visible = false;
                    this.Height = 487;
                    break;
                default:
                    this.chkClientes.Visible = true;
                    this.chkVentas.Visible = true;
                    this.chkVentasPreguntar.Visible = true;
                    this.chkProveedores.Visible = true;
                    this.chkCompras.Visible = true;
                    this.chkComprasPreguntar.Visible = true;
                    this.chkArticulos.Visible = true;
                    break;
            }
        }
        #endregion

        #region "Eventos Controles"
        #region "Eventos cmbTipo"
        private void cmbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips the nested call raised when the stored type is put back below.
            if (_bRestaurandoTipo)
                return;
            DialogResult _Resultado = DialogResult.Yes;
            // Asks only when a default-values list exists, already holds items and the new type
            // differs from the record's stored _Tipo; otherwise the change goes ahead as if Yes
            // had been answered.
            if (_oValoresDefecto != null && Convert.ToString(cmbTipo.SelectedValue) != ((CamposAdicionales)_ewMante)._Tipo && _oValoresDefecto._Items.Count > 0)
            {
                _Resultado = _MessageBox("Hay valores por defecto. Si cambia el tipo del campo adicional, los valores se eliminarán. ¿ Desea continuar ?",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, DialogResult.No);
            }
            if (_Resultado == System.Windows.Forms.DialogResult.Yes)
            {
                // Clears the default values only while editing or entering a new record; in other
                // states the list is left as it is.
                if (_ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro || _ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    ((CamposAdicionales)_ewMante)._TRelValoresDefecto._Delete();
                }
                // Applies the new type's length limits and value type before the grid's
                // editability is decided.
                Configurar_Longitud();
                // Types whose valores_defecto is false always get a read-only grid; the others are
                // editable only while editing or entering a new record.
                if (cmbTipo.SelectedItem is DataRowView && !Convert.ToBoolean(((DataRowView)cmbTipo.SelectedItem).Row["valores_defecto"]))
                {
                    this.ManteGridValoresDefecto._ReadOnly = true;
                }
                else
                {
                    this.ManteGridValoresDefecto._ReadOnly = _ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro && _ewMante._Estado != brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;
                }
            }
            else
            {
                // Restoring the stored type raises this handler again. That call is skipped while
                // the flag is set, so no prompt is shown and the values are kept.
                _bRestaurandoTipo = true;
                try
                {
                    cmbTipo.SelectedValue = ((CamposAdicionales)_ewMante)._Tipo;
                }
                finally
                {
                    // The finally block clears the flag even if the assignment throws, so later
                    // selections are handled again.
                    _bRestaurandoTipo = false;
                }
            }
        }
        #endregion

        #region "Configurar_Longitud"
        /// <summary>
        /// Configura la longitud y el tipo de valores según el tipo seleccionado
        /// </summary>
        private void Configurar_Longitud()
        {
            // Limits and default length for each type, e.g. Fecha gives minimum 8, maximum 10 and
            // default 8, and ewLabelLongitud then shows "(8 / 10)".
            int _nLongitudMaxima = 0;
            int _nLongitudMinima = 0;
            int _nLongitudDefecto = 0;
            string _cTexto = "";
            CamposAdicionales.ValoresDefecto.TipoValores _cTipo = CamposAdicionales.ValoresDefecto.TipoValores.Caracter;
            // Matches the combo's display text; a text with no matching case leaves every limit at
            // zero, the hint empty and the type Caracter.
            switch (cmbTipo.Text)
            {
                case "Carácter":
                    _cTexto = "";
                    _nLongitudMaxima = 100;
                    _nLongitudMinima = 1;
                    _nLongitudDefecto = 50;
                    _cTipo = CamposAdicionales.ValoresDefecto.TipoValores.Caracter;
                    break;
                case "Link":
                    _cTexto = "";
                    _nLongitudMaxima = 100;
                    _nLongitudMinima = 1;
                    _nLongitudDefecto = 50;
                    _cTipo = CamposAdicionales.ValoresDefecto.TipoValores.Link;
                    break;
                case "Numérico":
                    _cTexto = "(-2147483647 / 2147483647)";
                    _nLongitudMaxima = 10;
                    _nLongitudMinima = 1;
                    _nLongitudDefecto = 10;
                    _cTipo = CamposAdicionales.ValoresDefecto.TipoValores.Numerico;
                    break;
                case "Numérico con decimales":
                    _cTexto = "(-2147483647 / 2147483647)";
                    _nLongitudMaxima = 10;
                    _nLongitudMinima = 1;
                    _nLongitudDefecto = 10;
                    _cTipo = CamposAdicionales.ValoresDefecto.TipoValores.NumericoDecimales;
                    break;
                case "Fecha":
                    _cTexto = "(dd/mm/aa - dd/mm/aaaa)";
                    _nLongitudMaxima = 10;
                    _nLongitudMinima = 8;
                    _nLongitudDefecto = 8;
                    _cTipo = CamposAdicionales.ValoresDefecto.TipoValores.Fechas;
                    break;
                case "Lógico":
                    _cTexto = "(Sí / No)";
                    _nLongitudMaxima = 1;
                    _nLongitudMinima = 1;
                    _nLongitudDefecto = 1;
                    _cTipo = CamposAdicionales.ValoresDefecto.TipoValores.Logico;
                    break;
            }

            if (_oValoresDefecto != null)
            {
                // Event subscription is turned off before the value type is changed, and the grid
                // columns are set to fill again afterwards.
                _oValoresDefecto._SubscribirEventos(false);
                _oValoresDefecto._Tipo = _cTipo;
                this.ManteGridValoresDefecto._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
            txtLongitud.Maximum = _nLongitudMaxima;
            txtLongitud.Minimum = _nLongitudMinima;
            // Only a new record gets the type's default length, written both to the box and to the
            // record; an existing record keeps its stored length.
            if (_ewMante != null && _ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                txtLongitud.Value = _nLongitudDefecto;
                ((CamposAdicionales)_ewMante)._Longitud = _nLongitudDefecto;
            }
            ewLabelTipo.Text = _cTexto;
            // Shows the allowed range, e.g. "(1 / 100)" for Carácter.
            ewLabelLongitud.Text = "(" + _nLongitudMinima.ToString().Trim() + " / " + _nLongitudMaxima.ToString().Trim() + ")";
        }
        #endregion

        #region "ManteGridValoresDefecto"
        private void ManteGridValoresDefecto_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            decimal _nValor = 0; DateTime _dValor;

            string _cValor = Convert.ToString(ManteGridValoresDefecto._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).Trim();
            // The flag stops the writes below from re-entering this handler, because setting a
            // cell value raises CellValueChanged again.
            if (!_bLoading && e.RowIndex >= 0)
            {
                _bLoading = true;
                // For decimal types, text that fails to parse is reported and cleared. A positive
                // number whose text differs from its parsed form is rewritten, e.g. "007" becomes
                // "7". Empty text and zero or negative values are left as typed.
                if (_oValoresDefecto._Tipo == CamposAdicionales.ValoresDefecto.TipoValores.NumericoDecimales)
                {
                    if (!string.IsNullOrEmpty(_cValor) && !Decimal.TryParse(_cValor, out _nValor))
                    {
                        this._MessageBox("El valor introducido no tiene el formato correcto", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        this.ManteGridValoresDefecto._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = "";
                    }
                    else if (_nValor > 0 && Convert.ToString(_nValor) != _cValor)
                    {
                        this.ManteGridValoresDefecto._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = Convert.ToString(_nValor);
                    }
                }
                else if (_oValoresDefecto._Tipo == CamposAdicionales.ValoresDefecto.TipoValores.Fechas)
                {
                    // Text that parses as a date in the current culture is rewritten in the format
                    // set by the record's length: above 8 gives dd/MM/yyyy, otherwise dd/MM/yy.
                    // Text that does not parse is left unchanged.
                    if (DateTime.TryParse(_cValor, out _dValor))
                    {
                        this.ManteGridValoresDefecto._Grid.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _dValor.ToString(String.Format(((CamposAdicionales)_ewMante)._Longitud > 8 ? "dd/MM/yyyy" : "dd/MM/yy"));
                    }
                }
                _bLoading = false;
            }
        }
        #endregion
        #endregion
        #endregion

        protected override void OnLoad(EventArgs e)
        {
            // In the standard Form pattern, the Load event, and with it PrepararFormulario, is
            // raised inside this call, before the default-values list is picked up below.
            base.OnLoad(e);
            if (_ewMante != null)
            {
                // Takes the record's default-values list and gives it this grid unless it already
                // has one, then hooks the cell check. All of this runs only when a record object
                // exists.
                _oValoresDefecto = ((CamposAdicionales)_ewMante)._TRelValoresDefecto;
                if (this._oValoresDefecto._Grid == null)
                {
                    this._oValoresDefecto._Grid = this.ManteGridValoresDefecto;
                }
                this.ManteGridValoresDefecto._Grid.CellValueChanged += new DataGridViewCellEventHandler(ManteGridValoresDefecto_CellValueChanged);
                this.ManteGridValoresDefecto._Grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            }
        }

        protected override void _PrepararImagenesOpciones()
        {
            base._PrepararImagenesOpciones();
            // The keys match the tab page names, so each page gets its own image.
            _ImagenesOpciones.Add("tpGeneral", brinoria.images.Properties.Resources.general);
            _ImagenesOpciones.Add("tpDefecto", brinoria.images.Properties.Resources.Agrupacion_opciones_48x48);
        }

        #region "_Binding"
        protected override void _Binding()
        {
            base._Binding();

            cmbTipo.DataBindings.Clear();
            // The type combo is bound with formatting enabled, so its SelectedValue follows the
            // record's _Tipo code.
            cmbTipo.DataBindings.Add("SelectedValue", this._ewMante, "_Tipo", true);
            txtLongitud.DataBindings.Clear();
            txtLongitud.DataBindings.Add("Text", _ewMante, "_Longitud");
            // Only the checkboxes the module uses are bound; SERVICES binds Clientes and Ventas,
            // which _Guardar later ticks for it.
            switch (_Modulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    chkLotes.DataBindings.Clear();
                    chkLotes.DataBindings.Add("Checked", _ewMante, "_Lotes");
                    break;
                case "SERVICES":
                    chkClientes.DataBindings.Clear();
                    chkClientes.DataBindings.Add("Checked", _ewMante, "_Clientes");
                    chkVentas.DataBindings.Clear();
                    chkVentas.DataBindings.Add("Checked", _ewMante, "_Ventas");
                    break;
                default:
                    chkClientes.DataBindings.Clear();
                    chkClientes.DataBindings.Add("Checked", _ewMante, "_Clientes");
                    chkProveedores.DataBindings.Clear();
                    chkProveedores.DataBindings.Add("Checked", _ewMante, "_Proveedores");
                    chkArticulos.DataBindings.Clear();
                    chkArticulos.DataBindings.Add("Checked", _ewMante, "_Articulos");
                    chkVentas.DataBindings.Clear();
                    chkVentas.DataBindings.Add("Checked", _ewMante, "_Ventas");
                    chkVentasPreguntar.DataBindings.Clear();
                    chkVentasPreguntar.DataBindings.Add("Checked", _ewMante, "_PreguntarVentas");
                    chkCompras.DataBindings.Clear();
                    chkCompras.DataBindings.Add("Checked", _ewMante, "_Compras");
                    chkComprasPreguntar.DataBindings.Clear();
                    chkComprasPreguntar.DataBindings.Add("Checked", _ewMante, "_PreguntarCompras");
                    break;
            }

            // Fecha and Lógico records keep no default values, so their list is deleted on each
            // bind.
            if (Convert.ToString(cmbTipo.SelectedValue) == "L" || Convert.ToString(cmbTipo.SelectedValue) == "D")
            {
                ((CamposAdicionales)_ewMante)._TRelValoresDefecto._Delete();
            }
            // Column limits are refreshed after binding so they follow the bound type and length.
            _EstableceValidaciones();
        }
        #endregion

        #region "_BloquearControles"
        protected override void _BloquearControles()
        {
            base._BloquearControles();

            // The form is read-only only while it waits for a code; every other state, including
            // showing a record, leaves the name, the checkboxes and the default grid editable.
            bool _bSoloLectura = false;
            bool _bNuevo = _ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo;


            switch (_ewMante._Estado)
            {
                case brinoria.ewbase.ewMante._EstadosMantenimiento.EsperandoCodigo:
                    _bSoloLectura = true;
                    break;
                case brinoria.ewbase.ewMante._EstadosMantenimiento.MostrandoRegistro:
                    _bSoloLectura = false;
                    break;
            }
            this.ewtextboxNombre.ReadOnly = _bSoloLectura;
            // Type and length can be changed only while a new record is being entered.
            this.cmbTipo.Enabled = _bNuevo;
            this.txtLongitud._ReadOnly = !_bNuevo;

            // The grid stays read-only for types without default values, whatever the state.
            if (cmbTipo.SelectedItem is DataRowView && !Convert.ToBoolean(((DataRowView)cmbTipo.SelectedItem).Row["valores_defecto"]))
            {
                this.ManteGridValoresDefecto._ReadOnly = true;
            }
            else
            {
                this.ManteGridValoresDefecto._ReadOnly = _bSoloLectura;
            }
            // SERVICES falls into the default branch, so its hidden checkboxes are enabled along
            // with the rest.
            switch (_Modulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    this.chkLotes.Enabled = !_bSoloLectura;
                    break;
                default:
                    this.chkClientes.Enabled = !_bSoloLectura;
                    this.chkProveedores.Enabled = !_bSoloLectura;
                    this.chkArticulos.Enabled = !_bSoloLectura;
                    this.chkVentas.Enabled = !_bSoloLectura;
                    this.chkVentasPreguntar.Enabled = !_bSoloLectura;
                    this.chkCompras.Enabled = !_bSoloLectura;
                    this.chkComprasPreguntar.Enabled = !_bSoloLectura;
                    break;
            }

        }
        #endregion

        #region "_Eliminar_Before"
        protected override bool _Eliminar_Before()
        {
            bool _bResultado = true;
            string _cMensaje = string.Empty;
            // Read-only access, denied access or a read-only record block deletion first; whether
            // the record is in use is checked only when those pass. In either case the message is
            // shown and the deletion is cancelled.
            if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura ||
                _NivelAcceso == _TiposAccesosPantalla.Denegado ||
                _ewMante._Validar_Solo_Lectura())
            {
                _cMensaje = "El mantenimiento está en modo solo lectura y no se puede borrar.";
            }
            else if (_EnUso)
            {
                _cMensaje = "El mantenimiento está en uso y no se puede borrar.";
            }
            if (!string.IsNullOrEmpty(_cMensaje))
            {
                _MessageBox(_cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);

                return false;
            }

            // Comprobamos si el campo adicional tiene datos
            CamposAdicionales _oCampoAdi = new CamposAdicionales();
            // When this returns true, its _Error_Message is shown as a Yes/No question, and the
            // deletion goes on only on Yes; when it returns false, the deletion is allowed without
            // asking.
            if (_oCampoAdi._Permite_Delete_CampoAdi(_ewMante))
            {
                DialogResult _Res = brinoria.functions.FUNCTIONS._MessageBox(_oCampoAdi._Error_Message, MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                                                           MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Yes, true);
                _oCampoAdi._Error_Message = string.Empty;
                if (_Res == System.Windows.Forms.DialogResult.Yes)
                    _bResultado = true;
                else
                    return false;
            }

            return _bResultado;
        }
        #endregion

        #region "Guardar"
        protected override bool _Guardar()
        {
            string _cMensaje = "";
            // Each module has its own rule for where the field must be shown.
            switch (_cModulo)
            {
                case "TRAZABILIDAD":
                case "LOTES":
                    if (!chkLotes.Checked)
                        _cMensaje = "Para poder crear el campo adicional debe indicar dónde desea mostrarlo";
                    break;
                case "SERVICES":
                    // Both boxes are ticked before saving, so this module never fails the check.
                    chkVentas.Checked = chkClientes.Checked = true;
                    break;
                default:
                    // Messages build up with a blank line between them. For example, with only
                    // Documentos de venta ticked, the text holds the where-to-show message
                    // followed by the one asking for Clientes.
                    if (!chkClientes.Checked && !chkProveedores.Checked && !chkArticulos.Checked)
                    {
                        _cMensaje = "Para poder crear el campo adicional debe indicar dónde desea mostrarlo";
                    }
                    if (chkVentasPreguntar.Checked)
                    {
                        if (!chkVentas.Checked || !chkClientes.Checked)
                        {
                            _cMensaje = "Para marcar la opción 'Preguntar automáticamente' de ventas debe marcar las opciones de 'Clientes' y 'Documentos de venta'";
                        }
                    }
                    if (chkVentas.Checked && !chkClientes.Checked)
                    {
                        _cMensaje = _cMensaje + Environment.NewLine + Environment.NewLine + "Para marcar la opción 'Documentos de venta' debe marcar la opción de 'Clientes'";
                    }
                    if (chkComprasPreguntar.Checked)
                    {
                        if (!chkCompras.Checked || !chkProveedores.Checked)
                        {
                            _cMensaje = _cMensaje + Environment.NewLine + Environment.NewLine + "Para marcar la opción 'Preguntar automáticamente' de compras debe marcar las opciones de 'Proveedores' y 'Documentos de compra'";
                        }
                    }
                    if (chkCompras.Checked && !chkProveedores.Checked)
                    {
                        _cMensaje = _cMensaje + Environment.NewLine + Environment.NewLine + "Para marcar la opción 'Documentos de compra' debe marcar la opción de 'Proveedores'";
                    }
                    break;
            }
            // Any message cancels the save; the base save runs only when every rule passes.
            if (!string.IsNullOrWhiteSpace(_cMensaje))
            {
                _MessageBox(_cMensaje, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult);
                return false;
            }
            return base._Guardar();
        }
        #endregion

        #region "_Nuevo"
        protected override void _Nuevo()
        {
            base._Nuevo();
            // Resets to the first type row, Carácter, with its default length of 50, then
            // reapplies that type's limits.
            cmbTipo.SelectedIndex = 0;
            txtLongitud.Value = 50;
            Configurar_Longitud();
        }
        #endregion

        #region "Load"
        private void frmCamposAdicionales_Load(object sender, EventArgs e)
        {
            PrepararFormulario();
        }

        private void ewtcPaginas_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Column limits are applied whenever a tab is selected, because _EstableceValidaciones
            // acts only on the default-values tab.
            _EstableceValidaciones();
        }
        private void _EstableceValidaciones()
        {
            // Reshapes the _Valor column for the list's value type; each cast assumes the column
            // is of the matching kind. Link and Lógico have no case and leave the column as it is.
            if (this.ewtcPaginas.SelectedTab == tpDefecto)
            {
                switch (_oValoresDefecto._Tipo)
                {
                    case CamposAdicionales.ValoresDefecto.TipoValores.Caracter:
                        {
                            ewDataGridViewTextBoxColumn _oColumn = (ewDataGridViewTextBoxColumn)this.ManteGridValoresDefecto._Grid.Columns["_Valor"];
                            // Text values are capped at the record's length in characters.
                            _oColumn.MaxInputLength = ((CamposAdicionales)_ewMante)._Longitud;
                            _oColumn.ValueType = typeof(string);
                            break;
                        }
                    case CamposAdicionales.ValoresDefecto.TipoValores.Numerico:
                        {
                            DataGridViewNumericUpDownColumn _oColumn = (DataGridViewNumericUpDownColumn)this.ManteGridValoresDefecto._Grid.Columns["_Valor"];

                            // Si el campo es un numérico al convertirlo realiza el cálculo: (10 elevado al campo_valor) -1 y si tenemos un campo de 4 nos calcula => 9999
                            _oColumn.Maximum = Convert.ToDecimal(Math.Pow(10, ((CamposAdicionales)_ewMante)._Longitud) - 1);
                            // The minimum mirrors the maximum, e.g. a length of 10 allows
                            // -9999999999 to 9999999999.
                            _oColumn.Minimum = (Convert.ToDecimal(Math.Pow(10, ((CamposAdicionales)_ewMante)._Longitud) - 1)) * (Decimal.MinusOne);
                            _oColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            _oColumn.DecimalPlaces = 0;
                            break;
                        }
                    case CamposAdicionales.ValoresDefecto.TipoValores.Fechas:
                        {
                            CalendarColumn _oColumn = (CalendarColumn)this.ManteGridValoresDefecto._Grid.Columns["_Valor"];

                            // Follows the same length rule as the cell check: above 8 shows
                            // four-digit years, otherwise two.
                            _oColumn.DefaultCellStyle.Format = ((CamposAdicionales)_ewMante)._Longitud > 8 ? "dd/MM/yyyy" : "dd/MM/yy";
                            break;
                        }
                    case CamposAdicionales.ValoresDefecto.TipoValores.NumericoDecimales:
                        {
                            ewDataGridViewTextBoxColumn _oColumn = (ewDataGridViewTextBoxColumn)this.ManteGridValoresDefecto._Grid.Columns["_Valor"];

                            // Decimal values are capped at the record's length in typed
                            // characters, sign and separator included.
                            _oColumn.MaxInputLength = ((CamposAdicionales)_ewMante)._Longitud;
                            _oColumn.ValueType = typeof(decimal);
                            break;
                        }
                }
            }

        }
        #endregion
    }
}
