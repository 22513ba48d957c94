using System;
using brinoria.interficies;

// Espacio de nombres que contiene los documentos de compra
namespace brinoria.docscompra
{
	/// <summary>
	/// Colección tipada para los Documentos de Compra de tipo Pedido. 
	/// Extiende la colección de la que desciende.
	/// </summary>
	public partial class ewDocCompraPEDIDO : DocsCompra.ewDocCompra<ewDocCompraCabPEDIDO, ewDocCompraLinPEDIDO, ewDocCompraPiePEDIDO>,
		IDocumentoMarcas
	{
		/// <summary>
		/// Método que asigna la ewDocCompraCabPEDIDO a la propiedad _Cabecera de destino.
		/// </summary>        
		/// <param name="tnTipoDoc">Tipo de presupuesto</param>
		/// <param name="tdFecha">Fecha de emisión</param>
		/// <param name="toDocCompra">Documento de compra</param>        
		/// <param name="tlEsNuevo">Indica si el documento es nuevo</param>
		/// <param name="tcProveedor">Proveedor</param>                
		private bool To_Documento_Cabecera_Destino(
			int tnTipoDoc, 
			DateTime tdFecha,
			dynamic toDocCompra,
			bool tlEsNuevo,
			string tcProveedor,
			string tcOperario = "",
			string tcObra = "",
			string tcAlmacen = "",
			string tcFormaPago = "",
			string tcEncargado = "")
		{
			#region Constantes

			// The project field is handled only when the global "wl_obra" setting is on. Otherwise
			// tcObra is ignored in both branches.
			bool llObra = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_obra"));

			if (DBNull.Value.Equals(tdFecha))
			{
				tdFecha = System.DateTime.Today;
			}

			// Any time of day is dropped so the header date is a pure date. For example, 14:30 on
			// a given day becomes 00:00 of that same day.
			TimeSpan loTimeSpan = tdFecha.TimeOfDay;
			if (loTimeSpan.TotalSeconds > 0)
			{
				tdFecha = tdFecha.Date;
			}

			#endregion

			#region - Cargamos los Datos a la cabecera -

			// An existing document keeps whatever it already has. A field is filled only when it
			// is blank and the incoming value is not blank, so a blank argument never clears
			// anything.
			if (!tlEsNuevo)
			{
				if (string.IsNullOrWhiteSpace(toDocCompra._Cabecera._Proveedor) && !string.IsNullOrWhiteSpace(tcProveedor))
				{
					//Cargamos del proveedor.                    
					toDocCompra._Cabecera._Proveedor = tcProveedor;
				}

				if (string.IsNullOrWhiteSpace(toDocCompra._Cabecera._Almacen) && !string.IsNullOrWhiteSpace(tcAlmacen))
				{
					//Solo si el documento de destino no tiene almacén
					toDocCompra._Cabecera._Almacen = tcAlmacen;
				}

				if (llObra)
				{
					if (string.IsNullOrWhiteSpace(toDocCompra._Cabecera._Obra) && !string.IsNullOrWhiteSpace(tcObra))
					{
						toDocCompra._Cabecera._Obra = tcObra;
					}
				}

				if (string.IsNullOrWhiteSpace(toDocCompra._Cabecera._FormaPago) && !string.IsNullOrWhiteSpace(tcFormaPago))
				{
					toDocCompra._Cabecera._FormaPago = tcFormaPago;
				}

				if (string.IsNullOrWhiteSpace(toDocCompra._Cabecera._FormaPago) && !string.IsNullOrWhiteSpace(tcFormaPago))
				{
					toDocCompra._Cabecera._FormaPago = tcFormaPago;
				}

				if (string.IsNullOrWhiteSpace(toDocCompra._Cabecera._Encargado) && !string.IsNullOrWhiteSpace(tcEncargado))
				{
					toDocCompra._Cabecera._Encargado = tcEncargado;
				}

				// The operator is filled only when it is blank, and only under the same
				// _llOperario rule.
				if (_llOperario)
				{
					if (string.IsNullOrWhiteSpace(toDocCompra._Cabecera._Operario) && !string.IsNullOrWhiteSpace(tcOperario))
					{
						toDocCompra._Cabecera._Operario = tcOperario;
					}
				}
			}
			else
			{
				#region Al meter un presupuesto nuevo se le pebe una fecha y se carga el proveedor

				//Carga la Fecha.
				toDocCompra._Cabecera._Fecha = tdFecha;

				//Cargamos del proveedor.
				toDocCompra._Cabecera._Proveedor = tcProveedor;

				//Cargamos la obra
					if (llObra)
					{
						// Even on a new document the project is not overwritten. It is set only
						// when the header has none and tcObra is not blank.
						if (string.IsNullOrWhiteSpace(toDocCompra._Cabecera._Obra) && !string.IsNullOrWhiteSpace(tcObra))
						{
							toDocCompra._Cabecera._Obra = tcObra;
						}
					}

				#endregion

				//Solo en el caso de que sea nuevo se le carga la forma de pago
				toDocCompra._Cabecera._FormaPago = tcFormaPago;

				//Solo si el presupuesto es nuevo
				toDocCompra._Cabecera._Almacen = tcAlmacen;

				//Solo si el presupuesto es nuevo
				toDocCompra._Cabecera._Encargado = tcEncargado;

				// The operator is copied only when _llOperario is set. This applies to both new
				// and existing documents.
				if (_llOperario)
				{
					toDocCompra._Cabecera._Operario = tcOperario;
				}

				#region Carga los DtoPP. y la RetencionPorcen del documento al meter un presupuesto nuevo

				//Carga el Dto. Pronto Pago
				toDocCompra._Pie._DtoPP = this._Pie._DtoPP;

				//Llama al método que carga la Retención Fiscal
				toDocCompra._Pie._AplicarRetencionFiscal(this._Pie._RetencionPorcen);

				#endregion

			}

			#endregion

			//Carga la Observacio
			if (tlEsNuevo)
			{
				// Only a new document gets the source order's remarks. Existing remarks are never
				// replaced.
				toDocCompra._Cabecera._Observacio = this._Cabecera._Observacio;
			}

			// This always returns true. No branch above reports a failure.
			return true;//Indicamos que el documento se ha completado correctamente.
		}
	}
}
