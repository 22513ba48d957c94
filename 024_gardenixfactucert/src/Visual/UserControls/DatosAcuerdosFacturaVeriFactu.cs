/*
 * Lets the user choose, for one document, a billing agreement code and an information system
 * agreement code, and stores both choices in the document's additional FACTUCERT data. The
 * constructor fills both combo lists from the FACTUCERT configuration, each list beginning with a
 * blank entry. _Documento must be set before _Binding is called. _Binding finds the additional
 * data object for that document type, fills in the configured default codes when the rules allow,
 * and binds each combo's SelectedValue to _ModAutoriz or _ModAutorif. Setting _ReadOnly enables or
 * disables both combos.
 */
using gardenix.factucert.Negocio.Clases;
using static gardenix.factucert.Negocio.Clases.ConfigFactuCert;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.Data;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosAcuerdosFacturaVeriFactu : UserControlConfig
    {
        /// <summary>
        /// Stored as object and read back as dynamic, so _Addons and _Asi are looked up at run time
        /// for whichever document type was supplied.
        /// </summary>
        private object _oDocumento = null;
        public dynamic _Documento
        {
            set
            {

                _oDocumento = value;
            }
            get
            {
                return (dynamic)_oDocumento;
            }
        }

        /// <summary>
        /// Set by the first _Binding call and kept after that, because _Binding only looks it up
        /// while it is still null.
        /// </summary>
        private DatosAdicionalesFacturarAlbaran _oDatosAdicionales = null;
        public DatosAdicionalesFacturarAlbaran _DatosAdicionales
        {
            get
            {
                return _oDatosAdicionales;
            }
        }

        private bool _lReadOnly = false;
        public bool _ReadOnly
        {
            set
            {
                _lReadOnly = value;
                // Applies the new flag to the combos at once, so they follow it even after
                // binding.
                estadoControles();
            }
            get
            {
                return _lReadOnly;
            }
        }

        public DatosAcuerdosFacturaVeriFactu()
        {
            InitializeComponent();

            // Skips loading the lists when DesignMode is true, so the designer neither reads the
            // configuration nor queries the database.
            if (!DesignMode)
            {
                configurarControles();
            }
        }

        private void configurarControles()
        {
            DataTable dtAcuerdos = new DataTable();
            dtAcuerdos.Columns.Add("Codigo", typeof(string));
            ConfigFactuCertModelo.Acuerdos Acuerdos = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdosFacturacion;
            // The blank first row is as wide as the modautoriz column, so a stored value of that
            // many spaces selects it (a width of 3 gives three spaces).
            int lFactura = brinoria.db.DB.SQLAnchuraCampo("factucert", "fcfactuven", "modautoriz");
            string sEspaciosFactura = new String(' ', lFactura);
            dtAcuerdos.Rows.Add(new object[] { sEspaciosFactura });
            foreach (ConfigFactuCertModelo.Acuerdos.Acuerdo oAcuerdo in Acuerdos)
            {
                // Blank or whitespace-only codes are skipped, so none of them repeats the blank
                // row.
                if (!String.IsNullOrWhiteSpace(oAcuerdo._Codigo))
                {
                    dtAcuerdos.Rows.Add(new object[] { oAcuerdo._Codigo.Trim() });
                }
            }
            ewcmbAcuerdoFacturacion.DataSource = dtAcuerdos;
            ewcmbAcuerdoFacturacion.ValueMember = "codigo";
            ewcmbAcuerdoFacturacion.DisplayMember = "codigo";

            DataTable dtAcuerdosSist = new DataTable();
            dtAcuerdosSist.Columns.Add("Codigo", typeof(string));
            ConfigFactuCertModelo.Acuerdos AcuerdosSistInfo = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdosSistemaInformatico;
            // Same blank-row sizing, using the width of the modautorif column.
            int lFacturaSis = brinoria.db.DB.SQLAnchuraCampo("factucert", "fcfactuven", "modautorif");
            string sEspaciosFacturaSis = new String(' ', lFacturaSis);
            dtAcuerdosSist.Rows.Add(new object[] { sEspaciosFacturaSis });
            foreach (ConfigFactuCertModelo.Acuerdos.Acuerdo oAcuerdo in AcuerdosSistInfo)
            {
                if (!String.IsNullOrWhiteSpace(oAcuerdo._Codigo))
                {
                    dtAcuerdosSist.Rows.Add(new object[] { oAcuerdo._Codigo });
                }
            }
            ewcmbAcuerdoSistemaInformatico.DataSource = dtAcuerdosSist;
            ewcmbAcuerdoSistemaInformatico.ValueMember = "codigo";
            ewcmbAcuerdoSistemaInformatico.DisplayMember = "codigo";
        }

        private void estadoControles()
        {
            ewcmbAcuerdoFacturacion.Enabled = !_lReadOnly;
            ewcmbAcuerdoSistemaInformatico.Enabled = !_lReadOnly;
        }
        /// <summary>
        /// May be called more than once; each call rebinds the two combos to the cached additional
        /// data.
        /// </summary>
        public override void _Binding()
        {
            if (_oDatosAdicionales == null)
            {
                // Each document type keeps its additional data in a different place; a
                // DatosAdicionalesFacturarAlbaran is used directly.
                if (_Documento is obveVanFRA)
                {
                    this._oDatosAdicionales = _Documento._Addons["FACTUCERT"]._DatosAdicionales;
                }
                else if (_Documento is obveVanTPV)
                {
                    this._oDatosAdicionales = _Documento._Addons["FACTUCERT"]._DatosAdicionalesFactura;
                }
                else if (this._Documento is brinoria.contabilidad.Asientos)
                {
                    this._oDatosAdicionales = this._Documento._Addons["FACTUCERT"]._DatosAdicionales;
                }
                else if (this._Documento is DatosAdicionalesFacturarAlbaran)
                {
                    this._oDatosAdicionales = this._Documento;
                }
                // Defaults are applied only when the control is editable and both codes are blank,
                // so any code that is already stored is kept.
                if (this._ReadOnly == false && String.IsNullOrWhiteSpace(this._oDatosAdicionales._ModAutoriz) && String.IsNullOrWhiteSpace(this._oDatosAdicionales._ModAutorif))
                {
                    // Accounting entries, and FRA invoices whose _Asi is not blank, keep their
                    // blank codes; an FRA invoice with a blank _Asi gets both defaults.
                    bool lPredet = true;
                    if (_Documento is obveVanFRA)
                    {
                        if  (!String.IsNullOrWhiteSpace(_Documento._Asi))
                        { lPredet = false; }
                    }
                    else if (_Documento is brinoria.contabilidad.Asientos)
                    { lPredet = false; }
                    if (lPredet)
                    {
                        this._oDatosAdicionales._ModAutoriz = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdoFacturacionPredet;
                        this._oDatosAdicionales._ModAutorif = FACTUCERT._FactuCertConfig._ConfigFactuCertModelo._AcuerdoSistemaInformaticoPredet;
                    }
                }
            }

            // Clearing old bindings first means a repeated _Binding call leaves exactly one
            // SelectedValue binding on each combo.
            this.ewcmbAcuerdoFacturacion.DataBindings.Clear();
            this.ewcmbAcuerdoFacturacion.__BindearControl("SelectedValue", this._oDatosAdicionales, "_ModAutoriz");

            this.ewcmbAcuerdoSistemaInformatico.DataBindings.Clear();
            this.ewcmbAcuerdoSistemaInformatico.__BindearControl("SelectedValue", this._oDatosAdicionales, "_ModAutorif");



        }
    }
}
