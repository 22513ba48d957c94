/*
 * Holds a batch of grouping registrations under one header, Cabecera. Groupings arrive either as a
 * whole array through AgrupacionesAlta or one at a time through AddAgrupacionesAlta, which fills a
 * list created on first use. Reading the property returns the array when one is set and otherwise
 * a copy of the list. Dispose cascades: it calls Dispose on each grouping in both stores before
 * dropping them and the header, so each grouping also releases its own goods.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
    using System;
    using System.Collections.Generic;

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.Guid("643A2110-4878-447F-B6D2-2A716FB29A37")]
    [System.Runtime.InteropServices.ProgId("CallaBex_Batuz_140_Invoice.Agrupaciones_AltaCom")]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IAgrupaciones_AltaCom))]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class Agrupaciones_AltaCom : IAgrupaciones_AltaCom
    {
        #region Private Members
            /// <summary>
            /// AddAgrupacionesAlta creates this list on its first call, so it is null until then.
            /// </summary>
            private List<IAgrupacionAltaCom> _agrupacionesAltaList = null;
            private IAgrupacionAltaCom[] _agrupacionesAltaField;
        #endregion

        #region Public Methods
            public ICabeceraCom Cabecera { get; set;}
            public IAgrupacionAltaCom[] AgrupacionesAlta
            {
                get
                {
                    // This follows the same precedence as the goods collections, where an assigned
                    // array hides added items. Example: add two groupings, then set the property
                    // to a one-element array; reads return that single element until the array is
                    // reset to null.
                    if (this._agrupacionesAltaField != null)
                        return this._agrupacionesAltaField;
                    else
                    {
                        if (this._agrupacionesAltaList != null && this._agrupacionesAltaList.Count > 0)
                            return this._agrupacionesAltaList.ToArray();
                        else
                            return this._agrupacionesAltaField;
                    }
                }
                set { this._agrupacionesAltaField = value; }
            }
            /// <summary>
            /// The argument is appended as given, and groupings added this way are visible only
            /// while no array is assigned.
            /// </summary>
            public void AddAgrupacionesAlta(IAgrupacionAltaCom AgrupacionesAltaCom)
            {
                try
                {
                    if (this._agrupacionesAltaList == null)
                        this._agrupacionesAltaList = new List<IAgrupacionAltaCom>();

                    if (this._agrupacionesAltaList != null)
                        this._agrupacionesAltaList.Add(AgrupacionesAltaCom);
                }
                catch (Exception ex)
                {
                    throw new Exception("Error al añadir un Bien a la lista. " + ex.Message);
                }
            }
            public void Dispose()
            {
                try
                {
                    if (this._agrupacionesAltaList != null)
                    {
                        // A grouping held in both the list and the array is disposed twice. The
                        // second call does nothing, because AgrupacionAltaCom.Dispose only nulls
                        // references it finds non-null.
                        foreach (IAgrupacionAltaCom poAgrupacionesAltaCom in this._agrupacionesAltaList)
                            poAgrupacionesAltaCom.Dispose();

                        this._agrupacionesAltaList.Clear();
                        this._agrupacionesAltaList = null;
                    }

                    if (this._agrupacionesAltaField != null)
                    {
                        foreach (IAgrupacionAltaCom poAgrupacionesAltaCom in this._agrupacionesAltaField)
                            poAgrupacionesAltaCom.Dispose();

                        this._agrupacionesAltaField = null;
                    }

                    // The header is released here but not disposed.
                    if (this.Cabecera != null)
                        this.Cabecera = null;
                }
                catch(Exception) { }
            }
        #endregion
    }
}
