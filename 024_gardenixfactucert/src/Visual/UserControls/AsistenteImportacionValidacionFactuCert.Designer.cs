using brinoria.ewbase.Clases;

using System;
using brinoria.ewbase;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using gardenix.factucert.Negocio.Clases;

namespace gardenix.factucert.Visual.UserControls
{
	public class AsistenteImportacionValidacionFactuCert: brinoria.ewbase.UserControls.MultiPagesWizard
	{
		public string _ErrorMessage { get => _cErrorMessage; set => _cErrorMessage = value; }
		private string _cErrorMessage = "";
		private bool _lHayValidaciones = false;

		public AsistenteImportacionValidacionFactuCertFacturas _ValidacionFacturas;
		public AsistenteImportacionValidacionFactuCertTickets _ValidacionTickets;
		public ImportarXDiarioFactuCert _ImportaXDiarioFactuCert;

		public AsistenteImportacionValidacionFactuCert()
		{
			InitializeComponent();
		}

		private bool LoadPaginas()
		{
			this._lHayValidaciones = false;

			DeletePaginasValidacionSegunCambios();

			if (!this.AddPaginaValidacionFacturas())
				return false;

			if(!this.AddPaginaValidacionTickets())
				return false;

			if (this._ActivePage != null && this._lHayValidaciones)
			{
				LoadPage(this._ActivePage._NombrePagina);
			}
			return true;
		}

		private bool AddPaginaValidacionTickets()
		{
			if (this._ImportaXDiarioFactuCert != null && this._ImportaXDiarioFactuCert._ImportarTickets == true)
			{
				this._lHayValidaciones = true;

				if (this._ValidacionTickets == null)
					this._ValidacionTickets = new AsistenteImportacionValidacionFactuCertTickets();
				this._ValidacionTickets._ImportaXDiarioFactuCert = _ImportaXDiarioFactuCert;

				if (!String.IsNullOrWhiteSpace(this._ValidacionTickets._ImportaXDiarioFactuCert._ErrorMessage))
				{
					FUNCTIONS._MessageBox(this._ValidacionTickets._ImportaXDiarioFactuCert._ErrorMessage, "Validación de tickets certificados", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				this._ValidacionTickets.Size = this.Size;
				this._ValidacionTickets.BackColor = Color.White;
				this._ValidacionTickets.Dock = DockStyle.Fill;
				this.tabPageTickets.Controls.Add(this._ValidacionTickets);
				this.tabPageTickets.BackColor = Color.White;

				PaginaPasoWizard oPagina = new PaginaPasoWizard();
				oPagina._NombrePagina = "tabPageTickets";
				oPagina._DescripcionPaso = "Validación de tickets certificados";

				this._AddPage(oPagina);
			}
			return true;
		}

		private bool AddPaginaValidacionFacturas()
		{
			//Adecuaciones para que no muestre pagina en blanco
			if (this._ImportaXDiarioFactuCert != null && this._ImportaXDiarioFactuCert._ImportarFacturas == true)
			{
				this._lHayValidaciones = true;

				if (this._ValidacionFacturas == null)
					this._ValidacionFacturas = new AsistenteImportacionValidacionFactuCertFacturas();
				this._ValidacionFacturas._ImportaXDiarioFactuCert = _ImportaXDiarioFactuCert;

				if (!String.IsNullOrWhiteSpace(this._ValidacionFacturas._ImportaXDiarioFactuCert._ErrorMessage))
				{
					FUNCTIONS._MessageBox(this._ValidacionFacturas._ImportaXDiarioFactuCert._ErrorMessage, "Validación de facturas certificadas", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				this._ValidacionFacturas.Size = this.Size;
				this._ValidacionFacturas.BackColor = Color.White;
				this._ValidacionFacturas.Dock = DockStyle.Fill;
				this.tabPageFacturas.Controls.Add(this._ValidacionFacturas);
				this.tabPageFacturas.BackColor = Color.White;

				PaginaPasoWizard oPagina = new PaginaPasoWizard();
				oPagina._NombrePagina = "tabPageFacturas";
				oPagina._DescripcionPaso = "Validación de facturas certificadas";

				this._AddPage(oPagina);
			}
			return true;
		}

		private void DeletePaginasValidacionSegunCambios()
		{
			if (this._ImportaXDiarioFactuCert != null && this._ImportaXDiarioFactuCert._ImportarFacturas == false && this._ValidacionFacturas != null)
			{
				PaginaPasoWizard oPagina = new PaginaPasoWizard();
				oPagina._NombrePagina = "tabPageFacturas";
				this._RemovePage(oPagina);

				this.tabPageFacturas.Controls.Remove(this._ValidacionFacturas);

				this._ValidacionFacturas = null;
			}

			if (this._ImportaXDiarioFactuCert != null && this._ImportaXDiarioFactuCert._ImportarTickets == false && this._ValidacionTickets != null)
			{
				PaginaPasoWizard oPagina = new PaginaPasoWizard();
				oPagina._NombrePagina = "tabPageTickets";
				this._RemovePage(oPagina);

				this.tabPageTickets.Controls.Remove(this._ValidacionTickets);

				this._ValidacionTickets = null;

			}
		}

		private void LoadPage(string tcPagina)
		{
			this.ewtcValidacionesDocsCertif.SelectedTab = this.ewtcValidacionesDocsCertif.TabPages[tcPagina];
		}

		private bool Save()
		{
			return true;
		}

		public bool _LoadPaginas()
		{
			return this.LoadPaginas();
		}

		public bool _Save()
		{
			return this.Save();
		}

		public override bool _BeforeNext()
		{
			bool lResult = true;
			string cError = string.Empty;
			if (this._ActivePage._NombrePagina == "tabPageFacturas" && this._ImportaXDiarioFactuCert._ImportarFacturas)
			{
				lResult = this._ValidacionFacturas._Save();
				cError = this._ValidacionFacturas._ErrorMessage;
			}
			else if(this._ActivePage._NombrePagina == "tabPageTickets" && this._ImportaXDiarioFactuCert._ImportarTickets)
			{
				lResult = this._ValidacionTickets._Save();
				cError = this._ValidacionTickets._ErrorMessage;
			}
			if (!lResult)
			{
				if (FUNCTIONS._MessageBox(cError, "Importación facturas certificadas", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Cancel) return false;
				return true;
			}
			return lResult;
		}
		public override void _AfterBefore(bool lOk)
		{
			if (lOk == false)
				this.LoadPage(this._ActivePage._NombrePagina);
		}
		public override void _AfterNext(bool lOk)
		{
			if (lOk == false)
				this.LoadPage(this._ActivePage._NombrePagina);
		}

		#region Designer zone

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido de este método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			this.ewtcValidacionesDocsCertif = new brinoria.objetos.ewtabcontrolNoBorder();
			this.tabPageFacturas = new System.Windows.Forms.TabPage();
			this.tabPageTickets = new System.Windows.Forms.TabPage();
			this.ewPanelContent.SuspendLayout();
			this.ewtcValidacionesDocsCertif.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewPanelContent
			// 
			this.ewPanelContent.Controls.Add(this.ewtcValidacionesDocsCertif);
			this.ewPanelContent.Size = new System.Drawing.Size(659, 492);
			// 
			// ewtcValidacionesDocsCertif
			// 
			this.ewtcValidacionesDocsCertif._NavegacionTeclasEspeciales = false;
			this.ewtcValidacionesDocsCertif._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.ewtcValidacionesDocsCertif._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.ewtcValidacionesDocsCertif.Controls.Add(this.tabPageFacturas);
			this.ewtcValidacionesDocsCertif.Controls.Add(this.tabPageTickets);
			this.ewtcValidacionesDocsCertif.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ewtcValidacionesDocsCertif.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewtcValidacionesDocsCertif.Location = new System.Drawing.Point(0, 0);
			this.ewtcValidacionesDocsCertif.Multiline = true;
			this.ewtcValidacionesDocsCertif.Name = "ewtcValidacionesDocsCertif";
			this.ewtcValidacionesDocsCertif.SelectedIndex = 0;
			this.ewtcValidacionesDocsCertif.Size = new System.Drawing.Size(659, 492);
			this.ewtcValidacionesDocsCertif.TabIndex = 0;
			// 
			// tabPageFacturas
			// 
			this.tabPageFacturas.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageFacturas.Location = new System.Drawing.Point(4, 25);
			this.tabPageFacturas.Name = "tabPageFacturas";
			this.tabPageFacturas.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFacturas.Size = new System.Drawing.Size(651, 463);
			this.tabPageFacturas.TabIndex = 0;
			this.tabPageFacturas.Text = "Validación de facturas certificadas";
			// 
			// tabPageTickets
			// 
			this.tabPageTickets.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageTickets.Location = new System.Drawing.Point(4, 25);
			this.tabPageTickets.Name = "tabPageTickets";
			this.tabPageTickets.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageTickets.Size = new System.Drawing.Size(651, 463);
			this.tabPageTickets.TabIndex = 1;
			this.tabPageTickets.Text = "Validación de tickets certificados";
			// 
			// AsistenteImportacionValidacionFactuCert
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "AsistenteImportacionValidacionFactuCert";
			this.Size = new System.Drawing.Size(659, 532);
			this.ewPanelContent.ResumeLayout(false);
			this.ewtcValidacionesDocsCertif.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components = null;

		private brinoria.objetos.ewtabcontrolNoBorder ewtcValidacionesDocsCertif;
		private System.Windows.Forms.TabPage tabPageFacturas;
		private System.Windows.Forms.TabPage tabPageTickets;
	}
}
