/*
 * Holds an invoice breakdown split into a subject part, Sujeta, and a list of non-subject details,
 * NoSujeta. The details can be assigned as an array or appended with AddNoSujeta. The getter
 * prefers the array over the list. Dispose releases both detail stores, then disposes and drops
 * Sujeta, so tearing down this object also tears down the subject breakdown beneath it.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("156FA25D-42E4-4D66-8D05-A3F0E7345FAB")]
    [ProgId("CallaBex_Batuz_240_Invoice.DesgloseFacturaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDesgloseFacturaCom))]
    public class DesgloseFacturaCom : IDesgloseFacturaCom
    {
        /// <summary>
        /// Lista para el acceso de ADO.NET a la propiedad NoSujeta
        /// </summary>
        private List<IDetalleNoSujetaCom> _noSujetaList;

        /// <summary>
        /// Set only through the NoSujeta setter. When non-null it takes priority over the list.
        /// </summary>
        private IDetalleNoSujetaCom[] _noSujetaField;

        public ISujetaCom Sujeta { get; set; }

        public IDetalleNoSujetaCom[] NoSujeta
        {
            get
            {
                // Si hay un array lo priorizamos frente al List y va en el caso de COM
                if (this._noSujetaField != null)
                {
                    // Even an empty array is returned here, which hides any list entries.
                    return _noSujetaField;
                }

                // Puede haber un list porque es ADO.NET
                if (this._noSujetaList != null && this._noSujetaList.Count > 0)
                {
                    // Copies the list, so each read allocates a new array that holds the same
                    // detail objects.
                    return this._noSujetaList.ToArray();
                }

                // Always null here, because the array was null and the list was null or empty.
                return this._noSujetaField;
            }
            set
            {
                this._noSujetaField = value;
            }
        }

        /// <summary>
        /// The list is created lazily, and null details are stored as given. Failures are rethrown
        /// as a new Exception that carries only the message text.
        /// </summary>
        public void AddNoSujeta(IDetalleNoSujetaCom detalleNoSujetaCom)
        {
            try
            {
                if (this._noSujetaList == null)
                {
                    this._noSujetaList = new List<IDetalleNoSujetaCom>();
                }

                if (this._noSujetaList != null)
                {
                    this._noSujetaList.Add(detalleNoSujetaCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un detalle de no sujeta a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// The non-subject details are only released, not disposed, while Sujeta.Dispose is called
        /// before its reference is cleared. An exception thrown from Sujeta.Dispose is swallowed,
        /// and Sujeta is then left set.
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

                if (this.Sujeta != null)
                {
                    this.Sujeta.Dispose();
                    this.Sujeta = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
