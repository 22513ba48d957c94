/*
 * Hosts a tabbed window where each opened file becomes a vSEPA object whose tab page is shown in
 * tbcMain, with menu, toolbar and context-menu commands to open, validate, save and close those
 * files. The list lv and the tab collection are kept in step: entries are appended to both
 * together and removed from both at the same index in PreDispose, so the selected tab index also
 * indexes lv. Each command reads the selected tab and acts on its vSEPA, and HabilitarOpciones
 * then enables or disables commands to match that file's canEdit flag. A bottom panel holding an
 * embedded browser can be hidden or shown, and the top panel is resized to fill the gap.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using vSEPA = Sage.visorSEPA.visorSEPA;

namespace Sage.visorSEPA
{
    public class frmVisorSEPA : Form
    {
        #region Fields

        /// <summary>
        /// Passed unchanged to every vSEPA built by InternalConstructor or Abrir.
        /// </summary>
        protected bool renameXmlFiles;
        /// <summary>
        /// Inverse of the viewOnly constructor argument; when false, HabilitarOpciones hides both
        /// open commands, so only files passed in at start-up can be viewed.
        /// </summary>
        protected bool viewMenuOpenConvert = true;
        /// <summary>
        /// Parallel to tbcMain.TabPages: lv[i] owns the tab page at position i, which is why the
        /// commands index it with tbcMain.SelectedIndex.
        /// </summary>
        protected List<vSEPA> lv;
        /// <summary>
        /// Both folders sit under the user's Personal folder and end in a backslash;
        /// CheckDirectories creates them when they are missing.
        /// </summary>
        private static string DirectorioExport = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ConversionesSEPA\\";
        private static string DirectorioExportLog = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\ConversionesSEPA\\Logs\\";
        protected string fileBic = String.Empty;

        private IContainer components;
        private MenuStrip mnuMain;
        private ToolStripMenuItem mnuArchivo;
        private ToolStripMenuItem mnuSalir;
        private ToolStripMenuItem mnuAbrir;
        private ToolStripMenuItem mnuGuardar;
        private ToolStripMenuItem mnuAyuda;
        private ToolStripMenuItem mnuAcercaDe;
        private ToolStripSeparator mnuSeparador2;
        private ToolStripMenuItem mnuCerrar;
        private ContextMenuStrip cmnuTabControl;
        private ToolStripMenuItem cmnuValidar;
        private ToolStripMenuItem cmnuCerrar;
        private ToolStripMenuItem cmnuGuardar;
        private ToolStripMenuItem mnuValidar;
        private TabControl tbcMain;
        private ToolStrip tlMenu;
        private ToolStripButton tsbAbrir;
        private ToolStripButton tsbValidar;
        private ToolStripButton tsbGuardar;
        private ToolStripButton tsbCerrar;
        private ToolStripButton tsbSalir;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem mnuCerrarTodos;
        private ToolStripMenuItem mnuCerrarTodosMenosElActual;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripSeparator toolStripSeparator3;
        private Panel panelTop;
        private Panel panelBottom;
        private WebBrowser webBrowser1;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripButton tsbCerrarBrowser;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripMenuItem tsbDatosInteres;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripSeparator toolStripSeparator7;

        #endregion

        #region Constructor/Destructor/Handle

        /// <summary>
        /// Opens with no files, editing allowed and no renaming.
        /// </summary>
        public frmVisorSEPA()
        {
            // InitializeComponent must run first because InternalConstructor navigates webBrowser1
            // and adds pages to tbcMain.
            this.InitializeComponent();
            this.InternalConstructor(false, null, string.Empty, false);
        }
        public frmVisorSEPA(bool renameXmlFiles, bool viewOnly, string[] args)
        {
            this.InitializeComponent();
            this.InternalConstructor(renameXmlFiles, args, string.Empty, viewOnly);
        }
        public frmVisorSEPA(bool renameXmlFiles, bool viewOnly, string[] args, string fileBic)
        {
            this.InitializeComponent();
            this.InternalConstructor(renameXmlFiles, args, fileBic, viewOnly);
        }

        /// <summary>
        /// Loads each path in args into its own tab unless a tab with that path is already open, in
        /// which case that tab is selected instead; a null args opens nothing. Any exception is
        /// logged rather than rethrown, so the form still appears, and the cursor is restored in
        /// finally.
        /// </summary>
        protected void InternalConstructor(bool renameXmlFiles, string[] args, string fileBic, bool viewOnly)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // The browser in the bottom panel starts loading a fixed page as soon as the form
                // is built.
                this.webBrowser1.Navigate("http://www.vendor.example/comunicados/bi/FY15-16/Anual/11600001OTRvisorSEPA/visor_sepa.asp");
                this.renameXmlFiles = renameXmlFiles;
                this.viewMenuOpenConvert = !viewOnly;
                this.lv = new List<vSEPA>();
                if (args != null)
                {
                    int index = -1;
                    foreach (var item in args)
                    {
                        index = -1;
                        index = this.IsOpenInTab(item);
                        if (index == -1)
                        {
                            vSEPA v = new vSEPA(item, this.renameXmlFiles);
                            lv.Add(v);
                            tbcMain.TabPages.Add(v.tPage);
                            // Moving the selection to the new tab leaves the last file opened as
                            // the active one.
                            tbcMain.SelectedIndex = tbcMain.TabCount - 1;
                        }
                        else
                        {
                            tbcMain.SelectedIndex = index;
                        }
                    }
                }
                // Runs even when args is null, so the visibility of the open commands follows
                // viewOnly from the start.
                this.HabilitarOpciones();
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Event handler

        /// <summary>
        /// The default button is No (Button2), so pressing Enter keeps the form open; Salir and the
        /// window's close box both pass through this check.
        /// </summary>
        private void frmVisorSEPA_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (MessageBox.Show("¿Deseas abandonar el Visor SEPA?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                e.Cancel = false;
            else
                e.Cancel = true;
        }
        private void mnuAbrir_Click(object sender, EventArgs e)
        {
            this.Abrir();
        }
        private void mnuGuardar_Click(object sender, EventArgs e)
        {
            this.Guardar();
        }
        private void mnuCerrar_Click(object sender, EventArgs e)
        {
            this.Cerrar();
        }
        private void mnuValidar_Click(object sender, EventArgs e)
        {
            this.Validar();
        }
        private void mnuSalir_Click(object sender, EventArgs e)
        {
            this.Salir();
        }
        private void mnuAcercaDe_Click(object sender, EventArgs e)
        {
            // The using block disposes the about box once its modal dialog closes.
            using (DlgAboutBox form = new DlgAboutBox())
            {
                form.ShowDialog(this);
            }
        }
        private void cmnuValidar_Click(object sender, EventArgs e)
        {
            this.Validar();
        }
        private void cmnuGuardar_Click(object sender, EventArgs e)
        {
            this.Guardar();
        }
        private void cmnuCerrar_Click(object sender, EventArgs e)
        {
            this.Cerrar();
        }
        private void tsbAbrir_Click(object sender, EventArgs e)
        {
            this.Abrir();
        }
        private void tsbValidar_Click(object sender, EventArgs e)
        {
            this.Validar();
        }
        private void tsbGuardar_Click(object sender, EventArgs e)
        {
            this.Guardar();
        }
        private void tsbCerrar_Click(object sender, EventArgs e)
        {
            this.Cerrar();
        }
        private void mnuCerrarTodos_Click(object sender, EventArgs e)
        {
            this.CerrarTodos();
        }
        private void mnuCerrarTodosMenosElActual_Click(object sender, EventArgs e)
        {
            this.CerrarTodosMenosElActual();
        }
        private void tsbSalir_Click(object sender, EventArgs e)
        {
            this.Salir();
        }

        #endregion

        #region Private

        /// <summary>
        /// Linear search of the tab pages for one whose ToolTipText equals name exactly (ordinal,
        /// case-sensitive), returning its zero-based position or -1. For tabs with tool tips A, B,
        /// C and name B, index climbs to 0 and then 1, and the loop breaks at 1.
        /// </summary>
        private int IsOpenInTab(string name)
        {
            bool bSalir = false;
            int index = -1;

            foreach (TabPage item in this.tbcMain.TabPages)
            {
                index++;
                if (name.Equals(item.ToolTipText))
                {
                    bSalir = true;
                    break;
                }
            }
            if(bSalir)
                return index;
            else
                return -1;
        }
        /// <summary>
        /// Shows a multi-select file dialog. Each chosen path that is not already open becomes a
        /// new vSEPA tab, and each path that is already open just selects its tab. Cancelling the
        /// dialog changes nothing; exceptions are logged, and the cursor and form focus are
        /// restored in finally.
        /// </summary>
        private void Abrir()
        {
            try
            {
                OpenFileDialog openDialog = new OpenFileDialog();

                openDialog.Title = "Selecciona los archivos xml a validar";
                openDialog.Filter = "archivos xml (*.xml)|*.xml|archivos de texto (*.txt)|*.txt|todos los archivos (*.*)|*.*";
                openDialog.ValidateNames = true;
                openDialog.RestoreDirectory = true;
                openDialog.CheckFileExists = true;
                openDialog.Multiselect = true;

                if (openDialog.ShowDialog() == DialogResult.OK)
                {
                    this.Cursor = Cursors.WaitCursor;
                    int index = -1;
                    foreach (var item in openDialog.FileNames)
                    {
                        index = -1;
                        index = this.IsOpenInTab(item);
                        if (index == -1)
                        {
                            vSEPA v = new vSEPA(item, this.renameXmlFiles);
                            lv.Add(v);
                            tbcMain.TabPages.Add(v.tPage);
                            tbcMain.SelectedIndex = tbcMain.TabCount - 1;
                        }
                        else
                        {
                            tbcMain.SelectedIndex = index;
                        }
                    }
                    this.HabilitarOpciones();
                }
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
                this.Focus();
            }
        }
        /// <summary>
        /// Turns the executing assembly's CodeBase URI into a local folder: the path part is
        /// unescaped (so %20 becomes a space) and its directory is returned.
        /// </summary>
        private static string AssemblyDirectory()
        {
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            string path = Uri.UnescapeDataString(uri.Path);
            return Path.GetDirectoryName(path);
        }
        /// <summary>
        /// Creates the export folder and its Logs subfolder when missing; folders that already
        /// exist are left as they are.
        /// </summary>
        private static void CheckDirectories()
        {
            if (!Directory.Exists(DirectorioExport))
            {
                Directory.CreateDirectory(DirectorioExport);
            }
            if (!Directory.Exists(DirectorioExportLog))
            {
                Directory.CreateDirectory(DirectorioExportLog);
            }
        }
        /// <summary>
        /// Saves the selected file only if its vSEPA is editable, and validates it first. When
        /// hasError is set after Validate, nothing is written and SetFocus moves into the tab;
        /// otherwise Save runs and the tab's ToolTipText is shown as the saved location. With no
        /// tabs, no selection or a non-editable file, nothing happens.
        /// </summary>
        private void Guardar()
        {
            try
            {
                if (lv != null && lv.Count > 0 && tbcMain.SelectedIndex >= 0 && lv[tbcMain.SelectedIndex].canEdit)
                {
                    this.Cursor = Cursors.WaitCursor;
                    lv[tbcMain.SelectedIndex].Validate();
                    if (lv[tbcMain.SelectedIndex].hasError)
                    {
                        // The cursor is reset before the modal message so the box is not shown
                        // under the wait cursor.
                        this.Cursor = Cursors.Arrow;
                        MessageBox.Show("Existen datos incorrectos. Imposible grabar el fichero.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        
                        lv[tbcMain.SelectedIndex].SetFocus();
                    }
                    else
                    {
                        lv[tbcMain.SelectedIndex].Save();
                        this.Cursor = Cursors.Arrow;
                        MessageBox.Show("El fichero se ha guardado correctamente en: " + Environment.NewLine + Environment.NewLine + lv[tbcMain.SelectedIndex].tPage.ToolTipText, "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        private void Cerrar()
        {
            Cerrar(false);
        }

        /// <summary>
        /// Closes the selected tab. The unsaved-changes prompt appears only for editable files and
        /// only when ignoreConfirmationMessage is false; answering No returns before anything is
        /// removed, and finally still resets the cursor.
        /// </summary>
        private void Cerrar(bool ignoreConfirmationMessage)
        {
            try
            {
                // The index is read once so the prompt and PreDispose act on the same tab.
                int tIndex = this.tbcMain.SelectedIndex;
                if (lv != null && lv.Count > 0 && tIndex >= 0)
                {
                    if (!ignoreConfirmationMessage && lv[tbcMain.SelectedIndex].canEdit && MessageBox.Show("Los cambios realizados no se guardarán en: " + Environment.NewLine + Environment.NewLine + lv[tIndex].tPage.ToolTipText + Environment.NewLine + Environment.NewLine + "¿Estás seguro de cerrar este fichero?", "Confirmación", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;
                    this.Cursor = Cursors.WaitCursor;
                    this.PreDispose(tIndex);
                    this.HabilitarOpciones();
                }
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Asks once, then removes the first tab count times. Each PreDispose(0) shifts the
        /// remaining tabs down, so with 3 tabs index 0 is removed three times and lv ends up empty.
        /// count is read before the loop because lv.Count shrinks during it.
        /// </summary>
        private void CerrarTodos()
        {
            try
            {
                if (lv != null && lv.Count > 0 && MessageBox.Show("Se van a cerrar todos los ficheros. Los cambios realizados no se guardarán." + Environment.NewLine + Environment.NewLine + "¿Está seguro?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    int count = lv.Count;
                    for (int i = 0; i < count; i++)
                    {
                        this.PreDispose(0);
                    }
                    this.HabilitarOpciones();
                }
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Closes every tab except the selected one after one confirmation, with no per-file
        /// unsaved-changes prompt.
        /// </summary>
        private void CerrarTodosMenosElActual()
        {
            try
            {
                if (lv != null && lv.Count > 0 && tbcMain.SelectedIndex >= 0 && MessageBox.Show("Se van a cerrar todos los ficheros menos el actual. Los cambios realizados no se guardarán." + Environment.NewLine + Environment.NewLine + "¿Está seguro?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    this.Cursor = Cursors.WaitCursor;
                    int count = lv.Count;
                    // The tab to keep is identified by its ToolTipText rather than its index,
                    // because indices shift as earlier tabs are removed.
                    string tCurrent = tbcMain.TabPages[tbcMain.SelectedIndex].ToolTipText;
                    // tIdx advances only past the kept tab; after each removal the next tab slides
                    // into position tIdx. With tabs A, B, C and B current: A is removed (leaving
                    // B, C), B is kept so tIdx becomes 1, then C is removed, leaving only B.
                    int tIdx = 0;
                    for (int i = 0; i < count; i++)
                    {
                        if (tbcMain.TabPages[tIdx].ToolTipText != tCurrent)
                        {
                            this.PreDispose(tIdx);
                        }
                        else
                        {
                            tIdx ++;
                        }
                    }
                    this.HabilitarOpciones();
                }
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Removes one file from both the tab control and lv at the same index, keeping them
        /// parallel. The page is taken off the control before the vSEPA is disposed and dropped
        /// from lv, since lv[index] is needed to find the page; a negative index does nothing.
        /// </summary>
        private void PreDispose(int index)
        {
            if (index >= 0)
            {
                this.tbcMain.TabPages.Remove(this.lv[index].tPage);
                this.lv[index].Dispose();
                this.lv.RemoveAt(index);
            }
        }
        /// <summary>
        /// Validates the selected file only when it is editable and reports the result, with
        /// SetFocus moving into the tab on errors. Unlike Guardar, nothing is saved.
        /// </summary>
        private void Validar()
        {
            try
            {
                if (lv != null && lv.Count > 0 && tbcMain.SelectedIndex >= 0)
                {
                    if (lv[tbcMain.SelectedIndex].canEdit)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        lv[tbcMain.SelectedIndex].Validate();
                        if (lv[tbcMain.SelectedIndex].hasError)
                        {
                            this.Cursor = Cursors.Arrow;
                            MessageBox.Show("Existen datos incorrectos. Imposible validar el fichero.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);

                            lv[tbcMain.SelectedIndex].SetFocus();
                        }
                        else
                        {
                            this.Cursor = Cursors.Arrow;
                            MessageBox.Show("El fichero se ha validado correctamente.", "Información", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
            finally
            {
                this.Cursor = Cursors.Arrow;
            }
        }
        private void Salir()
        {
            // Close raises FormClosing, so exiting still goes through the confirmation prompt.
            this.Close();
        }

        #endregion

        /// <summary>
        /// Empties lv once closing has been confirmed; any exception is only logged.
        /// </summary>
        private void frmVisorSEPA_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (lv != null)
                {
                    lv.Clear();
                }
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
        }

        /// <summary>
        /// Refreshes Guardar, Validar and Cerrar in the Archivo menu just before it drops down,
        /// based on the selected file's canEdit; with no tab selected, all three are disabled.
        /// </summary>
        private void mnuArchivo_DropDownOpening(object sender, EventArgs e)
        {
            try
            {
                if (lv != null && lv.Count > 0 && tbcMain.SelectedIndex >= 0)
                {
                    vSEPA v = lv[tbcMain.SelectedIndex];
                    this.mnuGuardar.Enabled = v.canEdit;
                    this.mnuValidar.Enabled = v.canEdit;
                    this.mnuCerrar.Enabled = true;
                }
                else
                {
                    this.mnuGuardar.Enabled = false;
                    this.mnuValidar.Enabled = false;
                    this.mnuCerrar.Enabled = false;
                }
            }
            catch (Exception exc)
            {
                Sage.visorSEPA.Logger.Write(exc.ToString());
            }
        }
        /// <summary>
        /// On a right click, selects the tab whose header rectangle contains the pointer, then
        /// enables the first two context items (Validar and Guardar, following the order set in
        /// InitializeComponent) from that file's canEdit and shows the menu at the click point. A
        /// click outside every header leaves the selection unchanged. With no tabs the menu still
        /// opens, and the handlers do nothing because of their own checks.
        /// </summary>
        private void tbcMain_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                for (int i = 0; i < tbcMain.TabCount; i++)
                {
                    if (tbcMain.GetTabRect(i).Contains(e.Location))
                    {
                        tbcMain.SelectedIndex = i;
                        break;
                    }
                }

                if (lv != null && lv.Count > 0 && tbcMain.SelectedIndex >= 0)
                {
                    vSEPA v = lv[tbcMain.SelectedIndex];
                    this.cmnuTabControl.Items[0].Enabled = v.canEdit;
                    this.cmnuTabControl.Items[1].Enabled = v.canEdit;
                }
                cmnuTabControl.Show(tbcMain, e.Location);
            }
        }
        /// <summary>
        /// Shows or hides the open commands according to viewMenuOpenConvert. With a tab selected,
        /// Save and Validate follow its canEdit flag and the close commands are enabled; with no
        /// tabs, every file command is disabled.
        /// </summary>
        protected void HabilitarOpciones()
        {
            this.mnuAbrir.Visible = this.viewMenuOpenConvert;
            this.tsbAbrir.Visible = this.viewMenuOpenConvert;
            if (lv != null && lv.Count > 0 && tbcMain.SelectedIndex >= 0)
            {
                vSEPA v = lv[tbcMain.SelectedIndex];
                this.mnuGuardar.Enabled = v.canEdit;
                this.tsbGuardar.Enabled = v.canEdit;
                this.mnuValidar.Enabled = v.canEdit;
                this.tsbValidar.Enabled = v.canEdit;
                this.mnuCerrar.Enabled = true;
                this.mnuCerrarTodos.Enabled = true;
                this.mnuCerrarTodosMenosElActual.Enabled = true;
                this.tsbCerrar.Enabled = true;
            }
            else
            {
                this.mnuGuardar.Enabled = false;
                this.tsbGuardar.Enabled = false;
                this.mnuValidar.Enabled = false;
                this.tsbValidar.Enabled = false;
                this.mnuCerrar.Enabled = false;
                this.mnuCerrarTodos.Enabled = false;
                this.mnuCerrarTodosMenosElActual.Enabled = false;
                this.tsbCerrar.Enabled = false;
            }
        }
        /// <summary>
        /// Every change of tab refreshes the command states for the newly selected file.
        /// </summary>
        private void tbcMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.HabilitarOpciones();
        }

        #region DataSectionInfoEvents

        private void tsbCerrarBrowser_Click(object sender, EventArgs e)
        {
            this.CerrarBrowser();
        }
        /// <summary>
        /// Hides the bottom panel and adds its height to panelTop; with the designer sizes this
        /// gives 544 + 130 = 674. The menu text is switched so the next click shows the panel
        /// again.
        /// </summary>
        private void CerrarBrowser()
        {
            this.panelBottom.Visible = false;
            this.panelTop.Height += this.panelBottom.Height;

            this.tsbDatosInteres.Text = "Mostrar datos de interés";
        }

        /// <summary>
        /// Mirrors CerrarBrowser: panelTop shrinks by panelBottom's height before the panel
        /// reappears, taking 674 back to 544.
        /// </summary>
        private void AbrirBrowser()
        {
            this.panelTop.Height -= this.panelBottom.Height;
            this.panelBottom.Visible = true;

            this.tsbDatosInteres.Text = "Ocultar datos de interés";
        }

        /// <summary>
        /// Toggles the browser panel based on its current Visible state, so the menu text and panel
        /// always stay paired.
        /// </summary>
        private void tsbDatosInteres_Click(object sender, EventArgs e)
        {
            if (this.panelBottom.Visible)
            {
                this.CerrarBrowser();
            }
            else
            {
                this.AbrirBrowser();
            }

        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds the designer layout and wires the event handlers. The order of
        /// cmnuTabControl.Items matters because tbcMain_MouseUp addresses entries 0 and 1.
        /// panelBottom starts visible, which matches the initial "Ocultar" text of tsbDatosInteres.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmVisorSEPA));
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuArchivo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAbrir = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuValidar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGuardar = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCerrar = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCerrarTodos = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCerrarTodosMenosElActual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSeparador2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSalir = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAyuda = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAcercaDe = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDatosInteres = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuTabControl = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmnuValidar = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuGuardar = new System.Windows.Forms.ToolStripMenuItem();
            this.cmnuCerrar = new System.Windows.Forms.ToolStripMenuItem();
            this.tbcMain = new System.Windows.Forms.TabControl();
            this.tlMenu = new System.Windows.Forms.ToolStrip();
            this.tsbAbrir = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbValidar = new System.Windows.Forms.ToolStripButton();
            this.tsbGuardar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbCerrar = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbSalir = new System.Windows.Forms.ToolStripButton();
            this.panelTop = new System.Windows.Forms.Panel();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.tsbCerrarBrowser = new System.Windows.Forms.ToolStripButton();
            this.mnuMain.SuspendLayout();
            this.cmnuTabControl.SuspendLayout();
            this.tlMenu.SuspendLayout();
            this.panelTop.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuArchivo,
            this.mnuAyuda});
            this.mnuMain.Location = new System.Drawing.Point(0, 0);
            this.mnuMain.Name = "mnuMain";
            this.mnuMain.Size = new System.Drawing.Size(1008, 24);
            this.mnuMain.TabIndex = 0;
            this.mnuMain.Text = "menuStrip1";
            // 
            // mnuArchivo
            // 
            this.mnuArchivo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAbrir,
            this.toolStripSeparator4,
            this.mnuValidar,
            this.mnuGuardar,
            this.toolStripSeparator2,
            this.mnuCerrar,
            this.mnuCerrarTodos,
            this.mnuCerrarTodosMenosElActual,
            this.mnuSeparador2,
            this.toolStripSeparator8,
            this.mnuSalir});
            this.mnuArchivo.Name = "mnuArchivo";
            this.mnuArchivo.Size = new System.Drawing.Size(60, 20);
            this.mnuArchivo.Text = "&Archivo";
            this.mnuArchivo.DropDownOpening += new System.EventHandler(this.mnuArchivo_DropDownOpening);
            // 
            // mnuAbrir
            // 
            this.mnuAbrir.Image = ((System.Drawing.Image)(resources.GetObject("mnuAbrir.Image")));
            this.mnuAbrir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuAbrir.Name = "mnuAbrir";
            this.mnuAbrir.Size = new System.Drawing.Size(244, 22);
            this.mnuAbrir.Text = "&Abrir XML SEPA";
            this.mnuAbrir.Click += new System.EventHandler(this.mnuAbrir_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuValidar
            // 
            this.mnuValidar.Image = ((System.Drawing.Image)(resources.GetObject("mnuValidar.Image")));
            this.mnuValidar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuValidar.Name = "mnuValidar";
            this.mnuValidar.Size = new System.Drawing.Size(244, 22);
            this.mnuValidar.Text = "&Validar";
            this.mnuValidar.Click += new System.EventHandler(this.mnuValidar_Click);
            // 
            // mnuGuardar
            // 
            this.mnuGuardar.Image = ((System.Drawing.Image)(resources.GetObject("mnuGuardar.Image")));
            this.mnuGuardar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuGuardar.Name = "mnuGuardar";
            this.mnuGuardar.Size = new System.Drawing.Size(244, 22);
            this.mnuGuardar.Text = "&Guardar";
            this.mnuGuardar.Click += new System.EventHandler(this.mnuGuardar_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuCerrar
            // 
            this.mnuCerrar.Image = ((System.Drawing.Image)(resources.GetObject("mnuCerrar.Image")));
            this.mnuCerrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuCerrar.Name = "mnuCerrar";
            this.mnuCerrar.Size = new System.Drawing.Size(244, 22);
            this.mnuCerrar.Text = "&Cerrar";
            this.mnuCerrar.Click += new System.EventHandler(this.mnuCerrar_Click);
            // 
            // mnuCerrarTodos
            // 
            this.mnuCerrarTodos.Name = "mnuCerrarTodos";
            this.mnuCerrarTodos.Size = new System.Drawing.Size(244, 22);
            this.mnuCerrarTodos.Text = "Cerrar &todos";
            this.mnuCerrarTodos.Click += new System.EventHandler(this.mnuCerrarTodos_Click);
            // 
            // mnuCerrarTodosMenosElActual
            // 
            this.mnuCerrarTodosMenosElActual.Name = "mnuCerrarTodosMenosElActual";
            this.mnuCerrarTodosMenosElActual.Size = new System.Drawing.Size(244, 22);
            this.mnuCerrarTodosMenosElActual.Text = "C&errar todos menos el actual";
            this.mnuCerrarTodosMenosElActual.Click += new System.EventHandler(this.mnuCerrarTodosMenosElActual_Click);
            // 
            // mnuSeparador2
            // 
            this.mnuSeparador2.Name = "mnuSeparador2";
            this.mnuSeparador2.Size = new System.Drawing.Size(241, 6);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(241, 6);
            // 
            // mnuSalir
            // 
            this.mnuSalir.Image = ((System.Drawing.Image)(resources.GetObject("mnuSalir.Image")));
            this.mnuSalir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.mnuSalir.Name = "mnuSalir";
            this.mnuSalir.Size = new System.Drawing.Size(244, 22);
            this.mnuSalir.Text = "&Salir";
            this.mnuSalir.Click += new System.EventHandler(this.mnuSalir_Click);
            // 
            // mnuAyuda
            // 
            this.mnuAyuda.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAcercaDe,
            this.toolStripSeparator5,
            this.tsbDatosInteres});
            this.mnuAyuda.Name = "mnuAyuda";
            this.mnuAyuda.Size = new System.Drawing.Size(53, 20);
            this.mnuAyuda.Text = "A&yuda";
            // 
            // mnuAcercaDe
            // 
            this.mnuAcercaDe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.mnuAcercaDe.Name = "mnuAcercaDe";
            this.mnuAcercaDe.Size = new System.Drawing.Size(199, 22);
            this.mnuAcercaDe.Text = "&Acerca de...";
            this.mnuAcercaDe.Click += new System.EventHandler(this.mnuAcercaDe_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(196, 6);
            // 
            // tsbDatosInteres
            // 
            this.tsbDatosInteres.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbDatosInteres.Name = "tsbDatosInteres";
            this.tsbDatosInteres.Size = new System.Drawing.Size(199, 22);
            this.tsbDatosInteres.Text = "Ocultar datos de interés";
            this.tsbDatosInteres.Click += new System.EventHandler(this.tsbDatosInteres_Click);
            // 
            // cmnuTabControl
            // 
            this.cmnuTabControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmnuValidar,
            this.cmnuGuardar,
            this.cmnuCerrar});
            this.cmnuTabControl.Name = "cmnuTabControl";
            this.cmnuTabControl.Size = new System.Drawing.Size(117, 70);
            // 
            // cmnuValidar
            // 
            this.cmnuValidar.Image = ((System.Drawing.Image)(resources.GetObject("cmnuValidar.Image")));
            this.cmnuValidar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmnuValidar.Name = "cmnuValidar";
            this.cmnuValidar.Size = new System.Drawing.Size(116, 22);
            this.cmnuValidar.Text = "Validar";
            this.cmnuValidar.Click += new System.EventHandler(this.cmnuValidar_Click);
            // 
            // cmnuGuardar
            // 
            this.cmnuGuardar.Image = ((System.Drawing.Image)(resources.GetObject("cmnuGuardar.Image")));
            this.cmnuGuardar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmnuGuardar.Name = "cmnuGuardar";
            this.cmnuGuardar.Size = new System.Drawing.Size(116, 22);
            this.cmnuGuardar.Text = "Guardar";
            this.cmnuGuardar.Click += new System.EventHandler(this.cmnuGuardar_Click);
            // 
            // cmnuCerrar
            // 
            this.cmnuCerrar.Image = ((System.Drawing.Image)(resources.GetObject("cmnuCerrar.Image")));
            this.cmnuCerrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmnuCerrar.Name = "cmnuCerrar";
            this.cmnuCerrar.Size = new System.Drawing.Size(116, 22);
            this.cmnuCerrar.Text = "Cerrar";
            this.cmnuCerrar.Click += new System.EventHandler(this.cmnuCerrar_Click);
            // 
            // tbcMain
            // 
            this.tbcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbcMain.Location = new System.Drawing.Point(0, 0);
            this.tbcMain.Name = "tbcMain";
            this.tbcMain.SelectedIndex = 0;
            this.tbcMain.ShowToolTips = true;
            this.tbcMain.Size = new System.Drawing.Size(1008, 544);
            this.tbcMain.TabIndex = 1;
            this.tbcMain.SelectedIndexChanged += new System.EventHandler(this.tbcMain_SelectedIndexChanged);
            this.tbcMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tbcMain_MouseUp);
            // 
            // tlMenu
            // 
            this.tlMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tlMenu.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.tlMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbAbrir,
            this.toolStripSeparator6,
            this.tsbValidar,
            this.tsbGuardar,
            this.toolStripSeparator7,
            this.tsbCerrar,
            this.toolStripSeparator1,
            this.toolStripSeparator3,
            this.tsbSalir});
            this.tlMenu.Location = new System.Drawing.Point(0, 24);
            this.tlMenu.Name = "tlMenu";
            this.tlMenu.Size = new System.Drawing.Size(1008, 31);
            this.tlMenu.TabIndex = 10;
            // 
            // tsbAbrir
            // 
            this.tsbAbrir.Image = ((System.Drawing.Image)(resources.GetObject("tsbAbrir.Image")));
            this.tsbAbrir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAbrir.Name = "tsbAbrir";
            this.tsbAbrir.Size = new System.Drawing.Size(61, 28);
            this.tsbAbrir.Text = "Abrir";
            this.tsbAbrir.ToolTipText = "Abrir XML SEPA";
            this.tsbAbrir.Click += new System.EventHandler(this.tsbAbrir_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbValidar
            // 
            this.tsbValidar.Image = ((System.Drawing.Image)(resources.GetObject("tsbValidar.Image")));
            this.tsbValidar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbValidar.Name = "tsbValidar";
            this.tsbValidar.Size = new System.Drawing.Size(71, 28);
            this.tsbValidar.Text = "Validar";
            this.tsbValidar.ToolTipText = "Validar documento SEPA";
            this.tsbValidar.Click += new System.EventHandler(this.tsbValidar_Click);
            // 
            // tsbGuardar
            // 
            this.tsbGuardar.Image = ((System.Drawing.Image)(resources.GetObject("tsbGuardar.Image")));
            this.tsbGuardar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbGuardar.Name = "tsbGuardar";
            this.tsbGuardar.Size = new System.Drawing.Size(77, 28);
            this.tsbGuardar.Text = "Guardar";
            this.tsbGuardar.ToolTipText = "Guardar documento SEPA";
            this.tsbGuardar.Click += new System.EventHandler(this.tsbGuardar_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbCerrar
            // 
            this.tsbCerrar.Image = ((System.Drawing.Image)(resources.GetObject("tsbCerrar.Image")));
            this.tsbCerrar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCerrar.Name = "tsbCerrar";
            this.tsbCerrar.Size = new System.Drawing.Size(67, 28);
            this.tsbCerrar.Text = "Cerrar";
            this.tsbCerrar.ToolTipText = "Cerrar documento SEPA";
            this.tsbCerrar.Click += new System.EventHandler(this.tsbCerrar_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 31);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 31);
            // 
            // tsbSalir
            // 
            this.tsbSalir.Image = ((System.Drawing.Image)(resources.GetObject("tsbSalir.Image")));
            this.tsbSalir.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSalir.Name = "tsbSalir";
            this.tsbSalir.Size = new System.Drawing.Size(57, 28);
            this.tsbSalir.Text = "Salir";
            this.tsbSalir.ToolTipText = "Salir del visor SEPA";
            this.tsbSalir.Click += new System.EventHandler(this.tsbSalir_Click);
            // 
            // panelTop
            // 
            this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelTop.Controls.Add(this.tbcMain);
            this.panelTop.Location = new System.Drawing.Point(0, 55);
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(1008, 544);
            this.panelTop.TabIndex = 11;
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.webBrowser1);
            this.panelBottom.Controls.Add(this.toolStrip1);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 599);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1008, 130);
            this.panelBottom.TabIndex = 12;
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 26);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.ScrollBarsEnabled = false;
            this.webBrowser1.Size = new System.Drawing.Size(1008, 104);
            this.webBrowser1.TabIndex = 1;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.tsbCerrarBrowser});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Margin = new System.Windows.Forms.Padding(2);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(2);
            this.toolStrip1.Size = new System.Drawing.Size(1008, 26);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(91, 19);
            this.toolStripLabel1.Text = "Datos de interés";
            // 
            // tsbCerrarBrowser
            // 
            this.tsbCerrarBrowser.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsbCerrarBrowser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCerrarBrowser.Name = "tsbCerrarBrowser";
            this.tsbCerrarBrowser.Size = new System.Drawing.Size(23, 19);
            this.tsbCerrarBrowser.Text = "X";
            this.tsbCerrarBrowser.ToolTipText = "Cerrar";
            this.tsbCerrarBrowser.Click += new System.EventHandler(this.tsbCerrarBrowser_Click);
            // 
            // frmVisorSEPA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 729);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelTop);
            this.Controls.Add(this.tlMenu);
            this.Controls.Add(this.mnuMain);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mnuMain;
            this.MinimumSize = new System.Drawing.Size(800, 600);
            this.Name = "frmVisorSEPA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Visor SEPA";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmVisorSEPA_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmVisorSEPA_FormClosed);
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.cmnuTabControl.ResumeLayout(false);
            this.tlMenu.ResumeLayout(false);
            this.tlMenu.PerformLayout();
            this.panelTop.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
