namespace brinoria.interficies
{
    /// <summary>
    /// Contrato para los asistentes tipo Boton.
    /// </summary>
    public interface IBotonAsistente: IAsistenteCodigoCreado, IAsistente
    {
        /// <summary>
        /// Descripción del boton que se dibujara para ejecutar el asistente.
        /// </summary>
        string _DescripcionBoton { get; }
    }
}
