/*
 * Copies the editable tabrelconf fields and leaves out its VISTA flag, GUID and timestamps.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class TabrelconfDto
    {
        public int IDCONF { get; set; }

        public int IDTABREL { get; set; }

        public bool SELENVIAR { get; set; }

        public bool SELRECIBIR { get; set; }

        public bool CARGAINI { get; set; }

        public int PRIORIDAD { get; set; }
    }
}
