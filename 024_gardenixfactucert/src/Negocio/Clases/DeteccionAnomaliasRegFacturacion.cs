/*
 * Holds the results of anomaly detection over billing records and the bookkeeping of detection
 * runs. DeteccionAnomaliasRegFacturacion describes one anomaly that was found, while the two
 * Lanzamiento classes summarise one run over billing records and one over event records. Each run
 * class carries a pair of text values for each of the four checks named Huellas, Firmas, Cadena
 * and Fechas: whether the check was performed and how many records it processed. None of the
 * classes compute anything; callers fill them and read them back unchanged.
 */
namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Describes one anomalous billing record with a type label, free text holding further detail,
    /// and the RegistroFacturacionAnomaloType record itself.
    /// </summary>
    public class DeteccionAnomaliasRegFacturacion
    {
        /// <summary>
        /// The text fields default to empty strings rather than null, so an unfilled anomaly reads
        /// as "" for both labels.
        /// </summary>
        private string _cTipoAnomalia = "";
        private string _cOtrosDatosAnomalia = "";
        /// <summary>
        /// The record reference starts null, so an instance that only carries labels has no record
        /// attached.
        /// </summary>
        private RegistroFacturacionAnomaloType _cRegistroFacturacionAnomalo = null;

        public string TipoAnomalia
        {
            get { return _cTipoAnomalia; }
            set { _cTipoAnomalia = value; }
        }

        public string OtrosDatosAnomalia
        {
            get { return _cOtrosDatosAnomalia; }
            set { _cOtrosDatosAnomalia = value; }
        }

        public RegistroFacturacionAnomaloType RegistroFacturacionAnomalo
        {
            get { return _cRegistroFacturacionAnomalo; }
            set { _cRegistroFacturacionAnomalo = value; }
        }
    }

    /// <summary>
    /// Summary of one detection run over billing records, with one performed/count pair per check;
    /// it mirrors LanzamientoProcesoDeteccionAnomaliasRegEventos field for field, differing only in
    /// the RegFacturacion and RegistrosFacturacion wording of member names.
    /// </summary>
    public class LanzamientoProcesoDeteccionAnomaliasRegFacturacion
    {
        /// <summary>
        /// The pairs are independent: setting the Realizado value of a check leaves its count
        /// untouched, so callers must fill both halves themselves.
        /// </summary>
        private string _cRealizadoProcesoSobreIntegridadHuellasRegFacturacion = "";
        /// <summary>
        /// Counts are held as strings, not numbers, and default to ""; code that sums or compares
        /// them has to parse them first, and an unset count is empty text rather than zero.
        /// </summary>
        private string _cNumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas = "";
        private string _cRealizadoProcesoSobreIntegridadFirmasRegFacturacion = "";
        private string _cNumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas = "";
        private string _cRealizadoProcesoSobreTrazabilidadCadenaRegFacturacion = "";
        private string _cNumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena = "";
        private string _cRealizadoProcesoSobreTrazabilidadFechasRegFacturacion = "";
        private string _cNumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas = "";

        /// <summary>
        /// Nothing ties the Realizado values to a fixed vocabulary, so whatever text the caller
        /// stores is returned as is.
        /// </summary>
        public string RealizadoProcesoSobreIntegridadHuellasRegFacturacion
        {
            get { return _cRealizadoProcesoSobreIntegridadHuellasRegFacturacion; }
            set { _cRealizadoProcesoSobreIntegridadHuellasRegFacturacion = value; }
        }

        public string NumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas
        {
            get { return _cNumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas; }
            set { _cNumeroDeRegistrosFacturacionProcesadosSobreIntegridadHuellas = value; }
        }

        public string RealizadoProcesoSobreIntegridadFirmasRegFacturacion
        {
            get { return _cRealizadoProcesoSobreIntegridadFirmasRegFacturacion; }
            set { _cRealizadoProcesoSobreIntegridadFirmasRegFacturacion = value; }
        }

        public string NumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas
        {
            get { return _cNumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas; }
            set { _cNumeroDeRegistrosFacturacionProcesadosSobreIntegridadFirmas = value; }
        }

        /// <summary>
        /// The Cadena and Fechas pairs follow the same pattern as the Huellas and Firmas pairs
        /// above, and all eight properties pass straight through to their backing fields.
        /// </summary>
        public string RealizadoProcesoSobreTrazabilidadCadenaRegFacturacion
        {
            get { return _cRealizadoProcesoSobreTrazabilidadCadenaRegFacturacion; }
            set { _cRealizadoProcesoSobreTrazabilidadCadenaRegFacturacion = value; }
        }

        public string NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena
        {
            get { return _cNumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena; }
            set { _cNumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadCadena = value; }
        }

        public string RealizadoProcesoSobreTrazabilidadFechasRegFacturacion
        {
            get { return _cRealizadoProcesoSobreTrazabilidadFechasRegFacturacion; }
            set { _cRealizadoProcesoSobreTrazabilidadFechasRegFacturacion = value; }
        }

        public string NumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas
        {
            get { return _cNumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas; }
            set { _cNumeroDeRegistrosFacturacionProcesadosSobreTrazabilidadFechas = value; }
        }
    }

    /// <summary>
    /// Summary of one detection run over event records, with the same four check pairs as the
    /// billing-record run class.
    /// </summary>
    public class LanzamientoProcesoDeteccionAnomaliasRegEventos
    {
        /// <summary>
        /// As in the billing-record class, every field starts as an empty string, so a fresh
        /// instance holds empty text for every flag and count until it is set.
        /// </summary>
        private string _cRealizadoProcesoSobreIntegridadHuellasRegEvento = "";
        private string _cNumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas = "";
        private string _cRealizadoProcesoSobreIntegridadFirmasRegEvento = "";
        private string _cNumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas = "";
        private string _cRealizadoProcesoSobreTrazabilidadCadenaRegEvento = "";
        private string _cNumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena = "";
        private string _cRealizadoProcesoSobreTrazabilidadFechasRegEvento = "";
        private string _cNumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas = "";

        public string RealizadoProcesoSobreIntegridadHuellasRegEvento
        {
            get { return _cRealizadoProcesoSobreIntegridadHuellasRegEvento; }
            set { _cRealizadoProcesoSobreIntegridadHuellasRegEvento = value; }
        }

        /// <summary>
        /// The event-record counts are also text and must be parsed before any arithmetic.
        /// </summary>
        public string NumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas
        {
            get { return _cNumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas; }
            set { _cNumeroDeRegistrosEventoProcesadosSobreIntegridadHuellas = value; }
        }

        public string RealizadoProcesoSobreIntegridadFirmasRegEvento
        {
            get { return _cRealizadoProcesoSobreIntegridadFirmasRegEvento; }
            set { _cRealizadoProcesoSobreIntegridadFirmasRegEvento = value; }
        }

        public string NumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas
        {
            get { return _cNumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas; }
            set { _cNumeroDeRegistrosEventoProcesadosSobreIntegridadFirmas = value; }
        }

        public string RealizadoProcesoSobreTrazabilidadCadenaRegEvento
        {
            get { return _cRealizadoProcesoSobreTrazabilidadCadenaRegEvento; }
            set { _cRealizadoProcesoSobreTrazabilidadCadenaRegEvento = value; }
        }

        public string NumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena
        {
            get { return _cNumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena; }
            set { _cNumeroDeRegistrosEventoProcesadosSobreTrazabilidadCadena = value; }
        }

        public string RealizadoProcesoSobreTrazabilidadFechasRegEvento
        {
            get { return _cRealizadoProcesoSobreTrazabilidadFechasRegEvento; }
            set { _cRealizadoProcesoSobreTrazabilidadFechasRegEvento = value; }
        }

        public string NumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas
        {
            get { return _cNumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas; }
            set { _cNumeroDeRegistrosEventoProcesadosSobreTrazabilidadFechas = value; }
        }
    }
}
