using System.Data;

namespace brinoria.interficies
{
	/// <summary>
	/// Interficie que debe ser implementada por los programas en custom de stock extendido
	/// </summary>
	public interface IStockExt
	{
        /// <summary>
        /// Stock-document counterpart of IVentasExtendidas._Show. It reports errors through ref.
        /// </summary>
        bool _Show(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError);
        bool _Update(IDocStockLinea toLinea);
        bool _Delete(IDocStockLinea toLinea);
        bool _Obtener_Detalle(IDocStockLinea toLinea, ref DataTable tdtResultados);
        bool _Operacion_Permitida(IDocStockLinea toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta);
        bool _Se_Puede_Borrar(IDocStockLinea toLinea);
        /// <summary>
        /// Checks that the subscription allows the extension. A message is returned when it does
        /// not.
        /// </summary>
        bool _Suscripcion_Valida(ref string tcMensajeError);
    }
}
