/*
 * Refers to an event record by type, time and fingerprint. As in EventoCom, its time setter
 * relabels a time without a kind as local, so a value passed through the setter never stays
 * Unspecified.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("47F58A18-58D8-473F-8FA6-57725F73174D")]
    [ProgId("CallaBex_Verifactu_V1_0.RegEventoCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRegEventoCom))]
    [ComVisible(true)]
    public class RegEventoCom: IRegEventoCom
    {
        private DateTime _fechaHoraHusoEvento;
        public TipoEventoEnum TipoEvento { get; set; }
        public DateTime FechaHoraHusoEvento 
        { 
            get
            {
                return this._fechaHoraHusoEvento;
            }
            set
            {
                // SpecifyKind keeps the ticks and changes only the kind, so the clock time is not
                // converted. A Utc input is stored unchanged as Utc.
                if (value.Kind.Equals(DateTimeKind.Unspecified))
                {
                    value = DateTime.SpecifyKind(value, DateTimeKind.Local);
                }
                this._fechaHoraHusoEvento = value;
            }
        }
        public string HuellaEvento { get; set; }
    }
}
