/*
 * Manages add-on tab pages and the contextual-help (onboarding) flow of the base form. The
 * document and refresh helpers call into add-on controls through `dynamic` and, in the test flag
 * or debugger case, show errors in a message box instead of letting them propagate.
 * `AyudaOnBoarding` checks the company-wide and user switches, then loads the help on a
 * `BackgroundWorker`. The worker hands an `oResultadoAyuda` to the completion handler, which
 * stores it in `_oResultadoAyuda`. That stored result drives the help button, the news/walkthrough
 * screen on PANTALLA0 and the display of `_FormSagePanel`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;

namespace brinoria.formul
{
    public partial class FormBase : System.Windows.Forms.Form , IFormBase
    {
        public void _ControlRefresh(Control toControl, bool tlChild = false)
        {
            if (toControl == null)
                return;

            // Both conditions must hold: the control implements `IAddonTabDoc` and its type
            // exposes a public `_Refresh` method; the call is then bound at run time.
            if (toControl is IAddonTabDoc && toControl.GetType().GetMethod("_Refresh") != null)
            {
                try
                {
                    ((dynamic)toControl)._Refresh();
                }
                catch (Exception loEx)
                {
                    // Errors are swallowed unless the `wl_prueva` global converts to true or a
                    // debugger is attached, so in normal use a failing add-on never interrupts the
                    // form.
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached)
                        _MessageBox("Se ha producido la siguiente incidencia en la ejecución del método Refresh del control " + toControl.Name + ": " + Environment.NewLine + Environment.NewLine + loEx.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            ControlRefreshRecursive(toControl, false);
        }

        /// <summary>
        /// Calls `_ControlDocumento` on each direct child, which recurses again, so the document
        /// reaches every descendant of the container.
        /// </summary>
        private void ControlDocumentoRecursive(Control toContenedor, dynamic toDocumento, bool tlChild = false)
        {
            if (!toContenedor.HasChildren)
                return;

            foreach (Control loControl in toContenedor.Controls)
            {
                _ControlDocumento(loControl, toDocumento, tlChild);
            }
        }

        public void _ControlDocumento(Control toControl, dynamic toDocumento, bool tlChild = false)
        {
            if (toControl == null || toDocumento == null)
                return;

            // Unlike `_ControlRefresh`, either condition is enough, so any control with a public
            // `_Documento` member receives the document even if it is not an `IAddonTabDoc`.
            if (toControl is IAddonTabDoc || toControl.GetType().GetMember("_Documento").Length > 0)
            {
                try
                {
                    ((dynamic)toControl)._Documento = toDocumento;
                }
                catch (Exception loEx)
                {
                    if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prueva")) || System.Diagnostics.Debugger.IsAttached)
                        _MessageBox("Se ha producido la siguiente incidencia en la asignación del documento al control " + toControl.Name + ": " + Environment.NewLine + Environment.NewLine + loEx.Message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            ControlDocumentoRecursive(toControl, toDocumento, tlChild);
        }

        private bool AddonInsertarTabDocAddon(Control toControl, ref Control toControlContenedor)
        {
            bool llOk = false;
            ewtabcontrol loewtabcontrol = null;
            // Only the form's direct children are searched and the first `ewtabcontrol` wins; a
            // tab control nested in a panel is not found.
            foreach (Control loControl in Controls)
            {
                if (loControl is ewtabcontrol)
                {
                    loewtabcontrol = (ewtabcontrol)loControl;
                    break;
                }
            }
            // Without a tab control the method returns false and leaves `toControlContenedor`
            // unchanged, so the caller must keep its own container.
            if (loewtabcontrol != null)
            {
                Control loTabPage = AddonNuevaPaginaTabDoc(toControl, loewtabcontrol);
                ewFlowLayoutPanel loFLP = AddonNuevoFlowLayoutPanel();
                // `TabPages[0]` exists here because `AddonNuevaPaginaTabDoc` has just added a
                // page.
                loFLP.Size = loewtabcontrol.TabPages[0].Size;
                loFLP.Dock = DockStyle.Fill;

                loTabPage.Controls.Add(loFLP);
                loTabPage.Dock = DockStyle.Fill;

                // The caller receives the scrolling flow panel through the `ref` parameter and
                // places the add-on inside it. This method does not add `toControl` itself.
                toControlContenedor = loFLP;

                llOk = true;
            }
            return llOk;
        }

        private ewFlowLayoutPanel AddonNuevoFlowLayoutPanel()
        {
            return new ewFlowLayoutPanel()
            {
                AutoScroll = true,
                WrapContents = true
            };
        }

        private string AddonNombrePagina(ewtabcontrol toewtabcontrol)
        {
            string lcNombre = string.Empty;

            // The count is read before the new page is added, so a tab control with 3 pages yields
            // "AddonPagina3".
            lcNombre = "AddonPagina" + Convert.ToString(toewtabcontrol.TabPages.Count);
            return lcNombre;
        }

        private Control AddonNuevaPaginaTabDoc(Control toControl, ewtabcontrol toewtabcontrol)
        {
            Control loPagina = null;
            string lcNombreAddon = string.Empty;
            // The cast throws `InvalidCastException` if the control does not implement
            // `IAddonTabDoc`.
            var addonTabDoc = (IAddonTabDoc)toControl;

            loPagina = new ewTabPage();
            lcNombreAddon = toControl.Name;
            if (string.IsNullOrWhiteSpace(lcNombreAddon))
            {
                lcNombreAddon = AddonNombrePagina(toewtabcontrol);
            }
            loPagina.Name = lcNombreAddon;
            loPagina.Text = addonTabDoc._TituloPagina;
            toewtabcontrol.Controls.Add(loPagina);

            // A principal add-on page is moved to the front after being appended at the end.
            if (addonTabDoc._Principal)
            {
                ewTabPage loewTabPage = (ewTabPage)loPagina;
                CambiarIndiceTabpage(toewtabcontrol, loewTabPage, 0);
            }
            return loPagina;
        }

        private void CambiarIndiceTabpage(ewtabcontrol toewtabcontrol, ewTabPage toewTabPage, int tnNuevoIndice)
        {
            // The loop moves the page at index 0 to the end once for each position the target page
            // sits from the front. For example, A,B,C,D with D at index 3 becomes B,C,D,A, then
            // C,D,A,B, then D,A,B,C. The other pages keep their relative order, and a page not
            // found (index -1) causes no moves.
            int lnActualIndice = toewtabcontrol.TabPages.IndexOf(toewTabPage);

            for (int lnI = 0; lnI < lnActualIndice; lnI++)
            {
                ewTabPage loPaginaFinal = (ewTabPage)toewtabcontrol.TabPages[0];
                toewtabcontrol.TabPages.Remove(loPaginaFinal);
                toewtabcontrol.TabPages.Add(loPaginaFinal);
            }
        }

        private bool AyudaActiva()
        {
            // This per-user option overrides the global setting and disables help outright.
            if (Usuario._This._Opcesp("5004"))
                return false;

            bool llActiva = true;
            object loValor = EW_GLOBAL._GetVariable("wl_DesactivarOnBoarding");
            if (loValor != null)
            {
                try
                {
                    // A value that cannot be converted leaves help active.
                    llActiva = !Convert.ToBoolean(loValor);
                }
                catch (Exception)
                {
                }
            }
            return llActiva;
        }

        /// <summary>
        /// Subclasses can override this to pick a different help key; it defaults to the form's
        /// `_Pantalla`.
        /// </summary>
        protected virtual string _PantallaAyuda => _Pantalla;

        private void AyudaOnBoarding()
        {
            if (!IsDisposed && !Disposing && BarrasAyudaActivas())
            {
                // When help does not apply, the panel is shown at once. Otherwise it is shown only
                // from the completion handler, after the help lookup finishes.
                if (string.IsNullOrWhiteSpace(_PantallaAyuda) || !AyudaActiva() || botonayuda == eAyudaContextual.Desactivada)
                {
                    if (_FormSagePanel != null)
                    {
                        _FormSagePanel._Show(_ButtonsSagePanel, this);
                    }
                    return;
                }

                _oBackgroundWorker = new BackgroundWorker();
                _oBackgroundWorker.WorkerSupportsCancellation = true;
                _oBackgroundWorker.WorkerReportsProgress = false;
                _oBackgroundWorker.DoWork += new DoWorkEventHandler(_ExecuteRunWorkerAyuda);
                _oBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(_RunWorkerCompletedAyuda);
                _oBackgroundWorker.RunWorkerAsync();
            }
        }


        /// <summary>
        /// The result is cached in the global `wl_barras_ayuda_form`: true when the common VARIABLE
        /// table has no `NO_AYUDA` row. If the query fails nothing is cached, so the query runs
        /// again on the next call.
        /// </summary>
        private bool BarrasAyudaActivas()
        {
            DataTable lotablagruppal = new DataTable();

            if (!EW_GLOBAL._ContainsKey("wl_barras_ayuda_form"))
            {
                string lcNomVariable = DB.SQLDatabaseReal(GrupoEmpresa._DbComunesRealGrupoPripal(), "VARIABLE");
                if (DB.SQLExec($"SELECT VALOR FROM {lcNomVariable} WHERE VARIABLE = 'NO_AYUDA' ", ref lotablagruppal))
                {
                    EW_GLOBAL.ValorEnClave_VarGlob("wl_barras_ayuda_form", lotablagruppal.Rows.Count == 0);
                }
            }
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_barras_ayuda_form", true));
        }

        /// <summary>
        /// A value type carrying the worker's result to the UI thread through `e.Result`.
        /// </summary>
        public struct oResultadoAyuda
        {
            public bool _Ayuda { get; set; }
            public IOnBoardingController _OnBoardingController { get; set; }
            public IAyudaContextual _AyudaContextual { get; set; }
        }

        /// <summary>
        /// Runs on the worker thread. Help counts as available only when the controller exists, is
        /// not playing a video, and the loaded help has categories or news.
        /// </summary>
        private void _ExecuteRunWorkerAyuda(object sender, DoWorkEventArgs e)
        {
            var result = new oResultadoAyuda { _Ayuda = false };
            try
            {
                IOnBoardingController oc = FUNCTIONS._OnBoardingController();
                if (oc != null && !oc._PlayingVideo)
                {
                    IAyudaContextual c = new AyudaContextual(oc);
                    c._Load(_PantallaAyuda.ToUpper());
                    if (c != null)
                    {
                        if (c._Categorias.Count > 0 || c._NumeroTotalNoticias > 0)
                        {
                            result._OnBoardingController = oc;
                            result._AyudaContextual = c;
                            result._Ayuda = true;
                        }
                    }
                }
            }
            catch (Exception loEx)
            {
                // Exceptions are logged here, so the worker always completes with a result and
                // `e.Error` stays null.
                DB.Registrar_Error(loEx);
            }
            e.Result = result;
        }

        private void _RunWorkerCompletedAyuda(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled or failed run, or a form disposed meanwhile, is ignored, and the panel
            // is not shown then.
            if (!e.Cancelled && e.Error == null && !FormDisposed())
            {
                _oResultadoAyuda = (oResultadoAyuda)e.Result;
                if (_oResultadoAyuda._Ayuda)
                {
                    _BotonAyuda = eAyudaContextual.Si;
                }

                /* solo si hay noticias a presentar y hay alguna sin leer, presentar el fomulario de las noticias*/
                if (PresentarAyudaNuevasNoticias(_oResultadoAyuda) && EsPantalla0)
                {
                    _oResultadoAyuda._Ayuda = true;
                    if (_lPantalla0ShowAfterLogin && !_lPantalla0Showed && Ayuda_FormularioActivo())
                    {
                        _WalkthroughsPantalla0();
                    }
                }

                if (_FormSagePanel != null)
                {
                    _FormSagePanel._Show(_ButtonsSagePanel, this);
                }
            }
        }

        /// <summary>
        /// Reads the stored `_oResultadoAyuda` field, which the completion handler assigns just
        /// before calling this method.
        /// </summary>
        private bool PresentarAyudaNuevasNoticias(oResultadoAyuda toResultadoAyuda)
        {
            if (!_oResultadoAyuda._Ayuda)
            {
                return false;
            }
            // Unless the help is postponed until there are new unread news, any available help is
            // enough to present it.
            if (_oResultadoAyuda._AyudaContextual._PresentacionAyuda != Presentacion.PosponerPresentacionAyuda)
            {
                return true;
            }
            if (_oResultadoAyuda._AyudaContextual._NoticiasNuevasPendientesLeer > 0)
            {
                return true;
            }
            return false;
        }


        private bool EsPantalla0
        {
            get
            {
                // This is an exact, case-sensitive comparison with the help key.
                return _PantallaAyuda == "PANTALLA0";
            }
        }

        /// <summary>
        /// Presenta la pantalla de noticias + Walkthroughs, solo tendria que lanzarse en la pantalla0 despues de realizar el login, pero puede ser necesario en otras situaciones de forma controlada
        /// </summary>
        protected bool _WalkthroughsPantalla0()
        {
            // Set before any check, so a request made before the background result exists is
            // remembered by the completion handler.
            _lPantalla0ShowAfterLogin = true;

            if (EsPantalla0 && !FUNCTIONS._CanUseWebView(false))
            {
                return false;
            }
            if (!_oResultadoAyuda._Ayuda || !EsPantalla0 || _lPantalla0Showed)
            {
                return false;
            }
            // The screen is marked shown before the call, so re-entrant calls do nothing. The
            // call's return value then replaces the mark, so a failed display can be retried.
            _lPantalla0Showed = true;
            IOnBoardingController oc = FUNCTIONS._OnBoardingController();
            if (oc != null)
            {
                // This cast throws if the controller is not that concrete class.
                _lPantalla0Showed = ((OnBoardingControllerSage50)oc)._ShowWalkthroughs(_oResultadoAyuda._AyudaContextual);
                return _lPantalla0Showed;
            }
            return false;
        }

        /// <summary>
        /// Returns the top-left point for a help window of `toRectangle`'s size, near the form's
        /// top-right corner or, when the form's X is negative, relative to the screen centre.
        /// </summary>
        private Point CalculateLocationAyuda(Rectangle toRectangle)
        {
            Rectangle loScreenRectangle = Screen.PrimaryScreen.WorkingArea;
            Point loLocation = toRectangle.Location;

            int lnOffset = 20, lnOffsetY = 50;
            if (Location.X < 0)
            {
                loLocation.X = (loScreenRectangle.Width / 2) + (Size.Width / 2) - lnOffset;
                loLocation.Y = (loScreenRectangle.Height / 2) - (Size.Height / 2) + lnOffsetY;
            }
            else
            {
                // For example, a form at (100,100) that is 800 wide gives (880,150). With a
                // 300-wide box on a 1920-wide working area, this stays inside the screen.
                loLocation.X = Location.X + Size.Width - lnOffset;
                loLocation.Y = Location.Y + lnOffsetY;
            }

            // Right overflow is clamped 20 pixels from the right edge. For example, X 1880 with a
            // 300-wide box on 1920 becomes 1600. Bottom overflow centres the box vertically
            // instead.
            if (loLocation.X + toRectangle.Size.Width > loScreenRectangle.Width)
            {
                loLocation.X = loScreenRectangle.Width - lnOffset - toRectangle.Width;
            }

            if (loLocation.Y + toRectangle.Size.Height > loScreenRectangle.Height)
            {
                loLocation.Y = (loScreenRectangle.Height / 2) - (toRectangle.Height / 2);
            }

            return loLocation;
        }
    }
}
