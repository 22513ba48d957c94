/*
 * Shows an article's additional fields on one maintenance page: a title bar above an
 * ewCamposAdicionales editor that edits the article's _ListCamposAdicionales. The owning form
 * drives the page through the PaginaManteBase overrides. It calls _Binding to attach the article's
 * list to the editor, and _BloquearControles to switch the editor between read-only and editable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.db;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.@global;

using brinoria.functions;

using brinoria.formul;
using brinoria.formul.UserControls;

using brinoria.interficies;


using brinoria.objetos;



namespace brinoria.articulo.UserControls
{
	public class ArticulosPaginaCamposAdic : PaginaManteBase, ITabMante
	{
		public Articulo _oArticulo
		{
			get { return (Articulo)_ewMante; }
		}

		public String _Articulo { get { return _ewMante._Codigo; } }

        #region -->Declaración objetos/referencias/variables
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloEntregasACuenta;
        private brinoria.objetos.ewCamposAdicionales ewCamposAdicionales;
        #endregion


        #region ===> Constructor

        public ArticulosPaginaCamposAdic()
        {
            InitializeComponent();
        }

		public ArticulosPaginaCamposAdic(ewMante toArticulo, FormBase loForm = null)
		{
			InitializeComponent();
			if (DesignMode==false)
			{
				eventosControles();
				_ewMante = toArticulo;
				_oForm = loForm;
				constructorVarios();
			}
		}


		#endregion

		#region ===> Gestión Constructor
		private void constructorVarios()
		{
			// On screens 900 pixels tall or less, the editor shrinks by 45 pixels (from the
			// designer height of 424 to 379) so the page still fits.
			if (Screen.PrimaryScreen.Bounds.Height <= 900) 
			{
				ewCamposAdicionales.Height -= 45;
			}
		}
		#endregion

		#region ==================EVENTOS=======================

		protected override void eventosControles()
		{
		}

		public override void _BloquearControles(Boolean llReadOnlyPaginas)
		{
			//Datos fichero
			ewCamposAdicionales._ReadOnly = llReadOnlyPaginas;
		}

		public override void _Binding()
		{
			// The editor is rebound only when it holds a different list object than the article
			// does, so repeated _Binding calls with the same list skip the reload.
			if (ewCamposAdicionales._ListCamposAdicionales != this._oArticulo._ListCamposAdicionales)
			{
				this._oArticulo._ListCamposAdicionales = null;
				this._oArticulo._ListCamposAdicionales._Refresh();
				ewCamposAdicionales._ListCamposAdicionales = this._oArticulo._ListCamposAdicionales;
			}
		}
		#endregion

		#region Diseñador
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.ewPanelTituloEntregasACuenta = new brinoria.objetos.UserControls.ewPanelTitulo();
			this.ewCamposAdicionales = new brinoria.objetos.ewCamposAdicionales();
			this.ewPanelTituloEntregasACuenta.SuspendLayout();
			this.SuspendLayout();
			// 
			// ewPanelTituloEntregasACuenta
			// 
			this.ewPanelTituloEntregasACuenta._Panel.Location = new System.Drawing.Point(0, 0);
			this.ewPanelTituloEntregasACuenta._Panel.Name = "_Panel";
			this.ewPanelTituloEntregasACuenta._Panel.Size = new System.Drawing.Size(200, 106);
			this.ewPanelTituloEntregasACuenta._Panel.TabIndex = 1;
			this.ewPanelTituloEntregasACuenta._Titulo = "Campos adicionales";
			this.ewPanelTituloEntregasACuenta.AllowDrop = true;
			this.ewPanelTituloEntregasACuenta.BackColor = System.Drawing.SystemColors.Control;
			this.ewPanelTituloEntregasACuenta.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ewPanelTituloEntregasACuenta.Location = new System.Drawing.Point(5, 8);
			this.ewPanelTituloEntregasACuenta.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
			this.ewPanelTituloEntregasACuenta.Name = "ewPanelTituloEntregasACuenta";
			this.ewPanelTituloEntregasACuenta.Size = new System.Drawing.Size(900, 26);
			this.ewPanelTituloEntregasACuenta.TabIndex = 25;
			this.ewPanelTituloEntregasACuenta.TabStop = false;
			// 
			// ewCamposAdicionales
			// 
			this.ewCamposAdicionales._ListCamposAdicionales = null;
			this.ewCamposAdicionales._ReadOnly = false;
			this.ewCamposAdicionales.AutoSize = true;
			this.ewCamposAdicionales.Font = new System.Drawing.Font("Segoe UI", 9.5F);
			this.ewCamposAdicionales.Location = new System.Drawing.Point(5, 37);
			this.ewCamposAdicionales.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ewCamposAdicionales.Name = "ewCamposAdicionales";
			this.ewCamposAdicionales.Size = new System.Drawing.Size(899, 424);
			this.ewCamposAdicionales.TabIndex = 26;
			// 
			// ArticulosPaginaCamposAdic
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.ewPanelTituloEntregasACuenta);
			this.Controls.Add(this.ewCamposAdicionales);
			this.Name = "ArticulosPaginaCamposAdic";
			this.Size = new System.Drawing.Size(918, 499);
			this.ewPanelTituloEntregasACuenta.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
