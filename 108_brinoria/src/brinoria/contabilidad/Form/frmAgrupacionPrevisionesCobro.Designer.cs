namespace brinoria.contabilidad.Form
{
    partial class frmAgrupacionPrevisionesCobro
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAgrupacionPrevisionesCobro));
            this.txtVendedor = new brinoria.txtbox.UserControls.txtVendedor();
            this.txtCobrador = new brinoria.txtbox.UserControls.txtVendedor();
            this.ewlblVendedor = new brinoria.objetos.ewlabel();
            this.ewlblCobrador = new brinoria.objetos.ewlabel();
            this.txtCliente = new brinoria.txtbox.UserControls.txtCliente();
            this.ewlblMandato = new brinoria.objetos.ewlabel();
            this.txtMandato = new brinoria.txtbox.UserControls.txtMandatos();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuentaBancaria();
            this.ewPanelTituloPrevisionesAgrupacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPeriodo)).BeginInit();
            this.ewpanelPie.SuspendLayout();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewlblNumero
            // 
            this.ewlblNumero.Location = new System.Drawing.Point(14, 19);
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtextboxNumero.Location = new System.Drawing.Point(89, 15);
            // 
            // ewLblImpAgrup
            // 
            this.ewLblImpAgrup.Location = new System.Drawing.Point(785, 6);
            // 
            // ewlblNumElementosAgrup
            // 
            this.ewlblNumElementosAgrup.Location = new System.Drawing.Point(994, 88);
            // 
            // ewLblImporteTotalAgrup
            // 
            this.ewLblImporteTotalAgrup.Location = new System.Drawing.Point(899, 6);
            this.ewLblImporteTotalAgrup.Size = new System.Drawing.Size(193, 37);
            // 
            // ewlblCambio
            // 
            this.ewlblCambio._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            this.ewlblCambio.Location = new System.Drawing.Point(786, 52);
            // 
            // ewlblCalcVencim
            // 
            this.ewlblCalcVencim.Location = new System.Drawing.Point(328, 168);
            // 
            // ewlblFormaPago
            // 
            this.ewlblFormaPago.Location = new System.Drawing.Point(14, 130);
            // 
            // ewlblCambio2
            // 
            this.ewlblCambio2._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            this.ewlblCambio2.Location = new System.Drawing.Point(971, 54);
            // 
            // ewlblTitPrevisiones
            // 
            this.ewlblTitPrevisiones._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            // 
            // ewlblTitDatosBancariosVencim
            // 
            this.ewlblTitDatosBancariosVencim._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(0, 127, 100);
            this.ewlblTitDatosBancariosVencim.Location = new System.Drawing.Point(18, 410);
            // 
            // txtFormaPago
            // 
            this.txtFormaPago._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this.txtFormaPago.Location = new System.Drawing.Point(124, 129);
            this.txtFormaPago.Size = new System.Drawing.Size(478, 25);
            // 
            // ewchVencimFormaPago
            // 
            this.ewchVencimFormaPago._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchVencimFormaPago._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchVencimFormaPago.Location = new System.Drawing.Point(14, 166);
            // 
            // ewcmbCalcVencim
            // 
            this.ewcmbCalcVencim._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcmbCalcVencim._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcmbCalcVencim.Location = new System.Drawing.Point(569, 164);
            this.ewcmbCalcVencim.Size = new System.Drawing.Size(121, 24);
            // 
            // mtgPrevisionesGenerar
            // 
            this.mtgPrevisionesGenerar.Location = new System.Drawing.Point(812, 31);
            this.mtgPrevisionesGenerar.Size = new System.Drawing.Size(277, 162);
            // 
            // ewPanelTituloPrevisionesAgrupacion
            // 
            this.ewPanelTituloPrevisionesAgrupacion.Location = new System.Drawing.Point(811, 6);
            // 
            // ewchRecc
            // 
            this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchRecc._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            // 
            // ewnumPeriodo
            // 
            this.ewnumPeriodo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.ewnumPeriodo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            // 
            // ewpanelPie
            // 
            this.ewpanelPie.Controls.Add(this.txtCuentaBancaria);
            this.ewpanelPie.Controls.Add(this.txtMandato);
            this.ewpanelPie.Controls.Add(this.ewlblMandato);
            this.ewpanelPie.Location = new System.Drawing.Point(9, 419);
            this.ewpanelPie.Size = new System.Drawing.Size(1097, 199);
            this.ewpanelPie.Controls.SetChildIndex(this.ewchGirosMesesCompletos, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.cmbBancos, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewlblEntidad, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewlblCuentaBancaria, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewlblFormaPago, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.txtFormaPago, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewlblCalcVencim, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewcmbCalcVencim, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewPanelTituloPrevisionesAgrupacion, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewchVencimFormaPago, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.mtgPrevisionesGenerar, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewlblMandato, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.txtMandato, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.txtCuentaBancaria, 0);
            this.ewpanelPie.Controls.SetChildIndex(this.ewbtRepartirImporte, 0);
            // 
            // cmbBancos
            // 
            this.cmbBancos._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbBancos._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbBancos.Size = new System.Drawing.Size(478, 24);
            // 
            // ewlblNumPrev
            // 
            this.ewlblNumPrev.Location = new System.Drawing.Point(785, 88);
            // 
            // ewbtRepartirImporte
            // 
            this.ewbtRepartirImporte._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewbtRepartirImporte._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewbtRepartirImporte.Location = new System.Drawing.Point(966, 35);
            // 
            // divisa
            // 
            this.divisa._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // ewchGirosMesesCompletos
            // 
            this.ewchGirosMesesCompletos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewchGirosMesesCompletos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewchGirosMesesCompletos.Location = new System.Drawing.Point(720, 166);
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btSalir.FlatAppearance.BorderSize = 0;
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera._Panel.Size = new System.Drawing.Size(1095, 128);
            this.ewPanelBorderCabecera.Size = new System.Drawing.Size(1097, 130);
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.ewlblCobrador);
            this.ewPanelContenido.Controls.Add(this.ewlblVendedor);
            this.ewPanelContenido.Controls.Add(this.txtCobrador);
            this.ewPanelContenido.Controls.Add(this.txtVendedor);
            this.ewPanelContenido.Controls.Add(this.txtCliente);
            this.ewPanelContenido.Size = new System.Drawing.Size(1095, 128);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCuenta, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblImpAgrup, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumElementosAgrup, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblImporteTotalAgrup, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblFechaOperacion, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFechaOperacion, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewchRecc, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblDivisa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCambio, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblAnyo, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewnumPeriodo, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCambio2, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.divisa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumPrev, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtCliente, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtVendedor, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtCobrador, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblVendedor, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCobrador, 0);
            // 
            // lbEnUso
            // 
            this.lbEnUso.Location = new System.Drawing.Point(617, 86);
            // 
            // txtFecha
            // 
            this.txtFecha.Location = new System.Drawing.Point(89, 53);
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.Location = new System.Drawing.Point(14, 57);
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.Size = new System.Drawing.Size(1083, 175);
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.Size = new System.Drawing.Size(1098, 190);
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.Size = new System.Drawing.Size(1090, 181);
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            // 
            // txtVendedor
            // 
            this.txtVendedor._Alto_Despleg_Combo = 106;
            this.txtVendedor._Ancho_Despleg_Combo = 197;
            this.txtVendedor._AnchoCombo = 0;
            this.txtVendedor._Autoload_Mante_FirstValue = false;
            this.txtVendedor._CaracterAncho = ' ';
            this.txtVendedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtVendedor._CrearManteSiCodigoNoExiste = true;
            this.txtVendedor._DescripcionError = "";
            this.txtVendedor._DescripcionOpcional = null;
            this.txtVendedor._Documento = null;
            this.txtVendedor._EditMode = false;
            this.txtVendedor._EsOpcionalConfigUser = false;
            this.txtVendedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtVendedor._ListaTodosCodigos")));
            this.txtVendedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtVendedor._Mostrar_Mensaje = true;
            this.txtVendedor._PermitirConfigUser = true;
            this.txtVendedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtVendedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtVendedor._UsuarioPermiteConfigUser = false;
            this.txtVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtVendedor.Location = new System.Drawing.Point(89, 91);
            this.txtVendedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtVendedor.Name = "txtVendedor";
            this.txtVendedor.Size = new System.Drawing.Size(226, 25);
            this.txtVendedor.TabIndex = 5;
            // 
            // txtCobrador
            // 
            this.txtCobrador._Alto_Despleg_Combo = 106;
            this.txtCobrador._Ancho_Despleg_Combo = 197;
            this.txtCobrador._AnchoCombo = 0;
            this.txtCobrador._Autoload_Mante_FirstValue = false;
            this.txtCobrador._CaracterAncho = ' ';
            this.txtCobrador._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCobrador._CrearManteSiCodigoNoExiste = true;
            this.txtCobrador._DescripcionError = "";
            this.txtCobrador._DescripcionOpcional = null;
            this.txtCobrador._Documento = null;
            this.txtCobrador._EditMode = false;
            this.txtCobrador._EsOpcionalConfigUser = false;
            this.txtCobrador._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCobrador._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCobrador._ListaTodosCodigos")));
            this.txtCobrador._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCobrador._Mostrar_Mensaje = true;
            this.txtCobrador._PermitirConfigUser = true;
            this.txtCobrador._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCobrador._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCobrador._UsuarioPermiteConfigUser = false;
            this.txtCobrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCobrador.Location = new System.Drawing.Point(395, 91);
            this.txtCobrador.Margin = new System.Windows.Forms.Padding(2);
            this.txtCobrador.Name = "txtCobrador";
            this.txtCobrador.Size = new System.Drawing.Size(217, 25);
            this.txtCobrador.TabIndex = 6;
            // 
            // ewlblVendedor
            // 
            this.ewlblVendedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblVendedor.AutoSize = true;
            this.ewlblVendedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblVendedor.Location = new System.Drawing.Point(14, 95);
            this.ewlblVendedor.Name = "ewlblVendedor";
            this.ewlblVendedor.Size = new System.Drawing.Size(68, 17);
            this.ewlblVendedor.TabIndex = 112;
            this.ewlblVendedor.Text = "Vendedor:";
            // 
            // ewlblCobrador
            // 
            this.ewlblCobrador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblCobrador.AutoSize = true;
            this.ewlblCobrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblCobrador.Location = new System.Drawing.Point(323, 95);
            this.ewlblCobrador.Name = "ewlblCobrador";
            this.ewlblCobrador.Size = new System.Drawing.Size(68, 17);
            this.ewlblCobrador.TabIndex = 113;
            this.ewlblCobrador.Text = "Cobrador:";
            // 
            // txtCliente
            // 
            this.txtCliente._Alto_Despleg_Combo = 106;
            this.txtCliente._Ancho_Despleg_Combo = 197;
            this.txtCliente._AnchoCombo = 0;
            this.txtCliente._Autoload_Mante_FirstValue = false;
            this.txtCliente._CaracterAncho = ' ';
            this.txtCliente._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCliente._CrearManteSiCodigoNoExiste = true;
            this.txtCliente._DescripcionError = "";
            this.txtCliente._DescripcionOpcional = null;
            this.txtCliente._Documento = null;
            this.txtCliente._EditMode = false;
            this.txtCliente._EsOpcionalConfigUser = false;
            this.txtCliente._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCliente._ListaTodosCodigos")));
            this.txtCliente._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCliente._Mostrar_Mensaje = true;
            this.txtCliente._PermitirConfigUser = true;
            this.txtCliente._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCliente._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCliente._UsuarioPermiteConfigUser = false;
            this.txtCliente.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCliente.Location = new System.Drawing.Point(282, 15);
            this.txtCliente.Margin = new System.Windows.Forms.Padding(2);
            this.txtCliente.Name = "txtCliente";
            this.txtCliente.Size = new System.Drawing.Size(362, 25);
            this.txtCliente.TabIndex = 1;
            // 
            // ewlblMandato
            // 
            this.ewlblMandato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblMandato.AutoSize = true;
            this.ewlblMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblMandato.Location = new System.Drawing.Point(14, 94);
            this.ewlblMandato.Name = "ewlblMandato";
            this.ewlblMandato.Size = new System.Drawing.Size(64, 17);
            this.ewlblMandato.TabIndex = 114;
            this.ewlblMandato.Text = "Mandato:";
            // 
            // txtMandato
            // 
            this.txtMandato._Alto_Despleg_Combo = 106;
            this.txtMandato._Ancho_Despleg_Combo = 197;
            this.txtMandato._AnchoCombo = 0;
            this.txtMandato._Autoload_Mante_FirstValue = false;
            this.txtMandato._Banc_Cli = -1;
            this.txtMandato._Browser_Campo_Predet = "mandato";
            this.txtMandato._Browser_Campos = "mandato,fecha_fin,cliente,nombre";
            this.txtMandato._Browser_Clave = "MANDATO";
            this.txtMandato._Browser_Database = "COMUNES";
            this.txtMandato._Browser_Tabla = "mandatos";
            this.txtMandato._Browser_Titulo = "Listado de mandatos ";
            this.txtMandato._Browser_Titulos_Campos = "Mandato,Fecha Fin,Cliente,Nombre";
            this.txtMandato._CaracterAncho = ' ';
            this.txtMandato._Clave = "_mandato";
            this.txtMandato._Cliente = "";
            this.txtMandato._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtMandato._CrearManteSiCodigoNoExiste = true;
            this.txtMandato._Database = "comunes";
            this.txtMandato._DescripcionError = "";
            this.txtMandato._DescripcionOpcional = null;
            this.txtMandato._EditMode = false;
            this.txtMandato._EsOpcionalConfigUser = false;
            this.txtMandato._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMandato._Len = 35;
            this.txtMandato._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtMandato._ListaTodosCodigos")));
            this.txtMandato._Mante = "mandatos";
            this.txtMandato._Mensaje_No_Existe = "El mandato no existe";
            this.txtMandato._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtMandato._Mostrar_Mensaje = true;
            this.txtMandato._Nombre = "cliente";
            this.txtMandato._PermitirConfigUser = true;
            this.txtMandato._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtMandato._Tabla = "mandatos";
            this.txtMandato._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtMandato._UsuarioPermiteConfigUser = false;
            this.txtMandato._Validar = true;
            this.txtMandato._Vigencia = 0;
            this.txtMandato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMandato.Location = new System.Drawing.Point(124, 92);
            this.txtMandato.Margin = new System.Windows.Forms.Padding(2);
            this.txtMandato.Name = "txtMandato";
            this.txtMandato.Size = new System.Drawing.Size(489, 25);
            this.txtMandato.TabIndex = 116;
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Banco = null;
            this.txtCuentaBancaria._Cliente = null;
            this.txtCuentaBancaria._Cuenta = "                                                              ";
            this.txtCuentaBancaria._CuentaIban = null;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria._Iban = "";
            this.txtCuentaBancaria._Nom_Banco = null;
            this.txtCuentaBancaria._OfuscarCuenta = false;
            this.txtCuentaBancaria._PermitirEdicion = false;
            this.txtCuentaBancaria._Swift = null;
            this.txtCuentaBancaria._TipoCta = null;
            this.txtCuentaBancaria.Location = new System.Drawing.Point(124, 56);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(480, 27);
            this.txtCuentaBancaria.TabIndex = 117;
            // 
            // frmAgrupacionPrevisionesCobro
            // 
            this.ClientSize = new System.Drawing.Size(1115, 626);
            this.Name = "frmAgrupacionPrevisionesCobro";
            this.Controls.SetChildIndex(this.ewSelloCerrada, 0);
            this.Controls.SetChildIndex(this.ewpanelPie, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewlblTitPrevisiones, 0);
            this.Controls.SetChildIndex(this.ewlblTitDatosBancariosVencim, 0);
            this.ewPanelTituloPrevisionesAgrupacion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewnumPeriodo)).EndInit();
            this.ewpanelPie.ResumeLayout(false);
            this.ewpanelPie.PerformLayout();
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewlabel ewlblCobrador;
        private brinoria.objetos.ewlabel ewlblVendedor;
        private brinoria.txtbox.UserControls.txtVendedor txtCobrador;
        private brinoria.txtbox.UserControls.txtVendedor txtVendedor;
        private brinoria.txtbox.UserControls.txtCliente txtCliente;
        private brinoria.txtbox.UserControls.txtMandatos txtMandato;
        private brinoria.objetos.ewlabel ewlblMandato;
        private brinoria.txtbox.UserControls.txtCuentaBancaria txtCuentaBancaria;
    }
}
