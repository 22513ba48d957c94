/*
 * Pairs an anomaly type label with the RegistroEventoAnomaloType record it describes, through two
 * plain settable properties with no validation.
 */
namespace gardenix.factucert.Negocio.Clases
{
    public class DeteccionAnomaliasRegEvento
    {
        private string _cTipoAnomalia = "";
        /// <summary>
        /// Starts null, so readers must check it before use.
        /// </summary>
        private RegistroEventoAnomaloType _cRegistroEventoAnomalo = null;

        public string TipoAnomalia
        {
            get { return _cTipoAnomalia; }
            set { _cTipoAnomalia = value; }
        }

        public RegistroEventoAnomaloType RegEventoAnomalo
        {
            get { return _cRegistroEventoAnomalo; }
            set { _cRegistroEventoAnomalo = value; }
        }
    }
}
