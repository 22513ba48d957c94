/*
 * Holds a named expression for communications: a name and its expression text, both settable after
 * construction.
 */
namespace brinoria.listados.Clases
{
    using brinoria.interficies;

    public class ExpresionListado : IExpresionComunicado
    {
        public string _Nombre { get; set; }

        public string _Expresion { get; set; }

        public ExpresionListado(string tcNombre, string tcExpresion)
        {
            _Nombre = tcNombre;

            _Expresion = tcExpresion;
        }
    }
}
