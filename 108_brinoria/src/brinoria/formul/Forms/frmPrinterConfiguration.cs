/*
 * Lists every installed printer in a grid and lets the user open the Windows printer properties
 * dialog for one of them, or delete its stored settings. On load, _ConfigureGrid adds the fixed
 * columns and _LoadData binds one PrinterConfig per printer, each built from the ini path in a
 * global variable. A click on the configure or configured column goes through
 * _OpenPrinterSettings. That method takes the stored settings, or new ones for the printer, shows
 * the native dialog through OpenPrinterPropertiesDialog, and saves only if the user accepted. The
 * remove column deletes settings after confirmation, and Escape closes the form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.reports;
using Graphics = System.Drawing.Graphics;
using Point = System.Drawing.Point;

namespace brinoria.formul.Forms
{
    #region CLASE PÚBLICA

    public class frmPrinterConfiguration : FormSalir
    {
        #region DECLARACIONES

        /// <summary>
        /// Set while a grid click is being handled, so a second CellContentClick that arrives while
        /// a dialog is open is ignored; it is cleared in the handler's finally block.
        /// </summary>
        private bool _bIsClick;
        private System.ComponentModel.IContainer components;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewPanelTitulo ewPanelTitulo1;
        private ewpanel ewpanel1;
        private ewgrid ewGridPrinters;
        private ewpanel ewpanel2;
        private ewbutton ewImageInfo;
        private ewlabel ewlabel1;
        #endregion

        #region CONSTRUCTORES

        public frmPrinterConfiguration()
        {
            InitializeComponent();

            _Pantalla = "CONF_PREF";
            _ConfigUserOptionsAllowed = false;
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
        }

        #endregion

        #region EVENTOS PRIVADOS

        private object _HasConfig(string lcImpresora)
        {
            return File.Exists(Path.Combine());
        }

        /// <summary>
        /// Carga inicial de los datos
        /// </summary>
        private void _LoadData()
        {
            // Convert.ToString turns a null variable into an empty string, and every PrinterConfig
            // receives this same path.
            string lcIniPath = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));

            var configList = new List<PrinterConfig>();
            // One row per installed printer, in the order Windows reports them; with no printers
            // installed the grid is bound to an empty list.
            foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                PrinterConfig printerConfig = new PrinterConfig(lcIniPath, printer);
                configList.Add(printerConfig);
            }
            // Only the columns added by _ConfigureGrid are shown, so that method must run first,
            // as the Load handler does.
            ewGridPrinters.AutoGenerateColumns = false;
        
            ewGridPrinters.DataSource = configList;
            ewImageInfo.Image = Resources.info_16;
            ewImageInfo._PropiedadesDeEstilos._AplicarEstilos = false;
            ewImageInfo.FlatStyle = FlatStyle.Flat;
            ewImageInfo.FlatAppearance.BorderSize = 0;
            // In read-only mode the whole grid is disabled, so no configure or remove click
            // reaches CellContentClick.
            ewGridPrinters.Enabled = !_ReadOnly;
            // Aligns the exit button's right edge with the grid's right edge and keeps its
            // vertical position; for example, a grid at X 10 with width 729 and a button 99 wide
            // gives X 640.
            btSalir1.Location = new Point(ewGridPrinters.Location.X + ewGridPrinters.Width - btSalir1.Width, btSalir1.Location.Y);
        }

        /// <summary>
        /// The column names configure, configured and remove are the keys CellContentClick switches
        /// on, and Printer and HasConfig are the bound PrinterConfig properties, so renaming either
        /// side breaks the link.
        /// </summary>
        private void _ConfigureGrid()
        {
            using (var column = new ewDataGridViewTextBoxColumn())
            {
                column.Name = "printer";
                column.HeaderText = "Impresora";
                column.DataPropertyName = "Printer";
                column.ValueType = typeof(string);
                column.ReadOnly = true;
                column.DefaultCellStyle.DataSourceNullValue = string.Empty;
                column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                ewGridPrinters.Columns.Add(column);
            }
            using (var column = new ewDataGridViewCheckBoxColumn())
            {
                column.Name = "configured";
                column.HeaderText = "Configurada";
                column.DataPropertyName = "HasConfig";
                column.ToolTipText = "Indica si la impresora tiene configuración.";
                column.ValueType = typeof(bool);
                column.ReadOnly = true;
                column.MinimumWidth = 100;
                column.Width = 100;
                ewGridPrinters.Columns.Add(column);
            }
            // The image columns have no DataPropertyName and show the same fixed icon in every
            // row; they work as buttons through CellContentClick.
            using (var column = new ewDataGridViewImageColumn())
            {
                column.Name = "configure";
                column.HeaderText = "";
                column.Image = Resources.options_16;
                column.ValuesAreIcons = false;
                column.MinimumWidth = 30;
                column.Width = 30;
                column.ToolTipText = "Abrir configuración";
                ewGridPrinters.Columns.Add(column);
            }
            using (var column = new ewDataGridViewImageColumn())
            {
                column.Name = "remove";
                column.HeaderText = "";
                column.Image = Resources.trash_16;
                column.ValuesAreIcons = false;
                column.MinimumWidth = 30;
                column.Width = 30;
                column.ToolTipText = "Eliminar configuración";
                ewGridPrinters.Columns.Add(column);
            }
        }

        /// <summary>
        /// Win32 imports that lock, unlock and free the global memory block holding the DEVMODE
        /// returned by PrinterSettings.GetHdevmode.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GlobalFree", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr GlobalFree(IntPtr handle);

        [DllImport("kernel32.dll", EntryPoint = "GlobalLock", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr GlobalLock(IntPtr handle);

        [DllImport("kernel32.dll", EntryPoint = "GlobalUnlock", ExactSpelling = true)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern IntPtr GlobalUnlock(IntPtr handle);

        /// <summary>
        /// Two overloads of DocumentPropertiesW: the ref form is used for the size query and the
        /// by-value form for the dialog call.
        /// </summary>
        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int DocumentProperties(
            IntPtr hwnd,
            IntPtr hPrinter,
            [MarshalAs(UnmanagedType.LPWStr)] string pDeviceName,
            IntPtr pDevModeOutput,
            ref IntPtr pDevModeInput,
            int fMode);

        [DllImport("winspool.Drv", EntryPoint = "DocumentPropertiesW", ExactSpelling = true, SetLastError = true, CallingConvention = CallingConvention.StdCall)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern int DocumentProperties(
            IntPtr hwnd, 
            IntPtr hPrinter, 
            [MarshalAs(UnmanagedType.LPWStr)] string pDeviceNameg, 
            IntPtr pDevModeOutput, 
            IntPtr pDevModeInput, 
            int fMode);

        /// <summary>
        /// Shows the printer's native properties dialog, starting from printerSettings, and loads
        /// the result back into printerSettings and its DefaultPageSettings. lbok is true only when
        /// the dialog call returns 1 (IDOK). The same object that was passed in is returned.
        /// </summary>
        private PrinterSettings OpenPrinterPropertiesDialog(PrinterSettings printerSettings, ref bool lbok)
        {
            int resultado;
            IntPtr hDevMode = IntPtr.Zero;
            IntPtr pDevMode = IntPtr.Zero;
            IntPtr pNewDevMode = IntPtr.Zero;

            try
            {
                // GetHdevmode copies the settings into a new global DEVMODE block, which this
                // method frees in finally; GlobalLock gives a pointer to its contents.
                hDevMode = printerSettings.GetHdevmode(printerSettings.DefaultPageSettings);
                pDevMode = GlobalLock(hDevMode);

                // With mode 0, DocumentProperties returns the size in bytes of the DEVMODE the
                // driver needs, and that size is used for the output buffer.
                var prevs = DocumentProperties(this.Handle, IntPtr.Zero, printerSettings.PrinterName, pDevMode, ref pDevMode, 0);

                if (prevs >= 0)
                {
                    pNewDevMode = Marshal.AllocHGlobal(prevs);
                    // Mode 14 combines DM_IN_BUFFER, DM_IN_PROMPT and DM_OUT_BUFFER: the dialog
                    // starts from pDevMode and writes the edited DEVMODE to pNewDevMode.
                    resultado = DocumentProperties(Handle, IntPtr.Zero, printerSettings.PrinterName, pNewDevMode, pDevMode, 14);
                    GlobalUnlock(hDevMode);

                    // The new DEVMODE is applied to both the printer and its default page settings
                    // whatever the dialog result; callers decide what to do by checking lbok.
                    printerSettings.SetHdevmode(pNewDevMode);
                    printerSettings.DefaultPageSettings.SetHdevmode(pNewDevMode);
                }
                else
                {
                    throw new Exception("Se ha producido un error al intentar acceder a la configuración de impresora.");
                }

                lbok = (resultado == 1);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                // Runs on every path; Marshal.FreeHGlobal does nothing for IntPtr.Zero, which is
                // the case when the size query failed before allocation.
                GlobalFree(hDevMode);
                Marshal.FreeHGlobal(pNewDevMode);
            }

            return printerSettings;
        }

        /// <summary>
        /// Starts from the printer's stored settings, or from fresh settings named after the
        /// printer when none exist. Returns SavePrinterSettings's result when the user accepted and
        /// false on cancel; errors from the dialog propagate to the caller.
        /// </summary>
        private bool _OpenPrinterSettings(PrinterConfig toConfig)
        {
            bool result = false;
            PrinterSettings printerSettings = toConfig.GetPrinterSettings();
            if (printerSettings == null)
            {
                printerSettings = new PrinterSettings();
                printerSettings.PrinterName = toConfig.Printer;
            }
            
            IntPtr hDevMode = printerSettings.GetHdevmode();
            printerSettings.DefaultPageSettings.CopyToHdevmode(hDevMode);

            printerSettings = OpenPrinterPropertiesDialog(printerSettings, ref result);
            if (result){
                return toConfig.SavePrinterSettings(printerSettings);
            }

            return false;
        }

        #endregion

        #region EVENTOS - BARRA HERRAMIENTAS

        #endregion

        #region EVENTOS - TEXTBOX

        #endregion

        #region EVENTOS - COMBOBOXEX

        #endregion

        #region EVENTOS - BUTTON

        #endregion

        #region EVENTOS - CHECKBOX

        #endregion

        #region EVENTOS - RADIOBUTTON

        #endregion

        #region EVENTOS - LABEL

        #endregion

        #region EVENTOS - OTROS

        #endregion

        #region TOOLBAR_EVENTS
        #endregion

        /// <summary>
        /// Columns must exist before data is bound, because _LoadData turns off automatic column
        /// generation.
        /// </summary>
        private void frmPrinterConfiguration_Load(object sender, EventArgs e)
        {
            _ConfigureGrid();
            _LoadData();
        }

        #region MÉTODOS PÚBLICOS
        #endregion

        #region MÉTODOS PRIVADOS
        #endregion

        #region PROPIEDADES
        #endregion

        /// <summary>
        /// Reacts only to clicks on cell content (the check box or an icon). It ignores header
        /// clicks (RowIndex -1), rows not bound to a PrinterConfig, and clicks while another one is
        /// being handled.
        /// </summary>
        private void ewGridPrinters_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            bool changed = false;
            try
            {
                if (e.RowIndex >= 0 && ewGridPrinters.Rows[e.RowIndex].DataBoundItem is PrinterConfig && !_bIsClick)
                {
                    _bIsClick = true;
                    PrinterConfig printerConfig = ewGridPrinters.Rows[e.RowIndex].DataBoundItem as PrinterConfig;
                    switch (ewGridPrinters.Columns[e.ColumnIndex].Name)
                    {
                        case "configure":
                        // Clicking the check box opens the dialog too; the column is read-only, so
                        // the click does not toggle it.
                        case "configured":
                            changed = _OpenPrinterSettings(printerConfig);
                            break;
                        case "remove":
                            // Without stored settings nothing is removed and the user is only told
                            // so; with settings, removal needs a Yes, and No is the default
                            // button.
                            if (printerConfig.HasConfig)
                            {
                                if (System.Windows.Forms.DialogResult.Yes == _MessageBox("¿Está seguro de eliminar la configuración para la impresora " + printerConfig.Printer + "?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No))
                                {
                                    changed = printerConfig.RemoveConfig();
                                }
                            }
                            else
                            {
                                _MessageBox("No existe configuración para la impresora " + printerConfig.Printer, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                            }
                            break;
                        default:
                            break;
                    }

                    // The bound List<T> raises no change events, so the grid is repainted to show
                    // the row's new state.
                    if (changed) {
                        ewGridPrinters.Refresh();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Cleared on every exit, including after an exception, so the grid is never left
                // ignoring clicks.
                _bIsClick = false;
            }
        }

        /// <summary>
        /// Escape closes the form before the key is passed on to the base handler.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so this branch is skipped and
            // only the base class disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a three-row table: a 26-pixel title, the grid filling the middle and a 60-pixel
        /// footer with the info icon and note. It also wires the grid's CellContentClick and the
        /// form's Load events.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPrinterConfiguration));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewPanelTitulo1 = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewGridPrinters = new brinoria.objetos.ewgrid();
            this.ewpanel2 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewImageInfo = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewPanelTitulo1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewGridPrinters)).BeginInit();
            this.ewpanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(640, 411);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewPanelTitulo1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel2, 0, 2);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(749, 465);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewPanelTitulo1
            // 
            this.ewPanelTitulo1._Panel.AllowDrop = true;
            this.ewPanelTitulo1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTitulo1._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTitulo1._Panel.Name = "_Panel";
            this.ewPanelTitulo1._Panel.Size = new System.Drawing.Size(749, 26);
            this.ewPanelTitulo1._Panel.TabIndex = 1;
            this.ewPanelTitulo1._Titulo = "Configuración de propiedades de impresión";
            this.ewPanelTitulo1.AllowDrop = true;
            this.ewPanelTitulo1.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTitulo1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTitulo1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewPanelTitulo1.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo1.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo1.Name = "ewPanelTitulo1";
            this.ewPanelTitulo1.Size = new System.Drawing.Size(749, 26);
            this.ewPanelTitulo1.TabIndex = 0;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewGridPrinters);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(0, 26);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Padding = new System.Windows.Forms.Padding(10);
            this.ewpanel1.Size = new System.Drawing.Size(749, 379);
            this.ewpanel1.TabIndex = 5;
            // 
            // ewGridPrinters
            // 
            this.ewGridPrinters._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridPrinters._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewGridPrinters._DescripcionOpcional = null;
            this.ewGridPrinters._EditMode = false;
            this.ewGridPrinters._EsOpcionalConfigUser = false;
            this.ewGridPrinters._PermitirConfigUser = false;
            this.ewGridPrinters._UsuarioPermiteConfigUser = false;
            this.ewGridPrinters.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewGridPrinters.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewGridPrinters.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewGridPrinters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewGridPrinters.EnableHeadersVisualStyles = false;
            this.ewGridPrinters.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewGridPrinters.Location = new System.Drawing.Point(10, 10);
            this.ewGridPrinters.MultiSelect = false;
            this.ewGridPrinters.Name = "ewGridPrinters";
            this.ewGridPrinters.RowHeadersVisible = false;
            this.ewGridPrinters.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.ewGridPrinters.Size = new System.Drawing.Size(729, 359);
            this.ewGridPrinters.TabIndex = 1;
            this.ewGridPrinters.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.ewGridPrinters_CellContentClick);
            // 
            // ewpanel2
            // 
            this.ewpanel2.Controls.Add(this.ewlabel1);
            this.ewpanel2.Controls.Add(this.ewImageInfo);
            this.ewpanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel2.Location = new System.Drawing.Point(0, 405);
            this.ewpanel2.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanel2.Name = "ewpanel2";
            this.ewpanel2.Size = new System.Drawing.Size(749, 60);
            this.ewpanel2.TabIndex = 6;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(36, 9);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(509, 17);
            this.ewlabel1.TabIndex = 13;
            this.ewlabel1.Text = "Algunas configuraciones pueden no funcionar al no ser compatibles con SageReports" +
    "";
            // 
            // ewImageInfo
            // 
            this.ewImageInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewImageInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewImageInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewImageInfo._Tooltip = "Limpiar configuración";
            this.ewImageInfo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ewImageInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewImageInfo.Location = new System.Drawing.Point(8, 5);
            this.ewImageInfo.Margin = new System.Windows.Forms.Padding(0);
            this.ewImageInfo.Name = "ewImageInfo";
            this.ewImageInfo.Size = new System.Drawing.Size(25, 25);
            this.ewImageInfo.TabIndex = 12;
            this.ewImageInfo.UseVisualStyleBackColor = true;
            // 
            // frmPrinterConfiguration
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(749, 465);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.Name = "frmPrinterConfiguration";
            this.Text = "Configuración de impresoras";
            this.Load += new System.EventHandler(this.frmPrinterConfiguration_Load);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewPanelTitulo1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewGridPrinters)).EndInit();
            this.ewpanel2.ResumeLayout(false);
            this.ewpanel2.PerformLayout();
            this.ResumeLayout(false);

        }
    }

    #endregion
}
