/*
 * Wraps a single integer Id as a one-column result shape.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class TabrelnetIdDto
    {
        public int Id { get; set; }
    }
}
