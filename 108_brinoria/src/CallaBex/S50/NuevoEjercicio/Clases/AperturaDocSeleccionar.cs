using brinoria.interficies;
using CallaBex.S50.NuevoEjercicio.Interficies;
using static CallaBex.S50.NuevoEjercicio.Config;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    /// <summary>
    /// Implementación extendida de la interfaz de documentos de apertura del módulo AGInformes para incluir datos adicionales y propiedades del Nuevo Ejercicio.
    /// </summary>
    public class AperturaDocSeleccionar : DocDetalle, IAperturaDocSeleccionar
    {
        /// <summary>
        /// Addon del documento.
        /// </summary>
        public string _Addon { get; set; }

        /// <summary>
        /// Indica si el documento a seleccionar está permitido.
        /// </summary>
        public bool _PermitirSeleccionar { get; set; }

        /// <summary>
        /// Mensaje del motivo del cuál no se permite seleccionar ese documento si procede.
        /// </summary>
        public string _MensajeSeleccionar { get; set; }

        /// <summary>
        /// Texto del tipo de documento para insertar en mensajes de log.
        /// </summary>
        public string _TextoDocumento { get; set; }

        /// <summary>
        /// Sets only the key fields inherited from DocDetalle. Other detail fields keep their
        /// defaults.
        /// </summary>
        public AperturaDocSeleccionar(string tcEmpresa, string tcClaveDoc, eTipoDato tcClave, string tcAddon, bool tlPermitir, string tcMensaje, string tcTextoDoc)
        {
            _empresa = tcEmpresa;
            _clavedoc = tcClaveDoc;
            _clave = tcClave;
            _Addon = tcAddon;
            _PermitirSeleccionar = tlPermitir;
            _MensajeSeleccionar = tcMensaje;
            _TextoDocumento = tcTextoDoc;
        }
    }
}
