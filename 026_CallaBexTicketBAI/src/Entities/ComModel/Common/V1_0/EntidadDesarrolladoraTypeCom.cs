/*
 * Stores the developer entity of the invoicing software as a choice between a tax number and a
 * foreign identification, both held in one untyped field. Item, Item_NIF and Item_IDOtro are three
 * views of that field, so setting any one of them replaces what the others showed. Dispose only
 * drops the stored value.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Common.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Schema;
    using System.Xml.Serialization;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;

    [ComVisible(true)]
    [Guid("BACAC7C2-5EB2-427A-B007-D0D32B627C47")]
    [ProgId("CallaBex_TicketBAI_Common_V1_0.EntidadDesarrolladoraTypeCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IEntidadDesarrolladoraTypeCom_V1_0))]
    public class EntidadDesarrolladoraTypeCom : IEntidadDesarrolladoraTypeCom_V1_0
    {
        #region "Campos"

        /// <summary>
        /// Backs all three Item properties. Through Item it can hold any object, not only the two
        /// expected kinds.
        /// </summary>
        private object itemField;

        #endregion

        #region "Propiedades"

        public object Item
        {
            get
            {
                return this.itemField;
            }
            set
            {
                this.itemField = value;
            }
        }

        public string Item_NIF
        {
            get
            {
                // The cast throws InvalidCastException when the field holds an IIDOtroCom_V1_0,
                // and it returns null when the field is empty.
                return ((string)(this.itemField));
            }
            set
            {
                this.itemField = value;
            }
        }

        public IIDOtroCom_V1_0 Item_IDOtro
        {
            get
            {
                // This cast throws in the same way when a string is stored, for example after
                // Item_NIF was set.
                return ((IIDOtroCom_V1_0)(this.itemField));
            }
            set
            {
                this.itemField = value;
            }
        }

        #endregion

        #region "Métodos"

        public void Dispose()
        {
            try
            {
                if (this.itemField != null)
                    this.itemField = null;
            }
            catch (Exception) { }
        }

        #endregion
    }
}
