namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que tienen que tener las entidades que se usan del genérico de comunicados
    /// </summary>
    public interface IExpresionComunicado
    {
        /// <summary>
        /// Named expression available in mailings.
        /// </summary>
        string _Nombre { get; set; }

        string _Expresion { get; set; }
    }
}
