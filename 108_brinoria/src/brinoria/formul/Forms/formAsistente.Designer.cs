namespace brinoria.formul.Forms
{
    partial class FormAsistente : brinoria.formul.FormBase
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected brinoria.objetos.ewbutton btCancelar;
        protected brinoria.objetos.ewbutton btEjecutar;
        protected brinoria.objetos.ewbutton btSiguiente;
        protected brinoria.objetos.ewbutton btAnterior;
        protected brinoria.objetos.ewlabel ewLabelInicioDescripcion;
        protected brinoria.objetos.ewlabel ewLabelInicioTitulo;
        public brinoria.objetos.ewtabcontrol ewTabAsistente;

        protected System.Windows.Forms.TabPage tabInicio;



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

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAsistente));
            this.btCancelar = new brinoria.objetos.ewbutton();
            this.btEjecutar = new brinoria.objetos.ewbutton();
            this.btSiguiente = new brinoria.objetos.ewbutton();
            this.btAnterior = new brinoria.objetos.ewbutton();
            this.ewTabAsistente = new brinoria.objetos.ewtabcontrol();
            this.tabInicio = new System.Windows.Forms.TabPage();
            this.ewLabelInicioDescripcion = new brinoria.objetos.ewlabel();
            this.ewLabelInicioTitulo = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewTabAsistente.SuspendLayout();
            this.tabInicio.SuspendLayout();
            this.SuspendLayout();
            // 
            // btCancelar
            // 
            this.btCancelar._Tooltip = "";
            this.btCancelar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btCancelar.Location = new System.Drawing.Point(458, 501);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.TabIndex = 8;
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // btEjecutar
            // 
            this.btEjecutar._Tooltip = "";
            this.btEjecutar.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btEjecutar.Location = new System.Drawing.Point(376, 501);
            this.btEjecutar.Name = "btEjecutar";
            this.btEjecutar.Size = new System.Drawing.Size(75, 23);
            this.btEjecutar.TabIndex = 7;
            this.btEjecutar.Text = "Terminar";
            this.btEjecutar.UseVisualStyleBackColor = true;
            this.btEjecutar.Click += new System.EventHandler(this.btEjecutar_Click);
            // 
            // btSiguiente
            // 
            this.btSiguiente._Tooltip = "";
            this.btSiguiente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btSiguiente.Location = new System.Drawing.Point(246, 501);
            this.btSiguiente.Name = "btSiguiente";
            this.btSiguiente.Size = new System.Drawing.Size(75, 23);
            this.btSiguiente.TabIndex = 6;
            this.btSiguiente.Text = "Siguiente";
            this.btSiguiente.UseVisualStyleBackColor = true;
            this.btSiguiente.Click += new System.EventHandler(this.btSiguiente_Click);
            // 
            // btAnterior
            // 
            this.btAnterior._Tooltip = "";
            this.btAnterior.Font = new System.Drawing.Font("Arial", 9.5F);
            this.btAnterior.Location = new System.Drawing.Point(164, 501);
            this.btAnterior.Name = "btAnterior";
            this.btAnterior.Size = new System.Drawing.Size(75, 23);
            this.btAnterior.TabIndex = 5;
            this.btAnterior.Text = "Anterior";
            this.btAnterior.UseVisualStyleBackColor = true;
            this.btAnterior.Click += new System.EventHandler(this.btAnterior_Click);
            // 
            // ewTabAsistente
            // 
            this.ewTabAsistente.Controls.Add(this.tabInicio);
            this.ewTabAsistente.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewTabAsistente.Location = new System.Drawing.Point(-1, -1);
            this.ewTabAsistente.Name = "ewTabAsistente";
            this.ewTabAsistente.SelectedIndex = 0;
            this.ewTabAsistente.Size = new System.Drawing.Size(555, 480);
            this.ewTabAsistente.TabIndex = 9;
            // 
            // tabInicio
            // 
            this.tabInicio.BackColor = System.Drawing.Color.White;
            this.tabInicio.Controls.Add(this.ewLabelInicioDescripcion);
            this.tabInicio.Controls.Add(this.ewLabelInicioTitulo);
            this.tabInicio.Location = new System.Drawing.Point(4, 25);
            this.tabInicio.Margin = new System.Windows.Forms.Padding(0);
            this.tabInicio.Name = "tabInicio";
            this.tabInicio.Size = new System.Drawing.Size(547, 451);
            this.tabInicio.TabIndex = 0;
            this.tabInicio.Text = "Bienvenida";
            // 
            // ewLabelInicioDescripcion
            // 
            this.ewLabelInicioDescripcion.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelInicioDescripcion.Location = new System.Drawing.Point(39, 100);
            this.ewLabelInicioDescripcion.Name = "ewLabelInicioDescripcion";
            this.ewLabelInicioDescripcion.Size = new System.Drawing.Size(450, 300);
            this.ewLabelInicioDescripcion.TabIndex = 1;
            this.ewLabelInicioDescripcion.Text = resources.GetString("ewLabelInicioDescripcion.Text");
            // 
            // ewLabelInicioTitulo
            // 
            this.ewLabelInicioTitulo.AutoSize = true;
            this.ewLabelInicioTitulo.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelInicioTitulo.Location = new System.Drawing.Point(31, 33);
            this.ewLabelInicioTitulo.Name = "ewLabelInicioTitulo";
            this.ewLabelInicioTitulo.Size = new System.Drawing.Size(440, 25);
            this.ewLabelInicioTitulo.TabIndex = 0;
            this.ewLabelInicioTitulo.Text = "Bienvenido al asistente de configuración";
            // 
            // FormAsistente
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(553, 546);
            this.Controls.Add(this.ewTabAsistente);
            this.Controls.Add(this.btCancelar);
            this.Controls.Add(this.btEjecutar);
            this.Controls.Add(this.btSiguiente);
            this.Controls.Add(this.btAnterior);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(559, 574);
            this.Name = "FormAsistente";
            this.ShowIcon = false;
            this.Text = "Asistente de configuración";
            this.Shown += new System.EventHandler(FormAsistente_Shown);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewTabAsistente.ResumeLayout(false);
            this.tabInicio.ResumeLayout(false);
            this.tabInicio.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
