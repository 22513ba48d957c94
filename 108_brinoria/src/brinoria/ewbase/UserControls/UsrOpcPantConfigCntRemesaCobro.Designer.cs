using brinoria.objetos;

namespace brinoria.ewbase.UserControls
{
    partial class UsrOpcPantConfigCntRemesaCobro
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
            this.ewrdbAsientoUnico = new ewradiobutton();
            this.ewrdbAsientoPorVencimNoEfecDto = new ewradiobutton();
            this.ewrdbAsientoPorVencimEfecDto = new ewradiobutton();
            this.SuspendLayout();
            // 
            // ewrdbAsientoUnico
            // 
            this.ewrdbAsientoUnico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoUnico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoUnico.AutoSize = true;
            this.ewrdbAsientoUnico.Checked = true;
            this.ewrdbAsientoUnico.Font = new System.Drawing.Font("Segoe UI", 9.50F);
            this.ewrdbAsientoUnico.Location = new System.Drawing.Point(25, 13);
            this.ewrdbAsientoUnico.Name = "ewrdbAsientoUnico";
            this.ewrdbAsientoUnico.Size = new System.Drawing.Size(202, 21);
            this.ewrdbAsientoUnico.TabIndex = 2;
            this.ewrdbAsientoUnico.Text = "Generar un único asiento";
            this.ewrdbAsientoUnico.UseVisualStyleBackColor = true;
            this.ewrdbAsientoUnico.CheckedChanged += new System.EventHandler(this.ewrdbAsientoUnico_CheckedChanged);
            // 
            // ewrdbAsientoPorVencimNoEfecDto
            // 
            this.ewrdbAsientoPorVencimNoEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorVencimNoEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorVencimNoEfecDto.AutoSize = true;
            this.ewrdbAsientoPorVencimNoEfecDto.Checked = false;
            this.ewrdbAsientoPorVencimNoEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.50F);
            this.ewrdbAsientoPorVencimNoEfecDto.Location = new System.Drawing.Point(25, 40);
            this.ewrdbAsientoPorVencimNoEfecDto.Name = "ewchkContabilizarCobro";
            this.ewrdbAsientoPorVencimNoEfecDto.Size = new System.Drawing.Size(135, 21);
            this.ewrdbAsientoPorVencimNoEfecDto.TabIndex = 1;
            this.ewrdbAsientoPorVencimNoEfecDto.Text = "Generar un asiento para cada fecha de vencimiento";
            this.ewrdbAsientoPorVencimNoEfecDto.UseVisualStyleBackColor = true;
            this.ewrdbAsientoPorVencimNoEfecDto.CheckedChanged += new System.EventHandler(this.ewrdbAsientoPorVencimNoEfecDto_CheckedChanged);
            // 
            // ewrdbAsientoPorVencimEfecDto
            // 
            this.ewrdbAsientoPorVencimEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorVencimEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorVencimEfecDto.AutoSize = true;
            this.ewrdbAsientoPorVencimEfecDto.Checked = false;
            this.ewrdbAsientoPorVencimEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.50F);
            this.ewrdbAsientoPorVencimEfecDto.Location = new System.Drawing.Point(25, 67);
            this.ewrdbAsientoPorVencimEfecDto.Name = "ewchkPresentarAsiento";
            this.ewrdbAsientoPorVencimEfecDto.Size = new System.Drawing.Size(128, 21);
            this.ewrdbAsientoPorVencimEfecDto.TabIndex = 0;
            this.ewrdbAsientoPorVencimEfecDto.Text = "Generar un asiento para cada fecha de vencimiento utilizando cuenta efectos descontados";
            this.ewrdbAsientoPorVencimEfecDto.UseVisualStyleBackColor = true;
            this.ewrdbAsientoPorVencimEfecDto.CheckedChanged += new System.EventHandler(this.ewrdbAsientoPorVencimEfecDto_CheckedChanged);
            // 
            // UsrOpcPantConfigCntRemesaCobro
            // 
            this._Pantalla = "REMBCCNFAS";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewrdbAsientoUnico);
            this.Controls.Add(this.ewrdbAsientoPorVencimNoEfecDto);
            this.Controls.Add(this.ewrdbAsientoPorVencimEfecDto);
            this.Name = "UsrOpcPantConfigCntRemesaCobro";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private ewradiobutton ewrdbAsientoUnico;
        private ewradiobutton ewrdbAsientoPorVencimNoEfecDto;
        private ewradiobutton ewrdbAsientoPorVencimEfecDto;
    }
}
