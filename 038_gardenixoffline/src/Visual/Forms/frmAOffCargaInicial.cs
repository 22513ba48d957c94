/*
 * Drives a three-step wizard (welcome, data and priorities to send, process) that sends the
 * initial data load from this company group to its branches. The constructor first runs the
 * business-rule checks on group role, communications configuration, user permissions and fiscal
 * year, and adds the pages only when all of them pass. One AsistenteOffCargaInicialBizRule
 * instance is shared with every page control through _LoadWizardPage, so choices made on one page
 * are seen by the next. The welcome page is validated on save, and the Finalizar button works in
 * two phases: the first click runs the load and shows the result, the second closes the wizard.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Visual.UserControls;
using brinoria.ewbase.Clases;
using brinoria.ewbase.Forms;
using brinoria.formul;
using brinoria.functions;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    /// <summary>
    /// Wizard form for the initial load; page sequencing and button handling come from FormWizard,
    /// and this class supplies the pages, the save checks and the run step.
    /// </summary>
    public class frmAOffCargaInicial : FormWizard
    {
        #region "Atributos"

        /// <summary>
        /// Single business-rule object holding the selected configuration and run results; each
        /// page control receives this same instance, so it must exist before any page is loaded.
        /// </summary>
        internal AsistenteOffCargaInicialBizRule negocioOffline;

        #endregion

        #region "Eventos"

        private System.ComponentModel.IContainer components;

        #endregion

        #region "Constructores"

        public frmAOffCargaInicial(): base()
        {
            // Screen identifier for the base wizard; it is set before InitializeComponent and the
            // checks run.
            _Pantalla = "WIZARD_OFF_CI";

            InitializeComponent();

            ConstructorPrivado();
        }

        /// <summary>
        /// Order matters: every check runs before any page is added, so a failed check leaves
        /// _ListaPaginas empty and the form closes on Load without showing pages.
        /// </summary>
        private void ConstructorPrivado()
        {
            _MostrarGestionAccesos = false;
            _MostrarAccesoFavoritos = true;

            _Titulo = "Asistente de envío de carga inicial a sucursales";

            negocioOffline = new AsistenteOffCargaInicialBizRule();

            //Se mira si es posible ejecutar el wizard de envío de datos desde este centro de gestion.
            if (!negocioOffline.ComprobacionesConfiguradoCentraloSucursal())
            {
                FUNCTIONS._MessageBox(
                     "El grupo de empresa desde el que intenta ejecutar envío" + Environment.NewLine +
                     "de datos todavía no está configurado como Central o " + Environment.NewLine +
                     "Sucursal, ejecute el asistente de configuración para " + Environment.NewLine +
                     "configurar el grupo y poder realizar envío de datos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                // The form closes as soon as it loads, and return stops any page from being added.
                // The same close-and-return pattern is used by every check below.
                Load += (sender, e) => Close();
                return;
            }
            PaginaPasoWizard oDatosPagina;
            // Set to true when there is no configuration usable for sending, either because the
            // group is set for reception only or because no configuration has been created.
            bool lComprobacionCreado = false;
            // A reception-only setup fails at once, so ComprobacionesCreadoConfiguracion is only
            // called when this returns false.
            if (negocioOffline.ComprobacionesConfigSoloRecepcion())
            {
                lComprobacionCreado = true;

            }
            else
            {
                if (!negocioOffline.ComprobacionesCreadoConfiguracion(false))
                {
                    lComprobacionCreado = true;
                }
            }
            if (lComprobacionCreado)
            {
                FUNCTIONS._MessageBox(
                    "No existe ninguna configuración de comunicaciones " + Environment.NewLine +
                    "para enviar datos. Revise si ha configurado el grupo " + Environment.NewLine +
                    "de empresa como Central o Sucursal o si ha creado " + Environment.NewLine +
                    "configuración de comunicaciones ejecutando el " + Environment.NewLine +
                    "asistente de configuración.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                Load += (sender, e) => Close();
                return;

            }

            //Comprobamos si el usuario tiene o no acceso a ejecutar la carga inicial.
            if (!negocioOffline.ComprobacionesUsuarioConfiguracion())
            {
                FUNCTIONS._MessageBox(
                    "El usuario no tiene permisos para ejecutar ninguna " + Environment.NewLine +
                    "configuración de comunicaciones de tipo envío o " + Environment.NewLine +
                    "envío y recepción, revise permisos para el usuario " + Environment.NewLine +
                    "en mantenimiento de configuración de comunicaciones.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                Load += (sender, e) => Close();
                return;
            }

            // The initial load is refused outright outside the default fiscal year; there is no
            // prompt to continue.
            if (!negocioOffline.ValidacionEjercicioPredet())
            {
                FUNCTIONS._MessageBox(
                    "No se puede ejecutar carga inicial porque no está situado en el ejercicio predeterminado. " + Environment.NewLine +
                    "Cambie de ejercicio para poder ejecutar la carga inicial.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                Load += (sender, e) => Close();
                return;
            }
            // The finish button reads "&Ejecutar" from the start, and _BeforeFinalizar relies on
            // that text to know a click should run the process.
            this._FindControl("ewBtFinalizar").Text = "&Ejecutar";
            // Pages are added in display order: welcome, data and priorities, process;
            // _ClasePagina names the user control that the base creates for each page.
            oDatosPagina = new PaginaPasoWizard
            {
                _NombrePagina = "pgBienvenida",
                _DescripcionPaso = "Bienvenida",
                _DescripcionLargaPaso = "Bienvenido al asistente de envío de carga inicial a sucursales",
                _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineCIPaso1",
                _Video = "",
                _FinalizarEnabled = false
            };
            _ListaPaginas.Add(oDatosPagina);

            oDatosPagina = new PaginaPasoWizard
            {
                _NombrePagina = "pgDatosEnviarPrioridades",
                _DescripcionPaso = "Datos a enviar",
                _DescripcionLargaPaso = "En este apartado puede definir qué datos se envían como carga inicial y las prioridades, teniendo en cuenta configuración realizada en el paso anterior. ",
                _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineCIPaso2",
                _FinalizarEnabled = false
            };
            _ListaPaginas.Add(oDatosPagina);

            // Only this last page has _FinalizarEnabled true, so the run can only be started from
            // the process step.
            oDatosPagina = new PaginaPasoWizard
            {
                _NombrePagina = "pgProceso",
                _DescripcionPaso = "Proceso",
                _DescripcionLargaPaso = "En este apartado se realizará el envío de carga inicial.",
                _ClasePagina = "gardenix.offline.Visual.UserControls.AsistenteOfflineCIPaso3",
                _Video = "",
                _FinalizarEnabled = true
            };

            this._ListaPaginas.Add(oDatosPagina);

            // Variables are loaded only after all checks have passed and the pages exist.
            negocioOffline.Cargar_Variables();

            // _FinalizarSinSalir stays true until the second finish click, and pages cannot be
            // reached by jumping straight to a step.
            this._FinalizarSinSalir = true;
            this._PermitirNavegacionPasos = false;
        }

        #endregion

        #region "Métodos"

        /// <summary>
        /// Warning dialog with the wizard title as caption, used for failed connection tests.
        /// </summary>
        protected void _ShowMessage(string message)
        {
            this._MessageBox(message, "Asistente de envío de carga inicial a sucursales", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Information dialog with the same caption, used for the final outcome message.
        /// </summary>
        protected void _ShowMessageInfo(string message)
        {
            this._MessageBox(message, "Asistente de envío de carga inicial a sucursales", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Both origins give the same result: reaching the process page with Next, or coming back
        /// from the finish, resets the button to "&amp;Ejecutar" so it runs the load again.
        /// </summary>
        protected override void _RevisarControles(eOrigenRevisarControles teOrigen, PaginaPasoWizard toPagina)
        {
            if (toPagina != null)
            {
                if (toPagina._NombrePagina == "pgProceso")
                {
                    if (teOrigen == FormWizard.eOrigenRevisarControles.SiguienteFinOk)
                        this._Finalizar.Text = "&Ejecutar";
                    else if (teOrigen == FormWizard.eOrigenRevisarControles.AnteriorFin)
                        this._Finalizar.Text = "&Ejecutar";
                }
                base._RevisarControles(teOrigen, toPagina);
                // Applied after the base call so that read-only users cannot move back or forward
                // whatever the base has enabled.
                if (_NivelAcceso == _TiposAccesosPantalla.SoloLectura)
                {
                    this._Anterior.Enabled = false;
                    this._Siguiente.Enabled = false;
                }
            }

        }

        /// <summary>
        /// Only the welcome page is validated here; any failure returns false without calling the
        /// base, and other pages go straight to the base save.
        /// </summary>
        protected override bool _SaveWizardPage(PaginaPasoWizard toPagina, BackgroundWorker toWorker)
        {

            if (toPagina._NombrePagina == "pgBienvenida")
            {

                if (string.IsNullOrWhiteSpace(negocioOffline.CodigoConfiguracion))
                {
                    FUNCTIONS._MessageBox("Es necesario seleccionar la configuración de comunicaciones que se desea utilizar.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // IsFTP chooses the connection test: FTP when true, otherwise OneDrive for the
                // configuration IdConf; both tests receive the configuration's ftp_user_data.
                if (negocioOffline.IsFTP)
                {
                    OfflineUpAndDownFTP_Impl upAndDownFTP_ = new OfflineUpAndDownFTP_Impl();
                    if (!upAndDownFTP_.Comprobar_Conexion(negocioOffline.ftp_user_data, false))
                    {
                        _ShowMessage("Configuración incorrecta. Los datos de la cuenta FTP no estan correctamente declarados.");
                        return false;
                    }
                }
                else
                {
                    OfflineUpAndDownOneDrive_Impl upAndDownOneDrive_ = new OfflineUpAndDownOneDrive_Impl(negocioOffline.IdConf);
                    if (!upAndDownOneDrive_.Comprobar_Conexion(negocioOffline.ftp_user_data, false))
                    {
                        _ShowMessage("Configuración incorrecta. Los datos de la cuenta ONEDRIVE no estan correctamente declarados.");
                        return false;
                    }

                }

                // Only a central must pick branches: for example IsCentral true with no active
                // branch marked fails, while a branch group skips this check.
                if (negocioOffline.IsCentral && !negocioOffline.AlmenosUnoMarcadaActivaPaso1())
                {
                    FUNCTIONS._MessageBox("Es necesario marcar, como mínimo, una sucursal que esté configurada como activa.",
                        "Atención", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }


                // The next page is marked not loaded and its control dropped, so it is not reused
                // with state from an earlier configuration choice.
                _ListaPaginas[_PaginaActiva + 1]._Cargada = false;
                _ListaPaginas[_PaginaActiva + 1]._ControlPagina = null;

            }

            return base._SaveWizardPage(toPagina, toWorker);
        }

        /// <summary>
        /// Acciones que se desarrollarán justo antes de que se finalice el proceso de todo el wizard
        /// </summary>
        protected override bool _BeforeFinalizar()
        {

            // The first click, while the text is "&Ejecutar", runs the load; after that the text
            // becomes "&Finalizar", and the next click takes the else branch.
            if (this._Finalizar.Text == "&Ejecutar")
            {
                string tcFinalizar = "Se ha finalizado el proceso de carga inicial con errores, revise el registro de comunicaciones para obtener más detalle de las incidencias que se han producido.";
                // Result code, traced: Ejecutar false gives 3 (errors); true with no Incidencias
                // gives 1 (correct); true with Incidencias and no Error gives 2; true with
                // Incidencias and Error keeps 3.
                int tiResultado = 3;
                //La siguiente página es la del proceso, si le he dado a ejecutar, comprobamos resultado
                if (((AsistenteOfflineCIPaso3)this._ActivePage._ControlPagina).Ejecutar())
                {
                    //Si retorna true significa que todo ha ido correctamente
                    if (negocioOffline.Incidencias)
                    {
                        // When Incidencias and Error are both set, the error message and code 3
                        // set above are kept.
                        if (!negocioOffline.Error)
                        {
                            tcFinalizar = "Se ha finalizado el proceso de carga inicial con incidencias, revise el registro de comunicaciones para obtener más detalle de las incidencias que se han producido.";
                            tiResultado = 2;
                        }
                    }
                    else
                    {
                        tcFinalizar = "Se ha finalizado el proceso de envío de carga inicial correctamente, si desea revisar el detalle de los datos enviados consulte el registro de comunicaciones.";
                        tiResultado = 1;
                    }

                }

                ((AsistenteOfflineCIPaso3)this._ActivePage._ControlPagina).MostrarResultado(tcFinalizar, tiResultado, negocioOffline.IdLog, negocioOffline.IdConf);

                // After a run, the wizard can only be finished: back, next and cancel are hidden
                // and disabled.
                this._Finalizar.Text = "&Finalizar";
                this._Anterior.Visible = false;
                this._Anterior.Enabled = false;
                this._Siguiente.Visible = false;
                this._Siguiente.Enabled = false;

                this._Cancelar.Visible = false;
                this._Cancelar.Enabled = false;

                this._ShowMessageInfo(tcFinalizar);

            }
            else
            {
                // Clearing this on the second click lets the base finish and leave the wizard.
                _FinalizarSinSalir = false;
            }

            return base._BeforeFinalizar();
        }

        /// <summary>
        /// Each page control gets the shared negocioOffline before _Binding; the data page also
        /// loads its own sub-pages. The control must be the page's class, or the as-cast yields
        /// null.
        /// </summary>
        protected override bool _LoadWizardPage(string tcNombrePagina, object toControl)
        {
            bool llCargada = true;


            switch (tcNombrePagina)
            {
                case "pgBienvenida":
                    (toControl as AsistenteOfflineCIPaso1)._negocioOffline = negocioOffline;
                    (toControl as AsistenteOfflineCIPaso1)._Binding();
                    break;
                case "pgDatosEnviarPrioridades":
                    (toControl as AsistenteOfflineCIPaso2)._negocioOffline = negocioOffline;
                    (toControl as AsistenteOfflineCIPaso2)._Binding();
                    (toControl as AsistenteOfflineCIPaso2)._LoadWizardPages();
                    break;
                case "pgProceso":
                    (toControl as AsistenteOfflineCIPaso3)._negocioOffline = negocioOffline;
                    (toControl as AsistenteOfflineCIPaso3)._Binding();
                    break;

            }
            // Returns true for every page name, including names with no case.
            return llCargada;
        }
        #endregion
        /// <summary>
        /// Frees the designer components container when the form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Método generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Size = new System.Drawing.Size(209, 19);
            // 
            // frmAOffCargaInicial
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAOffCargaInicial";
            this.Text = "Asistente de envío de carga inicial";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
