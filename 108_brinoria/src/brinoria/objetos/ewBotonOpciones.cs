namespace brinoria.objetos
{
    /// <summary>
    /// Written from its callers (the profile editor frmGestionPerfil and the document forms that
    /// place "ewBotonOpciones1"): the options button of a document profile. It is a button; the
    /// controls of the profile whose menu is this button are its options, and the profile form
    /// shows them when it is clicked (frmGestionPerfil binds that click outside edit mode).
    /// </summary>
    public class ewBotonOpciones : ewbutton
    {
    }
}
