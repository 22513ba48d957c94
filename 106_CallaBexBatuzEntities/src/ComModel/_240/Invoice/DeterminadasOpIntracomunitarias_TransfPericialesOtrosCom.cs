/*
 * Gathers TransferenciasPericialesOtros entries under a shared Cabecera for COM callers. Entries
 * come either one by one through AddTransferenciasPericialesOtros, which appends to a private
 * list, or as a whole array through the property setter. The getter returns the array when one is
 * set and otherwise a copy of the list. Dispose disposes every entry in both stores, then drops
 * them and the header.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
	using System;
	using System.Collections.Generic;

	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("F3549FF1-BA32-45F0-B7FD-238D198342CE")]
    [ProgId("CallaBex_Batuz_240_Invoice.DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom")]
    [ComSourceInterfaces(typeof(IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeterminadasOpIntracomunitarias_TransfPericialesOtrosCom : IDeterminadasOpIntracomunitarias_TransfPericialesOtrosCom
    {

		/// <summary>
		/// Created on the first Add call and null until then. The property setter never writes to
		/// it.
		/// </summary>
		private List<ITransferenciasPericialesOtrosCom> _TransferenciasPericialesOtrosList;
		private ITransferenciasPericialesOtrosCom[] _TransferenciasPericialesOtrosField;

		public ICabeceraCom Cabecera { get; set; }

		/// <summary>
		/// Example: three Add calls followed by a read give a new three-element array copied from
		/// the list, with a fresh copy on every read. Assigning a one-element array makes reads
		/// return that array, while the three listed entries stay in the list; assigning null makes
		/// the copy visible again. With nothing added or assigned, the result is null.
		/// </summary>
		public ITransferenciasPericialesOtrosCom[] TransferenciasPericialesOtros
		{
			get
			{
				if (_TransferenciasPericialesOtrosField != null)
				{
					return this._TransferenciasPericialesOtrosField;
				}
				if (this._TransferenciasPericialesOtrosList != null && this._TransferenciasPericialesOtrosList.Count > 0)
				{
					return this._TransferenciasPericialesOtrosList.ToArray();
				}
				return this._TransferenciasPericialesOtrosField;
			}
			set
			{
				this._TransferenciasPericialesOtrosField = value;
			}
		}

		/// <summary>
		/// Metodo para añadir los TransferenciasPericialesOtros a la lista
		/// </summary>
		/// <param name="TransferenciasPericialesOtrosCom">Interface con los datos de los TransferenciasPericialesOtros</param>
		public void AddTransferenciasPericialesOtros(ITransferenciasPericialesOtrosCom TransferenciasPericialesOtrosCom)
		{
			try
			{
				if (this._TransferenciasPericialesOtrosList == null)
				{
					this._TransferenciasPericialesOtrosList = new List<ITransferenciasPericialesOtrosCom>();
				}

				if (this._TransferenciasPericialesOtrosList != null)
				{
					this._TransferenciasPericialesOtrosList.Add(TransferenciasPericialesOtrosCom);
				}
			}
			catch (Exception ex)
			{
				// Any failure is rethrown as a new plain Exception carrying the Spanish prefix
				// plus the original message. The original exception object is not attached.
				throw new Exception("Error al añadir un TransferenciasPericialesOtros a la lista. " + ex.Message);
			}
		}

		/// <summary>
		/// Dispose
		/// </summary>
		/// <remarks>
		/// Limpia de memoria los objetos creados en esta clase
		/// </remarks>
		public void Dispose()
        {
            // Entries are disposed before their store is cleared. An exception from any step, such
            // as a null entry, is caught and discarded, and the remaining steps are skipped.
            try
            {
                if (_TransferenciasPericialesOtrosList != null)
                {
                    foreach (var transferenciasPericialesOtros in _TransferenciasPericialesOtrosList)
                    {
                        transferenciasPericialesOtros.Dispose();
                    }
                    _TransferenciasPericialesOtrosList.Clear();
                    _TransferenciasPericialesOtrosList = null;
                }

                if (_TransferenciasPericialesOtrosField != null)
                {
                    foreach (var transferenciasPericialesOtros in _TransferenciasPericialesOtrosField)
                    {
                        transferenciasPericialesOtros.Dispose();
                    }
                    _TransferenciasPericialesOtrosField = null;
                }

                if (Cabecera != null)
                {
                    Cabecera = null;
                }
            }
            catch (Exception ex)
            {
            }
        }
    }
}
