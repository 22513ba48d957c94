/*
 * Holds one value in Item: either a string read through Item_NIF or an INIFIVATypeCom read through
 * Item_IDOtro. Setting either typed property overwrites the other.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;

    [ClassInterface(ClassInterfaceType.None), Guid("22B7AE85-91A5-42CA-A902-D51A6D934E88"), ProgId("CallaBex_Batuz_140_Annulation.NIFNIFIVACom"), ComSourceInterfaces(typeof(INIFNIFIVACom)), ComVisible(true)]
    public class NIFNIFIVACom : INIFNIFIVACom
    {
        public object Item { get; set; }

        public string Item_NIF
        {
            get
            {
                // If Item holds an INIFIVATypeCom, this cast throws InvalidCastException; if Item
                // is null, it returns null.
                return (string)this.Item;
            }
            set
            {
                this.Item = value;
            }
        }

        public INIFIVATypeCom Item_IDOtro
        {
            get
            {
                return (INIFIVATypeCom)this.Item;
            }
            set
            {
                this.Item = value;
            }
        }

        public void Dispose()
        {
            // Only an INIFIVATypeCom value is cleared; a string in Item stays set after Dispose.
            if (this.Item is INIFIVATypeCom)
            {
                this.Item_IDOtro = null;
            }
        }
    }
}
