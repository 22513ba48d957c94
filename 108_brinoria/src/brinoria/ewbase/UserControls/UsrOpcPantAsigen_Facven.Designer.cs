namespace brinoria.ewbase.UserControls
{
    partial class UsrOpcPantAsigen_Facven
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
            ewchkGenerarPrevisiones = new brinoria.objetos.ewcheckbox();
            ewchkContabilizarCobro = new brinoria.objetos.ewcheckbox();
            ewchkPresentarAsiento = new brinoria.objetos.ewcheckbox();
            this.SuspendLayout();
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
            ewchkGenerarPrevisiones.Size = new System.Drawing.Size(202, 21);
            ewchkGenerarPrevisiones.TabIndex = 2;
            ewchkGenerarPrevisiones.Text = "Generar previsiones de cobro";
            ewchkGenerarPrevisiones.UseVisualStyleBackColor = true;
            ewchkGenerarPrevisiones.CheckedChanged += new System.EventHandler(this.ewchkGenerarPrevisiones_CheckedChanged);
            // 
            // ewchkContabilizarCobro
            // 
            ewchkContabilizarCobro._DescripcionError = "";
            ewchkContabilizarCobro._DescripcionOpcional = null;
            ewchkContabilizarCobro._EditMode = false;
            ewchkContabilizarCobro._EsOpcionalConfigUser = false;
            ewchkContabilizarCobro._GuardarEnSettings = false;
            ewchkContabilizarCobro._OpcionConfiguracion = "";
            ewchkContabilizarCobro._PermitirConfigUser = true;
            ewchkContabilizarCobro._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkContabilizarCobro._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkContabilizarCobro._UsuarioPermiteConfigUser = false;
            ewchkContabilizarCobro.AutoSize = true;
            ewchkContabilizarCobro.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkContabilizarCobro.Location = new System.Drawing.Point(25, 40);
            ewchkContabilizarCobro.Name = "ewchkContabilizarCobro";
            ewchkContabilizarCobro.Size = new System.Drawing.Size(135, 21);
            ewchkContabilizarCobro.TabIndex = 1;
            ewchkContabilizarCobro.Text = "Contabilizar cobro";
            ewchkContabilizarCobro.UseVisualStyleBackColor = true;
            ewchkContabilizarCobro.CheckedChanged += new System.EventHandler(this.ewchkContabilizarCobro_CheckedChanged);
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
            // _Pantalla
            // 
            _Pantalla = "ASIGEN_FACVEN";
            // 
            // UsrOpcPantAsigen_Facven
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(ewchkGenerarPrevisiones);
            this.Controls.Add(ewchkContabilizarCobro);
            this.Controls.Add(ewchkPresentarAsiento);
            this.Name = "UsrOpcPantAsigen_Facven";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private objetos.ewcheckbox ewchkGenerarPrevisiones;
        private objetos.ewcheckbox ewchkContabilizarCobro;
        private objetos.ewcheckbox ewchkPresentarAsiento;
    }
}
