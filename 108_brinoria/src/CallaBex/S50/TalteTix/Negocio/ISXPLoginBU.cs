/*
 * Declares an internal contract with a single void, parameterless ConfigurarSXPLogin call.
 */
namespace CallaBex.S50.TalteTix.Negocio
{
    internal interface ISXPLoginBU
    {
        void ConfigurarSXPLogin();
    }
}
