// Written from its callers (the promissory note reports PagaresCobro and PagaresPago name their
// tables and the columns of their queries, and those __Agrupar adds, through these constants).
namespace brinoria.contabilidad
{
    /// <summary>
    /// Tablas que leen los listados de pagarés.
    /// </summary>
    internal static class Tabla
    {
        public const string Pagare_C = "PAGARE_C";
        public const string Pagare_P = "PAGARE_P";
        public const string Clientes = "CLIENTES";
        public const string Proveedores = "PROVEED";
        public const string Cuentas = "CUENTAS";
        public const string Previ_Cl = "PREVI_CL";
        public const string Previs = "PREVIS";
    }

    /// <summary>
    /// Columnas de los listados de pagarés (alias de sus consultas y columnas que añade __Agrupar).
    /// </summary>
    internal static class Campo
    {
        public const string Codigo = "codigo";
        public const string Empresa = "empresa";
        public const string Pagare = "pagare";
        public const string Cliente = "cliente";
        public const string Proveedor = "proveedor";
        public const string NombreCliente = "nombre_cliente";
        public const string NombreProveedor = "nombre_proveedor";
        public const string Banco = "banco";
        public const string Importe = "importe";
        public const string F_Recep = "f_recep";
        public const string F_Vto = "f_vto";
        public const string F_Ingreso = "f_ingreso";
        public const string Bold = "bold";
        public const string Titulo = "titulo";
    }
}
