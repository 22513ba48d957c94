/*
 * Opens the "REG_COMUNICACIONES" listing as a dialog. Before it is shown, a
 * RegistroComunicacionesSC listing is set to the Sage Expenses service and its default
 * configuration is loaded, and the shortcut and favourites options are hidden.
 */
using brinoria.enumerations;
using brinoria.listados.Listados;
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.SageExpenses.Negocio.Listados
{
	[ExcludeFromCodeCoverage]
	internal class RegistroComunicaciones
	{
		internal void SageExpensesRegistroComunicaciones()
		{
			brinoria.botones.Clases.btListados OBJ = new brinoria.botones.Clases.btListados();
			// Removing the handler before adding it keeps it from being attached twice.
			OBJ._Evento_ShowListado_before -= new brinoria.botones.Clases.btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
			OBJ._Evento_ShowListado_before += new brinoria.botones.Clases.btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
			OBJ._NombreListado = "REG_COMUNICACIONES";
			OBJ._ShowDialog = true;
			OBJ.PerformClick();
		}

		private void BtListado__Evento_ShowListado_before(object sender, ref brinoria.formul.Forms.FormListado toForm, ref bool tlOk)
		{
			// Any other listing type is shown without these changes.
			if (toForm != null && toForm._Listado != null && toForm._Listado is RegistroComunicacionesSC)
			{
				RegistroComunicacionesSC regComSC = (RegistroComunicacionesSC)toForm._Listado;
				regComSC._TipoServicio = TipoServicioSage.SageExpenses;
				// This runs after _TipoServicio is set, so the defaults are loaded with
				// SageExpenses in place.
				regComSC._LoadDefaultConfig();
				toForm._MostrarCrearAccesoDirecto = false;
				toForm._MostrarAccesoFavoritos = false;
			}
		}
	}
}
