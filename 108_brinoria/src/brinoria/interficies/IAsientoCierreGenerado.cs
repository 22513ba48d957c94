using System;
using brinoria.formul.Classes;

namespace brinoria.interficies
{
    #pragma warning disable 1591

    /// <summary>
    /// Representación gráfica de clase AsientoCierreGenerado
    /// </summary>
    public interface IAsientoCierreGenerado
    {
        #region Atributos

        /// <summary>
        /// Ejercicio del asiento generado.
        /// </summary>
        String Ejercicio { get; set; }

        /// <summary>
        /// Número del asiento generado.
        /// </summary>
        String Asi { get; }

        /// <summary>
        /// Número del asiento generado.
        /// </summary>
        Int32 Numero { get; }

        /// <summary>
        /// Asiento generado.
        /// </summary>
        IAsientos Asiento { get; }

        /// <summary>
        /// Categoría del asiento.
        /// </summary>
        String Categoria { get; set; }

        /// <summary>
        /// Descripción del asiento.
        /// </summary>
        String Descripcion { get; set; }

        /// <summary>
        /// Indica si el asiento se ha generado satisfactoriamente.
        /// </summary>
        Boolean Visible { get; set; }

        /// <summary>
        /// Información adicional para mostrar un mensaje de error o de aviso.
        /// </summary>
        IOperacionAsientoCierre Navegar { get; set; }
        #endregion
    }
    #pragma warning restore 1591
}
