/*
 * Groups a Cabecera with a set of IDetalleEmitidaCom entries for COM clients. Entries arrive
 * either as a whole array through FacturasEmitidas or one at a time through AddFacturasEmitidas.
 * The getter prefers the assigned array, then a copy of the added list, and otherwise returns
 * null. Dispose disposes the Cabecera and every entry in both stores, then drops them.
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
    [GuidAttribute("D89A5812-9584-444E-A79D-F9D0B4299A89")]
    [ProgId("CallaBex_Batuz_240_Invoice.FacturasEmitidas_ConSGCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.IFacturasEmitidas_ConSGCom))]
    public class FacturasEmitidas_ConSGCom : Remoting.IFacturasEmitidas_ConSGCom
    {
        #region Campos Privados
        /// <summary>
        /// Created on the first AddFacturasEmitidas call and consulted only while
        /// _FacturasEmitidasField is null.
        /// </summary>
        List<Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaCom> _FacturasEmitidasList;
        /// <summary>
        /// Filled by the FacturasEmitidas setter; when non-null it takes precedence over the list.
        /// </summary>
        Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaCom[] _FacturasEmitidasField; 
        
        #endregion

        #region Propiedades Publicas
        public Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera
        {
            get;
            set;
        }

        /// <summary>
        /// Example: after one AddFacturasEmitidas call, reading returns a one-element copy.
        /// Assigning a new array hides that item until null is assigned back.
        /// </summary>
        public Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaCom[] FacturasEmitidas
        {
            get
            {
                if (this._FacturasEmitidasField != null)
                    return this._FacturasEmitidasField;

                if (this._FacturasEmitidasList != null && this._FacturasEmitidasList.Count > 0)
                    return this._FacturasEmitidasList.ToArray();
                else
                    return this._FacturasEmitidasField;
            }
            set
            {
                this._FacturasEmitidasField = value;
            }
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Appends as given, with no null or duplicate check.
        /// </summary>
        public void AddFacturasEmitidas(Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaCom FacturasEmitidaCom)
        {
            try
            {
                if (_FacturasEmitidasList == null)
                    _FacturasEmitidasList = new List<Interfaces240.Entities.ComModel.Invoice.IDetalleEmitidaCom>();

                if (_FacturasEmitidasList != null)
                    _FacturasEmitidasList.Add(FacturasEmitidaCom);
            }
            catch (Exception ex)
            {
                // Keeps only the message of the original exception.
                throw new Exception("Error al añadir un DetalleEmitida a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Runs without a try block, so an exception from any Dispose call reaches the caller and
        /// leaves the later steps undone.
        /// </summary>
        public void Dispose()
        {
            // This is the only container in this group that disposes its Cabecera rather than just
            // clearing it, and it does so first.
            if (this.Cabecera != null)
            {
                this.Cabecera.Dispose();
                this.Cabecera = null;
            }

            // A null entry added through AddFacturasEmitidas makes this loop throw
            // NullReferenceException.
            if (_FacturasEmitidasList != null)
            {
                foreach (var _FacturasEmitidaList in _FacturasEmitidasList)
                {
                    _FacturasEmitidaList.Dispose();
                }
                _FacturasEmitidasList.Clear();
                _FacturasEmitidasList = null;
            }

            if (this._FacturasEmitidasField != null)
            {
                foreach (var _FacturasEmitida in _FacturasEmitidasField)
                {
                    _FacturasEmitida.Dispose();
                }
                _FacturasEmitidasField = null;
            }
        }
        #endregion
    }
}
