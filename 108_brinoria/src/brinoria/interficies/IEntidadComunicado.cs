namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz que tienen que tener las entidades que se usan del genérico de comunicados
    /// </summary>
    public interface IEntidadComunicado
    {
        /// <summary>
        /// Every mailing entity returns its contact fields as strings through these getters.
        /// </summary>
        string _GetCodigo();
        string _GetNombre();
        string _GetDireccion();
        string _GetCodigoPostal();
        string _GetPoblacion();
        string _GetProvincia();
        string _GetPais();
        string _GetTelefono();
        string _GetMovil();
        string _GetEmail();
        string _GetCif();
    }
}
