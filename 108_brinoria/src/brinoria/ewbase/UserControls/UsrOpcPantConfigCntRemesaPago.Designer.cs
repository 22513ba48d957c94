namespace brinoria.ewbase.UserControls
{
    partial class UsrOpcPantConfigCntRemesaPago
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

        private void InitializeComponent()
        {
            this.ewrdbAsientoUnico = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorProveedNoEfecDto = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorProveedEfecDto = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorVencimNoEfecDto = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorVencimEfecDto = new brinoria.objetos.ewradiobutton();
            this.SuspendLayout();
            // 
            // ewrdbAsientoUnico
            // 
            this.ewrdbAsientoUnico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrdbAsientoUnico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrdbAsientoUnico.AutoSize = true;
            this.ewrdbAsientoUnico.Checked = true;
            this.ewrdbAsientoUnico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoUnico.Location = new System.Drawing.Point(25, 13);
            this.ewrdbAsientoUnico.Name = "ewrdbAsientoUnico";
            this.ewrdbAsientoUnico.Size = new System.Drawing.Size(202, 21);
            this.ewrdbAsientoUnico.TabIndex = 2;
            this.ewrdbAsientoUnico.Text = "Generar un único asiento a fecha de asiento";
            this.ewrdbAsientoUnico.UseVisualStyleBackColor = true;
            this.ewrdbAsientoUnico.CheckedChanged += new System.EventHandler(this.ewrdbAsientoUnico_CheckedChanged);
            // 
            // ewrdbAsientoPorProveedNoEfecDto
            // 
            this.ewrdbAsientoPorProveedNoEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrdbAsientoPorProveedNoEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrdbAsientoPorProveedNoEfecDto.AutoSize = true;
            this.ewrdbAsientoPorProveedNoEfecDto.Checked = false;
            this.ewrdbAsientoPorProveedNoEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorProveedNoEfecDto.Location = new System.Drawing.Point(25, 40);
            this.ewrdbAsientoPorProveedNoEfecDto.Name = "ewrdbAsientoPorProveedNoEfecDto";
            this.ewrdbAsientoPorProveedNoEfecDto.Size = new System.Drawing.Size(135, 21);
            this.ewrdbAsientoPorProveedNoEfecDto.TabIndex = 1;
            this.ewrdbAsientoPorProveedNoEfecDto.Text = "Generar un asiento para cada proveedor a fecha primer vencimiento";
            this.ewrdbAsientoPorProveedNoEfecDto.UseVisualStyleBackColor = true;
            this.ewrdbAsientoPorProveedNoEfecDto.CheckedChanged += new System.EventHandler(this.ewrdbAsientoPorProveedNoEfecDto_CheckedChanged);
            // 
            // ewrdbAsientoPorProveedNoEfecDtoFechaAsiento
            // 
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.AutoSize = true;
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Checked = false;
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Location = new System.Drawing.Point(25, 67);
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Name = "ewrdbAsientoPorProveedNoEfecDtoFechaAsiento";
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Size = new System.Drawing.Size(128, 21);
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.TabIndex = 0;
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Text = "Generar un asiento para cada proveedor a fecha de asiento";
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.UseVisualStyleBackColor = true;
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.CheckedChanged += new System.EventHandler(this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento_CheckedChanged);
            // 
            // ewrdbAsientoPorProveedEfecDto
            // 
            this.ewrdbAsientoPorProveedEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrdbAsientoPorProveedEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrdbAsientoPorProveedEfecDto.AutoSize = true;
            this.ewrdbAsientoPorProveedEfecDto.Checked = false;
            this.ewrdbAsientoPorProveedEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorProveedEfecDto.Location = new System.Drawing.Point(25, 94);
            this.ewrdbAsientoPorProveedEfecDto.Name = "ewrdbAsientoPorProveedEfecDto";
            this.ewrdbAsientoPorProveedEfecDto.Size = new System.Drawing.Size(202, 21);
            this.ewrdbAsientoPorProveedEfecDto.TabIndex = 2;
            this.ewrdbAsientoPorProveedEfecDto.Text = "Generar un asiento para cada proveedor utilizando cuenta efectos descontados";
            this.ewrdbAsientoPorProveedEfecDto.UseVisualStyleBackColor = true;
            this.ewrdbAsientoPorProveedEfecDto.CheckedChanged += new System.EventHandler(this.ewrdbAsientoPorProveedEfecDto_CheckedChanged);
            // 
            // ewrdbAsientoPorVencimNoEfecDto
            // 
            this.ewrdbAsientoPorVencimNoEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrdbAsientoPorVencimNoEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrdbAsientoPorVencimNoEfecDto.AutoSize = true;
            this.ewrdbAsientoPorVencimNoEfecDto.Checked = false;
            this.ewrdbAsientoPorVencimNoEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorVencimNoEfecDto.Location = new System.Drawing.Point(25, 121);
            this.ewrdbAsientoPorVencimNoEfecDto.Name = "ewrdbAsientoPorProveedNoEfecDto";
            this.ewrdbAsientoPorVencimNoEfecDto.Size = new System.Drawing.Size(135, 21);
            this.ewrdbAsientoPorVencimNoEfecDto.TabIndex = 1;
            this.ewrdbAsientoPorVencimNoEfecDto.Text = "Generar un asiento para cada fecha de vencimiento";
            this.ewrdbAsientoPorVencimNoEfecDto.UseVisualStyleBackColor = true;
            this.ewrdbAsientoPorVencimNoEfecDto.CheckedChanged += new System.EventHandler(this.ewrdbAsientoPorVencimNoEfecDto_CheckedChanged);
            // 
            // ewrdbAsientoPorVencimEfecDto
            // 
            this.ewrdbAsientoPorVencimEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.ewrdbAsientoPorVencimEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.ewrdbAsientoPorVencimEfecDto.AutoSize = true;
            this.ewrdbAsientoPorVencimEfecDto.Checked = false;
            this.ewrdbAsientoPorVencimEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorVencimEfecDto.Location = new System.Drawing.Point(25, 148);
            this.ewrdbAsientoPorVencimEfecDto.Name = "ewrdbAsientoPorProveedNoEfecDtoFechaAsiento";
            this.ewrdbAsientoPorVencimEfecDto.Size = new System.Drawing.Size(128, 21);
            this.ewrdbAsientoPorVencimEfecDto.TabIndex = 0;
            this.ewrdbAsientoPorVencimEfecDto.Text = "Generar un asiento para cada fecha de vencimiento utilizando cuenta efectos descontados";
            this.ewrdbAsientoPorVencimEfecDto.UseVisualStyleBackColor = true;
            this.ewrdbAsientoPorVencimEfecDto.CheckedChanged += new System.EventHandler(this.ewrdbAsientoPorVencimEfecDto_CheckedChanged);
            // 
            // UsrOpcPantConfigCntRemesaPago
            // 
            this._Pantalla = "REMBPCNFAS";
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ewrdbAsientoUnico);
            this.Controls.Add(this.ewrdbAsientoPorProveedNoEfecDto);
            this.Controls.Add(this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento);
            this.Controls.Add(this.ewrdbAsientoPorProveedEfecDto);
            this.Controls.Add(this.ewrdbAsientoPorVencimNoEfecDto);
            this.Controls.Add(this.ewrdbAsientoPorVencimEfecDto);
            this.Name = "UsrOpcPantConfigCntRemesaPago";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewradiobutton ewrdbAsientoUnico;
        private brinoria.objetos.ewradiobutton ewrdbAsientoPorProveedNoEfecDto;
        private brinoria.objetos.ewradiobutton ewrdbAsientoPorProveedNoEfecDtoFechaAsiento;
        private brinoria.objetos.ewradiobutton ewrdbAsientoPorProveedEfecDto;
        private brinoria.objetos.ewradiobutton ewrdbAsientoPorVencimNoEfecDto;
        private brinoria.objetos.ewradiobutton ewrdbAsientoPorVencimEfecDto;
    }
}
