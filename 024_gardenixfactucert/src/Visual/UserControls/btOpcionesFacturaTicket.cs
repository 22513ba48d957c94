/*
 * Builds the certified-invoicing options menu for a document form and sends each menu entry to a
 * dialog or a listing. The constructors set the form, the menu title and the list of entries. They
 * read FACTUCERT._FactuCertConfig for the active system and territory only while building, so the
 * entries stay as built if the config changes later. Each click runs one handler: the
 * certification-data entry checks the document and opens frmFacturaCertifica, the verification
 * entries run a named listing when records exist, and the modify entry opens an edit dialog and
 * then reloads the document by its keys. The modification handlers read _Documento, which only the
 * IAsientos constructor assigns here.
 */
using CallaBex.S50.Addons;
using CallaBex.ERP.SignXAdES;
using CallaBex.Verifactu;
using Sage.Reporting.Model;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using brinoria.botones.Clases;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlClient;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.formul;
using System.Data.Common;
using CallaBex.TicketBAI.Interfaces;
using System.Linq.Expressions;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class btOpcionesFacturaTicket : AddonBotonMenuDoc
    {
        /// <summary>
        /// Built anew each time the certification dialog opens, so it holds the dialog shown last.
        /// </summary>
        protected frmFacturaCertifica _oFormCertifica;
        protected IFormBase _oForm;
        /// <summary>
        /// Declared dynamic, so member access is bound at run time; here it is only read and passed
        /// to the frmFacturaCertifica constructor.
        /// </summary>
        protected dynamic _oDocumentoCertifica;

        /// <summary>
        /// Copied into every new certification dialog just before it is shown, so a value set after
        /// the dialog opens has no effect on that dialog.
        /// </summary>
        public string _PageInicial
        {
            get { return _cPageInicial; }
            set { _cPageInicial = value; }
        }
        /// <summary>
        /// Empty by default.
        /// </summary>
        string _cPageInicial = string.Empty;

        /// <summary>
        /// The only constructor that assigns _Documento; it adds no menu entries.
        /// </summary>
        public btOpcionesFacturaTicket(IAsientos toAsiento)
        {
            _Documento = toAsiento;
        }

        public btOpcionesFacturaTicket()
        {

        }


        /// <summary>
        /// Builds a smaller menu than the IFormBase variant: the certification-data entry, the
        /// pending-submissions entry and the two verification entries, with no cancel or modify
        /// entries.
        /// </summary>
        public btOpcionesFacturaTicket(string tcTitulo, IListasPreviasDocumento toFormBase)
        {
            // If the object is not also an IFormBase, _oForm stays null.
            if (toFormBase is IFormBase)
            {
                _oForm = (IFormBase)toFormBase;
            }

            this._Menu = "ewBotonOpciones1";
            // The title is the _Nombre2 of the addon registered under FACTUCERT._NombreAddOn; if
            // the lookup gives no IModulo, this line throws.
            this._TituloMenu = ((IModulo)AddonsController.Instance.AddonsManager.GetAddon(FACTUCERT._NombreAddOn))._Nombre2;
            Name = "btOpcionesFacturaTicket";

            // Clears any existing items so the menu holds only the entries added below.
            _OpcionesMenu.Items.Clear();

            // The first entry uses the caller's caption tcTitulo and opens the certification data
            // dialog.
            ToolStripItem oEwtoolstripDatosCertificaFactura = _OpcionesMenu.Items.Add(tcTitulo);
            oEwtoolstripDatosCertificaFactura.Name = "ewtoolstripDatosCertificaFacturaFactucert";
            oEwtoolstripDatosCertificaFactura.BackColor = SystemColors.Menu;
            oEwtoolstripDatosCertificaFactura.Enabled = true;
            oEwtoolstripDatosCertificaFactura.Click += new System.EventHandler(this.ewtoolstripDatosCertificaFactura_Click);
            _OpcionesMenu.Items.Add(oEwtoolstripDatosCertificaFactura);

            // The pending-submissions entry appears for VeriFactu, or for TicketBai only when the
            // territory is Guipuzcoa or Alava; for example, TicketBai with any other territory
            // skips it.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu ||
                (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai && (FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Guipuzcoa || FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Alava)))
            {
                ToolStripItem oEwtoolstripDocCertificadosPendientesEnvio = _OpcionesMenu.Items.Add("Documentos certificados pendientes de envío");
                oEwtoolstripDocCertificadosPendientesEnvio.Name = "ewtoolstripDocCertificadosPendientesEnvio";
                oEwtoolstripDocCertificadosPendientesEnvio.BackColor = SystemColors.Menu;
                oEwtoolstripDocCertificadosPendientesEnvio.Enabled = true;
                oEwtoolstripDocCertificadosPendientesEnvio.Click += new System.EventHandler(this.ewtoolstripDocCertificadosPendientesEnvio_Click);
                _OpcionesMenu.Items.Add(oEwtoolstripDocCertificadosPendientesEnvio);
            }

            // Both verification listings appear for VeriFactu and for Requerido; other systems get
            // neither.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu || FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
            {
                ToolStripItem oEwtoolstripDocVerificacionRegistrosFacturacion = _OpcionesMenu.Items.Add("Verificación de registros de facturación NO VERI*FACTU");
                oEwtoolstripDocVerificacionRegistrosFacturacion.Name = "ewtoolstripDocVerificacionRegistrosFacturacion";
                oEwtoolstripDocVerificacionRegistrosFacturacion.BackColor = SystemColors.Menu;
                oEwtoolstripDocVerificacionRegistrosFacturacion.Enabled = true;
                oEwtoolstripDocVerificacionRegistrosFacturacion.Click += new System.EventHandler(this.ewtoolstripVerificacionRegistrosFacturacion_Click);
                _OpcionesMenu.Items.Add(oEwtoolstripDocVerificacionRegistrosFacturacion);

                ToolStripItem oEwtoolstripDocVerificacionRegistrosEventos = _OpcionesMenu.Items.Add("Verificación de registros de eventos NO VERI*FACTU");
                oEwtoolstripDocVerificacionRegistrosEventos.Name = "ewtoolstripDocVerificacionRegistrosEventos";
                oEwtoolstripDocVerificacionRegistrosEventos.BackColor = SystemColors.Menu;
                oEwtoolstripDocVerificacionRegistrosEventos.Enabled = true;
                oEwtoolstripDocVerificacionRegistrosEventos.Click += new System.EventHandler(this.ewtoolstripVerificacionRegistrosEventos_Click);
                _OpcionesMenu.Items.Add(oEwtoolstripDocVerificacionRegistrosEventos);
            }
        }

        /// <summary>
        /// 002-Para facturas de venta
        /// </summary>
        public btOpcionesFacturaTicket(string tcTitulo, IFormBase toFormBase)
        {
            // The title here is fixed text rather than the addon name. The cancel entry is added
            // for every system, between the pending-submissions entry and the VeriFactu/Requerido
            // group.
            this._oForm = toFormBase;

            this._Menu = "ewBotonOpciones1";
            this._TituloMenu = "Facturación certificada";
            Name = "btOpcionesFacturaTicket";

            _OpcionesMenu.Items.Clear();

            ToolStripItem oEwtoolstripDatosCertificaFactura = _OpcionesMenu.Items.Add(tcTitulo);
            oEwtoolstripDatosCertificaFactura.Name = "ewtoolstripDatosCertificaFacturaFactucert";
            oEwtoolstripDatosCertificaFactura.BackColor = SystemColors.Menu;
            oEwtoolstripDatosCertificaFactura.Enabled = true;
            oEwtoolstripDatosCertificaFactura.Click += new System.EventHandler(this.ewtoolstripDatosCertificaFactura_Click);
            _OpcionesMenu.Items.Add(oEwtoolstripDatosCertificaFactura);

            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu ||
                (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.TicketBai && (FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Guipuzcoa || FACTUCERT._FactuCertConfig._Territorio == (int)TerritoriosFactuCert.Alava)))
            {
                ToolStripItem oEwtoolstripDocCertificadosPendientesEnvio = _OpcionesMenu.Items.Add("Documentos certificados pendientes de envío");
                oEwtoolstripDocCertificadosPendientesEnvio.Name = "ewtoolstripDocCertificadosPendientesEnvio";
                oEwtoolstripDocCertificadosPendientesEnvio.BackColor = SystemColors.Menu;
                oEwtoolstripDocCertificadosPendientesEnvio.Enabled = true;
                oEwtoolstripDocCertificadosPendientesEnvio.Click += new System.EventHandler(this.ewtoolstripDocCertificadosPendientesEnvio_Click);
                _OpcionesMenu.Items.Add(oEwtoolstripDocCertificadosPendientesEnvio);
            }

            // Added with no system check, so every configuration offers cancellation.
            ToolStripItem oEwtoolstripAnularFacturaCertif = _OpcionesMenu.Items.Add("Anular factura");
            oEwtoolstripAnularFacturaCertif.Name = "ewtoolstripAnularFacturaFactucert";
            oEwtoolstripAnularFacturaCertif.BackColor = SystemColors.Menu;
            oEwtoolstripAnularFacturaCertif.Enabled = true;
            oEwtoolstripAnularFacturaCertif.Click += new System.EventHandler(this.ewtoolstripAnularFacturaCertif_Click);
            _OpcionesMenu.Items.Add(oEwtoolstripAnularFacturaCertif);

            // Under VeriFactu or Requerido, four entries follow in this order: modify invoice,
            // modification log, billing-record verification and event-record verification.
            if (FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.VeriFactu || FACTUCERT._FactuCertConfig._Sistema == (int)SistemasFacturacionCertificada.Requerido)
            {
                ToolStripItem oEwtoolstripModifFacturaCertif = _OpcionesMenu.Items.Add("Modificar factura certificada");
                oEwtoolstripModifFacturaCertif.Name = "ewtoolstripModificarFacturaFactucert";
                oEwtoolstripModifFacturaCertif.BackColor = SystemColors.Menu;
                oEwtoolstripModifFacturaCertif.Enabled = true;
                oEwtoolstripModifFacturaCertif.Click += new System.EventHandler(this.ewtoolstripModificarFacturaCertif_Click);
                _OpcionesMenu.Items.Add(oEwtoolstripModifFacturaCertif);

                ToolStripItem oEwtoolstripModifRegFacturacion = _OpcionesMenu.Items.Add("Modificaciones registros facturación");
                oEwtoolstripModifRegFacturacion.Name = "ewtoolstripModifRegFacturacion";
                oEwtoolstripModifRegFacturacion.BackColor = SystemColors.Menu;
                oEwtoolstripModifRegFacturacion.Enabled = true;
                oEwtoolstripModifRegFacturacion.Click += new System.EventHandler(this.ewtoolstripModifRegFacturacion_Click);
                _OpcionesMenu.Items.Add(oEwtoolstripModifRegFacturacion);

                ToolStripItem oEwtoolstripDocVerificacionRegistrosFacturacion = _OpcionesMenu.Items.Add("Verificación de registros de facturación NO VERI*FACTU");
                oEwtoolstripDocVerificacionRegistrosFacturacion.Name = "ewtoolstripDocVerificacionRegistrosFacturacion";
                oEwtoolstripDocVerificacionRegistrosFacturacion.BackColor = SystemColors.Menu;
                oEwtoolstripDocVerificacionRegistrosFacturacion.Enabled = true;
                oEwtoolstripDocVerificacionRegistrosFacturacion.Click += new System.EventHandler(this.ewtoolstripVerificacionRegistrosFacturacion_Click);
                _OpcionesMenu.Items.Add(oEwtoolstripDocVerificacionRegistrosFacturacion);

                ToolStripItem oEwtoolstripDocVerificacionRegistrosEventos = _OpcionesMenu.Items.Add("Verificación de registros de eventos NO VERI*FACTU");
                oEwtoolstripDocVerificacionRegistrosEventos.Name = "ewtoolstripDocVerificacionRegistrosEventos";
                oEwtoolstripDocVerificacionRegistrosEventos.BackColor = SystemColors.Menu;
                oEwtoolstripDocVerificacionRegistrosEventos.Enabled = true;
                oEwtoolstripDocVerificacionRegistrosEventos.Click += new System.EventHandler(this.ewtoolstripVerificacionRegistrosEventos_Click);
                _OpcionesMenu.Items.Add(oEwtoolstripDocVerificacionRegistrosEventos);
            }
        }

        private void ewtoolstripDatosCertificaFactura_Click(object sender, System.EventArgs e)
        {
            ShowDatosCertificacion();
        }

        /// <summary>
        /// Shared by the menu click and _ShowDatosCertificacion, so both take the same checks and
        /// setup steps.
        /// </summary>
        private void ShowDatosCertificacion()
        {
            // VerificarDocumento(1) gates the dialog; when it returns false, nothing is created or
            // shown.
            if (!VerificarDocumento(1))
            {
                return;
            }

            // A fresh dialog is built from _oDocumentoCertifica on each call and replaces the
            // previous _oFormCertifica.
            _oFormCertifica = new frmFacturaCertifica(_oDocumentoCertifica);

            // Runs after the dialog exists and before the start page is set and the dialog is
            // shown.
            PrepararFormularioTicket();

            //Si llego a abrir sin página abre por la principal, si quiero abrir en otra página  pongo la página en la variable _PageInicial
            _oFormCertifica._PageInicial = this._PageInicial;

            // Shown as a modal dialog, so this method returns only after the dialog closes.
            _oFormCertifica._ShowDialog();

        }

        /// <summary>
        /// Lets other code in the assembly, or derived classes, open the same dialog without a menu
        /// click.
        /// </summary>
        protected internal void _ShowDatosCertificacion()
        {
            ShowDatosCertificacion();
        }

        private void ewtoolstripDocCertificadosPendientesEnvio_Click(object sender, System.EventArgs e)
        {
            // Called with null and true, so this entry gives the listing no document of its own.
            FunctionsFactuCert._MostrarDocumentosCertificadosPendientesEnvio(null, true);
        }

        private void ewtoolstripVerificacionRegistrosFacturacion_Click(object sender, System.EventArgs e)
        {
            // When no billing records exist, an information message naming the active system is
            // shown and the listing is not run.
            if (!FunctionsFactuCert._ExistenRegistrosFacturacionRequerido())
            {
                FUNCTIONS._MessageBox("No existen registros de facturación creados en el sistema de certificación: " + FACTUCERT._TituloTBaIVeriFactu, "Verificación de registros de facturación NO VERI*FACTU", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The listing runs by putting the code "VERREGFACT" on a new btListados and simulating
            // a click on it.
            btListados _oListado = new btListados();
            _oListado._NombreListado = "VERREGFACT";
            _oListado.PerformClick();
            return;
        }

        private void ewtoolstripVerificacionRegistrosEventos_Click(object sender, System.EventArgs e)
        {
            // Same guard as the billing-record handler, checked against event records instead.
            if (!FunctionsFactuCert._ExistenRegistrosEventos())
            {
                FUNCTIONS._MessageBox("No existen registros de eventos creados en el sistema de certificación: " + FACTUCERT._TituloTBaIVeriFactu, "Verificación de registros de eventos NO VERI*FACTU", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Same launch as the billing listing, but with the code "VERREGEVEN".
            btListados _oListado = new btListados();
            _oListado._NombreListado = "VERREGEVEN";
            _oListado.PerformClick();
            return;
        }

        private void ewtoolstripAnularFacturaCertif_Click(object sender, System.EventArgs e)
        {
            // Delegates with no arguments, so the cancellation works on the state the button
            // already holds.
            AnularFacturaCertificada();
        }

        private void ewtoolstripModificarFacturaCertif_Click(object sender, System.EventArgs e)
        {
            // If the previous checks fail, the handler returns before any dialog is created.
            if (!validacionesPreviasModificarFacturaCertif()) return;

            frmModifDocuCertifVerifactu _frmModifDocuCertifVerifactu = new frmModifDocuCertifVerifactu();
            // The dialog edits the same document object this button works on, not a copy.
            _frmModifDocuCertifVerifactu._Negocio._Documento = _Documento;

            _frmModifDocuCertifVerifactu._ShowDialog();
            
            // On Cancel the document is left as it is; any other result leads to the reload below.
            if (_frmModifDocuCertifVerifactu.DialogResult == DialogResult.Cancel) return;

            // Company, letter and number are read before abandoning, so the reload still has the
            // keys. Note that _Load takes the number before the letter.
            string cEmpresa = ((dynamic)_Documento)._Empresa;
            string cLetra = ((dynamic)_Documento)._Letra;
            string cNumero = ((dynamic)_Documento)._Numero;

            // A document with a blank number is only reloaded, never abandoned first.
            if (!string.IsNullOrWhiteSpace(((dynamic)_Documento)._Numero))
            {
                ((dynamic)_Documento)._Abandonar_Documento(true);
            }

            ((dynamic)_Documento)._Load(cEmpresa, cNumero, cLetra);
        }

        private void ewtoolstripModifRegFacturacion_Click(object sender, System.EventArgs e)
        {
            // Opens the modification-log dialog for the current document with no prior checks, and
            // its result is not used.
            frmRegFactModifVerifactu _frmRegFactModifVerifactu = new frmRegFactModifVerifactu();
            _frmRegFactModifVerifactu._oDocumento = this._Documento;

            _frmRegFactModifVerifactu._ShowDialog();
        }
    }
}
