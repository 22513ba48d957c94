/*
 * Carries a table relation's id, name, numeric priority, visibility and key for display.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class TabrelDto
    {
        public int Id { get; set; }
        public string Nombre { get; set; }
        public int Prioridad { get; set; }
        public bool Visible { get; set; }
        public string Clave { get; set; }
    }
}
