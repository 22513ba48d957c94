using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase que se encarga de realizar y devolver la consulta que será utilizada por los reports.
    /// </summary>
    public partial class IVARepercutido : IVA
    {
        private IEnumerable<string> GetEjerciciosIvaCj()
        {
            DataTable ldtEjerciciosIvaCj = new DataTable();
            // The count test on this branch needs more than one year, so a single matching year
            // drops to the next branch, where the current year is added as well.
            if (DB.SQLExec("SELECT EJERCICIO FROM " + DB.SQLDatabase("comunes", "IVACJREPER") + " datosicj " + _WhereFiltros("datosicj", true, false) + " GROUP BY EJERCICIO", ref ldtEjerciciosIvaCj, 0) && ldtEjerciciosIvaCj.Rows.Count > 1)
            {
                return ldtEjerciciosIvaCj.AsEnumerable().Cast<DataRow>().Select(r => Convert.ToString(r.Field<int>("EJERCICIO")));
            }
            else if (ldtEjerciciosIvaCj != null && ldtEjerciciosIvaCj.Rows.Count == 1)
            {
                List<string> listString = ldtEjerciciosIvaCj.AsEnumerable().Cast<DataRow>().Select(r => Convert.ToString(r.Field<int>("EJERCICIO"))).ToList();
                if (listString[0] != _cEjercicio)
                {
                    // One stored year that differs from the current one yields both years, stored
                    // year first, so the current year is always queried too.
                    return new List<string> { listString[0], _cEjercicio };
                }
                else
                {
                    return new List<string> { _cEjercicio };
                }
            }
            // A failed query or an empty result falls back to the current year alone.
            return new List<string> { _cEjercicio };
        }


        private bool ExisteEjercicioAnterior(string tcEjercicio)
        {
            return Periodos.Instancia.ExisteEjercicioAnteriorAl(tcEjercicio);
        }

        //Método llamado para comprobar si es necesario ordenar por número albarán y mezclar con las facturas       
        /// <summary>
        /// Si la facturacion de TPVCloud está activada ejecuto la consulta,
        /// si no la consulta la dejo vacía para no ordenar por número albaranes.
        /// </summary>
        protected internal DataTable ConsultarTickets()
        {
            DataTable ldtTickets = new DataTable();
            //consulta para q aparezcan en el mismo orden que la facturacion                     
            if (lTPV)
            {
                // Lines are grouped per company and invoice, so each ticket invoice gives one row
                // whose num_ini and num_fin span the first and last ticket it covers. The year and
                // tiporeg 'T' are fixed literals.
                DB.SQLExecEjer("SELECT c.empresa, MAX(c.letra) AS letra, MAX(c.numero) AS numero, c.factura, " +
                                  "MIN(c.numero) AS num_ini, MAX(c.numero) AS num_fin, " + _cEjercicio + " AS anio, 'T' AS tiporeg " +
                               "FROM [multiples_ejercicios].dbo.C_ALBVEN c " + //Siempre coge los albaranes del ejercicio actual para agruparlos por facturas de ejercicios anteriores
                               "INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + "  t_c " +
                               "ON c.empresa = t_c.empresa " +
                               "AND c.numero = t_c.numero " +
                               "AND c.letra = t_c.letra " +
                               " INNER JOIN [multiples_ejercicios].dbo.ivareper i ON i.empresa=c.empresa AND i.numfra=c.factura " +
                               "WHERE " + EW_GLOBAL._Consolida("C.EMPRESA", false, false) +
                               " AND c.factura!='' " +
                               "AND c.asi != '' " +
                               "AND t_c.ejercicio = " + _cEjercicio +
                               " AND t_c.tipo_doc = 1 " +
                               "GROUP BY c.empresa,c.factura ", ref ldtTickets, _cEjercicios);
            }
            else
            {
                // With the point-of-sale option off, the table is empty but keeps the same column
                // names as the query, so later merging can read those columns without checking the
                // option.
                ldtTickets.Columns.Add(new DataColumn("empresa", typeof(string)));
                ldtTickets.Columns.Add(new DataColumn("letra", typeof(string)));
                ldtTickets.Columns.Add(new DataColumn("numero", typeof(string)));
                ldtTickets.Columns.Add(new DataColumn("factura", typeof(string)));
                ldtTickets.Columns.Add(new DataColumn("num_ini", typeof(string)));
                ldtTickets.Columns.Add(new DataColumn("num_fin", typeof(string)));
                ldtTickets.Columns.Add(new DataColumn("anio", typeof(string)));
                ldtTickets.Columns.Add(new DataColumn("tiporeg", typeof(string)));
            }
            return ldtTickets;
        }

        private void TipoRegistroFacturas(ref DataTable ldtResult, ref DataTable ldtModiCuotas)
        {
            //Añadimos la columna "tipodoc" que es utilizada para indicar que la línea es una factura.
            ldtResult.Columns.Add(new DataColumn("tipodoc", typeof(String)) { DefaultValue = 'N' });
            // The column is typed as string but the default is a char. Rows that already exist get
            // the value when the column is added with its default.
            ldtResult.Columns["tipodoc"].DefaultValue = 'N';
            if (_lCuadroResumen)
            {
                ldtModiCuotas.Columns.Add(new DataColumn("tipodoc", typeof(String)) { DefaultValue = 'N' });
                ldtModiCuotas.Columns["tipodoc"].DefaultValue = 'N';
            }

            // With neither split option on, no row is tagged and tiporeg stays as loaded.
            if (!lSepararFacturasRectificativas && !lSepararFacturasDeTickets)
                return;

            string lcInvoiceNumber;
            string lcCharacter;
            int length;

            for (int i = 0; i < ldtResult.Rows.Count; i++)
            {
                lcInvoiceNumber = Convert.ToString(ldtResult.Rows[i]["numfra"]).Trim();
                length = lcInvoiceNumber.Length;

                // Invoice numbers of zero or one character are never tagged, so they keep whatever
                // "tiporeg" the query gave them.
                if (length <= 1)
                    continue;

                lcCharacter = lcInvoiceNumber.Substring(0, 1);

                // A leading "R" marks a corrective invoice, and it is checked before the ticket
                // test, so a number that is both stays "R".
                if (lSepararFacturasRectificativas && lcCharacter == "R")
                    ldtResult.Rows[i]["tiporeg"] = "R";

                else if (lSepararFacturasDeTickets)
                {
                    // When both series flags are on, the ticket mark is read from the last
                    // character instead of the first; with "F0012T" the test sees "T", while
                    // "R0012" is still tagged from its first character.
                    if (lFactSer && lSerFact)
                        lcCharacter = lcInvoiceNumber.Substring(length - 1, 1);
                    if (lSepararFacturasDeTickets && lcCharacter == "T")
                        ldtResult.Rows[i]["tiporeg"] = "T";
                }
            }
        }
        protected internal virtual void TicketsFacturasOrdenacion(ref DataTable tdtResult)
        {

            DataTable ldtTickets = ConsultarTickets();

            // A null ticket table leaves the result untouched. An empty table still goes through
            // the merge.
            if (ldtTickets == null)
                return;
            tdtResult = TicketsFacturasOrdenacionNormal(tdtResult, ldtTickets);
        }
    }
}
