using System;
using System.IO;
using System.Windows.Forms;

namespace Sage.Zip.Forms
{
    /// <summary>
    /// Asks what to do when an entry being extracted meets an existing file: replace it, keep the
    /// existing file under another name (RenamedFile) before skipping the entry, or skip it.
    /// Closing the window skips.
    /// </summary>
    public class FormOverwrite : Form
    {
        public enum Actions
        {
            Skip,
            Replace,
            Copy
        }

        private Actions _action = Actions.Skip;
        private Label labelMensaje;
        private TextBox textBoxRenamedFile;
        private Button buttonReemplazar;
        private Button buttonCopiar;
        private Button buttonOmitir;

        public FormOverwrite(string fileName)
        {
            InitializeComponent();
            this.labelMensaje.Text = string.Format("El archivo {0} ya existe. ¿Desea reemplazarlo por el del zip?", fileName);
            // The proposed name for the kept copy sits beside the existing file, e.g.
            // C:\datos\a.txt gives C:\datos\a (copia).txt.
            this.textBoxRenamedFile.Text = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + " (copia)" + Path.GetExtension(fileName));
        }

        public Actions Action
        {
            get { return _action; }
        }

        public string RenamedFile
        {
            get { return this.textBoxRenamedFile.Text; }
        }

        private void buttonReemplazar_Click(object sender, EventArgs e)
        {
            _action = Actions.Replace;
            Close();
        }

        private void buttonCopiar_Click(object sender, EventArgs e)
        {
            _action = Actions.Copy;
            Close();
        }

        private void buttonOmitir_Click(object sender, EventArgs e)
        {
            _action = Actions.Skip;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMensaje = new System.Windows.Forms.Label();
            this.textBoxRenamedFile = new System.Windows.Forms.TextBox();
            this.buttonReemplazar = new System.Windows.Forms.Button();
            this.buttonCopiar = new System.Windows.Forms.Button();
            this.buttonOmitir = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMensaje
            // 
            this.labelMensaje.Location = new System.Drawing.Point(12, 9);
            this.labelMensaje.Name = "labelMensaje";
            this.labelMensaje.Size = new System.Drawing.Size(420, 48);
            this.labelMensaje.TabIndex = 0;
            // 
            // textBoxRenamedFile
            // 
            this.textBoxRenamedFile.Location = new System.Drawing.Point(12, 62);
            this.textBoxRenamedFile.Name = "textBoxRenamedFile";
            this.textBoxRenamedFile.Size = new System.Drawing.Size(420, 20);
            this.textBoxRenamedFile.TabIndex = 1;
            // 
            // buttonReemplazar
            // 
            this.buttonReemplazar.Location = new System.Drawing.Point(150, 92);
            this.buttonReemplazar.Name = "buttonReemplazar";
            this.buttonReemplazar.Size = new System.Drawing.Size(90, 23);
            this.buttonReemplazar.TabIndex = 2;
            this.buttonReemplazar.Text = "Reemplazar";
            this.buttonReemplazar.Click += new System.EventHandler(this.buttonReemplazar_Click);
            // 
            // buttonCopiar
            // 
            this.buttonCopiar.Location = new System.Drawing.Point(246, 92);
            this.buttonCopiar.Name = "buttonCopiar";
            this.buttonCopiar.Size = new System.Drawing.Size(90, 23);
            this.buttonCopiar.TabIndex = 3;
            this.buttonCopiar.Text = "Conservar copia";
            this.buttonCopiar.Click += new System.EventHandler(this.buttonCopiar_Click);
            // 
            // buttonOmitir
            // 
            this.buttonOmitir.Location = new System.Drawing.Point(342, 92);
            this.buttonOmitir.Name = "buttonOmitir";
            this.buttonOmitir.Size = new System.Drawing.Size(90, 23);
            this.buttonOmitir.TabIndex = 4;
            this.buttonOmitir.Text = "Omitir";
            this.buttonOmitir.Click += new System.EventHandler(this.buttonOmitir_Click);
            // 
            // FormOverwrite
            // 
            this.CancelButton = this.buttonOmitir;
            this.ClientSize = new System.Drawing.Size(444, 127);
            this.Controls.Add(this.labelMensaje);
            this.Controls.Add(this.textBoxRenamedFile);
            this.Controls.Add(this.buttonReemplazar);
            this.Controls.Add(this.buttonCopiar);
            this.Controls.Add(this.buttonOmitir);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormOverwrite";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reemplazar archivo";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
