/*
 * Stores a cancellation record's chaining as one of two alternatives in a single object slot: a
 * boxed first-in-chain enum, or a previous-invoice link. Item exposes the raw slot. The typed
 * properties cast it, so a write through either one replaces the other.
 */
using System;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM RegistroFacturacionAnulacionTypeEncadenamientoCom V1.0.</para>
    /// <para xml:lang="en">COM Entity Class RegistroFacturacionAnulacionTypeEncadenamientoCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.RegistroFacturacionAnulacionTypeEncadenamientoCom")]
    [System.Runtime.InteropServices.Guid("E60299F0-39A6-46D9-858C-F7FE7FD41047")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionTypeEncadenamientoCom))]
    public class RegistroFacturacionAnulacionTypeEncadenamientoCom : Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionTypeEncadenamientoCom
    {
        #region Declaraciones Privadas
        /// <summary>
        /// Starts as null, so neither alternative is set on a new instance.
        /// </summary>
        private Object _itemField;
        #endregion Declaraciones Privadas
        #region Propiedades
        public Object Item 
        {
            get { return _itemField; } 
            set { _itemField = value; }
        }

        public Interfaces.Entities.ComModel.V1_0.PrimerRegistroCadenaEnum Item_PrimerRegistroCadena 
        {
            // If the slot holds the link object, this throws InvalidCastException. If the slot is
            // still null, unboxing throws NullReferenceException.
            get { return (Interfaces.Entities.ComModel.V1_0.PrimerRegistroCadenaEnum)_itemField; }
            set { _itemField = value; }
        }

        public Interfaces.Entities.ComModel.V1_0.IEncadenamientoFacturaAnteriorCom Item_RegistroAnterior
        {
            // The cast targets the concrete class rather than the interface. A null slot yields
            // null, and a boxed enum throws InvalidCastException.
            get { return (EncadenamientoFacturaAnteriorCom)_itemField; }
            set { _itemField = value; }
        }
        #endregion Propiedades
    }
}
