namespace CallaBex.Verifactu.Entities.ComModel.V1_0
{
    /// <summary>
    /// <para xml:lang="es">Clase de Entitdad COM RegistroFacturaCom V1.0.</para>
    /// <para xml:lang="en">COM Entity Class RegistroFacturaCom V1.0.</para>
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ProgId("CallaBex_Verifactu_V1_0.RegistroFacturaCom")]
    [System.Runtime.InteropServices.Guid("E8C2E70A-FC9C-4928-871B-B4CF994F73E3")]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(Interfaces.Entities.ComModel.V1_0.IRegistroFacturaCom))]
    public class RegistroFacturaCom : Interfaces.Entities.ComModel.V1_0.IRegistroFacturaCom
    {
        #region Declaraciones Privadas
        /// <summary>
        /// A single slot for either an alta or an anulación record. The two typed properties below
        /// share it.
        /// </summary>
        private object itemField;
        #endregion Declaraciones Privadas
        #region Propiedades
        /// <summary>
        /// Registro de alta o de anulación.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("RegistroAlta", typeof(RegistroFacturacionAltaCom))]
        [System.Xml.Serialization.XmlElementAttribute("RegistroAnulacion", typeof(RegistroFacturacionAnulacionCom))]
        public object Item 
        {
            // XmlSerializer picks the element name RegistroAlta or RegistroAnulacion from the
            // runtime type of this value, according to the attributes above.
            get { return itemField; }
            set { itemField = value; }
        }

        /// <summary>
        /// <para xml:lang="es">Clase de Entitdad COM RegistroFacturacionAltaCom V1.0.</para>
        /// <para xml:lang="en">Class of COM Entity RegistroFacturacionAltaCom V1.0.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAltaCom Item_RegistroAlta 
        {
            // Uses as, so this returns null when the slot holds a cancellation record instead of
            // throwing.
            get { return itemField as Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAltaCom; }
            // Assigning here replaces any cancellation record previously set.
            set { itemField = value; }
        }

        /// <summary>
        /// <para xml:lang="es">Clase de Entitdad COM RegistroFacturacionAnulacionCom V1.0.</para>
        /// <para xml:lang="en">Class of COM Entity RegistroFacturacionAnulacionCom V1.0.</para>
        /// </summary>
        public Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionCom Item_RegistroAnulacion 
        {
            // Returns null when the slot holds an alta record or nothing.
            get { return itemField as Interfaces.Entities.ComModel.V1_0.IRegistroFacturacionAnulacionCom; }
            // Assigning here replaces any alta record previously set.
            set { itemField = value; }
        }
        #endregion Propiedades
    }
}
