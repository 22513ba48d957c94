using brinoria.objetos;

namespace brinoria.docsven.UserControls
{
	partial class OpcionesImpresionMasivaPresupuesto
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
			this.chAceptados = new brinoria.objetos.ewcheckbox();
			this.chNoTraspasados = new brinoria.objetos.ewcheckbox();
			this.chNoCancelados = new brinoria.objetos.ewcheckbox();
			this.ewpanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewpanel1
			// 
			this.ewpanel1.AutoSize = true;
			this.ewpanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ewpanel1.Controls.Add(this.chAceptados);
			this.ewpanel1.Controls.Add(this.chNoTraspasados);
			this.ewpanel1.Controls.Add(this.chNoCancelados);
            this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.ewpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewpanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(160, 83);
			this.ewpanel1.TabIndex = 0;
			// 
			// chAceptados
			// 
			this.chAceptados._GuardarEnSettings = false;
			this.chAceptados._OpcionConfiguracion = "";
			this.chAceptados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.chAceptados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.chAceptados.AutoSize = true;
            this.chAceptados.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.chAceptados.Location = new System.Drawing.Point(9, 58);
			this.chAceptados.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chAceptados.Name = "chAceptados";
			this.chAceptados.Size = new System.Drawing.Size(118, 21);
			this.chAceptados.TabIndex = 17;
			this.chAceptados.Text = "Solo aceptados";
			this.chAceptados.UseVisualStyleBackColor = true;
			// 
			// chNoTraspasados
			// 
			this.chNoTraspasados._GuardarEnSettings = false;
			this.chNoTraspasados._OpcionConfiguracion = "";
			this.chNoTraspasados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.chNoTraspasados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.chNoTraspasados.AutoSize = true;
            this.chNoTraspasados.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.chNoTraspasados.Location = new System.Drawing.Point(9, 31);
			this.chNoTraspasados.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chNoTraspasados.Name = "chNoTraspasados";
			this.chNoTraspasados.Size = new System.Drawing.Size(148, 21);
			this.chNoTraspasados.TabIndex = 16;
			this.chNoTraspasados.Text = "Solo no traspasados";
			this.chNoTraspasados.UseVisualStyleBackColor = true;
			// 
			// chNoCancelados
			// 
			this.chNoCancelados._GuardarEnSettings = false;
			this.chNoCancelados._OpcionConfiguracion = "";
			this.chNoCancelados._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.chNoCancelados._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.chNoCancelados.AutoSize = true;
            this.chNoCancelados.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.chNoCancelados.Location = new System.Drawing.Point(9, 4);
			this.chNoCancelados.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.chNoCancelados.Name = "chNoCancelados";
			this.chNoCancelados.Size = new System.Drawing.Size(141, 21);
			this.chNoCancelados.TabIndex = 15;
			this.chNoCancelados.Text = "Solo no cancelados";
			this.chNoCancelados.UseVisualStyleBackColor = true;
			// 
			// OpcionesImpresionMasivaPresupuesto
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.ewpanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 9.5f);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.Name = "OpcionesImpresionMasivaPresupuesto";
			this.Size = new System.Drawing.Size(163, 87);
			this.Load += new System.EventHandler(this.OpcionesImpresionMasivaPresupuesto_Load);
			this.ewpanel1.ResumeLayout(false);
			this.ewpanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private ewpanel ewpanel1;
		private ewcheckbox chAceptados;
		private ewcheckbox chNoTraspasados;
		private ewcheckbox chNoCancelados;
	}
}
