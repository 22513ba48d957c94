/*
 * Holds two collections for COM clients, Exenta details and NoExenta details. Each can be filled
 * as a whole array or item by item through AddExenta and AddNoExenta. Both getters follow the same
 * rule: an assigned array first, otherwise a new copy of the added items, otherwise null. Dispose
 * releases both collections and, on the NoExenta side, disposes each detail so that its VAT lines
 * are released as well.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("D5BA563C-D051-4EFC-BBD5-4871930970F0")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.SujetaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.ISujetaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class SujetaCom : Interfaces140.Entities.ComModel.Invoice.ISujetaCom
    {
        /// <summary>
        /// The two lists are independent, and adding to one never affects the other getter.
        /// </summary>
        private List<Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom> _exentaList;

        private List<Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom> _noExentaList;

        public Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom[] Exenta
        {
            get
            {
                // An assigned array, even an empty one, hides items added by AddExenta; assigning
                // null shows them again.
                if (this._exentaField != null)
                {
                    return this._exentaField;
                }

                if (this._exentaList != null && this._exentaList.Count > 0)
                {
                    // A new array is built on each read, so two reads return different array
                    // instances holding the same items.
                    return this._exentaList.ToArray();
                }

                // Null when nothing was assigned or added.
                return this._exentaField;
            }
            set
            {
                this._exentaField = value;
            }
        }

        public Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom[] NoExenta
        {
            get
            {
                // Same precedence as Exenta: the assigned array first, then a copy of the added
                // items.
                if (this._noExentaField != null)
                {
                    return this._noExentaField;
                }

                if (this._noExentaList != null && this._noExentaList.Count > 0)
                {
                    return this._noExentaList.ToArray();
                }

                return this._noExentaField;
            }
            set
            {
                this._noExentaField = value;
            }
        }

        private Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom[] _exentaField;

        private Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom[] _noExentaField;

        /// <summary>
        /// The detail is appended as given, with no check for null or duplicates.
        /// </summary>
        public void AddExenta(Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom detalleExentaTypeCom)
        {
            try
            {
                if (this._exentaList == null)
                {
                    this._exentaList = new List<Interfaces140.Entities.ComModel.Invoice.IDetalleExentaCom>();
                }

                this._exentaList?.Add(detalleExentaTypeCom);
            }
            catch (Exception ex)
            {
                // The thrown exception keeps only the inner message.
                throw new Exception($"Error al añadir un destinatario a la lista. {ex.Message}");
            }
        }

        public void AddNoExenta(Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom detalleNoExentaTypeCom)
        {
            try
            {
                if (this._noExentaList == null)
                {
                    this._noExentaList = new List<Interfaces140.Entities.ComModel.Invoice.IDetalleNoExentaCom>();
                }

                this._noExentaList?.Add(detalleNoExentaTypeCom);
            }
            catch (Exception ex)
            {
                throw new Exception($"Error al añadir un destinatario a la lista. {ex.Message}");
            }
        }

        public void Dispose()
        {
            try
            {
                // Exenta items are not disposed; the list is only emptied and released.
                if (this._exentaList != null)
                {
                    this._exentaList.Clear();
                    this._exentaList = null;
                }

                if (this._exentaField != null)
                {
                    this._exentaField = null;
                }

                if (this._noExentaList != null)
                {
                    // The loop variable is typed as the concrete DetalleNoExentaCom, so each item
                    // is cast. Any other IDetalleNoExentaCom implementation raises
                    // InvalidCastException, which the catch absorbs and which stops the remaining
                    // steps.
                    foreach (DetalleNoExentaCom noExentaClass in this._noExentaList)
                    {
                        noExentaClass.Dispose();
                    }

                    this._noExentaList.Clear();
                    this._noExentaList = null;
                }

                if (this._noExentaField != null)
                {
                    // Details of an assigned array are disposed the same way, after the list side.
                    foreach (DetalleNoExentaCom noExentaClass in this._noExentaField)
                    {
                        noExentaClass.Dispose();
                    }

                    this._noExentaField = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
