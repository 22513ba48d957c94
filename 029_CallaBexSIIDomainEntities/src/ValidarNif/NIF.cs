/*
 * Pairs a Nif string with a Nombre string behind INIF, storing both unchanged; NIFList collects
 * these, and NIFResult holds one per result.
 */
using System.Xml.Serialization;
using CallaBex.SII.Interfaces.Entities.ValidarNif;

namespace CallaBex.SII.Domain.Entities.ValidarNif
{
    public class NIF : INIF
    {

        private string nifField;

        private string nombreField;

        public string Nif
        {
            get
            {
                return this.nifField;
            }
            set
            {
                this.nifField = value;
            }
        }

        public string Nombre
        {
            get
            {
                return this.nombreField;
            }
            set
            {
                this.nombreField = value;
            }
        }
    }
}
