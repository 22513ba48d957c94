/*
 * Holds a Desde and Hasta pair as strings behind IRangoFechaPresentacionType; RegistroFiltroSii
 * exposes it as FechaPresentacion. Neither bound is parsed or compared, so nothing here enforces
 * that Desde comes before Hasta.
 */
using CallaBex.SII.Interfaces.Entities;

namespace CallaBex.SII.Domain.Entities
{
    public class RangoFechaPresentacionType : IRangoFechaPresentacionType
    {
        
        private string desdeField;
        
        private string hastaField;
        
        public string Desde
        {
            get
            {
                return this.desdeField;
            }
            set
            {
                this.desdeField = value;
            }
        }
        
        public string Hasta
        {
            get
            {
                return this.hastaField;
            }
            set
            {
                this.hastaField = value;
            }
        }
    }
}
