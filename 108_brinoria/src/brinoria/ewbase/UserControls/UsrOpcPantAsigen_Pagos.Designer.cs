using brinoria.objetos;

namespace brinoria.ewbase.UserControls
{
    partial class UsrOpcPantAsigen_Pagos
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.ewchkAsientoPorLinea = new ewcheckbox();
            this.ewchkPresentarAsiento = new ewcheckbox();
            this.SuspendLayout();

            //
            // ewchkAsientoPorLinea
            //
            this.ewchkAsientoPorLinea._DescripcionError = "";
            this.ewchkAsientoPorLinea._DescripcionOpcional = null;
            this.ewchkAsientoPorLinea._EditMode = false;
            this.ewchkAsientoPorLinea._EsOpcionalConfigUser = false;
            this.ewchkAsientoPorLinea._GuardarEnSettings = false;
            this.ewchkAsientoPorLinea._OpcionConfiguracion = "";
            this.ewchkAsientoPorLinea._PermitirConfigUser = true;
            this.ewchkAsientoPorLinea._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkAsientoPorLinea._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkAsientoPorLinea._UsuarioPermiteConfigUser = false;
            this.ewchkAsientoPorLinea.AutoSize = true;
            this.ewchkAsientoPorLinea.Font = new System.Drawing.Font("Segoe UI", 9.50F);
            this.ewchkAsientoPorLinea.Location = new System.Drawing.Point(25, 13);
            this.ewchkAsientoPorLinea.Name = "ewchkAsientoPorLinea";
            this.ewchkAsientoPorLinea.Size = new System.Drawing.Size(126, 21);
            this.ewchkAsientoPorLinea.TabIndex = 0;
            this.ewchkAsientoPorLinea.Text = "Asiento por línea";
            this.ewchkAsientoPorLinea.UseVisualStyleBackColor = true;
            this.ewchkAsientoPorLinea.CheckedChanged += new System.EventHandler(this.ewchkAsientoPorLinea_CheckedChanged);
            //
            // ewchkPresentarAsiento
            //
            this.ewchkPresentarAsiento._DescripcionError = "";
            this.ewchkPresentarAsiento._DescripcionOpcional = null;
            this.ewchkPresentarAsiento._EditMode = false;
            this.ewchkPresentarAsiento._EsOpcionalConfigUser = false;
            this.ewchkPresentarAsiento._GuardarEnSettings = false;
            this.ewchkPresentarAsiento._OpcionConfiguracion = "";
            this.ewchkPresentarAsiento._PermitirConfigUser = true;
            this.ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewchkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewchkPresentarAsiento._UsuarioPermiteConfigUser = false;
            this.ewchkPresentarAsiento.AutoSize = true;
            this.ewchkPresentarAsiento.Font = new System.Drawing.Font("Segoe UI", 9.50F);
            this.ewchkPresentarAsiento.Location = new System.Drawing.Point(25, 40);
            this.ewchkPresentarAsiento.Name = "ewchkPresentarAsiento";
            this.ewchkPresentarAsiento.Size = new System.Drawing.Size(128, 21);
            this.ewchkPresentarAsiento.TabIndex = 1;
            this.ewchkPresentarAsiento.Text = "Presentar asiento";
            this.ewchkPresentarAsiento.UseVisualStyleBackColor = true;
            this.ewchkPresentarAsiento.CheckedChanged += new System.EventHandler(this.ewchkPresentarAsiento_CheckedChanged);

            //
            // UsrOpcPantAsigen_Pagos
            //
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewchkAsientoPorLinea);
            this.Controls.Add(this.ewchkPresentarAsiento);
            this.Name = "UsrOpcPantAsigen_Pagos";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ewcheckbox ewchkAsientoPorLinea;
        private ewcheckbox ewchkPresentarAsiento;
    }
}
