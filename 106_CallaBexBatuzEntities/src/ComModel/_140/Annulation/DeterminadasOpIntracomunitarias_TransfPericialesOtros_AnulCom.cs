/*
 * Keeps Cabecera plus a set of TransferenciasPericialesOtros annulment entries. COM callers fill
 * the set either by assigning an array or by calling AddTransferenciasPericialesOtros once per
 * entry. Reads of the property resolve the two stores with the array taking priority, and Dispose
 * releases the entries from both stores before clearing Cabecera.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes members to COM only through the implemented interface. The
    /// fixed Guid and ProgId are how clients locate the class, so they must not change.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("D35F6D0E-05E7-417D-BB14-BE85F0704410"), ProgId("CallaBex_Batuz_140_Annulation.DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom"), ComSourceInterfaces(typeof(IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom)), ComVisible(true)]
    public class DeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom : IDeterminadasOpIntracomunitarias_TransfPericialesOtros_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        public IAnulacionTransferenciaPericialOtroCom[] TransferenciasPericialesOtros
        {
            get
            {
                // A non-null array, even an empty one, is returned as it is, so assigning a
                // zero-length array hides every added entry.
                if (this._transferenciasPericialesOtrosField != null)
                {
                    return this._transferenciasPericialesOtrosField;
                }
                // The Count check makes an empty list fall through to the final return, giving
                // null.
                if ((this._transferenciasPericialesOtrosList != null) && (this._transferenciasPericialesOtrosList.Count > 0))
                {
                    return this._transferenciasPericialesOtrosList.ToArray();
                }
                return this._transferenciasPericialesOtrosField;
            }
            set
            {
                this._transferenciasPericialesOtrosField = value;
            }
        }

        public void AddTransferenciasPericialesOtros(IAnulacionTransferenciaPericialOtroCom TransferenciasPericialesOtrosCom)
        {
            try
            {
                if (this._transferenciasPericialesOtrosList == null)
                {
                    this._transferenciasPericialesOtrosList = new List<IAnulacionTransferenciaPericialOtroCom>();
                }
                if (this._transferenciasPericialesOtrosList != null)
                {
                    this._transferenciasPericialesOtrosList.Add(TransferenciasPericialesOtrosCom);
                }
            }
            catch (Exception exception)
            {
                // The thrown Exception carries only the inner message text.
                throw new Exception("Error al añadir un TransferenciasPericialesOtros a la lista. " + exception.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                IAnulacionTransferenciaPericialOtroCom[] transferenciasPericialesOtrosField;
                // List entries are disposed first and the list is emptied before the array is
                // handled; an empty catch then hides any failure from callers.
                if (this._transferenciasPericialesOtrosList != null)
                {
                    using (List<IAnulacionTransferenciaPericialOtroCom>.Enumerator enumerator = this._transferenciasPericialesOtrosList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.Dispose();
                        }
                    }
                    this._transferenciasPericialesOtrosList.Clear();
                    this._transferenciasPericialesOtrosList = null;
                }
                if (this._transferenciasPericialesOtrosField != null)
                {
                    transferenciasPericialesOtrosField = this._transferenciasPericialesOtrosField;
                    for (int i = 0; i < transferenciasPericialesOtrosField.Length; i++)
                    {
                        // A null slot in the array throws here, which the empty catch absorbs,
                        // leaving this field and Cabecera set.
                        transferenciasPericialesOtrosField[i].Dispose();
                    }
                    this._transferenciasPericialesOtrosField = null;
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

        /// <summary>
        /// Set only by the property setter, and takes priority over the list when non-null.
        /// </summary>
        private IAnulacionTransferenciaPericialOtroCom[] _transferenciasPericialesOtrosField;
        /// <summary>
        /// Filled only by AddTransferenciasPericialesOtros.
        /// </summary>
        private List<IAnulacionTransferenciaPericialOtroCom> _transferenciasPericialesOtrosList;
    }
}
