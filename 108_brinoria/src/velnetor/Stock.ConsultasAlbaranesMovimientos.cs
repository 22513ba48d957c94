/*
 * Reads the period's stock movements into the class's records. Each method runs one grouped SQL
 * query for one kind of document: supplier delivery notes, regularizations, transfers out and in,
 * transformation entries and exits, and production entries and exits. It then maps the result
 * columns to target fields and passes both to _Insertar_Registres. All methods read the same
 * shared state: _TipoCalculo picks whether weight, boxes or units (Recalculo) are summed and
 * mapped, _pwl_Color adds size and colour to some groupings, and _pwd_PeriodoIni and
 * _pwd_PeriodoFin bound the dates.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.db;


namespace velnetor
{
    /// <summary>
    /// Se usa para la consulta de los valores de stock de los albaranes, los inventarios y las regularizaciones
    /// </summary>
    public partial class Stock : brinoria.interficies.IStock
    {
        /// <summary>
        /// Rellena la varible que tienen los datos según la consulta de los albaranes de provedor
        /// </summary>
        private void _Consultar_Albregu()
        {
            // dt is passed by ref to DB.SQLExec below and then handed as is to
            // _Insertar_Registres; nothing in this method reads it in between.
            DataTable dt = new DataTable();
            string campos = "";

            // With _pwl_Color set, campos adds TALLA and COLOR to both the select list and the
            // Group By, so one article on one date splits into a row per size and colour.
            // Otherwise campos stays empty and rows are per warehouse, article and date. The
            // leading comma lets it follow the last selected column.
            if (_pwl_Color)
            {
                campos = ", D.TALLA, D.COLOR ";
            }

            // Each amount column sums cost times quantity, so it is a total value, not a unit
            // price. Two lines with COSTE 2 and PESO 10 and with COSTE 3 and PESO 5 give PESO 15
            // and IMPORTPES 35. Weight mode excludes articles with an empty PESO and boxes mode
            // those with UNICAJA 0. Both period bounds are inclusive.
            DB.SQLExec(" Select C.ALMACEN, D.ARTICULO, C.FECHA, Sum(D.PESO) As PESO, Sum(D.COSTE * D.PESO) As IMPORTPES, Sum(D.CAJAS) As CAJAS, Sum(D.COSTE * D.CAJAS) As IMPORTCAJ, Sum(D.UNIDADES) As UNIDADES,   " +
                       "Sum(D.COSTE * D.UNIDADES) As IMPORTUNI " + campos + "  " +
                       "  From " + DB.SQLDatabase("GESTION", "C_ALBARE") + " C  " +
                       "  Inner Join " + DB.SQLDatabase("GESTION", "D_ALBARE") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO  " +
                       "  Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO  " +
                       "  Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) + (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + " " +
                       " Group BY C.ALMACEN, D.ARTICULO, C.FECHA" + campos, ref dt, 0);

            // Keys are result column names and values are target fields. Dictionary.Add throws on
            // a repeated key, so one column can feed only one target.
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            // For any _TipoCalculo value other than these three cases the map stays empty.
            switch (_TipoCalculo)
            {
                // Only the quantity and value of the chosen unit are copied; the other summed
                // columns are ignored. Recalculo maps UNIDADES and its value IMPORTUNI.
                case TipoCalculo.Peso:
                    dic.Add("PESO", "ALBAREGU");
                    dic.Add("IMPORTPES", "VENTA_ALBAREGU");
                    break;
                case TipoCalculo.Cajas:
                    dic.Add("CAJAS", "ALBAREGU");
                    dic.Add("IMPORTCAJ", "VENTA_ALBAREGU");
                    break;
                case TipoCalculo.Recalculo:
                    dic.Add("UNIDADES", "ALBAREGU");
                    dic.Add("IMPORTUNI", "VENTA_ALBAREGU");
                    break;
            }
            // The false flag is passed by every method in this file except the inventory one.
            _Insertar_Registres(dt, dic, false);
            dic = null;
        }

        /// <summary>
        /// Rellena la varible que tienen los datos según la consulta del stock en los inventarios
        /// </summary>
        private void _Consultar_Inventaris()
        {
            DataTable dt = new DataTable();
            string campos = "";

            // Inventories hold quantities and prices in the single table REGULARI, so there is no
            // detail join and campos uses alias C.
            if (_pwl_Color)
            {
                campos = ", C.TALLA, C.COLOR ";
            }

            // The PMS* columns are quantity times PMSTOCK, and the PMC* columns are quantity
            // times PMCOM.
            DB.SQLExec(" Select C.ALMACEN, C.ARTICULO, C.FECHA,  Sum(C.PESO) As PESO, Sum(C.PESO * C.PMSTOCK) As PMSPES, Sum(C.PESO * C.PMCOM) As PMCPES,  " +
                       " Sum(C.CAJAS) As CAJAS, Sum(C.CAJAS * C.PMSTOCK) As PMSCAJ, Sum(C.CAJAS * C.PMCOM) As PMCCAJ,  Sum(C.UNIDADES) As UNIDADES, Sum(C.UNIDADES * C.PMSTOCK) As PMSUNI, Sum(C.UNIDADES * C.PMCOM) As PMCUNI " + campos + " " +
                       "  From " + DB.SQLDatabase("GESTION", "REGULARI") + " C  " +
                       "  Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO  " +
                       "  Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) + (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + " " +
                       " Group BY C.ALMACEN, C.ARTICULO, C.FECHA" + campos, ref dt, 0);

            // Three targets here: the value at PMSTOCK, the value at PMCOM, and the quantity
            // itself as REGULARIZA. Each comes from its own column, so no duplicate alias is
            // needed.
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    dic.Add("PMSPES", "COMPRA_INVENTARIOS");
                    dic.Add("PMCPES", "PMCOM_INVENTARIOS");
                    dic.Add("PESO", "REGULARIZA");
                    break;
                case TipoCalculo.Cajas:
                    dic.Add("PMSCAJ", "COMPRA_INVENTARIOS");
                    dic.Add("PMCCAJ", "PMCOM_INVENTARIOS");
                    dic.Add("CAJAS", "REGULARIZA");
                    break;
                case TipoCalculo.Recalculo:
                    dic.Add("PMSUNI", "COMPRA_INVENTARIOS");
                    dic.Add("PMCUNI", "PMCOM_INVENTARIOS");
                    dic.Add("UNIDADES", "REGULARIZA");
                    break;
            }
            // This is the only call in the file that passes true.
            _Insertar_Registres(dt, dic, true);
            dic = null;
        }

        /// <summary>
        /// Rellena la varible que tienen los datos según la consulta de los albaranes de traspaso en la salida
        /// </summary>
        private void _Consultar_Albaranes_Traspaso_Salida()
        {
            DataTable dt = new DataTable();
            string campos = "";

            if (_pwl_Color)
            {
                campos = ", D.TALLA, D.COLOR ";
            }

            // The origin warehouse ALMORIG is aliased as ALMACEN so the result has the same column
            // names as the other queries. ALMORIG is also the column passed to _PropertiesWhere
            // and grouped on. Values use PMCOM rather than COSTE: UNIDADES 4 with PMCOM 2.5 adds
            // 10 to IMPORTUNI.
            DB.SQLExec(" Select C.ALMORIG As ALMACEN, D.ARTICULO, C.FECHA, Sum(D.PESO) As PESO, Sum(D.PMCOM * D.PESO) As IMPORTPES, Sum(D.CAJAS) " +
                       "As CAJAS, Sum(D.PMCOM * D.CAJAS) As IMPORTCAJ, Sum(D.UNIDADES) As UNIDADES, Sum(D.PMCOM * D.UNIDADES) As IMPORTUNI " + campos + " " +
                       "  From " + DB.SQLDatabase("GESTION", "C_ALBATR") + " C  " +
                       "  Inner Join " + DB.SQLDatabase("GESTION", "D_ALBATR") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO  " +
                       "  Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO  " +
                       "  Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMORIG", true, true) + (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + " " +
                       " Group BY C.ALMORIG, D.ARTICULO, C.FECHA" + campos, ref dt, 0);

            // Only the quantity and one value are mapped per mode, and the value is filed under a
            // VENTA field even though it is priced at PMCOM.
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    dic.Add("PESO", "TRASP_SAL");
                    dic.Add("IMPORTPES", "VENTA_TRASP_SAL");
                    break;
                case TipoCalculo.Cajas:
                    dic.Add("CAJAS", "TRASP_SAL");
                    dic.Add("IMPORTCAJ", "VENTA_TRASP_SAL");
                    break;
                case TipoCalculo.Recalculo:
                    dic.Add("UNIDADES", "TRASP_SAL");
                    dic.Add("IMPORTUNI", "VENTA_TRASP_SAL");
                    break;
            }
            _Insertar_Registres(dt, dic, false);
        }

        /// <summary>
        /// Rellena la varible que tienen los datos según la consulta de los albaranes de traspaso en la entrada
        /// </summary>
        private void _Consultar_Albaranes_Traspaso_Entradas()
        {
            DataTable dt = new DataTable();
            string campos = "";

            if (_pwl_Color)
            {
                campos = ", D.TALLA, D.COLOR ";
            }

            // Here the destination ALMDEST is aliased as ALMACEN. Each amount is selected twice
            // under two names with the same expression, such as IMPORTUNI and IMPORTUNI2, because
            // the map below needs a separate key for each of its two value targets.
            DB.SQLExec(" Select C.ALMDEST As ALMACEN, D.ARTICULO, C.FECHA, Sum(D.UNIDADES) As UNIDADES, Sum(D.PMCOM * D.UNIDADES) As IMPORTUNI, Sum(D.PMCOM * D.UNIDADES) As IMPORTUNI2, " +
                       "Sum(D.PESO) As PESO, Sum(D.PMCOM * D.PESO) As IMPORTPES, Sum(D.PMCOM * D.PESO) As IMPORTPES2, Sum(D.CAJAS) As CAJAS, Sum(D.PMCOM * D.CAJAS) As IMPORTCAJ, Sum(D.PMCOM * D.CAJAS) As IMPORTCAJ2 " + campos + " " +
                       "  From " + DB.SQLDatabase("GESTION", "C_ALBATR") + " C  " +
                       "  Inner Join " + DB.SQLDatabase("GESTION", "D_ALBATR") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO  " +
                       "  Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO  " +
                       "  Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMDEST", true, true) + (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + " " +
                       " Group BY C.ALMDEST, D.ARTICULO, C.FECHA" + campos, ref dt, 0);

            // An entry feeds three targets: the quantity, a purchase value and an average-cost
            // value, where both values are the same PMCOM-based sum.
            System.Collections.Generic.Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    dic.Add("PESO", "TRASP_ENT");
                    dic.Add("IMPORTPES", "COMPRA_TRASP_ENT");
                    dic.Add("IMPORTPES2", "PMCOM_TRASP_ENT");
                    break;
                case TipoCalculo.Cajas:
                    dic.Add("CAJAS", "TRASP_ENT");
                    dic.Add("IMPORTCAJ", "COMPRA_TRASP_ENT");
                    dic.Add("IMPORTCAJ2", "PMCOM_TRASP_ENT");
                    break;
                case TipoCalculo.Recalculo:
                    dic.Add("UNIDADES", "TRASP_ENT");
                    dic.Add("IMPORTUNI", "COMPRA_TRASP_ENT");
                    dic.Add("IMPORTUNI2", "PMCOM_TRASP_ENT");
                    break;
            }
            _Insertar_Registres(dt, dic, false);
            dic = null;
        }

        /// <summary>
        /// Rellena la varible que tienen los datos según la consulta de los albaranes de transformación en la entrada
        /// </summary>
        private void _Consultar_Albaranes_Transformacion_Entradas()
        {
            string sql;
            DataTable dt = new DataTable();

            // TALLA and COLOR are always selected and grouped here, whatever _pwl_Color holds, and
            // the warehouse comes from the line D rather than the header. The list ends in a comma
            // because TOTAL is appended next. PESOART and UNICAJA are summed but never mapped
            // below.
            sql = " Select D.ALMACEN, D.ARTICULO, C.FECHA, D.TALLA, D.COLOR, " +
                  " SUM(CAST([master].dbo.val(A.PESO) as decimal)) As PESOART, SUM(D.PESO) As PESO, SUM(D.PC * D.PESO) As IMPORTPES, SUM(D.PC * D.PESO) As IMPORTPES2," +
                  "SUM(A.UNICAJA) As UNICAJA, SUM(D.CAJAS) As CAJAS, SUM(D.PC * D.CAJAS) As IMPORTCAJ, SUM(D.PC * D.CAJAS) As IMPORTCAJ2," ;

            // TOTAL changes with the mode. Weight mode passes DB.SQLCase MAX(D.PESO), a map
            // pairing 0 with ENTRADA times the article's numeric PESO, and SUM(D.PESO) as last
            // argument. Boxes mode pairs 0 with 0 and gives ENTRADA divided by UNICAJA as last
            // argument.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    Dictionary<string, string> peso = new Dictionary<string, string>()
                    {
                        { "0", "SUM(D.ENTRADA * CAST([master].dbo.val(A.PESO) as decimal))" }
                    };
                    sql += DB.SQLCase("MAX(D.PESO)", peso, "SUM(D.PESO)") + " As TOTAL, ";
                    break;
                case TipoCalculo.Cajas:
                    Dictionary<string, string> cajas = new Dictionary<string, string>()
                    {
                        { "0", "0" }
                    };
                    // The inner CASE makes the divisor 1 when UNICAJA is 0. ENTRADA 24 with
                    // UNICAJA 6 counts 4 boxes, and with UNICAJA 0 it counts 24 instead of
                    // dividing by zero. In this mode the Where clause already drops UNICAJA 0, so
                    // rows reaching this sum have a non-zero UNICAJA anyway.
                    sql += DB.SQLCase("MAX(D.CAJAS)", cajas, "SUM(D.ENTRADA  / CASE A.UNICAJA WHEN 0 THEN 1 ELSE A.UNICAJA END)") + " As TOTAL, ";
                    break;
                case TipoCalculo.Recalculo:
                    // In units mode no conversion is needed and TOTAL is the plain sum of entered
                    // units.
                    sql += " SUM(D.ENTRADA) As TOTAL, ";
                    break;
            }

            // IMPORTENT and IMPORTENT2 are the same sum of PC times ENTRADA, duplicated for the
            // two value targets. The ACABADO condition limits the query to finished transformation
            // documents.
            sql += "SUM(D.PC * D.ENTRADA) As IMPORTENT, SUM(D.PC * D.ENTRADA) As IMPORTENT2  From " + DB.SQLDatabase("GESTION", "C_TRANS") + " C  " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "D_TRANS") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO  " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO  " +
                   " Where " + _PropertiesWhere("D", "D", "A", true, true, "ALMACEN", true, true) + (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + " " +
                   " And C.ACABADO = " + DB.SQLString(true);

            sql += " Group BY D.ALMACEN, D.ARTICULO, C.FECHA, D.TALLA, D.COLOR ";

            DB.SQLExec(sql, ref dt, 0);

            // TOTAL goes to ENTRADA_TRANS in every mode, since its expression already changed with
            // the mode above; the switch only picks the value columns. In weight and boxes modes
            // those values are PC times PESO or CAJAS, not PC times the computed TOTAL.
            Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>()
            {
                { "TOTAL", "ENTRADA_TRANS" }
            };
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    dic.Add("IMPORTPES", "COMPRA_TRANS_ENT");
                    dic.Add("IMPORTPES2", "PMCOM_TRANS_ENT");
                    break;
                case TipoCalculo.Cajas:
                    dic.Add("IMPORTCAJ", "COMPRA_TRANS_ENT");
                    dic.Add("IMPORTCAJ2", "PMCOM_TRANS_ENT");
                    break;
                case TipoCalculo.Recalculo:
                    dic.Add("IMPORTENT", "COMPRA_TRANS_ENT");
                    dic.Add("IMPORTENT2", "PMCOM_TRANS_ENT");
                    break;
            }
            _Insertar_Registres(dt, dic, false);
            dic = null;
        }

        /// <summary>
        /// Rellena la varible que tienen los datos según la consulta de los albaranes de transformación en la salida
        /// </summary>
        private void _Consultar_Albaranes_Transformacion_Salidas()
        {
            string sql;
            DataTable dt = new DataTable();

            // Exits are read from the header table C_TRANS alone, with no detail join, so every
            // column, the warehouse included, comes from alias C.
            sql = " Select C.ALMACEN, C.ARTICULO, C.FECHA, C.TALLA, C.COLOR, SUM(CAST([master].dbo.val(A.PESO) as decimal)) As PESOART, " +
                  " SUM(C.PESO) As PESO, SUM(C.PC * C.PESO) As IMPORTPES, " +
                  " SUM(A.UNICAJA) As UNICAJA, SUM(C.CAJAS) As CAJAS, SUM(C.PC * C.CAJAS) As IMPORTCAJ, ";

            // Both converted totals are built in every mode. TOTAL_PESO passes MAX(C.PESO), a map
            // pairing 0 with SALIDA times the article's PESO, and SUM(C.PESO). The switch below
            // then maps only the one matching _TipoCalculo.
            Dictionary<string, string> peso = new Dictionary<string, string>()
            {
                { "0", "SUM(C.SALIDA * CAST([master].dbo.val(A.PESO) as decimal)) " } 
            };
            sql += DB.SQLCase("MAX(C.PESO)", peso, "SUM(C.PESO)") + " As TOTAL_PESO, ";

            Dictionary<string, string> cajas = new Dictionary<string, string>()
            {
                { "0", "0" }
            };
            // The same divisor guard as for entries applies: SALIDA 10 with UNICAJA 5 gives 2
            // boxes, and UNICAJA 0 divides by 1 to give 10.
            sql += DB.SQLCase("MAX(C.CAJAS)", cajas, "SUM(C.SALIDA / CASE A.UNICAJA WHEN 0 THEN 1 ELSE A.UNICAJA END)") + " As TOTAL_CAJAS, ";

            // TOTAL is plain units and IMPORTSAL is PC times SALIDA. Unlike the entry query, this
            // Where clause has no ACABADO condition.
            sql += "SUM(C.SALIDA) As TOTAL, SUM(C.PC * C.SALIDA) As IMPORTSAL From " + DB.SQLDatabase("GESTION", "C_TRANS") + " C  " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " +
                   "Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) + (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) +
                   " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + " " +
                   " Group BY C.ALMACEN, C.ARTICULO, C.FECHA, C.TALLA, C.COLOR ";

            DB.SQLExec(sql, ref dt, 0);

            Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    dic.Add("TOTAL_PESO", "SALIDA_TRANS");
                    dic.Add("IMPORTPES", "VENTA_TRANS_SAL");
                    break;
                case TipoCalculo.Cajas:
                    dic.Add("TOTAL_CAJAS", "SALIDA_TRANS");
                    dic.Add("IMPORTCAJ", "VENTA_TRANS_SAL");
                    break;
                case TipoCalculo.Recalculo:
                    dic.Add("TOTAL", "SALIDA_TRANS");
                    dic.Add("IMPORTSAL", "VENTA_TRANS_SAL");
                    break;
            }
            _Insertar_Registres(dt, dic, false);
            dic = null;
        }

        /// <summary>
        /// Rellena la varible que tienen los datos según la consulta de los albaranes de producción en la entrada
        /// </summary>
        private void _Consultar_Albaranes_Produccion_Entradas()
        {
            string sql;
            DataTable dt = new DataTable();

            // Production entries come from the header table C_PROD alone and are priced at PMCOM.
            // As with transformation exits, the weight and box totals are both built and the
            // switch picks one.
            sql = " Select C.ALMACEN, C.ARTICULO, C.FECHA, C.TALLA, C.COLOR, SUM(CAST([master].dbo.val(A.PESO) as decimal)) As PESOART, " +
                  "SUM(C.PESO) As PESO, SUM(C.PMCOM * C.PESO) As IMPORTPES, SUM(C.PMCOM * C.PESO) As IMPORTPES2, SUM(A.UNICAJA) As UNICAJA, SUM(C.CAJAS) As CAJAS, SUM(C.PMCOM * C.CAJAS) As IMPORTCAJ, SUM(C.PMCOM * C.CAJAS) As IMPORTCAJ2,";

            Dictionary<string, string> peso = new Dictionary<string, string>()
            {
                { "0", "SUM(C.ENTRADA * CAST([master].dbo.val(A.PESO) as decimal))" }
            };
            sql += DB.SQLCase("MAX(C.PESO)", peso, "SUM(C.PESO)") + " As TOTAL_PESO, ";

            Dictionary<string, string> cajas = new Dictionary<string, string>()
            {
                { "0", "0" }
            };
            // For example, ENTRADA 12 with UNICAJA 4 counts 3 boxes.
            sql += DB.SQLCase("MAX(C.CAJAS)", cajas, "SUM(C.ENTRADA / CASE A.UNICAJA WHEN 0 THEN 1 ELSE A.UNICAJA END)") + " As TOTAL_CAJAS, ";

            // IMPORENT and IMPORENT2 are the same PMCOM times ENTRADA sum, duplicated for the
            // purchase and average-cost targets. Only documents with ACABADO set are read.
            sql += " SUM(C.ENTRADA) As TOTAL, SUM(C.PMCOM * C.ENTRADA) As IMPORENT, SUM(C.PMCOM * C.ENTRADA) As IMPORENT2  From " + DB.SQLDatabase("GESTION", "C_PROD") + " C  " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO  Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) + (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") + " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) +
                   " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) +
                   " And C.ACABADO = " + DB.SQLString(true) +
                   " GROUP BY C.ALMACEN, C.ARTICULO, C.FECHA, C.TALLA, C.COLOR ";

            DB.SQLExec(sql, ref dt, 0);

            Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            // Units mode maps TOTAL, the plain entered units, with its two values. Weight and
            // boxes modes map the converted totals with PMCOM times PESO or CAJAS.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    dic.Add("TOTAL_PESO", "ENTRADA_PROD");
                    dic.Add("IMPORTPES", "COMPRA_PROD_ENT");
                    dic.Add("IMPORTPES2", "PMCOM_PROD_ENT");
                    break;
                case TipoCalculo.Cajas:
                    dic.Add("TOTAL_CAJAS", "ENTRADA_PROD");
                    dic.Add("IMPORTCAJ", "COMPRA_PROD_ENT");
                    dic.Add("IMPORTCAJ2", "PMCOM_PROD_ENT");
                    break;
                case TipoCalculo.Recalculo:
                    dic.Add("TOTAL", "ENTRADA_PROD");
                    dic.Add("IMPORENT", "COMPRA_PROD_ENT");
                    dic.Add("IMPORENT2", "PMCOM_PROD_ENT");
                    break;
            }
            _Insertar_Registres(dt, dic, false);
            dic = null;
        }

        /// <summary>
        /// Rellena la varible que tienen los datos según la consulta de los albaranes de producción en la salida
        /// </summary>
        private void _Consultar_Albaranes_Produccion_Salidas()
        {
            string sql;
            DataTable dt = new DataTable();
            // joinCabecera names the alias whose ACABADO column is checked when planned quantities
            // are used: D when _pwl_ewProduc is set, C otherwise. The initial D is overwritten in
            // both branches.
            string joinCabecera = "D";

            if (_pwl_ewProduc)
            {
                joinCabecera = "D";
            }
            else
            {
                joinCabecera = "C";
            }

            // sql2 is the quantity expression reused by every total below. condicionSalida holds
            // only blanks by default, so it can be concatenated into the Where clause unchanged.
            string sql2 = "D.SALIDA";
            string condicionSalida = "  ";

            if (_pwl_UtilizarPrevistas)
            {
                // With planned quantities the quantity is what is still pending: PREVISION 100 and
                // SALIDA 60 count as 40.
                sql2 = "(D.PREVISION - D.SALIDA)";

                //Si se utilizan las previsiones el albarán de producción tiene que estar como acabado
                condicionSalida = " And " + joinCabecera + ".ACABADO = " + DB.SQLString(true);
            }

            // Exits join the header C_PROD with its lines D_PROD and value them at D.COSTE.
            // Warehouse, size and colour come from the line, not the header.
            sql = " Select D.ALMACEN, D.ARTICULO, C.FECHA, D.TALLA, D.COLOR, SUM(CAST([master].dbo.val(A.PESO) as decimal)) As PESOART, SUM(D.PESO) As PESO,SUM(C.PESO) AS PESO, SUM(D.COSTE * D.PESO) As IMPORTPES, " +
                  "SUM(A.UNICAJA) As UNICAJA, SUM(D.COSTE * D.CAJAS) As IMPORTCAJ,";

            Dictionary<string, string> peso = new Dictionary<string, string>()
            {
                { "0", "SUM(" + sql2 + " * CAST([master].dbo.val(A.PESO) as decimal))" }
            };
            // TOTAL_PESO and TOTAL_CAJAS use sql2, so with planned quantities they convert the
            // pending amount: 40 pending with UNICAJA 8 gives 5 boxes.
            sql += DB.SQLCase("MAX(D.PESO)", peso, "SUM(D.PESO)") + " As TOTAL_PESO, ";
            Dictionary<string, string> cajas = new Dictionary<string, string>()
            {
                { "0", "0" }
            };
            sql += DB.SQLCase("MAX(D.CAJAS)", cajas, "SUM(" + sql2 + " / CASE A.UNICAJA WHEN 0 THEN 1 ELSE A.UNICAJA END)") + " As TOTAL_CAJAS, ";

            // TOTAL and IMPORSAL also use sql2, so COSTE 1.5 with 40 pending adds 60 to IMPORSAL.
            // condicionSalida sits after the type filters and before the date range.
            sql += "SUM(" + sql2 + ") As TOTAL, SUM(D.COSTE * " + sql2 + ") As IMPORSAL  From " + DB.SQLDatabase("GESTION", "C_PROD") + " C  " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "D_PROD") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO  " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO  " +
                   "Where " + _PropertiesWhere("D", "D", "A", true, true, "ALMACEN", true, true) + (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") + (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                   condicionSalida +
                   " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) + " " +
                   "GROUP BY D.ALMACEN, D.ARTICULO, C.FECHA, D.TALLA, D.COLOR ";

            DB.SQLExec(sql, ref dt, 0);

            Dictionary<string, string> dic = new System.Collections.Generic.Dictionary<string, string>();
            // The weight and box values stay COSTE times PESO or CAJAS, so only units mode values
            // the quantity chosen by sql2.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    dic.Add("TOTAL_PESO", "SALIDA_PROD");
                    dic.Add("IMPORTPES", "VENTA_PROD_SAL");
                    break;
                case TipoCalculo.Cajas:
                    dic.Add("TOTAL_CAJAS", "SALIDA_PROD");
                    dic.Add("IMPORTCAJ", "VENTA_PROD_SAL");
                    break;
                case TipoCalculo.Recalculo:
                    dic.Add("TOTAL", "SALIDA_PROD");
                    dic.Add("IMPORSAL", "VENTA_PROD_SAL");
                    break;
            }
            _Insertar_Registres(dt, dic, false);
            dic = null;
        }
    }
}
