/*
 * Mutable process outcome: a status value plus a details text that starts empty rather than null.
 * Callers fill it in after the work has run.
 */
namespace gardenix.rgpd.Negocio
{
    internal class ResultadoProceso : Interficies.IRespuestaProceso
    {
        private Interficies.eResultadoProceso estadoProceso;

        public Interficies.eResultadoProceso _Estado
        {
            get { return estadoProceso; }
            set { estadoProceso = value; }
        }

        public string _DetallesDelProceso
        {
            get { return _cDetallesDelProceso; }
            set { _cDetallesDelProceso = value; }
        }
        private string _cDetallesDelProceso = string.Empty;
    }
}
