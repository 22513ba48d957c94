/*
 * Gathers VentasEnConsigna entries under a shared Cabecera for COM callers. AddVentasEnConsigna
 * appends entries one at a time to a private list, while the property setter stores a whole array.
 * The getter returns that array when it is set and otherwise a copy of the list. Dispose calls
 * Dispose on every entry in both stores, then drops both stores and the header.
 */
namespace CallaBex.Batuz.Entities.ComModel._240.Invoice
{
	using System;
	using System.Collections.Generic;

	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Common;
	using CallaBex.Batuz.Interfaces240.Entities.ComModel.Invoice;
	using System.Runtime.InteropServices;

	[ComVisible(true)]
	[Guid("FC53E822-B9D4-4415-B620-E0E935896FCE")]
    [ProgId("CallaBex_Batuz_240_Invoice.DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom")]
    [ComSourceInterfaces(typeof(IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom : IDeterminadasOpIntracomunitarias_VentasBienesEnConsignaCom
    {

		/// <summary>
		/// Created lazily by the first AddVentasEnConsigna call; the setter never touches it.
		/// </summary>
		private List<IVentaBienEnConsignaPJCom> _VentasEnConsignaList;
		private IVentaBienEnConsignaPJCom[] _VentasEnConsignaField;

		public ICabeceraCom Cabecera { get; set; }

		/// <summary>
		/// Example: after two Add calls, a read returns a new two-element array, so edits to it
		/// leave the list unchanged. After an array is assigned, that array wins even if the list
		/// is longer. With neither store filled, the getter returns null.
		/// </summary>
		public IVentaBienEnConsignaPJCom[] VentasEnConsigna
		{
			get
			{
				if (_VentasEnConsignaField != null)
				{
					return this._VentasEnConsignaField;
				}
				if (this._VentasEnConsignaList != null && this._VentasEnConsignaList.Count > 0)
				{
					return this._VentasEnConsignaList.ToArray();
				}
				return this._VentasEnConsignaField;
			}
			set
			{
				this._VentasEnConsignaField = value;
			}
		}

		/// <summary>
		/// Metodo para añadir las VentasEnConsigna a la lista
		/// </summary>
		/// <param name="VentasEnConsignaCom">Interface con los datos de las VentasEnConsigna</param>
		public void AddVentasEnConsigna(IVentaBienEnConsignaPJCom VentasEnConsignaCom)
		{
			try
			{
				if (this._VentasEnConsignaList == null)
				{
					this._VentasEnConsignaList = new List<IVentaBienEnConsignaPJCom>();
				}

				if (this._VentasEnConsignaList != null)
				{
					this._VentasEnConsignaList.Add(VentasEnConsignaCom);
				}
			}
			catch (Exception ex)
			{
				// A null argument is stored without error. Any failure is rethrown as a plain
				// Exception whose message joins the fixed prefix and the original message.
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
            // Any exception, for example from a null entry, is caught and discarded, and cleanup
            // stops at that point.
            try
            {
                if (_VentasEnConsignaList != null)
                {
                    foreach (var VentasEnConsigna in _VentasEnConsignaList)
                    {
                        VentasEnConsigna.Dispose();
                    }
                    _VentasEnConsignaList.Clear();
                    _VentasEnConsignaList = null;
                }

                if (_VentasEnConsignaField != null)
                {
                    foreach (var VentasEnConsigna in _VentasEnConsignaField)
                    {
                        VentasEnConsigna.Dispose();
                    }
                    _VentasEnConsignaField = null;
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
