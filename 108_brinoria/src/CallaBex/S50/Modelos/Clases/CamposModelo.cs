/*
 * Defines an attribute carrying a code, and an extension that reads that code from a CamposModelos
 * value, giving an empty string when the value has no such attribute.
 */
using brinoria.contabilidad;
using System;

namespace CallaBex.S50.Modelos.Clases
{
    public class Propiedad : Attribute
    {
        private Propiedad()
        {
        }

        public Propiedad(string codigo) : this()
        {
            _Codigo = codigo;
        }

        public string _Codigo { get; private set; }
    }

    public static class CamposModeloExtensions
    {
        public static string __Codigo(this CamposModelos p)
        {
            Propiedad res = p.__GetAttribute<Propiedad>();

            if (res == null) return "";
            else return res._Codigo;
        }
    }


}
