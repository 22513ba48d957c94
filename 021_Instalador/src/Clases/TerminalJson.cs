/*
 * Data holder of nine properties with no logic; every string property except resolucion starts as
 * an empty string, so resolucion alone begins null.
 */
using System;

namespace Instalador.Clases
{
	public class TerminalJson
	{
        public string memoria { get; set; } = "";
        public string resolucion { get; set; }
        public string licencia { get; set; } = "";
        public string terminal { get; set; } = "";
        public string so { get; set; } = "";
        public string fwork48 { get; set; } = "";
        public string fwork48_error { get; set; } = "";
        public DateTime ult_fecha { get; set; }
        public short manual { get; set; }
    }
}
