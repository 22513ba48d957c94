using gardenix.factucert.Negocio.Clases;
using brinoria.db;
using brinoria.interficies;

namespace gardenix.factucert.Negocio.Interficies
{
    /// <summary>
    /// Interfaz para incializar las validaciones que debe realizar easyWare antes de facturar
    /// </summary>
    public interface IValidacionFacturaCertificada
    {
        /// <summary>
        /// Titulo de la Validación
        /// </summary>
        string _Titulo { get; set; }
        /// <summary>
        /// Descripción de la Validación
        /// </summary>
        string _Descripcion { get; }
        /// <summary>
        /// Propiedad para asignar el mensaje resultado de la validación
        /// </summary>
        IMensaje _Result { get; }
        /// <summary>
        /// Determina si el acceso a la factura se debe interceptar // Validación serán ejecutadas al Guardar o al Crear Nueva suceden antes de Facturar
        /// </summary>
        bool _ValidarAntesFacturar { get; }
        /// <summary>
        /// Ejecutar la validación. Retorna true o false
        /// </summary>
        bool _Execute();
    }
}
