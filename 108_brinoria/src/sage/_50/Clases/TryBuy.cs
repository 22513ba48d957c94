/*
 * Holds a code, a date range and a day count as plain settable properties, with no logic.
 */
using System;

namespace sage._50.Clases
{
    public class TryBuy
    {
        public string ISV { get; set; }

        public DateTime FechaMin { get; set; }

        public DateTime FechaMax { get; set; }

        public int Dias { get; set; }
    }
}
