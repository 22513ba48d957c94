/*
 * Holds IAnulacionCriterioCajaPagoPJCom entries and their ICabeceraCom header for COM callers.
 * Pagos can be assigned as a complete array, or built up with repeated AddPagos calls into a
 * private list. When read, a non-null assigned array is returned first; otherwise a copy of the
 * list is returned. Dispose releases the header and forgets both stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("AA9200AC-C7CB-4AB4-B067-C38766AD4A28"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(ICriterioCaja_Pagos_AnulCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.CriterioCaja_Pagos_AnulCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CriterioCaja_Pagos_AnulCom : ICriterioCaja_Pagos_AnulCom
    {
        /// <summary>
        /// Starts as null and is allocated on the first AddPagos call.
        /// </summary>
        private List<IAnulacionCriterioCajaPagoPJCom> _PagosList;

        #region ICriterioCaja_Pagos_AnulCom Members

        public ICabeceraCom Cabecera
        {
            get;
            set;
        }

        private IAnulacionCriterioCajaPagoPJCom[] _PagosField;

        public IAnulacionCriterioCajaPagoPJCom[] Pagos
        {
            get
            {
                // The assigned array shadows the list. For example, after adding 2 items and then
                // setting a 4-item array, the getter yields the 4.
                if (_PagosField != null) return _PagosField;
                // The copy is rebuilt on every call, so writing into the returned array leaves the
                // list unchanged.
                if (_PagosList != null && _PagosList.Count > 0) return _PagosList.ToArray();
                // Both stores are empty at this point, so null is returned.
                return _PagosField;
            }
            set { _PagosField = value; }
        }

        public void AddPagos(IAnulacionCriterioCajaPagoPJCom PagosCom)
        {
            try
            {
                if (_PagosList == null)
                {
                    _PagosList = new List<IAnulacionCriterioCajaPagoPJCom>();
                }
                if (_PagosList != null)
                {
                    // No check for duplicates or null items.
                    _PagosList.Add(PagosCom);
                }
            }
            catch (Exception err)
            {
                // Only the message text survives; the original exception object is not chained.
                throw new Exception("Error al añadir un Emitida a la lista. " + err.Message);
            }
        }

        public void Dispose()
        {
            if (Cabecera != null)
            {
                // The header gets Dispose before being cleared. Payment entries are just released,
                // not disposed.
                Cabecera.Dispose();
                Cabecera = null;
            }
            if (_PagosList != null)
            {
                _PagosList.Clear();
                _PagosList = null;
            }
            if (_PagosField != null)
            {
                _PagosField = null;
            }
        }
        #endregion
    }
}
