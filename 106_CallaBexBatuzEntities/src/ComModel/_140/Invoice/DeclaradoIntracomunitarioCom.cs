/*
 * Identifies a declared party for COM clients by either a tax-number string or an other-ID object,
 * held together in one untyped Item field. It also holds a representative's tax number and a name.
 */
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [GuidAttribute("179F2898-D719-492E-A853-1491897016EF")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CallaBex_Batuz_140_Invoice.DeclaradoIntracomunitarioCom")]
    [ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeclaradoIntracomunitarioCom))]
    [ComVisible(true)]
    public class DeclaradoIntracomunitarioCom : CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDeclaradoIntracomunitarioCom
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

        public string NIFRepresentante { get; set; }

        public string ApellidosNombreRazonSocial { get; set; }

        #region "Métodos"

        /// <summary>
        /// Item_NIF and Item_IDOtro both read and write _itemField, so setting one replaces the
        /// other. Reading the view that doesn't match the stored type throws InvalidCastException;
        /// a null Item reads as null through both.
        /// </summary>
        public string Item_NIF
        {
            get { return (string)_itemField; }
            set { _itemField = value; }
        }

        public IIDOtroCom Item_IDOtro
        {
            get { return (IIDOtroCom)_itemField; }
            set { _itemField = value; }
        }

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
                // No hacer nada.
            }
        }
        #endregion
    }
}
