/*
 * A button that opens the last purchase prices for the current article and the supplier of the
 * document it is bound to. The host sets _Documento, _Articulo, _Talla and _Color, and the
 * document is reached only through dynamic calls. On click it checks that the document has lines
 * and raises _Click_Before, which may cancel. It then opens either a VFP form or a .NET form,
 * depending on __Abrir_Formulario_En, and finally raises _Click_After.
 */
using System;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.netvfp;
using brinoria.docscompra.Forms;

namespace brinoria.botones
{
	public class btUltimosPreciosCompra : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento, brinoria.interficies.IObjetoArticulo, brinoria.interficies.IObjetoTalla, brinoria.interficies.IObjetoColor
	{
		private object _oDocumento;
		public string _Proveedor;
		public object _Documento
		{
			get { return _oDocumento; }
			set { _oDocumento = value; }
		}

		private string _cArticulo = string.Empty;
		public string _Articulo
		{
			get { return _cArticulo; }
			set { _cArticulo = value; }
		}
		private string _cTalla = string.Empty;
		public string _Talla
		{
			get { return _cTalla; }
			set { _cTalla = value; }
		}
		private string _cColor = string.Empty;
		public string _Color
		{
			get { return _cColor; }
			set { _cColor = value; }
		}

		public delegate void _Click_After_Handler(bool tlOk);
		public delegate void _Click_Before_Handler(ref bool tlOk);

		public event _Click_Before_Handler _Click_Before;
		public event _Click_After_Handler _Click_After;

		public btUltimosPreciosCompra()
		{
			this.Text = "Últimos precios compra";
			this.Click += new System.EventHandler(btUltimosPreciosCompra_Click);
		}
		private void btUltimosPreciosCompra_Click(object sender, System.EventArgs e)
		{
			bool lOk = true;
			// _Proveedor is overwritten on every click, before the empty-document check.
			_Proveedor = ((dynamic)_Documento)._Cabecera._oProveedor._Codigo;

			if (((dynamic)_Documento)._Lineas.Count == 0)
			{
				((dynamic)_Documento)._MessageBox("El documento no tiene ninguna línea.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return;
			}
			// A handler can set lOk to false to cancel; then no form opens and _Click_After is not
			// raised.
			if (_Click_Before != null) { _Click_Before(ref lOk); }
			if (lOk)
			{
				// The line count is checked again because a _Click_Before handler has run since
				// the first check.
				if (((dynamic)_Documento)._Lineas.Count == 0)
				{
					((dynamic)_Documento)._MessageBox("No hay artículos entrados.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
				else
				{
					string cProveedor, cArticulo;
					int iFrm = ExtensionesFUNCTIONS.__Abrir_Formulario_En(this);
					// Any value other than 0, 1 or 2 opens nothing, but _Click_After still fires.
					switch (iFrm){
						case 0:
						case 1:
							cProveedor = ((dynamic)_Documento)._Cabecera._oProveedor._Campo("nombre");
							cArticulo = DB.SQLValor("articulo", "codigo", _Articulo, "nombre", "GESTION").ToString();
							// Apostrophes in both names are replaced with spaces before they are
							// passed to the VFP form.
							cProveedor = cProveedor.Replace("'", " ");
							cArticulo = cArticulo.Replace("'", " ");
							// The VFP form reads these arguments by position, so their order
							// matters.
							object[] oArr = { ((dynamic)_Documento)._Cabecera._oProveedor._Codigo, cProveedor, _Articulo, cArticulo, ((dynamic)_Documento)._Cabecera._Divisa, ((dynamic)_Documento)._Cabecera._IvaInc, _Talla, _Color };
							NETVFP._Abrir_Formulario_VFP("Ult_Com", oArr, this.FindForm());
							break;
						case 2:
							// The .NET form gets only the supplier, article and currency, not the
							// size or colour.
							var frmPrecios = new frmUltimosPreciosCompra();
							frmPrecios._Proveedor = ((dynamic)_Documento)._Cabecera._oProveedor._Codigo;
							frmPrecios._Articulo = _Articulo;
							frmPrecios._Divisa = ((dynamic)_Documento)._Cabecera._Divisa;
							frmPrecios._ShowDialog();
							break;
					}
				}
				if (_Click_After != null) { _Click_After(lOk); }
			}
		}
	}
}
