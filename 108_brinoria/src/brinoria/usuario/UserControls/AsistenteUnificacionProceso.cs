/*
 * Runs a user unification step from a wizard page and shows its progress and log. The host must
 * assign _negocioUnificacion, then call Events so progress messages from that object are appended
 * to the log box (marshalled to the UI thread if needed). Ejecutar passes the wizard type down,
 * runs the process, reveals the log file path, and can then open the new-user wizard. Clicking the
 * path opens the file, or its folder on right-click.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using brinoria.enumerations;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.usuario.Clases;
using brinoria.usuario.Forms;

namespace brinoria.usuario.UserControls
{
    public partial class AsistenteUnificacionProceso : UserControl
    {

        /// <summary>
        /// Must be assigned before Ejecutar, Events or a click on the log path, since each
        /// dereferences it.
        /// </summary>
        internal UnificacionUsuarios _negocioUnificacion;

        internal eTipoAsistenteUnificacion _TipoAsistente = eTipoAsistenteUnificacion.AsistenteUnificacion;

        public string LogFile { get; set; }

        #region Constructor + Variables

        /// <summary>
        /// Mirrors the checkbox; set only in chNuevoUsuario_Click and reset in _Load.
        /// </summary>
        private bool lbAsistenteNuevoUsuario;
        public AsistenteUnificacionProceso()
        {
            InitializeComponent();
            _Load();
        }

        #endregion


        #region Metodos

        private void _Load()
        {
            lblFicheroRegistro.Visible = false;
            lblFileLog.Visible = false;
            lbAsistenteNuevoUsuario = false;
        }


        #region Ejecutar

        public bool Ejecutar()
        {
            bool lbResultado = true;

            Refresh();

            // Set before running so the process sees the current wizard type.
            _negocioUnificacion._TipoAsistente = _TipoAsistente;

            _negocioUnificacion.Ejecutar();

            //Activo cajetin resultado log
            ewtextLog.Enabled = true;
            ewtextLog.ScrollBars = ScrollBars.Vertical;
            ewtextLog.ScrollToCaret();

            // Reads LogFile after Ejecutar returns, so the label shows the path the run produced.
            MethodInvoker logFile = () =>
            {
                // Running on the UI thread
                lblFicheroRegistro.Visible = true;
                lblFileLog.Visible = true;
                lblFileLog.Text = _negocioUnificacion.LogFile;
            };
            // Must be on the UI thread if we've got this far
            if (lblFicheroRegistro.InvokeRequired)
            {
                lblFicheroRegistro.Invoke(logFile);
            }
            else
            {
                logFile();
            }

            // The new-user dialog opens only after the process and the log display are done.
            if (lbAsistenteNuevoUsuario)
            {
               var tfAsistenteNuevoUsuario = new frmAsistenteNuevoUsuario();
               tfAsistenteNuevoUsuario.ShowDialog();
            }

            

            return lbResultado;
        }

        #endregion

        /// <summary>
        /// Removing before adding keeps exactly one subscription, even if Events is called
        /// repeatedly.
        /// </summary>
        public void Events(){
            _negocioUnificacion._Mostrar_Progreso_Async -= new UnificacionUsuarios._Mostrar_Progreso(Evento_Registrar_Progreso_Async);
            _negocioUnificacion._Mostrar_Progreso_Async += new UnificacionUsuarios._Mostrar_Progreso(Evento_Registrar_Progreso_Async);
        }

        public void ChangeControls(bool lbVisible)
        {
            lblUnifica.Visible = lbVisible;
            lblUnifica2.Visible = lbVisible;
            chNuevoUsuario.Visible = lbVisible;
        }



        #endregion

        #region Eventos

        private void Evento_Registrar_Progreso_Async(string message)
        {
            // Any exception from appending is discarded, so it never reaches the object raising
            // the event.
            try
            {
                this.AddLogText(message);
            }
            catch (Exception)
            {
            }
        }

        private void lblFileLog_Click(object sender, EventArgs e)
        {
            this.OpenFileFolderLog(e, _negocioUnificacion.LogFile);
        }
        #endregion


        #region Privados

        private void OpenFileFolderLog(EventArgs e, string tcFile)
        {
            // Obtenemos el mouse state
            if (e != null)
            {
                var args = e as System.Windows.Forms.MouseEventArgs;
                // A right-click opens the log's folder; any other click, or args without mouse
                // data, opens the file.
                if (args != null && args.Button == MouseButtons.Right)
                {
                    OpenExplorerFolder(Path.GetDirectoryName(tcFile));
                    return;
                }
            }

            // Abrimos el fichero
            OpenExplorerFile(tcFile);
        }

        private void OpenExplorerFile(string tcFile)
        {
            // Empty or whitespace paths are ignored; otherwise the file opens in Notepad.
            if (!string.IsNullOrWhiteSpace(tcFile))
                Process.Start(new ProcessStartInfo("notepad.exe", tcFile));
        }

        private void OpenExplorerFolder(string tcDir)
        {
            // The folder is opened only if it exists on disk.
            if (!string.IsNullOrWhiteSpace(tcDir) && Directory.Exists(tcDir))
                Process.Start(tcDir);
        }



        private void AddLogText(string text)
        {
            MethodInvoker invoke_AppendText = () =>
            {
                // Running on the UI thread
                ewtextLog.AppendText(text + Environment.NewLine);
                // Moving the caret to the end with no selection keeps the newest line in view.
                ewtextLog.SelectionStart = ewtextLog.Text.Length;
                ewtextLog.SelectionLength = 0;
            };
            // Must be on the UI thread if we've got this far
            if (ewtextLog.InvokeRequired)
            {
                // Invoke blocks the calling thread until the UI thread has appended the text.
                ewtextLog.Invoke(invoke_AppendText);
            }
            else
            {
                invoke_AppendText();
            }
        }
        #endregion

        private void chNuevoUsuario_Click(object sender, EventArgs e)
        {
            lbAsistenteNuevoUsuario = chNuevoUsuario.Checked;
        }
    }
}
