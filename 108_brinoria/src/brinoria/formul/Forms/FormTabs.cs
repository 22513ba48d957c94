/*
 * Hosts list and maintenance forms as pages of one tab control inside a shared window. A page is
 * either a placeholder header or a live form embedded in the page. A placeholder's Tag holds a
 * "pantalla,handler,titulo" string, and selecting it navigates to that screen. A live page's Tag
 * is the form, and the form's own Tag points back to the page. Callers reach the window through
 * the static _This, which returns the open FormTabs if there is one and otherwise a static
 * instance that _CheckForm recreates and shows as needed. Adding, closing or dragging tabs saves
 * the desktop layout through the global desktop controller, and an image fills the window while no
 * tab exists.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class FormTabs : FormBase
    {
        /// <summary>
        /// Created hidden by InitializeComponent and made visible by AddTab.
        /// </summary>
        public DraggableEwTabControl tabForms;

        private const uint SW_RESTORE = 9;

        /// <summary>
        /// When false, closing the last tab leaves the window open instead of closing and disposing
        /// it.
        /// </summary>
        private bool _SePuedeSealir = true;

        private bool _bStatica;

        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int ShowWindow(IntPtr hWnd, uint Msg);

        /// <summary>
        /// Opens a screen by its identifier when a placeholder tab is selected or when AddTabs
        /// picks the tab to open.
        /// </summary>
        private brinoria.objetos.Widgets.WidgetsNavigateClass _oNavigate = new brinoria.objetos.Widgets.WidgetsNavigateClass();

        private NativeTabControl NativeTabControl;

        /// <summary>
        /// Created when the class is first used, before any window is open; _CheckForm replaces it
        /// with a new instance after it has been disposed.
        /// </summary>
        private static FormTabs __This = new FormTabs(tbStatica: true);

        private ewpicturebox DefaultPanel;

        /// <summary>
        /// True while navigation started from this class is running, either from AddTabs or from
        /// selecting a placeholder page.
        /// </summary>
        public bool IsLoading;

        private bool disposed;

        public bool SePuedeSalir
        {
            get
            {
                return _SePuedeSealir;
            }
            set
            {
                _SePuedeSealir = value;
            }
        }

        /// <summary>
        /// The open form is looked up by the name FormTabs, which InitializeComponent assigns, so
        /// once that window is shown it is returned in preference to the static field.
        /// </summary>
        public static FormTabs _This
        {

            get
            {
                if (Application.OpenForms["FormTabs"] != null)
                {
                    return (FormTabs)Application.OpenForms["FormTabs"];
                }
                return __This;
            }
            set
            {
                __This = value;
            }
        }

        public FormTabs()
        {
            InitializeComponent();
            _MenuOpcionesBoton = false;
            tabForms.ShowToolTips = true;
            ocultarHeadersTabControl(tabForms, NativeTabControl);
            tabForms.DragOver += tabForms_DragOver;
        }

        private void CancelarSuscripcionEventos()
        {
            tabForms.DragOver -= tabForms_DragOver;
        }

        /// <summary>
        /// Saves on every DragOver event, which fires repeatedly while something is dragged over
        /// the tabs.
        /// </summary>
        private void tabForms_DragOver(object sender, DragEventArgs e)
        {
            _SaveEscritorio();
        }

        /// <summary>
        /// A call with no argument binds to the parameterless constructor, so only this overload
        /// raises MinimumSize from the designer's 640 by 480 to 1024 by 768.
        /// </summary>
        public FormTabs(bool tbStatica = false)
            : this()
        {
            _bStatica = tbStatica;
            MinimumSize = new Size(1024, 768);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            CenterToScreen();
            ToogleDefaultImage();
        }

        /// <summary>
        /// Reads the tab count of _This, not of this instance, but adds or removes the image on
        /// this instance's controls.
        /// </summary>
        private void ToogleDefaultImage()
        {
            if (DefaultPanel == null)
            {
                DefaultPanel = new ewpicturebox();
                DefaultPanel.SizeMode = PictureBoxSizeMode.Zoom;
                DefaultPanel.Image = Resources.widget_previouslists_no_configure;
                DefaultPanel.Dock = DockStyle.Fill;
            }
            
            if (_This.tabForms.TabPages.Count > 0)
            {
                if (Controls.Contains(DefaultPanel))
                {
                    Controls.Remove(DefaultPanel);
                }
            } else
            {
                Controls.Add(DefaultPanel);
                DefaultPanel.BringToFront();
            }
        }

        /// <summary>
        /// Does nothing unless a FormTabs window is open; the page is looked up by the form's Text,
        /// and its Tag must implement IListasPreviasPage for Refresco to be called.
        /// </summary>
        public void RefreshTab(FormBase toForm)
        {
            if (Application.OpenForms[Name] == null)
                return;
            if (tabForms.TabPages.ContainsKey(toForm.Text))
            {
                tabForms.SelectedTab = tabForms.TabPages[toForm.Text];
                (tabForms.SelectedTab.Tag as IListasPreviasPage).Refresco();
                RestoreForm();
            }
        }

        /// <summary>
        /// Shows the tabs as flat buttons 42 pixels high and attaches a NativeTabControl to the
        /// control's window handle; reading Handle creates the handle if it does not exist yet.
        /// </summary>
        private void ocultarHeadersTabControl(ewtabcontrol toewTabControl, NativeTabControl toNativeTabControl)
        {
            toewTabControl.Appearance = TabAppearance.FlatButtons;
            toewTabControl.ItemSize = new Size(0, 42);
            toewTabControl._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btTabsMantes");
            toewTabControl._PropiedadesDeEstilos._ColorFondoClaro = Color.Gainsboro;
            
            // Creates NativeWindow
            toNativeTabControl = NativeTabControl = new NativeTabControl();
            toNativeTabControl.AssignHandle(toewTabControl.Handle);
        }

        private void _CheckForm(FormBase toForm = null)
        {
            // Size and position are matched to the form only when this call shows the window; an
            // already open window is left as it is.
            if (Application.OpenForms[Name] != null)
                return;
            if (_This.IsDisposed)
                _This = new FormTabs(tbStatica: true);
            if (toForm != null)
            {
                // Example: with _This at Left 100 and 1008 wide and a form 1200 wide, Left becomes
                // 100 - (1200 - 1008) / 2 = 4 and the width becomes 1200, so the window grows
                // equally on both sides around the same centre.
                _This.Location = new Point(_This.Left - (toForm.Width - _This.Width) / 2, _This.Top - (toForm.Height - _This.Height) / 2);
                _This.Size = new Size(toForm.Width, toForm.Height);
            }
            _This.Show();
        }

        /// <summary>
        /// Disposes the page held in the form's Tag, then the form itself; e is not read, which
        /// lets tabForms_MouseDown call this with null.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            ((sender as FormBase).Tag as TabPage).Dispose();
            (sender as FormBase).Dispose();
            _SaveEscritorio();
            ToogleDefaultImage();

            // With no tabs left and exit allowed, both the shared instance and this one are closed
            // and disposed.
            if (_This.tabForms.TabCount <= 0 && SePuedeSalir)
            {
                _This.Close();
                _This.Dispose();
                Close();
                Dispose();
            }
            GC.Collect();
        }

        /// <summary>
        /// Only widgets whose exact type is WidgetFormTabs count, and only the first one is saved,
        /// and only when its SaveAutomaticamente is set; with no controller registered nothing
        /// happens.
        /// </summary>
        private void _SaveEscritorio()
        {
            ControladorDesktop _ControladorDesktop = (ControladorDesktop)EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            List<Control> _oListaByType;
            if (_ControladorDesktop != null)
            {
                _oListaByType = _ControladorDesktop._GetWidgets().AsEnumerable()
                    .Where(c => c.GetType() == typeof(WidgetFormTabs)).ToList();

                if (_oListaByType.Count > 0 && ((WidgetFormTabs)_oListaByType[0]).SaveAutomaticamente)
                    _ControladorDesktop._Save(_oListaByType[0], false);
            }
        }

        /// <summary>
        /// Placeholder pages carry the comma string and open their screen through the navigator;
        /// pages that host a form give that form the focus.
        /// </summary>
        private void tabForms_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabForms.SelectedTab != null)
            {
                if (tabForms.SelectedTab.Tag is string)
                {
                    string[] _Divisiones = tabForms.SelectedTab.Tag.ToString().Split(',');

                    // Strings that do not split into exactly three parts are ignored, for example
                    // a title that itself contains a comma.
                    if (_Divisiones.Length == 3)
                    {
                        IsLoading = true;
                        _oNavigate._Navigate(_Divisiones[0], false, null);
                        IsLoading = false;
                    }
                }
                if (tabForms.SelectedTab.Tag is FormBase)
                {
                    ((FormBase)tabForms.SelectedTab.Tag).Select();
                    tabForms.SelectedTab = tabForms.TabPages[tabForms.SelectedTab.Name];
                }
            }
        }

        /// <summary>
        /// Adds a placeholder header for each permitted entry and then opens one screen. Entries
        /// with a BrowserTabMante handler need the lists check, and entries whose handler contains
        /// BrowserTabDocs need the maintainers check.
        /// </summary>
        public void AddTabs(string[] toTabsTitles, string tcSelectedTab = "")
        {
            bool lFiltreActiuMantenidors = brinoria.functions.FUNCTIONS._CheckListasPrevias(false, true);
            bool lFiltreActiuListes = brinoria.functions.FUNCTIONS._CheckListasPrevias(true, false);

            string lcPrimeraTab = tcSelectedTab;
            string[] _Divisiones;
            string lcPantalla = "", lcHandler = "", lcTitulo = "";
            string lcFirstTabWithTitle = "";
            IsLoading = true;
            
            foreach (string _titol in toTabsTitles)
            {
                _Divisiones = _titol.Split(',');

                if (_Divisiones.Length == 3)
                {
                    lcPantalla = _Divisiones[0];
                    lcHandler = _Divisiones[1];
                    lcTitulo = _Divisiones[2];

                    if ((lcHandler == typeof(BrowserTabMante).Name && lFiltreActiuListes) || (lcHandler.IndexOf(typeof(BrowserTabDocs).Name) >= 0 && lFiltreActiuMantenidors))
                    {
                        if (string.IsNullOrWhiteSpace(lcFirstTabWithTitle))
                            lcFirstTabWithTitle = lcPantalla;
                        if (string.IsNullOrWhiteSpace(lcPrimeraTab))
                            lcPrimeraTab = lcPantalla;
                        
                        AddTabHeader(_titol, lcTitulo);
                    }
                    else if (lcPrimeraTab == lcPantalla)
                        lcPrimeraTab = "";
                }
            }
            // A requested tab whose entry was filtered out has been cleared, so the first added
            // tab is opened instead. Example: entries A (lists) and B (docs), with B requested and
            // the docs check false: A is added, B is skipped and clears the request, and A is
            // opened.
            if (string.IsNullOrWhiteSpace(lcPrimeraTab) && !(string.IsNullOrWhiteSpace(lcFirstTabWithTitle)))
                lcPrimeraTab = lcFirstTabWithTitle;
            if (!string.IsNullOrWhiteSpace(lcPrimeraTab))
                _oNavigate._Navigate(lcPrimeraTab, false, null);
            
            IsLoading = false;
        }

        /// <summary>
        /// Pages are keyed by title, so a second entry with the same title is ignored; the visible
        /// text gets the (*) marker and a trailing x that tabForms_MouseDown treats as the close
        /// button.
        /// </summary>
        private void AddTabHeader(string tcPantalla, string tcTitulo)
        {
            _CheckForm();

            if (!_This.tabForms.TabPages.ContainsKey(tcTitulo))
            {
                TabPage tabPage = new TabPage();
                tabPage.Name = tcTitulo;
                tabPage.Text = tcTitulo.Trim() + " (*)       x";
                tabPage.Tag = @tcPantalla;
                _This.tabForms.TabPages.Add(tabPage);
            }
        }

        /// <summary>
        /// Embeds the form in a new page, or in an existing page with the same key that has no
        /// controls yet, such as a placeholder whose title equals the form's Text. A page that
        /// already hosts a form is only selected.
        /// </summary>
        public void AddTab(FormBase toForm)
        {
            _CheckForm(toForm);

            bool lHayrefrescar = _This.tabForms.TabPages.ContainsKey(toForm.Text);
            bool lSelectedTabtoRefresh = lHayrefrescar && !(_This.tabForms.TabPages[toForm.Text].Controls.Count > 0);

            // Si no la encuentro o esta vacia
            if (!(lHayrefrescar) || lSelectedTabtoRefresh)
            {
                // Turns the form into a borderless child that fills its page; it must stop being
                // top level before it can be given a parent.
                toForm.TopLevel = false;
                toForm.Dock = DockStyle.Fill;
                toForm.FormBorderStyle = FormBorderStyle.None;
                toForm.Visible = false;
                toForm.MaximizeBox = false;
                toForm.MinimizeBox = false;
                toForm.ShowIcon = false;

                toForm.Show();
                toForm.FormClosed += OnFormClosed;

                TabPage tabPage = new TabPage();

                if (lHayrefrescar)
                {
                    tabPage = _This.tabForms.TabPages[toForm.Text];
                }

                tabPage.Name = toForm.Text;
                tabPage.Text = toForm.Text;
                tabPage.Tag = toForm;
                // The form must be a BrowserTab, or this cast throws.
                tabPage.ToolTipText =  ((BrowserTab)toForm)._TooltipTab;

                if(!lHayrefrescar)
                    _This.tabForms.TabPages.Add(tabPage);

                toForm.Tag = tabPage;

                toForm.Parent = tabPage;
                
                //Refrescar Listas Previas
                if (toForm is IListasPreviasPage lcIpag)
                    lcIpag.Refresco();

                // Drops the top entry of the global open-forms stack when it is a list page and at
                // least one other entry remains.
                if (EW_GLOBAL._OpenForms.Count > 1 && EW_GLOBAL._OpenForms.Peek() is IListasPreviasPage)
                {
                    EW_GLOBAL._OpenForms.Pop();
                }

                _This.tabForms.SelectedTab = tabPage;

                // Appends the x close marker unless the text already ends in " x"; the page text
                // was just replaced by the form's Text, so a filled placeholder gets the marker
                // here.
                if (_This.tabForms.SelectedTab.Text.Substring(_This.tabForms.SelectedTab.Text.Length - 2) != " x")
                {
                    _This.tabForms.SelectedTab.Text = _This.tabForms.SelectedTab.Text.Trim() + "        x";
                }
                _SaveEscritorio();
            }

            // Runs for new and existing pages alike, so adding a form that is already hosted just
            // brings its tab forward.
            _This.tabForms.SelectedTab = _This.tabForms.TabPages[toForm.Text];

            if (!_This.tabForms.Visible)
                _This.tabForms.Visible = true;

            _This.RestoreForm();
            ToogleDefaultImage();
        }

        /// <summary>
        /// Closes only the pages that host a BrowserTab; placeholder pages stay.
        /// </summary>
        public void CloseForm()
        {
            foreach (TabPage page in _This.tabForms.TabPages)
            {
                if (page.Tag is BrowserTab)
                    ((BrowserTab)page.Tag).Close();
            }
        }

        private void tabForms_MouseDown(object sender, MouseEventArgs e)
        {
            for (int i = 0; i < tabForms.TabPages.Count; i++)
            {
                Rectangle r = tabForms.GetTabRect(i);
                //Getting the position of the "x" mark.
                Rectangle closeButton = new Rectangle(r.Right - 22, r.Top + 8, 18, 32);
                if (closeButton.Contains(e.Location))
                {
                    // A hosted form goes through OnFormClosed, while a placeholder page is only
                    // disposed; only the first matching tab is handled.
                    if (tabForms.TabPages[i].Tag is FormBase)
                        OnFormClosed(tabForms.TabPages[i].Tag, null);
                    else
                    {
                        tabForms.TabPages[i].Dispose();
                        _SaveEscritorio();
                        ToogleDefaultImage();
                    }
                    return;
                }
            }
        }

        private void RestoreForm()
        {
            if (WindowState == FormWindowState.Minimized)
            {
                // SW_RESTORE returns a minimized window to its previous size and position.
                ShowWindow(Handle, SW_RESTORE);
            }
            BringToFront();
        }

        protected override void Dispose(bool disposing)
        {
            // A second call returns at once, so the members below are released only once.
            if (disposed)
                return; // Ya ha sido liberado

            if (disposing)
            {
                CancelarSuscripcionEventos();
                _oNavigate = null;
                DefaultPanel?.Dispose();
                tabForms?.Dispose();
                if (components != null)
                {
                    components.Dispose();
                }
            }

            disposed = true;
            base.Dispose(disposing);
        }

        private IContainer components;

        /// <summary>
        /// Designer layout: the tab control is owner-drawn with fixed-size items, accepts drops and
        /// starts hidden until AddTab shows it.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabForms = new brinoria.objetos.DraggableEwTabControl();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // tabForms
            // 
            this.tabForms._NavegacionTeclasEspeciales = false;
            this.tabForms._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.tabForms._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.tabForms.AllowDrop = true;
            this.tabForms.Appearance = System.Windows.Forms.TabAppearance.FlatButtons;
            this.tabForms.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabForms.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
            this.tabForms.Font = new System.Drawing.Font("Arial", 9.5F);
            this.tabForms.Location = new System.Drawing.Point(0, 0);
            this.tabForms.Name = "tabForms";
            this.tabForms.SelectedIndex = 0;
            this.tabForms.Size = new System.Drawing.Size(1008, 729);
            this.tabForms.TabIndex = 1;
            this.tabForms.Visible = false;
            this.tabForms.SelectedIndexChanged += new System.EventHandler(this.tabForms_SelectedIndexChanged);
            this.tabForms.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabForms_MouseDown);
            // 
            // FormTabs
            // 
            this._MostrarAyudaF1 = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.tabForms);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "FormTabs";
            this.ShowIcon = false;
            this.Text = "Listas previas";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
