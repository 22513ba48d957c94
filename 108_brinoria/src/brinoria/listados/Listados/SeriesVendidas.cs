/*
 * Builds a report of sold serial numbers from lines of C_ALBVEN and D_ALBVEN, along with an enum
 * helper that reads a display literal from a custom attribute. SeriesVendidas plugs into the
 * report base class. _ReportColumns declares the fields and rebuilds the entity definitions.
 * _DataTable first assembles price expressions and filter strings, then runs one SQL query.
 * _SetColumnCaptions and _SetColumnMasks label and format the columns that query returns.
 * _Navigate reads the empresa, documento and letra columns of a chosen row, so those SQL aliases
 * must stay in step with it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using brinoria.db;
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.listados.Listados
{
    // El atributo personalizado
    public class CampoFiltroAttribute : Attribute
    {
        private string _cLiteralFiltro;
        /// <summary>
        /// Holds the text that __GetLiteralFiltro returns for an enum member marked with this
        /// attribute; nothing checks it, so a null stored here comes back as null.
        /// </summary>
        public string _LiteralFiltro
        {
            get
            {
                return _cLiteralFiltro;
            }
            set
            {
                _cLiteralFiltro = value;
            }
        }
       
    }
   
    /// <summary>
    /// __GetLiteralFiltro finds the enum member's field through reflection by its ToString name and
    /// returns the CampoFiltro literal when one is attached.
    /// </summary>
    public static class EnumExtensions
    {
        //Literal Filtro
        public static string __GetLiteralFiltro(this Enum value)
        {
            //Crear el tipo de atributo que se quiere buscar
            CampoFiltroAttribute atributo = null;
            //Obtener el tipo del enum
            System.Type tipo = value.GetType();
            //Obtener el miembro/enum del enum
            FieldInfo info = tipo.GetField(value.ToString());
            //Comprobar que el enum no sea nulo
            if (info != null)
            {
                //Obtener el atributo del enum
                atributo = System.Attribute.GetCustomAttribute(info, typeof(CampoFiltroAttribute)) as CampoFiltroAttribute;
            }
            //Devolver el atributo o el texto normal del enum
            if (atributo != null)
            {
                return atributo._LiteralFiltro;
            }
            else
            {
                // Reached for members without the attribute and for values matching no single
                // field, such as an undefined number or a flags combination, whose ToString text
                // is not a field name, so GetField gave null.
                return value.ToString();
            }
        }

    }
    public class SeriesVendidas : brinoria.listados.Clases.Listados
    {
        // columns
        public override List<string> _ReportColumns
        {
            // Each read replaces _dicDefEntidades with a fresh dictionary before returning the
            // column list, so the definitions exist only once this getter has run, and the Add
            // calls never meet keys left from an earlier read.
            get
            {
                //DEFINICION DE CAMPOS CON PLANTILLA DE CONVERSIÓN
                // Declaración de los datos de la tabla DefEntidad, añadiendo la plantilla de conversión de datos, el nombre de la base de datos, la tabla y el campo.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("letra", new DefEntidad() { _DB = "GESTION", _Tabla = "C_ALBVEN", _Campo = "LETRA", _Relacion = "", _Empresa = true });
                _dicDefEntidades.Add("documento", new DefEntidad() { _DB = "GESTION"
                                                                   , _Tabla = "C_ALBVEN"
                                                                   , _Campo = "NUMERO"
                                                                   , _Relacion = "serie"
                                                                   , _Empresa = true });
                _dicDefEntidades.Add("articulo", new DefEntidad() { _DB = "GESTION"
                                                                  , _Tabla = "ARTICULO"
                                                                  , _Campo = "CODIGO"
                                                                  , _Relacion = ""
                                                                  , _Empresa = false });
                _dicDefEntidades.Add("cliente", new DefEntidad() { _DB = "GESTION"
                                                                 , _Tabla = "CLIENTES"
                                                                 , _Campo = "CODIGO"
                                                                 , _Relacion = ""
                                                                 , _Empresa = false });
                // Only database, table and field are set here; _Relacion and _Empresa keep
                // whatever DefEntidad starts with.
                _dicDefEntidades.Add("cpostal", new DefEntidad() { _DB = "GESTION"
                                                                 , _Tabla = "CODPOS"
                                                                 , _Campo = "CODIGO" });
                // Declarar la lista con los campos que se van a añadir al "select" de la consulta
                return new List<string> { "letra",
                                          "documento",
                                          "fecha", 
                                          "serie",
                                          "articulo", 
                                          "nombre_articulo",
                                          "cliente",
                                          "nombre_cliente", 
                                          "cpostal",
                                          "poblacion", 
                                          "provincia",
                                          "coste",
                                          "venta", 
                                          "beneficio", 
                                          "prc_benef", 
                                        };
            }
        }

        // report
        public override string _ReportFile { get { return "list_series_vendidas.report"; } }

        // datatable
        public override DataTable _DataTable()
        {
            // SQLExec fills this table by reference, and it is returned as filled.
            DataTable ldtFind = new DataTable();

            //FILTROS AUTOMÁTICOS
            string lcWhere = "";
            string lcAnd;
            string lcAnd2;
            // lcAnd later receives the date clause; lcAnd2 stays empty but is still appended to
            // both halves of the query.
            lcAnd = lcAnd2 = lcWhere = "";
            //BUSQUEDA DE IMPORTES CON IVAINCLUIDO O NO
            bool lbRestarDescuentos = _Opcion_Logico("lIncluirdescuentos", false);
            // Si está marcada la opción de restarDescuentos, se añade al calculo del importe total.
            string lcFila3;
            string lcFiltro = string.Empty;
            // This choice decides which price column all three computed fields (venta, beneficio,
            // prc_benef) read.
            if (_AplicarIVAIncluido)
                lcFiltro = "D.PRECIOIVA";
            else
                lcFiltro = "D.PRECIO";

            if (lbRestarDescuentos)
            {
                // The discounts are applied one after the other to the unit price, not to a
                // quantity, and D.Unidades only sets the sign: price 100 with DTO1 10 and DTO2 5
                // gives 100 × 0.90 × 0.95 = 85.5, or -85.5 on a line with negative units.
                lcFila3 = String.Format(@"(ISNULL( {0} ,0.000000) * (1-D.DTO1/100)) * (1-D.DTO2/100) * {1}  AS venta, ", lcFiltro, DB.SQLIif("D.Unidades < 0", "-1", "1"));
                // With M.COSTE 60 the same line gives 85.5 - 60 = 25.5, and its prc_benef is
                // ROUND(25.5 / 85.5 × 100, 2) = 29.82; a series with no COMPRAS row counts its
                // cost as zero.
                lcFila3 += String.Format(@"(((ISNULL( {0} ,0.000000) * (1-D.DTO1/100)) * (1-D.DTO2/100)) - ISNULL(M.COSTE,0.000000)) * {1} AS beneficio, ", lcFiltro, DB.SQLIif("D.Unidades < 0", "-1", "1"));
                // The zero guard tests the same discounted amount that is used as the divisor.
                lcFila3 += String.Format(@" {0} AS prc_benef ", DB.SQLIif(String.Format(@"((ISNULL( {0} ,0.000000) * (1-D.DTO1/100)) * (1-D.DTO2/100)) = 0.000000", lcFiltro), "0.000000", String.Format(@" ROUND(((((ISNULL( {0} ,0.000000) * (1-D.DTO1/100)) * (1-D.DTO2/100))- ISNULL(M.COSTE,0.000000)) / ((ISNULL({0} ,0.000000) * (1-D.DTO1/100)) * (1-D.DTO2/100))) * 100,2) * {1} ", lcFiltro, DB.SQLIif("D.Unidades < 0", "-1", "1"))));
            }
            else
            {
                // Without discounts, venta is rounded to two decimals but beneficio is not, so
                // beneficio can differ from venta minus coste in the last digits.
                lcFila3 = String.Format(@"ROUND(ISNULL( {0} ,0.000000) * {1},2) AS venta, ", lcFiltro, DB.SQLIif("D.Unidades < 0", "-1", "1"));
                lcFila3 += String.Format(@" (ISNULL( {0} ,0.000000) - ISNULL(M.COSTE,0.000000)) * {1} AS beneficio, ", lcFiltro, DB.SQLIif("D.Unidades < 0", "-1", "1"));
                // Margin over price, rounded to two places before the units sign is applied: price
                // 80 and cost 60 give ROUND(20 / 80 × 100, 2) = 25.00.
                lcFila3 += String.Format(@" {0} AS prc_benef ", DB.SQLIif("D.PRECIO is null OR D.PRECIO=0.000000", "0.000000", String.Format(@" ROUND(((ISNULL( {0} ,0.000000)-ISNULL(M.COSTE,0.000000))/ISNULL( {0} ,0.000000))*100,2) * {1} ", lcFiltro, DB.SQLIif("D.Unidades < 0", "-1", "1"))));
            }

            // The date clause goes straight after the _Consolida condition with no connector
            // added, so whatever text it holds is joined to the WHERE exactly as returned.
            lcAnd = _Filtro_Fecha(_Filtros, _Tipo_Filtro_Fecha.Fecha, "C", "FECHA", _Operador_Condicional.And);
            // Every filter string is appended as returned, and the same lcWhere goes into both
            // SELECTs, so each alias used here (C, A, CLI) must exist in both halves.
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Cliente, "C", "CLIENTE", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Familia, "A", "FAMILIA", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Subfamilia, "A", "SUBFAMILIA", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Marca, "A", "MARCA", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Articulo, "A", "CODIGO", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.CodigoPostal, "CLI", "CODPOST", _Operador_Condicional.And, false);
            lcWhere += _Filtro_String(_Filtros, _Tipo_Filtro_String.Vendedor, "C", "VENDEDOR", _Operador_Condicional.And, false);
            // The delegation filter works on the client alias CLI, which both halves join through
            // C.CLIENTE.
            lcWhere += _Filtro_Cliente_Delegacion("CLI");

            //Cambio TORBETRO Codigo Cliente ERP
            bool lbTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));


            // Two row sources are joined by UNION ALL, which keeps duplicate rows. Lines with tipo
            // 1 carry their serie on D_ALBVEN itself. Lines with tipo 0 yield one row per VENSER
            // record with modelo 0 and a non-empty serie, matched on company, number, letter, line
            // and article. In SQL Server the result's column names come from the first SELECT, so
            // the quoted aliases in the second half never reach the DataTable, but both halves
            // must keep the same column count and order. The CLIENTE column is CLI.CLIENTEERP when
            // wl_torbetro is true; a null variable converts to false and gives C.cliente.
            DB.SQLExec("" +
                ///Las ordenes que se indican aquí deben corresponder con el orden de los campos indicados en la propiedad _ReportColumns.
                " SELECT D.letra " +
                ", D.NUMERO as documento" +
                ", C.fecha" +
                ", D.serie" +
                ", D.articulo" +
                ", A.nombre AS nombre_articulo" + (lbTorbetro ? ", CLI.CLIENTEERP " : ", C.cliente ") + "AS CLIENTE " +
                ", CLI.NOMBRE as nombre_cliente" +
                ", CLI.CODPOST as cpostal" +
                ", CLI.poblacion" +
                ", CLI.provincia" +
                ", ISNULL(M.COSTE,0) AS coste" +
                ", " + lcFila3 +
                ", C.EMPRESA AS empresa" +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A ON A.CODIGO = D.ARTICULO " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " CLI ON CLI.CODIGO = C.CLIENTE " +
                " LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " M ON M.SERIE = D.SERIE " +
                " WHERE " + EW_GLOBAL._Consolida("C.Empresa") + " " + lcAnd +
                " AND d.tipo = 1 AND d.serie <> '' " +
                "" + lcWhere + " " + lcAnd2 +
                " UNION ALL " +

                " SELECT D.letra " +
                ", D.NUMERO as documento " +
                ", C.fecha" +
                ", V.serie" +
                ", D.articulo" +
                ", A.nombre AS 'Nombre artículo'" + (lbTorbetro ? ", CLI.CLIENTEERP " : ", C.cliente ") + "AS CLIENTE" +
                ", CLI.nombre as 'Nombre cliente'" +
                ", CLI.codpost as CPOSTAL" +
                ", CLI.poblacion" +
                ", CLI.provincia" +
                ", ISNULL(M.COSTE,0) AS coste" +
                ", " + lcFila3 +
                ", C.EMPRESA AS empresa" +
                " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D ON C.EMPRESA = D.EMPRESA AND C.NUMERO = D.NUMERO AND C.LETRA = D.LETRA " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " A ON A.CODIGO = D.ARTICULO " +
                " LEFT JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " CLI ON CLI.CODIGO = C.CLIENTE " +
                " INNER JOIN " + DB.SQLDatabase("GESTION", "VENSER") + " V ON D.EMPRESA = V.EMPRESA AND D.NUMERO = V.ALBARAN AND D.LETRA = V.LETRA AND D.LINIA = V.LINEA AND D.ARTICULO = V.ARTICULO " +
                " LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " M ON M.SERIE = V.SERIE " +
                " WHERE " + EW_GLOBAL._Consolida("C.Empresa") + " " + lcAnd +
                " AND d.tipo = 0 AND v.modelo = 0 AND v.serie <> '' " +
                "" + lcWhere + " " + lcAnd2
                , ref ldtFind);

            return ldtFind;
        }

        /// <summary>
        /// Ignores any dictionary passed in and always hands the base class this fixed set; columns
        /// not listed keep whatever caption the base gives them.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            //Campos Fijos. Solo se indican los campos que aparecerán
            tldTranslate = new Dictionary<string, string>
                (){
                    {"letra", "Letra"},
                    {"nombre_articulo", "Descripción artículo"},
                    {"nombre_cliente", "Nombre cliente"},
                    {"cpostal", "Código postal"},
                    {"poblacion", "Población"},
                    {"prc_benef", "% Beneficio"}
                };
            base._SetColumnCaptions(tldTranslate);
        }

        public override void _SetColumnMasks()
        {
            // With no results there are no columns to mark, and the base call is skipped as well.
            if (_Resultados == null) return;

            foreach (DataColumn ldcColumn in _Resultados.Columns)
            {
                // Names are trimmed and then compared case-sensitively; venta and prc_benef match
                // the lowercase aliases of the first SELECT.
                switch (ldcColumn.ColumnName.ToString().Trim())
                {
                    case "venta":
                        // ExtendedProperties.Add throws when the key is already present, so each
                        // column may receive Mascara only once.
                        ldcColumn.ExtendedProperties.Add("Mascara", _Mascara_Importe);
                        break;
                    case "prc_benef":
                        ldcColumn.ExtendedProperties.Add("Mascara", _Mascara_TPC);
                        break;
                    default:
                        break;
                }
            }
            base._SetColumnMasks();
        }
        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // A new dictionary is built on each read; the Albaven key is the one _Navigate
                // checks for.
                Dictionary<string, string> ldNavigateButtons = new Dictionary<string, string>();
                ldNavigateButtons.Add("Albaven", "Ver documento");

                return ldNavigateButtons;
            }
            set
            {
                base._NavigateButtons = value;
            }
        }
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Without a selected row there is nothing to open.
            if (trRow == null) return;

            // The company comes from the row when it carries one, otherwise from the current
            // session.
            string lcEmpresa = trRow.Table.Columns.Contains("empresa") ? Convert.ToString(trRow["empresa"]) : Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            if (tcKeyNavigate == "Albaven")
            {
                // Convert.ToString turns a DBNull field into an empty string, so a row with no
                // number fails the check below instead of throwing.
                string lcNumero = Convert.ToString(trRow["documento"]);
                string lcLetra = Convert.ToString(trRow["letra"]);

                // Only company and number are required; the letter may be blank.
                if (!string.IsNullOrWhiteSpace(lcEmpresa) && !string.IsNullOrWhiteSpace(lcNumero))
                {
                    // The screen receives company, number and letter in that order.
                    _Navegar(Pantalla.AlbaVen, new List<string> { lcEmpresa, lcNumero, lcLetra });
                }
            }
        }
    }
}
