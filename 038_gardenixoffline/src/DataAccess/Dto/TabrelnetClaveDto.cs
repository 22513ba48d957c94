/*
 * Wraps a single Clave string as a one-column result shape.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class TabrelnetClaveDto
    {
        public string Clave { get; set; }
    }
}
