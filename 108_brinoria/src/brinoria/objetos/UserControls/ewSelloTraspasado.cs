/*
 * A stamp control that shows a fixed image and, when double-clicked, opens the destination
 * document of the hosting form's document lines. It finds the line grid on the form by name, sales
 * or purchase depending on _Documento._TipoDocumentoGeneral. It passes that grid and the form's
 * document to a temporary btVerDocDestinoLinea button and triggers its click.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using brinoria.db;
using brinoria.@global;
using brinoria.images.Properties;
using brinoria.interficies;
using brinoria.perfiles;
using brinoria.perfiles.Forms;
using brinoria.botones.Clases;


namespace brinoria.objetos.UserControls
{
	public class ewSelloTraspasado : ewSello, IObjetoDocumento
	{
		private object _oDocumento;
		private System.ComponentModel.IContainer components;

		public dynamic _Documento
		{
			get
			{
				return this._oDocumento;
			} 
			set
			{
				this._oDocumento = value;
			}
		}

		public ewSelloTraspasado()
		{
		
			// The designer size is replaced by 200 x 200 straight after.
			InitializeComponent();
			//Configuramos el tamaño del control.
            this.Size = new Size(200, 200);

			this._TipoSello = enumTipoSellos.Imagen;
			this._Imagen = Resources.sello_traspasado;
			
			if (!DesignMode)
			{
				DoubleClick += new EventHandler(this.Evento_ewSelloTraspasado_DoubleClick);
			}
		}

		private void Evento_ewSelloTraspasado_DoubleClick(Object sender, EventArgs e)
		{
			// Nothing happens while no document is set; the stored document only picks which grid
			// to look for.
			if (this._Documento != null)
			{
				Control[] gridDestino;
				if (this._Documento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
				{
					// The control must sit on a frmGestionPerfil form, because the cast throws
					// otherwise. Find searches nested controls too.
					gridDestino = ((frmGestionPerfil)this.FindForm()).Controls.Find("gridArtDocVenta", true);
				}
				else
				{
					gridDestino = ((frmGestionPerfil)this.FindForm()).Controls.Find("gridArtDocCompra", true);
				}
					
				using (btVerDocDestinoLinea verDocDestinoLinea = new btVerDocDestinoLinea())
				{
					// The button gets the form's document, not this control's.
					verDocDestinoLinea._Documento = ((frmGestionPerfil)this.FindForm())._Documento;
					// If no grid was found, _GridArt is left unset.
					if (gridDestino.Length > 0)
						verDocDestinoLinea._GridArt = gridDestino[0];

					verDocDestinoLinea.PerformClick();
				}
			}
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
			this.SuspendLayout();
			this.Name = "ewSelloTraspasado";
			this.Size = new Size(197, 185);
			this.ResumeLayout(false);
		}

	}
}
