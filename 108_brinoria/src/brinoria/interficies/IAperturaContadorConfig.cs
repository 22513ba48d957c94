namespace brinoria.interficies
{
    using System.Windows.Forms;

    /// <summary>
    /// Representación gráfica de clase IAperturaContadorConfig
    /// </summary>
    public interface IAperturaContadorConfig
    {
        #region Propiedades

        /// <summary>
        /// Nombre del Contador que posteriormente se cargará con la información de la tabla de Config.
        /// </summary>
        string _Nombre { get; }

        /// <summary>
        /// Si en algún momento no se desea editar este campo, porque se va a inicializar mediante operaciones,
        /// en esta propiedad se guarda el mensaje.
        /// </summary>
        string _MensajeDeshabilitado { get; set; }

        /// <summary>
        /// Guarda de manera temporal en un Control Dinámico el valor que irá inicializado en la Apertura.
        /// </summary>
        brinoria.enumerations.eTipoContadorApertura _Inicializar { get; set; }

        /// <summary>
        /// Guarda el valor personalizado en caso de ser de tipo Personalizado.
        /// </summary>
        long _ValorPersonalizado { get; set; }

        /// <summary>
        /// Módulo de la aplicación.
        /// </summary>
        IModulo _Modulo { get; set; }
        #endregion

        #region Métodos

        /// <summary>
        /// Método que devuelve un clon de la propia clase
        /// </summary>
        IAperturaContadorConfig _Clonar();
        #endregion
    }
}
