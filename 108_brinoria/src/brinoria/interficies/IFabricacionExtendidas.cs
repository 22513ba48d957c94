/*
 * Hooks for a fabrication document screen, called per IDocLineaFabricacion. They decide whether a
 * line may be shown, changed, deleted or opened, and return detail rows through a ref DataTable.
 * They also compute line cost, run closing operations and check the subscription.
 */
namespace brinoria.interficies
{
	using System;
	using System.Data;
	using System.Windows.Forms;

    /// <summary>
    /// Interface para extender la funcionalidad de las pantallas documento de fabricación
    /// </summary>
    public interface IFabricacionExtendidas
	{
        /// <summary>
        /// _Show and _Operacion_Permitida take a field identifier and its new value, and hand back
        /// text through a ref string alongside the bool.
        /// </summary>
        bool _Show(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeError);
        bool _Update(IDocLineaFabricacion toLinea);
        bool _Delete(IDocLineaFabricacion toLinea);
        bool _Obtener_Detalle(IDocLineaFabricacion toLinea, ref DataTable tdtResultados);
        bool _Operacion_Permitida(IDocLineaFabricacion toLinea, eCampoDocumentLinea teCampo, object toValue, ref string tcMensajeRespuesta);
        bool _Se_Puede_Borrar(IDocLineaFabricacion toLinea);
        /// <summary>
        /// hayFormulario and deshacerCierre are optional and default to false when omitted.
        /// </summary>
        bool _SePuedeAbrir(IDocLineaFabricacion toLinea, bool hayFormulario = false);
        bool _Suscripcion_Valida(ref String tcMensajeError);
        bool _ObtenerCosteLinea(IDocLineaFabricacion toLinea);
		bool _OperacionesDeCierre(IDocLineaFabricacion toLinea, bool deshacerCierre = false);
	}
}
