// Written from its callers (the route-sheet and bulk purchase printing listings): the names of
// the company databases, tables, columns, document variables and screens their queries use.
namespace brinoria.listados.Clases
{
    public static class BD
    {
        public enum AliasDB { GESTION, COMUNES }

        public enum Tablas { ENVIOETI, C_ALBVEN, C_FACTUCOM, CLIENTES, PROVEED, AGENCIA, MONEDA }

        public enum Campos { CODIGO, NUMERO, LETRA, FECHA, DIVISA, CONTADOR }

        public enum VariablesDocumentos { wc_moneda }

        public enum Pantalla { HOJASRUTA }
    }
}
