/*
 * Lets an administrator manage installed custom add-ons and SQL Server tools from the admin
 * console form. The add-on grid is bound to a lazily loaded list of add-on wrappers whose signer
 * name and file version are read from each add-on's library file. Checkbox edits are committed as
 * soon as they happen, so the bound objects' selection flags stay current. The context-menu
 * handlers and the uninstall handler act only on selected items and re-check that no other forms
 * are open. A second grid shows server-path changes fetched once from a web service, and a SQL
 * Server menu offers a tools download and viewing or changing the SQL user's password.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using brinoria.formul.Forms;
using brinoria.formul.Clases;
using brinoria.objetos;
using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.@global;
using sage._50.Clases;
using CallaBex.S50.Addons;
using brinoria.functions.Clases.DiccionariosLoader;
using brinoria.interficies;
using static brinoria.objetos.UserControls.Mantegrid;

namespace sage._50.Forms
{
    public partial class frmConsolaAdmin : FormDialog
    {
        /// <summary>
        /// Builds the add-on grid's columns by hand, binds them to the add-on list and wires the
        /// grid events; calling it a second time would add the columns and handlers again, so
        /// handlers would fire twice per edit.
        /// </summary>
        private void ConfigurarGridAddons()
        {

            ewGridAddOn.AllowUserToAddRows = false;
            ewGridAddOn.AllowUserToDeleteRows = false;
            ewGridAddOn.AutoGenerateColumns = false;

            // Selection checkbox bound to each add-on's selection flag; it is the only column left
            // editable, and the activate, deactivate and uninstall actions all filter on this
            // flag.
            ewDataGridViewCheckBoxColumn colSel = new ewDataGridViewCheckBoxColumn();
            colSel.DataPropertyName = "_Sel";
            colSel.Name = "SEL";
            colSel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colSel.HeaderText = "";
            colSel.ValueType = typeof(bool);
            colSel.Visible = true;
            colSel._NoParar = true;
            colSel.ReadOnly = false;
            colSel.Width = 100;
            colSel._SelectionColumn = true;
            colSel._ColumnHeaderImageAlign = HorizontalAlignment.Center;

            ewGridAddOn.Columns.Add(colSel);

            ewDataGridViewTextBoxColumn colNombre = new ewDataGridViewTextBoxColumn();
            colNombre.Name = "NOMBRE";
            colNombre.DataPropertyName = "_Nombre";
            colNombre.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colNombre.HeaderText = "Nombre ";
            colNombre.ValueType = typeof(string);
            colNombre.Visible = true;
            colNombre._NoParar = true;
            colNombre.ReadOnly = true;
            colNombre.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewGridAddOn.Columns.Add(colNombre);

            ewDataGridViewTextBoxColumn colVersion = new ewDataGridViewTextBoxColumn();
            colVersion.Name = "VERSION";
            colVersion.DataPropertyName = "_Version";
            colVersion.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colVersion.HeaderText = "Versión ";
            colVersion.ValueType = typeof(string);
            colVersion.Visible = true;
            colVersion._NoParar = true;
            colVersion.ReadOnly = true;
            colVersion.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewGridAddOn.Columns.Add(colVersion);
            
            ewDataGridViewTextBoxColumn colCN = new ewDataGridViewTextBoxColumn();
            colCN.Name = "FIRMA";
            colCN.DataPropertyName = "_Partner";
            colCN.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            colCN.HeaderText = "Firma";
            colCN.ValueType = typeof(string);
            colCN.Visible = true;
            colCN._NoParar = true;
            colCN.ReadOnly = true;
            colCN.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewGridAddOn.Columns.Add(colCN);
            

            ewGridAddOn.AllowUserToAddRows = false;
            ewGridAddOn.AllowUserToDeleteRows = false;
            ewGridAddOn.AutoGenerateColumns = false;

            // Read-only trial-mode flag. The next column shows the trial end date as text,
            // although its name refers to days.
            ewDataGridViewCheckBoxColumn colTryBuy = new ewDataGridViewCheckBoxColumn();
            colTryBuy.DataPropertyName = "_TryBuy";
            colTryBuy.Name = "TRYBUY";
            colTryBuy.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colTryBuy.HeaderText = "Modo prueba";
            colTryBuy.ValueType = typeof(bool);
            colTryBuy.Visible = true;
            colTryBuy._NoParar = true;
            colTryBuy.ReadOnly = true;
            colTryBuy.Width = 100;
            colTryBuy.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

            ewGridAddOn.Columns.Add(colTryBuy);

            ewDataGridViewTextBoxColumn colDiasTrial = new ewDataGridViewTextBoxColumn();
            colDiasTrial.Name = "DIAS";
            colDiasTrial.DataPropertyName = "_FechaFinTryBuy";
            colDiasTrial.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colDiasTrial.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colDiasTrial.HeaderText = "Fecha límite";
            colDiasTrial.ValueType = typeof(string);
            colDiasTrial.Visible = true;
            colDiasTrial._NoParar = true;
            colDiasTrial.ReadOnly = true;
            colDiasTrial.Width = 175;

            ewGridAddOn.Columns.Add(colDiasTrial);

            // Image cell whose click is handled in EwGridAddOn_CellContentClick to open the
            // add-on's log file.
            ewDataGridViewImageColumn colLog = new ewDataGridViewImageColumn();
            colLog.Name = "LOG";
            colLog.DataPropertyName = "_ImagenLog";
            colLog.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colLog.HeaderText = "Log";
            colLog.ValueType = typeof(string);
            colLog.Visible = true;
            colLog._NoParar = true;
            colLog.ReadOnly = true;
            colLog.Width = 60;
            colLog.ToolTipText = "Ver log";
            colLog.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewGridAddOn.Columns.Add(colLog);

            ewDataGridViewImageColumn colImagen = new ewDataGridViewImageColumn();
            colImagen.Name = "ESTADO";
            colImagen.DataPropertyName = "_Imagen";
            colImagen.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            colImagen.HeaderText = "Estado";
            colImagen.ValueType = typeof(string);
            colImagen.Visible = true;
            colImagen._NoParar = true;
            colImagen.ReadOnly = true;
            colImagen.Width = 60;
            colImagen.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewGridAddOn.Columns.Add(colImagen);

            // Hidden column that binds the activation flag without showing it; the menu handlers
            // read the flag from the list itself, not from this cell.
            ewDataGridViewCheckBoxColumn colActivo = new ewDataGridViewCheckBoxColumn();
            colActivo.DataPropertyName = "_Activo";
            colActivo.Name = "ACTIVO";
            colActivo.HeaderText = "";
            colActivo.ValueType = typeof(bool);
            colActivo.Visible = false;
            colActivo.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            ewGridAddOn.Columns.Add(colActivo);
            // Reading _AddOns here triggers the first load of the installed add-ons, so binding is
            // what populates the grid.
            ewGridAddOn.DataSource = _AddOns;
            ewGridAddOn.CellValueChanged += EwGridAddOn_CellValueChanged;
            ewGridAddOn.CurrentCellDirtyStateChanged += EwGridAddOn_CurrentCellDirtyStateChanged;
            ewGridAddOn._Event_ToggleSeleccionCheck += EwGridAddOn__Event_ToggleSeleccionCheck;
            ewGridAddOn.CellContentClick += EwGridAddOn_CellContentClick;
        }

        /// <summary>
        /// Opens the add-on's log file with the shell's default program for its file type when the
        /// log column is clicked. If the file is missing, an information message names the add-on
        /// instead.
        /// </summary>
        private void EwGridAddOn_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ewGridAddOn.Columns[e.ColumnIndex].Name == "LOG")
            {
                // The row's bound object is the add-on wrapper from _AddOns; if the cast fails,
                // the click is ignored.
                IModuloActivo oAddOn = ewGridAddOn.Rows[e.RowIndex].DataBoundItem as IModuloActivo;
                if (oAddOn != null)
                {
                    if (File.Exists(oAddOn._PathLog))
                    {
                        Process.Start(oAddOn._PathLog);
                    }
                    else
                    {
                        _MessageBox("No existe ningún log del addon " + oAddOn._Nombre + ".", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    }
                }
            }
        }

        ///Grid con los cambios de ruta del servidor
        private void ConfigurarGridCambiosServidor()
        {
            ewGridCambiosServidor.AllowUserToAddRows = false;
            ewGridCambiosServidor.AllowUserToDeleteRows = false;
            ewGridCambiosServidor.AutoGenerateColumns = false;
            ewGridCambiosServidor.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            using (ewDataGridViewTextBoxColumn colFecha = new ewDataGridViewTextBoxColumn())
            {
                colFecha.Name = "FECHA";
                colFecha.DataPropertyName = "Fecha";
                colFecha.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                colFecha.HeaderText = "Fecha ";
                // Shows the change timestamp with both date and time to the second, for example
                // 05/03/2024 14:07:09.
                colFecha.DefaultCellStyle.Format = "dd/MM/yyyy HH:mm:ss";
                colFecha.ValueType = typeof(System.DateTime);
                colFecha.Visible = true;
                colFecha._NoParar = true;
                colFecha.ReadOnly = true;
                ewGridCambiosServidor.Columns.Add(colFecha);
            }

            using (ewDataGridViewTextBoxColumn colServidor = new ewDataGridViewTextBoxColumn())
            {
                colServidor.Name = "SERVIDOR";
                colServidor.DataPropertyName = "Server";
                colServidor.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                colServidor.HeaderText = "Servidor ";
                colServidor.ValueType = typeof(string);
                colServidor.Visible = true;
                colServidor._NoParar = true;
                colServidor.ReadOnly = true;
                ewGridCambiosServidor.Columns.Add(colServidor);
            }

            using (ewDataGridViewTextBoxColumn colPath = new ewDataGridViewTextBoxColumn())
            {
                colPath.Name = "PATH";
                colPath.DataPropertyName = "Sage50serv";
                colPath.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                colPath.HeaderText = "Path ";
                colPath.ValueType = typeof(string);
                colPath.Visible = true;
                colPath._NoParar = true;
                colPath.ReadOnly = true;
                ewGridCambiosServidor.Columns.Add(colPath);
            }
            ewGridCambiosServidor.DataSource = _CambiosServidor;
        }
        /// <summary>
        /// A committed checkbox edit lands here, so the selection column's header state is
        /// recalculated after every tick or untick.
        /// </summary>
        private void EwGridAddOn_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            _SetChechUncheck();
        }

        /// <summary>
        /// Stores "checked" in the selection column's Tag when at least one add-on is selected and
        /// "unchecked" otherwise. For example, with 3 add-ons and only the second ticked, the tag
        /// becomes "checked".
        /// </summary>
        private void _SetChechUncheck()
        {
            ewGridAddOn.Columns["SEL"].Tag = _AddOns.Where(f => f._Sel).Count() > 0 ? "checked" : "unchecked";
        }

        /// <summary>
        /// A checkbox cell is only marked dirty while being clicked; committing right away pushes
        /// the value into the bound object and raises CellValueChanged without waiting for the user
        /// to leave the cell.
        /// </summary>
        private void EwGridAddOn_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            _Commit(ewGridAddOn);
        }

        /// <summary>
        /// The grid's select-all toggle can leave the current cell in edit mode, so the edit is
        /// committed first and the grid is then redrawn to show the new flags.
        /// </summary>
        private void EwGridAddOn__Event_ToggleSeleccionCheck(bool tlEstado)
        {
            _Commit(ewGridAddOn);
            ewGridAddOn.Refresh();
        }

        /// <summary>
        /// Commits and ends the pending edit only when the current row or cell is dirty, so calling
        /// it with nothing pending does nothing. Any exception is logged and not rethrown, which
        /// leaves the grid in whatever state the failed commit left it.
        /// </summary>
        private void _Commit(ewgrid toEwGrid)
        {
            try
            {
                if (toEwGrid.IsCurrentRowDirty || toEwGrid.IsCurrentCellDirty)
                {
                    toEwGrid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                    toEwGrid.EndEdit();
                }
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
            }
        }

        /// <summary>
        /// Acceso a la lista de cambios de servidor
        /// </summary>
        List<CambioServidor> _CambiosServidor
        {
            get
            {
                // The list is fetched on first access only and then cached for the life of the
                // form; it is never refreshed here.
                if (_oCambiosServidor == null)
                {
                    _oCambiosServidor = _GetCambioServidor();
                }
                return _oCambiosServidor;
            }
        }

        /// <summary>
        /// Carga los cambios de servidor
        /// </summary>  
        private List<CambioServidor> _GetCambioServidor()
        {
            List<CambioServidor> loCambioServidor;
            string lcRespuesta = "";
            try
            {
                string lcCodLicencia = LICENCIAS._CodigoLicencia();
                string jsonString = FUNCTIONS.Realizar_Peticion_Web(EW_GLOBAL._GetVariable("wc_ServicesSage50_WS").ToString() + "LicenciaCambios/" + lcCodLicencia, ref lcRespuesta, true);
                System.Web.Script.Serialization.JavaScriptSerializer serializer = new System.Web.Script.Serialization.JavaScriptSerializer();
               loCambioServidor= serializer.Deserialize<List<CambioServidor>>(jsonString);

            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                loCambioServidor = new List<CambioServidor>();
            }
           
            return loCambioServidor;
        }


        /// <summary>
        /// Acceso a la lista de add ons
        /// </summary>
        IList<IModuloActivo> _AddOns
        {
            get
            {
                // Loaded once through the add-ons manager, which calls CreateModuloActivo for each
                // installed custom add-on; the cached list is the same object used as the grid's
                // data source.
                if (_oAddons == null)
                {
                    _oAddons = AddonsController.Instance.AddonsManager.GetAddonsPersonalizadosInstalados(CreateModuloActivo);
                }
                return _oAddons;
            }
        }

        /// <summary>
        /// Factory passed to the add-ons manager. It reads the add-on's library file twice, once
        /// for the signer and once for the version, so each loaded add-on costs two file lookups.
        /// </summary>
        private IModuloActivo CreateModuloActivo(string key, IModulo modulo, bool activo = true)
        {
            return new ModuloActivo()
            {
                _Key = key,
                _Nombre = modulo._Nombre2,
                _Activo = activo,
                _Partner = _GetPartner(modulo._Libreria),
                _Version = _GetVersion(modulo._Libreria)
            };
        }

        /// <summary>
        /// Returns the common name of the certificate that signed the add-on's library, or an empty
        /// string if the DLL does not exist in the library folder or reading the signature fails.
        /// </summary>
        private string _GetPartner(string tcLibreria)
        {
            string lcNombreFichero;
            string lcNombre = "";
            try
            {

                lcNombreFichero = Path.Combine(FUNCTIONS.GetSage50PathLibrerias(), tcLibreria + ".dll");

                if (File.Exists(lcNombreFichero))
                {

                    FileInfo oFichero = new FileInfo(lcNombreFichero);

                    // CreateFromSignedFile throws for an unsigned file; the exception is logged by
                    // the catch below and the signer stays empty.
                    X509Certificate oCertificado = X509Certificate.CreateFromSignedFile(lcNombreFichero);

                    lcNombre = this._GetCN(oCertificado.Subject);
                }
            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
            }
            return lcNombre;

        }

        /// <summary>
        /// Returns the add-on DLL's file version resource from the library folder, or an empty
        /// string if the file is missing or reading it throws.
        /// </summary>
        private string _GetVersion(string tcLibreria)
        {
            string lcNombreFichero;
            string lcVersion = "";
            try
            {

                lcNombreFichero = Path.Combine(FUNCTIONS.GetSage50PathLibrerias(), tcLibreria + ".dll");
                if (File.Exists(lcNombreFichero))
                {
                    lcVersion = FileVersionInfo.GetVersionInfo(lcNombreFichero).FileVersion;
                }

            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                lcVersion = "";
            }
            return lcVersion;

        }

        /// <summary>
        /// Extracts the value after "CN=" from a certificate subject, up to the next comma or the
        /// end of the string. A subject without "CN=" or without any comma is returned unchanged;
        /// an error gives an empty string.
        /// </summary>
        private string _GetCN(string tcFirma)
        {
            try
            {
                if (tcFirma.Contains("CN=") && tcFirma.Contains(","))
                {
                    // Example: for "CN=Acme Tools, O=Acme, C=ES", "CN=" is at 0, so lnPos is 3 and
                    // the next comma is at 13, giving "Acme Tools". For "O=Acme, CN=Acme Tools" no
                    // comma follows the name, so the rest of the string is taken.
                    int lnPos = tcFirma.IndexOf("CN=") + 3;
                    int lnFin = tcFirma.IndexOf(",", lnPos);
                    tcFirma = lnFin >= 0 ? tcFirma.Substring(lnPos, lnFin - lnPos) : tcFirma.Substring(lnPos);
                }

            }
            catch (Exception loEx)
            {
                DB.Registrar_Error(loEx);
                tcFirma = "";
            }
            return tcFirma;

        }

        /// <summary>
        /// Shows the add-on actions menu under the button, adjusted to the current selection, or an
        /// information message if nothing is selected.
        /// </summary>
        private void ewbutton1_Click(object sender, EventArgs e)
        {
            int lnCount;

            lnCount = _AddOns.Where(f => f._Sel).Count();
            if (lnCount > 0)
            {
                // Menu labels become plural when more than one add-on is selected. For example, 3
                // selected gives "Activar add-ons" and "Desactivar add-ons".
                _oMenuContextual.Items[0].Text = string.Format("Activar add-on{0}", (lnCount > 1 ? "s" : ""));
                _oMenuContextual.Items[1].Text = string.Format("Desactivar add-on{0}", (lnCount > 1 ? "s" : ""));
                // Activate is enabled only if some selected add-on is inactive, and deactivate
                // only if some selected one is active. For example, with 3 selected of which 2 are
                // active, both items are enabled.
                _oMenuContextual.Items[0].Enabled = _AddOns.Where(f => f._Sel == true && f._Activo == false).Count() > 0;
                _oMenuContextual.Items[1].Enabled = _AddOns.Where(f => f._Sel == true && f._Activo == true).Count() > 0;
                _oMenuContextual.Show(ewpanel2.PointToScreen(new Point(ewbutton1.Location.X, ewbutton1.Location.Y + ewbutton1.Height)));
            }
            else
            {
                _MessageBox("No hay ningún registro seleccionado.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

        }

        /// <summary>
        /// Shared click handler for both menu items; the item's Tag, read as a boolean, picks the
        /// action, true for activate and false for deactivate.
        /// </summary>
        private void FrmConsolaAdminActivateDesactivate_Click(object sender, EventArgs e)
        {
            string lcNombre;
            string lcTipo;
            bool lbTipo;
            string lcAddOn;

            // Changing activation is refused while other forms are open, because the dictionaries
            // are reloaded afterwards.
            if (FUNCTIONS._ComprobarFormulariosAbiertos(this))
            {
                ToolStripMenuItem item = (ToolStripMenuItem)sender;
                lbTipo = Convert.ToBoolean(item.Tag);
                lcTipo = lbTipo ? "activar" : "desactivar";
                lcAddOn = _AddOns.Where(f => f._Sel == true && f._Activo == !lbTipo).Count() > 0 ? "los siguientes add-ons" : "el siguiente add-on";
                if (DialogResult.Yes == (_MessageBox(string.Format("{1}{0}{0}¿Quiere {3} {2} para este ejecutable?", Environment.NewLine, _cMensajeInfoAddons, lcAddOn, lcTipo), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No)))
                {

                    // Only selected add-ons not already in the target state are toggled, so a
                    // mixed selection changes just the ones that need it. ToList copies the filter
                    // first, so toggling _Activo while iterating does not alter the sequence being
                    // enumerated.
                    _AddOns.Where(f => f._Sel == true && f._Activo == !lbTipo).ToList().ForEach(f =>
                    {
                        f._ActivarDesactivar();
                    });

                    // The header state is refreshed and the dictionaries reloaded so the rest of
                    // the application picks up the new activation states.
                    _SetChechUncheck();
                    DiccionariosLoader.ReCargarDiccionarios();
                }
            }
            else
            {
                _MessageBox("Para activar/desactivar addons es necesario cerrar los otros formularios abiertos.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }


        }
        /// <summary>
        /// Unlinks the selected add-ons from the installation. It requires that no other forms are
        /// open, that the main form is open and that it is not running an update; if the main form
        /// cannot be found, the handler does nothing.
        /// </summary>
        private void FrmConsolaAdminDesintalar_Click(object sender, EventArgs e)
        {
            string lcMensaje;
            frmPrincipal loFPrincipal = null;
            List<string> loAddonsUninstaled = new List<string>();

            if (FUNCTIONS._ComprobarFormulariosAbiertos(this))
            {
                if (EW_GLOBAL._OpenForms.ToList().Where(f => f.GetType() == typeof(frmPrincipal)).Count() > 0)
                {
                    loFPrincipal = Application.OpenForms["frmPrincipal"] as sage._50.Forms.frmPrincipal;
                    if (loFPrincipal != null)
                    {


                        if (loFPrincipal._IsUpdating == false)
                        {
                            lcMensaje = "Este proceso desvinculará los add-ons personalizados seleccionados de la instalación de Sage 50, pero no eliminará la base de datos asociada." + Environment.NewLine + Environment.NewLine + "¿Desea continuar con el proceso?";
                            if (DialogResult.Yes == (_MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No)))
                            {
                                // For each selected add-on, the add-on's own pre-uninstall step
                                // must succeed before any rows are removed. Then come its module
                                // registration, its program entries and any program commands that
                                // quote its key, and finally its post-uninstall step.
                                _AddOns.Where(f => f._Sel == true).ToList().ForEach(f =>
                                {



                                    var loAddon = AddonsController.Instance.AddonsManager.GetAddon(f._Key) as IModulo;
                                    if (loAddon != null)
                                    {
                                        if (loAddon._Desinstalar(TipoExecute.Before))
                                        {
                                            // An add-on counts as uninstalled only when deleting
                                            // its module row succeeds; the program-entry deletes
                                            // and the post step still run if this delete fails.
                                            if (DB.SQLExec($"DELETE {DB.SQLDatabase("COMUNES", "MODULOS")} WHERE NOMBRE = {DB.SQLString(f._Key, 0)}"))
                                            {
                                                loAddonsUninstaled.Add(loAddon._Nombre2);
                                            }
                                            DB.SQLExec($"DELETE {DB.SQLDatabase("COMUNES", "PRGS")} WHERE MODULO = {DB.SQLString(f._Key, 0)} ");
                                            // Matches program commands that contain the key
                                            // wrapped in single quotes. Quotes inside the key are
                                            // doubled before it is inserted into the LIKE pattern.
                                            DB.SQLExec($"DELETE GESTION!PROGRAMS WHERE COMANDO LIKE '%''" + (f._Key ?? "").Replace("'", "''") + "''%' ", new List<string> { DB.DbComunes.Trim().Substring(4, 4) });
                                            loAddon._Desinstalar(TipoExecute.After);
                                        }
                                        else
                                        {
                                            // A failed pre-uninstall step skips every delete for
                                            // that add-on and shows the add-on's own error text
                                            // when it has one; the loop then continues with the
                                            // next selected add-on.
                                            _MessageBox("No se ha podido desinstalar el add-on " + loAddon._Nombre2 + "." + (string.IsNullOrEmpty(loAddon._Error_Message) ? "" : Environment.NewLine + loAddon._Error_Message), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                        }
                                    }


                                });

                                // The count message is pluralised from the number removed, so 2
                                // gives "Se han desintalado 2 add-ons". The main form then
                                // restarts so the unloaded libraries take effect; with zero
                                // removed there is no restart.
                                if (loAddonsUninstaled.Count > 0)
                                {
                                    _MessageBox(string.Format("Se ha{0} desintalado {1} add-on{2} se reiniciará Sage 50 para completar la desinstalación.", loAddonsUninstaled.Count > 1 ? "n" : "", loAddonsUninstaled.Count, loAddonsUninstaled.Count > 1 ? "s" : ""), MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                                    loFPrincipal._Restart(new List<Type>());
                                }
                            }
                        }
                        else
                        {
                            _MessageBox("No se puede forzar la descarga de librerías ya que se esta realizando una actualización.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                            return;

                        }
                    }
                }
            }
            else
            {
                _MessageBox("Para desinstalar el addons es necesario cerrar los otros formularios abiertos.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

        }

        private void ewbuttonDescargarSql_Click(object sender, EventArgs e)
        {
            MostrarMenuSqlServer();
        }

        /// <summary>
        /// Builds a new context menu on every call, assigns it as the form's context menu and shows
        /// it at the mouse position. When the global Azure-environment flag is true, only the
        /// password-viewing submenu is offered; the download item and the password-change option
        /// are left out.
        /// </summary>
        private void MostrarMenuSqlServer()
        {
            ContextMenuStrip menuContextual = new ContextMenuStrip();
            ToolStripMenuItem menuItem = new ToolStripMenuItem() { Name = "Descargar", Text = "Descargar SQL Server Management", Tag = "Descargar" };
            menuItem.Click += (a, o) =>
            {

                DescargarManagement();
            };

            ToolStripMenuItem menuItemVisualizar = new ToolStripMenuItem() { Name = "Visualizar", Text = "Visualizar", Tag = "Visualizar" };
            menuItemVisualizar.Click += (a, o) =>
            {
                VisualizarPassword();
            };

            ToolStripMenuItem menuItemCambiar = new ToolStripMenuItem() { Name = "Password", Text = "Cambiar", Tag = "Password" };
            menuItemCambiar.Click += (a, o) =>
            {
                CambiarPassword();
            };

            ToolStripMenuItem menuItemSubMenu = new ToolStripMenuItem("Contraseña usuario SQL Server 'Sage50'");
            menuItemSubMenu.DropDownItems.Add(menuItemVisualizar);
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Azure_Environment")))
            {
                menuItemSubMenu.DropDownItems.Add(menuItemCambiar);

                menuContextual.Items.Add(menuItem);
            }
            menuContextual.Items.Add(menuItemSubMenu);
            this.ContextMenuStrip = menuContextual;

            menuContextual.Show(new Point(Cursor.Position.X, Cursor.Position.Y));

        }

        /// <summary>
        /// Picks the 64-bit or x86 management package according to the operating system's bitness,
        /// places the subscription-dependent folder from GetCarpetaDescarga in the path, and opens
        /// the address with the shell's default handler.
        /// </summary>
        private void DescargarManagement()
        {
            string lcURL = "";
            if (Environment.Is64BitOperatingSystem)
            {
                lcURL = "https://downloads.example/product" + GetCarpetaDescarga() + "/" + "sqlserver/sqlserver_management.zip";
            }
            else
            {
                lcURL = "https://downloads.example/product" + GetCarpetaDescarga() + "/" + "sqlserver/sqlserver_managementx86.zip";
            }
            System.Diagnostics.Process.Start(lcURL);
        }

        /// <summary>
        /// Opens the password dialog in view mode. When it reports failure, its error text is shown
        /// only if it is not blank, so a plain cancel shows nothing.
        /// </summary>
        private void VisualizarPassword()
        {
            PasswordSql oPassword = new PasswordSql(PasswordSql._ePasswordAction.Visualizar);
            if (oPassword._Show() == false)
            {
                if (string.IsNullOrWhiteSpace(oPassword._MsgError) == false)
                {
                    _MessageBox(oPassword._MsgError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }


        }

        /// <summary>
        /// Opens the password dialog in change mode. Failures are reported the same way as in
        /// VisualizarPassword; a successful dialog that did change the password tells the user a
        /// restart is required and then closes the whole application.
        /// </summary>
        private void CambiarPassword()
        {
            PasswordSql oPassword = new PasswordSql(PasswordSql._ePasswordAction.Cambiar);
            if (oPassword._Show() == false)
            {
                if (string.IsNullOrWhiteSpace(oPassword._MsgError) == false)
                {
                    _MessageBox(oPassword._MsgError, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            else
            {
                if (oPassword._Changed == true)
                {
                    oPassword = null;
                    _MessageBox("Se ha cambiado correctamente la contraseña de SQL Server." + Environment.NewLine + Environment.NewLine + "Es necesario reiniciar la aplicación.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    FUNCTIONS._CerrarAplicacion();
                }
            }
        }

        /// <summary>
        /// Returns "/beta" when the SUSCRIPCION entry in the configuration file equals "INTERNA"
        /// after trimming and upper-casing, so " interna " also matches; any other value gives an
        /// empty string and the standard folder.
        /// </summary>
        private string GetCarpetaDescarga()
        {
            if (FUNCTIONS.LeerConfigIni("[SUSCRIPCION]", "", "").Trim().ToUpper().ToUpper().Trim() == "INTERNA")
            {
                return "/beta";
            }
            else
            {
                return "";
            }
        }
    }
}
