/*
 * Reports whether at least one line of the current document is marked for transfer, optionally
 * also requiring that line to have a non-blank definition.
 */
using Microsoft.CSharp.RuntimeBinder;
using brinoria.ewbase;
using brinoria.formul.Clases;
using brinoria.interficies;
using CallaBex.ERP.SEPA;
using CallaBex.Onboarding.Interfaces;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
	public partial class frmTraspaso : brinoria.formul.Forms.FormDialog, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>
	{
		private bool Lineas_Marcadas_Para_Traspaso(bool tlExigirDefinicionNovacia)
		{
			int nMarcadas = 0;
			// Lines are read as dynamic, so both flags are bound at run time.
			foreach (dynamic item in ((IEnumerable)_oDocumento._Lineas))
			{
				if (!tlExigirDefinicionNovacia)
				{
					if (item._TraspasarLinea)
					{
						nMarcadas++;
						// Stopping at the first match keeps the count at zero or one.
						break;
					}
				}
				else if (item._TraspasarLinea && !string.IsNullOrWhiteSpace(item._Definicion))
				{
					nMarcadas++;
					break;
				}
			}
			return nMarcadas != 0;
		}
	}
}
