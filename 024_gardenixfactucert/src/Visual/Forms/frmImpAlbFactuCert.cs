/*
 * Hooks a FACTUCERT layer onto a host frmImpAlb print form. It finds the host's controls by name,
 * caches them in fields and subscribes to their events. _Init runs the setup. FindControls caches
 * controls and hooks the host's Shown, FormClosing and before-invoice-configuration events.
 * SubscripcionEventos wires buttons, series, creation type and the accounting checkbox, but only
 * while the FACTUCERT configuration is active. At run time it renames a draft export file to the
 * final invoice number, prepares dates and the third-party controls when the form is shown, and
 * rewrites a date warning for certified invoices. Dispose removes the handlers again.
 */
using brinoria.contabilidad.UserControls;
using brinoria.docsven;
using brinoria.docsven.Forms;
using brinoria.objetos;
using brinoria.botones;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using gardenix.factucert.Negocio.Clases;
using static brinoria.docsven.Docsven;
using brinoria.interficies;
using gardenix.factucert.Visual.UserControls;
using brinoria.formul;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Enums;


namespace gardenix.factucert.Visual.Forms
{
    public partial class frmImpAlbFactuCert : frmBaseFactuCert
    {
        #region Variables

        bool vaciadoCamposManual;

        gardenix.factucert.Visual.UserControls.DatosFacturarAlbaran _oDatosCertifica = null;

        /// <summary>
        /// Host form, taken from _oForm in FindControls; its events are detached in Dispose but the
        /// form itself is not disposed here.
        /// </summary>
        brinoria.docsven.frmImpAlb _oFormImpAlb = null;

        private DatosFacturaContabilizacion _usrCtrDatosFacturaContabilizacion = null;
        private ewbutton _btBorrarDatosContabilizacion = null;

        private brinoria.botones.btDocAceptar _btAceptar;
        private brinoria.botones.btDocCancelar _btCancelar;

        ewcheckbox _ewCkRepetir;
        ewcheckbox _chContabilizarCobro;
        ewcheckbox _chContabilizarFactura;
        ewcheckbox _CkImprimirMarcaCopia;

        TabControl _ewTabImpr;
        ewdate _dtFechaFactura;
        ewdate _oFechaOperacion;
        brinoria.botones.btBrowser _btBrowSimplificada;
        txtSerie _txtSerie;
        txtTipoCrearFactura _txtTipoCrearFactura;
        txtOperacionFactura _txtTipoOperacion;

        #endregion

        public frmImpAlbFactuCert(brinoria.interficies.IFormBase _toFormBase) :
            base(_toFormBase) { }

        /// <summary>
        /// Runs the setup steps in a fixed order. Changing the order changes which cached controls
        /// exist when later steps use them.
        /// </summary>
        public override void _Init()
        {
            AddTabPage();

            // Must run before SubscripcionEventos, which only wires fields filled here; if the
            // order were swapped every field would still be null and nothing would be subscribed.
            FindControls();

            SubscripcionEventos();

            NewIVAEuropeoFactucert();

            AddTabAcuerdos();
        }

        /// <summary>
        /// Each removal uses the same handler method that was added, so delegate matching finds it;
        /// references are then cleared so a second call skips these blocks.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            if (_btBorrarDatosContabilizacion != null)
            {
                this._btBorrarDatosContabilizacion.OnClickAfter -= new EventHandler(this.btBorrarDatosContabilizacion_OnClickAfter);
                this._btBorrarDatosContabilizacion.Dispose(); this._btBorrarDatosContabilizacion = null;
            }

            if (_btAceptar != null) { this._btAceptar.OnClickInvalidate -= new ewbutton.OnClickInvalidate_Handler(btAceptar_OnClickInvalidate); this._btAceptar.Dispose(); this._btAceptar = null; }
            if (_btCancelar != null) { this._btCancelar.OnClickAfter -= new EventHandler(btCancelar_OnClickAfter); this._btCancelar.Dispose(); this._btCancelar = null; }

            if (this._btBrowSimplificada != null)
            {
                this._btBrowSimplificada._onDataTablePersonalizadoSet -= new brinoria.botones.btBrowser.DelegarOnDataTablePersonalizadoSet(
                    this.FrmImpAlbFactuCert__onDataTablePersonalizadoSet);
                this._btBrowSimplificada.Dispose(); this._btBrowSimplificada = null;
            }

            if (this._txtSerie != null)
            {
                this._txtSerie._Codigo_Cambiado_Before_Extended -= this.Control__txtSerie__Codigo_Cambiado_Before_Extended;
                this._txtSerie._Codigo_Cambiado -= this.Control__txtSerie__Codigo_Cambiado;
                this._txtSerie.Dispose(); this._txtSerie = null;
            }

            if (this._txtTipoCrearFactura != null)
            {
                this._txtTipoCrearFactura._Codigo_Cambiado -= this._txtTipoCrearFactura__Codigo_Cambiado;
                this._txtTipoCrearFactura.Dispose(); this._txtTipoCrearFactura = null;
            }

            if (this._chContabilizarFactura != null)
            {
                this._chContabilizarFactura.CheckedChanged -= this._chContabilizarFactura_CheckedChanged;
                this._chContabilizarFactura.Dispose(); this._chContabilizarFactura = null;
            }

            this._oDatosFacturaRectificativaImp = null;

            // The rectification text boxes are only detached and dropped, not disposed.
            if (this._oTxtTipo != null)
            {
                this._oTxtTipo._Codigo_Cambiado_Before_Extended -= this._oTxtTipo__Codigo_Cambiado_Before_Extended;
                this._oTxtTipo = null;
            }
            if (this._otxtARectificar != null)
            {
                this._otxtARectificar._Codigo_Cambiado_Before_Extended -= this._otxtARectificar__Codigo_Cambiado_Before_Extended;
                this._otxtARectificar = null;
            }

            if (this._oFormDocVentaAlbaran != null)
            {
                this._oFormDocVentaAlbaran.onMessageBoxInvalidate -= frmDocVentaAlbaran_onMessageBoxInvalidate;
            }

            this._CkImprimirMarcaCopia?.Dispose();
            this._CkImprimirMarcaCopia = null;


            _oIVAEuropeoFactucert?.Dispose();
            _oIVAEuropeoFactucert = null;

            if (_oFormImpAlb != null)
            {
                this._oFormImpAlb.Shown -= this._oFormImpAlb_Shown;
                this._oFormImpAlb.FormClosing -= this.FrmImpAlbFactuCert_FormClosing;
                this._oFormImpAlb._Before_DoConfigurarFRA -= this._oFormImpAlb__Before_DoConfigurarFRA;
            }

        }

        private void NewIVAEuropeoFactucert()
        {
            _oIVAEuropeoFactucert = new IVAEuropeoFactucert(this, _oForm);
            _oIVAEuropeoFactucert._Populate(false);
        }
        private void FindControls()
        {
            // Requires _oForm to be a frmImpAlb: the three subscriptions below dereference the
            // cast result without a null check.
            _oFormImpAlb = _oForm as brinoria.docsven.frmImpAlb;
            this._oFormImpAlb.Shown += this._oFormImpAlb_Shown;
            this._oFormImpAlb.FormClosing += this.FrmImpAlbFactuCert_FormClosing;

            this._oFormImpAlb._Before_DoConfigurarFRA += this._oFormImpAlb__Before_DoConfigurarFRA;

            // Direct cast, unlike the "as" lookups around it: a control with this name but of
            // another type throws here instead of yielding null.
            this._usrCtrDatosFacturaContabilizacion = (DatosFacturaContabilizacion)this._FindControl("datosFacturaContabilizacionImp");
            this._btBorrarDatosContabilizacion = _FindControl("btBorrarDatosContabilizacion") as ewbutton;

            _btAceptar = _FindControl("btDocAceptar1") as brinoria.botones.btDocAceptar;
            _btCancelar = _FindControl("btDocCancelar1") as brinoria.botones.btDocCancelar;

            _ewCkRepetir = _FindControl("ewCkRepetir") as ewcheckbox;

            _chContabilizarCobro = _FindControl("chContabilizarCobro") as ewcheckbox;
            _chContabilizarFactura = _FindControl("chContabilizarFactura") as ewcheckbox;

            this._ewTabImpr = _FindControl("ewTabImpr") as TabControl;


            _oPanelFechaFactura = _FindControl("ewPanelFechaFactura") as ewpanel;
            _dtFechaFactura = _FindControl("dtFecha") as ewdate;
            _oFechaOperacion = _FindControl("ewdateFechaOperacion") as ewdate;

            this._btBrowSimplificada = this._FindControl("btBrowFacturasDevengoSII") as brinoria.botones.btBrowser;

            this._txtSerie = _FindControl("txtSerie") as txtSerie;

            _txtTipoCrearFactura = _FindControl("txtTipoCrearFactura") as txtTipoCrearFactura;

            _CkImprimirMarcaCopia = _FindControl("ewCkImprimirMarcaCopia") as ewcheckbox;

            _txtTipoOperacion = _FindControl("txtTipoOperacion") as txtOperacionFactura;

            this._oDatosFacturaRectificativaImp = this._FindControl("datosFacturaRectificativaImp");

            // The rectification controls are looked up and wired only when this control really is
            // a DatosFacturaRectificativa; otherwise both text box fields stay null.
            if (this._oDatosFacturaRectificativaImp is DatosFacturaRectificativa)
            {
                dynamic datos = this._oDatosFacturaRectificativaImp as DatosFacturaRectificativa;
                // Raises the limit of rectified invoices on the panel to 100.
                datos._MaxFacturasRectificativas = 100;

                this._oTxtTipo = _FindControl("txtTipo") as txtSIIRectificativaTipo;
                this._otxtARectificar = this._FindControl("txtARectificar") as txtSIIRectificativaARectificar;

                // Both handlers are attached only when both text boxes were found, so Dispose may
                // find one set without a handler; removing a handler that was never added leaves
                // the event unchanged.
                if (this._oTxtTipo != null && this._otxtARectificar != null)
                {
                    this._oTxtTipo._Codigo_Cambiado_Before_Extended += this._oTxtTipo__Codigo_Cambiado_Before_Extended;
                    this._otxtARectificar._Codigo_Cambiado_Before_Extended += this._otxtARectificar__Codigo_Cambiado_Before_Extended;
                }

            }

            if (this._CkImprimirMarcaCopia != null)
            {
                // Captures the checkbox caption before anything changes it, so cambiarTextoMarca
                // can restore it later.
                _cImprimirMarcaCopiaTextoOriginal = ((System.Windows.Forms.Control)this._CkImprimirMarcaCopia).Text;
            }
            Control cntrG = this._FindControl("txtGeneralTipoTercero");
            if (cntrG != null)
            {
                _txtGeneralTipoTercero = (txtTipoTercero)cntrG;
            }

            Control cntrG1 = this._FindControl("chkGeneralTercero");
            if (cntrG1 != null)
            {
                _chkGeneralTercero = (ewcheckbox)cntrG1;
            }

        }
        /// <summary>
        /// Runs before the host configures the invoice. When exporting to a file it renames the
        /// draft segment of the path to the final number.
        /// </summary>
        private void _oFormImpAlb__Before_DoConfigurarFRA(obveVanFRA toFactura)
        {


            // Only export with a destination path is affected; printing without a file returns
            // untouched.
            if (this._oFormImpAlb._Exportar && !string.IsNullOrWhiteSpace(this._oFormImpAlb._DestinoFichero))
            {
                object oDoc = this._oFormImpAlb._GetDocumento;

                if (oDoc != null && oDoc is brinoria.docsven.obveVanFRA)
                {//=> nos aseguramos que se esté imprimiendo una factura

                    obveVanFRA _oDocFactura = oDoc as obveVanFRA;

                    // Example: _Letra "B" and _Numero "15/3" give cNumDoc "15_3", so
                    // cRutaNoBorrador is "\FAB15_3.".
                    string cNumDoc =   _oDocFactura._Numero.Replace("/", "_").Replace(" ", "");
                    string cLetraDoc =   _oDocFactura._Letra.Replace(" ", "");

                    string cRutaNoBorrador = "\\FA" + cLetraDoc + cNumDoc + ".";

                    // Draft number from the FACTUCERT addon, normalised the same way; for "BR/7"
                    // this gives "BR_7".
                    string cBorradorFactura = ((ExtensionFacturaVenta)_oDocFactura._Addons["FACTUCERT"])._DatosAdicionales._Borrador.Replace("/", "_").Replace(" ", "");

                    // An empty draft value means the document is already final, so the path is
                    // kept.
                    if (!string.IsNullOrWhiteSpace(cBorradorFactura))
                    {//=> entonces estamos imprimiendo el borrador
                        string cRutaBorrador = "\\FA" + cBorradorFactura + ".";

                        // With the numbers above, a destination containing "\FABR_7." gets that
                        // segment replaced by "\FAB15_3.". Nothing changes when both segments are
                        // equal or the draft segment is absent.
                        if (cRutaBorrador != cRutaNoBorrador && this._oFormImpAlb._DestinoFichero.Contains(cRutaBorrador))
                        {

                            this._oFormImpAlb._DestinoFichero = this._oFormImpAlb._DestinoFichero.Replace(cRutaBorrador, cRutaNoBorrador);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Closing the form by any route other than accepting runs the same cancel logic as the
        /// Cancel button, with null sender and arguments.
        /// </summary>
        private void FrmImpAlbFactuCert_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_lSalidaConAceptar)
            {
                btCancelar_OnClickAfter(null, null);
            }
        }

        private void _otxtARectificar__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {

        }
        private void _oTxtTipo__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {

        }
        /// <summary>
        /// True only when the rectification value is exactly "2"; the type argument does not affect
        /// the result.
        /// </summary>
        private bool _ValidaVariasFacturas(string tcValorTipo, string tcValorRecti)
        {
            return tcValorRecti == "2";

        }

        #region Eventos de controles
        /// <summary>
        /// Runs once the host form is visible, so default values are set on controls that are
        /// already laid out.
        /// </summary>
        private void _oFormImpAlb_Shown(object sender, EventArgs e)
        {

            proponerSerieDefecto();

            // Set only after the default series is proposed, so anything that reads the flag
            // during that proposal still sees false.
            _lbFormCargado = true;

            controlarFecha();

            PrepararFormularioTerceros();
        }

        /// <summary>
        /// Runs only when the host has the accounting data panel. It then shows the general
        /// third-party checkbox with a fixed caption and hides the third-party type box.
        /// </summary>
        private void PrepararFormularioTerceros()
        {
            if (_oFormImpAlb._FindControl("datosFacturaContabilizacionImp") == null)
            {
                return;
            }

            this._chkGeneralTercero.Text = "Factura emitida por destinatario";
            this._chkGeneralTercero.Visible = true;

            this._txtGeneralTipoTercero.Visible = false;

        }

        private void SubscripcionEventos()
        {
            // With FACTUCERT inactive nothing is wired, and the buttons, series and checkboxes
            // keep the host's own behaviour.
            if (!FACTUCERT._FactuCertConfig._Activar) { return; }

            if (this._btAceptar != null) { this._btAceptar.OnClickInvalidate += new ewbutton.OnClickInvalidate_Handler(btAceptar_OnClickInvalidate); }

            if (this._btCancelar != null) { this._btCancelar.OnClickAfter += new EventHandler(btCancelar_OnClickAfter); }

            if (this._btBorrarDatosContabilizacion != null) { this._btBorrarDatosContabilizacion.OnClickAfter += new EventHandler(this.btBorrarDatosContabilizacion_OnClickAfter); }

            if (this._btBrowSimplificada != null)
            {
                this._btBrowSimplificada._onDataTablePersonalizadoSet += new brinoria.botones.btBrowser.DelegarOnDataTablePersonalizadoSet(
                    this.FrmImpAlbFactuCert__onDataTablePersonalizadoSet);
            }

            if (this._txtSerie != null)
            {
                this._txtSerie._Codigo_Cambiado_Before_Extended += this.Control__txtSerie__Codigo_Cambiado_Before_Extended;
                this._txtSerie._Codigo_Cambiado += this.Control__txtSerie__Codigo_Cambiado;
            }

            if (this._txtTipoCrearFactura != null)
            {
                this._txtTipoCrearFactura._Codigo_Cambiado += this._txtTipoCrearFactura__Codigo_Cambiado;
            }

            if (this._chContabilizarFactura != null)
            {
                this._chContabilizarFactura.CheckedChanged += this._chContabilizarFactura_CheckedChanged;
            }

        }
        /// <summary>
        /// Rewrites the text of a pending message box through the ref parameter. It changes only
        /// the issue-date-before-operation-date warning, and only for certified invoices outside
        /// the exempt operation types.
        /// </summary>
        private void FrmImpAlb_onMessageBoxBefore(ref MessageBoxParam toParam)
        {

            // Nothing to inspect in an empty message.
            if (string.IsNullOrWhiteSpace(toParam._Mensaje)) { return; }


            int _nTipoOp = 0;
            string cFechaAnterOperac = "";
            string cFechaAnterOperac2 = "";

            // When payment accounting is checked the creation type is not consulted; otherwise
            // only a Certificada creation type continues.
            if (!this._chContabilizarCobro.Checked)
            {
                TipoDocCrearFactura __TipoCrear = TipoDocCrearFactura.Borrador;

                // A missing code counts as Borrador. Enum.Parse accepts a member name or a number,
                // and throws on any other text.
                if (_txtTipoCrearFactura != null && !string.IsNullOrWhiteSpace(_txtTipoCrearFactura._Codigo))
                {
                    __TipoCrear = (TipoDocCrearFactura)Enum.Parse(typeof(TipoDocCrearFactura), _txtTipoCrearFactura._Codigo);
                }

                if (__TipoCrear != TipoDocCrearFactura.Certificada)
                {
                    return;
                }
            }

            // An empty operation code leaves _nTipoOp at 0, which is not exempt; a non-numeric
            // code makes Convert.ToInt16 throw.
            if (_txtTipoOperacion != null && !string.IsNullOrWhiteSpace(_txtTipoOperacion._Codigo))
            {
                _nTipoOp = Convert.ToInt16(_txtTipoOperacion._Codigo);
            }


            // For operation codes 10, 11 and 26 the original warning stays as it is.
            if (new List<int> { 10, 11, 26 }.Contains(_nTipoOp))
            {
                return;
            }
            cFechaAnterOperac = "La fecha de emisión de la factura es anterior a la fecha de operación.";
            cFechaAnterOperac2 = string.Empty;

            // The match is by prefix, so the host's warning can carry extra text after this
            // sentence and still be replaced.
            if (toParam._Mensaje.StartsWith(cFechaAnterOperac))
            {
                cFechaAnterOperac2 = cFechaAnterOperac;
            }

            if (!string.IsNullOrWhiteSpace(cFechaAnterOperac2))
            {
                // The replacement ends with a yes/no question about saving as a draft instead of
                // the original warning text.
                toParam._Mensaje = "La fecha de operacion es superior a la fecha factura." + Environment.NewLine + Environment.NewLine +
                    "Sólo se permite tener una fecha de operación superior a la de la factura al certificar, " +
                    "si en las pestañas: Datos contabilización está seleccionado alguno de estos tipos de operación de factura:"
                    + Environment.NewLine + Environment.NewLine +
                    " - IVA pdt.devengo certificaciones obra AAPP."
                    + Environment.NewLine +
                    " - Modificación factura inicial/ Certificaciones obra AAPP."
                    + Environment.NewLine +
                    " - Operación tracto sucesivo." + Environment.NewLine + Environment.NewLine +
                    "¿Desea generar la factura como borrador?";
            }

        }

        /// <summary>
        /// Keeps the invoice date control in line with the accounting checkbox. When checked,
        /// controlarFecha decides the date state; when unchecked, the date is editable and the
        /// changed-date icon is hidden.
        /// </summary>
        private void _chContabilizarFactura_CheckedChanged(object sender, EventArgs e)
        {
            if (this._txtTipoCrearFactura != null && !string.IsNullOrWhiteSpace(this._txtTipoCrearFactura._Codigo))
            {
                // Here the code is converted numerically, unlike Enum.Parse elsewhere, so a name
                // such as "Certificada" would throw.
                TipoDocCrearFactura __eTipo = (TipoDocCrearFactura)Convert.ToInt16(this._txtTipoCrearFactura._Codigo);
                // The copy-mark caption is updated only when a creation type is set; both branches
                // handle the date the same way.
                cambiarTextoMarca(__eTipo);

                if (!this._chContabilizarFactura.Checked)
                {
                    this._dtFechaFactura.Enabled = true;
                    ocultarIconoCambioFechaFactura();
                }
                else
                {
                    controlarFecha();
                }
            }
            else if (this._chContabilizarFactura.Checked)
            {
                controlarFecha();
            }
            else
            {
                this._dtFechaFactura.Enabled = true;
                ocultarIconoCambioFechaFactura();
            }
        }

        /// <summary>
        /// Switches the copy-mark caption between the captured original and a certified variant.
        /// </summary>
        private void cambiarTextoMarca(TipoDocCrearFactura toTipoCrear)
        {
            // Does nothing when no caption was captured in FindControls or the checkbox was not
            // found.
            if (!string.IsNullOrEmpty(_cImprimirMarcaCopiaTextoOriginal) && _CkImprimirMarcaCopia != null && this._CkImprimirMarcaCopia != null)
            {
                if (toTipoCrear == TipoDocCrearFactura.Certificada)
                {
                    // Case-sensitive replacement: a caption "Imprimir copia" becomes "Imprimir
                    // duplicado", while "Copia" would stay unchanged.
                    this._CkImprimirMarcaCopia.Text = _cImprimirMarcaCopiaTextoOriginal.Replace("copia", "duplicado");
                }
                else
                {
                    this._CkImprimirMarcaCopia.Text = _cImprimirMarcaCopiaTextoOriginal;
                }
            }

        }
        #endregion

        #region Declaracion
        private string _cImprimirMarcaCopiaTextoOriginal;

        brinoria.docsven.Forms.frmDocVentaAlbaran _oFormDocVentaAlbaran = null;


        /// <summary>
        /// Kept as object because the found control may be of any type; FindControls only
        /// configures it when it is a DatosFacturaRectificativa.
        /// </summary>
        object _oDatosFacturaRectificativaImp = null;
        txtSIIRectificativaTipo _oTxtTipo;
        txtSIIRectificativaARectificar _otxtARectificar;
        ewErrorProvider _oErrorProvider = null;

        string _cIniModAutoriz = string.Empty;
        string _cIniModAutorif = string.Empty;

        IVAEuropeoFactucert _oIVAEuropeoFactucert = null;
        /// <summary>
        /// False until the host form has been shown and the default series proposed.
        /// </summary>
        private bool _lbFormCargado;

        private txtTipoTercero _txtGeneralTipoTercero;
        private ewcheckbox _chkGeneralTercero;

        ewpanel _oPanelFechaFactura = null;
        ewpicturebox _oIconoFechaFacturaModificada = null;
        ToolTip _toolitipIconoFechaFacturaModificada = null;
        #endregion
        /// <summary>
        /// While false, any form closing counts as a cancel in FrmImpAlbFactuCert_FormClosing.
        /// </summary>
        private bool _lSalidaConAceptar = false;
    }
}
