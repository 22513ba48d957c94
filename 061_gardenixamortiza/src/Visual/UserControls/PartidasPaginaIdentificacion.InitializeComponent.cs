/*
 * Builds a four-tab page for an asset's identification, purchase, delivery and regularization
 * data, and wires the purchase VAT, base, prorate and identification fields to this class's
 * handlers.
 */
using brinoria.interficies;
using brinoria.objetos;

using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class PartidasPaginaIdentificacion : brinoria.formul.UserControls.PaginaManteBase, ITabMante
    {
        /// <summary>
        /// Containers suspend layout and numeric controls begin initialization first, then resume
        /// or end together, so the final sizes and values apply in one layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PartidasPaginaIdentificacion));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtabProrrata = new brinoria.objetos.ewtabcontrol();
            this.tabPageIdentificacion = new System.Windows.Forms.TabPage();
            this.ewFlowDatosIdentificacion = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowDatosIdentificacionGeneral = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelDatosGenerales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo = new brinoria.objetos.ewpanel();
            this.txtTitulo = new txtTitulo();
            this.ewLabTitulo = new brinoria.objetos.ewlabel();
            this.ewPanelTipoBien = new brinoria.objetos.ewpanel();
            this.txtTipoBien = new txtTipoBien();
            this.ewLabTipoBien = new brinoria.objetos.ewlabel();
            this.ewPanelTipoVehiculo = new brinoria.objetos.ewpanel();
            this.txtTipoVehiculo = new txtTipoVehiculo();
            this.ewLabTipoVehiculo = new brinoria.objetos.ewlabel();
            this.ewPanelNumero = new brinoria.objetos.ewpanel();
            this.txtNumero = new brinoria.objetos.ewtextbox();
            this.ewLabNumero = new brinoria.objetos.ewlabel();
            this.ewPanelMatricula = new brinoria.objetos.ewpanel();
            this.txtMatricula = new brinoria.objetos.ewtextbox();
            this.ewLabMatricula = new brinoria.objetos.ewlabel();
            this.ewPanelValorSuelo = new brinoria.objetos.ewpanel();
            this.txtValorSuelo = new brinoria.objetos.txtImporte();
            this.ewLabValorSuelo = new brinoria.objetos.ewlabel();
            this.ewPanelValorConstruccion = new brinoria.objetos.ewpanel();
            this.txtValorConstruccion = new brinoria.objetos.txtImporte();
            this.ewLabValorConstruccion = new brinoria.objetos.ewlabel();
            this.exPanelReferenciaCatastral = new brinoria.objetos.ewpanel();
            this.txtReferenciaCatastral = new brinoria.txtbox.UserControls.txtReferenciaCatastral();
            this.ewLabReferenciaCatastral = new brinoria.objetos.ewlabel();
            this.ewPanelOtrosDatos = new brinoria.objetos.ewpanel();
            this.txtOtrosDatos = new brinoria.objetos.ewtextbox();
            this.ewLabOtrosDatos = new brinoria.objetos.ewlabel();
            this.tabPageAdquisicion = new System.Windows.Forms.TabPage();
            this.ewFlowPanelAdquisicion = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowAdquisicionGeneral = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelAquisicionGeneral = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelGeneral = new brinoria.objetos.ewpanel();
            this.txtFechaInicioUso = new brinoria.objetos.ewdate();
            this.ewlabelFechaInicioUso = new brinoria.objetos.ewlabel();
            this.txtFechaOperacion = new brinoria.objetos.ewdate();
            this.txtFechaAdquisicion = new brinoria.objetos.ewdate();
            this.ewlabelFechaAdquisicion = new brinoria.objetos.ewlabel();
            this.ewlabelFechaOperacion = new brinoria.objetos.ewlabel();
            this.ewFlowAdquisicionCompra = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelAdquisicionCompra = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelCompra = new brinoria.objetos.ewpanel();
            this.ewInfoCompra = new brinoria.objetos.ewImagen();
            this.btBrowFacturasCompra = new brinoria.botones.btBrowFacturasSII();
            this.ewlabelTipoIVA = new brinoria.objetos.ewlabel();
            this.txtTipoIva = new brinoria.txtbox.UserControls.txtTipoIva();
            this.txtPorcentajeProrrata = new brinoria.objetos.ewnumericupdown();
            this.ewlabelPorcentajeProrrata = new brinoria.objetos.ewlabel();
            this.txtCuotaDeducible = new brinoria.objetos.txtImporte();
            this.ewlabelCuotaDeducible = new brinoria.objetos.ewlabel();
            this.txtCuotaSoportada = new brinoria.objetos.txtImporte();
            this.ewlabelCuotaSoportada = new brinoria.objetos.ewlabel();
            this.txtFacturaCompra = new brinoria.docscompra.UserControls.txtFacturaDocCompra();
            this.txtProveedor = new brinoria.txtbox.UserControls.txtProveed();
            this.txtBaseImponible = new brinoria.objetos.txtImporte();
            this.ewlabelBaseImponible = new brinoria.objetos.ewlabel();
            this.ewlabelFacturaCompra = new brinoria.objetos.ewlabel();
            this.ewlabelProveedor = new brinoria.objetos.ewlabel();
            this.tabPageEntrega = new System.Windows.Forms.TabPage();
            this.ewFlowPanelEntrega = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelEntregaDatos = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelEntregaDatos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelEntrega = new brinoria.objetos.ewpanel();
            this.txtClienteVenta = new brinoria.txtbox.UserControls.txtCliente();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewInfoVenta = new brinoria.objetos.ewImagen();
            this.btBrowFacturasVenta = new brinoria.botones.btBrowFacturasSII();
            this.txtPorcentajeProrrataVenta = new brinoria.objetos.ewnumericupdown();
            this.ewlabelPorcentajeProrrataVenta = new brinoria.objetos.ewlabel();
            this.ewlabelIdentificacion = new brinoria.objetos.ewlabel();
            this.cmbIdentificacion = new brinoria.objetos.ewcombobox();
            this.txtFacturaVenta = new brinoria.docsven.UserControls.txtFacturaDoc();
            this.ewlabelFacturaVenta = new brinoria.objetos.ewlabel();
            this.txtCuotaRepercutida = new brinoria.objetos.txtImporte();
            this.ewlabelCuotaRepercutida = new brinoria.objetos.ewlabel();
            this.txtBaseImponibleVenta = new brinoria.objetos.txtImporte();
            this.ewlabelBaseImponibleVenta = new brinoria.objetos.ewlabel();
            this.txtFechaEntrega = new brinoria.objetos.ewdate();
            this.ewlabelFechaEntrega = new brinoria.objetos.ewlabel();
            this.ewpanelFamilia = new brinoria.objetos.ewpanel();
            this.ewFlowPanelGeneralesOpciones = new brinoria.objetos.ewFlowLayoutPanel();
            this.tabPageRegularización = new System.Windows.Forms.TabPage();
            this.ewFlowPanelRegularizacion = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewFlowPanelHistorico = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelHistorico = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelGrid = new brinoria.objetos.ewpanel();
            this.ewgridRegularizacion = new brinoria.objetos.ewgrid();
            this.ewToolTipPartida = new brinoria.objetos.ewToolTip();
            this.ewtabProrrata.SuspendLayout();
            this.tabPageIdentificacion.SuspendLayout();
            this.ewFlowDatosIdentificacion.SuspendLayout();
            this.ewFlowDatosIdentificacionGeneral.SuspendLayout();
            this.ewPanelDatosGenerales.SuspendLayout();
            this.ewPanelTitulo.SuspendLayout();
            this.ewPanelTipoBien.SuspendLayout();
            this.ewPanelTipoVehiculo.SuspendLayout();
            this.ewPanelNumero.SuspendLayout();
            this.ewPanelMatricula.SuspendLayout();
            this.ewPanelValorSuelo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorSuelo)).BeginInit();
            this.ewPanelValorConstruccion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorConstruccion)).BeginInit();
            this.exPanelReferenciaCatastral.SuspendLayout();
            this.ewPanelOtrosDatos.SuspendLayout();
            this.tabPageAdquisicion.SuspendLayout();
            this.ewFlowPanelAdquisicion.SuspendLayout();
            this.ewFlowAdquisicionGeneral.SuspendLayout();
            this.ewPanelAquisicionGeneral.SuspendLayout();
            this.ewpanelGeneral.SuspendLayout();
            this.ewFlowAdquisicionCompra.SuspendLayout();
            this.ewPanelAdquisicionCompra.SuspendLayout();
            this.ewpanelCompra.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewInfoCompra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeProrrata)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuotaDeducible)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuotaSoportada)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseImponible)).BeginInit();
            this.tabPageEntrega.SuspendLayout();
            this.ewFlowPanelEntrega.SuspendLayout();
            this.ewFlowPanelEntregaDatos.SuspendLayout();
            this.ewPanelEntregaDatos.SuspendLayout();
            this.ewpanelEntrega.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewInfoVenta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeProrrataVenta)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuotaRepercutida)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseImponibleVenta)).BeginInit();
            this.tabPageRegularización.SuspendLayout();
            this.ewFlowPanelRegularizacion.SuspendLayout();
            this.ewFlowPanelHistorico.SuspendLayout();
            this.ewPanelHistorico.SuspendLayout();
            this.ewpanelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridRegularizacion)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtabProrrata
            // 
            this.ewtabProrrata._NavegacionTeclasEspeciales = false;
            this.ewtabProrrata._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewtabProrrata._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewtabProrrata.Controls.Add(this.tabPageIdentificacion);
            this.ewtabProrrata.Controls.Add(this.tabPageAdquisicion);
            this.ewtabProrrata.Controls.Add(this.tabPageEntrega);
            this.ewtabProrrata.Controls.Add(this.tabPageRegularización);
            this.ewtabProrrata.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabProrrata.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtabProrrata.Location = new System.Drawing.Point(0, 0);
            this.ewtabProrrata.Name = "ewtabProrrata";
            this.ewtabProrrata.SelectedIndex = 0;
            this.ewtabProrrata.Size = new System.Drawing.Size(1000, 436);
            this.ewtabProrrata.TabIndex = 0;
            // 
            // tabPageIdentificacion
            // 
            this.tabPageIdentificacion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageIdentificacion.Controls.Add(this.ewFlowDatosIdentificacion);
            this.tabPageIdentificacion.Location = new System.Drawing.Point(4, 25);
            this.tabPageIdentificacion.Name = "tabPageIdentificacion";
            this.tabPageIdentificacion.Size = new System.Drawing.Size(992, 407);
            this.tabPageIdentificacion.TabIndex = 3;
            this.tabPageIdentificacion.Text = "Datos identificativos del bien";
            // 
            // ewFlowDatosIdentificacion
            // 
            this.ewFlowDatosIdentificacion.AutoSize = true;
            this.ewFlowDatosIdentificacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowDatosIdentificacion.Controls.Add(this.ewFlowDatosIdentificacionGeneral);
            this.ewFlowDatosIdentificacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowDatosIdentificacion.Location = new System.Drawing.Point(0, 0);
            this.ewFlowDatosIdentificacion.Name = "ewFlowDatosIdentificacion";
            this.ewFlowDatosIdentificacion.Padding = new System.Windows.Forms.Padding(2);
            this.ewFlowDatosIdentificacion.Size = new System.Drawing.Size(992, 407);
            this.ewFlowDatosIdentificacion.TabIndex = 1;
            // 
            // ewFlowDatosIdentificacionGeneral
            // 
            this.ewFlowDatosIdentificacionGeneral.AutoSize = true;
            this.ewFlowDatosIdentificacionGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelDatosGenerales);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelTitulo);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelTipoBien);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelTipoVehiculo);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelNumero);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelMatricula);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelValorSuelo);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelValorConstruccion);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.exPanelReferenciaCatastral);
            this.ewFlowDatosIdentificacionGeneral.Controls.Add(this.ewPanelOtrosDatos);
            this.ewFlowDatosIdentificacionGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowDatosIdentificacionGeneral.Location = new System.Drawing.Point(5, 5);
            this.ewFlowDatosIdentificacionGeneral.Name = "ewFlowDatosIdentificacionGeneral";
            this.ewFlowDatosIdentificacionGeneral.Size = new System.Drawing.Size(980, 340);
            this.ewFlowDatosIdentificacionGeneral.TabIndex = 0;
            // 
            // ewPanelDatosGenerales
            // 
            this.ewPanelDatosGenerales._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDatosGenerales._Panel.Name = "_Panel";
            this.ewPanelDatosGenerales._Panel.Size = new System.Drawing.Size(200, 184);
            this.ewPanelDatosGenerales._Panel.TabIndex = 1;
            this.ewPanelDatosGenerales._Titulo = "Datos generales";
            this.ewPanelDatosGenerales.AllowDrop = true;
            this.ewPanelDatosGenerales.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelDatosGenerales.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelDatosGenerales.Location = new System.Drawing.Point(0, 0);
            this.ewPanelDatosGenerales.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelDatosGenerales.Name = "ewPanelDatosGenerales";
            this.ewPanelDatosGenerales.Size = new System.Drawing.Size(980, 25);
            this.ewPanelDatosGenerales.TabIndex = 0;
            this.ewPanelDatosGenerales.TabStop = false;
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo.AutoSize = true;
            this.ewPanelTitulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTitulo.Controls.Add(this.txtTitulo);
            this.ewPanelTitulo.Controls.Add(this.ewLabTitulo);
            this.ewPanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo.Location = new System.Drawing.Point(3, 28);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(910, 29);
            this.ewPanelTitulo.TabIndex = 0;
            // 
            // txtTitulo
            // 
            this.txtTitulo._Alto_Despleg_Combo = 106;
            this.txtTitulo._Ancho_Despleg_Combo = 197;
            this.txtTitulo._AnchoCombo = 0;
            this.txtTitulo._Autoload_Mante_FirstValue = false;
            this.txtTitulo._CaracterAncho = ' ';
            this.txtTitulo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTitulo._CrearManteSiCodigoNoExiste = true;
            this.txtTitulo._DescripcionError = "";
            this.txtTitulo._DescripcionOpcional = null;
            this.txtTitulo._EditMode = false;
            this.txtTitulo._EsOpcionalConfigUser = false;
            this.txtTitulo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTitulo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTitulo._ListaTodosCodigos")));
            this.txtTitulo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTitulo._Mostrar_Mensaje = true;
            this.txtTitulo._PermitirConfigUser = true;
            this.txtTitulo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTitulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTitulo._UsuarioPermiteConfigUser = false;
            this.txtTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTitulo.Location = new System.Drawing.Point(239, 2);
            this.txtTitulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtTitulo.Name = "txtTitulo";
            this.txtTitulo.Size = new System.Drawing.Size(669, 25);
            this.txtTitulo.TabIndex = 1;
            // 
            // ewLabTitulo
            // 
            this.ewLabTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabTitulo.AutoSize = true;
            this.ewLabTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabTitulo.Location = new System.Drawing.Point(11, 6);
            this.ewLabTitulo.Name = "ewLabTitulo";
            this.ewLabTitulo.Size = new System.Drawing.Size(170, 17);
            this.ewLabTitulo.TabIndex = 0;
            this.ewLabTitulo.Text = "Título de posesión del bien:";
            // 
            // ewPanelTipoBien
            // 
            this.ewPanelTipoBien.AutoSize = true;
            this.ewPanelTipoBien.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTipoBien.Controls.Add(this.txtTipoBien);
            this.ewPanelTipoBien.Controls.Add(this.ewLabTipoBien);
            this.ewPanelTipoBien.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTipoBien.Location = new System.Drawing.Point(3, 63);
            this.ewPanelTipoBien.Name = "ewPanelTipoBien";
            this.ewPanelTipoBien.Size = new System.Drawing.Size(910, 29);
            this.ewPanelTipoBien.TabIndex = 1;
            // 
            // txtTipoBien
            // 
            this.txtTipoBien._Alto_Despleg_Combo = 106;
            this.txtTipoBien._Ancho_Despleg_Combo = 197;
            this.txtTipoBien._AnchoCombo = 0;
            this.txtTipoBien._Autoload_Mante_FirstValue = false;
            this.txtTipoBien._CaracterAncho = ' ';
            this.txtTipoBien._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoBien._CrearManteSiCodigoNoExiste = true;
            this.txtTipoBien._DescripcionError = "";
            this.txtTipoBien._DescripcionOpcional = null;
            this.txtTipoBien._EditMode = false;
            this.txtTipoBien._EsOpcionalConfigUser = false;
            this.txtTipoBien._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoBien._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoBien._ListaTodosCodigos")));
            this.txtTipoBien._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoBien._Mostrar_Mensaje = true;
            this.txtTipoBien._PermitirConfigUser = true;
            this.txtTipoBien._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoBien._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoBien._UsuarioPermiteConfigUser = false;
            this.txtTipoBien.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoBien.Location = new System.Drawing.Point(239, 2);
            this.txtTipoBien.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoBien.Name = "txtTipoBien";
            this.txtTipoBien.Size = new System.Drawing.Size(669, 25);
            this.txtTipoBien.TabIndex = 1;
            // 
            // ewLabTipoBien
            // 
            this.ewLabTipoBien._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabTipoBien.AutoSize = true;
            this.ewLabTipoBien.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabTipoBien.Location = new System.Drawing.Point(11, 6);
            this.ewLabTipoBien.Name = "ewLabTipoBien";
            this.ewLabTipoBien.Size = new System.Drawing.Size(85, 17);
            this.ewLabTipoBien.TabIndex = 0;
            this.ewLabTipoBien.Text = "Tipo de bien:";
            // 
            // ewPanelTipoVehiculo
            // 
            this.ewPanelTipoVehiculo.AutoSize = true;
            this.ewPanelTipoVehiculo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTipoVehiculo.Controls.Add(this.txtTipoVehiculo);
            this.ewPanelTipoVehiculo.Controls.Add(this.ewLabTipoVehiculo);
            this.ewPanelTipoVehiculo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTipoVehiculo.Location = new System.Drawing.Point(3, 98);
            this.ewPanelTipoVehiculo.Name = "ewPanelTipoVehiculo";
            this.ewPanelTipoVehiculo.Size = new System.Drawing.Size(910, 29);
            this.ewPanelTipoVehiculo.TabIndex = 2;
            // 
            // txtTipoVehiculo
            // 
            this.txtTipoVehiculo._Alto_Despleg_Combo = 106;
            this.txtTipoVehiculo._Ancho_Despleg_Combo = 197;
            this.txtTipoVehiculo._AnchoCombo = 0;
            this.txtTipoVehiculo._Autoload_Mante_FirstValue = false;
            this.txtTipoVehiculo._CaracterAncho = ' ';
            this.txtTipoVehiculo._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoVehiculo._CrearManteSiCodigoNoExiste = true;
            this.txtTipoVehiculo._DescripcionError = "";
            this.txtTipoVehiculo._DescripcionOpcional = null;
            this.txtTipoVehiculo._EditMode = false;
            this.txtTipoVehiculo._EsOpcionalConfigUser = false;
            this.txtTipoVehiculo._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoVehiculo._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoVehiculo._ListaTodosCodigos")));
            this.txtTipoVehiculo._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoVehiculo._Mostrar_Mensaje = true;
            this.txtTipoVehiculo._PermitirConfigUser = true;
            this.txtTipoVehiculo._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoVehiculo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoVehiculo._UsuarioPermiteConfigUser = false;
            this.txtTipoVehiculo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoVehiculo.Location = new System.Drawing.Point(239, 2);
            this.txtTipoVehiculo.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoVehiculo.Name = "txtTipoVehiculo";
            this.txtTipoVehiculo.Size = new System.Drawing.Size(669, 25);
            this.txtTipoVehiculo.TabIndex = 1;
            // 
            // ewLabTipoVehiculo
            // 
            this.ewLabTipoVehiculo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabTipoVehiculo.AutoSize = true;
            this.ewLabTipoVehiculo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabTipoVehiculo.Location = new System.Drawing.Point(11, 6);
            this.ewLabTipoVehiculo.Name = "ewLabTipoVehiculo";
            this.ewLabTipoVehiculo.Size = new System.Drawing.Size(107, 17);
            this.ewLabTipoVehiculo.TabIndex = 0;
            this.ewLabTipoVehiculo.Text = "Tipo de vehículo:";
            // 
            // ewPanelNumero
            // 
            this.ewPanelNumero.AutoSize = true;
            this.ewPanelNumero.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelNumero.Controls.Add(this.txtNumero);
            this.ewPanelNumero.Controls.Add(this.ewLabNumero);
            this.ewPanelNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelNumero.Location = new System.Drawing.Point(3, 133);
            this.ewPanelNumero.Name = "ewPanelNumero";
            this.ewPanelNumero.Size = new System.Drawing.Size(382, 29);
            this.ewPanelNumero.TabIndex = 3;
            // 
            // txtNumero
            // 
            this.txtNumero._CanChangeStyle = false;
            this.txtNumero._DescripcionError = "";
            this.txtNumero._DescripcionOpcional = null;
            this.txtNumero._EditMode = false;
            this.txtNumero._ErrorValidation = false;
            this.txtNumero._EsOpcionalConfigUser = false;
            this.txtNumero._NoMostrarTecladoTactil = false;
            this.txtNumero._PasswordChar = '\0';
            this.txtNumero._PermitirConfigUser = true;
            this.txtNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtNumero._SoloNumeros = false;
            this.txtNumero._Tactil_Teclat_Numeric = false;
            this.txtNumero._Tooltip = "";
            this.txtNumero._UsuarioPermiteConfigUser = false;
            this.txtNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNumero.Location = new System.Drawing.Point(239, 2);
            this.txtNumero.MaxLength = 9;
            this.txtNumero.Name = "txtNumero";
            this.txtNumero.Size = new System.Drawing.Size(140, 24);
            this.txtNumero.TabIndex = 1;
            // 
            // ewLabNumero
            // 
            this.ewLabNumero._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabNumero.AutoSize = true;
            this.ewLabNumero.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabNumero.Location = new System.Drawing.Point(11, 7);
            this.ewLabNumero.Name = "ewLabNumero";
            this.ewLabNumero.Size = new System.Drawing.Size(59, 17);
            this.ewLabNumero.TabIndex = 0;
            this.ewLabNumero.Text = "Número:";
            // 
            // ewPanelMatricula
            // 
            this.ewPanelMatricula.AutoSize = true;
            this.ewPanelMatricula.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelMatricula.Controls.Add(this.txtMatricula);
            this.ewPanelMatricula.Controls.Add(this.ewLabMatricula);
            this.ewPanelMatricula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelMatricula.Location = new System.Drawing.Point(3, 168);
            this.ewPanelMatricula.Name = "ewPanelMatricula";
            this.ewPanelMatricula.Size = new System.Drawing.Size(373, 29);
            this.ewPanelMatricula.TabIndex = 4;
            // 
            // txtMatricula
            // 
            this.txtMatricula._CanChangeStyle = false;
            this.txtMatricula._DescripcionError = "";
            this.txtMatricula._DescripcionOpcional = null;
            this.txtMatricula._EditMode = false;
            this.txtMatricula._ErrorValidation = false;
            this.txtMatricula._EsOpcionalConfigUser = false;
            this.txtMatricula._NoMostrarTecladoTactil = false;
            this.txtMatricula._PasswordChar = '\0';
            this.txtMatricula._PermitirConfigUser = true;
            this.txtMatricula._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtMatricula._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtMatricula._SoloNumeros = false;
            this.txtMatricula._Tactil_Teclat_Numeric = false;
            this.txtMatricula._Tooltip = "";
            this.txtMatricula._UsuarioPermiteConfigUser = false;
            this.txtMatricula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtMatricula.Location = new System.Drawing.Point(239, 2);
            this.txtMatricula.MaxLength = 8;
            this.txtMatricula.Name = "txtMatricula";
            this.txtMatricula.Size = new System.Drawing.Size(131, 24);
            this.txtMatricula.TabIndex = 1;
            // 
            // ewLabMatricula
            // 
            this.ewLabMatricula._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabMatricula.AutoSize = true;
            this.ewLabMatricula.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabMatricula.Location = new System.Drawing.Point(11, 6);
            this.ewLabMatricula.Name = "ewLabMatricula";
            this.ewLabMatricula.Size = new System.Drawing.Size(65, 17);
            this.ewLabMatricula.TabIndex = 0;
            this.ewLabMatricula.Text = "Matrícula:";
            // 
            // ewPanelValorSuelo
            // 
            this.ewPanelValorSuelo.AutoSize = true;
            this.ewPanelValorSuelo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelValorSuelo.Controls.Add(this.txtValorSuelo);
            this.ewPanelValorSuelo.Controls.Add(this.ewLabValorSuelo);
            this.ewPanelValorSuelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelValorSuelo.Location = new System.Drawing.Point(3, 203);
            this.ewPanelValorSuelo.Name = "ewPanelValorSuelo";
            this.ewPanelValorSuelo.Size = new System.Drawing.Size(362, 29);
            this.ewPanelValorSuelo.TabIndex = 5;
            // 
            // txtValorSuelo
            // 
            this.txtValorSuelo._DescripcionError = "";
            this.txtValorSuelo._DescripcionOpcional = null;
            this.txtValorSuelo._Divisa = "";
            this.txtValorSuelo._EditMode = false;
            this.txtValorSuelo._ErrorValidation = false;
            this.txtValorSuelo._EsOpcionalConfigUser = false;
            this.txtValorSuelo._PermitirConfigUser = true;
            this.txtValorSuelo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtValorSuelo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtValorSuelo._ReadOnly = false;
            this.txtValorSuelo._SelectOnEntry = false;
            this.txtValorSuelo._Tooltip = "";
            this.txtValorSuelo._UsuarioPermiteConfigUser = false;
            this.txtValorSuelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtValorSuelo.Location = new System.Drawing.Point(239, 2);
            this.txtValorSuelo.Name = "txtValorSuelo";
            this.txtValorSuelo.Size = new System.Drawing.Size(120, 24);
            this.txtValorSuelo.TabIndex = 1;
            this.txtValorSuelo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorSuelo.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewLabValorSuelo
            // 
            this.ewLabValorSuelo._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabValorSuelo.AutoSize = true;
            this.ewLabValorSuelo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabValorSuelo.Location = new System.Drawing.Point(11, 7);
            this.ewLabValorSuelo.Name = "ewLabValorSuelo";
            this.ewLabValorSuelo.Size = new System.Drawing.Size(98, 17);
            this.ewLabValorSuelo.TabIndex = 0;
            this.ewLabValorSuelo.Text = "Valor del suelo:";
            // 
            // ewPanelValorConstruccion
            // 
            this.ewPanelValorConstruccion.AutoSize = true;
            this.ewPanelValorConstruccion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelValorConstruccion.Controls.Add(this.txtValorConstruccion);
            this.ewPanelValorConstruccion.Controls.Add(this.ewLabValorConstruccion);
            this.ewPanelValorConstruccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelValorConstruccion.Location = new System.Drawing.Point(3, 238);
            this.ewPanelValorConstruccion.Name = "ewPanelValorConstruccion";
            this.ewPanelValorConstruccion.Size = new System.Drawing.Size(362, 29);
            this.ewPanelValorConstruccion.TabIndex = 6;
            // 
            // txtValorConstruccion
            // 
            this.txtValorConstruccion._DescripcionError = "";
            this.txtValorConstruccion._DescripcionOpcional = null;
            this.txtValorConstruccion._Divisa = "";
            this.txtValorConstruccion._EditMode = false;
            this.txtValorConstruccion._ErrorValidation = false;
            this.txtValorConstruccion._EsOpcionalConfigUser = false;
            this.txtValorConstruccion._PermitirConfigUser = true;
            this.txtValorConstruccion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtValorConstruccion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtValorConstruccion._ReadOnly = false;
            this.txtValorConstruccion._SelectOnEntry = false;
            this.txtValorConstruccion._Tooltip = "";
            this.txtValorConstruccion._UsuarioPermiteConfigUser = false;
            this.txtValorConstruccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtValorConstruccion.Location = new System.Drawing.Point(239, 2);
            this.txtValorConstruccion.Name = "txtValorConstruccion";
            this.txtValorConstruccion.Size = new System.Drawing.Size(120, 24);
            this.txtValorConstruccion.TabIndex = 1;
            this.txtValorConstruccion.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtValorConstruccion.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewLabValorConstruccion
            // 
            this.ewLabValorConstruccion._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabValorConstruccion.AutoSize = true;
            this.ewLabValorConstruccion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabValorConstruccion.Location = new System.Drawing.Point(11, 7);
            this.ewLabValorConstruccion.Name = "ewLabValorConstruccion";
            this.ewLabValorConstruccion.Size = new System.Drawing.Size(118, 17);
            this.ewLabValorConstruccion.TabIndex = 0;
            this.ewLabValorConstruccion.Text = "Valor construcción:";
            // 
            // exPanelReferenciaCatastral
            // 
            this.exPanelReferenciaCatastral.AutoSize = true;
            this.exPanelReferenciaCatastral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.exPanelReferenciaCatastral.Controls.Add(this.txtReferenciaCatastral);
            this.exPanelReferenciaCatastral.Controls.Add(this.ewLabReferenciaCatastral);
            this.exPanelReferenciaCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.exPanelReferenciaCatastral.Location = new System.Drawing.Point(3, 273);
            this.exPanelReferenciaCatastral.Name = "exPanelReferenciaCatastral";
            this.exPanelReferenciaCatastral.Size = new System.Drawing.Size(910, 29);
            this.exPanelReferenciaCatastral.TabIndex = 7;
            // 
            // txtReferenciaCatastral
            // 
            this.txtReferenciaCatastral._Alto_Despleg_Combo = 106;
            this.txtReferenciaCatastral._Ancho_Despleg_Combo = 197;
            this.txtReferenciaCatastral._AnchoCombo = 0;
            this.txtReferenciaCatastral._Autoload_Mante_FirstValue = false;
            this.txtReferenciaCatastral._CaracterAncho = ' ';
            this.txtReferenciaCatastral._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtReferenciaCatastral._CrearManteSiCodigoNoExiste = true;
            this.txtReferenciaCatastral._DescripcionError = "";
            this.txtReferenciaCatastral._DescripcionOpcional = null;
            this.txtReferenciaCatastral._EditMode = false;
            this.txtReferenciaCatastral._EsOpcionalConfigUser = false;
            this.txtReferenciaCatastral._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferenciaCatastral._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtReferenciaCatastral._ListaTodosCodigos")));
            this.txtReferenciaCatastral._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtReferenciaCatastral._Mostrar_Mensaje = true;
            this.txtReferenciaCatastral._PermitirConfigUser = true;
            this.txtReferenciaCatastral._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtReferenciaCatastral._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtReferenciaCatastral._UsuarioPermiteConfigUser = false;
            this.txtReferenciaCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtReferenciaCatastral.Location = new System.Drawing.Point(239, 2);
            this.txtReferenciaCatastral.Margin = new System.Windows.Forms.Padding(2);
            this.txtReferenciaCatastral.Name = "txtReferenciaCatastral";
            this.txtReferenciaCatastral.Size = new System.Drawing.Size(669, 25);
            this.txtReferenciaCatastral.TabIndex = 1;
            // 
            // ewLabReferenciaCatastral
            // 
            this.ewLabReferenciaCatastral._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabReferenciaCatastral.AutoSize = true;
            this.ewLabReferenciaCatastral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabReferenciaCatastral.Location = new System.Drawing.Point(11, 6);
            this.ewLabReferenciaCatastral.Name = "ewLabReferenciaCatastral";
            this.ewLabReferenciaCatastral.Size = new System.Drawing.Size(125, 17);
            this.ewLabReferenciaCatastral.TabIndex = 0;
            this.ewLabReferenciaCatastral.Text = "Referencia catastral:";
            // 
            // ewPanelOtrosDatos
            // 
            this.ewPanelOtrosDatos.AutoSize = true;
            this.ewPanelOtrosDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelOtrosDatos.Controls.Add(this.txtOtrosDatos);
            this.ewPanelOtrosDatos.Controls.Add(this.ewLabOtrosDatos);
            this.ewPanelOtrosDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelOtrosDatos.Location = new System.Drawing.Point(3, 308);
            this.ewPanelOtrosDatos.Name = "ewPanelOtrosDatos";
            this.ewPanelOtrosDatos.Size = new System.Drawing.Size(965, 29);
            this.ewPanelOtrosDatos.TabIndex = 8;
            // 
            // txtOtrosDatos
            // 
            this.txtOtrosDatos._CanChangeStyle = false;
            this.txtOtrosDatos._DescripcionError = "";
            this.txtOtrosDatos._DescripcionOpcional = null;
            this.txtOtrosDatos._EditMode = false;
            this.txtOtrosDatos._ErrorValidation = false;
            this.txtOtrosDatos._EsOpcionalConfigUser = false;
            this.txtOtrosDatos._NoMostrarTecladoTactil = false;
            this.txtOtrosDatos._PasswordChar = '\0';
            this.txtOtrosDatos._PermitirConfigUser = true;
            this.txtOtrosDatos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtOtrosDatos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(0, 130, 0);
            this.txtOtrosDatos._SoloNumeros = false;
            this.txtOtrosDatos._Tactil_Teclat_Numeric = false;
            this.txtOtrosDatos._Tooltip = "";
            this.txtOtrosDatos._UsuarioPermiteConfigUser = false;
            this.txtOtrosDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtOtrosDatos.Location = new System.Drawing.Point(239, 2);
            this.txtOtrosDatos.MaxLength = 160;
            this.txtOtrosDatos.Name = "txtOtrosDatos";
            this.txtOtrosDatos.Size = new System.Drawing.Size(723, 24);
            this.txtOtrosDatos.TabIndex = 1;
            // 
            // ewLabOtrosDatos
            // 
            this.ewLabOtrosDatos._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewLabOtrosDatos.AutoSize = true;
            this.ewLabOtrosDatos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabOtrosDatos.Location = new System.Drawing.Point(11, 7);
            this.ewLabOtrosDatos.Name = "ewLabOtrosDatos";
            this.ewLabOtrosDatos.Size = new System.Drawing.Size(215, 17);
            this.ewLabOtrosDatos.TabIndex = 0;
            this.ewLabOtrosDatos.Text = "Otros datos identificativos del bien:";
            // 
            // tabPageAdquisicion
            // 
            this.tabPageAdquisicion.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageAdquisicion.Controls.Add(this.ewFlowPanelAdquisicion);
            this.tabPageAdquisicion.Location = new System.Drawing.Point(4, 25);
            this.tabPageAdquisicion.Name = "tabPageAdquisicion";
            this.tabPageAdquisicion.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAdquisicion.Size = new System.Drawing.Size(992, 407);
            this.tabPageAdquisicion.TabIndex = 0;
            this.tabPageAdquisicion.Text = "Datos de adquisición del bien";
            // 
            // ewFlowPanelAdquisicion
            // 
            this.ewFlowPanelAdquisicion.AutoSize = true;
            this.ewFlowPanelAdquisicion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelAdquisicion.Controls.Add(this.ewFlowAdquisicionGeneral);
            this.ewFlowPanelAdquisicion.Controls.Add(this.ewFlowAdquisicionCompra);
            this.ewFlowPanelAdquisicion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelAdquisicion.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelAdquisicion.Name = "ewFlowPanelAdquisicion";
            this.ewFlowPanelAdquisicion.Padding = new System.Windows.Forms.Padding(2);
            this.ewFlowPanelAdquisicion.Size = new System.Drawing.Size(986, 401);
            this.ewFlowPanelAdquisicion.TabIndex = 0;
            // 
            // ewFlowAdquisicionGeneral
            // 
            this.ewFlowAdquisicionGeneral.AutoSize = true;
            this.ewFlowAdquisicionGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowAdquisicionGeneral.Controls.Add(this.ewPanelAquisicionGeneral);
            this.ewFlowAdquisicionGeneral.Controls.Add(this.ewpanelGeneral);
            this.ewFlowAdquisicionGeneral.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowAdquisicionGeneral.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowAdquisicionGeneral.Location = new System.Drawing.Point(5, 5);
            this.ewFlowAdquisicionGeneral.Name = "ewFlowAdquisicionGeneral";
            this.ewFlowAdquisicionGeneral.Size = new System.Drawing.Size(980, 60);
            this.ewFlowAdquisicionGeneral.TabIndex = 5;
            // 
            // ewPanelAquisicionGeneral
            // 
            this.ewPanelAquisicionGeneral._Panel.AllowDrop = true;
            this.ewPanelAquisicionGeneral._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelAquisicionGeneral._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelAquisicionGeneral._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAquisicionGeneral._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelAquisicionGeneral._Panel.Name = "_Panel";
            this.ewPanelAquisicionGeneral._Panel.Size = new System.Drawing.Size(980, 25);
            this.ewPanelAquisicionGeneral._Panel.TabIndex = 1;
            this.ewPanelAquisicionGeneral._Titulo = "General";
            this.ewPanelAquisicionGeneral.AllowDrop = true;
            this.ewPanelAquisicionGeneral.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAquisicionGeneral.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelAquisicionGeneral.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAquisicionGeneral.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAquisicionGeneral.Name = "ewPanelAquisicionGeneral";
            this.ewPanelAquisicionGeneral.Size = new System.Drawing.Size(980, 25);
            this.ewPanelAquisicionGeneral.TabIndex = 0;
            // 
            // ewpanelGeneral
            // 
            this.ewpanelGeneral.AutoSize = true;
            this.ewpanelGeneral.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGeneral.Controls.Add(this.txtFechaInicioUso);
            this.ewpanelGeneral.Controls.Add(this.ewlabelFechaInicioUso);
            this.ewpanelGeneral.Controls.Add(this.txtFechaOperacion);
            this.ewpanelGeneral.Controls.Add(this.txtFechaAdquisicion);
            this.ewpanelGeneral.Controls.Add(this.ewlabelFechaAdquisicion);
            this.ewpanelGeneral.Controls.Add(this.ewlabelFechaOperacion);
            this.ewpanelGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGeneral.Location = new System.Drawing.Point(3, 28);
            this.ewpanelGeneral.Name = "ewpanelGeneral";
            this.ewpanelGeneral.Size = new System.Drawing.Size(831, 29);
            this.ewpanelGeneral.TabIndex = 1;
            // 
            // txtFechaInicioUso
            // 
            this.txtFechaInicioUso._ErrorValidation = false;
            this.txtFechaInicioUso._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaInicioUso._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaInicioUso._Intervalo_Ejercicio = false;
            this.txtFechaInicioUso.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaInicioUso.Checked = false;
            this.txtFechaInicioUso.CustomFormat = "dd'/'MM'/'yyyy";
            this.txtFechaInicioUso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaInicioUso.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaInicioUso.Location = new System.Drawing.Point(708, 3);
            this.txtFechaInicioUso.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaInicioUso.Name = "txtFechaInicioUso";
            this.txtFechaInicioUso.Size = new System.Drawing.Size(120, 24);
            this.txtFechaInicioUso.TabIndex = 2;
            // 
            // ewlabelFechaInicioUso
            // 
            this.ewlabelFechaInicioUso._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelFechaInicioUso.AutoSize = true;
            this.ewlabelFechaInicioUso.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaInicioUso.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaInicioUso.Location = new System.Drawing.Point(581, 6);
            this.ewlabelFechaInicioUso.Name = "ewlabelFechaInicioUso";
            this.ewlabelFechaInicioUso.Size = new System.Drawing.Size(66, 17);
            this.ewlabelFechaInicioUso.TabIndex = 4;
            this.ewlabelFechaInicioUso.Text = "Inicio uso:";
            // 
            // txtFechaOperacion
            // 
            this.txtFechaOperacion._ErrorValidation = false;
            this.txtFechaOperacion._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaOperacion._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaOperacion._Intervalo_Ejercicio = false;
            this.txtFechaOperacion.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaOperacion.Checked = false;
            this.txtFechaOperacion.CustomFormat = "dd'/'MM'/'yyyy";
            this.txtFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaOperacion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaOperacion.Location = new System.Drawing.Point(432, 3);
            this.txtFechaOperacion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaOperacion.Name = "txtFechaOperacion";
            this.txtFechaOperacion.Size = new System.Drawing.Size(120, 24);
            this.txtFechaOperacion.TabIndex = 1;
            // 
            // txtFechaAdquisicion
            // 
            this.txtFechaAdquisicion._ErrorValidation = false;
            this.txtFechaAdquisicion._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaAdquisicion._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaAdquisicion._Intervalo_Ejercicio = false;
            this.txtFechaAdquisicion.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaAdquisicion.Checked = false;
            this.txtFechaAdquisicion.CustomFormat = "dd'/'MM'/'yyyy";
            this.txtFechaAdquisicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaAdquisicion.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaAdquisicion.Location = new System.Drawing.Point(155, 3);
            this.txtFechaAdquisicion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaAdquisicion.Name = "txtFechaAdquisicion";
            this.txtFechaAdquisicion.Size = new System.Drawing.Size(120, 24);
            this.txtFechaAdquisicion.TabIndex = 0;
            // 
            // ewlabelFechaAdquisicion
            // 
            this.ewlabelFechaAdquisicion._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelFechaAdquisicion.AutoSize = true;
            this.ewlabelFechaAdquisicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaAdquisicion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaAdquisicion.Location = new System.Drawing.Point(11, 6);
            this.ewlabelFechaAdquisicion.Name = "ewlabelFechaAdquisicion";
            this.ewlabelFechaAdquisicion.Size = new System.Drawing.Size(78, 17);
            this.ewlabelFechaAdquisicion.TabIndex = 0;
            this.ewlabelFechaAdquisicion.Text = "Adquisición:";
            // 
            // ewlabelFechaOperacion
            // 
            this.ewlabelFechaOperacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelFechaOperacion.AutoSize = true;
            this.ewlabelFechaOperacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaOperacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaOperacion.Location = new System.Drawing.Point(314, 6);
            this.ewlabelFechaOperacion.Name = "ewlabelFechaOperacion";
            this.ewlabelFechaOperacion.Size = new System.Drawing.Size(72, 17);
            this.ewlabelFechaOperacion.TabIndex = 2;
            this.ewlabelFechaOperacion.Text = "Operación:";
            // 
            // ewFlowAdquisicionCompra
            // 
            this.ewFlowAdquisicionCompra.AutoSize = true;
            this.ewFlowAdquisicionCompra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowAdquisicionCompra.Controls.Add(this.ewPanelAdquisicionCompra);
            this.ewFlowAdquisicionCompra.Controls.Add(this.ewpanelCompra);
            this.ewFlowAdquisicionCompra.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowAdquisicionCompra.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowAdquisicionCompra.Location = new System.Drawing.Point(5, 71);
            this.ewFlowAdquisicionCompra.Name = "ewFlowAdquisicionCompra";
            this.ewFlowAdquisicionCompra.Size = new System.Drawing.Size(980, 186);
            this.ewFlowAdquisicionCompra.TabIndex = 6;
            // 
            // ewPanelAdquisicionCompra
            // 
            this.ewPanelAdquisicionCompra._Panel.AllowDrop = true;
            this.ewPanelAdquisicionCompra._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelAdquisicionCompra._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelAdquisicionCompra._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAdquisicionCompra._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelAdquisicionCompra._Panel.Name = "_Panel";
            this.ewPanelAdquisicionCompra._Panel.Size = new System.Drawing.Size(980, 25);
            this.ewPanelAdquisicionCompra._Panel.TabIndex = 1;
            this.ewPanelAdquisicionCompra._Titulo = "Datos de la compra";
            this.ewPanelAdquisicionCompra.AllowDrop = true;
            this.ewPanelAdquisicionCompra.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelAdquisicionCompra.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelAdquisicionCompra.Location = new System.Drawing.Point(0, 0);
            this.ewPanelAdquisicionCompra.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelAdquisicionCompra.Name = "ewPanelAdquisicionCompra";
            this.ewPanelAdquisicionCompra.Size = new System.Drawing.Size(980, 25);
            this.ewPanelAdquisicionCompra.TabIndex = 0;
            // 
            // ewpanelCompra
            // 
            this.ewpanelCompra.AutoSize = true;
            this.ewpanelCompra.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCompra.Controls.Add(this.ewInfoCompra);
            this.ewpanelCompra.Controls.Add(this.btBrowFacturasCompra);
            this.ewpanelCompra.Controls.Add(this.ewlabelTipoIVA);
            this.ewpanelCompra.Controls.Add(this.txtTipoIva);
            this.ewpanelCompra.Controls.Add(this.txtPorcentajeProrrata);
            this.ewpanelCompra.Controls.Add(this.ewlabelPorcentajeProrrata);
            this.ewpanelCompra.Controls.Add(this.txtCuotaDeducible);
            this.ewpanelCompra.Controls.Add(this.ewlabelCuotaDeducible);
            this.ewpanelCompra.Controls.Add(this.txtCuotaSoportada);
            this.ewpanelCompra.Controls.Add(this.ewlabelCuotaSoportada);
            this.ewpanelCompra.Controls.Add(this.txtFacturaCompra);
            this.ewpanelCompra.Controls.Add(this.txtProveedor);
            this.ewpanelCompra.Controls.Add(this.txtBaseImponible);
            this.ewpanelCompra.Controls.Add(this.ewlabelBaseImponible);
            this.ewpanelCompra.Controls.Add(this.ewlabelFacturaCompra);
            this.ewpanelCompra.Controls.Add(this.ewlabelProveedor);
            this.ewpanelCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCompra.Location = new System.Drawing.Point(3, 28);
            this.ewpanelCompra.Name = "ewpanelCompra";
            this.ewpanelCompra.Size = new System.Drawing.Size(827, 155);
            this.ewpanelCompra.TabIndex = 1;
            // 
            // ewInfoCompra
            // 
            this.ewInfoCompra.Location = new System.Drawing.Point(345, 43);
            this.ewInfoCompra.Name = "ewInfoCompra";
            this.ewInfoCompra.Size = new System.Drawing.Size(28, 25);
            this.ewInfoCompra.TabIndex = 14;
            this.ewInfoCompra.TabStop = false;
            this.ewInfoCompra.Visible = false;
            // 
            // btBrowFacturasCompra
            // 
            this.btBrowFacturasCompra._Campo_Predet = "FACTURA";
            this.btBrowFacturasCompra._Campos = "ejercicio,factura,siiframod,fecha,bimpo,iva,recargo";
            this.btBrowFacturasCompra._Clave = "ejercicio,factura,siiframod,fecha,bimpo,iva,recargo";
            this.btBrowFacturasCompra._DataBase = "GESTION";
            this.btBrowFacturasCompra._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btBrowFacturasCompra._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowFacturasCompra._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBrowFacturasCompra._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBrowFacturasCompra._Tabla = "IVAREPER";
            this.btBrowFacturasCompra._Titulo = "Listado de rectificaciones";
            this.btBrowFacturasCompra._Titulos_Campos = "Ejercicio,Factura,Factura original,Fecha,Base ,,Recargo";
            this.btBrowFacturasCompra._Tooltip = "";
            this.btBrowFacturasCompra.FlatAppearance.BorderSize = 0;
            this.btBrowFacturasCompra.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowFacturasCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowFacturasCompra.Image = ((System.Drawing.Image)(resources.GetObject("btBrowFacturasCompra.Image")));
            this.btBrowFacturasCompra.Location = new System.Drawing.Point(308, 38);
            this.btBrowFacturasCompra.Name = "btBrowFacturasCompra";
            this.btBrowFacturasCompra.NombreMantenimiento = "";
            this.btBrowFacturasCompra.Size = new System.Drawing.Size(31, 25);
            this.btBrowFacturasCompra.TabIndex = 13;
            this.btBrowFacturasCompra.UseVisualStyleBackColor = true;
            // 
            // ewlabelTipoIVA
            // 
            this.ewlabelTipoIVA._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelTipoIVA.AutoSize = true;
            this.ewlabelTipoIVA.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelTipoIVA.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelTipoIVA.Location = new System.Drawing.Point(11, 72);
            this.ewlabelTipoIVA.Name = "ewlabelTipoIVA";
            this.ewlabelTipoIVA.Size = new System.Drawing.Size(78, 17);
            this.ewlabelTipoIVA.TabIndex = 4;
            this.ewlabelTipoIVA.Text = "Tipo de IVA:";
            // 
            // txtTipoIva
            // 
            this.txtTipoIva._Alto_Despleg_Combo = 106;
            this.txtTipoIva._Ancho_Despleg_Combo = 197;
            this.txtTipoIva._AnchoCombo = 0;
            this.txtTipoIva._Autoload_Mante_FirstValue = false;
            this.txtTipoIva._CaracterAncho = ' ';
            this.txtTipoIva._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtTipoIva._CrearManteSiCodigoNoExiste = true;
            this.txtTipoIva._DescripcionError = "";
            this.txtTipoIva._DescripcionOpcional = null;
            this.txtTipoIva._EditMode = false;
            this.txtTipoIva._EsOpcionalConfigUser = false;
            this.txtTipoIva._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIva._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtTipoIva._ListaTodosCodigos")));
            this.txtTipoIva._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtTipoIva._Mostrar_Mensaje = true;
            this.txtTipoIva._MostrarBotonesAdicionales = true;
            this.txtTipoIva._PermitirConfigUser = true;
            this.txtTipoIva._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtTipoIva._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtTipoIva._TooltipParaTextBox = null;
            this.txtTipoIva._UsuarioPermiteConfigUser = false;
            this.txtTipoIva.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtTipoIva.Location = new System.Drawing.Point(155, 68);
            this.txtTipoIva.Margin = new System.Windows.Forms.Padding(2);
            this.txtTipoIva.Name = "txtTipoIva";
            this.txtTipoIva.Size = new System.Drawing.Size(330, 25);
            this.txtTipoIva.TabIndex = 3;
            this.txtTipoIva._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtTipoIva__Codigo_Cambiado);
            // 
            // txtPorcentajeProrrata
            // 
            this.txtPorcentajeProrrata._DescripcionError = "";
            this.txtPorcentajeProrrata._DescripcionOpcional = null;
            this.txtPorcentajeProrrata._EditMode = false;
            this.txtPorcentajeProrrata._ErrorValidation = false;
            this.txtPorcentajeProrrata._EsOpcionalConfigUser = false;
            this.txtPorcentajeProrrata._PermitirConfigUser = true;
            this.txtPorcentajeProrrata._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPorcentajeProrrata._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtPorcentajeProrrata._ReadOnly = false;
            this.txtPorcentajeProrrata._SelectOnEntry = false;
            this.txtPorcentajeProrrata._Tooltip = "";
            this.txtPorcentajeProrrata._UsuarioPermiteConfigUser = false;
            this.txtPorcentajeProrrata.BackColor = System.Drawing.SystemColors.Window;
            this.txtPorcentajeProrrata.DecimalPlaces = 2;
            this.txtPorcentajeProrrata.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPorcentajeProrrata.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPorcentajeProrrata.Location = new System.Drawing.Point(155, 128);
            this.txtPorcentajeProrrata.Name = "txtPorcentajeProrrata";
            this.txtPorcentajeProrrata.Size = new System.Drawing.Size(77, 24);
            this.txtPorcentajeProrrata.TabIndex = 7;
            this.txtPorcentajeProrrata.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPorcentajeProrrata.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtPorcentajeProrrata.ValueChanged += new System.EventHandler(this.txtPorcentajeProrrata_ValueChanged);
            // 
            // ewlabelPorcentajeProrrata
            // 
            this.ewlabelPorcentajeProrrata._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelPorcentajeProrrata.AutoSize = true;
            this.ewlabelPorcentajeProrrata.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPorcentajeProrrata.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelPorcentajeProrrata.Location = new System.Drawing.Point(11, 130);
            this.ewlabelPorcentajeProrrata.Name = "ewlabelPorcentajeProrrata";
            this.ewlabelPorcentajeProrrata.Size = new System.Drawing.Size(75, 17);
            this.ewlabelPorcentajeProrrata.TabIndex = 12;
            this.ewlabelPorcentajeProrrata.Text = "% prorrata:";
            // 
            // txtCuotaDeducible
            // 
            this.txtCuotaDeducible._DescripcionError = "";
            this.txtCuotaDeducible._DescripcionOpcional = null;
            this.txtCuotaDeducible._Divisa = "";
            this.txtCuotaDeducible._EditMode = false;
            this.txtCuotaDeducible._ErrorValidation = false;
            this.txtCuotaDeducible._EsOpcionalConfigUser = false;
            this.txtCuotaDeducible._PermitirConfigUser = true;
            this.txtCuotaDeducible._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCuotaDeducible._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtCuotaDeducible._ReadOnly = false;
            this.txtCuotaDeducible._SelectOnEntry = false;
            this.txtCuotaDeducible._Tooltip = "";
            this.txtCuotaDeducible._UsuarioPermiteConfigUser = false;
            this.txtCuotaDeducible.BackColor = System.Drawing.SystemColors.Window;
            this.txtCuotaDeducible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuotaDeducible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCuotaDeducible.Location = new System.Drawing.Point(704, 98);
            this.txtCuotaDeducible.Name = "txtCuotaDeducible";
            this.txtCuotaDeducible.Size = new System.Drawing.Size(120, 24);
            this.txtCuotaDeducible.TabIndex = 6;
            this.txtCuotaDeducible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCuotaDeducible.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelCuotaDeducible
            // 
            this.ewlabelCuotaDeducible._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelCuotaDeducible.AutoSize = true;
            this.ewlabelCuotaDeducible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCuotaDeducible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelCuotaDeducible.Location = new System.Drawing.Point(581, 101);
            this.ewlabelCuotaDeducible.Name = "ewlabelCuotaDeducible";
            this.ewlabelCuotaDeducible.Size = new System.Drawing.Size(106, 17);
            this.ewlabelCuotaDeducible.TabIndex = 10;
            this.ewlabelCuotaDeducible.Text = "Cuota deducible:";
            // 
            // txtCuotaSoportada
            // 
            this.txtCuotaSoportada._DescripcionError = "";
            this.txtCuotaSoportada._DescripcionOpcional = null;
            this.txtCuotaSoportada._Divisa = "";
            this.txtCuotaSoportada._EditMode = false;
            this.txtCuotaSoportada._ErrorValidation = false;
            this.txtCuotaSoportada._EsOpcionalConfigUser = false;
            this.txtCuotaSoportada._PermitirConfigUser = true;
            this.txtCuotaSoportada._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCuotaSoportada._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtCuotaSoportada._ReadOnly = false;
            this.txtCuotaSoportada._SelectOnEntry = false;
            this.txtCuotaSoportada._Tooltip = "";
            this.txtCuotaSoportada._UsuarioPermiteConfigUser = false;
            this.txtCuotaSoportada.BackColor = System.Drawing.SystemColors.Window;
            this.txtCuotaSoportada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuotaSoportada.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCuotaSoportada.Location = new System.Drawing.Point(433, 98);
            this.txtCuotaSoportada.Name = "txtCuotaSoportada";
            this.txtCuotaSoportada.Size = new System.Drawing.Size(120, 24);
            this.txtCuotaSoportada.TabIndex = 5;
            this.txtCuotaSoportada.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCuotaSoportada.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelCuotaSoportada
            // 
            this.ewlabelCuotaSoportada._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelCuotaSoportada.AutoSize = true;
            this.ewlabelCuotaSoportada.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCuotaSoportada.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelCuotaSoportada.Location = new System.Drawing.Point(310, 101);
            this.ewlabelCuotaSoportada.Name = "ewlabelCuotaSoportada";
            this.ewlabelCuotaSoportada.Size = new System.Drawing.Size(110, 17);
            this.ewlabelCuotaSoportada.TabIndex = 8;
            this.ewlabelCuotaSoportada.Text = "Cuota soportada:";
            // 
            // txtFacturaCompra
            // 
            this.txtFacturaCompra._Documento = null;
            this.txtFacturaCompra._Factura = "";
            this.txtFacturaCompra._Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaCompra._Numero = "";
            this.txtFacturaCompra._ReadOnly = false;
            this.txtFacturaCompra.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaCompra.Location = new System.Drawing.Point(155, 37);
            this.txtFacturaCompra.Margin = new System.Windows.Forms.Padding(0);
            this.txtFacturaCompra.Name = "txtFacturaCompra";
            this.txtFacturaCompra.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFacturaCompra.Size = new System.Drawing.Size(150, 25);
            this.txtFacturaCompra.TabIndex = 1;
            // 
            // txtProveedor
            // 
            this.txtProveedor._Alto_Despleg_Combo = 106;
            this.txtProveedor._Ancho_Despleg_Combo = 197;
            this.txtProveedor._AnchoCombo = 0;
            this.txtProveedor._Autoload_Mante_FirstValue = false;
            this.txtProveedor._CaracterAncho = ' ';
            this.txtProveedor._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtProveedor._CrearManteSiCodigoNoExiste = true;
            this.txtProveedor._DescripcionError = "";
            this.txtProveedor._DescripcionOpcional = null;
            this.txtProveedor._Documento = null;
            this.txtProveedor._EditMode = false;
            this.txtProveedor._EsOpcionalConfigUser = false;
            this.txtProveedor._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtProveedor._ListaTodosCodigos")));
            this.txtProveedor._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtProveedor._Mostrar_Mensaje = true;
            this.txtProveedor._PermitirConfigUser = true;
            this.txtProveedor._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtProveedor._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtProveedor._UsuarioPermiteConfigUser = false;
            this.txtProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtProveedor.Location = new System.Drawing.Point(155, 7);
            this.txtProveedor.Margin = new System.Windows.Forms.Padding(2);
            this.txtProveedor.Name = "txtProveedor";
            this.txtProveedor.Size = new System.Drawing.Size(511, 25);
            this.txtProveedor.TabIndex = 0;
            // 
            // txtBaseImponible
            // 
            this.txtBaseImponible._DescripcionError = "";
            this.txtBaseImponible._DescripcionOpcional = null;
            this.txtBaseImponible._Divisa = "";
            this.txtBaseImponible._EditMode = false;
            this.txtBaseImponible._ErrorValidation = false;
            this.txtBaseImponible._EsOpcionalConfigUser = false;
            this.txtBaseImponible._PermitirConfigUser = true;
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtBaseImponible._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtBaseImponible._ReadOnly = false;
            this.txtBaseImponible._SelectOnEntry = false;
            this.txtBaseImponible._Tooltip = "";
            this.txtBaseImponible._UsuarioPermiteConfigUser = false;
            this.txtBaseImponible.BackColor = System.Drawing.SystemColors.Window;
            this.txtBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBaseImponible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseImponible.Location = new System.Drawing.Point(155, 98);
            this.txtBaseImponible.Name = "txtBaseImponible";
            this.txtBaseImponible.Size = new System.Drawing.Size(120, 24);
            this.txtBaseImponible.TabIndex = 4;
            this.txtBaseImponible.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBaseImponible.Value = new decimal(new int[] { 0, 0, 0, 0 });
            this.txtBaseImponible.ValueChanged += new System.EventHandler(this.txtBaseImponible_ValueChanged);
            // 
            // ewlabelBaseImponible
            // 
            this.ewlabelBaseImponible._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelBaseImponible.AutoSize = true;
            this.ewlabelBaseImponible.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelBaseImponible.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelBaseImponible.Location = new System.Drawing.Point(11, 101);
            this.ewlabelBaseImponible.Name = "ewlabelBaseImponible";
            this.ewlabelBaseImponible.Size = new System.Drawing.Size(100, 17);
            this.ewlabelBaseImponible.TabIndex = 6;
            this.ewlabelBaseImponible.Text = "Base imponible:";
            // 
            // ewlabelFacturaCompra
            // 
            this.ewlabelFacturaCompra._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelFacturaCompra.AutoSize = true;
            this.ewlabelFacturaCompra.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFacturaCompra.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFacturaCompra.Location = new System.Drawing.Point(11, 40);
            this.ewlabelFacturaCompra.Name = "ewlabelFacturaCompra";
            this.ewlabelFacturaCompra.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFacturaCompra.TabIndex = 0;
            this.ewlabelFacturaCompra.Text = "Factura:";
            // 
            // ewlabelProveedor
            // 
            this.ewlabelProveedor._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelProveedor.AutoSize = true;
            this.ewlabelProveedor.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelProveedor.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelProveedor.Location = new System.Drawing.Point(11, 10);
            this.ewlabelProveedor.Name = "ewlabelProveedor";
            this.ewlabelProveedor.Size = new System.Drawing.Size(72, 17);
            this.ewlabelProveedor.TabIndex = 2;
            this.ewlabelProveedor.Text = "Proveedor:";
            // 
            // tabPageEntrega
            // 
            this.tabPageEntrega.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageEntrega.Controls.Add(this.ewFlowPanelEntrega);
            this.tabPageEntrega.Location = new System.Drawing.Point(4, 25);
            this.tabPageEntrega.Name = "tabPageEntrega";
            this.tabPageEntrega.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageEntrega.Size = new System.Drawing.Size(992, 407);
            this.tabPageEntrega.TabIndex = 1;
            this.tabPageEntrega.Text = "Datos de la entrega del bien";
            // 
            // ewFlowPanelEntrega
            // 
            this.ewFlowPanelEntrega.AutoSize = true;
            this.ewFlowPanelEntrega.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelEntrega.Controls.Add(this.ewFlowPanelEntregaDatos);
            this.ewFlowPanelEntrega.Controls.Add(this.ewFlowPanelGeneralesOpciones);
            this.ewFlowPanelEntrega.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelEntrega.Location = new System.Drawing.Point(3, 3);
            this.ewFlowPanelEntrega.Name = "ewFlowPanelEntrega";
            this.ewFlowPanelEntrega.Padding = new System.Windows.Forms.Padding(2);
            this.ewFlowPanelEntrega.Size = new System.Drawing.Size(986, 401);
            this.ewFlowPanelEntrega.TabIndex = 0;
            // 
            // ewFlowPanelEntregaDatos
            // 
            this.ewFlowPanelEntregaDatos.AutoSize = true;
            this.ewFlowPanelEntregaDatos.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelEntregaDatos.Controls.Add(this.ewPanelEntregaDatos);
            this.ewFlowPanelEntregaDatos.Controls.Add(this.ewpanelEntrega);
            this.ewFlowPanelEntregaDatos.Controls.Add(this.ewpanelFamilia);
            this.ewFlowPanelEntregaDatos.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowPanelEntregaDatos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelEntregaDatos.Location = new System.Drawing.Point(5, 5);
            this.ewFlowPanelEntregaDatos.Name = "ewFlowPanelEntregaDatos";
            this.ewFlowPanelEntregaDatos.Size = new System.Drawing.Size(980, 198);
            this.ewFlowPanelEntregaDatos.TabIndex = 4;
            // 
            // ewPanelEntregaDatos
            // 
            this.ewPanelEntregaDatos._Panel.AllowDrop = true;
            this.ewPanelEntregaDatos._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelEntregaDatos._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelEntregaDatos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelEntregaDatos._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelEntregaDatos._Panel.Name = "_Panel";
            this.ewPanelEntregaDatos._Panel.Size = new System.Drawing.Size(980, 65535);
            this.ewPanelEntregaDatos._Panel.TabIndex = 1;
            this.ewPanelEntregaDatos._Titulo = "Datos de la entrega";
            this.ewPanelEntregaDatos.AllowDrop = true;
            this.ewPanelEntregaDatos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelEntregaDatos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelEntregaDatos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelEntregaDatos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelEntregaDatos.Name = "ewPanelEntregaDatos";
            this.ewPanelEntregaDatos.Size = new System.Drawing.Size(980, 25);
            this.ewPanelEntregaDatos.TabIndex = 0;
            this.ewPanelEntregaDatos.TabStop = false;
            // 
            // ewpanelEntrega
            // 
            this.ewpanelEntrega.AutoSize = true;
            this.ewpanelEntrega.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelEntrega.Controls.Add(this.txtClienteVenta);
            this.ewpanelEntrega.Controls.Add(this.ewlabel3);
            this.ewpanelEntrega.Controls.Add(this.ewInfoVenta);
            this.ewpanelEntrega.Controls.Add(this.btBrowFacturasVenta);
            this.ewpanelEntrega.Controls.Add(this.txtPorcentajeProrrataVenta);
            this.ewpanelEntrega.Controls.Add(this.ewlabelPorcentajeProrrataVenta);
            this.ewpanelEntrega.Controls.Add(this.ewlabelIdentificacion);
            this.ewpanelEntrega.Controls.Add(this.cmbIdentificacion);
            this.ewpanelEntrega.Controls.Add(this.txtFacturaVenta);
            this.ewpanelEntrega.Controls.Add(this.ewlabelFacturaVenta);
            this.ewpanelEntrega.Controls.Add(this.txtCuotaRepercutida);
            this.ewpanelEntrega.Controls.Add(this.ewlabelCuotaRepercutida);
            this.ewpanelEntrega.Controls.Add(this.txtBaseImponibleVenta);
            this.ewpanelEntrega.Controls.Add(this.ewlabelBaseImponibleVenta);
            this.ewpanelEntrega.Controls.Add(this.txtFechaEntrega);
            this.ewpanelEntrega.Controls.Add(this.ewlabelFechaEntrega);
            this.ewpanelEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelEntrega.Location = new System.Drawing.Point(3, 28);
            this.ewpanelEntrega.Name = "ewpanelEntrega";
            this.ewpanelEntrega.Size = new System.Drawing.Size(695, 161);
            this.ewpanelEntrega.TabIndex = 1;
            // 
            // txtClienteVenta
            // 
            this.txtClienteVenta._Alto_Despleg_Combo = 106;
            this.txtClienteVenta._Ancho_Despleg_Combo = 197;
            this.txtClienteVenta._AnchoCombo = 0;
            this.txtClienteVenta._Autoload_Mante_FirstValue = false;
            this.txtClienteVenta._CaracterAncho = ' ';
            this.txtClienteVenta._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtClienteVenta._CrearManteSiCodigoNoExiste = true;
            this.txtClienteVenta._DescripcionError = "";
            this.txtClienteVenta._DescripcionOpcional = null;
            this.txtClienteVenta._Documento = null;
            this.txtClienteVenta._EditMode = false;
            this.txtClienteVenta._EsOpcionalConfigUser = false;
            this.txtClienteVenta._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteVenta._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtClienteVenta._ListaTodosCodigos")));
            this.txtClienteVenta._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtClienteVenta._Mostrar_Mensaje = true;
            this.txtClienteVenta._PermitirConfigUser = true;
            this.txtClienteVenta._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtClienteVenta._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtClienteVenta._UsuarioPermiteConfigUser = false;
            this.txtClienteVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtClienteVenta.Location = new System.Drawing.Point(155, 8);
            this.txtClienteVenta.Margin = new System.Windows.Forms.Padding(2);
            this.txtClienteVenta.Name = "txtClienteVenta";
            this.txtClienteVenta.Size = new System.Drawing.Size(392, 25);
            this.txtClienteVenta.TabIndex = 1;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new System.Drawing.Point(11, 10);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(50, 17);
            this.ewlabel3.TabIndex = 0;
            this.ewlabel3.Text = "Cliente:";
            // 
            // ewInfoVenta
            // 
            this.ewInfoVenta.Location = new System.Drawing.Point(398, 43);
            this.ewInfoVenta.Name = "ewInfoVenta";
            this.ewInfoVenta.Size = new System.Drawing.Size(28, 25);
            this.ewInfoVenta.TabIndex = 16;
            this.ewInfoVenta.TabStop = false;
            this.ewInfoVenta.Visible = false;
            // 
            // btBrowFacturasVenta
            // 
            this.btBrowFacturasVenta._Campo_Predet = "FACTURA";
            this.btBrowFacturasVenta._Campos = "ejercicio,factura,siiframod,fecha,bimpo,iva,recargo";
            this.btBrowFacturasVenta._Clave = "ejercicio,factura,siiframod,fecha,bimpo,iva,recargo";
            this.btBrowFacturasVenta._DataBase = "GESTION";
            this.btBrowFacturasVenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.btBrowFacturasVenta._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBrowFacturasVenta._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.btBrowFacturasVenta._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.btBrowFacturasVenta._Tabla = "IVAREPER";
            this.btBrowFacturasVenta._Titulo = "Listado de rectificaciones";
            this.btBrowFacturasVenta._Titulos_Campos = "Ejercicio,Factura,Factura original,Fecha,Base ,,Recargo";
            this.btBrowFacturasVenta._Tooltip = "";
            this.btBrowFacturasVenta.FlatAppearance.BorderSize = 0;
            this.btBrowFacturasVenta.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btBrowFacturasVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBrowFacturasVenta.Image = ((System.Drawing.Image)(resources.GetObject("btBrowFacturasVenta.Image")));
            this.btBrowFacturasVenta.Location = new System.Drawing.Point(361, 38);
            this.btBrowFacturasVenta.Name = "btBrowFacturasVenta";
            this.btBrowFacturasVenta.NombreMantenimiento = "";
            this.btBrowFacturasVenta.Size = new System.Drawing.Size(31, 25);
            this.btBrowFacturasVenta.TabIndex = 4;
            this.btBrowFacturasVenta.UseVisualStyleBackColor = true;
            // 
            // txtPorcentajeProrrataVenta
            // 
            this.txtPorcentajeProrrataVenta._DescripcionError = "";
            this.txtPorcentajeProrrataVenta._DescripcionOpcional = null;
            this.txtPorcentajeProrrataVenta._EditMode = false;
            this.txtPorcentajeProrrataVenta._ErrorValidation = false;
            this.txtPorcentajeProrrataVenta._EsOpcionalConfigUser = false;
            this.txtPorcentajeProrrataVenta._PermitirConfigUser = true;
            this.txtPorcentajeProrrataVenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtPorcentajeProrrataVenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtPorcentajeProrrataVenta._ReadOnly = false;
            this.txtPorcentajeProrrataVenta._SelectOnEntry = false;
            this.txtPorcentajeProrrataVenta._Tooltip = "";
            this.txtPorcentajeProrrataVenta._UsuarioPermiteConfigUser = false;
            this.txtPorcentajeProrrataVenta.BackColor = System.Drawing.SystemColors.Window;
            this.txtPorcentajeProrrataVenta.DecimalPlaces = 2;
            this.txtPorcentajeProrrataVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPorcentajeProrrataVenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtPorcentajeProrrataVenta.Location = new System.Drawing.Point(615, 134);
            this.txtPorcentajeProrrataVenta.Name = "txtPorcentajeProrrataVenta";
            this.txtPorcentajeProrrataVenta.Size = new System.Drawing.Size(77, 24);
            this.txtPorcentajeProrrataVenta.TabIndex = 14;
            this.txtPorcentajeProrrataVenta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtPorcentajeProrrataVenta.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelPorcentajeProrrataVenta
            // 
            this.ewlabelPorcentajeProrrataVenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelPorcentajeProrrataVenta.AutoSize = true;
            this.ewlabelPorcentajeProrrataVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelPorcentajeProrrataVenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelPorcentajeProrrataVenta.Location = new System.Drawing.Point(310, 136);
            this.ewlabelPorcentajeProrrataVenta.Name = "ewlabelPorcentajeProrrataVenta";
            this.ewlabelPorcentajeProrrataVenta.Size = new System.Drawing.Size(277, 17);
            this.ewlabelPorcentajeProrrataVenta.TabIndex = 13;
            this.ewlabelPorcentajeProrrataVenta.Text = "% prorrata año de la transmisión y siguientes:";
            // 
            // ewlabelIdentificacion
            // 
            this.ewlabelIdentificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelIdentificacion.AutoSize = true;
            this.ewlabelIdentificacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelIdentificacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelIdentificacion.Location = new System.Drawing.Point(11, 136);
            this.ewlabelIdentificacion.Name = "ewlabelIdentificacion";
            this.ewlabelIdentificacion.Size = new System.Drawing.Size(87, 17);
            this.ewlabelIdentificacion.TabIndex = 11;
            this.ewlabelIdentificacion.Text = "Identificación:";
            // 
            // cmbIdentificacion
            // 
            this.cmbIdentificacion._DescripcionError = "";
            this.cmbIdentificacion._DescripcionOpcional = null;
            this.cmbIdentificacion._EditMode = false;
            this.cmbIdentificacion._ErrorValidation = false;
            this.cmbIdentificacion._EsOpcionalConfigUser = false;
            this.cmbIdentificacion._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.cmbIdentificacion._PermitirConfigUser = true;
            this.cmbIdentificacion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbIdentificacion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbIdentificacion._UsuarioPermiteConfigUser = false;
            this.cmbIdentificacion.BackColor = System.Drawing.SystemColors.Window;
            this.cmbIdentificacion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbIdentificacion.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbIdentificacion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbIdentificacion.FormattingEnabled = true;
            this.cmbIdentificacion.Location = new System.Drawing.Point(155, 133);
            this.cmbIdentificacion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cmbIdentificacion.Name = "cmbIdentificacion";
            this.cmbIdentificacion.Size = new System.Drawing.Size(135, 24);
            this.cmbIdentificacion.TabIndex = 12;
            this.cmbIdentificacion.SelectedIndexChanged += new System.EventHandler(this.cmbIdentificacion_SelectedIndexChanged);
            // 
            // txtFacturaVenta
            // 
            this.txtFacturaVenta._Documento = null;
            this.txtFacturaVenta._EnabledLetra = true;
            this.txtFacturaVenta._Factura = "";
            this.txtFacturaVenta._Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaVenta._Letra = "";
            this.txtFacturaVenta._Numero = "";
            this.txtFacturaVenta._ReadOnly = false;
            this.txtFacturaVenta._Valor_Vacio = true;
            this.txtFacturaVenta.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFacturaVenta.Location = new System.Drawing.Point(153, 36);
            this.txtFacturaVenta.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.txtFacturaVenta.MinimumSize = new System.Drawing.Size(0, 26);
            this.txtFacturaVenta.Name = "txtFacturaVenta";
            this.txtFacturaVenta.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.txtFacturaVenta.Size = new System.Drawing.Size(210, 28);
            this.txtFacturaVenta.TabIndex = 3;
            // 
            // ewlabelFacturaVenta
            // 
            this.ewlabelFacturaVenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelFacturaVenta.AutoSize = true;
            this.ewlabelFacturaVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFacturaVenta.Location = new System.Drawing.Point(11, 41);
            this.ewlabelFacturaVenta.Name = "ewlabelFacturaVenta";
            this.ewlabelFacturaVenta.Size = new System.Drawing.Size(53, 17);
            this.ewlabelFacturaVenta.TabIndex = 2;
            this.ewlabelFacturaVenta.Text = "Factura:";
            // 
            // txtCuotaRepercutida
            // 
            this.txtCuotaRepercutida._DescripcionError = "";
            this.txtCuotaRepercutida._DescripcionOpcional = null;
            this.txtCuotaRepercutida._Divisa = "";
            this.txtCuotaRepercutida._EditMode = false;
            this.txtCuotaRepercutida._ErrorValidation = false;
            this.txtCuotaRepercutida._EsOpcionalConfigUser = false;
            this.txtCuotaRepercutida._PermitirConfigUser = true;
            this.txtCuotaRepercutida._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtCuotaRepercutida._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtCuotaRepercutida._ReadOnly = false;
            this.txtCuotaRepercutida._SelectOnEntry = false;
            this.txtCuotaRepercutida._Tooltip = "";
            this.txtCuotaRepercutida._UsuarioPermiteConfigUser = false;
            this.txtCuotaRepercutida.BackColor = System.Drawing.SystemColors.Window;
            this.txtCuotaRepercutida.DecimalPlaces = 2;
            this.txtCuotaRepercutida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuotaRepercutida.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtCuotaRepercutida.Location = new System.Drawing.Point(433, 101);
            this.txtCuotaRepercutida.Name = "txtCuotaRepercutida";
            this.txtCuotaRepercutida.Size = new System.Drawing.Size(120, 24);
            this.txtCuotaRepercutida.TabIndex = 10;
            this.txtCuotaRepercutida.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtCuotaRepercutida.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelCuotaRepercutida
            // 
            this.ewlabelCuotaRepercutida._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelCuotaRepercutida.AutoSize = true;
            this.ewlabelCuotaRepercutida.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCuotaRepercutida.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelCuotaRepercutida.Location = new System.Drawing.Point(310, 104);
            this.ewlabelCuotaRepercutida.Name = "ewlabelCuotaRepercutida";
            this.ewlabelCuotaRepercutida.Size = new System.Drawing.Size(116, 17);
            this.ewlabelCuotaRepercutida.TabIndex = 9;
            this.ewlabelCuotaRepercutida.Text = "Cuota repercutida:";
            // 
            // txtBaseImponibleVenta
            // 
            this.txtBaseImponibleVenta._DescripcionError = "";
            this.txtBaseImponibleVenta._DescripcionOpcional = null;
            this.txtBaseImponibleVenta._Divisa = "";
            this.txtBaseImponibleVenta._EditMode = false;
            this.txtBaseImponibleVenta._ErrorValidation = false;
            this.txtBaseImponibleVenta._EsOpcionalConfigUser = false;
            this.txtBaseImponibleVenta._PermitirConfigUser = true;
            this.txtBaseImponibleVenta._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(199, 56, 79);
            this.txtBaseImponibleVenta._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(255, 181, 0);
            this.txtBaseImponibleVenta._ReadOnly = false;
            this.txtBaseImponibleVenta._SelectOnEntry = false;
            this.txtBaseImponibleVenta._Tooltip = "";
            this.txtBaseImponibleVenta._UsuarioPermiteConfigUser = false;
            this.txtBaseImponibleVenta.BackColor = System.Drawing.SystemColors.Window;
            this.txtBaseImponibleVenta.DecimalPlaces = 2;
            this.txtBaseImponibleVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtBaseImponibleVenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBaseImponibleVenta.Location = new System.Drawing.Point(155, 101);
            this.txtBaseImponibleVenta.Name = "txtBaseImponibleVenta";
            this.txtBaseImponibleVenta.Size = new System.Drawing.Size(120, 24);
            this.txtBaseImponibleVenta.TabIndex = 8;
            this.txtBaseImponibleVenta.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtBaseImponibleVenta.Value = new decimal(new int[] { 0, 0, 0, 0 });
            // 
            // ewlabelBaseImponibleVenta
            // 
            this.ewlabelBaseImponibleVenta._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelBaseImponibleVenta.AutoSize = true;
            this.ewlabelBaseImponibleVenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelBaseImponibleVenta.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelBaseImponibleVenta.Location = new System.Drawing.Point(11, 104);
            this.ewlabelBaseImponibleVenta.Name = "ewlabelBaseImponibleVenta";
            this.ewlabelBaseImponibleVenta.Size = new System.Drawing.Size(100, 17);
            this.ewlabelBaseImponibleVenta.TabIndex = 7;
            this.ewlabelBaseImponibleVenta.Text = "Base imponible:";
            // 
            // txtFechaEntrega
            // 
            this.txtFechaEntrega._ErrorValidation = false;
            this.txtFechaEntrega._FechaFinIntervalo = new System.DateTime(0L);
            this.txtFechaEntrega._FechaIniIntervalo = new System.DateTime(0L);
            this.txtFechaEntrega._Intervalo_Ejercicio = false;
            this.txtFechaEntrega.CalendarTitleBackColor = System.Drawing.SystemColors.Window;
            this.txtFechaEntrega.Checked = false;
            this.txtFechaEntrega.CustomFormat = "dd'/'MM'/'yyyy";
            this.txtFechaEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaEntrega.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaEntrega.Location = new System.Drawing.Point(155, 70);
            this.txtFechaEntrega.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtFechaEntrega.Name = "txtFechaEntrega";
            this.txtFechaEntrega.Size = new System.Drawing.Size(120, 24);
            this.txtFechaEntrega.TabIndex = 6;
            // 
            // ewlabelFechaEntrega
            // 
            this.ewlabelFechaEntrega._Localizacion = brinoria.interficies.LocalizacionOpcion.Si;
            this.ewlabelFechaEntrega.AutoSize = true;
            this.ewlabelFechaEntrega.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFechaEntrega.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelFechaEntrega.Location = new System.Drawing.Point(11, 73);
            this.ewlabelFechaEntrega.Name = "ewlabelFechaEntrega";
            this.ewlabelFechaEntrega.Size = new System.Drawing.Size(56, 17);
            this.ewlabelFechaEntrega.TabIndex = 5;
            this.ewlabelFechaEntrega.Text = "Entrega:";
            // 
            // ewpanelFamilia
            // 
            this.ewpanelFamilia.AutoSize = true;
            this.ewpanelFamilia.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelFamilia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFamilia.Location = new System.Drawing.Point(3, 195);
            this.ewpanelFamilia.Name = "ewpanelFamilia";
            this.ewpanelFamilia.Size = new System.Drawing.Size(0, 0);
            this.ewpanelFamilia.TabIndex = 2;
            // 
            // ewFlowPanelGeneralesOpciones
            // 
            this.ewFlowPanelGeneralesOpciones.AutoSize = true;
            this.ewFlowPanelGeneralesOpciones.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelGeneralesOpciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelGeneralesOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelGeneralesOpciones.Location = new System.Drawing.Point(5, 209);
            this.ewFlowPanelGeneralesOpciones.Name = "ewFlowPanelGeneralesOpciones";
            this.ewFlowPanelGeneralesOpciones.Size = new System.Drawing.Size(0, 0);
            this.ewFlowPanelGeneralesOpciones.TabIndex = 8;
            // 
            // tabPageRegularización
            // 
            this.tabPageRegularización.BackColor = System.Drawing.SystemColors.Control;
            this.tabPageRegularización.Controls.Add(this.ewFlowPanelRegularizacion);
            this.tabPageRegularización.Location = new System.Drawing.Point(4, 25);
            this.tabPageRegularización.Name = "tabPageRegularización";
            this.tabPageRegularización.Size = new System.Drawing.Size(992, 407);
            this.tabPageRegularización.TabIndex = 2;
            this.tabPageRegularización.Text = "Regularización de bienes de inversión";
            // 
            // ewFlowPanelRegularizacion
            // 
            this.ewFlowPanelRegularizacion.AutoSize = true;
            this.ewFlowPanelRegularizacion.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelRegularizacion.Controls.Add(this.ewFlowPanelHistorico);
            this.ewFlowPanelRegularizacion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowPanelRegularizacion.Location = new System.Drawing.Point(0, 0);
            this.ewFlowPanelRegularizacion.Name = "ewFlowPanelRegularizacion";
            this.ewFlowPanelRegularizacion.Padding = new System.Windows.Forms.Padding(2);
            this.ewFlowPanelRegularizacion.Size = new System.Drawing.Size(992, 407);
            this.ewFlowPanelRegularizacion.TabIndex = 8;
            // 
            // ewFlowPanelHistorico
            // 
            this.ewFlowPanelHistorico.AutoSize = true;
            this.ewFlowPanelHistorico.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowPanelHistorico.Controls.Add(this.ewPanelHistorico);
            this.ewFlowPanelHistorico.Controls.Add(this.ewpanelGrid);
            this.ewFlowPanelHistorico.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowPanelHistorico.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelHistorico.Location = new System.Drawing.Point(5, 5);
            this.ewFlowPanelHistorico.Name = "ewFlowPanelHistorico";
            this.ewFlowPanelHistorico.Size = new System.Drawing.Size(980, 327);
            this.ewFlowPanelHistorico.TabIndex = 4;
            // 
            // ewPanelHistorico
            // 
            this.ewPanelHistorico._Panel.AllowDrop = true;
            this.ewPanelHistorico._Panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelHistorico._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelHistorico._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHistorico._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelHistorico._Panel.Name = "_Panel";
            this.ewPanelHistorico._Panel.Size = new System.Drawing.Size(980, 65535);
            this.ewPanelHistorico._Panel.TabIndex = 1;
            this.ewPanelHistorico._Titulo = "Histórico de regularizaciones";
            this.ewPanelHistorico.AllowDrop = true;
            this.ewPanelHistorico.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelHistorico.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelHistorico.Location = new System.Drawing.Point(0, 0);
            this.ewPanelHistorico.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelHistorico.Name = "ewPanelHistorico";
            this.ewPanelHistorico.Size = new System.Drawing.Size(980, 25);
            this.ewPanelHistorico.TabIndex = 0;
            this.ewPanelHistorico.TabStop = false;
            // 
            // ewpanelGrid
            // 
            this.ewpanelGrid.AutoSize = true;
            this.ewpanelGrid.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelGrid.Controls.Add(this.ewgridRegularizacion);
            this.ewpanelGrid.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelGrid.Location = new System.Drawing.Point(3, 28);
            this.ewpanelGrid.Name = "ewpanelGrid";
            this.ewpanelGrid.Size = new System.Drawing.Size(492, 296);
            this.ewpanelGrid.TabIndex = 1;
            // 
            // ewgridRegularizacion
            // 
            this.ewgridRegularizacion._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridRegularizacion._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridRegularizacion._DescripcionOpcional = null;
            this.ewgridRegularizacion._EditMode = false;
            this.ewgridRegularizacion._EsOpcionalConfigUser = false;
            this.ewgridRegularizacion._PermitirConfigUser = false;
            this.ewgridRegularizacion._UsuarioPermiteConfigUser = false;
            this.ewgridRegularizacion.AllowUserToAddRows = false;
            this.ewgridRegularizacion.AllowUserToDeleteRows = false;
            this.ewgridRegularizacion.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridRegularizacion.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridRegularizacion.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridRegularizacion.EnableHeadersVisualStyles = false;
            this.ewgridRegularizacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridRegularizacion.Location = new System.Drawing.Point(0, 0);
            this.ewgridRegularizacion.Name = "ewgridRegularizacion";
            this.ewgridRegularizacion.RowHeadersVisible = false;
            this.ewgridRegularizacion.Size = new System.Drawing.Size(489, 293);
            this.ewgridRegularizacion.TabIndex = 7;
            // 
            // PartidasPaginaIdentificacion
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewtabProrrata);
            this.Name = "PartidasPaginaIdentificacion";
            this.Size = new System.Drawing.Size(1000, 436);
            this.ewtabProrrata.ResumeLayout(false);
            this.tabPageIdentificacion.ResumeLayout(false);
            this.tabPageIdentificacion.PerformLayout();
            this.ewFlowDatosIdentificacion.ResumeLayout(false);
            this.ewFlowDatosIdentificacion.PerformLayout();
            this.ewFlowDatosIdentificacionGeneral.ResumeLayout(false);
            this.ewFlowDatosIdentificacionGeneral.PerformLayout();
            this.ewPanelDatosGenerales.ResumeLayout(false);
            this.ewPanelTitulo.ResumeLayout(false);
            this.ewPanelTitulo.PerformLayout();
            this.ewPanelTipoBien.ResumeLayout(false);
            this.ewPanelTipoBien.PerformLayout();
            this.ewPanelTipoVehiculo.ResumeLayout(false);
            this.ewPanelTipoVehiculo.PerformLayout();
            this.ewPanelNumero.ResumeLayout(false);
            this.ewPanelNumero.PerformLayout();
            this.ewPanelMatricula.ResumeLayout(false);
            this.ewPanelMatricula.PerformLayout();
            this.ewPanelValorSuelo.ResumeLayout(false);
            this.ewPanelValorSuelo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorSuelo)).EndInit();
            this.ewPanelValorConstruccion.ResumeLayout(false);
            this.ewPanelValorConstruccion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtValorConstruccion)).EndInit();
            this.exPanelReferenciaCatastral.ResumeLayout(false);
            this.exPanelReferenciaCatastral.PerformLayout();
            this.ewPanelOtrosDatos.ResumeLayout(false);
            this.ewPanelOtrosDatos.PerformLayout();
            this.tabPageAdquisicion.ResumeLayout(false);
            this.tabPageAdquisicion.PerformLayout();
            this.ewFlowPanelAdquisicion.ResumeLayout(false);
            this.ewFlowPanelAdquisicion.PerformLayout();
            this.ewFlowAdquisicionGeneral.ResumeLayout(false);
            this.ewFlowAdquisicionGeneral.PerformLayout();
            this.ewPanelAquisicionGeneral.ResumeLayout(false);
            this.ewpanelGeneral.ResumeLayout(false);
            this.ewpanelGeneral.PerformLayout();
            this.ewFlowAdquisicionCompra.ResumeLayout(false);
            this.ewFlowAdquisicionCompra.PerformLayout();
            this.ewPanelAdquisicionCompra.ResumeLayout(false);
            this.ewpanelCompra.ResumeLayout(false);
            this.ewpanelCompra.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewInfoCompra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeProrrata)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuotaDeducible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuotaSoportada)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseImponible)).EndInit();
            this.tabPageEntrega.ResumeLayout(false);
            this.tabPageEntrega.PerformLayout();
            this.ewFlowPanelEntrega.ResumeLayout(false);
            this.ewFlowPanelEntrega.PerformLayout();
            this.ewFlowPanelEntregaDatos.ResumeLayout(false);
            this.ewFlowPanelEntregaDatos.PerformLayout();
            this.ewPanelEntregaDatos.ResumeLayout(false);
            this.ewpanelEntrega.ResumeLayout(false);
            this.ewpanelEntrega.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewInfoVenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPorcentajeProrrataVenta)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCuotaRepercutida)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBaseImponibleVenta)).EndInit();
            this.tabPageRegularización.ResumeLayout(false);
            this.tabPageRegularización.PerformLayout();
            this.ewFlowPanelRegularizacion.ResumeLayout(false);
            this.ewFlowPanelRegularizacion.PerformLayout();
            this.ewFlowPanelHistorico.ResumeLayout(false);
            this.ewFlowPanelHistorico.PerformLayout();
            this.ewPanelHistorico.ResumeLayout(false);
            this.ewpanelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridRegularizacion)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
