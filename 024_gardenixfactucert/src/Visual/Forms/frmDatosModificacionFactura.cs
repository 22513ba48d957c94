/*
 * A form built on the document print and accept form that edits a document's additional invoice
 * data (accounting and rectifying data) and then asks the document's add-on to re-certify it. The
 * constructor stores the document and the chosen action. _Configurar_Formulario picks the data
 * source, sets up the tabs, flags rectifying documents and hooks the before-accept check. OnShown
 * relabels and hides controls. On accept, the check confirms and validates, and _DoAceptar copies
 * the edited data back, resets SII state when the base reported the entry as sent, saves and
 * re-certifies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.contabilidad;

using brinoria.docsven;


namespace gardenix.factucert.Visual.Forms
{    
    public partial class frmDatosModificacionFactura : frmImpAlb
    {
        /// <summary>
        /// Held as dynamic, so _Asi, _oAsiento, _Addons and the rest are resolved at run time, and
        /// a missing member fails only when it is reached.
        /// </summary>
        private dynamic _oDocumento;
        /// <summary>
        /// Written by the _EnviadoSII override and read in _DoAceptar to decide whether the entry's
        /// SII state is reset.
        /// </summary>
        private bool _bEnviadoSII = false;
        /// <summary>
        /// Set only in _Configurar_Formulario; it is passed to validation and gates copying the
        /// rectifying tab's data.
        /// </summary>
        private bool _bEsRectificativa = false;
        private IDatosAdicionalesFactura _oDatosAdiFra;
        private brinoria.contabilidad.UserControls.DatosFacturaContabilizacion _oDatosFacturaContabilizacionImp;
        private brinoria.contabilidad.UserControls.DatosFacturaRectificativa _oDatosFacturaRectificativaImp;
        private TipoAccion _oTipoAccion;

        /// <summary>
        /// Picks the window title (from Description) and the accept button's label;
        /// ModificarFacturaEnviada also adds a Yes/No confirmation before accepting.
        /// </summary>
        public enum TipoAccion
        {
            [Description("Modificar y certificar")]
            ModificarCertificar,
            [Description("Modificar factura enviada")]
            ModificarFacturaEnviada
        }

        /// <summary>
        /// Finds the embedded control by name on first use and caches it; if the lookup fails or
        /// returns another type, the field stays null and the lookup runs again next time.
        /// </summary>
        private brinoria.contabilidad.UserControls.DatosFacturaContabilizacion _DatosFacturaContabilizacionImp => (_oDatosFacturaContabilizacionImp == null) ? (_oDatosFacturaContabilizacionImp = _FindControl("datosFacturaContabilizacionImp") as brinoria.contabilidad.UserControls.DatosFacturaContabilizacion) : _oDatosFacturaContabilizacionImp;

        private brinoria.contabilidad.UserControls.DatosFacturaRectificativa _DatosFacturaRectificativaImp => (_oDatosFacturaRectificativaImp == null) ? (_oDatosFacturaRectificativaImp = _FindControl("datosFacturaRectificativaImp") as brinoria.contabilidad.UserControls.DatosFacturaRectificativa) : _oDatosFacturaRectificativaImp;

        /// <summary>
        /// With the default action the title becomes "Modificar y certificar", read from the enum's
        /// Description attribute.
        /// </summary>
        public frmDatosModificacionFactura(object toDocumento, TipoAccion toTipoAccion = TipoAccion.ModificarCertificar) : base(toDocumento, default(frmImpAlb.CargaTipoFormulario))
        {
            _ConfigUserOptionsAllowed = false;
            _oDocumento = toDocumento;
            _oTipoAccion = toTipoAccion;
            Name = nameof(frmDatosModificacionFactura);
            Text = toTipoAccion.__GetDescription();
        }

        private IDatosAdicionalesFactura _GetDatosAdicionales()
        {
            // Uses the entry's data only when _Asi is non-blank and _oAsiento is an IAsientos
            // numbered above zero; a null entry fails the type test and falls through to the
            // document's own data.
            if (!string.IsNullOrWhiteSpace(_oDocumento._Asi) && _oDocumento._oAsiento is IAsientos && _oDocumento._oAsiento._Numero > 0)
            {
                return _oDocumento._oAsiento._DatosAdicionalesFactura;
            }
            return _oDocumento._DatosAdicionalesFactura;
        }

        private void FrmDatosModificacionFactura__Click_Before_Aceptar(ref bool tlOk)
        {
            // Only for an already sent invoice; the default button is the second one (No), so
            // accepting the default cancels.
            if (_oTipoAccion == TipoAccion.ModificarFacturaEnviada)
                tlOk = DialogResult.Yes == _MessageBox($"Al aceptar, el registro del documento quedará marcado como modificado y en el próximo envío se enviará la modificación de este.{Environment.NewLine}{Environment.NewLine}¿Desea continuar y marcar el registro como modificado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);

            // Validation runs only if tlOk is still true, and is told whether the rectifying data
            // applies.
            tlOk = (tlOk && Valid(true, _bEsRectificativa));
        }

        private void ConfigurarFormulario()
        {
            _OcultarTab("ewTabDatosFacturacion");
            _ChangeText("btDocAceptar1", (_oTipoAccion == TipoAccion.ModificarCertificar) ? "Certificar" : "Modificar");
        }

        private void _ChangeText(string tcControlName, string tcText)
        {
            Control control = _FindControl(tcControlName);
            if (control != null)
            {
                control.Text = tcText;
            }
        }

        private void _OcultarTab(string tcTabPageName)
        {
            // Nothing is removed unless "ewTabImpr" is a TabControl and the given name is a
            // TabPage, so unknown names are ignored.
            Control control = _FindControl("ewTabImpr");
            Control control2 = _FindControl(tcTabPageName);
            if (control is TabControl && control2 is TabPage)
            {
                (control as TabControl).TabPages.Remove(control2 as TabPage);
            }
        }

        private void _OcultarBotones(List<string> toList)
        {
            foreach (string item in toList)
            {
                // Names not found are skipped without error.
                Control control = _FindControl(item);
                if (control != null)
                {
                    control.Visible = false;
                }
            }
        }

        protected override void OnShown(EventArgs e)
        {
            ConfigurarFormulario();
            base.OnShown(e);
            _OcultarBotones(new List<string>
            {
                "btVistaPreliminar",
                "btEmail",
                "btExportar"
            });
            // Replaces the designer size with a fixed height of 690.
            Height = 690;
            StartPosition = FormStartPosition.CenterScreen;
            // The clear-accounting-data button goes to the bottom bar only if a control of that
            // name exists.
            Control control = _FindControl("btBorrarDatosContabilizacion");
            if (control != null)
            {
                MostrarBotonBarraInferior((ewbutton)control);
            }
        }

        protected override void _Configurar_Formulario()
        {
            if (_oDocumento != null)
            {
                // Must be loaded first, because the rectifying check below reads it.
                _oDatosAdiFra = _GetDatosAdicionales();
                ConfigurarTabContabilizacion();
                // If the rectifying data is not a DatosRectificativa, neither branch runs and the
                // rectifying tab is left as it is.
                if (_oDatosAdiFra._DatosRectificativa is DatosRectificativa)
                {
                    if (((DatosRectificativa)_oDatosAdiFra._DatosRectificativa)._EsRectificativa(_oDocumento))
                    {
                        _bEsRectificativa = true;
                        ConfigurarTabRectificativa(tlForzar: true);
                    }
                    else
                    {
                        _OcultarTab("ewTabDatosRectificativas");
                    }
                }
                // Hooked only when a document exists, so with a null document accepting skips the
                // confirmation and validation.
                _Click_Before_Aceptar += FrmDatosModificacionFactura__Click_Before_Aceptar;
            }
        }

        /// <summary>
        /// Keeps the base answer for _DoAceptar but always returns false to its caller.
        /// </summary>
        protected override bool _EnviadoSII(IAsientos toAsiento)
        {
            _bEnviadoSII = base._EnviadoSII(toAsiento);
            return false;
        }

        protected override void _DoAceptar(IDocPrint toDocPrint)
        {
            // Copies from the cached control; order matters, since the copied data must be in
            // place before the save below.
            _oDocumento._DatosAdicionalesFactura._Clonar(_DatosFacturaContabilizacionImp._DatosAdicionalesFactura);
            if (_bEsRectificativa && _DatosFacturaRectificativaImp != null)
            {
                _oDocumento._DatosAdicionalesFactura._DatosRectificativa._Clonar(_DatosFacturaRectificativaImp._DatosRectificativa);
            }
            if (_bEnviadoSII)
            {
                _DejarPendienteSII(_oDocumento._oAsiento);
            }
            // The read-only check on the entry's add-on is lifted just around the save and
            // switched back on right after.
            _oDocumento._oAsiento._Addons[FACTUCERT._NombreAddOn]._NoValidarSoloLectura = true;
            _oDocumento._DatosAdicionalesFactura._Save();
            _oDocumento._oAsiento._Addons[FACTUCERT._NombreAddOn]._NoValidarSoloLectura = false;
            string result = "";
            // A message appears only when re-certification fails with non-blank text; a failure
            // with blank text passes silently.
            if (!_oDocumento._Addons[FACTUCERT._NombreAddOn]._ReCertificar(out result) && !string.IsNullOrWhiteSpace(result))
            {
                FUNCTIONS._MessageBox(result, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }        

        public void _DejarPendienteSII(IAsientos toAsiento)
        {
            // VAT lines with SII data whose VAT type is input or output VAT.
            IEnumerable<IAsientosLinea> enumerable = toAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIva && lin._DatosIva != null && (lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado || lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido));
            if (enumerable != null && enumerable.Count() > 0)
            {
                // Only the first line with SII state above zero is reset: state 0, empty period,
                // send type 2.
                IEnumerable<IAsientosLinea> enumerable2 = enumerable.Where((IAsientosLinea lin) => lin._DatosIva._DatosSII._SIIEstado > 0);
                if (enumerable2 != null && enumerable2.Count() > 0)
                {
                    IAsientosSII iAsientosSII = enumerable2.FirstOrDefault()._DatosIva._DatosSII;
                    iAsientosSII._SIIEstado = 0;
                    iAsientosSII._SIIPeriod = "";
                    iAsientosSII._SIITipEnv = 2;
                }
            }
            else
            {
                // Reached only when no such VAT line exists; if any exempt line with a non-blank
                // account has SII state above zero, the entry-level exempt SII data is reset with
                // the same three values.
                IEnumerable<IAsientosLinea> enumerable3 = toAsiento._Lineas.Where((IAsientosLinea lin) => lin._EsIvaExento && lin._DatosIvaExento != null && !string.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta));
                if (enumerable3 != null && enumerable3.Count() > 0)
                {
                    IEnumerable<IAsientosLinea> enumerable4 = enumerable3.Where((IAsientosLinea lin) => lin._DatosIvaExento._DatosSII._SIIEstado > 0);
                    if (enumerable4 != null && enumerable4.Count() > 0)
                    {
                        toAsiento._DatosIvaExento._DatosSII._SIIEstado = 0;
                        toAsiento._DatosIvaExento._DatosSII._SIIPeriod = "";
                        toAsiento._DatosIvaExento._DatosSII._SIITipEnv = 2;
                    }
                }
            }
        }
    }
}
