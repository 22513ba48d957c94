using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.objetos;

namespace brinoria.contabilidad.UserControls
{
    public class AsientoCierreAsientoRegularizacionGrupo89 : AsientoCierreAsientoBase
    {
        #region Properties
        /// <summary>
        /// Representa si mostrar todas las cuentas o las que cumplan con un estado de ajuste determinado
        /// </summary>
        private Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste _oTipoAjuste;

        private Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste _TipoAjuste { get => _oTipoAjuste; set => _oTipoAjuste = value; }

        /// <summary>
        /// Objeto de cierre de ejercicio que controla los datos y validaciones. Este casteo permite usar el casting en los métodos y validaciones para trabajar de forma transparente con el tipo de objeto de cierre
        /// </summary>
        public Clases.AsientoCierreGrupo89 _AsientoCierreGrupo89
        {
            get =>
                _AsientoCierre as Clases.AsientoCierreGrupo89;
        }
        #endregion

        #region Variables privadas 
        private System.ComponentModel.IContainer components;
        private objetos.ewtablelayoutpanel ewtablelayoutPpal;
        private objetos.ewpanel PanelDatos;
        private objetos.ewgrid ewGridSaldos;
        private objetos.ewpanel ewpanel1;
        private objetos.ewdate ewdateAsiento;
        private objetos.ewlabel lblFechaAsiento;
        private objetos.ewtabcontrol ewtabcontrol1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private objetos.ewgrid ewGridCierre;
        private System.Drawing.Color _ColorSinConfig = System.Drawing.Color.Red;

        private System.Drawing.Color _ColorSinAjuste = System.Drawing.Color.Coral;

        private ewbase.ewMascara _oMascaraImporte = new ewbase.ewMascara(global.EW_GLOBAL._GetMascara(global.Diccionarios.KeyDiccionarioMascara.wc_total));
        private objetos.ewpanel ewPanelBotones;
        private objetos.ewlabel ewlabel4;
        private objetos.ewlabel lblColorSinAjuste;
        private objetos.ewlabel ewlabel3;
        private objetos.ewlabel ewlabel2;
        private objetos.ewlabel lblColorSinConfig;
        private objetos.ewFlowLayoutPanel ewFlowBotones;
        private objetos.ewbutton btAjustes;
        private objetos.ewbutton btAsientos;
        private objetos.ewbutton btExtracto;
        private objetos.ewbutton btRevision;
        private objetos.ewpanel ewpanel2;
        private objetos.ewcombobox ewEstadoCuentas;
        #endregion

        /// <summary>
        /// Clase para la definción visual de control de gestión de cierre de ejercicio de los grupos 8 y 9
        /// </summary>
        public AsientoCierreAsientoRegularizacionGrupo89()
        {
            InitializeComponent();
            _AsientoCierre = new Clases.AsientoCierreGrupo89();
        }

        /// <summary>
        /// inicializa el control indiferentemente del entorno de ejecución para usarlo en diseño o ejecución
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            InicializarControl();
        }

        private void InicializarControl()
        {
            _InicializarBotones();
            _InicializarGrids();
            _InicializarBindings();
            SuscripcionEventos();

            _cNoGenerarMessageError = "No se generará el asiento de cierre de grupos 8 y 9";

            _CargaCuentas(Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.Todas);
        }

        private void _InicializarBotones()
        {
            ConfigurarBoton(btExtracto, images.Properties.Resources.icon_report);
            ConfigurarBoton(btAsientos, images.Properties.Resources.icon_report);
            ConfigurarBoton(btRevision, images.Properties.Resources.icon_report);
            ConfigurarBoton(btAjustes, images.Properties.Resources.icon_report);
            this.lblColorSinConfig.BackColor = this._ColorSinConfig;
            this.lblColorSinAjuste.BackColor = this._ColorSinAjuste;

        }

        private void ConfigurarBoton(objetos.ewbutton boton, System.Drawing.Image toImage)
        {
            boton.Image = toImage;
        }

        private void SuscripcionEventos()
        {
            if (!DesignMode)
            {
                ewGridSaldos.DataBindingComplete += GridRegularizacionExistencias_DataBindingComplete;
                btRevision.Click += VerRevision_Click;
                btAsientos.Click += Asientos_Click;
                btExtracto.Click += VerExtracto_Click;
                btAjustes.Click += btAjustes_Click;
                ewEstadoCuentas.SelectedValueChanged += EwEstadoCuentas_SelectedValueChanged;
            }
        }

        /// <summary>
        /// Realiza la validación de los datos 
        /// </summary>
        /// <param name="tcError">Mensaje de error </param>
        /// <returns>Indica si la validación ha sido correcta o no</returns>
        public override bool _Validar(ref string tcError)
        {
            if ((!_GenerarAsiento && _AsientoCierreGrupo89._GetItems(Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.Todas).Count > 0))
            {
                tcError = $"Existen cuentas de los grupos {Clases.AsientoCierreGrupo89._CuentaGrupo8} y {Clases.AsientoCierreGrupo89._CuentaGrupo9} sin saldar, debe generar la regularización de estas.";
                _SetErrorMessage(nameof(_GenerarAsiento), tcError, this.Parent as TabPage);
                ewEstadoCuentas.SelectedValue = Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.Todas;
                return false;
            }

            return true;
        }


        /// <summary>
        /// Recarga del control de cierre base
        /// </summary>
        public override void _Reload()
        {
            _AsientoCierre = new Clases.AsientoCierreGrupo89();
            if (ewdateAsiento.DataBindings.Count > 0)
                ewdateAsiento.DataBindings.RemoveAt(0);
            ewdateAsiento.DataBindings.Add("Text", _AsientoCierreGrupo89, nameof(_AsientoCierreGrupo89._FechaAsiento), true);
            _CargaCuentas(Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.Todas);
            if (ewEstadoCuentas.SelectedValue is Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste && ((Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste)ewEstadoCuentas.SelectedValue) == Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.SinConfiguracion)
            {
                ewEstadoCuentas.SelectedValue = Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.Todas;
            }


        }

        /// <summary>
        /// Establece el mensaje de error para las clases derivadas y personalizadas si las hubiera, en caso de no estarlo se lanza a la clase base con el mismo método
        /// </summary>
        /// <param name="tcPropertyName">Nombre de la propiedad sobre la que se establece el error</param>
        /// <param name="tcError">Texto del error</param>
        /// <param name="toPage">Página afectada</param>
        public override void _SetErrorMessage(string tcPropertyName, string tcError, TabPage toPage)
        {
            base._SetErrorMessage(tcPropertyName != "SaldosGrupo8y9" ? tcPropertyName : "", tcError, toPage);
            if (tcPropertyName == "SaldosGrupo8y9")
            {
                // Primero vemos si hay con errores de configuración
                if (_AsientoCierreGrupo89._GetItems(Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.SinConfiguracion).Count > 0)
                    ewEstadoCuentas.SelectedValue = Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.SinConfiguracion;
                else if (_AsientoCierreGrupo89._GetItems(Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.SinAjuste).Count > 0)
                    ewEstadoCuentas.SelectedValue = Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.SinAjuste;
                else
                    ewEstadoCuentas.SelectedValue = Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.Todas;

            }
        }

        /// <summary>
        /// Colorea las filas del grid según el estado de ajuste de cada cuenta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridRegularizacionExistencias_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in ewGridSaldos.Rows)
            {
                switch (((Clases.AsientoCierreGrupo89.SaldoCuenta8y9)row.DataBoundItem)._TipoAjuste)
                {
                    case Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.SinConfiguracion:
                        row.DefaultCellStyle.BackColor = _ColorSinConfig;
                        break;
                    case Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste.SinAjuste:
                        row.DefaultCellStyle.BackColor = _ColorSinAjuste;
                        break;
                    default:
                        row.DefaultCellStyle.BackColor = ewGridSaldos._BackgroundColor;
                        break;
                }
            }
        }

        /// <summary>
        /// Inicializa los bindings entre el control de cierre base con el objeto de cierre (interno o externo)
        /// </summary>
        private void _InicializarBindings()
        {
            if (_AsientoCierreGrupo89 != null)
            {

                if (ewdateAsiento.DataBindings.Count > 0)
                {
                    ewdateAsiento.DataBindings.RemoveAt(0);
                }
                ewdateAsiento.DataBindings.Add("Text", _AsientoCierreGrupo89, nameof(_AsientoCierreGrupo89._FechaAsiento), true);
                ewdateAsiento.Enabled = false; // Hasta desbloquear no se permite modificar
            }

            Dictionary<string, Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste> ocolEstados =
                new Dictionary<string, Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste>();

            foreach (Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste value in Enum.GetValues(typeof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste)))
                ocolEstados.Add(value.__GetDescription(), value);

            this.ewEstadoCuentas.DisplayMember = "Key";
            this.ewEstadoCuentas.ValueMember = "Value";
            this.ewEstadoCuentas.DataSource = ocolEstados.ToList<KeyValuePair<string, Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste>>();
        }

        private void _InicializarGrids()
        {
            _InicializarGrid(ref ewGridSaldos);
            _InicializarGrid(ref ewGridCierre);
        }

        private void _InicializarGrid(ref objetos.ewgrid toGrid)
        {
            toGrid.Columns.Clear();

            toGrid.AutoGenerateColumns = false;
            toGrid.AllowUserToAddRows = false;
            toGrid.RowHeadersVisible = false;
            toGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            toGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            toGrid.MultiSelect = false;

            #region Columna _Cuenta

            using (var oColumnCodigo = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oColumnCodigo.Name = nameof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9._Cuenta);
                oColumnCodigo.HeaderText = "Cuenta";
                oColumnCodigo.ValueType = typeof(string);
                oColumnCodigo.DataPropertyName = nameof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9._Cuenta);
                oColumnCodigo.MinimumWidth = 100;
                oColumnCodigo.Visible = true;
                oColumnCodigo._NoParar = true;
                oColumnCodigo.ReadOnly = true;
                oColumnCodigo.ToolTipText = "Código de cuenta contable";
                toGrid.Columns.Add(oColumnCodigo);
            }

            #endregion

            #region Columna Definición

            using (var oColumnNombre = new objetos.UserControls.Mantegrid.ewDataGridViewTextBoxColumn())
            {
                oColumnNombre.Name = nameof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9._Nombre);
                oColumnNombre.HeaderText = "Definición";
                oColumnNombre.ValueType = typeof(string);
                oColumnNombre.DataPropertyName = nameof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9._Nombre);
                oColumnNombre.MinimumWidth = 100;
                oColumnNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                oColumnNombre.Visible = true;
                oColumnNombre._NoParar = true;
                oColumnNombre.ReadOnly = true;
                oColumnNombre.ToolTipText = "Nombre de la cuenta contable";
                toGrid.Columns.Add(oColumnNombre);
            }

            #endregion

            #region Columna _SaldoDebe

            using (var oColumnSaldoDebe = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                oColumnSaldoDebe.Name = nameof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9._SaldoDebe);
                oColumnSaldoDebe.HeaderText = "Saldo debe";
                oColumnSaldoDebe.ValueType = typeof(decimal);
                oColumnSaldoDebe.DataPropertyName = nameof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9._SaldoDebe);
                oColumnSaldoDebe.Width = 140;
                oColumnSaldoDebe.MinimumWidth = 100;
                oColumnSaldoDebe.Visible = true;
                oColumnSaldoDebe._NoParar = true;
                oColumnSaldoDebe.ReadOnly = true;
                oColumnSaldoDebe.ToolTipText = "Saldo inicial de la cuenta";
                oColumnSaldoDebe.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                oColumnSaldoDebe.Maximum = _oMascaraImporte._Rango_Max;
                oColumnSaldoDebe.Minimum = _oMascaraImporte._Rango_Min;
                oColumnSaldoDebe.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                oColumnSaldoDebe.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                oColumnSaldoDebe.Increment = 1;
                oColumnSaldoDebe.ThousandsSeparator = false;
                toGrid.Columns.Add(oColumnSaldoDebe);
            }

            #endregion

            #region Columna _SaldoHaber

            using (var oColumnSaldoHaber = new objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn())
            {
                oColumnSaldoHaber.Name = nameof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9._SaldoHaber);
                oColumnSaldoHaber.HeaderText = "Saldo haber";
                oColumnSaldoHaber.ValueType = typeof(decimal);
                oColumnSaldoHaber.DataPropertyName = nameof(Clases.AsientoCierreGrupo89.SaldoCuenta8y9._SaldoHaber);
                oColumnSaldoHaber.Width = 140;
                oColumnSaldoHaber.MinimumWidth = 100;
                oColumnSaldoHaber.Visible = true;
                oColumnSaldoHaber._NoParar = true;
                oColumnSaldoHaber.ReadOnly = false;
                oColumnSaldoHaber.ToolTipText = "Saldo final de la cuenta";
                oColumnSaldoHaber.DecimalPlaces = _oMascaraImporte._Num_Decimales;
                oColumnSaldoHaber.Maximum = _oMascaraImporte._Rango_Max;
                oColumnSaldoHaber.Minimum = _oMascaraImporte._Rango_Min;
                oColumnSaldoHaber.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                oColumnSaldoHaber.DefaultCellStyle.Format = _oMascaraImporte._Mascara_Net;
                oColumnSaldoHaber.Increment = 1;
                oColumnSaldoHaber.ThousandsSeparator = false;
                toGrid.Columns.Add(oColumnSaldoHaber);
            }

            #endregion

        }

        private void _CargaCuentas(Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste toTipoAjuste, bool tlForzarRecarga = false)
        {
            // si estamos en diseño no cargamos (evitamos el error que da sin servidor).
            if (!DesignMode)
            {
                ewGridSaldos.DataSource = null;
                ewGridSaldos.DataSource = _AsientoCierreGrupo89._GetItems(toTipoAjuste, tlForzarRecarga);
                ewGridCierre.DataSource = null;
                ewGridCierre.DataSource = _AsientoCierreGrupo89._GetInfoCierre();
            }
        }

        private void VerExtracto_Click(object sender, EventArgs e)
        {
            VerListado("ESTRAC");
        }

        private void VerRevision_Click(object sender, EventArgs e)
        {
            VerListado("REV_AS");
        }
        private void VerListado(string tcNombreListado)
        {
            btListados oListados = new btListados() { _NombreListado = tcNombreListado };

            if (ewGridSaldos.SelectedRows.Count > 0)
            {
                Clases.AsientoCierreGrupo89.SaldoCuenta8y9 oSaldoCuenta =
                    (Clases.AsientoCierreGrupo89.SaldoCuenta8y9)ewGridSaldos.SelectedRows[0].DataBoundItem;

                oListados._SetDefaultValues("txtCuentaDesdeHasta", oSaldoCuenta._Cuenta);
            }

            oListados.PerformClick();
        }

        private void EwEstadoCuentas_SelectedValueChanged(object sender, EventArgs e)
        {
            if (ewEstadoCuentas.SelectedValue is Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste)
            {
                _TipoAjuste = (Clases.AsientoCierreGrupo89.SaldoCuenta8y9.TipoAjuste)ewEstadoCuentas.SelectedValue;
                _CargaCuentas(_TipoAjuste);
            }

        }

        private void btAjustes_Click(object sender, EventArgs e)
        {
            AsignacionCtasAjuste89 oAsignacionCuentasAjuste = new AsignacionCtasAjuste89();
            if (oAsignacionCuentasAjuste._ShowDialog() == DialogResult.OK)
            {
                _CargaCuentas(_TipoAjuste, true);
                RaiseReloadEvent();
            }
        }

        private void Asientos_Click(object sender, EventArgs e)
        {
            frmAsientos oAsientos = new frmAsientos();
            oAsientos._ShowDialog();
            _CargaCuentas(_TipoAjuste, true);
        }

        private void ewtabcontrol1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ewPanelBotones.Visible = ewtabcontrol1.SelectedIndex == 0;
            ewtabcontrol1._AplicarEstilos = true;
        }

        /// <summary>
        /// Limpiar los recursos que se estén usando.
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

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutPpal = new objetos.ewtablelayoutpanel();
            this.ewpanel1 = new objetos.ewpanel();
            this.ewdateAsiento = new objetos.ewdate();
            this.lblFechaAsiento = new objetos.ewlabel();
            this.PanelDatos = new objetos.ewpanel();
            this.ewtabcontrol1 = new objetos.ewtabcontrol();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.ewPanelBotones = new objetos.ewpanel();
            this.ewlabel4 = new objetos.ewlabel();
            this.lblColorSinAjuste = new objetos.ewlabel();
            this.ewlabel3 = new objetos.ewlabel();
            this.lblColorSinConfig = new objetos.ewlabel();
            this.ewFlowBotones = new objetos.ewFlowLayoutPanel();
            this.btAjustes = new objetos.ewbutton();
            this.btAsientos = new objetos.ewbutton();
            this.btExtracto = new objetos.ewbutton();
            this.btRevision = new objetos.ewbutton();
            this.ewGridSaldos = new objetos.ewgrid();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.ewGridCierre = new objetos.ewgrid();
            this.ewpanel2 = new objetos.ewpanel();
            this.ewEstadoCuentas = new objetos.ewcombobox();
            this.ewlabel2 = new objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).BeginInit();
            this.ewPanelDatos.SuspendLayout();
            this.ewtablelayoutPpal.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.PanelDatos.SuspendLayout();
            this.ewtabcontrol1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.ewPanelBotones.SuspendLayout();
            this.ewFlowBotones.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridSaldos)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridCierre)).BeginInit();
            this.ewpanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewPanelDatos
            // 
            this.ewPanelDatos.Controls.Add(this.ewtablelayoutPpal);
            // 
            // ewtablelayoutPpal
            // 
            this.ewtablelayoutPpal.ColumnCount = 1;
            this.ewtablelayoutPpal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ewtablelayoutPpal.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutPpal.Controls.Add(this.PanelDatos, 0, 2);
            this.ewtablelayoutPpal.Controls.Add(this.ewpanel2, 0, 1);
            this.ewtablelayoutPpal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutPpal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutPpal.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutPpal.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewtablelayoutPpal.Name = "ewtablelayoutPpal";
            this.ewtablelayoutPpal.RowCount = 3;
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutPpal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutPpal.Size = new System.Drawing.Size(890, 480);
            this.ewtablelayoutPpal.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Controls.Add(this.ewdateAsiento);
            this.ewpanel1.Controls.Add(this.lblFechaAsiento);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 4);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(513, 31);
            this.ewpanel1.TabIndex = 2;
            // 
            // ewdateAsiento
            // 
            this.ewdateAsiento._ErrorValidation = false;
            this.ewdateAsiento._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateAsiento._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateAsiento._Intervalo_Ejercicio = false;
            this.ewdateAsiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateAsiento.Location = new System.Drawing.Point(170, 3);
            this.ewdateAsiento.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewdateAsiento.Name = "ewdateAsiento";
            this.ewdateAsiento.Size = new System.Drawing.Size(109, 24);
            this.ewdateAsiento.TabIndex = 2;
            // 
            // lblFechaAsiento
            // 
            this.lblFechaAsiento.AutoSize = true;
            this.lblFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaAsiento.Location = new System.Drawing.Point(6, 7);
            this.lblFechaAsiento.Name = "lblFechaAsiento";
            this.lblFechaAsiento.Size = new System.Drawing.Size(112, 17);
            this.lblFechaAsiento.TabIndex = 1;
            this.lblFechaAsiento.Text = "Fecha del asiento:";
            // 
            // PanelDatos
            // 
            this.PanelDatos.Controls.Add(this.ewtabcontrol1);
            this.PanelDatos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PanelDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.PanelDatos.Location = new System.Drawing.Point(0, 75);
            this.PanelDatos.Margin = new System.Windows.Forms.Padding(0);
            this.PanelDatos.Name = "PanelDatos";
            this.PanelDatos.Padding = new System.Windows.Forms.Padding(10);
            this.PanelDatos.Size = new System.Drawing.Size(890, 405);
            this.PanelDatos.TabIndex = 1;
            // 
            // ewtabcontrol1
            // 
            this.ewtabcontrol1._NavegacionTeclasEspeciales = false;
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrol1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabcontrol1.Controls.Add(this.tabPage1);
            this.ewtabcontrol1.Controls.Add(this.tabPage2);
            this.ewtabcontrol1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrol1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabcontrol1.Location = new System.Drawing.Point(10, 10);
            this.ewtabcontrol1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtabcontrol1.Name = "ewtabcontrol1";
            this.ewtabcontrol1.SelectedIndex = 0;
            this.ewtabcontrol1.Size = new System.Drawing.Size(870, 385);
            this.ewtabcontrol1.TabIndex = 1;
            this.ewtabcontrol1.SelectedIndexChanged += new System.EventHandler(this.ewtabcontrol1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage1.Controls.Add(this.ewPanelBotones);
            this.tabPage1.Controls.Add(this.ewGridSaldos);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(862, 356);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Cuentas a cerrar";
            // 
            // ewPanelBotones
            // 
            this.ewPanelBotones.AutoSize = true;
            this.ewPanelBotones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelBotones.Controls.Add(this.ewlabel4);
            this.ewPanelBotones.Controls.Add(this.lblColorSinAjuste);
            this.ewPanelBotones.Controls.Add(this.ewlabel3);
            this.ewPanelBotones.Controls.Add(this.lblColorSinConfig);
            this.ewPanelBotones.Controls.Add(this.ewFlowBotones);
            this.ewPanelBotones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.ewPanelBotones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBotones.Location = new System.Drawing.Point(3, 267);
            this.ewPanelBotones.Name = "ewPanelBotones";
            this.ewPanelBotones.Size = new System.Drawing.Size(856, 86);
            this.ewPanelBotones.TabIndex = 3;
            // 
            // ewlabel4
            // 
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new System.Drawing.Point(332, 9);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(180, 17);
            this.ewlabel4.TabIndex = 10;
            this.ewlabel4.Text = "Cuenta configurada sin ajuste";
            // 
            // lblColorSinAjuste
            // 
            this.lblColorSinAjuste.BackColor = System.Drawing.Color.Coral;
            this.lblColorSinAjuste.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorSinAjuste.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblColorSinAjuste.Location = new System.Drawing.Point(309, 7);
            this.lblColorSinAjuste.Name = "lblColorSinAjuste";
            this.lblColorSinAjuste.Size = new System.Drawing.Size(20, 20);
            this.lblColorSinAjuste.TabIndex = 9;
            // 
            // ewlabel3
            // 
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(30, 9);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(259, 17);
            this.ewlabel3.TabIndex = 8;
            this.ewlabel3.Text = "Cuenta sin configuración de ajuste definida";
            // 
            // lblColorSinConfig
            // 
            this.lblColorSinConfig.BackColor = System.Drawing.Color.Red;
            this.lblColorSinConfig.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblColorSinConfig.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblColorSinConfig.Location = new System.Drawing.Point(7, 7);
            this.lblColorSinConfig.Name = "lblColorSinConfig";
            this.lblColorSinConfig.Size = new System.Drawing.Size(20, 20);
            this.lblColorSinConfig.TabIndex = 5;
            // 
            // ewFlowBotones
            // 
            this.ewFlowBotones.Controls.Add(this.btAjustes);
            this.ewFlowBotones.Controls.Add(this.btAsientos);
            this.ewFlowBotones.Controls.Add(this.btExtracto);
            this.ewFlowBotones.Controls.Add(this.btRevision);
            this.ewFlowBotones.Location = new System.Drawing.Point(0, 36);
            this.ewFlowBotones.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowBotones.Name = "ewFlowBotones";
            this.ewFlowBotones.Size = new System.Drawing.Size(530, 50);
            this.ewFlowBotones.TabIndex = 4;
            // 
            // btAjustes
            // 
            this.btAjustes._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btAjustes._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btAjustes._Tooltip = "";
            this.btAjustes.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAjustes.Location = new System.Drawing.Point(3, 4);
            this.btAjustes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btAjustes.Name = "btAjustes";
            this.btAjustes.Size = new System.Drawing.Size(120, 40);
            this.btAjustes.TabIndex = 4;
            this.btAjustes.Text = "Ajustes";
            this.btAjustes.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAjustes.UseVisualStyleBackColor = true;
            // 
            // btAsientos
            // 
            this.btAsientos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btAsientos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btAsientos._Tooltip = "";
            this.btAsientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAsientos.Location = new System.Drawing.Point(129, 4);
            this.btAsientos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btAsientos.Name = "btAsientos";
            this.btAsientos.Size = new System.Drawing.Size(120, 40);
            this.btAsientos.TabIndex = 2;
            this.btAsientos.Text = "Asientos";
            this.btAsientos.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btAsientos.UseVisualStyleBackColor = true;
            // 
            // btExtracto
            // 
            this.btExtracto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btExtracto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btExtracto._Tooltip = "";
            this.btExtracto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btExtracto.Location = new System.Drawing.Point(255, 4);
            this.btExtracto.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btExtracto.Name = "btExtracto";
            this.btExtracto.Size = new System.Drawing.Size(120, 40);
            this.btExtracto.TabIndex = 0;
            this.btExtracto.Text = "Extracto";
            this.btExtracto.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btExtracto.UseVisualStyleBackColor = true;
            // 
            // btRevision
            // 
            this.btRevision._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btRevision._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btRevision._Tooltip = "";
            this.btRevision.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btRevision.Location = new System.Drawing.Point(381, 4);
            this.btRevision.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btRevision.Name = "btRevision";
            this.btRevision.Size = new System.Drawing.Size(120, 40);
            this.btRevision.TabIndex = 3;
            this.btRevision.Text = "Revisión";
            this.btRevision.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btRevision.UseVisualStyleBackColor = true;
            // 
            // ewGridSaldos
            // 
            this.ewGridSaldos._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridSaldos._FiltrarPorColumna = false;
            this.ewGridSaldos.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridSaldos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridSaldos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridSaldos.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewGridSaldos.EnableHeadersVisualStyles = false;
            this.ewGridSaldos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridSaldos.Location = new System.Drawing.Point(3, 3);
            this.ewGridSaldos.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewGridSaldos.Name = "ewGridSaldos";
            this.ewGridSaldos.RowHeadersVisible = false;
            this.ewGridSaldos.Size = new System.Drawing.Size(856, 263);
            this.ewGridSaldos.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage2.Controls.Add(this.ewGridCierre);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(862, 356);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Asiento cierre grupos 8 y 9";
            // 
            // ewGridCierre
            // 
            this.ewGridCierre._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridCierre._FiltrarPorColumna = false;
            this.ewGridCierre.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridCierre.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridCierre.DefaultCellStyle = dataGridViewCellStyle2;
            this.ewGridCierre.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridCierre.EnableHeadersVisualStyles = false;
            this.ewGridCierre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridCierre.Location = new System.Drawing.Point(3, 3);
            this.ewGridCierre.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewGridCierre.Name = "ewGridCierre";
            this.ewGridCierre.RowHeadersVisible = false;
            this.ewGridCierre.Size = new System.Drawing.Size(856, 350);
            this.ewGridCierre.TabIndex = 1;
            // 
            // ewpanel2
            // 
            this.ewpanel2.AutoSize = true;
            this.ewpanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel2.Controls.Add(this.ewEstadoCuentas);
            this.ewpanel2.Controls.Add(this.ewlabel2);
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(3, 42);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(392, 30);
            this.ewpanel2.TabIndex = 3;
            // 
            // ewEstadoCuentas
            // 
            this.ewEstadoCuentas._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewEstadoCuentas._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewEstadoCuentas.BackColor = System.Drawing.SystemColors.Window;
            this.ewEstadoCuentas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewEstadoCuentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewEstadoCuentas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewEstadoCuentas.FormattingEnabled = true;
            this.ewEstadoCuentas.Location = new System.Drawing.Point(170, 3);
            this.ewEstadoCuentas.Name = "ewEstadoCuentas";
            this.ewEstadoCuentas.Size = new System.Drawing.Size(219, 24);
            this.ewEstadoCuentas.TabIndex = 8;
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(6, 7);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(106, 17);
            this.ewlabel2.TabIndex = 6;
            this.ewlabel2.Text = "Mostrar cuentas:";
            // 
            // AsientoCierreAsientoRegularizacionGrupo89
            // 
            this._Descripcion = "Generar asientos de cierre de grupos 8 y 9";
            this._Titulo = "Regularización y cierre";
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "AsientoCierreAsientoRegularizacionGrupo89";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProviderErrorAsientos)).EndInit();
            this.ewPanelDatos.ResumeLayout(false);
            this.ewtablelayoutPpal.ResumeLayout(false);
            this.ewtablelayoutPpal.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.PanelDatos.ResumeLayout(false);
            this.ewtabcontrol1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.ewPanelBotones.ResumeLayout(false);
            this.ewPanelBotones.PerformLayout();
            this.ewFlowBotones.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridSaldos)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridCierre)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
