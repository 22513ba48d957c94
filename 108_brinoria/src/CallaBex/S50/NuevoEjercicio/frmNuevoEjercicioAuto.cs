/*
 * Shows the progress of the new-exercise process for a company group. _Init switches the form to
 * automatic mode when a parameter is passed, and that first parameter is the group code. On load,
 * manual mode first requires administrator rights; the form then switches to the requested group
 * if it is not the open one and adds the group to the title. In automatic mode the Shown handler
 * hides the buttons, loads and filters the documents into Config, and hands the background worker
 * to NuevoEjercicio._Execute. The worker's progress events update the label and bar, and its
 * completion closes the form.
 */
using CallaBex.S50.NuevoEjercicio.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio
{
    public partial class frmNuevoEjercicioAuto : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Created in _EjecutarNuevoEjercicio; the progress handler reads its _TextStep, and the
        /// try/catch there covers it being null.
        /// </summary>
        private CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicio _oNuevoEjercicio = null;
        private GrupoEmpresa _oGrupoEmpresa = null;
        private bool _Automatico = false;
        /// <summary>
        /// An empty or blank code stands for the group currently open.
        /// </summary>
        private string _cGrupoEmpresa = string.Empty;
        public frmNuevoEjercicioAuto()
        {
            InitializeComponent();
            _Pantalla = "NUEVOEJERCICIOAUTO";
            // The worker's progress and completion handlers are wired here in code, not in the
            // designer.
            this.backgroundWorkerCopia.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorkerCopia_ProgressChanged);
            this.backgroundWorkerCopia.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorkerCopia_RunWorkerCompleted);
        }

        /// <summary>
        /// Any first parameter turns on automatic mode; a null one becomes "" through
        /// Convert.ToString, which then means the current group.
        /// </summary>
        public override bool _Init(object[] taParams)
        {
            if (taParams.Count() > 0)
            {
                _cGrupoEmpresa = Convert.ToString(taParams[0]);
                _Automatico = true;
            }

            return base._Init(taParams);
        }

        private void BackgroundWorkerCopia_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The form closes whether or not the run was cancelled; a cancelled run also shows a
            // warning first.
            if (e.Cancelled == true)
            {
                FUNCTIONS._MessageBox("El proceso de nuevo ejercicio ha sido cancelado por el usuario.", "Atención. Proceso cancelado", MessageBoxButtons.OK, MessageBoxIcon.Warning, null);
            }

            this.Close();
        }

        private void BackgroundWorkerCopia_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            int progress = e.ProgressPercentage;
            string message = (string)e.UserState;
            {
                // A report of 0 percent leaves the label and bar unchanged; the label text comes
                // from _TextStep, not from UserState.
                if (progress > 0)
                {
                    try
                    {
                        lblProgreso.Text = _oNuevoEjercicio._TextStep;
                        ewprogressProceso.Value = e.ProgressPercentage;
                    }
                    catch { }
                }
            }
            // Pumps pending window messages so the new label and bar values repaint.
            Application.DoEvents();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Only the manual mode checks for administrator rights; when they are missing, the
            // form closes before PrepararFormulario runs.
            if (_Automatico == false)
            {
                // Comprobar que se ejecuta como administrador
                if (FUNCTIONS.IsAdministrator() == false)
                {
                    FUNCTIONS._MessageBox("Debe ejecutar " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " con permisos de administrador para hacer una copia de seguridad. (Botón derecho: ejecutar como administrador)",
                        "Permisos administrador", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.Close();
                    return;
                }
            }
            PrepararFormulario();
        }

        private void PrepararFormulario()
        {
            lblProgreso.Text = "";
            // Must run before the title line, because it creates the _oGrupoEmpresa the title
            // reads.
            CambiarGrupoEmpresa();
            this.Text = this.Text + "    " + _oGrupoEmpresa._Codigo + " - " + _oGrupoEmpresa._Nombre;
        }

        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// While the worker runs, Yes only requests cancellation and disables the button so it
        /// cannot be sent twice; the completion handler closes the form.
        /// </summary>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            if (this.backgroundWorkerCopia.IsBusy == true)
            {
                if (FUNCTIONS._MessageBox("¿Desea cancelar el proceso de nuevo ejercicio actual?", "Cancelar proceso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.backgroundWorkerCopia.CancelAsync();
                    this.btDocCancelar1.Enabled = false;
                }
            }
            else
            {
                this.Close();
            }
        }

        private bool _EjecutarNuevoEjercicio(Config.eModo teModo = Config.eModo.Nuevo)
        {
            // This only runs in automatic mode when the requested group is already the open one.
            // In automatic mode an empty group code means the group currently open. Otherwise
            // nothing runs and the method returns false.
            if (_Automatico == true && (string.IsNullOrWhiteSpace(_cGrupoEmpresa) ? GrupoEmpresa._CodigoGrupoActual() : _cGrupoEmpresa) == GrupoEmpresa._CodigoGrupoActual())
            {
                // Message boxes are turned off for the duration of the run and turned back on once
                // _Execute returns.
                EW_GLOBAL.ValorEnClave_VarGlob("wl_nomessagebox", true);

                // The order matters: Config is reset before NuevoEjercicio is built, and the
                // documents are loaded and reviewed before FiltrarDocumentosAddons removes entries
                // from Config._dicDocumentos.
                Config._Inicializar();
                Config._VisualizandoEn = GrupoEmpConfig.VisualizarEn.Asistente;
                Config._EjecutandoAsistente = false;

                _oNuevoEjercicio = new CallaBex.S50.NuevoEjercicio.Clases.NuevoEjercicio(teModo, _Automatico);
                Config._CargarDocumentos();
                Config._RevisarDocumentos();
                FiltrarDocumentosAddons();

                _oNuevoEjercicio._Execute(this.backgroundWorkerCopia);

                EW_GLOBAL.ValorEnClave_VarGlob("wl_nomessagebox", false);
                return true;
            }
            return false;
        }

        private void frmNuevoEjercicioAuto_Shown(object sender, EventArgs e)
        {
            if (_Automatico == true)
            {
                this.Visible = true;
                this.btDocAceptar1.Visible = false;
                this.btDocCancelar1.Visible = false;

                string grupoEmpresa = string.IsNullOrWhiteSpace(_cGrupoEmpresa) ? GrupoEmpresa._CodigoGrupoActual() : _cGrupoEmpresa;
            
                // The return value is ignored; the form closes either way.
                _EjecutarNuevoEjercicio();
                this.Close();
            }
        }

        /// <summary>
        /// When the requested group equals the open one, it only builds _oGrupoEmpresa. Otherwise
        /// it switches to that group using its first company's code, or "" when the group has no
        /// companies.
        /// </summary>
        private void CambiarGrupoEmpresa()
        {
            string Empresa = "";
            string cGrupoActual = GrupoEmpresa._CodigoGrupoActual();
            string grupoEmpresa = string.IsNullOrWhiteSpace(_cGrupoEmpresa) ? GrupoEmpresa._CodigoGrupoActual() : _cGrupoEmpresa;
            _oGrupoEmpresa = new GrupoEmpresa(grupoEmpresa);
            if (cGrupoActual == grupoEmpresa)
                return;
            if (_oGrupoEmpresa._dtEmpresasGrupo != null && _oGrupoEmpresa._dtEmpresasGrupo.Rows.Count > 0)
                Empresa = Convert.ToString(_oGrupoEmpresa._dtEmpresasGrupo.Rows[0]["codigo"]);
            GrupoEmpresaSel oGrupos = new GrupoEmpresaSel();
            oGrupos._CambiarGrupo(grupoEmpresa, Empresa);
        }

        private void FiltrarDocumentosAddons()
        {
            // Removes from Config._dicDocumentos each document whose _clave and _clavedoc match an
            // entry picked by the add-on loader. Null entries and keys that are missing from the
            // dictionary are skipped.
            List<IAperturaDocSeleccionar> _listDocSelect = new List<IAperturaDocSeleccionar>(); ;
            FiltrarDocumentosAddonsGet(out _listDocSelect);
            if (_listDocSelect == null || !_listDocSelect.Any())
                return;
            foreach (IAperturaDocSeleccionar doc in _listDocSelect)
            {
                if (doc == null) continue;
                List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle> lstDocumentos = new List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle>();
                // TryGetValue replaces the empty list created above with the dictionary's own
                // list, so RemoveAll changes Config directly.
                if (Config._dicDocumentos.TryGetValue(doc._clave, out lstDocumentos))
                {
                    lstDocumentos.RemoveAll(x => x._clave == doc._clave && x._clavedoc == doc._clavedoc);
                }
            }
        }

        /// <summary>
        /// Gathers detail documents only from transfer items whose _PresentarDetalle, _Traspasar
        /// and _PresentarDetalleDoc are all 1. The add-on loader then fills the output list, and
        /// any log messages it returns are appended to Config._listMsgLogDocumentos.
        /// </summary>
        private void FiltrarDocumentosAddonsGet(out List<IAperturaDocSeleccionar> lista)
        {
            lista = new List<IAperturaDocSeleccionar>();
            List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle> _lstDocumentosDetalle = new List<CallaBex.S50.NuevoEjercicio.Interficies.IDocDetalle>();
            foreach (var item in Config._GrupoEmpConfig._TraspasoDatos._Items)
            {
                if (item._PresentarDetalle == 1 && item._Traspasar == 1 && item._PresentarDetalleDoc == 1)
                {
                    var lstDocs = Config._ObtenerDocumentosDetalle(item._Clave);
                    if (lstDocs != null)
                        _lstDocumentosDetalle.AddRange(lstDocs);
                }
            }

            List<string> _listmsglog = new List<string>();
            if (_lstDocumentosDetalle != null && _lstDocumentosDetalle.Any())
                Functions._CargarDatosTraspasarAddonsLista(_lstDocumentosDetalle, true, ref lista, ref _listmsglog);

            if (_listmsglog != null && _listmsglog.Any())
                Config._listMsgLogDocumentos.AddRange(_listmsglog);
        }
    }
}
