/*
 * Recalculates the payment instalments (giros) of a purchase delivery note or invoice when its
 * payment method changes. _CambiarGirosDocumento decides whether to rebuild them, asking the user
 * first when a new method is given. _Albaran_Giros takes the instalment rows either from the
 * supplier's own schedule or from the payment method's schedule, sets the whole-months flag, and
 * passes the rows to _Load_Giros.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docscompra
{
	public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, IMarcaFacturable
	{
		public void _CambiarGirosDocumento(string tcFormaPago)
		{
			tcFormaPago = tcFormaPago.Trim();

			// A non-empty method that matches _FormaPago, or a declined prompt, leaves the
			// instalments unchanged.
			if (!string.IsNullOrEmpty(tcFormaPago) && _FormaPago != tcFormaPago && (_oDocumentoRef._MessageBox("¿Desea cambiar los días de giros " + (_oDocumentoRef._TipoDocumento == eTipoDocumento.FacturaCompra ? "de la factura" : "del albarán") + " de compra?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico((string)_oDocumentoRef._FormDocumento?._Pantalla, "55B0CFC2-0A1A-41C9-83B1-B1E31F7CF26A")) == DialogResult.Yes))
			{
				_Albaran_Giros(_Proveedor, tcFormaPago);
			}

			else if (string.IsNullOrEmpty(tcFormaPago))
			{
				// An empty method skips the prompt: the existing instalments are cleared first and
				// then rebuilt for the empty method.
				_Borrar_Giros();
				_Albaran_Giros(_Proveedor, tcFormaPago);
			}
		}

		protected internal void _Albaran_Giros(string tcProveedor, string tcFpag)
		{
			if (string.IsNullOrWhiteSpace(tcProveedor))
			{
				// Without a supplier neither schedule can be looked up, so nothing is loaded.
				return;
			}

			//Si indicamos una forma de pago en la que el número de vencimiento o giro son los de la ficha del proveedor
			//debemos traerlos de la ficha del proveedor
			string lcFpagGestion = Convert.ToString(DB.SQLValor("proveed", "codigo", tcProveedor, "fpag", "GESTION")).Trim();
			tcFpag = tcFpag.Trim();

			bool llProGirosMesesCompletos = false;
			DataTable dtGiros = new DataTable();

			if (lcFpagGestion == tcFpag)
			{
				DB.SQLExec("select giro, prcreparto from " + DB.SQLDatabase("gestion", "giro_pro") + " where proveedor = " + (DB.SQLString(tcProveedor, 0, ' ', false)) + " order by giro", ref dtGiros);
				llProGirosMesesCompletos = Convert.ToBoolean(DB.SQLValor("proveed", "codigo", tcProveedor, "girmescomp", "GESTION"));
			}
			else
			{
				DB.SQLExec("select giro, prcreparto from " + DB.SQLDatabase("comunes", "fpag_gir") + " where fpag= " + (DB.SQLString(tcFpag, 0, ' ', false)) + " order by giro", ref dtGiros);
				llProGirosMesesCompletos = Convert.ToBoolean(DB.SQLValor("fpag", "codigo", tcFpag, "girmescomp", "GESTION"));
			}

			// When no schedule is configured, a single instalment is used: giro 0 carrying 100% of
			// the amount.
			if (dtGiros.Rows.Count == 0)
			{
				DataRow dr = dtGiros.NewRow();
				dr["giro"] = 0;
				dr["prcreparto"] = 100;

				dtGiros.Rows.Add(dr);
			}

			//Asignamos el valor de la propiedad que marca si los vencimientos son a meses completos o no
			_GirosMesesCompletos = llProGirosMesesCompletos;

			_Load_Giros(dtGiros);

			FUNCTIONS._DisposeDatatable(ref dtGiros);
		}
	}
}
