using brinoria.objetos.Widgets;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.objetos
{
	partial class EtiquetaBase
	{
		private System.ComponentModel.IContainer components = null;
		private bool disposed;

		protected override void Dispose(bool disposing)
		{
			if (disposed) return;
			if (disposing)
			{
				CancelarSubcscripcionEventos();
				_oToolTip?.Dispose();
				_oToolTip = null;
				_oToolTipComentario?.Dispose();
				_oToolTipComentario = null;
				_Configuracion?.Clear();
				_Configuracion = null;
				_FuenteTitulo?.Dispose();
				_FuenteTitulo = null;
				_FuenteResultado?.Dispose();
				_FuenteResultado = null;
				_FuenteComentario?.Dispose();
				_FuenteComentario = null;
				_Fuente?.Dispose();
				_Fuente = null;
				_ImagenPersonalizable?.Dispose();
				_ImagenPersonalizable = null;
				_Menu?.Items.Clear();
				_Menu?.Dispose();
				_Menu = null;
				_UserElementoDesktop = null;
				_ControladorDesktop = null;
				if (components != null)
				{
					components.Dispose();
				}
			}
			disposed = true;
			base.Dispose(disposing);
		}

		#region Definiciones de código generado por el Diseñador de componentes de Windows Forms

		private void InitializeComponent()
		{
			ewtlpEtiqueta = new ewtablelayoutpanel();
			ewpanelTitulo = new ewpanel();
			ewlabelTitulo = new ewlabel();
			ewpanelResultado = new ewpanel();
			ewlabelResultado = new ewlabel();
			ewpanelComentario = new ewpanel();
			ewlabelComentario = new ewlabel();
			ewtlpEtiqueta.SuspendLayout();
			ewpanelTitulo.SuspendLayout();
			ewpanelResultado.SuspendLayout();
			ewpanelComentario.SuspendLayout();
			SuspendLayout();
			// 
			// ewtlpEtiqueta
			// 
			ewtlpEtiqueta.ColumnCount = 1;
			ewtlpEtiqueta.ColumnStyles.Add(new ColumnStyle());
			ewtlpEtiqueta.Controls.Add(ewpanelTitulo, 0, 0);
			ewtlpEtiqueta.Controls.Add(ewpanelResultado, 0, 1);
			ewtlpEtiqueta.Controls.Add(ewpanelComentario, 0, 2);
			ewtlpEtiqueta.Dock = DockStyle.Fill;
			ewtlpEtiqueta.Font = new System.Drawing.Font("Arial", 9.5F);
			ewtlpEtiqueta.Location = new System.Drawing.Point(0, 0);
			ewtlpEtiqueta.Name = "ewtlpEtiqueta";
			ewtlpEtiqueta.RowCount = 3;
			ewtlpEtiqueta.RowStyles.Add(new RowStyle(SizeType.Absolute, 22F));
			ewtlpEtiqueta.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			ewtlpEtiqueta.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
			ewtlpEtiqueta.Size = new System.Drawing.Size(231, 132);
			ewtlpEtiqueta.TabIndex = 4;
			// 
			// ewpanelTitulo
			// 
			ewpanelTitulo.AutoSize = true;
			ewpanelTitulo.BackColor = System.Drawing.Color.LightSteelBlue;
			ewpanelTitulo.Controls.Add(ewlabelTitulo);
			ewpanelTitulo.Dock = DockStyle.Fill;
			ewpanelTitulo.Font = new System.Drawing.Font("Arial", 9.5F);
			ewpanelTitulo.Location = new System.Drawing.Point(0, 0);
			ewpanelTitulo.Margin = new Padding(0);
			ewpanelTitulo.Name = "ewpanelTitulo";
			ewpanelTitulo.Size = new System.Drawing.Size(231, 22);
			ewpanelTitulo.TabIndex = 5;
			ewpanelTitulo.MouseEnter += EtiquetaBase_MouseEnter;
			ewpanelTitulo.MouseLeave += EtiquetaBase_MouseLeave;
			// 
			// ewlabelTitulo
			// 
			ewlabelTitulo.AutoSize = true;
			ewlabelTitulo.BackColor = System.Drawing.Color.Transparent;
			ewlabelTitulo.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ewlabelTitulo.ForeColor = System.Drawing.Color.Black;
			ewlabelTitulo.Location = new System.Drawing.Point(3, 3);
			ewlabelTitulo.Margin = new Padding(3);
			ewlabelTitulo.Name = "ewlabelTitulo";
			ewlabelTitulo.Size = new System.Drawing.Size(44, 16);
			ewlabelTitulo.TabIndex = 0;
			ewlabelTitulo.Text = "Titulo";
			ewlabelTitulo.MouseEnter += EtiquetaBase_MouseEnter;
			ewlabelTitulo.MouseLeave += EtiquetaBase_MouseLeave;
			// 
			// ewpanelResultado
			// 
			ewpanelResultado.AutoSize = true;
			ewpanelResultado.BackColor = System.Drawing.Color.RoyalBlue;
			ewpanelResultado.Controls.Add(ewlabelResultado);
			ewpanelResultado.Dock = DockStyle.Fill;
			ewpanelResultado.Font = new System.Drawing.Font("Arial", 9.5F);
			ewpanelResultado.Location = new System.Drawing.Point(0, 22);
			ewpanelResultado.Margin = new Padding(0);
			ewpanelResultado.Name = "ewpanelResultado";
			ewpanelResultado.Size = new System.Drawing.Size(231, 70);
			ewpanelResultado.TabIndex = 5;
			ewpanelResultado.MouseEnter += EtiquetaBase_MouseEnter;
			ewpanelResultado.MouseLeave += EtiquetaBase_MouseLeave;
			// 
			// ewlabelResultado
			// 
			ewlabelResultado.AutoSize = true;
			ewlabelResultado.BackColor = System.Drawing.Color.Transparent;
			ewlabelResultado.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			ewlabelResultado.ForeColor = System.Drawing.Color.White;
			ewlabelResultado.Location = new System.Drawing.Point(4, 5);
			ewlabelResultado.Margin = new Padding(3);
			ewlabelResultado.Name = "ewlabelResultado";
			ewlabelResultado.Padding = new Padding(0, 10, 0, 10);
			ewlabelResultado.Size = new System.Drawing.Size(138, 52);
			ewlabelResultado.TabIndex = 1;
			ewlabelResultado.Text = "Resultado";
			ewlabelResultado.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			ewlabelResultado.MouseEnter += EtiquetaBase_MouseEnter;
			ewlabelResultado.MouseLeave += EtiquetaBase_MouseLeave;
			// 
			// ewpanelComentario
			// 
			ewpanelComentario.AutoSize = true;
			ewpanelComentario.BackColor = System.Drawing.Color.RoyalBlue;
			ewpanelComentario.Controls.Add(ewlabelComentario);
			ewpanelComentario.Dock = DockStyle.Fill;
			ewpanelComentario.Font = new System.Drawing.Font("Arial", 9.5F);
			ewpanelComentario.Location = new System.Drawing.Point(0, 92);
			ewpanelComentario.Margin = new Padding(0);
			ewpanelComentario.Name = "ewpanelComentario";
			ewpanelComentario.Size = new System.Drawing.Size(231, 40);
			ewpanelComentario.TabIndex = 5;
			ewpanelComentario.MouseEnter += EtiquetaBase_MouseEnter;
			ewpanelComentario.MouseLeave += EtiquetaBase_MouseLeave;
			// 
			// ewlabelComentario
			// 
			ewlabelComentario.AutoSize = true;
			ewlabelComentario.BackColor = System.Drawing.Color.Transparent;
			ewlabelComentario.Font = new System.Drawing.Font("Arial", 9.5F);
			ewlabelComentario.ForeColor = System.Drawing.Color.WhiteSmoke;
			ewlabelComentario.Location = new System.Drawing.Point(3, 7);
			ewlabelComentario.Margin = new Padding(3);
			ewlabelComentario.Name = "ewlabelComentario";
			ewlabelComentario.Size = new System.Drawing.Size(74, 16);
			ewlabelComentario.TabIndex = 2;
			ewlabelComentario.Text = "Comentario";
			ewlabelComentario.MouseEnter += EtiquetaBase_MouseEnter;
			ewlabelComentario.MouseLeave += EtiquetaBase_MouseLeave;
			// 
			// EtiquetaBase
			// 
			AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(ewtlpEtiqueta);
			Name = "EtiquetaBase";
			Size = new System.Drawing.Size(231, 132);
			ewtlpEtiqueta.ResumeLayout(false);
			ewtlpEtiqueta.PerformLayout();
			ewpanelTitulo.ResumeLayout(false);
			ewpanelTitulo.PerformLayout();
			ewpanelResultado.ResumeLayout(false);
			ewpanelResultado.PerformLayout();
			ewpanelComentario.ResumeLayout(false);
			ewpanelComentario.PerformLayout();
			ResumeLayout(false);
		}

		#endregion

		private ewlabel ewlabelTitulo;
		private ewlabel ewlabelResultado;
		private ewlabel ewlabelComentario;
		private ewtablelayoutpanel ewtlpEtiqueta;
		private ewpanel ewpanelResultado;
		private ewpanel ewpanelComentario;
		private ewpanel ewpanelTitulo;
	}
}
