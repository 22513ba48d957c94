/*
 * Holds the data block of one issued invoice for COM clients. It keeps the date, description and
 * amounts as strings, plus a set of IIDClaveFacturaEmitidaCom keys. Keys arrive either as a whole
 * array through Claves or one by one through AddClave. The getter prefers the assigned array, then
 * a copy of the added list, and otherwise returns null. Dispose clears both stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces;
using CallaBex.Batuz.Interfaces140;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("C4B1246F-6499-41D0-A93C-6C5DF7DD28EF")]
    [ProgId("CallaBex_Batuz_240_Invoice.DatosFacturaEmitidaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.IDatosFacturaEmitidaCom))]
    public class DatosFacturaEmitidaCom : Remoting.IDatosFacturaEmitidaCom
    {
        #region Campos Privados
        /// <summary>
        /// Created lazily by AddClave and used by the getter only while _clavesField is null.
        /// </summary>
        List<Interfaces240.Entities.ComModel.Invoice.IIDClaveFacturaEmitidaCom> _clavesList;
        /// <summary>
        /// Set through the Claves setter; when non-null it takes precedence over the list.
        /// </summary>
        private Interfaces240.Entities.ComModel.Invoice.IIDClaveFacturaEmitidaCom[] _clavesField;
        #endregion

        #region Propiedades Publicas
        public string FechaOperacion
        {
            get;
            set;
        }

        public string DescripcionFactura
        {
            get;
            set;
        }

        /// <summary>
        /// Amounts are stored as given; this class does no number parsing or format check.
        /// </summary>
        public string ImporteTotalFactura
        {
            get;
            set;
        }

        public string RetencionSoportada
        {
            get;
            set;
        }

        public string BaseImponibleACoste
        {
            get;
            set;
        }

        /// <summary>
        /// Example: AddClave called twice makes Claves return a two-element copy. Assigning an
        /// array makes that array win until null is assigned again.
        /// </summary>
        public Interfaces240.Entities.ComModel.Invoice.IIDClaveFacturaEmitidaCom[] Claves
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
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Stores the argument as given, including null or an entry already present.
        /// </summary>
        public void AddClave(Interfaces240.Entities.ComModel.Invoice.IIDClaveFacturaEmitidaCom ClaveCom)
        {
            try
            {
                if (_clavesList == null)
                    _clavesList = new List<Interfaces240.Entities.ComModel.Invoice.IIDClaveFacturaEmitidaCom>();

                if (_clavesList != null)
                    _clavesList.Add(ClaveCom);
            }
            catch (Exception ex)
            {
                // The original exception type and stack trace are not preserved, only its message.
                throw new Exception("Error al añadir clave a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Unlike the cobro and pago containers, this does not dispose the entries; it only clears
        /// the references.
        /// </summary>
        public void Dispose()
        {
            try
            {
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
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
