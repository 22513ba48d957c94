/*
 * Bundles a header with the annual-regularization asset entries exposed to COM.
 * AddBienRegularizacionAnual grows a private list one entry at a time, and the
 * BienesRegularizacionAnual setter replaces a separate array. Reading the property returns that
 * array when it is set, otherwise a copy of a non-empty list, otherwise null. Dispose clears and
 * drops both stores and the header, and it does not dispose the entries.
 */
using AutoMapper;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
using CallaBex.Batuz.Interfaces140.Entities.ComModel.Invoice;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.Batuz.Entities.ComModel._140.Invoice
{
    /// <summary>
    /// ClassInterfaceType.None leaves COM clients to call members through
    /// IBienes_RegularizacionCom. The Guid and ProgId must stay stable for clients that are already
    /// registered.
    /// </summary>
    [ComVisible(true)]
    [Guid("5BA2407A-54E9-4DF7-BA5E-2B1FFE970089")]
    [ProgId("CallaBex_Batuz_140_Invoice.Bienes_RegularizacionCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IBienes_RegularizacionCom))]
    public class Bienes_RegularizacionCom : IBienes_RegularizacionCom
    {
        #region CabeceraCom
        public ICabeceraCom Cabecera { get; set; }
        #endregion

        #region Bienes
        private List<IBienRegularizacionAnualCom> _bienesRegularizacionAnualList = null;
        private IBienRegularizacionAnualCom[] _bienesRegularizacionAnualField = null;
        public IBienRegularizacionAnualCom[] BienesRegularizacionAnual
        {
            //COM no deja sobrecargar get's o Set's, por eso de cada "List" hay que tener un array. (al hacer uso de este tipo "get;set;" prop.)
            //COM no sabe trabajar con Lists<T>
            get
            {
                // Example: after two Add calls and no setter call, this test fails and the next
                // branch returns a two-element copy. Once the setter receives an array, the list
                // is ignored.
                if (_bienesRegularizacionAnualField != null)
                {
                    return _bienesRegularizacionAnualField;
                }
                else if (_bienesRegularizacionAnualList != null && _bienesRegularizacionAnualList.Count > 0)
                {
                    // Each read yields a fresh array, so changes made to it are lost on the next
                    // read.
                    return _bienesRegularizacionAnualList.ToArray();
                }

                // Both stores are empty here, so the result is null.
                return _bienesRegularizacionAnualField;
            }
            set
            {
                _bienesRegularizacionAnualField = value;
            }
        }

        public void AddBienRegularizacionAnual(IBienRegularizacionAnualCom BienesRegularizacionAnualCom)
        {
            try
            {
                if (_bienesRegularizacionAnualList == null)
                {
                    // The list is created on the first add. Duplicate and null entries are kept as
                    // given.
                    _bienesRegularizacionAnualList = new List<IBienRegularizacionAnualCom>();
                }

                if (_bienesRegularizacionAnualList != null)
                {
                    _bienesRegularizacionAnualList.Add(BienesRegularizacionAnualCom);
                }
            }
            catch (Exception ex)
            {
                // The new exception keeps only the message text of the one caught.
                throw new Exception("Error al añadir un BienRegularizacionAnual a la lista. " + ex.Message);
            }
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            try
            {
                // Any exception in these steps is swallowed by the empty catch below, so Dispose
                // never reports failure.
                if (_bienesRegularizacionAnualList != null)
                {
                    _bienesRegularizacionAnualList.Clear();
                    _bienesRegularizacionAnualList = null;
                }
                if (_bienesRegularizacionAnualField != null)
                {
                    _bienesRegularizacionAnualField = null;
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
