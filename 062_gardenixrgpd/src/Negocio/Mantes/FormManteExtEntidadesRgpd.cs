using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using gardenix.rgpd.Negocio.Clases;
using gardenix.rgpd.Negocio.Mantes;
using gardenix.rgpd.Visual.UserControls;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Windows.Forms;

using brinoria.images;



namespace gardenix.rgpd.Negocio.Mantes;

///<summary>
///Descripción:        Clase para la extensión del formulario de mantenimiento de ENTIDADES
///</summary>
public class FormManteExtEntidadesRgpd : _ExtensionFormMante
{
    /// <summary>Variable interna del mantenimiento del formulario</summary>
    internal ManteExtEntidades extensionMante;

    /// <summary>
    /// Static fields carry the entity info and label from _New into the constructor, so they are
    /// shared by every instance and reflect the most recent _New call.
    /// </summary>
    private static EntidadInfo _oInfoEntidad;
    private static ToolStripAddonLabelRgpd _oToolStripAddonLabelRgpd;

    internal static FormManteExtEntidadesRgpd _New(FormMante _formMante, IModulo toAddon, EntidadInfo toInfo)
    {
        _oInfoEntidad = toInfo;

        // A new label is created on each _New call and inserted into the form before the extension
        // exists, so the constructor can subscribe it.
        _oToolStripAddonLabelRgpd = new ToolStripAddonLabelRgpd();
        _formMante._InsertarObjetoAddon(_oToolStripAddonLabelRgpd);

        return new FormManteExtEntidadesRgpd(_formMante, toAddon);
    }

    /// <summary>
    ///Nombre del método:  FormManteExtEntidadesRgpd
    ///Descripción:        Constructor de la extensión del formulario de mantenimiento de ENTIDADES
    ///</summary>
    public FormManteExtEntidadesRgpd(FormMante _formMante, IModulo toAddon)
        : base(_formMante, toAddon)
    {
        //Obtiene la extesión de la clase base
        extensionMante = (ManteExtEntidades)_ExtensionMante;

        //Comprobar que existe la extensión del mantenimiento
        if (extensionMante is null)
            return;

        // The label is only subscribed when _New ran first; constructing the class directly leaves
        // it unsubscribed.
        if(_oToolStripAddonLabelRgpd is not null)
            extensionMante.Subscribe(_oToolStripAddonLabelRgpd);


        var controlTab = new rgpdTratamientoEntidad(extensionMante);

        // Without entity info the tab keeps its default code and filter.
        if (_oInfoEntidad is not null)
        {
            controlTab._CodigoEntidad = _oInfoEntidad._Codigo;
            controlTab._FiltroCodigo = _oInfoEntidad.InstanciarFiltro();
        }

        // The tab is assigned before _Load so that _Load can bind it.
        extensionMante.usercontrolTabManteBase = controlTab;

        extensionMante._Load();

        //Agregar el tab al mantenimiento
        _AgregarTabAddon(controlTab);
        controlTab.Dock = DockStyle.Fill;
    }

}
