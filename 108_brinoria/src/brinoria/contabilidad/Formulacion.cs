/*
 * Holds a code and a name, set together by the public constructor, while the private empty
 * constructor keeps other classes from creating an instance without values.
 */
using System;

namespace brinoria.contabilidad
{
    public class Formulacion
    {
        public String _Codigo { set; get; } = String.Empty;
        public String _Nombre { set; get; } = String.Empty;

        private Formulacion() { }
        public Formulacion(String tcCodigo, String tcNombre)
        {
            this._Codigo = tcCodigo;
            this._Nombre = tcNombre;
        }
    }
}
