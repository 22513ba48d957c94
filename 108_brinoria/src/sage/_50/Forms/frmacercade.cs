/*
 * Fills a read-only information dialog with the licence code, version details, contracted users,
 * .NET Framework status, partner branding and links. The constructor drives everything: it reads
 * global variables and licence data into labels, then MontarGrid copies several of those label
 * texts into a two-column grid, so the labels must be filled first. After that, Alianzas and
 * RevisarMensajeLicenciaPruebas resize the form and shift controls depending on what they find.
 * Buttons let the user install .NET Framework 4.8, start an update, or close the dialog, and the
 * link labels open their link data or the EULAS dialog.
 */
using CallaBex.S50.S50Update.Classes;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Resources;
using System.Windows.Forms;
using brinoria.formul;

namespace sage._50.Forms
{
    /// <summary>
    /// Every value is loaded once in the constructor; nothing on the form is refreshed after that.
    /// </summary>
    public class frmAcercaDe : FormSalir
    {
        #region Variables privadas
        /// <summary>
        /// Read once in the constructor before NombreProducto runs; when true, the title suffix
        /// becomes "Facturación" whatever the product type is.
        /// </summary>
        private bool _lSoloFactu;
        private IContainer components;
        private ewcontextmenustrip Menu_Opciones = new ewcontextmenustrip();
        #endregion
        
        #region Constructores
        public frmAcercaDe()
        {
            InitializeComponent();
            
            // Must be read before NombreProducto, which depends on this flag.
            _lSoloFactu = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));            
            
            if (System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_demo")))
            {
                lblLicencia.Text = "**VERSIÓN EVALUACIÓN**";
            }
            else
            {
                // The trimmed code is shown as is, unless the licence is flagged for testing, in
                // which case its tail is masked.
                string loLicencia = FUNCTIONS._Codigo_Licencia();
                
                loLicencia = loLicencia.Trim();
                if (LICENCIAS._EsLicenciaParaPruebas)
                {
                    // The first 8 characters are kept, followed by one asterisk per trimmed
                    // character from index 9 on; a 13-character code becomes 8 characters plus 4
                    // asterisks.
                    int lnRest = loLicencia.Substring(9).Trim().Length;
                    loLicencia = loLicencia.Substring(0, 8) + new String('*', lnRest);
                }

                lblLicencia.Text = loLicencia;
            }
           
            // These labels are set before MontarGrid, which reads their Text to build the grid
            // rows.
            lblVersion.Text = VersionNumber._Sage50VersionCompilacion;
            lblVersionAnterior.Text = VersionNumber._ObtenerVersionAnterior();
            lblVersionModelos.Text = VersionNumber._ObtenerVersionFichero("sage.50.exe");
            string lcMonedaInformes = FUNCTIONS._VersionModelosFiscalsVFP();
            // The fiscal-model text is appended after " - " only when it is not blank, so a blank
            // value leaves the file version alone.
            lblVersionModelos.Text += (!String.IsNullOrWhiteSpace(lcMonedaInformes) ? " - " + lcMonedaInformes : "");

            lblLinkWebSoporte.Links.Add(0, 81, "https://app.example/soporte");
            lblLinkWeb.Links.Add(0, 19, "https://app.example");
            lblLinkEula.Links.Add(0, 42, "Ver los términos de la licencia de usuario");
            lblLinkAcuerdo.Links.Add(0, 60, "https://app.example/certificaciones");            
            NombreProducto();
            
            lblNumUsuarios.Text = LICENCIAS._UsuariosContratados.ToString().Trim();

            string lcCaption = "";
            Int32 lnUsuarios = 0;
            // With both modules present the combined caption is used, but the count still comes
            // from TPV; the TUEFID count is shown only when TPV is absent.
            Boolean lbTpv = LICENCIAS._Modulos.ContainsKey("TPV");
            Boolean lbTue = LICENCIAS._Modulos.ContainsKey("TUEFID");
            
            if (lbTpv && lbTue)
            {
                lcCaption = "Usuarios Sage TPV Extra / Tu eFideliza";                
                lnUsuarios = LICENCIAS._Modulos["TPV"]._Usuarios;
            }
            else if (lbTpv)
            {
                lcCaption = "Usuarios Sage TPV Extra";                
                lnUsuarios = LICENCIAS._Modulos["TPV"]._Usuarios;
            }
            else if (lbTue)
            {
                lcCaption = "Usuarios Tu eFideliza";                
                lnUsuarios = LICENCIAS._Modulos["TUEFID"]._Usuarios;
            }

            // An empty caption means neither module is licensed, so the extra user labels stay
            // hidden as set in InitializeComponent.
            if (!String.IsNullOrWhiteSpace(lcCaption))
            {
                lblUsuariosTpv.Visible = true;
                lblUsuariosTpv.Text = lcCaption;
                lblNumUsuariosTpv.Visible = true;
                lblNumUsuariosTpv.Text = lnUsuarios.ToString().Trim();
                // Places the count 10 pixels to the right of the caption's right edge, because the
                // caption width varies with the chosen text.
                lblNumUsuariosTpv.Left = lblUsuariosTpv.Left + lblUsuariosTpv.Width + 10;
            }

            // The caption and count are passed in so the grid can add a module-users row, or
            // shrink itself by one row when the caption is empty.
            MontarGrid(lcCaption, lnUsuarios);

            // Runs after the grid is built, so the " *" that Alianzas may append to the licence
            // label does not appear in the grid's licence row.
            Alianzas();
            
            RevisarMensajeLicenciaPruebas();

            ewPictureTitulo.Image = brinoria.images.Properties.Resources.logo_verde_asistentes_32;

            String lcTipoVersion = VersionNumber._Sage50ProductVersionType;
            // A non-blank version type replaces the window title; a blank one leaves "Acerca de".
            if (!String.IsNullOrWhiteSpace(lcTipoVersion))
            {
                this.Text = "Versión " + lcTipoVersion + " - no comercial";
            }

        }
        /// <summary>
        /// Maps wn_TipoProd to a suffix: 0 gives Essential, 1 gives Standard, 2 gives Premium or
        /// "Asesor contable" depending on wn_AsesorContable, and any other value keeps the Premium
        /// default. The billing-only flag then overrides the choice, and the title becomes
        /// wc_nameproducto, a space and the suffix.
        /// </summary>
        private void NombreProducto()
        {
            String lcMasc = "Premium";
            
            switch (System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_TipoProd")))
            {
                case 0:
                    lcMasc = "Essential";
                    break;
                case 1:
                    lcMasc = "Standard";
                    break;
                case 2:
                    if (System.Convert.ToInt32(EW_GLOBAL._GetVariable("wn_AsesorContable")) == 0)
                    {
                        lcMasc = "Premium";
                    }
                    else
                    {
                        lcMasc = "Asesor contable";
                    }
                    break;
            }
            if (_lSoloFactu)
            {
                lcMasc = "Facturación";
            }
            ewLabelTitulo.Text = (Convert.ToString(EW_GLOBAL._GetVariable("wc_nameproducto"))) + " " + lcMasc;
        }
        /// <summary>
        /// Shows the test-licence banner only for test licences that are not evaluation licences.
        /// The form and the table layout grow by 45 pixels, and every label and link below the
        /// banner moves down by the same amount so that nothing overlaps it.
        /// </summary>
        private void RevisarMensajeLicenciaPruebas()
        {
            if (LICENCIAS._EsLicenciaParaPruebas && !LICENCIAS._EsLicenciaParaEvaluacion)
            {
                Int32 incr = 45;
                this.Height += incr;
                ewtablelayoutpanel.Height += incr;

                ewlabel3.Location = new Point(ewlabel3.Location.X, ewlabel3.Location.Y + incr);
                ewlabel4.Location = new Point(ewlabel4.Location.X, ewlabel4.Location.Y + incr);
                ewlabel5.Location = new Point(ewlabel5.Location.X, ewlabel5.Location.Y + incr);
                ewlabel6.Location = new Point(ewlabel6.Location.X, ewlabel6.Location.Y + incr);
                ewlblTelSoporte.Location = new Point(ewlblTelSoporte.Location.X, ewlblTelSoporte.Location.Y + incr);
                lblLinkWebSoporte.Location = new Point(lblLinkWebSoporte.Location.X, lblLinkWebSoporte.Location.Y + incr);
                
                lblLinkWeb.Location = new Point(lblLinkWeb.Location.X, lblLinkWeb.Location.Y + incr);
                lblLinkEula.Location = new Point(lblLinkEula.Location.X, lblLinkEula.Location.Y + incr);
                lblLinkAcuerdo.Location = new Point(lblLinkAcuerdo.Location.X, lblLinkAcuerdo.Location.Y + incr);

                lblLicenciaPruebas.Text = EW_GLOBAL._MensajeLicenciaPruebas;

                lblLicenciaPruebas.Visible = true;
            }
        }
        
        /// <summary>
        /// Builds a nombre/valor DataTable row by row and binds it to the grid, so rows appear in
        /// the order the GridLinea calls are made. Each optional row that is skipped (the date, or
        /// the module users) reduces the grid height by 24, matching RowTemplate.Height, so the
        /// grid keeps no blank space and needs no scroll bars.
        /// </summary>
        private void MontarGrid(string tcCaption, int tnUsuarios)
        {            
            System.Data.DataTable dtTemp = new System.Data.DataTable();

            dtTemp.Columns.Add("nombre", typeof(string));
            dtTemp.Columns.Add("valor", typeof(string));

            string lcVersionSage = VersionNumber._ObtenerVersionFichero("sage.50.exe");
            string lcFecha = VersionNumber._FechaVersion;
            
            GridLinea(ref dtTemp, "Número de licencia", lblLicencia.Text);
            GridLinea(ref dtTemp, "Versión producto", lblVersion.Text);
            this._MIDPLibraries(ref dtTemp, lblVersion.Text);
            
            String lcFramework = ValidaFramework48.GetFrameworkVersion();
            // The restart note is added only to a 4.8 version; the colouring handler still matches
            // because it checks StartsWith("4.8").
            if (lcFramework.StartsWith("4.8") && ValidaFramework48._IsRestartPending())
            {
                lcFramework += " (Pendiente de reiniciar)";
            }

            // The install button is shown for any framework version that does not start with
            // "4.8".
            ewInstalarFamework.Visible = !lcFramework.StartsWith("4.8");

            // The name must keep the word "Framework", because EwgridDetalle_DataBindingComplete
            // finds this row by that text.
            GridLinea(ref dtTemp, "     - Versión Microsoft .NET Framework", lcFramework);                 

            LineaVersionAnterior(ref dtTemp);

            GridLinea(ref dtTemp, "     - Modelos fiscales", lblVersionModelos.Text);
            GridLinea(ref dtTemp, "     - Nuevo ejercicio", lcVersionSage);

            // An empty build date means no date row is added.
            if (!string.IsNullOrEmpty(lcFecha))
            {
                GridLinea(ref dtTemp, "Fecha versión", lcFecha);
            }
            else
            {
                ewgridDetalle.Height -= 24;
            }
            GridLinea(ref dtTemp, "Usuarios", lblNumUsuarios.Text);

            if (!String.IsNullOrWhiteSpace(tcCaption))
            {                
                GridLinea(ref dtTemp, lblUsuariosTpv.Text, tnUsuarios.ToString().Trim());
            }
            else
            {
                ewgridDetalle.Height -= 24;
            }            

            // Adds the bank connection limit row only when the global wl_sagebankfeeds flag is
            // true.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sagebankfeeds")))
            {                
                Int32 lnMaxConexionesBc = SageBankFeeds.MaximoNumCuentasConectadasBc();
                GridLinea(ref dtTemp, "Máximo nº conexiones en '" + SageBankFeeds.BANKFEEDS_PRODUCTNAME_SPAIN + "'", Convert.ToString(lnMaxConexionesBc));
            }

            ewgridDetalle.DataSource = dtTemp;

            ewgridDetalle.ColumnHeadersVisible = false;          
            ewgridDetalle.RowTemplate.Height = 24;
            ewgridDetalle.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridDetalle.Columns[1].Width = 140;
            ewgridDetalle.ScrollBars = ScrollBars.None;
            ewgridDetalle.BorderStyle = BorderStyle.None;

            ewgridDetalle.AllowUserToAddRows = false;
            ewgridDetalle.AllowUserToResizeColumns = false;
            ewgridDetalle.AllowUserToResizeRows = false;
            ewgridDetalle.ReadOnly = true;
            ewgridDetalle.DataBindingComplete += EwgridDetalle_DataBindingComplete;

            // Selection colours are set to match the normal cell colours, so a selected cell looks
            // unselected in this read-only grid.
            foreach (DataGridViewColumn column in ewgridDetalle.Columns)
            {
                column.DefaultCellStyle.SelectionBackColor = Color.White;
                column.DefaultCellStyle.SelectionForeColor = Color.Black;
            }

            ewgridDetalle.Refresh();
        }

        private void _MIDPLibraries(ref DataTable toDt, String tcVersion)
        {
            String lcTabla;
            MIDPManager loMIDPManager = null;
            DataTable loDatos = new DataTable();
            tcVersion = tcVersion.Substring(0, tcVersion.LastIndexOf("."));
            lcTabla = DB.SQLDatabaseReal(GrupoEmpresa._DbComunesRealGrupoPripal(), "VARIABLE");

            String lcSql = String.Format(@"SELECT VALOR FROM {0} WHERE VARIABLE = 'MIDP' ", lcTabla);
            // If the query fails or returns no rows, nothing is added and the grid simply has no
            // library rows.
            if (DB.SQLExec(lcSql, ref loDatos, 0))
            {
                if (loDatos.Rows.Count > 0)
                {
                    loMIDPManager = MIDPManager.New(Convert.ToString(loDatos.Rows[0]["VALOR"]));
                    if (loMIDPManager != null)
                    {
                        if (loMIDPManager.Version == tcVersion)
                        {
                            if (loMIDPManager.Content.Count > 0)
                            {
                                var groupedList = loMIDPManager.Content.GroupBy(loMIDP => loMIDP.Libreria)
                                                                       .Select(g => new
                                                                       {
                                                                           Libreria = g.Key,
                                                                           Version = g.Max(f => f.Version)
                                                                       })
                                                                       .OrderBy(f => f.Version);

                                foreach (var group in groupedList)
                                {
                                    GridLinea(ref toDt, "     - " + group.Libreria, tcVersion + "." + group.Version);
                                }

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Colours the framework value: red when it does not start with "4.8", orange when it does
        /// but a restart is pending, and green otherwise. The row is found by searching for
        /// "Framework" in the nombre cell.
        /// </summary>
        private void EwgridDetalle_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow row in ewgridDetalle.Rows)
            {
                if (Convert.ToString(row.Cells["nombre"].Value).Contains("Framework"))
                {
                    row.Cells["valor"].Style.ForeColor = Convert.ToString(row.Cells["valor"].Value).StartsWith("4.8") ? (ValidaFramework48._IsRestartPending() ? Color.Orange : Color.Green) : Color.Red;
                }
            }

        }

        private void LineaVersionAnterior(ref DataTable tdtDetalle)
        {            
            string lcVersionAnt = lblVersionAnterior.Text;
            if (!string.IsNullOrWhiteSpace(lcVersionAnt))
            {                
                string lcVersion = lblVersion.Text;
                if (lcVersion.Length >= 7)
                {
                    lcVersion = lcVersion.Substring(0, 7);
                }

                if (!string.IsNullOrWhiteSpace(lcVersionAnt) && lcVersion.Trim() != lcVersionAnt.Trim())
                {
                    GridLinea(ref tdtDetalle, "     - Actualizado desde", lblVersionAnterior.Text);
                }
            }
        }

        /// <summary>
        /// The table must already have the nombre and valor columns that MontarGrid creates.
        /// </summary>
        private void GridLinea(ref System.Data.DataTable dtTemp, string tcNombre, string tcValor)
        {
            System.Data.DataRow lnFila = dtTemp.NewRow();
            lnFila["nombre"] = tcNombre;
            lnFila["valor"] = tcValor;
            dtTemp.Rows.Add(lnFila);
        }

        /// <summary>
        /// The height of the partner panel is taken before any change, so the form can shrink by
        /// that much whenever no logo is shown. This happens when the fetch fails, when the URL is
        /// empty, or when loading the image throws a WebException, which is logged. In each of
        /// those cases the exit button is brought to the front. Support phone, support link and the
        /// grace-period marker are applied only when the fetch succeeds.
        /// </summary>
        private void Alianzas()
        {
            int lnHeight = ewpanelAlianza.Height;
            ewImagenLogo.Visible = false;

            Alliances loAlliances = new Alliances();

            if (!loAlliances._ObtenerAlianzasWeb())
            {
                this.Height -= lnHeight;
                btSalir.BringToFront();
            }
            else
            {
                if (!String.IsNullOrEmpty(loAlliances._Alliance.url))
                {
                    ewImagenLogo.Visible = true;
                    ewImagenLogo.SizeMode = PictureBoxSizeMode.CenterImage;
                    try
                    {
                        ewImagenLogo.Load(loAlliances._Alliance.url);
                    }
                    catch (WebException ex)
                    {
                        DB.Registrar_Error(ex);
                        ewImagenLogo.Visible = false;
                        this.Height -= lnHeight;
                        btSalir.BringToFront();
                    }
                }
                else
                {
                    this.Height -= lnHeight;
                    btSalir.BringToFront();
                }
                if (!string.IsNullOrEmpty(loAlliances._Alliance.telsoporte))
                {
                    ewlblTelSoporte.Text = "Soporte: " + loAlliances._Alliance.telsoporte;
                }
            
                if (!string.IsNullOrEmpty(loAlliances._Alliance.urlsoporte))
                {                    
                    lblLinkWebSoporte.Text = loAlliances._Alliance.urlsoporte;
                    // The default support link is cleared before adding the partner's URL, so the
                    // click handler opens only that URL.
                    lblLinkWebSoporte.Links.Clear();
                    lblLinkWebSoporte.Links.Add(0, 50, loAlliances._Alliance.urlsoporte);
                }

                // An active grace period marks the licence label with " *" in orange; the grid row
                // built earlier keeps the unmarked text.
                if (LICENCIAS._LicenciaCarenciaVigente)
                {
                    lblLicencia.Text = lblLicencia.Text.Trim() + " *";
                    lblLicencia.ForeColor = Color.Orange;
                }
            }
        }
        #endregion

        #region "Eventos"
        /// <summary>
        /// Salir de la pantalla
        /// </summary>
        private void btSalir_Click(object sender, EventArgs e)
        {
            // Closes whichever form contains this control.
            FindForm().Close();
        }

        /// <summary>
        /// Metodo para registrar el click del enlace de la web.
        /// </summary>
        private void lblLinkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Metodo para registrar el click del enlace de soporte.
        /// </summary>
        private void lblLinkWebSoporte_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        /// <summary>
        /// Metodo para registrar el click del enlace del EULA
        /// </summary>
        private void lblLinkEula_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This handler ignores the link data and shows the EULAS dialog modally.
            EULAS loFormulario = new EULAS();
            loFormulario.ShowDialog();
        }

        private void lblLinkAcuerdo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start(e.Link.LinkData.ToString());
        }

        #endregion
        #region "Eventos assitant desistaló"

        /// <summary>
        /// Runs the 4.8 installer through ValidaFramework48 and, if it reports an error, shows it.
        /// The "file not found" case is recognised by the message's starting text, so changing that
        /// wording in ValidaFramework48 would send it to the plain OK message. In that case the
        /// user is offered a download; Yes opens the web installer page.
        /// </summary>
        private void ewInstalarFamework_Click(object sender, EventArgs e)
        {
            using (ValidaFramework48 lo = new ValidaFramework48())
            {
                lo._InstallFrameWork48(true);

                if (!String.IsNullOrEmpty(lo._ErrorMessage))
                {
                    if (lo._ErrorMessage.StartsWith("No se ha encontrado el fichero de instalación"))
                    {
                        // Relabels the Yes and No buttons as "Descargar" and "Cancelar" for this
                        // message.
                        Dictionary<eBotonesMessagebox, string> loDictionary = new Dictionary<eBotonesMessagebox, string>()
                        {
                        { eBotonesMessagebox.Yes, "Descargar" },
                        { eBotonesMessagebox.No, "Cancelar" }
                        };

                        if (DialogResult.Yes == _MessageBox(lo._ErrorMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Yes, loDictionary))
                        {
                            Process.Start("https://dotnet.microsoft.com/en-us/download/dotnet-framework/thank-you/net48-web-installer");
                        }
                    }
                    else
                    {
                        _MessageBox(lo._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                    }
                }
            }
        }

        /// <summary>
        /// The refresh call is made before the update call, with the update type set to Acercade.
        /// </summary>
        private void ewActualizarSage50_Click(object sender, EventArgs e)
        {
            NuevaActualizacion lcActualizacion = new NuevaActualizacion
            {
                _TipoActualiza = NuevaActualizacion.eTipoActualiza.Acercade
            };

            lcActualizacion._OnRefresh();
            lcActualizacion._ActualizaSage50();
        }


        #endregion

        #region Codigo auto generado
        /// <summary>
        /// Disposes the designer container only when disposing managed resources, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The table layout gives the partner panel an auto-sized first row and the detail panel
        /// the remaining height, so hiding or shrinking the logo area changes the space left for
        /// the details.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAcercaDe));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewlabel6 = new brinoria.objetos.ewlabel();
            this.ewlabel5 = new brinoria.objetos.ewlabel();
            this.ewlabel4 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.lblLicencia = new brinoria.objetos.ewlabel();
            this.btSalir = new brinoria.objetos.ewbutton();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.lblVersion = new brinoria.objetos.ewlabel();
            this.lblLinkWeb = new System.Windows.Forms.LinkLabel();
            this.ewlblTelSoporte = new brinoria.objetos.ewlabel();
            this.lblLinkWebSoporte = new System.Windows.Forms.LinkLabel();
            this.lblUsuarios = new brinoria.objetos.ewlabel();
            this.lblUsuariosTpv = new brinoria.objetos.ewlabel();
            this.lblNumUsuarios = new brinoria.objetos.ewlabel();
            this.lblNumUsuariosTpv = new brinoria.objetos.ewlabel();
            this.lblLinkEula = new System.Windows.Forms.LinkLabel();
            this.lblLicenciaPruebas = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanelDetalle = new brinoria.objetos.ewpanel();
            this.ewgridDetalle = new brinoria.objetos.ewgrid();
            this.lblVersionModelos = new brinoria.objetos.ewlabel();
            this.ewlblModelos = new brinoria.objetos.ewlabel();
            this.lblVersionAnterior = new brinoria.objetos.ewlabel();
            this.ewpanelAlianza = new brinoria.objetos.ewpanel();
            this.ewImagenLogo = new brinoria.objetos.ewImagen();
            this.ewPanelTitulo = new brinoria.objetos.ewpanel();
            this.ewPictureTitulo = new brinoria.objetos.ewpicturebox();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewInstalarFamework = new brinoria.objetos.ewbutton();
            this.ewActualizarSage50 = new brinoria.objetos.ewbutton();
            this.lblLinkAcuerdo = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel.SuspendLayout();
            this.ewpanelDetalle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).BeginInit();
            this.ewpanelAlianza.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenLogo)).BeginInit();
            this.ewPanelTitulo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewPictureTitulo)).BeginInit();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(600, 341);
            this.btSalir1.Size = new System.Drawing.Size(99, 28);
            // 
            // ewlabel6
            // 
            this.ewlabel6._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel6._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel6.AutoSize = true;
            this.ewlabel6.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.ewlabel6.Location = new System.Drawing.Point(3, 237);
            this.ewlabel6.Name = "ewlabel6";
            this.ewlabel6.Size = new System.Drawing.Size(144, 17);
            this.ewlabel6.TabIndex = 16;
            this.ewlabel6.Text = "00000 Ciudad Ejemplo";
            // 
            // ewlabel5
            // 
            this.ewlabel5._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel5._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel5.AutoSize = true;
            this.ewlabel5.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.ewlabel5.Location = new System.Drawing.Point(3, 220);
            this.ewlabel5.Name = "ewlabel5";
            this.ewlabel5.Size = new System.Drawing.Size(181, 17);
            this.ewlabel5.TabIndex = 15;
            this.ewlabel5.Text = "Calle Ejemplo, 1";
            // 
            // ewlabel4
            // 
            this.ewlabel4._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel4._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel4.AutoSize = true;
            this.ewlabel4.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel4.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.ewlabel4.Location = new System.Drawing.Point(3, 203);
            this.ewlabel4.Name = "ewlabel4";
            this.ewlabel4.Size = new System.Drawing.Size(138, 17);
            this.ewlabel4.TabIndex = 14;
            this.ewlabel4.Text = "Edificio Ejemplo";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel3._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel3.AutoSize = true;
            this.ewlabel3.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.ewlabel3.Location = new System.Drawing.Point(3, 185);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(99, 17);
            this.ewlabel3.TabIndex = 13;
            this.ewlabel3.Text = "Empresa Ejemplo, S.L.";
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.ewlabel1.Location = new System.Drawing.Point(3, 8);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(110, 17);
            this.ewlabel1.TabIndex = 19;
            this.ewlabel1.Text = "Número de serie:";
            // 
            // lblLicencia
            // 
            this.lblLicencia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblLicencia._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblLicencia.AutoSize = true;
            this.lblLicencia.BackColor = System.Drawing.Color.Transparent;
            this.lblLicencia.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblLicencia.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.lblLicencia.Location = new System.Drawing.Point(117, 8);
            this.lblLicencia.Name = "lblLicencia";
            this.lblLicencia.Size = new System.Drawing.Size(88, 17);
            this.lblLicencia.TabIndex = 20;
            this.lblLicencia.Text = "XXXXXXXXXX";
            // 
            // btSalir
            // 
            this.btSalir._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir._Tooltip = "";
            this.btSalir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btSalir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btSalir.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btSalir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btSalir.ForeColor = System.Drawing.Color.White;
            this.btSalir.Location = new System.Drawing.Point(366, 548);
            this.btSalir.Name = "btSalir";
            this.btSalir.Size = new System.Drawing.Size(99, 28);
            this.btSalir.TabIndex = 23;
            this.btSalir.Text = "&Aceptar";
            this.btSalir.UseVisualStyleBackColor = false;
            this.btSalir.Click += new System.EventHandler(this.btSalir_Click);
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.BackColor = System.Drawing.Color.Transparent;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.ewlabel2.Location = new System.Drawing.Point(3, 28);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(54, 17);
            this.ewlabel2.TabIndex = 24;
            this.ewlabel2.Text = "Versión:";
            // 
            // lblVersion
            // 
            this.lblVersion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblVersion._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblVersion.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.lblVersion.Location = new System.Drawing.Point(62, 28);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(88, 17);
            this.lblVersion.TabIndex = 25;
            this.lblVersion.Text = "XXXXXXXXXX";
            // 
            // lblLinkWeb
            // 
            this.lblLinkWeb.AutoSize = true;
            this.lblLinkWeb.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkWeb.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkWeb.Location = new System.Drawing.Point(4, 286);
            this.lblLinkWeb.Name = "lblLinkWeb";
            this.lblLinkWeb.Size = new System.Drawing.Size(124, 17);
            this.lblLinkWeb.TabIndex = 27;
            this.lblLinkWeb.TabStop = true;
            this.lblLinkWeb.Text = "https://app.example";
            this.lblLinkWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLinkWeb_LinkClicked);
            // 
            // ewlblTelSoporte
            // 
            this.ewlblTelSoporte._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblTelSoporte._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlblTelSoporte.AutoSize = true;
            this.ewlblTelSoporte.BackColor = System.Drawing.Color.Transparent;
            this.ewlblTelSoporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblTelSoporte.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.ewlblTelSoporte.Location = new System.Drawing.Point(3, 269);
            this.ewlblTelSoporte.Name = "ewlblTelSoporte";
            this.ewlblTelSoporte.Size = new System.Drawing.Size(142, 17);
            this.ewlblTelSoporte.TabIndex = 29;
            this.ewlblTelSoporte.Text = "Soporte: 000 000 000 -";
            // 
            // lblLinkWebSoporte
            // 
            this.lblLinkWebSoporte.AutoSize = true;
            this.lblLinkWebSoporte.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkWebSoporte.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkWebSoporte.Location = new System.Drawing.Point(151, 269);
            this.lblLinkWebSoporte.Name = "lblLinkWebSoporte";
            this.lblLinkWebSoporte.Size = new System.Drawing.Size(123, 17);
            this.lblLinkWebSoporte.TabIndex = 30;
            this.lblLinkWebSoporte.TabStop = true;
            this.lblLinkWebSoporte.Text = "Centro de Recursos";
            this.lblLinkWebSoporte.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLinkWebSoporte_LinkClicked);
            // 
            // lblUsuarios
            // 
            this.lblUsuarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUsuarios._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblUsuarios.AutoSize = true;
            this.lblUsuarios.BackColor = System.Drawing.Color.Transparent;
            this.lblUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUsuarios.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.lblUsuarios.Location = new System.Drawing.Point(4, 68);
            this.lblUsuarios.Name = "lblUsuarios";
            this.lblUsuarios.Size = new System.Drawing.Size(62, 17);
            this.lblUsuarios.TabIndex = 31;
            this.lblUsuarios.Text = "Usuarios:";
            // 
            // lblUsuariosTpv
            // 
            this.lblUsuariosTpv._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblUsuariosTpv._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblUsuariosTpv.AutoSize = true;
            this.lblUsuariosTpv.BackColor = System.Drawing.Color.Transparent;
            this.lblUsuariosTpv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblUsuariosTpv.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.lblUsuariosTpv.Location = new System.Drawing.Point(4, 88);
            this.lblUsuariosTpv.Name = "lblUsuariosTpv";
            this.lblUsuariosTpv.Size = new System.Drawing.Size(152, 17);
            this.lblUsuariosTpv.TabIndex = 32;
            this.lblUsuariosTpv.Text = "Usuarios Sage Tpv Extra:";
            this.lblUsuariosTpv.Visible = false;
            // 
            // lblNumUsuarios
            // 
            this.lblNumUsuarios._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumUsuarios._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblNumUsuarios.AutoSize = true;
            this.lblNumUsuarios.BackColor = System.Drawing.Color.Transparent;
            this.lblNumUsuarios.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumUsuarios.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.lblNumUsuarios.Location = new System.Drawing.Point(70, 68);
            this.lblNumUsuarios.Name = "lblNumUsuarios";
            this.lblNumUsuarios.Size = new System.Drawing.Size(15, 17);
            this.lblNumUsuarios.TabIndex = 33;
            this.lblNumUsuarios.Text = "0";
            // 
            // lblNumUsuariosTpv
            // 
            this.lblNumUsuariosTpv._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNumUsuariosTpv._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblNumUsuariosTpv.AutoSize = true;
            this.lblNumUsuariosTpv.BackColor = System.Drawing.Color.Transparent;
            this.lblNumUsuariosTpv.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNumUsuariosTpv.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.lblNumUsuariosTpv.Location = new System.Drawing.Point(163, 88);
            this.lblNumUsuariosTpv.Name = "lblNumUsuariosTpv";
            this.lblNumUsuariosTpv.Size = new System.Drawing.Size(15, 17);
            this.lblNumUsuariosTpv.TabIndex = 34;
            this.lblNumUsuariosTpv.Text = "0";
            this.lblNumUsuariosTpv.Visible = false;
            // 
            // lblLinkEula
            // 
            this.lblLinkEula.AutoSize = true;
            this.lblLinkEula.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkEula.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkEula.Location = new System.Drawing.Point(4, 305);
            this.lblLinkEula.Name = "lblLinkEula";
            this.lblLinkEula.Size = new System.Drawing.Size(248, 17);
            this.lblLinkEula.TabIndex = 36;
            this.lblLinkEula.TabStop = true;
            this.lblLinkEula.Text = "Ver los términos de la licencia de usuario";
            this.lblLinkEula.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLinkEula_LinkClicked);
            // 
            // lblLicenciaPruebas
            // 
            this.lblLicenciaPruebas._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblLicenciaPruebas._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblLicenciaPruebas.BackColor = System.Drawing.Color.Red;
            this.lblLicenciaPruebas.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLicenciaPruebas.ForeColor = System.Drawing.Color.White;
            this.lblLicenciaPruebas.Location = new System.Drawing.Point(3, 169);
            this.lblLicenciaPruebas.Name = "lblLicenciaPruebas";
            this.lblLicenciaPruebas.Padding = new System.Windows.Forms.Padding(2);
            this.lblLicenciaPruebas.Size = new System.Drawing.Size(381, 50);
            this.lblLicenciaPruebas.TabIndex = 31;
            this.lblLicenciaPruebas.Text = "Licencia interna para uso exclusivo de Sage. Prohibida su comercialización (Beta " +
    "no estable) ";
            this.lblLicenciaPruebas.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLicenciaPruebas.Visible = false;
            // 
            // ewtablelayoutpanel
            // 
            this.ewtablelayoutpanel.BackColor = System.Drawing.Color.Transparent;
            this.ewtablelayoutpanel.ColumnCount = 1;
            this.ewtablelayoutpanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelDetalle, 0, 1);
            this.ewtablelayoutpanel.Controls.Add(this.ewpanelAlianza, 0, 0);
            this.ewtablelayoutpanel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewtablelayoutpanel.Location = new System.Drawing.Point(45, 55);
            this.ewtablelayoutpanel.Name = "ewtablelayoutpanel";
            this.ewtablelayoutpanel.RowCount = 2;
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel.Size = new System.Drawing.Size(392, 487);
            this.ewtablelayoutpanel.TabIndex = 37;
            // 
            // ewpanelDetalle
            // 
            this.ewpanelDetalle.Controls.Add(this.lblLinkAcuerdo);
            this.ewpanelDetalle.Controls.Add(this.ewgridDetalle);
            this.ewpanelDetalle.Controls.Add(this.lblVersionModelos);
            this.ewpanelDetalle.Controls.Add(this.ewlblModelos);
            this.ewpanelDetalle.Controls.Add(this.ewlabel1);
            this.ewpanelDetalle.Controls.Add(this.lblLinkEula);
            this.ewpanelDetalle.Controls.Add(this.ewlabel3);
            this.ewpanelDetalle.Controls.Add(this.lblLicenciaPruebas);
            this.ewpanelDetalle.Controls.Add(this.lblNumUsuariosTpv);
            this.ewpanelDetalle.Controls.Add(this.ewlabel4);
            this.ewpanelDetalle.Controls.Add(this.lblNumUsuarios);
            this.ewpanelDetalle.Controls.Add(this.ewlabel5);
            this.ewpanelDetalle.Controls.Add(this.lblUsuariosTpv);
            this.ewpanelDetalle.Controls.Add(this.ewlabel6);
            this.ewpanelDetalle.Controls.Add(this.lblUsuarios);
            this.ewpanelDetalle.Controls.Add(this.lblLicencia);
            this.ewpanelDetalle.Controls.Add(this.lblLinkWebSoporte);
            this.ewpanelDetalle.Controls.Add(this.ewlabel2);
            this.ewpanelDetalle.Controls.Add(this.ewlblTelSoporte);
            this.ewpanelDetalle.Controls.Add(this.lblVersion);
            this.ewpanelDetalle.Controls.Add(this.lblVersionAnterior);
            this.ewpanelDetalle.Controls.Add(this.lblLinkWeb);
            this.ewpanelDetalle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDetalle.Location = new System.Drawing.Point(3, 141);
            this.ewpanelDetalle.Name = "ewpanelDetalle";
            this.ewpanelDetalle.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.ewpanelDetalle.Size = new System.Drawing.Size(386, 343);
            this.ewpanelDetalle.TabIndex = 0;
            // 
            // ewgridDetalle
            // 
            this.ewgridDetalle._BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle._DescripcionError = "No es posible guardar configuraciones por usuario en los grids.";
            this.ewgridDetalle._DescripcionOpcional = null;
            this.ewgridDetalle._EditMode = false;
            this.ewgridDetalle._EsOpcionalConfigUser = false;
            this.ewgridDetalle._PermitirConfigUser = false;
            this.ewgridDetalle._UsuarioPermiteConfigUser = false;
            this.ewgridDetalle.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridDetalle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            dataGridViewCellStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDetalle.DefaultCellStyle = dataGridViewCellStyle;
            this.ewgridDetalle.EnableHeadersVisualStyles = false;
            this.ewgridDetalle.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridDetalle.Location = new System.Drawing.Point(3, 0);
            this.ewgridDetalle.Name = "ewgridDetalle";
            this.ewgridDetalle.RowHeadersVisible = false;
            this.ewgridDetalle.RowHeadersWidth = 35;
            this.ewgridDetalle.Size = new System.Drawing.Size(381, 169);
            this.ewgridDetalle.TabIndex = 39;
            // 
            // lblVersionModelos
            // 
            this.lblVersionModelos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblVersionModelos._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblVersionModelos.AutoSize = true;
            this.lblVersionModelos.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionModelos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblVersionModelos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.lblVersionModelos.Location = new System.Drawing.Point(191, 48);
            this.lblVersionModelos.Name = "lblVersionModelos";
            this.lblVersionModelos.Size = new System.Drawing.Size(184, 17);
            this.lblVersionModelos.TabIndex = 38;
            this.lblVersionModelos.Text = "XXXXXXXXXXXXXXXXXXXXXX";
            // 
            // ewlblModelos
            // 
            this.ewlblModelos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblModelos._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlblModelos.AutoSize = true;
            this.ewlblModelos.BackColor = System.Drawing.Color.Transparent;
            this.ewlblModelos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblModelos.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.ewlblModelos.Location = new System.Drawing.Point(3, 48);
            this.ewlblModelos.Name = "ewlblModelos";
            this.ewlblModelos.Size = new System.Drawing.Size(182, 17);
            this.ewlblModelos.TabIndex = 37;
            this.ewlblModelos.Text = "Versión modelos fiscales IGIC:";
            // 
            // lblVersionAnterior
            // 
            this.lblVersionAnterior._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblVersionAnterior._PropiedadesDeEstilos._AplicarEstilos = false;
            this.lblVersionAnterior.AutoSize = true;
            this.lblVersionAnterior.BackColor = System.Drawing.Color.Transparent;
            this.lblVersionAnterior.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblVersionAnterior.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(139)))), ((int)(((byte)(139)))), ((int)(((byte)(139)))));
            this.lblVersionAnterior.Location = new System.Drawing.Point(162, 28);
            this.lblVersionAnterior.Name = "lblVersionAnterior";
            this.lblVersionAnterior.Size = new System.Drawing.Size(88, 17);
            this.lblVersionAnterior.TabIndex = 43;
            this.lblVersionAnterior.Text = "XXXXXXXXXX";
            // 
            // ewpanelAlianza
            // 
            this.ewpanelAlianza.AutoSize = true;
            this.ewpanelAlianza.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelAlianza.Controls.Add(this.ewImagenLogo);
            this.ewpanelAlianza.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanelAlianza.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelAlianza.Location = new System.Drawing.Point(3, 3);
            this.ewpanelAlianza.Name = "ewpanelAlianza";
            this.ewpanelAlianza.Size = new System.Drawing.Size(386, 132);
            this.ewpanelAlianza.TabIndex = 1;
            // 
            // ewImagenLogo
            // 
            this.ewImagenLogo.Location = new System.Drawing.Point(2, 3);
            this.ewImagenLogo.Name = "ewImagenLogo";
            this.ewImagenLogo.Size = new System.Drawing.Size(366, 126);
            this.ewImagenLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ewImagenLogo.TabIndex = 1;
            this.ewImagenLogo.TabStop = false;
            // 
            // ewPanelTitulo
            // 
            this.ewPanelTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTitulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewPanelTitulo.BackColor = System.Drawing.Color.Black;
            this.ewPanelTitulo.Controls.Add(this.ewPictureTitulo);
            this.ewPanelTitulo.Controls.Add(this.ewLabelTitulo);
            this.ewPanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTitulo.Name = "ewPanelTitulo";
            this.ewPanelTitulo.Size = new System.Drawing.Size(482, 44);
            this.ewPanelTitulo.TabIndex = 38;
            // 
            // ewPictureTitulo
            // 
            this.ewPictureTitulo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPictureTitulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPictureTitulo.Location = new System.Drawing.Point(424, 10);
            this.ewPictureTitulo.Name = "ewPictureTitulo";
            this.ewPictureTitulo.Size = new System.Drawing.Size(43, 24);
            this.ewPictureTitulo.TabIndex = 0;
            this.ewPictureTitulo.TabStop = false;
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.ewLabelTitulo.BackColor = System.Drawing.Color.Black;
            this.ewLabelTitulo.Dock = System.Windows.Forms.DockStyle.Left;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Sage UI", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.ewLabelTitulo.ForeColor = System.Drawing.Color.White;
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Padding = new System.Windows.Forms.Padding(12, 0, 0, 4);
            this.ewLabelTitulo.Size = new System.Drawing.Size(383, 44);
            this.ewLabelTitulo.TabIndex = 1;
            this.ewLabelTitulo.Text = "Sage 50";
            this.ewLabelTitulo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ewInstalarFamework
            // 
            this.ewInstalarFamework._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewInstalarFamework._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewInstalarFamework._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewInstalarFamework._Tooltip = "";
            this.ewInstalarFamework.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewInstalarFamework.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewInstalarFamework.Location = new System.Drawing.Point(205, 548);
            this.ewInstalarFamework.Name = "ewInstalarFamework";
            this.ewInstalarFamework.Size = new System.Drawing.Size(157, 28);
            this.ewInstalarFamework.TabIndex = 39;
            this.ewInstalarFamework.Text = "Instalar .Net Framework 4.8";
            this.ewInstalarFamework.UseVisualStyleBackColor = true;
            this.ewInstalarFamework.Visible = false;
            this.ewInstalarFamework.Click += new System.EventHandler(this.ewInstalarFamework_Click);
            // 
            // ewActualizarSage50
            // 
            this.ewActualizarSage50._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewActualizarSage50._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewActualizarSage50._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewActualizarSage50._Tooltip = "";
            this.ewActualizarSage50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ewActualizarSage50.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewActualizarSage50.Location = new System.Drawing.Point(45, 548);
            this.ewActualizarSage50.Name = "ewActualizarSage50";
            this.ewActualizarSage50.Size = new System.Drawing.Size(157, 28);
            this.ewActualizarSage50.TabIndex = 40;
            this.ewActualizarSage50.Text = "Actualizar Sage 50";
            this.ewActualizarSage50.UseVisualStyleBackColor = true;
            this.ewActualizarSage50.Click += new System.EventHandler(this.ewActualizarSage50_Click);
            // 
            // lblLinkAcuerdo
            // 
            this.lblLinkAcuerdo.AutoSize = true;
            this.lblLinkAcuerdo.BackColor = System.Drawing.Color.Transparent;
            this.lblLinkAcuerdo.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLinkAcuerdo.Location = new System.Drawing.Point(4, 324);
            this.lblLinkAcuerdo.Name = "lblLinkAcuerdo";
            this.lblLinkAcuerdo.Size = new System.Drawing.Size(347, 17);
            this.lblLinkAcuerdo.TabIndex = 47;
            this.lblLinkAcuerdo.TabStop = true;
            this.lblLinkAcuerdo.Text = "Declaración responsable del sistema";
            this.lblLinkAcuerdo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblLinkAcuerdo_LinkClicked);
            // 
            // frmAcercaDe
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(482, 586);
            this.Controls.Add(this.ewActualizarSage50);
            this.Controls.Add(this.ewInstalarFamework);
            this.Controls.Add(this.ewPanelTitulo);
            this.Controls.Add(this.ewtablelayoutpanel);
            this.Controls.Add(this.btSalir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAcercaDe";
            this.Text = "Acerca de";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btSalir, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel, 0);
            this.Controls.SetChildIndex(this.ewPanelTitulo, 0);
            this.Controls.SetChildIndex(this.ewInstalarFamework, 0);
            this.Controls.SetChildIndex(this.ewActualizarSage50, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel.ResumeLayout(false);
            this.ewtablelayoutpanel.PerformLayout();
            this.ewpanelDetalle.ResumeLayout(false);
            this.ewpanelDetalle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDetalle)).EndInit();
            this.ewpanelAlianza.ResumeLayout(false);
            this.ewpanelAlianza.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ewImagenLogo)).EndInit();
            this.ewPanelTitulo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ewPictureTitulo)).EndInit();
            this.ResumeLayout(false);

        }
        private ewlabel ewlabel6;
        private ewlabel ewlabel5;
        private ewlabel ewlabel4;
        private ewlabel ewlabel3;
        private ewlabel ewlabel1;
        /// <summary>
        /// Its text is set in the constructor and is copied into the grid's licence row.
        /// </summary>
        private ewlabel lblLicencia;
        private ewbutton btSalir;
        private ewlabel ewlabel2;
        /// <summary>
        /// MontarGrid, _MIDPLibraries and LineaVersionAnterior all read this label's text as the
        /// current version.
        /// </summary>
        private ewlabel lblVersion;
        private System.Windows.Forms.LinkLabel lblLinkWeb;
        private ewlabel ewlblTelSoporte;
        private System.Windows.Forms.LinkLabel lblLinkWebSoporte;
        private ewlabel lblUsuarios;
        private ewlabel lblUsuariosTpv;
        private ewlabel lblNumUsuarios;
        private ewlabel lblNumUsuariosTpv;
        /// <summary>
        /// Hidden by default; RevisarMensajeLicenciaPruebas fills and shows it only for test
        /// licences.
        /// </summary>
        private ewlabel lblLicenciaPruebas;
        private System.Windows.Forms.LinkLabel lblLinkEula;
        private ewtablelayoutpanel ewtablelayoutpanel;
        private ewpanel ewpanelDetalle;
        /// <summary>
        /// Its height is the amount the form shrinks when no partner logo is shown.
        /// </summary>
        private ewpanel ewpanelAlianza;
        private ewImagen ewImagenLogo;
        private ewlabel lblVersionModelos;
        private ewlabel ewlblModelos;
        /// <summary>
        /// Bound to the table built in MontarGrid; its height is reduced by 24 for each optional
        /// row that is left out.
        /// </summary>
        private ewgrid ewgridDetalle;
        private ewpanel ewPanelTitulo;
        private ewpicturebox ewPictureTitulo;
        private ewlabel ewLabelTitulo;
        private ewlabel lblVersionAnterior;
        /// <summary>
        /// Visible only when the detected framework version does not start with "4.8".
        /// </summary>
        private ewbutton ewInstalarFamework;
        private ewbutton ewActualizarSage50;
        private System.Windows.Forms.LinkLabel lblLinkAcuerdo;
        #endregion
    }
}
