/*
 * Exposes a single settable _GoogleAnalytics flag.
 */
namespace brinoria.interficies
{
    public interface IGoogleAnalitics
    {
        bool _GoogleAnalytics { get; set; }
    }
}
