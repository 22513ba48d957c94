namespace CallaBex.S50.Modelos.Interficies
{
    /// <summary>
    /// Interfaz de la clase <see cref="ModelosFiscalLibros.RespuestaErrorBase"/> (error devuelto por la administración).
    /// </summary>
    public interface IRespuestaError
    {
        string _Codigo { get; set; }
        string _Descripcion { get; set; }
        string _DescripcionCert { get; set; }
    }
}
