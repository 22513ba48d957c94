// Written from its callers (BrowserTabMante and ListasPreviasMantes, the preview pages of the
// maintenance screens, declare it beside IListasPreviasPage): it marks a preview list page as one
// of a maintenance screen, as IListasPreviasDocumento marks those of documents. Only this area's
// files use it, so it stands here, in the namespace of its sibling interfaces.
namespace brinoria.interficies
{
    public interface IListasPreviasMante : IListasPreviasPage
    {
    }
}
