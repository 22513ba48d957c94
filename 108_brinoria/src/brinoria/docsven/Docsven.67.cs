using Nullable;
using brinoria.exception;
using brinoria.images;
using brinoria.interficies;
using brinoria.lib.mensajes;
using brinoria.lib.messagebox;
using brinoria.libcentral;
using brinoria.libcontab;
using brinoria.librsc;
using brinoria.msg;
using brinoria.ui;
using sage.s50.cloudid;
using sage.sql;
using sage.sql.clases;
using System.Windows.Forms;
using Microsoft.Win32;
using brinoria.ibd;
using sage.galileo.ws.exceptions;
using sage.galileo.ws.transversalClient;
using brinoria.libestruc;
using brinoria.libtpv;
using sage.s50.cloudid.dto;
using sage.s50.cloudid.excepciones;
using brinoria.libOutlook;
using sage.s50.cloudid.procesos.consultas;
using brinoria.tpv.configuracionTpv;
using sage.s50.cloudid.procesos.helpers;
using brinoria.libOnbarding;
using brinoria.liberp.apirest;
using brinoria.libconta;
using brinoria.libImportarImagenes;
using brinoria.libPolitMarket.dtos;
using brinoria.libPolitMarket.info;
using brinoria.libsepa;
using brinoria.libwebservices;
using brinoria.webview;
using brinoria.webview.parametros;
using sage.s50.onboarding;
using sage.s50.onboarding.procesos;
using brinoria.libsii;
using brinoria.libconector;
using brinoria.libforms;
using brinoria.config;
using brinoria.libpago;
using brinoria.libpreciosmateriales;
using brinoria.Infraestructura;
using brinoria.libfcrm;
using sage.galileo.ws.gestorWebForm;
using sage.galileo.ws.gestorWebForm.dto;
using brinoria.reports;
using brinoria.libreports.eLibReportesLayout;
using brinoria.reportes;
using brinoria.referenciaproveedores;
using brinoria.libtraducir;
using sage.galileo.ws.gestorWebForm.dto.metadatos;
using brinoria.ofertascomerciales.buscaroferta;
using brinoria.cuentas;
using brinoria.dtos;
using brinoria.clienteproveedor;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			#region "Metodos varios"
			/// <summary>
			/// Maps a document type to its Spanish label and passes it on to Presentar_Documento
			/// with the other arguments unchanged.
			/// </summary>
			protected internal void _Presentar_Documento( eTipoDocumento teTipo,  string tcEmpresa,  string tcNumero,  string tcLetra = "",  string tcProveedor = "" )
			{
				// Any type not listed in the switch leaves this empty, so Presentar_Documento is
				// still called, with an empty type label.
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
					// Only the purchase delivery note uses tcProveedor, because purchase numbers
					// belong to a supplier; the sales types get the empty default.
					case eTipoDocumento.AlbaranCompra:
						lcTipo = "Albarán de compra";
						break;
				}

				// The labels are passed as literal Spanish text, so changing their wording changes
				// what Presentar_Documento receives.
				Presentar_Documento(lcTipo, tcEmpresa, tcNumero, tcLetra, tcProveedor);
			}


            /// <summary>
            /// Empty hook; virtual so a derived line class can add its own handling for extra
            /// documents.
            /// </summary>
            protected internal virtual void _AdicionalesDocumentos()
            { }
            #endregion
        }




    }
}
