// Written from its callers in 038 (OfflineUpAndDown.Definicion_Tipo_Imagen, the image and log steps
// of OfflineUploader and OfflineDownloader): the image kinds of the IMAGENES table and the result codes of the
// communications log.
namespace gardenix.offline.Negocio.Clases
{
	internal partial class OfflineUpAndDown
	{
		/// <summary>
		/// IMAGENES.TIPO: the kind of record an image belongs to, in the order
		/// Definicion_Tipo_Imagen lists them; clsOfflineUtils.ObtenerTipoDatoImagen sends the
		/// company's (5) and the operators' (6) under their own data types.
		/// </summary>
		internal enum TipoFoto
		{
			Familias = 1,
			Marca = 2,
			Articulo = 3,
			Color = 4,
			Empresa = 5,
			Operario = 6,
			SubFamilias = 7,
			Vendedores = 8,
			Clasificacion = 9
		}

		/// <summary>
		/// LOG_COMOFF.RESULTADO as the communications log lists it (1 correct, 2 with warnings,
		/// 3 error); the receiving steps of OfflineDownloader write all three.
		/// </summary>
		internal enum LogCarga
		{
			Trazabilidad = 1,
			Advertencia = 2,
			Fatal = 3
		}
	}
}
