#define _EW_

using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.ewbase;
using static brinoria.docscompra.DocsCompra;
using System.Resources;
using brinoria.db;
using brinoria.interficies;

namespace brinoria.docscompra
{
	using CallaBex.S50.Update;
    //
    public partial class ewDocCompraPROPUESTA : ewDocCompra<ewDocCompraCabPROPUESTA, ewDocCompraLinPROPUESTA, ewDocCompraPiePROPUESTA>, IDocumentoMarcas
    {
		//--------------------------------------
		// Traspaso de un documento a otro
		//--------------------------------------
		private string To_Documento(	int		tnTipoDoc			// Tipo de documento destino al que queremos pasar		1=Pedido,2=Albaran,3=factura
									,	DateTime tdFecha			// Fecha para la que hemos solicitado el pase
									,	dynamic toDocCompra			// Documento que llama al pase
									,	bool tlEsNuevo				// Indica si es un pase completo o parcial
									,	string tcProveedor			// Proveedor para el que pasamos el documento
									,	string tcOperario = ""		// FIltros para el encabezado
									,	string tcObra = ""
									,	string tcAlmacen = ""
									,	string tcFormaPago = "" 
									,	string tcEncargado = ""
									,	string tcNota = ""
									,	bool recalcularCambio = true
									,	string codigoDivisa	= "000"
									,	decimal cambioDivisa = 1 )
		{
			// Stays empty unless both the target and this proposal save, so callers get an empty
			// reference on any failure.
			string lcDocumento = "";
			bool lTraspasado;
			// Read-only protection is lifted for the whole transfer and restored at the end; the
			// early returns skip that restore and the destroy call.
			_Solo_Lectura_disabled = true;
			if ( !To_Documento_Cabecera_Destino(   tnTipoDoc, tdFecha, toDocCompra, tlEsNuevo, tcProveedor, tcOperario, tcObra, tcAlmacen, tcFormaPago, tcEncargado, tcNota ) )
			{
				toDocCompra._Abandonar_Documento();
				return "";
			}
			else
			{
				// Si es un documento nuevo establecer divisa antes de pasar el detalle
				if ( tlEsNuevo )
				{
					// Only for a full transfer: the currency must be set before lines are copied
					// so they are valued in it.
					toDocCompra._Cabecera._TraspasoEstablecerDivisa(codigoDivisa, cambioDivisa);
				}

				// Pasamos líneas de detalle
				if ( !To_Documento_Lineas_Destino( tnTipoDoc, toDocCompra ) )
				{
					toDocCompra._Abandonar_Documento();
					return "";
				}
				else
				{
					if (recalcularCambio)
					{
						// A partial transfer passes true here, since the target already existed
						// before this transfer.
						toDocCompra._Cabecera._TraspasoRecalcularCambioLineas(!tlEsNuevo, tdFecha);
					}
					toDocCompra._Totalizar();

					// Guardar el documento
					if ( (lTraspasado = toDocCompra._Save()) )
					{
						// Extra fields are copied only after the target saves, so a failed save
						// leaves none behind.
						toDocCompra._ListCamposAdicionales._CopyInfo(_ListCamposAdicionales);
						toDocCompra._ListCamposAdicionales._Save();
					}
					// Comprobar si traspasado
					if ( lTraspasado )
					{
						// The proposal is marked transferred only when every line has gone; it is
						// saved again either way.
						if ( _Documento_Traspasado_Totalmente() )
						{_Cabecera._Traspasado = true;}

						// Grabar de nuevo y buscar documento
						if ( !_Save() )
						{_MessageBox( _Mensaje_Error );}
						else
						{
							// Orders (type 1) return the bare number; delivery notes and invoices
							// return supplier-number.
							if ( tnTipoDoc == 1)
							{lcDocumento = toDocCompra._Numero;}
							else
							{lcDocumento = toDocCompra._Cabecera._Proveedor + "-" + toDocCompra._Numero;}
						}
					}
				}
			}
			_Solo_Lectura_disabled = false;
			toDocCompra._Destroy();
			return lcDocumento;
		}
	}
}
