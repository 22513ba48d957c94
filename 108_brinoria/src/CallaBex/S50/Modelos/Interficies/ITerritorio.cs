namespace CallaBex.S50.Modelos.Interficies
{
    using System;

    /// <summary>
    /// Interfaz de la clase <see cref="Clases.Territorio"/> (territorio fiscal del SII).
    /// </summary>
    public interface ITerritorio
    {
        Int32 _Codigo { get; set; }
        String _Descripcion { get; set; }
        string _Articulo { get; set; }
        string _Sigla { get; set; }
        string _SedeElectronica { get; set; }
        Int32 _Estado { get; set; }
    }
}
