/*
 * Holds one identification slot plus a name and a postal code for COM clients. The slot,
 * _itemField, holds either a string (read through Item_NIF) or an IIDOtroCom (read through
 * Item_IDOtro). Item, Item_NIF and Item_IDOtro are three views of that same slot, so writing any
 * one replaces what the other two return. DetalleEmitidaSinSGCom keeps arrays of these objects as
 * Destinatarios.
 */
using System;
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;


namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("5B57D85F-6992-4186-A37C-288C35C8701F")]
    [ProgId("CallaBex_Batuz_240_Invoice.DocumentoPersonaCodigoPostalCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.IDocumentoPersonaCodigoPostalCom))]
    public class DocumentoPersonaCodigoPostalCom : Remoting.IDocumentoPersonaCodigoPostalCom
    {
        #region Privates
        /// <summary>
        /// Single storage shared by all three Item properties; the last write wins.
        /// </summary>
        private object _itemField;
        #endregion

        #region "Propiedades Publicas"

        /// <summary>
        /// Untyped access to the slot. A COM client can store any object here, and the typed
        /// getters then cast it.
        /// </summary>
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

        /// <summary>
        /// The setter accepts only a string but shares the slot with the other views.
        /// </summary>
        public string Item_NIF
        {
            get
            {
                // Hard cast: returns null when the slot is empty and throws InvalidCastException
                // when it holds an IIDOtroCom. Example: after Item_IDOtro = x, reading Item_NIF
                // throws.
                return (string)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public CallaBex.Batuz.Interfaces240.Entities.ComModel.Common.IIDOtroCom Item_IDOtro
        {
            get
            {
                // Mirror of Item_NIF: throws InvalidCastException if the slot holds a string, and
                // returns null if it is empty.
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

        public string CodigoPostal
        {
            get;
            set;
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// Clears only the slot. ApellidosNombreRazonSocial and CodigoPostal keep their values, and
        /// an IIDOtroCom held in the slot is not disposed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_itemField != null)
                    this._itemField = null;
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
