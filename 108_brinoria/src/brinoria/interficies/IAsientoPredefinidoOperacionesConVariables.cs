namespace brinoria.interficies
{
    using System.Collections.Generic;

    /// <summary>
    /// Interfaz genérica para definir operaciones que requieren establecer valores en las variables de una operación lanzada desde un asiento predefinido.
    /// </summary>
    public interface IAsientoPredefinidoOperacionesConVariables
    {
        #region Métodos

        /// <summary>
        /// Obtiene los nombres de las variables de la colección.
        /// </summary>
        /// <remarks>En el SV doble, devuelve primero las variables que se contemplan a nivel de asiento y luego las correspondientes a líneas</remarks>
        /// <returns>Colección de nombres de variables</returns>
        IEnumerable<string> _ObtenerNombresDeVariablesColumnaCuenta();

        /// <summary>
        /// Each call returns only the names of one group of variables;
        /// _ObtenerNombresDeVariablesTodos returns them all.
        /// </summary>
        IEnumerable<string> _ObtenerNombresDeVariablesColumnaCuentaAsignacion();

        IEnumerable<string> _ObtenerNombresDeVariablesColumnaRelacion();

        IEnumerable<string> _ObtenerNombresDeVariablesTodos();

        IEnumerable<string> _ObtenerNombresDeVariablesDeTipoVariable();

        IEnumerable<string> _ObtenerNombresDeVariablesDeTipoCuenta();

        IEnumerable<string> _ObtenerNombresDeVariablesDebeHaber();

        /// <summary>
        /// Obtiene las variables de tipo cuenta de la colección.
        /// </summary>
        /// <returns>Colección de variables de tipo cuenta</returns>
        IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesDeTipoCuenta();

        /// <summary>
        /// Obtiene las variables de tipo variable de la colección.
        /// </summary>
        /// <returns>Colección de variables de tipo variable</returns>
        IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesDeTipoVariable();

        /// <summary>
        /// These return the variable objects themselves, not their names.
        /// </summary>
        IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaRelacion();

        IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaCuentaAsignacion();

        IEnumerable<IAsientoPredefinidoVarible> _ObtenerVariablesColumnaDebeHaber();

        /// <summary>
        /// Establece valores en las variables existentes de la colección.
        /// </summary>
        void _EstablecerVariables(Dictionary<string, string> tdicValores);

        /// <summary>
        /// Sets only the debit and credit variables, where _EstablecerVariables sets all of them;
        /// keys are variable names.
        /// </summary>
        void _EstablecerVariablesDebeHaber(Dictionary<string, string> tdicValores);

        #endregion
    }
}
