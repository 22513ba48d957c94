/*
 * Holds one identity value in a single untyped slot, as either a NIF string or an IIDOtroCom, next
 * to ApellidosNombreRazonSocial. Item, Item_NIF and Item_IDOtro are three views of the same
 * _itemField, so setting one replaces whatever another set. The typed getters cast the stored
 * object and throw when it holds the other kind.
 */
using System;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Common
{
    [System.Runtime.InteropServices.GuidAttribute("936A7732-131C-4373-9B6A-E24662A3FBE9"),
    System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IDocumentoPersonaCom)),
    System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
    System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Common.DocumentoPersonaCom"),
    System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class DocumentoPersonaCom : IDocumentoPersonaCom
    {
        /// <summary>
        /// The shared storage behind all three Item properties.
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
                // Throws InvalidCastException when the slot holds an IIDOtroCom; returns null when
                // the slot is empty.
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
                // Fails with InvalidCastException if a NIF string was stored; a null slot casts to
                // null.
                return (IIDOtroCom)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public string ApellidosNombreRazonSocial
        {
            get;
            set;
        }

        /// <summary>
        /// Only the shared slot is cleared, and ApellidosNombreRazonSocial keeps its value. The try
        /// block catches and ignores any exception.
        /// </summary>
        public void Dispose()
        {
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
