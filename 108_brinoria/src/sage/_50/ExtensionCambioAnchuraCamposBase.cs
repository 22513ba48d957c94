using System.ComponentModel;
using brinoria.interficies;

namespace sage._50
{
  /// <summary>
  /// Base extension that can be overridden to add checks before fields are widened; by default it
  /// allows the process.
  /// </summary>
  public class ExtensionCambioAnchuraCamposBase : IExtensionCambioAnchuraCampos
  {


    #region Propiedades
    /// <summary>
    /// Clase con todas las propiedades de los campos ampliables incluidos los de los addons (si es que tiene)
    /// </summary>
    public BindingList<CambioAnchuraCampos.Campo> _LstCamposAmpliables { get; set; }
    #endregion Propiedades

    /// <summary>
    /// Constructor de la clase
    /// </summary>
    public ExtensionCambioAnchuraCamposBase()
    {

    }//public ExtensionCambioAnchuraCamposBase()


    #region Métodos Proceidementales

    /// <summary>
    /// Método de validaciones previas al proceso de ampliación de campos.
    /// En la clase base no se realiza ninguna validación y siempre devuelve true. </summary>
    /// <param name="lcMensajeError"></param>
    /// <returns></returns>
    public virtual bool _ValidacionesPreProceso(ref string lcMensajeError)
    {
      // No checks here, so lcMensajeError is left untouched and the process always goes on.
      return true;
    }//public virtual bool _ValidacionesPreProceso(ref string lcMensajeError)


    #endregion Métodos Proceidementales

  }//public class ExtensionCambioAnchuraCamposBase
}
