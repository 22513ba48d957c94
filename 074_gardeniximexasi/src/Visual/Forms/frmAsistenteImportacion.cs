/*
 * Runs a five-page wizard that imports accounting entries from files, built on FormWizard. The
 * base wizard calls _LoadWizardPage and _SaveWizardPage with a page name, and these hand off to
 * per-page Load/Save methods that give each user control the shared imexasiConfig and
 * ImportacionXDiario objects. Saving the files page creates a new ImportacionXDiario and reads the
 * accounts, entries and observations files into it. The later pages use that object, so the pages
 * must be saved in order. Each save also sets the state of the next step to skip, finished or
 * pending, based on whether an entries file was chosen and whether validation found incidences.
 * _FinishWizard on the last page runs pre-import checks and then the import through the
 * BackgroundWorker; pressing it again after a successful import closes the wizard.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Visual.UserControls;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.ewbase.UserControls;
using brinoria.formul;
using brinoria.functions;
using brinoria.@global;

namespace gardenix.imexasi.Visual.Forms
{
    public partial class frmAsistenteImportacion : FormWizard
    {
        /// <summary>
        /// Holds the result of the last _Importar call. Once it is true, the next press of Finish
        /// closes the wizard, and _RevisarControles swaps the button text and hides Previous and
        /// Cancel.
        /// </summary>
        private Boolean _lImportacionFinalizadaOk;

        /// <summary>
        /// Page and worker from the most recent save, kept so that _CancelWizard can also cancel
        /// this worker.
        /// </summary>
        private PaginaPasoWizard _oPagina = null;
        private BackgroundWorker _oWorker = null;
        private imexasiConfig _oConfig = null;
        /// <summary>
        /// Null until the files page is saved, and replaced on every save of that page. The config,
        /// validation and import pages use it without a null check, so they rely on the files page
        /// having been saved first.
        /// </summary>
        private ImportacionXDiario _oImportaXDiario = null;
        AsistenteImportacionFicheros _oPagFicheros = null;
        AsistenteImportacionConfiguracion _oPagConfig = null;
        AsistenteImportacionValidacion _oPagValidacion = null;
        AsistenteImportacionProceso _oPagImportacion = null;
        /// <summary>
        /// True when the accounts or entries validation holds at least one Error or Aviso
        /// incidence. It decides whether the validation step is left Pendiente or marked Terminado.
        /// </summary>
        private Boolean _lExisteValidacion = false;

        /// <summary>
        /// Gives read access to the current importer, which stays null until the files page has
        /// been saved.
        /// </summary>
        public ImportacionXDiario _ImportaXDiario
        {
            get
            {
                return _oImportaXDiario;
            }
        }

        /// <summary>
        /// When the global "wl_normal" variable converts to false, the form shows the
        /// consolidated-company message and closes before InitializeComponent or any page setup
        /// runs.
        /// </summary>
        public frmAsistenteImportacion()
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                FUNCTIONS._MessageBox("En una empresa consolidada no se puede importar asientos." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", "Importación de asientos", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.Close();
                return;
            }
            InitializeComponent();
            ConstructorPrivado();
        }

        /// <summary>
        /// Loads the configuration once, so every page edits the same imexasiConfig instance, and
        /// then registers the wizard steps.
        /// </summary>
        private void ConstructorPrivado()
        {
            _Titulo = "Asistente para la importación de asientos";
            _Pantalla = "ASIS_IMP";
            _MostrarCrearAccesoDirecto = false;
            _MostrarAccesoFavoritos = false;
            this.CenterToScreen();

            _oConfig = new imexasiConfig();
            _oConfig._Load();
            DefinirPasosAsistente();
        }

        /// <summary>
        /// Pages are added in a fixed order that the save code depends on: _PaginaActiva + 1
        /// reaches pgConfig from pgFicheros and pgValidacion from pgConfig. Free step navigation is
        /// turned off, and _FinalizarSinSalir keeps the form open after Finish until an import
        /// succeeds.
        /// </summary>
        private void DefinirPasosAsistente()
        {
            _PermitirNavegacionPasos = false;
            _FinalizarSinSalir = true;
            _UtilizarBarraProgreso = false;

            PaginaPasoWizard oPagina = new PaginaPasoWizard();
            oPagina._NombrePagina = "pgInicio";
            oPagina._DescripcionPaso = "Inicio proceso";
            oPagina._DescripcionLargaPaso = "Asistente para la importación de asientos";
            oPagina._ClasePagina = "gardenix.imexasi.Visual.UserControls.AsistenteImportacionInicio";
            oPagina._Video = "";

            _ListaPaginas.Add(oPagina);

            oPagina = new PaginaPasoWizard();
            oPagina._NombrePagina = "pgFicheros";
            oPagina._DescripcionPaso = "Selección ficheros";
            oPagina._DescripcionLargaPaso = "En este apartado debe seleccionar los ficheros que utilizará para realizar la importación de datos.";
            oPagina._ClasePagina = "gardenix.imexasi.Visual.UserControls.AsistenteImportacionFicheros";
            oPagina._Video = "";

            _ListaPaginas.Add(oPagina);

            oPagina = new PaginaPasoWizard();
            oPagina._NombrePagina = "pgConfig";
            oPagina._DescripcionPaso = "Configuración asientos";
            oPagina._DescripcionLargaPaso = "En este apartado puede definir configuración para la importación de asientos.";
            oPagina._ClasePagina = "gardenix.imexasi.Visual.UserControls.AsistenteImportacionConfiguracion";
            oPagina._Video = "";

            _ListaPaginas.Add(oPagina);

            oPagina = new PaginaPasoWizard();
            oPagina._NombrePagina = "pgValidacion";
            oPagina._DescripcionPaso = "Validación de datos";
            oPagina._DescripcionLargaPaso = "En este apartado se realiza validación de los datos de los ficheros seleccionados para la importación y podrá comprobar si hay errores o incidencias.";
            oPagina._ClasePagina = "gardenix.imexasi.Visual.UserControls.AsistenteImportacionValidacion";
            oPagina._Video = "";

            _ListaPaginas.Add(oPagina);

            oPagina = new PaginaPasoWizard();
            oPagina._NombrePagina = "pgImportacion";
            oPagina._DescripcionPaso = "Importación de datos";
            oPagina._DescripcionLargaPaso = "En este apartado se realiza la importación de datos según los ficheros seleccionados.";
            oPagina._ClasePagina = "gardenix.imexasi.Visual.UserControls.AsistenteImportacionProceso";
            oPagina._Video = "";

            _ListaPaginas.Add(oPagina);
        }

        #region Pasos de la pagina
        #region Paginas

        private Boolean LoadPaginaInicio(Object toControl)
        {
            return true;
        }

        private Boolean SavePaginaInicio()
        {
            return true;
        }

        /// <summary>
        /// Passes the shared config to the files control and refreshes its selection checkboxes. It
        /// returns false when there is no config or no control.
        /// </summary>
        private Boolean LoadPaginaFicheros(Object toControl)
        {
            if (_oConfig == null)
            {
                return false;
            }

            // This is a direct cast, so a control of another type throws here; the null test below
            // only catches a null control.
            _oPagFicheros = (AsistenteImportacionFicheros)toControl;
            if (_oPagFicheros == null)
            {
                return false;
            }

            _oPagFicheros._Config = _oConfig;
            _oPagFicheros._RevisarEstadoChecksSeleccion();

            return true;
        }

        /// <summary>
        /// Saves the file selection and then builds a new importer from the chosen data source. It
        /// reads the accounts, entries and observations files in that order, and a read runs only
        /// if its path is set and every earlier step succeeded.
        /// </summary>
        private Boolean SavePaginaFicheros()
        {
            Boolean lbOk = false;

            if (_oPagFicheros == null || _oConfig == null)
            {
                return false;
            }

            lbOk = _oPagFicheros._Save();
            if (!lbOk)
            {
                _MessageBox(_oPagFicheros._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            // The next page is pgConfig, whose settings only apply to entries, so it is skipped
            // when no entries file was chosen.
            if (string.IsNullOrWhiteSpace(_oConfig._ImpAsi))
            {
                _ListaPaginas[_PaginaActiva + 1]._Paso._Estado = PasoWizard.Estado.Saltar;
            }
            else
            {
                _ListaPaginas[_PaginaActiva + 1]._Paso._Estado = PasoWizard.Estado.Pendiente;
            }

            _oImportaXDiario = new ImportacionXDiario(_oPagFicheros._FuenteOrigenDatos);
            IMEXASI._ImportaXDiario = _oImportaXDiario;

            // Holds the textbox of the last file that was attempted, so the error is shown beside
            // the file that failed. For example, if the accounts file reads fine and the entries
            // file fails, the error goes to "txtselficheroasientos". With no accounts path, lbOk
            // still carries the result of _Save.
            string lcControl = "";

            if (!string.IsNullOrWhiteSpace(_oConfig._ImpCta))
            {
                lbOk = _oImportaXDiario._LeerFicheroCuentas(_oConfig._ImpCta);
                lcControl = "txtselficherocuentas";
            }

            if (lbOk)
            {
                if (!string.IsNullOrWhiteSpace(_oConfig._ImpAsi))
                {
                    lbOk = _oImportaXDiario._LeerFicheroAsientos(_oConfig._ImpAsi);
                    lcControl = "txtselficheroasientos";
                }
            }

            if (lbOk)
            {
                if (!string.IsNullOrWhiteSpace(_oConfig._ImpObs))
                {
                    lbOk = _oImportaXDiario._LeerFicheroAsientosObservaciones(_oConfig._ImpObs);
                    lcControl = "txtselficheroobservaciones";
                }
            }

            // Shows a generic structure message unless the importer supplied its own error text.
            if (!lbOk)
            {
                string lcMsg = "Ha sucedido algún error inesperado en la carga del fichero. Revise la estructura en todas las líneas del fichero.";
                if (!string.IsNullOrWhiteSpace(_oImportaXDiario._Mensaje_Error))
                {
                    lcMsg = _oImportaXDiario._Mensaje_Error;
                }

                _oPagFicheros._MostrarIncidencias(lcControl, lcMsg);
                return false;
            }

            // RevisarPasoValidaciones returns false only when no entries file is set. Only in that
            // accounts-only case is the account length checked here; otherwise the check runs in
            // SavePaginaConfiguracion after the entries are read again.
            if (!RevisarPasoValidaciones())
            {
                lbOk = RevisarLongitudCuentas();
            }

            return lbOk;
        }

        /// <summary>
        /// Asks for confirmation when validation reports that the file's accounts are shorter than
        /// the Sage50 account length. "No" returns false and stops the save; "Yes" extends the
        /// accounts in place. With no length mismatch it returns true without asking.
        /// </summary>
        private Boolean RevisarLongitudCuentas()
        {
            Boolean lbOk = true;
            if (_oImportaXDiario._Validacion._ValidarLongitudCuentas())
            {
                if (DialogResult.No == _MessageBox("La longitud de cuentas del fichero de importación es inferior a la longitud de cuentas de Sage50." + Environment.NewLine +
                                                 "Si continua con el proceso de importación, se ampliarán automaticamente las cuentas." + Environment.NewLine + Environment.NewLine +
                                                 "¿Desea continuar con la importación?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.No))
                {
                    return false;
                }

                _oImportaXDiario._Validacion._AmpliarLongitudCuentas();
            }

            return lbOk;
        }

        /// <summary>
        /// Resets the validation and import pages for the new importer. When no entries file is
        /// set, pgConfig is skipped and never sets the validation step, so this method sets that
        /// step's state itself and returns false.
        /// </summary>
        private Boolean RevisarPasoValidaciones()
        {
            Boolean lbOk = true;
            Boolean lbExisteIncidFicheros = IncidenciasFicheros();

            var oPagVal = _ListaPaginas.Where(pag => pag._NombrePagina == "pgValidacion");
            if (oPagVal != null && oPagVal.Count() > 0)
            {
                PaginaPasoWizard poPagina = oPagVal.First();
                // Marks the validation page as not loaded and clears its control. _SaveWizardPage
                // returns early for any page whose control is null.
                poPagina._Cargada = false;
                poPagina._ControlPagina = null;

                _lExisteValidacion = lbExisteIncidFicheros;
                if (string.IsNullOrWhiteSpace(_oConfig._ImpAsi))
                {
                    if (!_lExisteValidacion)
                    {
                        poPagina._Paso._Estado = PasoWizard.Estado.Terminado;
                    }
                    else
                    {
                        poPagina._Paso._Estado = PasoWizard.Estado.Pendiente;
                    }

                    lbOk = false;
                }
                _ReiniciarPagina("pgImportacion");
            }

            return lbOk;
        }

        /// <summary>
        /// Counts Error and Aviso incidences for the accounts file and for the entries file, but
        /// only for files whose path is set. For example, 0 account incidences plus 2 entry
        /// warnings gives 2, so the method returns true.
        /// </summary>
        private Boolean IncidenciasFicheros()
        {
            int lnIncidCuentas = 0;
            int lnIncidAsientos = 0;

            if (_oImportaXDiario != null && _oConfig != null && !string.IsNullOrWhiteSpace(_oConfig._ImpCta))
            {
                lnIncidCuentas = _oImportaXDiario._Validacion._IncidenciasCuentas.Where(lin => lin._TipoIncidencia == TipoValidacion.Error || lin._TipoIncidencia == TipoValidacion.Aviso).Count();
            }

            if (_oImportaXDiario != null && _oConfig != null && !string.IsNullOrWhiteSpace(_oConfig._ImpAsi))
            {
                lnIncidAsientos = _oImportaXDiario._Validacion._IncidenciasAsientos.Where(lin => lin._TipoIncidencia == TipoValidacion.Error || lin._TipoIncidencia == TipoValidacion.Aviso).Count();
            }

            return (lnIncidCuentas + lnIncidAsientos) > 0 ? true : false;
        }

        /// <summary>
        /// Gives the shared config to the configuration control and refreshes its state. It returns
        /// false only when there is no config.
        /// </summary>
        private Boolean LoadPaginaConfiguracion(Object toControl)
        {
            if (_oConfig == null)
            {
                return false;
            }

            _oPagConfig = (AsistenteImportacionConfiguracion)toControl;
            _oPagConfig._Config = _oConfig;
            _oPagConfig._RevisarEstado();

            return true;
        }

        /// <summary>
        /// With no entries file this page is skipped, so it returns true at once. Otherwise it
        /// reads the entries again using the page's import settings, checks the account length,
        /// saves the page, sets the validation step state and resets the two later pages.
        /// </summary>
        private Boolean SavePaginaConfiguracion()
        {
            Boolean lbOk = false;

            if (string.IsNullOrWhiteSpace(_oConfig._ImpAsi))
            {
                return true;
            }

            // The page's settings are set on the importer before the entries file is read again
            // below.
            _oImportaXDiario.ConfiguracionImportacion = _oPagConfig._ImportacionConfig;
            lbOk = _oImportaXDiario._LeerFicheroAsientos(_oConfig._ImpAsi);
            if (!lbOk)
            {
                _MessageBox(_oImportaXDiario._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (!RevisarLongitudCuentas())
            {
                return false;
            }

            // The page is saved only after the re-read and the length check both pass, so
            // answering "No" to the length prompt leaves the page settings unsaved.
            if (_oPagConfig != null)
            {
                _oPagConfig._Save();
            }

            _lExisteValidacion = IncidenciasFicheros();
            if (!_lExisteValidacion)
            {
                // The next page is pgValidacion; it is marked finished when the files have no
                // errors or warnings.
                _ListaPaginas[_PaginaActiva + 1]._Paso._Estado = PasoWizard.Estado.Terminado;
            }
            else
            {
                _ListaPaginas[_PaginaActiva + 1]._Paso._Estado = PasoWizard.Estado.Pendiente;
            }

            _ReiniciarPagina("pgValidacion");
            _ReiniciarPagina("pgImportacion");

            return lbOk;
        }

        /// <summary>
        /// Gives the validation control the config and the current importer, then lets it build its
        /// views from them.
        /// </summary>
        private Boolean LoadPaginaValidacion(Object toControl)
        {
            _oPagValidacion = (AsistenteImportacionValidacion)toControl;

            _oPagValidacion._Config = _oConfig;
            _oPagValidacion._ImportaXDiario = _oImportaXDiario;

            _oPagValidacion._LoadPaginas();

            return true;
        }

        /// <summary>
        /// The page's _Save result overwrites the result of _oConfig._Save, so when a validation
        /// control exists, only the page save decides the return value.
        /// </summary>
        private Boolean SavePaginaValidacion()
        {
            Boolean lbOk = true;

            if (_oConfig != null)
            {
                lbOk = _oConfig._Save();
            }

            if (_oPagValidacion != null)
            {
                lbOk = _oPagValidacion._Save();
            }

            if (!lbOk)
            {
                _MessageBox(_oPagValidacion._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return lbOk;
        }

        /// <summary>
        /// Gives the import control the importer, whose step texts are shown during progress
        /// updates.
        /// </summary>
        private Boolean LoadPaginaImportacion(Object toControl)
        {
            _oPagImportacion = (AsistenteImportacionProceso)toControl;
            _oPagImportacion._ImportaXDiario = _oImportaXDiario;

            return true;
        }

        private Boolean SavePaginaImportacion()
        {
            return true;
        }

        /// <summary>
        /// Runs two checks before the import starts. The first applies when every account is in
        /// error but the entries are not all in error, or there is no entries validation: it asks
        /// whether the import should create the accounts from the entries, and "No" returns false.
        /// </summary>
        private Boolean ComprobacionesAntesImportar()
        {
            string lcMensaje = "";
            if (_oPagValidacion != null && _oPagValidacion._ValidacionCuentas != null && _oPagValidacion._ValidacionCuentas._TodosRegistrosErroneos)
            {
                if (_oPagValidacion._ValidacionAsientos == null || (_oPagValidacion._ValidacionAsientos != null && !_oPagValidacion._ValidacionAsientos._TodosRegistrosErroneos))
                {
                    lcMensaje = "Todas las cuentas se han marcado como Error." + Environment.NewLine + Environment.NewLine +
                                "¿Desea continuar y que el proceso de importación cree las cuentas a partir de los asientos importados?";
                    if (_MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Cancel) == DialogResult.No)
                    {
                        return false;
                    }
                }
            }

            // The dates of earlier imports of this entries file are collected, and the message
            // shows the latest one. "Yes" deletes the entries generated by that import, "No"
            // imports without deleting anything, and "Cancelar proceso" returns false.
            List<DateTime> loImportaciones = _oImportaXDiario._FicheroAsientosImportadoAnteriormente();
            if (loImportaciones.Count > 0)
            {
                DateTime ldUltimaFecha = loImportaciones.Max();
                lcMensaje = "Ya se importó este fichero de asientos el día " + ldUltimaFecha.ToShortDateString() + "." + Environment.NewLine + Environment.NewLine +
                            "¿Desea que el proceso de importación borre los asientos generados el día " + ldUltimaFecha.ToShortDateString() + "?";

                Dictionary<eBotonesMessagebox, string> lo_DicBotones = new Dictionary<eBotonesMessagebox, string>();
                lo_DicBotones.Add(eBotonesMessagebox.Yes, "Sí");
                lo_DicBotones.Add(eBotonesMessagebox.No, "No");
                lo_DicBotones.Add(eBotonesMessagebox.Cancel, "Cancelar proceso");

                DialogResult loRespuesta = _MessageBox(lcMensaje, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question,
                                                       MessageBoxDefaultButton.Button3, DialogResult.Cancel, lo_DicBotones);

                if (loRespuesta == DialogResult.Cancel)
                {
                    return false;
                }
                else if (loRespuesta == DialogResult.Yes)
                {
                    // RunSynchronously makes the bulk delete finish before this method returns, so
                    // the import that follows never overlaps with it.
                    Task pr = new Task(() => { _oImportaXDiario._BorradoMasivoAsientosImportacionAnterior(); });
                    pr.RunSynchronously();
                }
            }

            return true;
        }

        private Boolean LoadPaginaResultado(Object toControl)
        {
            return true;
        }

        private Boolean SavePaginaResultado(Int32 lnIndex)
        {
            return true;
        }

        #endregion
        #endregion

        #region Metodos generales wizard
        /// <summary>
        /// Copies the importer's current step text and detail, together with the event's
        /// percentage, into the import page. Nothing happens before that page has been loaded.
        /// </summary>
        protected override void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (_oPagImportacion != null)
            {
                _oPagImportacion._TextProgreso = _oImportaXDiario._TextStep;
                _oPagImportacion._BarraProgreso = e.ProgressPercentage;
                _oPagImportacion._TextoDetalle = _oImportaXDiario._TextStepDetalle;
            }
        }

        /// <summary>
        /// Acts only on the import page. On arrival, Finish is relabelled "Empezar". After Finish,
        /// a successful import shows "Finalizar" and hides Previous and Cancel; a failed import
        /// restores "Empezar" and shows them again.
        /// </summary>
        protected override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            if (toPagina._NombrePagina == "pgImportacion")
            {
                if (teOrigen == eOrigenRevisarControles.SiguienteFinOk)
                {
                    _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Empezar");
                    _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.AccessibleName, "Empezar importación");
                }

                if (teOrigen == eOrigenRevisarControles.FinalizarFinOk)
                {
                    if (_lImportacionFinalizadaOk)
                    {
                        _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Finalizar");
                        _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.AccessibleName, "Finalizar");
                        _RevisarEstadoControl(eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Visible, false);
                        _RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Visible, false);
                    }
                    else
                    {
                        _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.Text, "Empezar");
                        _RevisarEstadoControl(eControlesRevisar.BotonFinalizar, eControlesRevisarPropiedades.AccessibleName, "Empezar importación");
                        _RevisarEstadoControl(eControlesRevisar.BotonAnterior, eControlesRevisarPropiedades.Visible, true);
                        _RevisarEstadoControl(eControlesRevisar.BotonCancelar, eControlesRevisarPropiedades.Visible, true);
                    }
                }
            }
        }

        /// <summary>
        /// Sends the load call to the matching page method by name. An unknown name leaves lbOk
        /// true, so the load counts as successful.
        /// </summary>
        protected override Boolean _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            Boolean lbOk = true;

            switch (tcNombrePagina)
            {
                case "pgInicio":
                    lbOk = LoadPaginaInicio(toControl);
                    break;
                case "pgFicheros":
                    lbOk = LoadPaginaFicheros(toControl);
                    break;
                case "pgConfig":
                    lbOk = LoadPaginaConfiguracion(toControl);
                    break;
                case "pgValidacion":
                    lbOk = LoadPaginaValidacion(toControl);
                    break;
                case "pgImportacion":
                    lbOk = LoadPaginaImportacion(toControl);
                    break;
                case "pgResultado":
                    lbOk = LoadPaginaResultado(toControl);
                    break;
                default:
                    break;
            }

            return lbOk;
        }

        protected override Boolean _LoadWizardPageAfter(string tcNombrePagina, object toControl)
        {
            Boolean lbOk = true;

            return lbOk;
        }

        /// <summary>
        /// Pages without a control return true without saving anything. Otherwise the page and
        /// worker are stored, and for MultiPagesWizard controls the current sub-page index is read
        /// before the save is sent to the page's method by name.
        /// </summary>
        protected override Boolean _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            Boolean lbOk = true;
            int lnIndex = 0;

            if (toPagina._ControlPagina == null)
            {
                return true;
            }

            _oPagina = toPagina;
            _oWorker = toWorker;

            if (_oPagina._ControlPagina is MultiPagesWizard)
            {
                lnIndex = ((MultiPagesWizard)_oPagina._ControlPagina)._Index;
            }

            switch (toPagina._NombrePagina)
            {
                case "pgInicio":
                    lbOk = SavePaginaInicio();
                    break;
                case "pgFicheros":
                    lbOk = SavePaginaFicheros();
                    break;
                case "pgConfig":
                    lbOk = SavePaginaConfiguracion();
                    break;
                case "pgValidacion":
                    lbOk = SavePaginaValidacion();
                    break;
                case "pgImportacion":
                    lbOk = SavePaginaImportacion();
                    break;
                case "pgResultado":
                    lbOk = SavePaginaResultado(lnIndex);
                    break;
                default:
                    break;
            }

            return lbOk;
        }

        /// <summary>
        /// Cancels the worker passed in and also the one stored by the last save or finish, which
        /// may be a different instance.
        /// </summary>
        protected override Boolean _CancelWizard(BackgroundWorker toWorker)
        {
            toWorker.WorkerSupportsCancellation = true;
            toWorker.CancelAsync();
            if (_oWorker != null)
            {
                _oWorker.WorkerSupportsCancellation = true;
                _oWorker.CancelAsync();
            }

            return true;
        }

        protected override Boolean _ShowVideo(string tcNombrePagina, string tcKeyLink)
        {
            return true;
        }

        /// <summary>
        /// The first press of Finish saves the config, runs the checks and then the import. A press
        /// after a successful import only clears _FinalizarSinSalir. The return value is the import
        /// result, except after a cancellation.
        /// </summary>
        protected override Boolean _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            if (toPagina._ControlPagina == null)
            {
                return true;
            }

            _oWorker = toWorker;

            if (_oConfig != null)
            {
                _oConfig._Save();
            }

            if (_lImportacionFinalizadaOk)
            {
                _FinalizarSinSalir = false;     //Finalizar el wizard y salir
            }
            else
            {
                // The checks run only when an entries file is set. If they fail, the import page
                // goes back to its "inicial" state and Finish returns false.
                if (!string.IsNullOrWhiteSpace(_oConfig._ImpAsi))
                {
                    if (!ComprobacionesAntesImportar())
                    {
                        _oPagImportacion._Estado("inicial");
                        return false;
                    }
                }
                _oPagImportacion._Estado("importando");

                // The importer gets the worker so it can report progress and see cancellation
                // requests.
                _lImportacionFinalizadaOk= _oImportaXDiario._Importar(toWorker);
                // When cancellation was requested, the method returns true without marking the
                // step finished or setting the page to "final".
                if (toWorker.CancellationPending)
                {
                    return true;
                }
                if (_lImportacionFinalizadaOk)
                {
                    // The current step is marked finished only when the import succeeded.
                    _ListaPaginas[_PaginaActiva]._Paso._Estado = PasoWizard.Estado.Terminado;
                }

                _oPagImportacion._Estado("final");
            }

            return _lImportacionFinalizadaOk;
        }
        #endregion
    }
}
