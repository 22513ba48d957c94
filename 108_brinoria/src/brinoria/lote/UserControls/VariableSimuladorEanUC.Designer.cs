namespace brinoria.lote.UserControls
{
    partial class VariableSimuladorEanUC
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
            this.chkSeleccionado = new brinoria.objetos.ewcheckbox();
            this.lblDato = new brinoria.objetos.ewlabel();
            this.lblNombre = new brinoria.objetos.ewlabel();
            this.lblEstructura = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // chkSeleccionado
            // 
            this.chkSeleccionado._DescripcionError = "";
            this.chkSeleccionado._EditMode = false;
            this.chkSeleccionado._GuardarEnSettings = false;
            this.chkSeleccionado._OpcionConfiguracion = "";
            this.chkSeleccionado._PermitirConfigUser = true;
            this.chkSeleccionado._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            this.chkSeleccionado._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            this.chkSeleccionado.AutoSize = true;
            this.chkSeleccionado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.chkSeleccionado.Location = new System.Drawing.Point(5, 3);
            this.chkSeleccionado.Name = "chkSeleccionado";
            this.chkSeleccionado.Size = new System.Drawing.Size(15, 14);
            this.chkSeleccionado.TabIndex = 0;
            this.chkSeleccionado.UseVisualStyleBackColor = true;
            // 
            // lblDato
            // 
            this.lblDato._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDato.AutoSize = true;
            this.lblDato.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDato.Location = new System.Drawing.Point(33, 1);
            this.lblDato.Name = "lblDato";
            this.lblDato.Size = new System.Drawing.Size(81, 17);
            this.lblDato.TabIndex = 1;
            this.lblDato.Text = "Identificador";
            // 
            // lblNombre
            // 
            this.lblNombre._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblNombre.AutoSize = true;
            this.lblNombre.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblNombre.Location = new System.Drawing.Point(132, 1);
            this.lblNombre.Name = "lblNombre";
            this.lblNombre.Size = new System.Drawing.Size(57, 17);
            this.lblNombre.TabIndex = 2;
            this.lblNombre.Text = "Nombre";
            // 
            // lblEstructura
            // 
            this.lblEstructura._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblEstructura.AutoSize = true;
            this.lblEstructura.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblEstructura.Location = new System.Drawing.Point(399, 1);
            this.lblEstructura.Name = "lblEstructura";
            this.lblEstructura.Size = new System.Drawing.Size(66, 17);
            this.lblEstructura.TabIndex = 3;
            this.lblEstructura.Text = "Estructura";
            // 
            // VariableSimuladorEanUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblEstructura);
            this.Controls.Add(this.lblNombre);
            this.Controls.Add(this.lblDato);
            this.Controls.Add(this.chkSeleccionado);
            this.Name = "VariableSimuladorEanUC";
            this.Size = new System.Drawing.Size(500, 30);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewcheckbox chkSeleccionado;
        private brinoria.objetos.ewlabel lblDato;
        private brinoria.objetos.ewlabel lblNombre;
        private brinoria.objetos.ewlabel lblEstructura;
    }
}
