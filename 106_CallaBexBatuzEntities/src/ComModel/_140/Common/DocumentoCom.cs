/*
 * Holds either a string NIF or an IIDOtroCom in one shared field, which Item, Item_NIF and
 * Item_IDOtro all read and write. The typed views cast whatever was stored last.
 */
using System;
using System.Runtime.InteropServices;

using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._140.Common
{
    [ComVisible(true)]
    [Guid("A6400ACE-9BD3-421F-B5C5-D99220D4E631")]
    [ProgId("CallaBex_Batuz_140_Common.DocumentoCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Common.IDocumentoCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DocumentoCom : IDocumentoCom
    {
        #region Private Variables

        /// <summary>
        /// The single backing store for all three Item properties, so only one identifier kind is
        /// held at a time.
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
                // Direct cast: it returns null when the field is empty and throws
                // InvalidCastException when the field holds an IIDOtroCom instead of a string.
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
                // If Item_NIF last stored a string, this cast throws InvalidCastException. A
                // stored null comes back as null.
                return (IIDOtroCom)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        #endregion

        #region Methods
        /// <summary>
        /// Clears the shared field, so all three Item views read null afterwards. Any exception is
        /// swallowed.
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
