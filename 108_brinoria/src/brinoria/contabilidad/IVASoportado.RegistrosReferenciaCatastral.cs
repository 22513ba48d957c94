/*
 * Collapses a listing's result rows so that one invoice line tied to several cadastral references
 * appears only once, while keeping the listing's original row order. The method first numbers
 * every row in a new "ordenacion" column. It then splits the rows into two sets: rows with a
 * non-blank "referenciacatastral" are grouped down to one row per group, and rows without one are
 * copied one to one. Both projections are copied into new tables and merged, and a sort on
 * "ordenacion" puts each surviving row back at its first position. When the input has rows, the
 * ref parameter ends up pointing at a new DataTable instead of the one the caller passed in.
 */
#pragma warning disable 162 
using brinoria.listados;
using brinoria.listados.Clases;

using System;
using System.Data;
using System.Linq;
using Microsoft.VisualBasic;
using brinoria.reports;
using System.Windows.Forms;
using brinoria.contabilidad.Clases;
using log4net;

/// <summary>
/// Clase del IVA SOPORTADO
/// </summary>
namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase del IVA SOPORTADO
    /// </summary>
    public partial class IVASoportado : IVA
    {


        /// <summary>
        /// Función encargada de agrupar la referencia catastral en caso de que existan mas de una.
        /// Esto se debe a devido a que una factura recibida puede estar relacionada con mas de un inmueble
        /// </summary>
        /// <param name="tdtResult">Resultado de la query previa.</param>
        private void RegistrosReferenciaCatastral(ref DataTable tdtResult)
        {
            // An empty table is left untouched: no "ordenacion" column is added and the caller
            // keeps the same object, so later code must not expect that column on an empty result.
            // A single row, even one with a blank reference, is enough to make the whole rebuild
            // below run.
            if (tdtResult.AsEnumerable().Cast<DataRow>().ToList().Any())
            {
                    //Añadimos una columna e indexamos para poder ordenar correctamente el resultado del listado
                    //Agrupamos los resultados que tienen referencia catastral
                    tdtResult.Columns.Add(new System.Data.DataColumn("ordenacion", typeof(Int32)));
                    // Numbers the rows in their current table order, starting at 1. This index is
                    // the only thing that restores the original order after the split and merge
                    // below, because rows with and without a reference are handled separately. The
                    // column is added just above, so the input must not already contain a column
                    // named "ordenacion"; otherwise Columns.Add throws DuplicateNameException.
                    for (var i = 0; i < tdtResult.Rows.Count; i++)
                    {
                        // Example: the third row (i = 2) gets ordenacion 3, and that value travels
                        // unchanged into whichever projection the row lands in.
                        tdtResult.Rows[i]["ordenacion"] = (i + 1);
                    }
                    // Keeps rows whose reference is not null, empty or white space and groups them
                    // by exercise, company, account, invoice number, both taxable bases and VAT
                    // type. Anonymous-type keys compare member by member, so rows differing in any
                    // of these seven values stay in separate groups. Every other field comes from
                    // the group's first row in table order, so only that row's reference, postal
                    // code and ordenacion survive. Example: rows 2 (R1) and 3 (R2) of invoice A1
                    // with equal bases yield one row with R1 and ordenacion 2.
                    var conRefCatastral = tdtResult.AsEnumerable()
                                                            .Where(a => !string.IsNullOrWhiteSpace(a.Field<string>("referenciacatastral")))
                                                            .GroupBy(a => new { ejercicio = a.Field<string>("ejercicio"), empresa = a.Field<string>("empresa"), cuenta = a.Field<string>("cuenta"), numfra = a.Field<string>("numfra"), bimpo = a.Field<decimal>("bimpo"), bimporec = a.Field<decimal>("bimporec"),tipoiva = a.Field<string>("tipo_iva") })
                                                            .Select(grp => new
                                                            {
                                                                empresa = grp.Key.empresa,
                                                                orden = grp.Select(d => d.Field<Object>("ORDEN") != null && d.Field<Object>("ORDEN") != DBNull.Value ? d.Field<Decimal>("ORDEN") : 0).First(),
                                                                numfra = grp.Key.numfra,
                                                                numero = grp.Select(d => d.Field<Int32>("numero")).First(),
                                                                fechaasi = grp.Select(d => d.Field<Object>("FECHAASI") != null && d.Field<Object>("FECHAASI") != DBNull.Value ? d.Field<DateTime>("FECHAASI") : new System.DateTime()).First(),
                                                                fechafact = grp.Select(d => d.Field<Object>("FECHAFACT") != null && d.Field<Object>("FECHAFACT") != DBNull.Value ? d.Field<DateTime>("FECHAFACT") : new System.DateTime()).First(),
                                                                fechaoper = grp.Select(d => d.Field<Object>("FECHAOPER") != null && d.Field<Object>("FECHAOPER") != DBNull.Value ? d.Field<DateTime>("FECHAOPER") : new System.DateTime()).First(),
                                                                siifregis = grp.Select(d => d.Field<Object>("SIIFREGIS") != null && d.Field<Object>("SIIFREGIS") != DBNull.Value ? d.Field<DateTime>("SIIFREGIS") : new System.DateTime()).First(),
                                                                cif = grp.Select(d => d.Field<String>("cif")).First(),
                                                                nombre = grp.Select(d => d.Field<String>("nombre")).First(),
                                                                cif_cont = grp.Select(d => d.Field<String>("cif_cont")).First(),
                                                                tipo_iva = grp.Key.tipoiva,
                                                                bimpo = grp.Key.bimpo,
                                                                porcen_iva = grp.Select(d => d.Field<Decimal>("porcen_iva")).First(),
                                                                iva = grp.Select(d => d.Field<Decimal>("iva")).First(),
                                                                bimporec = grp.Key.bimporec,
                                                                porcen_rec = grp.Select(d => d.Field<Decimal>("porcen_rec")).First(),
                                                                recargo = grp.Select(d => d.Field<Decimal>("recargo")).First(),
                                                                imptotal = grp.Select(d => d.Field<Decimal>("imptotal")).First(),
                                                                nombre_iva = grp.Select(d => d.Field<String>("nombre_iva")).First(),
                                                                no_deducible = grp.Select(d => d.Field<Boolean>("no_deducible")).First(),
                                                                nombre_cont = grp.Select(d => d.Field<String>("nombre_cont")).First(),
                                                                recc = grp.Select(d => d.Field<Boolean>("recc")).First(),
                                                                liquidacio = grp.Select(d => d.Field<Int32>("liquidacio")).First(),
                                                                ivacj = grp.Select(d => d.Field<Boolean>("ivacj")).First(),
                                                                fecharecc = grp.Select(d => d.Field<Object>("FECHARECC") != null && d.Field<Object>("FECHARECC") != DBNull.Value ? d.Field<DateTime>("FECHARECC") : new System.DateTime()).First(),
                                                                imprecc = grp.Select(d => d.Field<Decimal>("imprecc")).First(),
                                                                medio = grp.Select(d => d.Field<String>("medio")).First(),
                                                                descripmed = grp.Select(d => d.Field<String>("descripmed")).First(),
                                                                asi = grp.Select(d => d.Field<String>("asi")).First(),
                                                                cuenta = grp.Key.cuenta,
                                                                referencia = grp.Select(d => d.Field<String>("referencia")).First(),
                                                                tipo = grp.Select(d => d.Field<String>("tipo")).First(),
                                                                ejercicio = grp.Key.ejercicio,
                                                                comunitar = grp.Select(d => d.Field<Object>("COMUNITARI") != null && d.Field<Object>("COMUNITARI") != DBNull.Value ? d.Field<Boolean>("COMUNITARI") : false).First(),
                                                                ejercicio_liq = grp.Select(d => d.Field<String>("ejercicio_liq")).First(),
                                                                periodo_liq = grp.Select(d => d.Field<String>("periodo_liq")).First(),
                                                                ASIEOPER = grp.Select(d => d.Field<Object>("ASIEOPER") != null && d.Field<Object>("ASIEOPER") != DBNull.Value ? d.Field<Int32>("ASIEOPER") : 0).First(),
                                                                TIPO_FACTURA = grp.Select(d => d.Field<String>("TIPO_FACTURA")).First(),
                                                                numrec = grp.Select(d => d.Field<String>("numrec")).First(),
                                                                numrecfinal = grp.Select(d => d.Field<String>("numrecfinal")).First(),
                                                                DEDUCIBLE_FACTURA = grp.Select(d => d.Field<Object>("DEDUCIBLE_FACTURA") != null && d.Field<Object>("DEDUCIBLE_FACTURA") != DBNull.Value ? d.Field<Boolean>("DEDUCIBLE_FACTURA") : false).First(),
                                                                CUPOADM = 0,
                                                                INMOVIL = grp.Select(d => d.Field<Object>("INMOVIL") != null && d.Field<Object>("INMOVIL") != DBNull.Value ? d.Field<Boolean>("INMOVIL") : false).First(),
                                                                situacion = grp.Select(d => d.Field<String>("situacion")).First(),
                                                                referenciacatastral = grp.Select(d => d.Field<String>("referenciacatastral")).First(),
                                                                cpostal = grp.Select(d => d.Field<String>("cpostal")).First(),
                                                                ordenacion = grp.Select(d => d.Field<Int32>("ordenacion")).First()

                                                            });

                    // Rows with a blank reference pass through one for one, with the same member
                    // names, types and order as the grouped projection, so both share one
                    // anonymous type and one column layout for the merge. Both projections handle
                    // missing values the same way: ORDEN and ASIEOPER fall back to 0, dates to
                    // default(DateTime), and COMUNITARI, DEDUCIBLE_FACTURA and INMOVIL to false.
                    // CUPOADM is always 0. Other value-type columns use non-nullable Field<T>,
                    // which throws on DBNull, so they need a value in every row.
                    var resRegSinRefCat = tdtResult.AsEnumerable().Where(grp => String.IsNullOrWhiteSpace(grp.Field<String>("referenciacatastral")))
                                                                 .Select(grp => new
                                                                 {
                                                                     empresa = grp.Field<String>("empresa"),
                                                                     orden = grp.Field<Object>("ORDEN") != null && grp.Field<Object>("ORDEN") != DBNull.Value ? grp.Field<Decimal>("ORDEN") : 0,
                                                                     numfra = grp.Field<String>("numfra"),
                                                                     numero = grp.Field<Int32>("numero"),
                                                                     fechaasi = grp.Field<Object>("FECHAASI") != null && grp.Field<Object>("FECHAASI") != DBNull.Value ? grp.Field<DateTime>("FECHAASI") : new System.DateTime(),
                                                                     fechafact = grp.Field<Object>("FECHAFACT") != null && grp.Field<Object>("FECHAFACT") != DBNull.Value ? grp.Field<DateTime>("FECHAFACT") : new System.DateTime(),
                                                                     fechaoper = grp.Field<Object>("FECHAOPER") != null && grp.Field<Object>("FECHAOPER") != DBNull.Value ? grp.Field<DateTime>("FECHAOPER") : new System.DateTime(),
                                                                     siifregis = grp.Field<Object>("SIIFREGIS") != null && grp.Field<Object>("SIIFREGIS") != DBNull.Value ? grp.Field<DateTime>("SIIFREGIS") : new System.DateTime(),
                                                                     cif = grp.Field<String>("cif"),
                                                                     nombre = grp.Field<String>("nombre"),
                                                                     cif_cont = grp.Field<String>("cif_cont"),
                                                                     tipo_iva = grp.Field<String>("tipo_iva"),
                                                                     bimpo = grp.Field<Decimal>("bimpo"),
                                                                     porcen_iva = grp.Field<Decimal>("porcen_iva"),
                                                                     iva = grp.Field<Decimal>("iva"),
                                                                     bimporec = grp.Field<Decimal>("bimporec"),
                                                                     porcen_rec = grp.Field<Decimal>("porcen_rec"),
                                                                     recargo = grp.Field<Decimal>("recargo"),
                                                                     imptotal = grp.Field<Decimal>("imptotal"),
                                                                     nombre_iva = grp.Field<String>("nombre_iva"),
                                                                     no_deducible = grp.Field<Boolean>("no_deducible"),
                                                                     nombre_cont = grp.Field<String>("nombre_cont"),
                                                                     recc = grp.Field<Boolean>("recc"),
                                                                     liquidacio = grp.Field<Int32>("liquidacio"),
                                                                     ivacj = grp.Field<Boolean>("ivacj"),
                                                                     fecharecc = grp.Field<Object>("FECHARECC") != null && grp.Field<Object>("FECHARECC") != DBNull.Value ? grp.Field<DateTime>("FECHARECC") : new System.DateTime(),
                                                                     imprecc = grp.Field<Decimal>("imprecc"),
                                                                     medio = grp.Field<String>("medio"),
                                                                     descripmed = grp.Field<String>("descripmed"),
                                                                     asi = grp.Field<String>("asi"),
                                                                     cuenta = grp.Field<String>("cuenta"),
                                                                     referencia = grp.Field<String>("referencia"),
                                                                     tipo = grp.Field<String>("tipo"),
                                                                     ejercicio = grp.Field<String>("ejercicio"),
                                                                     comunitar = grp.Field<Object>("COMUNITARI") != null && grp.Field<Object>("COMUNITARI") != DBNull.Value ? grp.Field<Boolean>("COMUNITARI") : false,
                                                                     ejercicio_liq = grp.Field<String>("ejercicio_liq"),
                                                                     periodo_liq = grp.Field<String>("periodo_liq"),
                                                                     ASIEOPER = grp.Field<Object>("ASIEOPER") != null && grp.Field<Object>("ASIEOPER") != DBNull.Value ? grp.Field<Int32>("ASIEOPER") : 0,
                                                                     TIPO_FACTURA = grp.Field<String>("TIPO_FACTURA"),
                                                                     numrec = grp.Field<String>("numrec"),
                                                                     numrecfinal = grp.Field<String>("numrecfinal"),
                                                                     DEDUCIBLE_FACTURA = grp.Field<Object>("DEDUCIBLE_FACTURA") != null && grp.Field<Object>("DEDUCIBLE_FACTURA") != DBNull.Value ? grp.Field<Boolean>("DEDUCIBLE_FACTURA") : false,
                                                                     CUPOADM = 0,
                                                                     INMOVIL = grp.Field<Object>("INMOVIL") != null && grp.Field<Object>("INMOVIL") != DBNull.Value ? grp.Field<Boolean>("INMOVIL") : false,
                                                                     situacion = grp.Field<String>("situacion"),
                                                                     referenciacatastral = grp.Field<String>("referenciacatastral"),
                                                                     cpostal = grp.Field<String>("cpostal"),
                                                                     ordenacion =grp.Field<Int32>("ordenacion")
                                                                 });


                    // Both queries above are deferred and run only when they are enumerated here.
                    // They still read the rows of the table that was passed in, because
                    // tdtResult.AsEnumerable() was evaluated before the reassignment on the next
                    // line.
                    DataTable tdtConRefCatastral = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(conRefCatastral.Select(selection => selection));
                    // The caller's reference now points at a new table holding only the rows
                    // without a reference, in their original relative order, because Where keeps
                    // source order. If no row had a reference, this table already is the full
                    // result and the merge and sort below are skipped.
                    tdtResult = brinoria.listados.Clases.ExtensionesListados.__CopyToDataTable(resRegSinRefCat.Select(selection => selection));

                    //Si el listado está "Cruzado" junto con edificios, realizamos el Merge de ambas queries.
                    if (tdtConRefCatastral != null && tdtConRefCatastral.Rows.Count > 0)
                    {
                        // Appends the grouped rows after the unreferenced ones. Both tables come
                        // from projections with identical members, so their columns line up by
                        // name and type.
                        tdtResult.Merge(tdtConRefCatastral);
                        // Sorting on the 1-based index puts each grouped row back where its first
                        // member stood. Example: rows 1 and 4 without a reference and grouped row
                        // 2 merge as 1, 4, 2 and sort to 1, 2, 4; row 3 no longer appears because
                        // it was folded into row 2.
                        tdtResult.DefaultView.Sort = "ordenacion ASC";
                        // Setting DefaultView.Sort only orders the view, so ToTable copies the
                        // rows into a new table in sorted order, and that table is what the caller
                        // receives. The "ordenacion" column stays in the returned table.
                        tdtResult = tdtResult.DefaultView.ToTable();
                    }
                
            }          
        }


        


    }

}
