/*
 * Groups a Cabecera with a set of ICriterioCajaCobroPJCom entries for COM clients. Entries arrive
 * either as a whole array through Cobros or one at a time through AddCobros. The Cobros getter
 * returns the assigned array if one exists, otherwise a copy of the added list, otherwise null.
 * Dispose walks both stores, disposing each entry before dropping the store.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Remoting = CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
    [ComVisibleAttribute(true)]
    [GuidAttribute("EA36DC84-7863-451E-AB19-DC324CD1A340")]
    [ProgId("CallaBex_Batuz_240_Invoice.CriterioCaja_CobrosCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(Interfaces240.Entities.ComModel.Invoice.ICriterioCaja_CobrosCom))]
    public class CriterioCaja_CobrosCom : Remoting.ICriterioCaja_CobrosCom
    {
        #region Campos Privados
        /// <summary>
        /// Created lazily by AddCobros; it is consulted only while _cobrosField is null.
        /// </summary>
        List<Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom> _cobrosList; 
        /// <summary>
        /// Set only by the Cobros setter, and it takes precedence over _cobrosList whenever it is
        /// non-null.
        /// </summary>
        private Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom[] _cobrosField;
        #endregion

        #region Propiedades Publicas

        public Interfaces240.Entities.ComModel.Common.ICabeceraCom Cabecera
        {
            get;
            set;
        }

        /// <summary>
        /// Example: after three AddCobros calls and no assignment, the getter returns a fresh
        /// three-element copy. After Cobros = null, the same copy logic applies again.
        /// </summary>
        public Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom[] Cobros
        {
            get
            {
                if (this._cobrosField != null)
                    return this._cobrosField;

                if (this._cobrosList != null && this._cobrosList.Count > 0)
                    return this._cobrosList.ToArray();
                else
                    return this._cobrosField;
            }
            set
            {
                this._cobrosField = value;
            }
        }
        #endregion

        #region Metodos Publicos
        /// <summary>
        /// Appends without checking for null or duplicates. A null entry added here later makes
        /// Dispose stop early.
        /// </summary>
        public void AddCobros(Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom CobrosCom)
        {
            try
            {
                if (_cobrosList == null)
                    _cobrosList = new List<Interfaces240.Entities.ComModel.Invoice.ICriterioCajaCobroPJCom>();

                if (_cobrosList != null)
                    _cobrosList.Add(CobrosCom);
            }
            catch (Exception ex)
            {
                // Only the inner message survives; the original exception is not attached as
                // InnerException.
                throw new Exception("Error al añadir cobros a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Disposes the added list first, then the assigned array, then clears Cabecera.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (_cobrosList != null)
                {
                    // If any element is null, its Dispose call throws NullReferenceException. The
                    // empty catch below swallows it, so later elements, the array and Cabecera
                    // keep their references.
                    foreach (var _cobros in _cobrosList)
                    {
                        _cobros.Dispose();
                    }
                    _cobrosList.Clear();
                    _cobrosList = null;
                }

                if (this._cobrosField != null)
                {
                    foreach (var _cobros in _cobrosField)
                    {
                        _cobros.Dispose();
                    }
                    _cobrosField = null;
                }

                // Cabecera is dereferenced here but not disposed.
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
