/*
 * Groups a header with a set of improved-asset entries for COM clients. Entries arrive in one of
 * two ways: AddBienesMejora appends to a private list, and the BienesMejora setter stores a whole
 * array. The getter prefers the array and falls back to a copy of the list only when no array is
 * set. Dispose drops the list, the array and the header, but it does not dispose the entries.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces140.Entities.ComModel;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    /// <summary>
    /// Guid and ProgId are the identity COM clients create this class by, so changing either breaks
    /// existing registrations. ClassInterfaceType.None means members are reached through the
    /// implemented interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("D23FB688-F2BE-4A16-A642-E6F67C87DF6A")]
    [ProgId("CallaBex_Batuz_140_Invoice.Bienes_MejoraCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IBienes_MejoraCom))]
    public class Bienes_MejoraCom : IBienes_MejoraCom
    {
        #region CabeceraCom
        public ICabeceraCom Cabecera { get; set; }
        #endregion

        #region Bienes
        private List<IBienMejoraCom> _bienesMejoraList = null;
        private IBienMejoraCom[] _bienesMejoraField = null;
        public IBienMejoraCom[] BienesMejora
        {
            //COM no deja sobrecargar get's o Set's, por eso de cada "List" hay que tener un array. (al hacer uso de este tipo "get;set;" prop.)
            //COM no sabe trabajar con Lists<T>
            get
            {
                // A non-null array wins, so items added through AddBienesMejora stay hidden until
                // the setter is given null.
                if (_bienesMejoraField != null)
                {
                    return _bienesMejoraField;
                }
                else if (_bienesMejoraList != null && _bienesMejoraList.Count > 0)
                {
                    // ToArray builds a new array on every read, so writing into the returned array
                    // does not change the list.
                    return _bienesMejoraList.ToArray();
                }

                // This is reached only when the array is null and the list is null or empty, so it
                // returns null, never an empty array.
                return _bienesMejoraField;
            }
            set
            {
                _bienesMejoraField = value;
            }
        }

        public void AddBienesMejora(IBienMejoraCom BienesMejoraCom)
        {
            try
            {
                if (_bienesMejoraList == null)
                {
                    // The list is created on the first call, and entries keep their insertion
                    // order. A null argument is stored like any other entry.
                    _bienesMejoraList = new List<IBienMejoraCom>();
                }

                if (_bienesMejoraList != null)
                {
                    _bienesMejoraList.Add(BienesMejoraCom);
                }
            }
            catch (Exception ex)
            {
                // Only the caught exception's message text is carried into the new exception.
                throw new Exception("Error al añadir un Bien a la lista. " + ex.Message);
            }
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            try
            {
                if (_bienesMejoraList != null)
                {
                    _bienesMejoraList.Clear();
                    _bienesMejoraList = null;
                }
                if (_bienesMejoraField != null)
                {
                    _bienesMejoraField = null;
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
