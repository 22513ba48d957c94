/*
 * A COM-visible chaining data for a returned record. One untyped slot holds either a
 * PrimerRegistroCadenaEnum value or an IEncadenamientoFacturaAnteriorCom reference. Item gives raw
 * access. Both typed accessors write the same slot and cast it back on read, so the last write
 * decides which one reads successfully.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("BA126241-AE2A-4DAC-9860-D0CC36AB59FB")]    
    [ProgId("CallaBex_Verifactu_V1_0.RespuestaDatosRegistroFacturacionTypeEncadenamientoCom")]
    [ComSourceInterfaces(typeof(IRespuestaDatosRegistroFacturacionTypeEncadenamientoCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class RespuestaDatosRegistroFacturacionTypeEncadenamientoCom : IRespuestaDatosRegistroFacturacionTypeEncadenamientoCom
    {
        private object _itemField;        

        public object Item 
        {
            get
            {
                return this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }

        public PrimerRegistroCadenaEnum Item_PrimerRegistroCadena
        {
            // The enum is boxed when stored. Unboxing throws InvalidCastException when the slot
            // holds an object reference, and NullReferenceException when the slot is empty.
            get => (PrimerRegistroCadenaEnum)_itemField;
            set
            {
                _itemField = value;
            }
        }

        public IEncadenamientoFacturaAnteriorCom Item_RegistroAnterior
        {
            // Returns null when the slot is empty, and throws InvalidCastException when the slot
            // holds a boxed enum value.
            get => (EncadenamientoFacturaAnteriorCom)_itemField;
            set
            {
                _itemField = value;
            }
        }
    }
}
