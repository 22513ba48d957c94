/*
 * Validates the lot allocation on accept and saves it through _GrabarLotes only when the lot lines
 * agree with the document line or the user confirms a mismatch. Checks run in a fixed order: load
 * the weight-only flag, reject coded-less rows holding units, limit production delivery notes to
 * one lot, then compare unit and weight totals against the document. Every rejection shows a
 * message, sets DialogResult to None so the form stays open, and returns; a successful save leaves
 * DialogResult untouched.
 */
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.lote.Clases;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using System;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.lote.Forms
{
	public partial class frmAsignacionLotes : FormSatelite
	{
		private void btDocAceptar1_Click(System.Object sender, System.EventArgs e)
		{
			// Weight-only articles skip the unit and weight equality checks below, so only the
			// zero-units-with-weight rule can stop them.
			_lSoloPeso = Convert.ToBoolean(DB.SQLValor("ARTLOT", "ARTICULO", _LinVenDetLotes._Lineas._Articulo, "SOLOPESO", "LOTES"));

			foreach (DataGridViewRow row in ewgridLotes._Grid.Rows)
			{
				// A blank code is tolerated only on rows with zero units, which lets empty rows
				// pass.
				if (String.IsNullOrWhiteSpace(row.Cells[NomColsLotes._Codigo.ToString()].Value.ToString()))
				{
					if (Convert.ToDecimal(row.Cells[NomColsLotes._Unidades.ToString()].Value) != 0)
					{
						_MessageBox("Existen registros donde no se ha informado el código de " + _oLotesConfig._Definicion.Trim() + ".", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
						DialogResult = DialogResult.None;
						return;
					}
				}
			}

			// Production delivery notes take exactly one code; a second entry is allowed only when
			// blank, e.g. [A, ""] passes while [A, B] is rejected.
			if ((_oLinVenDetLotes._Lineas != null) && (_oLinVenDetLotes._Lineas is AlbaranProduccion) && (_LinVenDetLotes._lisCodigos.Count != 1))
			{
				if (!((_LinVenDetLotes._lisCodigos.Count == 2) && (String.IsNullOrWhiteSpace(_LinVenDetLotes._lisCodigos[1]._Codigo))))
				{
					_MessageBox("Sólo se puede indicar un único " + _oLotesConfig._Definicion.ToLower() + " a producir por albarán de producción.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
					DialogResult = DialogResult.None;
					return;
				}
			}

			// Entered when the lot units add up to the document units, e.g. document 10 and lots 4
			// + 6.
			if (_Obtener_Unidades_Documento() == _LinVenDetLotes._lisCodigos.Sum(ele => ele._Unidades) || _lSoloPeso)
			{
				// Zero units with any weight is refused, even for weight-only articles.
				if (_LinVenDetLotes._lisCodigos.Sum(ele => ele._Unidades) == 0)
				{
					if (_LinVenDetLotes._lisCodigos.Sum(ele => ele._Peso) != 0)
					{
						_MessageBox("No se puede seleccionar peso sin seleccionar unidades.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
						DialogResult = DialogResult.None;
						return;
					}
				}


				// On a weight mismatch the outcome depends on the document: linked non-stock lines
				// and self-billing purchase invoices are blocked, anything else asks the user.
				if ((_lSoloPeso) || (_Obtener_Peso_Documento() == _LinVenDetLotes._lisCodigos.Sum(ele => ele._Peso)))
				{
					_GrabarLotes();
				}
				else if ((EsDocumentoStock() == false) && (_LinVenDetLotes._Lineas._Doc != 0))
				{
					_MessageBox("El peso seleccionado debe coincidir con el existente en el documento origen.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
					DialogResult = DialogResult.None;
					return;
				}
				else if (_esFacturaCompraAutofactura)
				{
					_MessageBox("Imposible modificar los pesos. Los pesos no coinciden con los pesos de la línea seleccionada.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
					DialogResult = DialogResult.None;
					return;
				}
				else
				{
					// Button2 (No) is the default, so pressing Enter keeps the form open instead
					// of saving a mismatch.
					if (_MessageBox("El peso no coincide con el seleccionado. ¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes)
					{
						_GrabarLotes();
					}
					else
					{
						DialogResult = DialogResult.None;
						return;
					}
				}
			}
			else if (((EsDocumentoTraspaso()) && (_Obtener_Unidades_Totales_Documento() < _LinVenDetLotes._lisCodigos.Sum(ele => ele._Unidades))))
			{
				_MessageBox("Las unidades seleccionadas son superiores a las existentes en el documento origen.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
				DialogResult = DialogResult.None;
				return;
			}
			else if ((EsDocumentoStock() == false) && (_LinVenDetLotes._Lineas._Doc != 0))
			{
				_MessageBox("Las unidades seleccionadas deben coincidir con las existentes en el documento origen.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
				DialogResult = DialogResult.None;
				return;
			}
			else if (((_LinVenDetLotes._lisCodigos.Sum(ele => ele._Unidades) == 0) || (!HayCambioSigno())))
			{
				// Transfers with boxes set on the line must match the transfer form exactly.
				if ((EsDocumentoTraspaso() == true) && (_LinVenDetLotes._Lineas._Cajas != 0))
				{
					_MessageBox("Las unidades seleccionadas deben coincidir con las indicadas en el formulario de traspaso.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
					DialogResult = DialogResult.None;
					return;
				}

				// Repeats the earlier zero-units rule, since this branch is reached without
				// passing through it.
				if (_LinVenDetLotes._lisCodigos.Sum(ele => ele._Unidades) == 0)
				{
					if (_LinVenDetLotes._lisCodigos.Sum(ele => ele._Peso) != 0)
					{
						_MessageBox("No se puede seleccionar peso sin seleccionar unidades.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
						DialogResult = DialogResult.None;
						return;
					}
				}

				if (((_esFacturaCompraAutofactura)))
				{
					_MessageBox("Imposible modificar las unidades. La unidades no coinciden con las unidades de la línea seleccionada.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
					DialogResult = DialogResult.None;
					return;
				}
				else
				{
					// Unit mismatches are saved only after an explicit Yes; No leaves the grid
					// open for editing.
					if (_MessageBox("Las unidades no coinciden con las seleccionadas. ¿Desea continuar de todos modos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes) == DialogResult.Yes)
					{
						_GrabarLotes();
					}
					else
					{
						DialogResult = DialogResult.None;
						return;
					}
				}
			}
			else
			{
				// Reached only when lot units are nonzero and HayCambioSigno returns true.
				_MessageBox("No se pueden seleccionar unidades con signo diferente a las indicadas en el documento origen.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.None);
				DialogResult = DialogResult.None;
				return;
			}
		}
	}
}
