namespace gardenix.services.Visual.Forms
{
    #region Namespaces
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    using brinoria.@global;

    using brinoria.ewbase.Clases;
    using brinoria.ewbase.Forms;
    using brinoria.ewbase.UserControls;

    using gardenix.services.Negocio.DTS;
    using gardenix.services.Visual.UserControls;

    using brinoria.ewbase;
    #endregion

    #region frmServicesWizard
    /// <summary>
    /// Clase que genera el wizard de traspaso del addon de Servicios anterior al nuevo.
    /// </summary>
    public partial class frmServicesWizard : FormWizard
    {
        /// <summary>
        /// Product name read once from the global variable "wc_nameproducto" when the form is
        /// built; it is not refreshed afterwards.
        /// </summary>
        private System.String _cNameProd = Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"));

        /// <summary>
        /// Set only from the result of DTSManager.Run in _FinishWizard. Once true, the next press
        /// of Finish asks for a restart instead of running the transfer again, and
        /// _RevisarControles hides Back and Cancel.
        /// </summary>
        private Boolean _lImportacionFinalizadaOk;

        private PaginaPasoWizard _oPagina;
        private BackgroundWorker _oWorker;

        /// <summary>
        /// Created lazily when the config page loads and then shared with the process page. The
        /// process page and _FinishWizard rely on the config page having loaded first, or this
        /// stays null.
        /// </summary>
        private DTSManager _oDTSManager;
        private ServicesWizardProceso _oPagProceso;

        #region constructor y destructores
        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public frmServicesWizard()
        {
            InitializeComponent();

            this.ConstructorPrivado();
        }

        private void ConstructorPrivado()
        {
            base._Titulo = "Asistente de traspaso al nuevo Add-on de Servicios";
            base._Pantalla = "ASIS_SERV";

            // Steps cannot be jumped to directly, so pages are always visited in order: welcome,
            // config, process. That order is what guarantees _oDTSManager exists before the
            // process page uses it.
            base._PermitirNavegacionPasos = false;

            // Finishing does not close the form, so after a successful transfer the user stays on
            // the process page. Finish is pressed a second time to get the restart message.
            base._FinalizarSinSalir = true;
            base._UtilizarBarraProgreso = false;

            // borramos las opciones del menu de contexto y el logo
            base._MostrarCrearAccesoDirecto = false;
            base._MostrarAccesoFavoritos = false;

            // Pages are shown in the order they are added. _ClasePagina must be the full type name
            // of the user control for that page, and _NombrePagina must match the names tested in
            // _LoadWizardPage, _SaveWizardPage and _RevisarControles.
            PaginaPasoWizard oPag = new PaginaPasoWizard();
            oPag._NombrePagina = "pgBienvenida";
            oPag._DescripcionPaso = "Bienvenida";
            oPag._DescripcionLargaPaso = "Este asistente permite traspasar la información del antiguo Add-on al nuevo para continuar con los procesos de la empresa.";
            oPag._ClasePagina = "gardenix.services.Visual.UserControls.ServicesWizardWelcome";
            _ListaPaginas.Add(oPag);

            oPag = new PaginaPasoWizard();
            oPag._NombrePagina = "pgConfig";
            oPag._DescripcionPaso = "Opciones";
            oPag._DescripcionLargaPaso = "Configuración de las series de Servicios y Ordenes.";
            oPag._ClasePagina = "gardenix.services.Visual.UserControls.ServicesWizardConfig";
            _ListaPaginas.Add(oPag);

            oPag = new PaginaPasoWizard();
            oPag._NombrePagina = "pgProceso";
            oPag._DescripcionPaso = "Proceso";
            oPag._DescripcionLargaPaso = "Proceso de traspaso de información al nuevo Add-on de Servicios.";
            oPag._ClasePagina = "gardenix.services.Visual.UserControls.ServicesWizardProceso";
            _ListaPaginas.Add(oPag);
        }
        #endregion

        #region métodos privados
        private bool LoadPaginaConfig(Object toControl)
        {
            ServicesWizardConfig oPag = (ServicesWizardConfig)toControl;

            if (_oDTSManager == null)
            {
                _oDTSManager = new DTSManager();
            }
            // Reloads the series table every time the config page loads, so edits made before
            // going back and forth are replaced by fresh data.
            oPag._SeriesEmpresas = _oDTSManager._ObtenerSeriesEmpresas();
            return true;
        }

        private bool SavePaginaConfig()
        {
            DataTable oLetras = ((ServicesWizardConfig)_oPagina._ControlPagina)._SeriesEmpresas;
            // Any company with an empty service series or order series blocks moving on. Only the
            // empty string matches here: a row holding DBNull in those columns passes this filter.
            List<DataRow> oRows = oLetras.Select("LETRA_SERV = '' OR LETRA_ORDRES = '' ").ToList();
            if (oRows != null && oRows.Count() > 0)
            {
                base._MessageBox("Es necesario indicar las series para Servicios y Ordenes en todas las empresas.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1,
                            System.Windows.Forms.DialogResult.OK);
                return false;
            }
            // The same DataTable the user edited is handed to the manager under "LETRAS", not a
            // copy, so later edits to the grid would still reach it.
            _oDTSManager._Params["LETRAS"] = oLetras;
            return true;
        }

        private bool LoadPaginaProceso(Object toControl)
        {
            bool lOk = true;

            _oPagProceso = (ServicesWizardProceso)toControl;
            // Hands the manager created on the config page to the process page so its progress
            // texts can be read there.
            _oPagProceso._DTSManager = _oDTSManager;
            return lOk;
        }
        #endregion

        #region métodos virtuales
        /// <summary>
        /// Estado de controles del asistente
        /// </summary>
        /// <param name="teOrigen">El método que solicita la evaluación</param>
        /// <param name="toPagina">La página del asistente actual</param>
        protected override void _RevisarControles(FormWizard.eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            // tooltip del botón cancel
            base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonCancelar, FormWizard.eControlesRevisarPropiedades._Tooltip, "Cancelar proceso");

            // When the process page first loads, Finish is relabelled "Empezar" because pressing
            // it starts the transfer instead of closing.
            if (toPagina._NombrePagina == "pgProceso" && teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinOk)
            {
                base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, FormWizard.eControlesRevisarPropiedades.Text, "Empezar");
                base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, FormWizard.eControlesRevisarPropiedades._Tooltip, "Empezar proceso");
            }

            if (toPagina._NombrePagina == "pgProceso" && teOrigen == FormWizard.eOrigenRevisarControles.FinalizarFinOk)
            {
                // After a successful transfer only Finish remains visible, so the user cannot go
                // back or cancel a transfer that has already been applied.
                if (this._lImportacionFinalizadaOk)
                {
                    base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, FormWizard.eControlesRevisarPropiedades.Text, "Finalizar");
                    base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, FormWizard.eControlesRevisarPropiedades._Tooltip, "Finalizar");

                    base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonAnterior, FormWizard.eControlesRevisarPropiedades.Visible, false);

                    base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonCancelar, FormWizard.eControlesRevisarPropiedades.Visible, false);
                }
                else
                {
                    // poner al default
                    base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, FormWizard.eControlesRevisarPropiedades.Text, "Empezar");
                    base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonFinalizar, FormWizard.eControlesRevisarPropiedades._Tooltip, "Empezar proceso");

                    base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonAnterior, FormWizard.eControlesRevisarPropiedades.Visible, true);

                    base._RevisarEstadoControl(FormWizard.eControlesRevisar.BotonCancelar, FormWizard.eControlesRevisarPropiedades.Visible, true);
                }
            }
        }

        /// <summary>
        /// Control del progreso de la ejecucion en background del wizard
        /// </summary>
        /// <param name="sender">Componente que lanza el evento</param>
        /// <param name="e">Objeto con el valor del porcentaje</param>
        protected override void _BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (_oPagProceso != null)
            {
                // Step texts are read from the manager, not from the event arguments, which carry
                // only the percentage.
                _oPagProceso._TextProgreso = _oDTSManager._TextStep;
                _oPagProceso._BarraProgreso = e.ProgressPercentage;
                _oPagProceso._TextoDetalle = _oDTSManager._TextStepDetalle;
            }
        }


        protected override bool _LoadWizardPage(String tcNombrePagina, Object toControl)
        {
            bool lOk = true;
            switch (tcNombrePagina)
            {
                case "pgConfig":
                    lOk = LoadPaginaConfig(toControl);
                    break;
                case "pgProceso":
                    lOk = LoadPaginaProceso(toControl);
                    break;
            }
            return lOk;
        }

        protected override bool _LoadWizardPageAfter(String tcNombrePagina, Object toControl)
        {
            bool lOk = true;
            return lOk;
        }

        /// <summary>
        /// Guardado de los datos de cada página del wizard
        /// </summary>
        /// <param name="toPagina">página para la que se guarda</param>
        /// <param name="toWorker">proceso en background del wizard</param>
        /// <returns>TRUE o FALSE según si lo ejecuta correctamente o no</returns>
        protected override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            bool lOk = true;

            // si el control no está enganchado retornamos ok y continuamos
            if (toPagina._ControlPagina == null)
            {
                // Pages without a bound control have nothing to validate, so navigation continues.
                return true;
            }

            _oPagina = toPagina;
            _oWorker = toWorker;

            if (toPagina._NombrePagina == "pgConfig")
            {
                lOk = SavePaginaConfig();
            }

            return lOk;
        }

        /// <summary>
        /// Problemas con la cancelación del proceso en el opwizard
        /// A veces mantiene el cursor de waitmouse y aunque se cancele el formulario hijo no se libera
        /// El hecho de retornar true libera y cierra el formulario, pero a veces lo que se inicia en OnCancelRun no se llega a ejecutar
        /// Se ha tenido que poner para que en el primer momento en el onclick se haga la funcion cancelwizard, de esta manera 
        /// se cierre correctamente el formulario aunque se haya retornado true.
        /// </summary>
        /// <returns></returns>
        protected override bool _CancelWizard(BackgroundWorker toWorker)
        {
            // Always allows cancelling, so the form closes even while the background work is
            // running.
            return true;
        }

        protected override bool _FinishWizard(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {
            // si no se ha cargado ningún control se retona true y se cierra la aplicación
            if (toPagina._ControlPagina == null)
            {
                return true;
            }

            _oWorker = toWorker;

            if (_lImportacionFinalizadaOk)
            {
                // Second press of Finish after a successful transfer: closing is allowed now, and
                // the user is told the application must be restarted.
                base._MessageBox("Para finalizar el proceso es necesario reiniciar la aplicación.",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning,
                            MessageBoxDefaultButton.Button1,
                            System.Windows.Forms.DialogResult.OK);

                // no salimos sin salir hasta reiniciar la aplicación
                _FinalizarSinSalir = false;
            }
            else
            {
                _oPagProceso._Estado("importando");
                // Runs the whole transfer with the wizard's worker, which reports progress and can
                // be cancelled through it.
                _lImportacionFinalizadaOk = _oDTSManager.Run(toWorker);

                // pasa por aquí cuando se ha cancelado el proceso
                if (toWorker.CancellationPending)
                {
                    // After a cancellation, returning true lets the wizard close whatever Run
                    // returned, and the page state is left unchanged.
                    return true;
                }

                if (_lImportacionFinalizadaOk)
                {
                    // Marks the process step as correct in the step list only on success.
                    this._ListaPaginas[base._PaginaActiva]._Paso._Estado = PasoWizard.Estado.Terminado;
                    _oPagProceso._Estado("final");
                }
                else
                {
                    _oPagProceso._Estado("finalko");
                }
            }

            // Returning false keeps the wizard open after a failed transfer, so it can be started
            // again.
            return _lImportacionFinalizadaOk;
        }
        #endregion
    }
    #endregion
}
