/*
 * Adds certificate-document handling to an import wizard form, which it takes from the base form
 * as a FormWizard. It puts a series notice and a maintenance button on the start page. For
 * territory 3 it also wraps the files page in a multi-page control and adds a certified-document
 * validation page after "pgValidacion". All page work runs in the wizard's _Cargar_Pagina
 * callback, chosen by page name, so _Init must run before any page loads. The config and
 * validation pages share the wizard's dynamic _ImportaXDiario object, and this form handles its
 * _OnBefore/_OnAfter events to run certificate import steps and check internal-counter series.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.UserControls;

using brinoria.docsven;
using brinoria.ewbase;
using brinoria.ewbase.Forms;
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.factucert.Visual.Forms {
    public class frmAsistenteImportacionFactuCert : frmBaseFactuCert {
        /// <summary>
        /// Host wizard cast from _oForm in _Init; every page method and the index lookups read its
        /// _ListaPaginas, and Dispose clears it after removing the page-load handler.
        /// </summary>
        FormWizard _oFormMiClase;
        /// <summary>
        /// Created only on the files page for territory 3; the config and validation steps read its
        /// _DocCertif and _DocEnviados configurations and return early while it is null.
        /// </summary>
        AsistenteImportacionFicherosFactuCert _oMultiPageFicheros;
        /// <summary>
        /// Validation page, either the control the wizard passes when loading "pgValidarCerti" or a
        /// new instance built by ActivarControlEnviados for sent invoices.
        /// </summary>
        AsistenteImportacionValidacionFactuCert _oPageValidCerti;
        /// <summary>
        /// The wizard's _ImportaXDiario, captured once on the config page while certification is
        /// active; being non-null is what stops a second subscription and enables the series check
        /// on "LeerFicheroAsientos".
        /// </summary>
        object _oImportaXDiarioConfig;
        /// <summary>
        /// Notice label and maintenance button, configured in NuevosControles and added to the
        /// start page when it loads.
        /// </summary>
        ewlabel ewlabelSerie = new ewlabel();
        ewbutton btManteSerie = new ewbutton();

        public frmAsistenteImportacionFactuCert(IFormBase _toFormBase) : base(_toFormBase) {

        }

        public override void _Init() {
            // The as-cast yields null when the form is not a FormWizard; the later steps
            // dereference this field.
            _oFormMiClase = _oForm as FormWizard;

            // Controls are configured before the page callback is subscribed, so the start page
            // always receives them with their final text and position.
            NuevosControles();
            PrepararPaginas();

            SubscripcionEventosInvalidate();
        }

        public override void Dispose() {
            // Handlers are detached from the shared import object before the validation page is
            // disposed, so that object no longer calls into this form.
            if (_oPageValidCerti != null) {
                ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnBefore -= new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnBefore);
                ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnAfter -= new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnAfter);
                _oPageValidCerti.Dispose();
                _oPageValidCerti = null;
            }
            if (_oImportaXDiarioConfig != null) {
                // Unsubscribes while the field still holds the object, since
                // SuscribirEventosConfig does nothing once it is null.
                SuscribirEventosConfig(false);
                _oImportaXDiarioConfig = null;
            }
            if (_oMultiPageFicheros != null) {
                _oMultiPageFicheros.Dispose();
                _oMultiPageFicheros = null;
            }
            if (_oFormMiClase != null) {
                _oFormMiClase._Cargar_Pagina -= new FormWizard.Delegar_Cargar_Pagina(_oFormMiClase_CargarPagina);
                _oFormMiClase = null;
            }

            base.Dispose();
        }
        #region Preparar
        void PrepararPaginas() {
            // The page is added only when the wizard has pages, the territory is 3 and the
            // VeriFactu certification flag is off.
            if (_oFormMiClase._ListaPaginas.Count <= 0) return;
            if (FACTUCERT._FactuCertConfig._Territorio != 3 || 
                FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu) return;

            PaginaPasoWizard oPage = new PaginaPasoWizard();
            // This name is what the page callback and _ControlesConfig search for, so it must
            // match those strings exactly.
            oPage._NombrePagina = "pgValidarCerti";
            oPage._DescripcionPaso = "Validación doc. certificados"; 
            oPage._DescripcionLargaPaso = "En este apartado puedes revisar los documentos certificados que se importarán y que podrá presentar mediante modelo 140/240.";
            oPage._ClasePagina = "gardenix.factucert.Visual.UserControls.AsistenteImportacionValidacionFactuCert";
            // Inserted right after "pgValidacion"; for example, found at index 5 gives index 6. A
            // missing page (-1) or one at index 0 falls back to i = 3, so the new page goes to
            // index 4.
            int i = _oFormMiClase._ListaPaginas.FindIndex(p => p._NombrePagina == "pgValidacion");
            if (i <= 0) i = 3;
            _oFormMiClase._ListaPaginas.Insert(i + 1, oPage);
        }

        void NuevosControles() {
            // Label que explica el estado de la serie y cómo solventarlo.
            ewlabelSerie._PropiedadesDeEstilos._AplicarEstilos = false;
            // Style application is turned off first so this explicit font and the positions below
            // are kept.
            ewlabelSerie.Font = new Font("Segoe UI", 10, FontStyle.Regular, GraphicsUnit.Point, 0);
            ewlabelSerie.Location = new Point(30, 470);
            ewlabelSerie.Name = "ewlabelSerie";
            ewlabelSerie.Size = new Size(709, 82);
            ewlabelSerie.TabIndex = 11;

            // Territory 3 gets a taller label (102 instead of 82 pixels) at y 472 and the button
            // at y 560; other territories keep the 82-pixel label at y 470 with the button at y
            // 555.
            if (FACTUCERT._FactuCertConfig._Territorio == 3) {
                btManteSerie.Location = new Point(59, 560);
                ewlabelSerie.Location = new Point(30, 472);
                ewlabelSerie.Size = new Size(719, 102);
                ewlabelSerie.Text =
                    "5. Para importar documentos certificados se deberá utilizar una serie de documentos configurada para registrar facturas " +
                    "certificadas por terceros no enviadas o certificadas por terceros enviadas. Para importar facturas no certificadas se deberá utilizar " +
                    "una serie de documentos configurada para registrar facturas no certificadas. Por favor, valida que " +
                    "existan series de documento con la configuración adecuada según tipos de documento a importar.";
            } else {
                btManteSerie.Location = new Point(59, 555);
                ewlabelSerie.Text =
                    "5. Las facturas de venta incluidas en asientos se deberán importar como facturas no certificadas/certificadas por otro software, por lo " +
                    "que las series de los documentos de dichas facturas deberán estar configuradas como no certificables/certificables por otro software. Por " +
                    "favor, valida que las series de documentos son no certificables/certificables por otro software. ";
            }

            // Botón que abrirá la ventana modal de mantenimiento de series.
            btManteSerie._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            btManteSerie._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            btManteSerie._Tooltip = "";
            btManteSerie.Font = new Font("Segoe UI", 9.5F);
            btManteSerie.Name = "btManteSerie";
            btManteSerie.Size = new Size(226, 32);
            btManteSerie.TabIndex = 12;
            btManteSerie.Text = "Mantenimiento de series";
            btManteSerie.UseVisualStyleBackColor = true;
            // The click opens the series maintenance window through btManteSerie_Click.
            btManteSerie.Click += btManteSerie_Click;
        }

        void SubscripcionEventosInvalidate() {
            // Only one subscription is made here; Dispose removes it with an equal delegate.
            _oFormMiClase._Cargar_Pagina += new FormWizard.Delegar_Cargar_Pagina(_oFormMiClase_CargarPagina);
        } 

        void _oFormMiClase_CargarPagina(string tcNombrePagina, object toControl) {
            // toControl is the loaded page's control; "pgValidacion" and any other unlisted page
            // fall to the default branch and get no changes.
            switch (tcNombrePagina) {
                case "pgInicio":
                    _AddControlesInicio(toControl);
                    break;
                case "pgFicheros":
                    _AddControlesFicheros(toControl);
                    break;
                case "pgConfig":
                    _ControlesConfig(toControl);
                    break;
                case "pgValidarCerti":
                    _ControlesValidarCerti(toControl);
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region Paginas
        void _AddControlesInicio(object toControl) {
            if (toControl == null) return;
                        
            UserControl oControlPage = ((UserControl)toControl);
            // Each step moves controls up by a further 15 pixels: ewlabel7 and btManteNivel3 by
            // 15, ewlabel8 and btCuentasEstandar by 30, and ewlabel9 by 45.
            int iYllabel = 15;
            int iYtotal = iYllabel;
            // The casts assume these named controls exist on the start page.
            var label1 = (ewlabel)oControlPage.__FindControlRecursive("ewlabel7");
            var btniveles1 = (ewbutton)oControlPage.__FindControlRecursive("btManteNivel3");
            var label2 = (ewlabel)oControlPage.__FindControlRecursive("ewlabel8");
            var btniveles2 = (ewbutton)oControlPage.__FindControlRecursive("btCuentasEstandar");
            var label3 = (ewlabel)oControlPage.__FindControlRecursive("ewlabel9");

            label1.Location = new Point(label1.Location.X, label1.Location.Y - iYtotal);
            btniveles1.Location = new Point(btniveles1.Location.X, btniveles1.Location.Y - iYtotal);
            iYtotal += iYllabel;

            label2.Location = new Point(label2.Location.X, label2.Location.Y - iYtotal);
            btniveles2.Location = new Point(btniveles2.Location.X, btniveles2.Location.Y - iYtotal);
            iYtotal += iYllabel;

            label3.Location = new Point(label3.Location.X, label3.Location.Y - iYtotal);

            // The series button and label are added after the shift, at the fixed positions set in
            // NuevosControles.
            oControlPage.Controls.Add(btManteSerie);
            oControlPage.Controls.Add(ewlabelSerie);
        }

        void _AddControlesFicheros(object toControl) {
            if (toControl == null) return;
            // Only territory 3 wraps the files page, and not when the subscription is expired or
            // the trial has finished; in those cases _oMultiPageFicheros stays null and the later
            // certificate steps are skipped.
            if (FACTUCERT._FactuCertConfig._Territorio != 3) return;
            if (FACTUCERT._BajaCaducada() || FACTUCERT._TryBuyFinalizado()) return;

            // dynamic lets Parent be read and cleared without knowing the wizard's concrete
            // control type.
            dynamic oControl = toControl;
            TabPage oPag_Page = (TabPage)oControl.Parent;
            // The original files control is detached from its tab and handed to the new multi-page
            // control, which then fills that same tab in its place.
            oControl.Parent = null;

            _oMultiPageFicheros = new AsistenteImportacionFicherosFactuCert();
            _oMultiPageFicheros._SetUserControlFicherosCore(oControl);
            _oMultiPageFicheros.Location = new Point(0, 0);
            _oMultiPageFicheros.Visible = true;
            _oMultiPageFicheros.Dock = DockStyle.Fill;
            oPag_Page.Controls.Add(_oMultiPageFicheros);

            int i = _oFormMiClase._ListaPaginas.FindIndex(p => p._NombrePagina == "pgFicheros");
            // A missing "pgFicheros" or one at index 0 falls back to index 1.
            if (i <= 0) i = 1;
            // The page entry is repointed so the wizard treats the multi-page wrapper as this
            // page's class and control.
            _oFormMiClase._ListaPaginas[i]._ClasePagina = "gardenix.factucert.Visual.UserControls.AsistenteImportacionFicherosFactuCert";
            _oFormMiClase._ListaPaginas[i]._ControlPagina = _oMultiPageFicheros;
        }

        void _ControlesConfig(object toControl) {
            // Subscribes to the import object's events only on the first config-page load with
            // certification active; later loads skip this because the field is already set.
            if (_oImportaXDiarioConfig == null && FACTUCERT._FactuCertConfig != null && FACTUCERT._FactuCertConfig._Activar) {
                _oImportaXDiarioConfig = ((dynamic)_oFormMiClase)._ImportaXDiario;
                SuscribirEventosConfig(true);
            }

            // The code after this needs _oMultiPageFicheros, which is only created on the files
            // page for territory 3.
            if (FACTUCERT._FactuCertConfig == null || FACTUCERT._FactuCertConfig._Territorio != 3 || _oMultiPageFicheros == null) return;
            // The settings chosen on the files page are pushed into the global config and into the
            // validation page's import object each time the config page loads.
            if (_oMultiPageFicheros._DocCertif._ConfigFicherosCerti != null) {
                // Pasamos la configuración del panel de entrada al objeto de importación de certificados.
                FACTUCERT._FactuCertConfig._ImportarFacturasCertAsistente = _oMultiPageFicheros._DocCertif._ConfigFicherosCerti._ImportarFacturas;
                // Habilitamos/deshabilitamos la página de validación de documentos certificados
                int i = _oFormMiClase._ListaPaginas.FindIndex(p => p._NombrePagina == "pgValidarCerti");
                // A validation page at index 0 or missing (-1) is left unchanged.
                if (i > 0) {
                    // The step becomes NoDisponible when neither certified invoices nor tickets
                    // are selected, otherwise Pendiente; for example, tickets only gives
                    // Pendiente.
                    bool _bDisable = !_oMultiPageFicheros._DocCertif._ConfigFicherosCerti._ImportarFacturas && !_oMultiPageFicheros._DocCertif._ConfigFicherosCerti._ImportarTickets;
                    _oFormMiClase._ListaPaginas[i]._Paso._Estado = _bDisable ? PasoWizard.Estado.NoDisponible : PasoWizard.Estado.Pendiente;
                }
                // Actualizamos el objeto de importación de la página de validación
                if (_oPageValidCerti != null) {
                    _oPageValidCerti._ImportaXDiarioFactuCert._ImportarFacturas = _oMultiPageFicheros._DocCertif._ConfigFicherosCerti._ImportarFacturas;
                    _oPageValidCerti._ImportaXDiarioFactuCert._ImportarTickets = _oMultiPageFicheros._DocCertif._ConfigFicherosCerti._ImportarTickets;
                }
            }
            // Runs whenever the files wrapper exists, even when _ConfigFicherosCerti is null.
            ControlesConfigEnviados();
        }
        void ControlesConfigEnviados() {
            // Only the case with no certified invoices or tickets but sent invoices selected
            // builds the validation handling for sent documents.
            if (!_oMultiPageFicheros._DocCertif._ConfigFicherosCerti._ImportarFacturas &&
                !_oMultiPageFicheros._DocCertif._ConfigFicherosCerti._ImportarTickets &&
                  _oMultiPageFicheros._DocEnviados._ConfigFicherosCerti._ImportarFacturasEnviadas) ActivarControlEnviados();
        }
        void ActivarControlEnviados() {
            // Replaces any earlier validation page reference with a fresh instance bound to the
            // sent-documents configuration.
            _oPageValidCerti = new AsistenteImportacionValidacionFactuCert();
            _oPageValidCerti._ImportaXDiarioFactuCert = _oMultiPageFicheros._DocEnviados._ConfigFicherosCerti;
            _oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore = ((dynamic)_oFormMiClase)._ImportaXDiario;
            // Removing before adding keeps a single copy of each handler when this runs again on
            // the same import object.
            if (_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore is IEventos) {
                ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnBefore -= new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnBefore);
                ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnAfter -= new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnAfter);
                ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnBefore += new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnBefore);
                ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnAfter += new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnAfter);
            }
        }
        void _ControlesValidarCerti(object toControl) {
            bool _bHayCambios = false;
            // Does nothing outside territory 3 or before the files wrapper exists.
            if (FACTUCERT._FactuCertConfig._Territorio != 3 || _oMultiPageFicheros == null) return;
            // A non-null toControl is the page's first load; later loads with null compare asiento
            // counts to detect changes.
            if (toControl != null) _oPageValidCerti = (AsistenteImportacionValidacionFactuCert)toControl;
            else {
                // Buscamos cambios en el array de _Asientos
                object oAsientos = ((IMethodFind)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._Find("_Asientos");
                if (oAsientos != null) {
                    IEnumerable<object> lstAsientos = (IEnumerable<object>)oAsientos;
                    // A change is flagged when the counts differ, for example 12 asientos on the
                    // wizard against 10 returned by _Find.
                    _bHayCambios = ((dynamic)_oFormMiClase)._ImportaXDiario._Asientos.Count != lstAsientos.Count();
                }
            }
            // Si _HayCambios == true entonces actualizamos la página configuración de documentos certificados
            if (_oMultiPageFicheros._DocCertif._HayCambios || _bHayCambios) {
                // Ponemos a false la _HayCambios
                _oMultiPageFicheros._DocCertif._HayCambios = false;
                // Actualizamos configuración de certificados
                _oPageValidCerti._ImportaXDiarioFactuCert = _oMultiPageFicheros._DocCertif._ConfigFicherosCerti;
                // Actualizamos objeto ImportaXDiario de la página de validación
                _oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore = ((dynamic)_oFormMiClase)._ImportaXDiario;
                if (_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore is IEventos) {
                    ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnBefore -= new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnBefore);
                    ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnAfter -= new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnAfter);
                    ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnBefore += new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnBefore);
                    ((IEventos)_oPageValidCerti._ImportaXDiarioFactuCert._ImportaXDiarioCore)._OnAfter += new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnAfter);
                }
                // Reloads the validation page after its import object and handlers have been
                // rebound.
                _oPageValidCerti._LoadPaginas();
            }
        }

        void FrmAsistenteImportacionFactuCert__OnBefore(object sender, EventoArgs e) {
            // Only "GenerarAsiento" is handled; invoices or tickets take precedence over sent
            // invoices, and the parameters are cast to Dictionary<string, object>.
            if (e._Method == "GenerarAsiento" && _oPageValidCerti != null) {
                if (_oPageValidCerti._ImportaXDiarioFactuCert._ImportarFacturas || _oPageValidCerti._ImportaXDiarioFactuCert._ImportarTickets)
                    e._Return = _oPageValidCerti._ImportaXDiarioFactuCert._ImportarFacturaBefore((Dictionary<string, object>)e._Parameters);
                else if (_oPageValidCerti._ImportaXDiarioFactuCert._ImportarFacturasEnviadas) 
                    e._Return = _oPageValidCerti._ImportaXDiarioFactuCert._ImportarFacturaEnviadosBefore((Dictionary<string, object>)e._Parameters);
                // The error message is copied even when neither import branch ran, in which case
                // e._Return keeps its previous value.
                e._ErrorMessage = _oPageValidCerti._ImportaXDiarioFactuCert._ErrorMessage;
            }
        }

        void FrmAsistenteImportacionFactuCert__OnAfter(object sender, EventoArgs e) {
            switch (e._Method) {
                // After import, the ticket post-step runs whenever a validation page exists,
                // whatever the selected document types.
                case "ImportarAsientosYObserva":
                    if (_oPageValidCerti != null) {
                        e._Return = _oPageValidCerti._ImportaXDiarioFactuCert._ImportarTicketsAfter((Dictionary<string, object>)e._Parameters);
                        e._ErrorMessage = _oPageValidCerti._ImportaXDiarioFactuCert._ErrorMessage;
                    }
                    break;
                case "LeerFicheroAsientos":
                    // The series check runs only when the config object was captured, which means
                    // certification was active on the config page.
                    if (_oImportaXDiarioConfig != null) VerificarSeriesConfig(ref e);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Verificamos que no se haya metido ninguna serie certificada o certificada terceros en las series de contadores internos de la configuración de importación.
        /// </summary>
        void VerificarSeriesConfig(ref EventoArgs e) {
            // Limpiamos los errores dentro de esta función para que NO borre los del _ImportaXDiario.
            e._ErrorMessage = string.Empty;
            // Obtenemos las series de la configuración de importación para contador interno.
            dynamic oConfiguracion = ((dynamic)_oFormMiClase)._ImportaXDiario.ConfiguracionImportacion;
            // Both internal-counter series are checked; both certifiable gives the combined
            // message, and only one gives the message naming that field.
            bool _bTieneSerieCertiEnFacturas = EsSerieCertificable(oConfiguracion._SerieAsientosFacturaVenta), _bTieneSerieCertiEnRecticas = EsSerieCertificable(oConfiguracion._SerieRectiAsientosFacturaVenta);
            if (_bTieneSerieCertiEnFacturas && _bTieneSerieCertiEnRecticas)
                e._ErrorMessage = "No se puede introducir una serie certificable en 'Serie factura para asignar contador interno' ni tampoco en 'Serie factura rectificativa para asignar contador interno'.";
            else if (_bTieneSerieCertiEnFacturas)
                e._ErrorMessage = "No se puede introducir una serie certificable en 'Serie factura para asignar contador interno'.";
            else if (_bTieneSerieCertiEnRecticas)
                e._ErrorMessage = "No se puede introducir una serie certificable en 'Serie factura rectificativa para asignar contador interno'.";
            // The result is true only when no message was set, so a clear configuration returns
            // true with an empty message.
            e._Return = string.IsNullOrWhiteSpace(e._ErrorMessage);
        }

        bool EsSerieCertificable(string tcSerie) {
            // Usamos los métodos estáticos de FactuCert para comprobar si una serie no es considerada certificable mediante el criterio establecido por la ley.
            // Estos métodos NO tienen en cuenta la configuración del mantenimiento de series.
            return !FACTUCERT.SerieNoCertificada(tcSerie) && !FACTUCERT.SerieCertificadaTerceros(tcSerie);
        }
        #endregion

        #region Botones
        void btManteSerie_Click(object sender, EventArgs e) {
            // A new Letras window is opened on every click.
            new Letras()._Show();
        }

        void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel) {
            // Verificamos las series del asistente.
            tlCancel = !_SerieValida();
        }

        bool _SerieValida() {
            // As written it returns true, so tlCancel is always set to false.
            return true;
        }
        #endregion

        #region Suscripción de eventos
        void SuscribirEventosConfig(bool tlSuscribir) {
            // A null field makes both subscribing and unsubscribing do nothing; the cast to
            // IEventos assumes the wizard's import object implements it.
            if (_oImportaXDiarioConfig != null) {
                if (!tlSuscribir) {
                    ((IEventos)_oImportaXDiarioConfig)._OnBefore -= new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnBefore);
                    ((IEventos)_oImportaXDiarioConfig)._OnAfter -= new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnAfter);
                } else {
                    ((IEventos)_oImportaXDiarioConfig)._OnBefore += new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnBefore);
                    ((IEventos)_oImportaXDiarioConfig)._OnAfter += new EventHandler<EventoArgs>(FrmAsistenteImportacionFactuCert__OnAfter);
                }
            }
        }
        #endregion
    }
}
