/*
 * Holds the footer state of a purchase document: the VAT table, the totals, retention settings,
 * freight and the early-payment discount. The VAT and discount setters call back into the owning
 * document, so they depend on the reference passed to the one-argument constructor. Setting the
 * VAT table raises a footer event, while a changed discount recomputes the total and refreshes the
 * form.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.interficies;
using velnetor;
using System.Data.OleDb;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using static brinoria.docscompra.DocsCompra.ewDocCompraLin;
namespace brinoria.docscompra { 
	public partial class DocsCompra
	{
		public partial class ewDocCompraPie: IDocCompraPie, ISageReportsFilterProvider, IGetPropiedades
		{
            public clsRetencionCompras _oRetencion { get; set; } = new clsRetencionCompras();

			protected internal DataTable _dtIva;
            protected internal decimal _nTotalDocumento, _nTotalBase, _nTotalPP;
			protected dynamic _oDocumentoRef = null;
			protected bool _lRecequiv = false;
			protected internal ewPortesCompra _oPortes = null;
			protected internal decimal _nRetencionDoc = 0;
			protected internal decimal _nRetencionDocPorcen = 0;
			protected internal decimal _nRetencionPorcen = 0;
			protected internal Proveedor.TipoRetencion _nRetencionModo;
            protected internal decimal _nRetencionValor = 0;


            protected internal ewCampo _nDtoPP = new ewCampo();
            public decimal _DtoPP
			{
				get
				{
					// A null stored value is replaced by 0 so the conversion always yields a
					// decimal.
					if (this._nDtoPP._NewVal == null)
					{
						this._nDtoPP._NewVal = 0.0M;
					}
					return Convert.ToDecimal(this._nDtoPP._NewVal);
				}
				set
				{
					if (this._nDtoPP._NewVal == null)
					{
						this._nDtoPP._NewVal = 0.0M;
					}
					// The previous value is saved first so _Changed can compare it with the new
					// one. An unchanged value skips recalculation and refresh.
					this._nDtoPP._OldVal = this._nDtoPP._NewVal;
					this._nDtoPP._NewVal = value;
					if (this._nDtoPP._Changed())
					{
						// The total is recomputed before the form is refreshed, so the form shows
						// the new total.
						_Calcular_Total();
						this._nDtoPP._Update();
						((dynamic)this._oDocumentoRef)._Refrescar_Form();
					}
				}
			}



            public ewDocCompraPie()
            {
            }
            public ewDocCompraPie(object toDocCompra)
            {
                this._oDocumentoRef = toDocCompra;
            }

			public DataTable _Iva
			{
				get
				{
					return this._dtIva;
				}
				set
				{
					// The table is stored before the event fires, so handlers reading _Iva see the
					// new table.
					this._dtIva = value;
					((dynamic)this._oDocumentoRef)._Dispara_Event_Pie(CampsDocCompraPie.Iva, null);
				}
			}

			public decimal _TotalDocumento
			{
				get
				{
					return this._nTotalDocumento;
				}
			}
		}
	}
}
