namespace CallaBex.S50.Modelos.Interficies
{
    /// <summary>
    /// Interfaz de la clase <see cref="RegistroFiscalDatosEOS"/> (datos de entidad sin personalidad de un registro fiscal).
    /// </summary>
    public interface IRegistroFiscalDatosEOS
    {
        int _Tipo { get; set; }
        decimal _BaseImpDe { get; set; }
    }
}
