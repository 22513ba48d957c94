using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.cliente.Forms
{
    partial class frmClientes
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Controles

        #region Panel codigo y nombre
        ewlabel ewLblRazonComerical;
        ewtextbox ewtxtRazonComercial;
        ewlabel ewlblCif;
        #endregion

        TabPage tpCondiPago;

        #region Panel principal
        ewtabcontrol ewtcGenerales;

        TabPage tabDatosContacto;
        TabPage tabContactos;
        TabPage tabOtrosDatos;
        TabPage tabClasificacion;
        TabPage tabObservaciones;
        TabPage tabFicherosAsociados;
        #endregion

        #region Panel cobros/pagos (Condiciones de pago)
        ewtabcontrol ewtcCondiPago;

        TabPage tabFacturacion;
        TabPage tabCredito;
        TabPage tabCaracteristicas;
        TabPage tpDescuentos;
        TabPage tpEntregasACuenta;
        TabPage tpModulos;

        ewtabcontrol ewtcModulos;
        #endregion

        #region Modulo Obras
        TabPage tpObras;
        ewcombobox ewcombobox1;
        #endregion

        ewgrid ewgridObras;
        ewbutton ewbtObra;

        #region Sello baja
        brinoria.objetos.UserControls.ewSelloBaja ewSelloBaja1;
        #endregion

        #region Facebook y Twitter
        ewbutton ewbtTwitter;
        ewbutton ewbtFacebook;
        #endregion

        brinoria.txtbox.Clases.ewTxtCIF ewtxtCif;
        TabPage tabDatosBancarios;
        TabPage tpCamposAdicionales;
        TabPage tabCuotas;

        #region Torbetro
        ewlabel ewlabel1;
        ewtextbox ewtxtRazonComercialTPV;
        ewlabel ewlabel2;
        ewtextbox ewtxtContactoTPV;
        ewtextbox ewtextboxNombreTPV;
        ewlabel ewlabel7;
        ewlabel ewlabel6;
        ewtextbox ewtextboxCodigoCTATPV;
        ewlabel ewlabel5;
        ewtextbox ewtextboxCodigoERPTPV;
        brinoria.txtbox.Clases.ewTxtCIF ewtxtCifTPV;
        ewlabel ewlabel4;
        #endregion

        ewtablelayoutpanel ewtablelayoutpanel1;
        ewpanel ewpanel3;
        ewpanel ewpanel4;

        ewpanel _Panel;
        TabPage tabMandatos;

        ewcombobox ewComboTipoIdenFiscal;
        ewlabel ewlabel3;
        TabPage tabEFactura;
        TabPage tabFormasPago;
        TabPage tabPlantillas;
        TabPage tpSageNetwork;
        #endregion

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmClientes));
            this.tpCondiPago = new TabPage();
            this.ewtcCondiPago = new ewtabcontrol();
            this.tabFacturacion = new TabPage();
            this.tabFormasPago = new TabPage();
            this.tabDatosBancarios = new TabPage();
            this.tabCredito = new TabPage();
            this.tabCaracteristicas = new TabPage();
            this.tabMandatos = new TabPage();
            this.tabCuotas = new TabPage();
            this.tabPlantillas = new TabPage();
            this.tabEFactura = new TabPage();
            this.tpDescuentos = new TabPage();
            this.tpEntregasACuenta = new TabPage();
            this.tpModulos = new TabPage();
            this.ewtcModulos = new ewtabcontrol();
            this.tpObras = new TabPage();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.ewpanel3 = new ewpanel();
            this.ewbtObra = new ewbutton();
            this.ewpanel4 = new ewpanel();
            this.ewgridObras = new ewgrid();
            this.ewtxtCif = new brinoria.txtbox.Clases.ewTxtCIF();
            this.tpCamposAdicionales = new TabPage();
            this.ewbtTwitter = new ewbutton();
            this.ewbtFacebook = new ewbutton();
            this.ewlblCif = new ewlabel();
            this.ewLblRazonComerical = new ewlabel();
            this.ewtxtRazonComercial = new ewtextbox();
            this.ewtcGenerales = new ewtabcontrol();
            this.tabDatosContacto = new TabPage();
            this.tabContactos = new TabPage();
            this.tabOtrosDatos = new TabPage();
            this.tabClasificacion = new TabPage();
            this.tabObservaciones = new TabPage();
            this.tabFicherosAsociados = new TabPage();
            this._Panel = new ewpanel();
            this.ewcombobox1 = new ewcombobox();
            this.ewSelloBaja1 = new brinoria.objetos.UserControls.ewSelloBaja();
            this.ewlabel1 = new ewlabel();
            this.ewtxtRazonComercialTPV = new ewtextbox();
            this.ewlabel2 = new ewlabel();
            this.ewtxtContactoTPV = new ewtextbox();
            this.ewtxtCifTPV = new brinoria.txtbox.Clases.ewTxtCIF();
            this.ewlabel4 = new ewlabel();
            this.ewlabel5 = new ewlabel();
            this.ewtextboxCodigoERPTPV = new ewtextbox();
            this.ewlabel6 = new ewlabel();
            this.ewtextboxCodigoCTATPV = new ewtextbox();
            this.ewlabel7 = new ewlabel();
            this.ewtextboxNombreTPV = new ewtextbox();
            this.ewComboTipoIdenFiscal = new ewcombobox();
            this.ewlabel3 = new ewlabel();
            this.tpSageNetwork = new TabPage();
            this.ewtcCodigoNombre.SuspendLayout();
            this.tabPageCodigoNombre.SuspendLayout();
            this.tabPageAdicional.SuspendLayout();
            this.ewtcPaginas.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this._oToolStripContainer.SuspendLayout();
            this.ewPanelTituloLineaDetalles.SuspendLayout();
            ((ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.tpCondiPago.SuspendLayout();
            this.ewtcCondiPago.SuspendLayout();
            this.tpModulos.SuspendLayout();
            this.tpObras.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel3.SuspendLayout();
            this.ewpanel4.SuspendLayout();
            ((ISupportInitialize)(this.ewgridObras)).BeginInit();
            this.ewtcGenerales.SuspendLayout();
            this.SuspendLayout();
            // 
            // _btBrowser
            // 
            this._btBrowser._PropiedadesDeEstilos._AplicarEstilos = false;
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this._btBrowser._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this._btBrowser._UsarExtensiones = eUsarExtensionesBrowser.Default;
            this._btBrowser.FlatAppearance.BorderSize = 0;
            // 
            // ewtextboxNombre
            // 
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxNombre._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            this.ewtextboxNombre.Location = new Point(281, 7);
            this.ewtextboxNombre.Size = new Size(419, 24);
            // 
            // ewtextboxCodigo
            // 
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigo._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(255, 181, 0);
            this.ewtextboxCodigo.Location = new Point(132, 7);
            // 
            // ewlabelNombre
            // 
            this.ewlabelNombre.Location = new Point(218, 11);
            // 
            // ewlabelCodigo
            // 
            this.ewlabelCodigo.Location = new Point(20, 11);
            // 
            // ewtcCodigoNombre
            // 
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcCodigoNombre._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcCodigoNombre.Size = new Size(983, 120);
            // 
            // tabPageCodigoNombre
            // 
            this.tabPageCodigoNombre.Controls.Add(this.ewComboTipoIdenFiscal);
            this.tabPageCodigoNombre.Controls.Add(this.ewlabel3);
            this.tabPageCodigoNombre.Controls.Add(this.ewtxtCif);
            this.tabPageCodigoNombre.Controls.Add(this.ewbtTwitter);
            this.tabPageCodigoNombre.Controls.Add(this.ewbtFacebook);
            this.tabPageCodigoNombre.Controls.Add(this.ewlblCif);
            this.tabPageCodigoNombre.Controls.Add(this.ewLblRazonComerical);
            this.tabPageCodigoNombre.Controls.Add(this.ewtxtRazonComercial);
            this.tabPageCodigoNombre.Size = new Size(975, 88);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLinea1, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewPanelTituloLineaDetalles, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtxtRazonComercial, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewLblRazonComerical, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlblCif, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelNombre, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtextboxCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabelCodigo, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewbtFacebook, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewbtTwitter, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewtxtCif, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewlabel3, 0);
            this.tabPageCodigoNombre.Controls.SetChildIndex(this.ewComboTipoIdenFiscal, 0);
            // 
            // tabPageAdicional
            // 
            this.tabPageAdicional.Controls.Add(this.ewtextboxNombreTPV);
            this.tabPageAdicional.Controls.Add(this.ewlabel7);
            this.tabPageAdicional.Controls.Add(this.ewlabel6);
            this.tabPageAdicional.Controls.Add(this.ewtextboxCodigoCTATPV);
            this.tabPageAdicional.Controls.Add(this.ewlabel5);
            this.tabPageAdicional.Controls.Add(this.ewtextboxCodigoERPTPV);
            this.tabPageAdicional.Controls.Add(this.ewtxtCifTPV);
            this.tabPageAdicional.Controls.Add(this.ewlabel4);
            this.tabPageAdicional.Controls.Add(this.ewlabel1);
            this.tabPageAdicional.Controls.Add(this.ewtxtRazonComercialTPV);
            this.tabPageAdicional.Controls.Add(this.ewlabel2);
            this.tabPageAdicional.Controls.Add(this.ewtxtContactoTPV);
            // 
            // ewtcPaginas
            // 
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcPaginas._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcPaginas.Controls.Add(this.tpCondiPago);
            this.ewtcPaginas.Controls.Add(this.tpDescuentos);
            this.ewtcPaginas.Controls.Add(this.tpEntregasACuenta);
            this.ewtcPaginas.Controls.Add(this.tpCamposAdicionales);
            this.ewtcPaginas.Controls.Add(this.tpSageNetwork);
            this.ewtcPaginas.Controls.Add(this.tpModulos);
            this.ewtcPaginas.Size = new Size(983, 629);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpModulos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpSageNetwork, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCamposAdicionales, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpEntregasACuenta, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpDescuentos, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpCondiPago, 0);
            this.ewtcPaginas.Controls.SetChildIndex(this.tpGeneral, 0);
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewtcGenerales);
            this.tpGeneral.Size = new Size(975, 597);
            this.tpGeneral.Text = "General";
            // 
            // _oToolStripContainer
            // 
            this._oToolStripContainer.BottomToolStripPanelVisible = true;
            this._oToolStripContainer.ContentPanel.Size = new Size(983, 801);
            this._oToolStripContainer.Size = new Size(983, 823);
            // 
            // ewPanelTituloLineaDetalles
            // 
            this.ewPanelTituloLineaDetalles._Panel.Size = new Size(65535, 17);
            this.ewPanelTituloLineaDetalles.Location = new Point(3, 71);
            this.ewPanelTituloLineaDetalles.Size = new Size(65535, 17);
            this.ewPanelTituloLineaDetalles.TabIndex = 0;
            // 
            // ewLinea1
            // 
            this.ewLinea1.Size = new Size(65535, 1);
            // 
            // tpCondiPago
            // 
            this.tpCondiPago.BackColor = SystemColors.Control;
            this.tpCondiPago.Controls.Add(this.ewtcCondiPago);
            this.tpCondiPago.Location = new Point(4, 28);
            this.tpCondiPago.Name = "tpCondiPago";
            this.tpCondiPago.Padding = new Padding(3);
            this.tpCondiPago.Size = new Size(629, 175);
            this.tpCondiPago.TabIndex = 1;
            this.tpCondiPago.Text = "Condiciones";
            // 
            // ewtcCondiPago
            // 
            this.ewtcCondiPago._NavegacionTeclasEspeciales = false;
            this.ewtcCondiPago._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcCondiPago._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcCondiPago.Controls.Add(this.tabFacturacion);
            this.ewtcCondiPago.Controls.Add(this.tabFormasPago);
            this.ewtcCondiPago.Controls.Add(this.tabDatosBancarios);
            this.ewtcCondiPago.Controls.Add(this.tabCredito);
            this.ewtcCondiPago.Controls.Add(this.tabCaracteristicas);
            this.ewtcCondiPago.Controls.Add(this.tabMandatos);
            this.ewtcCondiPago.Controls.Add(this.tabCuotas);
            this.ewtcCondiPago.Controls.Add(this.tabPlantillas);
            this.ewtcCondiPago.Controls.Add(this.tabEFactura);
            this.ewtcCondiPago.Dock = DockStyle.Fill;
            this.ewtcCondiPago.Font = new Font("Segoe UI", 9.5F);
            this.ewtcCondiPago.Location = new Point(3, 3);
            this.ewtcCondiPago.Name = "ewtcCondiPago";
            this.ewtcCondiPago.SelectedIndex = 0;
            this.ewtcCondiPago.Size = new Size(623, 169);
            this.ewtcCondiPago.TabIndex = 0;
            // 
            // tabFacturacion
            // 
            this.tabFacturacion.BackColor = SystemColors.Control;
            this.tabFacturacion.Location = new Point(4, 25);
            this.tabFacturacion.Name = "tabFacturacion";
            this.tabFacturacion.Padding = new Padding(3);
            this.tabFacturacion.Size = new Size(615, 140);
            this.tabFacturacion.TabIndex = 0;
            this.tabFacturacion.Text = "Facturación";
            // 
            // tabFormasPago
            // 
            this.tabFormasPago.BackColor = SystemColors.Control;
            this.tabFormasPago.Location = new Point(4, 25);
            this.tabFormasPago.Name = "tabFormasPago";
            this.tabFormasPago.Padding = new Padding(3);
            this.tabFormasPago.Size = new Size(615, 162);
            this.tabFormasPago.TabIndex = 7;
            this.tabFormasPago.Text = "Formas de pago";
            // 
            // tabDatosBancarios
            // 
            this.tabDatosBancarios.BackColor = SystemColors.Control;
            this.tabDatosBancarios.Location = new Point(4, 25);
            this.tabDatosBancarios.Name = "tabDatosBancarios";
            this.tabDatosBancarios.Padding = new Padding(3);
            this.tabDatosBancarios.Size = new Size(615, 162);
            this.tabDatosBancarios.TabIndex = 3;
            this.tabDatosBancarios.Text = "Datos bancarios";
            // 
            // tabCredito
            // 
            this.tabCredito.BackColor = SystemColors.Control;
            this.tabCredito.Location = new Point(4, 25);
            this.tabCredito.Name = "tabCredito";
            this.tabCredito.Padding = new Padding(3);
            this.tabCredito.Size = new Size(615, 162);
            this.tabCredito.TabIndex = 1;
            this.tabCredito.Text = "Crédito";
            // 
            // tabCaracteristicas
            // 
            this.tabCaracteristicas.BackColor = SystemColors.Control;
            this.tabCaracteristicas.Location = new Point(4, 25);
            this.tabCaracteristicas.Name = "tabCaracteristicas";
            this.tabCaracteristicas.Size = new Size(615, 162);
            this.tabCaracteristicas.TabIndex = 2;
            this.tabCaracteristicas.Text = "Características";
            // 
            // tabMandatos
            // 
            this.tabMandatos.BackColor = SystemColors.Control;
            this.tabMandatos.Location = new Point(4, 25);
            this.tabMandatos.Name = "tabMandatos";
            this.tabMandatos.Size = new Size(615, 162);
            this.tabMandatos.TabIndex = 5;
            this.tabMandatos.Text = "Mandatos SEPA";
            // 
            // tabCuotas
            // 
            this.tabCuotas.BackColor = SystemColors.Control;
            this.tabCuotas.Location = new Point(4, 25);
            this.tabCuotas.Name = "tabCuotas";
            this.tabCuotas.Padding = new Padding(3);
            this.tabCuotas.Size = new Size(615, 162);
            this.tabCuotas.TabIndex = 4;
            this.tabCuotas.Text = "Cuotas";
            // 
            // tabPlantillas
            // 
            this.tabPlantillas.BackColor = SystemColors.Control;
            this.tabPlantillas.Location = new Point(4, 25);
            this.tabPlantillas.Name = "tabPlantillas";
            this.tabPlantillas.Size = new Size(615, 162);
            this.tabPlantillas.TabIndex = 8;
            this.tabPlantillas.Text = "Plantillas";
            // 
            // tabEFactura
            // 
            this.tabEFactura.BackColor = SystemColors.Control;
            this.tabEFactura.Location = new Point(4, 25);
            this.tabEFactura.Name = "tabEFactura";
            this.tabEFactura.Size = new Size(615, 162);
            this.tabEFactura.TabIndex = 6;
            this.tabEFactura.Text = "Factura electrónica";
            // 
            // tpDescuentos
            // 
            this.tpDescuentos.BackColor = SystemColors.Control;
            this.tpDescuentos.Location = new Point(4, 28);
            this.tpDescuentos.Name = "tpDescuentos";
            this.tpDescuentos.Size = new Size(629, 175);
            this.tpDescuentos.TabIndex = 2;
            this.tpDescuentos.Text = "Descuentos";
            // 
            // tpEntregasACuenta
            // 
            this.tpEntregasACuenta.BackColor = SystemColors.Control;
            this.tpEntregasACuenta.Location = new Point(4, 28);
            this.tpEntregasACuenta.Name = "tpEntregasACuenta";
            this.tpEntregasACuenta.Size = new Size(629, 175);
            this.tpEntregasACuenta.TabIndex = 3;
            this.tpEntregasACuenta.Text = "Entregas a cuenta";
            // 
            // tpModulos
            // 
            this.tpModulos.BackColor = SystemColors.Control;
            this.tpModulos.Controls.Add(this.ewtcModulos);
            this.tpModulos.Location = new Point(4, 28);
            this.tpModulos.Name = "tpModulos";
            this.tpModulos.Size = new Size(629, 175);
            this.tpModulos.TabIndex = 5;
            this.tpModulos.Text = "Add-ons";
            // 
            // ewtcModulos
            // 
            this.ewtcModulos._NavegacionTeclasEspeciales = false;
            this.ewtcModulos._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcModulos._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcModulos.Dock = DockStyle.Fill;
            this.ewtcModulos.Font = new Font("Segoe UI", 9.5F);
            this.ewtcModulos.Location = new Point(0, 0);
            this.ewtcModulos.Name = "ewtcModulos";
            this.ewtcModulos.SelectedIndex = 0;
            this.ewtcModulos.Size = new Size(629, 175);
            this.ewtcModulos.TabIndex = 0;
            // 
            // tpObras
            // 
            this.tpObras.BackColor = SystemColors.Control;
            this.tpObras.Controls.Add(this.ewtablelayoutpanel1);
            this.tpObras.Location = new Point(4, 25);
            this.tpObras.Name = "tpObras";
            this.tpObras.Size = new Size(615, 140);
            this.tpObras.TabIndex = 0;
            this.tpObras.Text = "Obras";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel3, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel4, 0, 1);
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle());
            this.ewtablelayoutpanel1.Size = new Size(615, 140);
            this.ewtablelayoutpanel1.TabIndex = 8;
            // 
            // ewpanel3
            // 
            this.ewpanel3.AutoSize = true;
            this.ewpanel3.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewpanel3.Controls.Add(this.ewbtObra);
            this.ewpanel3.Dock = DockStyle.Fill;
            this.ewpanel3.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel3.Location = new Point(0, 0);
            this.ewpanel3.Margin = new Padding(0);
            this.ewpanel3.Name = "ewpanel3";
            this.ewpanel3.Padding = new Padding(0, 10, 0, 0);
            this.ewpanel3.Size = new Size(615, 47);
            this.ewpanel3.TabIndex = 0;
            // 
            // ewbtObra
            // 
            this.ewbtObra._Localizacion = LocalizacionOpcion.Bottom;
            this.ewbtObra._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbtObra._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbtObra._Tooltip = "Acceder a la ficha de la obra seleccionada";
            this.ewbtObra.AutoSize = true;
            this.ewbtObra.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ewbtObra.Font = new Font("Segoe UI", 9.5F);
            this.ewbtObra.ImageAlign = ContentAlignment.MiddleLeft;
            this.ewbtObra.Location = new Point(10, 17);
            this.ewbtObra.Name = "ewbtObra";
            this.ewbtObra.Padding = new Padding(10, 0, 5, 0);
            this.ewbtObra.Size = new Size(84, 27);
            this.ewbtObra.TabIndex = 4;
            this.ewbtObra.Text = "&Ver obra";
            this.ewbtObra.UseVisualStyleBackColor = true;
            // 
            // ewpanel4
            // 
            this.ewpanel4.Controls.Add(this.ewgridObras);
            this.ewpanel4.Dock = DockStyle.Fill;
            this.ewpanel4.Font = new Font("Segoe UI", 9.5F);
            this.ewpanel4.Location = new Point(0, 47);
            this.ewpanel4.Margin = new Padding(0);
            this.ewpanel4.Name = "ewpanel4";
            this.ewpanel4.Padding = new Padding(10);
            this.ewpanel4.Size = new Size(615, 531);
            this.ewpanel4.TabIndex = 1;
            // 
            // ewgridObras
            // 
            this.ewgridObras._BackgroundColor = SystemColors.Window;
            this.ewgridObras._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridObras._DescripcionOpcional = null;
            this.ewgridObras._EditMode = false;
            this.ewgridObras._EsOpcionalConfigUser = false;
            this.ewgridObras._PermitirConfigUser = false;
            this.ewgridObras._UsuarioPermiteConfigUser = false;
            this.ewgridObras.AllowUserToAddRows = false;
            this.ewgridObras.AllowUserToDeleteRows = false;
            this.ewgridObras.BackgroundColor = SystemColors.Window;
            this.ewgridObras.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.ewgridObras.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridObras.Dock = DockStyle.Fill;
            this.ewgridObras.EnableHeadersVisualStyles = false;
            this.ewgridObras.Font = new Font("Segoe UI", 9.5F);
            this.ewgridObras.Location = new Point(10, 10);
            this.ewgridObras.Margin = new Padding(10);
            this.ewgridObras.Name = "ewgridObras";
            this.ewgridObras.RowHeadersVisible = false;
            this.ewgridObras.Size = new Size(595, 511);
            this.ewgridObras.TabIndex = 0;
            // 
            // ewtxtCif
            // 
            this.ewtxtCif._CanChangeStyle = false;
            this.ewtxtCif._DescripcionError = "";
            this.ewtxtCif._DescripcionOpcional = null;
            this.ewtxtCif._EditMode = false;
            this.ewtxtCif._ErrorValidation = false;
            this.ewtxtCif._EsOpcionalConfigUser = false;
            this.ewtxtCif._NoMostrarTecladoTactil = false;
            this.ewtxtCif._PasswordChar = '\0';
            this.ewtxtCif._PermitirConfigUser = true;
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtCif._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtCif._SoloNumeros = false;
            this.ewtxtCif._Tactil_Teclat_Numeric = false;
            this.ewtxtCif._Tooltip = "";
            this.ewtxtCif._UsuarioPermiteConfigUser = false;
            this.ewtxtCif._Validacion = true;
            this.ewtxtCif.Font = new Font("Segoe UI", 9.5F);
            this.ewtxtCif.Location = new Point(752, 7);
            this.ewtxtCif.Name = "ewtxtCif";
            this.ewtxtCif.ReadOnly = true;
            this.ewtxtCif.Size = new Size(130, 24);
            this.ewtxtCif.TabIndex = 3;
            // 
            // tpCamposAdicionales
            // 
            this.tpCamposAdicionales.BackColor = SystemColors.Control;
            this.tpCamposAdicionales.Location = new Point(4, 28);
            this.tpCamposAdicionales.Name = "tpCamposAdicionales";
            this.tpCamposAdicionales.Size = new Size(629, 175);
            this.tpCamposAdicionales.TabIndex = 6;
            this.tpCamposAdicionales.Text = "Campos adicionales";
            // 
            // ewbtTwitter
            // 
            this.ewbtTwitter._Localizacion = LocalizacionOpcion.Bottom;
            this.ewbtTwitter._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbtTwitter._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbtTwitter._Tooltip = "";
            this.ewbtTwitter.FlatAppearance.BorderSize = 0;
            this.ewbtTwitter.FlatStyle = FlatStyle.Flat;
            this.ewbtTwitter.Font = new Font("Segoe UI", 9.5F);
            this.ewbtTwitter.Location = new Point(928, 3);
            this.ewbtTwitter.Name = "ewbtTwitter";
            this.ewbtTwitter.Size = new Size(32, 32);
            this.ewbtTwitter.TabIndex = 20;
            this.ewbtTwitter.UseVisualStyleBackColor = true;
            // 
            // ewbtFacebook
            // 
            this.ewbtFacebook._Localizacion = LocalizacionOpcion.Bottom;
            this.ewbtFacebook._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewbtFacebook._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewbtFacebook._Tooltip = "";
            this.ewbtFacebook.FlatAppearance.BorderSize = 0;
            this.ewbtFacebook.FlatStyle = FlatStyle.Flat;
            this.ewbtFacebook.Font = new Font("Segoe UI", 9.5F);
            this.ewbtFacebook.Location = new Point(892, 3);
            this.ewbtFacebook.Name = "ewbtFacebook";
            this.ewbtFacebook.Size = new Size(32, 32);
            this.ewbtFacebook.TabIndex = 19;
            this.ewbtFacebook.UseVisualStyleBackColor = true;
            // 
            // ewlblCif
            // 
            this.ewlblCif._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlblCif.AutoSize = true;
            this.ewlblCif.Font = new Font("Segoe UI", 9.5F);
            this.ewlblCif.Location = new Point(717, 11);
            this.ewlblCif.Name = "ewlblCif";
            this.ewlblCif.Size = new Size(28, 17);
            this.ewlblCif.TabIndex = 11;
            this.ewlblCif.Text = "CIF:";
            // 
            // ewLblRazonComerical
            // 
            this.ewLblRazonComerical._Localizacion = LocalizacionOpcion.Bottom;
            this.ewLblRazonComerical.AutoSize = true;
            this.ewLblRazonComerical.Font = new Font("Segoe UI", 9.5F);
            this.ewLblRazonComerical.Location = new Point(21, 42);
            this.ewLblRazonComerical.Name = "ewLblRazonComerical";
            this.ewLblRazonComerical.Size = new Size(107, 17);
            this.ewLblRazonComerical.TabIndex = 13;
            this.ewLblRazonComerical.Text = "Razón comercial:";
            // 
            // ewtxtRazonComercial
            // 
            this.ewtxtRazonComercial._CanChangeStyle = false;
            this.ewtxtRazonComercial._DescripcionError = "";
            this.ewtxtRazonComercial._DescripcionOpcional = null;
            this.ewtxtRazonComercial._EditMode = false;
            this.ewtxtRazonComercial._ErrorValidation = false;
            this.ewtxtRazonComercial._EsOpcionalConfigUser = false;
            this.ewtxtRazonComercial._NoMostrarTecladoTactil = false;
            this.ewtxtRazonComercial._PasswordChar = '\0';
            this.ewtxtRazonComercial._PermitirConfigUser = true;
            this.ewtxtRazonComercial._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtRazonComercial._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtRazonComercial._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtRazonComercial._SoloNumeros = false;
            this.ewtxtRazonComercial._Tactil_Teclat_Numeric = false;
            this.ewtxtRazonComercial._Tooltip = "";
            this.ewtxtRazonComercial._UsuarioPermiteConfigUser = false;
            this.ewtxtRazonComercial.Font = new Font("Segoe UI", 9.5F);
            this.ewtxtRazonComercial.Location = new Point(132, 38);
            this.ewtxtRazonComercial.Name = "ewtxtRazonComercial";
            this.ewtxtRazonComercial.ReadOnly = true;
            this.ewtxtRazonComercial.Size = new Size(495, 24);
            this.ewtxtRazonComercial.TabIndex = 4;
            // 
            // ewtcGenerales
            // 
            this.ewtcGenerales._NavegacionTeclasEspeciales = false;
            this.ewtcGenerales._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewtcGenerales._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewtcGenerales.Controls.Add(this.tabDatosContacto);
            this.ewtcGenerales.Controls.Add(this.tabContactos);
            this.ewtcGenerales.Controls.Add(this.tabOtrosDatos);
            this.ewtcGenerales.Controls.Add(this.tabClasificacion);
            this.ewtcGenerales.Controls.Add(this.tabObservaciones);
            this.ewtcGenerales.Controls.Add(this.tabFicherosAsociados);
            this.ewtcGenerales.Controls.Add(this.tpObras);
            this.ewtcGenerales.Dock = DockStyle.Fill;
            this.ewtcGenerales.Font = new Font("Segoe UI", 9.5F);
            this.ewtcGenerales.Location = new Point(3, 3);
            this.ewtcGenerales.Name = "ewtcGenerales";
            this.ewtcGenerales.SelectedIndex = 0;
            this.ewtcGenerales.Size = new Size(969, 591);
            this.ewtcGenerales.TabIndex = 0;
            this.ewtcGenerales.TabStop = false;
            // 
            // tabDatosContacto
            // 
            this.tabDatosContacto.BackColor = SystemColors.Control;
            this.tabDatosContacto.Location = new Point(4, 25);
            this.tabDatosContacto.Name = "tabDatosContacto";
            this.tabDatosContacto.Padding = new Padding(3);
            this.tabDatosContacto.Size = new Size(961, 562);
            this.tabDatosContacto.TabIndex = 0;
            this.tabDatosContacto.Text = "Datos de contacto";
            // 
            // tabContactos
            // 
            this.tabContactos.BackColor = SystemColors.Control;
            this.tabContactos.Location = new Point(4, 25);
            this.tabContactos.Name = "tabContactos";
            this.tabContactos.Padding = new Padding(3);
            this.tabContactos.Size = new Size(615, 140);
            this.tabContactos.TabIndex = 1;
            this.tabContactos.Text = "Contactos";
            // 
            // tabOtrosDatos
            // 
            this.tabOtrosDatos.BackColor = SystemColors.Control;
            this.tabOtrosDatos.Location = new Point(4, 25);
            this.tabOtrosDatos.Name = "tabOtrosDatos";
            this.tabOtrosDatos.Size = new Size(615, 140);
            this.tabOtrosDatos.TabIndex = 2;
            this.tabOtrosDatos.Text = "Otros datos";
            // 
            // tabClasificacion
            // 
            this.tabClasificacion.BackColor = SystemColors.Control;
            this.tabClasificacion.Location = new Point(4, 25);
            this.tabClasificacion.Name = "tabClasificacion";
            this.tabClasificacion.Size = new Size(615, 140);
            this.tabClasificacion.TabIndex = 3;
            this.tabClasificacion.Text = "Clasificación";
            // 
            // tabObservaciones
            // 
            this.tabObservaciones.BackColor = SystemColors.Control;
            this.tabObservaciones.Location = new Point(4, 25);
            this.tabObservaciones.Name = "tabObservaciones";
            this.tabObservaciones.Size = new Size(615, 140);
            this.tabObservaciones.TabIndex = 4;
            this.tabObservaciones.Text = "Observaciones";
            // 
            // tabFicherosAsociados
            // 
            this.tabFicherosAsociados.BackColor = SystemColors.Control;
            this.tabFicherosAsociados.Location = new Point(4, 25);
            this.tabFicherosAsociados.Name = "tabFicherosAsociados";
            this.tabFicherosAsociados.Size = new Size(615, 140);
            this.tabFicherosAsociados.TabIndex = 5;
            this.tabFicherosAsociados.Text = "Ficheros asociados";
            // 
            // _Panel
            // 
            this._Panel.AllowDrop = true;
            this._Panel.AutoSize = true;
            this._Panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this._Panel.Dock = DockStyle.Fill;
            this._Panel.Font = new Font("Segoe UI", 9.5F);
            this._Panel.Location = new Point(0, 0);
            this._Panel.Margin = new Padding(4);
            this._Panel.Name = "_Panel";
            this._Panel.Padding = new Padding(0, 44, 0, 0);
            this._Panel.Size = new Size(427, 25);
            this._Panel.TabIndex = 1;
            // 
            // ewcombobox1
            // 
            this.ewcombobox1._DescripcionError = "";
            this.ewcombobox1._DescripcionOpcional = null;
            this.ewcombobox1._EditMode = false;
            this.ewcombobox1._ErrorValidation = false;
            this.ewcombobox1._EsOpcionalConfigUser = false;
            this.ewcombobox1._Localizacion = LocalizacionOpcion.Bottom;
            this.ewcombobox1._PermitirConfigUser = true;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewcombobox1._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewcombobox1._UsuarioPermiteConfigUser = false;
            this.ewcombobox1.Enabled = false;
            this.ewcombobox1.Font = new Font("Segoe UI", 9.5F);
            this.ewcombobox1.FormattingEnabled = true;
            this.ewcombobox1.Location = new Point(92, 4);
            this.ewcombobox1.Name = "ewcombobox1";
            this.ewcombobox1.Size = new Size(187, 25);
            this.ewcombobox1.TabIndex = 11;
            // 
            // ewSelloBaja1
            // 
            this.ewSelloBaja1._ColorMarcoSelloTexto = Color.Transparent;
            this.ewSelloBaja1._Font = new Font("Arial", 20F);
            this.ewSelloBaja1._Imagen = ((Image)(resources.GetObject("ewSelloBaja1._Imagen")));
            this.ewSelloBaja1._MarcoSelloTextoAncho = 0;
            this.ewSelloBaja1._MarcoSelloTextoMostrar = false;
            this.ewSelloBaja1._Modo_Diseño = false;
            this.ewSelloBaja1._TipoSello = brinoria.objetos.UserControls.ewSello.enumTipoSellos.Imagen;
            this.ewSelloBaja1.BackColor = Color.Transparent;
            this.ewSelloBaja1.GlassColor = Color.Transparent;
            this.ewSelloBaja1.Location = new Point(361, 182);
            this.ewSelloBaja1.Name = "ewSelloBaja1";
            this.ewSelloBaja1.Opacity = 100;
            this.ewSelloBaja1.Size = new Size(200, 200);
            this.ewSelloBaja1.TabIndex = 3;
            this.ewSelloBaja1.TranspKey = Color.White;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new Point(218, 42);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new Size(107, 17);
            this.ewlabel1.TabIndex = 18;
            this.ewlabel1.Text = "Razón comercial:";
            // 
            // ewtxtRazonComercialTPV
            // 
            this.ewtxtRazonComercialTPV._CanChangeStyle = false;
            this.ewtxtRazonComercialTPV._DescripcionError = "";
            this.ewtxtRazonComercialTPV._DescripcionOpcional = null;
            this.ewtxtRazonComercialTPV._EditMode = false;
            this.ewtxtRazonComercialTPV._ErrorValidation = false;
            this.ewtxtRazonComercialTPV._EsOpcionalConfigUser = false;
            this.ewtxtRazonComercialTPV._NoMostrarTecladoTactil = false;
            this.ewtxtRazonComercialTPV._PasswordChar = '\0';
            this.ewtxtRazonComercialTPV._PermitirConfigUser = true;
            this.ewtxtRazonComercialTPV._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtRazonComercialTPV._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtRazonComercialTPV._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtRazonComercialTPV._SoloNumeros = false;
            this.ewtxtRazonComercialTPV._Tactil_Teclat_Numeric = false;
            this.ewtxtRazonComercialTPV._Tooltip = "";
            this.ewtxtRazonComercialTPV._UsuarioPermiteConfigUser = false;
            this.ewtxtRazonComercialTPV.Font = new Font("Segoe UI", 9.5F);
            this.ewtxtRazonComercialTPV.Location = new Point(331, 38);
            this.ewtxtRazonComercialTPV.Name = "ewtxtRazonComercialTPV";
            this.ewtxtRazonComercialTPV.ReadOnly = true;
            this.ewtxtRazonComercialTPV.Size = new Size(271, 24);
            this.ewtxtRazonComercialTPV.TabIndex = 4;
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new Point(612, 42);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new Size(63, 17);
            this.ewlabel2.TabIndex = 19;
            this.ewlabel2.Text = "Contacto:";
            // 
            // ewtxtContactoTPV
            // 
            this.ewtxtContactoTPV._CanChangeStyle = false;
            this.ewtxtContactoTPV._DescripcionError = "";
            this.ewtxtContactoTPV._DescripcionOpcional = null;
            this.ewtxtContactoTPV._EditMode = false;
            this.ewtxtContactoTPV._ErrorValidation = false;
            this.ewtxtContactoTPV._EsOpcionalConfigUser = false;
            this.ewtxtContactoTPV._NoMostrarTecladoTactil = false;
            this.ewtxtContactoTPV._PasswordChar = '\0';
            this.ewtxtContactoTPV._PermitirConfigUser = true;
            this.ewtxtContactoTPV._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtContactoTPV._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtContactoTPV._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtContactoTPV._SoloNumeros = false;
            this.ewtxtContactoTPV._Tactil_Teclat_Numeric = false;
            this.ewtxtContactoTPV._Tooltip = "";
            this.ewtxtContactoTPV._UsuarioPermiteConfigUser = false;
            this.ewtxtContactoTPV.Font = new Font("Segoe UI", 9.5F);
            this.ewtxtContactoTPV.Location = new Point(677, 38);
            this.ewtxtContactoTPV.Name = "ewtxtContactoTPV";
            this.ewtxtContactoTPV.ReadOnly = true;
            this.ewtxtContactoTPV.Size = new Size(226, 24);
            this.ewtxtContactoTPV.TabIndex = 5;
            // 
            // ewtxtCifTPV
            // 
            this.ewtxtCifTPV._CanChangeStyle = false;
            this.ewtxtCifTPV._DescripcionError = "";
            this.ewtxtCifTPV._DescripcionOpcional = null;
            this.ewtxtCifTPV._EditMode = false;
            this.ewtxtCifTPV._ErrorValidation = false;
            this.ewtxtCifTPV._EsOpcionalConfigUser = false;
            this.ewtxtCifTPV._NoMostrarTecladoTactil = false;
            this.ewtxtCifTPV._PasswordChar = '\0';
            this.ewtxtCifTPV._PermitirConfigUser = true;
            this.ewtxtCifTPV._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtxtCifTPV._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtxtCifTPV._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtxtCifTPV._SoloNumeros = false;
            this.ewtxtCifTPV._Tactil_Teclat_Numeric = false;
            this.ewtxtCifTPV._Tooltip = "";
            this.ewtxtCifTPV._UsuarioPermiteConfigUser = false;
            this.ewtxtCifTPV._Validacion = true;
            this.ewtxtCifTPV.Font = new Font("Segoe UI", 9.5F);
            this.ewtxtCifTPV.Location = new Point(677, 7);
            this.ewtxtCifTPV.Name = "ewtxtCifTPV";
            this.ewtxtCifTPV.ReadOnly = true;
            this.ewtxtCifTPV.Size = new Size(226, 24);
            this.ewtxtCifTPV.TabIndex = 2;
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel4.Location = new Point(612, 11);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new Size(28, 17);
            this.ewlabel4.TabIndex = 22;
            this.ewlabel4.Text = "CIF:";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel5.Location = new Point(20, 11);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new Size(54, 17);
            this.ewlabel5.TabIndex = 27;
            this.ewlabel5.Text = "Codigo:";
            // 
            // ewtextboxCodigoERPTPV
            // 
            this.ewtextboxCodigoERPTPV._CanChangeStyle = false;
            this.ewtextboxCodigoERPTPV._DescripcionError = "";
            this.ewtextboxCodigoERPTPV._DescripcionOpcional = null;
            this.ewtextboxCodigoERPTPV._EditMode = false;
            this.ewtextboxCodigoERPTPV._ErrorValidation = false;
            this.ewtextboxCodigoERPTPV._EsOpcionalConfigUser = false;
            this.ewtextboxCodigoERPTPV._NoMostrarTecladoTactil = false;
            this.ewtextboxCodigoERPTPV._PasswordChar = '\0';
            this.ewtextboxCodigoERPTPV._PermitirConfigUser = true;
            this.ewtextboxCodigoERPTPV._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigoERPTPV._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigoERPTPV._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxCodigoERPTPV._SoloNumeros = false;
            this.ewtextboxCodigoERPTPV._Tactil_Teclat_Numeric = false;
            this.ewtextboxCodigoERPTPV._Tooltip = "";
            this.ewtextboxCodigoERPTPV._UsuarioPermiteConfigUser = false;
            this.ewtextboxCodigoERPTPV.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxCodigoERPTPV.Location = new Point(109, 7);
            this.ewtextboxCodigoERPTPV.Name = "ewtextboxCodigoERPTPV";
            this.ewtextboxCodigoERPTPV.Size = new Size(94, 24);
            this.ewtextboxCodigoERPTPV.TabIndex = 0;
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel6.Location = new Point(21, 42);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new Size(67, 17);
            this.ewlabel6.TabIndex = 29;
            this.ewlabel6.Text = "Cod. cont:";
            // 
            // ewtextboxCodigoCTATPV
            // 
            this.ewtextboxCodigoCTATPV._CanChangeStyle = false;
            this.ewtextboxCodigoCTATPV._DescripcionError = "";
            this.ewtextboxCodigoCTATPV._DescripcionOpcional = null;
            this.ewtextboxCodigoCTATPV._EditMode = false;
            this.ewtextboxCodigoCTATPV._ErrorValidation = false;
            this.ewtextboxCodigoCTATPV._EsOpcionalConfigUser = false;
            this.ewtextboxCodigoCTATPV._NoMostrarTecladoTactil = false;
            this.ewtextboxCodigoCTATPV._PasswordChar = '\0';
            this.ewtextboxCodigoCTATPV._PermitirConfigUser = true;
            this.ewtextboxCodigoCTATPV._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxCodigoCTATPV._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxCodigoCTATPV._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxCodigoCTATPV._SoloNumeros = false;
            this.ewtextboxCodigoCTATPV._Tactil_Teclat_Numeric = false;
            this.ewtextboxCodigoCTATPV._Tooltip = "";
            this.ewtextboxCodigoCTATPV._UsuarioPermiteConfigUser = false;
            this.ewtextboxCodigoCTATPV.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxCodigoCTATPV.Location = new Point(109, 38);
            this.ewtextboxCodigoCTATPV.Name = "ewtextboxCodigoCTATPV";
            this.ewtextboxCodigoCTATPV.ReadOnly = true;
            this.ewtextboxCodigoCTATPV.Size = new Size(94, 24);
            this.ewtextboxCodigoCTATPV.TabIndex = 3;
            // 
            // ewlabel7
            // 
            this.ewlabel7._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel7.AutoSize = true;
            this.ewlabel7.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel7.Location = new Point(218, 11);
            this.ewlabel7.Name = "ewlabel7";
            this.ewlabel7.Size = new Size(60, 17);
            this.ewlabel7.TabIndex = 30;
            this.ewlabel7.Text = "Nombre:";
            // 
            // ewtextboxNombreTPV
            // 
            this.ewtextboxNombreTPV._CanChangeStyle = false;
            this.ewtextboxNombreTPV._DescripcionError = "";
            this.ewtextboxNombreTPV._DescripcionOpcional = null;
            this.ewtextboxNombreTPV._EditMode = false;
            this.ewtextboxNombreTPV._ErrorValidation = false;
            this.ewtextboxNombreTPV._EsOpcionalConfigUser = false;
            this.ewtextboxNombreTPV._NoMostrarTecladoTactil = false;
            this.ewtextboxNombreTPV._PasswordChar = '\0';
            this.ewtextboxNombreTPV._PermitirConfigUser = true;
            this.ewtextboxNombreTPV._PropiedadesDeEstilos._ColorBorder = Color.FromArgb(102, 132, 148);
            this.ewtextboxNombreTPV._PropiedadesDeEstilos._ColorBorderError = Color.FromArgb(199, 56, 79);
            this.ewtextboxNombreTPV._PropiedadesDeEstilos._ColorBorderFocus = Color.FromArgb(0, 130, 0);
            this.ewtextboxNombreTPV._SoloNumeros = false;
            this.ewtextboxNombreTPV._Tactil_Teclat_Numeric = false;
            this.ewtextboxNombreTPV._Tooltip = "";
            this.ewtextboxNombreTPV._UsuarioPermiteConfigUser = false;
            this.ewtextboxNombreTPV.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxNombreTPV.Location = new Point(331, 7);
            this.ewtextboxNombreTPV.Name = "ewtextboxNombreTPV";
            this.ewtextboxNombreTPV.ReadOnly = true;
            this.ewtextboxNombreTPV.Size = new Size(271, 24);
            this.ewtextboxNombreTPV.TabIndex = 1;
            // 
            // ewComboTipoIdenFiscal
            // 
            this.ewComboTipoIdenFiscal._DescripcionError = "";
            this.ewComboTipoIdenFiscal._DescripcionOpcional = null;
            this.ewComboTipoIdenFiscal._EditMode = false;
            this.ewComboTipoIdenFiscal._ErrorValidation = false;
            this.ewComboTipoIdenFiscal._EsOpcionalConfigUser = false;
            this.ewComboTipoIdenFiscal._Localizacion = LocalizacionOpcion.Bottom;
            this.ewComboTipoIdenFiscal._PermitirConfigUser = true;
            this.ewComboTipoIdenFiscal._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = SystemColors.Window;
            this.ewComboTipoIdenFiscal._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = SystemColors.ControlText;
            this.ewComboTipoIdenFiscal._UsuarioPermiteConfigUser = false;
            this.ewComboTipoIdenFiscal.BackColor = SystemColors.Window;
            this.ewComboTipoIdenFiscal.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewComboTipoIdenFiscal.Font = new Font("Segoe UI", 9.5F);
            this.ewComboTipoIdenFiscal.ForeColor = SystemColors.ControlText;
            this.ewComboTipoIdenFiscal.FormattingEnabled = true;
            this.ewComboTipoIdenFiscal.Location = new Point(785, 38);
            this.ewComboTipoIdenFiscal.Name = "ewComboTipoIdenFiscal";
            this.ewComboTipoIdenFiscal.Size = new Size(177, 24);
            this.ewComboTipoIdenFiscal.TabIndex = 5;
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = LocalizacionOpcion.Bottom;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.Font = new Font("Segoe UI", 9.5F);
            this.ewlabel3.Location = new Point(632, 41);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new Size(150, 17);
            this.ewlabel3.TabIndex = 21;
            this.ewlabel3.Text = "Tipo identificación fiscal:";
            this.ewlabel3.TextAlign = ContentAlignment.MiddleRight;
            // 
            // tpSageNetwork
            // 
            this.tpSageNetwork.BackColor = SystemColors.Control;
            this.tpSageNetwork.Location = new Point(4, 28);
            this.tpSageNetwork.Name = "tpSageNetwork";
            this.tpSageNetwork.Size = new Size(629, 175);
            this.tpSageNetwork.TabIndex = 7;
            this.tpSageNetwork.Text = "Automatizar cobros";
            // 
            // frmClientes
            // 
            this._Expandir = true;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(983, 856);
            this.Name = "frmClientes";
            this.Text = "Mantenimiento de clientes";
            this.Controls.SetChildIndex(this._oToolStripContainer, 0);
            this.ewtcCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.ResumeLayout(false);
            this.tabPageCodigoNombre.PerformLayout();
            this.tabPageAdicional.ResumeLayout(false);
            this.tabPageAdicional.PerformLayout();
            this.ewtcPaginas.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this._oToolStripContainer.ResumeLayout(false);
            this._oToolStripContainer.PerformLayout();
            this.ewPanelTituloLineaDetalles.ResumeLayout(false);
            ((ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.tpCondiPago.ResumeLayout(false);
            this.ewtcCondiPago.ResumeLayout(false);
            this.tpModulos.ResumeLayout(false);
            this.tpObras.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewpanel3.ResumeLayout(false);
            this.ewpanel3.PerformLayout();
            this.ewpanel4.ResumeLayout(false);
            ((ISupportInitialize)(this.ewgridObras)).EndInit();
            this.ewtcGenerales.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
