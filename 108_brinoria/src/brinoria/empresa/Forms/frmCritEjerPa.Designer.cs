namespace brinoria.empresa.Forms
{
    partial class frmCritEjerPa
    {
        /// <summary>
        /// Variable del diseñador necesaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCritEjerPa));
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.txtEjercicio = new brinoria.txtbox.UserControls.txtEjercicio();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(152, 139);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(184, 172);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(27, 139);
            // 
            // ewlabel1
            // 
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(27, 28);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(245, 44);
            this.ewlabel1.TabIndex = 3;
            this.ewlabel1.Text = "Por favor seleccione el ejercicio a partir del cual se aplica el critero de caja." +
    "";
            // 
            // ewlabel2
            // 
            this.ewlabel2.AutoSize = true;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(27, 83);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(56, 17);
            this.ewlabel2.TabIndex = 4;
            this.ewlabel2.Text = "Ejercicio";
            // 
            // txtEjercicio
            // 
            this.txtEjercicio._Alto_Despleg_Combo = 106;
            this.txtEjercicio._Ancho_Despleg_Combo = 172;
            this.txtEjercicio._Autoload_Mante_FirstValue = false;
            this.txtEjercicio._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtEjercicio._Expandir = false;
            this.txtEjercicio._Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.txtEjercicio._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtEjercicio._ListaTodosCodigos")));
            this.txtEjercicio._Mostrar_Mante = false;
            this.txtEjercicio._Mostrar_Mensaje = true;
            this.txtEjercicio._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Combo;
            this.txtEjercicio.Location = new System.Drawing.Point(100, 78);
            this.txtEjercicio.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.txtEjercicio.Name = "txtEjercicio";
            this.txtEjercicio.Size = new System.Drawing.Size(172, 26);
            this.txtEjercicio.TabIndex = 5;
            // 
            // frmCritEjerPa
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(298, 195);
            this.Controls.Add(this.txtEjercicio);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Name = "frmCritEjerPa";
            this.Text = "Criterio de caja en ejercicio partido";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewlabel1, 0);
            this.Controls.SetChildIndex(this.ewlabel2, 0);
            this.Controls.SetChildIndex(this.txtEjercicio, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.txtbox.UserControls.txtEjercicio txtEjercicio;
    }
}
