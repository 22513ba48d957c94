/*
 * Carries a communication log entry's id, multconf reference, type, user, branch, data type,
 * detail and numeric result, without the entity's timestamps.
 */
namespace gardenix.offline.DataAccess.Dto
{
    public class Log_comoffDto
    {
        public string IdLog { get; set; }
        public string MultConf { get; set; }
        public int TipoCom { get; set; }
        public string Usuario { get; set; }
        public string Sucursal { get; set; }
        public string TipoDato { get; set; }
        public string Detalle { get; set; }
        public int Resultado { get; set; }
    }
}
