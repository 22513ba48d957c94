/*
 * Models, for COM clients, an invoice section with one subject part and a set of non-subject
 * details. Details arrive either as a whole array through the NoSujeta setter or one at a time
 * through AddNoSujeta. The NoSujeta getter decides which of the two sources wins. Dispose clears
 * both stores and then disposes Sujeta.
 */
namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    using System;
    using System.Runtime.InteropServices;
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
	using System.Collections.Generic;

    [ComVisible(true)]
    [Guid("B7CC92E3-C187-4777-9606-409821C3CF15")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.EntregaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IEntregaCom_V1_0))]
    public class EntregaCom : IEntregaCom_V1_0
    {
        /// <summary>
        /// Filled by AddNoSujeta, and read only while no array has been assigned.
        /// </summary>
        List<IDetalleNoSujetaCom_V1_0> _noSujetaList;
        IDetalleNoSujetaCom_V1_0[] _noSujetaField;

        #region "Propiedades"

        public ISujetaTypeCom_V1_0 Sujeta { get; set; }

        public IDetalleNoSujetaCom_V1_0[] NoSujeta
        {
            get
            {
                // An assigned array, even an empty one, takes precedence, so details added through
                // AddNoSujeta stay hidden. For example, after two AddNoSujeta calls and no set,
                // the getter returns a new two-element array copied from the list, and changes to
                // that copy never reach the list. With neither source filled, it returns null.
                if (_noSujetaField != null)
                    return _noSujetaField;
                else
                {
                    if (_noSujetaList != null && _noSujetaList.Count > 0)
                        return _noSujetaList.ToArray();
                    else
                        return _noSujetaField;
                }
            }
            set
            {
                this._noSujetaField = value;
            }
        }

        #endregion

        #region "Métodos"

        public void AddNoSujeta(IDetalleNoSujetaCom_V1_0 detalleNoSujetaCom)
        {
            try
            {
                // The list is created on first use, and a null detail is added like any other.
                if (this._noSujetaList == null)
                    this._noSujetaList = new List<IDetalleNoSujetaCom_V1_0>();

                if (this._noSujetaList != null)
                    this._noSujetaList.Add(detalleNoSujetaCom);
            }
            catch (Exception ex)
            {
                // The original exception survives only as text in the new message; its type and
                // stack are lost.
                throw new Exception("Error al añadir un detalle de no sujeta a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                // Errors are swallowed. Sujeta is disposed last, after both detail stores have
                // been cleared.
                if (this._noSujetaList != null)
                {
                    this._noSujetaList.Clear();
                    this._noSujetaList = null;
                }

                if (this._noSujetaField != null)
                    this._noSujetaField = null;

                if (this.Sujeta != null)
                {
                    this.Sujeta.Dispose();
                    this.Sujeta = null;
                }
            }
            catch (Exception) { }
        }

        #endregion
    }
}
