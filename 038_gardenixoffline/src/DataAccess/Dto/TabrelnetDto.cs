/*
 * Carries a table relation for display. The numeric _prioridad and the text Prioridad are separate
 * properties, and nothing here keeps them in step.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class TabrelnetDto
    {
        #region aux

        public int Id { get; set; }
        public string Nombre { get; set; }
        public int _prioridad { get; set; }
        public string Prioridad { get; set; }
        public bool Visible { get; set; }
        public string Clave { get; set; }
        #endregion
    }
}
