/*
 * Turns a sales or purchase document type into a Spanish label and passes it, with the company,
 * number, letter and supplier, to Presentar_Documento. It also declares an empty overridable hook.
 */
using brinoria.images;
using brinoria.interficies;
using System.Windows.Forms;
using Microsoft.Win32;
using brinoria.reports;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			#region "Metodos varios"
			protected internal void _Presentar_Documento( eTipoDocumento teTipo,  string tcEmpresa,  string tcNumero,  string tcLetra = "",  string tcProveedor = "" )
			{
				// Any type the switch does not list leaves the label empty, and the call below
				// still runs with that empty label.
				string lcTipo = string.Empty;
				switch (teTipo)
				{
					case eTipoDocumento.AlbaranVenta:
						lcTipo = "Albarán de venta";
						break;
					case eTipoDocumento.PedidoVenta:
						lcTipo = "Pedido de venta";
						break;
					case eTipoDocumento.PresupuestoVenta:
						lcTipo = "Presupuesto de venta";
						break;
					case eTipoDocumento.DepositoVenta:
						lcTipo = "Depósito de venta";
						break;
					case eTipoDocumento.AlbaranCompra:
						lcTipo = "Albarán de compra";
						break;
				}

				Presentar_Documento(lcTipo, tcEmpresa, tcNumero, tcLetra, tcProveedor);
			}


            /// <summary>
            /// The base body does nothing, so calling it has no effect unless a subclass overrides
            /// it.
            /// </summary>
            protected internal virtual void _AdicionalesDocumentos()
            { }
            #endregion
        }




    }
}
