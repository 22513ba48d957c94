using Microsoft.CSharp.RuntimeBinder;
using brinoria.documentos;
using brinoria.ewbase;
using brinoria.formul.Clases;
using brinoria.estructuras.dll;
using brinoria.interficies;
using brinoria.presentacion.Formularios.Generales;
using brinoria.presentacion.Generales.ControlesDevExpress;
using brinoria.sage50.Facturacion.CalculosFacturacion;
using brinoria.sage50.Facturacion.Clases;
using brinoria.sage50.S50BusinessRuleEngine.Entities;
using brinoria.sage50opt.PreciosCliente;
using brinoria.sage50opt.StockNegativo;
using brinoria.systemconfiguration.iu;
using brinoria.transferencia;
using CallaBex.ERP.SEPA;
using CallaBex.ERP.SEPA.Interface;
using CallaBex.Onboarding.Interfaces;
using CallaBex.S50.Onboarding;
using CallaBex.S50.WebView.ViewModelsData;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
	public partial class frmTraspaso : brinoria.presentacion.Formularios.Generales.FormDialog, brinoria.interficies.IProgresoObserver<brinoria.ewbase.ProgresoProceso>
	{
		/// <summary>
		/// True once any line is marked for transfer; with tlExigirDefinicionNovacia, that line
		/// also needs a description not null, empty or whitespace. No lines gives false.
		/// </summary>
		private bool Lineas_Marcadas_Para_Traspaso(bool tlExigirDefinicionNovacia)
		{
			int nMarcadas = 0;
			// Line members bind at runtime; a missing member throws RuntimeBinderException.
			foreach (dynamic item in ((IEnumerable)_oDocumento._Lineas))
			{
				if (!tlExigirDefinicionNovacia)
				{
					if (item._TraspasarLinea)
					{
						nMarcadas++;
						// Stops at the first match, so nMarcadas never exceeds 1.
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
