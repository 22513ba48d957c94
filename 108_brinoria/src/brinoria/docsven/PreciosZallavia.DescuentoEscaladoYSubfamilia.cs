/*
 * Computes customer price discounts for an article in two ways. _Lin_Desc_Escalado reads the
 * article's family, subfamily and brand. It queries the customer's discount lines (LIN_DESC
 * reached through CLIENTES.LIN_DES) by quantity bracket, date and currency, narrows them by the
 * acotacion level and hands the matches to _Carga_Descuento. _Descuento_Subfamilia reads quantity
 * brackets from desc_sub, keeps those whose day-month window covers the document date, and writes
 * dto1 and the resulting price straight into tdtCurPreu. In both, a nonzero tnMultiTC runs one
 * query per tdtCurGrup row in parallel and merges the results under a lock.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;
using brinoria.functions;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.docsven
{
    partial class PreciosZallavia : brinoria.interficies.IPrecios
    {
        /// <summary>
        /// calcula el descuento correspondiente a las lineas de descuento de GESCOM
        /// </summary>
        /// <param name="tcCliente">codigo del cliente</param>
        /// <param name="tcArticulo">codigo del articulo</param>
        /// <param name="tcDivisa">codigo de la divisa</param>
        /// <param name="tdFecha">fecha</param>
        /// <param name="tnUnidades">unidades</param>
        /// <param name="tdtCurPreu">cursor interno con el porcentaje de descuento</param>
        /// <param name="tnTarifa">tarifa del articulo</param>
        /// <param name="tnAcotacion">tipo de acotacion del descuento</param>
        /// <param name="tnMultiTC">tipo de calculo de descuento multitalla/color</param>
        bool _Lin_Desc_Escalado(string tcCliente, string tcArticulo, string tcDivisa, DateTime tdFecha, decimal tnUnidades, decimal tnTarifa, int tnAcotacion, int tnMultiTC, ref System.Data.DataTable tdtCurPreu, System.Data.DataTable tdtCurGrup, System.Data.DataTable tdtCurTc)
        {
            // Starts false, so every early return below reports that no discount was loaded.
            bool ll_Correcte = false;
            System.Data.DataTable ldt_ArtDatos = new System.Data.DataTable();
            System.Data.DataTable ldt_CurDto = new System.Data.DataTable();
            string lc_Familia = "";
            string lc_Subfamilia = "";
            string lc_Marca = "";
            string lc_ConsultaSql = "";
            string lc_Filtro = "";
            string lc_FColActiva = "";

            // Widths of the talla and color fields, used to build blank columns of the right size
            // in the SQL and in the in-memory tables.
            int ln_AmpladaTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            int ln_AmpladaColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);

            ldt_ArtDatos.Reset();
            DB.SQLExec("SELECT familia, subfamilia, marca FROM " + DB.SQLDatabase("GESTION", "ARTICULO") +
                        " WHERE CODIGO=" + DB.SQLString(tcArticulo) + " ", ref ldt_ArtDatos);
            // When the article is not found, each attribute becomes a run of blanks of its field
            // width; IsNullOrWhiteSpace treats that as empty, so the subfamily, family and brand
            // cases then return false early.
            lc_Familia = ldt_ArtDatos.Rows.Count > 0 ? ldt_ArtDatos.Rows[0]["familia"].ToString() : "".PadRight(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familias)), ' ');
            lc_Subfamilia = ldt_ArtDatos.Rows.Count > 0 ? ldt_ArtDatos.Rows[0]["subfamilia"].ToString() : "".PadRight(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia)), ' ');
            lc_Marca = ldt_ArtDatos.Rows.Count > 0 ? ldt_ArtDatos.Rows[0]["marca"].ToString() : "".PadRight(Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_marcas)), ' ');

            // Quantity brackets are matched on the absolute value, so a return of -12 units finds
            // the same line as a sale of 12.
            tnUnidades = Math.Abs(tnUnidades);


            lc_FColActiva = "";
            // In multi size/colour mode the query also returns the quantity and blank talla and
            // color columns. Its rows then have the same shape as the table built further down.
            if (tnMultiTC != 0)
                lc_FColActiva = DB.SQLString(tnUnidades) + " as unidades,space(" + ln_AmpladaTalla.ToString().Trim() + ") as talla,space(" + ln_AmpladaColor.ToString().Trim() + ") as color, ";

            lc_ConsultaSql = "SELECT " + lc_FColActiva + " a.DTO1,a.DTO2,a.PVP FROM " + DB.SQLDatabase("GESTION", "LIN_DESC") + " a " +
                             "INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " b " +
                             "ON a.CODIGO=b.LIN_DES WHERE b.CODIGO=" + DB.SQLString(tcCliente) + " " +
                             "and a.UNI_INI<=" + DB.SQLString(tnUnidades) + " and (a.UNI_FIN=0 or a.UNI_FIN>=" + DB.SQLString(tnUnidades) + ") " +
                             "and a.fecha_in<=" + DB.SQLString(tdFecha) + " and a.fecha_fin>=" + DB.SQLString(tdFecha) + " " +
                             "and (a.moneda=" + DB.SQLString(tcDivisa) + " or a.moneda='')";

            // Any acotacion outside 1-4 leaves lc_Filtro empty, so the query is not narrowed by
            // article, family, subfamily or brand.
            switch (tnAcotacion)
            {
                case 1:     // FICHA ARTICULO
                    // The extra a.articulo!='' condition keeps out lines whose article field is
                    // blank.
                    lc_Filtro = " and a.articulo = " + DB.SQLString(tcArticulo) + " and a.articulo!='' ";
                    break;
                case 2:     // FICHA SUBFAMILIA
                    if (!(string.IsNullOrWhiteSpace(lc_Subfamilia)))
                        lc_Filtro = " and a.subfamilia = " + DB.SQLString(lc_Subfamilia) + " and a.familia='' and a.marca='' ";
                    else
                    {
                        // Both tables are disposed on every early exit, as on the normal path.
                        FUNCTIONS._DisposeDatatable(ldt_CurDto);
                        FUNCTIONS._DisposeDatatable(ldt_ArtDatos);
                        return ll_Correcte;
                    }
                    break;
                case 3:     // FICHA FAMILIA
                    if (!(string.IsNullOrWhiteSpace(lc_Familia)))
                        lc_Filtro = " and a.familia = " + DB.SQLString(lc_Familia) + " and a.subfamilia='' and a.marca='' ";
                    else
                    {
                        FUNCTIONS._DisposeDatatable(ldt_CurDto);
                        FUNCTIONS._DisposeDatatable(ldt_ArtDatos);
                        return ll_Correcte;
                    }
                    break;
                // The brand case runs its own queries into ldt_CurDto here and skips the per-group
                // and single-query paths after the switch.
                case 4:     // FICHA MARCA
                    String lc_FMarca;

                    if (!(string.IsNullOrWhiteSpace(lc_Marca)))
                    {
                        lc_FMarca = " and a.marca = " + DB.SQLString(lc_Marca) + " ";
                        if (!(string.IsNullOrWhiteSpace(lc_Familia)))
                        {
                            // Tries brand plus family first. Each later attempt runs only when the
                            // earlier ones found no rows.
                            lc_Filtro = lc_FMarca + " and a.familia=" + DB.SQLString(lc_Familia) + " and a.subfamilia='' ";
                            DB.SQLExec(lc_ConsultaSql + " " + lc_Filtro, ref ldt_CurDto);
                        }
                        // The subfamily attempt also runs when the family is blank, because
                        // ldt_CurDto is still empty then.
                        if (!(string.IsNullOrWhiteSpace(lc_Subfamilia)) && ldt_CurDto.Rows.Count==0)
                        {
                            lc_Filtro = lc_FMarca + " and a.subfamilia=" + DB.SQLString(lc_Subfamilia) + " and a.familia='' ";
                            DB.SQLExec(lc_ConsultaSql + " " + lc_Filtro, ref ldt_CurDto);
                        }
                        if (ldt_CurDto.Rows.Count == 0)
                        {
                            // The last attempt matches lines tied to the brand alone, with both
                            // family and subfamily blank.
                            lc_Filtro = lc_FMarca + " and a.subfamilia='' and a.familia='' ";
                            DB.SQLExec(lc_ConsultaSql + " " + lc_Filtro, ref ldt_CurDto);
                        }
                    }
                    else
                    {
                        FUNCTIONS._DisposeDatatable(ldt_CurDto);
                        FUNCTIONS._DisposeDatatable(ldt_ArtDatos);
                        return ll_Correcte;
                    }
                    break;
            }

            // Acotacion 4 already filled ldt_CurDto inside the switch.
            if (tnAcotacion != 4)
            {
                if (tnMultiTC != 0)
                {
                    // Column spec for the merged result table: the quantity, blank talla and color
                    // of the configured widths, then dto1, dto2 and pvp. The row shape matches the
                    // query below.
                    object[,] lla_Camps = { { "unidades", "decimal", 0, "y" }, { "talla", "string", ln_AmpladaTalla, "Y" }, { "color", "string", ln_AmpladaColor, "Y" }, { "dto1", "decimal", 0, "y" }, { "dto2", "decimal", 0, "Y" }, { "pvp", "decimal", 0, "Y" } };
                    ldt_CurDto = DBfunctions._Crear_DtTable(lla_Camps);
                    // Each tdtCurGrup row is looked up with its own quantity. In this path the
                    // base query built above is not run, and the quantity goes through ABS in the
                    // SQL.
                    System.Threading.Tasks.Parallel.ForEach(tdtCurGrup.AsEnumerable(), (r3) =>
                    {
                        decimal ln_Unidades = Convert.ToDecimal(r3["unidades"]);
                        String ls_FColActivas = DB.SQLString(ln_Unidades) + " as unidades,space(" + ln_AmpladaTalla.ToString().Trim() + ") as talla,space(" + ln_AmpladaColor.ToString().Trim() + ") as color, ";
                        System.Data.DataTable ldt_CurGridDto = new System.Data.DataTable();
                        DB.SQLExec("SELECT " + ls_FColActivas + " a.DTO1,a.DTO2,a.PVP FROM " + DB.SQLDatabase("GESTION", "LIN_DESC") + " a " +
                                   "INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " b " +
                                   "ON a.CODIGO=b.LIN_DES WHERE b.CODIGO=" + DB.SQLString(tcCliente) + " " +
                                   "and a.UNI_INI<=ABS(" + DB.SQLString(ln_Unidades) + ") and (a.UNI_FIN=0 or a.UNI_FIN>=ABS(" + DB.SQLString(ln_Unidades) + ")) " +
                                   "and a.fecha_in<=" + DB.SQLString(tdFecha) + " and a.fecha_fin>=" + DB.SQLString(tdFecha) + " " +
                                   "and (a.moneda=" + DB.SQLString(tcDivisa) + " or a.moneda='')" + " " + lc_Filtro, ref ldt_CurGridDto);

                        // A DataTable is not safe for concurrent writes, so the merge is
                        // serialized. The order of the merged rows depends on task scheduling.
                        lock (ldt_CurDto)
                        {
                            foreach (DataRow ldr_FilaAuxiliar in ldt_CurGridDto.Rows)
                                ldt_CurDto.ImportRow(ldr_FilaAuxiliar);
                        }
                        // Each task disposes its own temporary table after copying its rows.
                        FUNCTIONS._DisposeDatatable(ldt_CurGridDto);
                    });
                }
                else
                {
                    // Clears any schema and rows before the single query fills the table.
                    ldt_CurDto.Reset();
                    DB.SQLExec(lc_ConsultaSql + " " + lc_Filtro, ref ldt_CurDto);
                }
            }
            // _Carga_Descuento is called even when no lines matched, with the article tariff and
            // whatever rows were found. Its result becomes this method's result.
            ll_Correcte = _Carga_Descuento(tnTarifa, 0, true, tnMultiTC, tdtCurPreu, ldt_CurDto, tdtCurTc);

            FUNCTIONS._DisposeDatatable(ldt_CurDto);
            FUNCTIONS._DisposeDatatable(ldt_ArtDatos);
            return ll_Correcte;
        }

        /// <summary>
        /// Se calcula el descuento a partir de las líneas de descuento de SUBFAMILIA
        /// </summary>
        /// <param name="tcSubFamilia">subfamilia</param>
        /// <param name="dFecha">fecha</param>
        /// <param name="tnUnidades">unidades</param>
        /// <param name="tnTarifa">tarifa del articulo</param>
        /// <param name="tdtCurPreu">cursor interno, donde cargamos los resultados</param>
        bool _Descuento_Subfamilia(string tcSubFamilia, DateTime dFecha, decimal tnUnidades, decimal tnTarifa, int tnMultiTC, System.Data.DataTable tdtCurPreu, System.Data.DataTable tdtCurGrup, System.Data.DataTable tdtCurTc)
        {
            // Set inside the locked sections below whenever a row is added to tdtCurPreu, and
            // returned as the method's result.
            bool ll_Trobat = false;
            decimal ln_Unidades = 0.0M;
            System.Data.DataTable ldt_CurDto = new System.Data.DataTable();

            int ln_AmpladaTalla = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            int ln_AmpladaColor = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color);

            // Global switch: when it is not positive, dto1 is written as 0 and preutotal equals
            // the tariff.
            int ln_valbdtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valbdtos"));

            ln_Unidades = Math.Abs(tnUnidades);

            // A blank subfamily skips all work, and the method returns false.
            if (!string.IsNullOrWhiteSpace(tcSubFamilia))
            {
                if (tnMultiTC != 0)
                {
                    object[,] lla_Camps = { { "unidades", "decimal", 0, "y" }, { "talla", "string", ln_AmpladaTalla, "Y" }, { "color", "string", ln_AmpladaColor, "Y" }, { "dto1", "decimal", 0, "Y" }, { "dto2", "decimal", 0, "Y" }, { "pvp", "decimal", 0, "y" } };
                    ldt_CurDto = DBfunctions._Crear_DtTable(lla_Camps);

                    System.Threading.Tasks.Parallel.ForEach(tdtCurGrup.AsEnumerable(), (r1) =>
                    {
                        decimal ln_UnidadesFila = Math.Abs(Convert.ToDecimal(r1["unidades"]));
                        System.Data.DataTable ldt_CurGrid = new System.Data.DataTable();
                        // Unlike the discount-line query, the bracket requires uni_fin >= units,
                        // with no open-ended zero. The query returns a fixed dto2 and pvp of 0 and
                        // carries fecha_ini and fecha_fin for the date check.
                        DB.SQLExec("select " + DB.SQLString(ln_UnidadesFila) + " as unidades, space(" + ln_AmpladaTalla.ToString().Trim() + ") as talla, " + "space(" + ln_AmpladaColor.ToString().Trim() + ") as color,  " + "tan as dto1, 0.0 as dto2, 0.0 as pvp, fecha_ini, fecha_fin from " + DB.SQLDatabase("comunes", "desc_sub") + " where subfam=" + DB.SQLString(tcSubFamilia) + " and uni_ini <= " + DB.SQLString(ln_UnidadesFila) + " and uni_fin >= " + DB.SQLString(ln_UnidadesFila) + " ", ref ldt_CurGrid);

                        //Miramos que coincida con la fecha acotada
                        if (ldt_CurGrid.Rows.Count > 0)
                        {
                            foreach (DataRow ldr_FilaAuxiliar in ldt_CurGrid.Rows)
                            {
                                // fecha_ini and fecha_fin hold only day and month; the year of the
                                // document date is appended so they can be compared. The window is
                                // checked against the document date dFecha.
                                DateTime ini = Convert.ToDateTime((ldr_FilaAuxiliar["fecha_ini"]?.ToString()) + "/" + dFecha.Year.ToString());
                                // Convert.ToDateTime parses using the current culture. A value
                                // that does not form a date throws.
                                DateTime fin = Convert.ToDateTime((ldr_FilaAuxiliar["fecha_fin"]?.ToString()) + "/" + dFecha.Year.ToString());

                                // A window whose end falls before its start in the same year never
                                // matches, because the document date cannot be both at or after ini
                                // and at or before fin.
                                if (dFecha < ini || dFecha > fin)
                                {
                                    // Rows loaded from the database are only marked as deleted
                                    // here, so the foreach over Rows can continue.
                                    ldr_FilaAuxiliar.Delete();
                                }
                            }
                            // AcceptChanges physically removes the rows marked deleted, leaving
                            // only the windows that cover the document date.
                            ldt_CurGrid.AcceptChanges();

                            if (ldt_CurGrid.Rows.Count > 0)
                            {
                                // The date columns are dropped so the imported rows carry only the
                                // columns of the merged table.
                                ldt_CurGrid.Columns.Remove("fecha_ini");
                                ldt_CurGrid.Columns.Remove("fecha_fin");
                                lock (ldt_CurDto)
                                {
                                    foreach (DataRow ldr_FilaAuxiliar in ldt_CurGrid.Rows)
                                        ldt_CurDto.ImportRow(ldr_FilaAuxiliar);
                                }
                            }
                        }
                        FUNCTIONS._DisposeDatatable(ldt_CurGrid);
                    });

                    if (ldt_CurDto.Rows.Count > 0)
                    {
                        System.Threading.Tasks.Parallel.ForEach(tdtCurTc.AsEnumerable(), (r) =>
                        {
                            DataRow[] ldra_Aux;
                            decimal ln_Preu = 0.0M;
                            // Each talla/color row of tdtCurTc finds the bracket computed for its
                            // own absolute quantity; the first matching row supplies dto1. Select
                            // runs under the lock because the table is shared by the tasks.
                            lock (ldt_CurDto) { ldra_Aux = ldt_CurDto.Select("unidades=" + DB.SQLString(Math.Abs(Convert.ToDecimal(r["unidades"])))); }

                            if (ldra_Aux.Length != 0) // Encaso haya datos para procesar
                            {
                                lock (tdtCurPreu)
                                {
                                    ll_Trobat = true;
                                    DataRow NuevaFila = tdtCurPreu.NewRow();
                                    NuevaFila["talla"] = r["talla"];
                                    NuevaFila["color"] = r["color"];
                                    // orden records the multi size/colour mode that produced the
                                    // row.
                                    NuevaFila["orden"] = tnMultiTC;
                                    NuevaFila["dto1"] = ln_valbdtos > 0 ? Convert.ToDecimal(ldra_Aux[0]["dto1"]) : 0.0M;
                                    NuevaFila["dto2"] = 0.0M;
                                    NuevaFila["tarifa"] = tnTarifa;
                                    // Price after dto1 as a percentage: a tariff of 20 with dto1
                                    // 15 gives 20 * (1 - 0.15) = 17.
                                    ln_Preu = tnTarifa * (1 - Convert.ToDecimal(NuevaFila["dto1"]) / 100);
                                    NuevaFila["preutotal"] = ln_Preu;
                                    NuevaFila["oferta"] = false;
                                    NuevaFila["descuen"] = 0;
                                    tdtCurPreu.Rows.Add(NuevaFila);
                                }
                            }
                        });
                    }
                }
                else
                {
                    // In single-quantity mode one query covers the whole line, and no talla, color
                    // or orden is written.
                    ln_Unidades = Math.Abs(Convert.ToDecimal(tnUnidades));
                    ldt_CurDto = new System.Data.DataTable();
                    ldt_CurDto.Reset();
                    DB.SQLExec("select tan as dto1, fecha_ini, fecha_fin from " + DB.SQLDatabase("comunes", "desc_sub") + " where subfam=" + DB.SQLString(tcSubFamilia) + " and uni_ini <= " + DB.SQLString(ln_Unidades) + " and uni_fin >= " + DB.SQLString(ln_Unidades) + " ", ref ldt_CurDto);

                    //Miramos que coincida con la fecha acotada
                    if (ldt_CurDto.Rows.Count > 0)
                    {
                        // Out-of-window rows are filtered out of this list instead of being
                        // deleted from the table.
                        List<DataRow> aux = ldt_CurDto.AsEnumerable().Cast<DataRow>().ToList();
                        List<DataRow> dra_NoValidas = new List<DataRow>();

                        foreach (DataRow row in ldt_CurDto.Rows)
                        {
                            DateTime ini = Convert.ToDateTime((row["fecha_ini"]?.ToString()) + "/" + dFecha.Year.ToString());
                            DateTime fin = Convert.ToDateTime((row["fecha_fin"]?.ToString()) + "/" + dFecha.Year.ToString());
                            if (dFecha < ini || dFecha > fin)
                            {
                                dra_NoValidas.Add(row);
                            }
                        }
                        // Except leaves the rows whose window covers the document date, in query
                        // order; the first of them supplies dto1.
                        aux = aux.Except(dra_NoValidas).ToList();
                        if (aux.Any())
                        {
                            lock (tdtCurPreu)
                            {
                                ll_Trobat = true;
                                decimal ln_Preu = 0.0M;
                                DataRow NuevaFila = tdtCurPreu.NewRow();
                                // Field<decimal> expects dto1 to arrive as a decimal value.
                                NuevaFila["dto1"] = ln_valbdtos > 0 && aux.Any() ? Convert.ToDecimal(aux.First().Field<decimal>("dto1")) : 0.0M;
                                NuevaFila["dto2"] = 0.0M;
                                NuevaFila["tarifa"] = tnTarifa;
                                ln_Preu = tnTarifa * (1 - Convert.ToDecimal(NuevaFila["dto1"]) / 100);
                                NuevaFila["preutotal"] = ln_Preu;
                                NuevaFila["oferta"] = false;
                                NuevaFila["descuen"] = 0;
                                tdtCurPreu.Rows.Add(NuevaFila);
                            }
                        }
                    }
                }
            }
            // The working table is disposed on every path through the method.
            FUNCTIONS._DisposeDatatable(ldt_CurDto);
            return ll_Trobat;
        }
    }

}
