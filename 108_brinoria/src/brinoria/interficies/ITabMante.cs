/*
 * Tab bound to an ewMante, with a binding step and a call that locks its controls read-only.
 */
namespace brinoria.interficies
{
    public interface ITabMante
    {
        brinoria.ewbase.ewMante _ewMante { get; set; }
        void                   _Binding();
        void                   _BloquearControles(bool tlReadOnly);
    }
}
