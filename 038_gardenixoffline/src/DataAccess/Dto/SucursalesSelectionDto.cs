/*
 * Represents one branch in a selection list, with its checked and active states.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class SucursalesSelectionDto
    {
        public string Codigo { get; set; }
        public string Nombre { get; set; }
        public bool Seleccionada { get; set; }
        public bool Activa { get; set; }
    }
}
