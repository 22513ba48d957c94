/*
 * Shows a list of walkthrough or news user controls in a popup. With more than one control, each
 * goes on its own tab page in ewTabGeneral with the control kept in the page's Tag; a single
 * control is docked straight into ewPanelCentral. The fields _oUserControlSeleccionado,
 * _nPasoSeleccionado, _nNoticiaSeleccionada and _nTotalNoticias are shared by the arrow images,
 * the step indicators, tab changes and the window title. The constructor requires a non-empty
 * list, and OnLoad builds the tabs before it hooks events and sizes the footer. On the "PANTALLA0"
 * screen, closing is cancelled while a news control is neither read nor archived, and Ctrl+Shift+D
 * toggles the footer and this check.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.objetos;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.images;
using brinoria.images.Properties;
using brinoria.ewbase.UserControls;
using CallaBex.Onboarding.Interfaces;
using brinoria.@global;
using brinoria.nortatro.UserControls;

namespace brinoria.ewbase.Forms
{
    /// <summary>
    /// Ventana Emergente para mostrar Noticias indicando el Paso en el que estamos
    /// </summary>
    public partial class frmWalktrhoughs : FormSalir
    {
        /// <summary>
        /// True only when the screen name is exactly "FRMNPS", compared case-sensitively. The
        /// non-short-circuit &amp; evaluates both sides, but comparing null with "FRMNPS" is simply
        /// false, so a null name yields false.
        /// </summary>
        bool _lEsFRMNPS => _cPantallaNoticias != null & _cPantallaNoticias == "FRMNPS";

        /// <summary>
        /// Eventos que se ponen a escuchar una vez el form es completamente cargado
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            // _CrearTabs must run before RefrescarTextTotalNoticias because it sets
            // _nTotalNoticias. Events are hooked after the tabs exist, and ConfigurarForm then
            // sizes the footer row from _lPanelSalir and _lEsFRMNPS.
            base.OnLoad(e);
            AsignarTooltips();
            _CrearTabs();
            RefrescarTextTotalNoticias();
            SubscripcionEventos();
            ConfigurarForm();
        }

        /// <summary>
        /// Asigna los tooltips a los controles del formulario.
        /// </summary>
        private void AsignarTooltips()
        {
            ewButtonAnterior._Tooltip = "Paso anterior";
            ewButtonSiguiente._Tooltip = "Paso siguiente";
            ewButtonSalir._Tooltip = "Salir";
            // The arrow images get their tooltips from a local ewToolTip, while the buttons take
            // theirs through their own _Tooltip property.
            ewToolTip toolTip = new ewToolTip();
            toolTip.SetToolTip(ewImagenSiguiente, "Avanzar al siguiente paso");
            toolTip.SetToolTip(ewImagenAnterior, "Volver al paso anterior");
        }

        /// <summary>
        /// Gestiona la visibilidad de las imágenes de desplazamiento entre pasos.
        /// </summary>
        private void ImagenesDesplazamientoPasos()
        {
            // Both arrow images are loaded together, so checking only ewImagenAnterior.Image is
            // enough to load the resources once. A control with one step never loads them, and
            // VisibilidadImagenes keeps both hidden in that case.
            if (_oUserControlSeleccionado._NumeroPasos > 1 && ewImagenAnterior.Image == null)
            {
                ewImagenAnterior.Image = Resources.desplazar_izquierda;
                ewImagenSiguiente.Image = Resources.desplazar_derecha;
            }
            VisibilidadImagenes();
        }

        /// <summary>
        /// Collapses the two 60-pixel side columns that hold the arrow images, so the centre column
        /// takes the full width when no news has more than one step.
        /// </summary>
        private void OcultarRowsPasos()
        {
            ewtablelayoutpanelCentral.ColumnStyles[0].Width = 0;
            ewtablelayoutpanelCentral.ColumnStyles[2].Width = 0;
        }

        /// <summary>
        /// Case-insensitive check, so "pantalla0" also matches. ToUpper expects _cPantallaNoticias
        /// to be non-null.
        /// </summary>
        bool _lPantalla0 => _cPantallaNoticias.ToUpper() == "PANTALLA0";

        private void RefrescarTextTotalNoticias()
        {
            // The title counter is used only on the PANTALLA0 screen. For example, the second of
            // three tabs gives "Noticias que te pueden interesar (2/3)", and a total of 0 drops
            // the counter.
            if (!_lPantalla0) return;
            string cCount = string.Empty;
            if (_nTotalNoticias > 0)
            {
                cCount = string.Format(" ({0}/{1})", _nNoticiaSeleccionada, _nTotalNoticias);
            }
            this.Text = "Noticias que te pueden interesar" + cCount;
        }

        /// <summary>
        /// Controla la visibilidad de las imágenes según el paso actual.
        /// </summary>
        private void VisibilidadImagenes()
        {
            // Example: with 3 steps, step 1 shows only the next image, step 3 shows only the
            // previous one, and step 2 shows both. With a single step, both are hidden.
            ewImagenAnterior.Visible = _oUserControlSeleccionado._NumeroPasos > 1 && _oUserControlSeleccionado._Paso > 1;
            ewImagenSiguiente.Visible = _oUserControlSeleccionado._NumeroPasos > 1 && _oUserControlSeleccionado._Paso < _oUserControlSeleccionado._NumeroPasos;
        }

        /// <summary>
        /// Suscribe los eventos necesarios.
        /// </summary>
        private void SubscripcionEventos()
        {
            // The image clicks are always hooked, but KeyDown and FormClosing are hooked only off
            // the FRMNPS screen. CancelarSubscripcionEventos removes all four anyway, because
            // removing a handler that was never added does nothing.
            ewImagenAnterior.Click += EwImagenPasoAnterior_Click;
            ewImagenSiguiente.Click += EwImagenPasoSiguiente_Click;
            if (!_lEsFRMNPS)
            {
                this.KeyDown += FrmWalktrhoughs_KeyDown;
                this.FormClosing += FrmWalktrhoughs_FormClosing;
            }
        }

        /// <summary>
        /// Cancela las suscripciones a eventos previamente realizadas.
        /// </summary>
        private void CancelarSubscripcionEventos()
        {
            ewImagenAnterior.Click -= EwImagenPasoAnterior_Click;
            ewImagenSiguiente.Click -= EwImagenPasoSiguiente_Click;
            this.KeyDown -= FrmWalktrhoughs_KeyDown;
            this.FormClosing -= FrmWalktrhoughs_FormClosing;
        }
        private void FrmWalktrhoughs_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here keeps the form open whenever ValidNoticias has refused the close and
            // shown its warning.
            if (!ValidNoticias())
            {
                e.Cancel = true;
            }
        }
        private void FrmWalktrhoughs_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Shift+D flips the footer on or off. While the footer is shown, the close
            // validation is off; a second press restores both.
            if (e.Control && e.Shift && e.KeyCode == Keys.D)
            {
                _lPanelSalir = !_lPanelSalir;
                _lValidFormClosing = !_lPanelSalir;
                ConfigurarForm();
            }
        }

        private bool ValidNoticias()
        {
            // The check is bypassed while the application is shutting down, while the form is
            // hidden, and after _lValidFormClosing was cleared by the shortcut or by removing the
            // last news.
            if (EW_GLOBAL._CerrandoAplicacion || !this.Visible || !_lValidFormClosing) return true;
            if (!_lPantalla0) return true;
            bool lValidForm = true;

            // Computed before the loop because it is used only to choose the plural wording of the
            // warning.
            bool lEsVariasNoticias = _nTotalNoticias > 1;

            // In tab mode, the loop stops at the first news that is neither read nor archived.
            // Tags that are not news controls leave the earlier result in place. Without tabs,
            // only the selected control is checked.
            if (ewTabGeneral.TabPages.Count > 0)
            {
                foreach (TabPage oPage in ewTabGeneral.TabPages)
                {
                    if (oPage.Tag is UserControlWalktrhoughsNoticia)
                    {
                        lValidForm = NoticiaLeidaORemember((UserControlWalktrhoughsNoticia)oPage.Tag);
                    }


                    if (!lValidForm) break;
                }
            }
            else
            {
                lValidForm =
                NoticiaLeidaORemember(this._oUserControlSeleccionado);
            }

            if (!lValidForm)
            {
                // With several news, "s" is appended to "la", "noticia" and "leída", which gives
                // "las noticias ... leídas".
                string cGenero = string.Empty;
                if (lEsVariasNoticias)
                {
                    cGenero = "s";
                }
                FUNCTIONS._MessageBox("Para cerrar la pantalla debe marcar la" + cGenero +
                    " noticia" + cGenero +
                   " como leída" + cGenero +
                       " o configurar un recordadatorio para más tarde.",
                System.Windows.Forms.MessageBoxButtons.OK, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
            }
            return lValidForm;
        }

        private bool NoticiaLeidaORemember(IUserControlWalktrhoughs toControl)
        {
            // Controls that are not news controls always pass; a news passes when _Leida or
            // _Archivada is set.
            bool lValidForm = true;
            if (toControl is UserControlWalktrhoughsNoticia)
            {
                UserControlWalktrhoughsNoticia ouc = (UserControlWalktrhoughsNoticia)toControl;
                lValidForm = ouc._Leida || ouc._Archivada;
            }

            return lValidForm;
        }

        private void EwImagenPasoSiguiente_Click(object sender, EventArgs e)
        {
            // Si hay más de un paso y no es el último, seleccionar el siguiente paso.
            if (_oUserControlSeleccionado._NumeroPasos > 1 && _oUserControlSeleccionado._Paso < _oUserControlSeleccionado._NumeroPasos)
            {
                // This moves the selected control's own step, based on its _Paso, rather than
                // going through the form's _SeleccionarPaso. The guard matches the rule
                // VisibilidadImagenes uses to show this image.
                _oUserControlSeleccionado._SeleccionarPaso(_oUserControlSeleccionado._Paso + 1);
                VisibilidadImagenes(); // Actualizar la visibilidad de las imágenes.
            }
        }

        private void EwImagenPasoAnterior_Click(object sender, EventArgs e)
        {
            // Si hay más de un paso y no es el primero, seleccionar el paso anterior.
            if (_oUserControlSeleccionado._NumeroPasos > 1 && _oUserControlSeleccionado._Paso > 1)
            {
                // Same as the forward case, with the lower bound at step 1.
                _oUserControlSeleccionado._SeleccionarPaso(_oUserControlSeleccionado._Paso - 1);
                VisibilidadImagenes(); // Actualizar la visibilidad de las imágenes.
            }
        }


        #region Tabs
        /// <summary>
        /// Crea las pestañas en función de los controles de usuario proporcionados.
        /// </summary>
        private void _CrearTabs()
        {
            // Set from every added control and later stored in _lNoticiasConPasos, where it
            // decides whether the side columns collapse and which minimum width _SetSize uses.
            bool lNoticiasConPasos = false; // Indica si alguna noticia tiene pasos.
            int i = 1;
            _nTotalNoticias = 0;
            UserControl oControl;
            // Si hay más de un control, crear una pestaña para cada uno.
            if (_oUserControls.Count > 1)
            {
                // Multi-control path: each entry that is a UserControl gets its own tab page.
                // Other entries are skipped and are not counted in _nTotalNoticias.
                ewTabGeneral.Visible = true;
                foreach (IUserControlWalktrhoughs oUserControl in _oUserControls)
                {
                    if (oUserControl is UserControl)
                    {
                        string cTitulo = oUserControl._Titulo;
                        // Tab captions are cut to their first 50 characters; a 70-character title
                        // keeps characters 0–49.
                        if (cTitulo.Length > 50)
                        {
                            cTitulo = cTitulo.Substring(0, 50);
                        }

                        TabPage tab = new TabPage(cTitulo); // Crear una nueva pestaña.
                        oControl = (UserControl)oUserControl;
                        oControl.Dock = DockStyle.Fill;
                        // The Tag is how ValidNoticias, ewTabGeneral_SelectedIndexChanged and the
                        // archive or delete handler get the control back from a page.
                        tab.Tag = oControl;
                        tab.Controls.Add(oControl); // Agregar el control a la pestaña.

                        ewTabGeneral.TabPages.Add(tab); // Agregar la pestaña al control de pestañas.

                        SubscripcionEventoClickNoticia(oUserControl);
                        lNoticiasConPasos = lNoticiasConPasos || oUserControl._NumeroPasos > 1;
                    }
                    i++;
                }
                // The total is taken from the pages actually added, not from the list length.
                _nTotalNoticias = ewTabGeneral.TabPages.Count;
                ewPanelCentral.Controls.Add(ewTabGeneral);
            }
            else
            {
                ewTabGeneral.Visible = false;
                // Single-control path. The cast expects the only entry to be a UserControl.
                oControl = (UserControl)_oUserControls.First();
                oControl.Dock = DockStyle.Fill;
                ewPanelCentral.Controls.Add(oControl);
                // Suscribir el evento de clic a la noticia
                var ouco = (IUserControlWalktrhoughs)oControl;
                SubscripcionEventoClickNoticia(ouco);
                _nTotalNoticias = 1;
                lNoticiasConPasos = ouco._NumeroPasos > 1;
                // On PANTALLA0 this gives a "(1/1)" suffix, because _nNoticiaSeleccionada starts
                // at 1.
                RefrescarTextTotalNoticias();
            }
            // Stored before _SetSize, which reads it to choose the minimum width.
            _lNoticiasConPasos = lNoticiasConPasos;
            // The first list entry becomes the selected control at step 1, which also sets up the
            // step indicators, the buttons and the title.
            _SetUserControlSelected(_oUserControls.First());
            _ControlButtons();
            ImagenesDesplazamientoPasos();
            if (!lNoticiasConPasos)
            {
                OcultarRowsPasos();
            }
            // Sizes the form from the widest and the tallest control separately. Controls of
            // 500x300 and 600x250 give 600x320 after the extra 20.
            _SetSize(new Size(_oUserControls.Select(f => f._Size.Width).Max(), _oUserControls.Select(f => f._Size.Height).Max() + 20));
        }

        /// <summary>
        /// Enlaza el evento de hacer click en una noticia del UserControl de esta ventana 
        /// </summary>
        /// <param name="toUserControlWalktrhoughs"></param>
        private void SubscripcionEventoClickNoticia(IUserControlWalktrhoughs toUserControlWalktrhoughs)
        {
            // Only news controls raise these two events; other walkthrough controls are never
            // listened to.
            if (toUserControlWalktrhoughs is UserControlWalktrhoughsNoticia)
            {
                UserControlWalktrhoughsNoticia ouc = (UserControlWalktrhoughsNoticia)toUserControlWalktrhoughs;
                ouc._Click_Noticia += FrmWalktrhoughs__Click_Noticia;
                ouc._Click_Paso += FrmWalktrhoughs__Click_Paso;
            }
        }

        private void FrmWalktrhoughs__Click_Paso(int tnPaso)
        {
            // Records the step chosen inside the control and refreshes the arrow images. The
            // control's step is not changed from here.
            _nPasoSeleccionado = tnPaso;
            ImagenesDesplazamientoPasos();
        }

        private void FrmWalktrhoughs__Click_Noticia(AccionNoticia teAccionNoticia)
        {
            // Only archive and delete remove a news from the form; every other action is ignored
            // here.
            if (teAccionNoticia == AccionNoticia.ArchivarNoticia || teAccionNoticia == AccionNoticia.BorrarNoticia)
            {
                if (ewTabGeneral.TabPages.Count > 0)
                {
                    var oCurrentTabPage = ewTabGeneral.SelectedTab;
                    // The handlers are detached from the news being removed. When it is the last
                    // tab, validation is switched off so Close is not blocked by ValidNoticias.
                    if (_oUserControlSeleccionado is UserControlWalktrhoughsNoticia)
                    {
                        UserControlWalktrhoughsNoticia oUCWalkthroughsNoticia = ((UserControlWalktrhoughsNoticia)_oUserControlSeleccionado);
                        oUCWalkthroughsNoticia._Click_Noticia -= FrmWalktrhoughs__Click_Noticia;
                        oUCWalkthroughsNoticia._Click_Paso -= FrmWalktrhoughs__Click_Paso;
                        if (ewTabGeneral.TabPages.Count <= 1)
                        {
                            _lValidFormClosing = false;
                            Close();
                            return;
                        }
                    }

                    // Clamps the 1-based counter so it never exceeds the page count.
                    if (_nNoticiaSeleccionada > ewTabGeneral.TabPages.Count)
                    {
                        _nNoticiaSeleccionada = ewTabGeneral.TabPages.Count;
                    }
                    int nOldSelected = ewTabGeneral.SelectedIndex;
                    TabPage oNewSelectedTabPage = null;
                    // The neighbour to select is the previous tab, or the next one when the first
                    // tab is removed. Removing index 2 of 3 selects index 1, and removing index 0
                    // selects index 1.
                    if (nOldSelected > 0)
                    {
                        oNewSelectedTabPage = ewTabGeneral.TabPages[nOldSelected - 1];
                    }
                    else
                    {
                        oNewSelectedTabPage = ewTabGeneral.TabPages[nOldSelected + 1];
                    }
                    // Selection moves to the neighbour before the current page is removed, so the
                    // form never points at the page being dropped.
                    _SetUserControlSelected(oNewSelectedTabPage?.Tag as IUserControlWalktrhoughs);

                    ewTabGeneral.TabPages.Remove(oCurrentTabPage);
                    // Keeps the title counter in step with the removal. For example, "(2/3)"
                    // becomes ".../2".
                    this._nTotalNoticias -= 1;
                    RefrescarTextTotalNoticias();
                    VisibilidadImagenes();
                }
                else
                {
                    // Without tabs, the single news was the only content, so the form closes with
                    // validation off.
                    _lValidFormClosing = false;
                    this.Close();
                }
            }
        }


        #endregion //Tabs

        /// <summary>
        /// Inicializa los atributos necesarios en el constructor.
        /// </summary>
        public frmWalktrhoughs(List<IUserControlWalktrhoughs> toUserControls)
        {
            // Set before InitializeComponent so it is never null for _lPantalla0. This constructor
            // leaves the screen-specific behaviour for "FRMNPS" and "PANTALLA0" off.
            _cPantallaNoticias = string.Empty;
            InitializeComponent();

            // Configuración de columnas y estilos iniciales.
            ewtablelayoutpanelCentral.ColumnStyles[0].Width = 60;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearAccesoDirecto = false;
            // The label's style properties are turned off before White is set directly on it.
            ewTituloPaso._PropiedadesDeEstilos._AplicarEstilos = false;
            ewTituloPaso.ForeColor = Color.White;
            if (toUserControls != null && toUserControls.Count > 0)
            {
                _oUserControls = toUserControls; // Asignar los controles de usuario.
            }
            else
            {
                // A null or empty list is rejected here, because _CrearTabs calls First() and
                // Max() on it.
                throw new Exception("Debe indicar una lista con algun IUserControlWalktrhoughs");
            }
        }

        /// <summary>
        /// Inicializa los atributos necesarios en el constructor.
        /// </summary>
        public frmWalktrhoughs(List<IUserControlWalktrhoughs> toUserControls, string tcPantallaNoticias)
        {
            // The screen name chosen here switches the behaviour: "FRMNPS" enables step titles and
            // button styling, and "PANTALLA0" enables the title counter and the close check.
            _cPantallaNoticias = tcPantallaNoticias;
            InitializeComponent();

            // Configuración de columnas y estilos iniciales.
            ewtablelayoutpanelCentral.ColumnStyles[0].Width = 60;
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearAccesoDirecto = false;
            ewTituloPaso._PropiedadesDeEstilos._AplicarEstilos = false;
            ewTituloPaso.ForeColor = Color.White;
            if (toUserControls != null && toUserControls.Count > 0)
            {
                _oUserControls = toUserControls; // Asignar los controles de usuario.
            }
            else
            {
                throw new Exception("Debe indicar una lista con algun IUserControlWalktrhoughs");
            }
        }

        private void ConfigurarForm()
        {
            // Row 1 of the outer table is the footer holding the buttons. A height of 60 shows it
            // and 0 hides it.
            this.ewtablelayoutpanel1.RowStyles[1].Height = (_lPanelSalir || _lEsFRMNPS) ? 60 : 0;
        }

        /// <summary>
        /// Maneja el evento para retroceder al paso anterior.
        /// </summary>
        private void ewButtonAnterior_Click(object sender, EventArgs e)
        {
            // No bounds check here. _SeleccionarPaso receives the decremented value as is.
            _nPasoSeleccionado--;
            _SeleccionarPaso(_nPasoSeleccionado);
        }

        /// <summary>
        /// Maneja el evento para avanzar al siguiente paso.
        /// </summary>
        private void ewButtonSiguiente_Click(object sender, EventArgs e)
        {
            // No bounds check here. _SeleccionarPaso receives the incremented value as is.
            _nPasoSeleccionado++;
            _SeleccionarPaso(_nPasoSeleccionado);
        }

        /// <summary>
        /// Selecciona el paso especificado y actualiza la interfaz en consecuencia.
        /// </summary>
        private void _SeleccionarPaso(int tnPaso)
        {
            // Actualiza los iconos de los pasos visuales, resaltando el seleccionado.
            int i = 1;
            // Indicator images are numbered from 1 in child order. i advances for every child,
            // even non-images. With tnPaso 2, the second child gets the selected image.
            _nPasoSeleccionado = tnPaso;
            foreach (Control oControl in ewFlowLayoutPasos.Controls)
            {
                if (oControl is ewImagen)
                {
                    ((ewImagen)oControl).Image = (Image)(i == tnPaso ? Resources.selector_desktop_selected : Resources.selector_desktop);
                }
                i++;
            }

            // The control moves to the new step first, and then the buttons, arrows and title are
            // refreshed from it.
            _oUserControlSeleccionado._SeleccionarPaso(tnPaso); // Cambiar el paso en el control seleccionado.
            _ControlButtons();
            ImagenesDesplazamientoPasos(); // Actualiza las imágenes de Anterior/Siguiente.

            // FRMNPS shows the step's own title, and other screens show the news counter.
            if (_lEsFRMNPS)
            {
                Text = _oUserControlSeleccionado._GetTituloPaso(tnPaso);
            }
            else
            {
                RefrescarTextTotalNoticias();
            }
        }

        private void ewTabGeneral_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 1-based position of the selected tab. IndexOf returns -1 when nothing is selected,
            // which gives 0.
            _nNoticiaSeleccionada = ewTabGeneral.TabPages.IndexOf(ewTabGeneral.SelectedTab) + 1;
            // Switching tabs always restarts the new control at step 1, because the default step
            // argument is 0.
            _SetUserControlSelected(ewTabGeneral.SelectedTab?.Tag as IUserControlWalktrhoughs);
            ImagenesDesplazamientoPasos();
        }

        /// <summary>
        /// Define el control de usuario seleccionado y actualiza su configuración.
        /// </summary>
        private void _SetUserControlSelected(IUserControlWalktrhoughs toUserControlWalktrhoughs, int tnPasoSeleccionado = 0)
        {
            // A null control, such as a page whose Tag is not a walkthrough control, leaves the
            // current selection unchanged.
            if (toUserControlWalktrhoughs != null)
            {
                // Any value of 0 or less, including the default, means step 1.
                if (tnPasoSeleccionado > 0)
                {
                    _nPasoSeleccionado = tnPasoSeleccionado; // Asignar un paso específico si se indica.
                }
                else
                {
                    _nPasoSeleccionado = 1; // Por defecto, inicia en el primer paso.
                }
                // The control is stored before _CreateBalls and _SeleccionarPaso, because both
                // read _oUserControlSeleccionado.
                _oUserControlSeleccionado = toUserControlWalktrhoughs; // Guardar el control seleccionado.
                _CreateBalls(_oUserControlSeleccionado); // Crear bolitas representativas para los pasos.
                _oUserControlSeleccionado._Seleccionado(_nPasoSeleccionado); // Llamar al método de selección en el control.

                _SeleccionarPaso(_nPasoSeleccionado); // Seleccionar el paso inicial.
            }
        }

        /// <summary>
        /// Crea bolitas visuales para representar los pasos del control seleccionado.
        /// </summary>
        private void _CreateBalls(IUserControlWalktrhoughs toUserControlSeleccionado)
        {
            // Indicators are built only for more than one step, and only news controls build their
            // own. The arrow images are refreshed in every case.
            if (toUserControlSeleccionado._NumeroPasos > 1) // Si hay más de un paso, crearlos.
            {
                if (toUserControlSeleccionado is UserControlWalktrhoughsNoticia)
                {
                    ((UserControlWalktrhoughsNoticia)toUserControlSeleccionado)._CreateBalls();
                }

                _ControlButtons(); // Actualizar los botones.
            }
            ImagenesDesplazamientoPasos();
        }

        /// <summary>
        /// Centra las bolitas en su contenedor.
        /// </summary>
        private void _CenterBalls(IUserControlWalktrhoughs toUserControlSeleccionado)
        {
            // Each step takes 19 pixels. With 5 steps the width is 95, which in a 222x60 panel
            // with height 23 gives x = 63 and y = 18.
            ewFlowLayoutPasos.Size = new Size(toUserControlSeleccionado._NumeroPasos * 19, ewFlowLayoutPasos.Size.Height);
            int x = (ewPanelBolitas.Width - ewFlowLayoutPasos.Width) / 2;
            int y = (ewPanelBolitas.Height - ewFlowLayoutPasos.Height) / 2;
            ewFlowLayoutPasos.Location = new Point(x, y); // Ajustar la posición.
        }

        /// <summary>
        /// Maneja los eventos de clic en las bolitas de paso.
        /// </summary>
        private void LoImage_Click(object sender, EventArgs e)
        {
            // The image's Tag holds its step number, which Convert.ToInt32 turns into the step to
            // select.
            ewImagen oewImagen = (ewImagen)sender;
            _SeleccionarPaso(Convert.ToInt32(oewImagen.Tag)); // Seleccionar el paso según la bolita seleccionada.
        }

        /// <summary>
        /// Ajusta el tamaño del formulario en función del contenido.
        /// </summary>
        private void _SetSize(Size toSize)
        {
            // Content 600x320 with a 60-pixel footer and a 1-pixel header gives 690 x 411: the
            // width adds 10 + 80, and the height adds the footer, the header and 30.
            const int ANCHO_MARGEN_HORIZONTAL = 10;
            Size = new Size(toSize.Width + ANCHO_MARGEN_HORIZONTAL + 80, toSize.Height + ewPanelPie.Height + ewpanel1.Height + 30);

            var loScreen = Screen.FromControl(this);

            if (loScreen != null)
            {
                // Centres the window using the size of the working area of the screen that holds
                // the form.
                Location = new Point((loScreen.WorkingArea.Width - this.Size.Width) / 2, (loScreen.WorkingArea.Height - Size.Height) / 2);
            }
            // The minimum height follows the form height but is capped at 600. The minimum width
            // is 788 when a news has steps and 720 otherwise.
            int nMaxHeigthUI = Size.Height > 600 ? 600 : Size.Height;
            if(_lNoticiasConPasos)
            {
                this.MinimumSize = new Size(788, nMaxHeigthUI);
            }else{
                this.MinimumSize = new Size(720, nMaxHeigthUI);
            }
        }

        /// <summary>
        /// Cierra el formulario con el botón de salir.
        /// </summary>
        private void ewButtonSalir_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form, and FormClosing can still cancel
            // it through ValidNoticias.
            DialogResult = DialogResult.OK;
        }

        private void frmWalktrhoughs_SizeChanged(object sender, EventArgs e)
        {
        }

        private void _ControlButtons()
        {
            // Only on FRMNPS does the exit button copy every style setting from ewButtonSiguiente.
            if (!_lEsFRMNPS) return;

            _ControlExitButton(ewButtonSiguiente);
        }

        private void _ControlExitButton(ewbutton toButton)
        {
            ewButtonSalir._PropiedadesDeEstilos._AnguloDegradado = toButton._PropiedadesDeEstilos._AnguloDegradado;
            ewButtonSalir._PropiedadesDeEstilos._AplicarEstilos = toButton._PropiedadesDeEstilos._AplicarEstilos;
            ewButtonSalir._PropiedadesDeEstilos._ColorBorde = toButton._PropiedadesDeEstilos._ColorBorde;
            ewButtonSalir._PropiedadesDeEstilos._ColorDisabled = toButton._PropiedadesDeEstilos._ColorDisabled;
            ewButtonSalir._PropiedadesDeEstilos._ColorFondoClaro = toButton._PropiedadesDeEstilos._ColorFondoClaro;
            ewButtonSalir._PropiedadesDeEstilos._ColorFondoClaroMouseDown = toButton._PropiedadesDeEstilos._ColorFondoClaroMouseDown;
            ewButtonSalir._PropiedadesDeEstilos._ColorFondoClaroMouseMove = toButton._PropiedadesDeEstilos._ColorFondoClaroMouseMove;
            ewButtonSalir._PropiedadesDeEstilos._ColorFondoOscuro = toButton._PropiedadesDeEstilos._ColorFondoOscuro;
            ewButtonSalir._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = toButton._PropiedadesDeEstilos._ColorFondoOscuroMouseDown;
            ewButtonSalir._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = toButton._PropiedadesDeEstilos._ColorFondoOscuroMouseMove;
            ewButtonSalir._PropiedadesDeEstilos._ColorFuente = toButton._PropiedadesDeEstilos._ColorFuente;
            ewButtonSalir._PropiedadesDeEstilos._ColorResalte = toButton._PropiedadesDeEstilos._ColorResalte;
            ewButtonSalir._PropiedadesDeEstilos._ColorTransparenteImagen = toButton._PropiedadesDeEstilos._ColorTransparenteImagen;
            ewButtonSalir._PropiedadesDeEstilos._ColorUnderlineEntering = toButton._PropiedadesDeEstilos._ColorUnderlineEntering;
            ewButtonSalir._PropiedadesDeEstilos._ColorUnderlineSelected = toButton._PropiedadesDeEstilos._ColorUnderlineSelected;
            ewButtonSalir._PropiedadesDeEstilos._DistanciaDegradado = toButton._PropiedadesDeEstilos._DistanciaDegradado;
            ewButtonSalir._PropiedadesDeEstilos._EstiloDeBorde = toButton._PropiedadesDeEstilos._EstiloDeBorde;
            ewButtonSalir._PropiedadesDeEstilos._EstiloDeBoton = toButton._PropiedadesDeEstilos._EstiloDeBoton;
            ewButtonSalir._PropiedadesDeEstilos._RadioRedondeo = toButton._PropiedadesDeEstilos._RadioRedondeo;
        }

        /// <summary>
        /// Toggled by Ctrl+Shift+D. It shows the footer and, through _lValidFormClosing, disables
        /// the close check.
        /// </summary>
        private bool _lPanelSalir = false;

        private bool _lNoticiasConPasos = false;
        /// <summary>
        /// 1-based index of the selected tab, used in the title counter.
        /// </summary>
        private int _nNoticiaSeleccionada = 1;
        private int _nTotalNoticias = 1;
        private int _nPasoSeleccionado = 1; // Paso actualmente seleccionado.

        private List<IUserControlWalktrhoughs> _oUserControls; // Lista de controles de usuario para mostrar.
        private IUserControlWalktrhoughs _oUserControlSeleccionado = null;
        /// <summary>
        /// Cleared before any programmatic close so ValidNoticias lets the form close.
        /// </summary>
        bool _lValidFormClosing = true;
        /// <summary>
        /// Screen name that selects the FRMNPS or PANTALLA0 behaviour.
        /// </summary>
        string _cPantallaNoticias = string.Empty;
    }
}
