/*
 * Collapses the rows of a result table that carry a cadastral reference into one row per invoice
 * line key, while rows without one pass through unchanged. Each row is first stamped with its
 * original position. The table is then split into a grouped part and an ungrouped part, and the
 * two are recombined and sorted by that stamp so the original order survives. The caller's
 * variable ends up pointing at a newly built table.
 */
namespace brinoria.contabilidad
{
    using System;
    using System.Data;
    using System.Linq;
    using System.Diagnostics.CodeAnalysis;
    using brinoria.listados.Clases;

    public partial class IVARepercutido : IVA
    {
        /// <summary>
        /// The table is taken by ref because the result is a different DataTable object. A caller
        /// holding another reference to the original still sees only the added ordenacion column
        /// and its numbering. Every row must supply the columns read below. The int, decimal and
        /// bool columns other than COMUNITARI and servicio must not be DBNull, since Field&lt;T&gt;
        /// throws for DBNull on a non-nullable type.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void RegistrosReferenciaCatastral(ref DataTable tdtResult)
        {
            // An empty table is left as it is, without the ordenacion column.
            if (tdtResult.AsEnumerable().Cast<DataRow>().ToList().Any())
            {
                // Adding the column throws a DuplicateNameException if the table already has an
                // ordenacion column, so the input must not have one.
                tdtResult.Columns.Add(new DataColumn("ordenacion", typeof(int)));
                for (int i = 0; i < tdtResult.Rows.Count; i++)
                {
                    // Rows are numbered from 1 in their current order, and this is the only record
                    // of the original position once the table is split and rebuilt. For four rows
                    // the values are 1, 2, 3 and 4.
                    tdtResult.Rows[i]["ordenacion"] = i + 1;
                }

                // Rows with a non-blank referenciacatastral are grouped by ejercicio, empresa,
                // cuenta, numfra, bimpo, bimporec and tipo_iva. Every other field is taken from
                // the group's first row; LINQ grouping keeps source order, so each group keeps the
                // lowest ordenacion of its members. Null or DBNull dates become DateTime.MinValue,
                // null COMUNITARI and servicio become false, and siinumemisor is fixed at 0. For
                // example, if rows 2 and 3 share a key, this yields one row with ordenacion 2 and
                // the values of row 2.
                DataTable dtRefenciacatastral = (from row in tdtResult.AsEnumerable() where !String.IsNullOrWhiteSpace(row.Field<string>("referenciacatastral")) group row by new { ejercicio = row.Field<string>("ejercicio"), empresa = row.Field<string>("empresa"), cuenta = row.Field<string>("cuenta"), numfra = row.Field<string>("numfra"), bimpo = row.Field<decimal>("bimpo"), bimporec = row.Field<decimal>("bimporec"), tipo_iva = row.Field<string>("tipo_iva") } into grp select new { empresa = grp.Key.empresa, numfra = grp.Key.numfra, numero = grp.Select(d => d.Field<int>("numero")).First(),
FECHAASI = grp.Select(d => d.Field<object>("FECHAASI") != null && d.Field<object>("FECHAASI") != DBNull.Value ? d.Field<System.DateTime>("FECHAASI") : System.DateTime.MinValue).First(), FECHAFACT = grp.Select(d => d.Field<object>("FECHAFACT") != null && d.Field<object>("FECHAFACT") != DBNull.Value ? d.Field<System.DateTime>("FECHAFACT") : System.DateTime.MinValue).First(), FECHAOPER = grp.Select(d => d.Field<object>("FECHAOPER") != null && d.Field<object>("FECHAOPER") != DBNull.Value ? d.Field<System.DateTime>("FECHAOPER") : System.DateTime.MinValue).First(),
cif = grp.Select(d => d.Field<string>("cif")).First(), nombre = grp.Select(d => d.Field<string>("nombre")).First(), cif_cont = grp.Select(d => d.Field<string>("cif_cont")).First(), tipo_iva = grp.Key.tipo_iva, bimpo = grp.Key.bimpo,
porcen_iva = grp.Select(d => d.Field<decimal>("porcen_iva")).First(), iva = grp.Select(d => d.Field<decimal>("iva")).First(), bimporec = grp.Key.bimporec, porcen_rec = grp.Select(d => d.Field<decimal>("porcen_rec")).First(),
recargo = grp.Select(d => d.Field<decimal>("recargo")).First(), imptotal = grp.Select(d => d.Field<decimal>("imptotal")).First(), recc = grp.Select(d => d.Field<bool>("recc")).First(), liquidacio = grp.Select(d => d.Field<int>("liquidacio")).First(),
ticketini = grp.Select(d => d.Field<string>("ticketini")).First(), ticketfin = grp.Select(d => d.Field<string>("ticketfin")).First(), ivacj = grp.Select(d => d.Field<bool>("ivacj")).First(), FECHARECC = grp.Select(d => d.Field<object>("FECHARECC") != null && d.Field<object>("FECHARECC") != DBNull.Value ? d.Field<System.DateTime>("FECHARECC") : System.DateTime.MinValue).First(),
imprecc = grp.Select(d => d.Field<decimal>("imprecc")).First(), medio = grp.Select(d => d.Field<string>("medio")).First(), descripmed = grp.Select(d => d.Field<string>("descripmed")).First(), asi = grp.Select(d => d.Field<string>("asi")).First(),
cuenta = grp.Key.cuenta, referencia = grp.Select(d => d.Field<string>("referencia")).First(), tiporeg = grp.Select(d => d.Field<string>("tiporeg")).First(), tipo = grp.Select(d => d.Field<string>("tipo")).First(), nombre_iva = grp.Select(d => d.Field<string>("nombre_iva")).First(),
no_deducible = grp.Select(d => d.Field<bool>("no_deducible")).First(), nombre_cont = grp.Select(d => d.Field<string>("nombre_cont")).First(), ejercicio = grp.Key.ejercicio, COMUNITARI = grp.Select(d => d.Field<object>("COMUNITARI") != null && d.Field<object>("COMUNITARI") != DBNull.Value ? d.Field<bool>("COMUNITARI") : false).First(), ejercicio_liq = grp.Select(d => d.Field<string>("ejercicio_liq")).First(),
periodo_liq = grp.Select(d => d.Field<string>("periodo_liq")).First(), TIPO_FACTURA = grp.Select(d => d.Field<string>("TIPO_FACTURA")).First(), operacion = grp.Select(d => d.Field<int>("operacion")).First(), siinumemisor = 0, 
siiframod = grp.Select(d => d.Field<string>("siiframod")).First(), servicio = grp.Select(d => d.Field<object>("servicio") != null && d.Field<object>("servicio") != DBNull.Value ? d.Field<bool>("servicio") : false).First(), siiorifra = grp.Select(d => d.Field<string>("siiorifra")).First(),
siiorifec = grp.Select(d => d.Field<object>("siiorifec") != null && d.Field<object>("siiorifec") != DBNull.Value ? d.Field<System.DateTime>("siiorifec") : System.DateTime.MinValue).First(), siiexenta = grp.Select(d => d.Field<string>("siiexenta")).First(), siicasuex = grp.Select(d => d.Field<int>("siicasuex")).First(),
retsopornumfra = grp.Select(d => d.Field<string>("retsopornumfra")).First(), situacion = grp.Select(d => d.Field<string>("situacion")).First(), referenciacatastral = grp.Select(d => d.Field<string>("referenciacatastral")).First(), cPostal = grp.Select(d => d.Field<string>("cpostal")).First(),
asiret = grp.Select(d => d.Field<object>("asiret")).First(), tipoivamod303 = grp.Select(d => d.Field<string>("tipoivamod303")).First(), siicanosu = grp.Select(d => d.Field<int>("siicanosu")).First(), rect = grp.Select(d => d.Field<bool>("rect")).First(),
ordenacion = grp.Select(d => d.Field<int>("ordenacion")).First(), ejercicioasiento = grp.Select(d => d.Field<string>("ejercicioasiento")).First()
}).__CopyToDataTable();

                // Rows with a null, empty or whitespace referenciacatastral are copied one-to-one
                // with the same columns, order and null handling as the grouped query, so both
                // tables have a matching shape for the merge below. In both projections the column
                // is read as cpostal and written as cPostal.
                DataTable dtResult = (from grp in tdtResult.AsEnumerable() where String.IsNullOrWhiteSpace(grp.Field<string>("referenciacatastral")) select new { empresa = grp.Field<string>("empresa"), numfra = grp.Field<string>("numfra"), numero = grp.Field<int>("numero"), FECHAASI = grp.Field<object>("FECHAASI") != null && grp.Field<object>("FECHAASI") != DBNull.Value ? grp.Field<System.DateTime>("FECHAASI") : System.DateTime.MinValue,
FECHAFACT = grp.Field<object>("FECHAFACT") != null && grp.Field<object>("FECHAFACT") != DBNull.Value ? grp.Field<System.DateTime>("FECHAFACT") : System.DateTime.MinValue, FECHAOPER = grp.Field<object>("FECHAOPER") != null && grp.Field<object>("FECHAOPER") != DBNull.Value ? grp.Field<System.DateTime>("FECHAOPER") : System.DateTime.MinValue, cif = grp.Field<string>("cif"), nombre = grp.Field<string>("nombre"), cif_cont = grp.Field<string>("cif_cont"), tipo_iva = grp.Field<string>("tipo_iva"), bimpo = grp.Field<decimal>("bimpo"),
porcen_iva = grp.Field<decimal>("porcen_iva"), iva = grp.Field<decimal>("iva"), bimporec = grp.Field<decimal>("bimporec"), porcen_rec = grp.Field<decimal>("porcen_rec"), recargo = grp.Field<decimal>("recargo"), imptotal = grp.Field<decimal>("imptotal"), recc = grp.Field<bool>("recc"), liquidacio = grp.Field<int>("liquidacio"),
ticketini = grp.Field<string>("ticketini"), ticketfin = grp.Field<string>("ticketfin"), ivacj = grp.Field<bool>("ivacj"), FECHARECC = grp.Field<object>("FECHARECC") != null && grp.Field<object>("FECHARECC") != DBNull.Value ? grp.Field<System.DateTime>("FECHARECC") : System.DateTime.MinValue, imprecc = grp.Field<decimal>("imprecc"), medio = grp.Field<string>("medio"), descripmed = grp.Field<string>("descripmed"), asi = grp.Field<string>("asi"),
cuenta = grp.Field<string>("cuenta"), referencia = grp.Field<string>("referencia"), tiporeg = grp.Field<string>("tiporeg"), tipo = grp.Field<string>("tipo"), nombre_iva = grp.Field<string>("nombre_iva"), no_deducible = grp.Field<bool>("no_deducible"), nombre_cont = grp.Field<string>("nombre_cont"), ejercicio = grp.Field<string>("ejercicio"),
COMUNITARI = grp.Field<object>("COMUNITARI") != null && grp.Field<object>("COMUNITARI") != DBNull.Value ? grp.Field<bool>("COMUNITARI") : false, ejercicio_liq = grp.Field<string>("ejercicio_liq"), periodo_liq = grp.Field<string>("periodo_liq"), TIPO_FACTURA = grp.Field<string>("TIPO_FACTURA"), operacion = grp.Field<int>("operacion"), siinumemisor = 0, siiframod = grp.Field<string>("siiframod"), servicio = grp.Field<object>("servicio") != null && grp.Field<object>("servicio") != DBNull.Value ? grp.Field<bool>("servicio") : false,
siiorifra = grp.Field<string>("siiorifra"), siiorifec = grp.Field<object>("siiorifec") != null && grp.Field<object>("siiorifec") != DBNull.Value ? grp.Field<System.DateTime>("siiorifec") : System.DateTime.MinValue, siiexenta = grp.Field<string>("siiexenta"), siicasuex = grp.Field<int>("siicasuex"), retsopornumfra = grp.Field<string>("retsopornumfra"),
situacion = grp.Field<string>("situacion"), referenciacatastral = grp.Field<string>("referenciacatastral"), cPostal = grp.Field<string>("cpostal"), asiret = grp.Field<object>("asiret"), tipoivamod303 = grp.Field<string>("tipoivamod303"), siicanosu = grp.Field<int>("siicanosu"),
rect = grp.Field<bool>("rect"), ordenacion = grp.Field<int>("ordenacion"), ejercicioasiento = grp.Field<string>("ejercicioasiento")}).__CopyToDataTable();

                // From here the ref parameter refers to the ungrouped rows only. If no grouped
                // rows are merged in, this is the whole result, already in ordenacion order
                // because the filter kept source order.
                tdtResult = dtResult;
                if (dtRefenciacatastral != null && dtRefenciacatastral.Rows.Count > 0)
                {
                    // Appends the grouped rows after the ungrouped ones, so the combined table is
                    // out of sequence until it is sorted.
                    tdtResult.Merge(dtRefenciacatastral);
                    // Sorting by the stamp restores the original sequence. Continuing the example,
                    // rows 1 and 4 plus the grouped row 2 come out as 1, 2, 4.
                    tdtResult.DefaultView.Sort = "ordenacion ASC";
                    // The sort only affects the view, so ToTable builds a new table with the rows
                    // physically in that order for the caller.
                    tdtResult = tdtResult.DefaultView.ToTable();
                }
            }
        }
    }
}
