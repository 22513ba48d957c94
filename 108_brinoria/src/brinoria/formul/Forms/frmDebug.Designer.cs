using brinoria.objetos;
namespace brinoria.formul.Forms
{
	partial class frmDebug
	{
		/// <summary>
		/// Variable del diseñador necesaria.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Limpiar los recursos que se estén usando.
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

		#region Código generado por el Diseñador de Windows Forms

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this._oTreeView = new brinoria.objetos.ewTreeView();
			this._oPropertyGrid = new brinoria.objetos.ewPropertyGrid();
			this._oTextBox = new brinoria.objetos.ewtextbox();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// btSalir1
			// 
			this.btSalir1.Location = new System.Drawing.Point(806, 528);
			// 
			// _oTreeView
			// 
			this._oTreeView.BackColor = System.Drawing.SystemColors.Window;
			this._oTreeView.ForeColor = System.Drawing.SystemColors.ControlText;
			this._oTreeView.Location = new System.Drawing.Point(12, 12);
			this._oTreeView.Name = "_oTreeView";
			this._oTreeView.Size = new System.Drawing.Size(165, 234);
			this._oTreeView.TabIndex = 1;
			// 
			// _oPropertyGrid
			// 
			this._oPropertyGrid.Location = new System.Drawing.Point(12, 252);
			this._oPropertyGrid.Name = "_oPropertyGrid";
			this._oPropertyGrid.Size = new System.Drawing.Size(165, 258);
			this._oPropertyGrid.TabIndex = 2;
			// 
			// _oTextBox
			// 
			this._oTextBox._CanChangeStyle = false;
			this._oTextBox._NoMostrarTecladoTactil = false;
			this._oTextBox._PasswordChar = '\0';
			this._oTextBox._SoloNumeros = false;
			this._oTextBox._Tactil_Teclat_Numeric = false;
			this._oTextBox.Font = new System.Drawing.Font("Arial", 9.5F);
			this._oTextBox.Location = new System.Drawing.Point(203, 12);
			this._oTextBox.Multiline = true;
			this._oTextBox.Name = "_oTextBox";
			this._oTextBox.Size = new System.Drawing.Size(693, 498);
			this._oTextBox.TabIndex = 3;
			// 
			// _TrianguloPantallaActivo
			// 
			this._TrianguloPantallaActivo = true;
			// 
			// frmDebug
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(908, 584);
			this.Controls.Add(this._oTextBox);
			this.Controls.Add(this._oTreeView);
			this.Controls.Add(this._oPropertyGrid);
			this.Name = "frmDebug";
			this.Text = "frmDebug";
			this.Controls.SetChildIndex(this._oPropertyGrid, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this._oTreeView, 0);
			this.Controls.SetChildIndex(this._oTextBox, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private ewTreeView _oTreeView;
		private ewPropertyGrid _oPropertyGrid;
		private ewtextbox _oTextBox;

	}
}
