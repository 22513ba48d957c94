using brinoria.ewbase;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.functions;

using gardenix.rgpd.Negocio.Mantes;
using brinoria.formul;
using brinoria.interficies;
using System.Windows.Forms;

namespace gardenix.rgpd.Negocio.Mantes;

///<summary>
///Descripción:        Clase para la extensión del formulario de mantenimiento de ENTIDADES
///</summary>
public class FormManteExtEntidadesrgpd : _ExtensionFormMante
{
    /// <summary>
    /// Form extension that hands the detail grid to the entidad_d relation.
    /// </summary>
    private ManteExtEntidadesrgpd extensionMante;

    public FormManteExtEntidadesrgpd(FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
    {
        //Obtiene la extesión de la clase base
        extensionMante  = (ManteExtEntidadesrgpd)base._ExtensionMante;
        
        //Comprobar que existe la extensión del mantenimiento
        if (extensionMante is null)
        {
            return;
        }

        // Looks up the grid control by name on the main form; the relation then gets the result of
        // that lookup.
        object el_tabgridentidad_d = _formMante._FindControl("mantegridentidad_d");

        extensionMante.ManteTRelentidad_d._Grid = el_tabgridentidad_d;

        
        
        // Loaded after the grid is assigned so the relation can fill it.
        extensionMante._Load();
    }
}
