/*
 * Builds lookup keys for sales and purchase documents from dynamically typed document objects and
 * turns lists of those keys into SQL filter text. DocumentKey._GetDocumentKey picks the key class
 * from the document type, and each constructor copies company, number and a letter or supplier.
 * The static _ToSQLFilter methods group the keys by company, then by letter or supplier, and join
 * the parts with OR and AND.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.ObjectBuilder2;
using brinoria.db;
using brinoria.docsven;

namespace brinoria.listados.Listados
{
    public class DocumentKeyFacturaCompra : DocumentKeyCompras
    {
        /// <summary>
        /// The cast to object binds the base constructor call statically, because C# cannot
        /// dispatch a constructor initializer on a dynamic argument.
        /// </summary>
        public DocumentKeyFacturaCompra(dynamic toDocumento)
            : base((object)toDocumento)
        {
            // This runs after the base constructors, so the header's invoice field replaces the
            // _Numero that DocumentKey read.
            _Numero = toDocumento._Cabecera._Factura;
        }
    }

    public class DocumentKeyVentas : DocumentKey
    {
        public string _Letra { get; set; }

        public DocumentKeyVentas(dynamic toDocumento)
            : base((object)toDocumento)
        {
            _Letra = toDocumento._Letra;
        }

        /// <summary>
        /// The clause is OR-joined: one block per company, each holding one block per letter, with
        /// the letter's numbers OR-joined inside.
        /// </summary>
        internal static string _ToSQLFilter(List<DocumentKey> toDocumentsKey, string tcAlias)
        {
            List<string> loList = new List<string>();

            // An alias "T" becomes "T.", and "T." stays as it is. An empty alias leaves the column
            // names unqualified.
            if (!string.IsNullOrEmpty(tcAlias) && !tcAlias.EndsWith(".")) { tcAlias = tcAlias + "."; }

            // This part covers only DocumentKeyVentas instances. The grouping keys are compared as
            // strings, so a null company or letter forms its own group.
            toDocumentsKey.Where(f => f is DocumentKeyVentas).Cast<DocumentKeyVentas>().ToList().GroupBy(f => f._Empresa).ForEach(f =>
            {
                List<string> loListProv = new List<string>();
                f.GroupBy(z => z._Letra).ForEach(u =>
                {
                    string lcSQL = "";
                    u.GroupBy(t => t.GetType()).ForEach(h => 
                    {
                        lcSQL = string.Join(" OR ", h.Select(b => tcAlias + (f is DocumentKeyFacturaVenta ? "FACTURA" : "NUMERO") + " = " + DB.SQLString(b._Numero)));
                    });
                    loListProv.Add("(" + tcAlias + "LETRA = " + DB.SQLString(u.Key) + " AND (" + lcSQL + "))");
                });
                loList.Add("(" + tcAlias + "EMPRESA = " + DB.SQLString(f.Key) + " AND (" + string.Join(" OR ", loListProv) + "))");
            });

            // Sales invoice keys get their own company blocks, matched on the FACTURA column with
            // no letter condition.
            toDocumentsKey.Where(f => f is DocumentKeyFacturaVenta).Cast<DocumentKeyFacturaVenta>().ToList().GroupBy(f => f._Empresa).ForEach(f => loList.Add("(" + tcAlias + "EMPRESA = " + DB.SQLString(f.Key) + " AND (" + string.Join(" OR ", f.Select(b => tcAlias + "FACTURA = " + DB.SQLString(b._Numero))) + "))"));

            // With no matching keys this returns an empty string, not a condition.
            return string.Join(" OR ", loList);
        }
    }

    public class DocumentKeyCompras : DocumentKey
    {
        public string _Proveedor { get; set; }

        public DocumentKeyCompras(dynamic toDocumento)
            : base((object)toDocumento)
        {
            _Proveedor = toDocumento._Proveedor;
        }

        /// <summary>
        /// Example: keys (E1, P1, "5") and a purchase invoice (E1, P1, "9") with alias "a" give
        /// "(a.EMPRESA = E1 AND ((a.PROVEEDOR = P1 AND (a.NUMERO = 5 OR a.FACTURA = 9))))", with
        /// each value passed through DB.SQLString.
        /// </summary>
        public static string _ToSQLFilter(List<DocumentKey> toDocumentsKey, string tcAlias = "")
        {
            List<string> loList = new List<string>();

            if (!string.IsNullOrEmpty(tcAlias) && !tcAlias.EndsWith(".")) { tcAlias = tcAlias + "."; }

            toDocumentsKey.Where(f => f is DocumentKeyCompras).Cast<DocumentKeyCompras>().ToList().GroupBy(f => f._Empresa).ForEach(f =>
            {
                List<string> loListProv = new List<string>();
                f.GroupBy(z => z._Proveedor).ForEach(u =>
                {
                    string lcSQL = "";
                    u.GroupBy(t => t.GetType()).ForEach(h => 
                    {
                        // Each key type's conditions are appended to lcSQL, so order keys and
                        // invoice keys for the same supplier end up joined by OR.
                        lcSQL = (string.IsNullOrEmpty(lcSQL) ? "" : lcSQL + " OR ") + string.Join(" OR ", h.Select(b => tcAlias + (b is DocumentKeyFacturaCompra ? "FACTURA" : "NUMERO") + " = " + DB.SQLString(b._Numero)));
                    });
                    loListProv.Add("(" + tcAlias + "PROVEEDOR = " + DB.SQLString(u.Key) + " AND (" + lcSQL + "))");
                });
                loList.Add("(" + tcAlias + "EMPRESA = " + DB.SQLString(f.Key) + " AND (" + string.Join(" OR ", loListProv) + "))");
            });

            return string.Join(" OR ", loList);
        }
    }

    public abstract class DocumentKey
    {
        public string _Empresa { get; set; }
        public string _Numero { get; set; }

        /// <summary>
        /// Members are read dynamically, so a document without _Empresa or _Numero fails at
        /// runtime.
        /// </summary>
        public DocumentKey(dynamic toDocumento)
        {
            _Empresa = toDocumento._Empresa;
            _Numero = toDocumento._Numero;
        }

        /// <summary>
        /// Document types not listed here return null.
        /// </summary>
        public static DocumentKey _GetDocumentKey(dynamic toDocumento, eTipoDocumento toTipo)
        {
            DocumentKey loReturn = null;

            switch (toTipo)
            {
                case eTipoDocumento.AlbaranVenta:
                case eTipoDocumento.PedidoVenta:
                case eTipoDocumento.PresupuestoVenta:
                case eTipoDocumento.DepositoVenta:
                    loReturn = new DocumentKeyVentas(toDocumento);
                    break;
                case eTipoDocumento.Factura:
                case eTipoDocumento.FacturaVenta:
                    loReturn = new DocumentKeyFacturaVenta(toDocumento);
                    break;
                case eTipoDocumento.AlbaranCompra:
                case eTipoDocumento.PedidoCompra:
                case eTipoDocumento.PropuestaCompra:
                case eTipoDocumento.DepositoCompra:
                    loReturn = new DocumentKeyCompras(toDocumento);
                    break;
                case eTipoDocumento.FacturaCompra:
                    loReturn = new DocumentKeyFacturaCompra(toDocumento);
                    break;
            }

            return loReturn;
        }
    }
}
