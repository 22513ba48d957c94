/*
 * Holds a batch of grouping removals under one shared header. Removals are supplied either as a
 * whole array through AgrupacionesBaja or one at a time through AddAgrupacionesBaja. Reads return
 * the array if it is set, otherwise a copy of the list when it has items, otherwise null. Unlike
 * the registration batch, Dispose does not call into the items; it only clears the list and drops
 * the array and header references.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using System;
    using System.Collections.Generic;

    using CallaBex.Batuz.Interfaces;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;


    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("28E0413A-5837-4395-AB1F-CD10EBFE960D")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.Agrupaciones_BajaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IAgrupaciones_BajaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Agrupaciones_BajaCom : IAgrupaciones_BajaCom
    {
        #region Private Members
            /// <summary>
            /// AddAgrupacionesBaja creates this list lazily, so it stays null while no removal has
            /// been added.
            /// </summary>
            private List<IAgrupacionBajaCom> _agrupacionesBajaList = null;
            private IAgrupacionBajaCom[] _agrupacionesBajaField;
        #endregion

        #region Public Methods
            public ICabeceraCom Cabecera { get; set;}
            public IAgrupacionBajaCom[] AgrupacionesBaja
            {
                get
                {
                    if (this._agrupacionesBajaField != null)
                        return this._agrupacionesBajaField;
                    else
                    {
                        // Falling back to the list builds a new array on every read. Two reads
                        // therefore return different instances, and writing into the result leaves
                        // the list unchanged.
                        if (this._agrupacionesBajaList != null && this._agrupacionesBajaList.Count > 0)
                            return this._agrupacionesBajaList.ToArray();
                        else
                            return this._agrupacionesBajaField;
                    }
                }
                set { this._agrupacionesBajaField = value; }
            }
            /// <summary>
            /// Items added here are hidden whenever the AgrupacionesBaja array has been assigned.
            /// </summary>
            public void AddAgrupacionesBaja(IAgrupacionBajaCom AgrupacionesBajaCom)
            {
                try
                {
                    if (this._agrupacionesBajaList == null)
                        this._agrupacionesBajaList = new List<IAgrupacionBajaCom>();

                    if (this._agrupacionesBajaList != null)
                        this._agrupacionesBajaList.Add(AgrupacionesBajaCom);
                }
                catch (Exception ex)
                {
                    // Any failure during the add is rethrown as a plain Exception: the fixed
                    // prefix followed by the original message.
                    throw new Exception("Error al añadir un Bien a la lista. " + ex.Message);
                }
            }
            public void Dispose()
            {
                try
                {
                    // Any exception in this block is swallowed, so Dispose never throws to the COM
                    // caller.
                    if (this._agrupacionesBajaList != null)
                    {
                        this._agrupacionesBajaList.Clear();
                        this._agrupacionesBajaList = null;
                    }                        

                    if (this._agrupacionesBajaField != null)
                        this._agrupacionesBajaField = null;

                    if (this.Cabecera != null)
                        this.Cabecera = null;
                }
                catch(Exception) { }
            }
        #endregion
    }
}
