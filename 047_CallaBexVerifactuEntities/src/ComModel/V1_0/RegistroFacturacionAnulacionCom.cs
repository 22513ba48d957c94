using System;
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM RegistroFacturacionAnulacionCom V1.0.</para>
    /// <para xml:lang="en">COM Entity Class RegistroFacturacionAnulacionCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.RegistroFacturacionAnulacionCom")]
    [System.Runtime.InteropServices.Guid("7DB930BA-FF62-4AB6-9F41-753F1EF7C66F")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionCom))]
    public class RegistroFacturacionAnulacionCom : Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionCom
    {
        #region Declaraciones Privadas
        /// <summary>
        /// The generation time of the cancellation record, kept only through the normalising
        /// setter.
        /// </summary>
        private DateTime _fechaHoraHusoGenRegistro;
        #endregion Declaraciones Privadas
        #region Propiedades
        /// <summary>
        /// <para xml:lang="es">Versión del tipo de registro utilizado en el envío - fijado a valor 1.0.</para>
        /// <para xml:lang="en">Version of the type of register used in the shipment - set to value 1.0.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.VersionEnum IDVersion { get; set; }

        /// <summary>
        /// <para xml:lang="es">Identificación de factura anulada: ID del emisor de la factura, número de serie de la factura, Fecha de expedición de la factura.</para>
        /// <para xml:lang="en">Annulled invoice identification: Invoice issuer ID, invoice serial number, invoice expedition date.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IIDFacturaExpedidaBajaCom IDFactura { get; set; }

        /// <summary>
        /// <para xml:lang="es">Refrencia externna del registro de facturación de anulación -> Cantidad del campo en bytes entre 1 y 60 (obligatorio si el campo GeneradoPor es igual a destinatario o tercero).</para>
        /// <para xml:lang="en">External reference of the annulment record -> Size of field in bytes between 1 and 60. It is compulsory when GeneradoPor field is destination or third party).</para>
        /// </summary>
        public string RefExterna { get; set; }

        /// <summary>
        /// <para xml:lang="es">Sin registro previo -> Para indicar que la factura anulada no tiene registro de alta en el SIF.Cantidad del campo en bytes entre 1 y 1 y valores S (sin registro) y X (posterior a rechazo con errores en registro de incidencia).</para>
        /// <para xml:lang="en">Without previous register -> To indicate that the cancelled invoice does not have a high register in the SIF. Size of field in bytes between 1 and 1 and values of S (without register) and X (after rejection with error in incidence register).</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.SinRegistroPrevioEnum SinRegistroPrevio 
        {
            // Its value is meant to be used only when SinRegistroPrevioSpecified is true. The enum
            // default is held when it was never set.
            get;
            // Setting this does not switch on SinRegistroPrevioSpecified. The caller must set
            // both.
            set; 
        }

        /// <summary>
        /// Specifies whether the <see cref="SinRegistroPrevio"/> property is specified.
        /// </summary>
        public bool SinRegistroPrevioSpecified
        {
            // By the XmlSerializer naming convention, false leaves SinRegistroPrevio out of the
            // output whatever its value.
            get;
            // Defaults to false, so SinRegistroPrevio is omitted unless this is set explicitly.
            set;
        }

        /// <summary>
        /// <para xml:lang="es">Rechazo previo -> Indica que el registro de facturación tiene alta en el SIS pero ha sido rechazado por AEAT i que posteriormente la anulación ha sido aceptada.</para>
        /// <para xml:lang="en">Previous rejection -> Indicates that the invoice ticket is registered in the SIS, however it has been rejected by AEAT and later the cancelation has been accepted.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.RechazoPrevioEnum RechazoPrevio
        {
            // Its value is meant to be used only when RechazoPrevioSpecified is true.
            get; 
            // Setting this does not switch on RechazoPrevioSpecified.
            set;
        }

        /// <summary>
        /// Controls whether RechazoPrevio is serialized. It defaults to false, so RechazoPrevio is
        /// omitted unless this is set.
        /// </summary>
        public bool RechazoPrevioSpecified
        {
            // A plain flag with no link to the value of RechazoPrevio.
            get;
            set;
        }

        /// <summary>
        /// <para xml:lang="es">Indicador de quien realiza la generación del registro de anulación. Enumerado.</para>
        /// <para xml:lang="en">Indicator of who makes the generation of the registration. Enumerate.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.GeneradoPorEnum GeneradoPor { get; set; }

        /// <summary>
        /// <para xml:lang="es">Informacion del generador del registro de anulación. Utilizado cuando el tipo de generador de factura es diferente de el Emisor.</para>
        /// <para xml:lang="en">Generator data of the invoice. Used when the invoice generator is different to the Issuer.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IPersonaFisicaJuridicaCom Generador { get; set; }

        /// <summary>
        /// <para xml:lang="es">Encadenamiento del registro de anulación.</para>
        /// <para xml:lang="en">Cancellation encadenamiento registry.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionTypeEncadenamientoCom Encadenamiento { get; set; }

        /// <summary>
        /// <para xml:lang="es">Informacion del Sistema Informático del registro de anulación.</para>
        /// <para xml:lang="en">Information from the Computer System of the cancellation record.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.ISistemaInformaticoCom SistemaInformatico { get; set; }

        /// <summary>
        /// <para xml:lang="es">Fecha y Hora con huso que indica cuando ha sido generado el registro de anulación. Cantidad del campo en carácteres 33 (yyyy-MM-ddTHH:mm:ss+01:00).</para>
        /// <para xml:lang="en">Date and time with time zone indicating when the annulment record was generated. Field quantity in characters 33 (yyyy-MM-ddTHH:mm:ss+01:00).</para>
        /// </summary>
        public DateTime FechaHoraHusoGenRegistro 
        {
            // Returns the stored value. A never-assigned property returns default(DateTime) with
            // Unspecified kind.
            get { return _fechaHoraHusoGenRegistro; }
            set 
            {
                // Marks an Unspecified value as Local so an offset such as +01:00 can be written.
                // The clock time is kept, for example 2024-05-10T09:00:00 stays 09:00.
                if (value.Kind.Equals(DateTimeKind.Unspecified)) { value = DateTime.SpecifyKind(value, DateTimeKind.Local); }
                // Utc and Local values are stored as given, so a Utc value keeps a zero offset.
                _fechaHoraHusoGenRegistro = value;
            }
        }

        /// <summary>
        /// <para xml:lang="es">Enumerado que indica el algoritmo utilizado para generar la huella. Cantidad del campo en bytes entre 1 y 1. Valores posibles S - SHA-256.</para>
        /// <para xml:lang="en">Enumerated indicating the algorithm used to generate the fingerprint. Field quantity in bytes between 1 and 1. Possible values S - SHA-256.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.TipoHuellaEnum TipoHuella { get; set; }

        /// <summary>
        /// <para xml:lang="es">Huella del registro del envio -> Cantidad del campo en bytes entre 1 y 64.</para>
        /// <para xml:lang="en">Fingerprint of the shipping register -> Field quantity in bytes between 1 and 64.</para>
        /// </summary>
        public string Huella { get; set; }
        #endregion Propiedades
    }
}
