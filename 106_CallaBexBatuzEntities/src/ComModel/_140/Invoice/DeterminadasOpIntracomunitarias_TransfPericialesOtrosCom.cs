/*
 * Collects a header and the intra-community transfer entries for COM clients.
 * AddTransferenciasPericialesOtros appends to a private list, and the
 * TransferenciasPericialesOtros setter stores a separate array. The getter returns the array if
 * one was set, otherwise a copy of a non-empty list, otherwise null. Dispose calls Dispose on each
 * entry in both stores and then releases everything. For a TransferenciaPericialOtroPFCom entry,
 * that Dispose drops its issuer, declared-party and detail references.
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
    /// ClassInterfaceType.None leaves COM clients to call members through the implemented
    /// interface. The Guid and ProgId are the identity clients register and create by, so they must
    /// stay stable.
    /// </summary>
    [ComVisible(true)]
    [Guid("1BEDD79C-5F44-45C6-9B71-07139FD4305F")]
    [ProgId("CallaBex_Batuz_140_Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))]
    public class DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom : IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom
    {
        #region CabeceraCom
        public ICabeceraCom Cabecera { get; set; }
        #endregion

        #region TransferenciasPericialesOtrosCom
        private List<ITransferenciaPericialOtroPFCom> _transferenciasPericialesOtrosList = null;
        private ITransferenciaPericialOtroPFCom[] _transferenciasPericialesOtrosField = null;
        public ITransferenciaPericialOtroPFCom[] TransferenciasPericialesOtros
        {
            //COM no deja sobrecargar get's o Set's, por eso de cada "List" hay que tener un array. (al hacer uso de este tipo "get;set;" prop.)
            //COM no sabe trabajar con Lists<T>
            get
            {
                // The assigned array takes priority; passing null to the setter lets the listed
                // entries show again.
                if (_transferenciasPericialesOtrosField != null)
                {
                    return _transferenciasPericialesOtrosField;
                }
                else if (_transferenciasPericialesOtrosList != null && _transferenciasPericialesOtrosList.Count > 0)
                {
                    // A new array is built on each read, so holding on to it does not track later
                    // additions.
                    return _transferenciasPericialesOtrosList.ToArray();
                }

                // Here the array is null and the list is missing or empty, so callers receive null
                // rather than an empty array.
                return _transferenciasPericialesOtrosField;
            }
            set
            {
                _transferenciasPericialesOtrosField = value;
            }
        }

        public void AddTransferenciasPericialesOtros(ITransferenciaPericialOtroPFCom TransferenciasPericialesOtrosCom)
        {
            try
            {
                if (_transferenciasPericialesOtrosList == null)
                {
                    // The list is created on the first add. Entries keep insertion order, and
                    // duplicate or null entries are stored as given.
                    _transferenciasPericialesOtrosList = new List<ITransferenciaPericialOtroPFCom>();
                }

                if (_transferenciasPericialesOtrosList != null)
                {
                    _transferenciasPericialesOtrosList.Add(TransferenciasPericialesOtrosCom);
                }
            }
            catch (Exception ex)
            {
                // Only the inner message text survives in the rethrown exception.
                throw new Exception("Error al añadir un TransferenciasPericialesOtros a la lista. " + ex.Message);
            }
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            try
            {
                if (_transferenciasPericialesOtrosList != null)
                {
                    // A null entry throws during this loop, and the silent catch then skips
                    // clearing the list, disposing the array and dropping the header.
                    foreach (ITransferenciaPericialOtroPFCom gasto in _transferenciasPericialesOtrosList)
                    {
                        gasto.Dispose();
                    }
                    _transferenciasPericialesOtrosList.Clear();
                    _transferenciasPericialesOtrosList = null;
                }
                if (_transferenciasPericialesOtrosField != null)
                {
                    foreach (ITransferenciaPericialOtroPFCom gasto in _transferenciasPericialesOtrosField)
                    {
                        // An object held in both stores is disposed twice.
                        gasto.Dispose();
                    }
                    _transferenciasPericialesOtrosField = null;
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
