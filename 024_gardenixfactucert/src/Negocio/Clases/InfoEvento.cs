/*
 * Holds data in plain classes of string properties, with no logic of their own. Each property
 * reads and writes its own private field, and each string field starts as an empty string, so a
 * new instance never returns null for those properties. Nothing is validated, parsed or trimmed,
 * so dates and other values keep whatever text the caller assigns. EncadenamientoEvento is the
 * only class that holds another of these types, an EventoAnteriorType in its EventoAnterior
 * property.
 */
namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Four string properties that pass values straight to and from their fields, all empty by
    /// default.
    /// </summary>
    public class HuellaDetalle
    {
        private string _cSerie = "";
        public string serie
        {
            get
            {
                return _cSerie;
            }
            set
            {
                _cSerie = value;
            }
        }
        private string _cDocumento = "";
        public string documento
        {
            get
            {
                return _cDocumento;
            }
            set
            {
                _cDocumento = value;
            }
        }
        /// <summary>
        /// The date is kept as text, so nothing here checks its format or turns it into a DateTime.
        /// </summary>
        private string _cFecha = "";
        public string fecha
        {
            get
            {
                return _cFecha;
            }
            set
            {
                _cFecha = value;
            }
        }
        /// <summary>
        /// Any string is accepted, including null, because the setter stores the value as given.
        /// </summary>
        private string _cFirma = "";
        public string firma
        {
            get
            {
                return _cFirma;
            }
            set
            {
                _cFirma = value;
            }
        }
    }

    /// <summary>
    /// Six string properties with no checks between them. PrimerRegistro is kept as text, not as a
    /// bool, so callers decide which values they write and compare.
    /// </summary>
    public class Encadenamiento
    {
        private string _cTipoRegistroAnterior = "";
        public string TipoRegistroAnterior
        {
            get
            {
                return _cTipoRegistroAnterior;
            }
            set
            {
                _cTipoRegistroAnterior = value;
            }
        }

        private string _cPrimerRegistro = "";
        public string PrimerRegistro
        {
            get
            {
                return _cPrimerRegistro;
            }
            set
            {
                _cPrimerRegistro = value;
            }
        }

        private string _cIDEmisorFactura = "";
        public string IDEmisorFactura
        {
            get
            {
                return _cIDEmisorFactura;
            }
            set
            {
                _cIDEmisorFactura = value;
            }
        }

        private string _cNumSerieFactura = "";
        public string NumSerieFactura
        {
            get
            {
                return _cNumSerieFactura;
            }
            set
            {
                _cNumSerieFactura = value;
            }
        }

        private string _cFechaExpedicionFactura = "";
        public string FechaExpedicionFactura
        {
            get
            {
                return _cFechaExpedicionFactura;
            }
            set
            {
                _cFechaExpedicionFactura = value;
            }
        }

        /// <summary>
        /// Starts empty like the other fields and holds whatever text is assigned, with no length
        /// or character check.
        /// </summary>
        private string _cHuella = "";
        public string Huella
        {
            get
            {
                return _cHuella;
            }
            set
            {
                _cHuella = value;
            }
        }
    }

    /// <summary>
    /// Pairs a text value with an EventoAnteriorType object, which is the only property in this
    /// file that is not a string.
    /// </summary>
    public class EncadenamientoEvento
    {
        private string _cPrimerEvento = "";
        public string PrimerEvento
        {
            get
            {
                return _cPrimerEvento;
            }
            set
            {
                _cPrimerEvento = value;
            }
        }

        /// <summary>
        /// This field has no initializer, unlike the string fields, so it is null until a caller
        /// assigns it. Code that reads EventoAnterior.TipoEvento on a new instance must assign or
        /// check it first.
        /// </summary>
        private EventoAnteriorType _cEventoAnterior;
        public EventoAnteriorType EventoAnterior
        {
            get
            {
                return _cEventoAnterior;
            }
            set
            {
                _cEventoAnterior = value;
            }
        }
    }

    /// <summary>
    /// Three string properties, all starting empty, that are reached through
    /// EncadenamientoEvento.EventoAnterior.
    /// </summary>
    public class EventoAnteriorType
    {
        private string _cTipoEvento = "";
        public string TipoEvento
        {
            get
            {
                return _cTipoEvento;
            }
            set
            {
                _cTipoEvento = value;
            }
        }

        private string _cFechaHoraHusoGenEvento = "";
        public string FechaHoraHusoGenEvento
        {
            get
            {
                return _cFechaHoraHusoGenEvento;
            }
            set
            {
                _cFechaHoraHusoGenEvento = value;
            }
        }

        private string _cHuellaEvento = "";
        public string HuellaEvento
        {
            get
            {
                return _cHuellaEvento;
            }
            set
            {
                _cHuellaEvento = value;
            }
        }
    }
    /// <summary>
    /// Repeats the IDEmisorFactura, NumSerieFactura and FechaExpedicionFactura properties of
    /// Encadenamiento, but as a separate class with no shared base type. Values must be copied from
    /// one to the other property by property.
    /// </summary>
    public class RegistroFacturacionAnomaloType
    {
        private string _cIDEmisorFactura = "";
        public string IDEmisorFactura
        {
            get
            {
                return _cIDEmisorFactura;
            }
            set
            {
                _cIDEmisorFactura = value;
            }
        }
        private string _cNumSerieFactura = "";
        public string NumSerieFactura
        {
            get
            {
                return _cNumSerieFactura;
            }
            set
            {
                _cNumSerieFactura = value;
            }
        }
        private string _cFechaExpedicionFactura = "";
        public string FechaExpedicionFactura
        {
            get
            {
                return _cFechaExpedicionFactura;
            }
            set
            {
                _cFechaExpedicionFactura = value;
            }
        }
    }
    /// <summary>
    /// Has the same three fields as EventoAnteriorType but is a separate class, so values are
    /// copied between the two by hand.
    /// </summary>
    public class RegistroEventoAnomaloType
    {
        private string _cTipoEvento = "";
        public string TipoEvento
        {
            get
            {
                return _cTipoEvento;
            }
            set
            {
                _cTipoEvento = value;
            }
        }
        private string _cFechaHoraHusoGenEvento = "";
        /// <summary>
        /// The property is named FechaHoraHusoEvento while its field, and the matching property in
        /// EventoAnteriorType, use FechaHoraHusoGenEvento. Any copying or name-based mapping
        /// between the two classes has to pair these names explicitly.
        /// </summary>
        public string FechaHoraHusoEvento
        {
            get
            {
                return _cFechaHoraHusoGenEvento;
            }
            set
            {
                _cFechaHoraHusoGenEvento = value;
            }
        }
        private string _cHuellaEvento = "";
        public string HuellaEvento
        {
            get
            {
                return _cHuellaEvento;
            }
            set
            {
                _cHuellaEvento = value;
            }
        }
    }
}
