/*
 * Collects IAnulacionCriterioCajaCobroPJCom entries under an ICabeceraCom header so COM clients
 * can build the collection. Callers either assign the Cobros array in one go or append items
 * through AddCobros. The getter prefers the assigned array and falls back to a copy of the
 * appended list. Dispose disposes the header and clears both the list and the array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("8C7E0BB7-F1D1-4DFF-B2FE-8DEB97C234A2"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(ICriterioCaja_Cobros_AnulCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.CriterioCaja_Cobros_AnulCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class CriterioCaja_Cobros_AnulCom : ICriterioCaja_Cobros_AnulCom
    {
        /// <summary>
        /// Created lazily by the first AddCobros call; null before that.
        /// </summary>
        private List<IAnulacionCriterioCajaCobroPJCom> _CobrosList;

        #region ICriterioCaja_Cobros_AnulCom Members

        public ICabeceraCom Cabecera
        {
            get;
            set;
        }

        private IAnulacionCriterioCajaCobroPJCom[] _CobrosField;

        public IAnulacionCriterioCajaCobroPJCom[] Cobros
        {
            get 
            {
                // Once Cobros has been set to a non-null array, items appended through AddCobros
                // are no longer visible. For example, assign 3 items and add 1 more: the getter
                // returns 3.
                if (_CobrosField != null) return _CobrosField;
                // Each read returns a new array built from the list, so two reads give distinct
                // arrays with the same items.
                if (_CobrosList != null && _CobrosList.Count > 0) return _CobrosList.ToArray();
                // Here both stores are empty, so callers get null rather than a zero-length array.
                return _CobrosField;
            }
            set { _CobrosField = value; }
        }

        public void AddCobros(IAnulacionCriterioCajaCobroPJCom CobrosCom)
        {
            try
            {
                if (_CobrosList == null)
                {
                    _CobrosList = new List<IAnulacionCriterioCajaCobroPJCom>();
                }
                if (_CobrosList != null)
                {
                    // The list accepts duplicates and nulls.
                    _CobrosList.Add(CobrosCom);
                }
            }
            catch (Exception err)
            {
                // The new exception keeps only the original message text, not the original
                // exception as inner.
                throw new Exception("Error al añadir un Emitida a la lista. " + err.Message);
            }
        }

        public void Dispose()
        {
            if (Cabecera != null)
            {
                // Dispose is called on the header before it is set to null. Items in the list and
                // array are dropped without being disposed.
                Cabecera.Dispose();
                Cabecera = null;
            }
            if (_CobrosList != null)
            {
                _CobrosList.Clear();
                _CobrosList = null;
            }
            if (_CobrosField != null)
            {
                _CobrosField = null;
            }
        }
        #endregion
    }
}
