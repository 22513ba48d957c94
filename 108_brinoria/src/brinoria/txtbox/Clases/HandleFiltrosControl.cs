// Written from its callers: ewFiltro keeps a reference of this type for the control that handles
// the filters of a report; no file held it and nothing reads a member of it.
namespace brinoria.txtbox.Clases
{
    /// <summary>
    /// Handler of the filter controls of a report.
    /// </summary>
    public class HandleFiltrosControl
    {
    }
}
