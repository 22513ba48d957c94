/*
 * Adds quantities from up to five static tables of Stock onto an input table, keyed on ALMACEN,
 * ARTICULO, TALLA and COLOR. The tables are, in a fixed order: _dtStaticPedCompra, then
 * _dtStaticPendentServir (only when _SumarSolicitudMaterialPendiente is set), then
 * _dtStaticPendentProduccio, _dtStaticPendentTransformacion and _dtStaticPrevistoTransformacion.
 * Each stage takes the running table left by the one before it, adds the stage table's TOTAL for
 * matching keys and hands the result on. When the running table is empty, a stage replaces it with
 * its own rows and zero valuation columns. Most stages emulate a full outer join with two opposite
 * LINQ left joins, a snapshot copy and two DataTable.Merge calls; the _dtStaticPendentServir stage
 * is a left join only.
 */
using System.Linq;
using System.Data;
using brinoria.listados.Clases;

namespace velnetor
{
    #region Stock

    /// <summary>
    /// Contiene todas las metodos que facilitan info sobre Stocks en la empresa
    /// </summary>
    public partial class Stock
    {
        /// <summary>
        /// Returns a newly built table holding the four key columns, a summed total and the
        /// valuation columns pmstock, pmcompra, cost_ult, pmstockuni and pmcomprauni. A non-empty
        /// tdDisponible must carry ALMACEN, ARTICULO, TALLA, COLOR, TOTAL and PMSTOCK, PMCOMPRA,
        /// COST_ULT, PMSTOCKUNI, PMCOMPRAUNI with non-null values. Field&lt;decimal&gt; throws on
        /// DBNull, so a null in any of these decimal columns stops the whole calculation.
        /// </summary>
        private System.Data.DataTable CalcularVirtual(System.Data.DataTable tdDisponible) {
            // Detached row built from _dtStaticPedCompra's schema, so its columns hold their
            // defaults: DBNull unless a default value is set. Every left join below passes it to
            // DefaultIfEmpty, and the IsNull("TOTAL") test then recognises an unmatched key and
            // adds zero. The joins against the other static tables use the same row, which works
            // because only its TOTAL column is ever read.
            System.Data.DataRow NouPCompra = _dtStaticPedCompra.NewRow();
            System.Data.DataTable disponibleValoracio;
            // With no input rows, the purchase rows become the running table as they are, with
            // their TOTAL unchanged and every valuation column forced to zero. This branch and the
            // left join below produce no tipo column, unlike the later stages.
            if(tdDisponible.Rows.Count == 0) {
                disponibleValoracio = ExtensionesListados.__CopyToDataTable(_dtStaticPedCompra.AsEnumerable().Select(pcompra =>
                    new {
                        almacen = pcompra.Field<string>("ALMACEN"), 
                        articulo = pcompra.Field<string>("ARTICULO"), 
                        talla = pcompra.Field<string>("TALLA"), 
                        color = pcompra.Field<string>("COLOR"), 
                        total = pcompra.Field<decimal>("TOTAL"), 
                        pmstock = decimal.Zero, 
                        pmcompra = decimal.Zero, 
                        cost_ult = decimal.Zero, 
                        pmstockuni = decimal.Zero, 
                        pmcomprauni = decimal.Zero
                    }
                ));
            }
            else {
                // Left join from the input side. Each input row appears once per matching purchase
                // row, with the two TOTALs summed; with no match it pairs with NouPCompra and
                // keeps its own TOTAL. Keys match through anonymous-type equality, which compares
                // the four untrimmed strings ordinally and case-sensitively. Valuation columns
                // come from the input row.
                disponibleValoracio = ExtensionesListados.__CopyToDataTable(tdDisponible.AsEnumerable().GroupJoin(
                    _dtStaticPedCompra.AsEnumerable(), 
                    disponible => new {
                        almacen = disponible.Field<string>("ALMACEN"), 
                        articulo = disponible.Field<string>("ARTICULO"), 
                        talla = disponible.Field<string>("TALLA"), 
                        color = disponible.Field<string>("COLOR")
                    }, 
                    pcompra => new {
                        almacen = pcompra.Field<string>("ALMACEN"), 
                        articulo = pcompra.Field<string>("ARTICULO"), 
                        talla = pcompra.Field<string>("TALLA"), 
                        color = pcompra.Field<string>("COLOR")
                    }, 
                    (
                        disponible, 
                        stpv
                    ) => new {
                        disponible = disponible, 
                        stpv = stpv
                    }
                ).SelectMany(
                    a => a.stpv.DefaultIfEmpty(NouPCompra), 
                    (
                        a, 
                        npcompra
                    ) => new {
                        almacen = a.disponible.Field<string>("ALMACEN"), 
                        articulo = a.disponible.Field<string>("ARTICULO"), 
                        talla = a.disponible.Field<string>("TALLA"), 
                        color = a.disponible.Field<string>("COLOR"), 
                        total = a.disponible.Field<decimal>("TOTAL") + (npcompra.IsNull("TOTAL") ? decimal.Zero : npcompra.Field<decimal>("TOTAL")), 
                        pmstock = a.disponible.Field<decimal>("PMSTOCK"), 
                        pmcompra = a.disponible.Field<decimal>("PMCOMPRA"), 
                        cost_ult = a.disponible.Field<decimal>("COST_ULT"), 
                        pmstockuni = a.disponible.Field<decimal>("PMSTOCKUNI"), 
                        pmcomprauni = a.disponible.Field<decimal>("PMCOMPRAUNI")
                    }
                ));
                // Mirror left join from the purchase side, needed so that purchase keys absent
                // from the input still reach the result, with their own TOTAL. It joins against
                // the original tdDisponible, so matched keys get the same summed total as above.
                // Here, though, the valuation columns are read from the purchase row, so
                // _dtStaticPedCompra must carry them as non-null decimals whenever the input is
                // non-empty.
                System.Data.DataTable tdPCompra = ExtensionesListados.__CopyToDataTable(_dtStaticPedCompra.AsEnumerable().GroupJoin(
                    tdDisponible.AsEnumerable(), 
                    pcompra => new {
                        almacen = pcompra.Field<string>("ALMACEN"), 
                        articulo = pcompra.Field<string>("ARTICULO"), 
                        talla = pcompra.Field<string>("TALLA"), 
                        color = pcompra.Field<string>("COLOR")
                    }, 
                    disponible => new {
                        almacen = disponible.Field<string>("ALMACEN"), 
                        articulo = disponible.Field<string>("ARTICULO"), 
                        talla = disponible.Field<string>("TALLA"), 
                        color = disponible.Field<string>("COLOR")
                    }, 
                    (
                        pcompra, 
                        stpv
                    ) => new {
                        pcompra = pcompra, 
                        stpv = stpv
                    }
                ).SelectMany(
                    a => a.stpv.DefaultIfEmpty(NouPCompra), 
                    (
                        a, 
                        npcompra
                    ) => new {
                        almacen = a.pcompra.Field<string>("ALMACEN"), 
                        articulo = a.pcompra.Field<string>("ARTICULO"), 
                        talla = a.pcompra.Field<string>("TALLA"), 
                        color = a.pcompra.Field<string>("COLOR"), 
                        total = a.pcompra.Field<decimal>("TOTAL") + (npcompra.IsNull("TOTAL") ? decimal.Zero : npcompra.Field<decimal>("TOTAL")), 
                        pmstock = a.pcompra.Field<decimal>("PMSTOCK"), 
                        pmcompra = a.pcompra.Field<decimal>("PMCOMPRA"), 
                        cost_ult = a.pcompra.Field<decimal>("COST_ULT"), 
                        pmstockuni = a.pcompra.Field<decimal>("PMSTOCKUNI"), 
                        pmcomprauni = a.pcompra.Field<decimal>("PMCOMPRAUNI")
                    }
                ));
                // Snapshot of the input-side join, taken before the key is set and before the
                // merges overwrite rows. It is merged back last so that matched keys end with the
                // input row's values.
                System.Data.DataTable mtd = disponibleValoracio.Copy();
                // Merge matches keys according to CaseSensitive. Setting it to true keeps that
                // matching in line with the LINQ joins, which already treat keys differing only in
                // letter case as distinct, so such rows do not collide on the primary key.
                disponibleValoracio.CaseSensitive = true;
                // The primary key is what Merge uses to pair rows. Setting it fails if the left
                // join produced two rows with one key, which happens when either source holds that
                // key more than once, so each key must be unique within each source.
                disponibleValoracio.PrimaryKey = new DataColumn[]
                {
                    disponibleValoracio.Columns["almacen"], 
                    disponibleValoracio.Columns["articulo"], 
                    disponibleValoracio.Columns["talla"], 
                    disponibleValoracio.Columns["color"]
                };
                // Keys already present are overwritten with the purchase-side row: same total, but
                // the purchase table's valuation columns. Purchase-only keys are appended.
                // Example: input X total 10, purchase X total 4 and Y total 3; after this merge X
                // holds 14 with purchase valuations, and Y is added with 3.
                disponibleValoracio.Merge(tdPCompra);
                // Re-applies the snapshot, so every input-side key gets back its own valuation
                // columns; in the example, X stays at 14 but takes the input row's PMSTOCK and the
                // other valuation columns. Doing these two merges in the opposite order would
                // leave the purchase valuations on matched keys.
                disponibleValoracio.Merge(mtd);
            }

            // _dtStaticPendentServir quantities are added only when
            // _SumarSolicitudMaterialPendiente is true; otherwise the running table goes straight
            // to the production stage.
            if(_SumarSolicitudMaterialPendiente) {
                // An empty running table is replaced by the _dtStaticPendentServir rows, with zero
                // valuations and a tipo column fixed to "TOTAL".
                if(disponibleValoracio.Rows.Count == 0) {
                    disponibleValoracio = ExtensionesListados.__CopyToDataTable(_dtStaticPendentServir.AsEnumerable().Select(prod =>
                        new {
                            tipo = "TOTAL", 
                            almacen = prod.Field<string>("ALMACEN"), 
                            articulo = prod.Field<string>("ARTICULO"), 
                            talla = prod.Field<string>("TALLA"), 
                            color = prod.Field<string>("COLOR"), 
                            total = prod.Field<decimal>("TOTAL"), 
                            pmstock = decimal.Zero, 
                            pmcompra = decimal.Zero, 
                            cost_ult = decimal.Zero, 
                            pmstockuni = decimal.Zero, 
                            pmcomprauni = decimal.Zero
                        }
                    ));
                }
                else {
                    // Keys already in the running table get the _dtStaticPendentServir TOTAL
                    // added, once per match, so a key repeated there repeats the running row. Keys
                    // found only in _dtStaticPendentServir are not added, and no primary key or
                    // merge follows. Keys are trimmed before comparing, so "A1 " matches "A1",
                    // while the output keeps the running table's untrimmed values; a null key
                    // value makes Trim throw. This result carries no tipo column.
                    disponibleValoracio = ExtensionesListados.__CopyToDataTable(disponibleValoracio.AsEnumerable().GroupJoin(
                        _dtStaticPendentServir.AsEnumerable(), 
                        disponible => new {
                            almacen = disponible.Field<string>("ALMACEN").Trim(), 
                            articulo = disponible.Field<string>("ARTICULO").Trim(), 
                            talla = disponible.Field<string>("TALLA").Trim(), 
                            color = disponible.Field<string>("COLOR").Trim()
                        }, 
                        pservir => new {
                            almacen = pservir.Field<string>("ALMACEN").Trim(), 
                            articulo = pservir.Field<string>("ARTICULO").Trim(), 
                            talla = pservir.Field<string>("TALLA").Trim(), 
                            color = pservir.Field<string>("COLOR").Trim()
                        }, 
                        (
                            disponible, 
                            stpv
                        ) => new {
                            disponible = disponible, 
                            stpv = stpv
                        }
                    ).SelectMany(
                        a => a.stpv.DefaultIfEmpty(NouPCompra), 
                        (
                            a, 
                            npservir
                        ) => new {
                            almacen = a.disponible.Field<string>("ALMACEN"), 
                            articulo = a.disponible.Field<string>("ARTICULO"), 
                            talla = a.disponible.Field<string>("TALLA"), 
                            color = a.disponible.Field<string>("COLOR"), 
                            total = a.disponible.Field<decimal>("TOTAL") + (npservir.IsNull("TOTAL") ? decimal.Zero : npservir.Field<decimal>("TOTAL")), 
                            pmstock = a.disponible.Field<decimal>("PMSTOCK"), 
                            pmcompra = a.disponible.Field<decimal>("PMCOMPRA"), 
                            cost_ult = a.disponible.Field<decimal>("COST_ULT"), 
                            pmstockuni = a.disponible.Field<decimal>("PMSTOCKUNI"), 
                            pmcomprauni = a.disponible.Field<decimal>("PMCOMPRAUNI")
                        }
                    ));
                }
            }

            // From here on, three stages follow one pattern against different tables. Each fills
            // an empty running table from its own table; otherwise it runs two opposite left
            // joins, takes a snapshot, sets a case-sensitive primary key and does two merges. An
            // empty stage table leaves a non-empty running table with its totals unchanged.
            if(disponibleValoracio.Rows.Count == 0) {
                // Both branches of this stage and of the later ones add tipo set to "TOTAL". The
                // valuation columns are zero here because _dtStaticPendentProduccio supplies only
                // quantities on this path.
                disponibleValoracio = ExtensionesListados.__CopyToDataTable(_dtStaticPendentProduccio.AsEnumerable().Select(prod =>
                    new {
                        tipo = "TOTAL", 
                        almacen = prod.Field<string>("ALMACEN"), 
                        articulo = prod.Field<string>("ARTICULO"), 
                        talla = prod.Field<string>("TALLA"), 
                        color = prod.Field<string>("COLOR"), 
                        total = prod.Field<decimal>("TOTAL"), 
                        pmstock = decimal.Zero, 
                        pmcompra = decimal.Zero, 
                        cost_ult = decimal.Zero, 
                        pmstockuni = decimal.Zero, 
                        pmcomprauni = decimal.Zero
                    }
                ));
            }
            else {
                // Adds the _dtStaticPendentProduccio TOTAL to each running row with a matching
                // untrimmed, case-sensitive key and keeps the running row's valuation columns.
                // Unmatched rows keep their total through NouPCompra. Note that
                // disponibleValoracio is reassigned here, so the reverse join below sees totals
                // that already include production.
                disponibleValoracio = ExtensionesListados.__CopyToDataTable(disponibleValoracio.AsEnumerable().GroupJoin(
                    _dtStaticPendentProduccio.AsEnumerable(), 
                    virt => new {
                        almacen = virt.Field<string>("ALMACEN"), 
                        articulo = virt.Field<string>("ARTICULO"), 
                        talla = virt.Field<string>("TALLA"), 
                        color = virt.Field<string>("COLOR")
                    }, 
                    prod => new {
                        almacen = prod.Field<string>("ALMACEN"), 
                        articulo = prod.Field<string>("ARTICULO"), 
                        talla = prod.Field<string>("TALLA"), 
                        color = prod.Field<string>("COLOR")
                    }, 
                    (
                        virt, 
                        stpv
                    ) => new {
                        virt = virt, 
                        stpv = stpv
                    }
                ).SelectMany(
                    a => a.stpv.DefaultIfEmpty(NouPCompra), 
                    (
                        a, 
                        npprod
                    ) => new {
                        tipo = "TOTAL", 
                        almacen = a.virt.Field<string>("ALMACEN"), 
                        articulo = a.virt.Field<string>("ARTICULO"), 
                        talla = a.virt.Field<string>("TALLA"), 
                        color = a.virt.Field<string>("COLOR"), 
                        total = a.virt.Field<decimal>("TOTAL") + (npprod.IsNull("TOTAL") ? decimal.Zero : npprod.Field<decimal>("TOTAL")), 
                        pmstock = a.virt.Field<decimal>("PMSTOCK"), 
                        pmcompra = a.virt.Field<decimal>("PMCOMPRA"), 
                        cost_ult = a.virt.Field<decimal>("COST_ULT"), 
                        pmstockuni = a.virt.Field<decimal>("PMSTOCKUNI"), 
                        pmcomprauni = a.virt.Field<decimal>("PMCOMPRAUNI")
                    }
                ));
                // Reverse join so that keys found only in _dtStaticPendentProduccio are kept, with
                // their own TOTAL and with valuation columns read from the production row, which
                // must therefore carry them as non-null decimals. Because it joins against the
                // table just rebuilt above, a matched key here gets the production TOTAL added a
                // second time; the snapshot merge below replaces that value.
                System.Data.DataTable tdPCompra = ExtensionesListados.__CopyToDataTable(_dtStaticPendentProduccio.AsEnumerable().GroupJoin(
                    disponibleValoracio.AsEnumerable(), 
                    prod => new {
                        almacen = prod.Field<string>("ALMACEN"), 
                        articulo = prod.Field<string>("ARTICULO"), 
                        talla = prod.Field<string>("TALLA"), 
                        color = prod.Field<string>("COLOR")
                    }, 
                    virt => new {
                        almacen = virt.Field<string>("ALMACEN"), 
                        articulo = virt.Field<string>("ARTICULO"), 
                        talla = virt.Field<string>("TALLA"), 
                        color = virt.Field<string>("COLOR")
                    }, 
                    (
                        prod, 
                        stpv
                    ) => new {
                        prod = prod, 
                        stpv = stpv
                    }
                ).SelectMany(
                    a => a.stpv.DefaultIfEmpty(NouPCompra), 
                    (
                        a, 
                        npprod
                    ) => new {
                        tipo = "TOTAL", 
                        almacen = a.prod.Field<string>("ALMACEN"), 
                        articulo = a.prod.Field<string>("ARTICULO"), 
                        talla = a.prod.Field<string>("TALLA"), 
                        color = a.prod.Field<string>("COLOR"), 
                        total = a.prod.Field<decimal>("TOTAL") + (npprod.IsNull("TOTAL") ? decimal.Zero : npprod.Field<decimal>("TOTAL")), 
                        pmstock = a.prod.Field<decimal>("PMSTOCK"), 
                        pmcompra = a.prod.Field<decimal>("PMCOMPRA"), 
                        cost_ult = a.prod.Field<decimal>("COST_ULT"), 
                        pmstockuni = a.prod.Field<decimal>("PMSTOCKUNI"), 
                        pmcomprauni = a.prod.Field<decimal>("PMCOMPRAUNI")
                    }
                ));
                // Snapshot of the running table with single-counted production totals, taken
                // before the key is set.
                System.Data.DataTable mtd = disponibleValoracio.Copy();
                disponibleValoracio.CaseSensitive = true;
                disponibleValoracio.PrimaryKey = new DataColumn[]
                {
                    disponibleValoracio.Columns["almacen"], 
                    disponibleValoracio.Columns["articulo"], 
                    disponibleValoracio.Columns["talla"], 
                    disponibleValoracio.Columns["color"]
                };
                // Example: running X 14, production X 5 and Z 2. The left join gave X 19; the
                // reverse join gave X 24 (5 plus the already summed 19) and Z 2. This merge writes
                // X 24 with production valuations and appends Z 2.
                disponibleValoracio.Merge(tdPCompra);
                // Merging the snapshot back sets X to 19 again, with the running row's valuations.
                // Without this step, matched keys would keep the production quantity counted
                // twice.
                disponibleValoracio.Merge(mtd);
            }

            // Same stage shape, now for _dtStaticPendentTransformacion. An empty running table is
            // filled from it with zero valuations.
            if(disponibleValoracio.Rows.Count == 0) {
                disponibleValoracio = ExtensionesListados.__CopyToDataTable(_dtStaticPendentTransformacion.AsEnumerable().Select(trans =>
                    new {
                        tipo = "TOTAL", 
                        almacen = trans.Field<string>("ALMACEN"), 
                        articulo = trans.Field<string>("ARTICULO"), 
                        talla = trans.Field<string>("TALLA"), 
                        color = trans.Field<string>("COLOR"), 
                        total = trans.Field<decimal>("TOTAL"), 
                        pmstock = decimal.Zero, 
                        pmcompra = decimal.Zero, 
                        cost_ult = decimal.Zero, 
                        pmstockuni = decimal.Zero, 
                        pmcomprauni = decimal.Zero
                    }
                ));
            }
            else {
                // Adds the _dtStaticPendentTransformacion TOTAL to matching running rows and keeps
                // their valuation columns; disponibleValoracio is reassigned to this result before
                // the reverse join reads it.
                disponibleValoracio = ExtensionesListados.__CopyToDataTable(disponibleValoracio.AsEnumerable().GroupJoin(
                    _dtStaticPendentTransformacion.AsEnumerable(), 
                    virt => new {
                        almacen = virt.Field<string>("ALMACEN"), 
                        articulo = virt.Field<string>("ARTICULO"), 
                        talla = virt.Field<string>("TALLA"), 
                        color = virt.Field<string>("COLOR")
                    }, 
                    trans => new {
                        almacen = trans.Field<string>("ALMACEN"), 
                        articulo = trans.Field<string>("ARTICULO"), 
                        talla = trans.Field<string>("TALLA"), 
                        color = trans.Field<string>("COLOR")
                    }, 
                    (
                        virt, 
                        stpv
                    ) => new {
                        virt = virt, 
                        stpv = stpv
                    }
                ).SelectMany(
                    a => a.stpv.DefaultIfEmpty(NouPCompra), 
                    (
                        a, 
                        nptrans
                    ) => new {
                        tipo = "TOTAL", 
                        almacen = a.virt.Field<string>("ALMACEN"), 
                        articulo = a.virt.Field<string>("ARTICULO"), 
                        talla = a.virt.Field<string>("TALLA"), 
                        color = a.virt.Field<string>("COLOR"), 
                        total = a.virt.Field<decimal>("TOTAL") + (nptrans.IsNull("TOTAL") ? decimal.Zero : nptrans.Field<decimal>("TOTAL")), 
                        pmstock = a.virt.Field<decimal>("PMSTOCK"), 
                        pmcompra = a.virt.Field<decimal>("PMCOMPRA"), 
                        cost_ult = a.virt.Field<decimal>("COST_ULT"), 
                        pmstockuni = a.virt.Field<decimal>("PMSTOCKUNI"), 
                        pmcomprauni = a.virt.Field<decimal>("PMCOMPRAUNI")
                    }
                ));
                // Reverse join so that keys only in _dtStaticPendentTransformacion survive with
                // their own TOTAL. Matched keys receive the transformation TOTAL twice here,
                // because the running table already includes it. Valuation columns come from the
                // transformation row, which therefore needs them as non-null decimals.
                System.Data.DataTable tdPCompra = ExtensionesListados.__CopyToDataTable(_dtStaticPendentTransformacion.AsEnumerable().GroupJoin(
                    disponibleValoracio.AsEnumerable(), 
                    trans => new {
                        almacen = trans.Field<string>("ALMACEN"), 
                        articulo = trans.Field<string>("ARTICULO"), 
                        talla = trans.Field<string>("TALLA"), 
                        color = trans.Field<string>("COLOR")
                    }, 
                    virt => new {
                        almacen = virt.Field<string>("ALMACEN"), 
                        articulo = virt.Field<string>("ARTICULO"), 
                        talla = virt.Field<string>("TALLA"), 
                        color = virt.Field<string>("COLOR")
                    }, 
                    (
                        trans, 
                        stpv
                    ) => new {
                        trans = trans, 
                        stpv = stpv
                    }
                ).SelectMany(
                    a => a.stpv.DefaultIfEmpty(NouPCompra), 
                    (
                        a, 
                        nptrans
                    ) => new {
                        tipo = "TOTAL", 
                        almacen = a.trans.Field<string>("ALMACEN"), 
                        articulo = a.trans.Field<string>("ARTICULO"), 
                        talla = a.trans.Field<string>("TALLA"), 
                        color = a.trans.Field<string>("COLOR"), 
                        total = a.trans.Field<decimal>("TOTAL") + (nptrans.IsNull("TOTAL") ? decimal.Zero : nptrans.Field<decimal>("TOTAL")), 
                        pmstock = a.trans.Field<decimal>("PMSTOCK"), 
                        pmcompra = a.trans.Field<decimal>("PMCOMPRA"), 
                        cost_ult = a.trans.Field<decimal>("COST_ULT"), 
                        pmstockuni = a.trans.Field<decimal>("PMSTOCKUNI"), 
                        pmcomprauni = a.trans.Field<decimal>("PMCOMPRAUNI")
                    }
                ));
                // Snapshot holding the single-counted transformation totals; it is merged back
                // last to undo the double count on matched keys.
                System.Data.DataTable mtd = disponibleValoracio.Copy();
                disponibleValoracio.CaseSensitive = true;
                disponibleValoracio.PrimaryKey = new DataColumn[]
                {
                    disponibleValoracio.Columns["almacen"], 
                    disponibleValoracio.Columns["articulo"], 
                    disponibleValoracio.Columns["talla"], 
                    disponibleValoracio.Columns["color"]
                };
                // Appends keys found only in _dtStaticPendentTransformacion and temporarily writes
                // the double-counted totals and transformation valuations onto matched keys.
                disponibleValoracio.Merge(tdPCompra);
                // Restores matched keys to the running row's single-counted total and valuations,
                // as in the production example.
                disponibleValoracio.Merge(mtd);
            }

            // Last stage, for _dtStaticPrevistoTransformacion, with the same shape. An empty
            // running table is filled from it with zero valuations.
            if(disponibleValoracio.Rows.Count == 0) {
                disponibleValoracio = ExtensionesListados.__CopyToDataTable(_dtStaticPrevistoTransformacion.AsEnumerable().Select(trans =>
                    new {
                        tipo = "TOTAL", 
                        almacen = trans.Field<string>("ALMACEN"), 
                        articulo = trans.Field<string>("ARTICULO"), 
                        talla = trans.Field<string>("TALLA"), 
                        color = trans.Field<string>("COLOR"), 
                        total = trans.Field<decimal>("TOTAL"), 
                        pmstock = decimal.Zero, 
                        pmcompra = decimal.Zero, 
                        cost_ult = decimal.Zero, 
                        pmstockuni = decimal.Zero, 
                        pmcomprauni = decimal.Zero
                    }
                ));
            }
            else {
                // Adds the _dtStaticPrevistoTransformacion TOTAL to matching running rows, keeping
                // their valuations; unmatched rows keep their total through NouPCompra.
                disponibleValoracio = ExtensionesListados.__CopyToDataTable(disponibleValoracio.AsEnumerable().GroupJoin(
                    _dtStaticPrevistoTransformacion.AsEnumerable(), 
                    virt => new {
                        almacen = virt.Field<string>("ALMACEN"), 
                        articulo = virt.Field<string>("ARTICULO"), 
                        talla = virt.Field<string>("TALLA"), 
                        color = virt.Field<string>("COLOR")
                    }, 
                    trans => new {
                        almacen = trans.Field<string>("ALMACEN"), 
                        articulo = trans.Field<string>("ARTICULO"), 
                        talla = trans.Field<string>("TALLA"), 
                        color = trans.Field<string>("COLOR")
                    }, 
                    (
                        virt, 
                        stpv
                    ) => new {
                        virt = virt, 
                        stpv = stpv
                    }
                ).SelectMany(
                    a => a.stpv.DefaultIfEmpty(NouPCompra), 
                    (
                        a, 
                        nptrans
                    ) => new {
                        tipo = "TOTAL", 
                        almacen = a.virt.Field<string>("ALMACEN"), 
                        articulo = a.virt.Field<string>("ARTICULO"), 
                        talla = a.virt.Field<string>("TALLA"), 
                        color = a.virt.Field<string>("COLOR"), 
                        total = a.virt.Field<decimal>("TOTAL") + (nptrans.IsNull("TOTAL") ? decimal.Zero : nptrans.Field<decimal>("TOTAL")), 
                        pmstock = a.virt.Field<decimal>("PMSTOCK"), 
                        pmcompra = a.virt.Field<decimal>("PMCOMPRA"), 
                        cost_ult = a.virt.Field<decimal>("COST_ULT"), 
                        pmstockuni = a.virt.Field<decimal>("PMSTOCKUNI"), 
                        pmcomprauni = a.virt.Field<decimal>("PMCOMPRAUNI")
                    }
                ));
                // Reverse join that keeps keys found only in _dtStaticPrevistoTransformacion, with
                // their own TOTAL and valuations. Matched keys count this stage's TOTAL twice
                // until the snapshot merge, and the table needs the valuation columns as non-null
                // decimals.
                System.Data.DataTable tdPCompra = ExtensionesListados.__CopyToDataTable(_dtStaticPrevistoTransformacion.AsEnumerable().GroupJoin(
                    disponibleValoracio.AsEnumerable(), 
                    trans => new {
                        almacen = trans.Field<string>("ALMACEN"), 
                        articulo = trans.Field<string>("ARTICULO"), 
                        talla = trans.Field<string>("TALLA"), 
                        color = trans.Field<string>("COLOR")
                    }, 
                    virt => new {
                        almacen = virt.Field<string>("ALMACEN"), 
                        articulo = virt.Field<string>("ARTICULO"), 
                        talla = virt.Field<string>("TALLA"), 
                        color = virt.Field<string>("COLOR")
                    }, 
                    (
                        trans, 
                        stpv
                    ) => new {
                        trans = trans, 
                        stpv = stpv
                    }
                ).SelectMany(
                    a => a.stpv.DefaultIfEmpty(NouPCompra), 
                    (
                        a, 
                        nptrans
                    ) => new {
                        tipo = "TOTAL", 
                        almacen = a.trans.Field<string>("ALMACEN"), 
                        articulo = a.trans.Field<string>("ARTICULO"), 
                        talla = a.trans.Field<string>("TALLA"), 
                        color = a.trans.Field<string>("COLOR"), 
                        total = a.trans.Field<decimal>("TOTAL") + (nptrans.IsNull("TOTAL") ? decimal.Zero : nptrans.Field<decimal>("TOTAL")), 
                        pmstock = a.trans.Field<decimal>("PMSTOCK"), 
                        pmcompra = a.trans.Field<decimal>("PMCOMPRA"), 
                        cost_ult = a.trans.Field<decimal>("COST_ULT"), 
                        pmstockuni = a.trans.Field<decimal>("PMSTOCKUNI"), 
                        pmcomprauni = a.trans.Field<decimal>("PMCOMPRAUNI")
                    }
                ));
                // Snapshot with single-counted totals, merged back after the reverse-join rows.
                System.Data.DataTable mtd = disponibleValoracio.Copy();
                disponibleValoracio.CaseSensitive = true;
                disponibleValoracio.PrimaryKey = new DataColumn[]
                {
                    disponibleValoracio.Columns["almacen"], 
                    disponibleValoracio.Columns["articulo"], 
                    disponibleValoracio.Columns["talla"], 
                    disponibleValoracio.Columns["color"]
                };
                // Appends keys found only in _dtStaticPrevistoTransformacion; the merge that
                // follows restores matched keys.
                disponibleValoracio.Merge(tdPCompra);
                disponibleValoracio.Merge(mtd);
            }

            // The returned table is the last stage's result. Keys found only in a later stage
            // carry that stage table's valuation columns, or zero when that stage filled an empty
            // table.
            return disponibleValoracio;
        }
    }

    #endregion
}
