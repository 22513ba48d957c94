namespace CallaBex.S50.Modelos.Interficies
{
    using System.Collections.Generic;
    using CallaBex.S50.Modelos.Clases;

    /// <summary>
    /// Interfaz de la clase <see cref="LibroTabla"/> (tabla de origen de las filas de un libro).
    /// </summary>
    public interface ILibroTabla
    {
        string _BD { get; set; }
        string _Tabla { get; set; }
        bool _Exento { get; set; }
        List<InformacionModelos> _OrigenInformacionModelos { get; set; }
    }
}
