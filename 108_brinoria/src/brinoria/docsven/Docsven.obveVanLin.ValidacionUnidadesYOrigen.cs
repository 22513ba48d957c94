/*
 * Validates a new unit count for a sales document line: it refuses going below units already
 * served, zeroing units while boxes are set in single-box mode, and changes that the origin line
 * check rejects. Each refusal shows a stop message through the owning document.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;

namespace brinoria.docsven
{
	public partial class Docsven
	{
		public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
		{
			private bool _InfraccionDeUnidadesServidas(decimal nuevoValor)
			{
				// Checked only when served units are nonzero: it blocks a sign change or a smaller
				// magnitude, so with 5 served, 3 or -5 is blocked and 6 passes.
				if (decimal.Zero.CompareTo(_Servidas) != 0 && ((decimal.Zero.CompareTo(_Servidas) != decimal.Zero.CompareTo(nuevoValor)) | (Math.Abs(nuevoValor).CompareTo(Math.Abs(_Servidas)) < 0)))
				{
					_oDocVentaRef._MessageBox("No se pueden modificar las unidades por debajo de las ya servidas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
					return true;
				}
				return false;
			}

			protected bool _ExisteLineaOrigen(decimal tnUnidades, bool tlOrigenUnidades = false, decimal tnUnidadesOld = 0m)
			{
				if (string.IsNullOrWhiteSpace(_Doc_Num) || provieneDeUnServicio())
				{
					return false;
				}
				// An add-on returning true here skips the origin check.
				if (_Addons_ExisteLineaOrigen(TipoExecute.Before))
				{
					return false;
				}
				DataTable dataTable = new DataTable();
				// Returns true (rejected) only when origin rows are found and the unit change
				// fails validation; the table is disposed either way.
				if (_Buscar_Document_Origen_Filtrado_Por_Linea(ref dataTable) && !ValidacionModificacionUnidades(tlOrigenUnidades, tnUnidadesOld, tnUnidades, dataTable))
				{
					FUNCTIONS._DisposeDatatable(ref dataTable);
					return true;
				}
				FUNCTIONS._DisposeDatatable(ref dataTable);
				_Addons_ExisteLineaOrigen(TipoExecute.After);
				return false;
			}

			private bool ValidacionArticuloCaja(decimal tnUnidades)
			{
				if (_oDocVentaRef._lModUnicaja && !_lTraspasando && _Cajas != decimal.Zero && tnUnidades == decimal.Zero)
				{
					_oDocVentaRef._MessageBox("No es posible dejar las unidades a 0 cuando hay cajas indicadas.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
					return false;
				}
				return true;
			}

			private bool provieneDeUnServicio()
			{
				if (!string.IsNullOrWhiteSpace(_Doc_Num))
				{
					// A line whose _Doc is 7 counts as coming from a service, so it skips origin
					// validation.
					return _Doc == 7;
				}
				return false;
			}
		}
	}
}
