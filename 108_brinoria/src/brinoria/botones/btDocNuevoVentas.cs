/*
 * A button that starts a new sales document on its profile form. On a real click, a writable,
 * numbered, non-empty ticket with no invoice may be handed to the form's cash-collection button
 * instead. Otherwise the current document must first be abandoned. Then the number box is cleared,
 * the series letter and article code are reset, and either an automatic number is taken (touch
 * mode) or the number box gets focus, sometimes with an Enter keystroke. The document, number box
 * and grid are assigned from outside.
 */
using brinoria.docsven;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.tpv;
using System;
using System.Drawing;
using System.Windows.Forms;
namespace brinoria.botones
{
	public class btDocNuevoVentas : ewbutton, IObjetoDocumento
	{
		private dynamic _oDocumento;
		public dynamic _txtNumero;
		public dynamic _GridArt;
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
		public btDocNuevoVentas()
		{
			this.Image = brinoria.images.Properties.Resources.document_add_32x32;
			this.Text = "";
			base.Click += new EventHandler(this.btDocNuevo_Click);
		}
		public void _Ejecutar_Accion_BtNuevo_Click(bool tlVienedelClick = false)
		{
			// flag holds the abandon result; flag2 holds the till's new-on-pay setting and stays
			// true for non-tickets.
			bool flag = true;
			bool flag2 = true;
			if (this._Documento == null)
			{
				return;
			}
			brinoria.perfiles.Forms.frmGestionPerfil frmGestionPerfil = (brinoria.perfiles.Forms.frmGestionPerfil)this.FindForm();
			// True only on the "albaven" screen with _PerfilS50. It skips the collect shortcut and
			// turns header type 1 into 2.
			bool flag3 = frmGestionPerfil._Pantalla == "albaven" && frmGestionPerfil._PerfilS50;
			// The collect shortcut returns early, so no new document is started.
			if (tlVienedelClick && !flag3)
			{
				if (this._Documento != null && !string.IsNullOrWhiteSpace(this._Documento._Numero) && this._Documento._Solo_Lectura == false)
				{
					if (this._Documento._TipoDocumento == eTipoDocumento.Ticket && string.IsNullOrWhiteSpace(this._Documento._Cabecera._Factura))
					{
						if (!this._Documento._Documento_Vacio() && !this._Documento._Cabecera._Reservar && this._Documento._Cabecera._Facturable)
						{
							Control[] array = frmGestionPerfil.Controls.Find("btCobrosCaja", true);
							if (array.Length != 0)
							{
								((btCobrosCaja)array[0])._CobrarTiquet(false);
								FUNCTIONS._InicializarControlesFecha(frmGestionPerfil);
								return;
							}
						}
					}
				}
			}
			if (this._Documento._TipoDocumento == eTipoDocumento.Ticket)
			{
				flag = this._Documento._Abandonar_Documento(false, true);
				// The till is built from the global "wc_cajatpv" value just to read _NewOnPay.
				using (CajaVenta cajaVenta = new CajaVenta(Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_cajatpv"))))
				{
					flag2 = cajaVenta._NewOnPay;
				}
			}
			else
			{
				flag = this._Documento._Abandonar_Documento();
			}
			// If abandoning is refused, the old document stays and focus returns to the grid.
			if (!flag)
			{
				if (this._GridArt != null)
				{
					this._GridArt.Focus();
				}
				return;
			}
			bool flag4 = false;
			// The automatic Enter is suppressed by this Tag text or when the till disables
			// new-on-pay.
			if ((this.Tag != null && this.Tag.ToString().Trim() == "NoHacerIntroAutomatico") || !flag2)
			{
				flag4 = true;
			}
			if (this._txtNumero != null)
			{
				bool flag5 = false;
				if (frmGestionPerfil != null)
				{
					flag5 = frmGestionPerfil._ReadOnly;
				}
				this._txtNumero._Numero = "";
				this._txtNumero._ReadOnly = false;
				bool flag6 = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_factser"));
				// The default letter is applied only with "wl_factser" on, on non-invoice
				// documents, and only when it is not blank.
				if (flag6 && this._Documento._TipoDocumento != eTipoDocumento.FacturaVenta)
				{
					string text = frmGestionPerfil._LetraDefecto;
					if (!string.IsNullOrWhiteSpace(text))
					{
						this._txtNumero._Letra = text;
					}
				}
				Control[] array2 = frmGestionPerfil.Controls.Find("btManteArticulos", true);
				if (array2.Length != 0)
				{
					((btManteArticulos)array2[0])._Codigo = "";
				}
				if (!flag5)
				{
					if (this._Tactil)
					{
						FUNCTIONS._InicializarControlesFecha(frmGestionPerfil);
						flag = this._txtNumero._Numero_Automatico();
						// After automatic numbering, a document with a number and client but no
						// lines gets its first line.
						if (!string.IsNullOrWhiteSpace(this._Documento._Numero) && !string.IsNullOrWhiteSpace(this._Documento._Cabecera._Cliente) && this._Documento._Lineas.Count == 0)
						{
							this._Documento._AddLinea();
							return;
						}
					}
					else
					{
						if (flag3 && this._Documento._Cabecera._Tipo_Doc == 1)
						{
							this._Documento._Cabecera._Tipo_Doc = 2;
						}
						FUNCTIONS._InicializarControlesFecha(frmGestionPerfil);
						// Enter is sent only when both type values are 1 and flag4 is false.
						if (this._Documento._TipoDoc == 1 && this._Documento._Cabecera._Tipo_Doc == 1)
						{
							this._txtNumero.Focus();
							if (!flag4)
							{
								SendKeys.Send("{ENTER}");
								return;
							}
						}
						else
						{
							this._txtNumero.Focus();
							return;
						}
					}
				}
				else
				{
					// The read-only warning appears only on a real click; other calls just focus
					// the number box.
					if (tlVienedelClick)
					{
						this._Documento._MessageBox("El usuario activo tiene acceso a esta pantalla de sólo lectura.\n\nNo se permite crear documentos nuevos.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
					}
					this._txtNumero.Focus();
				}
			}
		}
		public void btDocNuevo_Click(object sender, EventArgs e)
		{
			// true marks a user click, which enables the collect shortcut and the read-only
			// warning.
			this._Ejecutar_Accion_BtNuevo_Click(true);
		}
	}
}
