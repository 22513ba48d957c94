/*
 * Declares the list of widenable fields and a pre-process validation that returns error text by
 * ref.
 */
using static sage._50.CambioAnchuraCampos;
using System.ComponentModel;
namespace brinoria.interficies
{
    public interface IExtensionCambioAnchuraCampos
    {
        BindingList<Campo> _LstCamposAmpliables { get; set; }

        bool _ValidacionesPreProceso(ref string lcMensajeError);

    }
}
