namespace CallaBex.S50.Modelos.Interficies
{
    using brinoria.contabilidad;

    /// <summary>
    /// Interfaz de la clase <see cref="RegistroFiscalDatosRetencion"/> (datos de retención de un registro fiscal).
    /// </summary>
    public interface IRegistroFiscalDatosRetencion
    {
        int _Modo { get; set; }
        string _GrupoContribuyente { get; set; }
        eOperacionRetencion _OperacionRetencion { get; set; }
        decimal _Retencion { get; set; }
    }
}
