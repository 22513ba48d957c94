/*
 * Models the submission that registers intra-community operation records. It holds them in one
 * list property kept in an object container, and a flag records whether that property has been
 * read.
 */
namespace CallaBex.SII.Domain.Entities.Intracomunitarias.Alta
{
    using COM;
    using Entities.Suministro;

    using Interfaces.Entities.Intracomunitarias.Alta;
    using System.Xml.Serialization;

    public class AltaIntracomunitarias : SuministroInformacion, IAltaIntracomunitarias
    {
        private readonly ObjectContainer<IIntracomunitariaList, IntracomunitariaList>
            _listIntracomunitariaField = new ObjectContainer<IIntracomunitariaList, IntracomunitariaList>();

        public bool RegistroIntracomunitariaInstantiated { get; set; }

        [XmlElement("RegistroLRDetOperacionIntracomunitaria")]
        public IIntracomunitariaList RegistroIntracomunitaria {
            // Any read, even one by a serializer, sets the flag to true whether or not Instance is
            // null.
            get {
                RegistroIntracomunitariaInstantiated = true;
                return this._listIntracomunitariaField.Instance;
            }
            set
            {
                this._listIntracomunitariaField.Instance = value;
                // The flag clears only when the container holds null after the assignment. A
                // non-null value leaves the flag as it was, so it turns true only on the next
                // read.
                if (this._listIntracomunitariaField.Instance == null) RegistroIntracomunitariaInstantiated = false;
            }
        }
    }
}
