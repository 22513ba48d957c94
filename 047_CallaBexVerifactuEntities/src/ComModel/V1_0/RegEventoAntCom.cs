using System;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM RegEventoAntCom V1.0.</para>
    /// <para xml:lang="en">COM Entity Class RegEventoAntCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.RegEventoAntCom")]
    [System.Runtime.InteropServices.Guid("B29D8D82-7CDC-474C-9B77-D36D5A599948")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IRegEventoAntCom))]
    public class RegEventoAntCom : Interfaces.Entities.ComModel.V1_0.IRegEventoAntCom
    {
        #region Declaraciones Privadas
        /// <summary>
        /// Stored only through the setter below, so it always has Local or Utc kind once assigned.
        /// </summary>
        private DateTime _fechaHoraHusoGenEvento;
        #endregion Declaraciones Privadas
        #region Propiedades
        /// <summary>
        /// <para xml:lang="es">Tipo del evento reflejado en el registro (Primer Registro, Alta, Anulación y Rechazo Previo) Clase de Entitdad COM TipoEventoEnum V1.0.</para>
        /// <para xml:lang="en">Event type reflected in the register (First Register, High, Cancellation and Previous Rejection) COM Entity Class TipoEventoEnum V1.0.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.TipoEventoEnum TipoEvento { get; set; }

        /// <summary>
        /// <para xml:lang="es">Fecha y hora del evento con Huso. DateTime.</para>
        /// <para xml:lang="en">Date and time of the event with Time zone. DateTime</para>
        /// </summary>
        public DateTime FechaHoraHusoGenEvento 
        {
            // Returns the stored value. An object that was never set returns default(DateTime),
            // which has Unspecified kind.
            get { return _fechaHoraHusoGenEvento; }
            set 
            {
                // An Unspecified value is marked as Local with the same clock time, for example
                // 12:30 stays 12:30. That gives the previous event's timestamp a definite offset
                // when it is chained.
                if (value.Kind.Equals(DateTimeKind.Unspecified)) { value = DateTime.SpecifyKind(value, DateTimeKind.Local); }
                // A Utc value is kept as Utc and not converted.
                _fechaHoraHusoGenEvento = value;
            }
        }

        /// <summary>
        /// <para xml:lang="es">Huella del evento previo -> Cantidad del campo en bytes entre 1 y 64.</para>
        /// <para xml:lang="en">Previous Event Fingerprint -> Field quantity in bytes between 1 and 64.</para>
        /// </summary>
        public string HuellaEvento { get; set; }
        #endregion Propiedades
    }
}
