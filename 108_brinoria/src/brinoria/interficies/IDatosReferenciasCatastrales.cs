using System.ComponentModel;
using System.Data;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para los datos de referencias catastrales de un asiento.
    /// </summary>
    public interface IDatosReferenciasCatastrales
    {
        /// <summary>
        /// Mensaje de error.
        /// </summary>
        string _Mensaje_Error { get; }

        /// <summary>
        /// Referencia catastral.
        /// </summary>
        string _Refer_cat { get; }

        /// <summary>
        /// Lista de referencias catastrales.
        /// </summary>
        BindingList<IAsientosDatosReferenciaCatastral> _Referencias { get; set; }

        /// <summary>
        /// Carga los datos a partir de un asiento.
        /// </summary>
        /// <param name="toAsiento">Asiento de donde cogemos los datos.</param>
        /// <returns>True: Si ha ido bien. False: En caso contrario.</returns>
        bool _Load(IAsientos toAsiento);

        /// <summary>
        /// Carga los datos a partir de un DataRow.
        /// </summary>
        /// <param name="toDatos">DataRow con datos para cargar.</param>
        /// <returns>True: Si ha ido bien. False: En caso contrario.</returns>
        bool _Load(DataRow toDatos);

        /// <summary>
        /// Copia los datos pasados por parámetros.
        /// </summary>
        /// <param name="toReferenciaCatastral">Objeto con los valores a copiar.</param>
        void _Clonar(IDatosReferenciasCatastrales toReferenciaCatastral);

        /// <summary>
        /// Descarga los datos cargados.
        /// </summary>
        void _DescargarDatos();
    }
}
