/*
 * Checks whether a TPV sale line may be deleted, then defers to the base delete. Removing the
 * document's only line needs user control "0040" unless the document allows deletion, and is
 * refused when the header's _Arqueo is above zero. With two lines and such an _Arqueo, a line with
 * a _Definicion cannot be deleted while the other line's _Definicion is blank.
 */
using System.Windows.Forms;
using brinoria.db;
using brinoria.reports;
// lib - TPV
using static brinoria.docsven.Docsven;

namespace brinoria.docventatpv
{
	public partial class obveVanLinTPV : obveVanLin
	{	// lineas de documentos de venta TPV
		public override bool _Delete(bool tlCapsalera = true, bool tlUltimo = false, bool tlForzar = false)
		{
			bool tlAceptar = true;

			if (_oDocVentaRef._Lineas.Count == 1 && !_oDocVentaRef._lPermitirBorrarDocumento)
				tlAceptar = _oDocVentaRef._Control_Usuario("0040");

			if (tlAceptar && _oDocVentaRef._Lineas.Count == 1 && _oDocVentaRef._Cabecera._Arqueo > 0)
			{
				_oDocVentaRef._MessageBox("El documento está incluido en un arqueo de caja.", MessageBoxButtons.OK,
					MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
				tlAceptar = false;
			}

			if (tlAceptar && _oDocVentaRef._Lineas.Count == 2 && _oDocVentaRef._Cabecera._Arqueo > 0)
			{
				obveVanLinTPV loLineaActual = _oDocVentaRef._FindLinea(_Linea);
				if (!string.IsNullOrWhiteSpace(loLineaActual._Definicion))
				{
					foreach (obveVanLinTPV loLinea in _oDocVentaRef._Lineas)
					{
						if (loLinea._Linea != _Linea && string.IsNullOrWhiteSpace(loLinea._Definicion))
							tlAceptar = false;
					}
				}
				if (!tlAceptar)
				{
					_oDocVentaRef._MessageBox("El documento está incluido en un arqueo de caja.", MessageBoxButtons.OK,
						MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
			}

			// The base delete runs only if every check above passed, and its result becomes the
			// return value.
			if (tlAceptar)
				tlAceptar = base._Delete(tlCapsalera, tlUltimo, tlForzar);
			
			return tlAceptar;
		}
	}
}
