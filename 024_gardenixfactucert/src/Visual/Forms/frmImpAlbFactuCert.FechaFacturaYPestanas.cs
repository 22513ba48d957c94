/*
 * Manages the invoice date and the certification tabs of the delivery-note print form when
 * certified invoicing is switched on. controlarFecha decides whether the date picker stays
 * editable. When accounting is ticked and the series is certifiable, it forces today's date, locks
 * the picker and calls mostrarIconoCambioFechaFactura; otherwise ocultarIconoCambioFechaFactura
 * clears that marking. The validation methods check the chosen creation type and the series before
 * a date is accepted. AddTabPage attaches a DatosFacturarAlbaran object to the form's add-ons and
 * keeps it in _oDatosCertifica, while PopulateAlbaranes refills a generator's delivery-note list
 * from an invoice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.docsven;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.docventatpv;
using brinoria.interficies;
using gardenix.factucert.Visual.UserControls;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;

namespace gardenix.factucert.Visual.Forms
{
    public partial class frmImpAlbFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Pushes the date into the invoice extension of the form's current document, and does
        /// nothing if there is no document or its extension is not an ExtensionFacturaVenta.
        /// </summary>
        private void modificarFechaFacturaInicial(DateTime tdFecha)
        {
            dynamic loDoc = ((frmImpAlb)this._oForm)._GetDocumento;
            if (loDoc != null)
            {
                ExtensionFacturaVenta loExtensionFactura = FunctionsFactuCert._ExtensionBaseDocumento(loDoc) as ExtensionFacturaVenta;
                if (loExtensionFactura != null)
                {
                    loExtensionFactura._ModificarFechaFacturaInicial(tdFecha);
                }
            }
        }

        private void controlarFecha()
        {
            // Until the form has finished loading, events raised while its controls are being
            // filled leave the date untouched.
            if (!_lbFormCargado)
            {
                return;
            }
            DateTime ldFecha = _dtFechaFactura.Value.Date;
            // With a B invoice, activation is checked against today and the initial date is reset
            // to today, whatever was picked. For example, a picker showing the 10th on the 12th is
            // checked as the 12th.
            if (tieneFacturaConB())
            {
                ldFecha = DateTime.Today;
                modificarFechaFacturaInicial(DateTime.Today);
            }           

            // If certified invoicing is not active for that date, the picker's enabled state and
            // icon are left as they were.
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada(ldFecha))
            {
                return;
            }

            // Without accounting the picker stays editable and any earlier icon or border
            // highlight is removed.
            if (!_chContabilizarFactura.Checked)
            {
                _dtFechaFactura.Enabled = true;
                ocultarIconoCambioFechaFactura();
                return;
            }

            if (!serieCertificable())
            {                
                _dtFechaFactura.Enabled = true;
                ocultarIconoCambioFechaFactura();
                return;
            }

            // The date is only moved, and the icon only shown, when the picker differs from today;
            // either way the picker ends up locked.
            if (_dtFechaFactura.Value.Date != DateTime.Now.Date)
            {
                _dtFechaFactura.Value = DateTime.Now;
                mostrarIconoCambioFechaFactura(_dtFechaFactura);
            }
            _dtFechaFactura.Enabled = false;
        }

        private void mostrarIconoCambioFechaFactura(ewdate tocontrolFechaFactura)
        {
            // The icon and its tooltip are created once and reused, so later calls only make them
            // visible again. The icon is placed from the picker's bounds at the first call: 5
            // pixels right of its edge and 4 pixels below its top.
            if (_oIconoFechaFacturaModificada == null)
            {
                _oIconoFechaFacturaModificada = new ewpicturebox();
                _oIconoFechaFacturaModificada.Image = brinoria.images.Properties.Resources.info_16;
                _oIconoFechaFacturaModificada.SizeMode = PictureBoxSizeMode.AutoSize;
                _oIconoFechaFacturaModificada.Location = new System.Drawing.Point(tocontrolFechaFactura.Right + 5, tocontrolFechaFactura.Top + 4);
                _oPanelFechaFactura.Controls.Add(_oIconoFechaFacturaModificada);
            }
            _oIconoFechaFacturaModificada.Visible = true;
            if (_toolitipIconoFechaFacturaModificada == null)
            {
                _toolitipIconoFechaFacturaModificada = new ToolTip();
                _toolitipIconoFechaFacturaModificada.SetToolTip(_oIconoFechaFacturaModificada, "Fecha modificada. Es obligatorio certificar a fecha de sistema.");
            }
            // Highlights the picker border; ocultarIconoCambioFechaFactura sets it back to
            // SystemColors.Control.
            tocontrolFechaFactura._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.FromArgb(3,158,216);
        }

        private void ocultarIconoCambioFechaFactura()
        {
            if (_oIconoFechaFacturaModificada != null)
            {
                _oIconoFechaFacturaModificada.Visible = false;
            }
            // The border is reset even when the icon was never created.
            _dtFechaFactura._PropiedadesDeEstilos._ColorBorde = System.Drawing.SystemColors.Control;
        }

        private bool ValidarCertificacionAlbaranFecha(dynamic loFactura)
        {
            // With no creation type control or no type chosen there is nothing to check, so the invoice is accepted.
            if (_txtTipoCrearFactura == null || string.IsNullOrWhiteSpace(_txtTipoCrearFactura._Codigo))
            {
                return true;
            }
            TipoDocCrearFactura leTipo = TipoDocCrearFactura.Borrador;
            if (_txtTipoCrearFactura != null)
            {
                // Enum.Parse throws if the code is neither a TipoDocCrearFactura name nor a
                // numeric value. Only Certificada goes on to the date check.
                leTipo = (TipoDocCrearFactura)Enum.Parse(typeof(TipoDocCrearFactura), _txtTipoCrearFactura._Codigo);
            }
            if (leTipo != TipoDocCrearFactura.Certificada)
            {
                return true;
            }
            return ValidarCertificacionFacturaFecha(loFactura);
        }

        private bool ValidarCertificacionFacturaFecha(dynamic loFactura)
        {
            string lcMsg = string.Empty;
            dynamic loLetra;
            // A series typed in the form takes precedence, and the document's own _Letra is used
            // only when that field is empty.
            if (string.IsNullOrWhiteSpace(_txtSerie._Codigo))
            {
                loLetra = loFactura._Letra;
            }
            else { loLetra = _txtSerie._Codigo; }
            string lcValorLetra = loLetra;
            // Non-certified series skip the check. For the others, the validator fills lcMsg
            // through ref, and that text is shown before returning false.
            if (!FACTUCERT.SerieNoCertificada(lcValorLetra))
            {
                if (FunctionsFactuCert._ValidarFechaCertificacionSistema(_dtFechaFactura.Value, ref lcMsg) == false)
                {
                    FUNCTIONS._MessageBox(lcMsg, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }          
            }
            return true;
        }

        private void PopulateAlbaranes(ref IAsientosFacturasGenerador toAsientosFacturasVentaGenerador, obveVanFRA toFactura)
        {
            var lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            List<obveVanTPV> lListaAlbaranesFacturarGenerador = ((AsientosFacturasVentaGenerador) toAsientosFacturasVentaGenerador)._ListaAlbaranesFacturarGenerador;
            // The generator's list is cleared and refilled in place, so afterwards it holds
            // exactly the invoice's delivery notes, in the invoice's order. The cast throws if the
            // generator is not an AsientosFacturasVentaGenerador.
            lListaAlbaranesFacturarGenerador.Clear();

            foreach (var loAlbaranFactura in toFactura._AlbaranesVentaFactura)
            {
                var loAlbaranActual = new obveVanTPV();
                loAlbaranActual._Addons.Clear();
                // Each note is reloaded under the current company from its number and letter.
                loAlbaranActual._Load(lcEmpresa, loAlbaranFactura._Numero, loAlbaranFactura._Letra, "GESTION");
                lListaAlbaranesFacturarGenerador.Add(loAlbaranActual);
            }
            ((AsientosFacturasVentaGenerador)toAsientosFacturasVentaGenerador)._ListaAlbaranesFacturarGenerador = lListaAlbaranesFacturarGenerador;

        }

        /// <summary>
        /// An existing tab is valid, except the rectificativas tab, which follows
        /// _TabRectificativasEnabled; a missing tab returns false.
        /// </summary>
        private bool ValidTabPage(string tcNameTabPage)
        {
            if (_ewTabImpr.TabPages.ContainsKey(tcNameTabPage))
            {
                if (tcNameTabPage == "ewTabDatosRectificativas")
                {
                    return _oFormImpAlb._TabRectificativasEnabled;
                }
                return true;
            }
            return false;
        }

        private void AddTabPage()
        {
            // Three conditions must all hold: the configuration switch, the wl_serFact global and
            // the activation check.
            if (!FACTUCERT._FactuCertConfig._Activar || !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
            {
                return;
            }

            if(!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
            {
                return;
            }

            frmImpAlb loFormImpAlb = (frmImpAlb)this._oForm;
            dynamic loDoc = loFormImpAlb._GetDocumento;
            if (loDoc != null)
            {
                var loDatosCertifica = new DatosFacturarAlbaran();
                loDatosCertifica._Documento = loDoc;
                _oForm._AddonsAddCustomObject(loDatosCertifica);
                _oDatosCertifica = loDatosCertifica;
                // For documents other than sales invoices, invoice printing is allowed only while
                // the data is not certified.
                if (loDoc._TipoDocumento != eTipoDocumento.FacturaVenta)
                {
                    loFormImpAlb._PermitirImpresionFactura = !loDatosCertifica._IsCertificada;
                }

                // For an obveVanFRA document, the first page of the print tab control is removed.
                if (loDoc is obveVanFRA)
                {
                    ewTabControlAddOnsManager lTab = _oForm._FindControl("ewTabImpr") as ewTabControlAddOnsManager;
                    lTab.TabPages.RemoveAt(0);
                }
            }
        }

        private void AddTabAcuerdos()
        {
            // A missing configuration counts as no VeriFactu integration; the agreements tab is
            // only handled when the integration and activation are both on.
            bool lbConIntegracionVeriFactu = FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
            if (!lbConIntegracionVeriFactu || lbConIntegracionVeriFactu == true && !FACTUCERT._FactuCertConfig._Activar)
            {
                return;
            }
            ctrlVisibilidadTpAcuerdos();
        }
        
    }
}
