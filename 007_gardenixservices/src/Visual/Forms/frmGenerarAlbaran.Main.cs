using System;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.docsven;
using brinoria.formul;
using brinoria.global;
using gardenix.services.Negocio.Documentos;

// Written from its callers: the constructor and fields of the generate / link document form that
// the other pieces and frmServices (new frmGenerarAlbaran(tipo, Documento, this[, desglosado])) use.
namespace gardenix.services.Visual.Forms
{
    public partial class frmGenerarAlbaran
    {
        private System.ComponentModel.IContainer components = null;
        private eTipoDocumento loTipoDocumento;
        private Services servicio;
        private Cliente cliente;
        private bool documentoDesglosado;
        private bool trabajaConObras;
        private bool noShow = false;
        private Control controlActual;

        public frmGenerarAlbaran(eTipoDocumento teTipoDocumento, Services toServicio, FormBaseDocumento toForm, bool tlDesglosado = false)
        {
            // InitializeComponent picks the linked-document controls by the document type.
            loTipoDocumento = teTipoDocumento;
            servicio = toServicio;
            documentoDesglosado = tlDesglosado;
            trabajaConObras = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra"));
            InitializeComponent();

            cliente = new Cliente(servicio._Cliente);
            txtClienteDefecto._Codigo = servicio._Cliente;
            // The service's work site, which browserObra_Change keeps while loading.
            txtObra._Codigo = servicio._Obra;
            cargarVendedor();
            browserObra_Change(true);
            ewcomboboxRelacionarPor.SelectedIndex = 0;
            // An already generated document is updated (Servicesitems' case 0), as frmServices' other calls pass.
            ewcomboboxAccion.SelectedIndex = 0;
            // The handlers the designer code leaves unconnected.
            ewcomboboxRelacionarPor.SelectedValueChanged += ewcomboboxRelacionarPor_SelectedValueChanged;
            btBrowDocsVentaVinculado.Click += btBrowDocsVentaVinculado_Click;
            txtClienteDefecto.Validating += txtClienteDefecto_Validating;
            txtClienteDefecto.Validated += txtClienteDefecto_Validated;
            foreach (Control loControl in ewFlowLayoutPanel1.Controls)
                loControl.Enter += Control_Enter;
            _Visualizar();
        }
    }
}
