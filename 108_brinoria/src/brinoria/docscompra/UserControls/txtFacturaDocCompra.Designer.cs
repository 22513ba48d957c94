namespace brinoria.docscompra.UserControls {
	partial class txtFacturaDocCompra {
		/// <summary>
		/// Variable del diseñador requerida.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent() {
			this.txtFacturaDocCompraNum = new brinoria.objetos.ewtextbox();
			this.SuspendLayout();
			// 
			// txtFacturaDocCompraNum
			// 
			this.txtFacturaDocCompraNum._CanChangeStyle = false;
			this.txtFacturaDocCompraNum._NoMostrarTecladoTactil = false;
			this.txtFacturaDocCompraNum._PasswordChar = '\0';
			this.txtFacturaDocCompraNum._SoloNumeros = false;
			this.txtFacturaDocCompraNum._Tactil_Teclat_Numeric = false;
			this.txtFacturaDocCompraNum.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.txtFacturaDocCompraNum.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtFacturaDocCompraNum.Location = new System.Drawing.Point(0, 0);
			this.txtFacturaDocCompraNum.Margin = new System.Windows.Forms.Padding(0);
			this.txtFacturaDocCompraNum.MaxLength = 20;
			this.txtFacturaDocCompraNum.Name = "txtFacturaDocCompraNum";
			this.txtFacturaDocCompraNum.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.txtFacturaDocCompraNum.Size = new System.Drawing.Size(198, 25);
			this.txtFacturaDocCompraNum.TabIndex = 0;
			this.txtFacturaDocCompraNum.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// txtFacturaDocCompra
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.txtFacturaDocCompraNum);
			this.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "txtFacturaDocCompra";
			this.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.Size = new System.Drawing.Size(198, 25);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public brinoria.objetos.ewtextbox txtFacturaDocCompraNum;
	}
}
