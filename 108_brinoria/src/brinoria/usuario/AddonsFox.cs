/*
 * Holds a date string and a URL, both starting empty.
 */
using System;

namespace brinoria.usuario
{
    public class AddonsFox
    {
        public String Fecha = string.Empty;
        public String Url = string.Empty;
    }
}
