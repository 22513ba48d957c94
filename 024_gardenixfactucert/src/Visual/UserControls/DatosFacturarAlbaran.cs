// Written from its callers (frmImpAlbFactuCert, frmFechaFacturaVentaFactuCert,
// frmSIIAdicionalesFraFactuCert): the certification panel the add-on places on the invoicing
// dialogs through _AddonsAddCustomObject. It holds the kind of invoice to create (the module's
// txtTipoCrearFactura, which the dialogs find by its name "txtTipoCrearFactura") and the
// certification data of the document (DatosAdicionalesFacturarAlbaran, where the agreements tab
// keeps its authorisations). The dialogs host it as an add-on tab (IUserControlFacturarAlbaranVenta);
// they save the data themselves, so its load, validation and save have nothing more to do.
using System;
using System.Drawing;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.objetos;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.UserControls
{
    public class DatosFacturarAlbaran : UserControl, IUserControlFacturarAlbaranVenta
    {
        private object _oDocumento;
        private IDatosAdicionalesFactura _oDatosAdicionales;
        private DatosAdicionalesFacturarAlbaran _oDatosAdicionalesFacturarAlbaran = new DatosAdicionalesFacturarAlbaran();
        private ewlabel ewlabelTipoCrearFactura;
        private txtTipoCrearFactura txtTipoCrearFactura;

        public DatosFacturarAlbaran()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Document being invoiced; setting it takes the certification data the invoicing dialog
        /// saves and clears (an invoice's _DatosAdicionales, a ticket's _DatosAdicionalesFactura),
        /// and reads them for any other document.
        /// </summary>
        public object _Documento
        {
            get { return _oDocumento; }
            set
            {
                _oDocumento = value;
                if (value is brinoria.docsven.obveVanFRA loFactura)
                {
                    _oDatosAdicionalesFacturarAlbaran = (DatosAdicionalesFacturarAlbaran)((ExtensionFacturaVenta)loFactura._Addons[FACTUCERT._NombreAddOn])._DatosAdicionales;
                }
                else if (value is brinoria.docventatpv.obveVanTPV loTicket)
                {
                    _oDatosAdicionalesFacturarAlbaran = (DatosAdicionalesFacturarAlbaran)((ExtensionAlbaranVenta)loTicket._Addons[FACTUCERT._NombreAddOn])._DatosAdicionalesFactura;
                }
                else
                {
                    _oDatosAdicionalesFacturarAlbaran = new DatosAdicionalesFacturarAlbaran();
                    if (value != null)
                    {
                        _oDatosAdicionalesFacturarAlbaran._Load(value);
                    }
                }
            }
        }

        /// <summary>
        /// The invoice's additional data, when the dialog has no document.
        /// </summary>
        public IDatosAdicionalesFactura _DatosAdicionales
        {
            get { return _oDatosAdicionales; }
            set { _oDatosAdicionales = value; }
        }

        public DatosAdicionalesFacturarAlbaran _DatosAdicionalesFacturarAlbaran
        {
            get { return _oDatosAdicionalesFacturarAlbaran; }
        }

        /// <summary>
        /// Kind of invoice chosen in the panel.
        /// </summary>
        public TipoDocCrearFactura _TipoDocCrearFactura
        {
            get
            {
                return string.IsNullOrWhiteSpace(txtTipoCrearFactura._Codigo)
                    ? _oDatosAdicionalesFacturarAlbaran._TipoCert
                    : (TipoDocCrearFactura)Convert.ToInt16(txtTipoCrearFactura._Codigo);
            }
        }

        /// <summary>
        /// The document's certification data say it is certified.
        /// </summary>
        public bool _IsCertificada
        {
            get { return _oDatosAdicionalesFacturarAlbaran._TipoCert == TipoDocCrearFactura.Certificada; }
        }

        public string TabText
        {
            get { return "Facturación certificada"; }
        }

        public string TabName
        {
            get { return "tpDatosFacturarAlbaran"; }
        }

        public string ErrorMessage
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// After the dialog's first tab (the invoicing dialog removes that one for an invoice).
        /// </summary>
        public int Position
        {
            get { return 1; }
        }

        public bool StopOnError
        {
            get { return true; }
        }

        /// <summary>
        /// The document's data are read when it is given (_Documento).
        /// </summary>
        bool IAddOnsUserControl.Load()
        {
            return true;
        }

        bool IAddOnsUserControl.Validate()
        {
            return true;
        }

        public bool Save()
        {
            return true;
        }

        public void Binding()
        {
        }

        public void LockControls(bool toEnabled)
        {
            txtTipoCrearFactura.Enabled = toEnabled;
        }

        private void InitializeComponent()
        {
            this.ewlabelTipoCrearFactura = new ewlabel();
            this.txtTipoCrearFactura = new txtTipoCrearFactura();
            this.SuspendLayout();
            //
            // ewlabelTipoCrearFactura
            //
            this.ewlabelTipoCrearFactura.Location = new Point(3, 8);
            this.ewlabelTipoCrearFactura.Name = "ewlabelTipoCrearFactura";
            this.ewlabelTipoCrearFactura.Size = new Size(110, 20);
            this.ewlabelTipoCrearFactura.Text = "Tipo de factura";
            //
            // txtTipoCrearFactura
            //
            this.txtTipoCrearFactura.Location = new Point(116, 5);
            this.txtTipoCrearFactura.Name = "txtTipoCrearFactura";
            this.txtTipoCrearFactura.Size = new Size(260, 24);
            //
            // DatosFacturarAlbaran
            //
            this.Controls.Add(this.ewlabelTipoCrearFactura);
            this.Controls.Add(this.txtTipoCrearFactura);
            this.Name = "DatosFacturarAlbaran";
            this.Size = new Size(380, 34);
            this.ResumeLayout(false);
        }
    }
}
