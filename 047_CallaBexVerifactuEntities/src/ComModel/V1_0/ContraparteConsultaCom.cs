/*
 * A COM-visible class that holds the counterparty for a query: a name, plus one shared slot that
 * holds either a string or an IIDOtroCom object. Item exposes the slot untyped. Item_NIF and
 * Item_IDOtro write to that same slot and read it back with a direct cast, so a reader has to use
 * the accessor that matches whatever was stored last.
 */
namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    using System;
    using System.Xml.Serialization;
    using CallaBex.Verifactu.Interfaces.Entities.ComModel.V1_0;
    using System.Runtime.InteropServices;
    [ComVisible(true)]
    [Guid("430F854E-CDCF-4D37-8534-2918CE755D82")]    
    [ProgId("CallaBex_Verifactu_V1_0.ContraparteConsultaCom")]
    [ComSourceInterfaces(typeof(IContraparteConsultaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class ContraparteConsultaCom : IContraparteConsultaCom
    {
        public string NombreRazon { get; set; }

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

        public string Item_NIF
        {
            // Returns null when the slot is empty, and throws InvalidCastException when the slot
            // holds an IIDOtroCom object.
            get => (string)_itemField;
            set
            {
                _itemField = value;
            }
        }

        public IIDOtroCom Item_IDOtro
        {
            // Returns null when the slot is empty, and throws InvalidCastException when the slot
            // holds a string set through Item_NIF.
            get => (IIDOtroCom)_itemField;
            set
            {
                _itemField = value;
            }
        }
    }
}
