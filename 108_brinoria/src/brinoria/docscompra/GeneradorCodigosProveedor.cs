/*
 * Decides whether a supplier code counts as a system prefix by passing its trimmed first two or
 * three characters to CONTABILIDAD._EsProveedor.
 */
using brinoria.contabilidad;
using brinoria.docscompra;
using brinoria.ewbase;
using System.Linq;

namespace brinoria.docscompra
{
    public class GeneradorCodigosProveedor : GeneradorCodigosMantenimientos<Proveedor>
    {
        public GeneradorCodigosProveedor(Proveedor instancia, string prefijo) : base(instancia, prefijo)
        {
        }

        public override bool EsPrefijoDeSistema(string codigo)
        {
            codigo = codigo.Trim();

            // Longer codes are cut to their first three characters, so "ABCDE" is tested as "ABC";
            // one-character or empty codes then fail the length check.
            if (codigo.Length > 3)
                codigo = new string(codigo.Take(3).ToArray());

            return (codigo.Length == 3 || codigo.Length == 2) && CONTABILIDAD._EsProveedor(codigo);
        }
    }
}
