namespace brinoria.formul.Forms
{
    partial class frmPasswordSqlUser
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Win-Forms: Initializes the clean-up process for the designer.
        /// </summary>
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
        /// Win-Forms: Method required for designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPasswordSqlUser));
            this.lblDescripcion = new brinoria.objetos.ewlabel();
            this.ewlabel2 = new brinoria.objetos.ewlabel();
            this.btPasswordSage50 = new brinoria.objetos.ewbutton();
            this.txtPassword = new brinoria.objetos.ewtextbox();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(336, 147);
            this.btDocCancelar1.Margin = new System.Windows.Forms.Padding(4);
            this.btDocCancelar1.Size = new System.Drawing.Size(113, 51);
            this.btDocCancelar1.TabIndex = 6;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(335, 124);
            this.btSalir1.Margin = new System.Windows.Forms.Padding(4);
            this.btSalir1.Size = new System.Drawing.Size(115, 58);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(216, 147);
            this.btDocAceptar1.Margin = new System.Windows.Forms.Padding(4);
            this.btDocAceptar1.Size = new System.Drawing.Size(113, 51);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // lblDescripcion
            // 
            this.lblDescripcion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDescripcion.Location = new System.Drawing.Point(4, 5);
            this.lblDescripcion.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblDescripcion.MaximumSize = new System.Drawing.Size(758, 0);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(447, 0);
            this.lblDescripcion.TabIndex = 4;
            this.lblDescripcion.Text = "Por motivos de seguridad es necesario cambiar la contraseña del usuario SQL Serve" +
    "r \'Sage 50\'. ";
            // 
            // ewlabel2
            // 
            this.ewlabel2._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel2.Location = new System.Drawing.Point(4, 92);
            this.ewlabel2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel2.MaximumSize = new System.Drawing.Size(758, 0);
            this.ewlabel2.Name = "ewlabel2";
            this.ewlabel2.Size = new System.Drawing.Size(227, 0);
            this.ewlabel2.TabIndex = 8;
            this.ewlabel2.Text = "Contraseña usuario SQL Server \'sa\'";
            // 
            // btPasswordSage50
            // 
            this.btPasswordSage50._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.btPasswordSage50._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btPasswordSage50._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btPasswordSage50._Tooltip = "";
            this.btPasswordSage50.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btPasswordSage50.Location = new System.Drawing.Point(399, 85);
            this.btPasswordSage50.Margin = new System.Windows.Forms.Padding(4);
            this.btPasswordSage50.Name = "btPasswordSage50";
            this.btPasswordSage50.Size = new System.Drawing.Size(33, 31);
            this.btPasswordSage50.TabIndex = 2;
            this.btPasswordSage50.UseVisualStyleBackColor = true;
            // 
            // txtPassword
            // 
            this.txtPassword._CanChangeStyle = false;
            this.txtPassword._DescripcionError = "";
            this.txtPassword._DescripcionOpcional = null;
            this.txtPassword._EditMode = false;
            this.txtPassword._ErrorValidation = false;
            this.txtPassword._EsOpcionalConfigUser = false;
            this.txtPassword._NoMostrarTecladoTactil = false;
            this.txtPassword._PasswordChar = '*';
            this.txtPassword._PermitirConfigUser = true;
            this.txtPassword._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtPassword._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtPassword._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtPassword._SoloNumeros = false;
            this.txtPassword._Tactil_Teclat_Numeric = false;
            this.txtPassword._Tooltip = "";
            this.txtPassword._UsuarioPermiteConfigUser = false;
            this.txtPassword.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtPassword.Location = new System.Drawing.Point(233, 90);
            this.txtPassword.Margin = new System.Windows.Forms.Padding(4);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(158, 24);
            this.txtPassword.TabIndex = 1;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Controls.Add(this.lblDescripcion);
            this.ewpanel1.Controls.Add(this.ewlabel2);
            this.ewpanel1.Controls.Add(this.btPasswordSage50);
            this.ewpanel1.Controls.Add(this.txtPassword);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanel1.Location = new System.Drawing.Point(13, 13);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding(4);
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size(458, 132);
            this.ewpanel1.TabIndex = 67;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(4, 47);
            this.ewlabel1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.ewlabel1.MaximumSize = new System.Drawing.Size(758, 0);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(447, 0);
            this.ewlabel1.TabIndex = 12;
            this.ewlabel1.Text = "Para poder realizar este cambio es obligatorio indicar la contraseña del usuario " +
    "SQL Server \'sa\'.";
            // 
            // frmPasswordSqlUser
            // 
            this._MostrarAccesoFavoritos = false;
            this._MostrarCrearAccesoDirecto = false;
            this._MostrarGestionAccesos = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(481, 201);
            this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "frmPasswordSqlUser";
            this.Text = "Contraseña de usuario SQL Server";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.ewpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private brinoria.objetos.ewlabel lblDescripcion;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewbutton btPasswordSage50;
        private brinoria.objetos.ewtextbox txtPassword;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewlabel1;
    }
}
