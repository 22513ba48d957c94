/*
 * Declares a terminal name, a date and an integer frequency, all settable.
 */
using System;

namespace brinoria.interficies
{
    public interface IConnectedControllerMaster
    {
        string _Terminal { get; set; }

        DateTime _Fecha { get; set; }

        int _Frecuencia { get; set; }       
    }
}
