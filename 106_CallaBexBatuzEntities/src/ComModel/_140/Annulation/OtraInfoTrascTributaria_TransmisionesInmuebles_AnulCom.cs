/*
 * Gathers COM-visible items under a header reference, accepting them either as one assigned array
 * or one by one through the Add method. Reading the property favours the assigned array and
 * otherwise copies the added items into a new array. Dispose disposes the items in both stores,
 * empties and drops the list, and finally releases the header.
 */
using System;
using System.Collections.Generic;
using CallaBex.Batuz.Entities.ComModel._140.Common;
using CallaBex.Batuz.Entities.XSDGenerated._140.Annulation.V1_0_0;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Entities.ComModel._140.Annulation;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    [Guid("1B1225C9-81D6-48E8-80CA-073E64B5927D")]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_140_Annulation.OtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom")]
    [ComSourceInterfaces(typeof(IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class OtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom : IOtraInfoTrascTributaria_TransmisionesInmuebles_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        /// <summary>
        /// Created lazily on the first Add call and never touched by the property setter.
        /// </summary>
        private List<IAnulacionTransmisionInmuebleCom> _AddtransmisionesInmueblesList;
        /// <summary>
        /// Backing store of the property setter; once non-null, the getter returns it and ignores
        /// the list.
        /// </summary>
        private IAnulacionTransmisionInmuebleCom[] _AddtransmisionesInmueblesField;

        public IAnulacionTransmisionInmuebleCom[] TransmisionesInmuebles
        {
            get
            {
                if (_AddtransmisionesInmueblesField != null)
                {
                    return _AddtransmisionesInmueblesField;
                }
                else if (_AddtransmisionesInmueblesList != null && _AddtransmisionesInmueblesList.Count > 0)
                {
                    // Each read builds a new array from the list; for example, three adds give a
                    // three-element array that is detached from the list.
                    return _AddtransmisionesInmueblesList.ToArray();
                }
                // With no assigned array and no added items this yields null, never an empty
                // array.
                return _AddtransmisionesInmueblesField;
            }
            set { _AddtransmisionesInmueblesField = value; }
        }

        public void AddTransmisionesInmuebles(IAnulacionTransmisionInmuebleCom TransmisionesInmueblesCom)
        {
            try
            {
                if (_AddtransmisionesInmueblesList == null)
                {
                    _AddtransmisionesInmueblesList = new List<IAnulacionTransmisionInmuebleCom>();
                }
                if (_AddtransmisionesInmueblesList != null)
                    _AddtransmisionesInmueblesList.Add(TransmisionesInmueblesCom);
            }
            catch (Exception ex)
            {
                // Wraps any failure in a new plain Exception carrying only the inner message text.
                throw new Exception("Error al añadir un Cobros a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Metodo para liberar los recursos
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._AddtransmisionesInmueblesList != null)
                {
                    foreach (IAnulacionTransmisionInmuebleCom item in this._AddtransmisionesInmueblesList)
                    {
                        // Throws for a null entry, and the empty catch then leaves the array and
                        // header steps undone.
                        item.Dispose();
                    }
                    this._AddtransmisionesInmueblesList.Clear();
                    this._AddtransmisionesInmueblesList = null;
                }
                // Items are disposed here even when the getter was already ignoring the list, so
                // both stores are cleaned.
                if (this._AddtransmisionesInmueblesField != null)
                {
                    foreach (IAnulacionTransmisionInmuebleCom item in this._AddtransmisionesInmueblesField)
                    {
                        item.Dispose();
                    }
                    this._AddtransmisionesInmueblesField = null;
                }
                // Only the reference is cleared; the header object is not disposed by this class.
                if (this.Cabecera != null)
                    this.Cabecera = null;
            }
            catch (Exception)
            {
            }
        }
    }
}
