using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public class frmOpcionesDefectoFactCuotas : brinoria.formul.Forms.FormDialog
    {
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituoValoresDefecto;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelDefecto;
        private brinoria.objetos.ewpanel ewPanelVendedor;
        private brinoria.objetos.ewcheckbox chVendedorCliente;
        private brinoria.objetos.ewlabel ewlblVendedor;
        private brinoria.txtbox.UserControls.txtVendedor txtVendedor;
        private brinoria.objetos.ewpanel ewPanelOperario;
        private brinoria.objetos.ewlabel ewlblOperario;
        private brinoria.txtbox.UserControls.txtOperario txtOperario;
        private brinoria.objetos.ewpanel ewPanelFormaPago;
        private brinoria.objetos.ewcheckbox chFPagoCliente;
        private brinoria.objetos.ewlabel ewlblFormaPago;
        private brinoria.txtbox.UserControls.txtFormaPagoVentas txtFormaPagoVentas;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelOpciones;
        private brinoria.objetos.ewpanel ewpanel4;
        private brinoria.objetos.ewlabel ewlabelSerie;
        private brinoria.txtbox.UserControls.txtSerie txtSerie;
        private brinoria.objetos.ewcheckbox chContadorCuotas;
        private brinoria.objetos.ewpanel ewpanel5;
        private brinoria.txtbox.UserControls.txtCuentaBanco txtCuentaBanco;
        private brinoria.objetos.ewlabel ewlabelBanco;
        private brinoria.objetos.ewcheckbox chRemesa;
        private brinoria.objetos.ewpanel ewpanel8;
        private brinoria.objetos.ewcheckbox chUnAlbaranConcepto;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloOpciones;
        private brinoria.objetos.ewpicturebox _oImgVend;
        private brinoria.objetos.ewpicturebox _oImgFPag;
        private brinoria.objetos.ewpanel ewPanelSerieCuotas;
        private brinoria.objetos.ewpicturebox _oImgSerie;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutppal;

        #region Propiedades Privadas

        private brinoria.listados.Procesos.FacturacionCuotas.ValoresFacturacionCuotas _oValorDefecto;
        public brinoria.listados.Procesos.FacturacionCuotas.ValoresFacturacionCuotas _ValorDefecto
        {

            get
            {
                if (_oValorDefecto == null)
                {
                    _oValorDefecto = new brinoria.listados.Procesos.FacturacionCuotas.ValoresFacturacionCuotas();
                }
                return _oValorDefecto;
            }
            set
            {
                if (_oValorDefecto == null)
                {
                    _oValorDefecto = new brinoria.listados.Procesos.FacturacionCuotas.ValoresFacturacionCuotas();
                }
                _oValorDefecto._Clonar(value);
            }
        }
        #endregion

        /// <summary>
        /// Imagen de información.
        /// </summary>
        Bitmap oImagen = brinoria.images.Properties.Resources.info_16;

        bool _bAsesor = brinoria.global.EW_GLOBAL._EsAsesorContable && Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_ConceptosFacturables"));

        /// <summary>
        /// Constructor
        /// </summary>
        public frmOpcionesDefectoFactCuotas()
        {
            InitializeComponent();
            _Pantalla = "OPCIMPCUO";
        }

        /// <summary>
        /// En el evento OnShown configuramos el formulario y asignamos los eventos.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Configurar_Formulario();
            chRemesa.CheckedChanged += chRemesa_CheckedChanged;
            btDocAceptar1.Click += btDocAceptar1_Click;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            String sMensaje = "";
            if (_ValorDefecto._GenerarAlbaran && Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Operari")) && String.IsNullOrWhiteSpace(txtOperario._Codigo))
            {
                sMensaje = "Debe especificar el operario.";
                if (!_bAsesor)
                {
                    sMensaje = string.Format("{0}{1}{1}Puede configurar los valores por defecto en el mantenimiento de empresa Facturación/Facturación de cuotas.", sMensaje, Environment.NewLine);
                }

                _MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                txtOperario._Focus();
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            if (!EsAsesorContable() && String.IsNullOrWhiteSpace(txtVendedor._Codigo))
            {
                sMensaje = "Debe especificar el vendedor.";
                if (!_bAsesor)
                {
                    sMensaje = string.Format("{0}{1}{1}Puede configurar los valores por defecto en el mantenimiento de empresa Facturación/Facturación de cuotas.", sMensaje, Environment.NewLine);
                }
                _MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                txtVendedor._Focus();
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            if (String.IsNullOrWhiteSpace(txtFormaPagoVentas._Codigo))
            {
                sMensaje = "Debe especificar la forma de pago.";
                if (!_bAsesor)
                {
                    sMensaje = string.Format("{0}{1}{1}Puede configurar los valores por defecto en el mantenimiento de empresa Facturación/Facturación de cuotas.", sMensaje, Environment.NewLine);
                }
                _MessageBox(sMensaje, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
                txtFormaPagoVentas._Focus();
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
        }

        private void ConfigurarImagenInformativa()
        {
                _oImgVend.Image = oImagen;
                System.Windows.Forms.ToolTip oTip = new System.Windows.Forms.ToolTip();
                oTip.AutoPopDelay = 5000;
                oTip.InitialDelay = 1000;
                oTip.ReshowDelay = 500;
                oTip.ShowAlways = true;
                string sToolTip = "Se utilizará este vendedor en el caso de que no se haya marcado" + Environment.NewLine +
                                "la opción 'Utilizar vendedor del cliente' o bien se haya marcado" + Environment.NewLine +
                                "la opción y el cliente no tenga vendedor asignado en su ficha.";
                oTip.SetToolTip(_oImgVend, sToolTip);
                _oImgFPag.Image = oImagen;
                sToolTip = "Se utilizará esta forma de pago en el caso de que no se haya marcado" + Environment.NewLine +
                                "la opción 'Utilizar forma de pago del cliente' o bien se haya marcado" + Environment.NewLine +
                                "la opción y el cliente no tenga forma de pago asignada en su ficha.";
                oTip.SetToolTip(_oImgFPag, sToolTip);
                _oImgSerie.Image = oImagen;
                if (_bAsesor)
                {
                    _oImgSerie.Visible = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("Wl_SerFact"));
                    sToolTip = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("Wl_SerFact")) ? "Serie de las facturas de venta." : "";
                }
                else
                {
                    sToolTip = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("Wl_SerFact")) ? "Serie de los albaranes y facturas de venta." : "Serie de los albaranes de venta.";
                }
                oTip.SetToolTip(_oImgSerie, sToolTip);
        }

        /// <summary>
        /// Configurar_Formulario
        /// </summary>
        private void Configurar_Formulario()
        {
            if (txtOperario.DataBindings.Count > 0)
            {
                txtOperario.DataBindings.RemoveAt(0);
            }
            txtOperario.DataBindings.Add("_Codigo", _ValorDefecto, "_Operario", true);
            // Vendedor
            if (chVendedorCliente.DataBindings.Count > 0)
            {
                chVendedorCliente.DataBindings.RemoveAt(0);
            }
            chVendedorCliente.DataBindings.Add("Checked", _ValorDefecto, "_VendedorCliente", true);
            if (txtVendedor.DataBindings.Count > 0)
            {
                txtVendedor.DataBindings.RemoveAt(0);
            }
            txtVendedor.DataBindings.Add("_Codigo", _ValorDefecto, "_Vendedor", true);
            // Forma de Pago
            if (chFPagoCliente.DataBindings.Count > 0)
            {
                chFPagoCliente.DataBindings.RemoveAt(0);
            }
            chFPagoCliente.DataBindings.Add("Checked", _ValorDefecto, "_FormaPagorCliente", true);
            if (txtFormaPagoVentas.DataBindings.Count > 0)
            {
                txtFormaPagoVentas.DataBindings.RemoveAt(0);
            }
            txtFormaPagoVentas.DataBindings.Add("_Codigo", _ValorDefecto, "_FormaPago", true);

            AjusteVisual();
        }

        private bool EsAsesorContable()
        {
            return (brinoria.global.EW_GLOBAL._SaborCallevan == brinoria.global.EW_GLOBAL.SaboresCallevan.AsesorContable);
        }

        private void AjusteVisual()
        {
            int HeightOrigen = ewtablelayoutpanelDefecto.Height;
            int HeihtComp = ewPanelTituloOpciones.Height + ewtablelayoutpanelOpciones.Height;
            ewPanelTituloOpciones.Visible = false;
            ewPanelTituloOpciones.Height = 0;
            ewtablelayoutpanelOpciones.Visible = false;
            ewtablelayoutpanelOpciones.Height = 0;

            if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_Operari")))
            {
                ewPanelOperario.Height = 0;
                ewPanelOperario.Visible = false;
            }
            if (EsAsesorContable())
            {
                ewpanel8.Visible = false;
                ewPanelVendedor.Visible = false;
                ewPanelVendedor.Height = 0;
            }
            txtCuentaBanco.Enabled = _ValorDefecto._ConvertirRemesa;

            int Heigh = (HeightOrigen - ewtablelayoutpanelDefecto.Height) + ((HeihtComp - ewtablelayoutpanelOpciones.Height) -
                (ewPanelTituloOpciones.Height));
            if (Heigh != 0)
            {
                Height = Height - Heigh + 10;
                ewtablelayoutppal.Height = ewtablelayoutppal.Height - Heigh;
            }
            ConfigurarImagenInformativa();
        }

        /// <summary>
        /// chRemesa_CheckedChanged
        /// Poner deshabilitado o no el Banco.
        /// </summary>
        private void chRemesa_CheckedChanged(object sender, EventArgs e)
        {
            txtCuentaBanco.Enabled = chRemesa.Checked;
            if (!chRemesa.Checked)
            {
                _ValorDefecto._Banco = "";
                txtCuentaBanco._Codigo = "";
            }
        }

        private void chUnAlbaranConcepto_CheckedChanged(object sender, EventArgs e)
        {
            if (chUnAlbaranConcepto.Checked && !_ValorDefecto._GenerarAlbaran)
            {
                _MessageBox("No se puede marcar la opción ya que no tiene activado \"Generar albarán\" ", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                chUnAlbaranConcepto.Checked = false;
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpcionesDefectoFactCuotas));
            this.ewPanelTituoValoresDefecto = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanelDefecto = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelFormaPago = new brinoria.objetos.ewpanel();
            this._oImgFPag = new brinoria.objetos.ewpicturebox();
            this.chFPagoCliente = new brinoria.objetos.ewcheckbox();
            this.ewlblFormaPago = new brinoria.objetos.ewlabel();
            this.txtFormaPagoVentas = new brinoria.txtbox.UserControls.txtFormaPagoVentas();
            this.ewPanelVendedor = new brinoria.objetos.ewpanel();
            this._oImgVend = new brinoria.objetos.ewpicturebox();
            this.chVendedorCliente = new brinoria.objetos.ewcheckbox();
            this.ewlblVendedor = new brinoria.objetos.ewlabel();
            this.txtVendedor = new brinoria.txtbox.UserControls.txtVendedor();
            this.ewPanelOperario = new brinoria.objetos.ewpanel();
            this.ewlblOperario = new brinoria.objetos.ewlabel();
            this.txtOperario = new brinoria.txtbox.UserControls.txtOperario();
            this.ewtablelayoutpanelOpciones = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelSerieCuotas = new brinoria.objetos.ewpanel();
            this._oImgSerie = new brinoria.objetos.ewpicturebox();
            this.ewlabelSerie = new brinoria.objetos.ewlabel();
            this.txtSerie = new brinoria.txtbox.UserControls.txtSerie();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.chContadorCuotas = new brinoria.objetos.ewcheckbox();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.txtCuentaBanco = new brinoria.txtbox.UserControls.txtCuentaBanco();
            this.ewlabelBanco = new brinoria.objetos.ewlabel();
            this.chRemesa = new brinoria.objetos.ewcheckbox();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.chUnAlbaranConcepto = new brinoria.objetos.ewcheckbox();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewtablelayoutppal = new brinoria.objetos.ewtablelayoutpanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituoValoresDefecto.SuspendLayout();
            this.ewtablelayoutpanelDefecto.SuspendLayout();
            this.ewPanelFormaPago.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImgFPag)).BeginInit();
            this.ewPanelVendedor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImgVend)).BeginInit();
            this.ewPanelOperario.SuspendLayout();
            this.ewtablelayoutpanelOpciones.SuspendLayout();
            this.ewPanelSerieCuotas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImgSerie)).BeginInit();
            this.ewpanel4.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewtablelayoutppal.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(356, 394);
            this.btDocCancelar1.TabIndex = 7;
            //
            // btSalir1
            //
            btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(377, 394);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            //
            // btDocAceptar1
            //
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(231, 394);
            this.btDocAceptar1.TabIndex = 6;
            // 
            // ewPanelTituoValoresDefecto
            // 
            this.ewPanelTituoValoresDefecto._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituoValoresDefecto._Panel.Name = "_Panel";
            this.ewPanelTituoValoresDefecto._Panel.Size = new System.Drawing.Size(10, 10);
            this.ewPanelTituoValoresDefecto._Panel.TabIndex = 1;
            this.ewPanelTituoValoresDefecto._Titulo = "Valores por defecto documentos ";
            this.ewPanelTituoValoresDefecto.AllowDrop = true;
            this.ewPanelTituoValoresDefecto.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewPanelTituoValoresDefecto.AutoSize = true;
            this.ewPanelTituoValoresDefecto.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituoValoresDefecto.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.ewPanelTituoValoresDefecto.Location = new System.Drawing.Point(1, 0);
            this.ewPanelTituoValoresDefecto.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituoValoresDefecto.Name = "ewPanelTituoValoresDefecto";
            this.ewPanelTituoValoresDefecto.Size = new System.Drawing.Size(466, 27);
            this.ewPanelTituoValoresDefecto.TabIndex = 12;
            // 
            // ewpanel1
            // 
            this.ewpanel1.AutoSize = true;
            this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(34, 162);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(0, 0);
            this.ewpanel1.TabIndex = 17;
            // 
            // ewtablelayoutpanelDefecto
            // 
            this.ewtablelayoutpanelDefecto.AutoSize = true;
            this.ewtablelayoutpanelDefecto.ColumnCount = 1;
            this.ewtablelayoutpanelDefecto.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelDefecto.Controls.Add(this.ewPanelFormaPago, 0, 2);
            this.ewtablelayoutpanelDefecto.Controls.Add(this.ewPanelVendedor, 0, 1);
            this.ewtablelayoutpanelDefecto.Controls.Add(this.ewPanelOperario, 0, 0);
            this.ewtablelayoutpanelDefecto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelDefecto.Location = new System.Drawing.Point(3, 30);
            this.ewtablelayoutpanelDefecto.Name = "ewtablelayoutpanelDefecto";
            this.ewtablelayoutpanelDefecto.RowCount = 3;
            this.ewtablelayoutpanelDefecto.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelDefecto.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelDefecto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.ewtablelayoutpanelDefecto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelDefecto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelDefecto.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ewtablelayoutpanelDefecto.Size = new System.Drawing.Size(462, 152);
            this.ewtablelayoutpanelDefecto.TabIndex = 1;
            // 
            // ewPanelFormaPago
            // 
            this.ewPanelFormaPago.Controls.Add(this._oImgFPag);
            this.ewPanelFormaPago.Controls.Add(this.chFPagoCliente);
            this.ewPanelFormaPago.Controls.Add(this.ewlblFormaPago);
            this.ewPanelFormaPago.Controls.Add(this.txtFormaPagoVentas);
            this.ewPanelFormaPago.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelFormaPago.Location = new System.Drawing.Point(0, 93);
            this.ewPanelFormaPago.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelFormaPago.Name = "ewPanelFormaPago";
            this.ewPanelFormaPago.Size = new System.Drawing.Size(460, 59);
            this.ewPanelFormaPago.TabIndex = 3;
            // 
            // _oImgFPag
            //
            this._oImgFPag.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._oImgFPag.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oImgFPag.ImageLocation = "";
            this._oImgFPag.Location = new System.Drawing.Point(75, 34);
            this._oImgFPag.Margin = new System.Windows.Forms.Padding(0, 7, 0, 3);
            this._oImgFPag.MinimumSize = new System.Drawing.Size(20, 20);
            this._oImgFPag.Name = "_oImgFPag";
            this._oImgFPag.Size = new System.Drawing.Size(20, 20);
            this._oImgFPag.TabIndex = 81;
            this._oImgFPag.TabStop = false;
            // 
            // chFPagoCliente
            // 
            this.chFPagoCliente._GuardarEnSettings = false;
            this.chFPagoCliente._OpcionConfiguracion = "";
            this.chFPagoCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chFPagoCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chFPagoCliente.AutoSize = true;
            this.chFPagoCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chFPagoCliente.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chFPagoCliente.Location = new System.Drawing.Point(8, 3);
            this.chFPagoCliente.Name = "chFPagoCliente";
            this.chFPagoCliente.Size = new System.Drawing.Size(216, 20);
            this.chFPagoCliente.TabIndex = 4;
            this.chFPagoCliente.Text = "Utilizar forma de pago del cliente";
            this.chFPagoCliente.UseVisualStyleBackColor = true;
            // 
            // ewlblFormaPago
            // 
            this.ewlblFormaPago.AutoSize = true;
            this.ewlblFormaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFormaPago.Location = new System.Drawing.Point(5, 34);
            this.ewlblFormaPago.Name = "ewlblFormaPago";
            this.ewlblFormaPago.Size = new System.Drawing.Size(54, 17);
            this.ewlblFormaPago.TabIndex = 11;
            this.ewlblFormaPago.Text = "F. Pago:";
            // 
            // txtFormaPagoVentas
            // 
            this.txtFormaPagoVentas._Alto_Despleg_Combo = 106;
            this.txtFormaPagoVentas._Ancho_Despleg_Combo = 197;
            this.txtFormaPagoVentas._AnchoCombo = 0;
            this.txtFormaPagoVentas._Autoload_Mante_FirstValue = false;
            this.txtFormaPagoVentas._CaracterAncho = ' ';
            this.txtFormaPagoVentas._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtFormaPagoVentas._CrearManteSiCodigoNoExiste = true;
            this.txtFormaPagoVentas._Documento = null;
            this.txtFormaPagoVentas._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPagoVentas._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtFormaPagoVentas._ListaTodosCodigos")));
            this.txtFormaPagoVentas._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtFormaPagoVentas._Mostrar_Mensaje = true;
            this.txtFormaPagoVentas._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtFormaPagoVentas._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtFormaPagoVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFormaPagoVentas.Location = new System.Drawing.Point(99, 30);
            this.txtFormaPagoVentas.Margin = new System.Windows.Forms.Padding(2);
            this.txtFormaPagoVentas.Name = "txtFormaPagoVentas";
            this.txtFormaPagoVentas.Size = new System.Drawing.Size(361, 25);
            this.txtFormaPagoVentas.TabIndex = 5;
            // 
            // ewPanelVendedor
            // 
            this.ewPanelVendedor.Controls.Add(this._oImgVend);
            this.ewPanelVendedor.Controls.Add(this.chVendedorCliente);
            this.ewPanelVendedor.Controls.Add(this.ewlblVendedor);
            this.ewPanelVendedor.Controls.Add(this.txtVendedor);
            this.ewPanelVendedor.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelVendedor.Location = new System.Drawing.Point(0, 31);
            this.ewPanelVendedor.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelVendedor.Name = "ewPanelVendedor";
            this.ewPanelVendedor.Size = new System.Drawing.Size(460, 62);
            this.ewPanelVendedor.TabIndex = 2;
            // 
            // _oImgVend
            //
            this._oImgVend.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._oImgVend.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oImgVend.ImageLocation = "";
            this._oImgVend.Location = new System.Drawing.Point(75, 35);
            this._oImgVend.Margin = new System.Windows.Forms.Padding(0, 7, 0, 3);
            this._oImgVend.MinimumSize = new System.Drawing.Size(20, 20);
            this._oImgVend.Name = "_oImgVend";
            this._oImgVend.Size = new System.Drawing.Size(20, 20);
            this._oImgVend.TabIndex = 80;
            this._oImgVend.TabStop = false;
            // 
            // chVendedorCliente
            // 
            this.chVendedorCliente._GuardarEnSettings = false;
            this.chVendedorCliente._OpcionConfiguracion = "";
            this.chVendedorCliente._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chVendedorCliente._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chVendedorCliente.AutoSize = true;
            this.chVendedorCliente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chVendedorCliente.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chVendedorCliente.Location = new System.Drawing.Point(8, 7);
            this.chVendedorCliente.Name = "chVendedorCliente";
            this.chVendedorCliente.Size = new System.Drawing.Size(185, 20);
            this.chVendedorCliente.TabIndex = 2;
            this.chVendedorCliente.Text = "Utilizar vendedor del cliente";
            this.chVendedorCliente.UseVisualStyleBackColor = true;
            // 
            // ewlblVendedor
            // 
            this.ewlblVendedor.AutoSize = true;
            this.ewlblVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVendedor.Location = new System.Drawing.Point(5, 35);
            this.ewlblVendedor.Name = "ewlblVendedor";
            this.ewlblVendedor.Size = new System.Drawing.Size(69, 17);
            this.ewlblVendedor.TabIndex = 1;
            this.ewlblVendedor.Text = "Vendedor:";
            // 
            // txtVendedor
            // 
            this.txtVendedor._Alto_Despleg_Combo = 106;
            this.txtVendedor._Ancho_Despleg_Combo = 197;
            this.txtVendedor._AnchoCombo = 0;
            this.txtVendedor._Autoload_Mante_FirstValue = false;
            this.txtVendedor._Browser_Campo_Predet = "NOMBRE";
            this.txtVendedor._Browser_Campos = "CODIGO,NOMBRE";
            this.txtVendedor._Browser_Clave = "CODIGO";
            this.txtVendedor._Browser_Database = "GESTION";
            this.txtVendedor._Browser_Tabla = "VENDEDOR";
            this.txtVendedor._Browser_Titulo = "Listado de vendedores";
            this.txtVendedor._Browser_Titulos_Campos = "Código,Nombre";
            this.txtVendedor._CaracterAncho = ' ';
            this.txtVendedor._Clave = "CODIGO";
            this.txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtVendedor._CrearManteSiCodigoNoExiste = true;
            this.txtVendedor._Database = "GESTION";
            this.txtVendedor._Documento = null;
            this.txtVendedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor._Imagen = "FOTO";
            this.txtVendedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtVendedor._ListaTodosCodigos")));
            this.txtVendedor._Mante = "VENDEDOR";
            this.txtVendedor._Mensaje_No_Existe = "El código de vendedor no existe";
            this.txtVendedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtVendedor._Mostrar_Mensaje = true;
            this.txtVendedor._Nombre = "NOMBRE";
            this.txtVendedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtVendedor._Relleno = '0';
            this.txtVendedor._Tabla = "VENDEDOR";
            this.txtVendedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtVendedor._Valor_Vacio = true;
            this.txtVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor.Location = new System.Drawing.Point(99, 31);
            this.txtVendedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(361, 25);
            this.txtVendedor.TabIndex = 3;
            // 
            // ewPanelOperario
            // 
            this.ewPanelOperario.AutoSize = true;
            this.ewPanelOperario.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelOperario.Controls.Add(this.ewlblOperario);
            this.ewPanelOperario.Controls.Add(this.txtOperario);
            this.ewPanelOperario.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelOperario.Location = new System.Drawing.Point(0, 0);
            this.ewPanelOperario.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelOperario.Name = "ewPanelOperario";
            this.ewPanelOperario.Size = new System.Drawing.Size(462, 31);
            this.ewPanelOperario.TabIndex = 1;
            // 
            // ewlblOperario
            // 
            this.ewlblOperario.AutoSize = true;
            this.ewlblOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblOperario.Location = new System.Drawing.Point(5, 8);
            this.ewlblOperario.Name = "ewlblOperario";
            this.ewlblOperario.Size = new System.Drawing.Size(64, 17);
            this.ewlblOperario.TabIndex = 11;
            this.ewlblOperario.Text = "Operario:";
            // 
            // txtOperario
            // 
            this.txtOperario._Alto_Despleg_Combo = 106;
            this.txtOperario._Ancho_Despleg_Combo = 197;
            this.txtOperario._AnchoCombo = 0;
            this.txtOperario._Autoload_Mante_FirstValue = false;
            this.txtOperario._CaracterAncho = ' ';
            this.txtOperario._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtOperario._CrearManteSiCodigoNoExiste = true;
            this.txtOperario._Documento = null;
            this.txtOperario._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtOperario._ListaTodosCodigos")));
            this.txtOperario._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtOperario._Mostrar_Mensaje = true;
            this.txtOperario._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtOperario._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtOperario._ValidarClaveOperario = false;
            this.txtOperario.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOperario.Location = new System.Drawing.Point(99, 4);
            this.txtOperario.Margin = new System.Windows.Forms.Padding(2);
            this.txtOperario.Name = "txtOperario";
            this.txtOperario.Size = new System.Drawing.Size(361, 25);
            this.txtOperario.TabIndex = 1;
            // 
            // ewtablelayoutpanelOpciones
            // 
            this.ewtablelayoutpanelOpciones.AutoSize = true;
            this.ewtablelayoutpanelOpciones.ColumnCount = 1;
            this.ewtablelayoutpanelOpciones.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewPanelSerieCuotas, 0, 1);
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewpanel4, 0, 2);
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewpanel5, 0, 3);
            this.ewtablelayoutpanelOpciones.Controls.Add(this.ewpanel8, 0, 0);
            this.ewtablelayoutpanelOpciones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanelOpciones.Location = new System.Drawing.Point(3, 215);
            this.ewtablelayoutpanelOpciones.Name = "ewtablelayoutpanelOpciones";
            this.ewtablelayoutpanelOpciones.RowCount = 4;
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanelOpciones.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 59F));
            this.ewtablelayoutpanelOpciones.Size = new System.Drawing.Size(460, 152);
            this.ewtablelayoutpanelOpciones.TabIndex = 2;
            // 
            // ewPanelSerieCuotas
            // 
            this.ewPanelSerieCuotas.Controls.Add(this._oImgSerie);
            this.ewPanelSerieCuotas.Controls.Add(this.ewlabelSerie);
            this.ewPanelSerieCuotas.Controls.Add(this.txtSerie);
            this.ewPanelSerieCuotas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelSerieCuotas.Location = new System.Drawing.Point(1, 34);
            this.ewPanelSerieCuotas.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewPanelSerieCuotas.Name = "ewPanelSerieCuotas";
            this.ewPanelSerieCuotas.Size = new System.Drawing.Size(458, 27);
            this.ewPanelSerieCuotas.TabIndex = 5;
            // 
            // _oImgSerie
            //
            this._oImgSerie.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this._oImgSerie.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oImgSerie.ImageLocation = "";
            this._oImgSerie.Location = new System.Drawing.Point(75, 5);
            this._oImgSerie.Margin = new System.Windows.Forms.Padding(0, 7, 0, 3);
            this._oImgSerie.MinimumSize = new System.Drawing.Size(20, 20);
            this._oImgSerie.Name = "_oImgSerie";
            this._oImgSerie.Size = new System.Drawing.Size(20, 20);
            this._oImgSerie.TabIndex = 82;
            this._oImgSerie.TabStop = false;
            //
            // ewlabelSerie
            //
            this.ewlabelSerie.AutoSize = true;
            this.ewlabelSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelSerie.Location = new System.Drawing.Point(8, 5);
            this.ewlabelSerie.Name = "ewlabelSerie";
            this.ewlabelSerie.Size = new System.Drawing.Size(40, 17);
            this.ewlabelSerie.TabIndex = 21;
            this.ewlabelSerie.Text = "Serie:";
            //
            // txtSerie
            //
            this.txtSerie._Alto_Despleg_Combo = 106;
            this.txtSerie._Ancho_Despleg_Combo = 197;
            this.txtSerie._AnchoCombo = 0;
            this.txtSerie._Autoload_Mante_FirstValue = false;
            this.txtSerie._CaracterAncho = ' ';
            this.txtSerie._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtSerie._CrearManteSiCodigoNoExiste = true;
            this.txtSerie._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtSerie._ListaTodosCodigos")));
            this.txtSerie._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtSerie._Mostrar_Mensaje = true;
            this.txtSerie._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtSerie._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtSerie.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtSerie.Location = new System.Drawing.Point(99, 1);
            this.txtSerie.Margin = new System.Windows.Forms.Padding(2);
            this.txtSerie.Name = "txtSerie";
            this.txtSerie.Size = new System.Drawing.Size(361, 25);
            this.txtSerie.TabIndex = 8;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.chContadorCuotas);
            this.ewpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel4.Location = new System.Drawing.Point(1, 65);
            this.ewpanel4.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Size = new System.Drawing.Size(458, 27);
            this.ewpanel4.TabIndex = 6;
            // 
            // chContadorCuotas
            // 
            this.chContadorCuotas._GuardarEnSettings = false;
            this.chContadorCuotas._OpcionConfiguracion = "";
            this.chContadorCuotas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chContadorCuotas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chContadorCuotas.AutoSize = true;
            this.chContadorCuotas.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chContadorCuotas.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chContadorCuotas.Location = new System.Drawing.Point(8, 3);
            this.chContadorCuotas.Name = "chContadorCuotas";
            this.chContadorCuotas.Size = new System.Drawing.Size(182, 20);
            this.chContadorCuotas.TabIndex = 7;
            this.chContadorCuotas.Text = "Utilizar contador de cuotas";
            this.chContadorCuotas.UseVisualStyleBackColor = true;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.txtCuentaBanco);
            this.ewpanel5.Controls.Add(this.ewlabelBanco);
            this.ewpanel5.Controls.Add(this.chRemesa);
            this.ewpanel5.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(1, 96);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(458, 55);
            this.ewpanel5.TabIndex = 6;
            // 
            // txtCuentaBanco
            // 
            this.txtCuentaBanco._Alto_Despleg_Combo = 106;
            this.txtCuentaBanco._Ancho_Despleg_Combo = 197;
            this.txtCuentaBanco._AnchoCombo = 0;
            this.txtCuentaBanco._Autoload_Mante_FirstValue = false;
            this.txtCuentaBanco._CaracterAncho = ' ';
            this.txtCuentaBanco._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaBanco._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaBanco._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBanco._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaBanco._ListaTodosCodigos")));
            this.txtCuentaBanco._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaBanco._Mostrar_Mensaje = true;
            this.txtCuentaBanco._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaBanco._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaBanco.Enabled = false;
            this.txtCuentaBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBanco.Location = new System.Drawing.Point(99, 28);
            this.txtCuentaBanco.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaBanco.Name = "txtCuentaBanco";
            this.txtCuentaBanco.Size = new System.Drawing.Size(361, 25);
            this.txtCuentaBanco.TabIndex = 10;
            // 
            // ewlabelBanco
            // 
            this.ewlabelBanco.AutoSize = true;
            this.ewlabelBanco.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelBanco.Location = new System.Drawing.Point(27, 32);
            this.ewlabelBanco.Name = "ewlabelBanco";
            this.ewlabelBanco.Size = new System.Drawing.Size(46, 17);
            this.ewlabelBanco.TabIndex = 21;
            this.ewlabelBanco.Text = "Banco:";
            // 
            // chRemesa
            // 
            this.chRemesa._GuardarEnSettings = false;
            this.chRemesa._OpcionConfiguracion = "";
            this.chRemesa._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chRemesa._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chRemesa.AutoSize = true;
            this.chRemesa.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chRemesa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chRemesa.Location = new System.Drawing.Point(8, 3);
            this.chRemesa.Name = "chRemesa";
            this.chRemesa.Size = new System.Drawing.Size(142, 20);
            this.chRemesa.TabIndex = 9;
            this.chRemesa.Text = "Convertir en remesa";
            this.chRemesa.UseVisualStyleBackColor = true;
            // 
            // ewpanel8
            // 
            this.ewpanel8.Controls.Add(this.chUnAlbaranConcepto);
            this.ewpanel8.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel8.Location = new System.Drawing.Point(1, 3);
            this.ewpanel8.Margin = new System.Windows.Forms.Padding(1, 3, 1, 1);
            this.ewpanel8.Name = "ewpanel8";
            this.ewpanel8.Size = new System.Drawing.Size(458, 27);
            this.ewpanel8.TabIndex = 4;
            // 
            // chUnAlbaranConcepto
            // 
            this.chUnAlbaranConcepto._GuardarEnSettings = false;
            this.chUnAlbaranConcepto._OpcionConfiguracion = "";
            this.chUnAlbaranConcepto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chUnAlbaranConcepto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chUnAlbaranConcepto.AutoSize = true;
            this.chUnAlbaranConcepto.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chUnAlbaranConcepto.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chUnAlbaranConcepto.Location = new System.Drawing.Point(8, 4);
            this.chUnAlbaranConcepto.Name = "chUnAlbaranConcepto";
            this.chUnAlbaranConcepto.Size = new System.Drawing.Size(168, 20);
            this.chUnAlbaranConcepto.TabIndex = 7;
            this.chUnAlbaranConcepto.Text = "Un solo albarán/factura por concepto";
            this.chUnAlbaranConcepto.UseVisualStyleBackColor = true;
            this.chUnAlbaranConcepto.CheckedChanged += new System.EventHandler(this.chUnAlbaranConcepto_CheckedChanged);
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloOpciones._Panel.Name = "_Panel";
            this.ewPanelTituloOpciones._Panel.Size = new System.Drawing.Size(200, 100);
            this.ewPanelTituloOpciones._Panel.TabIndex = 1;
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones.AllowDrop = true;
            this.ewPanelTituloOpciones.AutoSize = true;
            this.ewPanelTituloOpciones.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloOpciones.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point,
            ((byte)(0)));
            this.ewPanelTituloOpciones.Location = new System.Drawing.Point(0, 185);
            this.ewPanelTituloOpciones.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            this.ewPanelTituloOpciones.Size = new System.Drawing.Size(466, 27);
            this.ewPanelTituloOpciones.TabIndex = 13;
            // 
            // ewtablelayoutppal
            // 
            this.ewtablelayoutppal.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutppal.AutoSize = true;
            this.ewtablelayoutppal.ColumnCount = 1;
            this.ewtablelayoutppal.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutppal.Controls.Add(this.ewPanelTituoValoresDefecto, 0, 0);
            this.ewtablelayoutppal.Controls.Add(this.ewtablelayoutpanelDefecto, 0, 1);
            this.ewtablelayoutppal.Controls.Add(this.ewPanelTituloOpciones, 0, 2);
            this.ewtablelayoutppal.Controls.Add(this.ewtablelayoutpanelOpciones, 0, 3);
            this.ewtablelayoutppal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutppal.Location = new System.Drawing.Point(10, 12);
            this.ewtablelayoutppal.Name = "ewtablelayoutppal";
            this.ewtablelayoutppal.RowCount = 4;
            this.ewtablelayoutppal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.ewtablelayoutppal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutppal.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.ewtablelayoutppal.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutppal.Size = new System.Drawing.Size(468, 370);
            this.ewtablelayoutppal.TabIndex = 18;
            // 
            // frmOpcionesDefectoFactCuotas
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(485, 447);
            this.Controls.Add(this.ewtablelayoutppal);
            this.Controls.Add(this.ewpanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmOpcionesDefectoFactCuotas";
            this.Text = "Opciones por defecto de la facturación de cuotas";
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutppal, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituoValoresDefecto.ResumeLayout(false);
            this.ewtablelayoutpanelDefecto.ResumeLayout(false);
            this.ewtablelayoutpanelDefecto.PerformLayout();
            this.ewPanelFormaPago.ResumeLayout(false);
            this.ewPanelFormaPago.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImgFPag)).EndInit();
            this.ewPanelVendedor.ResumeLayout(false);
            this.ewPanelVendedor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImgVend)).EndInit();
            this.ewPanelOperario.ResumeLayout(false);
            this.ewPanelOperario.PerformLayout();
            this.ewtablelayoutpanelOpciones.ResumeLayout(false);
            this.ewPanelSerieCuotas.ResumeLayout(false);
            this.ewPanelSerieCuotas.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oImgSerie)).EndInit();
            this.ewpanel4.ResumeLayout(false);
            this.ewpanel4.PerformLayout();
            this.ewpanel5.ResumeLayout(false);
            this.ewpanel5.PerformLayout();
            this.ewpanel8.ResumeLayout(false);
            this.ewpanel8.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewtablelayoutppal.ResumeLayout(false);
            this.ewtablelayoutppal.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
