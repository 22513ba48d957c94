/*
 * Declares one enum of series operation kinds: 77 members numbered 0 to 76 by position and grouped
 * by prefix or by the process they name.
 */
namespace brinoria.serie {

	public enum eOperacionesHisserie {
		Compra=0,
		CompraModelo,
		Venta,
		VentaModelo,
		Abono,
		Borrado_Intermedio,
		Cambiar_Documento,

		Doc_Añadir,
		Doc_Modificar,
		Doc_Borrar,
		Traspaso_Empresa,

		/// <summary>
		/// The stock group runs from 11 to 16; adding a member above it would shift these values
		/// and every later one by one.
		/// </summary>
		Stock_Crear_Regularizacion,
		Stock_Crear_Regularizacion_Negativa,
		Stock_Cancelar_Regularizacion,
		Stock_Cancelar_Regularizacion_Negativa,
		Stock_Crear_Traspaso,
		Stock_Cancelar_Traspaso,

		Borrar_Compra,
		Abono_compra,
		Borrar_Abono_Compra,
		
		Modificacion_Coste,
		Modificacion_Fecha_Compra,
		Modificacion_Fecha_Compra_Deposito,
		Modificacion_Fecha_Abono_Compra,
		Modificacion_Fecha_Abono_Deposito_Compra,
		Modificacion_Fecha_Venta,
		Modificacion_Fecha_Deposito,		
		Modificacion_Proveedor_Compra,
		Modificacion_Proveedor_Deposito_Compra,
		Modificacion_Cliente_Venta,
		Modificacion_Cliente_Deposito_Venta,

		Sustitucion_serie_Abono_Compra,	

		/// <summary>
		/// DEPCOM_Alta is 32 here but 17 in eOperacionesCompras, so the same name maps to different
		/// numbers in the two enums.
		/// </summary>
		DEPCOM_Alta,
		DEPCOM_Cancelar_Alta,
		DEPCOM_Abonar,
		DEPCOM_Cancelar_Abono,
		DEPCOM_Traspaso_ToAlbaran,
		DEPCOM_Cancelar_Traspaso_ToAlbaran,

		DEPOVEN_Alta,
		DEPOVEN_Borrar_Alta,
		DEPOVEN_Abonar,
		DEPOVEN_Cancelar_Abono,
		DEPOVEN_Traspaso_ToAlbaran,
		DEPOVEN_Cancelar_Traspaso_ToAlbaran,

		PRESUVE_Alta,
		PRESUVE_Baja,

		REGULARISER_Alta,
		REGULARISER_Cancelar_Alta,
		REGULARISER_Baja,
		REGULARISER_Cancelar_Baja,
		REGULARISER_Delete,

		/// <summary>
		/// INICIALSER spans 51 to 57; its seven members include Cancelar and Delete forms absent
		/// from eOperacionesCompras.
		/// </summary>
		INICIALSER_Alta,
		INICIALSER_Cancelar_Alta,
		INICIALSER_Baja,
		INICIALSER_Cancelar_Baja,
		INICIALSER_Delete,
		INICIALSER_AltaPorRegularizacion,
		INICIALSER_BajaPorRegularizacion,

		SERVICE_material_Alta,
		SERVICE_material_Baja,
		SERVICE_cabecera_Alta,
		SERVICE_cabecera_Baja,
		SERVICE_Traspaso_ToAlbaran,
		SERVICE_cabecera_AltaModelo,
		SERVICE_cabecera_BajaModelo,

		Produccion_Consumo,
		Produccion_CancelarConsumo,
		Produccion_ProducirSerie,
		Produccion_CancelarProducionSerie,
		Produccion_Establecer_Coste,
		Produccion_Delete,

		Transformacion_Consumo,
		Transformacion_CancelarConsumo,
		Transformacion_TransformarSerie,
		Transformacion_CancelarTransformacionSerie,
		Transformacion_Establecer_Coste,
		Transformacion_Delete,
	}
}
