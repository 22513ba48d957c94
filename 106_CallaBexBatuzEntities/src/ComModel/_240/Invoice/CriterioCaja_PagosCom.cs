/*
 * Groups a Cabecera with a set of ICriterioCajaPagoPJCom entries for COM clients. Entries come
 * either as a whole array through Pagos or one at a time through AddPagos. The Pagos getter
 * prefers the assigned array, then a copy of the added list, and otherwise returns null. Dispose
 * disposes each entry in both stores and then drops the stores and the Cabecera reference.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("F15449D5-D4BD-4AEE-ABD7-45D7FB919B18")]
    [ProgId("CallaBex_Batuz_240_Invoice.CriterioCaja_PagosCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_PagosCom))]
    public class CriterioCaja_PagosCom : Remoting.ICriterioCaja_PagosCom
    {
        #region Campos Privados
        /// <summary>
        /// Created on the first AddPagos call and read only while _pagosField is null.
        /// </summary>
        List<Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom> _pagosList;
        /// <summary>
        /// Filled by the Pagos setter; when non-null it hides everything added through AddPagos.
        /// </summary>
        private Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom[] _pagosField; 
        #endregion

        #region Propiedades Publicas

        public Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera
        {
            get;
            set;
        }

        /// <summary>
        /// Example: one AddPagos call followed by assigning a two-element array makes the getter
        /// return the two-element array. The added item remains in the list but is not returned.
        /// </summary>
        public Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom[] Pagos
        {
            get
            {
                if (this._pagosField != null)
                    return this._pagosField;

                // An empty list yields null rather than an empty array. ToArray gives a copy, so
                // edits to the result do not change the list.
                if (this._pagosList != null && this._pagosList.Count > 0)
                    return this._pagosList.ToArray();
                else
                    return this._pagosField;
            }
            set
            {
                this._pagosField = value;
            }
        }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// No null or duplicate check; a null argument is stored and later breaks the Dispose loop.
        /// </summary>
        public void AddPagos(Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom PagosCom)
        {
            try
            {
                if (_pagosList == null)
                    _pagosList = new List<Interfaces240.Entities.ComModel.Invoice.ICriterioCajaPagoPJCom>();

                if (_pagosList != null)
                    _pagosList.Add(PagosCom);
            }
            catch (Exception ex)
            {
                // Rewraps the failure as a plain Exception with only the message text.
                throw new Exception("Error al añadir pagos a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Any exception, for example from a null entry, is caught and discarded. The steps after
        /// it are then skipped.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_pagosList != null)
                {
                    foreach (var _pagos in _pagosList)
                    {
                        _pagos.Dispose();
                    }
                    _pagosList.Clear();
                    _pagosList = null;
                }

                if (this._pagosField != null)
                {
                    foreach (var _pagos in _pagosField)
                    {
                        _pagos.Dispose();
                    }
                    _pagosField = null;
                }

                // Only the reference is cleared; Cabecera.Dispose is not called.
                if (this.Cabecera != null)
                    this.Cabecera = null;
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
