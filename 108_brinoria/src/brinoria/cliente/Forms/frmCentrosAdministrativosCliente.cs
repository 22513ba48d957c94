/*
 * Dialog that edits a client's administrative centres in a PaginaCentrosAdministrativos control.
 * Once the window handle exists, the client's centre relation is attached to the page grid and the
 * page initialised, unless the relation already has a grid. On closing, the accept handler is
 * removed and the relation's grid link set to null, so it no longer refers to this form's grid.
 * Accepting only closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.cliente.UserControls;
using brinoria.formul.Forms;

namespace brinoria.cliente.Forms
{
	public class frmCentrosAdministrativosCliente : FormDialog
	{
		private Cliente _oCliente;

		private IContainer components;

		private PaginaCentrosAdministrativos paginaCentrosAdministrativos;

		public Cliente _Cliente => _oCliente;

		/// <summary>
		/// Leaves the client null, so OnHandleCreated binds nothing and never clears _ReadOnly.
		/// </summary>
		public frmCentrosAdministrativosCliente()
		{
			InitializeComponent();
			ConfigurarFormulario();
		}

		public frmCentrosAdministrativosCliente(Cliente toCliente)
		{
			InitializeComponent();
			ConfigurarFormulario();
			_oCliente = toCliente;
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (_oCliente != null)
			{
				// A relation that already has a grid is neither rebound nor reinitialised.
				if (_oCliente._TRelCentrosAdmin._Grid == null)
				{
					_oCliente._TRelCentrosAdmin._Grid = paginaCentrosAdministrativos._Grid;
					paginaCentrosAdministrativos._Inicializar(_oCliente, PaginaCentrosAdministrativos.Tipo.Cliente);
				}
				_ReadOnly = false;
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			cancelarSubscripcionEventos();
			if (_oCliente != null && _oCliente._TRelCentrosAdmin != null)
			{
				_oCliente._TRelCentrosAdmin._Grid = null;
			}
			base.OnClosing(e);
		}

		private void ConfigurarFormulario()
		{
			// Skipped in the designer, so no handler is wired there.
			if (!base.DesignMode)
			{
				subscripcionEventos();
				// With no AcceptButton, Enter does not press btDocAceptar1.
				AcceptButton = null;
				_MostrarCrearAccesoDirecto = false;
				_MostrarAccesoFavoritos = false;
				_MostrarGestionAccesos = false;
			}
		}

		private void btDocAceptar1_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void subscripcionEventos()
		{
			btDocAceptar1.Click += btDocAceptar1_Click;
		}

		private void cancelarSubscripcionEventos()
		{
			// Paired with subscripcionEventos and called from OnClosing, so the handler is removed
			// once per close.
			btDocAceptar1.Click -= btDocAceptar1_Click;
		}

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
			System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(frmCentrosAdministrativosCliente));
			this.paginaCentrosAdministrativos = new brinoria.cliente.UserControls.PaginaCentrosAdministrativos();
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// btDocCancelar1
			// 
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocCancelar1.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btDocCancelar1.Image")));
			this.btDocCancelar1.Location = new System.Drawing.Point(877, 408);
			this.btDocCancelar1.TabIndex = 2;
			// 
			// btSalir1
			// 
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btSalir1.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btSalir1.Image")));
			this.btSalir1.Location = new System.Drawing.Point(391, 231);
			this.btSalir1.Size = new System.Drawing.Size(99, 44);
			// 
			// btDocAceptar1
			// 
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
			this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
			this.btDocAceptar1.Image = ((System.Drawing.Image)(componentResourceManager.GetObject("btDocAceptar1.Image")));
			this.btDocAceptar1.Location = new System.Drawing.Point(751, 408);
			this.btDocAceptar1.TabIndex = 1;
			// 
			// paginaCentrosAdministrativos
			// 
			this.paginaCentrosAdministrativos._CodigoCargadoVisual = "";
			this.paginaCentrosAdministrativos._CurrentCentro = null;
			this.paginaCentrosAdministrativos._ewMante = null;
			this.paginaCentrosAdministrativos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.paginaCentrosAdministrativos.Location = new System.Drawing.Point(12, 12);
			this.paginaCentrosAdministrativos.Name = "paginaCentrosAdministrativos";
			this.paginaCentrosAdministrativos.Size = new System.Drawing.Size(990, 386);
			this.paginaCentrosAdministrativos.TabIndex = 0;
			// 
			// frmCentrosAdministrativosCliente
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1009, 461);
			this.Controls.Add(this.paginaCentrosAdministrativos);
			this.MaximizeBox = true;
			this.MinimumSize = new System.Drawing.Size(1025, 500);
			this.Name = "frmCentrosAdministrativosCliente";
			this.Text = "Centros administrativos cliente para factura";
			this.Controls.SetChildIndex(this.paginaCentrosAdministrativos, 0);
			this.Controls.SetChildIndex(this.btSalir1, 0);
			this.Controls.SetChildIndex(this.btDocCancelar1, 0);
			this.Controls.SetChildIndex(this.btDocAceptar1, 0);
			((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
			this.ResumeLayout(false);

		}
	}
}
