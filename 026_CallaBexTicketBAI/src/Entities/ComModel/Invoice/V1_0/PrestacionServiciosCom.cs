/*
 * Models, for COM clients, an invoice section made of one subject part and a list of non-subject
 * details, with the same storage rules as EntregaCom. Details come either as a whole array through
 * the NoSujeta setter or one by one through AddNoSujeta, and the getter picks between them.
 * Dispose empties both stores and disposes Sujeta.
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
    [Guid("33E236E2-3B83-42D9-9AF6-0BE115E8E6DC")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.PrestacionServiciosCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IPrestacionServiciosCom_V1_0))]
    public class PrestacionServiciosCom : IPrestacionServiciosCom_V1_0
    {
        /// <summary>
        /// Grows through AddNoSujeta, and is consulted only when no array has been assigned.
        /// </summary>
        List<IDetalleNoSujetaCom_V1_0> _noSujetaList;
        IDetalleNoSujetaCom_V1_0[] _noSujetaField;

        #region "Propiedades"

        public ISujetaTypeCom_V1_0 Sujeta { get; set; }

        public IDetalleNoSujetaCom_V1_0[] NoSujeta
        {
            get
            {
                // A set array wins even when it is empty, so anything added later is not seen. For
                // example, three AddNoSujeta calls with no set make the getter return a fresh
                // three-element copy on each read. If both sources are empty, the getter returns
                // null.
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
                // The list is created lazily on the first add; null entries are accepted and
                // stored.
                if (this._noSujetaList == null)
                    this._noSujetaList = new List<IDetalleNoSujetaCom_V1_0>();

                if (this._noSujetaList != null)
                    this._noSujetaList.Add(detalleNoSujetaCom);
            }
            catch (Exception ex)
            {
                // Rethrowing as a plain Exception keeps only the original message text.
                throw new Exception("Error al añadir un detalle de no sujeta a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                // Any failure is swallowed. Sujeta is disposed only after the list and the array
                // are both cleared.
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
