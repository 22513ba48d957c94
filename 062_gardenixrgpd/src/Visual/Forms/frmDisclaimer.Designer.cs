using brinoria.db;
using brinoria.formul.Forms;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.rgpd.Visual.Forms
{
	public class frmDisclaimer : FormSalir
	{
		private System.ComponentModel.IContainer components;
		private ewtablelayoutpanel _oTableContenido;
		private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloRgpd;
		private brinoria.objetos.ewlabel lblparagrafo1;
		private brinoria.objetos.UserControls.ewPanelTitulo TituloInfoSage;
		private brinoria.objetos.ewlabel lblparagrafo2;
		private brinoria.objetos.ewcheckbox chkNoMostrarDeNuevo;
		private LinkLabel lbllinksage;
		private LinkLabel lbllinkAEPD;

		public frmDisclaimer()
		{
			InitializeComponent();
			FormBorderStyle = FormBorderStyle.FixedSingle;
			this._MostrarAccesoFavoritos = false;
			this._MostrarCrearAccesoDirecto = false;
			this._MostrarCrearTareaProgramada = false;
			this._MostrarGestionAccesos = false;
			this._Pantalla = "RGPDDISCLAIMER";
		}


		private void btSalir1_Click( object sender, EventArgs e )
		{
			//Actualizar el valor de mostrarDisclaimer
			rgpd.ActualizarValorMostrarDisclaimer( !chkNoMostrarDeNuevo.Checked );
			Close();
		}

		private void lbllinksage_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
      brinoria.formul.Forms.frmWebBrowserGenerico frmEmergenteDestino = new brinoria.formul.Forms.frmWebBrowserGenerico("RGPD", "Información de Sage sobre el RGPD", new Uri("http://www.vendor.example/rgpd"));
      frmEmergenteDestino._ShowDialog();
    }
		private void lbllinkAEPD_LinkClicked( object sender, LinkLabelLinkClickedEventArgs e )
		{
      brinoria.formul.Forms.frmWebBrowserGenerico frmEmergenteDestino = new brinoria.formul.Forms.frmWebBrowserGenerico("RGPD", "Agencia Española de Protección de Datos – RGPD", new Uri("http://www.agpd.es/portalwebAGPD/temas/reglamento/index-ides-idphp.php"));
      frmEmergenteDestino._ShowDialog();
    }
		
		#region CÓDIGO GENERADO POR EL DISEÑADOR DE  WINDOWS FORM
		/// <summary>
		/// Limpiar los recursos que se estén utilizando.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDisclaimer));
			this._oTableContenido = new brinoria.objetos.ewtablelayoutpanel();
			this.lbllinkAEPD = new System.Windows.Forms.LinkLabel();
			this.lbllinksage = new System.Windows.Forms.LinkLabel();
			this.TituloInfoSage = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewPanelTituloRgpd = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.lblparagrafo1 = new brinoria.objetos.ewlabel();
			this.lblparagrafo2 = new brinoria.objetos.ewlabel();
			this.chkNoMostrarDeNuevo = new brinoria.objetos.ewcheckbox();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this._oTableContenido.SuspendLayout();
			this.TituloInfoSage.SuspendLayout();
			this.ewPanelTituloRgpd.SuspendLayout();
			this.SuspendLayout();
			// 
			// btSalir1
			// 
			this.btSalir1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(558, 430);
			this.btSalir1.Click += new System.EventHandler(this.btSalir1_Click);
			// 
			// _oTableContenido
			// 
			this._oTableContenido.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this._oTableContenido.AutoSize = true;
			this._oTableContenido.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this._oTableContenido.ColumnCount = 1;
			this._oTableContenido.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._oTableContenido.Controls.Add(this.lbllinksage, 0, 4);
			this._oTableContenido.Controls.Add(this.TituloInfoSage, 0, 3);
			this._oTableContenido.Controls.Add(this.ewPanelTituloRgpd, 0, 0);
			this._oTableContenido.Controls.Add(this.lblparagrafo1, 0, 1);
			this._oTableContenido.Controls.Add(this.lblparagrafo2, 0, 2);
			this._oTableContenido.Controls.Add(this.lbllinkAEPD, 0, 5);
			this._oTableContenido.Font = new System.Drawing.Font("Arial", 9.5F);
			this._oTableContenido.Location = new System.Drawing.Point(12, 12);
			this._oTableContenido.Name = "_oTableContenido";
			this._oTableContenido.RowCount = 6;
			this._oTableContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this._oTableContenido.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._oTableContenido.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._oTableContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this._oTableContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this._oTableContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this._oTableContenido.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this._oTableContenido.Size = new System.Drawing.Size(636, 409);
			this._oTableContenido.TabIndex = 2;
			// 
			// lbllinkAEPD
			// 
			this.lbllinkAEPD.AutoSize = true;
			this.lbllinkAEPD.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lbllinkAEPD.Location = new System.Drawing.Point(3, 369);
			this.lbllinkAEPD.Name = "lbllinkAEPD";
			this.lbllinkAEPD.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.lbllinkAEPD.Size = new System.Drawing.Size(252, 27);
			this.lbllinkAEPD.TabIndex = 6;
			this.lbllinkAEPD.TabStop = true;
			this.lbllinkAEPD.Text = "Agencia Española de Protección de Datos";
			this.lbllinkAEPD.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinkAEPD_LinkClicked);
			// 
			// lbllinksage
			// 
			this.lbllinksage.AutoSize = true;
			this.lbllinksage.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lbllinksage.Location = new System.Drawing.Point(3, 329);
			this.lbllinksage.Name = "lbllinksage";
			this.lbllinksage.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.lbllinksage.Size = new System.Drawing.Size(222, 27);
			this.lbllinksage.TabIndex = 4;
			this.lbllinksage.TabStop = true;
			this.lbllinksage.Text = "Información de Sage sobre el RGPD ";
			this.lbllinksage.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lbllinksage_LinkClicked);
			// 
			// TituloInfoSage._Panel
			// 
			this.TituloInfoSage._Panel.Location = new System.Drawing.Point(0, 0);
			this.TituloInfoSage._Panel.Name = "_Panel";
			this.TituloInfoSage._Panel.Size = new System.Drawing.Size(200, 100);
			this.TituloInfoSage._Panel.TabIndex = 1;
			this.TituloInfoSage._Titulo = "Enlaces de interés sobre el RGPD ";
			this.TituloInfoSage.AllowDrop = true;
			this.TituloInfoSage.BackColor = System.Drawing.SystemColors.Control;
			this.TituloInfoSage.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TituloInfoSage.Location = new System.Drawing.Point(0, 302);
			this.TituloInfoSage.Margin = new System.Windows.Forms.Padding(0);
			this.TituloInfoSage.Name = "TituloInfoSage";
			this.TituloInfoSage.Size = new System.Drawing.Size(634, 26);
			this.TituloInfoSage.TabIndex = 2;
			// 
			// ewPanelTituloRgpd._Panel
			// 
			this.ewPanelTituloRgpd._Panel.AllowDrop = true;
			this.ewPanelTituloRgpd._Panel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelTituloRgpd._Panel.Font = new System.Drawing.Font("Arial", 9.5F);
			this.ewPanelTituloRgpd._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloRgpd._Panel.Margin = new System.Windows.Forms.Padding(4);
			this.ewPanelTituloRgpd._Panel.Name = "_Panel";
			this.ewPanelTituloRgpd._Panel.Size = new System.Drawing.Size(634, 26);
			this.ewPanelTituloRgpd._Panel.TabIndex = 1;
			this.ewPanelTituloRgpd._Titulo = "Información";
			this.ewPanelTituloRgpd.AllowDrop = true;
			this.ewPanelTituloRgpd.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloRgpd.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloRgpd.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloRgpd.Margin = new System.Windows.Forms.Padding(0);
			this.ewPanelTituloRgpd.Name = "ewPanelTituloRgpd";
			this.ewPanelTituloRgpd.Size = new System.Drawing.Size(634, 26);
			this.ewPanelTituloRgpd.TabIndex = 0;
			// 
			// lblparagrafo1
			// 
			this.lblparagrafo1.AutoSize = true;
			this.lblparagrafo1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblparagrafo1.Location = new System.Drawing.Point(3, 27);
			this.lblparagrafo1.Name = "lblparagrafo1";
			this.lblparagrafo1.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.lblparagrafo1.Size = new System.Drawing.Size(624, 44);
			this.lblparagrafo1.TabIndex = 1;
			this.lblparagrafo1.Text = "El Reglamento General de Protección de Datos (RGPD) constituye el nuevo marco juríd" +
    "ico que entrará en vigor el 25 de mayo de 2018 en la Unión Europea (UE).";
			// 
			// lblparagrafo2
			// 
			this.lblparagrafo2.AutoSize = true;
			this.lblparagrafo2.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.lblparagrafo2.Location = new System.Drawing.Point(3, 71);
			this.lblparagrafo2.Name = "lblparagrafo2";
			this.lblparagrafo2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.lblparagrafo2.Size = new System.Drawing.Size(630, 231);
			this.lblparagrafo2.TabIndex = 2;
			this.lblparagrafo2.Text = resources.GetString("lblparagrafo2.Text");
			// 
			// chkNoMostrarDeNuevo._GuardarEnSettings
			// 
			this.chkNoMostrarDeNuevo._GuardarEnSettings = false;
			this.chkNoMostrarDeNuevo._OpcionConfiguracion = "";
			this.chkNoMostrarDeNuevo.AutoSize = true;
			this.chkNoMostrarDeNuevo.Font = new System.Drawing.Font("Arial", 9.5F);
			this.chkNoMostrarDeNuevo.Location = new System.Drawing.Point(12, 443);
			this.chkNoMostrarDeNuevo.Name = "chkNoMostrarDeNuevo";
			this.chkNoMostrarDeNuevo.Size = new System.Drawing.Size(146, 20);
			this.chkNoMostrarDeNuevo.TabIndex = 3;
			this.chkNoMostrarDeNuevo.Text = "No mostrar de nuevo";
			this.chkNoMostrarDeNuevo.UseVisualStyleBackColor = true;
			// 
			// frmDisclaimer
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.ClientSize = new System.Drawing.Size(660, 486);
			this.Controls.Add(this.chkNoMostrarDeNuevo);
			this.Controls.Add(this._oTableContenido);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(676, 525);
			this.Name = "frmDisclaimer";
			this.Text = "Información RGPD";
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this._oTableContenido, 0);
			this.Controls.SetChildIndex(this.chkNoMostrarDeNuevo, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this._oTableContenido.ResumeLayout(false);
			this._oTableContenido.PerformLayout();
			this.TituloInfoSage.ResumeLayout(false);
			this.ewPanelTituloRgpd.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		
	}
}
