/*
 * Holds a set of invoice fields as a COM-visible object: an operation date, a description, three
 * amount strings and two collections, DetallesFactura and Claves. A caller can fill each
 * collection in two ways: assign a whole array, or call the matching Add method once per item. The
 * getter returns the assigned array if there is one, and otherwise a copy of the added items.
 * Amount setters turn every comma into a dot before storing. Dispose drops both stores of both
 * collections and never throws.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    /// <summary>
    /// With ClassInterfaceType.None, COM clients reach the members only through the implemented
    /// interface. The Guid and ProgId are the identity that COM registration records, so changing
    /// either stops existing clients from finding the class.
    /// </summary>
    [ComVisible(true)]
    [Guid("85DAE88D-514D-42BD-83FE-2584A81AB007")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDatosFacturaTypeCom_V1_0))]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.DatosFacturaTypeCom")]
    public class DatosFacturaTypeCom : IDatosFacturaTypeCom_V1_0
    {
        /// <summary>
        /// Items from AddDetalleFactura. It stays null until the first call, and the getter reads
        /// it only when no array has been assigned.
        /// </summary>
        private List<IIDDetalleFacturaTypeCom_V1_0> _detallesFacturaList;
        /// <summary>
        /// Array assigned through the setter. While it is non-null, it hides every item added
        /// through AddDetalleFactura.
        /// </summary>
        private IIDDetalleFacturaTypeCom_V1_0[] _detallesFacturaField;
        private List<IIDClaveTypeCom_V1_0> _clavesList;
        private IIDClaveTypeCom_V1_0[] _clavesField;
        /// <summary>
        /// These fields hold text after comma-to-dot conversion, not a parsed number; nothing
        /// checks that the text is numeric.
        /// </summary>
        private string importeTotalFacturaField;
        private string retencionSoportadaField;
        private string baseImponibleACosteField;

        public string FechaOperacion { get; set; }
        public string DescripcionFactura { get; set; }
        public IIDDetalleFacturaTypeCom_V1_0[] DetallesFactura
        {
            get
            {
                // An assigned array wins. After DetallesFactura = arr, later AddDetalleFactura
                // calls are stored but not returned until the property is set back to null.
                if (this._detallesFacturaField != null)
                    return this._detallesFacturaField;
                // Each read builds a new array from the list, so replacing an element of the
                // returned array does not change the list. With no array and no added items the
                // result is null, not an empty array.
                if (this._detallesFacturaList != null && this._detallesFacturaList.Count > 0)
                    return this._detallesFacturaList.ToArray();
                else
                    return this._detallesFacturaField;
            }
            set
            {
                this._detallesFacturaField = value;
            }
        }

        public string ImporteTotalFactura
        {
            get
            {
                return this.importeTotalFacturaField;
            }
            set
            {
                // Every comma is replaced, so "1234,56" is stored as "1234.56". Null is kept as
                // null and an empty string stays empty.
                this.importeTotalFacturaField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string RetencionSoportada
        {
            get
            {
                return this.retencionSoportadaField;
            }
            set
            {
                this.retencionSoportadaField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public string BaseImponibleACoste
        {
            get
            {
                return this.baseImponibleACosteField;
            }
            set
            {
                this.baseImponibleACosteField = (value != null) ? value.Replace(",", ".") : value;
            }
        }
        public IIDClaveTypeCom_V1_0[] Claves
        {
            get
            {
                if (this._clavesField != null)
                    return this._clavesField;
                if (this._clavesList != null && this._clavesList.Count > 0)
                    return this._clavesList.ToArray();
                else
                    return this._clavesField;
            }
            set
            {
                this._clavesField = value;
            }
        }

        /// <summary>
        /// Appends one item, null included, because List accepts nulls. The list is created on the
        /// first call.
        /// </summary>
        public void AddDetalleFactura(IIDDetalleFacturaTypeCom_V1_0 idDetalleFacturaTypeCom)
        {
            try
            {
                if (this._detallesFacturaList == null)
                    this._detallesFacturaList = new List<IIDDetalleFacturaTypeCom_V1_0>();
                if (this._detallesFacturaList != null)
                    this._detallesFacturaList.Add(idDetalleFacturaTypeCom);
            }
            catch (Exception ex)
            {
                // Wraps any failure in a plain Exception whose text joins this message with the
                // original one. The original exception is not attached as the inner exception.
                throw new System.Exception("Error al añadir un identificador de detalle a la lista de la factura. " + ex.Message);
            }
        }

        public void AddClave(IIDClaveTypeCom_V1_0 idClaveTypeCom)
        {
            try
            {
                if (this._clavesList == null)
                    this._clavesList = new List<IIDClaveTypeCom_V1_0>();
                if (this._clavesList != null)
                    this._clavesList.Add(idClaveTypeCom);
            }
            catch (Exception ex)
            {
                throw new System.Exception("Error al añadir un identificador de clave a la lista de la factura. " + ex.Message);
            }
        }

        /// <summary>
        /// Releases the references to both collections; the items themselves are not disposed here.
        /// </summary>
        public void Dispose()
        {
            // Any exception during cleanup is caught and ignored, so Dispose returns normally.
            // Afterwards both getters return null until new data is added or assigned.
            try
            {
                if (this._detallesFacturaList != null)
                {
                    this._detallesFacturaList.Clear();
                    this._detallesFacturaList = null;
                }
                if (this._detallesFacturaField != null)
                {
                    this._detallesFacturaField = null;
                }
                if (this._clavesList != null)
                {
                    this._clavesList.Clear();
                    this._clavesList = null;
                }
                if (this._clavesField != null)
                {
                    this._clavesField = null;
                }
            }
            catch (Exception ex)
            { }
        }

    }
}
