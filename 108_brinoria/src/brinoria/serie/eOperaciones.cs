/*
 * Declares the operation codes for series handling as one enum per kind of record or process, each
 * a plain list of names. Every enum starts at 0 and numbers its members by position, so inserting
 * or reordering a member renumbers every member after it.
 */
namespace brinoria.serie {

	/// <summary>
	/// Members run from 0 to 46 by order: Sustitucion_serie is 15, DEPCOM_Alta is 17 and
	/// Transformacion_CancelarTransformacionSerie is 46. Names shared with eOperacionesHisserie
	/// carry other numbers there, so casting DEPCOM_Alta's 17 across yields Borrar_Compra.
	/// </summary>
	public enum eOperacionesCompras {
		Baja = 0,
		Alta,
		Cambiar_Documento,
		Insertar,
		Delete,
		AbonoCompra,

		Modificacion_Coste,
		Modificacion_Fecha_Compra,
		Modificacion_Fecha_Compra_Deposito,
		Modificacion_Fecha_Abono_Compra,
		Modificacion_Fecha_Abono_Deposito_Compra,
		Modificacion_Fecha_Venta,
		Modificacion_Fecha_Deposito,
		Modificacion_Proveedor,
		Modificacion_Cliente,

		Sustitucion_serie,
		Sustitucion_serie_Abono_Compra,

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
		PRESUVE_Delete,

		REGULARISER_Alta,
		REGULARISER_Baja,

		INICIALSER_Alta,
		INICIALSER_Baja,

		SERVICE_cabecera_Alta,
		SERVICE_cabecera_Baja,
		SERVICE_Traspaso_ToAlbaran,

		Produccion_Consumo,
		Produccion_CancelarConsumo,
		Produccion_ProducirSerie,
		Produccion_CancelarProducionSerie,

		Transformacion_Consumo,
		Transformacion_CancelarConsumo,
		Transformacion_TransformarSerie,
		Transformacion_CancelarTransformacionSerie,
	}

	public enum eOperacionesComser {
		InsertarCompra = 0,
		InsertarAbono,
		Borrar,
		Actualizar,
		Sustitucion_serie,
		Sustitucion_serie_Abono_Compra,
		Modificacion_Proveedor,
	}

	/// <summary>
	/// eOperacionesDepcser and eOperacionesDepser declare the same five members with the same
	/// values, 0 to 4, yet they stay distinct types that need explicit casts between them.
	/// </summary>
	public enum eOperacionesDepcser {
		Insertar = 0,
		Borrar,
		Actualizar,
		Marcar_Traspaso,
		Desmarcar_Traspaso,
	}

	public enum eOperacionesDepser {
		Insertar = 0,
		Borrar,
		Actualizar,
		Marcar_Traspaso,
		Desmarcar_Traspaso,
	}

	public enum eOperacionesInicialSer {
		InsertarAlta = 0,
		InsertarBaja,
		Borrar,
		Actualizar,
		RegularizarAlta,
		RegularizarBaja,
	}

	public enum eOperacionesModelos {
		Baja = 0,
		Alta,
	}

	public enum eOperacionesProduser {
		Insertar = 0,
		Borrar,
		Actualizar,
	}

	public enum eOperacionesProduserc {
		Insertar = 0,
		Borrar,
		Actualizar,
	}

	public enum eOperacionesRegulariser {
		InsertarAlta = 0,
		InsertarBaja,
		Borrar,
		Actualizar,
	}

	public enum eOperacionesReguser {
		Insertar = 0,
		Borrar,
		Actualizar,
	}

	public enum eOperacionesSerser {
		Insertar = 0,
		Borrar,
		Actualizar,
		Cambiar_Documento,
	}

	/// <summary>
	/// eOperacionesTranser and eOperacionesTransser differ by one letter, but both hold Insertar 0,
	/// Borrar 1 and Actualizar 2.
	/// </summary>
	public enum eOperacionesTranser {
		Insertar = 0,
		Borrar,
		Actualizar,
	}

	public enum eOperacionesTransser {
		Insertar = 0,
		Borrar,
		Actualizar,
	}

	public enum eOperacionesTraspser {
		Insertar = 0,
		Borrar,
		Actualizar,
	}

	public enum eOperacionesVenser {
		Insertar = 0,
		Borrar,
		Actualizar,
		Cambiar_Documento,
	}
}
