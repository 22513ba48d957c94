namespace CallaBex.S50.Modelos.Interficies
{
    using System;
    using CallaBex.S50.Modelos.enumerados;

    /// <summary>
    /// Interfaz de la clase <see cref="Clases.ValidacionRegistro"/> (incidencia de un registro al validar un modelo fiscal).
    /// </summary>
    public interface IValidacionRegistroModelo : brinoria.interficies.IValidacionRegistro
    {
        string _Empresa { get; set; }
        string _Ejercicio { get; set; }
        int _Asiento { get; set; }
        DateTime _FechaAsiento { get; set; }
        TipoIncidenciaModelo _TipoIncidencia { get; set; }
    }
}
