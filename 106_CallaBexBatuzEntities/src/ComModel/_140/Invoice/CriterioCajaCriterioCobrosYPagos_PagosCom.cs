/*
 * Pairs a header with the cash-criterion payment entries for COM. Entries are appended one at a
 * time with AddPagos into a private list, or assigned as a whole array through Pagos. The getter
 * gives the array first, then a new copy of a non-empty list, then null. Dispose disposes every
 * entry in both stores and releases them together with the header.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    [ComVisible(true)]
    [Guid("65F4A597-697A-48BA-8A39-999B211A5F56")]
    [ProgId("CallaBex_Batuz_140_Invoice.CriterioCajaCriterioCobrosYPagos_PagosCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICriterioCajaCriterioCobrosYPagos_PagosCom))]
    public class CriterioCajaCriterioCobrosYPagos_PagosCom : ICriterioCajaCriterioCobrosYPagos_PagosCom
    {
        #region CabeceraCom
        public ICabeceraCom Cabecera { get; set; }
        #endregion

        #region PagosCom
        private List<ICriterioCajaPagoPFCom> _pagosList = null;
        private ICriterioCajaPagoPFCom[] _pagosField = null;
        public ICriterioCajaPagoPFCom[] Pagos
        {
            //COM no deja sobrecargar get's o Set's, por eso de cada "List" hay que tener un array. (al hacer uso de este tipo "get;set;" prop.)
            //COM no sabe trabajar con Lists<T>
            get
            {
                // Example: the setter was given a three-element array and AddPagos was called
                // twice. This returns the three-element array, and the two listed payments stay
                // out of view.
                if (_pagosField != null)
                {
                    return _pagosField;
                }
                else if (_pagosList != null && _pagosList.Count > 0)
                {
                    // This makes a new array on every read, and edits to it are not written back
                    // to the list.
                    return _pagosList.ToArray();
                }

                return _pagosField;
            }
            set
            {
                _pagosField = value;
            }
        }

        public void AddPagos(ICriterioCajaPagoPFCom PagosCom)
        {
            try
            {
                if (_pagosList == null)
                {
                    // The list is created lazily on the first add, and duplicates and null entries
                    // are kept.
                    _pagosList = new List<ICriterioCajaPagoPFCom>();
                }

                if (_pagosList != null)
                {
                    _pagosList.Add(PagosCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un Pago a la lista. " + ex.Message);
            }
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            try
            {
                if (_pagosList != null)
                {
                    // Entries are disposed before the list is cleared and dropped. If any entry
                    // throws or is null, the empty catch ends Dispose silently and the later steps
                    // do not run.
                    foreach (ICriterioCajaPagoPFCom Pago in _pagosList)
                    {
                        Pago.Dispose();
                    }
                    _pagosList.Clear();
                    _pagosList = null;
                }
                if (_pagosField != null)
                {
                    // An entry present in both the list and the array receives Dispose twice.
                    foreach (ICriterioCajaPagoPFCom Pago in _pagosField)
                    {
                        Pago.Dispose();
                    }
                    _pagosField = null;
                }
                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
