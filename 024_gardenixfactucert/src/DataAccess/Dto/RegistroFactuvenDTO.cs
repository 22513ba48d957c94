/*
 * Plain holder of a company and number with the Siiframod, Siinumder, Siinumini and Siinumfin
 * fields, an operation code, Retporcen and two third-party indicators. Strings default to empty
 * and numbers to zero.
 */
namespace gardenix.factucert.DataAccess.Dto
{
    public class RegistroFactuvenDTO
    {
        public string Empresa { get; set; } = string.Empty;
        public string Numero { get; set; } = string.Empty;
        public string Siiframod { get; set; } = string.Empty;
        public string Siinumder { get; set; } = string.Empty;
        public string Siinumini { get; set; } = string.Empty;
        public string Siinumfin { get; set; } = string.Empty;
        public int Operacion { get; set; }
        public decimal Retporcen { get; set; }
        public bool Siitercero { get; set; }
        public int Tbtercero { get; set; }
    }
}
