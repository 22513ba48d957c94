/*
 * Holds a full system event for COM clients: the issuing system, the obliged party, an optional
 * third party or recipient, the generation time, event type, event-specific data, chaining data,
 * fingerprint type and value, and an XML signature. Only the generation time has logic, because
 * its setter marks a time without a kind as local. The signature uses a type from the
 * XSD-generated classes rather than a COM interface.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("05C52184-36EE-4181-98B9-B420667EFCB4")]
    [ProgId("CallaBex_Verifactu_V1_0.EventoCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IEventoCom))]
    [ComVisible(true)]
    public class EventoCom: IEventoCom
    {
        // Attributes
        private DateTime _fechaHoraHusoGenEvento;
        
        // Properties
        public ISistemaInformaticoCom SistemaInformatico { get; set; }
        public IPersonaFisicaJuridicaESCom ObligadoEmision { get; set; }
        public TercerosODestinatarioEnum EmitidaPorTerceroODestinatario { get; set; }
        /// <summary>
        /// Tells whether EmitidaPorTerceroODestinatario counts as given, since the enum itself
        /// always has a value.
        /// </summary>
        public bool EmitidaPorTerceroODestinatarioSpecified { get; set; }
        public IPersonaFisicaJuridicaCom TerceroODestinatario { get; set; }
        public DateTime FechaHoraHusoGenEvento
        {
            get
            {
                return this._fechaHoraHusoGenEvento;
            }
            set
            {
                // A DateTime with no kind, for example one parsed from text with no offset, is
                // relabelled Local without shifting its clock value, so 10:30 stays 10:30. Utc and
                // Local values are stored unchanged.
                if (value.Kind.Equals(DateTimeKind.Unspecified))
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Local);
                }
                this._fechaHoraHusoGenEvento = value;
            }
        }
        public TipoEventoEnum TipoEvento { get; set; }
        public IDatosPropiosEventoCom DatosPropiosEvento { get; set; }
        public string OtrosDatosEvento { get; set; }
        public IEncadenamientoCom Encadenamiento { get; set; }
        public TipoHuellaEnum TipoHuella { get; set; }
        public string HuellaEvento { get; set; }
        public CallaBex.Verifactu.Entities.XSDGenerated.V1_0.EventosSIF.SignatureType Signature { get; set; }
    }
}
