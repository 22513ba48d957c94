/*
 * Builds a menu strip with one header item whose drop-down mirrors the items of a source menu,
 * used to switch between modules. After those items it appends an entry that opens the add-on
 * setup form, then up to three featured add-ons that are not yet contracted or not yet activated.
 * Assigning _Menu drives the whole build, and the first copied child item becomes the style
 * template that the later add-on entries copy. Clicking a module entry changes the module through
 * _Menu50 and raises OnAfterChangeModulo. Clicking a featured add-on either opens its contract
 * page or, after confirmation, activates it and closes the application.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.ewbase;
using System.Linq;
using sage._50.Forms;
using brinoria.nortatro;
//---------------------
// DISEÑADORES | OBJETOS 
//---------------------
namespace brinoria.objetos
{
    public class SelectorModuloMenu50 : ewmenustrip
    {
        /// <summary>
        /// Header item added as the only top-level entry; every module entry, separator and add-on
        /// entry goes into its drop-down.
        /// </summary>
        private ToolStripMenuItem _oMenuVer;
        private ToolStripMenuItem _oMenu = new ToolStripMenuItem();
        private DataTable _dtAddons;
        /// <summary>
        /// Name of the current module, compared in ToolStripMenuItem_Click so that choosing the
        /// module already shown does nothing.
        /// </summary>
        private string _cModuloAnt = string.Empty;
        private Color _oColorSeparadorMenu = Color.FromArgb(203, 203, 201);
        private Color _oColorBackSeparadorMenu = Color.FromArgb(255, 255, 255);
        /// <summary>
        /// First non-header copy made by NewToolStripMenuItem; the add-on entries reuse its font
        /// and colours, and it is reset on each rebuild.
        /// </summary>
        private ToolStripMenuItem _oToolStripMenuItemBase;
        protected internal Menu50 _Menu50;
        public delegate void AfterChangeModulo(string tcModulo, string tcModuloAnterior);
        public event AfterChangeModulo OnAfterChangeModulo;

        protected internal ToolStripMenuItem _Menu
        {
            get => _oMenu;
            // Rebuilding happens only for a different menu object: the strip is cleared, the
            // header copy is added, each drop-down entry is copied, and the add-on entries are
            // appended.
            set
            {
                if (_oMenu != value)
                {
                    // The source menu's own text seeds _cModuloAnt after the loop, when it is not
                    // blank, so the starting module counts as already selected.
                    string tcModuloAnt = value.Text.Trim();
                    _oToolStripMenuItemBase = null;
                    _cModuloAnt = string.Empty;
                    ToolStripMenuItem oMenuVer = NewToolStripMenuItem(value, true);
                    if (Items.Count > 0)
                    {
                        Items.Clear();
                    }
                    _oMenu = value;
                    Items.Insert(0, oMenuVer);
                    _oMenuVer = oMenuVer;
                    // Only separators and menu items are copied; other item types are skipped.
                    // Separators are recreated with this control's colours, and item copies carry
                    // Text, Tag and Padding but no handlers, so each copy gets
                    // ToolStripMenuItem_Click.
                    foreach(ToolStripItem oItemBase in _oMenu.DropDownItems)
                    {
                        if(oItemBase is Menu50.ExtendedToolStripSeparator)
                        {
                            AddItemSeparator();
                        }
                        else if (oItemBase is ToolStripMenuItem)
                        {
                            ToolStripMenuItem oMenu = NewToolStripMenuItem((ToolStripMenuItem)oItemBase);
                            oMenu.Click += ToolStripMenuItem_Click;
                            _oMenuVer.DropDownItems.Add(oMenu);
                        }
                    }
                    if (!String.IsNullOrWhiteSpace(tcModuloAnt)) 
                        _cModuloAnt = tcModuloAnt;
                    // Order matters: both add-on steps copy styles from _oToolStripMenuItemBase,
                    // which the loop above sets from the first copied menu item.
                    ItemAddonsYServiciosConectados();
                    ItemsAddonsDestacados();
                }
            }
        }
        public SelectorModuloMenu50()
        {
            InitializeComponent();
            // In the designer the fonts and highlight colours are left unset.
            if (!this.DesignMode)
            {
                DefinirEstilo();
            }
        }
        private void AddItemSeparator()
        {
            Menu50.ExtendedToolStripSeparator oItem = new Menu50.ExtendedToolStripSeparator(_oColorBackSeparadorMenu, _oColorSeparadorMenu);
            oItem.Text = "-";
            _oMenuVer.DropDownItems.Add(oItem);

        }
        /// <summary>
        /// Appends a separator and an entry, styled like the module entries, that opens the add-on
        /// setup form on its available page.
        /// </summary>
        private void ItemAddonsYServiciosConectados()
        {
            AddItemSeparator();
            ToolStripMenuItem oItem = new ToolStripMenuItem();
            oItem.Text = "Más Add-ons y servicios conectados";
            oItem.ForeColor = _oToolStripMenuItemBase.ForeColor;
            oItem.BackColor = _oToolStripMenuItemBase.BackColor;
            oItem.Font = _oToolStripMenuItemBase.Font;

            ToolStripMenuItem oMenuAddons = NewToolStripMenuItem(oItem);
            oMenuAddons.Click += ItemAddonsYServiciosConectados_Click;
            _oMenuVer.DropDownItems.Add(oMenuAddons);      
        }
        private void ItemAddonsYServiciosConectados_Click(object sender, EventArgs e)
        {
            if ((sender == null))
            {
                return;
            }

            using (frmSetupAddons frmSetup = new frmSetupAddons(PaginaSeleccionAddons.Disponibles))
            {
                frmSetup._ShowDialog();
            }
        }
        /// <summary>
        /// Returns the item's Tag when it is a string dictionary, otherwise a new empty one, so
        /// callers can probe keys without a null check.
        /// </summary>
        private Dictionary<string, string> ArticuloAddonSeleccionado(object toTag)
        {
            Dictionary<string, string> oItemTag = null;

            if (toTag is Dictionary<string, string>)
            {
                oItemTag = (Dictionary<string, string>)toTag;
            }
            else
            {
                oItemTag = new Dictionary<string, string>();
            }
            return oItemTag;
        }
        /// <summary>
        /// Reads the addon and articulo keys that AddAddonsDestacados put in the Tag; without an
        /// addon value nothing happens. The box shows Yes, No and a more-information button mapped
        /// to Cancel, which is also the default button. Yes activates the add-on, Cancel opens its
        /// detail page, and No or closing the box does nothing.
        /// </summary>
        private void ItemInstalarAddonDestacado_Click(object sender, EventArgs e)
        {
            if ((sender == null))
            {
                return;
            }

            ToolStripMenuItem oItem = (ToolStripMenuItem)sender;
            string tcArticulo = "";
            string tcAddon = "";

            Dictionary<string, string> aItemTag = ArticuloAddonSeleccionado(oItem.Tag);
            if (aItemTag.ContainsKey("articulo")) tcArticulo = aItemTag["articulo"];
            if (aItemTag.ContainsKey("addon")) tcAddon = aItemTag["addon"];

            if (string.IsNullOrWhiteSpace(tcAddon))
            {
                return;
            }
            string tcText = oItem.Text.Trim();

            Dictionary<eBotonesMessagebox, string> oTextoBotones = new Dictionary<eBotonesMessagebox, string>
                    {{eBotonesMessagebox.Yes, "Si"},
                    {eBotonesMessagebox.No, "No"},
                    {eBotonesMessagebox.Cancel, "Más información"},
            };
            switch (FUNCTIONS._MessageBox("Tu licencia tiene incluido el Add-on de " + tcText + ". " + Environment.NewLine
                            + Environment.NewLine + "¿Desea activar el Add-on de " + tcText + "?"
                            , "Activación de Add-ons"
                            , MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button3, oTextoBotones))
            {
                case DialogResult.Cancel:
                    MasInformacionAddon(tcText, tcAddon, tcArticulo); 
                    break;
                case DialogResult.Yes:
                    ActivarAddon(tcText, tcAddon, tcArticulo); 
                    break;
            }
        }
        private void MasInformacionAddon(string tcNombreAddon, string tcAddon, string tcArticulo)
        {
            using (frmSetupAddons frmSetup = new frmSetupAddons(PaginaSeleccionAddons.Destacados, tcAddon, tcArticulo, true))
            {
                frmSetup._ShowDialog();
            }
        }
        /// <summary>
        /// Shows a progress form and takes one step before the setup form and one after it, which
        /// matches the default maximum of 2 set by ProgressBarInicializar. It then shows the
        /// restart notice and calls _CerrarAplicacion.
        /// </summary>
        private void ActivarAddon(string tcNombreAddon, string tcAddon, string tcArticulo)
        {
            using (frmProgreso oFrmProgreso = new frmProgreso())
            {
                oFrmProgreso._MenuOpcionesBoton = false;
                ProgressBarInicializar(oFrmProgreso, "Activar Add-on " + tcNombreAddon);
                ProgressBarActualizar(oFrmProgreso);
                using (frmSetupAddons frmSetup = new frmSetupAddons(PaginaSeleccionAddons.Destacados, tcAddon, tcArticulo, false))
                {
                    frmSetup._ShowDialog();
                }
                ProgressBarActualizar(oFrmProgreso);
                FUNCTIONS._MessageBox("Se han realizado cambios en los Add-ons y es necesario reiniciar la aplicación." + Environment.NewLine
                            + Environment.NewLine + "Para el correcto funcionamiento es necesario reiniciar la aplicación de todos los terminales."
                            , "Activación de Add-ons", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                FUNCTIONS._CerrarAplicacion();
            }
        }
        /// <summary>
        /// Looks up the row for the clicked item's articulo in _dtAddons and, when UrlInfo returns
        /// an address, opens the contract address built from it. A missing articulo or a missing
        /// row does nothing.
        /// </summary>
        private void ItemContratarAddonDestacado_Click(object sender, EventArgs e)
        {
            if ((sender == null))
            {
                return;
            }

            ToolStripMenuItem oItem = (ToolStripMenuItem)sender;
            string tcArticulo = string.Empty;
            

            Dictionary<string, string> aItemTag = ArticuloAddonSeleccionado(oItem.Tag);
            if (aItemTag.ContainsKey("articulo")) tcArticulo = aItemTag["articulo"];
            if (!string.IsNullOrWhiteSpace(tcArticulo))
            {
                DataRow dr = DataRowArticulo(tcArticulo);
                string lcUrlInfo = string.Empty;
                if (dr != null)
                {
                    lcUrlInfo = UrlInfo(dr);
                }
                if (!string.IsNullOrWhiteSpace(lcUrlInfo))
                {
                    FUNCTIONS._OpenUrl(FUNCTIONS._URLAddonsContratar(lcUrlInfo, tcArticulo));
                }
            }
        }
        /// <summary>
        /// Picks the first non-blank value of the url, ayudaaddon and urlmasinfo columns, in that
        /// order, and falls back to a fixed address. Example: a blank url with ayudaaddon "x" gives
        /// "x" without reading urlmasinfo; all three blank or absent give the fixed address, so the
        /// result is never blank.
        /// </summary>
        private string UrlInfo(DataRow tdrAddon)
        {
            string tcUrl = string.Empty;
            if (!string.IsNullOrWhiteSpace(UrlField(tdrAddon, "url")))
            {
                tcUrl = UrlField(tdrAddon, "url");
            }
            else if (!string.IsNullOrWhiteSpace(UrlField(tdrAddon, "ayudaaddon")))
            {
                tcUrl = UrlField(tdrAddon, "ayudaaddon");
            }
            else if (!string.IsNullOrWhiteSpace(UrlField(tdrAddon, "urlmasinfo")))
            {
                tcUrl = UrlField(tdrAddon, "urlmasinfo");
            }
            if (string.IsNullOrWhiteSpace(tcUrl))
            {
                tcUrl = "https://info.example/comunicados/producto/addons.html";
            }
            return tcUrl;
        }
        /// <summary>
        /// A missing column yields an empty string, and so does a DBNull value through
        /// Convert.ToString, so UrlInfo treats both as blank.
        /// </summary>
        private string UrlField(DataRow tdrAddon, string tcField)
        {
            if (tdrAddon.Table.Columns.Contains(tcField))
            {
                return Convert.ToString(tdrAddon[tcField]);
            }
            return "";
        }
        /// <summary>
        /// Moves the progress form 400 pixels to the right, widens both the form and its bar by
        /// 100, sets the caption and step count, and shows the form in front.
        /// </summary>
        private void ProgressBarInicializar(frmProgreso toFrmProgreso, string tcCaption, int tnValorMaximo = 2)
        {
            toFrmProgreso.Left = toFrmProgreso.Left + 400; // lo encajamos a la derecha
            toFrmProgreso._ValorMaximo = tnValorMaximo;
            toFrmProgreso._CaptionProgreso = tcCaption;
            toFrmProgreso._ewprogressbar.Width = toFrmProgreso._ewprogressbar.Width + 100;
            toFrmProgreso.Width = toFrmProgreso.Width + 100;
            toFrmProgreso.WindowState = FormWindowState.Normal;
            toFrmProgreso._Show();
            toFrmProgreso.BringToFront();
        }
        private void ProgressBarActualizar(frmProgreso toFrmProgreso)
        {
            // para que le de tiempo a repintar... (Sino no lo deja ver)
            System.Threading.Thread.Sleep(20);
            toFrmProgreso._PerformStep();
        }
        /// <summary>
        /// Returns the first row of _dtAddons whose articulo equals tcArticulo, or null when none
        /// matches. _dtAddons is assigned only in AddAddonsDestacados, which runs before any entry
        /// with this handler exists.
        /// </summary>
        private DataRow DataRowArticulo(string tcArticulo)
        {
            DataRow drAddon = null;

            EnumerableRowCollection<DataRow> query = from reg in _dtAddons.AsEnumerable()
                                                     where Convert.ToString(reg.Field<string>("articulo")) == tcArticulo
                                                     select reg;

            if (query != null)
            {
                if (query.Count() > 0)
                {
                    drAddon = query.First<DataRow>();

                }
            }
            return drAddon;
        }
        /// <summary>
        /// Featured add-ons come from the shared EW_GLOBAL table; when it is null, no separator or
        /// entries are added.
        /// </summary>
        private void ItemsAddonsDestacados()
        {
            if(EW_GLOBAL._AddonsDestacados != null)
                AddAddonsDestacados(EW_GLOBAL._AddonsDestacados);
        }
        /// <summary>
        /// Walks the rows in order and shows a row when it is not activated or not contracted. It
        /// puts one separator before the first shown entry and stops after the third. Example: five
        /// rows where only the first is activated and contracted give entries for rows two to four,
        /// and row five is never read.
        /// </summary>
        private void AddAddonsDestacados(DataTable tdtAddons)
        {
            if (tdtAddons != null && tdtAddons.Rows.Count > 0)
            {
                _dtAddons = tdtAddons;
                string lcNombre = string.Empty;
                string lcArticulo = string.Empty;
                string lcBd = string.Empty;
                bool llNoContratado = true;
                bool llActivado = false;
                bool llPrimerItem = true;
                int contador_items = 0;
                int contador = 0;
                // Computed once before the loop, since every entry uses the same template font.
                string opciones_addon = AddAddonsDestacadosEspacios();
                foreach (DataRow ro in tdtAddons.Rows)
                {
                    contador++;
                    lcBd = Convert.ToString(ro["bd"]).Trim();
                    lcNombre = Convert.ToString(ro["nombre"]).Trim();
                    lcArticulo = Convert.ToString(ro["articulo"]);
                    // Also sets llActivado through the ref argument, so both flags describe the
                    // current row.
                    llNoContratado = AddonNoContratado(ro, ref llActivado);
                    if (!llActivado || llNoContratado)
                    {
                        if (llPrimerItem)
                        {
                            llPrimerItem = false;
                            AddItemSeparator();
                        }
                        ToolStripMenuItem oMenuItem = new ToolStripMenuItem();
                        oMenuItem.Text = opciones_addon + lcNombre;
                        oMenuItem.Font = _oToolStripMenuItemBase.Font;
                        oMenuItem.BackColor = _oToolStripMenuItemBase.BackColor;
                        oMenuItem.ForeColor = _oToolStripMenuItemBase.ForeColor;

                        ToolStripMenuItem oMenu = NewToolStripMenuItem(oMenuItem);
                        oMenu.ToolTipText = (llNoContratado ? "Contratar" : "Activar") + " Add-on " + lcNombre;
                        
                        // The Tag carries the bd value as addon, together with the articulo, for
                        // the click handlers to read.
                        Dictionary<string, string> aItemTag = new Dictionary<string, string>();
                        aItemTag.Add("addon", lcBd);
                        aItemTag.Add("articulo", lcArticulo);
                        oMenu.Tag = aItemTag;

                        // Rows that are not contracted get the contract image and the contract
                        // handler; the rest get the activate image and the install handler.
                        oMenu.BackgroundImage = (Image)(llNoContratado ? (Image)brinoria.images.Properties.Resources.menu_contratar : (Image)brinoria.images.Properties.Resources.menu_activar);
                        // With no layout the image is drawn unscaled at the top left, and the
                        // leading spaces keep the text clear of it.
                        oMenu.BackgroundImageLayout = ImageLayout.None;
                        if (llNoContratado)
                        {
                            oMenu.Click += ItemContratarAddonDestacado_Click;
                        }
                        else
                        {
                            oMenu.Click += ItemInstalarAddonDestacado_Click;
                        }
                        _oMenuVer.DropDownItems.Add(oMenu);

                        contador_items++;
                        if (contador_items >= 3)
                        {
                            return; // a lo sumo 3...
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Grows a run of spaces, starting at 13, until it measures more than 60 pixels in the
        /// template font, and returns that count. Without a template the 13 spaces are returned as
        /// they are.
        /// </summary>
        private string AddAddonsDestacadosEspacios()
        {
            int lnEspacios = 13; // calculamos los espacios mínimos para ocupar 60 píxeles...
            string lcEspacios = CadenaEspacios(lnEspacios);
            if(_oToolStripMenuItemBase != null)
            {
                while (TextRenderer.MeasureText(lcEspacios, _oToolStripMenuItemBase.Font).Width <= 60)
                {
                    lnEspacios++;
                    lcEspacios = CadenaEspacios(lnEspacios);
                }
            }
            return CadenaEspacios(lnEspacios);
        }
        private string CadenaEspacios(int tnEspacios)
        {
            return string.Concat(Enumerable.Repeat(" ", tnEspacios));
        }
        /// <summary>
        /// Returns true, meaning not contracted, when the row is inactive, its tipo is not 5 and
        /// the licence check is false. tlActivado becomes true only when the row is installed,
        /// active and licensed. _EstadoActivacionAddonMultiple may change the installed flag, and
        /// the licence lookup may clear the active flag. Example: activo 0, tipo 2 and no licence
        /// module give not contracted; activo 1, instalado 1 and a licensed module give activated
        /// and contracted, so the row is hidden.
        /// </summary>
        private bool AddonNoContratado(DataRow tdrAddon, ref bool tlActivado)
        {
            bool llActivo = (((bool)(Convert.ToInt16(tdrAddon["activo"]) == 1)));
            int lnTipo = Convert.ToInt16(tdrAddon["tipo"]);
            string tcAddon = Convert.ToString(tdrAddon["bd"]);
            bool tlActivado_cl = (((bool)(Convert.ToInt16(tdrAddon["instalado"]) == 1)));
            string tcArticulo = tdrAddon.Table.Columns.Contains("articulo") ? Convert.ToString(tdrAddon["articulo"]) : "";
            bool tlAddonSageLicensing = AddonSageLicensing(tcAddon, tcArticulo, ref llActivo);
            FUNCTIONS._EstadoActivacionAddonMultiple(tcAddon, tcArticulo, ref tlActivado_cl);
            tlActivado = tlActivado_cl && llActivo && tlAddonSageLicensing;
            return (!llActivo && lnTipo != 5 && !tlAddonSageLicensing);
        }
        /// <summary>
        /// Returns false, leaving tlActivo untouched, when the licence module map is null or empty.
        /// Otherwise it returns the flag of the module that ModuloLicenciaArticulo picks, or false
        /// when none is found.
        /// </summary>
        private bool AddonSageLicensing(string tcNombre, string tcArticulo, ref bool tlActivo)
        {
            if (LICENCIAS._Modulos == null || LICENCIAS._Modulos.Keys.Count == 0)
            {
                return false;
            }

            bool tlAddonSageLicensing = false;
            Modulo toModulo = ModuloLicenciaArticulo(tcNombre, tcArticulo, ref tlActivo);
            if (toModulo != null)
            {
                tlAddonSageLicensing = toModulo._AddonSageLicensing;
            }
            return tlAddonSageLicensing;
        }
        /// <summary>
        /// Looks the module up by the bd name. When an articulo is given and differs from the
        /// module's product, a related module with that product replaces it, if one exists. When
        /// the module has related add-ons and the chosen one lacks the licensing flag, a true
        /// active flag is cleared.
        /// </summary>
        private Modulo ModuloLicenciaArticulo(string tcNombre, string tcArticulo,ref bool tlActivo)
        {
            Modulo loModulo = null;
            if (LICENCIAS._Modulos.ContainsKey(tcNombre))
            {
                loModulo = LICENCIAS._Modulos[tcNombre];
                bool llAddonsRelacionados = AddonsRelacionados(loModulo);
                if (!String.IsNullOrWhiteSpace(tcArticulo) && !String.IsNullOrWhiteSpace(loModulo._ProductoSagelic) && loModulo._ProductoSagelic != tcArticulo)
                {
                    if (AddonsRelacionados(loModulo))
                    {
                        List<Modulo> loAddonRelacionado = loModulo._AddonsRelacionados.AsEnumerable().Where(r => r._ProductoSagelic == tcArticulo).ToList();
                        if ((loAddonRelacionado != null) && loAddonRelacionado.Count > 0)
                        {
                            loModulo = loAddonRelacionado.First<Modulo>();
                        }
                    }
                }
                if (tlActivo && llAddonsRelacionados && !(loModulo._AddonSageLicensing))
                {
                    tlActivo = false;
                }
            }
            return loModulo;
        }
        private bool AddonsRelacionados(Modulo toModulo)
        {
            return toModulo._AddonsRelacionados != null && toModulo._AddonsRelacionados.Count > 0;
        }
        /// <summary>
        /// Black strip with a bold 18-pixel font and a solid green highlight for selected and
        /// pressed items.
        /// </summary>
        private void DefinirEstilo()
        {
            this.BackColor = Color.Black;
            this.Font = new Font("Segoe UI", 18, FontStyle.Bold, GraphicsUnit.Pixel);

            _StripBase._ColorMenuItemSelectedGradientBegin = Color.FromArgb(0, 126, 69);
            _StripBase._ColorMenuItemSelectedGradientEnd = Color.FromArgb(0, 126, 69);
            _StripBase._ColorMenuItemPressedGradientBegin = Color.FromArgb(0, 126, 69);
            _StripBase._ColorMenuItemPressedGradientEnd = Color.FromArgb(0, 126, 69);
        }
        /// <summary>
        /// Resolves the module name. Only when it differs from the stored name does it update
        /// _cModuloAnt, switch the module and raise OnAfterChangeModulo with the new and previous
        /// names.
        /// </summary>
        private void ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (sender != null)
            {
                ToolStripMenuItem oItem = (ToolStripMenuItem)sender;
                string lcOpcion = ObtenerOpcionMenu(sender);
                if (!string.IsNullOrWhiteSpace(lcOpcion))
                {
                    if (lcOpcion != _cModuloAnt)
                    {
                        string lcModuloAnterior = _cModuloAnt;
                        _cModuloAnt = lcOpcion;
                        _Menu50._CambiarModulo(lcOpcion);
                        OnAfterChangeModulo?.Invoke(lcOpcion, lcModuloAnterior);
                    }
                }
            }
        }
        /// <summary>
        /// Uses the Tag's nombremenu value when present and not blank, otherwise the item's text,
        /// so the shown text can differ from the module name. A sender that is not a menu item
        /// gives an empty string, which the caller ignores.
        /// </summary>
        private string ObtenerOpcionMenu(object sender)
        {
            string tcOpcion = string.Empty;
            if (sender is ToolStripMenuItem)
            {
                ToolStripMenuItem oItemSelected = (ToolStripMenuItem)sender;
                tcOpcion = oItemSelected.Text;
                if (oItemSelected != null && oItemSelected.Tag!=null && oItemSelected.Tag is Dictionary<string, string>)
                {
                    Dictionary<string, string> aOptions = (Dictionary<string, string>)oItemSelected.Tag;
                    string lcOpcion = string.Empty;
                    if (aOptions.TryGetValue("nombremenu", out lcOpcion) && !string.IsNullOrWhiteSpace(lcOpcion))
                    {
                        tcOpcion = lcOpcion;
                    }
                }
            }
            return tcOpcion;
        }
        /// <summary>
        /// The header copy gets its own fixed look and a dropdown icon. Other copies keep the
        /// source font and colours, and the first such copy becomes the template for the add-on
        /// entries.
        /// </summary>
        private ToolStripMenuItem NewToolStripMenuItem(ToolStripMenuItem toToolStripMenuItem, bool tlPrincipal = false)
        {
            ToolStripMenuItem oItem = new ToolStripMenuItem();

            oItem.Text = toToolStripMenuItem.Text;
            oItem.Tag = toToolStripMenuItem.Tag;
            oItem.Padding = toToolStripMenuItem.Padding;
            if (tlPrincipal)
            {
                oItem.Font = new Font("Segoe UI", 20, FontStyle.Bold, GraphicsUnit.Pixel);
                oItem.ForeColor = Color.White;
                oItem.BackColor = Color.Black;
                oItem.ImageAlign = ContentAlignment.MiddleLeft;
                oItem.TextAlign = ContentAlignment.MiddleCenter;
                oItem.Image = brinoria.images.Properties.Resources.icon_dropdown_white16x16;
                oItem.ImageScaling = ToolStripItemImageScaling.None;
            }
            else
            {
                if (_oToolStripMenuItemBase == null) _oToolStripMenuItemBase = oItem;

                oItem.Font = toToolStripMenuItem.Font;
                oItem.ForeColor = toToolStripMenuItem.ForeColor;
                oItem.BackColor = toToolStripMenuItem.BackColor;
            } 
            oItem.TextImageRelation = TextImageRelation.TextBeforeImage;

            return oItem;
        }
        private System.ComponentModel.IContainer components; //required by desginer

        protected override void Dispose(bool disposing)
        {

            if (disposing)
            {
                // Only the reference is dropped; the table is the shared one taken from EW_GLOBAL
                // in AddAddonsDestacados.
                _dtAddons = null;
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // SelectorModuloMenu50
            // 
            this.Name = "SelectorModuloMenu50";
            this.Size = new System.Drawing.Size(167, 157);
            this.ResumeLayout(false);

        }
    }
}
