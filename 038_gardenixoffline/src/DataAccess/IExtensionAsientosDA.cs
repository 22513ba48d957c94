/*
 * Declares inserting an IAsientosLinea for an ejercicio and idTabrel, reading an int-to-string map
 * per empresa, and renumbering with such a map.
 */
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.DataAccess
{
    public interface IExtensionAsientosDA : IBaseDA
    {
        bool InsertarApuntesNuevos(IAsientosLinea apunte, string ejercicio, int idTabrel);
        Dictionary<int, string> GetAsientosDeTablaControlConAsi(string empresa);
        bool RenumeracionTablaControl(string empresa, string ejercicio, Dictionary<int, string> asientos);
    }
}
