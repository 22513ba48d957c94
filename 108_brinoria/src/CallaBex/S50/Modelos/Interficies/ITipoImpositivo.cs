namespace CallaBex.S50.Modelos.Interficies
{
    /// <summary>
    /// Interfaz de la clase <see cref="TipoImpositivo"/> (tipo impositivo que carga un modelo fiscal).
    /// </summary>
    public interface ITipoImpositivo
    {
        int _Codigo { get; set; }
        string _Descripcion { get; set; }
        decimal _Porcentaje { get; set; }
        int _Tipo { get; set; }
        bool _Cero { get; set; }
        bool _NoSujeto { get; set; }
    }
}
