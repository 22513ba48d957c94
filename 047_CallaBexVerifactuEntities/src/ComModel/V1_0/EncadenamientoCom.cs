using System;
using System.Xml.Serialization;

namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM EncadenamientoCom V1.0.</para> 
    /// <para xml:lang="en">COM Entity Class EncadenamientoCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.EncadenamientoCom")]
    [System.Runtime.InteropServices.Guid("E9EB8CC2-AF8C-4D37-90B2-284543E67A02")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IEncadenamientoCom))]
    public class EncadenamientoCom : Interfaces.Entities.ComModel.V1_0.IEncadenamientoCom
    {
        #region Declaraciones Privadas
        /// <summary>
        /// One slot shared by the two alternatives below. Only the one set last is held.
        /// </summary>
        private Object _itemField;
        #endregion Declaraciones Privadas
        #region Propiedades
        /// <summary>
        /// Raw access to the shared slot. It holds a string for a first event, an IRegEventoAntCom
        /// for a chained event, or null.
        /// </summary>
        public Object Item 
        {
            get { return _itemField; } 
            set { _itemField = value; }
        }

        /// <summary>
        /// <para xml:lang="es">Indica cuando el Evento es el primero del SIF y no existe encadenamiento con la huella de su registro anterior. Cantidad del campo en bytes entre 1 y 80: Alfanumerico.</para>
        /// <para xml:lang="en">Indicates when the Event is the first of the SIF and there is no chaining with the footprint of its previous register. Field quantity in bytes between 1 and 80: Alphanumeric.</para>
        /// </summary>
        public String Item_PrimerEvento 
        { 
            // Valid only when the slot holds a string or null. The direct cast fails with an
            // InvalidCastException if a previous event was stored.
            get { return (String)_itemField; } 
            set { _itemField = value; }
        }

        /// <summary>
        /// Setting this replaces any first-event text, because both properties write the same
        /// field.
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IRegEventoAntCom Item_EventoAnterior
        {
            // Valid only when the slot holds an IRegEventoAntCom or null. If first-event text was
            // stored, the cast throws.
            get { return (Interfaces.Entities.ComModel.V1_0.IRegEventoAntCom)_itemField; }
            set { _itemField = value; }
        }
        #endregion Propiedades
    }
}
