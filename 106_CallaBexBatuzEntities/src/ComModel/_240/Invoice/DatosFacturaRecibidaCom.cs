/*
 * Holds the description, totals and regime keys of a received invoice. The keys can be set as a
 * whole array for COM callers or added one at a time with AddClaves for ADO.NET access. The Claves
 * getter prefers the array and falls back to a copy of the list.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("B554F010-AB77-4997-AC34-91DFFEBDF61B")]
    [ProgId("CallaBex_Batuz_240_Invoice.DatosFacturaRecibidaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDatosFacturaRecibidaCom))]
    public class DatosFacturaRecibidaCom : IDatosFacturaRecibidaCom
    {
        /// <summary>
        /// Lista para el acceso de ADO.NET a la propiedad claves
        /// </summary>
        private List<IIDClaveFacturaRecibidaCom> _clavesList;

        /// <summary>
        /// When non-null, this array hides every key added through AddClaves.
        /// </summary>
        private IIDClaveFacturaRecibidaCom[] _clavesField;

        public string DescripcionOperacion { get; set; }

        public IIDClaveFacturaRecibidaCom[] Claves
        {
            get
            {
                // Si hay un array lo priorizamos frente al List y va en el caso de COM
                if (this._clavesField != null)
                {
                    // The array is returned even when it is empty, for example after an assignment
                    // of new IIDClaveFacturaRecibidaCom[0].
                    return _clavesField;
                }

                // Puede haber un list porque es ADO.NET
                if (this._clavesList != null && this._clavesList.Count > 0)
                {
                    // A fresh copy is made on each read, so the list itself cannot be changed
                    // through the returned array.
                    return this._clavesList.ToArray();
                }

                // The array is known to be null at this point, so a missing or empty list yields
                // null.
                return this._clavesField;
            }
            set
            {
                this._clavesField = value;
            }
        }

        public string ImporteTotalFactura { get; set; }

        public string BaseImponibleACoste { get; set; }

        /// <summary>
        /// Creates the list on first use and appends without checking for duplicates or null. On
        /// failure it throws a new Exception that carries only the original message.
        /// </summary>
        public void AddClaves(IIDClaveFacturaRecibidaCom clavesCom)
        {
            try
            {
                if (this._clavesList == null)
                {
                    this._clavesList = new List<IIDClaveFacturaRecibidaCom>();
                }

                if (this._clavesList != null)
                {
                    this._clavesList.Add(clavesCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un clave a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Clears and releases both key stores without disposing the keys themselves. Errors are
        /// ignored.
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
            catch (Exception ex)
            { }
        }
    }
}
