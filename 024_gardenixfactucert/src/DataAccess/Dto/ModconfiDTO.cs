/*
 * Plain holder of a company, name, surname, NIF and GUID; all are null until set.
 */
namespace gardenix.factucert.DataAccess.Dto
{
    public class ModconfiDTO
    {
        public string Empresa { get; set; }
        public string Nombre { get; set; }
        public string Apellido { get; set; }
        public string Nif { get; set; }
        public string Guid_id { get; set; }
    }
}
