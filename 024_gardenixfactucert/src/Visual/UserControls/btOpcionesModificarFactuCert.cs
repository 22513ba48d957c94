/*
 * A menu button for the "ewBotonOpciones1" options menu of a document form that never edits
 * anything: when clicked, it explains how a certified sales invoice entry may be changed. The
 * click handler first confirms the current document is a certified sales invoice entry, then picks
 * a warning from the company's SII setting and the entry's SII state. Each path ends in a warning
 * or in no action.
 */
using brinoria.objetos;
using System;
using System.Windows.Forms;
using System.ComponentModel;


using brinoria.functions;
using brinoria.formul;
using brinoria.contabilidad;
using brinoria.reports;
using brinoria.global;
using brinoria.db;

using brinoria.interficies;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Visual.UserControls
{
    public class btOpcionesModificarFactuCert : AddonBotonMenuDoc
    {
        protected Forms.frmFacturaCertifica _oFormCertifica;
        protected IFormBase _oForm;
        protected object _oDocumentoCertifica;
        IContainer components;

        /// <summary>
        /// Keeps the host form, sets the menu name and the caption shown in it, and wires the click
        /// handler.
        /// </summary>
        public btOpcionesModificarFactuCert(string tcTitulo, IFormBase toFormBase)
        {
            _oForm = toFormBase;

            _Menu = "ewBotonOpciones1";
            _TituloMenu = tcTitulo;
            this.Name = "btOpcionesModificarFactuCert";

            this.Click += new EventHandler(ewtoolstripModificarFactuCert_Click);
        }

        private void ewtoolstripModificarFactuCert_Click(object sender, EventArgs e)
        {
            // The type check runs first, so the SII guidance only appears for certified sales
            // invoice entries.
            if (!ValidFacturaCertificada())
                return;

            ValidEnvioSII();
        }

        private bool ValidFacturaCertificada()
        {
            bool lReturn = true;

            // With no document loaded this check passes, and ValidEnvioSII alone decides what to
            // show.
            if (_Documento != null)
            {
                // The cast expects the helper to return an ExtensionAsientos; any other type
                // throws InvalidCastException.
                ExtensionAsientos loExtension = (ExtensionAsientos)FunctionsFactuCert._ExtensionAsiento(_Documento);
                if (!loExtension._EsAsientoFacturaVentaCertificada())
                {
                    FUNCTIONS._MessageBox("Debe situarse en un asiento de una factura de venta certificada.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    lReturn = false;
                }
            }

            return lReturn;
        }

        /// <summary>
        /// Returns true only when the company uses SII and no document is loaded; every other path
        /// shows a warning and returns false.
        /// </summary>
        private bool ValidEnvioSII()
        {
            bool lReturn = true;

            string lcMensaje = "No es posible modificar un asiento de una factura certificada." + Environment.NewLine + Environment.NewLine + "Debe crear un abono mediante opción 'Abonar factura' en el formulario de facturas de venta y crear una nueva.";

            // Without SII there is no amend route, so the user is sent to crediting the invoice
            // and issuing a new one.
            if (!EW_GLOBAL._Empresa._SII)
            {
                FUNCTIONS._MessageBox(lcMensaje, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (_Documento != null)
            {
                // A state above zero is treated as already sent to SII; zero or below means the
                // entry must be sent first.
                if (((Asientos)_Documento)._EstadoSII(false) > 0)
                {
                    FUNCTIONS._MessageBox("Para poder modificar la factura, debe usar la opción 'Modificar asiento enviado al SII'.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                else
                {
                    FUNCTIONS._MessageBox("Para poder modificar la factura, primero la debe enviar al SII para registrar el alta y posteriormente podrá modificarla mediante opción 'Modificar asiento enviado al SII'.", "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            return lReturn;
        }

        /// <summary>
        /// Frees the designer container only when disposing explicitly, then hands off to the base
        /// class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new Container();
        }
        #endregion
    }
}
