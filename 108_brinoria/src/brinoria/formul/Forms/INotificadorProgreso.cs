/*
 * Reports progress through status text, operation text and a progress value, each with visibility
 * flags. _Iniciar_Progreso takes a status and two visibility flags, _Establecer_Progeso a status,
 * a value and an optional operation text, and _Completar_Progreso and _Restablecer_Progreso take
 * nothing.
 */
namespace brinoria.formul.Forms
{
    public interface INotificadorProgreso
    {
        string _Estado { get; set; }
        string _Operacion { get; set; }
        bool _Operacion_visible { get; set; }
        int _Progreso { get; set; }
        bool _Progreso_visible { get; set; }
        string _Texto_Estado { get; set; }

        void _Restablecer_Progreso();
        void _Establecer_Progeso(string tcEstado, int tnProgreso, string tcOperacion = "");
        void _Iniciar_Progreso(string tcEstado, bool tlProgreso = true, bool tlOperacion = false);
        void _Completar_Progreso();
    }
}
