/*
 * Represents a party identified either by an ID string or by an IIDOtroCom value, together with a
 * name and postal code, exposed to COM. Item, Item_NIF and Item_IDOtro share one backing field, so
 * the last assignment through any of them decides what all three return.
 */
using System;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces140.Entities.ComModel;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;


namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.DocumentoPersonaCodigoPostalCom")]
    [Guid("2C448D44-87FF-4DEE-B86C-8316F58472FE")]
    [ComSourceInterfaces(typeof(IDocumentoPersonaCodigoPostalCom))]
    [ComVisible(true)]
    public class DocumentoPersonaCodigoPostalCom : IDocumentoPersonaCodigoPostalCom
    {
        /// <summary>
        /// Holds either a string or an IIDOtroCom. The typed getters cast it, so reading Item_NIF
        /// while an IIDOtroCom is stored throws InvalidCastException, and a null field reads as
        /// null through any getter.
        /// </summary>
        private Object _itemField;

        public Object Item
        {
            get
            {
                return _itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public string Item_NIF
        {
            get
            {
                return (string)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public IIDOtroCom Item_IDOtro
        {
            get
            {
                return (IIDOtroCom)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public string ApellidosNombreRazonSocial { get; set; }
        public string CodigoPostal { get; set; }

        public void Dispose()
        {
            try
            {
                // Dispose only forgets the item; the name and postal code strings keep their
                // values.
                if (_itemField != null)
                {
                    _itemField = null;
                }
            }
            catch (Exception ex){}
        }
    }
}
