/*
 * Collects investment-good entries under a shared Cabecera for COM callers. Entries arrive one at
 * a time through AddBienes, which appends to a private list, or all at once through the Bienes
 * setter, which stores an array. The Bienes getter prefers that array and falls back to a copy of
 * the list. Dispose disposes every entry in both stores, then drops the list, the array and the
 * header.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
	using System;
	using System.Collections.Generic;

	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("8E44B21A-5C78-4043-9B7A-8510E97D2C20")]
    [ProgId("CallaBex_Batuz_240_Invoice.BienesCom")]
    [ComSourceInterfaces(typeof(IBienesCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class BienesCom : IBienesCom
    {

		/// <summary>
		/// Filled only by AddBienes, which creates it on the first call; it stays null until then.
		/// </summary>
		private List<IBienInversionCom> _bienesList;
		private IBienInversionCom[] _bienesField;

		public ICabeceraCom Cabecera { get; set; }

		/// <summary>
		/// Example: after two AddBienes calls and no setter call, each read returns a new
		/// two-element array copied from the list, so changing that array leaves the list as it
		/// was. Once a non-null array is assigned, reads return that array and the listed entries
		/// are no longer visible here; assigning null shows them again. With neither store filled,
		/// the getter returns null, not an empty array.
		/// </summary>
		public IBienInversionCom[] Bienes
		{
			get
			{
				if (_bienesField != null)
				{
					return this._bienesField;
				}
				if (this._bienesList != null && this._bienesList.Count > 0)
				{
					return this._bienesList.ToArray();
				}
				return this._bienesField;
			}
			set
			{
				this._bienesField = value;
			}
		}

		/// <summary>
		/// Metodo para añadir los bienes a la lista
		/// </summary>
		/// <param name="bienesCom">Interface con los datos de los bienes</param>
		public void AddBienes(IBienInversionCom bienesCom)
		{
			// A null argument is stored as is. Any failure is rethrown as a plain Exception whose
			// message is the Spanish prefix followed by the original message.
			try
			{
				if (this._bienesList == null)
				{
					this._bienesList = new List<IBienInversionCom>();
				}

				if (this._bienesList != null)
				{
					this._bienesList.Add(bienesCom);
				}
			}
			catch (Exception ex)
			{
				throw new Exception("Error al añadir  bienes a la lista. " + ex.Message);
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
            try
            {
                if (_bienesList != null)
                {
                    foreach (var bienes in _bienesList)
                    {
                        // A null entry throws here, and the catch below then skips the remaining
                        // entries and the header.
                        bienes.Dispose();
                    }
                    _bienesList.Clear();
                    _bienesList = null;
                }

                if (_bienesField != null)
                {
                    foreach (var bienes in _bienesField)
                    {
                        bienes.Dispose();
                    }
                    _bienesField = null;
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
