/*
 * Adds certified-invoicing behaviour to the additional invoice data form it wraps, and only when
 * the certified-invoicing configuration is active. _Init hooks the form's Shown event, which runs
 * PrepararFormularioModelos and then PrepararFormularioTerceros. When the global variable
 * "wl_modelosfiscales240datosfra" is true, the form runs in a fiscal-models mode: fields are
 * locked, the operation type is limited, and Accept can put the entry's model state back to
 * pending. Otherwise it wires the Accept, Cancel and Clear buttons and adds an agreements tab for
 * certified series. The _ModAutoriz and _ModAutorif values captured when the tab is built are
 * restored on Cancel, or when the form closes without Accept.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.functions;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
using brinoria.botones;
using brinoria.objetos;
using brinoria.db;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.UserControls;
using brinoria.contabilidad;
using brinoria.contabilidad.UserControls;
using gardenix.factucert.Negocio.Documentos;
using brinoria.docsven;

namespace gardenix.factucert.Visual.Forms
{
    public class frmSIIAdicionalesFraFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// Contabilization user control found by FindControls; esSerieCertificada and
        /// AddTabAcuerdos read the document's entry or invoice through it, so FindControls must run
        /// before them.
        /// </summary>
        private DatosFacturaContabilizacion _userCtrDatosFacturaContabilizacion;

        private ewbutton _btBorrarDatos;

        private txtOperacionFactura _txtTipoOperacion;

        private btDocAceptar _oButtonAceptar;
        private btDocCancelar _oButtonCancelar;

        /// <summary>
        /// Set only in fiscal-models mode, when the invoice loads with an entry and a non-blank
        /// _Asi; otherwise it stays null and the "&amp;Modificar" path is skipped.
        /// </summary>
        private ExtensionAsientos _oExtensionAsientos = null;

        /// <summary>
        /// Values of _ModAutoriz and _ModAutorif captured by guardarValoresIniciales when the
        /// agreements tab is built; the Cancel path writes them back. They stay empty when the form
        /// is read-only, but Cancel also does nothing then.
        /// </summary>
        private string _cIniModAutoriz = string.Empty;
        private string _cIniModAutorif = string.Empty;

        private btBrowser _btBrowSimplificada;

        private brinoria.contabilidad.frmSIIAdicionalesFra _ofrmSIIAdicionalesFra;

        private IVAEuropeoFactucert _oIVAEuropeoFactucert;

        private ewbutton _btInfo;
        private txtTipoTercero _txtGeneralTipoTercero;
        private ewcheckbox _chkGeneralTercero;

        /// <summary>
        /// Set to true by the Accept button's validation handler, so FormClosing can tell an
        /// accepted exit from any other close.
        /// </summary>
        private bool _lSalidaConAceptar = false;

        public frmSIIAdicionalesFraFactuCert(brinoria.interficies.IFormBase _toFormBase)
            : base(_toFormBase)
        {
            // The wrapped form must be a frmSIIAdicionalesFra; any other type makes this cast
            // throw InvalidCastException.
            _ofrmSIIAdicionalesFra = ((frmSIIAdicionalesFra)_toFormBase);
        }

        /// <summary>
        /// The finalizer removes every handler this class may have attached and disposes the VAT
        /// helper. Removing a delegate that was never added is a no-op in .NET, so both Accept
        /// OnClickAfter handlers are removed whichever mode ran.
        /// </summary>
        ~frmSIIAdicionalesFraFactuCert()
        {
            if (_oForm != null)
            {
                frmSIIAdicionalesFra loForm = ((frmSIIAdicionalesFra)_oForm);

                loForm.Shown -= LoForm_Shown;
                loForm.FormClosing -= FrmSIIAdicionalesFraFactuCert_FormClosing;
            }
            if (_btBrowSimplificada != null)
            {
                _btBrowSimplificada._onDataTablePersonalizadoSet -= FrmImpAlbFactuCert__onDataTablePersonalizadoSet;
            }

            if (_oButtonAceptar != null)
            {
                _oButtonAceptar.OnClickInvalidate -= _oButtonAceptar_OnClickInvalidate;
                _oButtonAceptar.OnClickAfter -= _oButtonAceptar_OnClickAfter;
                _oButtonAceptar.OnClickAfter -= _oButtonAceptar_OnClickAfterModelos;
            }

            if (_btBorrarDatos != null)
            {
                _btBorrarDatos.OnClickAfter -= _btBorrarDatosContabilizacion_OnClickAfter;
            }

            if (_oButtonCancelar != null)
            {
                _oButtonCancelar.OnClickAfter -= _oButtonCancelar_OnClickAfter;
            }

            if (_txtTipoOperacion != null)
            {
                _txtTipoOperacion._Codigo_Cambiado_Before_Extended -= _txtTipoOperacion__Codigo_Cambiado_Before_Extended;
            }

            _oIVAEuropeoFactucert?.Dispose();
            _oIVAEuropeoFactucert = null;
        }

        public override void _Init()
        {
            PrepararFormulario();
        }

        /// <summary>
        /// Looks up each named control on the wrapped form and keeps only those found, so any field
        /// here may remain null when a control is absent.
        /// </summary>
        private void FindControls()
        {
            Control lo = _FindControl("btBrowFacturasDevengoSII");
            if (lo != null) _btBrowSimplificada = (btBrowser)lo;

            lo = _FindControl("datosFacturaContabilizacionFrm");
            if (lo != null) _userCtrDatosFacturaContabilizacion = (DatosFacturaContabilizacion)lo;

            lo = _FindControl("btDocAceptar1");
            if (lo != null) _oButtonAceptar = (btDocAceptar)lo;

            lo = _FindControl("btBorrar");
            if (lo != null) _btBorrarDatos = (ewbutton)lo;

            lo = _FindControl("btDocCancelar1");
            if (lo != null) _oButtonCancelar = (btDocCancelar)lo;

            lo = _FindControl("txtGeneralTipoTercero");
            if (lo != null) _txtGeneralTipoTercero = (txtTipoTercero)lo;
            lo = _FindControl("chkGeneralTercero");
            if (lo != null) _chkGeneralTercero = (ewcheckbox)lo;
        }

        /// <summary>
        /// Handlers are attached only when the certified-invoicing configuration is active. Each
        /// control is checked for null because FindControls may not have found it.
        /// </summary>
        private void SubscripcionEventos()
        {
            if (!FACTUCERT._FactuCertConfig._Activar)
            {
                return;
            }

            if (_btBrowSimplificada != null)
            {
                _btBrowSimplificada._onDataTablePersonalizadoSet += FrmImpAlbFactuCert__onDataTablePersonalizadoSet;
            }

            if (_oButtonAceptar != null)
            {
                _oButtonAceptar.OnClickAfter += _oButtonAceptar_OnClickAfter;
                _oButtonAceptar.OnClickInvalidate += _oButtonAceptar_OnClickInvalidate;
            }

            if (_oButtonCancelar != null)
            {
                _oButtonCancelar.OnClickAfter += _oButtonCancelar_OnClickAfter;
            }

            if (_btBorrarDatos != null)
            {
                _btBorrarDatos.OnClickAfter += _btBorrarDatosContabilizacion_OnClickAfter;
            }

            if (_oForm != null)
            {
                frmSIIAdicionalesFra loForm = ((frmSIIAdicionalesFra)_oForm);

                loForm.FormClosing += FrmSIIAdicionalesFraFactuCert_FormClosing;
            }
        }

        /// <summary>
        /// Any close that did not go through Accept runs the Cancel logic, so the initial
        /// authorisation values are restored. After a Cancel click this runs a second time and
        /// writes the same values again.
        /// </summary>
        private void FrmSIIAdicionalesFraFactuCert_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this._lSalidaConAceptar)
            {
                _oButtonCancelar_OnClickAfter(null, null);
            }
        }

        /// <summary>
        /// Hace los controles de solo lectura en función de si es certificada o no.
        /// </summary>
        private void SoloLectura()
        {
            // Read-only is only ever turned on here, never cleared. A form that is already
            // read-only stays that way even for a non-certified invoice.
            if (!FACTUCERT._FactuCertConfig._Activar)
            {
                return;
            }

            frmSIIAdicionalesFra loFormAdicionalesFra = (frmSIIAdicionalesFra)_oForm;

            bool llActualizaSoloLectura = false;

            // An obveVanFRA document supplies its own _Solo_Lectura flag, read through dynamic.
            // Any other case loads the additional data by company and number, with an empty third
            // argument, and asks whether the invoice is certified.
            if (loFormAdicionalesFra._Documento != null && loFormAdicionalesFra._Documento is obveVanFRA)
            {
                llActualizaSoloLectura = (bool)((dynamic)loFormAdicionalesFra._Documento)._Solo_Lectura;
            }
            else
            {
                DatosAdicionalesFacturarAlbaran loDatosAdicionales = new DatosAdicionalesFacturarAlbaran();
                loDatosAdicionales._Load(
                    loFormAdicionalesFra._DatosAdicionales._Empresa
                    , loFormAdicionalesFra._DatosAdicionales._Numero
                    , ""
                );

                llActualizaSoloLectura = loDatosAdicionales._IsFacturaCERTIFICADA();
            }

            if (llActualizaSoloLectura)
            {
                _oForm._ReadOnly = llActualizaSoloLectura;
            }
        }

        /// <summary>
        /// Añade un user control de datos de Facturar Albarán.
        /// </summary>
        private void AddTabPage()
        {
            // Three conditions must all hold before the tab is added: the configuration is active,
            // the global variable "wl_serFact" converts to true, and
            // FACTUCERT.SeConsideraActivadaFacturacionCertificada returns true.
            if (!FACTUCERT._FactuCertConfig._Activar ||
                    !Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_serFact")))
            {
                return;
            }

            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
            {
                return;
            }


            DatosFacturarAlbaran _userCtrDatosFacturarAlbaran = new DatosFacturarAlbaran();

            frmSIIAdicionalesFra loForm = (frmSIIAdicionalesFra)_oForm;

            // The control is given the document when the form has one. Only when there is no
            // document does it get the additional data.
            if (loForm._Documento != null)
            {
                _userCtrDatosFacturarAlbaran._Documento = loForm._Documento;
            }
            else if (loForm._DatosAdicionales != null)
            {
                _userCtrDatosFacturarAlbaran._DatosAdicionales = loForm._DatosAdicionales;
            }

            _oForm._AddonsAddCustomObject(_userCtrDatosFacturarAlbaran);
        }

        /// <summary>
        /// Prepara el formulario cuando se muestra.
        /// </summary>
        private void PrepararFormulario()
        {
            // Nothing is hooked when the configuration is inactive. In that case Shown never runs
            // the mode setup or the third-party setup.
            if (!FACTUCERT._FactuCertConfig._Activar)
            {
                return;
            }

            ((frmSIIAdicionalesFra)_oForm).Shown += LoForm_Shown;
        }

        private void NewIVAEuropeoFactucert()
        {
            _oIVAEuropeoFactucert = new IVAEuropeoFactucert(this, _oForm);
        }

        /// <summary>
        /// Order matters here. The models or certified setup runs first, and the third-party
        /// checkbox setup runs after it, so any visibility set here is what the user ends up
        /// seeing.
        /// </summary>
        private void LoForm_Shown(object sender, EventArgs e)
        {
            PrepararFormularioModelos();

            PrepararFormularioTerceros();
        }

        private void PrepararFormularioTerceros()
        {
            // Looks up the contabilization control on its own so the info button can be added to
            // its general tab, whichever branch PrepararFormularioModelos took.
            DatosFacturaContabilizacion loUsrCtrcon = (DatosFacturaContabilizacion)((frmSIIAdicionalesFra)_oForm)._FindControl("datosFacturaContabilizacionFrm");

            FindControls();

            // Shows and relabels the checkbox found by FindControls, while the third-party type
            // text box stays hidden. Ticking the box sets the type code itself.
            _chkGeneralTercero.Text = "Factura emitida por destinatario";
            _chkGeneralTercero.Visible = true;
            _chkGeneralTercero.CheckedChanged += _chkGeneralTercero_CheckedChanged;

            _txtGeneralTipoTercero.Visible = false;

            // Builds a 26x26 info button with no margin. It sits 10 pixels to the right of the
            // checkbox, level with the hidden type text box.
            _btInfo = new ewbutton();
            _btInfo.Image = brinoria.images.Properties.Resources.info_16;
            _btInfo.Margin = new Padding(0);
            _btInfo.Size = new System.Drawing.Size(26, 26);
            loUsrCtrcon.tpGeneral.Controls.Add(_btInfo);
            _btInfo.Left = _chkGeneralTercero.Left + _chkGeneralTercero.Width + 10;
            _btInfo.Top = _txtGeneralTipoTercero.Top;

            _btInfo.Click += _btInfo_Click;
        }

        /// <summary>
        /// Only ticking the box has an effect: it sets the type code to "2" and writes 2 into
        /// _TBTercero. Unticking leaves both values as they were.
        /// </summary>
        private void _chkGeneralTercero_CheckedChanged(object sender, EventArgs e)
        {
            if (_chkGeneralTercero.Checked)
            {
                _txtGeneralTipoTercero._Codigo = "2";
                ((frmSIIAdicionalesFra)_oForm)._DatosAdicionales._DatosGenerales._TBTercero = 2;
            }
        }

        /// <summary>
        /// Shows a fixed explanatory message about invoices issued in the name of a supplier.
        /// Nothing on the form is changed.
        /// </summary>
        private void _btInfo_Click(object sender, EventArgs e)
        {
            FUNCTIONS._MessageBox("Utiliza esta opción para la emisión de autofacturas en nombre de un proveedor."
                            + Environment.NewLine + Environment.NewLine
                              + "En el caso de que la factura se vaya a certificar para que la información sea correcta es necesario utilizar la emisión de este tipo de facturas siguiendo los siguientes pasos:"
                              + Environment.NewLine + " - Crear una Empresa dentro del mismo grupo de empresa con los Datos fiscales del Proveedor."
                              + Environment.NewLine + " - Activar en esta empresa la facturación certificada"
                              + Environment.NewLine + " - Utilizar una Serie de documentos diferenciada del resto de facturas emitidas desde Ventas desde la Empresa principal."
                              + Environment.NewLine + " - Crear un Cliente con los Datos fiscales de nuestra empresa."
                            + Environment.NewLine + Environment.NewLine
                              + "Crear la Factura desde Ventas, indicando cómo cliente el que tiene los datos de nuestra empresa. Así en la factura los datos del emisor serán los del proveedor, los datos del receptor será nuestra empresa y al marcar la opción de \"Factura emitida por destinatario\" se registra como emitida por nosotros."
                            + Environment.NewLine + Environment.NewLine
                              + "Registre la compra en la empresa principal y así gestionará el stock y los pagos. Cree la factura desde el módulo de Compras, indicando en el número de factura el asignado en esta empresa de emisión por tercero."
                            , "Factura emitida por destinatario / autofacturas", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Prepara los controles del formulario para los modelos fiscales o para la facturación certificada.
        /// </summary>
        private void PrepararFormularioModelos()
        {
            frmSIIAdicionalesFra loForm = (frmSIIAdicionalesFra)_oForm;
            DatosFacturaContabilizacion loUsrCtrcon = (DatosFacturaContabilizacion)loForm._FindControl("datosFacturaContabilizacionFrm");

            // ObtenerVar selects the mode. True means fiscal-models mode, false means
            // certified-invoicing mode, and the two branches attach different Accept handlers.
            if (ObtenerVar())
            {
                // The invoice is loaded only to reach its entry's add-on extension. The using
                // block disposes the invoice while the extension reference is kept.
                using (obveVanFRA loFactura = new obveVanFRA())
                {
                    if (loFactura._Load(loForm._DatosAdicionales._Empresa, loForm._DatosAdicionales._Numero) && loFactura._oAsiento != null && !string.IsNullOrWhiteSpace(loFactura._Asi))
                    {
                        _oExtensionAsientos = (ExtensionAsientos)((Asientos)loFactura._oAsiento)._Addons[FACTUCERT._NombreAddOn];
                    }
                }

                loForm.Text = "Datos adicionales de factura";

                // In models mode the expedition and description fields, the third-party type, and
                // the unidentified-F1 flag are locked, while the gas flag is enabled.
                loUsrCtrcon.txtFraExpedicion.Enabled = false;
                loUsrCtrcon.txtFraDescripcion.Enabled = false;

                IniciarCheckFacturaEmitida(loUsrCtrcon);

                ((txtTipoTercero)((frmSIIAdicionalesFra)_oForm)._FindControl("txtGeneralTipoTercero")).Enabled = false;
                loUsrCtrcon.chkGeneralF1SinIdentificar.Enabled = false;

                loUsrCtrcon.chkGeneralGas.Enabled = true;

                _txtTipoOperacion = (txtOperacionFactura)loForm._FindControl("txtTipoOperacion");
                string lcTipoOperacion = _txtTipoOperacion._Codigo;

                // Arrendamientos is the default, and a blank code or "0" keeps it. Any other code
                // is parsed as an eOperacionesAsientos value, either by its number or by its name.
                eOperacionesAsientos loTipoOperacionEnum = eOperacionesAsientos.Arrendamientos;
                if (!string.IsNullOrWhiteSpace(lcTipoOperacion) && lcTipoOperacion != "0")
                {
                    loTipoOperacionEnum = (eOperacionesAsientos)Enum.Parse(typeof(eOperacionesAsientos), lcTipoOperacion);
                }

                // The field is locked when it already holds a real operation other than
                // Arrendamientos. For example, code "0" leaves the field editable and attaches the
                // validator that limits later changes.
                if (!string.IsNullOrWhiteSpace(lcTipoOperacion) && lcTipoOperacion != "0" && loTipoOperacionEnum != eOperacionesAsientos.Arrendamientos)
                {
                    _txtTipoOperacion.Enabled = false;
                }
                else
                {
                    _txtTipoOperacion.Enabled = true;
                    _txtTipoOperacion._Codigo_Cambiado_Before_Extended += _txtTipoOperacion__Codigo_Cambiado_Before_Extended;
                }

                _oButtonAceptar = (btDocAceptar)loForm._FindControl("btDocAceptar1");

                // A non-pending model state relabels Accept "&Modificar", with M as its access
                // key, and attaches the handler that resets that state.
                if (_oExtensionAsientos != null && _oExtensionAsientos._ModEstado != CallaBex.S50.Modelos.Clases.EstadoAEATModelos.Pendiente)
                {
                    _oButtonAceptar.Text = "&Modificar";
                    _oButtonAceptar.OnClickAfter += _oButtonAceptar_OnClickAfterModelos;
                }

                // The clear button is hidden in models mode, so
                // _btBorrarDatosContabilizacion_OnClickAfter is only reachable in the other
                // branch.
                loForm.btBorrar.Visible = false;
            }
            else
            {
                IniciarCheckFacturaEmitida(loUsrCtrcon);

                // FindControls has to run before SubscripcionEventos, NewIVAEuropeoFactucert and
                // AddTabAcuerdos, because each of them uses the controls it finds.
                FindControls();
                SubscripcionEventos();
                NewIVAEuropeoFactucert();
                AddTabAcuerdos();
            }
        }

        /// <summary>
        /// Iniciar el check de facturación emitida
        /// </summary>
        private void IniciarCheckFacturaEmitida(DatosFacturaContabilizacion loDatos)
        {
            // When the configuration is active, the checkbox and the type box are hidden.
            // Otherwise they stay visible but disabled.
            loDatos.txtGeneralTipoTercero.Visible = false;
            if (FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Activar)
            {
                loDatos.chkGeneralTercero.Visible = false;
                loDatos.txtGeneralTipoTercero.Visible = false;
            }
            else
            {
                loDatos.chkGeneralTercero.Enabled = false;
                loDatos.txtGeneralTipoTercero.Enabled = false;
            }
        }

        private void _oButtonAceptar_OnClickAfterModelos(object sender, EventArgs e)
        {
            // The state is checked again, so a second click after the reset saves nothing. A reset
            // marks the entry Pendiente with send type Modificacion and persists only the state.
            if(_oExtensionAsientos != null && _oExtensionAsientos._ModEstado != CallaBex.S50.Modelos.Clases.EstadoAEATModelos.Pendiente)
            {
                _oExtensionAsientos._ModEstado = CallaBex.S50.Modelos.Clases.EstadoAEATModelos.Pendiente;
                _oExtensionAsientos._TipoEnvio = CallaBex.S50.Modelos.Clases.TipoEnvioModelos.Modificacion;
                _oExtensionAsientos._SaveEstado();
            }
        }

        private void _oButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // Never cancels the click. It only records that the exit came through Accept, so
            // FormClosing skips the Cancel restore.
            tlCancel = false;
            this._lSalidaConAceptar = true;
        }

        private void _oButtonAceptar_OnClickAfter(object sender, EventArgs e)
        {
            // Saving requires the VeriFactu certification system and an active configuration, and
            // is skipped when the form is read-only or the series is not certified.
            if (FACTUCERT._FactuCertConfig == null || !FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu || !FACTUCERT._FactuCertConfig._Activar)
            {
                return;
            }

            if (((frmSIIAdicionalesFra)_oForm)._ReadOnly)
            {
                return;
            }

            dynamic loAsiento = null;
            dynamic loFactura = null;
            if (!esSerieCertificada(ref loAsiento, ref loFactura))
            {
                return;
            }

            // An entry takes priority over an invoice. The add-on data is saved under the form's
            // company and the entry's invoice reference, and the method then returns.
            if (loAsiento != null)
            {
                loAsiento._Addons["FACTUCERT"]._DatosAdicionales._Save(((frmSIIAdicionalesFra)_oForm)._DatosAdicionales._Empresa, ((Asientos)loAsiento)._Factura);

                return;
            }

            if (loFactura != null)
            {
                // For a standalone invoice the save key is letter plus number. For example, letter
                // "FA" and number "123" give "FA123".
                loFactura._Addons["FACTUCERT"]._DatosAdicionales._Save(loFactura._Empresa, loFactura._Letra + loFactura._Numero);
            }
        }

        /// <summary>
        /// Unlike Accept, there is no configuration check here. The handler is only attached when
        /// the configuration is active, and FormClosing also calls it directly with null arguments.
        /// </summary>
        private void _oButtonCancelar_OnClickAfter(object sender, EventArgs e)
        {
            if (((frmSIIAdicionalesFra)_oForm)._ReadOnly)
            {
                return;
            }

            dynamic loAsiento = null;
            dynamic loFactura = null;
            if (!esSerieCertificada(ref loAsiento, ref loFactura))
            {
                return;
            }

            DatosAdicionalesFacturarAlbaran loDatosAdicionalesFacturarAlbaran = null;

            if (loAsiento != null)
            {
                loDatosAdicionalesFacturarAlbaran = (DatosAdicionalesFacturarAlbaran)loAsiento._Addons["FACTUCERT"]._DatosAdicionales;
            }
            else if (loFactura != null)
            {
                loDatosAdicionalesFacturarAlbaran = (DatosAdicionalesFacturarAlbaran)loFactura._Addons["FACTUCERT"]._DatosAdicionales;
            }

            // Writes the values captured by guardarValoresIniciales back into the add-on data,
            // undoing edits made while the form was open.
            if (loDatosAdicionalesFacturarAlbaran != null)
            {
                loDatosAdicionalesFacturarAlbaran._ModAutoriz = _cIniModAutoriz;
                loDatosAdicionalesFacturarAlbaran._ModAutorif = _cIniModAutorif;
            }
        }

        /// <summary>
        /// The Clear button blanks both authorisation fields in the add-on data. It then rebinds
        /// the agreements control, when that control exists, so the tab shows the cleared values.
        /// </summary>
        private void _btBorrarDatosContabilizacion_OnClickAfter(object sender, EventArgs e)
        {
            if (FACTUCERT._FactuCertConfig == null || !FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu || !FACTUCERT._FactuCertConfig._Activar)
            { 
                return;
            }

            if (((frmSIIAdicionalesFra)_oForm)._ReadOnly)
            {
                return;
            }

            dynamic loAsiento = null;
            dynamic loFactura = null;
            if (!esSerieCertificada(ref loAsiento, ref loFactura))
            {
                return;
            }

            DatosAdicionalesFacturarAlbaran loDatosAdicionalesFacturarAlbaran = null;

            if (loAsiento != null)
            {
                loDatosAdicionalesFacturarAlbaran = (DatosAdicionalesFacturarAlbaran)loAsiento._Addons["FACTUCERT"]._DatosAdicionales;
            }
            else if (loFactura != null)
            {
                loDatosAdicionalesFacturarAlbaran = (DatosAdicionalesFacturarAlbaran)loFactura._Addons["FACTUCERT"]._DatosAdicionales;
            }

            loDatosAdicionalesFacturarAlbaran._ModAutoriz = "";
            loDatosAdicionalesFacturarAlbaran._ModAutorif = "";

            Control lo = _oForm._FindControl("usrCtrAcuerdosFacturaVerifactu");
            if (lo != null)
            {
                DatosAcuerdosFacturaVeriFactu loDatosAcuerdosFacturaVeriFactu = (DatosAcuerdosFacturaVeriFactu)lo;
                loDatosAcuerdosFacturaVeriFactu._Binding();
            }
        }

        /// <summary>
        /// Runs before the operation code changes. Any candidate other than blank, "0" or
        /// Arrendamientos shows a warning and sets tlOk to false, which rejects the change.
        /// </summary>
        private void _txtTipoOperacion__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            string lcTipoOperacion = tcValorCandidato;
            if (!string.IsNullOrWhiteSpace(lcTipoOperacion) && lcTipoOperacion != "0" && (eOperacionesAsientos)Enum.Parse(typeof(eOperacionesAsientos), lcTipoOperacion) != eOperacionesAsientos.Arrendamientos)
            {
                FUNCTIONS._MessageBox("Solamente se puede escoger 'Arrendamiento locales de negocio' o dejar vacío.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                tlOk = false;
            }
        }

        /// <summary>
        /// If the key is missing, TryGetValue sets the out value to null, and
        /// Convert.ToBoolean(null) gives false. So an absent variable selects certified-invoicing
        /// mode.
        /// </summary>
        private bool ObtenerVar()
        {
            object lcType = false;

            string lcKey = "wl_modelosfiscales240datosfra";
            DB._VarGlob.TryGetValue(lcKey, out lcType);

            return Convert.ToBoolean(lcType);
        }

        /// <summary>
        /// Merges FACTUCERT's custom rows into a copy of the browser's table. With "factura" as the
        /// primary key on both tables, rows with matching invoices are updated and new ones are
        /// appended.
        /// </summary>
        private void FrmImpAlbFactuCert__onDataTablePersonalizadoSet(btBrowser.EventArgBrowser e)
        {
            DataTable loDt = e.ValueDataTable.Copy();
            DataTable loDt1 = FACTUCERT._DatatablePersonalizadoBrowSimplificada(_btBrowSimplificada);

            if (loDt1 != null && loDt1.Rows.Count > 0)
            {
                loDt.PrimaryKey = new DataColumn[] { loDt.Columns["factura"] };
                loDt1.PrimaryKey = new DataColumn[] { loDt1.Columns["factura"] };

                loDt.Merge(loDt1);

                DataView dv = loDt.DefaultView;
                // Sorts the merged rows by year descending, date descending and invoice ascending.
                // The sorted result replaces the event's table only when there were extra rows;
                // otherwise the browser keeps its original table.
                dv.Sort = "ejercicio desc, fecha desc, factura asc";
                loDt = dv.ToTable();

                e.ValueDataTable = loDt.Copy();
            }
            // Both working tables are disposed. The event has already been handed its own copy.
            FUNCTIONS._DisposeDatatable(loDt);
            FUNCTIONS._DisposeDatatable(loDt1);
        }

        /// <summary>
        /// Returns, through the ref arguments, the document's entry or, when there is no entry, its
        /// invoice. The result is true only when that document has an invoice reference and its
        /// series is neither non-certified nor certified for third parties.
        /// </summary>
        private bool esSerieCertificada(ref dynamic toAsiento, ref dynamic toFactura)
        {
            DatosAdicionalesFactura oDatosAdicionales = (DatosAdicionalesFactura)_userCtrDatosFacturaContabilizacion._DatosAdicionalesFactura;

            toAsiento = null;
            toFactura = null;

            toAsiento = oDatosAdicionales._GetAsiento;
            if (toAsiento == null)
            {
                toFactura = oDatosAdicionales._GetFactura();
            }

            if ((toAsiento == null && toFactura == null) || (toAsiento != null && string.IsNullOrWhiteSpace(((Asientos)toAsiento)._Factura))
                                                || (toFactura != null && string.IsNullOrWhiteSpace(toFactura._Numero)))
            {
                return false;
            }

            string letra = string.Empty;

            if (toAsiento != null)
            {
                // For an entry, the series letter is the first two characters of _Factura. For
                // example, "FA000123" gives "FA".
                letra = ((Asientos)toAsiento)._Factura.Substring(0, 2);
            }
            else
            {
                letra = (toFactura as obveVanFRA)._Letra;
            }

            if (string.IsNullOrWhiteSpace(letra) || FACTUCERT.SerieNoCertificada(letra) || FACTUCERT.SerieCertificadaTerceros(letra))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The tab needs the VeriFactu system, an active configuration, the contabilization control
        /// and a certified series. Initial values are captured before the tab exists, so Cancel can
        /// restore them.
        /// </summary>
        private void AddTabAcuerdos()
        {
            if (FACTUCERT._FactuCertConfig == null || !FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu || !FACTUCERT._FactuCertConfig._Activar)
            {
                return;
            }

            frmSIIAdicionalesFra loForm = (frmSIIAdicionalesFra)_oForm;

            if (_userCtrDatosFacturaContabilizacion == null)
            {
                return;
            }

            dynamic loAsiento = null;
            dynamic loFactura = null;
            if (!esSerieCertificada(ref loAsiento, ref loFactura))
            {
                return;
            }

            guardarValoresIniciales(loAsiento, loFactura);

            ewtabcontrol loTabControl = _userCtrDatosFacturaContabilizacion._GetTabCtrDatosAdiAsientos();

            if (loTabControl != null)
            {
                ewTabPage loTabPage = new ewTabPage();
                loTabPage.Name = "tpAcuerdos";
                loTabPage.Text = "Registro de acuerdos";
                loTabControl.TabPages.Add(loTabPage);

                Control lo;
                lo = new DatosAcuerdosFacturaVeriFactu();
                lo.Name = "usrCtrAcuerdosFacturaVerifactu";
                lo.Location = new System.Drawing.Point(0, 0);
                ((DatosAcuerdosFacturaVeriFactu)lo)._ReadOnly = loForm._ReadOnly;
                lo.Visible = true;

                DatosAcuerdosFacturaVeriFactu loDatosAcuerdosFacturaVeriFactu = (DatosAcuerdosFacturaVeriFactu)lo;

                loDatosAcuerdosFacturaVeriFactu._Documento = (loAsiento != null) ? loAsiento : loFactura;
                ((DatosAcuerdosFacturaVeriFactu)lo)._Binding();

                loTabPage.Controls.Add(lo);
            }
        }

        /// <summary>
        /// Stores the current authorisation values of the entry's or invoice's FACTUCERT add-on.
        /// The entry takes priority, and nothing is stored when the form is read-only.
        /// </summary>
        private void guardarValoresIniciales(
              dynamic toAsiento,
              dynamic toFactura
        )
        {
            frmSIIAdicionalesFra loForm =  ((frmSIIAdicionalesFra)_oForm);
            if (loForm._ReadOnly)
            {
                return;
            }

            DatosAdicionalesFacturarAlbaran loDatosAdicionalesFacturarAlbaran = null;

            if (toAsiento != null)
            {
                loDatosAdicionalesFacturarAlbaran =
                        (DatosAdicionalesFacturarAlbaran)toAsiento._Addons["FACTUCERT"]._DatosAdicionales;
            }
            else if (toFactura != null)
            {
                loDatosAdicionalesFacturarAlbaran =
                        (DatosAdicionalesFacturarAlbaran)toFactura._Addons["FACTUCERT"]._DatosAdicionales;
            }

            if (loDatosAdicionalesFacturarAlbaran != null)
            {
                _cIniModAutoriz = loDatosAdicionalesFacturarAlbaran._ModAutoriz;
                _cIniModAutorif = loDatosAdicionalesFacturarAlbaran._ModAutorif;
            }
        }
    }
}
