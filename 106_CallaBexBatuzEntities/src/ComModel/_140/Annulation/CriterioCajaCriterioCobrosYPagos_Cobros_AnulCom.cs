/*
 * Gathers annulment entries with a Cabecera. Callers can either assign a whole array through
 * Cobros or append one entry at a time with AddCobros. The two inputs live in separate fields, and
 * the Cobros getter decides which one callers see. Dispose disposes the entries in both stores and
 * then drops every reference.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("9A38289F-394F-405E-A77D-E3ACF6B5704D"), ProgId("CallaBex_Batuz_140_Annulation.CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom"), ComSourceInterfaces(typeof(ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom)), ComVisible(true)]
    public class CriterioCajaCriterioCobrosYPagos_Cobros_AnulCom : ICriterioCajaCriterioCobrosYPagos_Cobros_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        public IAnulacionCriterioCajaCobroPFCom[] Cobros
        {
            get
            {
                // An assigned non-null array wins: after the setter is used, entries appended
                // through AddCobros are hidden from this getter.
                if (this._cobrosField != null)
                {
                    return this._cobrosField;
                }
                if ((this._cobrosOtrosList != null) && (this._cobrosOtrosList.Count > 0))
                {
                    // Each read copies the list into a new array, so writes into the returned
                    // array never reach the list.
                    return this._cobrosOtrosList.ToArray();
                }
                // Reached when no array is set and the list is null or empty, so callers get null,
                // not an empty array.
                return this._cobrosField;
            }
            set
            {
                this._cobrosField = value;
            }
        }

        public void AddCobros(IAnulacionCriterioCajaCobroPFCom CobrosCom)
        {
            try
            {
                // The list is created on the first add, and a null argument is stored as it is.
                if (this._cobrosOtrosList == null)
                {
                    this._cobrosOtrosList = new List<IAnulacionCriterioCajaCobroPFCom>();
                }
                if (this._cobrosOtrosList != null)
                {
                    this._cobrosOtrosList.Add(CobrosCom);
                }
            }
            catch (Exception exception)
            {
                // Only the inner message survives the rewrap; the original exception type is not
                // kept.
                throw new Exception("Error al añadir un Cobros a la lista. " + exception.Message);
            }
        }

        public void Dispose()
        {
            // One try covers every step, so an exception from an entry's Dispose ends the method
            // quietly and leaves later fields still set.
            try
            {
                IAnulacionCriterioCajaCobroPFCom[] cobrosField;
                if (this._cobrosOtrosList != null)
                {
                    using (List<IAnulacionCriterioCajaCobroPFCom>.Enumerator enumerator = this._cobrosOtrosList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.Dispose();
                        }
                    }
                    this._cobrosOtrosList.Clear();
                    this._cobrosOtrosList = null;
                }
                if (this._cobrosField != null)
                {
                    cobrosField = this._cobrosField;
                    for (int i = 0; i < cobrosField.Length; i++)
                    {
                        cobrosField[i].Dispose();
                    }
                    this._cobrosField = null;
                }
                if (this.Cabecera != null)
                {
                    this.Cabecera = null;
                }
            }
            catch (Exception)
            {
            }
        }

        private IAnulacionCriterioCajaCobroPFCom[] _cobrosField;
        private List<IAnulacionCriterioCajaCobroPFCom> _cobrosOtrosList;
    }
}
