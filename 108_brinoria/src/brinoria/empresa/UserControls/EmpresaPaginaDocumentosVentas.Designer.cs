// Written from its callers: the designer part of EmpresaPaginaDocumentosVentas, which declares
// its controls in EmpresaPaginaDocumentosVentas.cs and calls InitializeComponent there, but holds
// no InitializeComponent. It creates those controls and nests them by the names of their panels
// and tabs (default values, options, risk); the captions follow the names the code shows.
namespace brinoria.empresa.UserControls
{
    partial class EmpresaPaginaDocumentosVentas
    {
        private void InitializeComponent()
        {
            this.ewpanelDocVentas = new brinoria.objetos.ewpanel();
            this.ewtabcontrolDocumentosVentas = new brinoria.objetos.ewtabcontrol();
            this.tabPageValoresDefecto = new System.Windows.Forms.TabPage();
            this.tabPageRiesgo = new System.Windows.Forms.TabPage();
            this.ewPanelTitulo33 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTituloValDefecto = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowPanelOpcionesValores = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelOpcionesValoresVendedor = new brinoria.objetos.ewpanel();
            this.ewlabel61 = new brinoria.objetos.ewlabel();
            this.txtVendedorDefecto = new brinoria.txtbox.UserControls.txtVendedor();
            this.ewPanelOpcionesValoresTarifa = new brinoria.objetos.ewpanel();
            this.ewlabelTarifaPret = new brinoria.objetos.ewlabel();
            this.txtTarifaPret = new brinoria.txtbox.UserControls.txtTarifa();
            this.ewPanelOpcionesValoresTipoPortes = new brinoria.objetos.ewpanel();
            this.ewLabelTipoIVAPortes = new brinoria.objetos.ewlabel();
            this.txtTipoIvaPortesVentas = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewPanelOpcionesValoresImportePortesClientes = new brinoria.objetos.ewpanel();
            this.ewLblTextoDivImpPorCli = new brinoria.objetos.ewlabel();
            this.ewlabel106 = new brinoria.objetos.ewlabel();
            this.txtvalportes = new brinoria.objetos.ewnumericupdown();
            this.ewPanelOpcionesValoresTipoIvaSinCod = new brinoria.objetos.ewpanel();
            this.ewLabelTipoIVAArtSinCod = new brinoria.objetos.ewlabel();
            this.txtTipoIvaSinCod = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewPanelOpcionesValoresCuentaArtSinCod = new brinoria.objetos.ewpanel();
            this.ewlabel108 = new brinoria.objetos.ewlabel();
            this.txtCuentaContableArtNoCod = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewPanelOpcionesValoresColumnasDesc = new brinoria.objetos.ewpanel();
            this.ewlabel66 = new brinoria.objetos.ewlabel();
            this.spColumnasDtoVentas = new brinoria.objetos.ewnumericupdown();
            this.ewPanelOpcionesValoresSerieDefectoVentas = new brinoria.objetos.ewpanel();
            this.txtSerie = new brinoria.txtbox.UserControls.txtSerie();
            this.ewlabel74 = new brinoria.objetos.ewlabel();
            this.ewPanelOpcionesValoresDiasEntrega = new brinoria.objetos.ewpanel();
            this.ewlabel109 = new brinoria.objetos.ewlabel();
            this.spDiasEntrega = new brinoria.objetos.ewnumericupdown();
            this.ewPanelOpcionesValoresImporteMax = new brinoria.objetos.ewpanel();
            this.ewLblTextoDivImpMaxLin = new brinoria.objetos.ewlabel();
            this.ewlabel56 = new brinoria.objetos.ewlabel();
            this.spImpMaxLin = new brinoria.objetos.txtImporte();
            this.tabPageOpciones = new System.Windows.Forms.TabPage();
            this.ewPanelTituloOpciones = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelOpcionesParaCantidad = new brinoria.objetos.ewpanel();
            this.chParaCant = new brinoria.objetos.ewcheckbox();
            this.ewPanelOpcionesAlbCerrados = new brinoria.objetos.ewpanel();
            this.chAlbaranesCerradosVentas = new brinoria.objetos.ewcheckbox();
            this.ewPanelOpcionesParaPrecio = new brinoria.objetos.ewpanel();
            this.chParaPrecio = new brinoria.objetos.ewcheckbox();
            this.ewpanel12 = new brinoria.objetos.ewpanel();
            this.chPrecios = new brinoria.objetos.ewcheckbox();
            this.ewPanelOpcionesParaDescuento = new brinoria.objetos.ewpanel();
            this.chParaDescuen = new brinoria.objetos.ewcheckbox();
            this.ewPanelOpcionesTraspasarPortes = new brinoria.objetos.ewpanel();
            this.chTraspasarPortes = new brinoria.objetos.ewcheckbox();
            this.ewPanelOpcionesMarcarTodaLineas = new brinoria.objetos.ewpanel();
            this.chTraspasarTodoVentas = new brinoria.objetos.ewcheckbox();
            this.ewPanelOpcionesCostesDepositos = new brinoria.objetos.ewpanel();
            this.chCostesDeposito = new brinoria.objetos.ewcheckbox();
            this.ewFlowPanelRiesgo = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelRiesgoDias = new brinoria.objetos.ewpanel();
            this.ewlabel111 = new brinoria.objetos.ewlabel();
            this.ewNumericDiasRiesgo = new brinoria.objetos.ewnumericupdown();
            this.ewPanelRiesgoForzarVisualizacion = new brinoria.objetos.ewpanel();
            this.chForzarVisualizacionRiego = new brinoria.objetos.ewcheckbox();
            this.ewPanelRiesgoDiasRisgoFormasPago = new brinoria.objetos.ewpanel();
            this.chUtilizarDiasRiesgoFormaPao = new brinoria.objetos.ewcheckbox();
            this.ewPanelRiesgoNoPedidosLimite = new brinoria.objetos.ewpanel();
            this.chNoTenerEnCuentaPedidosLimiteCredito = new brinoria.objetos.ewcheckbox();
            this.ewPanelRiesgoPresentarRiesgoLinAlbaranes = new brinoria.objetos.ewpanel();
            this.chPresentarRiesgoLinealAlbaran = new brinoria.objetos.ewcheckbox();
            this.ewPanelRiesgoNoVisualizarRiegoClientes = new brinoria.objetos.ewpanel();
            this.chVisualizarRiesgo = new brinoria.objetos.ewcheckbox();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.chVisualizarRiesgoPresu = new brinoria.objetos.ewcheckbox();
            this.chVisualizarRiesgoPedidos = new brinoria.objetos.ewcheckbox();
            this.chVisualizarRiesgoDepositos = new brinoria.objetos.ewcheckbox();
            this.ewPanelRiesgoBloquearCuenta = new brinoria.objetos.ewpanel();
            this.chBloquearCuentaLimiteCredito = new brinoria.objetos.ewcheckbox();
            this.ewRecuadroBloquearLimite = new brinoria.objetos.ewRecuadro();
            this.chBloquearCuentaLCDepositos = new brinoria.objetos.ewcheckbox();
            this.chBloquearCuentaLCPedidos = new brinoria.objetos.ewcheckbox();
            this.chBloquearCuentaLCAlbaranes = new brinoria.objetos.ewcheckbox();
            this.chBloquearCuentaLCPresupuestos = new brinoria.objetos.ewcheckbox();
            this.configuracionTarifasAutomaticas = new brinoria.objetos.UserControls.ConfiguracionTarifasAutomaticas();
            this.ewPanelOpcionesValoresRecargoCajas = new brinoria.objetos.ewpanel();
            this.ewlblRecargoCajas = new brinoria.objetos.ewlabel();
            this.spRecargo = new brinoria.objetos.ewnumericupdown();
            this.ewFlowPanelOpcionesValores2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelSerieFacturaDirecta = new brinoria.objetos.ewpanel();
            this.txtSerieFacturaDirecta = new brinoria.txtbox.UserControls.txtSerie();
            this.ewlabelSerieFacturaDirecta = new brinoria.objetos.ewlabel();
            this.ewImgSerieFacturaDirecta = new brinoria.objetos.ewpicturebox();
            this.ewPanelOpcionesValoresSerieDefectoRectificativa = new brinoria.objetos.ewpanel();
            this.ewpicturebox1 = new brinoria.objetos.ewpicturebox();
            this.txtSerieRectificativa = new brinoria.txtbox.UserControls.txtSerieRectificativa();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanelPages1 = new brinoria.objetos.ewtablelayoutpanelPages();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewpanelTipoIvaSuplidos = new brinoria.objetos.ewpanel();
            this.ewIVASuplidos = new brinoria.objetos.ewlabel();
            this.txtIVASuplidos = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewpanelTrabajarConSuplidos = new brinoria.objetos.ewpanel();
            this.chSuplidos = new brinoria.objetos.ewcheckbox();
            this.ewpanelDocVentas.SuspendLayout();
            this.ewtabcontrolDocumentosVentas.SuspendLayout();
            this.tabPageValoresDefecto.SuspendLayout();
            this.ewtablelayoutpanelPages1.SuspendLayout();
            this.ewPanelTituloValDefecto.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewFlowPanelOpcionesValores.SuspendLayout();
            this.ewFlowPanelOpcionesValores2.SuspendLayout();
            this.ewPanelOpcionesValoresVendedor.SuspendLayout();
            this.ewPanelOpcionesValoresTarifa.SuspendLayout();
            this.ewPanelOpcionesValoresTipoPortes.SuspendLayout();
            this.ewPanelOpcionesValoresImportePortesClientes.SuspendLayout();
            this.ewPanelOpcionesValoresTipoIvaSinCod.SuspendLayout();
            this.ewPanelOpcionesValoresCuentaArtSinCod.SuspendLayout();
            this.ewPanelOpcionesValoresColumnasDesc.SuspendLayout();
            this.ewPanelOpcionesValoresRecargoCajas.SuspendLayout();
            this.ewPanelOpcionesValoresSerieDefectoVentas.SuspendLayout();
            this.ewpanelSerieFacturaDirecta.SuspendLayout();
            this.ewPanelOpcionesValoresSerieDefectoRectificativa.SuspendLayout();
            this.ewPanelOpcionesValoresDiasEntrega.SuspendLayout();
            this.ewPanelOpcionesValoresImporteMax.SuspendLayout();
            this.ewpanelTrabajarConSuplidos.SuspendLayout();
            this.ewpanelTipoIvaSuplidos.SuspendLayout();
            this.tabPageOpciones.SuspendLayout();
            this.ewPanelTituloOpciones.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.ewPanelOpcionesParaCantidad.SuspendLayout();
            this.ewPanelOpcionesParaPrecio.SuspendLayout();
            this.ewPanelOpcionesParaDescuento.SuspendLayout();
            this.ewpanel12.SuspendLayout();
            this.ewPanelOpcionesAlbCerrados.SuspendLayout();
            this.ewPanelOpcionesTraspasarPortes.SuspendLayout();
            this.ewPanelOpcionesMarcarTodaLineas.SuspendLayout();
            this.ewPanelOpcionesCostesDepositos.SuspendLayout();
            this.tabPageRiesgo.SuspendLayout();
            this.ewPanelTitulo33.SuspendLayout();
            this.ewFlowPanelRiesgo.SuspendLayout();
            this.ewPanelRiesgoDias.SuspendLayout();
            this.ewPanelRiesgoForzarVisualizacion.SuspendLayout();
            this.ewPanelRiesgoDiasRisgoFormasPago.SuspendLayout();
            this.ewPanelRiesgoNoPedidosLimite.SuspendLayout();
            this.ewPanelRiesgoPresentarRiesgoLinAlbaranes.SuspendLayout();
            this.ewPanelRiesgoNoVisualizarRiegoClientes.SuspendLayout();
            this.ewRecuadro2.SuspendLayout();
            this.ewPanelRiesgoBloquearCuenta.SuspendLayout();
            this.ewRecuadroBloquearLimite.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewpanelDocVentas
            // 
            this.ewpanelDocVentas.Controls.Add(this.ewtabcontrolDocumentosVentas);
            this.ewpanelDocVentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDocVentas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDocVentas.Name = "ewpanelDocVentas";
            // 
            // ewtabcontrolDocumentosVentas
            // 
            this.ewtabcontrolDocumentosVentas.Controls.Add(this.tabPageValoresDefecto);
            this.ewtabcontrolDocumentosVentas.Controls.Add(this.tabPageOpciones);
            this.ewtabcontrolDocumentosVentas.Controls.Add(this.tabPageRiesgo);
            this.ewtabcontrolDocumentosVentas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtabcontrolDocumentosVentas.Name = "ewtabcontrolDocumentosVentas";
            // 
            // tabPageValoresDefecto
            // 
            this.tabPageValoresDefecto.Controls.Add(this.ewtablelayoutpanelPages1);
            this.tabPageValoresDefecto.Text = "Valores por defecto";
            this.tabPageValoresDefecto.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageValoresDefecto.Name = "tabPageValoresDefecto";
            // 
            // ewtablelayoutpanelPages1
            // 
            this.ewtablelayoutpanelPages1.Controls.Add(this.ewPanelTituloValDefecto);
            this.ewtablelayoutpanelPages1.Controls.Add(this.ewpanel1);
            this.ewtablelayoutpanelPages1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanelPages1.Name = "ewtablelayoutpanelPages1";
            // 
            // ewPanelTituloValDefecto
            // 
            this.ewPanelTituloValDefecto._Panel.Controls.Add(this.ewFlowPanelOpcionesValores);
            this.ewPanelTituloValDefecto._Panel.Controls.Add(this.ewFlowPanelOpcionesValores2);
            this.ewPanelTituloValDefecto._Titulo = "Valores por defecto";
            this.ewPanelTituloValDefecto._Panel.AutoSize = true;
            this.ewPanelTituloValDefecto.AutoSize = true;
            this.ewPanelTituloValDefecto.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloValDefecto.Name = "ewPanelTituloValDefecto";
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.configuracionTarifasAutomaticas);
            this.ewpanel1.Size = new System.Drawing.Size(480, 28);
            this.ewpanel1.Name = "ewpanel1";
            this.configuracionTarifasAutomaticas.Location = new System.Drawing.Point(3, 3);
            this.configuracionTarifasAutomaticas.Name = "configuracionTarifasAutomaticas";
            // 
            // ewFlowPanelOpcionesValores
            // 
            this.ewFlowPanelOpcionesValores.Controls.Add(this.ewPanelOpcionesValoresVendedor);
            this.ewFlowPanelOpcionesValores.Controls.Add(this.ewPanelOpcionesValoresTarifa);
            this.ewFlowPanelOpcionesValores.Controls.Add(this.ewPanelOpcionesValoresTipoPortes);
            this.ewFlowPanelOpcionesValores.Controls.Add(this.ewPanelOpcionesValoresImportePortesClientes);
            this.ewFlowPanelOpcionesValores.Controls.Add(this.ewPanelOpcionesValoresTipoIvaSinCod);
            this.ewFlowPanelOpcionesValores.Controls.Add(this.ewPanelOpcionesValoresCuentaArtSinCod);
            this.ewFlowPanelOpcionesValores.Controls.Add(this.ewPanelOpcionesValoresColumnasDesc);
            this.ewFlowPanelOpcionesValores.Controls.Add(this.ewPanelOpcionesValoresRecargoCajas);
            this.ewFlowPanelOpcionesValores.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelOpcionesValores.AutoSize = true;
            this.ewFlowPanelOpcionesValores.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowPanelOpcionesValores.Name = "ewFlowPanelOpcionesValores";
            // 
            // ewFlowPanelOpcionesValores2
            // 
            this.ewFlowPanelOpcionesValores2.Controls.Add(this.ewPanelOpcionesValoresSerieDefectoVentas);
            this.ewFlowPanelOpcionesValores2.Controls.Add(this.ewpanelSerieFacturaDirecta);
            this.ewFlowPanelOpcionesValores2.Controls.Add(this.ewPanelOpcionesValoresSerieDefectoRectificativa);
            this.ewFlowPanelOpcionesValores2.Controls.Add(this.ewPanelOpcionesValoresDiasEntrega);
            this.ewFlowPanelOpcionesValores2.Controls.Add(this.ewPanelOpcionesValoresImporteMax);
            this.ewFlowPanelOpcionesValores2.Controls.Add(this.ewpanelTrabajarConSuplidos);
            this.ewFlowPanelOpcionesValores2.Controls.Add(this.ewpanelTipoIvaSuplidos);
            this.ewFlowPanelOpcionesValores2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelOpcionesValores2.AutoSize = true;
            this.ewFlowPanelOpcionesValores2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowPanelOpcionesValores2.Name = "ewFlowPanelOpcionesValores2";
            // 
            // ewPanelOpcionesValoresVendedor
            // 
            this.ewPanelOpcionesValoresVendedor.Controls.Add(this.ewlabel61);
            this.ewPanelOpcionesValoresVendedor.Controls.Add(this.txtVendedorDefecto);
            this.ewPanelOpcionesValoresVendedor.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresVendedor.Name = "ewPanelOpcionesValoresVendedor";
            this.ewlabel61.AutoSize = true;
            this.ewlabel61.Location = new System.Drawing.Point(3, 6);
            this.ewlabel61.Text = "Vendedor por defecto:";
            this.ewlabel61.Name = "ewlabel61";
            this.txtVendedorDefecto.Location = new System.Drawing.Point(220, 3);
            this.txtVendedorDefecto.Name = "txtVendedorDefecto";
            // 
            // ewPanelOpcionesValoresTarifa
            // 
            this.ewPanelOpcionesValoresTarifa.Controls.Add(this.ewlabelTarifaPret);
            this.ewPanelOpcionesValoresTarifa.Controls.Add(this.txtTarifaPret);
            this.ewPanelOpcionesValoresTarifa.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresTarifa.Name = "ewPanelOpcionesValoresTarifa";
            this.ewlabelTarifaPret.AutoSize = true;
            this.ewlabelTarifaPret.Location = new System.Drawing.Point(3, 6);
            this.ewlabelTarifaPret.Text = "Tarifa predeterminada:";
            this.ewlabelTarifaPret.Name = "ewlabelTarifaPret";
            this.txtTarifaPret.Location = new System.Drawing.Point(220, 3);
            this.txtTarifaPret.Name = "txtTarifaPret";
            // 
            // ewPanelOpcionesValoresTipoPortes
            // 
            this.ewPanelOpcionesValoresTipoPortes.Controls.Add(this.ewLabelTipoIVAPortes);
            this.ewPanelOpcionesValoresTipoPortes.Controls.Add(this.txtTipoIvaPortesVentas);
            this.ewPanelOpcionesValoresTipoPortes.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresTipoPortes.Name = "ewPanelOpcionesValoresTipoPortes";
            this.ewLabelTipoIVAPortes.AutoSize = true;
            this.ewLabelTipoIVAPortes.Location = new System.Drawing.Point(3, 6);
            this.ewLabelTipoIVAPortes.Text = "Tipo de IVA portes:";
            this.ewLabelTipoIVAPortes.Name = "ewLabelTipoIVAPortes";
            this.txtTipoIvaPortesVentas.Location = new System.Drawing.Point(220, 3);
            this.txtTipoIvaPortesVentas.Name = "txtTipoIvaPortesVentas";
            // 
            // ewPanelOpcionesValoresImportePortesClientes
            // 
            this.ewPanelOpcionesValoresImportePortesClientes.Controls.Add(this.ewlabel106);
            this.ewPanelOpcionesValoresImportePortesClientes.Controls.Add(this.txtvalportes);
            this.ewPanelOpcionesValoresImportePortesClientes.Controls.Add(this.ewLblTextoDivImpPorCli);
            this.ewPanelOpcionesValoresImportePortesClientes.Size = new System.Drawing.Size(480, 84);
            this.ewPanelOpcionesValoresImportePortesClientes.Name = "ewPanelOpcionesValoresImportePortesClientes";
            this.ewlabel106.AutoSize = true;
            this.ewlabel106.Location = new System.Drawing.Point(3, 6);
            this.ewlabel106.Text = "Importe portes clientes:";
            this.ewlabel106.Name = "ewlabel106";
            this.txtvalportes.Location = new System.Drawing.Point(220, 3);
            this.txtvalportes.Name = "txtvalportes";
            this.ewLblTextoDivImpPorCli.AutoSize = true;
            this.ewLblTextoDivImpPorCli.Location = new System.Drawing.Point(3, 6);
            this.ewLblTextoDivImpPorCli.Name = "ewLblTextoDivImpPorCli";
            // 
            // ewPanelOpcionesValoresTipoIvaSinCod
            // 
            this.ewPanelOpcionesValoresTipoIvaSinCod.Controls.Add(this.ewLabelTipoIVAArtSinCod);
            this.ewPanelOpcionesValoresTipoIvaSinCod.Controls.Add(this.txtTipoIvaSinCod);
            this.ewPanelOpcionesValoresTipoIvaSinCod.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresTipoIvaSinCod.Name = "ewPanelOpcionesValoresTipoIvaSinCod";
            this.ewLabelTipoIVAArtSinCod.AutoSize = true;
            this.ewLabelTipoIVAArtSinCod.Location = new System.Drawing.Point(3, 6);
            this.ewLabelTipoIVAArtSinCod.Text = "Tipo de IVA de conceptos varios:";
            this.ewLabelTipoIVAArtSinCod.Name = "ewLabelTipoIVAArtSinCod";
            this.txtTipoIvaSinCod.Location = new System.Drawing.Point(220, 3);
            this.txtTipoIvaSinCod.Name = "txtTipoIvaSinCod";
            // 
            // ewPanelOpcionesValoresCuentaArtSinCod
            // 
            this.ewPanelOpcionesValoresCuentaArtSinCod.Controls.Add(this.ewlabel108);
            this.ewPanelOpcionesValoresCuentaArtSinCod.Controls.Add(this.txtCuentaContableArtNoCod);
            this.ewPanelOpcionesValoresCuentaArtSinCod.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresCuentaArtSinCod.Name = "ewPanelOpcionesValoresCuentaArtSinCod";
            this.ewlabel108.AutoSize = true;
            this.ewlabel108.Location = new System.Drawing.Point(3, 6);
            this.ewlabel108.Text = "Cuenta de conceptos varios:";
            this.ewlabel108.Name = "ewlabel108";
            this.txtCuentaContableArtNoCod.Location = new System.Drawing.Point(220, 3);
            this.txtCuentaContableArtNoCod.Name = "txtCuentaContableArtNoCod";
            // 
            // ewPanelOpcionesValoresColumnasDesc
            // 
            this.ewPanelOpcionesValoresColumnasDesc.Controls.Add(this.ewlabel66);
            this.ewPanelOpcionesValoresColumnasDesc.Controls.Add(this.spColumnasDtoVentas);
            this.ewPanelOpcionesValoresColumnasDesc.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresColumnasDesc.Name = "ewPanelOpcionesValoresColumnasDesc";
            this.ewlabel66.AutoSize = true;
            this.ewlabel66.Location = new System.Drawing.Point(3, 6);
            this.ewlabel66.Text = "Columnas de descuento:";
            this.ewlabel66.Name = "ewlabel66";
            this.spColumnasDtoVentas.Location = new System.Drawing.Point(220, 3);
            this.spColumnasDtoVentas.Name = "spColumnasDtoVentas";
            // 
            // ewPanelOpcionesValoresRecargoCajas
            // 
            this.ewPanelOpcionesValoresRecargoCajas.Controls.Add(this.ewlblRecargoCajas);
            this.ewPanelOpcionesValoresRecargoCajas.Controls.Add(this.spRecargo);
            this.ewPanelOpcionesValoresRecargoCajas.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresRecargoCajas.Name = "ewPanelOpcionesValoresRecargoCajas";
            this.ewlblRecargoCajas.AutoSize = true;
            this.ewlblRecargoCajas.Location = new System.Drawing.Point(3, 6);
            this.ewlblRecargoCajas.Text = "Recargo por cajas:";
            this.ewlblRecargoCajas.Name = "ewlblRecargoCajas";
            this.spRecargo.Location = new System.Drawing.Point(220, 3);
            this.spRecargo.Name = "spRecargo";
            // 
            // ewPanelOpcionesValoresSerieDefectoVentas
            // 
            this.ewPanelOpcionesValoresSerieDefectoVentas.Controls.Add(this.ewlabel74);
            this.ewPanelOpcionesValoresSerieDefectoVentas.Controls.Add(this.txtSerie);
            this.ewPanelOpcionesValoresSerieDefectoVentas.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresSerieDefectoVentas.Name = "ewPanelOpcionesValoresSerieDefectoVentas";
            this.ewlabel74.AutoSize = true;
            this.ewlabel74.Location = new System.Drawing.Point(3, 6);
            this.ewlabel74.Text = "Serie por defecto:";
            this.ewlabel74.Name = "ewlabel74";
            this.txtSerie.Location = new System.Drawing.Point(220, 3);
            this.txtSerie.Name = "txtSerie";
            // 
            // ewpanelSerieFacturaDirecta
            // 
            this.ewpanelSerieFacturaDirecta.Controls.Add(this.ewlabelSerieFacturaDirecta);
            this.ewpanelSerieFacturaDirecta.Controls.Add(this.txtSerieFacturaDirecta);
            this.ewpanelSerieFacturaDirecta.Controls.Add(this.ewImgSerieFacturaDirecta);
            this.ewpanelSerieFacturaDirecta.Size = new System.Drawing.Size(480, 84);
            this.ewpanelSerieFacturaDirecta.Name = "ewpanelSerieFacturaDirecta";
            this.ewlabelSerieFacturaDirecta.AutoSize = true;
            this.ewlabelSerieFacturaDirecta.Location = new System.Drawing.Point(3, 6);
            this.ewlabelSerieFacturaDirecta.Text = "Serie albaranes de factura directa:";
            this.ewlabelSerieFacturaDirecta.Name = "ewlabelSerieFacturaDirecta";
            this.txtSerieFacturaDirecta.Location = new System.Drawing.Point(220, 3);
            this.txtSerieFacturaDirecta.Name = "txtSerieFacturaDirecta";
            this.ewImgSerieFacturaDirecta.Location = new System.Drawing.Point(470, 3);
            this.ewImgSerieFacturaDirecta.Name = "ewImgSerieFacturaDirecta";
            // 
            // ewPanelOpcionesValoresSerieDefectoRectificativa
            // 
            this.ewPanelOpcionesValoresSerieDefectoRectificativa.Controls.Add(this.ewlabel1);
            this.ewPanelOpcionesValoresSerieDefectoRectificativa.Controls.Add(this.txtSerieRectificativa);
            this.ewPanelOpcionesValoresSerieDefectoRectificativa.Controls.Add(this.ewpicturebox1);
            this.ewPanelOpcionesValoresSerieDefectoRectificativa.Size = new System.Drawing.Size(480, 84);
            this.ewPanelOpcionesValoresSerieDefectoRectificativa.Name = "ewPanelOpcionesValoresSerieDefectoRectificativa";
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Location = new System.Drawing.Point(3, 6);
            this.ewlabel1.Text = "Serie por defecto rectificativas:";
            this.ewlabel1.Name = "ewlabel1";
            this.txtSerieRectificativa.Location = new System.Drawing.Point(220, 3);
            this.txtSerieRectificativa.Name = "txtSerieRectificativa";
            this.ewpicturebox1.Location = new System.Drawing.Point(470, 3);
            this.ewpicturebox1.Name = "ewpicturebox1";
            // 
            // ewPanelOpcionesValoresDiasEntrega
            // 
            this.ewPanelOpcionesValoresDiasEntrega.Controls.Add(this.ewlabel109);
            this.ewPanelOpcionesValoresDiasEntrega.Controls.Add(this.spDiasEntrega);
            this.ewPanelOpcionesValoresDiasEntrega.Size = new System.Drawing.Size(480, 56);
            this.ewPanelOpcionesValoresDiasEntrega.Name = "ewPanelOpcionesValoresDiasEntrega";
            this.ewlabel109.AutoSize = true;
            this.ewlabel109.Location = new System.Drawing.Point(3, 6);
            this.ewlabel109.Text = "Días de entrega:";
            this.ewlabel109.Name = "ewlabel109";
            this.spDiasEntrega.Location = new System.Drawing.Point(220, 3);
            this.spDiasEntrega.Name = "spDiasEntrega";
            // 
            // ewPanelOpcionesValoresImporteMax
            // 
            this.ewPanelOpcionesValoresImporteMax.Controls.Add(this.ewlabel56);
            this.ewPanelOpcionesValoresImporteMax.Controls.Add(this.spImpMaxLin);
            this.ewPanelOpcionesValoresImporteMax.Controls.Add(this.ewLblTextoDivImpMaxLin);
            this.ewPanelOpcionesValoresImporteMax.Size = new System.Drawing.Size(480, 84);
            this.ewPanelOpcionesValoresImporteMax.Name = "ewPanelOpcionesValoresImporteMax";
            this.ewlabel56.AutoSize = true;
            this.ewlabel56.Location = new System.Drawing.Point(3, 6);
            this.ewlabel56.Text = "Importe máximo por línea:";
            this.ewlabel56.Name = "ewlabel56";
            this.spImpMaxLin.Location = new System.Drawing.Point(220, 3);
            this.spImpMaxLin.Name = "spImpMaxLin";
            this.ewLblTextoDivImpMaxLin.AutoSize = true;
            this.ewLblTextoDivImpMaxLin.Location = new System.Drawing.Point(3, 6);
            this.ewLblTextoDivImpMaxLin.Name = "ewLblTextoDivImpMaxLin";
            // 
            // ewpanelTrabajarConSuplidos
            // 
            this.ewpanelTrabajarConSuplidos.Controls.Add(this.chSuplidos);
            this.ewpanelTrabajarConSuplidos.Size = new System.Drawing.Size(480, 28);
            this.ewpanelTrabajarConSuplidos.Name = "ewpanelTrabajarConSuplidos";
            this.chSuplidos.AutoSize = true;
            this.chSuplidos.Location = new System.Drawing.Point(3, 3);
            this.chSuplidos.Text = "Trabajar con suplidos";
            this.chSuplidos.Name = "chSuplidos";
            // 
            // ewpanelTipoIvaSuplidos
            // 
            this.ewpanelTipoIvaSuplidos.Controls.Add(this.ewIVASuplidos);
            this.ewpanelTipoIvaSuplidos.Controls.Add(this.txtIVASuplidos);
            this.ewpanelTipoIvaSuplidos.Size = new System.Drawing.Size(480, 56);
            this.ewpanelTipoIvaSuplidos.Name = "ewpanelTipoIvaSuplidos";
            this.ewIVASuplidos.AutoSize = true;
            this.ewIVASuplidos.Location = new System.Drawing.Point(3, 6);
            this.ewIVASuplidos.Text = "Tipo de IVA suplidos:";
            this.ewIVASuplidos.Name = "ewIVASuplidos";
            this.txtIVASuplidos.Location = new System.Drawing.Point(220, 3);
            this.txtIVASuplidos.Name = "txtIVASuplidos";
            // 
            // tabPageOpciones
            // 
            this.tabPageOpciones.Controls.Add(this.ewPanelTituloOpciones);
            this.tabPageOpciones.Text = "Opciones";
            this.tabPageOpciones.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOpciones.Name = "tabPageOpciones";
            // 
            // ewPanelTituloOpciones
            // 
            this.ewPanelTituloOpciones._Panel.Controls.Add(this.ewFlowLayoutPanel2);
            this.ewPanelTituloOpciones._Titulo = "Opciones";
            this.ewPanelTituloOpciones._Panel.AutoSize = true;
            this.ewPanelTituloOpciones.AutoSize = true;
            this.ewPanelTituloOpciones.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTituloOpciones.Name = "ewPanelTituloOpciones";
            // 
            // ewFlowLayoutPanel2
            // 
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelOpcionesParaCantidad);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelOpcionesParaPrecio);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelOpcionesParaDescuento);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewpanel12);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelOpcionesAlbCerrados);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelOpcionesTraspasarPortes);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelOpcionesMarcarTodaLineas);
            this.ewFlowLayoutPanel2.Controls.Add(this.ewPanelOpcionesCostesDepositos);
            this.ewFlowLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel2.AutoSize = true;
            this.ewFlowLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowLayoutPanel2.Name = "ewFlowLayoutPanel2";
            // 
            // ewPanelOpcionesParaCantidad
            // 
            this.ewPanelOpcionesParaCantidad.Controls.Add(this.chParaCant);
            this.ewPanelOpcionesParaCantidad.Size = new System.Drawing.Size(480, 28);
            this.ewPanelOpcionesParaCantidad.Name = "ewPanelOpcionesParaCantidad";
            this.chParaCant.AutoSize = true;
            this.chParaCant.Location = new System.Drawing.Point(3, 3);
            this.chParaCant.Text = "Parar en columna cantidad";
            this.chParaCant.Name = "chParaCant";
            // 
            // ewPanelOpcionesParaPrecio
            // 
            this.ewPanelOpcionesParaPrecio.Controls.Add(this.chParaPrecio);
            this.ewPanelOpcionesParaPrecio.Size = new System.Drawing.Size(480, 28);
            this.ewPanelOpcionesParaPrecio.Name = "ewPanelOpcionesParaPrecio";
            this.chParaPrecio.AutoSize = true;
            this.chParaPrecio.Location = new System.Drawing.Point(3, 3);
            this.chParaPrecio.Text = "Parar en columna precio";
            this.chParaPrecio.Name = "chParaPrecio";
            // 
            // ewPanelOpcionesParaDescuento
            // 
            this.ewPanelOpcionesParaDescuento.Controls.Add(this.chParaDescuen);
            this.ewPanelOpcionesParaDescuento.Size = new System.Drawing.Size(480, 28);
            this.ewPanelOpcionesParaDescuento.Name = "ewPanelOpcionesParaDescuento";
            this.chParaDescuen.AutoSize = true;
            this.chParaDescuen.Location = new System.Drawing.Point(3, 3);
            this.chParaDescuen.Text = "Parar en columna descuento";
            this.chParaDescuen.Name = "chParaDescuen";
            // 
            // ewpanel12
            // 
            this.ewpanel12.Controls.Add(this.chPrecios);
            this.ewpanel12.Size = new System.Drawing.Size(480, 28);
            this.ewpanel12.Name = "ewpanel12";
            this.chPrecios.AutoSize = true;
            this.chPrecios.Location = new System.Drawing.Point(3, 3);
            this.chPrecios.Text = "Parar en precio";
            this.chPrecios.Name = "chPrecios";
            // 
            // ewPanelOpcionesAlbCerrados
            // 
            this.ewPanelOpcionesAlbCerrados.Controls.Add(this.chAlbaranesCerradosVentas);
            this.ewPanelOpcionesAlbCerrados.Size = new System.Drawing.Size(480, 28);
            this.ewPanelOpcionesAlbCerrados.Name = "ewPanelOpcionesAlbCerrados";
            this.chAlbaranesCerradosVentas.AutoSize = true;
            this.chAlbaranesCerradosVentas.Location = new System.Drawing.Point(3, 3);
            this.chAlbaranesCerradosVentas.Text = "Albaranes cerrados";
            this.chAlbaranesCerradosVentas.Name = "chAlbaranesCerradosVentas";
            // 
            // ewPanelOpcionesTraspasarPortes
            // 
            this.ewPanelOpcionesTraspasarPortes.Controls.Add(this.chTraspasarPortes);
            this.ewPanelOpcionesTraspasarPortes.Size = new System.Drawing.Size(480, 28);
            this.ewPanelOpcionesTraspasarPortes.Name = "ewPanelOpcionesTraspasarPortes";
            this.chTraspasarPortes.AutoSize = true;
            this.chTraspasarPortes.Location = new System.Drawing.Point(3, 3);
            this.chTraspasarPortes.Text = "Traspasar portes";
            this.chTraspasarPortes.Name = "chTraspasarPortes";
            // 
            // ewPanelOpcionesMarcarTodaLineas
            // 
            this.ewPanelOpcionesMarcarTodaLineas.Controls.Add(this.chTraspasarTodoVentas);
            this.ewPanelOpcionesMarcarTodaLineas.Size = new System.Drawing.Size(480, 28);
            this.ewPanelOpcionesMarcarTodaLineas.Name = "ewPanelOpcionesMarcarTodaLineas";
            this.chTraspasarTodoVentas.AutoSize = true;
            this.chTraspasarTodoVentas.Location = new System.Drawing.Point(3, 3);
            this.chTraspasarTodoVentas.Text = "Marcar todas las líneas al traspasar";
            this.chTraspasarTodoVentas.Name = "chTraspasarTodoVentas";
            // 
            // ewPanelOpcionesCostesDepositos
            // 
            this.ewPanelOpcionesCostesDepositos.Controls.Add(this.chCostesDeposito);
            this.ewPanelOpcionesCostesDepositos.Size = new System.Drawing.Size(480, 28);
            this.ewPanelOpcionesCostesDepositos.Name = "ewPanelOpcionesCostesDepositos";
            this.chCostesDeposito.AutoSize = true;
            this.chCostesDeposito.Location = new System.Drawing.Point(3, 3);
            this.chCostesDeposito.Text = "Costes de depósitos";
            this.chCostesDeposito.Name = "chCostesDeposito";
            // 
            // tabPageRiesgo
            // 
            this.tabPageRiesgo.Controls.Add(this.ewPanelTitulo33);
            this.tabPageRiesgo.Text = "Riesgo";
            this.tabPageRiesgo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageRiesgo.Name = "tabPageRiesgo";
            // 
            // ewPanelTitulo33
            // 
            this.ewPanelTitulo33._Panel.Controls.Add(this.ewFlowPanelRiesgo);
            this.ewPanelTitulo33._Titulo = "Riesgo";
            this.ewPanelTitulo33._Panel.AutoSize = true;
            this.ewPanelTitulo33.AutoSize = true;
            this.ewPanelTitulo33.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelTitulo33.Name = "ewPanelTitulo33";
            // 
            // ewFlowPanelRiesgo
            // 
            this.ewFlowPanelRiesgo.Controls.Add(this.ewPanelRiesgoDias);
            this.ewFlowPanelRiesgo.Controls.Add(this.ewPanelRiesgoForzarVisualizacion);
            this.ewFlowPanelRiesgo.Controls.Add(this.ewPanelRiesgoDiasRisgoFormasPago);
            this.ewFlowPanelRiesgo.Controls.Add(this.ewPanelRiesgoNoPedidosLimite);
            this.ewFlowPanelRiesgo.Controls.Add(this.ewPanelRiesgoPresentarRiesgoLinAlbaranes);
            this.ewFlowPanelRiesgo.Controls.Add(this.ewPanelRiesgoNoVisualizarRiegoClientes);
            this.ewFlowPanelRiesgo.Controls.Add(this.ewPanelRiesgoBloquearCuenta);
            this.ewFlowPanelRiesgo.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowPanelRiesgo.AutoSize = true;
            this.ewFlowPanelRiesgo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewFlowPanelRiesgo.Name = "ewFlowPanelRiesgo";
            // 
            // ewPanelRiesgoDias
            // 
            this.ewPanelRiesgoDias.Controls.Add(this.ewlabel111);
            this.ewPanelRiesgoDias.Controls.Add(this.ewNumericDiasRiesgo);
            this.ewPanelRiesgoDias.Size = new System.Drawing.Size(480, 56);
            this.ewPanelRiesgoDias.Name = "ewPanelRiesgoDias";
            this.ewlabel111.AutoSize = true;
            this.ewlabel111.Location = new System.Drawing.Point(3, 6);
            this.ewlabel111.Text = "Días de riesgo:";
            this.ewlabel111.Name = "ewlabel111";
            this.ewNumericDiasRiesgo.Location = new System.Drawing.Point(220, 3);
            this.ewNumericDiasRiesgo.Name = "ewNumericDiasRiesgo";
            // 
            // ewPanelRiesgoForzarVisualizacion
            // 
            this.ewPanelRiesgoForzarVisualizacion.Controls.Add(this.chForzarVisualizacionRiego);
            this.ewPanelRiesgoForzarVisualizacion.Size = new System.Drawing.Size(480, 28);
            this.ewPanelRiesgoForzarVisualizacion.Name = "ewPanelRiesgoForzarVisualizacion";
            this.chForzarVisualizacionRiego.AutoSize = true;
            this.chForzarVisualizacionRiego.Location = new System.Drawing.Point(3, 3);
            this.chForzarVisualizacionRiego.Text = "Forzar visualización del riesgo";
            this.chForzarVisualizacionRiego.Name = "chForzarVisualizacionRiego";
            // 
            // ewPanelRiesgoDiasRisgoFormasPago
            // 
            this.ewPanelRiesgoDiasRisgoFormasPago.Controls.Add(this.chUtilizarDiasRiesgoFormaPao);
            this.ewPanelRiesgoDiasRisgoFormasPago.Size = new System.Drawing.Size(480, 28);
            this.ewPanelRiesgoDiasRisgoFormasPago.Name = "ewPanelRiesgoDiasRisgoFormasPago";
            this.chUtilizarDiasRiesgoFormaPao.AutoSize = true;
            this.chUtilizarDiasRiesgoFormaPao.Location = new System.Drawing.Point(3, 3);
            this.chUtilizarDiasRiesgoFormaPao.Text = "Utilizar días de riesgo de la forma de pago";
            this.chUtilizarDiasRiesgoFormaPao.Name = "chUtilizarDiasRiesgoFormaPao";
            // 
            // ewPanelRiesgoNoPedidosLimite
            // 
            this.ewPanelRiesgoNoPedidosLimite.Controls.Add(this.chNoTenerEnCuentaPedidosLimiteCredito);
            this.ewPanelRiesgoNoPedidosLimite.Size = new System.Drawing.Size(480, 28);
            this.ewPanelRiesgoNoPedidosLimite.Name = "ewPanelRiesgoNoPedidosLimite";
            this.chNoTenerEnCuentaPedidosLimiteCredito.AutoSize = true;
            this.chNoTenerEnCuentaPedidosLimiteCredito.Location = new System.Drawing.Point(3, 3);
            this.chNoTenerEnCuentaPedidosLimiteCredito.Text = "No tener en cuenta los pedidos en el límite de crédito";
            this.chNoTenerEnCuentaPedidosLimiteCredito.Name = "chNoTenerEnCuentaPedidosLimiteCredito";
            // 
            // ewPanelRiesgoPresentarRiesgoLinAlbaranes
            // 
            this.ewPanelRiesgoPresentarRiesgoLinAlbaranes.Controls.Add(this.chPresentarRiesgoLinealAlbaran);
            this.ewPanelRiesgoPresentarRiesgoLinAlbaranes.Size = new System.Drawing.Size(480, 28);
            this.ewPanelRiesgoPresentarRiesgoLinAlbaranes.Name = "ewPanelRiesgoPresentarRiesgoLinAlbaranes";
            this.chPresentarRiesgoLinealAlbaran.AutoSize = true;
            this.chPresentarRiesgoLinealAlbaran.Location = new System.Drawing.Point(3, 3);
            this.chPresentarRiesgoLinealAlbaran.Text = "Presentar riesgo lineal en albaranes";
            this.chPresentarRiesgoLinealAlbaran.Name = "chPresentarRiesgoLinealAlbaran";
            // 
            // ewPanelRiesgoNoVisualizarRiegoClientes
            // 
            this.ewPanelRiesgoNoVisualizarRiegoClientes.Controls.Add(this.chVisualizarRiesgo);
            this.ewPanelRiesgoNoVisualizarRiegoClientes.Controls.Add(this.ewRecuadro2);
            this.ewPanelRiesgoNoVisualizarRiegoClientes.Size = new System.Drawing.Size(480, 56);
            this.ewPanelRiesgoNoVisualizarRiegoClientes.Name = "ewPanelRiesgoNoVisualizarRiegoClientes";
            this.chVisualizarRiesgo.AutoSize = true;
            this.chVisualizarRiesgo.Location = new System.Drawing.Point(3, 3);
            this.chVisualizarRiesgo.Text = "Visualizar riesgo de clientes";
            this.chVisualizarRiesgo.Name = "chVisualizarRiesgo";
            this.ewRecuadro2.Location = new System.Drawing.Point(3, 29);
            this.ewRecuadro2.Name = "ewRecuadro2";
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Controls.Add(this.chVisualizarRiesgoPresu);
            this.ewRecuadro2.Controls.Add(this.chVisualizarRiesgoPedidos);
            this.ewRecuadro2.Controls.Add(this.chVisualizarRiesgoDepositos);
            this.ewRecuadro2.Size = new System.Drawing.Size(480, 84);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.chVisualizarRiesgoPresu.AutoSize = true;
            this.chVisualizarRiesgoPresu.Location = new System.Drawing.Point(20, 3);
            this.chVisualizarRiesgoPresu.Text = "Presupuestos";
            this.chVisualizarRiesgoPresu.Name = "chVisualizarRiesgoPresu";
            this.chVisualizarRiesgoPedidos.AutoSize = true;
            this.chVisualizarRiesgoPedidos.Location = new System.Drawing.Point(20, 29);
            this.chVisualizarRiesgoPedidos.Text = "Pedidos";
            this.chVisualizarRiesgoPedidos.Name = "chVisualizarRiesgoPedidos";
            this.chVisualizarRiesgoDepositos.AutoSize = true;
            this.chVisualizarRiesgoDepositos.Location = new System.Drawing.Point(20, 55);
            this.chVisualizarRiesgoDepositos.Text = "Depósitos";
            this.chVisualizarRiesgoDepositos.Name = "chVisualizarRiesgoDepositos";
            // 
            // ewPanelRiesgoBloquearCuenta
            // 
            this.ewPanelRiesgoBloquearCuenta.Controls.Add(this.chBloquearCuentaLimiteCredito);
            this.ewPanelRiesgoBloquearCuenta.Controls.Add(this.ewRecuadroBloquearLimite);
            this.ewPanelRiesgoBloquearCuenta.Size = new System.Drawing.Size(480, 56);
            this.ewPanelRiesgoBloquearCuenta.Name = "ewPanelRiesgoBloquearCuenta";
            this.chBloquearCuentaLimiteCredito.AutoSize = true;
            this.chBloquearCuentaLimiteCredito.Location = new System.Drawing.Point(3, 3);
            this.chBloquearCuentaLimiteCredito.Text = "Bloquear cuenta al superar el límite de crédito";
            this.chBloquearCuentaLimiteCredito.Name = "chBloquearCuentaLimiteCredito";
            this.ewRecuadroBloquearLimite.Location = new System.Drawing.Point(3, 29);
            this.ewRecuadroBloquearLimite.Name = "ewRecuadroBloquearLimite";
            // 
            // ewRecuadroBloquearLimite
            // 
            this.ewRecuadroBloquearLimite.Controls.Add(this.chBloquearCuentaLCPresupuestos);
            this.ewRecuadroBloquearLimite.Controls.Add(this.chBloquearCuentaLCPedidos);
            this.ewRecuadroBloquearLimite.Controls.Add(this.chBloquearCuentaLCAlbaranes);
            this.ewRecuadroBloquearLimite.Controls.Add(this.chBloquearCuentaLCDepositos);
            this.ewRecuadroBloquearLimite.Size = new System.Drawing.Size(480, 112);
            this.ewRecuadroBloquearLimite.Name = "ewRecuadroBloquearLimite";
            this.chBloquearCuentaLCPresupuestos.AutoSize = true;
            this.chBloquearCuentaLCPresupuestos.Location = new System.Drawing.Point(20, 3);
            this.chBloquearCuentaLCPresupuestos.Text = "Presupuestos";
            this.chBloquearCuentaLCPresupuestos.Name = "chBloquearCuentaLCPresupuestos";
            this.chBloquearCuentaLCPedidos.AutoSize = true;
            this.chBloquearCuentaLCPedidos.Location = new System.Drawing.Point(20, 29);
            this.chBloquearCuentaLCPedidos.Text = "Pedidos";
            this.chBloquearCuentaLCPedidos.Name = "chBloquearCuentaLCPedidos";
            this.chBloquearCuentaLCAlbaranes.AutoSize = true;
            this.chBloquearCuentaLCAlbaranes.Location = new System.Drawing.Point(20, 55);
            this.chBloquearCuentaLCAlbaranes.Text = "Albaranes";
            this.chBloquearCuentaLCAlbaranes.Name = "chBloquearCuentaLCAlbaranes";
            this.chBloquearCuentaLCDepositos.AutoSize = true;
            this.chBloquearCuentaLCDepositos.Location = new System.Drawing.Point(20, 81);
            this.chBloquearCuentaLCDepositos.Text = "Depósitos";
            this.chBloquearCuentaLCDepositos.Name = "chBloquearCuentaLCDepositos";
            // 
            // EmpresaPaginaDocumentosVentas
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewpanelDocVentas);
            this.Name = "EmpresaPaginaDocumentosVentas";
            this.Size = new System.Drawing.Size(1000, 600);
            this.ewRecuadroBloquearLimite.ResumeLayout(false);
            this.ewRecuadroBloquearLimite.PerformLayout();
            this.ewPanelRiesgoBloquearCuenta.ResumeLayout(false);
            this.ewPanelRiesgoBloquearCuenta.PerformLayout();
            this.ewRecuadro2.ResumeLayout(false);
            this.ewRecuadro2.PerformLayout();
            this.ewPanelRiesgoNoVisualizarRiegoClientes.ResumeLayout(false);
            this.ewPanelRiesgoNoVisualizarRiegoClientes.PerformLayout();
            this.ewPanelRiesgoPresentarRiesgoLinAlbaranes.ResumeLayout(false);
            this.ewPanelRiesgoPresentarRiesgoLinAlbaranes.PerformLayout();
            this.ewPanelRiesgoNoPedidosLimite.ResumeLayout(false);
            this.ewPanelRiesgoNoPedidosLimite.PerformLayout();
            this.ewPanelRiesgoDiasRisgoFormasPago.ResumeLayout(false);
            this.ewPanelRiesgoDiasRisgoFormasPago.PerformLayout();
            this.ewPanelRiesgoForzarVisualizacion.ResumeLayout(false);
            this.ewPanelRiesgoForzarVisualizacion.PerformLayout();
            this.ewPanelRiesgoDias.ResumeLayout(false);
            this.ewPanelRiesgoDias.PerformLayout();
            this.ewFlowPanelRiesgo.ResumeLayout(false);
            this.ewFlowPanelRiesgo.PerformLayout();
            this.ewPanelTitulo33.ResumeLayout(false);
            this.ewPanelTitulo33.PerformLayout();
            this.tabPageRiesgo.ResumeLayout(false);
            this.tabPageRiesgo.PerformLayout();
            this.ewPanelOpcionesCostesDepositos.ResumeLayout(false);
            this.ewPanelOpcionesCostesDepositos.PerformLayout();
            this.ewPanelOpcionesMarcarTodaLineas.ResumeLayout(false);
            this.ewPanelOpcionesMarcarTodaLineas.PerformLayout();
            this.ewPanelOpcionesTraspasarPortes.ResumeLayout(false);
            this.ewPanelOpcionesTraspasarPortes.PerformLayout();
            this.ewPanelOpcionesAlbCerrados.ResumeLayout(false);
            this.ewPanelOpcionesAlbCerrados.PerformLayout();
            this.ewpanel12.ResumeLayout(false);
            this.ewpanel12.PerformLayout();
            this.ewPanelOpcionesParaDescuento.ResumeLayout(false);
            this.ewPanelOpcionesParaDescuento.PerformLayout();
            this.ewPanelOpcionesParaPrecio.ResumeLayout(false);
            this.ewPanelOpcionesParaPrecio.PerformLayout();
            this.ewPanelOpcionesParaCantidad.ResumeLayout(false);
            this.ewPanelOpcionesParaCantidad.PerformLayout();
            this.ewFlowLayoutPanel2.ResumeLayout(false);
            this.ewFlowLayoutPanel2.PerformLayout();
            this.ewPanelTituloOpciones.ResumeLayout(false);
            this.ewPanelTituloOpciones.PerformLayout();
            this.tabPageOpciones.ResumeLayout(false);
            this.tabPageOpciones.PerformLayout();
            this.ewpanelTipoIvaSuplidos.ResumeLayout(false);
            this.ewpanelTipoIvaSuplidos.PerformLayout();
            this.ewpanelTrabajarConSuplidos.ResumeLayout(false);
            this.ewpanelTrabajarConSuplidos.PerformLayout();
            this.ewPanelOpcionesValoresImporteMax.ResumeLayout(false);
            this.ewPanelOpcionesValoresImporteMax.PerformLayout();
            this.ewPanelOpcionesValoresDiasEntrega.ResumeLayout(false);
            this.ewPanelOpcionesValoresDiasEntrega.PerformLayout();
            this.ewPanelOpcionesValoresSerieDefectoRectificativa.ResumeLayout(false);
            this.ewPanelOpcionesValoresSerieDefectoRectificativa.PerformLayout();
            this.ewpanelSerieFacturaDirecta.ResumeLayout(false);
            this.ewpanelSerieFacturaDirecta.PerformLayout();
            this.ewPanelOpcionesValoresSerieDefectoVentas.ResumeLayout(false);
            this.ewPanelOpcionesValoresSerieDefectoVentas.PerformLayout();
            this.ewPanelOpcionesValoresRecargoCajas.ResumeLayout(false);
            this.ewPanelOpcionesValoresRecargoCajas.PerformLayout();
            this.ewPanelOpcionesValoresColumnasDesc.ResumeLayout(false);
            this.ewPanelOpcionesValoresColumnasDesc.PerformLayout();
            this.ewPanelOpcionesValoresCuentaArtSinCod.ResumeLayout(false);
            this.ewPanelOpcionesValoresCuentaArtSinCod.PerformLayout();
            this.ewPanelOpcionesValoresTipoIvaSinCod.ResumeLayout(false);
            this.ewPanelOpcionesValoresTipoIvaSinCod.PerformLayout();
            this.ewPanelOpcionesValoresImportePortesClientes.ResumeLayout(false);
            this.ewPanelOpcionesValoresImportePortesClientes.PerformLayout();
            this.ewPanelOpcionesValoresTipoPortes.ResumeLayout(false);
            this.ewPanelOpcionesValoresTipoPortes.PerformLayout();
            this.ewPanelOpcionesValoresTarifa.ResumeLayout(false);
            this.ewPanelOpcionesValoresTarifa.PerformLayout();
            this.ewPanelOpcionesValoresVendedor.ResumeLayout(false);
            this.ewPanelOpcionesValoresVendedor.PerformLayout();
            this.ewFlowPanelOpcionesValores2.ResumeLayout(false);
            this.ewFlowPanelOpcionesValores2.PerformLayout();
            this.ewFlowPanelOpcionesValores.ResumeLayout(false);
            this.ewFlowPanelOpcionesValores.PerformLayout();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ewPanelTituloValDefecto.ResumeLayout(false);
            this.ewPanelTituloValDefecto.PerformLayout();
            this.ewtablelayoutpanelPages1.ResumeLayout(false);
            this.ewtablelayoutpanelPages1.PerformLayout();
            this.tabPageValoresDefecto.ResumeLayout(false);
            this.tabPageValoresDefecto.PerformLayout();
            this.ewtabcontrolDocumentosVentas.ResumeLayout(false);
            this.ewtabcontrolDocumentosVentas.PerformLayout();
            this.ewpanelDocVentas.ResumeLayout(false);
            this.ewpanelDocVentas.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
