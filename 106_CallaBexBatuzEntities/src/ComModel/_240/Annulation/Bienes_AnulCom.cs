/*
 * Gathers IAnulacionBienInversionCom entries under one ICabeceraCom header for COM clients.
 * Entries arrive either by assigning the whole Bienes array or by appending one at a time with
 * AddBienes. These two stores stay separate, and the getter reads the list only when no array was
 * assigned. Dispose disposes the header and empties both stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [System.Runtime.InteropServices.GuidAttribute("985B3AAD-64AA-4E4B-A6E6-450E7B391FDB"),
     System.Runtime.InteropServices.ComSourceInterfacesAttribute(typeof(IBienes_AnulCom)),
     System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None),
     System.Runtime.InteropServices.ProgIdAttribute("CallaBex_Batuz_240_Annulation.Bienes_AnulCom"),
     System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public class Bienes_AnulCom : IBienes_AnulCom
    {
        /// <summary>
        /// Filled by AddBienes and stays null until the first add.
        /// </summary>
        private List<IAnulacionBienInversionCom> _BienesList;

        #region IBienes_AnulCom Members

        public ICabeceraCom Cabecera
        {
            get;
            set;
        }

        private IAnulacionBienInversionCom[] _BienesField;

        public IAnulacionBienInversionCom[] Bienes
        {
            get
            {
                // An assigned array wins, even over later adds. For example, set a 1-item array
                // and then add 2 items: the getter still returns the 1 item.
                if ( _BienesField!= null ) return _BienesField;
                // ToArray builds a fresh copy on every read, so edits to the returned array never
                // reach the list.
                if (_BienesList != null && _BienesList.Count > 0) return _BienesList.ToArray();
                // Reached only when nothing was assigned and the list is null or empty, so the
                // result is null, not an empty array.
                return _BienesField;
            }
            set { _BienesField = value; }
        }

        public void AddBienes(IAnulacionBienInversionCom BienesCom)
        {
            try
            {
                if (_BienesList == null)
                {
                    _BienesList = new List<IAnulacionBienInversionCom>();
                }
                if (_BienesList != null)
                {
                    // Null items are accepted and kept.
                    _BienesList.Add(BienesCom);
                }
            }
            catch (Exception err)
            {
                // Only the caught exception's message is carried over; the exception itself is not
                // attached as the inner exception.
                throw new Exception("Error al añadir un Emitida a la lista. " + err.Message);
            }
        }

        public void Dispose()
        {
            if (Cabecera != null)
            {
                // The header is disposed before its reference is dropped. List items are only
                // removed, not disposed.
                Cabecera.Dispose();
                Cabecera = null;
            }
            if (_BienesList != null)
            {
                _BienesList.Clear();
                _BienesList = null;
            }
            if (_BienesField != null)
            {
                _BienesField = null;
            }
        }
        #endregion
    }
}
