/*
 * Holds one table relation id with its send and receive selection flags.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class TabnetconfDto
    {
        public int IDTABREL { get; set; }
        public bool SELENVIAR { get; set; }
        public bool SELRECIBIR { get; set; }
    }
}
