// Written from its callers: no file of the first commit held this control. It is the same lookup
// as txtPlantillaComunicado, under the name frmGeneradorMandatos gives it.
namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Communication template lookup on GESTION.PLTCOMU (txtPlantillaComunicado).
    /// </summary>
    public class txtPlantillasComunicados : txtPlantillaComunicado
    {
    }
}
