/*
 * Opens the "L_ASSCOM" listing as a dialog. Just before it is shown, a listing of type
 * ApuntesContables is switched to the Sage Expenses service, its default configuration is loaded,
 * and the shortcut and favourites options are hidden.
 */
using System.Diagnostics.CodeAnalysis;

namespace CallaBex.S50.SageExpenses.Negocio.Listados
{
	[ExcludeFromCodeCoverage]
	internal class AsientosImportados
	{
        internal void SageExpensesAsientosImportados()
        {
			brinoria.botones.Clases.btListados OBJ = new brinoria.botones.Clases.btListados();
			// Removing the handler before adding it keeps it from being attached twice to this
			// button object.
			OBJ._Evento_ShowListado_before -= new brinoria.botones.Clases.btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
			OBJ._Evento_ShowListado_before += new brinoria.botones.Clases.btListados._btListado_Show_Before_Handler(BtListado__Evento_ShowListado_before);
			OBJ._NombreListado = "L_ASSCOM";
			OBJ._ShowDialog = true;
			OBJ.PerformClick();
		}

        private void BtListado__Evento_ShowListado_before(object sender, ref brinoria.formul.Forms.FormListado toForm, ref bool tlOk)
        {
            // Any other listing type is shown without these changes.
            if (toForm != null && toForm._Listado != null && toForm._Listado is brinoria.contabilidad.ApuntesContables)
            {
                brinoria.contabilidad.ApuntesContables contportes_ = (brinoria.contabilidad.ApuntesContables)toForm._Listado;
                contportes_._TipoServicio = brinoria.enumerations.TipoServicioSage.SageExpenses;
                // The default configuration is loaded after the service type is set, so it is
                // loaded with SageExpenses in place.
                contportes_._LoadDefaultConfig();
                toForm._MostrarCrearAccesoDirecto = false;
                toForm._MostrarAccesoFavoritos = false;
            }
        }
    }
}
