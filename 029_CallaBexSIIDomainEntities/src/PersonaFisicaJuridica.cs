/*
 * Extends IDEmisorFactura with one extra string, NIFRepresentante, so a single object serves both
 * the inherited members and IPersonaFisicaJuridica.
 */
using System.Xml.Serialization;
using CallaBex.SII.Domain.Entities.Factura;
using CallaBex.SII.Domain.Entities.COM;
using CallaBex.SII.Interfaces.Entities;

namespace CallaBex.SII.Domain.Entities
{
    public class PersonaFisicaJuridica : IDEmisorFactura, IPersonaFisicaJuridica
    {

        private string _nIfRepresentanteField;

        public string NIFRepresentante
        {
            get
            {
                return this._nIfRepresentanteField;
            }
            set
            {
                this._nIfRepresentanteField = value;
            }
        }
    }
}
