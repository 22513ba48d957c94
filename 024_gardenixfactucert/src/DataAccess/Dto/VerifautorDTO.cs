/*
 * Holds a company, code, numeric type and default flag; strings start empty.
 */
namespace gardenix.factucert.DataAccess.Dto
{
    public class VerifautorDTO
    {
        public string Empresa { get; set; } = string.Empty;
        public string Codigo { get; set; } = string.Empty;
        public int Tipo { get; set; }
        public bool Predet { get; set; }
    }
}
