using gardenix.offline.Negocio.Clases;
using gardenix.offline.Visual.UserControls;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.formul;
using brinoria.objetos;
using System;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    public partial class frmAsistenteMigracion : FormWizard
    {
        /// <summary>
        /// Clase negocio
        /// </summary>
        private AsistenteOffMigracionBU _Negocio { get; set; }

        /// <summary>
        /// The three step controls are created here but replaced by the instances the wizard hands
        /// to the Load methods, so the business object is attached there and not at construction.
        /// </summary>
        private AsistenteMigracionPaso1 _oPagInicio = new AsistenteMigracionPaso1();
        private AsistenteMigracionPaso2 _oPagMigracion = new AsistenteMigracionPaso2();
        private AsistenteMigracionPaso3 _oPagConfig = new AsistenteMigracionPaso3();

        public frmAsistenteMigracion()
        {
            // The screen key is set before InitializeComponent and ConstructorPrivado so the base
            // form reads it when it builds access and favourites.
            _Pantalla = "WIZARD_OFF_MIG";

            InitializeComponent();

            // ConstructorPrivado may close the form when migration is not allowed; in that case no
            // steps are defined.
            ConstructorPrivado();

            // Handlers are attached after the steps exist so they always find _Negocio assigned.
            _Cancelar.OnClickInvalidate += BtCancelar_OnClickInvalidate;
            _Siguiente.OnClickInvalidate += BtSiguiente_OnClickInvalidate;
        }

        #region "Métodos Protegidos"

        /// <summary>
        /// Cargar las paginas dinámicamente
        /// </summary>
        /// <param name="tcNombrePagina">Nombre pagina</param>
        /// <param name="toControl">Control asociado a la página</param>
        /// <returns></returns>
        protected override bool _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            bool llRetorno = true;
            switch (tcNombrePagina)
            {
                case "pgInicio":
                    llRetorno = LoadPaginaInicio(toControl);
                    break;
                case "pgMigracion":
                    llRetorno = LoadPaginaMigracion(toControl);
                    break;
                case "pgConfiguracion":
                    llRetorno = LoadPaginaConfiguracion(toControl);
                    break;
            }
            return llRetorno;
        }

        /// <summary>
        /// Guardar lo que viene de la página usando el negocio
        /// </summary>
        /// <param name="toPagina"></param>
        /// <param name="toWorker"></param>
        /// <returns></returns>
        protected override bool _FinishWizard(PaginaPasoWizard toPagina, System.ComponentModel.BackgroundWorker toWorker)
        {
            bool llRetorno = false;
            // On the migration step Finish does two things: after a full run it exits the
            // application, otherwise it runs the migration.
            if (toPagina._NombrePagina.Equals("pgMigracion"))
            {
                // A run that already completed only allows exiting, because the product must
                // restart before the new add-on is used.
                if (_Negocio.MigracionCompletamenteEjecutada())
                {
                    _Negocio.CerrarAplicacion();
                    return llRetorno;
                }

                // If the user declines confirmation the method returns false without showing the
                // error message, so declining does not count as a failure.
                if (_oPagMigracion.SolicitarConfirmacionParaEjecutar())
                {
                    // Back is disabled before the migration runs so the user cannot return to an
                    // earlier step while changes are applied.
                    _Anterior.Enabled = false;
                    toPagina._AnteriorEnabled = false;
                    llRetorno = _oPagMigracion.Ejecutar();
                    if (llRetorno)
                    {
                        // Keeping the wizard open on success lets the central case continue to the
                        // configuration step.
                        _FinalizarSinSalir = true;
                    }
                }
                else
                {
                    return llRetorno;
                }
            }
            else if (toPagina._NombrePagina.Equals("pgConfiguracion"))
            {
                // The configuration step also blocks Back, since it builds on the migration that
                // has already been applied.
                _Anterior.Enabled = false;
                toPagina._AnteriorEnabled = false;
                llRetorno = _oPagConfig.Ejecutar();
            }

            if (llRetorno)
            {
                MostrarMensajeInformativo($"Proceso de migración completado correctamente{Environment.NewLine}{Environment.NewLine}Para el correcto funcionamiento es necesario reiniciar la aplicación.");
            }
            else
            {
                string lcMensaje = "Se han producido errores durante el proceso. ";
                // SePuedeCancelar is called with no message callback so it only answers the
                // question; when it is false the text adds that the backup was restored.
                if (!_Negocio.SePuedeCancelar(null))
                {
                    lcMensaje += "Se ha restaurado la copia de seguridad";
                }

                MostrarMensaje(lcMensaje);
            }

            return llRetorno;
        }

        /// <summary>
        /// Método que revisa los controles
        /// </summary>
        /// <param name="teOrigen">Tipo del origen que venga desde el wizard</param>
        /// <param name="toPagina">Página sobre la que hay que realizar la revisión</param>
        protected override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            if (toPagina != null)
            {
                if (teOrigen.Equals(eOrigenRevisarControles.FinalizarFinOk))
                {
                    // Closing from any page other than migration exits the whole application.
                    if (!(toPagina._NombrePagina.Equals("pgMigracion")))
                    {
                        _Negocio.CerrarAplicacion();
                        return;
                    }
                    else if (_Negocio.MigracionCompletamenteEjecutada())
                    {
                        _Anterior.Enabled = false;
                        toPagina._AnteriorEnabled = false;
                        _Cancelar.Enabled = false;
                        _Finalizar.Text = "Salir";
                        return;
                    }
                }
                else
                {
                    base._RevisarControles(teOrigen, toPagina);

                    // With no access level both navigation buttons stay disabled after the base
                    // checks.
                    if (_NivelAcceso == _TiposAccesosPantalla.Denegado)
                    {
                        _Anterior.Enabled = false;
                        _Siguiente.Enabled = false;
                    }
                }
            }
        }

        #endregion

        #region "Métodos Privados"

        /// <summary>
        /// Constructor privado con asignaciones necesarias
        /// </summary>
        private void ConstructorPrivado()
        {
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = true;
            _Titulo = "Asistente de migración de Add-on Comunicaciones Offline";
            _Negocio = new AsistenteOffMigracionBU();

            // SePuedeMigrar reports its own reason through MostrarMensaje; on false the form
            // closes as soon as it loads and no page is added.
            if (!_Negocio.SePuedeMigrar(MostrarMensaje))
            {
                Load += (sender, e) => Close();
                return;
            }

            DefinirPasosAsistente();
        }

        /// <summary>
        /// Evento que se produce antes de cancelar el wizard
        /// </summary>
        /// <param name="toButton">Botón cancelar</param>
        /// <param name="tlCancel">Parámetro con el que hay que retornar si se realizan o no comprobaciones</param>
        private void BtCancelar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // Cancelling is blocked whenever the business object refuses it; its message explains
            // why.
            tlCancel = !_Negocio.SePuedeCancelar(MostrarMensaje);
        }

        /// <summary>
        /// Evento que se produce antes de ir a la siguiente página
        /// </summary>
        /// <param name="toButton">Botón siguiente</param>
        /// <param name="tlCancel">Parámetro con el que hay que retornar si se realizan o no comprobaciones</param>
        private void BtSiguiente_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            if (_Negocio.EsCentral())
            {
                // Index 1 is the migration page (after pgInicio). Only the central moves on from
                // it, to configuration, and only once that migration step has completed.
                if (_PaginaActiva.Equals(1))
                {
                    tlCancel = !_Negocio.PasoMigracionCompletado(MostrarMensaje);
                }
            }
        }

        /// <summary>
        /// Mostrar el mensaje de error correspondiente
        /// </summary>
        /// <param name="message">Mensaje</param>
        private void MostrarMensaje(string message)
        {
            _MessageBox(message, "Asistente migración", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
        }

        private void MostrarMensajeInformativo(string message)
        {
            _MessageBox(message, "Asistente migración", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Definir los pasos del asistente
        /// </summary>
        private void DefinirPasosAsistente()
        {
            bool llEsCentral = _Negocio.EsCentral();
            // Step navigation is disabled so pages are passed only in order through Next and
            // Finish.
            _PermitirNavegacionPasos = false;
            _FinalizarSinSalir = true;
            _UtilizarBarraProgreso = false;

            var loPagina = new PaginaPasoWizard
            {
                _NombrePagina = "pgInicio",
                _DescripcionPaso = "Inicio proceso",
                _DescripcionLargaPaso = "Asistente para la migración de Add-on Comunicaciones Offline",
                _ControlPagina = _oPagInicio,
                _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteMigracionPaso1",
                _Video = "",
                _FinalizarEnabled = false
            };
            _ListaPaginas.Add(loPagina);

            loPagina = new PaginaPasoWizard
            {
                _NombrePagina = "pgMigracion",
                _DescripcionPaso = "Migración del Add-on",
                _DescripcionLargaPaso = "Asistente para la migración de Add-on Comunicaciones Offline",
                _ControlPagina = _oPagMigracion,
                _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteMigracionPaso2",
                _Video = "",
                _FinalizarEnabled = false
            };

            // En sucursal se migra de forma automática
            if (!llEsCentral)
            {
                loPagina._FinalizarEnabled = true;
                _Finalizar.Text = "Migrar Add-on";
            }
            _ListaPaginas.Add(loPagina);
            
            // The configuration page exists only for the central, which keeps the index-based
            // check in the Next handler consistent.
            if (llEsCentral)
            {
                loPagina = new PaginaPasoWizard
                {
                    _NombrePagina = "pgConfiguracion",
                    _DescripcionPaso = "Configuración nuevo Add-on",
                    _DescripcionLargaPaso = "Asistente para la migración de Add-on Comunicaciones Offline",
                    _ControlPagina = _oPagConfig,
                    _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteMigracionPaso3",
                    _Video = "",
                    _FinalizarEnabled = true
                };
                _ListaPaginas.Add(loPagina);
            }
        }

        /// <summary>
        /// Método para cargar la página de inicio
        /// </summary>
        /// <param name="toControl">Control asociado</param>
        /// <returns></returns>
        private bool LoadPaginaInicio(object toControl)
        {
            // The business object is missing when SePuedeMigrar failed in the constructor;
            // returning false stops the page from loading.
            if (_Negocio == null)
            {
                return false;
            }

            _oPagInicio = (AsistenteMigracionPaso1)toControl;
            _oPagInicio.Negocio = _Negocio;
            return true;
        }

        /// <summary>
        /// Método para cargar la página de migración
        /// </summary>
        /// <param name="toControl">Control asociado</param>
        /// <returns></returns>
        private bool LoadPaginaMigracion(object toControl)
        {
            if (_Negocio == null)
            {
                return false;
            }

            _oPagMigracion = (AsistenteMigracionPaso2)toControl;
            _oPagMigracion.Negocio = _Negocio;
            return true;
        }

        /// <summary>
        /// Método para cargar la página de configuración de migracion
        /// </summary>
        /// <param name="toControl">Control asociado</param>
        /// <returns></returns>
        private bool LoadPaginaConfiguracion(object toControl)
        {
            if (_Negocio == null)
            {
                return false;
            }

            _oPagConfig = (AsistenteMigracionPaso3)toControl;
            _oPagConfig.Negocio = _Negocio;
            return true;
        }

        #endregion
    }
}
