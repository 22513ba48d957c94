/*
 * Summarises a multconf row for display. TIPO and both frequencies are strings here but int on the
 * entity, so mapping between them needs conversion.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class MultiConfDto
    {
        public int IDCONF { get; set; }
        public string NOMBRE { get; set; }
        public string CODIGO { get; set; }
        public string TIPO { get; set; }
        public string FREC_ENV { get; set; }
        public string FREC_REC { get; set; }
        public string HORA_ENV { get; set; }
        public string HORA_REC { get; set; }

    }
}
