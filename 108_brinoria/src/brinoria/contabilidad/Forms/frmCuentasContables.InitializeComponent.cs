/*
 * Creates the account form's nested tabs, panels and inputs, suspends their layout and sets their
 * properties, then continues in four further part methods.
 */
using log4net;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using brinoria.formul.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.contabilidad.Forms
{
    public partial class frmCuentasContables : brinoria.formul.Forms.FormMante
    {
        /// <summary>
        /// Each SetChildIndex call moves a page to index 0, so the last one moved, tpGeneral, ends
        /// up as the first tab.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCuentasContables));
            this.txtCIF = new brinoria.txtbox.Clases.ewTxtCIF();
            this.tpObservaciones = new System.Windows.Forms.TabPage();
            this.txtObservaciones = new brinoria.objetos.ewtextbox();
            this.tpSecundarias = new System.Windows.Forms.TabPage();
            this.gridPlanesAnaliticos3 = new brinoria.contabilidad.UserControls.gridPlanesAnaliticos();
            this.txtCuentaVaria = new brinoria.txtbox.UserControls.txtCuenta();
            this.tpArbol = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.tvCuentasContables = new brinoria.contabilidad.UserControls.tvCuentasContables();
            this.ewpanelNiveles = new brinoria.objetos.ewpanel();
            this.ewlabelNivel1 = new brinoria.objetos.ewlabel();
            this.ewlabelNivel4 = new brinoria.objetos.ewlabel();
            this.txtNivel1 = new brinoria.txtbox.UserControls.txtNivel1();
            this.ewlabelNivel3 = new brinoria.objetos.ewlabel();
            this.txtNivel2 = new brinoria.txtbox.UserControls.txtNivel2();
            this.ewlabelNivel2 = new brinoria.objetos.ewlabel();
            this.txtNivel3 = new brinoria.txtbox.UserControls.txtNivel3();
            this.txtNivel4 = new brinoria.txtbox.UserControls.txtNivel4();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo2 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlabelSaldo = new brinoria.objetos.ewlabel();
            this.ewlabelCtaVaria = new brinoria.objetos.ewlabel();
            this.ewlabelCIF = new brinoria.objetos.ewlabel();
            this.ewTabGeneral = new brinoria.objetos.ewtabcontrol();
            this.ewTabGeneralDatosFiscales = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel4 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo4 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel3 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel5 = new brinoria.objetos.ewpanel();
            this.ewComboTipoIdenFiscal = new brinoria.objetos.ewcombobox();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewpanel6 = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo15 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel72 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel7 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel9 = new brinoria.objetos.ewpanel();
            this.txtAnyoNacimiento = new brinoria.objetos.ewnumericupdown();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewpanel10 = new brinoria.objetos.ewpanel();
            this.ewComboTipoSituFamiliar = new brinoria.objetos.ewcombobox();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewpanel12 = new brinoria.objetos.ewpanel();
            this.ewTxtCIFConyuge = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewpanel24 = new brinoria.objetos.ewpanel();
            this.ewComboTipoContrato = new brinoria.objetos.ewcombobox();
            this.ewlabel11 = new brinoria.objetos.ewlabel();
            this.ewPanelDivisaCuenta = new brinoria.objetos.ewpanel();
            this.cmbDivisa1 = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewlabel12 = new brinoria.objetos.ewlabel();
            this.ewpanelCtaAnticipRem = new brinoria.objetos.ewpanel();
            this.txtCtaAnticipRem = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo14 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel71 = new brinoria.objetos.ewpanel();
            this.ewlabel10 = new brinoria.objetos.ewlabel();
            this.txtConceptoConciliacion1 = new brinoria.txtbox.UserControls.txtConceptoConciliacion();
            this.ewTabGeneralDatosContacto = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel5 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel11 = new brinoria.objetos.ewpanel();
            this.chkSyncContact = new brinoria.objetos.ewcheckbox();
            this.ewFlowLayoutPanel2 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelDireccion = new brinoria.objetos.ewpanel();
            this.btDireccionesProveedor = new brinoria.botones.btDireccionesProveedor();
            this.txtCodPos = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlblCodPos = new brinoria.objetos.ewlabel();
            this.btDireccionesCliente = new brinoria.botones.btDireccionesCliente();
            this.ewlblDireccion = new brinoria.objetos.ewlabel();
            this.ewtxtDireccion = new brinoria.objetos.ewtextbox();
            this.ewPanelPobProv = new brinoria.objetos.ewpanel();
            this.ewlblPoblacion = new brinoria.objetos.ewlabel();
            this.ewtxtPoblacion = new brinoria.objetos.ewtextbox();
            this.ewlblProvincia = new brinoria.objetos.ewlabel();
            this.ewtxtProvincia = new brinoria.objetos.ewtextbox();
            this.ewPanelPais = new brinoria.objetos.ewpanel();
            this.ewbtGoogleMaps = new brinoria.objetos.ewbutton();
            this.ewlblPais = new brinoria.objetos.ewlabel();
            this.txtPais = new brinoria.txtbox.UserControls.txtPaises();
            this.ewPanelTelFax = new brinoria.objetos.ewpanel();
            this.ewLblTelefono = new brinoria.objetos.ewlabel();
            this.ewlblFax = new brinoria.objetos.ewlabel();
            this.ewtxtTelefono = new brinoria.objetos.ewtextbox();
            this.ewtxtFax = new brinoria.objetos.ewtextbox();
            this.ewPanelEmails = new brinoria.objetos.ewpanel();
            this.ewlblEmail = new brinoria.objetos.ewlabel();
            this.ewtxtEmail = new brinoria.txtbox.UserControls.txtEmail();
            this.ewPanelTitulo6 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo5 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel26 = new brinoria.objetos.ewpanel();
            this.ewFlowFlowPanelDatosContactoDatosBancarios = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelCuentaBanco = new brinoria.objetos.ewpanel();
            this.txtCuentaBancariaCuentaContable = new brinoria.txtbox.UserControls.txtCuentaBancariaCuentaContable();
            this.txtCuentaBancariaBanco = new brinoria.txtbox.UserControls.txtCuentaBancariaEmpresa();
            this.txtCuentaBancariaProveedor = new brinoria.txtbox.UserControls.txtCuentaBancariaProveedor();
            this.ewlblCuenta = new brinoria.objetos.ewlabel();
            this.txtCuentaBancariaCliente = new brinoria.txtbox.UserControls.txtCuentaBancaria();
            this.panelDatosBanco = new brinoria.objetos.ewpanel();
            this.ewtxtBancoNombre = new brinoria.objetos.ewtextbox();
            this.ewlblBanco = new brinoria.objetos.ewlabel();
            this.panelDatosDireccion = new brinoria.objetos.ewpanel();
            this.ewtxtBancoDireccion = new brinoria.objetos.ewtextbox();
            this.ewlblBancoDireccion = new brinoria.objetos.ewlabel();
            this.panelDatosPostal = new brinoria.objetos.ewpanel();
            this.ewlblBancoPoblacion = new brinoria.objetos.ewlabel();
            this.ewtxtBancoPoblacion = new brinoria.objetos.ewtextbox();
            this.txtCodPosBanco = new brinoria.txtbox.UserControls.txtCodPos();
            this.ewlblBancoCodPos = new brinoria.objetos.ewlabel();
            this.ewTabGeneralClasificacion = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel6 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo7 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel13 = new brinoria.objetos.ewpanel();
            this.txtConceptoIRPF = new brinoria.txtbox.UserControls.txtConceptoIRPF();
            this.lblConceptoIRPF = new brinoria.objetos.ewlabel();
            this.ewpanelCliContado = new brinoria.objetos.ewpanel();
            this.ewchContado = new brinoria.objetos.ewcheckbox();
            this.lblConcepto = new brinoria.objetos.ewlabel();
            this.txtConcepto = new brinoria.txtbox.UserControls.txtConceptoGastoIngreso();
            this.ewComboClasificacion = new brinoria.objetos.ewcombobox();
            this.lblTipoClienteProveedor = new brinoria.objetos.ewlabel();
            this.ewTabGeneralVariacionExistencias = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel2 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewPanelTitulo3 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpCondiciones = new System.Windows.Forms.TabPage();
            this.ewTabCondiciones = new brinoria.objetos.ewtabcontrol();
            this.ewTabCondicionesFacturacion = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel7 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel14 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel8 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtablelayoutpanel10 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo10 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel16 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel3 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelContrapar = new brinoria.objetos.ewpanel();
            this.txtContrapartida = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlblContrapartida = new brinoria.objetos.ewlabel();
            this.ewpanelEmailFactura = new brinoria.objetos.ewpanel();
            this.txtEmailF = new brinoria.txtbox.UserControls.txtEmail();
            this.ewlblEmailF = new brinoria.objetos.ewlabel();
            this.ewPanelDivisaClienteProv = new brinoria.objetos.ewpanel();
            this.ewlblMoneda = new brinoria.objetos.ewlabel();
            this.cmbDivisa2 = new brinoria.txtbox.UserControls.cmbDivisa();
            this.ewpanelCambio = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewFechaLimiteCambio = new brinoria.objetos.ewdate();
            this.ewlabel7 = new brinoria.objetos.ewlabel();
            this.ewnuCambio = new brinoria.objetos.ewnumericupdown();
            this.ewPanelTitulo9 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel15 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanelFacturacionIVA = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelTipoIVA = new brinoria.objetos.ewpanel();
            this.ewFlowPanelTipoIva = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewlblTipoIva = new brinoria.objetos.ewlabel();
            this.txtTipoIva = new brinoria.txtbox.UserControls.txtTipoIva();
            this.ewpanelRetFiscal = new brinoria.objetos.ewpanel();
            this.ewchRetencionFiscal = new brinoria.objetos.ewcheckbox();
            this.ewcomboRetFiscalBaseFactura = new brinoria.objetos.ewcombobox();
            this.ewlblTipoRetFiscal = new brinoria.objetos.ewlabel();
            this.txtTipoRetFiscal = new brinoria.txtbox.UserControls.txtTipoRet();
            this.ewpanelRetNofiscal = new brinoria.objetos.ewpanel();
            this.ewchRetencionNoFiscal = new brinoria.objetos.ewcheckbox();
            this.ewcomboRetNoFiscalBaseFactura = new brinoria.objetos.ewcombobox();
            this.ewlblRetNoFiscalPrc = new brinoria.objetos.ewlabel();
            this.ewnuRetNoFiscalPrc = new brinoria.objetos.ewnumericupdown();
            this.ewpanelRetencionTrabajador = new brinoria.objetos.ewpanel();
            this.ewlblPorcenRetTrabajador = new brinoria.objetos.ewlabel();
            this.ewnumericupPorcenRetTrabajador = new brinoria.objetos.ewnumericupdown();
            this.ewchRetencionFiscalTrabajador = new brinoria.objetos.ewcheckbox();
            this.ewlblTipoRetFiscalTrabajador = new brinoria.objetos.ewlabel();
            this.txtTipoRetFiscalTrabajador = new brinoria.txtbox.UserControls.txtTipoRet();
            this.ewpanelRecc = new brinoria.objetos.ewpanel();
            this.ewchIncluir349 = new brinoria.objetos.ewcheckbox();
            this.ewchRecc = new brinoria.objetos.ewcheckbox();
            this.ewchRecargo = new brinoria.objetos.ewcheckbox();
            this.ewTabCondicionesFormasPago = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel3 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel4 = new brinoria.objetos.ewpanel();
            this.ewtablelayoutpanel13 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewtablelayoutpanel15 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo17 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel8 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel4 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanelFpag = new brinoria.objetos.ewpanel();
            this.txtBancoPrevisto = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewlblBancoPrevisto = new brinoria.objetos.ewlabel();
            this.txtFormaPago = new brinoria.txtbox.UserControls.txtFormaPagoVentas();
            this.ewlblFormaPago = new brinoria.objetos.ewlabel();
            this.ewpanelDiasPago = new brinoria.objetos.ewpanel();
            this.ewchSepa = new brinoria.objetos.ewcheckbox();
            this.ewnuDiapago2 = new brinoria.objetos.ewnumericupdown();
            this.ewnuDiapago1 = new brinoria.objetos.ewnumericupdown();
            this.ewlbdiaspago2 = new brinoria.objetos.ewlabel();
            this.ewlblDiasPago1 = new brinoria.objetos.ewlabel();
            this.ewchCSB = new brinoria.objetos.ewcheckbox();
            this.ewpanel28 = new brinoria.objetos.ewpanel();
            this.ewlblRecargoFinan = new brinoria.objetos.ewlabel();
            this.ewnuRecargoFinan = new brinoria.objetos.ewnumericupdown();
            this.ewchRefundido = new brinoria.objetos.ewcheckbox();
            this.ewPanelTitulo18 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel32 = new brinoria.objetos.ewpanel();
            this.ewpanel7 = new brinoria.objetos.ewpanel();
            this.ewpanel19 = new brinoria.objetos.ewpanel();
            this.girosMante = new brinoria.clientes.UserControls.GirosMante();
            this.ewTabCondicionesCaracteristicas = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel12 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewFlowPanelArrendLocales = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewPanelTituloArrendamLocales = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelArrendamLocales = new brinoria.objetos.ewpanel();
            this.ewlblRefereCatastral = new brinoria.objetos.ewlabel();
            this.txtReferCatastral = new brinoria.txtbox.UserControls.txtReferenciaCatastral();
            this.ewTabCondicionesOrdenante = new System.Windows.Forms.TabPage();
            this.ewtablelayoutpanel11 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel18 = new brinoria.objetos.ewpanel();
            this.ewFlowLayoutPanel6 = new brinoria.objetos.ewFlowLayoutPanel();
            this.ewpanel22 = new brinoria.objetos.ewpanel();
            this.ewTxtCIF19 = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabel8 = new brinoria.objetos.ewlabel();
            this.ewpanel23 = new brinoria.objetos.ewpanel();
            this.ewTxtNombre19 = new brinoria.objetos.ewtextbox();
            this.ewlabel9 = new brinoria.objetos.ewlabel();
            this.ewPanelTitulo12 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewPanelTitulo8 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.tpSageNetwork = new System.Windows.Forms.TabPage();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpObservaciones.SuspendLayout();
            this.tpSecundarias.SuspendLayout();
            this.tpArbol.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.ewpanelNiveles.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewPanelTitulo2.SuspendLayout();
            this.ewTabGeneral.SuspendLayout();
            this.ewTabGeneralDatosFiscales.SuspendLayout();
            this.ewtablelayoutpanel4.SuspendLayout();
            this.ewPanelTitulo4.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.ewpanel5.SuspendLayout();
            this.ewpanel6.SuspendLayout();
            this.ewPanelTitulo15.SuspendLayout();
            this.ewpanel72.SuspendLayout();
            this.ewFlowLayoutPanel7.SuspendLayout();
            this.ewpanel9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAnyoNacimiento)).BeginInit();
            this.ewpanel10.SuspendLayout();
            this.ewpanel12.SuspendLayout();
            this.ewpanel24.SuspendLayout();
            this.ewPanelDivisaCuenta.SuspendLayout();
            this.ewpanelCtaAnticipRem.SuspendLayout();
            this.ewPanelTitulo14.SuspendLayout();
            this.ewpanel71.SuspendLayout();
            this.ewTabGeneralDatosContacto.SuspendLayout();
            this.ewtablelayoutpanel5.SuspendLayout();
            this.ewpanel11.SuspendLayout();
            this.ewFlowLayoutPanel2.SuspendLayout();
            this.ewPanelDireccion.SuspendLayout();
            this.ewPanelPobProv.SuspendLayout();
            this.ewPanelPais.SuspendLayout();
            this.ewPanelTelFax.SuspendLayout();
            this.ewPanelEmails.SuspendLayout();
            this.ewPanelTitulo6.SuspendLayout();
            this.ewPanelTitulo5.SuspendLayout();
            this.ewpanel26.SuspendLayout();
            this.ewFlowFlowPanelDatosContactoDatosBancarios.SuspendLayout();
            this.ewpanelCuentaBanco.SuspendLayout();
            this.panelDatosBanco.SuspendLayout();
            this.panelDatosDireccion.SuspendLayout();
            this.panelDatosPostal.SuspendLayout();
            this.ewTabGeneralClasificacion.SuspendLayout();
            this.ewtablelayoutpanel6.SuspendLayout();
            this.ewPanelTitulo7.SuspendLayout();
            this.ewpanel13.SuspendLayout();
            this.ewpanelCliContado.SuspendLayout();
            this.ewTabGeneralVariacionExistencias.SuspendLayout();
            this.ewtablelayoutpanel2.SuspendLayout();
            this.ewpanel2.SuspendLayout();
            this.ewPanelTitulo3.SuspendLayout();
            this.tpCondiciones.SuspendLayout();
            this.ewTabCondiciones.SuspendLayout();
            this.ewTabCondicionesFacturacion.SuspendLayout();
            this.ewtablelayoutpanel7.SuspendLayout();
            this.ewpanel14.SuspendLayout();
            this.ewtablelayoutpanel8.SuspendLayout();
            this.ewtablelayoutpanel10.SuspendLayout();
            this.ewPanelTitulo10.SuspendLayout();
            this.ewpanel16.SuspendLayout();
            this.ewFlowLayoutPanel3.SuspendLayout();
            this.ewpanelContrapar.SuspendLayout();
            this.ewpanelEmailFactura.SuspendLayout();
            this.ewPanelDivisaClienteProv.SuspendLayout();
            this.ewpanelCambio.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuCambio)).BeginInit();
            this.ewPanelTitulo9.SuspendLayout();
            this.ewpanel15.SuspendLayout();
            this.ewFlowLayoutPanelFacturacionIVA.SuspendLayout();
            this.ewpanelTipoIVA.SuspendLayout();
            this.ewFlowPanelTipoIva.SuspendLayout();
            this.ewpanelRetFiscal.SuspendLayout();
            this.ewpanelRetNofiscal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuRetNoFiscalPrc)).BeginInit();
            this.ewpanelRetencionTrabajador.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnumericupPorcenRetTrabajador)).BeginInit();
            this.ewpanelRecc.SuspendLayout();
            this.ewTabCondicionesFormasPago.SuspendLayout();
            this.ewtablelayoutpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            this.ewtablelayoutpanel13.SuspendLayout();
            this.ewtablelayoutpanel15.SuspendLayout();
            this.ewPanelTitulo17.SuspendLayout();
            this.ewpanel8.SuspendLayout();
            this.ewFlowLayoutPanel4.SuspendLayout();
            this.ewpanelFpag.SuspendLayout();
            this.ewpanelDiasPago.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuDiapago1)).BeginInit();
            this.ewpanel28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewnuRecargoFinan)).BeginInit();
            this.ewPanelTitulo18.SuspendLayout();
            this.ewpanel32.SuspendLayout();
            this.ewpanel7.SuspendLayout();
            this.ewpanel19.SuspendLayout();
            this.ewTabCondicionesCaracteristicas.SuspendLayout();
            this.ewtablelayoutpanel12.SuspendLayout();
            this.ewFlowPanelArrendLocales.SuspendLayout();
            this.ewPanelTituloArrendamLocales.SuspendLayout();
            this.ewpanelArrendamLocales.SuspendLayout();
            this.ewTabCondicionesOrdenante.SuspendLayout();
            this.ewtablelayoutpanel11.SuspendLayout();
            this.ewpanel18.SuspendLayout();
            this.ewFlowLayoutPanel6.SuspendLayout();
            this.ewpanel22.SuspendLayout();
            this.ewpanel23.SuspendLayout();
            this.ewPanelTitulo12.SuspendLayout();
            this.ewPanelTitulo8.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this._btBrowser._UsarExtensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxNombre.Size = new System.Drawing.Size(656, 24);
            this.ewtextboxNombre.TabIndex = 1;
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(181)))), ((int)(((byte)(0)))));
            this.ewtextboxCodigo.TabIndex = 0;
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new System.Drawing.Point(31, 42);
            this.ewlabelNombre.TabIndex = 2;
            this.ewlabelNombre.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcCodigoNombre.Size = new System.Drawing.Size(1014, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewlabelSaldo);
            this.tabPageCodigoNombre.Size = new System.Drawing.Size(1006, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelSaldo, 0);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewtcPaginas.Controls.Add(this.tpCondiciones);
            this.ewtcPaginas.Controls.Add(this.tpObservaciones);
            this.ewtcPaginas.Controls.Add(this.tpArbol);
            this.ewtcPaginas.Controls.Add(this.tpSecundarias);
            this.ewtcPaginas.Controls.Add(this.tpSageNetwork);
            this.ewtcPaginas.Size = new System.Drawing.Size(1014, 586);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSageNetwork, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSecundarias, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpArbol, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpObservaciones, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCondiciones, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewTabGeneral);
            this.tpGeneral.Size = new System.Drawing.Size(1006, 554);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            // 
            // _oToolStripContainer.ContentPanel
            // 
            this._oToolStripContainer.ContentPanel.Size = new System.Drawing.Size(1014, 758);
            this._oToolStripContainer.Size = new System.Drawing.Size(1014, 758);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new System.Drawing.Size(65535, 19);
            this.ewPanelTituloLineaDetalles.Size = new System.Drawing.Size(65535, 19);
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new System.Drawing.Size(65535, 1);
            // 
            // txtCIF
            // 
            this.txtCIF._CanChangeStyle = false;
            this.txtCIF._DescripcionError = "";
            this.txtCIF._DescripcionOpcional = null;
            this.txtCIF._EditMode = false;
            this.txtCIF._ErrorValidation = false;
            this.txtCIF._EsOpcionalConfigUser = false;
            this.txtCIF._NoMostrarTecladoTactil = false;
            this.txtCIF._PasswordChar = '\0';
            this.txtCIF._PermitirConfigUser = true;
            this.txtCIF._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtCIF._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtCIF._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtCIF._SoloNumeros = false;
            this.txtCIF._Tactil_Teclat_Numeric = false;
            this.txtCIF._Tooltip = "";
            this.txtCIF._UsuarioPermiteConfigUser = false;
            this.txtCIF._Validacion = true;
            this.txtCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCIF.Location = new System.Drawing.Point(183, 8);
            this.txtCIF.Name = "txtCIF";
            this.txtCIF.Size = new System.Drawing.Size(234, 24);
            this.txtCIF.TabIndex = 1;
            // 
            // tpObservaciones
            // 
            this.tpObservaciones.BackColor = System.Drawing.SystemColors.Control;
            this.tpObservaciones.Controls.Add(this.txtObservaciones);
            this.tpObservaciones.Location = new System.Drawing.Point(4, 28);
            this.tpObservaciones.Name = "tpObservaciones";
            this.tpObservaciones.Padding = new System.Windows.Forms.Padding(10);
            this.tpObservaciones.Size = new System.Drawing.Size(629, 197);
            this.tpObservaciones.TabIndex = 1;
            this.tpObservaciones.Text = "Observaciones";
            // 
            // txtObservaciones
            // 
            this.txtObservaciones._CanChangeStyle = false;
            this.txtObservaciones._DescripcionError = "";
            this.txtObservaciones._DescripcionOpcional = null;
            this.txtObservaciones._EditMode = false;
            this.txtObservaciones._ErrorValidation = false;
            this.txtObservaciones._EsOpcionalConfigUser = false;
            this.txtObservaciones._NoMostrarTecladoTactil = false;
            this.txtObservaciones._PasswordChar = '\0';
            this.txtObservaciones._PermitirConfigUser = true;
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtObservaciones._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtObservaciones._SoloNumeros = false;
            this.txtObservaciones._Tactil_Teclat_Numeric = false;
            this.txtObservaciones._Tooltip = "";
            this.txtObservaciones._UsuarioPermiteConfigUser = false;
            this.txtObservaciones.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtObservaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtObservaciones.Location = new System.Drawing.Point(10, 10);
            this.txtObservaciones.Multiline = true;
            this.txtObservaciones.Name = "txtObservaciones";
            this.txtObservaciones.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtObservaciones.Size = new System.Drawing.Size(609, 177);
            this.txtObservaciones.TabIndex = 15;
            // 
            // tpSecundarias
            // 
            this.tpSecundarias.BackColor = System.Drawing.SystemColors.Control;
            this.tpSecundarias.Controls.Add(this.gridPlanesAnaliticos3);
            this.tpSecundarias.Location = new System.Drawing.Point(4, 28);
            this.tpSecundarias.Name = "tpSecundarias";
            this.tpSecundarias.Size = new System.Drawing.Size(629, 197);
            this.tpSecundarias.TabIndex = 2;
            this.tpSecundarias.Text = "Planes analíticos";
            // 
            // gridPlanesAnaliticos3
            // 
            this.gridPlanesAnaliticos3._Almacen = null;
            this.gridPlanesAnaliticos3._ContabilidadPresupuestaria = null;
            this.gridPlanesAnaliticos3._Cuenta = null;
            this.gridPlanesAnaliticos3._DocuFraCompra = null;
            this.gridPlanesAnaliticos3._DocuFraVenta = null;
            this.gridPlanesAnaliticos3._ewMante = null;
            this.gridPlanesAnaliticos3._ReadOnly = false;
            this.gridPlanesAnaliticos3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPlanesAnaliticos3.Location = new System.Drawing.Point(0, 0);
            this.gridPlanesAnaliticos3.Name = "gridPlanesAnaliticos3";
            this.gridPlanesAnaliticos3.Size = new System.Drawing.Size(629, 197);
            this.gridPlanesAnaliticos3.TabIndex = 0;
            // 
            // txtCuentaVaria
            // 
            this.txtCuentaVaria._Alto_Despleg_Combo = 106;
            this.txtCuentaVaria._Ancho_Despleg_Combo = 197;
            this.txtCuentaVaria._AnchoCombo = 0;
            this.txtCuentaVaria._Autoload_Mante_FirstValue = false;
            this.txtCuentaVaria._Browser_Campos = "CODIGO, NOMBRE ";
            this.txtCuentaVaria._Browser_Titulos_Campos = "Código, Nombre ";
            this.txtCuentaVaria._CaracterAncho = ' ';
            this.txtCuentaVaria._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtCuentaVaria._ColumnasMultiLine")));
            this.txtCuentaVaria._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaVaria._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaVaria._DesactivarRespuestasAutomaticas = false;
            this.txtCuentaVaria._DescripcionError = "";
            this.txtCuentaVaria._DescripcionOpcional = null;
            this.txtCuentaVaria._EditMode = false;
            this.txtCuentaVaria._EsOpcionalConfigUser = false;
            this.txtCuentaVaria._Expandir = true;
            this.txtCuentaVaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaVaria._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaVaria._ListaTodosCodigos")));
            this.txtCuentaVaria._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaVaria._Mostrar_Mante = false;
            this.txtCuentaVaria._Mostrar_Mensaje = true;
            this.txtCuentaVaria._MostrarCif = false;
            this.txtCuentaVaria._PermitirConfigUser = true;
            this.txtCuentaVaria._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaVaria._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaVaria._UsuarioPermiteConfigUser = false;
            this.txtCuentaVaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaVaria.Location = new System.Drawing.Point(168, 18);
            this.txtCuentaVaria.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaVaria.Name = "txtCuentaVaria";
            this.txtCuentaVaria.Size = new System.Drawing.Size(372, 25);
            this.txtCuentaVaria.TabIndex = 4;
            // 
            // tpArbol
            // 
            this.tpArbol.BackColor = System.Drawing.SystemColors.Control;
            this.tpArbol.Controls.Add(this.ewtablelayoutpanel1);
            this.tpArbol.Location = new System.Drawing.Point(4, 28);
            this.tpArbol.Name = "tpArbol";
            this.tpArbol.Padding = new System.Windows.Forms.Padding(3);
            this.tpArbol.Size = new System.Drawing.Size(629, 197);
            this.tpArbol.TabIndex = 3;
            this.tpArbol.Text = "Niveles y árbol de cuentas";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 3);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelNiveles, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo2, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 4;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(623, 191);
            this.ewtablelayoutpanel1.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.tvCuentasContables);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(3, 189);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(617, 356);
            this.ewpanel1.TabIndex = 8;
            // 
            // tvCuentasContables
            // 
            this.tvCuentasContables._CodigoCuenta = "";
            this.tvCuentasContables.Location = new System.Drawing.Point(2, 0);
            this.tvCuentasContables.Margin = new System.Windows.Forms.Padding(0);
            this.tvCuentasContables.Name = "tvCuentasContables";
            this.tvCuentasContables.Size = new System.Drawing.Size(846, 279);
            this.tvCuentasContables.TabIndex = 0;
            // 
            // ewpanelNiveles
            // 
            this.ewpanelNiveles.AutoSize = true;
            this.ewpanelNiveles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelNiveles.Controls.Add(this.ewlabelNivel1);
            this.ewpanelNiveles.Controls.Add(this.ewlabelNivel4);
            this.ewpanelNiveles.Controls.Add(this.txtNivel1);
            this.ewpanelNiveles.Controls.Add(this.ewlabelNivel3);
            this.ewpanelNiveles.Controls.Add(this.txtNivel2);
            this.ewpanelNiveles.Controls.Add(this.ewlabelNivel2);
            this.ewpanelNiveles.Controls.Add(this.txtNivel3);
            this.ewpanelNiveles.Controls.Add(this.txtNivel4);
            this.ewpanelNiveles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelNiveles.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanelNiveles.Location = new System.Drawing.Point(0, 28);
            this.ewpanelNiveles.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelNiveles.Name = "ewpanelNiveles";
            this.ewpanelNiveles.Padding = new System.Windows.Forms.Padding(5, 0, 5, 5);
            this.ewpanelNiveles.Size = new System.Drawing.Size(623, 130);
            this.ewpanelNiveles.TabIndex = 0;
            // 
            // ewlabelNivel1
            // 
            this.ewlabelNivel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNivel1.AutoSize = true;
            this.ewlabelNivel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNivel1.Location = new System.Drawing.Point(25, 12);
            this.ewlabelNivel1.Name = "ewlabelNivel1";
            this.ewlabelNivel1.Size = new System.Drawing.Size(51, 17);
            this.ewlabelNivel1.TabIndex = 0;
            this.ewlabelNivel1.Text = "Nivel 1:";
            this.ewlabelNivel1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabelNivel4
            // 
            this.ewlabelNivel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNivel4.AutoSize = true;
            this.ewlabelNivel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNivel4.Location = new System.Drawing.Point(25, 102);
            this.ewlabelNivel4.Name = "ewlabelNivel4";
            this.ewlabelNivel4.Size = new System.Drawing.Size(51, 17);
            this.ewlabelNivel4.TabIndex = 6;
            this.ewlabelNivel4.Text = "Nivel 4:";
            this.ewlabelNivel4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNivel1
            // 
            this.txtNivel1._Alto_Despleg_Combo = 106;
            this.txtNivel1._Ancho_Despleg_Combo = 197;
            this.txtNivel1._AnchoCombo = 0;
            this.txtNivel1._Autoload_Mante_FirstValue = false;
            this.txtNivel1._CaracterAncho = ' ';
            this.txtNivel1._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtNivel1._ColumnasMultiLine")));
            this.txtNivel1._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtNivel1._CrearManteSiCodigoNoExiste = true;
            this.txtNivel1._DesactivarRespuestasAutomaticas = false;
            this.txtNivel1._DescripcionError = "";
            this.txtNivel1._DescripcionOpcional = null;
            this.txtNivel1._EditMode = false;
            this.txtNivel1._EsOpcionalConfigUser = false;
            this.txtNivel1._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNivel1._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel1._ListaTodosCodigos")));
            this.txtNivel1._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtNivel1._Mostrar_Browser = false;
            this.txtNivel1._Mostrar_Mensaje = true;
            this.txtNivel1._PermitirConfigUser = true;
            this.txtNivel1._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtNivel1._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtNivel1._UsuarioPermiteConfigUser = false;
            this.txtNivel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNivel1.Location = new System.Drawing.Point(96, 8);
            this.txtNivel1.Margin = new System.Windows.Forms.Padding(2);
            this.txtNivel1.Name = "txtNivel1";
            this.txtNivel1.Size = new System.Drawing.Size(372, 25);
            this.txtNivel1.TabIndex = 1;
            // 
            // ewlabelNivel3
            // 
            this.ewlabelNivel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNivel3.AutoSize = true;
            this.ewlabelNivel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNivel3.Location = new System.Drawing.Point(25, 72);
            this.ewlabelNivel3.Name = "ewlabelNivel3";
            this.ewlabelNivel3.Size = new System.Drawing.Size(51, 17);
            this.ewlabelNivel3.TabIndex = 4;
            this.ewlabelNivel3.Text = "Nivel 3:";
            this.ewlabelNivel3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNivel2
            // 
            this.txtNivel2._Alto_Despleg_Combo = 106;
            this.txtNivel2._Ancho_Despleg_Combo = 197;
            this.txtNivel2._AnchoCombo = 0;
            this.txtNivel2._Autoload_Mante_FirstValue = false;
            this.txtNivel2._CaracterAncho = ' ';
            this.txtNivel2._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtNivel2._ColumnasMultiLine")));
            this.txtNivel2._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtNivel2._CrearManteSiCodigoNoExiste = true;
            this.txtNivel2._DesactivarRespuestasAutomaticas = false;
            this.txtNivel2._DescripcionError = "";
            this.txtNivel2._DescripcionOpcional = null;
            this.txtNivel2._EditMode = false;
            this.txtNivel2._EsOpcionalConfigUser = false;
            this.txtNivel2._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNivel2._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel2._ListaTodosCodigos")));
            this.txtNivel2._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtNivel2._Mostrar_Browser = false;
            this.txtNivel2._Mostrar_Mensaje = true;
            this.txtNivel2._PermitirConfigUser = true;
            this.txtNivel2._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtNivel2._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtNivel2._UsuarioPermiteConfigUser = false;
            this.txtNivel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNivel2.Location = new System.Drawing.Point(96, 38);
            this.txtNivel2.Margin = new System.Windows.Forms.Padding(2);
            this.txtNivel2.Name = "txtNivel2";
            this.txtNivel2.Size = new System.Drawing.Size(372, 25);
            this.txtNivel2.TabIndex = 3;
            // 
            // ewlabelNivel2
            // 
            this.ewlabelNivel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNivel2.AutoSize = true;
            this.ewlabelNivel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNivel2.Location = new System.Drawing.Point(25, 42);
            this.ewlabelNivel2.Name = "ewlabelNivel2";
            this.ewlabelNivel2.Size = new System.Drawing.Size(51, 17);
            this.ewlabelNivel2.TabIndex = 2;
            this.ewlabelNivel2.Text = "Nivel 2:";
            this.ewlabelNivel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNivel3
            // 
            this.txtNivel3._Alto_Despleg_Combo = 106;
            this.txtNivel3._Ancho_Despleg_Combo = 197;
            this.txtNivel3._AnchoCombo = 0;
            this.txtNivel3._Autoload_Mante_FirstValue = false;
            this.txtNivel3._CaracterAncho = ' ';
            this.txtNivel3._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtNivel3._ColumnasMultiLine")));
            this.txtNivel3._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtNivel3._CrearManteSiCodigoNoExiste = true;
            this.txtNivel3._DesactivarRespuestasAutomaticas = false;
            this.txtNivel3._DescripcionError = "";
            this.txtNivel3._DescripcionOpcional = null;
            this.txtNivel3._EditMode = false;
            this.txtNivel3._EsOpcionalConfigUser = false;
            this.txtNivel3._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNivel3._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel3._ListaTodosCodigos")));
            this.txtNivel3._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtNivel3._Mostrar_Browser = false;
            this.txtNivel3._Mostrar_Mensaje = true;
            this.txtNivel3._PermitirConfigUser = true;
            this.txtNivel3._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtNivel3._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtNivel3._UsuarioPermiteConfigUser = false;
            this.txtNivel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNivel3.Location = new System.Drawing.Point(96, 68);
            this.txtNivel3.Margin = new System.Windows.Forms.Padding(2);
            this.txtNivel3.Name = "txtNivel3";
            this.txtNivel3.Size = new System.Drawing.Size(372, 25);
            this.txtNivel3.TabIndex = 5;
            // 
            // txtNivel4
            // 
            this.txtNivel4._Alto_Despleg_Combo = 106;
            this.txtNivel4._Ancho_Despleg_Combo = 197;
            this.txtNivel4._AnchoCombo = 0;
            this.txtNivel4._Autoload_Mante_FirstValue = false;
            this.txtNivel4._CaracterAncho = ' ';
            this.txtNivel4._ColumnasMultiLine = ((System.Collections.Generic.Dictionary<string, int>)(resources.GetObject("txtNivel4._ColumnasMultiLine")));
            this.txtNivel4._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtNivel4._CrearManteSiCodigoNoExiste = true;
            this.txtNivel4._DesactivarRespuestasAutomaticas = false;
            this.txtNivel4._DescripcionError = "";
            this.txtNivel4._DescripcionOpcional = null;
            this.txtNivel4._EditMode = false;
            this.txtNivel4._EsOpcionalConfigUser = false;
            this.txtNivel4._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNivel4._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtNivel4._ListaTodosCodigos")));
            this.txtNivel4._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtNivel4._Mostrar_Browser = false;
            this.txtNivel4._Mostrar_Mensaje = true;
            this.txtNivel4._PermitirConfigUser = true;
            this.txtNivel4._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtNivel4._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtNivel4._UsuarioPermiteConfigUser = false;
            this.txtNivel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtNivel4.Location = new System.Drawing.Point(96, 98);
            this.txtNivel4.Margin = new System.Windows.Forms.Padding(2);
            this.txtNivel4.Name = "txtNivel4";
            this.txtNivel4.Size = new System.Drawing.Size(372, 25);
            this.txtNivel4.TabIndex = 7;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(623, 28);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Niveles";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(623, 28);
            this.ewPanelTitulo1.TabIndex = 0;
            this.ewPanelTitulo1.TabStop = false;
            // 
            // ewPanelTitulo2
            // 
            this.ewPanelTitulo2._Panel.AllowDrop = true;
            this.ewPanelTitulo2._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTitulo2._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo2._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo2._Panel.Name = "_Panel";
            this.ewPanelTitulo2._Panel.Size = new System.Drawing.Size(623, 28);
            this.ewPanelTitulo2._Panel.TabIndex = 1;
            this.ewPanelTitulo2._Titulo = "Árbol de cuentas contables";
            this.ewPanelTitulo2.AllowDrop = true;
            this.ewPanelTitulo2.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTitulo2.Location = new System.Drawing.Point(0, 158);
            this.ewPanelTitulo2.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo2.Name = "ewPanelTitulo2";
            this.ewPanelTitulo2.Size = new System.Drawing.Size(623, 28);
            this.ewPanelTitulo2.TabIndex = 1;
            this.ewPanelTitulo2.TabStop = false;
            // 
            // ewlabelSaldo
            // 
            this.ewlabelSaldo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelSaldo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelSaldo.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.ewlabelSaldo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabelSaldo.Location = new System.Drawing.Point(32767, 3);
            this.ewlabelSaldo.Name = "ewlabelSaldo";
            this.ewlabelSaldo.Size = new System.Drawing.Size(180, 32);
            this.ewlabelSaldo.TabIndex = 7;
            this.ewlabelSaldo.Text = "99.999.999,99 €";
            this.ewlabelSaldo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // ewlabelCtaVaria
            // 
            this.ewlabelCtaVaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCtaVaria.AutoSize = true;
            this.ewlabelCtaVaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCtaVaria.Location = new System.Drawing.Point(25, 22);
            this.ewlabelCtaVaria.Name = "ewlabelCtaVaria";
            this.ewlabelCtaVaria.Size = new System.Drawing.Size(89, 17);
            this.ewlabelCtaVaria.TabIndex = 3;
            this.ewlabelCtaVaria.Text = "Cta. variación:";
            this.ewlabelCtaVaria.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewlabelCIF
            // 
            this.ewlabelCIF._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelCIF.AutoSize = true;
            this.ewlabelCIF.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCIF.Location = new System.Drawing.Point(15, 12);
            this.ewlabelCIF.Name = "ewlabelCIF";
            this.ewlabelCIF.Size = new System.Drawing.Size(28, 17);
            this.ewlabelCIF.TabIndex = 0;
            this.ewlabelCIF.Text = "CIF:";
            this.ewlabelCIF.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ewTabGeneral
            // 
            this.ewTabGeneral._NavegacionTeclasEspeciales = false;
            this.ewTabGeneral._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewTabGeneral._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewTabGeneral.Controls.Add(this.ewTabGeneralDatosFiscales);
            this.ewTabGeneral.Controls.Add(this.ewTabGeneralDatosContacto);
            this.ewTabGeneral.Controls.Add(this.ewTabGeneralClasificacion);
            this.ewTabGeneral.Controls.Add(this.ewTabGeneralVariacionExistencias);
            this.ewTabGeneral.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewTabGeneral.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewTabGeneral.Location = new System.Drawing.Point(3, 3);
            this.ewTabGeneral.Name = "ewTabGeneral";
            this.ewTabGeneral.SelectedIndex = 0;
            this.ewTabGeneral.Size = new System.Drawing.Size(1000, 548);
            this.ewTabGeneral.TabIndex = 10;
            this.ewTabGeneral.TabStop = false;
            // 
            // ewTabGeneralDatosFiscales
            // 
            this.ewTabGeneralDatosFiscales.BackColor = System.Drawing.SystemColors.Control;
            this.ewTabGeneralDatosFiscales.Controls.Add(this.ewtablelayoutpanel4);
            this.ewTabGeneralDatosFiscales.Location = new System.Drawing.Point(4, 25);
            this.ewTabGeneralDatosFiscales.Name = "ewTabGeneralDatosFiscales";
            this.ewTabGeneralDatosFiscales.Padding = new System.Windows.Forms.Padding(3);
            this.ewTabGeneralDatosFiscales.Size = new System.Drawing.Size(992, 519);
            this.ewTabGeneralDatosFiscales.TabIndex = 1;
            this.ewTabGeneralDatosFiscales.Text = "Datos";
            // 
            // ewtablelayoutpanel4
            // 
            this.ewtablelayoutpanel4.ColumnCount = 1;
            this.ewtablelayoutpanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel4.Controls.Add(this.ewPanelTitulo4, 0, 0);
            this.ewtablelayoutpanel4.Controls.Add(this.ewpanel3, 0, 1);
            this.ewtablelayoutpanel4.Controls.Add(this.ewPanelTitulo15, 0, 2);
            this.ewtablelayoutpanel4.Controls.Add(this.ewpanel72, 0, 3);
            this.ewtablelayoutpanel4.Controls.Add(this.ewPanelTitulo14, 0, 4);
            this.ewtablelayoutpanel4.Controls.Add(this.ewpanel71, 0, 5);
            this.ewtablelayoutpanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel4.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel4.Location = new System.Drawing.Point(3, 3);
            this.ewtablelayoutpanel4.Name = "ewtablelayoutpanel4";
            this.ewtablelayoutpanel4.RowCount = 6;
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.ewtablelayoutpanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel4.Size = new System.Drawing.Size(986, 513);
            this.ewtablelayoutpanel4.TabIndex = 12;
            // 
            // ewPanelTitulo4
            // 
            this.ewPanelTitulo4._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo4._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo4._Panel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.ewPanelTitulo4._Panel.Name = "_Panel";
            this.ewPanelTitulo4._Panel.Size = new System.Drawing.Size(986, 28);
            this.ewPanelTitulo4._Panel.TabIndex = 1;
            this.ewPanelTitulo4._Titulo = "Datos fiscales";
            this.ewPanelTitulo4.AllowDrop = true;
            this.ewPanelTitulo4.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo4.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo4.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo4.Name = "ewPanelTitulo4";
            this.ewPanelTitulo4.Size = new System.Drawing.Size(986, 28);
            this.ewPanelTitulo4.TabIndex = 0;
            this.ewPanelTitulo4.TabStop = false;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.ewFlowLayoutPanel1);
            this.ewpanel3.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewpanel3.Location = new System.Drawing.Point(0, 28);
            this.ewpanel3.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.ewpanel3.Size = new System.Drawing.Size(496, 90);
            this.ewpanel3.TabIndex = 0;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel5);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanel6);
            this.ewFlowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ewFlowLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(10, 5);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(486, 80);
            this.ewFlowLayoutPanel1.TabIndex = 2;
            // 
            // ewpanel5
            // 
            this.ewpanel5.Controls.Add(this.ewComboTipoIdenFiscal);
            this.ewpanel5.Controls.Add(this.ewlabel2);
            this.ewpanel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel5.Location = new System.Drawing.Point(0, 0);
            this.ewpanel5.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel5.Name = "ewpanel5";
            this.ewpanel5.Size = new System.Drawing.Size(486, 40);
            this.ewpanel5.TabIndex = 0;
            // 
            // ewComboTipoIdenFiscal
            // 
            this.ewComboTipoIdenFiscal._DescripcionError = "";
            this.ewComboTipoIdenFiscal._DescripcionOpcional = null;
            this.ewComboTipoIdenFiscal._EditMode = false;
            this.ewComboTipoIdenFiscal._ErrorValidation = false;
            this.ewComboTipoIdenFiscal._EsOpcionalConfigUser = false;
            this.ewComboTipoIdenFiscal._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewComboTipoIdenFiscal._PermitirConfigUser = true;
            this.ewComboTipoIdenFiscal._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewComboTipoIdenFiscal._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoIdenFiscal._UsuarioPermiteConfigUser = false;
            this.ewComboTipoIdenFiscal.BackColor = System.Drawing.SystemColors.Window;
            this.ewComboTipoIdenFiscal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewComboTipoIdenFiscal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewComboTipoIdenFiscal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewComboTipoIdenFiscal.FormattingEnabled = true;
            this.ewComboTipoIdenFiscal.Location = new System.Drawing.Point(183, 8);
            this.ewComboTipoIdenFiscal.Name = "ewComboTipoIdenFiscal";
            this.ewComboTipoIdenFiscal.Size = new System.Drawing.Size(177, 24);
            this.ewComboTipoIdenFiscal.TabIndex = 1;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(15, 12);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(150, 17);
            this.ewlabel2.TabIndex = 0;
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
        }
    }
}
