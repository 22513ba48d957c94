namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    partial class ComunicadoAsistenteFinalizar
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
            this.ewLabelDesc2 = new brinoria.objetos.ewlabel();
            this.ewLabelDesc1 = new brinoria.objetos.ewlabel();
            this.ewLabelConf = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewCkVer = new brinoria.objetos.ewcheckbox();
            this.ewCkEnviar = new brinoria.objetos.ewcheckbox();
            this.txtBoxError = new System.Windows.Forms.TextBox();
            this.ewlLabelEstado = new brinoria.objetos.ewlabel();
            this.ewProgressBar = new brinoria.objetos.ewprogressbar();
            this.ewWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // ewLabelDesc2
            // 
            this.ewLabelDesc2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDesc2.AutoSize = true;
            this.ewLabelDesc2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelDesc2.Location = new System.Drawing.Point(16, 107);
            this.ewLabelDesc2.Name = "ewLabelDesc2";
            this.ewLabelDesc2.Size = new System.Drawing.Size(314, 17);
            this.ewLabelDesc2.TabIndex = 1;
            this.ewLabelDesc2.Text = "¿Qué desea hacer después de crear el comunicado?";
            // 
            // ewLabelDesc1
            // 
            this.ewLabelDesc1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelDesc1.AutoSize = true;
            this.ewLabelDesc1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLabelDesc1.Location = new System.Drawing.Point(16, 76);
            this.ewLabelDesc1.Name = "ewLabelDesc1";
            this.ewLabelDesc1.Size = new System.Drawing.Size(303, 17);
            this.ewLabelDesc1.TabIndex = 0;
            this.ewLabelDesc1.Text = "Pulse el botón empezar para crear el comunicado.";
            // 
            // ewLabelConf
            // 
            this.ewLabelConf._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new System.Drawing.Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new System.Drawing.Size(443, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Creación del comunicado desde listados";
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
            // ewCkVer
            // 
            this.ewCkVer._DescripcionError = "";
            this.ewCkVer._DescripcionOpcional = null;
            this.ewCkVer._EditMode = false;
            this.ewCkVer._EsOpcionalConfigUser = false;
            this.ewCkVer._GuardarEnSettings = false;
            this.ewCkVer._OpcionConfiguracion = "";
            this.ewCkVer._PermitirConfigUser = true;
            this.ewCkVer._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewCkVer._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewCkVer._UsuarioPermiteConfigUser = false;
            this.ewCkVer.AutoSize = true;
            this.ewCkVer.Checked = true;
            this.ewCkVer.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ewCkVer.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkVer.Location = new System.Drawing.Point(16, 140);
            this.ewCkVer.Name = "ewCkVer";
            this.ewCkVer.Size = new System.Drawing.Size(121, 21);
            this.ewCkVer.TabIndex = 2;
            this.ewCkVer.Text = "Ver comunicado";
            this.ewCkVer.UseVisualStyleBackColor = true;
            // 
            // ewCkEnviar
            // 
            this.ewCkEnviar._DescripcionError = "";
            this.ewCkEnviar._DescripcionOpcional = null;
            this.ewCkEnviar._EditMode = false;
            this.ewCkEnviar._EsOpcionalConfigUser = false;
            this.ewCkEnviar._GuardarEnSettings = false;
            this.ewCkEnviar._OpcionConfiguracion = "";
            this.ewCkEnviar._PermitirConfigUser = true;
            this.ewCkEnviar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewCkEnviar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewCkEnviar._UsuarioPermiteConfigUser = false;
            this.ewCkEnviar.AutoSize = true;
            this.ewCkEnviar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewCkEnviar.Location = new System.Drawing.Point(169, 140);
            this.ewCkEnviar.Name = "ewCkEnviar";
            this.ewCkEnviar.Size = new System.Drawing.Size(137, 21);
            this.ewCkEnviar.TabIndex = 3;
            this.ewCkEnviar.Text = "Enviar comunicado";
            this.ewCkEnviar.UseVisualStyleBackColor = true;
            // 
            // txtBoxError
            // 
            this.txtBoxError.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBoxError.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxError.Location = new System.Drawing.Point(16, 170);
            this.txtBoxError.Multiline = true;
            this.txtBoxError.Name = "txtBoxError";
            this.txtBoxError.ReadOnly = true;
            this.txtBoxError.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtBoxError.Size = new System.Drawing.Size(738, 299);
            this.txtBoxError.TabIndex = 4;
            this.txtBoxError.TabStop = false;
            // 
            // ewlLabelEstado
            // 
            this.ewlLabelEstado._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlLabelEstado.AutoSize = true;
            this.ewlLabelEstado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlLabelEstado.Location = new System.Drawing.Point(16, 519);
            this.ewlLabelEstado.Name = "ewlLabelEstado";
            this.ewlLabelEstado.Size = new System.Drawing.Size(59, 17);
            this.ewlLabelEstado.TabIndex = 6;
            this.ewlLabelEstado.Text = "ewlabel1";
            this.ewlLabelEstado.Visible = false;
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewProgressBar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewProgressBar.Location = new System.Drawing.Point(16, 487);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new System.Drawing.Size(738, 20);
            this.ewProgressBar.TabIndex = 5;
            this.ewProgressBar.Visible = false;
            // 
            // ewWorker
            // 
            this.ewWorker.WorkerReportsProgress = true;
            this.ewWorker.WorkerSupportsCancellation = true;
            this.ewWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.ewWorker_DoWork);
            this.ewWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.ewWorker_ProgressChanged);
            this.ewWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.ewWorker_RunWorkerCompleted);
            // 
            // ComunicadoAsistenteFinalizar
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.txtBoxError);
            this.Controls.Add(this.ewlLabelEstado);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.ewCkEnviar);
            this.Controls.Add(this.ewCkVer);
            this.Controls.Add(this.ewLabelDesc2);
            this.Controls.Add(this.ewLabelDesc1);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "ComunicadoAsistenteFinalizar";
            this.Size = new System.Drawing.Size(773, 553);
            this.Load += new System.EventHandler(this.ComunicadoAsistenteFinalizar_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewLabelConf;
        private brinoria.objetos.ewlabel ewLabelDesc1;
        private brinoria.objetos.ewlabel ewLabelDesc2;
        private brinoria.objetos.ewcheckbox ewCkVer;
        private brinoria.objetos.ewcheckbox ewCkEnviar;
        private System.Windows.Forms.TextBox txtBoxError;
        private brinoria.objetos.ewlabel ewlLabelEstado;
        private brinoria.objetos.ewprogressbar ewProgressBar;
        private System.ComponentModel.BackgroundWorker ewWorker;
    }
}
