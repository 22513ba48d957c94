/*
 * Lists the send states of an export file, from local export through upload and portal receipt to
 * autodespro processing. Each state carries a Spanish Description text that gives its meaning.
 */
using System.ComponentModel;

namespace gardenix.portalcli.Negocio.Enums
{
	public enum EstadoEnvio
	{
		/// <summary>
		/// Zero, so an unset EstadoEnvio reads as an export done without sending.
		/// </summary>
		[Description("Se ha ejecutado proceso de exportación sin realizar envío del fichero")]
		ExportacionSinEnvio = 0,
		[Description("Se ha producido un error al crear el fichero de exportación ")]
		ErrorCreacionFichero = 1,
		[Description("Tokens de usuario estaban caducados y el usuario no ha refrescado tokens")]
		TokenCaducado = 2,
		[Description("Se ha producido un error al realizar subida del fichero de exportación a AWS")]
		ErrorSubirFichero = 3,
		[Description("No se ha recibido fichero de exportación en el portal del cliente")]
		FicheroNoRecibido = 4,
		[Description("Se ha recibido el fichero de exportación en el portal del cliente")]
		FicheroRecibido = 5,
		/// <summary>
		/// Values 6 to 11 follow the file inside autodespro: handed over, download failure,
		/// pending, processing, and processed with or without incidents.
		/// </summary>
		[Description("Exportación realizando envío. Fichero pasado a autodespro")]
		FicheroAutodespro = 6,
		[Description("El despacho ha tenido problemas al descargar el fichero. Proceso finalizado.")]
		FicheroNoRecibidoAutodespro = 7,
		[Description("Exportación realizando envío. Fichero recibido autodespro pendiente de procesar")]
		FicheroAutodesproPendiente = 8,
		[Description("Exportación realizando envío. Autodespro procesando el fichero")]
		FicheroAutodesproProcesando = 9,
		[Description("Exportación realizando envío. Fichero procesado por autodespro")]
		FicheroProcesadoPorAutodesproOK = 10,
		[Description("Exportación realizando envío. Fichero procesado con incidencias por autodespro")]
		FicheroProcesadoAutodesproIncid = 11,
		/// <summary>
		/// The descriptions of 12 and 13 mark the process as finished.
		/// </summary>
		[Description("Fichero importado por el despacho. Proceso finalizado.")]
		FicheroImportadoDespacho = 12,
		[Description("Fichero ya procesado. Proceso finalizado.")]
		FicheroProcesado = 13
	}
}
