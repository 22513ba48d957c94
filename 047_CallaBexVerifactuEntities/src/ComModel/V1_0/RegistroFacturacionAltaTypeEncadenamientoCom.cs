/*
 * Holds the chaining choice of an invoice registration record in one untyped slot, which stores
 * either a first-in-chain enum value or a link to the previous invoice. Two typed properties read
 * and write that same slot, so only the last written alternative survives.
 */
using System;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM RegistroFacturacionAltaTypeEncadenamientoCom V1.0.</para>
    /// <para xml:lang="en">COM Entity Class RegistroFacturacionAltaTypeEncadenamientoCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.RegistroFacturacionAltaTypeEncadenamientoCom")]
    [System.Runtime.InteropServices.Guid("25742BED-0BAA-4C8E-963A-DED535F2EC55")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAltaTypeEncadenamientoCom))]
    public class RegistroFacturacionAltaTypeEncadenamientoCom : Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAltaTypeEncadenamientoCom
    {
        #region Declaraciones Privadas
        /// <summary>
        /// Shared by all three properties, and null until one of them is written.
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
            // Unboxing throws if the slot is null or holds the previous-invoice link, so inspect
            // Item before reading this.
            get { return (Interfaces.Entities.ComModel.V1_0.PrimerRegistroCadenaEnum)_itemField; }
            set { _itemField = value; }
        }

        public Interfaces.Entities.ComModel.V1_0.IEncadenamientoFacturaAnteriorCom Item_RegistroAnterior
        {
            // A null slot reads back as null, but any stored object that is not an
            // EncadenamientoFacturaAnteriorCom throws on read.
            get { return (EncadenamientoFacturaAnteriorCom)_itemField; }
            set { _itemField = value; }
        }
        #endregion Propiedades
    }
}
