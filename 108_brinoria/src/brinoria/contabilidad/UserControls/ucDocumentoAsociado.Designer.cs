using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.contabilidad.UserControls
{
	partial class ucDocumentoAsociado
	{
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
			this.components = new System.ComponentModel.Container();
			this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
			this.ewpanel1 = new brinoria.objetos.ewpanel();
			this.txtDocumentoAsociado = new brinoria.objetos.ewtextbox();
			this.btAsociarDocumento = new brinoria.objetos.ewbutton();
			this.btVerDocumento = new brinoria.objetos.ewbutton();
			this.btBorrarDocumento = new brinoria.objetos.ewbutton();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.ewtablelayoutpanel1.SuspendLayout();
			this.ewpanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewtablelayoutpanel1
			// 
			this.ewtablelayoutpanel1.ColumnCount = 4;
			this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 30F));
			this.ewtablelayoutpanel1.Controls.Add(this.ewpanel1, 0, 0);
			this.ewtablelayoutpanel1.Controls.Add(this.btAsociarDocumento, 1, 0);
			this.ewtablelayoutpanel1.Controls.Add(this.btVerDocumento, 2, 0);
			this.ewtablelayoutpanel1.Controls.Add(this.btBorrarDocumento, 3, 0);
			this.ewtablelayoutpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
			this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
			this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
			this.ewtablelayoutpanel1.RowCount = 1;
			this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.ewtablelayoutpanel1.Size = new System.Drawing.Size(392, 30);
			this.ewtablelayoutpanel1.TabIndex = 0;
			// 
			// ewpanel1
			// 
			this.ewpanel1.Controls.Add(this.txtDocumentoAsociado);
			this.ewpanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewpanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewpanel1.Location = new System.Drawing.Point(3, 3);
			this.ewpanel1.Name = "ewpanel1";
			this.ewpanel1.Size = new System.Drawing.Size(296, 24);
			this.ewpanel1.TabIndex = 0;
			// 
			// txtDocumentoAsociado
			// 
			this.txtDocumentoAsociado._CanChangeStyle = false;
			this.txtDocumentoAsociado._NoMostrarTecladoTactil = false;
			this.txtDocumentoAsociado._PasswordChar = '\0';
			this.txtDocumentoAsociado._SoloNumeros = false;
			this.txtDocumentoAsociado._Tactil_Teclat_Numeric = false;
			this.txtDocumentoAsociado.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtDocumentoAsociado.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.txtDocumentoAsociado.Location = new System.Drawing.Point(0, 0);
			this.txtDocumentoAsociado.Name = "txtDocumentoAsociado";
			this.txtDocumentoAsociado.ReadOnly = true;
			this.txtDocumentoAsociado.Size = new System.Drawing.Size(296, 24);
			this.txtDocumentoAsociado.TabIndex = 0;
			// 
			// btAsociarDocumento
			// 
			this.btAsociarDocumento._Tooltip = "";
			this.btAsociarDocumento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btAsociarDocumento.Location = new System.Drawing.Point(305, 3);
			this.btAsociarDocumento.Name = "btAsociarDocumento";
			this.btAsociarDocumento.Size = new System.Drawing.Size(24, 24);
			this.btAsociarDocumento.TabIndex = 1;
			this.btAsociarDocumento.UseVisualStyleBackColor = true;
			this.btAsociarDocumento.Click += new System.EventHandler(this.btAsociarDocumento_Click);
			// 
			// btVerDocumento
			// 
			this.btVerDocumento._Tooltip = "";
			this.btVerDocumento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btVerDocumento.Location = new System.Drawing.Point(335, 3);
			this.btVerDocumento.Name = "btVerDocumento";
			this.btVerDocumento.Size = new System.Drawing.Size(24, 24);
			this.btVerDocumento.TabIndex = 2;
			this.btVerDocumento.UseVisualStyleBackColor = true;
			this.btVerDocumento.Click += new System.EventHandler(this.btVerDocumento_Click);
			// 
			// btBorrarDocumento
			// 
			this.btBorrarDocumento._Tooltip = "";
			this.btBorrarDocumento.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.btBorrarDocumento.Location = new System.Drawing.Point(365, 3);
			this.btBorrarDocumento.Name = "btBorrarDocumento";
			this.btBorrarDocumento.Size = new System.Drawing.Size(24, 24);
			this.btBorrarDocumento.TabIndex = 3;
			this.btBorrarDocumento.UseVisualStyleBackColor = true;
			this.btBorrarDocumento.Click += new System.EventHandler(this.btBorrarDocumento_Click);
			// 
			// ucDocumentoAsociado
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewtablelayoutpanel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ucDocumentoAsociado";
			this.Size = new System.Drawing.Size(392, 30);
			this.ewtablelayoutpanel1.ResumeLayout(false);
			this.ewpanel1.ResumeLayout(false);
			this.ewpanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private ewtablelayoutpanel ewtablelayoutpanel1;
		private ewpanel ewpanel1;
		private ewtextbox txtDocumentoAsociado;
		private ewbutton btAsociarDocumento;
		private ewbutton btVerDocumento;
		private ewbutton btBorrarDocumento;
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
