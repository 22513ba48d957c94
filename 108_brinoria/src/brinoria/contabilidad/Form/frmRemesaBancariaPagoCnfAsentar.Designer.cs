using System;

namespace brinoria.contabilidad.Form
{
    partial class frmRemesaBancariaPagoCnfAsentar
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Cleanup any resources being used.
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemesaBancariaPagoCnfAsentar));
            this.ewPanelTituloCnf = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewrdbAsientoUnico = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorVencimNoEfecDto = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorVencimEfecDto = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorProveedEfecDto = new brinoria.objetos.ewradiobutton();
            this.ewrdbAsientoPorProveedNoEfecDto = new brinoria.objetos.ewradiobutton();
            this.ewPanelTituloFecha = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewlblFecha = new brinoria.objetos.ewlabel();
            this.ewdateAsiento = new brinoria.objetos.ewdateAsiento();
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento = new brinoria.objetos.ewradiobutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelTituloCnf.SuspendLayout();
            this.ewPanelTituloFecha.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1._Tooltip = "Cancelar contabilización de la remesa";
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(541, 361);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(377, 475);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1._Tooltip = "Aceptar configuración de contabilización y asentar remesa";
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(416, 361);
            this.btDocAceptar1.Click += new EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelTituloCnf
            // 
            this.ewPanelTituloCnf._Panel.AllowDrop = true;
            this.ewPanelTituloCnf._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloCnf._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewPanelTituloCnf._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloCnf._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCnf._Panel.Name = "_Panel";
            this.ewPanelTituloCnf._Panel.Size = new System.Drawing.Size(652, 30);
            this.ewPanelTituloCnf._Panel.TabIndex = 1;
            this.ewPanelTituloCnf._Titulo = "Forma de contabilización";
            this.ewPanelTituloCnf.AllowDrop = true;
            this.ewPanelTituloCnf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloCnf.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloCnf.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloCnf.Location = new System.Drawing.Point(10, 95);
            this.ewPanelTituloCnf.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloCnf.Name = "ewPanelTituloCnf";
            this.ewPanelTituloCnf.Size = new System.Drawing.Size(652, 30);
            this.ewPanelTituloCnf.TabIndex = 8;
            // 
            // ewrdbAsientoUnico
            // 
            this.ewrdbAsientoUnico._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoUnico._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoUnico.AutoSize = true;
            this.ewrdbAsientoUnico.Checked = true;
            this.ewrdbAsientoUnico.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoUnico.Location = new System.Drawing.Point(43, 134);
            this.ewrdbAsientoUnico.Name = "ewrdbAsientoUnico";
            this.ewrdbAsientoUnico.Size = new System.Drawing.Size(283, 21);
            this.ewrdbAsientoUnico.TabIndex = 1;
            this.ewrdbAsientoUnico.TabStop = true;
            this.ewrdbAsientoUnico.Text = "Generar un único asiento a fecha de asiento";
            this.ewrdbAsientoUnico.UseVisualStyleBackColor = true;
            // 
            // ewrdbAsientoPorVencimNoEfecDto
            // 
            this.ewrdbAsientoPorVencimNoEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorVencimNoEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorVencimNoEfecDto.AutoSize = true;
            this.ewrdbAsientoPorVencimNoEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorVencimNoEfecDto.Location = new System.Drawing.Point(43, 250);
            this.ewrdbAsientoPorVencimNoEfecDto.Name = "ewrdbAsientoPorVencimNoEfecDto";
            this.ewrdbAsientoPorVencimNoEfecDto.Size = new System.Drawing.Size(327, 21);
            this.ewrdbAsientoPorVencimNoEfecDto.TabIndex = 4;
            this.ewrdbAsientoPorVencimNoEfecDto.Text = "Generar un asiento para cada fecha de vencimiento";
            this.ewrdbAsientoPorVencimNoEfecDto.UseVisualStyleBackColor = true;
            // 
            // ewrdbAsientoPorVencimEfecDto
            // 
            this.ewrdbAsientoPorVencimEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorVencimEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorVencimEfecDto.AutoSize = true;
            this.ewrdbAsientoPorVencimEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorVencimEfecDto.Location = new System.Drawing.Point(43, 279);
            this.ewrdbAsientoPorVencimEfecDto.Name = "ewrdbAsientoPorVencimEfecDto";
            this.ewrdbAsientoPorVencimEfecDto.Size = new System.Drawing.Size(554, 21);
            this.ewrdbAsientoPorVencimEfecDto.TabIndex = 5;
            this.ewrdbAsientoPorVencimEfecDto.Text = "Generar un asiento para cada fecha de vencimiento utilizando cuenta efectos descon" +
    "tados";
            this.ewrdbAsientoPorVencimEfecDto.UseVisualStyleBackColor = true;
            // 
            // ewrdbAsientoPorProveedEfecDto
            // 
            this.ewrdbAsientoPorProveedEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorProveedEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorProveedEfecDto.AutoSize = true;
            this.ewrdbAsientoPorProveedEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorProveedEfecDto.Location = new System.Drawing.Point(43, 221);
            this.ewrdbAsientoPorProveedEfecDto.Name = "ewrdbAsientoPorProveedEfecDto";
            this.ewrdbAsientoPorProveedEfecDto.Size = new System.Drawing.Size(493, 21);
            this.ewrdbAsientoPorProveedEfecDto.TabIndex = 3;
            this.ewrdbAsientoPorProveedEfecDto.Text = "Generar un asiento para cada proveedor utilizando cuenta efectos descontados";
            this.ewrdbAsientoPorProveedEfecDto.UseVisualStyleBackColor = true;
            // 
            // ewrdbAsientoPorProveedNoEfecDto
            // 
            this.ewrdbAsientoPorProveedNoEfecDto._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorProveedNoEfecDto._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorProveedNoEfecDto.AutoSize = true;
            this.ewrdbAsientoPorProveedNoEfecDto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorProveedNoEfecDto.Location = new System.Drawing.Point(43, 163);
            this.ewrdbAsientoPorProveedNoEfecDto.Name = "ewrdbAsientoPorProveedNoEfecDto";
            this.ewrdbAsientoPorProveedNoEfecDto.Size = new System.Drawing.Size(428, 21);
            this.ewrdbAsientoPorProveedNoEfecDto.TabIndex = 2;
            this.ewrdbAsientoPorProveedNoEfecDto.Text = "Generar un asiento para cada proveedor a fecha primer vencimiento";
            this.ewrdbAsientoPorProveedNoEfecDto.UseVisualStyleBackColor = true;
            // 
            // ewPanelTituloFecha
            // 
            this.ewPanelTituloFecha._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelTituloFecha._Panel.Name = "_Panel";
            this.ewPanelTituloFecha._Panel.Size = new System.Drawing.Size(200, 153);
            this.ewPanelTituloFecha._Panel.TabIndex = 1;
            this.ewPanelTituloFecha._Titulo = "Fecha de contabilización";
            this.ewPanelTituloFecha.AllowDrop = true;
            this.ewPanelTituloFecha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelTituloFecha.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelTituloFecha.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelTituloFecha.Location = new System.Drawing.Point(10, 9);
            this.ewPanelTituloFecha.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelTituloFecha.Name = "ewPanelTituloFecha";
            this.ewPanelTituloFecha.Size = new System.Drawing.Size(652, 30);
            this.ewPanelTituloFecha.TabIndex = 15;
            // 
            // ewlblFecha
            // 
            this.ewlblFecha._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlblFecha.AutoSize = true;
            this.ewlblFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlblFecha.Location = new System.Drawing.Point(43, 53);
            this.ewlblFecha.Name = "ewlblFecha";
            this.ewlblFecha.Size = new System.Drawing.Size(109, 17);
            this.ewlblFecha.TabIndex = 16;
            this.ewlblFecha.Text = "Fecha de asiento:";
            // 
            // ewdateAsiento
            // 
            this.ewdateAsiento._ErrorValidation = false;
            this.ewdateAsiento._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.ewdateAsiento._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.ewdateAsiento._Intervalo_Ejercicio = false;
            this.ewdateAsiento.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.ewdateAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewdateAsiento.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.ewdateAsiento.Location = new System.Drawing.Point(158, 50);
            this.ewdateAsiento.Name = "ewdateAsiento";
            this.ewdateAsiento.Size = new System.Drawing.Size(107, 24);
            this.ewdateAsiento.TabIndex = 0;
            // 
            // ewrdbAsientoPorProveedNoEfecDtoFechaAsiento
            // 
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.AutoSize = true;
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Location = new System.Drawing.Point(43, 192);
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Name = "ewrdbAsientoPorProveedNoEfecDtoFechaAsiento";
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Size = new System.Drawing.Size(377, 21);
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.TabIndex = 17;
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.Text = "Generar un asiento para cada proveedor a fecha de asiento";
            this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento.UseVisualStyleBackColor = true;
            // 
            // frmRemesaBancariaPagoCnfAsentar
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(671, 413);
            this.Controls.Add(this.ewPanelTituloFecha);
            this.Controls.Add(this.ewlblFecha);
            this.Controls.Add(this.ewdateAsiento);
            this.Controls.Add(this.ewPanelTituloCnf);
            this.Controls.Add(this.ewrdbAsientoUnico);
            this.Controls.Add(this.ewrdbAsientoPorProveedNoEfecDto);
            this.Controls.Add(this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento);
            this.Controls.Add(this.ewrdbAsientoPorProveedEfecDto);
            this.Controls.Add(this.ewrdbAsientoPorVencimNoEfecDto);
            this.Controls.Add(this.ewrdbAsientoPorVencimEfecDto);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmRemesaBancariaPagoCnfAsentar";
            this.Text = "Contabilización remesa bancaria pago";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewrdbAsientoPorVencimEfecDto, 0);
            this.Controls.SetChildIndex(this.ewrdbAsientoPorVencimNoEfecDto, 0);
            this.Controls.SetChildIndex(this.ewrdbAsientoPorProveedEfecDto, 0);
            this.Controls.SetChildIndex(this.ewrdbAsientoPorProveedNoEfecDtoFechaAsiento, 0);
            this.Controls.SetChildIndex(this.ewrdbAsientoPorProveedNoEfecDto, 0);
            this.Controls.SetChildIndex(this.ewrdbAsientoUnico, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloCnf, 0);
            this.Controls.SetChildIndex(this.ewdateAsiento, 0);
            this.Controls.SetChildIndex(this.ewlblFecha, 0);
            this.Controls.SetChildIndex(this.ewPanelTituloFecha, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelTituloCnf.ResumeLayout(false);
            this.ewPanelTituloFecha.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private objetos.UserControls.ewPanelTitulo ewPanelTituloCnf;
        private objetos.ewradiobutton ewrdbAsientoUnico;
        private objetos.ewradiobutton ewrdbAsientoPorVencimNoEfecDto;
        private objetos.ewradiobutton ewrdbAsientoPorVencimEfecDto;
        private objetos.ewradiobutton ewrdbAsientoPorProveedEfecDto;
        private objetos.ewradiobutton ewrdbAsientoPorProveedNoEfecDto;
        private objetos.UserControls.ewPanelTitulo ewPanelTituloFecha;
        private objetos.ewlabel ewlblFecha;
        private objetos.ewdateAsiento ewdateAsiento;
        private objetos.ewradiobutton ewrdbAsientoPorProveedNoEfecDtoFechaAsiento;

    }
}
