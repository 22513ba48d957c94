/*
 * Holds a header and the cash-criterion collection entries exposed to COM. Entries sit either in a
 * private list filled by AddCobros or in an array assigned through Cobros. The Cobros getter
 * returns the array when it is set, otherwise a fresh copy of a non-empty list, otherwise null.
 * Dispose calls Dispose on every entry in both stores before dropping them and the header.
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
    [Guid("8415085A-03CE-41B7-857D-3AA728C05B9C")]
    [ProgId("CallaBex_Batuz_140_Invoice.CriterioCajaCriterioCobrosYPagos_CobrosCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(ICriterioCajaCriterioCobrosYPagos_CobrosCom))]
    public class CriterioCajaCriterioCobrosYPagos_CobrosCom : ICriterioCajaCriterioCobrosYPagos_CobrosCom
    {
        #region CabeceraCom
        public ICabeceraCom Cabecera { get; set; }
        #endregion

        #region CobrosCom
        private List<ICriterioCajaCobroPFCom> _cobrosList = null;
        private ICriterioCajaCobroPFCom[] _cobrosField = null;
        public ICriterioCajaCobroPFCom[] Cobros
        {
            //COM no deja sobrecargar get's o Set's, por eso de cada "List" hay que tener un array. (al hacer uso de este tipo "get;set;" prop.)
            //COM no sabe trabajar con Lists<T>
            get
            {
                // Once an array is assigned, entries added through AddCobros no longer appear
                // here.
                if (_cobrosField != null)
                {
                    return _cobrosField;
                }
                else if (_cobrosList != null && _cobrosList.Count > 0)
                {
                    return _cobrosList.ToArray();
                }

                // Both stores are null or empty here, so the result is null.
                return _cobrosField;
            }
            set
            {
                _cobrosField = value;
            }
        }

        public void AddCobros(ICriterioCajaCobroPFCom CobrosCom)
        {
            try
            {
                if (_cobrosList == null)
                {
                    // The list is created on the first AddCobros call. Before that, the getter can
                    // only return the assigned array or null.
                    _cobrosList = new List<ICriterioCajaCobroPFCom>();
                }

                if (_cobrosList != null)
                {
                    _cobrosList.Add(CobrosCom);
                }
            }
            catch (Exception ex)
            {
                // The wrapped exception keeps only the original message text.
                throw new Exception("Error al añadir un Gasto a la lista. " + ex.Message);
            }
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            try
            {
                if (_cobrosList != null)
                {
                    // Each entry is disposed before the list is cleared. A null entry throws here,
                    // the empty catch below absorbs it, and the array and header are then left as
                    // they were.
                    foreach (ICriterioCajaCobroPFCom gasto in _cobrosList)
                    {
                        gasto.Dispose();
                    }
                    _cobrosList.Clear();
                    _cobrosList = null;
                }
                if (_cobrosField != null)
                {
                    foreach (ICriterioCajaCobroPFCom gasto in _cobrosField)
                    {
                        // An object held in both the list and the array receives Dispose twice.
                        gasto.Dispose();
                    }
                    _cobrosField = null;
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
