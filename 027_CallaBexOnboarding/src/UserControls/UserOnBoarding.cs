/*
 * Hosts a help panel with three pages (Guía for content, Índice and Buscar) whose tab headers are
 * collapsed, so three custom radio buttons switch pages and raise _CambioPagina. Categories and
 * nodes come from an IAyudaContextual, and each page rebuilds its TableLayoutPanel from scratch
 * with one row per category header or node. Child nodes start as zero-height rows, recorded in
 * _lstEstadoNodos by panel name and parent id until ExpandirNodo fills them. Actions fired by
 * UserNodo controls pass through UserNodo_Click_Nodo to the IOnBoardingController, which opens
 * videos, web pages and forms and saves seen dates. Callers supply screen, controller and help
 * data, through the full constructor or through _Load after the parameterless one, and then call
 * _Refresh: it builds the pages while _lLoadCategoriasYNodos is true and rebuilds them from
 * current data after that.
 */
using CallaBex.Onboarding.Forms;
using CallaBex.Onboarding.Interfaces;
using CallaBex.Onboarding.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.Onboarding.UserControls
{
    public partial class UserOnBoarding : UserControl
    {
        /// <summary>
        /// Event signatures. The page-change handler receives the tab control, so subscribers can
        /// read SelectedTab after a switch. The message-box handler receives true before a modal
        /// box opens and false after it closes.
        /// </summary>
        public delegate void _Cambio_Pagina_Handler(TabControl toTabControl);
        public delegate void _PlayVideo_Handler(ref bool tlOk);
        public delegate void _DeactivateMessagebox_Handler(bool tlMensaje);
        public delegate void _Close_Handler();
        /// <summary>
        /// Raised by CambioPagina only after a radio-button click has already changed SelectedTab.
        /// </summary>
        public event _Cambio_Pagina_Handler _CambioPagina;
        public event _PlayVideo_Handler _PlayVideo;
        /// <summary>
        /// Raised twice around every MessageBox.Show in Messagebox: first with true, then with
        /// false.
        /// </summary>
        public event _DeactivateMessagebox_Handler _DeactivateMessagebox;
        /// <summary>
        /// Raised when the "No volver a mostrar" link is clicked. The control does not hide itself,
        /// so hiding or closing is left to the subscriber.
        /// </summary>
        public event _Close_Handler _Close;

        /// <summary>
        /// One child node placed at a fixed row of a node panel. _UserNodo is null while the row is
        /// collapsed and is set by ExpandirNodo when it creates the control.
        /// </summary>
        private class RowNodo
        {
            /// <summary>
            /// Row index within the panel. It remains valid because collapsing only changes row
            /// heights and never removes rows.
            /// </summary>
            public int _Row;
            public INodo _Nodo;
            public UserNodo _UserNodo;

            public RowNodo(int tnRow, INodo toNodo, UserNodo toUserNodo)
            {
                _Row = tnRow;
                _Nodo = toNodo;
                _UserNodo = toUserNodo;
            }
        }

        /// <summary>
        /// Collapsed children of one parent node inside one panel, keyed by the panel's Name and
        /// the parent's _Id. A parent node id alone is not enough, because the same node can appear
        /// in the content, index and search panels.
        /// </summary>
        private class EstadoNodos
        {
            public int _IdNodoCarpeta;
            public string _TableLayoutName = string.Empty;
            public List<RowNodo> _Nodos = new List<RowNodo>();

            public EstadoNodos(string tcTableLayoutName, int tnIdNodoCarpeta)
            {
                _TableLayoutName = tcTableLayoutName;
                _IdNodoCarpeta = tnIdNodoCarpeta;
            }

            /// <summary>
            /// Appends without checking for an existing entry on the same row, so each
            /// AddNodoContraido call adds one more child.
            /// </summary>
            public void _AddNodo(int tnRow, INodo toNodo, UserNodo toUserNodo)
            {
                RowNodo loRowNodo = new RowNodo(tnRow, toNodo, toUserNodo);
                _Nodos.Add(loRowNodo);
            }
        }

        /// <summary>
        /// In widget mode the setter hides the "No volver a mostrar" link and collapses the tab
        /// strip; it also makes UserOnBoarding_VisibleChanged return early. Setting false shows the
        /// link again only if _MostrarAccionesAyuda is true, and it does not restore ItemSize.
        /// </summary>
        public bool _Widget
        {
            set
            {
                _lWidget = value;
                linkLabelMostrar.Visible = !_lWidget && _lMostrarAccionesAyuda;
                if (_lWidget) tabControlOnBoarding.ItemSize = new System.Drawing.Size(0, 1);
            }
            get { return _lWidget; }
        }

        /// <summary>
        /// Set in ConstructorPrivado or _Refresh. Every build, action and save calls through it, so
        /// it must be non-null before _Load or _Refresh runs.
        /// </summary>
        private IOnBoardingController _oOnBoardingController;
        private IAyudaContextual _oAyudaContextual;
        /// <summary>
        /// Node row currently highlighted by Control_MouseHover. Only one row is selected at a
        /// time.
        /// </summary>
        private UserNodo _oNodoSelected;
        /// <summary>
        /// Overlay created by _ShowWebBrowser and disposed by _ReturnAyuda or Dispose.
        /// </summary>
        private Control _oUserWebBrowser;
        private string _cPantalla = string.Empty;
        /// <summary>
        /// Pixel height of every visible node or category row. ExpandirNodo also uses it to reopen
        /// collapsed rows.
        /// </summary>
        private float _nAltoNodos = 38;
        /// <summary>
        /// Captured once when the instance is created. Expiry checks in NodoVistoCaducidad compare
        /// against this date rather than the current clock, so a control left open past midnight
        /// keeps the earlier day.
        /// </summary>
        private DateTime _dFechaMaxCaducidad = DateTime.Now.Date;
        /// <summary>
        /// These must equal the Name values of the designer tab pages, because _Load, _Refresh and
        /// _SeleccionarPagina compare against SelectedTab.Name and the page name passed in.
        /// </summary>
        private const string _cTabPageBuscar = "tabPageBuscar";
        private const string _cTabPageIndice = "tabPageIndice";
        /// <summary>
        /// Node targeted by the most recent PlayVideo, OpenURL or LoadForm call. It is read by the
        /// validators and by _ShowWebBrowser.
        /// </summary>
        private INodo _oNodoAccion;
        /// <summary>
        /// True until the first content build. _Refresh uses it to decide between a full _Load and
        /// a rebuild, and RadioButtonContenido_Click uses it to decide whether to build.
        /// </summary>
        private bool _lLoadCategoriasYNodos = true;
        private bool _lWidget = false;
        /// <summary>
        /// Chooses the video host form in FormPlayVideo.
        /// </summary>
        private bool _lPlayinVideoInUSerPagesOnBoarding = false;
        //Estado de los nodos cuando estan colapsados
        private List<EstadoNodos> _lstEstadoNodos = new List<EstadoNodos>();

        /// <summary>
        /// Background passed to every UserCategoria header row. The foreground and font come from
        /// the public properties below.
        /// </summary>
        private Color _oBackColorCategorias = Color.FromArgb(230, 235, 237);
        public Color _ForeColorCategorias
        {
            get { return _oForeColorCategorias; }
            set { _oForeColorCategorias = value; }
        }
        public Font _FontItems
        {
            get { return _oFontItems; }
            set { _oFontItems = value; }
        }

        /// <summary>
        /// Null until a node has triggered a play, URL or form action. Afterwards it keeps that
        /// node, even when validation failed.
        /// </summary>
        public INodo _NodoAccion
        {
            get { return _oNodoAccion; }
        }

        /// <summary>
        /// Hidden from designer serialization, so it is never written into InitializeComponent and
        /// keeps its default of true unless set in code. False hides the bottom links and icon and
        /// shrinks row 1 of tableLayoutPanelContenido to 0. True restores the 40 pixels used in the
        /// designer. Set this before _Widget, because this setter shows linkLabelMostrar whenever
        /// value is true, including in widget mode.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _MostrarAccionesAyuda
        {
            set
            {
                _lMostrarAccionesAyuda = value;
                linkLabelMostrar.Visible = value;
                linkLabelMore.Visible = value;
                pictureBoxMore.Visible = value;
                if (!value)
                {
                    tableLayoutPanelContenido.RowStyles[1].Height = 0;
                    return;
                }
                tableLayoutPanelContenido.RowStyles[1].Height = 40;
            }
            get { return _lMostrarAccionesAyuda; }
        }

        private bool _lMostrarAccionesAyuda = true;
        private Color _oForeColorCategorias = Color.Black;
        private Font _oFontItems;

        /// <summary>
        /// True makes FormPlayVideo open videos in a FormOnBoarding. False, the default, uses a
        /// FormPanelNotificaciones.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _PlyaVideoInUSerPagesOnBoarding
        {
            set
            {
                _lPlayinVideoInUSerPagesOnBoarding = value;
            }
            get { return _lPlayinVideoInUSerPagesOnBoarding; }
        }

        /// <summary>
        /// Parameterless constructor. It leaves the control without controller, help data, icons,
        /// tooltips or event subscriptions until _Load with arguments is called.
        /// </summary>
        public UserOnBoarding()
        {
            InitializeComponent();
        }

        public UserOnBoarding(string tcPantalla, IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
        {
            InitializeComponent();
            ConstructorPrivado(tcPantalla, toOnBoardingController, toAyudaContextual);
        }

        /// <summary>
        /// On the search tab this only wires the search inputs. On any other tab it builds the
        /// content list and the index page. LoadPageIndice appends the combo items each time, so
        /// _Refresh calls this only while _lLoadCategoriasYNodos is true.
        /// </summary>
        public void _Load()
        {
            if (tabControlOnBoarding.SelectedTab.Name == _cTabPageBuscar)
            {
                LoadPageBuscar();
                return;
            }
            LoadPageContenido();
            LoadPageIndice();
        }

        /// <summary>
        /// Runs the same setup as the full constructor and always returns true. SubscripcionEventos
        /// adds its handlers without removing earlier ones, so each further call makes the link,
        /// icon and radio-button handlers run once more per click.
        /// </summary>
        public bool _Load(string tcPantalla, IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
        {
            ConstructorPrivado(tcPantalla, toOnBoardingController, toAyudaContextual);
            return true;
        }

        /// <summary>
        /// Swaps in new screen name, controller and help data without re-subscribing any events,
        /// then refreshes with them.
        /// </summary>
        public void _Refresh(string tcPantalla, IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
        {
            _cPantalla = tcPantalla;
            _oOnBoardingController = toOnBoardingController;
            _oAyudaContextual = toAyudaContextual;
            _Refresh();
        }

        /// <summary>
        /// The first call builds through _Load. Later calls rerun the current query on the search
        /// tab, or otherwise rebuild both the content and index panels, keeping the index combo
        /// selections as they are.
        /// </summary>
        public void _Refresh()
        {
            if (_lLoadCategoriasYNodos)
            {
                _Load();
                _lLoadCategoriasYNodos = false;
                return;
            }
            if (tabControlOnBoarding.SelectedTab.Name == _cTabPageBuscar)
            {
                FilterNodosPaginaBuscar();
                return;
            }
            AddNodosContenido();
            AddNodosIndice(tableLayoutPanelNodosIndice);
        }




        /// <summary>
        /// Any name other than the two constants selects the content page. Setting Checked in code
        /// does not raise the radio buttons' Click, so this neither raises _CambioPagina nor builds
        /// a page that has not been loaded yet.
        /// </summary>
        public void _SeleccionarPagina(string tcPageName)
        {
            switch (tcPageName)
            {
                case _cTabPageBuscar:
                    tabControlOnBoarding.SelectedTab = tabPageBuscar;
                    radioButtonBuscar.Checked = true;
                    break;
                case _cTabPageIndice:
                    tabControlOnBoarding.SelectedTab = tabPageIndice;
                    radioButtonIndice.Checked = true;
                    break;
                default:
                    tabControlOnBoarding.SelectedTab = tabPageContenido;
                    radioButtonContenido.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Covers the whole control with a UserWebBrowser for the last action node and hides the
        /// normal layout until _ReturnAyuda is called. It does nothing when no action node exists,
        /// and tlOk is left as the caller set it.
        /// </summary>
        public void _ShowWebBrowser(ref bool tlOk)
        {
            if (_oNodoAccion == null)
            {
                return;
            }
            this.BackColor = Color.Black;
            tableLayoutPanelOnBoarding.Visible = false;
            var loUserWebBrowser = new UserWebBrowser(_oNodoAccion);
            loUserWebBrowser.Dock = DockStyle.Fill;
            this.Controls.Add(loUserWebBrowser);
            loUserWebBrowser.BringToFront();
            _oUserWebBrowser = loUserWebBrowser;
        }

        /// <summary>
        /// Reverses _ShowWebBrowser. Disposing the overlay also takes it out of this control's
        /// Controls. The back color becomes the system Control color instead of the designer's
        /// White.
        /// </summary>
        public void _ReturnAyuda()
        {
            this.BackColor = Color.FromKnownColor(KnownColor.Control);
            if (_oUserWebBrowser != null && !_oUserWebBrowser.IsDisposed && !_oUserWebBrowser.Disposing)
            {
                _oUserWebBrowser.Dispose();
            }
            tableLayoutPanelOnBoarding.Visible = true;
        }

        /// <summary>
        /// Skipped at design time. A tab item size of (0, 1) collapses the tab headers, so pages
        /// can only be changed through the radio buttons or _SeleccionarPagina.
        /// </summary>
        private void ConstructorPrivado(string tcPantalla, IOnBoardingController toOnBoardingController, IAyudaContextual toAyudaContextual)
        {
            if (!this.DesignMode)
            {
                tabControlOnBoarding.ItemSize = new System.Drawing.Size(0, 1);
                _cPantalla = tcPantalla;
                _oOnBoardingController = toOnBoardingController;
                _oAyudaContextual = toAyudaContextual;

                //RadioButtonOnBoarding radioButton --> _DrawUnderline: false se mantiene en DISEÑO pero se pone a true en ejecución.
                radioButtonBuscar._DrawUnderLines = true;
                radioButtonContenido._DrawUnderLines = true;
                radioButtonIndice._DrawUnderLines = true;

                // Icons and tooltips are set before the events are wired. SubscripcionEventos adds
                // handlers without removing any first, so this method is meant to run once per
                // instance.
                LoadImages();
                AsignarTooltips();
                SubscripcionEventos();
            }
        }


        /// <summary>
        /// These captions are compared as literal text in TipoContenidoIndice and AddNodosFilter,
        /// so renaming one here means changing it there too. Items are appended, so a second call
        /// duplicates them.
        /// </summary>
        private void AddItemsPaginaIndice()
        {
            comboBoxTipo.Items.Add("Todos");
            comboBoxTipo.Items.Add("Vídeos");
            comboBoxTipo.Items.Add("Web");
            comboBoxTipo.Items.Add("Pantallas");
            comboBoxTipo.Text = "Todos";

            comboBoxVisto.Items.Add("Todos");
            comboBoxVisto.Items.Add("Visto");
            comboBoxVisto.Items.Add("No visto");
            comboBoxVisto.Text = "Todos";
            comboBoxTipo.Refresh();
            comboBoxVisto.Refresh();
        }

        private void SubscripcionEventosPaginaIndice()
        {
            comboBoxTipo.SelectedIndexChanged -= ComboBoxTipo_SelectedIndexChanged;
            comboBoxVisto.SelectedIndexChanged -= ComboBoxVisto_SelectedIndexChanged;
            comboBoxTipo.SelectedIndexChanged += ComboBoxTipo_SelectedIndexChanged;
            comboBoxVisto.SelectedIndexChanged += ComboBoxVisto_SelectedIndexChanged;
        }

        /// <summary>
        /// Removes earlier handlers first, so repeated page loads leave one handler of each kind.
        /// </summary>
        private void SubscripcionEventosPaginaBuscar()
        {
            CancelarSubscripcionEventosPaginaBuscar();
            textBoxTitulo.KeyPress += Buscar_KeyPress;
            textBoxEtiquetas.KeyPress += Buscar_KeyPress;
            buttonBuscar.MouseHover += PictureBox_MouseHover;
            buttonBuscar.MouseLeave += PictureBox_MouseLeave;
            buttonBuscar.Click += ButtonBuscar_Click;
        }

        /// <summary>
        /// Enter in either the title or tags box runs the same search as the button. Keys.Return
        /// converts to the carriage-return character, code 13.
        /// </summary>
        private void Buscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == Convert.ToChar(Keys.Return))
            {
                FilterNodosPaginaBuscar();
            }
        }

        private void AsignarTooltips()
        {
            toolTipAyuda.SetToolTip(pictureBoxMore, "¿Quieres saber más?");
            toolTipAyuda.SetToolTip(pictureBoxContenido, "Sugiere un contenido");
        }

        /// <summary>
        /// Adds handlers without removing earlier ones; CancelarSubscripcionEventos is the matching
        /// removal used by Dispose.
        /// </summary>
        private void SubscripcionEventos()
        {
            this.linkLabelMostrar.Click += NoVolverMostrar_Click;

            this.pictureBoxMore.MouseHover += PictureBox_MouseHover;
            this.pictureBoxMore.MouseLeave += PictureBox_MouseLeave;
            this.pictureBoxMore.Click += More_Click;
            this.linkLabelMore.Click += More_Click;

            this.pictureBoxContenido.MouseHover += PictureBox_MouseHover;
            this.pictureBoxContenido.MouseLeave += PictureBox_MouseLeave;
            this.pictureBoxContenido.Click += Colabora_Click;
            this.linkLabelContenido.Click += Colabora_Click;

            this.radioButtonContenido.Click += RadioButtonContenido_Click;
            this.radioButtonBuscar.Click += RadioButtonBuscar_Click;
            this.radioButtonIndice.Click += RadioButtonIndice_Click;
            this.VisibleChanged += UserOnBoarding_VisibleChanged;
        }

        private void CancelarSubscripcionEventosPaginaIndice()
        {
            comboBoxTipo.SelectedIndexChanged -= ComboBoxTipo_SelectedIndexChanged;
            comboBoxVisto.SelectedIndexChanged -= ComboBoxVisto_SelectedIndexChanged;
        }


        private void CancelarSubscripcionEventosPaginaBuscar()
        {
            textBoxTitulo.KeyPress -= Buscar_KeyPress;
            textBoxEtiquetas.KeyPress -= Buscar_KeyPress;
            buttonBuscar.MouseHover -= PictureBox_MouseHover;
            buttonBuscar.MouseLeave -= PictureBox_MouseLeave;
            buttonBuscar.Click -= ButtonBuscar_Click;
        }

        private void CancelarSubscripcionEventos()
        {
            linkLabelMostrar.Click -= NoVolverMostrar_Click;

            pictureBoxMore.MouseHover -= PictureBox_MouseHover;
            pictureBoxMore.MouseLeave -= PictureBox_MouseLeave;
            pictureBoxMore.Click -= More_Click;
            linkLabelMore.Click -= More_Click;

            pictureBoxContenido.MouseHover -= PictureBox_MouseHover;
            pictureBoxContenido.MouseLeave -= PictureBox_MouseLeave;
            pictureBoxContenido.Click -= Colabora_Click;
            linkLabelContenido.Click -= Colabora_Click;

            this.radioButtonContenido.Click -= RadioButtonContenido_Click;
            this.radioButtonBuscar.Click -= RadioButtonBuscar_Click;
            this.radioButtonIndice.Click -= RadioButtonIndice_Click;
            this.VisibleChanged -= UserOnBoarding_VisibleChanged;
        }

        /// <summary>
        /// Once the control becomes visible, the padding of the content and index panels is
        /// recomputed, because builds done while hidden skip that step. The search panel is left
        /// out here. Nothing happens in widget mode or during disposal.
        /// </summary>
        private void UserOnBoarding_VisibleChanged(object sender, EventArgs e)
        {
            if (!this.Visible || this.IsDisposed || this.Disposing || _lWidget) return;
            if (tableLayoutPanelNodosContenido.RowStyles.Count > 0)
            {
                TablelayoutHorizontalScroll(tableLayoutPanelNodosContenido);
            }
            if (tableLayoutPanelNodosIndice.RowStyles.Count > 0)
            {
                TablelayoutHorizontalScroll(tableLayoutPanelNodosIndice);
            }
        }

        private void UserOnBoarding_ResizeScrollBars(object sender, EventArgs e)
        {
            TablelayoutHorizontalScroll(tableLayoutPanelNodosContenido);
            TablelayoutHorizontalScroll(tableLayoutPanelNodosIndice);
            TablelayoutHorizontalScroll(tableLayoutPanelNodosBuscar);
        }

        /// <summary>
        /// When a horizontal scroll bar shows, a right padding equal to the vertical scroll bar
        /// width is applied and then cleared, and the bar is checked again. The padding is put back
        /// only if the bar is still visible with zero padding. When no horizontal bar shows, any
        /// padding left over is reset to zero.
        /// </summary>
        private void TablelayoutHorizontalScroll(TableLayoutPanel toTableLayoutPanel)
        {
            if (toTableLayoutPanel.HorizontalScroll.Visible)
            {
                toTableLayoutPanel.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                toTableLayoutPanel.Padding = new Padding(0, 0, 0, 0);
                if (toTableLayoutPanel.HorizontalScroll.Visible)
                {
                    toTableLayoutPanel.Padding = new Padding(0, 0, SystemInformation.VerticalScrollBarWidth, 0);
                }
                return;
            }
            if (toTableLayoutPanel.Padding != new Padding(0, 0, 0, 0))
            {
                toTableLayoutPanel.Padding = new Padding(0, 0, 0, 0);
            }
        }

        private void CambioPagina()
        {
            if (_CambioPagina != null)
            {
                _CambioPagina.Invoke(tabControlOnBoarding);
            }
        }

        /// <summary>
        /// Raises _CambioPagina right after the switch and before any build, so subscribers already
        /// see the new SelectedTab.
        /// </summary>
        private void RadioButtonContenido_Click(object sender, EventArgs e)
        {
            if (tabControlOnBoarding.SelectedTab == tabPageContenido)
            {
                return;
            }
            tabControlOnBoarding.SelectedTab = tabPageContenido;
            CambioPagina();
            // Contenido is built here only if it has not been built yet.
            if (_lLoadCategoriasYNodos || tableLayoutPanelNodosContenido.RowStyles.Count == 0)
            {
                LoadPageContenido();
            }
        }

        private void LoadPageContenido()
        {
            AddNodosContenido();
        }

        private void LoadPageIndice()
        {
            AddItemsPaginaIndice();
            AddNodosIndice(tableLayoutPanelNodosIndice);
            SubscripcionEventosPaginaIndice();
        }

        /// <summary>
        /// An empty comboBoxTipo means the index has never been built, so it is built only on the
        /// first visit.
        /// </summary>
        private void RadioButtonIndice_Click(object sender, EventArgs e)
        {
            if (tabControlOnBoarding.SelectedTab == tabPageIndice)
            {
                return;
            }
            tabControlOnBoarding.SelectedTab = tabPageIndice;
            CambioPagina();
            if (comboBoxTipo.Items.Count > 0)
            {
                return;
            }
            LoadPageIndice();
        }

        private void LoadPageBuscar()
        {
            SubscripcionEventosPaginaBuscar();
        }

        /// <summary>
        /// The title box gets focus before subscribers are notified. LoadPageBuscar runs whenever
        /// buttonBuscar has no image; it removes earlier handlers first, so repeated runs leave one
        /// subscription each.
        /// </summary>
        private void RadioButtonBuscar_Click(object sender, EventArgs e)
        {
            if (tabControlOnBoarding.SelectedTab == tabPageBuscar)
            {
                return;
            }
            tabControlOnBoarding.SelectedTab = tabPageBuscar;
            textBoxTitulo.Focus();
            CambioPagina();
            if (buttonBuscar.Image != null)
            {
                return;
            }
            LoadPageBuscar();
        }

        private void ClearTextRadiobutton(RadioButton toRadioButton)
        {
            toRadioButton.TextAlign = ContentAlignment.MiddleCenter;
            toRadioButton.Text = "";
        }

        private void NoVolverMostrar_Click(object sender, EventArgs e)
        {
            if (_Close != null)
            {
                _Close.Invoke();
            }
        }

        /// <summary>
        /// On failure, MensajeError shows whatever message the controller left, if any.
        /// </summary>
        private void More_Click(object sender, EventArgs e)
        {
            if (!_oOnBoardingController._OnClickAyudaContextualQuieresSaberMas())
            {
                MensajeError();
            }
        }

        /// <summary>
        /// Passes the current screen name so the suggestion is tied to it.
        /// </summary>
        private void Colabora_Click(object sender, EventArgs e)
        {
            if (!_oOnBoardingController._OnClickAyudaContextualColabora(_cPantalla))
            {
                MensajeError();
            }
        }

        /// <summary>
        /// The hover and leave handlers set the cursor of this whole control, not only of the icon
        /// or button under the mouse.
        /// </summary>
        private void PictureBox_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void PictureBox_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }
        private void LoadImages()
        {
            pictureBoxMore.Image = Resources.BubbleHelp24x24;
            pictureBoxContenido.Image = Resources.user_comment24x24;
        }


        /// <summary>
        /// Empties the panel and turns on scrolling before each rebuild.
        /// </summary>
        private void ConfigureTablelayoutNodos(TableLayoutPanel toTableLayoutPanel)
        {
            DisposeUserNodos(toTableLayoutPanel);
            toTableLayoutPanel.AutoScroll = true;
        }

        /// <summary>
        /// UserNodo controls are unhooked and disposed. Other rows, such as UserCategoria headers,
        /// are only taken out by Controls.Clear and not disposed here. RowCount goes back to 0, so
        /// row indices restart at 0, matching the builders' row counters and the rows stored in
        /// RowNodo.
        /// </summary>
        private void DisposeUserNodos(TableLayoutPanel toTableLayoutPanel)
        {
            toTableLayoutPanel.Controls.OfType<UserNodo>().Where(r => !r.IsDisposed && !r.Disposing).ToList().ForEach(myUser =>
            {
                DisposeUserNodo(myUser);
            });
            toTableLayoutPanel.ColumnStyles.Clear();
            toTableLayoutPanel.RowStyles.Clear();
            toTableLayoutPanel.Controls.Clear();
            toTableLayoutPanel.RowCount = 0;
        }

        /// <summary>
        /// Unhooks the click handler before disposing. A null argument is ignored.
        /// </summary>
        private void DisposeUserNodo(UserNodo toUserNodo)
        {
            if (toUserNodo != null)
            {
                toUserNodo._Click_Nodo -= UserNodo_Click_Nodo;
            }
            toUserNodo?.Dispose();
            toUserNodo = null;
        }

        /// <summary>
        /// Runs after each build, once all rows exist, and sets the panel's horizontal scroll range
        /// to zero.
        /// </summary>
        private void ConfigureTablelayoutNodosEnd(TableLayoutPanel toTableLayoutPanel)
        {
            toTableLayoutPanel.HorizontalScroll.Maximum = 0;
        }


        /// <summary>
        /// The search rows are rebuilt, so their collapsed-state records are dropped first. The
        /// title counts only when it differs from its placeholder, and the tags only when non-empty
        /// and different from theirs. Tags are split on commas without trimming the parts:
        /// "Contabilizar, factura" becomes "Contabilizar" and " factura", with the leading space.
        /// "a,,b" yields an empty middle tag.
        /// </summary>
        private void FilterNodosPaginaBuscar()
        {
            _lstEstadoNodos.RemoveAll(nodo => nodo._TableLayoutName == tableLayoutPanelNodosBuscar.Name);

            string lcTitulo = string.Empty;
            string lcEtiquetas = textBoxEtiquetas.Text.Trim();
            if (textBoxTitulo.Text != textBoxTitulo._PlaceHolder)
            {
                lcTitulo = textBoxTitulo.Text.Trim();
            }
            List<string> lstringEtiquetas = new List<string> { };
            if (!string.IsNullOrEmpty(lcEtiquetas) && lcEtiquetas != textBoxEtiquetas._PlaceHolder)
            {
                if (lcEtiquetas.Contains(","))
                {
                    lstringEtiquetas = lcEtiquetas.Split(',').ToList();
                }
                else
                {
                    lstringEtiquetas.Add(lcEtiquetas);
                }
            }

            List<INodo> lstNodos;
            // With neither a title nor tags, the controller is not called and the empty list
            // clears the results panel.
            if (string.IsNullOrWhiteSpace(lcTitulo) && (lstringEtiquetas.Count == 0))
            {
                lstNodos = new List<INodo>();
            }
            else
            {
                lstNodos = _oOnBoardingController._Find(lcTitulo, lstringEtiquetas);
            }
            AddNodosBuscar(tableLayoutPanelNodosBuscar, lstNodos);
        }

        private void ButtonBuscar_Click(object sender, EventArgs e)
        {
            FilterNodosPaginaBuscar();
        }

        /// <summary>
        /// Any change to either combo rebuilds the whole index panel with both filters applied.
        /// </summary>
        private void ComboBoxVisto_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterNodosPaginaIndice();
        }

        private void ComboBoxTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterNodosPaginaIndice();
        }

        private void FilterNodosPaginaIndice()
        {
            AddNodosIndice(tableLayoutPanelNodosIndice);
        }

        /// <summary>
        /// Adds one header row of height _nAltoNodos at tnRow and advances tnRow. tnAlto grows by
        /// 50 per category, while the row itself is 38 pixels high.
        /// </summary>
        private void AddCategoria(TableLayoutPanel toTableLayoutPanel, ICategoria loCategoria, ref int tnAlto, ref int tnRow)
        {
            toTableLayoutPanel.RowCount = toTableLayoutPanel.RowCount + 1;
            toTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, _nAltoNodos));
            tnAlto += 50;

            var loUserCategoria = new UserCategoria(loCategoria, _oForeColorCategorias, _oBackColorCategorias, _oFontItems);
            toTableLayoutPanel.Controls.Add(loUserCategoria, 0, tnRow);
            loUserCategoria.Dock = DockStyle.Fill;
            tnRow = tnRow + 1;
        }

        /// <summary>
        /// The caller has already raised RowCount; this adds the matching zero-height style, so the
        /// count of row styles stays equal to RowCount. The row is recorded under the first
        /// EstadoNodos for this parent and panel, or under a new one.
        /// </summary>
        private void AddNodoContraido(TableLayoutPanel toTableLayoutPanel, INodo toNodo, int tnIdNodoCarpeta, int tnRow)
        {
            toTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 0));
            IEnumerable<EstadoNodos> loEstadoNodo = _lstEstadoNodos.Where(nodo => nodo._IdNodoCarpeta == tnIdNodoCarpeta
                                                                          && nodo._TableLayoutName == toTableLayoutPanel.Name);
            if (loEstadoNodo != null && loEstadoNodo.Count() > 0)
            {
                loEstadoNodo.First()._AddNodo(tnRow, toNodo, null);
                return;
            }
            //Estado de los nodos cuando estan colapsados
            var loEstado = new EstadoNodos(toTableLayoutPanel.Name, tnIdNodoCarpeta);
            loEstado._AddNodo(tnRow, toNodo, null);
            _lstEstadoNodos.Add(loEstado);
        }

        /// <summary>
        /// Only level-1 nodes get visible rows. Children are recursed into at level 2, so they
        /// always become zero-height rows kept for ExpandirNodo, and grandchildren are never added.
        /// tnMaxNodos 0 means no limit; otherwise tnNodoActual is the 1-based position, and only
        /// visible nodes within the limit get a row.
        /// </summary>
        private void AddNodo(TableLayoutPanel toTableLayoutPanel,
                             INodo toNodo,
                             int tnIdNodoCarpeta,
                             int tnMaxNodos,
                             ref int tnNodoActual,
                             ref int tnAlto,
                             ref int tnRow,
                             int tnNivelNodo,
                             bool tlShowHijos = true,
                             bool tlTodosNodos = false)
        {
            bool lAddNodo = ((tnMaxNodos == 0) || (tnNodoActual <= tnMaxNodos)) && (tnNivelNodo == 1) && (toNodo._Visible);
            bool lShowControlerNodos = ((toNodo._Nodos != null) && (toNodo._Nodos.Count > 0));
            if (lAddNodo)
            {
                // A parent whose children all fail ShowNodo is skipped with no row at all; tnRow
                // and tnNodoActual stay unchanged, so the next node takes its place. Every child
                // is tested as position 1 here, so only visibility and expiry decide.
                if (lShowControlerNodos && !toNodo._Nodos.Where(nodo => ShowNodo(toNodo, nodo, 1)).Any())
                {
                    return;
                }
                toTableLayoutPanel.RowCount = toTableLayoutPanel.RowCount + 1;
                toTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, _nAltoNodos));
                tnAlto += (int)_nAltoNodos;

                AddUserNodo(toTableLayoutPanel, toNodo, ref tnRow, tlShowHijos);
                if (tnNivelNodo == 1)
                {
                    tnNodoActual = tnNodoActual + 1;
                }
            }
            else
            {
                // Rows of nodes that do not get a visible row stay in the grid at zero height, so
                // later row indices do not shift.
                toTableLayoutPanel.RowCount = toTableLayoutPanel.RowCount + 1;
                AddNodoContraido(toTableLayoutPanel, toNodo, tnIdNodoCarpeta, tnRow);
            }
            tnRow = tnRow + 1;

            // lDistNivelNodo counts the children accepted so far and is the 1-based position
            // checked against the parent's _MaxNodos. Example: with _MaxNodos 2 and visible
            // children a, b and c, a and b get collapsed rows, and c fails at position 3 and gets
            // none. tlTodosNodos admits every direct child, and each recursive call passes false.
            if (lAddNodo && (toNodo._Nodos != null) && (toNodo._Nodos.Count > 0))
            {
                int lDistNivelNodo = 1;
                foreach (INodo loNodo in toNodo._Nodos)
                {
                    if (tlTodosNodos || ShowNodo(toNodo, loNodo, lDistNivelNodo))
                    {
                        AddNodo(toTableLayoutPanel, loNodo, toNodo._Id, toNodo._MaxNodos, ref lDistNivelNodo, ref tnAlto, ref tnRow, tnNivelNodo + 1, tlShowHijos, false);
                        lDistNivelNodo = lDistNivelNodo + 1;
                    }
                }
            }
        }

        /// <summary>
        /// Takes the product version and build from the controller at creation. The control is
        /// returned so ExpandirNodo can record it in its RowNodo.
        /// </summary>
        private UserNodo AddUserNodo(TableLayoutPanel toTableLayoutPanel, INodo toNodo, ref int tnRow, bool tlShowHijos = true)
        {
            UserNodo loNodo = new UserNodo(toNodo, _oOnBoardingController._Version, _oOnBoardingController._Compilacion, tlShowHijos, _oFontItems);
            loNodo.Dock = DockStyle.Fill;
            toTableLayoutPanel.Controls.Add(loNodo, 0, tnRow);
            loNodo._Click_Nodo += UserNodo_Click_Nodo;
            return loNodo;
        }

        /// <summary>
        /// On the search page, every node action except expand and collapse is saved through the
        /// controller.
        /// </summary>
        private void SaveNodoFind(eAccionNodo teAccionNodo, INodo toNodo)
        {
            if (tabControlOnBoarding.SelectedTab == tabPageBuscar && teAccionNodo != eAccionNodo.ExpandirNodo && teAccionNodo != eAccionNodo.ContraerNodo)
            {
                _oOnBoardingController._Save(toNodo);
            }
        }

        /// <summary>
        /// tlOk starts true and is changed only by the play, URL and form actions. The first
        /// successful use, or a rating, stamps the seen date when none exists, so later uses keep
        /// the first date. Limpiar clears the date regardless of tlOk.
        /// </summary>
        private void UserNodo_Click_Nodo(eAccionNodo teAccionNodo, UserNodo toUserNodo, ref bool tlOk)
        {
            bool lAccionPlay = false;
            tlOk = true;
            lAccionPlay = (teAccionNodo == eAccionNodo.LoadForm) || (teAccionNodo == eAccionNodo.OpenURL) || (teAccionNodo == eAccionNodo.PlayVideo);

            switch (teAccionNodo)
            {
                case eAccionNodo.ExpandirNodo:
                    ExpandirNodo(toUserNodo);
                    break;
                case eAccionNodo.ContraerNodo:
                    ContraerNodo(toUserNodo);
                    break;
                case eAccionNodo.PlayVideo:
                    tlOk = PlayVideo(toUserNodo._Nodo);
                    break;
                case eAccionNodo.OpenURL:
                    tlOk = OpenURL(toUserNodo._Nodo);
                    break;
                case eAccionNodo.LoadForm:
                    tlOk = LoadForm(toUserNodo._Nodo);
                    break;
            }

            if (tlOk && (lAccionPlay || teAccionNodo == eAccionNodo.Calificar) && (!toUserNodo._Nodo._FechaVisto.HasValue))
            {
                RefreshNodoVisto(toUserNodo._Nodo);
            }

            if (teAccionNodo == eAccionNodo.Limpiar)
            {
                RefreshNodoVisto(toUserNodo._Nodo, false);
            }

            SaveNodoFind(teAccionNodo, toUserNodo._Nodo);

        }

        /// <summary>
        /// After changing the date, the whole help data set is saved through the controller, and
        /// matching rows on the other pages are updated. The content and index panels are updated
        /// only when they are not the current page and have been built. The search list is updated
        /// on every call, since the test reads tableLayoutPanelBuscar, which keeps its three
        /// designer row styles.
        /// </summary>
        private void RefreshNodoVisto(INodo toNodo, bool tlVisto = true)
        {
            if (tlVisto)
            {
                toNodo._FechaVisto = DateTime.Now;
            }
            else
            {
                toNodo._FechaVisto = null;
            }
            _oOnBoardingController._SaveAyudaContextual(_oAyudaContextual);

            if (tabControlOnBoarding.SelectedTab != tabPageContenido && tableLayoutPanelNodosContenido.RowStyles.Count > 0)
            {
                ActualizarNodoVistoTableLayout(tableLayoutPanelNodosContenido, toNodo, tlVisto);
            }

            if (tabControlOnBoarding.SelectedTab != tabPageIndice && tableLayoutPanelNodosIndice.RowStyles.Count > 0)
            {
                ActualizarNodoVistoTableLayout(tableLayoutPanelNodosIndice, toNodo, tlVisto);
            }

            if (tableLayoutPanelBuscar.RowStyles.Count > 0)
            {
                ActualizarNodoVistoTableLayout(tableLayoutPanelNodosBuscar, toNodo, tlVisto);
            }

        }

        /// <summary>
        /// Matches rows by node _Id, so every row showing that node gets the new date and seen
        /// flag, even when it holds a separate INodo instance.
        /// </summary>
        private void ActualizarNodoVistoTableLayout(TableLayoutPanel toTableLayoutPanel, INodo toNodo, bool tlVisto = true)
        {
            toTableLayoutPanel.Controls.OfType<UserNodo>().Where(r => r._Nodo._Id == toNodo._Id).ToList().ForEach(myUser =>
            {
                myUser._Nodo._FechaVisto = toNodo._FechaVisto;
                myUser._Visto = tlVisto;
            });
        }

        /// <summary>
        /// The node is stored as the action node before validation, so the validators and
        /// _ShowWebBrowser can read it. On success a non-modal player form opens, owned by the
        /// parent form when one exists, so it stays above that form and closes with it, and the
        /// controller is marked as playing. On failure the controller's pending error message is
        /// shown.
        /// </summary>
        private bool PlayVideo(INodo toNodo)
        {
            _oNodoAccion = toNodo;
            if (!ValidarDocumento("No se ha especificado el vídeo a reproducir."))
            {
                return false;
            }

            bool lPlayVideo = _oOnBoardingController._OnClickAyudaContextualVideo(toNodo, false);
            if (lPlayVideo)
            {
                Form loFormPlayVideo = FormPlayVideo(toNodo);
                _oOnBoardingController._PlayingVideo = true;
                Form lFormPadre = FindForm();
                if (lFormPadre != null)
                    loFormPlayVideo.Owner = lFormPadre;
                loFormPlayVideo.Show();
            }

            if (!lPlayVideo)
            {
                MensajeError();
            }
            return lPlayVideo;
        }

        private Form FormPlayVideo(INodo toNodo)
        {
            if (_lPlayinVideoInUSerPagesOnBoarding)
            {
                return new FormOnBoarding(_oOnBoardingController, toNodo);
            }

            return new FormPanelNotificaciones(_oOnBoardingController, toNodo);
        }

        /// <summary>
        /// The controller opens the page. This method only checks that a document is set and
        /// reports the controller's error on failure.
        /// </summary>
        private bool OpenURL(INodo toNodo)
        {
            _oNodoAccion = toNodo;
            if (!ValidarDocumento("No se ha especificado la página web a cargar."))
            {
                return false;
            }

            bool lOpenWeb = _oOnBoardingController._OnClickAyudaContextualURL(toNodo);
            if (!lOpenWeb)
            {
                MensajeError();
            }
            return lOpenWeb;
        }

        /// <summary>
        /// Checks in order: a document is set, the product level and build are high enough, then
        /// the controller loads the screen. The first failed check stops the rest.
        /// </summary>
        private bool LoadForm(INodo toNodo)
        {
            _oNodoAccion = toNodo;
            if (!ValidarDocumento("No se ha especificado la pantalla a presentar."))
            {
                return false;
            }
            if (!ValidarVersion() || !ValidarCompilacion())
            {
                return false;
            }
            bool lPlayVideo = _oOnBoardingController._OnClickAyudaContextualForm(toNodo);
            if (!lPlayVideo)
            {
                MensajeError();
            }
            return lPlayVideo;
        }

        /// <summary>
        /// Compares the controller's version with the node's as numbers, parsed with the current
        /// culture's number format. Example: controller "2" and node "3" gives 2 &lt; 3, so a
        /// message is shown and the result is false. A blank controller version passes. Any
        /// exception during the check leaves the result true.
        /// </summary>
        private bool ValidarVersion()
        {
            bool lValidarVersion = true;
            try
            {
                if (!string.IsNullOrWhiteSpace(_oOnBoardingController._Version) && (Convert.ToDouble(_oOnBoardingController._Version) < Convert.ToDouble(_oNodoAccion._Version)))
                {
                    Messagebox("Opción disponible a partir del nivel de producto " + _oNodoAccion._oVersion._Nombre.Trim() + ".", MessageBoxIcon.Asterisk);
                    lValidarVersion = false;
                }

            }
            catch (Exception)
            {
            }
            return lValidarVersion;
        }

        /// <summary>
        /// Same rule as ValidarVersion, applied to the build numbers. A blank controller build
        /// passes, and any exception leaves the result true.
        /// </summary>
        private bool ValidarCompilacion()
        {
            bool lValidarCompilacion = true;

            try
            {
                if (!string.IsNullOrWhiteSpace(_oOnBoardingController._Compilacion) && (Convert.ToDouble(_oOnBoardingController._Compilacion) < Convert.ToDouble(_oNodoAccion._Compilacion)))
                {
                    Messagebox("Opción disponible a partir de la versión " + _oNodoAccion._Compilacion.Trim()
                           + Environment.NewLine + "Actualízate a la última versión para disponer de esta funcionalidad.", MessageBoxIcon.Asterisk);
                    lValidarCompilacion = false;
                }
            }
            catch (Exception)
            {
            }
            return lValidarCompilacion;
        }

        /// <summary>
        /// Every modal box from this control goes through here, titled "Ayuda contextual" with a
        /// single OK button, so _DeactivateMessagebox subscribers get true before the box and false
        /// after it.
        /// </summary>
        private void Messagebox(string tcMensaje, MessageBoxIcon toMessageBoxIcon)
        {
            if (_DeactivateMessagebox != null)
            {
                _DeactivateMessagebox.Invoke(true);
            }

            MessageBox.Show(tcMensaje, "Ayuda contextual", MessageBoxButtons.OK, toMessageBoxIcon, MessageBoxDefaultButton.Button1);

            if (_DeactivateMessagebox != null)
            {
                _DeactivateMessagebox.Invoke(false);
            }
        }

        /// <summary>
        /// Reads the document of the current action node. A blank or whitespace-only value shows
        /// tcMensaje with the Hand icon and returns false.
        /// </summary>
        private bool ValidarDocumento(string tcMensaje)
        {
            if (string.IsNullOrWhiteSpace(_oNodoAccion._Accion._Documento.Trim()))
            {
                Messagebox(tcMensaje, MessageBoxIcon.Hand);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the controller's pending error once and then clears it, so a later failure with no
        /// new message shows nothing.
        /// </summary>
        private void MensajeError()
        {
            if (!string.IsNullOrWhiteSpace(_oOnBoardingController._Mensaje_Error))
            {
                Messagebox(_oOnBoardingController._Mensaje_Error, MessageBoxIcon.Hand);
                _oOnBoardingController._Mensaje_Error = string.Empty;
            }
        }

        /// <summary>
        /// Any name other than tableLayoutPanelNodosBuscar resolves to
        /// tableLayoutPanelNodosContenido.
        /// </summary>
        private TableLayoutPanel DevolverTableLayout(string tcNameTableLayout)
        {
            TableLayoutPanel loTableLayoutPanelNodos = tableLayoutPanelNodosContenido;
            if (tcNameTableLayout == "tableLayoutPanelNodosBuscar")
            {
                loTableLayoutPanelNodos = tableLayoutPanelNodosBuscar;
            }
            return loTableLayoutPanelNodos;
        }

        /// <summary>
        /// The panel name comes from the clicked row's parent and, together with the node id, picks
        /// the recorded children. Each child control is disposed and its row set to height 0,
        /// keeping the row itself. The trailing spacer is taken off and put back around the loop so
        /// it stays the final row. Nothing happens when nothing was recorded for this parent.
        /// </summary>
        private void ContraerNodo(UserNodo toUserNodo)
        {
            int lnIdNodoCarpeta = toUserNodo._Nodo._Id;
            string lcNameTableLayout = Convert.ToString(toUserNodo.Parent.Name);


            IEnumerable<EstadoNodos> loEstadoNodo = _lstEstadoNodos.Where(nodo => nodo._IdNodoCarpeta == lnIdNodoCarpeta
                                                                                 && nodo._TableLayoutName == lcNameTableLayout);
            if (loEstadoNodo != null && loEstadoNodo.Count() > 0)
            {
                TableLayoutPanel loTableLayoutPanelNodos = DevolverTableLayout(lcNameTableLayout);
                RemoveEndRowStyle(loTableLayoutPanelNodos);
                foreach (RowNodo loRowNodo in loEstadoNodo.First()._Nodos)
                {
                    loRowNodo._UserNodo.Dispose();
                    loTableLayoutPanelNodos.RowStyles[loRowNodo._Row].Height = 0;
                }
                AddEndRowStyle(loTableLayoutPanelNodos);
                TablelayoutHorizontalScroll(loTableLayoutPanelNodos);
            }
        }

        /// <summary>
        /// Creates a control for each recorded child at its stored row and restores the row to
        /// _nAltoNodos. Example: a parent at row 4 with children recorded at rows 5, 6 and 7 fills
        /// those three rows at 38 pixels each. Layout is suspended while the rows change.
        /// </summary>
        private void ExpandirNodo(UserNodo toUserNodo)
        {
            int lnIdNodoCarpeta = toUserNodo._Nodo._Id;
            string lcNameTableLayout = Convert.ToString(toUserNodo.Parent.Name);
            IEnumerable<EstadoNodos> loEstadoNodo = _lstEstadoNodos.Where(nodo => nodo._IdNodoCarpeta == lnIdNodoCarpeta
                                                                                 && nodo._TableLayoutName == lcNameTableLayout);
            if (loEstadoNodo != null && loEstadoNodo.Count() > 0)
            {
                TableLayoutPanel loTableLayoutPanelNodos = DevolverTableLayout(lcNameTableLayout);
                loTableLayoutPanelNodos.SuspendLayout();
                int lnRow;
                RemoveEndRowStyle(loTableLayoutPanelNodos);
                foreach (RowNodo loRowNodo in loEstadoNodo.First()._Nodos)
                {
                    lnRow = loRowNodo._Row;
                    UserNodo loUserNodo = AddUserNodo(loTableLayoutPanelNodos, loRowNodo._Nodo, ref lnRow);
                    loRowNodo._UserNodo = loUserNodo;
                    loTableLayoutPanelNodos.RowStyles[lnRow].Height = _nAltoNodos;
                }
                AddEndRowStyle(loTableLayoutPanelNodos);
                loTableLayoutPanelNodos.ResumeLayout();
            }
        }

        /// <summary>
        /// Relies on row styles and RowCount staying equal, which each builder keeps by adding one
        /// style per new row. An empty panel is left alone.
        /// </summary>
        private void RemoveEndRowStyle(TableLayoutPanel toTableLayoutPanel)
        {
            if (toTableLayoutPanel.RowCount == 0)
            {
                return;
            }
            toTableLayoutPanel.RowCount = toTableLayoutPanel.RowCount - 1;
            toTableLayoutPanel.RowStyles.RemoveAt(toTableLayoutPanel.RowCount);
        }

        /// <summary>
        /// A 50-pixel spacer row added after the last node of every build.
        /// </summary>
        private void AddEndRowStyle(TableLayoutPanel toTableLayoutPanel)
        {
            toTableLayoutPanel.RowCount = toTableLayoutPanel.RowCount + 1;
            toTableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 50));
        }

        /// <summary>
        /// Se añaden categorias y nodos en paginas de tipo CONTENIDO
        /// </summary>
        private void AddNodosContenidoCategorias(TableLayoutPanel toTableLayoutPanel, ICategoria toCategoria, ref int tnAlto, ref int tnRow)
        {
            // nodo is the 1-based position of the next top-level node and is passed by reference,
            // so AddNodo advances it only when it really adds a row. Example: with _MaxNodos 3 and
            // five visible nodes, the first three fill positions 1 to 3, and the fourth and fifth
            // fail at position 4. The header is added before the first node passing
            // ShowNodoCategoria, even if AddNodo then skips that node.
            int nodo = 1;
            bool lAddCategoria = true;
            foreach (INodo loNodo in toCategoria._Nodos)
            {
                if (ShowNodoCategoria(toCategoria, loNodo, nodo))
                {
                    if (lAddCategoria)
                    {
                        AddCategoria(toTableLayoutPanel, toCategoria, ref tnAlto, ref tnRow);
                    }
                    AddNodo(toTableLayoutPanel, loNodo, 0, toCategoria._MaxNodos, ref nodo, ref tnAlto, ref tnRow, 1, tlShowHijos: true);
                    if (lAddCategoria)
                    {
                        lAddCategoria = false;
                    }
                }
            }
        }

        /// <summary>
        /// A node is hidden when not visible, beyond the category's limit (0 means no limit), or
        /// seen and expired.
        /// </summary>
        private bool ShowNodoCategoria(ICategoria toCategoria, INodo toNodo, int tnNodo)
        {
            bool lVisible = true;
            if ((!toNodo._Visible)
               || ((toCategoria._MaxNodos != 0) && (tnNodo > toCategoria._MaxNodos))
               || NodoVistoCaducidad(toNodo))
            {
                lVisible = false;
            }
            return lVisible;
        }
        /// <summary>
        /// Same rule as ShowNodoCategoria, using the parent node's limit instead of the category's.
        /// </summary>
        private bool ShowNodo(INodo toNodoPadre, INodo toNodo, int tnNodo)
        {
            bool lVisible = true;
            if ((!toNodo._Visible)
               || ((toNodoPadre._MaxNodos != 0) && (tnNodo > toNodoPadre._MaxNodos))
               || NodoVistoCaducidad(toNodo))
            {
                lVisible = false;
            }
            return lVisible;
        }

        /// <summary>
        /// Unseen nodes and nodes with _Caducidad 0 never expire. Otherwise only the day of the
        /// seen date counts: seen on day D at any hour with _Caducidad 3, the node is hidden from
        /// day D+3 on, compared with the creation date.
        /// </summary>
        private bool NodoVistoCaducidad(INodo toNodo)
        {
            if (toNodo._FechaVisto.HasValue && (toNodo._Caducidad != 0))
            {
                DateTime ldFecha = Convert.ToDateTime(toNodo._FechaVisto);
                ldFecha = ldFecha.Date;
                return ((ldFecha.AddDays(toNodo._Caducidad)) <= _dFechaMaxCaducidad);
            }
            return false;
        }

        /// <summary>
        /// Se añaden categorias y nodos en paginas de tipo CONTENIDO
        /// </summary>
        private void AddNodosContenido()
        {
            // The content rows are rebuilt, so their collapsed-state records are dropped first.
            // The panel is hidden during the build only while the control is visible; when it is
            // not, UserOnBoarding_VisibleChanged fixes the padding later.
            int ltAlto = 0;
            _lstEstadoNodos.RemoveAll(nodo => nodo._TableLayoutName == tableLayoutPanelNodosContenido.Name);
            this.SuspendLayout();
            if (this.Visible)
            {
                tableLayoutPanelNodosContenido.Visible = false;
            }

            ConfigureTablelayoutNodos(tableLayoutPanelNodosContenido);
            int ltRow = 0;
            foreach (ICategoria loCategoria in _oAyudaContextual._Categorias)
            {
                AddNodosContenidoCategorias(tableLayoutPanelNodosContenido, loCategoria, ref ltAlto, ref ltRow);
            }
            AddEndRowStyle(tableLayoutPanelNodosContenido);
            ConfigureTablelayoutNodosEnd(tableLayoutPanelNodosContenido);
            if (this.Visible)
            {
                TablelayoutHorizontalScroll(tableLayoutPanelNodosContenido);
                tableLayoutPanelNodosContenido.Visible = true;
            }
            this.ResumeLayout(false);
            _lLoadCategoriasYNodos = false;
        }

        private int TipoContenidoIndice()
        {
            int lTipo = 0;
            switch (comboBoxTipo.Text)
            {
                case "Vídeos":
                    lTipo = 1;
                    break;
                case "Web":
                    lTipo = 2;
                    break;
                case "Pantallas":
                    lTipo = 3;
                    break;
            }
            return lTipo;
        }

        /// <summary>
        /// Se añaden nodos en paginas de tipo BUSCAR
        /// </summary>
        private void AddNodosBuscar(TableLayoutPanel toTableLayoutPanel, List<INodo> tstNodos)
        {
            // The panel is always emptied, so a null or empty result clears the list, and no
            // spacer row is added then. With results, every node is level 1 with no limit, and
            // tlTodosNodos records all of its direct children as collapsed rows, whatever their
            // visibility or limit.
            ConfigureTablelayoutNodos(toTableLayoutPanel);
            if (tstNodos != null && tstNodos.Count > 0)
            {
                int ltAlto = 0;
                int ltNodo = 0;
                int ltRow = 0;
                this.SuspendLayout();
                toTableLayoutPanel.Visible = false;

                foreach (INodo loNodo in tstNodos)
                {
                    AddNodo(toTableLayoutPanel, loNodo, 0, 0, ref ltNodo, ref ltAlto, ref ltRow, 1, true, true);
                }
                AddEndRowStyle(toTableLayoutPanel);
                ConfigureTablelayoutNodosEnd(toTableLayoutPanel);
                TablelayoutHorizontalScroll(toTableLayoutPanel);
                toTableLayoutPanel.Visible = true;
                this.ResumeLayout(false);
            }
        }


        /// <summary>
        /// The list is flattened: a top-level node with children is replaced by those children, a
        /// childless one is kept, and the whole list is sorted by _Descripcion. Expiry is checked
        /// only for children inside AddNodo, so seen and expired items listed here still appear.
        /// </summary>
        private void AddNodosIndice(TableLayoutPanel toTableLayoutPanel)
        {
            int ltAlto = 0;
            int ltNodo = 0;
            ConfigureTablelayoutNodos(toTableLayoutPanel);
            if (this.Visible)
            {
                toTableLayoutPanel.Visible = false;
            }
            this.SuspendLayout();
            int ltRow = 0;
            List<INodo> lstNodosFinales = new List<INodo>();
            foreach (ICategoria loCategoria in _oAyudaContextual._Categorias)
            {
                foreach (INodo loNodo in loCategoria._Nodos)
                {
                    if ((loNodo._Nodos != null) && (loNodo._Nodos.Count > 0))
                    {
                        foreach (INodo loSubNodo in loNodo._Nodos)
                        {
                            lstNodosFinales.Add(loSubNodo);
                        }
                        continue;
                    }
                    lstNodosFinales.Add(loNodo);
                }
            }
            foreach (INodo loNodo in lstNodosFinales.OrderBy(nodo => nodo._Descripcion).ToList())
            {
                AddNodosFilter(toTableLayoutPanel, loNodo, ref ltNodo, ref ltAlto, ref ltRow);
            }
            AddEndRowStyle(toTableLayoutPanel);
            ConfigureTablelayoutNodosEnd(toTableLayoutPanel);
            if (this.Visible)
            {
                TablelayoutHorizontalScroll(toTableLayoutPanel);
                toTableLayoutPanel.Visible = true;
            }
            this.ResumeLayout(false);
        }


        private void AddNodosFilter(TableLayoutPanel toTableLayoutPanel, INodo toNodo, ref int tnNodo, ref int tnAlto, ref int tnRow)
        {
            int ltTipo = TipoContenidoIndice();
            if (((comboBoxVisto.Text == "Todos")
                    || (toNodo._FechaVisto.HasValue == (comboBoxVisto.Text == "Visto")))
                 &&
                     ((comboBoxTipo.Text == "Todos")
                         || (toNodo._Accion._Tipo == ltTipo)))
            {
                AddNodo(toTableLayoutPanel, toNodo, 0, 0, ref tnNodo, ref tnAlto, ref tnRow, 1, false);
            }
        }

        /// <summary>
        /// Hooks a hover handler on every control nested in toContainer, at any depth, so hovering
        /// any part of a node row selects that row.
        /// </summary>
        private void ControlMouseHover(Control toContainer, UserNodo toUserNodo)
        {
            foreach (Control control in toContainer.Controls)
            {
                control.MouseHover += ((sender, e) => Control_MouseHover(sender, e, toUserNodo));
                ControlMouseHover(control, toUserNodo);
            }
        }

        /// <summary>
        /// Keeps a single selection: the hovered row is selected, the previous one cleared, and
        /// hovering the already selected row does nothing.
        /// </summary>
        private void Control_MouseHover(object sender, EventArgs e, UserNodo toUserNodo)
        {
            if (_oNodoSelected != null && _oNodoSelected == toUserNodo)
            {
                return;
            }
            toUserNodo._Selected = true;
            if (_oNodoSelected != null)
            {
                _oNodoSelected._Selected = false;
            }
            _oNodoSelected = toUserNodo;
        }

        private void DisposeControls()
        {
            DisposeUserNodos(tableLayoutPanelNodosContenido);
            DisposeUserNodos(tableLayoutPanelNodosIndice);
            DisposeUserNodos(tableLayoutPanelNodosBuscar);
        }

        /// <summary>
        /// Makes Dispose run its cleanup once; later calls return at once.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Handlers are removed first so no event runs against the references being released. The
        /// overlay, the action node and the help data are disposed when they implement IDisposable,
        /// then the node rows of all three panels and the designer components, before the base
        /// class disposes the remaining child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            if (disposing)
            {
                CancelarSubscripcionEventos();
                CancelarSubscripcionEventosPaginaIndice();
                CancelarSubscripcionEventosPaginaBuscar();
                _oOnBoardingController = null;
                _oNodoSelected = null;
                _oUserWebBrowser?.Dispose();
                _oUserWebBrowser = null;
                (_oNodoAccion as IDisposable)?.Dispose();
                _oNodoAccion = null;
                _lstEstadoNodos?.Clear();
                _lstEstadoNodos = null;
                pictureBoxContenido?.Dispose();
                pictureBoxContenido = null;
                pictureBoxMore?.Dispose();
                pictureBoxMore = null;
                (_oAyudaContextual as IDisposable)?.Dispose();
                _oAyudaContextual = null;
                DisposeControls();
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
            disposed = true;
        }
    }
}
