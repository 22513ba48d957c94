/*
 * Holds the subject part of a breakdown as two independent collections, the exempt details and the
 * non-exempt details. Each collection can be assigned as an array or appended one at a time with
 * its Add method, and each getter prefers its array over its list. Dispose releases the exempt
 * details without disposing them. It disposes every non-exempt detail by casting it to
 * DetalleNoExentaCom, so that part of teardown depends on the concrete class.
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
    [Guid("0EE7A5CB-92EF-40C3-879F-8EEE778C2BBB")]
    [ProgId("CallaBex_Batuz_240_Invoice.SujetaCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ISujetaCom))]
    public class SujetaCom : ISujetaCom
    {
        /// <summary>
        /// Lista para el acceso de ADO.NET a la propiedad Exenta
        /// </summary>
        private List<IDetalleExentaCom> _exentaList;

        /// <summary>
        /// When non-null, this array hides everything added through AddExenta.
        /// </summary>
        private IDetalleExentaCom[] _exentaField;

        /// <summary>
        /// Lista para el acceso de ADO.NET a la propiedad NoExenta
        /// </summary>
        private List<IDetalleNoExentaCom> _noExentaList;

        /// <summary>
        /// When non-null, this array hides everything added through AddNoExenta.
        /// </summary>
        private IDetalleNoExentaCom[] _noExentaField;

        public IDetalleExentaCom[] Exenta
        {
            get
            {
                // Si hay un array lo priorizamos frente al List y va en el caso de COM
                if (this._exentaField != null)
                {
                    // Even a zero-length array is returned here, ahead of any list entries.
                    return _exentaField;
                }

                // Puede haber un list porque es ADO.NET
                if (this._exentaList != null && this._exentaList.Count > 0)
                {
                    // Copies the list on each read, so the caller gets a new array holding the
                    // same detail objects.
                    return this._exentaList.ToArray();
                }

                // Reached only when both stores are empty or null, so the result is always null.
                return this._exentaField;
            }
            set
            {
                this._exentaField = value;
            }
        }

        public IDetalleNoExentaCom[] NoExenta
        {
            get
            {
                // Si hay un array lo priorizamos frente al List y va en el caso de COM
                if (this._noExentaField != null)
                {
                    // The non-exempt array wins in the same way, including when it is empty.
                    return _noExentaField;
                }

                // Puede haber un list porque es ADO.NET
                if (this._noExentaList != null && this._noExentaList.Count > 0)
                {
                    // A new copy of the non-exempt list is made on each read.
                    return this._noExentaList.ToArray();
                }

                // Always null at this point.
                return this._noExentaField;
            }
            set
            {
                this._noExentaField = value;
            }
        }

        /// <summary>
        /// Creates the exempt list lazily and appends the argument, including nulls. Failures are
        /// rethrown as a new Exception with only the message text.
        /// </summary>
        public void AddExenta(IDetalleExentaCom detalleExentaTypeCom)
        {
            try
            {
                if (this._exentaList == null)
                {
                    this._exentaList = new List<IDetalleExentaCom>();
                }

                if (this._exentaList != null)
                {
                    this._exentaList.Add(detalleExentaTypeCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un destinatario a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Creates the non-exempt list lazily and appends the argument. A null stored here makes
        /// the cast-and-dispose step in Dispose fail.
        /// </summary>
        public void AddNoExenta(IDetalleNoExentaCom detalleNoExentaTypeCom)
        {
            try
            {
                if (this._noExentaList == null)
                {
                    this._noExentaList = new List<IDetalleNoExentaCom>();
                }

                if (this._noExentaList != null)
                {
                    this._noExentaList.Add(detalleNoExentaTypeCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un destinatario a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Any exception is swallowed. A non-exempt item that is not a DetalleNoExentaCom, or a
        /// null item, throws during the cast or the Dispose call and ends the teardown at that
        /// point.
        /// </summary>
        public void Dispose()
        {
            try
            {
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
                    foreach (var item in this._noExentaList)
                    {
                        ((DetalleNoExentaCom)item).Dispose();
                    }

                    this._noExentaList.Clear();
                    this._noExentaList = null;
                }

                if (this._noExentaField != null)
                {
                    foreach (var item in this._noExentaField)
                    {
                        ((DetalleNoExentaCom)item).Dispose();
                    }

                    this._noExentaField = null;
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
