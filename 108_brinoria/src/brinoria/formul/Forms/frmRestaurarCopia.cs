/*
 * Restores backup zip files, either one copy into a company group the user picks or the latest
 * copy of every group found in a folder. The constructor and OnLoad build the combo, the grid and
 * the path binding, and the path, combo and checkbox events then refill the grid from disk or from
 * the cloud listing. The accept button calls _Restauracion or _RestauracionMultiple. Each unzips
 * its files, loads the JSON metadata into the shared _oCopiaSeguridad field, runs a chain of
 * confirmation checks and then calls _RestaurarCopia. That method connects callbacks for status,
 * password and prompts to CopiaSeguridad, lets it run the restore, and in single mode shuts the
 * application down afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Web.Script.Serialization;
using brinoria.ewbase;
using brinoria.objetos.UserControls;
using brinoria.objetos;
using brinoria.functions;
using brinoria.@global;
using brinoria.usuario;
using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.txtbox.UserControls;
using System.Data;
using sage._50;
using System.Text.RegularExpressions;
using System.Linq;
using CallaBex.S50.Addons;
using brinoria.functions.Clases;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Formulario de restauración de copias de seguridad.
    /// </summary>
    public class frmRestaurarCopia : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Starts as the current group so the path box can bind to its _RutaLocalCopia. The cloud
        /// listing and download use its code, and _RestaurarCopia later replaces it with the
        /// destination group.
        /// </summary>
        private GrupoEmpresa _oGrupoEmpresa;
        /// <summary>
        /// Metadata taken from the original JSON inside the zip when the zip has one. While it is
        /// non-null, the licence and group-name checks read it in preference to _oCopiaSeguridad,
        /// and its module list replaces the copy's.
        /// </summary>
        private CopiaSeguridad _oCopiaSeguridadOrigen;
        /// <summary>
        /// Shared restore state. Each unzip replaces it with freshly deserialized metadata, the
        /// check methods read it and set cleanup flags on it, and _RestaurarCopia connects its
        /// callbacks to it just before running the restore.
        /// </summary>
        private CopiaSeguridad _oCopiaSeguridad = new CopiaSeguridad();
        /// <summary>
        /// Maps add-on keys to display names for the metadata summary. Keys missing from it are
        /// shown as they are.
        /// </summary>
        private Dictionary<string, string> _oNombresModulos = new Dictionary<string, string>();
        /// <summary>
        /// Folder of the most recently unzipped copy. _ComprobarEjerciciosTodos reads it to list
        /// the exercises the backup really contains, so it must be set before that check runs.
        /// </summary>
        private string _cRutaTemporal = "";
        /// <summary>
        /// Copied from the all-groups checkbox when accept is pressed. It decides whether
        /// _RestaurarCopia shuts the application down and whether the missing-module prompt is
        /// skipped.
        /// </summary>
        private bool bRestauracionMultiple;
        /// <summary>
        /// True only while _Binding runs, so CheckLocalCloud ignores combo changes made during data
        /// binding.
        /// </summary>
        private bool _isBinding;
        /// <summary>
        /// Read once when the form is built. When it is true, a multiple restore is refused if it
        /// would go past the licensed maximum number of company groups.
        /// </summary>
        private bool _lAzureEnvironment = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Azure_Environment"));


        #region Permitir Compartir BD MDF

        /// <summary>
        /// Created when the form is first shown. A multiple restore hands it to each deserialized
        /// copy.
        /// </summary>
        private SetupAddons _oControlAddons;
        /// <summary>
        /// In multiple restores, true gives every file a fresh group code and false reuses the code
        /// in the file name. ComprobarCodigosGrupoMultiple sets it, and the limit check, the group
        /// list, the warning text and the loop all read it.
        /// </summary>
        private bool bCrearNuevosGrupos = true;
        /// <summary>
        /// Set when the SQL Server password callback arrives with mode 2. It stops the multiple
        /// loop and makes the accept handler close the dialog.
        /// </summary>
        private bool bCancelar;
        #endregion
        /// <summary>
        ///  Barra de progreso
        /// </summary>
        protected int _Progreso
        {
            // Finds the bar by its item name in the status strip, not through the _oProgressBar
            // field, so the designer item name and this key must stay equal.
            get
            {
                return ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).ProgressBar.Value;
            }
            set
            {
                ((ToolStripProgressBar)_oStatusStrip.Items["_oProgressBar"]).ProgressBar.Value = value;
            }
        }

        protected bool _Progreso_visible
        {
            // Reads and writes visibility on the same named status item. loCopia__ActualizarEstado
            // always sets it together with the value.
            get
            {
                return _oStatusStrip.Items["_oProgressBar"].Visible;
            }
            set
            {
                _oStatusStrip.Items["_oProgressBar"].Visible = value;
            }
        }

        private System.ComponentModel.IContainer components;
        private ewPanelTitulo ewPanelTipo;
        private ewcombobox cmbTipoRestauracion;
        private ewlabel lblTipoRestauracion;
        private ewPanelTitulo ewPanelSeleccion;
        private ewlabel lblRuta;
        private txtSelDirectorio txtSelRuta;
        private ewgrid ewgridCopias;
        private ewlabel lblRelacionCopias;
        private ewstatusstrip _oStatusStrip;
        private ToolStripStatusLabel _oStatusLabel;
        private ToolStripProgressBar _oProgressBar;
        private brinoria.objetos.ewcheckbox chkTodosGrupos;
        /// <summary>
        /// Holds the SQL Server password between CopiaSeguridad callbacks. Mode 1 stores what the
        /// copy supplies and mode 0 hands it back when the copy asks again.
        /// </summary>
        private string cClaveSqlServer = "";
        /// <summary>
        /// Opens the help page about the all-groups option. Its icon is assigned in the
        /// constructor, after InitializeComponent.
        /// </summary>
        private ewbutton btnInfo;


        /// <summary>
        /// Constructor
        /// </summary>
        public frmRestaurarCopia() : base()
        {
            // InitializeComponent must run first, because the dictionary setup, the icon
            // assignment and every later use of the controls need the designer-created objects.
            this.InitializeComponent();
            this._Pantalla = "RESTORE";
            // The module-name table is loaded here so it is ready before any metadata summary is
            // built.
            InicializarDiccionarioModulos();

            this.btnInfo.Image = brinoria.images.Properties.Resources.info_16;
        }

        /// <summary>
        /// Propiedad solo lectura
        /// </summary>
        public override bool _ReadOnly
        {
            get
            {
                return base._ReadOnly;
            }
            // Whatever value is assigned, the base flag is set to false, so this dialog can never
            // become read-only.
            set
            {
                base._ReadOnly = false;
            }
        }

        /// <summary>
        /// Runs when the form's controls are created and lets the dialog open only for an elevated
        /// process and the SUPERVISOR user. The elevation test comes first, so a non-elevated
        /// SUPERVISOR sees the elevation message. Only when both tests pass is base.OnCreateControl
        /// called. Otherwise the message is shown and the form closes.
        /// </summary>
        protected override void OnCreateControl()
        {
            String cMensaje = "";
            String cTitulo = "";

            if (!FUNCTIONS.IsAdministrator())
            {
                //El proceso requiere ejecutar el programa como administrador
                cMensaje = "Debe ejecutar " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " con permisos de administrador para restaurar una copia de seguridad. (Botón derecho: ejecutar como administrador)";
                cTitulo = "Permisos administrador";
            }
            // Si no es SUPERVISOR sale con mensaje
            else if (brinoria.usuario.Usuario._This._Codigo != "SUPERVISOR")
            {
                cMensaje = "Sólo el usuario SUPERVISOR puede ejecutar una restauración de copia.";
                cTitulo = "Usuario SUPERVISOR necesario";
            }
            else
                base.OnCreateControl();

            // cMensaje is non-empty only when a test failed, so it also serves as the failure
            // flag.
            if (!String.IsNullOrEmpty(cMensaje))
            {
                FUNCTIONS._MessageBox(cMensaje, cTitulo, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
            }
        }

        /// <summary>
        /// On Load
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // _PrepararFormulario creates the group object that _Binding binds the path to, so
            // these two calls cannot swap places. The trial lock runs last so that nothing enabled
            // earlier stays usable.
            _PrepararFormulario();
            _Binding();
            BloquearEnTrial();
        }

        /// <summary>
        /// Realiza las comprobaciones de la instalación en trial y bloque o no la operación del asistente.
        /// </summary>
        private void BloquearEnTrial()
        {
            // The database value starts as an empty string, so Convert.ToString gives text even
            // when nothing is read. The lock applies only when the demo flag is on and the trial
            // variable holds some text. It then disables both panels, the accept button and the
            // window close box, and the dialog can no longer start a restore.
            object loValorTrial = "";
            EW_GLOBAL._GetDbVariable("wc_trial", ref loValorTrial);

            string lcTrial = Convert.ToString(loValorTrial);
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")) && !(string.IsNullOrWhiteSpace(lcTrial)))
            {
                this.ewPanelTipo.Enabled = false;
                this.ewPanelSeleccion.Enabled = false;
                this.btDocAceptar1.Enabled = false;
                this.ControlBox = false;
            }
        }



        /// <summary>
        /// Dato binding
        /// </summary>
        private void _Binding()
        {
            // The flag stays set for the whole binding so combo checks do not react to it. On
            // first load a binding from the path box to the group's _RutaLocalCopia is added. If
            // one already exists, its value is read again instead, because Windows Forms refuses a
            // second binding for the same property.
            this._isBinding = true;

            // Ruta local para consulta de copias
            if (txtSelRuta.DataBindings["_Text"] != null)
                txtSelRuta.DataBindings[0].ReadValue();
            else
                txtSelRuta.DataBindings.Add("_Text", _oGrupoEmpresa, "_RutaLocalCopia", true);

            this._isBinding = false;
        }

        /// <summary>
        /// Inicializar opciones del formulario
        /// </summary>
        private void _PrepararFormulario()
        {
            // Loads the current group, appends its code and name to the title, and prepares the
            // combo, the grid and the event handlers.
            var lcGrupo = GrupoEmpresa._CodigoGrupoActual();

            this._oGrupoEmpresa = new GrupoEmpresa(lcGrupo);
            this.Text = this.Text + "    " + _oGrupoEmpresa._Codigo + " - " + _oGrupoEmpresa._Nombre;

            // Item order matters. The code casts SelectedIndex straight to eTipoCopiaSeguridad,
            // and CheckLocalCloud tests index 1 for the cloud case, so Local must stay at index 0
            // and Cloud Backup at index 1.
            cmbTipoRestauracion.Items.Add("Local");
            cmbTipoRestauracion.Items.Add("Cloud Backup");
            // This assignment already raises the SelectedIndexChanged handler attached in the
            // designer, which refreshes the grid before the path has been bound.
            cmbTipoRestauracion.SelectedIndex = 0;

            // Cells are later read by the column names fichero and fecha, so these names must
            // match everywhere they are used.
            ewgridCopias.Columns.Add("fichero", "Fichero");
            ewgridCopias.Columns.Add("fecha", "Fecha");
            // Sorting by the user is disabled so the row order built by the refresh methods stays
            // as it was produced.
            foreach (DataGridViewColumn dgc in ewgridCopias.Columns)
                dgc.SortMode = DataGridViewColumnSortMode.NotSortable;

            // These handlers are attached here, not in the designer. The combo's
            // SelectedValueChanged only runs the cloud-terminal check, while the designer's
            // SelectedIndexChanged swaps the path controls and refreshes the grid.
            this.txtSelRuta._Evento_Seleccion_Realizada += new txtbox.UserControls.txtSelDirectorio.Delegar_Seleccion_Realizada(txtSelRuta__Evento_Seleccion_Realizada);
            this.txtSelRuta.Leave += new EventHandler(this.TxtSelRuta_Leave);
            this.btnInfo.Click += new EventHandler(this.BtnInfo_Click);
            this.chkTodosGrupos.CheckedChanged += new EventHandler(this.ChkTodosGrupos_CheckedChanged);
            this.ewgridCopias.SelectionChanged += new EventHandler(EwgridCopias_SelectionChanged);
            this.cmbTipoRestauracion.SelectedValueChanged += CmbTipoRestauracion_SelectedValueChanged;
        }

        /// <summary>
        /// Chequea una seleccion de Cloud Backup para comprobar que el terminal es el del servidor
        /// </summary>
        private void CmbTipoRestauracion_SelectedValueChanged(object sender, EventArgs e)
        {
            CheckLocalCloud();
        }

        /// <summary>
        /// Refuses the cloud option on a machine that is not the server's terminal. It shows a
        /// warning with a help link and sets the combo back to Local, which raises
        /// SelectedIndexChanged again and reloads the local list. Nothing happens while _isBinding
        /// is true or when Local is selected.
        /// </summary>
        private void CheckLocalCloud()
        {
            if (!this._isBinding && this.cmbTipoRestauracion.SelectedIndex == 1 && !FUNCTIONS._EsTerminalDelServidor())
            {
                // The link object forces its own position, colour and size inside the message box
                // so it sits below the warning text.
                brinoria.ewbase.Clases.Link llink = new brinoria.ewbase.Clases.Link();
                llink._TextoEnlace = "Consulte aquí cómo revisar el fichero terminal.xml";
                llink._Enlace = @"https://kb.example/portal/app/portlets/results/viewsolution.jsp?solutionid=251027152237677";
                llink._Posicion = new System.Drawing.Point(100, 125);
                llink._forzarPosicion = true;
                llink._ForeColor = System.Drawing.Color.Green;
                llink._forzarForeColor = true;
                llink._Size = new System.Drawing.Size(300, 20);
                llink._forzarSize = true;

                FUNCTIONS._MessageBox("La ruta del terminal en el servidor no es válida para ejecutar la restauración de copia de seguridad con el formato Cloud Backup. Por favor, revise el fichero terminal.xml."
                    , "Tipo de restauración", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, llink);

                this.cmbTipoRestauracion.SelectedIndex = 0;
            }
        }

        private void BtnInfo_Click(object sender, EventArgs e)
        {
            frmInformativo Informacion = new frmInformativo(true);
            // The page address is built from a configured download base plus a fixed relative help
            // page.
            Informacion._Web = EW_GLOBAL._GetVariable("wc_DescargasSage50").ToString() + "help/restaurarCopia_check_todos.html";
            Informacion.ShowDialog();
        }

        private void EwgridCopias_SelectionChanged(object sender, EventArgs e)
        {
            // While all-groups mode is on, every selection change selects all rows again, so the
            // user cannot narrow the set. The multiple restore walks every grid row anyway.
            if (this.chkTodosGrupos.Checked)
            {
                // Selecciona siempre todas las filas.
                this.ewgridCopias.SelectAll();
            }
        }

        private void ChkTodosGrupos_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking the box is refused in cloud mode, and unticking it by code re-enters this
            // handler through its else branch. When the box is accepted, the combo is locked so
            // the mode cannot change under the list, the folder is checked for zip files, and the
            // grid is rebuilt with one file per group. Unticking unlocks the combo and restores
            // the normal list.
            if (this.chkTodosGrupos.Checked)
            {
                if (this.cmbTipoRestauracion.SelectedIndex == (int)eTipoCopiaSeguridad.Cloud)
                {
                    FUNCTIONS._MessageBox("No se puede seleccionar copia de todos los grupos en modo restauración de Cloud Backup. " + Environment.NewLine +
                        "Para restaurar copia de todos los grupos debe seleccionar tipo de restauración local.", "Tipo restauración", MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    // Volvemos a dejar desmarcado
                    this.chkTodosGrupos.Checked = false;
                    return;
                }

                this.cmbTipoRestauracion.Enabled = false;
                this._CheckExistsCopyFiles();
                this.RefrescarGridFicherosTodos();
            }
            else
            {
                this.cmbTipoRestauracion.Enabled = true;
                this._CheckExistsCopyFiles();
                this._RefrescarGridFicheros();
            }
        }

        /// <summary>
        /// TxtSelRuta_Leave : Lanza el evento desde el cambio en la ruta, en vez de tener que hacerlo manualmente.
        /// </summary>
        private void TxtSelRuta_Leave(object sender, EventArgs e)
        {
            // Leaving the path box counts as a finished selection, so a typed path refreshes the
            // grid the same way a picked one does.
            txtSelRuta__Evento_Seleccion_Realizada(null, txtSelRuta._Text);
        }


        /// <summary>
        /// Evento al cambiar la ruta de las copias de seguridad
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="tcRuta"></param>
        private void txtSelRuta__Evento_Seleccion_Realizada(object sender, string tcRuta)
        {
            // An empty path is ignored and leaves the grid as it is. A path that does not exist
            // clears the grid and resets DialogResult to None.
            if (!string.IsNullOrWhiteSpace(tcRuta))
            {
                if (!Directory.Exists(tcRuta))
                {
                    this.DialogResult = DialogResult.None;
                    ewgridCopias.Rows.Clear();
                }
                else
                {
                    // An existing folder is first checked for zip files, which may show a notice
                    // or clear the path. It is then listed in the mode that matches the checkbox.
                    this._CheckExistsCopyFiles();

                    if (!this.chkTodosGrupos.Checked)
                    {
                        this._RefrescarGridFicheros();
                    }
                    else
                    {
                        this.RefrescarGridFicherosTodos();
                    }
                }
            }
        }

        /// <summary>
        /// Refresca los ficheros de la grid
        /// </summary>
        private void _RefrescarGridFicheros()
        {
            // Single-copy listing, so only one row can be selected at a time.
            this.ewgridCopias.MultiSelect = false;
            eTipoCopiaSeguridad _eTipoCopia = (eTipoCopiaSeguridad)cmbTipoRestauracion.SelectedIndex;

            switch (_eTipoCopia)
            {
                case eTipoCopiaSeguridad.Local:
                    // In local mode an empty path leaves both the grid and the accept button
                    // untouched.
                    if (!string.IsNullOrWhiteSpace(this.txtSelRuta._Text))
                    {
                        DirectoryInfo loDir = null;
                        // A malformed path fails when the DirectoryInfo is built. The error is
                        // logged and the method returns, leaving the old rows in place.
                        try
                        {
                            loDir = new DirectoryInfo(this.txtSelRuta._Text);
                        }
                        catch (Exception loEx)
                        {
                            brinoria.db.DB.Registrar_Error(loEx);
                            return;
                        }

                        // A *.zip pattern given to GetFiles can also match longer extensions that
                        // start with zip, so the exact extension is tested again. Files are
                        // ordered newest first by creation time, although the date column shows
                        // the last write time.
                        FileInfo[] aFiles = (from p in loDir.GetFiles("*.zip").Where(f => (f.Extension.ToLower() == ".zip")) orderby p.CreationTime descending select p).ToArray();
                        //nombre del fichero: GRUPO_todos_50_20220527_130410
                        //obtener una expresión regular del tipo: GRUPO_NUMEROGRUPO_MAS_COSAS
                        Regex reg = new Regex(@"(^GRUPO_\d{4}_).*\.zip$", RegexOptions.IgnoreCase);
                        // Only names that match the pattern become rows: GRUPO_, four digits, an
                        // underscore, anything, then .zip. For example GRUPO_0007_copia.zip is
                        // listed and copia.zip is skipped. The grid is cleared only after the
                        // folder was read successfully.
                        this.ewgridCopias.Rows.Clear();
                        foreach (FileInfo fi in aFiles)
                        {
                            if (reg.IsMatch(fi.Name))
                            {
                                object[] laFilas = { fi.Name, Convert.ToString(fi.LastWriteTime) };
                                this.ewgridCopias.Rows.Add(laFilas);
                            }
                            else
                            {
                                continue;
                            }
                        }

                        // The accept button is enabled only when at least one row was listed.
                        if (this.ewgridCopias.Rows.Count == 0)
                        {
                            this.btDocAceptar1.Enabled = false;
                        }
                        else
                        {
                            this.btDocAceptar1.Enabled = true;
                        }
                    }
                    break;
                case eTipoCopiaSeguridad.Cloud:
                    {
                        // The form is locked while the cloud list is fetched and unlocked
                        // afterwards, using modes 1 and 2 of _ActualizarBarraEstado.
                        _ActualizarBarraEstado("Consultando copias en la nube ...", 1);
                        Overdrive loOverdrive = new Overdrive(this._oGrupoEmpresa._Codigo, false);
                        // The result is keyed by backup date, with the file name as value. The
                        // date text placed in the fecha column is later turned back into a
                        // DateTime to download that copy, so it must parse back in the same
                        // culture.
                        Dictionary<DateTime, string> loCopias = loOverdrive.ObtenerListaBackupsCloud(this._oGrupoEmpresa._Codigo);
                        _ActualizarBarraEstado("", 2);

                        // Cloud rows keep the order in which the dictionary enumerates them. The
                        // accept button follows the same empty-or-not rule as local mode.
                        this.ewgridCopias.Rows.Clear();
                        foreach (var loItem in loCopias)
                        {
                            object[] laFilas = { loItem.Value, Convert.ToString(loItem.Key) };
                            this.ewgridCopias.Rows.Add(laFilas);
                        }

                        if (this.ewgridCopias.Rows.Count == 0)
                        {
                            this.btDocAceptar1.Enabled = false;
                        }
                        else
                        {
                            this.btDocAceptar1.Enabled = true;
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Refresca los ficheros de la grid solo con los ficheros del ultimo backup
        /// Importante: Solo se usa en opción "Restaurar copia de todos los grupos" para local, Cloud Backup no lo usa
        /// </summary>
        private void RefrescarGridFicherosTodos()
        {
            // All-groups listing. MultiSelect is turned on because every row is selected and
            // restored together.
            this.ewgridCopias.MultiSelect = true;
            if (!string.IsNullOrWhiteSpace(this.txtSelRuta._Text)) //local
            {
                DirectoryInfo loDir = null;
                try
                {
                    // A malformed path is logged and the method returns before clearing the grid.
                    // SelectAll at the end is then skipped.
                    loDir = new DirectoryInfo(this.txtSelRuta._Text);
                }
                catch (Exception loEx)
                {
                    brinoria.db.DB.Registrar_Error(loEx);
                    return;
                }


                //nombre del fichero: GRUPO_todos_50_20220527_130410
                //obtener una expresión regular del tipo: GRUPO_NUMEROGRUPO_MAS_COSAS
                Regex reg = new Regex(@"(^GRUPO_\d{4}_).*\.zip$", RegexOptions.IgnoreCase);
                // Files are sorted by full path so that every copy of the same group is adjacent
                // and ordered by name within its group. The loop then keeps only the last name of
                // each run.
                FileInfo[] aFiles = (from p in loDir.GetFiles("*.zip")
                                     orderby p.FullName
                                     select p).ToArray();

              
                this.ewgridCopias.Rows.Clear();
                object[] laLastItem = null;
                Match matches = null;
                Match matches2 = null;

                // Each matching file is compared with the kept candidate by the regex's first
                // capture, the GRUPO_ plus four digits plus underscore prefix. When the prefix
                // changes, the candidate was the last of its group and is added, and the current
                // file becomes the new candidate. Example: GRUPO_0001_a.zip, GRUPO_0001_b.zip and
                // GRUPO_0002_a.zip give rows for GRUPO_0001_b.zip and GRUPO_0002_a.zip.
                foreach (FileInfo fi in aFiles)
                {
                    if (reg.IsMatch(fi.Name))
                    {
                        matches = reg.Match(fi.Name);

                        object[] laFilasActual = { fi.Name, Convert.ToString(fi.LastWriteTime) };

                        if (laLastItem != null)
                        {
                            matches2 = reg.Match(Convert.ToString(laLastItem[0]));
                        }

                        if (laLastItem != null && Convert.ToString(matches2.Groups[1].Value) != Convert.ToString(matches.Groups[1].Value))
                        {
                            this.ewgridCopias.Rows.Add(laLastItem);
                        }

                        laLastItem = laFilasActual;
                    }
                    else
                    {
                        continue;
                    }
                }
                // The candidate left after the loop is the last file of the final group and has
                // not been added yet.
                if (laLastItem != null)
                {
                    this.ewgridCopias.Rows.Add(laLastItem);
                }

                // The accept button is enabled only when the folder gave at least one group.
                if (this.ewgridCopias.Rows.Count == 0)
                {
                    this.btDocAceptar1.Enabled = false;
                }
                else
                {
                    this.btDocAceptar1.Enabled = true;
                }
            }

            // Selects every row, and the SelectionChanged handler keeps it that way. It also runs
            // when the path is empty and nothing was listed.
            this.ewgridCopias.SelectAll();
         }

        /// <summary>
        /// Evento cuando cambia el combo de tipo de restauracion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTipoRestauracion_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shows the path controls only in local mode, because cloud copies come from the
            // online listing. The grid is always reloaded for the new mode.
            eTipoCopiaSeguridad _eTipoCopia = (eTipoCopiaSeguridad)cmbTipoRestauracion.SelectedIndex;

            switch (_eTipoCopia)
            {
                case eTipoCopiaSeguridad.Local:
                    this.lblRuta.Visible = true;
                    this.txtSelRuta.Visible = true;

                    break;
                case eTipoCopiaSeguridad.Cloud:
                    this.lblRuta.Visible = false;
                    this.txtSelRuta.Visible = false;
                    break;
            }

            this._RefrescarGridFicheros();
        }

        /// <summary>
        /// Comprueba si existen ficheros de copia de seguridad
        /// </summary>
        private void _CheckExistsCopyFiles()
        {
            // Comprobar si en la ruta hay ficheros de copia de seguridad y existe directorio
            if (!string.IsNullOrWhiteSpace(this.txtSelRuta._Text))
            {
                // Only warns and never fills the grid. If the folder cannot be built or read, the
                // path text is cleared so the bad value is not kept.
                DirectoryInfo loDir = null;
                try
                {
                    loDir = new DirectoryInfo(this.txtSelRuta._Text);
                }
                catch (Exception loEx)
                {
                    brinoria.db.DB.Registrar_Error(loEx);
                    this.txtSelRuta._Text = "";
                    return;
                }

                try
                {
                    FileInfo[] aFiles = loDir.GetFiles("*.zip");
                    // A folder with no zip files gets a notice, but the path is kept.
                    if (aFiles.Length == 0)
                    {
                        brinoria.functions.FUNCTIONS._MessageBox("No se han encontrado ficheros de copia de seguridad en la ruta especificada", "Ficheros copia",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                catch (DirectoryNotFoundException loEx)
                {
                    // A missing folder and any other read error get different messages. Both are
                    // logged and both clear the path text.
                    brinoria.functions.FUNCTIONS._MessageBox("La ruta seleccionada no existe. Por favor especifique una ruta válida donde obtener ficheros de copia", "Ruta no válida",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    brinoria.db.DB.Registrar_Error(loEx);
                    this.txtSelRuta._Text = "";
                }
                catch (Exception loEx)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Se ha producido un error al consultar los ficheros. Debe especificar una ruta válida donde obtener ficheros de copia", "Ruta no válida", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    brinoria.db.DB.Registrar_Error(loEx);
                    this.txtSelRuta._Text = "";
                }
            }
        }

        /// <summary>
        /// Evento forms shown
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmRestaurarCopia_Shown(object sender, EventArgs e)
        {
            // The add-on setup object is built once the form is visible. Only multiple restores
            // hand it on to each copy.
            _oControlAddons = new SetupAddons(false, false, true);
        }

        #region Eventos Botonera
        /// <summary>
        /// Cierra el Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocCancelar1_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Se Ejecuta la restauración de la copia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, System.EventArgs e)
        {
            bool lbContinuar = false;
            // The checkbox state is copied into bRestauracionMultiple here, so callbacks during
            // the restore see a fixed mode.
            eTipoCopiaSeguridad _eTipoCopia = (eTipoCopiaSeguridad)cmbTipoRestauracion.SelectedIndex;

            this.bRestauracionMultiple = this.chkTodosGrupos.Checked;
            // A global flag marks the restore as running for the rest of the application. It is
            // cleared again after either path returns.
            EW_GLOBAL.ValorEnClave_VarGlob("wl_ejecutandorestauracion", true);
            if (!this.bRestauracionMultiple)
            {
                lbContinuar = this._Restauracion(_eTipoCopia);
            }
            else
            {
                lbContinuar = this._RestauracionMultiple();
                // After a successful multiple restore the user is told to run the update program
                // in the terminal folder, and the application shuts down because no database may
                // stay open.
                if (lbContinuar)
                {
                    MessageBox.Show("El proceso de restauración de la copia de seguridad se ha completado. Se procederá a salir de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " para completar el proceso." + Environment.NewLine + Environment.NewLine + "Por favor, ejecute el fichero ActualizarSage50.exe dentro del directorio del Terminal.", "Restauración completada", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    FUNCTIONS._CerrarAplicacion();//Para poder cerrar instancia de Sage 50 no debe quedar nunca ninguna base de datos en uso. Este proceso de Sage 50 lo cierro mientras actualizo las BBDD, por lo que no puedo hacerlo abierto.
                }
            }

            EW_GLOBAL.ValorEnClave_VarGlob("wl_ejecutandorestauracion", false);
            // A true result from either path, or a cancellation raised by the password callback,
            // closes the dialog. Otherwise the status text, progress bar and controls are reset so
            // the user can choose again.
            if (lbContinuar || bCancelar)
            {
                this.Close();
            }
            else
            {
                this.loCopia__ActualizarEstado("", 0);
            }
        }

                          
        #endregion



        /// <summary>
        /// _RestauracionMúltiple
        /// </summary>
        /// <returns></returns>
        private bool _RestauracionMultiple()
        {

            // A local path is required because every file name is combined with it. Cloud mode
            // cannot reach this method, since the all-groups box is refused in that mode.
            if (string.IsNullOrWhiteSpace(this.txtSelRuta._Text))
            {
                FUNCTIONS._MessageBox("Debe introducir una ruta donde consultar las copias", "Ruta vacía", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Sets bCrearNuevosGrupos first, because the licence limit, the list of untouched
            // groups, the warning text and the loop all depend on it.
            ComprobarCodigosGrupoMultiple();

            int tnNumGruposActuales;
            int tnNumGruposACrear;
            int tnNumMaxGruposCrear;

            // The group-count limit is checked only when wl_Azure_Environment is on, and the out
            // values feed the message. Example: 4 existing groups, 2 to create and a maximum of 5
            // gives 6, which is over 5, so the restore is refused before anything is unzipped.
            if (this._lAzureEnvironment && !this.comprobarLimitacionCreacionGruposEnEntornoPlaya(out tnNumGruposActuales, out tnNumGruposACrear, out tnNumMaxGruposCrear))
            {
                string tcGrupoSGrupos;
                string tcNuevoNuevosGrupos;
                // Singular or plural words are picked from the counts for the message text.
                tcGrupoSGrupos = (tnNumMaxGruposCrear > 1 ? "grupos" : "grupo" );
                tcNuevoNuevosGrupos = (tnNumGruposACrear > 1 ? "nuevos grupos" : "nuevo grupo");

                FUNCTIONS._MessageBox($"Su licencia actual de Sage 50 solo permite crear {tnNumMaxGruposCrear} " + tcGrupoSGrupos + " de empresa." + 
                    Environment.NewLine + Environment.NewLine + 
                    "La restauración múltiple que desea realizar superaría este límite. " +
                    Environment.NewLine + Environment.NewLine +
                    $"Actualmente, su instalación tiene {tnNumGruposActuales} grupos de empresa. Con esta restauración se crearían " +
                    $"{tnNumGruposACrear} {tcNuevoNuevosGrupos}, lo que superaría el número máximo de grupos permitido por " +
                    "su licencia." +
                    Environment.NewLine + Environment.NewLine +
                    "Para poder crear nuevos grupos de empresa es necesario ampliar la licencia. Contacte con su comercial habitual o distribuidor autorizado para más información.", "Restaurar copia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // One confirmation covers every file. Answering No stops before any work is done.
            if (FUNCTIONS._MessageBox(this.MensajeImportanteRestauracionCopia(true, this.bCrearNuevosGrupos, "")
                , "Restaurar copia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }

            // Existing groups that this restore will not overwrite. It is used once below to look
            // for connected bank accounts that could lose their link.
            List<string> lstGruposLocalesSinARestaurarCopiaData = this.obtenerGruposLocalesSinRestaurarCopia();

            #region Inicio del proceso
            string lcGrupo;
            var lnIndice = 0;
            var lnRestaurados = 0;
            // Each grid row is handled in order: unzip, load metadata, check the SQL Server
            // version, check banking configuration on the first accepted file, choose or create
            // the destination group, restore, and delete the temporary folder.
            foreach (DataGridViewRow ldr in ewgridCopias.Rows)
            {
                string lcRutaTemporal;

                this.loCopia__ActualizarEstado("Descomprimiendo Zip en local: " + ldr.Cells["fichero"].Value?.ToString(), 1);

                // Unzips the file into a temporary folder. It returns that folder, the metadata
                // JSON, the original JSON and the banking-configuration table.
                CopiaSeguridad._DescomprimirZipCopiaLocal(Path.Combine(txtSelRuta._Text, Convert.ToString(ldr.Cells["fichero"].Value)), out lcRutaTemporal, out string lcJson, out string lcJsonOriginal, out System.Data.DataTable ltVariablesConfigBankingCloud);
                _cRutaTemporal = lcRutaTemporal;

                this.loCopia__ActualizarEstado("", 1);

                // Cargar objeto con datos
                this._oCopiaSeguridad = new JavaScriptSerializer().Deserialize<CopiaSeguridad>(lcJson);
                // Each file replaces _oCopiaSeguridad with a new object, so flags and
                // subscriptions from the previous file do not carry over. The form link, the
                // add-on controller and the banking table are set before any check reads them.
                this._oCopiaSeguridad._LinkForm = true;
                this._oCopiaSeguridad._oControlAddons = this._oControlAddons;
                this._oCopiaSeguridad._BankingCloudConfig = ltVariablesConfigBankingCloud;

                bool lContinuar;

                // A copy made on a newer SQL Server is skipped and its temporary folder removed.
                // The user's answer, given through lContinuar, decides whether the loop moves on
                // to the next file or stops.
                if (!this._ComprobarVersionSQLServer(true, out lContinuar))
                {
                    _oCopiaSeguridad.LimpiarRutaTemporalRestauracion(lcRutaTemporal);
                    if (!lContinuar)
                        break;
                    else
                        continue;
                }


                // comprobacion de organizationId en instalacion == organizationId en copia solo al principio
                if (lnIndice == 0 && lstGruposLocalesSinARestaurarCopiaData.Count > 0 && !this._ComprobacionesConfigBankingCloud(true, string.Empty, lstGruposLocalesSinARestaurarCopiaData))
                {
                    // Declining the banking warning stops the whole multiple restore after
                    // removing this file's temporary folder. Files restored before it stay
                    // restored.
                    _oCopiaSeguridad.LimpiarRutaTemporalRestauracion(lcRutaTemporal);
                    break;
                }

                // lnIndice counts only files that passed the version check, so the banking
                // comparison runs on the first such file. It runs only when some installation
                // groups are left untouched.
                lnIndice++;

                // Reusing codes takes the group code from the file name, then creates that group
                // or renames it to the copy's group name. New codes come from GrupoempTools as an
                // unused code. Any failure ends the method with false and keeps the groups already
                // restored.
                if (!this.bCrearNuevosGrupos)
                {
                    lcGrupo = this.ObtenerNombreGrupoRuta(ldr);
                    if (!this.CrearComprobarGrupo(lcGrupo, this._oCopiaSeguridad._NombreGrupo))
                    {
                        return false;
                    }
                }
                else
                {
                    lcGrupo = GrupoempTools._Obtener_CodigoGrupo_Inexistente();
                    if (!string.IsNullOrWhiteSpace(lcGrupo))
                    {
                        // Lo creo siempre. Si ya existe internamente lo que hago es cambiar el nombre del grupo por defecto del fichero
                        if (!this.CrearComprobarGrupo(lcGrupo, this._oCopiaSeguridad._NombreGrupo))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }

                }


                // The title and DoEvents show which group is being restored before the
                // long-running call starts.
                this.Text = "Restaurar copia    " + lcGrupo + " - " + this._oCopiaSeguridad._NombreGrupo;
                Application.DoEvents();

                // In multiple mode _RestaurarCopia neither deletes the folder nor shuts down, so
                // the loop removes the temporary folder itself.
                this._RestaurarCopia(lcRutaTemporal, lcGrupo);
                _oCopiaSeguridad.LimpiarRutaTemporalRestauracion(lcRutaTemporal);

                // A cancellation from the password callback stops the remaining files.
                if (bCancelar)
                    return false;

                lnRestaurados++;
            }
            #endregion
            // Success means at least one file was restored. Skipped files do not count.
            return lnRestaurados > 0;
        }


        /// <summary>
        /// Se comprueba si se sobrepasa el número de grupos de empresa que se permite crear en Sage 50 con la licencia actual, dependiendo del número de grupos existentes
        /// Tener en cuenta en la variable tnNumGruposACrear, solo se obtiene el número de ficheros a restaurar (en el caso que todos los grupos de la copia hagan referencia
        /// a nuevos grupos, indexa número incorrecto, pero es un caso extraño).
        /// </summary>
        /// <param name="tnNumGruposActuales"></param>
        /// <param name="tnNumGruposACrear"></param>
        /// <param name="tnNumMaxGruposCrear"></param>
        /// <returns></returns>
        private bool comprobarLimitacionCreacionGruposEnEntornoPlaya(out int tnNumGruposActuales, out int tnNumGruposACrear, out int tnNumMaxGruposCrear)
        {
            // The counters are set to zero so the caller gets defined values on every branch.
            tnNumGruposActuales = 0;
            tnNumGruposACrear = 0;

            // The maximum comes from FuncsPlaya. The current count is the number of root groups
            // reported by GrupoempTools.
            tnNumMaxGruposCrear = FuncsPlaya._NumeroMaximoGruposEmpresaPermitidos();

            List<string> tlaGruposRaiz = new List<string>();
            string tcNombreGrupoRaiz = "";
            string tcNombreTitular = "";
            GrupoempTools._Obtener_Numero_Grupos(out tcNombreGrupoRaiz, out tcNombreTitular, out tlaGruposRaiz);

            tnNumGruposActuales = tlaGruposRaiz.Count;

            string tcNombreGrupoFichero = string.Empty;

            // With new codes every grid row counts as a group to create. With reused codes only
            // rows whose COMU database is missing count. Example: files for 0001 and 0009 where
            // only COMU0001 exists count as one.
            if (this.bCrearNuevosGrupos)
            {
                tnNumGruposACrear = this.ewgridCopias.Rows.Count;
            }
            else
            {
                foreach (DataGridViewRow ldr in ewgridCopias.Rows)
                {
                    tcNombreGrupoFichero = ObtenerNombreGrupoRuta(ldr);

                    if (!DB._SQLExisteBBDD("COMU" + tcNombreGrupoFichero))
                    {
                        tnNumGruposACrear = tnNumGruposACrear + 1;
                    }
                }
            }

            // Reaching the maximum exactly is allowed: 3 existing plus 2 new against a maximum of
            // 5 is within the limit.
            bool tbWithinLimit = (tnNumGruposActuales + tnNumGruposACrear <= tnNumMaxGruposCrear);
            return tbWithinLimit;
        }

        private List<string> obtenerGruposLocalesSinRestaurarCopia()
        {
            // Starts from all root groups. With new codes nothing existing is overwritten, so
            // every group stays in the list. With reused codes, groups named by the grid's files
            // are removed because their data will be replaced. Example: groups 0001, 0002 and 0003
            // with files for 0001 and 0003 leave 0002.
            List<string> tlstGruposLocalesSinARestaurarCopiaData = new List<string>();
            string tcNombreGrupoFichero = string.Empty;

            #region Grupos existentes en la instalación
            string tcNombreGrupoRaiz = "";
            string tcNombreTitular = "";
            List<string> tlaGruposRaiz = new List<string>();
            GrupoempTools._Obtener_Numero_Grupos(out tcNombreGrupoRaiz, out tcNombreTitular, out tlaGruposRaiz);
            #endregion

            #region Carga de grupos existentes sin restaurar copia de backup
            if (this.bCrearNuevosGrupos)
            {
                tlstGruposLocalesSinARestaurarCopiaData = tlaGruposRaiz.ToList<string>();
            }
            else
            {
                tlstGruposLocalesSinARestaurarCopiaData = tlaGruposRaiz.ToList<string>();

                foreach (DataGridViewRow ldr in ewgridCopias.Rows)
                {
                    tcNombreGrupoFichero = this.ObtenerNombreGrupoRuta(ldr);
                    if (tlstGruposLocalesSinARestaurarCopiaData.Contains(tcNombreGrupoFichero))
                    {
                        tlstGruposLocalesSinARestaurarCopiaData.Remove(tcNombreGrupoFichero);
                    }
                }
            }
            #endregion

            return tlstGruposLocalesSinARestaurarCopiaData;
        }


        private string ObtenerNombreGrupoRuta(DataGridViewRow ldr)
        {
            // Takes the second underscore-separated part of the file name without extension, so
            // GRUPO_0004_x.zip gives 0004. A name with no underscore gives an empty string.
            // Combining the folder first does not change the result, because only the file name is
            // split.
            string tcGrupoNombre = "";
            List<string> tlReporteFullPathSplit = Path.GetFileNameWithoutExtension(Path.Combine(txtSelRuta._Text, Convert.ToString(ldr.Cells["fichero"].Value))).Split('_').ToList<string>();
            if (tlReporteFullPathSplit.Count > 1)
            {
                tcGrupoNombre = tlReporteFullPathSplit[1];
            }

            return tcGrupoNombre;
        }



        private void ComprobarCodigosGrupoMultiple()
        {
            // Characters five to eight of the trimmed common-database name identify this
            // installation's principal group, for example 0001 from COMU0001. Its group list is
            // compared with the list of every group on the server.
            DataTable loGruposAlteproveedor = GrupoempTools.ObtenerTodosLosGrupos(GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4)));
            DataTable loGruposAll = GrupoempTools.ObtenerTodosLosGrupos();

            object llGrupo = "";
            // Starts as reuse. A file code that exists on the server but not among this
            // installation's groups belongs to another installation, so new codes are forced and
            // the scan stops at the first such file.
            this.bCrearNuevosGrupos = false;
            foreach (DataGridViewRow dgvr in ewgridCopias.Rows)
            {
                List<string> lcGrupoArray = Path.GetFileNameWithoutExtension(Path.Combine(txtSelRuta._Text, Convert.ToString(dgvr.Cells["fichero"].Value))).Split('_').ToList<string>();
                if (lcGrupoArray.Count > 1)
                    llGrupo = lcGrupoArray[1];

                if (llGrupo != null && !string.IsNullOrWhiteSpace((string)llGrupo))
                {
                    DataRow[] loRows = loGruposAlteproveedor.Select("codigo = '" + (string)llGrupo + "'");
                    DataRow[] loRowsAll = loGruposAll.Select("codigo = '" + (string)llGrupo + "'");

                    // El código existe en otra aplicación pero en esta instalación no existe
                    if (loRows.Length == 0 &&  loRowsAll.Length != 0)
                    {
                        this.bCrearNuevosGrupos = true;

                        FUNCTIONS._MessageBox("Se han detectado códigos de grupo en los ficheros de copia que pertenecen a otra instalación de Sage 50 que trabaja contra la misma instancia del servidor SQL. Se restaurarán los grupos creando códigos nuevos de grupo de empresa respetando los existentes." +Environment.NewLine + Environment.NewLine,
                           "Restauración de grupos", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        break;
                    }
                }
            }

            // When no conflict was found, the user chooses: Yes reuses codes and overwrites
            // existing groups, No creates new ones. After a conflict, short-circuit evaluation
            // skips the question and the else branch keeps new codes.
            if (!this.bCrearNuevosGrupos && FUNCTIONS._MessageBox("¿Desea utilizar los mismos códigos de grupo de los ficheros de la copia? " + Environment.NewLine + Environment.NewLine +
                " Sí. Se sobrescribirán grupos existentes." + Environment.NewLine +
                " No. Se crearán grupos con códigos nuevos." + Environment.NewLine + Environment.NewLine ,
                    "Restauración de grupos", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.bCrearNuevosGrupos = false;
            }
            else
            {
                this.bCrearNuevosGrupos = true;
            }
        }


        /// <summary>
        /// El método comprueba si existe el grupo de empresas tcGrupo y si no lo crea
        /// </summary>
        /// <param name="tcGrupo"></param>
        /// <param name="tcNombreGrupo"></param>
        /// <returns></returns>
        private bool CrearComprobarGrupo(string tcGrupo, string tcNombreGrupo)
        {
            // A group exists when its COMU database exists. A missing group is created in the
            // server data folder set through _Euroserv, using the wc_any variable and fixed
            // arguments, and the client-server configuration cache is then cleared and rebuilt. An
            // existing group only takes the copy's group name. The result is the creation outcome,
            // or true for an existing group.
            bool lbResult = true;
            bool lbCancelado = false;

            if (!DB._SQLExisteBBDD("COMU" + tcGrupo))
            {
                this.loCopia__ActualizarEstado("Creando grupo de empresas " + tcGrupo, 1, ref lbCancelado);

                // Para que lo creee en la carpeta correcta de datos de Sage 50
                GrupoempTools._Euroserv = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));

                lbResult = GrupoempTools._Crear_Grupo(tcGrupo, tcNombreGrupo, Convert.ToString(EW_GLOBAL._GetVariable("wc_any")),
                    "EMPRESA", "123456789A", "", false, false, false, null, null, false);

                main_s50._oCfgCliSrv.Clear();
                main_s50._Validar_CfgCliSrv();

                this.loCopia__ActualizarEstado("", 1, ref lbCancelado);
            }
            else
            {
                GrupoempTools.CambiarNombreGrupo(tcGrupo, tcNombreGrupo); // actualizar el nombre en base a la copia
            }

            return lbResult;
        }

        /// <summary>
        /// Método para realizar la restauración
        /// </summary>
        /// <param name="tnTipoRestauracion">Local o Cloud</param>
        private bool _Restauracion(eTipoCopiaSeguridad tnTipoRestauracion)
        {
            // The group list is read first so the root code is known for the connected-users rule
            // and the list can be passed to the banking check.
            string lcJson = string.Empty;
            string lcJsonOriginal = string.Empty;
            string lcRutaTemporal = string.Empty;
            string lcGrupo = string.Empty;
            DataTable tlVariablesConfigBankingCloud = null;
            string tcGrupoRaiz = string.Empty;
            string tcNombreGrupoRaiz = "";
            List<string> tlaGruposRaiz = new List<string>();
            GrupoempTools._Obtener_Numero_Grupos(out tcGrupoRaiz, out tcNombreGrupoRaiz, out tlaGruposRaiz);

            // Without a local path in local mode, or without a selected row in either mode, the
            // method returns false and the dialog stays open.
            if (tnTipoRestauracion == eTipoCopiaSeguridad.Local && string.IsNullOrWhiteSpace(this.txtSelRuta._Text))
            {
                FUNCTIONS._MessageBox("Debe introducir una ruta donde consultar las copias", "Ruta vacía", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            if (this.ewgridCopias.SelectedRows.Count == 0)
            {
                FUNCTIONS._MessageBox("Debe seleccionar una copia a restaurar", "Seleccionar copia", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }

            // Grupos de empresa a restaurar 
            frmRestaurarGrupo loformRestaurarGrupo = new frmRestaurarGrupo();
            // The user picks the destination in a separate dialog. Cancelling there keeps this
            // dialog open. OK without a group shows a notice and returns true, which makes the
            // accept handler close this dialog.
            loformRestaurarGrupo._ShowDialog();

            // Cancelada en la selección de grupo destino
            if (loformRestaurarGrupo.DialogResult == DialogResult.Cancel)
            {
                return false;
            }

            // Seleccionado OK pero sin grupo destino
            if (loformRestaurarGrupo.DialogResult == DialogResult.OK && string.IsNullOrWhiteSpace(loformRestaurarGrupo.Grupo))
            {
                FUNCTIONS._MessageBox("No se ha seleccionado un grupo de empresas donde restaurar. Se cancela la restauración", "Seleccion grupo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return true;
            }

            lcGrupo = loformRestaurarGrupo.Grupo;

            // The root group allows one connection, the current session, while any other group
            // must have none. Otherwise the restore stops and the dialog closes.
            if ((lcGrupo.Trim() == tcGrupoRaiz && Usuario._This._UsuariosConectados("COMU" + lcGrupo, false) > 1) ||
                (lcGrupo.Trim() != tcGrupoRaiz && Usuario._This._UsuariosConectados("COMU" + lcGrupo, false) > 0))
            {
                FUNCTIONS._MessageBox("Existen usuarios conectados. No se puede continuar con la restauración", "Usuarios conectados", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return true;
            }

            switch (tnTipoRestauracion)
            {
                case eTipoCopiaSeguridad.Local:
                    // Local mode unzips the selected file from the chosen folder, with the form
                    // locked during the work.
                    _ActualizarBarraEstado("Descomprimiendo Zip en local ", 1);
                    CopiaSeguridad._DescomprimirZipCopiaLocal(Path.Combine(this.txtSelRuta._Text, Convert.ToString(this.ewgridCopias.SelectedRows[0].Cells["fichero"].Value)), out lcRutaTemporal, out lcJson, out lcJsonOriginal, out tlVariablesConfigBankingCloud);
                    _cRutaTemporal = lcRutaTemporal;
                    _ActualizarBarraEstado("", 2);
                    break;
                case eTipoCopiaSeguridad.Cloud:
                    {
                        // Cloud mode needs an active login. It downloads the copy by the date in
                        // its fecha cell, then unzips the file of the same name from the returned
                        // download folder.
                        Overdrive loOverdrive = new Overdrive(this._oGrupoEmpresa._Codigo, false);
                        if (!loOverdrive.CheckLoginOverDrive())
                        {
                            FUNCTIONS._MessageBox("Debe estar logado a Overdrive para descargar la copia del cloud", "Descargar copia",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return true;
                        }

                        _ActualizarBarraEstado("Descargando fichero de la nube ...", 1);
                        string lcRutaDescarga = loOverdrive._DescargarBackupCloud(this._oGrupoEmpresa._Codigo, Convert.ToDateTime(this.ewgridCopias.SelectedRows[0].Cells["fecha"].Value));

                        _ActualizarBarraEstado("Descomprimiendo Zip en local ", 1);
                        CopiaSeguridad._DescomprimirZipCopiaLocal(Path.Combine(lcRutaDescarga, Convert.ToString(this.ewgridCopias.SelectedRows[0].Cells["fichero"].Value)), out lcRutaTemporal, out lcJson, out lcJsonOriginal, out tlVariablesConfigBankingCloud);
                        _cRutaTemporal = lcRutaTemporal;
                        _ActualizarBarraEstado("", 2);
                    }
                    break;
            }

            // Without metadata JSON the copy can be neither summarised nor checked, so the method
            // returns false and the dialog stays open.
            if (String.IsNullOrWhiteSpace(lcJson))
            {
                return false;
            }

            //Cargar objeto con datos
            this._oCopiaSeguridad = new JavaScriptSerializer().Deserialize<CopiaSeguridad>(lcJson);
            // The banking table is set before the checks because _ComprobacionesConfigBankingCloud
            // reads it.
            this._oCopiaSeguridad._LinkForm = true;
            this._oCopiaSeguridad._BankingCloudConfig = tlVariablesConfigBankingCloud;

            // When original metadata is present, its module list replaces the one in the copy's
            // metadata and the copy is marked to use the original.
            if (!string.IsNullOrWhiteSpace(lcJsonOriginal))
            {
                this._oCopiaSeguridadOrigen = new JavaScriptSerializer().Deserialize<CopiaSeguridad>(lcJsonOriginal);
                this._oCopiaSeguridadOrigen._LinkForm = true;

                this._oCopiaSeguridad._IsMetadatosOrigenUsed = true;
                this._oCopiaSeguridad._Modulos = this._oCopiaSeguridadOrigen._Modulos;
            }

            // Declining this first confirmation closes the dialog without restoring anything.
            if (FUNCTIONS._MessageBox("Se restaurará la copia de seguridad seleccionada sobre el grupo " + lcGrupo + " ¿Desea continuar con la restauración?", "Grupo destino", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return true;
            }

            // The checks below run left to right and stop at the first that returns false, so no
            // later prompt appears after a failure. The order is: licence, metadata summary,
            // single-exercise rule, all-exercises rule, application version, SQL Server version,
            // group name and code, banking configuration, and a last data-loss warning.
            // _RestaurarCopia runs only when all pass. The method returns true either way, which
            // closes the dialog.
            bool lContinuar;

            // Mostrar metadatos de la copia para proceder con restauracion
            if (this._ComprobarLicencia() && this._MostrarMetadatosRestauracion()
                && this._ComprobarEjercicioUnico(lcGrupo) && _ComprobarEjerciciosTodos(lcGrupo)
                && this._ComprobarVersionCopia()
                && this._ComprobarVersionSQLServer(false, out lContinuar)
                && this._ComprobarNombreGrupo(lcGrupo)
                && this._ComprobacionesConfigBankingCloud(false, lcGrupo, tlaGruposRaiz)
                && FUNCTIONS._MessageBox(this.MensajeImportanteRestauracionCopia(false, false, lcGrupo)
                    , "Restaurar copia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this._RestaurarCopia(lcRutaTemporal, lcGrupo);
            }

            return true;
        }



        /// <summary>
        /// Comprueba la versión del servidor SQL Server
        /// </summary>
        /// <param name="tbMultiple"></param>
        /// <param name="tbContinuar"></param>
        /// <returns></returns>
        private bool _ComprobarVersionSQLServer(bool tbMultiple, out bool tbContinuar)
        {
            // A copy with no recorded SQL Server version passes.
            bool lbResult = true;
            tbContinuar = true;

            string lcVersionSQLServerCopia = this._oCopiaSeguridad._VersionSQLServer;
            if (string.IsNullOrWhiteSpace(lcVersionSQLServerCopia))
            {
                return lbResult;
            }

            // Only the major and minor numbers are compared. A copy from 15.0 is refused on 14.0
            // and 14.5 is refused on 14.3, while 14.0.4000 is accepted on 14.0.2000 because the
            // build number is ignored.
            Version loVersionCheck = new Version(brinoria.db.DB.VersionSQLServer);
            Version loVersionCopia = new Version(lcVersionSQLServerCopia);

            if (loVersionCopia.Major > loVersionCheck.Major || (loVersionCopia.Major == loVersionCheck.Major && loVersionCopia.Minor > loVersionCheck.Minor))
            {
                string lcMsgVersion = "La versión del servidor SQL Server de la copia de seguridad (" + lcVersionSQLServerCopia + ") es superior a la versión " +
                    "del SQL Server actualmente en ejecución (" + brinoria.db.DB.VersionSQLServer + "). No es posible realizar la restauración. Debe recuperar la copia en un " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " con la versión de SQL Server: " + lcVersionSQLServerCopia + " o una versión superior.";

                // A single restore only reports the error. In a multiple restore the user also
                // chooses, through tbContinuar, whether to skip this file and go on. The result is
                // false in both cases.
                if (!tbMultiple)
                {
                    FUNCTIONS._MessageBox(lcMsgVersion, "Incompatibilidad de versiones SQL Server", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    if (FUNCTIONS._MessageBox(lcMsgVersion + Environment.NewLine + Environment.NewLine + "Se saltará la restauración del fichero de copia actual. ¿Desea continuar con los grupos pendientes de restaurar?", "Incompatibilidad de versiones SQL Server", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == DialogResult.Yes)
                    {
                        tbContinuar = true;
                    }
                    else
                    {
                        tbContinuar = false;
                    }
                }

                lbResult = false;
            }

            return lbResult;
        }

        /// <summary>
        /// Comprueba la configuración entre la instalación actual de Sage 50 y la copia de BD a restaurar, 
        /// respecto a los valores de organizationId de las variables globales asociadas a la Comunicación Bancaria
        /// Contempla los siguientes casos:
        /// - Restauración no múltiple (individual): genera confirmación de restauración - que puede ser cancelada - si detecta cuentas conectadas en otros grupos
        /// - Restauración múltiple: genera confirmación de restauración - que puede ser cancelada - si detecta cuentas conectadas en otros grupos (siempre que no estén de destino de copia)
        /// Además, se contempla registrar mensajes en el log del cliente.
        /// </summary>
        /// <param name="tlRestauracionMultiple">si la restauración es múltiple o no</param>
        /// <param name="tcGrupoDestino">en caso de restauración no múltiple, grupo de empresa destino de la copia</param>
        /// <param name="tlstGruposVerificarCuentasConectadas">lista de grupos de la instalación sobre los que verificar si existen cuentas conectadas</param>
        /// <returns>indica si se ha de continuar con la restauración (true) o se ha de cancelar (false)</returns>
        private bool _ComprobacionesConfigBankingCloud(bool tlRestauracionMultiple, string tcGrupoDestino, List<string> tlstGruposVerificarCuentasConectadas)
        {
            // In a single restore the destination group is removed from the list, because its
            // accounts will be replaced anyway. The list belongs to the caller, so the caller sees
            // the removal too.
            bool tlResult = true;

            if (!tlRestauracionMultiple && tlstGruposVerificarCuentasConectadas.Contains(tcGrupoDestino))
            {
                tlstGruposVerificarCuentasConectadas.Remove(tcGrupoDestino);
            }

            // A missing banking table, an empty table or an empty organization id in the copy
            // leaves nothing to compare, and the restore goes on.
            if (_oCopiaSeguridad._BankingCloudConfig == null || _oCopiaSeguridad._BankingCloudConfig == null)
            {
                return true;
            }

            if (_oCopiaSeguridad._BankingCloudConfig.Rows.Count == 0)
            {
                return true;
            }

            string lcOrganizationIdEncriptado = string.Empty;
            string lcOrganizationIdAPassar = string.Empty;

            lcOrganizationIdEncriptado = Convert.ToString(_oCopiaSeguridad._BankingCloudConfig.Rows[0]["organizationid"]).Trim();

            if (string.IsNullOrWhiteSpace(lcOrganizationIdEncriptado))
            {
                return true;
            }

            Criptografia loCripto = new Criptografia();
            lcOrganizationIdAPassar = lcOrganizationIdEncriptado.Trim();

            // The copy's id is decrypted with the same symmetric call used below for the
            // installation's value, so the two plain values can be compared directly. An empty
            // result also lets the restore go on.
            lcOrganizationIdAPassar = loCripto.DesencriptaSimetricaAES(lcOrganizationIdAPassar, "AES_KEY_PLACEHOLDER");

            if (string.IsNullOrWhiteSpace(lcOrganizationIdAPassar))
            {
                return true;
            }

            #region campos wc_sbforganization de grupo principal de instalación
            string tcGrupoRaiz;
            string tcNombreGrupoRaiz = "";
            List<string> tlaGruposRaiz = new List<string>();
            // The installation's id is read from the wc_sbforganization variable of the COMU
            // database named from the second output of _Obtener_Numero_Grupos. A missing, empty or
            // undecryptable value lets the restore go on.
            GrupoempTools._Obtener_Numero_Grupos(out tcGrupoRaiz, out tcNombreGrupoRaiz, out tlaGruposRaiz);

            string lcComuGrupoRaiz = "COMU" + tcNombreGrupoRaiz;

            object tlCampoOrganizationIdActual = null;
            EW_GLOBAL._GetDbVariable("wc_sbforganization", ref tlCampoOrganizationIdActual, lcComuGrupoRaiz);

            if (tlCampoOrganizationIdActual == null)
            {
                return true;
            }

            #endregion

            string lcOrganizationIdActualEncriptado = string.Empty; 
            string lcOrganizationIdActual = string.Empty;

            lcOrganizationIdActualEncriptado = Convert.ToString(tlCampoOrganizationIdActual).Trim();

            if (string.IsNullOrWhiteSpace(lcOrganizationIdActualEncriptado))
            {
                return true;
            }

            lcOrganizationIdActual = loCripto.DesencriptaSimetricaAES(lcOrganizationIdActualEncriptado, "AES_KEY_PLACEHOLDER");

            if (string.IsNullOrWhiteSpace(lcOrganizationIdActual))
            {
                return true;
            }

            // Only a real mismatch can lead to a prompt, and only when some listed group has
            // connected bank accounts. The mismatch, the accounts found and the user's answer are
            // logged, and the prompt defaults to No. With no connected accounts the restore goes
            // on and a log line records which groups were checked.
            if (lcOrganizationIdAPassar != lcOrganizationIdActual)
            {
                SageBankFeeds._Loguear("Restauración de copia de seguridad " + (tlRestauracionMultiple ? "múltiple" : "individual grupo " + tcGrupoDestino) + ": detectada diferencia entre el organizationId presente en la instalación ("
                    + lcOrganizationIdActual + ") y el organizationId que llega en la copia (" + lcOrganizationIdAPassar + ").");

                string tlGruposConCuentasConectadas = string.Empty;

                if (this.cuentasBancariasConectadasGrupos(tlstGruposVerificarCuentasConectadas, out tlGruposConCuentasConectadas))
                {
                    string lcMensajeConfirmacion = string.Empty;

                    if (!tlRestauracionMultiple)
                    {
                        lcMensajeConfirmacion =
                            "!Atención! Se ha detectado que la copia de seguridad que se va a restaurar procede de una instalación de Sage50 con una " +
                            "configuración de Comunicación Bancaria diferente a la configuración de Comunicación Bancaria existente en la instalación actual." +
                            Environment.NewLine + Environment.NewLine +
                            "Además, se han detectado cuentas bancarias conectadas en otros grupos de la instalación actual (grupos " + tlGruposConCuentasConectadas + ")." +
                            Environment.NewLine + Environment.NewLine +
                            "Si continúa con la restauración de la copia de seguridad se perderán las conexiones de las cuentas bancarias existentes en estos otros grupos.";
                        SageBankFeeds._Loguear("Se han detectado cuentas bancarias conectadas en otros grupos de la instalación que no van a ser restaurados " + string.Join(", ", tlstGruposVerificarCuentasConectadas) + 
                            " (grupos " + tlGruposConCuentasConectadas + ").Se pregunta al usuario si desea continuar la restauración ante el riesgo de perder la la conexión de las cuentas bancarias conectadas en estos grupos.");
                    }
                    else
                    {
                        lcMensajeConfirmacion =
                            "!Atención! Se ha detectado que la copia de seguridad múltiple que se va a restaurar procede de una instalación de Sage50 con una " +
                            "configuración de Comunicación Bancaria diferente a la configuración de Comunicación Bancaria existente en la instalación actual." +
                            Environment.NewLine + Environment.NewLine +
                            "Además, se han detectado cuentas bancarias conectadas en otros grupos de la instalación actual que no serán restaurados (grupos " + tlGruposConCuentasConectadas + ")." +
                            Environment.NewLine + Environment.NewLine +
                            "Si continúa con la restauración de la copia de seguridad se perderán las conexiones de las cuentas bancarias existentes en estos otros grupos.";
                        SageBankFeeds._Loguear("Se han detectado cuentas bancarias conectadas en otros grupos de la instalación " + string.Join(", ", tlstGruposVerificarCuentasConectadas) +
                            " (grupos " + tlGruposConCuentasConectadas + ").Se pregunta al usuario si desea continuar la restauración ante el riesgo de perder la la conexión de las cuentas bancarias conectadas en estos grupos.");
                    }

                    tlResult = FUNCTIONS._MessageBox(lcMensajeConfirmacion
                         + Environment.NewLine + Environment.NewLine +
                        "¿Desea continuar con la restauración de la copia de seguridad?", "Incompatibilidad configuración Comunicación Bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes;

                    SageBankFeeds._Loguear("Respuesta del usuario: " + (tlResult ? "Continuar con la restauración" : "Cancelar la restauración") + (tlRestauracionMultiple ? " múltiple" : ""));
                }
                else
                {
                    if (tlRestauracionMultiple)
                    {
                        if (tlstGruposVerificarCuentasConectadas.Count > 0)
                        {
                            SageBankFeeds._Loguear("No se han detectado cuentas bancarias conectadas en otros grupos de la instalación que no van a ser restaurados " + string.Join(", ", tlstGruposVerificarCuentasConectadas) + 
                                ". La restauración de la copia de seguridad múltiple continúa.");
                        }
                        else
                        {
                            SageBankFeeds._Loguear("No se han detectado grupos de la instalación que no vayan a ser restaurados. La restauración de la copia de seguridad múltiple continúa.");
                        }
                    }
                    else
                    {
                        SageBankFeeds._Loguear("No se han detectado cuentas bancarias conectadas en otros grupos de la instalación " + string.Join(", ", tlaGruposRaiz) +
                            ". La restauración de la copia de seguridad continúa.");
                    }
                }
            }

            return tlResult;
        }
        
        private bool cuentasBancariasConectadasGrupos(List<string> tlstGruposVerificar, out string gruposConCuentasConectadas)
        {
            // Asks CONTABILIDAD about each group and collects those with connected accounts as
            // code plus count. Example: 0001 with 2 and 0003 with 1 build "0001 (2), 0003 (1), ",
            // and the last two characters are then cut. An empty input list gives false and an
            // empty string.
            bool lbExistenCuentasConectadas = false;
            gruposConCuentasConectadas = string.Empty;
            int tnNumCuentas = 0;

            foreach (string tlGrupo in tlstGruposVerificar)
            {
                tnNumCuentas = 0;

                if (CONTABILIDAD._CuentasBancariasConectadasGrupo(tlGrupo, out tnNumCuentas))
                {
                    gruposConCuentasConectadas = gruposConCuentasConectadas + tlGrupo + $" ({tnNumCuentas}), ";
                    lbExistenCuentasConectadas = true;
                }
            }

            if (!string.IsNullOrWhiteSpace(gruposConCuentasConectadas))
            {
                gruposConCuentasConectadas = gruposConCuentasConectadas.Substring(0, gruposConCuentasConectadas.Length - 2);
            }

            return lbExistenCuentasConectadas;
        }
        /// <summary>
        /// Se comprueba que no se está intentando restaurar una copia de una versión superior
        /// </summary>
        /// <returns></returns>
        private bool _ComprobarVersionCopia()
        {
            // A copy with no version is treated as the initial version 50.0.0001.
            string lcVersionCopia = this._oCopiaSeguridad._Version;
            // Si la copia no indica versión, se toma la versión inicial
            if (lcVersionCopia.Trim() == "")
            {
                lcVersionCopia = "50.0.0001";
            }

            string lcVersionActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe"));
            bool lbContinuar = true;

            Version loVersionCopia = new Version(lcVersionCopia);
            Version loVersionActual = new Version(lcVersionActual);

            // Version.CompareTo compares every component. A newer copy is refused outright, an
            // older one needs confirmation, and an equal one passes without a message. Example:
            // copy 50.1 against current 50.2 asks, while 50.3 against 50.2 refuses.
            var lnVersionCompare = loVersionCopia.CompareTo(loVersionActual);
            // Mayor
            if (lnVersionCompare > 0)
            {
                FUNCTIONS._MessageBox("La versión de la copia (" + lcVersionCopia + ") es superior a la versión actual. No es posible realizar la restauración. Debe actualizar antes " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + ".", "Incompatibilidad de versiones", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                lbContinuar = false;
            }
            // Inferior
            else if (lnVersionCompare < 0)
            {
                if (FUNCTIONS._MessageBox("La versión de la copia es inferior a la versión actual. ¿Desea continuar con la restauración? " + Environment.NewLine + "Si continúa con la restauración deberá actualizar " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " lo antes posible después de restaurar.", "Versión de copia anterior", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lbContinuar = true;
                }
                else
                {
                    lbContinuar = false;
                }
            }

            return lbContinuar;
        }

        /// <summary>
        /// Se muestran los datos de la copia para su comprobación
        /// </summary>
        /// <returns></returns>
        private bool _MostrarMetadatosRestauracion()
        {
            // Builds a summary from the metadata: exercise, the included-content flags and the
            // application version. When the copy lists modules, each add-on follows with its
            // display name and state. Only Yes lets the chain go on.
            string lcMensaje =
                "Datos incluidos en la copia de seguridad del fichero seleccionado: " + Environment.NewLine + Environment.NewLine +
                "Ejercicio: " + this._oCopiaSeguridad._Ejercicio + Environment.NewLine +
                "Reports: " + ((this._oCopiaSeguridad._Reports) ? "Sí" : "No") + Environment.NewLine +
                "Imágenes: " + ((this._oCopiaSeguridad._Imagenes) ? "Sí" : "No") + Environment.NewLine +
                "Documentos exportados: " + ((this._oCopiaSeguridad._DocumentosExportados) ? "Sí" : "No") + Environment.NewLine +
                "Facturas electrónicas: " + ((this._oCopiaSeguridad._FacturasElectronicas) ? "Sí" : "No") + Environment.NewLine + Environment.NewLine +
                "Versión de aplicación de la copia: " + this._oCopiaSeguridad._Version + Environment.NewLine + Environment.NewLine;

            if (this._oCopiaSeguridad._Modulos != null && this._oCopiaSeguridad._Modulos.Count > 0)
            {
                lcMensaje += "Add-ons incluidos en la copia: " + Environment.NewLine + Environment.NewLine;
                foreach (var item in this._oCopiaSeguridad._Modulos)
                {
                    lcMensaje += MostrarNombreModulo(item.Key) + " " + (item.Value ? "(Activado)" : "(Desactivado)") + Environment.NewLine;
                }
                lcMensaje += Environment.NewLine;
            }

            lcMensaje += "¿Desea continuar con la restauración de la copia del fichero seleccionado?";

            if (FUNCTIONS._MessageBox(lcMensaje, "Restaurar copia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// MostrarNombreModulo
        /// </summary>
        /// <param name="tcKeyModulo"></param>
        /// <returns></returns>
        private string MostrarNombreModulo(string tcKeyModulo)
        {
            // Unknown keys are returned unchanged so the summary still shows something for them.
            if (this._oNombresModulos.ContainsKey(tcKeyModulo))
            {
                return this._oNombresModulos[tcKeyModulo];
            }

            return tcKeyModulo;
        }

        /// <summary>
        /// Inicializa el diccionario de nombres de módulos
        /// </summary>
        private void InicializarDiccionarioModulos()
        {
            // The name table comes from CopiaSeguridad and replaces the empty dictionary created
            // with the field.
            this._oNombresModulos = CopiaSeguridad.InicializarDiccionarioModulos();
        }

        /// <summary>
        /// Comprueba la licencia de Sage 50
        /// </summary>
        /// <returns></returns>
        private bool _ComprobarLicencia()
        {
            // With original metadata, a licence mismatch stops the restore. Without it, the
            // licence in the copy's own metadata is compared and a mismatch only asks for
            // confirmation. Equal licences pass silently. Copy values are trimmed before the
            // comparison, and the installation value is not.
            bool lbResult = true;

            if (this._oCopiaSeguridadOrigen != null && this._oCopiaSeguridadOrigen._Licencia.Trim() != Convert.ToString(EW_GLOBAL._GetVariable("wc_ewlicencia")))
            {
                FUNCTIONS._MessageBox("No coincide la licencia original de la exportación (" + this._oCopiaSeguridadOrigen._Licencia + ") con la licencia actual (" + Convert.ToString(EW_GLOBAL._GetVariable("wc_ewlicencia")) + "). No se puede continuar con la restauración", "Restaurar copia", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                lbResult = false;
            }
            // Comprobar al menos con el fichero base si no se ha copiado el metadatos original
            else if (this._oCopiaSeguridadOrigen == null && this._oCopiaSeguridad._Licencia.Trim() != Convert.ToString(EW_GLOBAL._GetVariable("wc_ewlicencia")))
            {
                if (FUNCTIONS._MessageBox("La licencia de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto")) + " de la instalación actual (" + Convert.ToString(EW_GLOBAL._GetVariable("wc_ewlicencia")) + ") no coincide con la licencia de esta copia de seguridad (" + this._oCopiaSeguridad._Licencia + "). ¿Desea continuar con la restauración?", "Restaurar copia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lbResult = true;
                }
                else
                {
                    lbResult = false;
                }
            }

            return lbResult;
        }

        /// <summary>
        /// Comprueba que el código y el nombre del grupo de la copia coinciden con los del grupo destino
        /// </summary>
        /// <returns></returns>
        private bool _ComprobarNombreGrupo(string tcGrupoDestino)
        {
            // Uses the original metadata when present, otherwise the copy's. If the destination's
            // name or code differs, one message lists each difference, separated by a blank line,
            // and the user must confirm. Example: a copy of group 0002 restored into 0005 under
            // the same name shows only the code warning.
            bool lbResult = true;
            string lcTextoMensaje = "";

            string lcGrupoCopia;
            string lcNombreGrupoCopia;

            if (this._oCopiaSeguridadOrigen != null)
            {
                lcGrupoCopia = this._oCopiaSeguridadOrigen._Grupo.Trim();
                lcNombreGrupoCopia = this._oCopiaSeguridadOrigen._NombreGrupo.Trim();
            }
            else
            {
                lcGrupoCopia = this._oCopiaSeguridad._Grupo.Trim();
                lcNombreGrupoCopia = this._oCopiaSeguridad._NombreGrupo.Trim();
            }

            string lcNombreGrupo = new GrupoEmpresa(tcGrupoDestino)._Nombre;

            if (lcNombreGrupo != lcNombreGrupoCopia || tcGrupoDestino != lcGrupoCopia)
            {
                if (lcNombreGrupo != lcNombreGrupoCopia)
                {
                    lcTextoMensaje = "Se ha detectado que la restauración de la copia es de un grupo con diferente nombre (" + lcNombreGrupoCopia + ") al nombre del grupo existente destino (" + lcNombreGrupo + ")";
                }

                if (tcGrupoDestino != lcGrupoCopia)
                {
                    if (!string.IsNullOrWhiteSpace(lcTextoMensaje))
                    {
                        lcTextoMensaje = lcTextoMensaje + Environment.NewLine + Environment.NewLine;
                    }

                    lcTextoMensaje= lcTextoMensaje + "Se ha detectado que la restauración de la copia es de un código de grupo diferente (" + lcGrupoCopia + ") al código de grupo existente destino (" + tcGrupoDestino + ")";
                }

                lcTextoMensaje = lcTextoMensaje + Environment.NewLine + Environment.NewLine + "Actúe con precaución. ¿Desea restaurar la copia?"; 
                if (FUNCTIONS._MessageBox(lcTextoMensaje, "Restaurar copia", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    lbResult = true;
                }
                else
                {
                    lbResult = false;
                }
            }

            return lbResult;
        }

        private bool _ComprobarEjerciciosTodos(string tcGrupoDestino)
        {
            // Applies only to copies of all exercises and never blocks. It always returns true and
            // only sets flags on the copy.
            bool lbResult = true;

            if (this._oCopiaSeguridad._Ejercicio == "Todos")
            {
                GrupoEmpresa loGrupoDestino = new GrupoEmpresa(tcGrupoDestino);
                string[] laFicherosEjercicios = loGrupoDestino._Ejercicios;

                string[] laFicherosEjerciciosCopia = this._oCopiaSeguridad._ObtenerListaEjerciciosCopia(this._cRutaTemporal);

                List<string> laEjerciciosEliminar = new List<string>();
                foreach (string ejercicio in laFicherosEjercicios)
                {
                    if (ejercicio != "Todos" && !laFicherosEjerciciosCopia.Contains(ejercicio))
                    {
                        laEjerciciosEliminar.Add(ejercicio);
                    }
                }

                // Existen en el destino ejercicios que no se han copiado (Faltantes)
                if (laEjerciciosEliminar.Count > 0)
                {
                    // The missing exercises are joined with commas for the prompt. Yes sets
                    // _LimpiarEjercicios so they are removed. No clears it and keeps them through
                    // _EjerciciosMantener. With nothing missing, the cleanup flag is set without
                    // asking.
                    string ultimosEjercicios = "";
                    int nReg = 0;
                    foreach (string item in laEjerciciosEliminar)
                    {
                        if (nReg > 0)
                        {
                            ultimosEjercicios += ", ";
                        }
                        ultimosEjercicios += item;

                        nReg++;
                    }

                    if (FUNCTIONS._MessageBox("La instalación actual incluye los ejercicios " + ultimosEjercicios + " que no existen en la copia de seguridad que desea restaurar. " + Environment.NewLine + "¿Desea eliminar las bases de datos de ejercicios no incluidos en la copia de seguridad ?", "Múltiples ejercicios", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this._oCopiaSeguridad._LimpiarEjercicios = true;
                    }
                    else
                    {
                        this._oCopiaSeguridad._LimpiarEjercicios = false;
                        // Los faltantes los mantengo
                        this._oCopiaSeguridad._EjerciciosMantener = laEjerciciosEliminar;
                    }
                }
                else
                {
                    this._oCopiaSeguridad._LimpiarEjercicios = true;
                }
            }

            return lbResult;
        }

        /// <summary>
        /// _ComprobarEjercicioUnico: comprueba si la copia que se quier restaurar es de un sólo ejercicio y comprueba si en destino existe el ejercicio, y que no existan otros ejercicios
        /// ya que se obligará al cliente a eliminarlos o la restauración fallará.
        /// </summary>
        /// <returns></returns>
        private bool _ComprobarEjercicioUnico(string tcGrupoDestino)
        {
            // Applies only to single-exercise copies. The destination must already contain that
            // exercise, otherwise the restore is refused.
            bool lbResult = true;

            if (this._oCopiaSeguridad._Ejercicio != "Todos")
            {
                // Se obtiene los ejercicios del grupo seleccionado
                GrupoEmpresa loGrupoDestino = new GrupoEmpresa(tcGrupoDestino);
                string[] loBaseDatosDestinoEjercicios = loGrupoDestino._Ejercicios;

                // Comprobaciones que sea el mismo ejercicio
                if (!loBaseDatosDestinoEjercicios.Contains(this._oCopiaSeguridad._Ejercicio))
                {
                    FUNCTIONS._MessageBox("La restauración corresponde a una copia parcial de un único Ejercicio. Se ha detectado que no existe en destino el Ejercicio " + this._oCopiaSeguridad._Ejercicio + " en el grupo " + loGrupoDestino._Nombre + ". Imposible realizar la restauración.", "Único ejercicio", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    lbResult = false;
                    return lbResult;
                }
                else
                {
                    // Comprobar que en el destino 
                    // - el ejercicio a restaurar sea el único y 
                    // - que no exista en destino de la restauracion ejercicios posteriores (Pregunta confirmación y limpia ejercicios (donde luego toma el gestor de conexiones)
                    if (loBaseDatosDestinoEjercicios.Length > 2)
                    {
                        // When the destination's exercise list has more than two entries, the user
                        // must accept that only this exercise and the shared data are restored.
                        // Declining refuses the restore.
                        if (FUNCTIONS._MessageBox("La restauración corresponde a una copia parcial de un único Ejercicio. " + Environment.NewLine +
                            "El grupo destino de la restauración contiene más ejercicios. " + Environment.NewLine +
                            "Si continua con la restauración sólo se restaurará el ejercicio incluido en la copia. " + Environment.NewLine +
                            "Los datos de la copia contienen datos comunes a todos los ejercicios que se sobrescribirán al restaurar." + Environment.NewLine + "Actúe con precaución. ¿Desea restaurar sólo el ejercicio incluido en la copia?", "Múltiples ejercicios", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Restaurar individual
                            lbResult = true;

                            List<string> tlEjerciciosPosteriores = new List<string>();
                            foreach (string itemEjercicio in loBaseDatosDestinoEjercicios)
                            {
                                if (itemEjercicio != "Todos")
                                {
                                    if (Convert.ToInt32(itemEjercicio) > Convert.ToInt32(this._oCopiaSeguridad._Ejercicio))
                                    {
                                        tlEjerciciosPosteriores.Add(itemEjercicio);
                                    }
                                }
                            }

                            if (tlEjerciciosPosteriores.Count > 0)
                            {
                                string ultimosEjercicios = "";
                                int nReg = 0;
                                foreach (string item in tlEjerciciosPosteriores)
                                {
                                    if (nReg > 0)
                                    {
                                        ultimosEjercicios += ", ";
                                    }
                                    ultimosEjercicios += item;

                                    nReg++;
                                }

                                if (FUNCTIONS._MessageBox("La copia de seguridad que desea restaurar incluye el ejercicio " + this._oCopiaSeguridad._Ejercicio + ". En el grupo de empresa existen ejercicios posteriores: " + ultimosEjercicios + Environment.NewLine + "¿Desea eliminar bases de datos de ejercicios posteriores no incluidos en la copia de seguridad?", "Múltiples ejercicios", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                                {
                                    this._oCopiaSeguridad._LimpiarEjercicios = true;
                                }
                                else
                                {
                                    this._oCopiaSeguridad._LimpiarEjercicios = false;
                                }
                            }
                        }
                        else
                        {
                            lbResult = false;
                            return lbResult;
                        }
                    }
                }
            }

            return lbResult;
        }

        /// <summary>
        /// Hands the restore to CopiaSeguridad after connecting to the destination group.
        /// </summary>
        private void _RestaurarCopia(string tcRutaCopia, string tcGrupoDestino)
        {
            //Delegado de actualización de estado y barra de progreso
            this._oCopiaSeguridad._ActualizarEstado += new CopiaSeguridad._ActualizarEstadoProgreso(this.loCopia__ActualizarEstado);
            // Status, missing-module and SQL Server password callbacks are subscribed before the
            // copy runs, so its reports and questions reach this form.
            this._oCopiaSeguridad._PreguntaModuloNoInstalado += new CopiaSeguridad._PreguntarModuloNoInstalado(this._oCopiaSeguridad__PreguntaModuloNoInstalado);
            this._oCopiaSeguridad._ClaveSqlServer += new CopiaSeguridad._ObtenerClaveSqlServer(this._oCopiaSeguridad__ClaveSqlServer);

            // The destination group and the multiple flag must be set on the copy before it runs.
            this._oCopiaSeguridad._GrupoDestino = tcGrupoDestino;
            this._oCopiaSeguridad._RestauracionMultiple = this.bRestauracionMultiple;

            // _oGrupoEmpresa becomes the destination group, and its company table is loaded for
            // the switch test below.
            this._oGrupoEmpresa = new GrupoEmpresa(tcGrupoDestino);
            this._oGrupoEmpresa._dtEmpresasGrupo = this._oGrupoEmpresa._Obtener_Empresas_Grupo();

            string lcEmpresa = string.Empty;
            bool lbConectado = true;

            // Cuando trabaja con el grupo de empresas diferente al ruta entonces:
            // cambio empresa, cambio grupo, restauración y al finalizar hago el logOff porque se ha conectado a otro grupo
            if (this._oGrupoEmpresa._dtEmpresasGrupo != null && this._oGrupoEmpresa._dtEmpresasGrupo.Rows.Count > 0 && GrupoEmpresa._CodigoGrupoActual() != tcGrupoDestino)
            {
                // A group switch happens only when the destination has companies and is not the
                // current group. Its first company becomes the active one. Add-ons are told before
                // and after both the company change and the group change, and lbConectado records
                // whether the switch worked. When no switch is needed, lbConectado stays true.
                lcEmpresa = Convert.ToString(this._oGrupoEmpresa._dtEmpresasGrupo.Rows[0]["codigo"]);
                _ActualizarBarraEstado("Cambiando a grupo de empresas " + tcGrupoDestino, 1);

                // Add-ons
                AddonsController.Instance.Methods._CambioEmpresa(TipoExecute.Before, Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), lcEmpresa);
                AddonsController.Instance.Methods._CambioGrupo(TipoExecute.Before, GrupoEmpresa._CodigoGrupoActual(), tcGrupoDestino);

                GrupoEmpresaSel loGrupoEmpresaSel = new GrupoEmpresaSel();
                lbConectado = loGrupoEmpresaSel._CambiarGrupo(tcGrupoDestino, lcEmpresa);

                AddonsController.Instance.Methods._CambioEmpresa(TipoExecute.After, Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")), lcEmpresa);
                AddonsController.Instance.Methods._CambioGrupo(TipoExecute.After, GrupoEmpresa._CodigoGrupoActual(), tcGrupoDestino);


                _ActualizarBarraEstado("", 1);
            }

            if (lbConectado)
            {
                // _Sufijo takes the last two characters of the default exercise connection when
                // that text is longer than two, so ABCD23 gives 23. Otherwise it is empty.
                this._oCopiaSeguridad._Sufijo = this._oGrupoEmpresa._ConexEjerPredet.Length > 2 ? this._oGrupoEmpresa._ConexEjerPredet.Substring(this._oGrupoEmpresa._ConexEjerPredet.Length - 2) : "";
                // The reconnection and licence callbacks let the copy show messages and ask
                // questions through this form during the restore.
                this._oCopiaSeguridad._ReconexionEmpresaSXP += new CopiaSeguridad._ReconexionEmpresaSXPDelegate(this._oCopiaSeguridad__ReconexionEmpresaSXP);
                this._oCopiaSeguridad._LicenciaDiferenteSXP += new CopiaSeguridad._LicenciaDiferenteSXPDelegate(this._oCopiaSeguridad__LicenciaDiferenteSXP);
                this._oCopiaSeguridad._MostrarMensajeReconexionSXP += new CopiaSeguridad._MostrarMensajeReconexionSXPDelegate(this._oCopiaSeguridad__MostrarMensajeReconexionSXP);
                this._oCopiaSeguridad._RestaurarCopia(tcRutaCopia);

                // A single restore deletes its temporary folder and shuts the application down
                // here. A multiple restore returns to its loop instead.
                if (!this.bRestauracionMultiple)
                {
                    this._oCopiaSeguridad.LimpiarRutaTemporalRestauracion(tcRutaCopia);
                    FUNCTIONS._CerrarAplicacion();
                }
            }
            else
            {
                // A failed switch stops here without restoring.
                FUNCTIONS._MessageBox("No se ha podido cambiar al grupo de empresas destino. No se continua con la restauración.", "Restauración", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// Delegado para reconexión de aplicación por cambio de empresa
        /// </summary>
        /// <param name="tcMensaje"></param>
        private void _oCopiaSeguridad__ReconexionEmpresaSXP(string tcMensaje)
        {
            FUNCTIONS._MessageBox(tcMensaje, "Restaurar copia", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        /// <summary>
        /// Pregunta al usuario si desea continuar a pesar de tener licencias diferentes
        /// </summary>
        /// <param name="tcMensaje"></param>
        /// <returns></returns>
        private bool _oCopiaSeguridad__LicenciaDiferenteSXP(string tcMensaje)
        {
            // OK means go on despite the licence difference, and Cancel returns false.
            return FUNCTIONS._MessageBox(tcMensaje, "Restaurar copia", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.OK ? true : false;
        }

        /// <summary>
        /// Mostrar mensaje informativo en el momento de reconexión a la empresa, siguiendo el hilo del método restaurar
        /// </summary>
        /// <param name="tcMensaje"></param>
        /// <param name="icono"></param>
        private void _oCopiaSeguridad__MostrarMensajeReconexionSXP(string tcMensaje, MessageBoxIcon icono)
        {
            FUNCTIONS._MessageBox(tcMensaje, "Restaurar copia", MessageBoxButtons.OK, icono);
        }

        /// <summary>
        /// Clave de SQL Server
        /// </summary>
        /// <param name="tdBeforeAfter"></param>
        /// <param name="tcClave"></param>
        private void _oCopiaSeguridad__ClaveSqlServer(int tdBeforeAfter, ref string tcClave)
        {
            // Mode 0 hands the stored password to the copy. Mode 1 stores the one the copy
            // supplies. Mode 2 stores it and sets bCancelar so the multiple loop and the accept
            // handler stop. Any other value does nothing.
            if (tdBeforeAfter == 0)
            {
                tcClave = this.cClaveSqlServer;
            }
            else if (tdBeforeAfter == 1)
            {
                this.cClaveSqlServer = tcClave;
            }
            else if (tdBeforeAfter == 2)
            {
                this.cClaveSqlServer = tcClave;
                this.bCancelar = true;
            }
        }

        /// <summary>
        /// Actualizar el label del estado de la barra de estado
        /// </summary>
        /// <param name="tcEstado"></param>
        /// <param name="tnDeshabilitar">Si ponemos 1 deshabilita y si ponemos 2 habilita el formulario</param>
        private void _ActualizarBarraEstado(string tcEstado, int tnDeshabilitar = 0)
        {
            // DoEvents repaints the label before the long call that follows. Mode 1 disables the
            // panels, the buttons and the close box, mode 2 enables them again, and 0 only changes
            // the text. The progress bar is not touched.
            this._oStatusLabel.Text = tcEstado;

            Application.DoEvents();

            if (tnDeshabilitar == 1)
            {
                this.ewPanelTipo.Enabled = false;
                this.ewPanelSeleccion.Enabled = false;
                this.btDocAceptar1.Enabled = false;
                this.btDocCancelar1.Enabled = false;
                this.ControlBox = false;
            }
            else if (tnDeshabilitar == 2)
            {
                this.ewPanelTipo.Enabled = true;
                this.ewPanelSeleccion.Enabled = true;
                this.btDocAceptar1.Enabled = true;
                this.btDocCancelar1.Enabled = true;
                this.ControlBox = true;
            }
        }


        /// <summary>
        /// Delegado que actualiza el estado y la barra de progreso
        /// </summary>
        /// <param name="tcEstado"></param>
        /// <param name="tnPorcentaje"></param>
        private void loCopia__ActualizarEstado(string tcEstado, int tnPorcentaje, ref bool tbCopiaCancelada)
        {
            // Any positive value locks the form and shows the bar at that value. Zero or less
            // unlocks the form, resets the bar and hides it. The cancel flag passed by reference
            // is not changed here.
            this._oStatusLabel.Text = tcEstado;
            if (tnPorcentaje > 0)
            {
                this.ewPanelTipo.Enabled = false;
                this.ewPanelSeleccion.Enabled = false;
                this.btDocAceptar1.Enabled = false;
                this.btDocCancelar1.Enabled = false;
                this.ControlBox = false;

                this._Progreso = tnPorcentaje;
                this._Progreso_visible = true;
            }
            else
            {
                this.ewPanelTipo.Enabled = true;
                this.ewPanelSeleccion.Enabled = true;
                this.btDocAceptar1.Enabled = true;
                this.btDocCancelar1.Enabled = true;
                this.ControlBox = true;

                this._Progreso = 0;
                this._Progreso_visible = false;
            }

            // DoEvents lets the label and the bar repaint while the restore keeps the UI thread
            // busy.
            Application.DoEvents();
        }

        private void loCopia__ActualizarEstado(string tcEstado, int tnPorcentaje)
        {
            // Overload for calls from this form that have no cancel flag to pass.
            bool llCancelado = false;

            this.loCopia__ActualizarEstado(tcEstado, tnPorcentaje, ref llCancelado);
        }

        /// <summary>
        /// Delegado para preguntar al usuario si desea restaurar o no si el modulo no está instalado
        /// </summary>
        /// <param name="tcModulo"></param>
        /// <returns></returns>
        private bool _oCopiaSeguridad__PreguntaModuloNoInstalado(string tcModulo)
        {
            // In a single restore the user decides whether to go on without the data of
            // uninstalled modules. In a multiple restore the answer is always yes, so the loop
            // runs without questions.
            if (!this.bRestauracionMultiple)
            {
                if (FUNCTIONS._MessageBox("Los módulos \"" + tcModulo + "\" no están instalados actualmente. ¿Desea continuar restaurando pero sin los datos asociados a estos módulos?", "Módulos no instalados", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    return true;
                }

                return false;
            }
            else
            {
                return true;
            }

        }

        private string MensajeImportanteRestauracionCopia(bool tbRestauracionMultiple, bool tbCrearNuevosGrupos, string tcGrupoDestino)
        {
            string mensaje;
            string tlMensajeFactuCert01 = "";
            string mensajeFactuCert02 = "";

            List<string> tlFactuCertGrupos = null;

            // En caso de restauración individual (o la múltiple con crear nuevos grupos, que solo tratan creación de grupos nuevos)
            // verificar si existen módulos de facturación certificada activos con número de facturas certificadas en diario de IVA / Prf de VENTA
            // en la instalación y avisar con mensaje de usuario de la pérdida indiscriminada de estos datos sesibles
            bool lbExisteInfoFacturacionCertificada = false;

            // Certified-invoicing data is looked up except in a multiple restore with new codes,
            // where no existing group is overwritten. The group list stays null in that case and
            // is read only when the lookup reported data.
            if (!tbRestauracionMultiple || !tbCrearNuevosGrupos)
            {
                lbExisteInfoFacturacionCertificada = ExisteInformacionFacturacionCertificada(out tlFactuCertGrupos);
            }

            if (!tbRestauracionMultiple)
            {
                // A single restore adds the certified-invoicing notice only when the destination
                // group is among those holding such data.
                if (lbExisteInfoFacturacionCertificada && tlFactuCertGrupos.Contains(tcGrupoDestino))
                {
                    tlMensajeFactuCert01 =
                        "Se ha detectado que existe información de facturación certificada dentro del grupo de empresas destino, en el que quiere recuperar la copia. " +
                        Environment.NewLine + Environment.NewLine;
                }
                
                mensaje =
                    "IMPORTANTE: RIESGO DE PÉRDIDA DE DATOS " + Environment.NewLine + Environment.NewLine +
                    tlMensajeFactuCert01 +
                    "Tenga en cuenta que al restaurar la copia, se sobreescribe la información existente en el grupo de empresas destino, por lo que se perderá. " +
                    "Asegúrese de haber realizado antes una copia de seguridad." + Environment.NewLine + Environment.NewLine +
                    "¿Desea continuar con la restauración?";
            }
            else
            {
                if (lbExisteInfoFacturacionCertificada)
                {
                    // A multiple restore names the grid's groups that hold such data. An empty
                    // result adds no notice.
                    string tlFactuCertGruposMensaje = this.ObtenerCadenaGruposFactuCert(tlFactuCertGrupos);
                    if (!string.IsNullOrWhiteSpace(tlFactuCertGruposMensaje))
                    {
                        tlMensajeFactuCert01 =
                            "Se ha detectado que en estos grupos destino " + tlFactuCertGruposMensaje + " existe información de facturación certificada, que se perderá si continúa con la restauración. " +
                            Environment.NewLine + Environment.NewLine;
                    }
                }

                // The overwrite warning, which carries that notice, is added only when codes are
                // reused. With new codes the text only asks for a prior backup and warns about the
                // duration.
                if (!tbCrearNuevosGrupos)
                {
                    mensajeFactuCert02 =
                    "IMPORTANTE: RIESGO DE PÉRDIDA DE DATOS " + Environment.NewLine + Environment.NewLine +
                    tlMensajeFactuCert01 +
                    "Tenga en cuenta que al restaurar la copia, se van a sobreescribir las bases de datos de los grupos de empresas destino que ya existan y se crearán nuevos grupos, si es necesario." +
                    Environment.NewLine + Environment.NewLine;
                }

                mensaje = mensajeFactuCert02 +
                    "Asegúrese de haber realizado antes una copia de seguridad de todos los grupos de empresa de su instalación. " + Environment.NewLine + Environment.NewLine +
                    "El proceso puede tardar varios minutos, dependiendo del número de grupos de empresas a restaurar. " + Environment.NewLine + Environment.NewLine +
                    "¿Desea continuar con la restauración?";
            }

            return mensaje;
        }

        /// <summary>
        /// Indica si existe información de facturación certificada dentro de alguno de los grupos existentes en la instalación, 
        /// a nivel de módulos activos de facturación certificada e información de facturas emitidas en alguno de sus diarios de IVA / PRF de VENTA
        /// Además, proporciona la lista de los grupos con dicha información
        /// </summary>
        /// <param name="lstGrupos">Lista de grupos que tienen información de facturación certificada</param>
        /// <returns>Existe o no información de facturación certificada</returns>
        private bool ExisteInformacionFacturacionCertificada(out List<string> lstGrupos)
        {
            // The factucert folder under the server's modulos folder is passed to CopiaSeguridad,
            // which reports the groups that hold data.
            string ficheroWorking = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "modulos", "factucert");
            return CopiaSeguridad.ExisteInformacionFacturacionCertificada(ficheroWorking, out lstGrupos);
        }

        /// <summary>
        /// Obtiene la cadena de grupos destino de restauración que tienen información de facturación certificada
        /// </summary>
        /// <param name="lstGrupos"></param>
        /// <returns></returns>
        private string ObtenerCadenaGruposFactuCert(List<string> lstGrupos)
        {
            string lcGrupoFactuCert = string.Empty;
            int lnIndice = 0;

            // Joins with commas, in grid order, the group codes of grid files that appear in the
            // given list.
            foreach (DataGridViewRow ldr in this.ewgridCopias.Rows)
            {
                string lcNombreGrupoFichero = this.ObtenerNombreGrupoRuta(ldr);
                if (lstGrupos.Contains(lcNombreGrupoFichero))
                {
                    if (lnIndice > 0)
                    {
                        lcGrupoFactuCert += ", ";
                    }
                    lcGrupoFactuCert += lcNombreGrupoFichero;
                    lnIndice++;
                }
            }

            return lcGrupoFactuCert;
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components before the base form disposes.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout. It creates the panels, combo, grid, path selector and status
        /// strip, and connects the accept, cancel, combo index and Shown events. The grid starts
        /// single-select with full-row selection and the progress bar starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRestaurarCopia));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewPanelTipo = new ewPanelTitulo();
            this.lblTipoRestauracion = new ewlabel();
            this.cmbTipoRestauracion = new ewcombobox();
            this.ewPanelSeleccion = new ewPanelTitulo();
            this.ewgridCopias = new ewgrid();
            this.btnInfo = new ewbutton();
            this.chkTodosGrupos = new ewcheckbox();
            this.lblRelacionCopias = new ewlabel();
            this.txtSelRuta = new txtSelDirectorio();
            this.lblRuta = new ewlabel();
            this._oStatusStrip = new ewstatusstrip();
            this._oStatusLabel = new ToolStripStatusLabel();
            this._oProgressBar = new ToolStripProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTipo._Panel.SuspendLayout();
            this.ewPanelTipo.SuspendLayout();
            this.ewPanelSeleccion._Panel.SuspendLayout();
            this.ewPanelSeleccion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridCopias)).BeginInit();
            this._oStatusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(385, 410);
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(381, 402);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(259, 410);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTipo._Panel
            // 
            this.ewPanelTipo._Panel.AllowDrop = true;
            this.ewPanelTipo._Panel.Controls.Add(this.lblTipoRestauracion);
            this.ewPanelTipo._Panel.Controls.Add(this.cmbTipoRestauracion);
            this.ewPanelTipo._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTipo._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTipo._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTipo._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelTipo._Panel.Name = "_Panel";
            this.ewPanelTipo._Panel.Size = new System.Drawing.Size(517, 66);
            this.ewPanelTipo._Panel.TabIndex = 1;
            this.ewPanelTipo._Titulo = "Tipo de restauración";
            // 
            // ewPanelTipo
            // 
            this.ewPanelTipo.AllowDrop = true;
            this.ewPanelTipo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTipo.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTipo.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTipo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTipo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTipo.Name = "ewPanelTipo";
            this.ewPanelTipo.Size = new System.Drawing.Size(517, 66);
            this.ewPanelTipo.TabIndex = 3;
            // 
            // lblTipoRestauracion
            // 
            this.lblTipoRestauracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTipoRestauracion.AutoSize = true;
            this.lblTipoRestauracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTipoRestauracion.Location = new System.Drawing.Point(12, 34);
            this.lblTipoRestauracion.Name = "lblTipoRestauracion";
            this.lblTipoRestauracion.Size = new System.Drawing.Size(199, 17);
            this.lblTipoRestauracion.TabIndex = 1;
            this.lblTipoRestauracion.Text = "Seleccionar tipo de restauración:";
            // 
            // cmbTipoRestauracion
            // 
            this.cmbTipoRestauracion._DescripcionError = "";
            this.cmbTipoRestauracion._DescripcionOpcional = null;
            this.cmbTipoRestauracion._EditMode = false;
            this.cmbTipoRestauracion._ErrorValidation = false;
            this.cmbTipoRestauracion._EsOpcionalConfigUser = false;
            this.cmbTipoRestauracion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.cmbTipoRestauracion._PermitirConfigUser = true;
            this.cmbTipoRestauracion._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.cmbTipoRestauracion._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.cmbTipoRestauracion._UsuarioPermiteConfigUser = false;
            this.cmbTipoRestauracion.BackColor = System.Drawing.SystemColors.Window;
            this.cmbTipoRestauracion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoRestauracion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.cmbTipoRestauracion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmbTipoRestauracion.FormattingEnabled = true;
            this.cmbTipoRestauracion.Location = new System.Drawing.Point(217, 30);
            this.cmbTipoRestauracion.Name = "cmbTipoRestauracion";
            this.cmbTipoRestauracion.Size = new System.Drawing.Size(155, 24);
            this.cmbTipoRestauracion.TabIndex = 0;
            this.cmbTipoRestauracion.SelectedIndexChanged += new System.EventHandler(this.cmbTipoRestauracion_SelectedIndexChanged);
            // 
            // ewPanelSeleccion._Panel
            // 
            this.ewPanelSeleccion._Panel.AllowDrop = true;
            this.ewPanelSeleccion._Panel.Controls.Add(this.ewgridCopias);
            this.ewPanelSeleccion._Panel.Controls.Add(this.btnInfo);
            this.ewPanelSeleccion._Panel.Controls.Add(this.chkTodosGrupos);
            this.ewPanelSeleccion._Panel.Controls.Add(this.lblRelacionCopias);
            this.ewPanelSeleccion._Panel.Controls.Add(this.txtSelRuta);
            this.ewPanelSeleccion._Panel.Controls.Add(this.lblRuta);
            this.ewPanelSeleccion._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelSeleccion._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelSeleccion._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelSeleccion._Panel.Margin = new System.Windows.Forms.Padding(4);
            this.ewPanelSeleccion._Panel.Name = "_Panel";
            this.ewPanelSeleccion._Panel.Size = new System.Drawing.Size(517, 341);
            this.ewPanelSeleccion._Panel.TabIndex = 1;
            this.ewPanelSeleccion._Titulo = "Selección de copia a restaurar";
            // 
            // ewPanelSeleccion
            // 
            this.ewPanelSeleccion.AllowDrop = true;
            this.ewPanelSeleccion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelSeleccion.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelSeleccion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelSeleccion.Location = new System.Drawing.Point(0, 66);
            this.ewPanelSeleccion.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelSeleccion.Name = "ewPanelSeleccion";
            this.ewPanelSeleccion.Size = new System.Drawing.Size(517, 341);
            this.ewPanelSeleccion.TabIndex = 4;
            // 
            // ewgridCopias
            // 
            this.ewgridCopias._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridCopias._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridCopias._DescripcionOpcional = null;
            this.ewgridCopias._EditMode = false;
            this.ewgridCopias._EsOpcionalConfigUser = false;
            this.ewgridCopias._PermitirConfigUser = false;
            this.ewgridCopias._UsuarioPermiteConfigUser = false;
            this.ewgridCopias.AllowUserToAddRows = false;
            this.ewgridCopias.AllowUserToDeleteRows = false;
            this.ewgridCopias.AllowUserToResizeRows = false;
            this.ewgridCopias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridCopias.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.ewgridCopias.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridCopias.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridCopias.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridCopias.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.ewgridCopias.EnableHeadersVisualStyles = false;
            this.ewgridCopias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridCopias.Location = new System.Drawing.Point(15, 158);
            this.ewgridCopias.MultiSelect = false;
            this.ewgridCopias.Name = "ewgridCopias";
            this.ewgridCopias.RowHeadersVisible = false;
            this.ewgridCopias.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridCopias.Size = new System.Drawing.Size(490, 176);
            this.ewgridCopias.TabIndex = 2;
            // 
            // btnInfo
            // 
            this.btnInfo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btnInfo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btnInfo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btnInfo._Tooltip = "";
            this.btnInfo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btnInfo.Location = new System.Drawing.Point(303, 91);
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Size = new System.Drawing.Size(30, 34);
            this.btnInfo.TabIndex = 39;
            this.btnInfo.UseVisualStyleBackColor = true;
            // 
            // chkTodosGrupos
            // 
            this.chkTodosGrupos._DescripcionError = "";
            this.chkTodosGrupos._DescripcionOpcional = null;
            this.chkTodosGrupos._EditMode = false;
            this.chkTodosGrupos._EsOpcionalConfigUser = false;
            this.chkTodosGrupos._GuardarEnSettings = false;
            this.chkTodosGrupos._OpcionConfiguracion = "";
            this.chkTodosGrupos._PermitirConfigUser = true;
            this.chkTodosGrupos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkTodosGrupos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkTodosGrupos._UsuarioPermiteConfigUser = false;
            this.chkTodosGrupos.AutoSize = true;
            this.chkTodosGrupos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkTodosGrupos.Location = new System.Drawing.Point(15, 96);
            this.chkTodosGrupos.Name = "chkTodosGrupos";
            this.chkTodosGrupos.Size = new System.Drawing.Size(282, 21);
            this.chkTodosGrupos.TabIndex = 10;
            this.chkTodosGrupos.Text = "Restaurar última copia de todos los grupos";
            this.chkTodosGrupos.UseVisualStyleBackColor = true;
            // 
            // lblRelacionCopias
            // 
            this.lblRelacionCopias._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRelacionCopias.AutoSize = true;
            this.lblRelacionCopias.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRelacionCopias.Location = new System.Drawing.Point(12, 131);
            this.lblRelacionCopias.Name = "lblRelacionCopias";
            this.lblRelacionCopias.Size = new System.Drawing.Size(121, 17);
            this.lblRelacionCopias.TabIndex = 6;
            this.lblRelacionCopias.Text = "Relación de copias:";
            // 
            // txtSelRuta
            // 
            this.txtSelRuta.AutoSize = true;
            this.txtSelRuta.Location = new System.Drawing.Point(58, 48);
            this.txtSelRuta.Margin = new System.Windows.Forms.Padding(0);
            this.txtSelRuta.Name = "txtSelRuta";
            this.txtSelRuta.Padding = new System.Windows.Forms.Padding(2);
            this.txtSelRuta.Size = new System.Drawing.Size(447, 42);
            this.txtSelRuta.TabIndex = 1;
            // 
            // lblRuta
            // 
            this.lblRuta._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblRuta.AutoSize = true;
            this.lblRuta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblRuta.Location = new System.Drawing.Point(12, 53);
            this.lblRuta.Name = "lblRuta";
            this.lblRuta.Size = new System.Drawing.Size(37, 17);
            this.lblRuta.TabIndex = 0;
            this.lblRuta.Text = "Ruta:";
            // 
            // _oStatusStrip
            // 
            this._oStatusStrip.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this._oStatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._oStatusLabel,
            this._oProgressBar});
            this._oStatusStrip.Location = new System.Drawing.Point(0, 455);
            this._oStatusStrip.Name = "_oStatusStrip";
            this._oStatusStrip.Size = new System.Drawing.Size(517, 22);
            this._oStatusStrip.SizingGrip = false;
            this._oStatusStrip.TabIndex = 0;
            this._oStatusStrip.Text = "ewstatusstrip1";
            // 
            // _oStatusLabel
            // 
            this._oStatusLabel.Name = "_oStatusLabel";
            this._oStatusLabel.Size = new System.Drawing.Size(32, 17);
            this._oStatusLabel.Text = "      ";
            this._oStatusLabel.ToolTipText = "Estado del mantenimiento";
            // 
            // _oProgressBar
            // 
            this._oProgressBar.Name = "_oProgressBar";
            this._oProgressBar.Size = new System.Drawing.Size(150, 16);
            this._oProgressBar.ToolTipText = "Progreso de la operación";
            this._oProgressBar.Visible = false;
            // 
            // _MostrarCrearAccesoDirecto
            // 
            this._MostrarCrearAccesoDirecto = false;
            // 
            // frmRestaurarCopia
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(517, 477);
            this.Controls.Add(this._oStatusStrip);
            this.Controls.Add(this.ewPanelSeleccion);
            this.Controls.Add(this.ewPanelTipo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmRestaurarCopia";
            this.Text = "Restaurar copia";
            this.Shown += new System.EventHandler(this.frmRestaurarCopia_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewPanelTipo, 0);
            this.Controls.SetChildIndex(this.ewPanelSeleccion, 0);
            this.Controls.SetChildIndex(this._oStatusStrip, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTipo._Panel.ResumeLayout(false);
            this.ewPanelTipo._Panel.PerformLayout();
            this.ewPanelTipo.ResumeLayout(false);
            this.ewPanelSeleccion._Panel.ResumeLayout(false);
            this.ewPanelSeleccion._Panel.PerformLayout();
            this.ewPanelSeleccion.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewgridCopias)).EndInit();
            this._oStatusStrip.ResumeLayout(false);
            this._oStatusStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
