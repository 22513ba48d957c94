/*
 * Row dictionary for the empresa table in GESTION, matched by codigo; the code passed in is also
 * exposed as Empresa.
 */
using brinoria.db;

namespace brinoria.global.Diccionarios
{
    public sealed class DiccionarioTablaEmpresa : DiccionarioTabla
    {
        public string Empresa { get; private set; }
        public DiccionarioTablaEmpresa(string empresa) : base("empresa", "codigo", empresa, "GESTION")
        {
            Empresa = empresa;
        }
   }
}
