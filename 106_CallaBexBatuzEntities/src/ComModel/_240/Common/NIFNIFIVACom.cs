/*
 * Holds either a NIF string or an INIFIVATypeCom in the single Item property. Item_NIF and
 * Item_IDOtro are cast views over it, so writing one replaces the other. Unlike DocumentoTypeCom,
 * the typed view here is INIFIVATypeCom rather than IIDOtroCom.
 */
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("133840E7-ABC8-412F-8B8B-19883C0F9E1C"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(INIFNIFIVACom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.NIFNIFIVACom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class NIFNIFIVACom : INIFNIFIVACom
    {
        public object Item
        {
            get;
            set;
        }

        public string Item_NIF
        {
            get
            {
                // Throws InvalidCastException when Item holds an INIFIVATypeCom; yields null when
                // Item is null.
                return (string)Item;
            }
            set
            {
                Item = value;
            }
        }

        public INIFIVATypeCom Item_IDOtro
        {
            get
            {
                // A stored string makes this cast throw InvalidCastException.
                return (INIFIVATypeCom)Item;
            }
            set
            {
                Item = value;
            }
        }

        /// <summary>
        /// Dispose leaves a NIF string in Item untouched.
        /// It only clears Item when Item is an INIFIVATypeCom.
        /// </summary>
        public void Dispose()
        {
            if (Item is INIFIVATypeCom)
            {
                // Writes null into Item through the setter, the same storage Item_NIF reads from.
                Item_IDOtro = null;
            }
        }
    }
}
