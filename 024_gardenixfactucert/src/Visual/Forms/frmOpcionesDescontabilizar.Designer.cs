namespace gardenix.factucert.Visual.Forms
{
    partial class frmOpcionesDescontabilizar
    {
        #region Wichtige Datenelements

        private System.ComponentModel.IContainer components;

        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewlabel ewlabel4;
        private brinoria.objetos.ewlabel ewlabel5;
        private brinoria.objetos.ewlabel ewlabel6;
        private brinoria.objetos.ewlabel ewlblCompras;
        private brinoria.objetos.ewlabel ewlabel7;
        private brinoria.objetos.ewlabel ewlabel8;
        private brinoria.objetos.ewlabel ewlabel9;
        private brinoria.objetos.ewlabel ewlabel10;

        private brinoria.objetos.ewbutton btAnular;
        private brinoria.objetos.ewbutton btAnularBorrador;
        private brinoria.objetos.ewbutton btAbonoRectif;
        private brinoria.objetos.ewbutton btCancelar;
        private brinoria.objetos.ewpicturebox IconMensaje;

        #endregion
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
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
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmOpcionesDescontabilizar));
            ewlblCompras = new brinoria.objetos.ewlabel();
            ewlabel7 = new brinoria.objetos.ewlabel();
            ewlabel8 = new brinoria.objetos.ewlabel();
            ewlabel9 = new brinoria.objetos.ewlabel();
            ewlabel10 = new brinoria.objetos.ewlabel();
            btAnular = new brinoria.objetos.ewbutton();
            btAnularBorrador = new brinoria.objetos.ewbutton();
            btAbonoRectif = new brinoria.objetos.ewbutton();
            btCancelar = new brinoria.objetos.ewbutton();
            IconMensaje = new brinoria.objetos.ewpicturebox();
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).BeginInit();
            ((System.ComponentModel.ISupportInitialize)IconMensaje).BeginInit();
            SuspendLayout();
            // 
            // ewlblCompras
            // 
            ewlblCompras._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlblCompras.AutoSize = true;
            ewlblCompras.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlblCompras.Location = new System.Drawing.Point(117, 17);
            ewlblCompras.MaximumSize = new System.Drawing.Size(450, 0);
            ewlblCompras.Name = "ewlblCompras";
            ewlblCompras.Size = new System.Drawing.Size(440, 34);
            ewlblCompras.TabIndex = 1;
            ewlblCompras.Text = "Puede seleccionar las siguientes opciones en función del tipo de proceso que necesite realizar:";
            // 
            // ewlabel7
            // 
            ewlabel7._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel7.AutoSize = true;
            ewlabel7.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel7.Location = new System.Drawing.Point(117, 74);
            ewlabel7.MaximumSize = new System.Drawing.Size(450, 0);
            ewlabel7.Name = "ewlabel7";
            ewlabel7.Size = new System.Drawing.Size(431, 51);
            ewlabel7.TabIndex = 2;
            ewlabel7.Text = resources.GetString("ewlabel7.Text");
            // 
            // ewlabel8
            // 
            ewlabel8._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel8.AutoSize = true;
            ewlabel8.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel8.Location = new System.Drawing.Point(117, 144);
            ewlabel8.MaximumSize = new System.Drawing.Size(450, 0);
            ewlabel8.Name = "ewlabel8";
            ewlabel8.Size = new System.Drawing.Size(447, 51);
            ewlabel8.TabIndex = 3;
            ewlabel8.Text = resources.GetString("ewlabel8.Text");
            // 
            // ewlabel9
            // 
            ewlabel9._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel9.AutoSize = true;
            ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel9.Location = new System.Drawing.Point(117, 214);
            ewlabel9.MaximumSize = new System.Drawing.Size(450, 0);
            ewlabel9.Name = "ewlabel9";
            ewlabel9.Size = new System.Drawing.Size(442, 51);
            ewlabel9.TabIndex = 4;
            ewlabel9.Text = resources.GetString("ewlabel9.Text");
            // 
            // ewlabel10
            // 
            ewlabel10._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            ewlabel10.AutoSize = true;
            ewlabel10.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            ewlabel10.Location = new System.Drawing.Point(117, 284);
            ewlabel10.MaximumSize = new System.Drawing.Size(400, 0);
            ewlabel10.Name = "ewlabel10";
            ewlabel10.Size = new System.Drawing.Size(130, 17);
            ewlabel10.TabIndex = 5;
            ewlabel10.Text = "¿Qué desea realizar?";
            // 
            // btAnular
            // 
            btAnular._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btAnular._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btAnular._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btAnular._Tooltip = "";
            btAnular.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btAnular.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btAnular.Location = new System.Drawing.Point(13, 336);
            btAnular.Name = "btAnular";
            btAnular.Size = new System.Drawing.Size(136, 30);
            btAnular.TabIndex = 1;
            btAnular.Text = "Anular";
            btAnular.UseVisualStyleBackColor = true;
            // 
            // btAnularBorrador
            // 
            btAnularBorrador._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btAnularBorrador._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btAnularBorrador._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btAnularBorrador._Tooltip = "";
            btAnularBorrador.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btAnularBorrador.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btAnularBorrador.Location = new System.Drawing.Point(154, 336);
            btAnularBorrador.Name = "btAnularBorrador";
            btAnularBorrador.Size = new System.Drawing.Size(136, 30);
            btAnularBorrador.TabIndex = 2;
            btAnularBorrador.Text = "Anular y borrador";
            btAnularBorrador.UseVisualStyleBackColor = true;
            // 
            // btAbonoRectif
            // 
            btAbonoRectif._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btAbonoRectif._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btAbonoRectif._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btAbonoRectif._Tooltip = "";
            btAbonoRectif.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btAbonoRectif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btAbonoRectif.Location = new System.Drawing.Point(295, 336);
            btAbonoRectif.Name = "btAbonoRectif";
            btAbonoRectif.Size = new System.Drawing.Size(136, 30);
            btAbonoRectif.TabIndex = 3;
            btAbonoRectif.Text = "Abono/rectificativa";
            btAbonoRectif.UseVisualStyleBackColor = true;
            // 
            // btCancelar
            // 
            btCancelar._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            btCancelar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(88, 192, 163);
            btCancelar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(0, 130, 0);
            btCancelar._Tooltip = "";
            btCancelar.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            btCancelar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            btCancelar.Location = new System.Drawing.Point(436, 336);
            btCancelar.Name = "btCancelar";
            btCancelar.Size = new System.Drawing.Size(136, 30);
            btCancelar.TabIndex = 0;
            btCancelar.Text = "Cancelar";
            btCancelar.UseVisualStyleBackColor = true;
            // 
            // IconMensaje
            // 
            IconMensaje.Font = new System.Drawing.Font("Arial", 9.5F);
            IconMensaje.InitialImage = null;
            IconMensaje.Location = new System.Drawing.Point(12, 17);
            IconMensaje.Name = "IconMensaje";
            IconMensaje.Size = new System.Drawing.Size(74, 64);
            IconMensaje.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            IconMensaje.TabIndex = 10;
            IconMensaje.TabStop = false;
            // 
            // frmOpcionesDescontabilizar
            // 
            ClientSize = new System.Drawing.Size(582, 375);
            Controls.Add(IconMensaje);
            Controls.Add(btCancelar);
            Controls.Add(btAbonoRectif);
            Controls.Add(btAnularBorrador);
            Controls.Add(btAnular);
            Controls.Add(ewlabel10);
            Controls.Add(ewlabel9);
            Controls.Add(ewlabel8);
            Controls.Add(ewlabel7);
            Controls.Add(ewlblCompras);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmOpcionesDescontabilizar";
            ShowIcon = false;
            this.Text = "Descontabilizar factura";
            ((System.ComponentModel.ISupportInitialize)_oErrorProvider).EndInit();
            ((System.ComponentModel.ISupportInitialize)IconMensaje).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion

    }
}
