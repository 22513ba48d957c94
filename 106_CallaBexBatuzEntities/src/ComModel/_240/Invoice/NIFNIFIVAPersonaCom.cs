/*
 * Represents a person by either a plain NIF string or a nested INIFIVATCom, both kept in one
 * object-typed field, plus a name as text. Item, Item_NIF and Item_IDOtro are three views of that
 * same field, so the last assignment through any of them replaces the others.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    using System;
    using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
    using System.Runtime.InteropServices;

    [ComVisible(true)]
    [Guid("98F69A0A-5E9A-47A2-B7FA-CC21CE3E23CD")]
    [ProgId("CallaBex_Batuz_240_Invoice.NIFNIFIVAPersonaCom")]
    [ComSourceInterfaces(typeof(INIFNIFIVAPersonaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class NIFNIFIVAPersonaCom : INIFNIFIVAPersonaCom
    {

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
                // The cast throws InvalidCastException when the field holds an INIFIVATCom, for
                // example after Item_IDOtro was set. A null field returns null.
                return ((string)(this._itemField));
            }
            set
            {
                this._itemField = value;
            }
        }

        public INIFIVATCom Item_IDOtro
        {
            get
            {
                // Throws the same way when the field holds a string set through Item_NIF. Reading
                // Item and testing its type avoids the exception.
                return ((INIFIVATCom)(this._itemField));
            }
            set
            {
                this._itemField = value;
            }
        }

        public string ApellidosNombreRazonSocial { get; set; }
        
        /// <summary>
        /// Dispose
        /// </summary>
        /// <remarks>
        /// Limpia de memoria los objetos creados en esta clase
        /// </remarks>
        public void Dispose()
        {
            try
            {
                // Drops only the held item: a nested INIFIVATCom is not disposed, and
                // ApellidosNombreRazonSocial keeps its value.
                if (this._itemField != null)
                {
                    _itemField = null;
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
