/*
 * Holds a batch of received invoices with a shared header, Cabecera. Invoices can be assigned as
 * an array or appended with AddFacturasRecibidas. The getter prefers the array and falls back to a
 * copy of the list. Dispose disposes every invoice in both stores, which cascades into each
 * invoice's own VAT details, and then drops the header reference.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("C767A5D2-849A-4F56-BB20-CB18585583DC")]
    [ProgId("CallaBex_Batuz_240_Invoice.FacturasRecibidasCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IFacturasRecibidasCom))]
    public class FacturasRecibidasCom : IFacturasRecibidasCom
    {
        /// <summary>
        /// Lista para el acceso de ADO.NET a la propiedad facturaRecibida
        /// </summary>
        private List<IFacturaRecibidaCom> _facturaRecibidaList;

        /// <summary>
        /// Written only by the FacturasRecibidas setter. When non-null, it hides all invoices added
        /// one at a time.
        /// </summary>
        private IFacturaRecibidaCom[] _facturaRecibidaField;
        
        public ICabeceraCom Cabecera { get; set; }

        public IFacturaRecibidaCom[] FacturasRecibidas
        {
            get
            {
                // Si hay un array lo priorizamos frente al List y va en el caso de COM
                if (this._facturaRecibidaField != null)
                {
                    // An empty but non-null array is returned as is, so the list is ignored.
                    return _facturaRecibidaField;
                }

                // Puede haber un list porque es ADO.NET
                if (this._facturaRecibidaList != null && this._facturaRecibidaList.Count > 0)
                {
                    // A new array is built on each read. With many invoices this copies the whole
                    // list each time the property is read.
                    return this._facturaRecibidaList.ToArray();
                }

                // The array is null at this point, so a null or empty list gives null to the
                // caller.
                return this._facturaRecibidaField;
            }
            set
            {
                this._facturaRecibidaField = value;
            }
        }

        /// <summary>
        /// Creates the list on first use and appends without any checks. Any exception is rethrown
        /// as a new Exception with only the message text.
        /// </summary>
        public void AddFacturasRecibidas(IFacturaRecibidaCom facturasRecibidasCom)
        {
            try
            {
                if (this._facturaRecibidaList == null)
                {
                    this._facturaRecibidaList = new List<IFacturaRecibidaCom>();
                }

                if (this._facturaRecibidaList != null)
                {
                    this._facturaRecibidaList.Add(facturasRecibidasCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un detalle emitida a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Invoices in the list are disposed before those in the array. An exception from any of
        /// them is swallowed and stops the remaining steps, so later invoices and Cabecera may be
        /// left set.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._facturaRecibidaList != null)
                {
                    foreach (var item in this._facturaRecibidaList)
                    {
                        item.Dispose();
                    }

                    this._facturaRecibidaList.Clear();
                    this._facturaRecibidaList = null;
                }

                if (this._facturaRecibidaField != null)
                {
                    foreach(var item in this._facturaRecibidaField)
                    {
                        item.Dispose();
                    }

                    this._facturaRecibidaField = null;
                }

                if (this.Cabecera != null)
                {
                    this.Cabecera = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
