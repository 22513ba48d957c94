/*
 * Decides whether moving a line up or down onto a target row of the document would place it inside
 * a group of related lines. It finds the group's head line, takes the group's span from the head's
 * line number to the highest related line number, and shows a message and returns true when the
 * move must be blocked.
 */
using System;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security;
using System.Security.Cryptography;
using System.Timers;
using System.Diagnostics.Contracts;
using System.Diagnostics.Tracing;
using System.Windows.Forms;
using sage;

namespace brinoria.docscompra
{
	public partial class DocsCompra
	{
		public partial class ewDocCompraLin : brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea, brinoria.interficies.IDocumentoLineaExtensiones, brinoria.interficies.ILineaOrdenable
		{
			private bool LineaEnEscandallo(bool tlSubir, int rowIndexDestino)
			{
				ewDocCompraLin ewDocCompraLin2 = (ewDocCompraLin)_oDocumentoRef._LineaPrincipal(_oDocumentoRef._Lineas[rowIndexDestino]._Escandal, _oDocumentoRef._Lineas[rowIndexDestino]._Linea);
				if (ewDocCompraLin2 == null)
				{
					// With no head line found, the target row is treated as a possible head of its
					// own group.
					ewDocCompraLin2 = (ewDocCompraLin)_oDocumentoRef._Lineas[rowIndexDestino];
				}
				if (ewDocCompraLin2 != null)
				{
					bool flag = true;
					List<brinoria.interficies.IDocCompraLin> lineasRelacionadas = ewDocCompraLin2.LineasRelacionadas();
					if (lineasRelacionadas != null && lineasRelacionadas.Count > 0)
					{
						int _Linea = ewDocCompraLin2._Linea;
						// For example, with the head at 10 and related lines up to 30, target 20
						// is always blocked, target 30 only when moving up, and target 10 only
						// when moving down.
						int num = lineasRelacionadas.Max((brinoria.interficies.IDocCompraLin l) => l._Linea);
						if (_Linea < _oDocumentoRef._Lineas[rowIndexDestino]._Linea && _oDocumentoRef._Lineas[rowIndexDestino]._Linea < num)
						{
							flag = false;
						}
						else if (tlSubir && _oDocumentoRef._Lineas[rowIndexDestino]._Linea == num)
						{
							flag = false;
						}
						else if (!tlSubir && _oDocumentoRef._Lineas[rowIndexDestino]._Linea == _Linea)
						{
							flag = false;
						}
						if (!flag)
						{
							_oDocumentoRef._MessageBox("No es posible mover la línea a esta posición porque el registro esta relacionado con la definición '" + ewDocCompraLin2._Definicion.Trim() + "'. ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
							// True tells the caller to cancel the move; false lets it go ahead.
							return true;
						}
					}
				}
				return false;
			}
		}
	}
}
