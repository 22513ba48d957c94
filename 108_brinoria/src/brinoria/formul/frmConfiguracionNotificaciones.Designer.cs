namespace brinoria.formul
{
    using System.Windows.Forms;
	using brinoria.interficies;

	partial class frmConfiguracionNotificaciones
	{
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmConfiguracionNotificaciones ));
            this.userConfiguracionNoticias = new CallaBex.Onboarding.UserControls.UserConfiguracionNoticias();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewpanel1 = new brinoria.objetos.ewpanel();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewpanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 88 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 163 ) ) ) ) );
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 130 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.btDocCancelar1.Image = ( (System.Drawing.Image)( resources.GetObject( "btDocCancelar1.Image" ) ) );
            this.btDocCancelar1.Location = new System.Drawing.Point( 727, 650);
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 88 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 163 ) ) ) ) );
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 130 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.btSalir1.Image = ( (System.Drawing.Image)( resources.GetObject( "btSalir1.Image" ) ) );
            this.btSalir1.Location = new System.Drawing.Point( 209, 438);
            this.btSalir1.Size = new System.Drawing.Size( 99, 44 );
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 88 ) ) ) ), ( (int)( ( (byte)( 192 ) ) ) ), ( (int)( ( (byte)( 163 ) ) ) ) );
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 0 ) ) ) ), ( (int)( ( (byte)( 130 ) ) ) ), ( (int)( ( (byte)( 0 ) ) ) ) );
            this.btDocAceptar1.Image = ( (System.Drawing.Image)( resources.GetObject( "btDocAceptar1.Image" ) ) );
            this.btDocAceptar1.Location = new System.Drawing.Point( 602, 650);
            // 
            // userConfiguracionNoticias
            // 
            this.userConfiguracionNoticias._Mensaje_Error = null;
            this.userConfiguracionNoticias.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userConfiguracionNoticias.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.userConfiguracionNoticias.Location = new System.Drawing.Point( 0, 25);
            this.userConfiguracionNoticias.Margin = new System.Windows.Forms.Padding( 0 );
            this.userConfiguracionNoticias.Name = "userConfiguracionNoticias";
            this.userConfiguracionNoticias.Size = new System.Drawing.Size( 854, 615 );
            this.userConfiguracionNoticias.TabIndex = 4;
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.userConfiguracionNoticias, 0, 1);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
            this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point( 0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding( 0 );
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size( 854, 700 );
            this.ewtablelayoutpanel1.TabIndex = 5;
            // 
            // ewpanel1
            // 
            this.ewpanel1.Controls.Add(this.ewlabel1);
            this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewpanel1.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewpanel1.Location = new System.Drawing.Point( 0, 0);
            this.ewpanel1.Margin = new System.Windows.Forms.Padding( 0 );
            this.ewpanel1.Name = "ewpanel1";
            this.ewpanel1.Size = new System.Drawing.Size( 854, 25 );
            this.ewpanel1.TabIndex = 5;
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font( "Segoe UI", 9.5F );
            this.ewlabel1.Location = new System.Drawing.Point( 4, 4);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size( 437, 17 );
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Selecciona las categorías de noticias que quieres ver en el Panel Sage 50:";
            // 
            // frmConfiguracionNotificaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 854, 700 );
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Font = new System.Drawing.Font( "Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmConfiguracionNotificaciones";
            this.Text = "Configuración de noticias de usuario";
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewpanel1.ResumeLayout(false);
            this.ewpanel1.PerformLayout();
            this.ResumeLayout(false);

        }

		#endregion

        private CallaBex.Onboarding.UserControls.UserConfiguracionNoticias userConfiguracionNoticias;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanel1;
        private brinoria.objetos.ewpanel ewpanel1;
        private brinoria.objetos.ewlabel ewlabel1;
	}
}
