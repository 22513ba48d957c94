using System;
using System.Windows.Forms;

namespace Sage.Zip.Forms
{
    /// <summary>
    /// Diálogo de progreso de SageZip: one step per file handed to Progress, from 0 up to the
    /// given maximum, and a button that marks the run as cancelled. SageZip checks Cancelled
    /// itself, stops and closes the window; the window has no close box of its own.
    /// </summary>
    public class FormProgress : Form
    {
        private Label labelTexto;
        private Label labelArchivo;
        private ProgressBar progressBar;
        private Button buttonCancelar;
        private bool _cancelled = false;
        private int _step = 0;

        public FormProgress(string title, string text, int maximum)
        {
            InitializeComponent();
            this.Text = title;
            this.labelTexto.Text = text;
            this.progressBar.Maximum = maximum;
        }

        public bool Cancelled
        {
            get { return _cancelled; }
        }

        /// <summary>
        /// Shows the file being handled and moves the bar one step. A file reported twice (done,
        /// then failed) would pass the maximum, so the bar stops there.
        /// </summary>
        public void Progress(string fileName)
        {
            this.labelArchivo.Text = fileName;
            this.progressBar.Value = Math.Min(_step, this.progressBar.Maximum);
            _step++;
        }

        private void buttonCancelar_Click(object sender, EventArgs e)
        {
            _cancelled = true;
        }

        private void InitializeComponent()
        {
            this.labelTexto = new System.Windows.Forms.Label();
            this.labelArchivo = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.buttonCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTexto
            // 
            this.labelTexto.AutoEllipsis = true;
            this.labelTexto.Location = new System.Drawing.Point(12, 9);
            this.labelTexto.Name = "labelTexto";
            this.labelTexto.Size = new System.Drawing.Size(400, 18);
            this.labelTexto.TabIndex = 0;
            // 
            // labelArchivo
            // 
            this.labelArchivo.AutoEllipsis = true;
            this.labelArchivo.Location = new System.Drawing.Point(12, 30);
            this.labelArchivo.Name = "labelArchivo";
            this.labelArchivo.Size = new System.Drawing.Size(400, 18);
            this.labelArchivo.TabIndex = 1;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(12, 54);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(400, 20);
            this.progressBar.TabIndex = 2;
            // 
            // buttonCancelar
            // 
            this.buttonCancelar.Location = new System.Drawing.Point(337, 84);
            this.buttonCancelar.Name = "buttonCancelar";
            this.buttonCancelar.Size = new System.Drawing.Size(75, 23);
            this.buttonCancelar.TabIndex = 3;
            this.buttonCancelar.Text = "Cancelar";
            this.buttonCancelar.Click += new System.EventHandler(this.buttonCancelar_Click);
            // 
            // FormProgress
            // 
            this.ClientSize = new System.Drawing.Size(424, 117);
            this.ControlBox = false;
            this.Controls.Add(this.labelTexto);
            this.Controls.Add(this.labelArchivo);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonCancelar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
    }
}
