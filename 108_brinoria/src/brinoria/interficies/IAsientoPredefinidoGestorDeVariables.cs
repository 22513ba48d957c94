using System;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz para los gestores de variables de asientos predefinidos.
    /// </summary>
    public interface IAsientoPredefinidoGestorDeVariables : IAsientoPredefinidoOperacionesConVariables
    {
        /// <summary>
        /// Obtiene el valor por defecto de una variable definida en el gestor.
        /// </summary>
        /// <param name="tcNombreVariable">Nombre de la variable a obtener el valor por defecto</param>
        /// <returns>Valor por defecto de la variable</returns>
        String ObtenerValorPorDefectoDe(String tcNombreVariable);
    }
}
