// Written from its callers: the profile screen of part 108 (frmGestionPerfil) declares its
// module options as this control and uses it as a check box only; no file held it.
namespace CallaBex.Controls
{
  /// <summary>
  /// Skinned check box of the profile screen's module options.
  /// </summary>
  public class CheckBoxConJustificacionPlus : CheckBox
  {
  }
}
