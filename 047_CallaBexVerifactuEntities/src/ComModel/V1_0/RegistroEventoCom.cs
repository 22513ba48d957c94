/*
 * Pairs a schema version with one event so COM clients can build an event record. Both properties
 * are plain accessors over private fields, so the event is held by reference, and later changes
 * the caller makes to it are seen here.
 */
using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    [Guid("B40ADF02-4F57-4481-9345-73588BF9D552")]
    [ProgId("CallaBex_Verifactu_V1_0.RegistroEventoCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IRegistroEventoCom))]
    [ComVisible(true)]
    public class RegistroEventoCom : IRegistroEventoCom
    {
        // Attributes
        private VersionEnum iDVersionField;
        private IEventoCom eventoField;
        
        // Properties
        public VersionEnum IDVersion { get { return this.iDVersionField; } set { this.iDVersionField = value; } }
        public IEventoCom Evento { get { return this.eventoField; } set { this.eventoField = value; } }
    }
}
