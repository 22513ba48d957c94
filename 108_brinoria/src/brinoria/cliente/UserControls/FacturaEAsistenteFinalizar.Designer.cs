namespace brinoria.cliente.UserControls
{
    partial class FacturaEAsistenteFinalizar
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ewWorker = new System.ComponentModel.BackgroundWorker();
            this.txtBoxError = new System.Windows.Forms.TextBox();
            this.ewEstado = new System.Windows.Forms.Label();
            this.ewVisualizar = new brinoria.objetos.ewbutton();
            this.ewFicheros = new brinoria.objetos.ewlabel();
            this.ewRutaXsig = new brinoria.objetos.ewlabel();
            this.ewRutaXml = new brinoria.objetos.ewlabel();
            this.ewProgressBar = new brinoria.objetos.ewprogressbar();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // ewWorker
            // 
            this.ewWorker.WorkerReportsProgress = true;
            this.ewWorker.WorkerSupportsCancellation = true;
            this.ewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ewWorker_DoWork);
            this.ewWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ewWorker_ProgressChanged);
            this.ewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ewWorker_RunWorkerCompleted);
            // 
            // txtBoxError
            // 
            this.txtBoxError.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxError.Location = new System.Drawing.Point(21, 108);
            this.txtBoxError.Multiline = true;
            this.txtBoxError.Name = "txtBoxError";
            this.txtBoxError.ReadOnly = true;
            this.txtBoxError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxError.Size = new System.Drawing.Size(718, 295);
            this.txtBoxError.TabIndex = 29;
            this.txtBoxError.TabStop = false;
            // 
            // ewEstado
            // 
            this.ewEstado.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewEstado.Location = new System.Drawing.Point(17, 81);
            this.ewEstado.Name = "ewEstado";
            this.ewEstado.Size = new System.Drawing.Size(387, 22);
            this.ewEstado.TabIndex = 31;
            this.ewEstado.Text = "Pulsa el botón Empezar para iniciar";
            // 
            // ewVisualizar
            // 
            this.ewVisualizar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewVisualizar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewVisualizar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewVisualizar._Tooltip = "";
            this.ewVisualizar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewVisualizar.Location = new System.Drawing.Point(21, 415);
            this.ewVisualizar.Name = "ewVisualizar";
            this.ewVisualizar.Size = new System.Drawing.Size(267, 56);
            this.ewVisualizar.TabIndex = 36;
            this.ewVisualizar.Text = "Visualizar la factura con eVisor";
            this.ewVisualizar.UseVisualStyleBackColor = true;
            this.ewVisualizar.Visible = false;
            this.ewVisualizar.Click += new System.EventHandler(this.ewVisualizar_Click);
            // 
            // ewFicheros
            // 
            this.ewFicheros._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewFicheros.AutoSize = true;
            this.ewFicheros.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewFicheros.Location = new System.Drawing.Point(27, 481);
            this.ewFicheros.Name = "ewFicheros";
            this.ewFicheros.Size = new System.Drawing.Size(59, 17);
            this.ewFicheros.TabIndex = 35;
            this.ewFicheros.Text = "Ficheros:";
            this.ewFicheros.Visible = false;
            // 
            // ewRutaXsig
            // 
            this.ewRutaXsig._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewRutaXsig.AutoSize = true;
            this.ewRutaXsig.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewRutaXsig.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRutaXsig.Location = new System.Drawing.Point(27, 531);
            this.ewRutaXsig.Name = "ewRutaXsig";
            this.ewRutaXsig.Size = new System.Drawing.Size(59, 17);
            this.ewRutaXsig.TabIndex = 34;
            this.ewRutaXsig.Text = "ewlabel2";
            this.ewRutaXsig.Visible = false;
            // 
            // ewRutaXml
            // 
            this.ewRutaXml._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewRutaXml.AutoSize = true;
            this.ewRutaXml.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ewRutaXml.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRutaXml.Location = new System.Drawing.Point(27, 506);
            this.ewRutaXml.Name = "ewRutaXml";
            this.ewRutaXml.Size = new System.Drawing.Size(59, 17);
            this.ewRutaXml.TabIndex = 33;
            this.ewRutaXml.Text = "ewlabel1";
            this.ewRutaXml.Visible = false;
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewProgressBar.Location = new System.Drawing.Point(21, 415);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(718, 20);
            this.ewProgressBar.TabIndex = 1;
            this.ewProgressBar.Visible = false;
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(366, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Generación factura electrónica";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new System.Drawing.Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // FacturaEAsistenteFinalizar
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ewVisualizar);
            this.Controls.Add(this.ewFicheros);
            this.Controls.Add(this.ewRutaXsig);
            this.Controls.Add(this.ewRutaXml);
            this.Controls.Add(this.ewEstado);
            this.Controls.Add(this.txtBoxError);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "FacturaEAsistenteFinalizar";
            this.Size = new System.Drawing.Size(773, 598);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewprogressbar ewProgressBar;
        private System.ComponentModel.BackgroundWorker ewWorker;
        private System.Windows.Forms.TextBox txtBoxError;
        private System.Windows.Forms.Label ewEstado;
        private brinoria.objetos.ewlabel ewRutaXml;
        private brinoria.objetos.ewlabel ewRutaXsig;
        private brinoria.objetos.ewlabel ewFicheros;
        private brinoria.objetos.ewbutton ewVisualizar;
    }
}
