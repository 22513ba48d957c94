/*
 * Moves an invoice line to another row without letting it leave the delivery note it belongs to,
 * then renumbers that note's lines to match the new invoice order. The checks run first, a pending
 * destination line may be tied to its note, and the base class performs the move. Only after a
 * successful move are the note's lines in _dicAlbaranes renumbered, re-sorted and their maximum
 * refreshed. The document is saved only when the destination line was saved beforehand, and
 * add-ons are reloaded last.
 */
using brinoria.docventatpv;
using brinoria.interficies;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.docsven
{
	public partial class obveVanLinFRA : obveVanLinTPV
	{
		/// <summary>
		/// Returns false without moving when a check fails; otherwise returns the base class
		/// result.
		/// </summary>
		public override bool _LineaMover(int rowIndexDestino)
		{
			// Virtual lines mark delivery notes (row 0 marks the first one), so such a line is
			// never moved.
			if (_LineaVirtual)
			{
				return false;
			}
			// Letter plus number is the delivery-note key; the destination row must carry the same
			// key as this line.
			if ((_oDocVentaRef as dynamic)._Lineas[rowIndexDestino]._Letra + (_oDocVentaRef as dynamic)._Lineas[rowIndexDestino]._Numero != _Letra + _Numero)
			{
				(_oDocVentaRef as dynamic)._MessageBox("No es posible mover líneas entre albaranes.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				return false;
			}
			// A virtual destination is a note boundary; row 0 gets its own message.
			if ((_oDocVentaRef as dynamic)._Lineas[rowIndexDestino]._LineaVirtual)
			{
				if (rowIndexDestino == 0)
				{
					(_oDocVentaRef as dynamic)._MessageBox("No es posible mover líneas antes  de la primera línea que identifica el primer albarán incluido en la factura.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
				else
				{
					(_oDocVentaRef as dynamic)._MessageBox("No es posible mover líneas entre albaranes.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
				}
				return false;
			}
			bool flag = false;
			// A destination of type 1 with no real line number, or of type 2, is saved against its
			// delivery note before the move.
			if ((((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._LineaReal == 0 && ((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._nTipoLinea == 1) || ((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._nTipoLinea == 2)
			{
				string text = ((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._Letra + ((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._Numero;
				if (((dynamic)_oDocVentaRef)._dicAlbaranes.ContainsKey(text))
				{
					// A type 1 line without a real number takes the note's highest line number
					// plus one, e.g. a maximum of 7 gives 8, and becomes type 2.
					if (((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._LineaReal == 0 && ((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._nTipoLinea == 1)
					{
						((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._nLineaReal = ((dynamic)_oDocVentaRef)._dicAlbaranes[text]._Maximo_Numero_Linea(false) + 1;
						((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._nTipoLinea = 2;
					}
					((dynamic)_oDocVentaRef)._Lineas[rowIndexDestino]._Save();
					// Marks that the whole document must be saved after the move.
					flag = true;
				}
			}
			bool result = base._LineaMover(rowIndexDestino);
			if (result)
			{
				brinoria.docventatpv.obveVanLinTPV lineaAlbaran = null;
				// Walks this note's non-virtual lines in their invoice order after the move.
				using (IEnumerator<obveVanLinFRA> enumerator = ((IEnumerable<obveVanLinFRA>)((obveVanFRA)((dynamic)_oDocVentaRef))._Lineas).Where((obveVanLinFRA lin) => lin._Letra == _Letra && lin._Numero == _Numero && !lin._LineaVirtual).GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						obveVanLinFRA lineaFra = enumerator.Current;
						string text2 = lineaFra._Letra + lineaFra._Numero;
						if (((dynamic)_oDocVentaRef)._dicAlbaranes.ContainsKey(text2))
						{
							lineaAlbaran = ((brinoria.docventatpv.obveVanTPV)((dynamic)_oDocVentaRef)._dicAlbaranes[text2])._FindLinea(lineaFra._nLineaReal);
							if (lineaAlbaran != null)
							{
								// Each found line takes the number after the note's current
								// maximum, so with a maximum of 5 three lines become 6, 7 and 8 in
								// invoice order, provided the maximum counts the numbers just
								// assigned.
								int num3 = ((brinoria.docventatpv.obveVanTPV)((dynamic)_oDocVentaRef)._dicAlbaranes[text2])._Maximo_Numero_Linea(false) + 1;
								lineaAlbaran._Linea = num3;
								((brinoria.docventatpv.obveVanTPV)((dynamic)_oDocVentaRef)._dicAlbaranes[text2])._Save_Linea(lineaFra._nLineaReal, num3);
								// The add-on hook receives the old number, so it must run before
								// _nLineaReal is overwritten.
								_Addons_MoverLinea(TipoExecute.After, lineaFra, lineaFra._nLineaReal, num3);
								lineaFra._nLineaReal = num3;
							}
						}
					}
				}
				// Rebuilds the note's line list sorted by the new _Linea values.
				List<brinoria.docventatpv.obveVanLinTPV> list = ((brinoria.docventatpv.obveVanTPV)((dynamic)_oDocVentaRef)._dicAlbaranes[_Letra + _Numero])._Lineas.OrderBy((brinoria.docventatpv.obveVanLinTPV l) => l._Linea).ToList();
				((brinoria.docventatpv.obveVanTPV)((dynamic)_oDocVentaRef)._dicAlbaranes[_Letra + _Numero])._Lineas.Clear();
				foreach (brinoria.docventatpv.obveVanLinTPV item in list)
				{
					((brinoria.docventatpv.obveVanTPV)((dynamic)_oDocVentaRef)._dicAlbaranes[_Letra + _Numero])._Lineas.Add(item);
				}
				if (((dynamic)_oDocVentaRef)._dicAlbaranes.ContainsKey(_Letra + _Numero))
				{
					brinoria.docventatpv.obveVanTPV obveVanTPV2 = (brinoria.docventatpv.obveVanTPV)((dynamic)_oDocVentaRef)._dicAlbaranes[_Letra + _Numero];
					// Keeps _nLinMax equal to the note's highest line number after renumbering.
					obveVanTPV2._nLinMax = ((brinoria.docventatpv.obveVanTPV)((dynamic)_oDocVentaRef)._dicAlbaranes[_Letra + _Numero])._Maximo_Numero_Linea(false);
				}
				if (flag)
				{
					((dynamic)_oDocVentaRef)._Save();
				}
				((obveVanFRA)((dynamic)_oDocVentaRef))._Addons_Load(TipoExecute.After, ((obveVanFRA)((dynamic)_oDocVentaRef))._Empresa, ((obveVanFRA)((dynamic)_oDocVentaRef))._Cabecera._Factura, ((obveVanFRA)((dynamic)_oDocVentaRef))._Letra);
			}
			// False here means the base class refused the move and nothing was renumbered.
			return result;
		}
	}
}
