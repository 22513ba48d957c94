namespace gardenix.portalcli.Visual.UserControls
{
    partial class AsistenteConfigEmpresas
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén utilizando.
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

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.userEmpresas = new gardenix.portalcli.Visual.UserControls.UserEmpresas();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.ewlabel3 = new brinoria.objetos.ewlabel();
            this.SuspendLayout();
            // 
            // userEmpresas
            // 
            this.userEmpresas._ewMante = null;
            this.userEmpresas.Location = new System.Drawing.Point(14, 138);
            this.userEmpresas.Name = "userEmpresas";
            this.userEmpresas.Size = new System.Drawing.Size(733, 330);
            this.userEmpresas.TabIndex = 0;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel1._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel1.Location = new System.Drawing.Point(10, 49);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(734, 38);
            this.ewlabel1.TabIndex = 19;
            this.ewlabel1.Text = "Como último paso, relaciona las empresas de Sage 50 que deseas conectar con las c" +
    "orrespondientes empresas en el Portal del cliente.";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewLabelTitulo.AutoSize = true;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Bold);
            this.ewLabelTitulo.Location = new System.Drawing.Point(10, 10);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new System.Drawing.Size(210, 25);
            this.ewLabelTitulo.TabIndex = 18;
            this.ewLabelTitulo.Text = "Selección de empresas";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel2._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel2.Location = new System.Drawing.Point(10, 90);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(734, 38);
            this.ewlabel2.TabIndex = 20;
            this.ewlabel2.Text = "Esto te permitirá comunicar la contabilidad de cada empresa a tu despacho y visua" +
    "lizar los datos correspondientes según la empresa de Sage 50 en la que estés sit" +
    "uado.";
            // 
            // ewlabel3
            // 
            this.ewlabel3._Localizacion = brinoria.interficies.LocalizacionOpcion.resX;
            this.ewlabel3._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabel3.Font = new System.Drawing.Font("Segoe UI", 9.75F);
            this.ewlabel3.Location = new System.Drawing.Point(14, 473);
            this.ewlabel3.Name = "ewlabel3";
            this.ewlabel3.Size = new System.Drawing.Size(684, 30);
            this.ewlabel3.TabIndex = 21;
            this.ewlabel3.Text = "Coloca el ratón sobre el icono de columna Conexión para ver la descripción de inci" +
    "dencias o avisos.";
            // 
            // AsistenteConfigEmpresas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabel3);
            this.Controls.Add(this.ewlabel2);
            this.Controls.Add(this.ewlabel1);
            this.Controls.Add(this.ewLabelTitulo);
            this.Controls.Add(this.userEmpresas);
            this.Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "AsistenteConfigEmpresas";
            this.Size = new System.Drawing.Size(760, 576);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private UserEmpresas userEmpresas;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewLabelTitulo;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
    }
}
