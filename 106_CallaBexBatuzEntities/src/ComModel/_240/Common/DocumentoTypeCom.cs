/*
 * Stores one identification value as an object that is either a NIF string or an IIDOtroCom. Item
 * gives raw access, while Item_NIF and Item_IDOtro read and write the same field through casts.
 * Assigning through one view therefore overwrites the others.
 */
using System;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("27B4692B-1BC7-4988-B85B-92129A178DDE"),
    System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IDocumentoTypeCom)),
    System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
    System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.DocumentoTypeCom"),
    System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class DocumentoTypeCom : IDocumentoTypeCom
    {
        /// <summary>
        /// Single backing field shared by Item, Item_NIF and Item_IDOtro.
        /// </summary>
        private object _itemField;

        public object Item
        {
            get
            {
                return this._itemField;
            }
            set
            {
                this._itemField = value;
            }
        }


        public string Item_NIF
        {
            get
            {
                // With an IIDOtroCom stored, this cast throws InvalidCastException.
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
                // If a string is stored, this throws InvalidCastException; null passes through as
                // null.
                return (IIDOtroCom)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public void Dispose()
        {
            // Sets the field to null without disposing an IIDOtroCom it may hold. Exceptions are
            // swallowed by the empty catch.
            try
            {
                if (_itemField != null)
                {
                    _itemField = null;
                }
            }
            catch (Exception err)
            {
            }
        }
   
    }
}
