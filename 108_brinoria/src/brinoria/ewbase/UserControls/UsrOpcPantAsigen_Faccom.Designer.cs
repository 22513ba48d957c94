namespace brinoria.ewbase.UserControls
{
    partial class UsrOpcPantAsigen_Faccom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ewchkPresentarAsiento = new brinoria.objetos.ewcheckbox();
            ewchkContabilizarPago = new brinoria.objetos.ewcheckbox();
            ewchkVencimientos = new brinoria.objetos.ewcheckbox();
            ewchkGenerarPrevisiones = new brinoria.objetos.ewcheckbox();
            this.SuspendLayout();
            // 
            // ewchkPresentarAsiento
            // 
            ewchkPresentarAsiento._DescripcionError = "";
            ewchkPresentarAsiento._DescripcionOpcional = null;
            ewchkPresentarAsiento._EditMode = false;
            ewchkPresentarAsiento._EsOpcionalConfigUser = false;
            ewchkPresentarAsiento._GuardarEnSettings = false;
            ewchkPresentarAsiento._OpcionConfiguracion = "";
            ewchkPresentarAsiento._PermitirConfigUser = true;
            ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkPresentarAsiento._UsuarioPermiteConfigUser = false;
            ewchkPresentarAsiento.AutoSize = true;
            ewchkPresentarAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkPresentarAsiento.Location = new System.Drawing.Point(25, 13);
            ewchkPresentarAsiento.Name = "ewchkPresentarAsiento";
            ewchkPresentarAsiento.Size = new System.Drawing.Size(128, 21);
            ewchkPresentarAsiento.TabIndex = 0;
            ewchkPresentarAsiento.Text = "Presentar asiento";
            ewchkPresentarAsiento.UseVisualStyleBackColor = true;
            ewchkPresentarAsiento.CheckedChanged += new System.EventHandler(this.ewchkPresentarAsiento_CheckedChanged);
            // 
            // ewchkContabilizarPago
            // 
            ewchkContabilizarPago._DescripcionError = "";
            ewchkContabilizarPago._DescripcionOpcional = null;
            ewchkContabilizarPago._EditMode = false;
            ewchkContabilizarPago._EsOpcionalConfigUser = false;
            ewchkContabilizarPago._GuardarEnSettings = false;
            ewchkContabilizarPago._OpcionConfiguracion = "";
            ewchkContabilizarPago._PermitirConfigUser = true;
            ewchkContabilizarPago._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkContabilizarPago._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkContabilizarPago._UsuarioPermiteConfigUser = false;
            ewchkContabilizarPago.AutoSize = true;
            ewchkContabilizarPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkContabilizarPago.Location = new System.Drawing.Point(25, 40);
            ewchkContabilizarPago.Name = "ewchkContabilizarPago";
            ewchkContabilizarPago.Size = new System.Drawing.Size(131, 21);
            ewchkContabilizarPago.TabIndex = 1;
            ewchkContabilizarPago.Text = "Contabilizar pago";
            ewchkContabilizarPago.UseVisualStyleBackColor = true;
            ewchkContabilizarPago.CheckedChanged += new System.EventHandler(this.ewchkContabilizarPago_CheckedChanged);
            // 
            // ewchkVencimientos
            // 
            ewchkVencimientos._DescripcionError = "";
            ewchkVencimientos._DescripcionOpcional = null;
            ewchkVencimientos._EditMode = false;
            ewchkVencimientos._EsOpcionalConfigUser = false;
            ewchkVencimientos._GuardarEnSettings = false;
            ewchkVencimientos._OpcionConfiguracion = "";
            ewchkVencimientos._PermitirConfigUser = true;
            ewchkVencimientos._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkVencimientos._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkVencimientos._UsuarioPermiteConfigUser = false;
            ewchkVencimientos.AutoSize = true;
            ewchkVencimientos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkVencimientos.Location = new System.Drawing.Point(25, 94);
            ewchkVencimientos.Name = "ewchkVencimientos";
            ewchkVencimientos.Size = new System.Drawing.Size(264, 21);
            ewchkVencimientos.TabIndex = 3;
            ewchkVencimientos.Text = "Vencimientos a partir de la fecha asiento";
            ewchkVencimientos.UseVisualStyleBackColor = true;
            ewchkVencimientos.CheckedChanged += new System.EventHandler(this.ewchkVencimientos_CheckedChanged);
            // 
            // ewchkGenerarPrevisiones
            // 
            ewchkGenerarPrevisiones._DescripcionError = "";
            ewchkGenerarPrevisiones._DescripcionOpcional = null;
            ewchkGenerarPrevisiones._EditMode = false;
            ewchkGenerarPrevisiones._EsOpcionalConfigUser = false;
            ewchkGenerarPrevisiones._GuardarEnSettings = false;
            ewchkGenerarPrevisiones._OpcionConfiguracion = "";
            ewchkGenerarPrevisiones._PermitirConfigUser = true;
            ewchkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkGenerarPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkGenerarPrevisiones._UsuarioPermiteConfigUser = false;
            ewchkGenerarPrevisiones.AutoSize = true;
            ewchkGenerarPrevisiones.Checked = true;
            ewchkGenerarPrevisiones.CheckState = System.Windows.Forms.CheckState.Checked;
            ewchkGenerarPrevisiones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkGenerarPrevisiones.Location = new System.Drawing.Point(25, 67);
            ewchkGenerarPrevisiones.Name = "ewchkGenerarPrevisiones";
            ewchkGenerarPrevisiones.Size = new System.Drawing.Size(198, 21);
            ewchkGenerarPrevisiones.TabIndex = 2;
            ewchkGenerarPrevisiones.Text = "Generar previsiones de pago";
            ewchkGenerarPrevisiones.UseVisualStyleBackColor = true;
            ewchkGenerarPrevisiones.CheckedChanged += new System.EventHandler(this.ewchkGenerarPrevisiones_CheckedChanged);
            // 
            // _Pantalla
            // 
            _Pantalla = "ASIGEN_FACCOM";
            // 
            // UsrOpcPantAsigen_Faccom
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(ewchkVencimientos);
            this.Controls.Add(ewchkGenerarPrevisiones);
            this.Controls.Add(ewchkContabilizarPago);
            this.Controls.Add(ewchkPresentarAsiento);
            this.Name = "UsrOpcPantAsigen_Faccom";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private objetos.ewcheckbox ewchkPresentarAsiento;
        private objetos.ewcheckbox ewchkContabilizarPago;
        private objetos.ewcheckbox ewchkVencimientos;
        private objetos.ewcheckbox ewchkGenerarPrevisiones;
    }
}
