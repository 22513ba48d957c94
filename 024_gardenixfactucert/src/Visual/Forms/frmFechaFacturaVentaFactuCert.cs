/*
 * Extends the sales invoice date dialog so it can create certified invoices. _Init casts the host
 * form and calls AddTabPage, which creates the certification data object only when the addon, a
 * global setting and certified invoicing are all on. With that object present, _Init finds host
 * controls and hooks the series field, the create-type field and the Accept button. The chosen
 * document type locks or unlocks the invoice date and number. The series validator rejects series
 * that don't fit the type. A "Registro de acuerdos" tab is added or removed from the type and
 * series, and its two values are copied to the printing addon after Accept.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Enums;
using gardenix.factucert.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using brinoria.docsven.Forms;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace gardenix.factucert.Visual.Forms
{
    public class frmFechaFacturaVentaFactuCert : gardenix.factucert.Visual.Forms.frmBaseFactuCert
    {
        /// <summary>
        /// Created only in AddTabPage. Every handler attached in _Init reads it, and _Init attaches
        /// them only after checking that it is non-null.
        /// </summary>
        private DatosFacturarAlbaran _oDatosCertifica;
        private brinoria.docsven.Forms.frmFechaFacturaVenta _oFormMiClase;
        private txtNumfactVentaAsiento txtFacturaEnt;
        private ewtxtcodlabel txtSerieEnt;
        private DatosFacturaContabilizacion usrCtrDatosFacturaContabilizacion;
        private txtTipoCrearFactura txtTipoCrearFac;
        private ewpictureinfo ewpictureinfoTxtFac;
        private ewdatetime _oFechaFactura;
        private ewpanel _oPanelFechaFra;
        private ewpicturebox _oIconoFechaFacturaModificada;
        private ToolTip _toolitipIconoFechaFacturaModificada;

        public frmFechaFacturaVentaFactuCert(IFormBase _toFormBase) 
            : base(_toFormBase)
        {
        }

        public override void _Init()
        {
            // Throws if the host is not a frmFechaFacturaVenta. It must come before AddTabPage,
            // which reads _EntregaFacturaImpresion from this field.
            _oFormMiClase = (brinoria.docsven.Forms.frmFechaFacturaVenta)_oForm;
            // Runs before the guard below because it is the only place that sets _oDatosCertifica.
            AddTabPage();
            // When the addon is inactive or no certification data object was created, no controls
            // are looked up and no handlers are attached, so the dialog behaves as it does without
            // the extension.
            if (!FACTUCERT._FactuCertConfig._Activar || _oDatosCertifica == null)
                return;

            // The as casts give null when a control is missing or has another type; the direct
            // casts that follow throw instead.
            _oPanelFechaFra = _FindControl("ewpanelFechaFra") as ewpanel;
            _oFechaFactura = _FindControl("ewdateFechaFactura") as ewdatetime;
            txtFacturaEnt = (txtNumfactVentaAsiento) _oFormMiClase._FindControl("txtFactura");
            txtTipoCrearFac = (txtTipoCrearFactura) _oFormMiClase._FindControl("txtTipoCrearFactura");
            ewpictureinfoTxtFac = (ewpictureinfo) _oFormMiClase._FindControl("ewpictureinfoTxtFactura");
            usrCtrDatosFacturaContabilizacion = (DatosFacturaContabilizacion) _oFormMiClase
                ._FindControl("datosFacturaContabilizacionEnt");
                
            // The series selector sits inside the invoice number control, so it is found by a
            // recursive search. When it is not found, no series handlers are attached.
            txtSerieEnt = BuscarControlSerie();
            if (txtSerieEnt != null)
            {
                txtSerieEnt._Codigo_Cambiado_Before_Extended += new ewtxtcodlabel.Delegar_Codigo_Cambiado_Before_Extended(TxtSerieEnt__Codigo_Cambiado_Before_Extended);
                txtSerieEnt._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(TxtSerieEnt__Codigo_Cambiado);
            }
            
            // Called once with no arguments to apply the initial document type to the date and
            // number fields before the user changes anything.
            txtTipoCrearFac_Codigo_Cambiado();

            // Removing before adding leaves a single subscription to the validation hook even if
            // _Init runs again.
            _oFormMiClase._Aceptar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(ValidarDatos_Extended);
            _oFormMiClase._Aceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(ValidarDatos_Extended);
            // OnClickBefore fills a missing certified number before the host accepts; OnClickAfter
            // then passes the agreement values on.
            _oFormMiClase._Aceptar.OnClickBefore += new EventHandler(AceptarDatos_Extended);
            _oFormMiClase._Aceptar.OnClickAfter += new EventHandler(_Aceptar_OnClickAfter);
            txtTipoCrearFac._Codigo_Cambiado += new ewtxtcodlabel.Delegar_Codigo_Cambiado(txtTipoCrearFac_Codigo_Cambiado);
            // Runs after the handlers are hooked, so the tab matches the series and type already
            // loaded.
            AddTabAcuerdos();
        }
        
        /// <summary>
        /// Runs only with VeriFactu certification active. It takes the addon stored under the key
        /// "FACTUCERT" on the host's delivery/print object and copies both agreement values into
        /// it. When the tab was removed, these are the empty strings set by
        /// ctrlVisibilidadTpAcuerdos.
        /// </summary>
        private void _Aceptar_OnClickAfter(object sender, EventArgs e)
        {
            bool makeVisible = FACTUCERT._FactuCertConfig != null &&
                               FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
            if (!(makeVisible && FACTUCERT._FactuCertConfig._Activar))
                return;
                
            if (_oForm == null) return;
            var formulario = (brinoria.docsven.Forms.frmFechaFacturaVenta)_oForm;
            var extensionVerifactuFactura =
                formulario._EntregaFacturaImpresion._Addons["FACTUCERT"] as
                    gardenix.factucert.Negocio.Documentos.ExtensionEntregasFacturaImpresion;
            extensionVerifactuFactura._ModAutoriz = _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutoriz;
            extensionVerifactuFactura._ModAutorif = _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutorif;
        }

        /// <summary>
        /// Recomputes the tab when the series changes. The tab shows only for a Certificada or
        /// Borrador type with a series that is non-blank, not in the non-certified set and not
        /// certified by third parties. For example, Borrador with a certifiable series adds the
        /// tab; switching to a non-certified series removes it and clears its values.
        /// </summary>
        private void TxtSerieEnt__Codigo_Cambiado()
        {
            bool makeVisible = FACTUCERT._FactuCertConfig != null &&
                               FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
            if (!(makeVisible && FACTUCERT._FactuCertConfig._Activar))
                return;
                
            var getTabCtrAsientos = false;
            var currentSerie = txtSerieEnt._Codigo;
            getTabCtrAsientos = !string.IsNullOrWhiteSpace(currentSerie) && !FACTUCERT.SerieNoCertificada(currentSerie) &&
                           !FACTUCERT.SerieCertificadaTerceros(currentSerie);
            
            // The non-short-circuit & gives the same result as && here, since both operands are
            // plain booleans already computed.
            ctrlVisibilidadTpAcuerdos(
                (_oDatosCertifica._TipoDocCrearFactura == TipoDocCrearFactura.Certificada ||
                _oDatosCertifica._TipoDocCrearFactura == TipoDocCrearFactura.Borrador)
                & getTabCtrAsientos
            );
        }

        /// <summary>
        /// The first half runs whatever the VeriFactu setting. A Certificada type forces today's
        /// date and locks the date and the manual number. Any other type unlocks both and hides the
        /// marker icon and the info picture.
        /// </summary>
        private void txtTipoCrearFac_Codigo_Cambiado()
        {
            if (_oDatosCertifica._TipoDocCrearFactura == TipoDocCrearFactura.Certificada)
            {
                // Comparing only the date part means a time-of-day difference alone does not reset
                // the value or show the icon.
                if (_oFechaFactura.Value.Date != DateTime.Now.Date)
                {
                    _oFechaFactura.Value = DateTime.Now;
                    mostrarIconoCambioFechaFactura(_oFechaFactura);
                }

                _oFechaFactura.Enabled = false;
                txtFacturaEnt.txtFacturaDocNum.Enabled = false;
                ewpictureinfoTxtFac.Visible = true;
                ewpictureinfoTxtFac._Tooltip =
                    "Si se crea una factura certificada el sistema asignará el número que corresponda para garantizar la correlación de número de factura certificada.";
            }
            else
            {
                _oFechaFactura.Enabled = true;
                ocultarIconoCambioFechaFactura();
                txtFacturaEnt.txtFacturaDocNum.Enabled = true;
                ewpictureinfoTxtFac.Visible = false;
                txtFacturaEnt.txtFacturaDocNum._Tooltip = "";
            }
            
            // From here the code repeats the series handler's visibility check, because a type
            // change can also show or hide the tab.
            bool makeVisible = FACTUCERT._FactuCertConfig != null &&
                   FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
            if (!(makeVisible && FACTUCERT._FactuCertConfig._Activar))
                return;
                
            var getTabCtrAsientos = false;
            var currentSerie = txtSerieEnt._Codigo;
            getTabCtrAsientos = !string.IsNullOrWhiteSpace(currentSerie) && !FACTUCERT.SerieNoCertificada(currentSerie) &&
                           !FACTUCERT.SerieCertificadaTerceros(currentSerie);
            ctrlVisibilidadTpAcuerdos(
                (_oDatosCertifica._TipoDocCrearFactura == TipoDocCrearFactura.Certificada ||
                _oDatosCertifica._TipoDocCrearFactura == TipoDocCrearFactura.Borrador)
                & getTabCtrAsientos
            );
        }
        
        /// <summary>
        /// The icon and its tooltip are created once and reused, so repeated calls only toggle
        /// visibility. The icon goes 5 px right of the date control and 5 px below its top, inside
        /// the date panel.
        /// </summary>
        private void mostrarIconoCambioFechaFactura(ewdatetime tocontrolFechaFactura)
        {
            if (_oIconoFechaFacturaModificada == null)
            {
                _oIconoFechaFacturaModificada = new ewpicturebox() {
                        Image = global::brinoria.images.Properties.Resources.info_16,
                        SizeMode = PictureBoxSizeMode.AutoSize,
                        Location = new Point(tocontrolFechaFactura.Right + 5, tocontrolFechaFactura.Top + 5)
                };
                _oPanelFechaFra.Controls.Add(_oIconoFechaFacturaModificada);
            }

            _oIconoFechaFacturaModificada.Visible = true;

            if (_toolitipIconoFechaFacturaModificada == null)
            {
                _toolitipIconoFechaFacturaModificada = new ToolTip();
                _toolitipIconoFechaFacturaModificada.SetToolTip(_oIconoFechaFacturaModificada,
                    "Fecha modificada. Es obligatorio certificar a fecha de sistema.");
            }

            // The coloured border marks the date as changed by the system;
            // ocultarIconoCambioFechaFactura resets it to SystemColors.Control.
            tocontrolFechaFactura._PropiedadesDeEstilos._ColorBorde = Color.FromArgb(3, 158, 216);
        }

        private void ValidarDatos_Extended(object sender, ref bool tlCancel)
        {
        }

        private void ocultarIconoCambioFechaFactura()
        {
            if (_oIconoFechaFacturaModificada != null)
                _oIconoFechaFacturaModificada.Visible = false;

            _oFechaFactura._PropiedadesDeEstilos._ColorBorde = SystemColors.Control;
        }

        /// <summary>
        /// When a certified invoice has no number yet, it calls the number box's KeyPress handler
        /// with Return. This is the same path as the user pressing Enter there, run before the
        /// host's own Accept logic.
        /// </summary>
        private void AceptarDatos_Extended(object sender, EventArgs e)
        {
            if (_oDatosCertifica._TipoDocCrearFactura == TipoDocCrearFactura.Certificada &&
                string.IsNullOrWhiteSpace(txtFacturaEnt._Numero))
            {
                txtFacturaEnt.txtFacturaDocNum_KeyPress(txtFacturaEnt, new KeyPressEventArgs((char) Keys.Return));
            }
        }

        /// <summary>
        /// Returns the first match only if it is an ewtxtcodlabel. Returns null when there is no
        /// match or when txtFacturaEnt is null.
        /// </summary>
        private ewtxtcodlabel BuscarControlSerie()
        {
            if (txtFacturaEnt != null)
            {
                var searchControl = txtFacturaEnt.Controls.Find("cmbFacturaDocSerie", true);
                if (searchControl != null && searchControl.Length > 0 && searchControl[0] is ewtxtcodlabel)
                {
                    return (ewtxtcodlabel) searchControl[0];
                }
            }

            return null;
        }

        /// <summary>
        /// Setting tlOk to false vetoes the candidate series. Certificada rejects a non-certified
        /// series, and NoCertificada rejects any other series. Borrador accepts every series. While
        /// the host form is loading, neither message nor veto happens, so a stored series always
        /// loads.
        /// </summary>
        private void TxtSerieEnt__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (_oDatosCertifica != null)
            {
                var tipoDoc = _oDatosCertifica._TipoDocCrearFactura;
                bool serie_no_certificada = FACTUCERT.SerieNoCertificada(tcValorCandidato);

                if (tipoDoc == TipoDocCrearFactura.Certificada && serie_no_certificada)
                {
                    if (!(_oForm is frmFechaFacturaVenta formFechaFacturaVenta && formFechaFacturaVenta._IsLoading))
                    {
                        FUNCTIONS._MessageBox("No es posible seleccionar la serie " + tcValorCandidato +
                                              " ya que no es una serie certificable.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                        tlOk = false;
                    }

                    // Leaves the method so the NoCertificada branch is not checked for this
                    // candidate.
                    return;
                }
                else if (tipoDoc == TipoDocCrearFactura.NoCertificada && !serie_no_certificada)
                {
                    if (!(_oForm is frmFechaFacturaVenta formFechaFacturaVenta && formFechaFacturaVenta._IsLoading))
                    {
                        FUNCTIONS._MessageBox("No es posible seleccionar la serie " + tcValorCandidato +
                                              " ya que no es una serie no certificable/certificable por otro software.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Exclamation,
                            MessageBoxDefaultButton.Button1, DialogResult.OK);
                        tlOk = false;
                    }
                }
            }
        }

        /// <summary>
        /// Despite its name, it adds no tab; it only creates and registers the certification data
        /// object. There are three gates: the addon is active, the global wl_serFact converts to
        /// true, and certified invoicing is enabled. Convert.ToBoolean gives false for null and
        /// throws on a string that is neither "True" nor "False".
        /// </summary>
        private void AddTabPage()
        {
            if (!FACTUCERT._FactuCertConfig._Activar)
                return;

            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact")))
                return;
                
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                return;
                
            brinoria.interficies.IDatosAdicionalesFactura toDatosAdicionalesFactura = _oFormMiClase._EntregaFacturaImpresion._DatosAdicionalesFactura;
            if (toDatosAdicionalesFactura != null)
            {
                _oDatosCertifica = new DatosFacturarAlbaran {
                    _DatosAdicionales = toDatosAdicionalesFactura
                };
                // Registers the object among the form's addon custom objects, next to the form's
                // existing additional invoice data it wraps.
                _oForm._AddonsAddCustomObject(_oDatosCertifica);
            }
        }
        
        /// <summary>
        /// Handles four cases. Tab absent and hide: clear both values. Tab absent and show: create
        /// the tab and a bound control. Tab present and hide: remove the tab and clear both values.
        /// Tab present and show: do nothing. The default true is what AddTabAcuerdos relies on.
        /// </summary>
        private void ctrlVisibilidadTpAcuerdos(bool makeVisible = true)
        {
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada()) return;
            ewtabcontrol usrCtrDatosAdiAsientos = usrCtrDatosFacturaContabilizacion._GetTabCtrDatosAdiAsientos();
            if (!usrCtrDatosAdiAsientos.TabPages.Cast<TabPage>().Any(tp => tp.Name == "tpAcuerdos"))
            {
                if (makeVisible == false)
                {
                    _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutorif = "";
                    _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutoriz = "";
                    return;
                }

                // Adicionar Solapa visiblemente
                ewTabPage tpAcuerdos = new ewTabPage() {
                    Name = "tpAcuerdos",
                    Text = "Registro de acuerdos"
                };
                usrCtrDatosAdiAsientos.TabPages.Add(tpAcuerdos);
                // Visible is always true at this point, because the false case returned above.
                DatosAcuerdosFacturaVeriFactu usrCtrAcuerdosFacturaVerifactu = new DatosAcuerdosFacturaVeriFactu() {
                            Name = "usrCtrAcuerdosFacturaVerifactu",
                            Location = new Point(0, 0),
                            _ReadOnly = false,
                            Visible = makeVisible,
                            _Documento = _oDatosCertifica._DatosAdicionalesFacturarAlbaran
                        };
                // Binding comes after _Documento is set, so the control edits the same data object
                // that _Aceptar_OnClickAfter later reads.
                usrCtrAcuerdosFacturaVerifactu._Binding();
                tpAcuerdos.Controls.Add(usrCtrAcuerdosFacturaVerifactu);
            }
            else
            {
                if (makeVisible == false)
                {
                    TabPage tab = usrCtrDatosAdiAsientos.TabPages["tpAcuerdos"];
                    usrCtrDatosAdiAsientos.TabPages.Remove(tab);
                    _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutorif = "";
                    _oDatosCertifica._DatosAdicionalesFacturarAlbaran._ModAutoriz = "";
                }
            }
        }

        /// <summary>
        /// Applies the same series test as the handlers but only ever shows the tab. Unlike them,
        /// it does not check the document type.
        /// </summary>
        private void AddTabAcuerdos()
        {
            var makeVisible = FACTUCERT._FactuCertConfig != null &&
                               FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu;
            if (!(makeVisible && FACTUCERT._FactuCertConfig._Activar))
                return;

            var currentSerie = txtSerieEnt._Codigo;
            if (string.IsNullOrWhiteSpace(currentSerie) || FACTUCERT.SerieNoCertificada(currentSerie) || FACTUCERT.SerieCertificadaTerceros(currentSerie))
                return;

            ctrlVisibilidadTpAcuerdos();
        }
        
    }
}
