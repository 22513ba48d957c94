/*
 * Edits the accounts of a cash register record, which must be a CajaVenta. Four account boxes are
 * bound to the record's bridge account properties, and a grid lists the register's payment
 * methods, where only the account column can be edited. _Binding binds the boxes, reloads the
 * payment methods for the company and register code, and then configures the grid columns. Account
 * cells are checked when they change: pressing F4 in the account column, or clicking the browse
 * button, writes the chosen code into the current row, and that write is checked the same way.
 * Other pages send RealizarAccionEnPagina messages to move focus to one of the four boxes.
 */
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.UserControls;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv.UserControls
{
    public class tabCajaVenta_Cuentas : PaginaManteBase, ITabMante, IObserver<CambiosPgCuentas>, IObserver<RealizarAccionEnPagina>
    {
        #region Propiedades y atributos
        /// <summary>
        /// Backing field for _ewMante; the getter rebuilds it with a new ewMante whenever it is
        /// null, so callers always get an object.
        /// </summary>
        private ewMante _oewMante = new ewMante();
        public ewMante _ewMante
        {
            set { _oewMante = value; }
            get
            {
                if (_oewMante == null)
                {
                    _oewMante = new ewMante();
                }
                return _oewMante;
            }
        }

        /// <summary>
        /// Company code, read once when the control is built; it scopes the payment methods loaded
        /// in _Binding.
        /// </summary>
        readonly string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Digit count for account codes, taken from the global field lengths; it caps what can be
        /// typed in the grid's account column.
        /// </summary>
        int _lnLenCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));

        #endregion

        #region Métodos ( Constructores)
        
        /// <summary>
        /// Builds only the designer layout: the browse button gets no image and no grid or button
        /// handlers are wired.
        /// </summary>
        public tabCajaVenta_Cuentas()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The record passed in is later cast to CajaVenta in _Binding and
        /// _Configurar_Grid_Formas_Cobro, so it must be one.
        /// </summary>
        public tabCajaVenta_Cuentas(ewMante toMante, FormBase toForm = null)
        {
            InitializeComponent();

            btBrowCuentas.Image = brinoria.images.Properties.Resources.search_16;

            _oewMante = toMante;
            _oForm = toForm;

            btBrowCuentas._Click_After += new botones.btBrowser._Click_After_Handler(btBrowCuentas__Click_After);
            this.gridFormasCobro.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridFormasCobro_CellValueChanged);
            this.gridFormasCobro.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gridFormasCobro_KeyUp);
        }

        /// <summary>
        /// Columns are matched by their lower-cased, trimmed name. The loop casts every column to
        /// DataGridViewTextBoxColumn, so a column of any other type would throw.
        /// </summary>
        private void _Configurar_Grid_Formas_Cobro()
        {
            gridFormasCobro.DataSource = ((CajaVenta)_ewMante)._FormasCobroCaja._FormasCobroCaja;

            foreach (DataGridViewTextBoxColumn column in gridFormasCobro.Columns)
            {
                switch (column.Name.ToString().ToLower().Trim())
                {
                    case "forma_cob":
                        column.HeaderText = "Código";
                        column.Visible = true;
                        column.ReadOnly = true;
                        break;
                    case "nombre":
                        column.HeaderText = "Nombre";
                        column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                        column.Visible = true;
                        column.ReadOnly = true;
                        break;
                    case "cuenta":
                        column.HeaderText = "Cuenta";
                        column.Visible = true;
                        column.ReadOnly = false;
                        column.MaxInputLength = _lnLenCuenta;
                        break;
                    case "divisa":
                        column.HeaderText = "Divisa";
                        // Shown only when both wl_sage50 and wl_divisaventa are true; if wl_sage50
                        // is false, the second flag is never read.
                        column.Visible = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) ? Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa")) : false);
                        column.ReadOnly = true;
                        column.Width = 70;
                        break;
                    default:
                        column.Visible = false;
                        column.ReadOnly = true;
                        break;
                }
            }
        }

        private void gridFormasCobro_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Changes to the header row arrive with RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
                return;

            if (gridFormasCobro.Columns[e.ColumnIndex].Name.ToLower().Trim() == "cuenta")
            {
                string csCuenta = gridFormasCobro[e.ColumnIndex, e.RowIndex].Value.ToString();
                if (!string.IsNullOrWhiteSpace(csCuenta))
                {
                    // The normalized code is written back only when it differs from the trimmed
                    // input. That write raises this handler again for the new value.
                    string localCsCuenta = FUNCTIONS._Punto_Por_Ceros(csCuenta);

                    if (localCsCuenta != csCuenta.Trim())
                        gridFormasCobro[e.ColumnIndex, e.RowIndex].Value = localCsCuenta;

                    using (var loCuenta = new Cuenta(localCsCuenta))
                    {
                        // An account that does not exist is reported and the cell is cleared. The
                        // clear raises this handler again, which then stops at the blank-value
                        // check.
                        if (!loCuenta._Existe_Registro() && !string.IsNullOrWhiteSpace(Convert.ToString(gridFormasCobro[e.ColumnIndex, e.RowIndex].Value)))
                        {
                            FUNCTIONS._MessageBox("El codigo de cuenta no existe.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                            gridFormasCobro[e.ColumnIndex, e.RowIndex].Value = "";
                        }
                    }
                }
            }
        }

        private void gridFormasCobro_KeyUp(object sender, KeyEventArgs e)
        {
            // Only F4 does anything, and only when the current cell lies in the account column.
            if (e.KeyCode != Keys.F4)
                return;
            if (gridFormasCobro.CurrentCell != null && gridFormasCobro.Columns[gridFormasCobro.CurrentCell.ColumnIndex].Name.ToLower().Trim() == "cuenta")
            {
                btBrowCuentas.PerformClick();
            }
        }

        /// <summary>
        /// tlAceptar is not read; an empty code, as when nothing is chosen, leaves the grid
        /// unchanged. Setting the cell value raises CellValueChanged, so the chosen code is checked
        /// like typed input.
        /// </summary>
        private void btBrowCuentas__Click_After(bool tlAceptar)
        {
            string LcCodigos = btBrowCuentas._Codigo;
            if (!string.IsNullOrWhiteSpace(LcCodigos))
            {
                if (gridFormasCobro.CurrentRow != null)
                {
                    gridFormasCobro["cuenta", gridFormasCobro.CurrentRow.Index].Value = LcCodigos;
                    gridFormasCobro.Focus();
                }
            }
        }
        #endregion

        #region Métodos (Públicos)
        public override void _Binding()
        {
            // Only txtCobro is checked; the other three boxes are assumed to exist, since the
            // designer creates them together.
            if (txtCobro == null)
                return;

            if (txtCobro.DataBindings["_Codigo"] != null)
            {
                // A binding that already exists is refreshed from the record instead of being
                // added twice. DataBindings[0] assumes the _Codigo binding is the first one.
                txtCobro.DataBindings[0].ReadValue();
            }
            else
            {
                txtCobro.DataBindings.Add("_Codigo", _ewMante, "_Cobro", true);
            }

            if (txtPago.DataBindings["_Codigo"] != null)
            {
                txtPago.DataBindings[0].ReadValue();
            }
            else
            {
                txtPago.DataBindings.Add("_Codigo", _ewMante, "_Pago", true);
            }

            if (txtReposi.DataBindings["_Codigo"] != null)
            {
                txtReposi.DataBindings[0].ReadValue();
            }
            else
            {
                txtReposi.DataBindings.Add("_Codigo", _ewMante, "_Reposicion", true);
            }
            if (txtRetirado.DataBindings["_Codigo"] != null)
            {
                txtRetirado.DataBindings[0].ReadValue();
            }
            else
            {
                txtRetirado.DataBindings.Add("_Codigo", _ewMante, "_Retirado", true);
            }

            if(_ewMante != null)
            {
                // With an empty register code, no payment methods are loaded and the grid keeps
                // whatever it showed before.
                string csCodigo = _ewMante._Codigo;

                if (!string.IsNullOrWhiteSpace(csCodigo))
                {
                    ((CajaVenta)_ewMante)._FormasCobroCaja = new FormasCobroCaja();

                    ((CajaVenta)_ewMante)._FormasCobroCaja._Empresa = _lcEmpresa;
                    ((CajaVenta)_ewMante)._FormasCobroCaja._Caja = csCodigo;

                    ((CajaVenta)_ewMante)._FormasCobroCaja._Load();

                    // Runs after _Load so the columns from the new data source exist before they
                    // are named and hidden.
                    _Configurar_Grid_Formas_Cobro();
                }
            }
        }

        /// <summary>
        /// Locks or unlocks all four account boxes, the grid and the browse button together.
        /// </summary>
        public override void _BloquearControles(bool tlReadOnly)
        {
            if (txtCobro == null)
                return;

            txtCobro._ReadOnly = txtPago._ReadOnly = txtReposi._ReadOnly = txtRetirado._ReadOnly = gridFormasCobro.ReadOnly = tlReadOnly;
            
            btBrowCuentas.Enabled = !tlReadOnly;

            // Columns other than the account column are set read-only in both states, so unlocking
            // never opens them.
            foreach (System.Windows.Forms.DataGridViewColumn column in gridFormasCobro.Columns)
            {
                if (column.Name.ToString().ToLower().Trim() == "cuenta")
                {
                    column.ReadOnly = tlReadOnly;
                }
                else
                {
                    column.ReadOnly = true;
                }
            }
        }

        #endregion

        #region Método InitializeComponent

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which owns the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(tabCajaVenta_Cuentas));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.ewPanelPuente = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.txtRetirado = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtReposi = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtPago = new brinoria.txtbox.UserControls.txtCuenta();
            this.txtCobro = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewPanelFormasCobro = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.btBrowCuentas = new brinoria.botones.btBrowser();
            this.gridFormasCobro = new brinoria.objetos.ewgrid();
            this.ewPanelPuente._Panel.SuspendLayout();
            this.ewPanelPuente.SuspendLayout();
            this.ewPanelFormasCobro._Panel.SuspendLayout();
            this.ewPanelFormasCobro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridFormasCobro)).BeginInit();
            this.SuspendLayout();
            // 
            // ewPanelPuente._Panel
            // 
            this.ewPanelPuente._Panel.AllowDrop = true;
            this.ewPanelPuente._Panel.Controls.Add(this.txtRetirado);
            this.ewPanelPuente._Panel.Controls.Add(this.txtReposi);
            this.ewPanelPuente._Panel.Controls.Add(this.txtPago);
            this.ewPanelPuente._Panel.Controls.Add(this.txtCobro);
            this.ewPanelPuente._Panel.Controls.Add(this.ewlabel3);
            this.ewPanelPuente._Panel.Controls.Add(this.ewlabel4);
            this.ewPanelPuente._Panel.Controls.Add(this.ewlabel2);
            this.ewPanelPuente._Panel.Controls.Add(this.ewlabel1);
            this.ewPanelPuente._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelPuente._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelPuente._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPuente._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ewPanelPuente._Panel.Name = "_Panel";
            this.ewPanelPuente._Panel.Size = new System.Drawing.Size(608, 149);
            this.ewPanelPuente._Panel.TabIndex = 1;
            this.ewPanelPuente._Titulo = "Cuentas puente";
            this.ewPanelPuente.AllowDrop = true;
            this.ewPanelPuente.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelPuente.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelPuente.Location = new System.Drawing.Point(6, 0);
            this.ewPanelPuente.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelPuente.Name = "ewPanelPuente";
            this.ewPanelPuente.Size = new System.Drawing.Size(608, 149);
            this.ewPanelPuente.TabIndex = 15;
            // 
            // txtRetirado
            // 
            this.txtRetirado._Alto_Despleg_Combo = 106;
            this.txtRetirado._Ancho_Despleg_Combo = 197;
            this.txtRetirado._Autoload_Mante_FirstValue = false;
            this.txtRetirado._Browser_Campo_Predet = "NOMBRE";
            this.txtRetirado._Browser_Campos = "CODIGO,NOMBRE";
            this.txtRetirado._Browser_Clave = "CODIGO";
            this.txtRetirado._Browser_Database = "GESTION";
            this.txtRetirado._Browser_Tabla = "CUENTAS";
            this.txtRetirado._Browser_Titulo = "Listado de cuentas";
            this.txtRetirado._Browser_Titulos_Campos = "Código,Nombre";
            this.txtRetirado._Clave = "CODIGO";
            this.txtRetirado._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtRetirado._Database = "GESTION";
            this.txtRetirado._Expandir = true;
            this.txtRetirado._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtRetirado._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtRetirado._ListaTodosCodigos")));
            this.txtRetirado._Mante = "CUENTAS";
            this.txtRetirado._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtRetirado._Mostrar_Mensaje = true;
            this.txtRetirado._Nombre = "NOMBRE";
            this.txtRetirado._Relleno = '0';
            this.txtRetirado._Tabla = "CUENTAS";
            this.txtRetirado._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtRetirado._Valor_Vacio = true;
            this.txtRetirado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtRetirado.Location = new System.Drawing.Point(146, 118);
            this.txtRetirado.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtRetirado.Name = "txtRetirado";
            this.txtRetirado.Size = new System.Drawing.Size(448, 23);
            this.txtRetirado.TabIndex = 22;
            // 
            // txtReposi
            // 
            this.txtReposi._Alto_Despleg_Combo = 106;
            this.txtReposi._Ancho_Despleg_Combo = 197;
            this.txtReposi._Autoload_Mante_FirstValue = false;
            this.txtReposi._Browser_Campo_Predet = "NOMBRE";
            this.txtReposi._Browser_Campos = "CODIGO,NOMBRE";
            this.txtReposi._Browser_Clave = "CODIGO";
            this.txtReposi._Browser_Database = "GESTION";
            this.txtReposi._Browser_Tabla = "CUENTAS";
            this.txtReposi._Browser_Titulo = "Listado de cuentas";
            this.txtReposi._Browser_Titulos_Campos = "Código,Nombre";
            this.txtReposi._Clave = "CODIGO";
            this.txtReposi._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtReposi._Database = "GESTION";
            this.txtReposi._Expandir = true;
            this.txtReposi._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtReposi._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtReposi._ListaTodosCodigos")));
            this.txtReposi._Mante = "CUENTAS";
            this.txtReposi._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtReposi._Mostrar_Mensaje = true;
            this.txtReposi._Nombre = "NOMBRE";
            this.txtReposi._Relleno = '0';
            this.txtReposi._Tabla = "CUENTAS";
            this.txtReposi._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtReposi._Valor_Vacio = true;
            this.txtReposi.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReposi.Location = new System.Drawing.Point(146, 89);
            this.txtReposi.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtReposi.Name = "txtReposi";
            this.txtReposi.Size = new System.Drawing.Size(448, 23);
            this.txtReposi.TabIndex = 21;
            // 
            // txtPago
            // 
            this.txtPago._Alto_Despleg_Combo = 106;
            this.txtPago._Ancho_Despleg_Combo = 197;
            this.txtPago._Autoload_Mante_FirstValue = false;
            this.txtPago._Browser_Campo_Predet = "NOMBRE";
            this.txtPago._Browser_Campos = "CODIGO,NOMBRE";
            this.txtPago._Browser_Clave = "CODIGO";
            this.txtPago._Browser_Database = "GESTION";
            this.txtPago._Browser_Tabla = "CUENTAS";
            this.txtPago._Browser_Titulo = "Listado de cuentas";
            this.txtPago._Browser_Titulos_Campos = "Código,Nombre";
            this.txtPago._Clave = "CODIGO";
            this.txtPago._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtPago._Database = "GESTION";
            this.txtPago._Expandir = true;
            this.txtPago._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtPago._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtPago._ListaTodosCodigos")));
            this.txtPago._Mante = "CUENTAS";
            this.txtPago._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtPago._Mostrar_Mensaje = true;
            this.txtPago._Nombre = "NOMBRE";
            this.txtPago._Relleno = '0';
            this.txtPago._Tabla = "CUENTAS";
            this.txtPago._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtPago._Valor_Vacio = true;
            this.txtPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPago.Location = new System.Drawing.Point(146, 60);
            this.txtPago.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtPago.Name = "txtPago";
            this.txtPago.Size = new System.Drawing.Size(448, 23);
            this.txtPago.TabIndex = 20;
            // 
            // txtCobro
            // 
            this.txtCobro._Alto_Despleg_Combo = 106;
            this.txtCobro._Ancho_Despleg_Combo = 197;
            this.txtCobro._Autoload_Mante_FirstValue = false;
            this.txtCobro._Browser_Campo_Predet = "NOMBRE";
            this.txtCobro._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCobro._Browser_Clave = "CODIGO";
            this.txtCobro._Browser_Database = "GESTION";
            this.txtCobro._Browser_Tabla = "CUENTAS";
            this.txtCobro._Browser_Titulo = "Listado de cuentas";
            this.txtCobro._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCobro._Clave = "CODIGO";
            this.txtCobro._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCobro._Database = "GESTION";
            this.txtCobro._Expandir = true;
            this.txtCobro._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtCobro._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCobro._ListaTodosCodigos")));
            this.txtCobro._Mante = "CUENTAS";
            this.txtCobro._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCobro._Mostrar_Mensaje = true;
            this.txtCobro._Nombre = "NOMBRE";
            this.txtCobro._Relleno = '0';
            this.txtCobro._Tabla = "CUENTAS";
            this.txtCobro._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCobro._Valor_Vacio = true;
            this.txtCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCobro.Location = new System.Drawing.Point(146, 31);
            this.txtCobro.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtCobro.Name = "txtCobro";
            this.txtCobro.Size = new System.Drawing.Size(448, 23);
            this.txtCobro.TabIndex = 19;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(18, 121);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(100, 16);
            this.ewlabel3.TabIndex = 18;
            this.ewlabel3.Text = "Puente retirado:";
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(18, 92);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(116, 16);
            this.ewlabel4.TabIndex = 17;
            this.ewlabel4.Text = "Puente reposición:";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(18, 63);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(85, 16);
            this.ewlabel2.TabIndex = 16;
            this.ewlabel2.Text = "Puente pago:";
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(18, 33);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(89, 16);
            this.ewlabel1.TabIndex = 15;
            this.ewlabel1.Text = "Puente cobro:";
            // 
            // ewPanelFormasCobro._Panel
            // 
            this.ewPanelFormasCobro._Panel.AllowDrop = true;
            this.ewPanelFormasCobro._Panel.Controls.Add(this.btBrowCuentas);
            this.ewPanelFormasCobro._Panel.Controls.Add(this.gridFormasCobro);
            this.ewPanelFormasCobro._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelFormasCobro._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFormasCobro._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelFormasCobro._Panel.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ewPanelFormasCobro._Panel.Name = "_Panel";
            this.ewPanelFormasCobro._Panel.Size = new System.Drawing.Size(608, 197);
            this.ewPanelFormasCobro._Panel.TabIndex = 1;
            this.ewPanelFormasCobro._Titulo = "Formas de cobro";
            this.ewPanelFormasCobro.AllowDrop = true;
            this.ewPanelFormasCobro.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelFormasCobro.Font = new System.Drawing.Font("Arial", 9.75F);
            this.ewPanelFormasCobro.Location = new System.Drawing.Point(6, 166);
            this.ewPanelFormasCobro.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.ewPanelFormasCobro.Name = "ewPanelFormasCobro";
            this.ewPanelFormasCobro.Size = new System.Drawing.Size(608, 197);
            this.ewPanelFormasCobro.TabIndex = 16;
            // 
            // btBrowCuentas
            // 
            this.btBrowCuentas._Campo_Imagen = "";
            this.btBrowCuentas._Campo_Predet = "nombre";
            this.btBrowCuentas._Campos = "codigo,nombre";
            this.btBrowCuentas._Campos_No_Visibles = null;
            this.btBrowCuentas._Clave = "codigo";
            this.btBrowCuentas._Codigo = null;
            this.btBrowCuentas._Codigo_List = null;
            this.btBrowCuentas._CodigosDiccionario = null;
            this.btBrowCuentas._Condicion = null;
            this.btBrowCuentas._DataBase = "gestion";
            this.btBrowCuentas._DatatablePersonalizado = null;
            this.btBrowCuentas._Seleccion_Multiple = false;
            this.btBrowCuentas._Tabla = "cuentas";
            this.btBrowCuentas._Titulo = "Lisatdo de cuentas";
            this.btBrowCuentas._Titulos_Campos = "Código,Nombre";
            this.btBrowCuentas._Tooltip = "";
            this.btBrowCuentas._ValoresPreseleccionados = ((System.Collections.Generic.List<string>)(resources.GetObject("btBrowCuentas._ValoresPreseleccionados")));
            this.btBrowCuentas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowCuentas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btBrowCuentas.Location = new System.Drawing.Point(584, 25);
            this.btBrowCuentas.Name = "btBrowCuentas";
            this.btBrowCuentas.Size = new System.Drawing.Size(20, 20);
            this.btBrowCuentas.TabIndex = 13;
            this.btBrowCuentas.UseVisualStyleBackColor = true;
            // 
            // gridFormasCobro
            // 
            this.gridFormasCobro._BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridFormasCobro.AllowUserToAddRows = false;
            this.gridFormasCobro.AllowUserToDeleteRows = false;
            this.gridFormasCobro.AllowUserToResizeColumns = false;
            this.gridFormasCobro.AllowUserToResizeRows = false;
            this.gridFormasCobro.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridFormasCobro.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridFormasCobro.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridFormasCobro.EnableHeadersVisualStyles = false;
            this.gridFormasCobro.Font = new System.Drawing.Font("Arial", 9.5F);
            this.gridFormasCobro.Location = new System.Drawing.Point(4, 45);
            this.gridFormasCobro.Name = "gridFormasCobro";
            this.gridFormasCobro.ReadOnly = true;
            this.gridFormasCobro.RowHeadersVisible = false;
            this.gridFormasCobro.Size = new System.Drawing.Size(601, 126);
            this.gridFormasCobro.TabIndex = 12;
            // 
            // tabCajaVenta_Cuentas
            // 
            this.Controls.Add(this.ewPanelPuente);
            this.Controls.Add(this.ewPanelFormasCobro);
            this.Name = "tabCajaVenta_Cuentas";
            this.Size = new System.Drawing.Size(622, 369);
            this.ewPanelPuente._Panel.ResumeLayout(false);
            this.ewPanelPuente._Panel.PerformLayout();
            this.ewPanelPuente.ResumeLayout(false);
            this.ewPanelFormasCobro._Panel.ResumeLayout(false);
            this.ewPanelFormasCobro.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridFormasCobro)).EndInit();
            this.ResumeLayout(false);

        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelPuente;
        private txtbox.UserControls.txtCuenta txtRetirado;
        private txtbox.UserControls.txtCuenta txtReposi;
        private txtbox.UserControls.txtCuenta txtPago;
        private txtbox.UserControls.txtCuenta txtCobro;
        private objetos.ewlabel ewlabel3;
        private objetos.ewlabel ewlabel4;
        private objetos.ewlabel ewlabel2;
        private objetos.ewlabel ewlabel1;
        private objetos.UserControls.ewPanelTitulo ewPanelFormasCobro;
        /// <summary>
        /// Reached both by clicking and by F4 in the grid's account column.
        /// </summary>
        private botones.btBrowser btBrowCuentas;
        private objetos.ewgrid gridFormasCobro;
        #endregion

        /// <summary>
        /// CambiosPgCuentas notifications are received but trigger no action.
        /// </summary>
        public void OnNext(CambiosPgCuentas toCambiosPgCuentas)
        {

        }

        /// <summary>
        /// Completion and error notifications are likewise ignored.
        /// </summary>
        public void OnCompleted()
        {

        }

        public void OnError(Exception error)
        {

        }

        public void OnNext(RealizarAccionEnPagina toRealizarAccionEnPagina)
        {
            // Only the "PonerFocoEnControl" action is handled. _Valores is cast to string, and
            // names other than the four account boxes are ignored.
            if (toRealizarAccionEnPagina._TipoAccion == "PonerFocoEnControl")
            {
                string _ListaControles = ((string)toRealizarAccionEnPagina._Valores);
                switch (_ListaControles)
                {
                    case "txtCobro":
                        this.txtCobro.Focus();
                        break;
                    case "txtPago":
                        this.txtPago.Focus();
                        break;
                    case "txtReposi":
                        this.txtReposi.Focus();
                        break;
                    case "txtRetirado":
                        this.txtRetirado.Focus();
                        break;
                }
            }
        }
    }
}
