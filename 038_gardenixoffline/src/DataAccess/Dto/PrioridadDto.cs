/*
 * Pairs a table relation's id, name, key and visibility with prioridad's data and control integers
 * and a separate Prioridad text.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class PrioridadDto
    {
        public int IdTabrel { get; set; }
        public string Nombre { get; set; }
        public int Prio_datos { get; set; }
        public int Ctrl_datos { get; set; }
        public string Clave { get; set; }
        public string Prioridad { get; set; }
        public bool Visible { get; set; }
    }
}
