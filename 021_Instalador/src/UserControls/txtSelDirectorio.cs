/*
 * Folder picker: a text box for the path plus a button that opens a folder browser. A path chosen
 * in the dialog goes through _Text, which trims it, writes the box and raises
 * _Evento_Seleccion_Realizada; leaving the box raises the same event for typed paths. After a
 * dialog pick, the box's first data binding, if there is one, is pushed to its source. The dialog
 * runs either modally on the UI thread or, with _UseNewThread, on a separate STA thread.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Instalador.Clases;
using System.Threading;
using System.Diagnostics;

namespace Instalador.UserControls
{
    public partial class txtSelDirectorio : UserControl
    {
        #region "Variables privadas"

        /// <summary>
        /// Reused across clicks, so it reopens at the last chosen folder.
        /// </summary>
        private FolderBrowserDialog _FolderBrowserDialog = new FolderBrowserDialog();
        #endregion
        #region "--Propiedades"
        private string _cTitulo = "";
        [Localizable(true), DefaultValue(""), Category("Varios"), Description("Título para folderdialog"), BindableAttribute(false), Browsable(true)]
        public string _Titulo
        {
            get { return this._cTitulo; }
            set { this._cTitulo = value; }

        }
        private bool _lUseNewThread;
        [DisplayName("_UseNewThread"), Localizable(false), DefaultValue(false), Browsable(false)]
        public bool _UseNewThread
        {
            get { return this._lUseNewThread; }
            set { this._lUseNewThread = value; }
        }

        [Localizable(false), DisplayName("Text"), DefaultValue(""), Browsable(false)]
        public string _Text
        {
            get { return this.txtPath.Text; }
            set
            {
                // Null or empty becomes an empty string, and the event is raised even when the
                // text did not change.
                string cText = !string.IsNullOrEmpty(value) ? value.Trim() : string.Empty;
                this.txtPath.Text = cText;
                this.Lanzar_Evento_Seleccion_Realizada();
            }
        }
        #endregion

        #region "--Delegados"

        public delegate void Delegar_Seleccion_Realizada(object sender, string tcRuta);
        public event Delegar_Seleccion_Realizada _Evento_Seleccion_Realizada = null;

        #endregion

        public txtSelDirectorio()
        {
            InitializeComponent();
        }
        private void Lanzar_Evento_Seleccion_Realizada()
        {
            if (this._Evento_Seleccion_Realizada != null)
            {
                this._Evento_Seleccion_Realizada(this, this.txtPath.Text);
            }
        }
        private void btSel_Click(object sender, EventArgs e)
        {
            // Only an existing directory is preloaded; otherwise the dialog keeps its previous
            // SelectedPath.
            if (!string.IsNullOrEmpty(this.txtPath.Text) && System.IO.Directory.Exists(this.txtPath.Text))
            {
                this._FolderBrowserDialog.SelectedPath = this.txtPath.Text;
            }
            if (!this._UseNewThread)
            {
                this._FolderBrowserDialog.Description = this._Titulo;
                if (this._FolderBrowserDialog.ShowDialog() == DialogResult.OK)
                {

                    // Tag keeps the text that was in the box before this pick.
                    this.txtPath.Tag = this.txtPath.Text;
                    this._Text = this._FolderBrowserDialog.SelectedPath;
                    if (this.txtPath.DataBindings.Count > 0)
                    {
                        // Writes the new path to the bound source now, instead of waiting for the
                        // box to validate.
                        this.txtPath.DataBindings[0].WriteValue();
                    }
                }
            }
            else
            {
                if (Debugger.IsAttached)
                {
                    Functions._MessageBox("En modo debug no se puede abrir el browserdialog, solamente funciona desde ejecutable, introduce la ruta manualmente.", "Actualización", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                string selectedPath = string.Empty;
                // This dialog is created fresh, so it gets neither _Titulo nor the preloaded path;
                // selectedPath is captured by the lambda and stays empty on Cancel.
                Thread thread = new Thread((ThreadStart)(() =>
                {
                    FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
                    folderBrowserDialog.RootFolder = Environment.SpecialFolder.MyComputer;
                    folderBrowserDialog.ShowNewFolderButton = true;
                    if (folderBrowserDialog.ShowDialog() == DialogResult.Cancel)
                        return;

                    selectedPath = folderBrowserDialog.SelectedPath;

                }));
                // The folder dialog needs a single-threaded apartment, and Join blocks the UI
                // thread until the dialog closes, so selectedPath is final before it is read.
                thread.SetApartmentState(ApartmentState.STA);
                thread.Start();
                thread.Join();

                if (!string.IsNullOrWhiteSpace(selectedPath))
                {
                    // In this branch Tag receives the new path, not the previous text.
                    this.txtPath.Tag = (string.Format("{0}", (object)(this.txtPath.Text = selectedPath)));
                    // Updating the shared dialog lets a later non-thread pick start at this
                    // folder.
                    _FolderBrowserDialog.SelectedPath = selectedPath;
                    this._Text = this._FolderBrowserDialog.SelectedPath;
                    if (this.txtPath.DataBindings.Count > 0)
                    {
                        this.txtPath.DataBindings[0].WriteValue();
                    }
                }
            }

        }



        private void txtPath_Leave(object sender, EventArgs e)
        {
            this.Lanzar_Evento_Seleccion_Realizada();

        }
    }
}
