/*
 * A button that opens a last-prices view for the current article and the document's customer. The
 * document, article, size and colour are set from outside before the click. Each click checks that
 * the bound document has lines, lets `_Click_Before` subscribers cancel, opens a form, and then
 * raises `_Click_After`. The value of `__Abrir_Formulario_En` decides which form opens: either the
 * form named `Ult_Prec` through `NETVFP` with an argument array, or the
 * `frmUltimosPreciosArticulo` dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using brinoria.images;
using brinoria.db;
using brinoria.netvfp;
using brinoria.@global;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.docsven;


namespace brinoria.botones
{
	public class btUltimosPrecios : ewbutton, IObjetoDocumento, IObjetoArticulo, IObjetoTalla, IObjetoColor
	{
		#region Eventos
		/// <summary>
		/// Subscribers may set `tlOk` to false to cancel; the form opens and `_Click_After` fires
		/// only when `tlOk` stays true.
		/// </summary>
		public delegate void _Click_Before_Handler(ref bool tlOk);
		public event _Click_Before_Handler _Click_Before;

		public delegate void _Click_After_Handler(bool tlOk);
		public event _Click_After_Handler _Click_After;
		#endregion Eventos

		#region Propiedades públicas
		private dynamic _oDocumento = null; public dynamic _Documento
		{
			get { return _oDocumento; }
			set 
			{
                _oDocumento = value;
                // Hides the button when the document is a sales invoice and the global
                // `_EsAsesorContable` flag is set; setting a different document afterwards does
                // not make it visible again.
                if (_oDocumento != null && _oDocumento._TipoDocumento == eTipoDocumento.FacturaVenta && EW_GLOBAL._EsAsesorContable)
                {
                    this.Visible = false;
                }
            }
		}

		private string _cArticulo = string.Empty; public string _Articulo { get { return _cArticulo; } set { _cArticulo = value; } }
		private string _cTalla = string.Empty; public string _Talla { get { return _cTalla; } set { _cTalla = value; } }
		private string _cColor = string.Empty; public string _Color { get { return _cColor; } set { _cColor = value; } }

		/// <summary>
		/// Set on each click: empty for an `obveVanPRESUP` whose header has `_Futuro`, otherwise
		/// the document's customer code. Only the case 2 dialog reads it.
		/// </summary>
		public string _Cliente = null;
		#endregion Propiedades públicas


		#region Constructor
		public btUltimosPrecios() 
		{
			this.Image = brinoria.images.Properties.Resources.VentasCli_32x32;
			this.Text = "$$";
			Click += btUltimosPrecios_Click;
		}
		#endregion Constructor


		#region Métodos privados
		private void btUltimosPrecios_Click( object sender, System.EventArgs e ) 
		{
			bool tlOk = true;

			if (_Documento is brinoria.docsven.obveVanPRESUP && ((brinoria.docsven.obveVanPRESUP)_Documento)._Cabecera._Futuro)
            {
                _Cliente = "";
            }
			else
            {
                _Cliente = _Documento._oCliente._Cabecera._Codigo;
            }

			// Returns before `_Click_Before` is raised, so subscribers hear nothing about clicks
			// on documents without lines.
			if (_Documento._Lineas.Count == 0)
			{
				_Documento._MessageBox("El documento no tiene ninguna línea.",
									   System.Windows.Forms.MessageBoxButtons.OK,
									   System.Windows.Forms.MessageBoxIcon.Exclamation,
									   System.Windows.Forms.MessageBoxDefaultButton.Button1,
									   System.Windows.Forms.DialogResult.OK);

				return;
			}

			if (_Click_Before != null)
			{
				_Click_Before(ref tlOk);
			}

			if (tlOk)
			{
				// Checked again after `_Click_Before` has run; if the document is empty here, only
				// an information message shows, and `_Click_After` still fires.
				if (_Documento._Lineas.Count == 0)
				{
					_Documento._MessageBox("No hay artículos entrados.",
							   			   System.Windows.Forms.MessageBoxButtons.OK,
							   			   System.Windows.Forms.MessageBoxIcon.Information,
							   			   System.Windows.Forms.MessageBoxDefaultButton.Button1,
							   			   System.Windows.Forms.DialogResult.OK);
				}
				else
				{
					// Values 0 and 1 open the named form and 2 opens the dialog. Any other value
					// opens nothing, but `_Click_After` still fires.
					switch(brinoria.functions.ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
					{
						case 0:
						case 1:
							// Single quotes become spaces in both names before they go into the
							// array. The array takes the customer code straight from the document,
							// not from `_Cliente`, so a future quote still passes its customer
							// here.
							string lcNombreCliente = _Documento._oCliente._Cabecera._Campo("nombre").ToString().Replace("'", " ");
							// Reads the article name by code from the `articulo` table through the
							// `GESTION` connection.
							string lcNombreArticulo = DB.SQLValor("articulo", "codigo", _Articulo, "nombre", "GESTION").ToString().Replace("'", " ");
							object[] laFormulario = new object[] { _Documento._oCliente._Cabecera._Codigo,
																   lcNombreCliente,
																   _Articulo,
																   lcNombreArticulo,
																   _Documento._Cabecera._Divisa,
																   _Documento._Cabecera._IvaInc,
																   _Talla,
																   _Color };

							NETVFP._Abrir_Formulario_VFP("Ult_Prec", laFormulario, FindForm());
							break;

						case 2:
							brinoria.docventatpv.Forms.frmUltimosPreciosArticulo lfrmUltimosPrecios = new brinoria.docventatpv.Forms.frmUltimosPreciosArticulo();


							// The dialog is given only customer, currency and article; size and
							// colour are not passed to it.
							lfrmUltimosPrecios._Cliente = _Cliente;
							lfrmUltimosPrecios._Divisa = _Documento._Cabecera._Divisa;
							lfrmUltimosPrecios._Articulo = _Articulo;
					 
							lfrmUltimosPrecios._ShowDialog();

							break;
					}
				}

				if (_Click_After != null)
				{
					_Click_After(tlOk);
				}
			}
		}
		#endregion Métodos privados
	}
}
