/*
 * Describes the kinds of TicketBAI operation as fixed flag sets, one of which Process chooses from
 * the document type. The Es* properties tell which family an operation belongs to, and the
 * Requiere* flags state which outputs it needs. Process skips signing for the Zuzendu and Osatu
 * kinds and builds the identifier and QR only when RequiereHuella and RequiereQR are set.
 */
namespace CallaBex.TicketBAI.Entities
{
    public abstract class TipoOperacionComponente
    {
        /// <summary>
        /// Set once in the constructor; the Es* properties are derived from it.
        /// </summary>
        private readonly eTipoOpercion _tipoOpercion;

        public readonly bool RequiereBase64;
        public readonly bool RequiereFirma;
        public readonly bool RequiereHuella;
        public readonly bool RequiereQR;

        /// <summary>
        /// The setters of the Es* properties are empty, so assignments through them are ignored and
        /// each value always follows the kind.
        /// </summary>
        public bool EsOperacionOsatu
        {
            get { return _tipoOpercion.Equals(eTipoOpercion.Osatu); }
            set { }
        }

        public bool EsOperacionZuzendu
        {
            get { return _tipoOpercion.Equals(eTipoOpercion.ZuzendoAlta) || _tipoOpercion.Equals(eTipoOpercion.ZuzendoBaja); }
            set { }
        }

        /// <summary>
        /// True for both plain and corrective annulations.
        /// </summary>
        public bool EsOperacionAnulacion
        {
            get { return _tipoOpercion.Equals(eTipoOpercion.Baja) || _tipoOpercion.Equals(eTipoOpercion.ZuzendoBaja); }
            set { }
        }

        public string Codigo = string.Empty;
        public string Nombre = string.Empty;


        /// <summary>
        /// Private and chained by the protected constructor, so every subclass must supply the kind
        /// and all four flags.
        /// </summary>
        private TipoOperacionComponente()
        {
            
        }

        protected TipoOperacionComponente(eTipoOpercion tipoOpercion, bool base64, bool firma, bool huella, bool qr):this()
        {
            _tipoOpercion = tipoOpercion;

            RequiereBase64 = base64;
            RequiereFirma = firma;
            RequiereHuella = huella;
            RequiereQR = qr;
        }
    }

    public class OperacionFactura : TipoOperacionComponente
    {
        /// <summary>
        /// Invoice creation is the only kind here that needs every output, including the
        /// fingerprint and the QR.
        /// </summary>
        public OperacionFactura()
            : base(eTipoOpercion.Alta, true, true, true, true)
        {
            Codigo = "Alta"; 
            Nombre = "Alta TicketBai";
        }
    }

    public class OperacionAnulacion : TipoOperacionComponente
    {
        /// <summary>
        /// Annulations are signed but get neither a fingerprint nor a QR.
        /// </summary>
        public OperacionAnulacion()
            : base(eTipoOpercion.Baja, true, true, false, false) 
        {
            Codigo = "Baja"; 
            Nombre = "Baja TicketBai";
        }
    }


    public class OperacionZuzenduFactura : TipoOperacionComponente
    {
        /// <summary>
        /// The correction kinds and Osatu set only the base64 flag.
        /// </summary>
        public OperacionZuzenduFactura() : base(eTipoOpercion.ZuzendoAlta, true, false, false, false)
        {
            Codigo = "ZuzendoAlta"; 
            Nombre = "Subsanacion modificacion TicketBai";
        }
    }

    public class OperacionZuzenduAnulacion : TipoOperacionComponente
    {
        public OperacionZuzenduAnulacion() : base(eTipoOpercion.ZuzendoBaja, true, false, false, false) 
        {
            Codigo = "ZuzendoBaja"; 
            Nombre = "Subsanacion anulacion TicketBai";
        }
    }


    public class OperacionOsatu : TipoOperacionComponente
    {
        public OperacionOsatu()
            : base(eTipoOpercion.Osatu, true, false, false, false)
        {
            Codigo = "Osatu";
            Nombre = "Osatu TicketBai";
        }
    }

}
