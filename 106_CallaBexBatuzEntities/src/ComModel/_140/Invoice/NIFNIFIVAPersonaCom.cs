/*
 * Represents a party identified either by a plain NIF string or by a foreign identifier, together
 * with its name. Item, Item_NIF and Item_IDOtro all read and write one shared field, so whichever
 * was set last decides what is stored. The typed getters cast that stored value. Dispose only
 * clears the field.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("E662DEC9-5FF6-4253-A240-2B80336C6DAF")]
    [ProgId("CallaBex_Batuz_140_Invoice.NIFNIFIVAPersonaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(INIFNIFIVAPersonaCom))]
    public class NIFNIFIVAPersonaCom : INIFNIFIVAPersonaCom
    {
        #region NIFNIFIVAPersona
        private object _itemField;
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
                // This throws InvalidCastException when the field holds an INIFIVATCom, for
                // example after Item_IDOtro was assigned. A null field reads back as null.
                return (string)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public INIFIVATCom Item_IDOtro
        {
            get
            {
                // This throws InvalidCastException if a NIF string was stored last.
                return (INIFIVATCom)_itemField;
            }
            set
            {
                _itemField = value;
            }
        }

        public String ApellidosNombreRazonSocial { get; set; }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            try
            {
                if (_itemField != null)
                {
                    _itemField = null;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
