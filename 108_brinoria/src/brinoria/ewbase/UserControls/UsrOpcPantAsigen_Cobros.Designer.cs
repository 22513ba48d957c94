namespace brinoria.ewbase.UserControls
{
    partial class UsrOpcPantAsigen_Cobros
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
            ewchkAsientoPorLinea = new brinoria.objetos.ewcheckbox();
            ewchkPresentarAsiento = new brinoria.objetos.ewcheckbox();
            this.SuspendLayout();
            // 
            // ewchkAsientoPorLinea
            // 
            ewchkAsientoPorLinea._DescripcionError = "";
            ewchkAsientoPorLinea._DescripcionOpcional = null;
            ewchkAsientoPorLinea._EditMode = false;
            ewchkAsientoPorLinea._EsOpcionalConfigUser = false;
            ewchkAsientoPorLinea._GuardarEnSettings = false;
            ewchkAsientoPorLinea._OpcionConfiguracion = "";
            ewchkAsientoPorLinea._PermitirConfigUser = true;
            ewchkAsientoPorLinea._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            ewchkAsientoPorLinea._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            ewchkAsientoPorLinea._UsuarioPermiteConfigUser = false;
            ewchkAsientoPorLinea.AutoSize = true;
            ewchkAsientoPorLinea.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewchkAsientoPorLinea.Location = new System.Drawing.Point(25, 13);
            ewchkAsientoPorLinea.Name = "ewchkAsientoPorLinea";
            ewchkAsientoPorLinea.Size = new System.Drawing.Size(126, 21);
            ewchkAsientoPorLinea.TabIndex = 0;
            ewchkAsientoPorLinea.Text = "Asiento por línea";
            ewchkAsientoPorLinea.UseVisualStyleBackColor = true;
            ewchkAsientoPorLinea.CheckedChanged += new System.EventHandler(this.ewchkAsientoPorLinea_CheckedChanged);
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
            ewchkPresentarAsiento.Location = new System.Drawing.Point(25, 40);
            ewchkPresentarAsiento.Name = "ewchkPresentarAsiento";
            ewchkPresentarAsiento.Size = new System.Drawing.Size(128, 21);
            ewchkPresentarAsiento.TabIndex = 1;
            ewchkPresentarAsiento.Text = "Presentar asiento";
            ewchkPresentarAsiento.UseVisualStyleBackColor = true;
            ewchkPresentarAsiento.CheckedChanged += new System.EventHandler(this.ewchkPresentarAsiento_CheckedChanged);
            // 
            // UsrOpcPantAsigen_Cobros
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(ewchkAsientoPorLinea);
            this.Controls.Add(ewchkPresentarAsiento);
            this.Name = "UsrOpcPantAsigen_Cobros";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private objetos.ewcheckbox ewchkAsientoPorLinea;
        private objetos.ewcheckbox ewchkPresentarAsiento;
    }
}
