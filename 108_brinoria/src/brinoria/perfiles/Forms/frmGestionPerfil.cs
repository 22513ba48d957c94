/*
 * Finishes deferred work for the profile management form on one timer tick. In management mode it
 * refreshes the edit controls and their stacking order. Otherwise it finishes loading the profile
 * and then adjusts the z-order, the stamps and the centering.
 */
using brinoria.docsven;
using System;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
	public partial class frmGestionPerfil : brinoria.formul.FormBase
	{
		private void TimerRefrescoPerfil_Tick(object sender, EventArgs e)
		{
			bool salir = this._lSalir;
			if (!salir)
			{
				((Timer)sender).Dispose();
				// Stops here if the form is already being torn down.
				bool flag = !base.Disposing && !base.IsDisposed;
				if (flag)
				{
					bool lGestion = this._lGestion;
					if (lGestion)
					{
						this.RefrescarControlesEdicion("TimerRefrescoPerfil_Tick");
						this.Controlar_OrdenZ();
						this.Enviar_Rejilla_Al_Fondo("Controlar_Posicion_Z");
					}
					else
					{
						bool lBackGroundWorker = this._lBackGroundWorker;
						if (lBackGroundWorker)
						{
							this.BackGroundWorker();
						}
						else
						{
							this.CargarPerfilEnd(true);
						}
						// _Documento may be null here when the profile has no document loaded.
						bool flag2 = this._Documento != null && (this._Documento._TipoDocumento == eTipoDocumento.FacturaCompra || this._Documento._TipoDocumento == eTipoDocumento.AlbaranVenta || this._Documento._TipoDocumento == eTipoDocumento.Ticket || this._Documento._TipoDocumento == eTipoDocumento.FacturaVenta || this._Documento._TipoDocumento == eTipoDocumento.PedidoVenta);
						if (flag2)
						{
							this.Controlar_OrdenZ();
						}
						bool flag3 = this._Documento != null && this._Documento._Cabecera != null;
						if (flag3)
						{
							this._Documento._Cabecera._Cargar_Sellos(true);
						}
						bool lSage = this._lSage50;
						// Centering happens only when _lSage50 is true and _ReusingFormSettings is
						// false.
						bool flag4 = lSage && !this._ReusingFormSettings;
						if (flag4)
						{
							this.CenterToScreen();
						}
					}
				}
			}
		}
	}
}
