/*
 * Holds one invoice breakdown for COM clients: a single Sujeta part plus a set of NoSujeta
 * details. The details can be filled by assigning a whole array or by calling AddNoSujeta once per
 * item. The NoSujeta getter reconciles these two sources and prefers an assigned array over added
 * items. Dispose releases both collections and disposes Sujeta.
 */
using System;
using System.Collections.Generic;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("0974737D-263C-4872-9DD7-4F38AE0A4CE6")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.DesgloseFacturaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class DesgloseFacturaCom : Interfaces140.Entities.ComModel.Invoice.IDesgloseFacturaCom
    {
        /// <summary>
        /// Items collected by AddNoSujeta. It is created on the first add and read by the NoSujeta
        /// getter only while no array is assigned.
        /// </summary>
        private List<Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom> _noSujetaList;

        public Interfaces140.Entities.ComModel.Invoice.ISujetaCom Sujeta { get; set; }

        public Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom[] NoSujeta
        {
            get
            {
                // An assigned array wins, even an empty one: once the setter gets a non-null
                // array, items added through AddNoSujeta are no longer returned.
                if (this._noSujetaField != null)
                {
                    return this._noSujetaField;
                }

                // Each read builds a new array from the list, so changing the returned array
                // leaves the list untouched. For example, two AddNoSujeta calls and no setter give
                // a two-element array.
                if (this._noSujetaList != null && this._noSujetaList.Count > 0)
                {
                    return this._noSujetaList.ToArray();
                }

                // Reached only when there is no assigned array and no added item, so the result is
                // null rather than an empty array.
                return this._noSujetaField;
            }
            set
            {
                // Assigning null makes the items added earlier visible through the getter again.
                this._noSujetaField = value;
            }

        }

        private Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom[] _noSujetaField;

        public void AddNoSujeta(Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom detalleNoSujetaCom)
        {
            try
            {
                if (this._noSujetaList == null)
                {
                    this._noSujetaList = new List<Interfaces140.Entities.ComModel.Invoice.IDetalleNoSujetaCom>();
                }

                this._noSujetaList?.Add(detalleNoSujetaCom);
            }
            catch (Exception ex)
            {
                // The original exception is wrapped, and only its message text is kept.
                throw new Exception($"Error al añadir un detalle de no sujeta a la lista. {ex.Message}");
            }

        }

        /// <summary>
        /// Any exception raised while releasing is caught and discarded.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._noSujetaList != null)
                {
                    this._noSujetaList.Clear();
                    this._noSujetaList = null;
                }

                if (this._noSujetaField != null)
                {
                    this._noSujetaField = null;
                }

                // Sujeta is disposed before it is cleared; if its Dispose throws, the catch ends
                // the method and the reference stays set.
                if (this.Sujeta != null)
                {
                    this.Sujeta.Dispose();
                    this.Sujeta = null;
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
