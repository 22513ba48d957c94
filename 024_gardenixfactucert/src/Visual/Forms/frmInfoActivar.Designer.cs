namespace gardenix.factucert.Visual.Forms
{
	partial class frmInfoActivar
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		/// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de componentes

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfoActivar));
            this.talnoVanBrowser1 = new brinoria.objetos.talnoVanBrowser();
            this.ewPanelBorder1 = new brinoria.objetos.UserControls.ewPanelBorder();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelBorder1._Panel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(809, 619);
            // 
            // talnoVanBrowser1
            // 
            this.talnoVanBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.talnoVanBrowser1.Location = new System.Drawing.Point(1, 1);
            this.talnoVanBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.talnoVanBrowser1.Name = "talnoVanBrowser1";
            this.talnoVanBrowser1.Size = new System.Drawing.Size(884, 598);
            this.talnoVanBrowser1.TabIndex = 2;
            // 
            // ewPanelBorder1
            // 
            this.ewPanelBorder1._BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(203)))), ((int)(((byte)(201)))));
            this.ewPanelBorder1._Panel.AllowDrop = true;
            this.ewPanelBorder1._Panel.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelBorder1._Panel.Controls.Add(this.talnoVanBrowser1);
            this.ewPanelBorder1._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelBorder1._Panel.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorder1._Panel.Location = new System.Drawing.Point(1, 1);
            this.ewPanelBorder1._Panel.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelBorder1._Panel.Name = "_Panel";
            this.ewPanelBorder1._Panel.Size = new System.Drawing.Size(886, 600);
            this.ewPanelBorder1._Panel.TabIndex = 0;
            this.ewPanelBorder1.AllowDrop = true;
            this.ewPanelBorder1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelBorder1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelBorder1.Location = new System.Drawing.Point(10, 11);
            this.ewPanelBorder1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.ewPanelBorder1.Name = "ewPanelBorder1";
            this.ewPanelBorder1.Size = new System.Drawing.Size(888, 602);
            this.ewPanelBorder1.TabIndex = 3;
            // 
            // frmInfoActivar
            // 
            this._MenuOpcionesBoton = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(906, 671);
            this.Controls.Add(this.ewPanelBorder1);
            this.Name = "frmInfoActivar";
            this.Text = "Activación de la facturación certificada";
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewPanelBorder1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelBorder1._Panel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion

        private brinoria.objetos.talnoVanBrowser talnoVanBrowser1;
        private brinoria.objetos.UserControls.ewPanelBorder ewPanelBorder1;
	}
}
