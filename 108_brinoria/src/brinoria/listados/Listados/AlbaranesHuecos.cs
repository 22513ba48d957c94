/*
 * Finds gaps in the numbering of sales delivery notes, invoices or corrective invoices, and
 * returns one report row for each missing run within each series letter. _DataTable picks the
 * source from the nAlbaranesFacturas option, then calls _Albaranes or _Facturas. Both sources
 * return rows sorted by letra and then numero, because the gap scan compares each number only with
 * the one before it. _Facturas merges three queries and sorts again after each merge to keep that
 * order. _Valid rejects a letra filter when series are not enabled for the chosen document kind.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;

using brinoria.db;
using brinoria.@global;
using brinoria.listados.Clases;

namespace brinoria.listados.Listados
{
    public class AlbaranesHuecos : Clases.Listados
    {
        /// <summary>
        /// Fails when a letra filter is set but series are off for the chosen kind. wl_factSer
        /// decides for delivery notes and wl_serFact for invoices. Corrective invoices, and any
        /// option value other than 0 to 2, leave lPortfolio false, so with them any letra filter is
        /// rejected.
        /// </summary>
        public override bool _Valid()
        {
            bool lPortfolio = false;
            switch (_Opcion_Entero("nAlbaranesFacturas", 0))
            {
                case 0: //Albaranes
                    lPortfolio = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factSer"));
                    break;
                case 1: //Facturas
                    lPortfolio = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact"));
                    break;
                case 2: //Rectificativas
                    lPortfolio = false;
                    break;
            }
            if (!lPortfolio && !string.IsNullOrWhiteSpace(_Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "", "letra")))
            {
                _Error_Message = "Las opciones facturas y el filtro de series son incompatibles, porque no se han activado las series de facturación.";
                return false;
            }

            return true;
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // Only tipo, docdesde and dochasta get captions here. This dictionary is passed on
            // instead of tldTranslate, so any argument the caller gives is not used.
            Dictionary<string, string> tld = new Dictionary<string, string>() { { "tipo", "Tipo documento" }, { "docdesde", "Documento inicial" }, { "dochasta", "Documento final" } };

            base._SetColumnCaptions(tld);
        }

        public override string _ReportFile { get { return "list_albaranes_huecos.report"; } }
        public override List<string> _ReportColumns { get { return new List<string> { "tipo", "letra", "docdesde", "dochasta" }; } }

        /// <summary>
        /// Read once, when the listing object is built, so a later change to wl_serFact does not
        /// affect _Facturas on this instance.
        /// </summary>
        bool _l_serFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serFact"));
        DateTime _dDataIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        DateTime _dDataFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));

        public override DataTable _DataTable()
        {
            DataTable ldtAlbaranesFacturas = new DataTable();
            int lnNUMEROanterior = 0, lnNUMEROposterior, lnNumero, lnPosicion;
            string n_cabecera = string.Empty;

            // A five-character value, longer than the two-character letra the invoice queries
            // produce, so the first parsed row is treated as the start of a new series.
            string _LETRAanterior = "@#~€¬";
            switch (_Opcion_Entero("nAlbaranesFacturas", 0))
            {
                case 0: //Albaranes
                    ldtAlbaranesFacturas = _Albaranes();
                    n_cabecera = "Albarán";
                    break;
                case 1: //Facturas
                    ldtAlbaranesFacturas = _Facturas(false);
                    n_cabecera = "Factura";
                    break;
                case 2: //Rectificativas
                    ldtAlbaranesFacturas = _Facturas(true);
                    n_cabecera = "Rectificativa";
                    break;
            }

            DataTable ldtAlbaranesHuecos = new DataTable();
            ldtAlbaranesHuecos.Columns.Add("tipo", typeof(string));
            // Every added row gets this caption in tipo through the column default, so the loop
            // never sets tipo itself.
            ldtAlbaranesHuecos.Columns["tipo"].DefaultValue = n_cabecera;
            ldtAlbaranesHuecos.Columns.Add("letra", typeof(string));
            ldtAlbaranesHuecos.Columns.Add("docdesde", typeof(string));
            ldtAlbaranesHuecos.Columns.Add("dochasta", typeof(string));

            foreach (DataRow ldr in ldtAlbaranesFacturas.Rows)
            {
                // A number that does not parse as an integer is skipped and does not update the
                // previous letter or number. int.TryParse accepts leading and trailing spaces, so
                // space-padded numbers still parse.
                if (int.TryParse(Convert.ToString(ldr["Numero"]), out lnNumero))
                {
                    // A new letter restarts the expected sequence at 0. A series whose first
                    // number is above 1 therefore reports a gap from 1.
                    if (_LETRAanterior != Convert.ToString(ldr["letra"]))
                    {
                        lnNUMEROanterior = 0;
                    }

                    // lnPosicion is how far the current number is from the expected next one. With
                    // previous 5 and current 9 it is 9 - 6 = 3, which adds a row from 6 to 8. With
                    // previous 5 and current 6 it is 0, and no row is added.
                    lnPosicion = lnNumero - (lnNUMEROanterior + 1);
                    if (lnPosicion != 0)
                    {
                        DataRow ldrAlbaranFacturaHueco = ldtAlbaranesHuecos.NewRow();
                        ldrAlbaranFacturaHueco["letra"] = Convert.ToString(ldr["letra"]).Trim();
                        // Padded on the left with spaces to ten characters, so 6 becomes nine
                        // spaces followed by '6'.
                        ldrAlbaranFacturaHueco["docdesde"] = Convert.ToString(lnNUMEROanterior + 1).Trim().PadLeft(10, ' ');

                        // A single missing number leaves dochasta empty. With previous 5 and
                        // current 7, lnPosicion is 1, which gives a row with docdesde 6 only.
                        if (lnPosicion > 1)
                        {
                            ldrAlbaranFacturaHueco["dochasta"] = Convert.ToString(lnNUMEROanterior + lnPosicion).Trim().PadLeft(10, ' ');
                        }
                        ldtAlbaranesHuecos.Rows.Add(ldrAlbaranFacturaHueco);
                    }

                    _LETRAanterior = Convert.ToString(ldr["letra"]);
                    lnNUMEROanterior = lnNumero;
                }
            }

            return ldtAlbaranesHuecos;
        }

        /// <summary>
        /// Reads delivery notes of the consolidated companies, narrowed by the letra and fecha
        /// filters, and leaves out numbers ending in 'T'. The ORDER BY gives the letter-then-number
        /// order the gap scan relies on.
        /// </summary>
        private DataTable _Albaranes()
        {
            DataTable ldt = new DataTable();
            string sql = string.Empty;

            DB.SQLExec("SELECT c.letra, c.numero " +
                        " FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " c " +
                        " WHERE " + EW_GLOBAL._Consolida("c.Empresa") +
                            _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "c", "letra") +
                            _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "c", "fecha") +
                            " AND Right(c.numero,1)!='T' " +
                        " ORDER BY c.letra, c.numero ", ref ldt);

            return ldt;
        }

        /// <summary>
        /// Builds the invoice number list from three queries and merges them into the first query's
        /// table. The four strings set how each query splits a number into letra and numero, and
        /// which numbers it keeps. For the second and third queries, numfra is renamed to their own
        /// column.
        /// </summary>
        private DataTable _Facturas(bool tlRectificativa)
        {
            DataTable ldtAlbaranes = new DataTable();
            DataTable ldtFacturasExentasExportacion = new DataTable();
            DataTable ldtFacturasIntracomunitarias = new DataTable();
            string sql = string.Empty;
            string ls_facturaRect = string.Empty;
            string ls_iva = string.Empty;
            string ls_ass = string.Empty;
            string ls_facSer = string.Empty;

            if (tlRectificativa)
            {
                // Corrective invoices get the fixed letter 'R'. The number loses its first
                // character after left-trimming and is right-aligned into nine characters. For
                // example, 'R123' gives '123', whose datalength is 3, so six spaces are added in
                // front. ls_facSer keeps only numbers starting with 'R'.
                ls_facturaRect = " 'R' as letra, left(replicate(' ',9-datalength(substring(ltrim(numfra),2,1000)))+substring(ltrim(numfra),2,1000),9) as numero ";
                ls_iva = " 'R' as letra, left(replicate(' ',9-datalength(substring(ltrim(i.factura),2,1000)))+substring(ltrim(i.factura),2,1000),9) as numero ";
                ls_ass = " 'R' as letra, left(replicate(' ',9-datalength(substring(ltrim(c.numero),2,1000)))+substring(ltrim(c.numero),2,1000),9) as numero ";
                ls_facSer = "AND LEFT(Ltrim(rtrim(numfra)),1)='R' ";
            }
            else if (_l_serFact)
            {
                // With invoice series on, the first two characters are the letter and the last
                // eight are the number. Numbers ending in 'T' or starting with 'R' are left out.
                ls_facturaRect = "LEFT(numfra,2) as letra, RIGHT(numfra,8) as numero ";
                ls_iva = "LEFT(i.factura,2) as letra, RIGHT(i.factura,8) as numero ";
                ls_ass = "LEFT(c.numero,2) as letra, RIGHT(c.numero,8) as numero ";
                ls_facSer = "AND Right(numfra,1)!='T' AND LEFT(ltrim(rtrim(numfra)),1)!='R' ";
            }
            else
            {
                // Without series, the letter is two spaces, so all invoices form one sequence.
                // Numbers starting with 'T' or 'R' are left out.
                ls_facturaRect = "space(2) as letra, numfra as numero ";
                ls_iva = "space(2) as letra, i.factura as numero ";
                ls_ass = "space(2) as letra, c.numero as numero ";
                ls_facSer = "AND Left(ltrim(rtrim(numfra)),1)!='T' AND Left(ltrim(rtrim(numfra)),1)!='R' ";
            }


            // Buscamos facturas de ventas.
            sql = "SELECT DISTINCT " + ls_facturaRect + " ";
            sql += "FROM " + DB.SQLDatabase("GESTION", "IVAREPER");
            sql += " WHERE " + EW_GLOBAL._Consolida("Empresa");

            sql += ls_facSer;
            // Keeps only VAT records with comunitari = 0. The letra filter compares against the
            // first two characters of numfra, matching the split used when series are on.
            sql += " AND comunitari = 0 ";
            sql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "", "LEFT(numfra,2)");
            sql += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "", "fecha");
            sql += "ORDER BY 1,2 ";

            DB.SQLExec(sql, ref ldtAlbaranes);

            // Buscamos Facturas exentas por exportación.
            sql = "SELECT DISTINCT " + ls_iva + " ";
            sql += "FROM " + DB.SQLDatabase("GESTION", "IVA_EXEN") + " i "+
                        "INNER JOIN " + DB.SQLDatabase("GESTION", "ASIENTOS") + " a " +
                        " ON i.empresa = a.empresa " +
                        " AND i.asi = a.asi ";
            sql += " WHERE " + EW_GLOBAL._Consolida("i.Empresa");
            sql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "", "LEFT(i.factura,2)");
            sql += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "i", "fecha");
            // Reuses the same number conditions by replacing numfra with i.factura. i.tipo then
            // restricts the rows to type 2.
            sql += ls_facSer.Replace("numfra", "i.factura") + " ";
            sql += "AND i.tipo = 2 ";
            sql += "GROUP BY i.empresa,i.factura ";

            DB.SQLExec(sql, ref ldtFacturasExentasExportacion);

            // Unimos las facturas exentas por exportación en el data table de facturas y las ordenamos.
            if (ldtFacturasExentasExportacion.Rows.Count > 0)
            {
                if (ldtAlbaranes != null && ldtAlbaranes.Rows.Count > 0)
                {
                    DBfunctions.SQLUnionDatatable(ref ldtAlbaranes, ldtFacturasExentasExportacion);
                }
                // Sorting again after the union restores the letra, numero order the gap scan
                // needs. numero holds text, so this order matches numeric order only when the
                // numbers have equal width, as the padded corrective numbers do.
                ldtAlbaranes.DefaultView.Sort = " letra ASC, numero ASC ";
                ldtAlbaranes = ldtAlbaranes.DefaultView.ToTable();
                List<string> tlLineas = new List<string>();
                tlLineas.Add("letra");
                tlLineas.Add("numero");
                Clases.ExtensionesListados.__GroupBy(ldtAlbaranes, tlLineas, new List<string>());
            }

            // Buscamos facturas Intracomunitarias.
            sql = "SELECT DISTINCT " + ls_ass + " ";
            sql += "FROM " + DB.SQLDatabase("GESTION", "C_FACTUVEN") + " c"+
                        " INNER JOIN " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " a " +
                        " ON c.empresa = a.empresa " +
                        " AND c.numero = a.factura ";
            sql += " WHERE " + EW_GLOBAL._Consolida("c.Empresa");
            sql += _Filtro_String(_Filtros, Clases.Listados._Tipo_Filtro_String.Letra, "", "LEFT(c.numero,2)");
            // The date filter applies to fecha_fac of the joined delivery notes, not to a date on
            // C_FACTUVEN.
            sql += _Filtro_Fecha(_Filtros, Clases.Listados._Tipo_Filtro_Fecha.Fecha, "", "a.fecha_fac");
            sql += ls_facSer.Replace("numfra", "c.numero") + " ";
            sql += "GROUP BY c.empresa,c.numero ";

            DB.SQLExec(sql, ref ldtFacturasIntracomunitarias);

            // Unimos las facturas Intracomunitarias en el data table de facturas y las ordenamos.
            if (ldtFacturasIntracomunitarias.Rows.Count > 0)
            {
                if (ldtAlbaranes != null && ldtAlbaranes.Rows.Count > 0)
                {
                    DBfunctions.SQLUnionDatatable(ref ldtAlbaranes, ldtFacturasIntracomunitarias);
                }
                ldtAlbaranes.DefaultView.Sort = " letra ASC, numero ASC ";
                ldtAlbaranes = ldtAlbaranes.DefaultView.ToTable();
                List<string> tlLineas = new List<string>();
                tlLineas.Add("letra");
                tlLineas.Add("numero");
                Clases.ExtensionesListados.__GroupBy(ldtAlbaranes, tlLineas, new List<string>());
            }

            return ldtAlbaranes;
        }

    }
}
