/*
 * One named entity property with an on/off state and a date that may be null.
 */
using System;

namespace gardenix.rgpd.Negocio.Interficies
{
    internal interface IPropiedadTratamientoEntidad
    {
        string _Nombre { get; set; }
        string _Propiedad { get; set; }
        bool _Estado { get; set; }
        DateTime? _Fecha { get; set; }
    }
}
