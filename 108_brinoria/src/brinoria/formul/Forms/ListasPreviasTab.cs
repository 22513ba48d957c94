/*
 * A WinForms user control that holds a tab strip. Each tab is either a header-only page whose Tag
 * is a comma-separated "screen,class,title" string, or a page whose Tag is a Clases.Browser whose
 * list control sits inside the page. AddTabs builds header pages from such strings and navigates
 * to one of them. Selecting a header page navigates to its screen, and AddTab later fills that
 * page with the browser or creates a new page. Clicking a tab's "x" area goes through
 * OnFormClosed, which removes or disposes the page, saves the desktop widget layout and shows a
 * placeholder image when no tabs remain. The static _This holds a shared instance that the
 * disposal path clears.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class ListasPreviasTab : UserControl
    {
        /// <summary>
        /// Backing field for _This; the protected Dispose(bool) sets it to null.
        /// </summary>
        private static ListasPreviasTab __This;
        public brinoria.objetos.DraggableEwTabControl tabForms;
        /// <summary>
        /// When true, which is the default, closing the last tab also closes and disposes a host
        /// form of type frmListasPrevias; set it to false to keep that form open.
        /// </summary>
        private bool _SePuedeSealir = true;
        private bool _bStatica;
        private NativeTabControl NativeTabControl;
        private brinoria.objetos.ewpicturebox DefaultPanel;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Set to true around the navigation calls in AddTabs and tabForms_SelectedIndexChanged,
        /// and back to false once they return.
        /// </summary>
        public bool IsLoading = false;
        public bool SePuedeSalir { get { return _SePuedeSealir; } set { _SePuedeSealir = value; } }
        public static ListasPreviasTab _This
        {
            get
            {
                return __This;
            }
            set
            {
                __This = value;
            }
        }

        /// <summary>
        /// InitializeComponent creates tabForms, so the styling and the DragOver hook must come
        /// after it; the closing ToogleDefaultImage call shows the placeholder because no tabs
        /// exist yet.
        /// </summary>
        public ListasPreviasTab()
        {
        
            InitializeComponent();
            tabForms.ShowToolTips = true;
            ocultarHeadersTabControl(tabForms, NativeTabControl);
            tabForms.DragOver += new System.Windows.Forms.DragEventHandler(this.tabForms_DragOver);
            this.VisibleChanged += ListasPreviasTab_VisibleChanged;
            ToogleDefaultImage();
        }
        /// <summary>
        /// Detaches the handlers that the constructor attached; _Dispose calls it.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            if (tabForms != null)
            {
                tabForms.DragOver -= new System.Windows.Forms.DragEventHandler(this.tabForms_DragOver);
            }
            this.VisibleChanged -= ListasPreviasTab_VisibleChanged;
        }
        private void ListasPreviasTab_VisibleChanged(object sender, EventArgs e)
        {
            ToogleDefaultImage();
        }
        /// <summary>
        /// While something is dragged over the tabs, focus moves to the search box of the browser
        /// on the current tab, if that tab holds one.
        /// </summary>
        private void tabForms_DragOver(object sender, DragEventArgs e)
        {
            if (tabForms.SelectedTab.Tag is  Clases.Browser)
                ((Clases.Browser)tabForms.SelectedTab.Tag)._BrowserUI._SetFocusBusqueda();
        }


        private brinoria.objetos.Widgets.WidgetsNavigateClass _oNavigate = new brinoria.objetos.Widgets.WidgetsNavigateClass();
        /// <summary>
        /// Chains to the parameterless constructor, so all setup runs before the flag is stored.
        /// </summary>
        public ListasPreviasTab(bool tbStatica = false)
            : this()
        {
            _bStatica = tbStatica;
        }

        /// <summary>
        /// asigna la imagen por defecto cuando no hi ha tabs
        /// </summary>
        private void ToogleDefaultImage()
        {
            // The placeholder is created once, the first time this runs, and then reused; it fills
            // the control.
            if (DefaultPanel == null)
            {
                DefaultPanel = new brinoria.objetos.ewpicturebox();
                DefaultPanel.SizeMode = PictureBoxSizeMode.Zoom;
                DefaultPanel.Image = brinoria.images.Properties.Resources.widget_previouslists_no_configure;
                DefaultPanel.Dock = DockStyle.Fill;
            }
            // With at least one tab the placeholder is removed; with none it is added and brought
            // to the front so it covers the tab control.
            if (tabForms.TabPages.Count > 0)
            {
                if (this.Controls.Contains(DefaultPanel))
                {
                    this.Controls.Remove(DefaultPanel);
                }
            }
            else
            {
                this.Controls.Add(DefaultPanel);
                DefaultPanel.BringToFront();

            }


        }
        /// <summary>
        /// Acts only when a page named after browser._Titulo already exists: it selects that page,
        /// refreshes the browser and brings the host window forward. Otherwise it does nothing.
        /// </summary>
        public void RefreshTab(Clases.Browser browser) 
        {          
            if(tabForms.TabPages.ContainsKey(browser._Titulo))
            {
                tabForms.SelectedTab = tabForms.TabPages[browser._Titulo];
                browser._Refrescar();
                RestoreForm();
            }
        }
        /// <summary>
        /// Only a host of type frmListasPrevias is restored; a minimized window goes through the
        /// Win32 ShowWindow with SW_RESTORE before it is brought to the front.
        /// </summary>
        private void RestoreForm()
        {
            var parentForm = (brinoria.formul.FormBase)this.FindForm();
            if (parentForm != null && parentForm is brinoria.formul.Forms.frmListasPrevias)
            {
                if (parentForm.WindowState == FormWindowState.Minimized)
                {
                    ShowWindow(parentForm.Handle, SW_RESTORE);
                }
                parentForm.BringToFront();
            }
        }
        /// <summary>
        /// Restyles the tab strip as flat 42-pixel-high buttons using the named style, then
        /// attaches a NativeTabControl to the control's window handle; reading Handle creates that
        /// handle if it does not exist yet.
        /// </summary>
        private void ocultarHeadersTabControl(brinoria.objetos.ewtabcontrol toewTabControl, NativeTabControl toNativeTabControl)
        {
            toewTabControl.Appearance = TabAppearance.FlatButtons;
            toewTabControl.ItemSize = new Size(0, 42);
            toewTabControl._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btTabsMantes");
            toewTabControl._PropiedadesDeEstilos._ColorFondoClaro = Color.Gainsboro;
            toNativeTabControl = new NativeTabControl();
            toNativeTabControl.AssignHandle(toewTabControl.Handle);
        }

        private void _CheckForm(Clases.Browser toForm = null)
        {
        }

        /// <summary>
        /// Closes every page through OnFormClosed first, then runs the full _Dispose(true) cleanup.
        /// </summary>
        public void Dispose()
        {
            DisposePages();
            _Dispose(true);
        }
        /// <summary>
        /// Iterates from the last page down because OnFormClosed can take pages out of the
        /// collection, and walking backwards keeps the remaining indices valid.
        /// </summary>
        public void DisposePages()
        {
            if (tabForms != null)
                for (var i = tabForms.TabPages.Count - 1; i >= 0; i--)
                {
                    OnFormClosed(tabForms.TabPages[i].Tag, null);
                }
        }

        /// <summary>
        /// Detaches events, drops the controller and navigator references, closes the pages and
        /// disposes the tab control. It then runs the protected Dispose(true) override, marks the
        /// control as disposed and removes it from the finalization queue.
        /// </summary>
        public virtual void _Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelarSuscripcionEventos();
                loControlador = null;
                _oNavigate = null;
                if (tabForms != null)
                {
                    DisposePages();
                    tabForms.Dispose();
                    tabForms = null;
                }
            }
            // Call the appropriate methods to clean up
            // unmanaged resources here.
            // If disposing is false,
            // only the following code is executed.               
            Dispose(true);

            if (!this.disposed)
            {
                // Note disposing has been done.
                disposed = true;
            }

            // Take yourself off the Finalization queue 

            // to prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }

        // aqui es cridarà desde el tancament del tab
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            // The sender is a tab's Tag. For a browser, its own Tag is the TabPage set in AddTab,
            // so the browser and then its page are disposed. For a string, the third field is the
            // page name: for "A,B,C" the page named "C" is removed, with _PreventChangeTab set
            // first.
            if (sender is Clases.Browser)
            {
                var lcPageTab = ((Clases.Browser)sender).Tag as System.Windows.Forms.TabPage;
                ((Clases.Browser)sender).Dispose();
                lcPageTab.Dispose();
            }
            else if (sender is string)
            {
                var leScreenParams = sender.ToString().Split(',');

                if (tabForms.TabPages.ContainsKey(leScreenParams[2]))
                {
                    tabForms._PreventChangeTab = true;
                    var tabPage = tabForms.TabPages[leScreenParams[2]];
                    tabForms.TabPages.Remove(tabPage);
                }
            }
            // After any close the layout is saved and the placeholder is updated. If no tabs
            // remain and SePuedeSalir is true, the shared instance and the host frmListasPrevias
            // are disposed and the form is closed.
            _SaveEscritorio();

            ToogleDefaultImage();
            if (tabForms.TabCount <= 0 && SePuedeSalir)
            {
                var parentForm = (brinoria.formul.FormBase)this.FindForm();
                if (parentForm != null && parentForm is brinoria.formul.Forms.frmListasPrevias)
                {
                    _This.Dispose();
                    parentForm.Close();
                    parentForm.Dispose();
                    _Dispose(true);
                    GC.Collect();
                }
            }
        }
        /// <summary>
        /// The controller is read from the global variable "wo_ControladorDesktop" the first time
        /// it is needed and then cached.
        /// </summary>
        private void _SaveEscritorio()
        {
            if (loControlador == null)
            {
                loControlador = (brinoria.objetos.ControladorDesktop)brinoria.global.EW_GLOBAL._GetVariable("wo_ControladorDesktop");

            }
            //guardem els tabs
            if (loControlador != null)
            {
                // Matches on the exact type, so subclasses of WidgetFormTabs are not picked; only
                // the first match is saved, and only when its SaveAutomaticamente flag is set.
                var lWidget = loControlador._GetWidgets().AsEnumerable().Where(c => c.GetType() == typeof(brinoria.objetos.WidgetFormTabs)).ToList();
                if (lWidget.Count > 0 && ((brinoria.objetos.WidgetFormTabs)lWidget[0]).SaveAutomaticamente == true)
                {
                    loControlador._Save(lWidget[0]);
                }
            }
        }

        /// <summary>
        /// Cached by _SaveEscritorio and set back to null by _Dispose.
        /// </summary>
        public brinoria.objetos.ControladorDesktop loControlador;
        private bool disposed;
        private void tabForms_SelectedIndexChanged(object sender, EventArgs e)
        {
          
            // A header-only tab with a three-part string Tag navigates to its screen name, the
            // first field. A browser tab is selected again by its own name.
            if (tabForms.SelectedTab != null)
        {
            if (tabForms.SelectedTab.Tag is string)
            {
                var leParams = tabForms.SelectedTab.Tag.ToString().Split(',');
                if (leParams.Length == 3)
                {
                    IsLoading = true;
                    _oNavigate._Navigate(leParams[0]);
                    IsLoading = false;
                }
            }
            if (tabForms.SelectedTab.Tag is Clases.Browser)
            {
                    
                tabForms.SelectedTab = tabForms.TabPages[tabForms.SelectedTab.Name];
                }
            }
        }
        /// <summary>
        /// Win32 ShowWindow command used by RestoreForm to un-minimize the host window.
        /// </summary>
        private const uint SW_RESTORE = 9;
        // per obrir les seleccionades
        public void AddTabs(string[] toTabsTitles,string tcSelectedTab="")
        {
            // The two flags decide whether the Mantes and Docs kinds of tab may be opened. Mantes
            // entries match the class name exactly; Docs entries match when the class field
            // contains that type name.
            bool tlCheckLP = brinoria.functions.FUNCTIONS._CheckListasPrevias(false, true);
            bool tlCheckMantes = brinoria.functions.FUNCTIONS._CheckListasPrevias(true, false);
            string lcSelectedTab = tcSelectedTab;
            string lcScreenName = "";
            string lcClassName = "";
            string lcTitle = "";
            string lcFirsTab = "";
            IsLoading = true;
            foreach (String item in toTabsTitles)
            {
                // Entries that do not split into exactly three parts are skipped.
                var leParams = item.Split(',');
                if (leParams.Length==3)
                {
                    lcScreenName = leParams[0];
                    lcClassName = leParams[1];
                    lcTitle = leParams[2];
                    if ((lcClassName == typeof(brinoria.formul.UserControls.ListasPreviasMantes).Name.ToString() && tlCheckMantes) || (lcClassName.IndexOf(typeof(brinoria.formul.UserControls.ListasPreviasDocs).Name.ToString()) >= 0 && tlCheckLP))
                    {
                        if (String.IsNullOrWhiteSpace(lcFirsTab))
                        {
                            lcFirsTab = lcScreenName;
                        }
                        // An empty selection takes the first accepted screen. A requested
                        // selection that names a rejected entry is cleared instead. For example,
                        // with A (accepted) and B (rejected) and tcSelectedTab "B", the selection
                        // stays "B" through A, is cleared at B, and then falls back to A.
                        if(String.IsNullOrWhiteSpace(lcSelectedTab))
                        {
                            lcSelectedTab = lcScreenName;
                        }
                        AddTabHeader(item, lcTitle);
                    }
                    else
                    { 
                    if (lcSelectedTab == lcScreenName)
                    {
                        lcSelectedTab = "";
                    }
                  }
                } 
            }
            if(String.IsNullOrWhiteSpace(lcSelectedTab)&&!String.IsNullOrWhiteSpace(lcFirsTab))
            {
                lcSelectedTab = lcFirsTab;
            }
            if (!String.IsNullOrWhiteSpace(lcSelectedTab))
            {
                _oNavigate._Navigate(lcSelectedTab);
            }
            IsLoading = false;
        }
        // crea només la pestanya amb el paràmetres per any-normals
        private void AddTabHeader(String tcPantalla,String tcTitulo)
        {
            // Adds a page only if no page has that title as its name. The text gets trailing
            // spaces and an "x" as the close marker, and the Tag keeps the full parameter string
            // for later navigation and closing.
            _CheckForm();
            if (!tabForms.TabPages.ContainsKey(tcTitulo))
            {
                var tabPage = new System.Windows.Forms.TabPage();
                tabPage.Name = tcTitulo;
                tabPage.Text = tcTitulo.Trim()+"        x";
                tabPage.Tag = tcPantalla;
                tabForms.TabPages.Add(tabPage);
            }
        }

        public void AddTab(Clases.Browser browser)
        {
           _CheckForm(browser);
            // An existing page that already has controls is only selected. A missing page is
            // created, and an existing empty header page from AddTabHeader is reused and filled.
            bool tlLP = tabForms.TabPages.ContainsKey(browser._Titulo);
            bool tlEmptyContents = tlLP && tabForms.TabPages[browser._Titulo].Controls.Count <= 0;
            if (tlLP == false || tlEmptyContents)
            {
                (browser._ListasPrevias as System.Windows.Forms.UserControl).Dock = DockStyle.Fill;

                var tabPage = new System.Windows.Forms.TabPage();
                if (tlLP) { tabPage = tabForms.TabPages[browser._Titulo]; }
                tabPage.Name = browser._Titulo;
                tabPage.Text = browser._Titulo;
                tabPage.Tag = browser;
                if (tlLP == false)
                {
                    
                        tabForms.TabPages.Add(tabPage);    
                
                }
                // Links the page and the browser both ways through their Tag properties, which
                // OnFormClosed relies on, then puts the browser's list control inside the page.
                browser.Tag = tabPage;
                (browser._ListasPrevias as System.Windows.Forms.UserControl).Parent = tabPage;
                if (browser is brinoria.interficies.IListasPreviasPage)
                    ((brinoria.interficies.IListasPreviasPage)browser).Refresco();
                browser._BrowserUI._SetFocusBusqueda();                
                // When more than one form is on the global stack and the top one is a list page,
                // it is popped.
                if (brinoria.global.EW_GLOBAL._OpenForms.Count > 1)
                {
                    if (brinoria.global.EW_GLOBAL._OpenForms.Peek() is brinoria.interficies.IListasPreviasPage)
                        brinoria.global.EW_GLOBAL._OpenForms.Pop();
                }

                tabForms.SelectedTab = tabPage;
                // Header pages from AddTabHeader already end in " x" and are left as they are; new
                // pages get the spaced "x" appended.
                if (tabForms.SelectedTab.Text.Substring(tabForms.SelectedTab.Text.Length - 2) != " x")
                {
                    tabForms.SelectedTab.Text = tabForms.SelectedTab.Text.Trim() + "        x";

                }

                // The layout is saved only when a new page was added, not when a header page was
                // reused.
                if (!tlLP) { _SaveEscritorio(); }

            }
            tabForms.SelectedTab = tabForms.TabPages[browser._Titulo];
            // The tab control starts hidden in InitializeComponent and becomes visible on the
            // first AddTab.
            if (!tabForms.Visible)
            {
                tabForms.Visible = true;
            }
            RestoreForm();
            ToogleDefaultImage();
            if (browser is brinoria.interficies.IListasPreviasPage)
            {
                if ((browser as dynamic).FiltreActiu > -1)
                {
                    _ = ((browser as dynamic).ewdataGridViewDades as brinoria.objetos.ewgrid).Rows.Count;
                }
            }

        }
        /// <summary>
        /// Calls Close on each page whose Tag is a BrowserTab; other pages are left alone.
        /// </summary>
        public void CloseForm()
        {
            foreach (System.Windows.Forms.TabPage page in tabForms.TabPages)
            {
                if (page.Tag is BrowserTab)
                {
                    (page.Tag as BrowserTab).Close();
                }
            }
        }

        private void tabForms_MouseDown(object sender, MouseEventArgs e)
        {
            // A click that lands in a tab's close area closes that tab the same way DisposePages
            // does.
            var lcPage = GetPageToClose(e.Location);

            if (lcPage != null)
            {
                OnFormClosed(lcPage.Tag, null);
            }
        }

        /// <summary>
        /// The close area is 18 pixels wide and 32 high, starting a set offset left of the tab's
        /// right edge and 8 pixels below its top. The offset is 22, or 32 for names longer than 30
        /// characters after trimming. With Right 200 and Top 0 a short name gives x 178 to 196 and
        /// y 8 to 40. The first matching tab wins.
        /// </summary>
        private TabPage GetPageToClose(Point location)
        {
            TabPage lcTabRet = null;
            for (var i = 0; i < tabForms.TabPages.Count; i++)
            {
                // Getting the tab
                var tabControlRectangle = tabForms.GetTabRect(i);
                int width = 22;
                if (tabForms.TabPages[i].Name.TrimEnd().Length >30)
                {
                    width =32;
                }
                // Getting the X image button on tab
                var closeImageRect = new Rectangle((tabControlRectangle.Right - width),
                    tabControlRectangle.Top + 8,18 ,32);
                // Checking if we clicked on this particular X image rect.
                if (closeImageRect.Contains(location))
                {
                    lcTabRet = tabForms.TabPages[i];
                    break;
                }
            }
            return lcTabRet;
        }

        /// <summary>
        /// The disposed flag makes the resource release run once. Removing the VisibleChanged
        /// handler and calling the base Dispose still happen on every call.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {

                if (disposing)
                {
                    DefaultPanel?.Dispose();
                    DefaultPanel = null;
                    if (tabForms != null)
                    {
                        tabForms.DragOver -= new System.Windows.Forms.DragEventHandler(this.tabForms_DragOver);
                    }
                    tabForms?.Dispose();
                    tabForms = null;
                    _This = null;

                    if (components != null)
                    {
                        components.Dispose();
                    }
                 
                }
                disposed = true;
            }
            this.VisibleChanged -= ListasPreviasTab_VisibleChanged;

            base.Dispose(disposing);
        }
        /// <summary>
        /// Declares the user32 ShowWindow function, with the library search limited to System32.
        /// </summary>
        [DllImport("user32.dll")]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int ShowWindow(IntPtr hWnd, uint Msg);

        /// <summary>
        /// Designer-style setup: owner-drawn flat buttons that accept drops, hidden at first, with
        /// the selection and mouse-down handlers attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabForms = new brinoria.objetos.DraggableEwTabControl();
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
            this.tabForms.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tabForms.Location = new System.Drawing.Point(0, 0);
            this.tabForms.Name = "tabForms";
            this.tabForms.SelectedIndex = 0;
            this.tabForms.Size = new System.Drawing.Size(1008, 729);
            this.tabForms.TabIndex = 1;
            this.tabForms.Visible = false;
            this.tabForms.SelectedIndexChanged += new System.EventHandler(this.tabForms_SelectedIndexChanged);
            this.tabForms.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tabForms_MouseDown);
            // 
            // frmListasPrevias
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.tabForms);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "frmListasPrevias";
            this.Text = "Listas previas";
            this.ResumeLayout(false);
        }
        public override Size MinimumSize { get => base.MinimumSize; 
            set 
            {
                // Clamps each dimension to at least 640 by 480; setting 500 by 600, for example,
                // gives 640 by 600.
                base.MinimumSize = new Size(Math.Max(640, value.Width), Math.Max(480, value.Height));
            } }
    }

}
