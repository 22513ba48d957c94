/*
 * Identifies a person by either a string NIF or an IIDOtroCom held in one shared field, plus a
 * separate name string. Item, Item_NIF and Item_IDOtro are three views over that field.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    [ComVisible(true)]
    [Guid("8C34207B-CF1F-4EEB-B4FC-838FF6F13BF7")]
    [ProgId("CallaBex_Batuz_140_Common.DocumentoPersonaCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDocumentoPersonaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DocumentoPersonaCom : IDocumentoPersonaCom
    {
        #region Private Variables

        /// <summary>
        /// Shared by Item, Item_NIF and Item_IDOtro; writing through any of them replaces what the
        /// others return.
        /// </summary>
        private object _itemField;

        #endregion

        #region Properties

        public object Item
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
                // Throws InvalidCastException if the field currently holds an IIDOtroCom. When the
                // field is empty it returns null.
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
                // Example: after Item_NIF is set to a string, this getter throws
                // InvalidCastException rather than returning null.
                return (IIDOtroCom)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        /// <summary>
        /// Independent of the shared item field and not touched by Dispose.
        /// </summary>
        public string ApellidosNombreRazonSocial { get; set; }
        #endregion
        #region Methods
        /// <summary>
        /// Only the item field is cleared; ApellidosNombreRazonSocial keeps its value, and any
        /// exception is swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_itemField != null)
                    _itemField = null;
            }
            catch (Exception) { }
        }
        #endregion
    }
}
