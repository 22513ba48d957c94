using brinoria.objetos;

namespace brinoria.docsven.UserControls
{
	partial class OpcionesImpresionMasivaAlbaran
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.ewRadioTipo = new brinoria.objetos.ewradiobuttonGroup();
			this.ewradiobutton3 = new brinoria.objetos.ewradiobutton();
			this.ewradiobutton2 = new brinoria.objetos.ewradiobutton();
			this.ewradiobutton1 = new brinoria.objetos.ewradiobutton();
			this.ewpanel1.SuspendLayout();
			this.ewRadioTipo.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewpanel1
			// 
			this.ewpanel1.AutoSize = true;
			this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanel1.Controls.Add(this.ewRadioTipo);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewpanel1.Margin = new System.Windows.Forms.Padding(0);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.ewpanel1.Size = new System.Drawing.Size(212, 88);
			this.ewpanel1.TabIndex = 0;
			// 
			// ewRadioTipo
			// 
			this.ewRadioTipo._DescripcionError = "";
			this.ewRadioTipo._EditMode = false;
			this.ewRadioTipo._PermitirConfigUser = true;
			this.ewRadioTipo._SelectedItemIndex = 1;
			this.ewRadioTipo._Tooltip = "";
			this.ewRadioTipo.AutoSize = true;
			this.ewRadioTipo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewRadioTipo.Controls.Add(this.ewradiobutton3);
			this.ewRadioTipo.Controls.Add(this.ewradiobutton2);
			this.ewRadioTipo.Controls.Add(this.ewradiobutton1);
            this.ewRadioTipo.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewRadioTipo.Location = new System.Drawing.Point(0, 0);
			this.ewRadioTipo.Margin = new System.Windows.Forms.Padding(0);
			this.ewRadioTipo.Name = "ewRadioTipo";
			this.ewRadioTipo.Size = new System.Drawing.Size(212, 83);
			this.ewRadioTipo.TabIndex = 18;
			// 
			// ewradiobutton3
			// 
			this.ewradiobutton3._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewradiobutton3._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewradiobutton3.AutoSize = true;
            this.ewradiobutton3.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobutton3.Location = new System.Drawing.Point(9, 58);
			this.ewradiobutton3.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ewradiobutton3.Name = "ewradiobutton3";
			this.ewradiobutton3.Size = new System.Drawing.Size(200, 21);
			this.ewradiobutton3.TabIndex = 2;
			this.ewradiobutton3.Text = "Solo albaranes no facturables";
			this.ewradiobutton3.UseVisualStyleBackColor = true;
			// 
			// ewradiobutton2
			// 
			this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewradiobutton2._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewradiobutton2.AutoSize = true;
            this.ewradiobutton2.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobutton2.Location = new System.Drawing.Point(9, 31);
			this.ewradiobutton2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ewradiobutton2.Name = "ewradiobutton2";
			this.ewradiobutton2.Size = new System.Drawing.Size(198, 21);
			this.ewradiobutton2.TabIndex = 1;
			this.ewradiobutton2.Text = "Solo albaranes no facturados";
			this.ewradiobutton2.UseVisualStyleBackColor = true;
			// 
			// ewradiobutton1
			// 
			this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewradiobutton1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewradiobutton1.AutoSize = true;
			this.ewradiobutton1.Checked = true;
            this.ewradiobutton1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewradiobutton1.Location = new System.Drawing.Point(9, 4);
			this.ewradiobutton1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ewradiobutton1.Name = "ewradiobutton1";
			this.ewradiobutton1.Size = new System.Drawing.Size(62, 21);
			this.ewradiobutton1.TabIndex = 0;
			this.ewradiobutton1.TabStop = true;
			this.ewradiobutton1.Text = "Todos";
			this.ewradiobutton1.UseVisualStyleBackColor = true;
			// 
			// OpcionesImpresionMasivaAlbaran
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "OpcionesImpresionMasivaAlbaran";
			this.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			this.Size = new System.Drawing.Size(212, 93);
			this.Load += new System.EventHandler(this.OpcionesImpresionMasivaPresupuesto_Load);
			this.ewpanel1.ResumeLayout(false);
			this.ewpanel1.PerformLayout();
			this.ewRadioTipo.ResumeLayout(false);
			this.ewRadioTipo.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private ewpanel ewpanel1;
		private ewradiobuttonGroup ewRadioTipo;
		private ewradiobutton ewradiobutton3;
		private ewradiobutton ewradiobutton2;
		private ewradiobutton ewradiobutton1;
	}
}
