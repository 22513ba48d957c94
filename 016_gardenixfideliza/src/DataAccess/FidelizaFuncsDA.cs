/*
 * Builds and runs SELECT queries over delivery-note headers and lines to fetch sale lines and the
 * point factors that apply to them, and reads and writes loyalty settings in COMUNES.VARIABLE.
 * GetLineasFacturacionPtos must run first: it hands back the shared SELECT, WHERE and ORDER BY
 * fragments through out parameters and runs the activity-based lookup itself. Each other
 * GetLineasFacturacion* method splices its own FACTORPTOS join between SELECT and WHERE, and its
 * own column filters between WHERE and ORDER BY. Results come back as DataTables.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Data;

namespace gardenix.fideliza.DataAccess
{
    public class FidelizaFuncsDA : IFidelizaFuncsDA
    {
        public DataTable GetLineasVenta(string empresa, string numero, string letra, string any)
        {
            DataTable lTemp = new DataTable();
            // Clients are inner-joined, so a line whose client is missing from CLIENTES drops out.
            // Articles are left-joined, so lines without an article still return, with null
            // article columns. ACTIVIDAD is an empty placeholder column, and only lines with a VAT
            // type and a non-zero amount are kept, in line order.
            DB.SQLExec(" SELECT C.CLIENTE, D.ARTICULO, D.DEFINICION, D.LINIA, D.IMPORTEIVA, D.PUNTOS, A.SUBFAMILIA, D.FAMILIA, A.MARCA, E.TARIFA, '' AS ACTIVIDAD " +
               " FROM (" + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D " +
                    " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA) " +
                 " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " E ON C.CLIENTE = E.CODIGO " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A ON D.ARTICULO = A.CODIGO " +
                " WHERE D.EMPRESA = " + DB.SQLString(empresa, 0, ' ', false) +
                    " AND D.NUMERO = " + DB.SQLString(numero, 0, ' ', false) +
                    " AND D.LETRA = " + DB.SQLString(letra, 0, ' ', false) +
                    " AND D.TIPO_IVA != '' AND D.IMPORTEIVA != 0 " +
                " ORDER BY D.LINIA", ref lTemp);
            return lTemp;
        }
        public DataTable GetLineasFacturacionPtos(string empresa, string numero, string letra, DateTime fecha, out string lcSelect, out string lcWhere, out string lcOrder)
        {
            DataTable lTemp = new DataTable();

            // This select has no F alias of its own, yet its column list reads F. Every fragment
            // added by a caller must therefore join FACTORPTOS as F.
            lcSelect = "SELECT D.LINIA, F.FACTOR AS FACTOR, F.SUMAR AS SUMAR, F.CLIENTE, F.ARTICULO, F.SUBFAMILIA, F.FAMILIA, F.MARCA, F.ACTIVIDAD, F.TARIFA " +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A ON D.ARTICULO = A.CODIGO ";

            // These conditions test D and F columns, so a line with no factor row covering the
            // date is filtered out even though the joins are LEFT. A line matching several factor
            // rows appears once per row. The trailing space lets a fragment starting with AND
            // follow directly.
            lcWhere = " WHERE C.EMPRESA = " + DB.SQLString(empresa, 0, ' ', false) +
                    " AND C.NUMERO = " + DB.SQLString(numero, 0, ' ', false) +
                    " AND C.LETRA = " + DB.SQLString(letra, 0, ' ', false) +
                    " AND D.TIPO_IVA != '' AND D.IMPORTEIVA != 0 " +
                    " AND F.FECHAINI <= " + DB.SQLString(fecha, 0, ' ', false) +
                    " AND F.FECHAFIN >= " + DB.SQLString(fecha, 0, ' ', false) + " ";

            lcOrder = " ORDER BY D.LINIA";

            // In the activity variant, the client's activities from ACTI_CLI are matched to factor
            // rows by ACTIVIDAD.
            string prob1 = " LEFT JOIN " + DB.SQLDatabase("GESTION", "ACTI_CLI") + " E ON C.CLIENTE = E.CLIENTE " +
                " LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON E.ACTIVIDAD = F.ACTIVIDAD ";
            // Keeps only factor rows defined by activity alone, with client, article, family,
            // subfamily and brand left empty.
            string prob2 = "AND F.ACTIVIDAD <> '' AND F.CLIENTE = '' AND F.ARTICULO = '' AND F.FAMILIA = '' AND F.SUBFAMILIA = '' AND F.MARCA = '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPtosPorCliente(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();
            // Matches factor rows by the line's CLIENTE and keeps those with a client set and
            // article, family, subfamily and brand empty.
            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON D.CLIENTE = F.CLIENTE ";
            string prob2 = "AND F.CLIENTE <> '' AND F.ARTICULO = '' AND F.FAMILIA = '' AND F.SUBFAMILIA = '' AND F.MARCA = '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPtosPorTarifa(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            // CLIENTES is joined as E here to reach the client's tariff. E exists only inside each
            // variant's own fragment, so it does not clash with the ACTI_CLI alias in the activity
            // variant.
            string prob1 = " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " E ON C.CLIENTE = E.CODIGO LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON E.TARIFA = F.TARIFA ";
            string prob2 = "AND F.TARIFA <> '' AND F.ARTICULO = '' AND F.FAMILIA = '' AND F.SUBFAMILIA = '' AND F.MARCA = '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPtosPorArticulos(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON D.ARTICULO = F.ARTICULO ";
            // Article-level factors need ARTICULO set and family, subfamily and brand empty; the
            // client column is not tested here.
            string prob2 = "AND F.ARTICULO <> '' AND F.FAMILIA = '' AND F.SUBFAMILIA = '' AND F.MARCA = '' ";

            // With the article fragments, the statement reads SELECT ... LEFT JOIN FACTORPTOS F ON
            // D.ARTICULO = F.ARTICULO WHERE C.EMPRESA = ... AND F.ARTICULO <> '' AND F.FAMILIA =
            // '' ... ORDER BY D.LINIA.
            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPorFamilias(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON A.FAMILIA = F.FAMILIA ";
            // Family-only factors: FAMILIA set, while ARTICULO, SUBFAMILIA and MARCA are empty.
            string prob2 = "AND F.ARTICULO = '' AND F.FAMILIA <> '' AND F.SUBFAMILIA = '' AND F.MARCA = '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPorSubFamilia(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON A.SUBFAMILIA = F.SUBFAMILIA ";
            // Subfamily-only factors: SUBFAMILIA set, while article, family and brand are empty.
            string prob2 = "AND F.ARTICULO = '' AND F.FAMILIA = '' AND F.SUBFAMILIA <> '' AND F.MARCA = '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPorMarcas(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON A.MARCA = F.MARCA ";
            // Brand-only factors: MARCA set, while article, family and subfamily are empty.
            string prob2 = "AND F.ARTICULO = '' AND F.FAMILIA = '' AND F.SUBFAMILIA = '' AND F.MARCA <> '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPorFamiliaYSubfamilia(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            // Combined keys must match on both columns, and the filter demands exactly those two
            // set with the rest empty.
            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON A.FAMILIA = F.FAMILIA AND A.SUBFAMILIA = F.SUBFAMILIA ";
            string prob2 = "AND F.ARTICULO = '' AND F.FAMILIA <> '' AND F.SUBFAMILIA <> '' AND F.MARCA = '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPorFamiliaYMarca(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON A.FAMILIA = F.FAMILIA AND A.MARCA = F.MARCA ";
            string prob2 = "AND F.ARTICULO = '' AND F.FAMILIA <> '' AND F.SUBFAMILIA = '' AND F.MARCA <> '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPorSubfamiliaYMarca(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON A.SUBFAMILIA = F.SUBFAMILIA AND A.MARCA = F.MARCA ";
            string prob2 = "AND F.ARTICULO = '' AND F.FAMILIA = '' AND F.SUBFAMILIA <> '' AND F.MARCA <> '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        public DataTable GetLineasFacturacionPorFamiliaSubfamiliaYMarca(string lcSelect, string lcWhere, string lcOrder)
        {
            DataTable lTemp = new DataTable();

            // All three category columns must match and be set, with no article on the factor row.
            string prob1 = "LEFT JOIN " + DB.SQLDatabase("TUEFID", "FACTORPTOS") + " F ON A.FAMILIA = F.FAMILIA AND A.SUBFAMILIA = F.SUBFAMILIA AND A.MARCA = F.MARCA ";
            string prob2 = "AND F.ARTICULO = '' AND F.FAMILIA <> '' AND F.SUBFAMILIA <> '' AND F.MARCA <> '' ";

            DB.SQLExec(lcSelect + prob1 + lcWhere + prob2 + lcOrder, ref lTemp);

            return lTemp;
        }
        
        public string GetEntorno()
        {
            DataTable lTabla = new DataTable();
            DB.SQLExec("SELECT variable, valor FROM " + DB.SQLDatabase("COMUNES", "VARIABLE") + " WHERE variable = " + DB.SQLString("wc_entorno_fideliza", 0, ' ', false), ref lTabla);
            // Returns the first row's valor. A missing variable yields an empty string, and so
            // does a DBNull valor through Convert.ToString.
            if (lTabla != null && lTabla.Rows.Count > 0)
            {
                return Convert.ToString(lTabla.Rows[0]["valor"]);
            }
            return "";
        }
        public string GetProtocoloWeb()
        {
            DataTable lTabla = new DataTable();
            // Uses the same lookup as GetEntorno, this time for the web protocol setting.
            DB.SQLExec("SELECT variable, valor FROM " + DB.SQLDatabase("COMUNES", "VARIABLE") + " WHERE variable = " + DB.SQLString("wc_protocoloweb_fideliza", 0, ' ', false), ref lTabla);
            if (lTabla != null && lTabla.Rows.Count > 0)
            {
                return Convert.ToString(lTabla.Rows[0]["valor"]);
            }
            return "";
        }

        public bool InsertProtocoloWeb()
        {
            // Inserts the variable with value https and type C, without first checking whether a
            // row already exists.
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "VARIABLE") + " (variable, valor, tipo) VALUES ( " + DB.SQLString("wc_protocoloweb_fideliza", 0, ' ', false) + ", " + DB.SQLString("https", 0, ' ', false) + ", " + DB.SQLString("C", 0, ' ', false) + ")");
        }
    }
}
