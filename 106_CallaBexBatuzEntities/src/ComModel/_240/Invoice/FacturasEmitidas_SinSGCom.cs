/*
 * Groups a Cabecera with a set of IDetalleEmitidaSinSGCom entries for COM clients. Entries come
 * either as a whole array through FacturasEmitidas or one at a time through AddFacturasEmitidas.
 * The getter prefers the assigned array, then a copy of the added list, and otherwise returns
 * null. Dispose disposes each entry in both stores, and each entry in turn disposes its own
 * recipients. It then drops the stores and the Cabecera reference.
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
    [GuidAttribute("B932045B-B17B-4F17-9C49-17F465E3EB4F")]
    [ProgId("CallaBex_Batuz_240_Invoice.FacturasEmitidas_SinSGCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_SinSGCom))]
    public class FacturasEmitidas_SinSGCom : Remoting.IFacturasEmitidas_SinSGCom
    {
        #region Campos Privados

        /// <summary>
        /// Created lazily by AddFacturasEmitidas; the getter reads it only while
        /// _facturasEmitidaField is null.
        /// </summary>
        List<Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom> _facturasEmitidasList;
        /// <summary>
        /// Assigned through the FacturasEmitidas setter; when non-null it hides the list.
        /// </summary>
        Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom[] _facturasEmitidaField;

        #endregion

        #region Propiedades Publicas

        public Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera
        {
            get;
            set;
        }


        /// <summary>
        /// Example: after AddFacturasEmitidas(a), reads return a new [a] each time. Assigning [b,
        /// c] makes reads return that array and hides a.
        /// </summary>
        public Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom[] FacturasEmitidas
        {
            get
            {
                if (this._facturasEmitidaField != null)
                    return this._facturasEmitidaField;

                // An empty list yields null rather than an empty array, and ToArray copies the
                // list.
                if (this._facturasEmitidasList != null && this._facturasEmitidasList.Count > 0)
                    return this._facturasEmitidasList.ToArray();
                else
                    return this._facturasEmitidaField;
            }
            set
            {
                this._facturasEmitidaField = value;
            }
        }
        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Stores the argument unchecked, so a null or repeated entry is kept as given.
        /// </summary>
        public void AddFacturasEmitidas(Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom FacturasEmitidasCom)
        {
            try
            {
                if (_facturasEmitidasList == null)
                    _facturasEmitidasList = new List<Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaSinSGCom>();

                if (_facturasEmitidasList != null)
                    _facturasEmitidasList.Add(FacturasEmitidasCom);
            }
            catch (Exception ex)
            {
                // Rewraps the failure as a plain Exception with only the inner message.
                throw new Exception("Error al añadir un detalle emitida a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Any exception, for example from a null entry, is caught and discarded. Steps after it
        /// are skipped, so Cabecera may stay set.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_facturasEmitidasList != null)
                {
                    // Each entry's own Dispose also disposes its recipients.
                    foreach (var _facturasEmitida in _facturasEmitidasList)
                    {
                        _facturasEmitida.Dispose();
                    }
                    _facturasEmitidasList.Clear();
                    _facturasEmitidasList = null;
                }
                if (this._facturasEmitidaField != null)
                {
                    foreach (var _facturasEmitida in _facturasEmitidaField)
                    {
                        _facturasEmitida.Dispose();
                    }
                    _facturasEmitidaField = null;
                }

                // Cabecera is only dereferenced, not disposed.
                if (Cabecera != null)
                    Cabecera = null;
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
