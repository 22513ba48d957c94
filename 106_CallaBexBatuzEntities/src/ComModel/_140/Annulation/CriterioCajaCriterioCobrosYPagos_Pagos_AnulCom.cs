/*
 * Holds Pagos annulment entries and their Cabecera. Entries arrive either as an array assigned to
 * Pagos or one by one through AddPagos. The getter reports the array when it is set and otherwise
 * a copy of the list, and Dispose tears down both stores.
 */
namespace CallaBex.Batuz.Entities.ComModel._140.Annulation
{
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Annulation;
    using CallaBex.Batuz.Interfaces140.Entities.ComModel.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("C0FAC1C0-98E0-4646-AE69-6B4BF95CF53B"), ProgId("CallaBex_Batuz_140_Annulation.CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom"), ComSourceInterfaces(typeof(ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom)), ComVisible(true)]
    public class CriterioCajaCriterioCobrosYPagos_Pagos_AnulCom : ICriterioCajaCriterioCobrosYPagos_Pagos_AnulCom
    {
        public ICabeceraCom Cabecera { get; set; }

        public IAnulacionCriterioCajaPagoPFCom[] Pagos
        {
            get
            {
                if (this._pagosField != null)
                {
                    // Once the setter has stored a non-null array, anything appended with AddPagos
                    // stays in the list but is not returned.
                    return this._pagosField;
                }
                if ((this._pagosList != null) && (this._pagosList.Count > 0))
                {
                    // ToArray yields a fresh snapshot, so three adds give a three-element array
                    // that later adds do not update.
                    return this._pagosList.ToArray();
                }
                // A null array plus a null or empty list returns null.
                return this._pagosField;
            }
            set
            {
                this._pagosField = value;
            }
        }

        public void AddPagos(IAnulacionCriterioCajaPagoPFCom PagosCom)
        {
            try
            {
                if (this._pagosList == null)
                {
                    // Created lazily on the first add, so an object with no adds keeps the list
                    // null and Dispose skips that branch.
                    this._pagosList = new List<IAnulacionCriterioCajaPagoPFCom>();
                }
                if (this._pagosList != null)
                {
                    this._pagosList.Add(PagosCom);
                }
            }
            catch (Exception exception)
            {
                throw new Exception("Error al añadir un Pago a la lista. " + exception.Message);
            }
        }

        public void Dispose()
        {
            // The single try wraps all cleanup; a failing entry Dispose skips the rest, including
            // the array and Cabecera, with no error raised.
            try
            {
                IAnulacionCriterioCajaPagoPFCom[] pagosField;
                if (this._pagosList != null)
                {
                    using (List<IAnulacionCriterioCajaPagoPFCom>.Enumerator enumerator = this._pagosList.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            enumerator.Current.Dispose();
                        }
                    }
                    this._pagosList.Clear();
                    this._pagosList = null;
                }
                if (this._pagosField != null)
                {
                    pagosField = this._pagosField;
                    for (int i = 0; i < pagosField.Length; i++)
                    {
                        // An object present in both the list and the array gets Dispose called
                        // twice.
                        pagosField[i].Dispose();
                    }
                    this._pagosField = null;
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

        private IAnulacionCriterioCajaPagoPFCom[] _pagosField;
        private List<IAnulacionCriterioCajaPagoPFCom> _pagosList;
    }
}
