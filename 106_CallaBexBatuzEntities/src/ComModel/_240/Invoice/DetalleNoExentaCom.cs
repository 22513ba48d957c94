/*
 * Describes a subject, non-exempt line: its operation type and a list of VAT breakdowns. The
 * breakdowns can be assigned as an array or appended one at a time with AddDesgloseIVA. The getter
 * prefers a non-null array and otherwise copies the list. Dispose releases both stores.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisible(true)]
    [Guid("FB42A1C4-3533-4114-AA6B-5D24912CAFB0")]
    [ProgId("CallaBex_Batuz_240_Invoice.DetalleNoExentaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDetalleNoExentaCom))]
    public class DetalleNoExentaCom : IDetalleNoExentaCom
    {
        public TipoOperacionSujetaNoExentaEnum TipoNoExenta { get; set; }

        /// <summary>
        /// Lista para el acceso de ADO.NET a la propiedad DesgloseIVA
        /// </summary>
        private List<IDetalleIVACom> _desgloseIVAList;

        /// <summary>
        /// Set only through the DesgloseIVA setter. Once non-null, it masks every breakdown added
        /// through AddDesgloseIVA.
        /// </summary>
        private IDetalleIVACom[] _desgloseIVAField;

        public IDetalleIVACom[] DesgloseIVA
        {
            get
            {
                // Si hay un array lo priorizamos frente al List y va en el caso de COM
                if (this._desgloseIVAField != null)
                {
                    // The array is returned as the same instance, so changes to its slots are
                    // visible to later reads.
                    return _desgloseIVAField;
                }

                // Puede haber un list porque es ADO.NET
                if (this._desgloseIVAList != null && this._desgloseIVAList.Count > 0)
                {
                    // ToArray gives a new array per read, so a caller cannot add items to the list
                    // through it.
                    return this._desgloseIVAList.ToArray();
                }

                // With the array null and the list absent or empty, this always returns null,
                // never an empty array.
                return this._desgloseIVAField;
            }
            set
            {
                this._desgloseIVAField = value;
            }
        }

        /// <summary>
        /// Creates the list on first use and appends each call's argument, allowing duplicates and
        /// nulls. Any failure is rethrown as a new Exception with only the message text.
        /// </summary>
        public void AddDesgloseIVA(IDetalleIVACom detalleIVATypeCom)
        {
            try
            {
                if (this._desgloseIVAList == null)
                {
                    this._desgloseIVAList = new List<IDetalleIVACom>();
                }

                if (this._desgloseIVAList != null)
                {
                    this._desgloseIVAList.Add(detalleIVATypeCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un desglose de IVA a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// The VAT breakdown lines are only dropped, not disposed. Any exception is swallowed.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._desgloseIVAList != null)
                {
                    this._desgloseIVAList.Clear();
                    this._desgloseIVAList = null;
                }

                if (this._desgloseIVAField != null)
                {
                    this._desgloseIVAField = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
