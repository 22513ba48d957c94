/*
 * Gathers annulation entries for insurance operations under one header for COM clients. Entries
 * come either from a whole array set through OperacionesSeguros or one by one through
 * AddOperacionesSeguros into a private list. Reading the property returns the assigned array if
 * present, otherwise a copy of the list. Dispose disposes the header and clears both stores.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using CallaBex.Batuz.Interfaces.Entities;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Annulation;
using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;

namespace CallaBex.Batuz.Entities.ComModel._240.Annulation
{
    [Guid("BB1F7AA0-FA8D-491D-928D-DC4E661FEF23")]
    [ComSourceInterfaces(typeof(IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [ProgId("CallaBex_Batuz_240_Annulation.OtraInfoTrascTributaria_OperacionesSeguros_AnulCom")]
    public class OtraInfoTrascTributaria_OperacionesSeguros_AnulCom : IOtraInfoTrascTributaria_OperacionesSeguros_AnulCom
    {
        /// <summary>
        /// Created lazily on the first add; it stays null if entries only come through the setter.
        /// </summary>
        private List<IAnulacionOperacionSeguroCom> _OperacionSeguroList;

        /// <summary>
        /// Header shared by all entries; disposed in Dispose.
        /// </summary>
        public ICabeceraCom Cabecera { get; set; }

        private IAnulacionOperacionSeguroCom[] _OperacionSeguroField;
        public IAnulacionOperacionSeguroCom[] OperacionesSeguros
        {
            get
            {
                // Precedence rule: once a non-null array is set, added entries are ignored by the
                // getter until it is set to null.
                if (_OperacionSeguroField != null)
                {
                    return _OperacionSeguroField;
                }

                // Each read copies the list, e.g. three added entries yield a new three-element
                // array every call.
                if (_OperacionSeguroList != null && _OperacionSeguroList.Count > 0)
                {
                    return _OperacionSeguroList.ToArray();
                }

                // With no array and an empty or absent list, null is returned.
                return _OperacionSeguroField;
            }

            set
            {
                _OperacionSeguroField = value;
            }
        }

        /// <summary>
        /// Appends in call order; duplicates and nulls are kept as given.
        /// </summary>
        public void AddOperacionesSeguros(IAnulacionOperacionSeguroCom OperacionesSegurosCom)
        {
            try
            {
                if (_OperacionSeguroList == null)
                {
                    _OperacionSeguroList = new List<IAnulacionOperacionSeguroCom>();
                }

                if (_OperacionSeguroList != null) _OperacionSeguroList.Add(OperacionesSegurosCom);
            }
            catch (Exception ex)
            {
                // Wraps the failure in a new Exception whose message is the prefix plus the
                // original message.
                throw new Exception("Error al añadir un Emitida a la lista. " + ex.Message);
            }

        }

        public void Dispose()
        {
            if (Cabecera != null)
            {
                // Disposes the header before clearing the entry stores.
                Cabecera.Dispose();
                Cabecera = null;
            }
            if (_OperacionSeguroList != null)
            {
                // The list is emptied and dropped; the contained entries are not disposed.
                _OperacionSeguroList.Clear();
                _OperacionSeguroList = null;
            }
            if (_OperacionSeguroField != null)
            {
                _OperacionSeguroField = null;
            }

        }
    }
}
