/*
 * Prices an article for a client by adding one row per applicable discount to a shared price table
 * (tdtCurPreu). Each row holds the base price, up to two percentage discounts, the net price and a
 * descuen code for the discount level it came from. Family, brand and client discount-line levels
 * are read from the descuen, marcas and LIN_DESC tables. When a size/color table is passed with a
 * nonzero tnMultiTC, the work runs in parallel over its rows, with locks around the shared
 * DataTables. The wn_valbdtos setting decides whether dto1 and dto2 are applied at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.db;
using brinoria.interficies;
using System.Threading.Tasks;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven
{
    internal partial class PreciosZallavia : brinoria.interficies.IPrecios
    {

        #region privats

        #region Matrix

        /// <summary>
        /// Reads the client's family discounts for the given family, currency and date, then turns
        /// them into descuen=2 rows in tdtCurPreu through _Carga_Descuento. Returns false when a
        /// query fails or no row is added.
        /// </summary>
        private bool _Tarifa_Cliente_Familia(string tcCliente, string tcFamilia, string tcDivisa, decimal tnTarifa, decimal tnUnidades, DateTime tdFecha, int tnMultiTC, ref System.Data.DataTable tdtCurPreu, System.Data.DataTable tdtCurTc)
        {
            // Aplicamos descuentos por familia
            DataTable ldt_CurDto;
            bool ll_trobat = false;
            // Field widths, used both to size the blank talla/color columns and inside the
            // space(n) expressions of the query.
            int lnAmpladaTalla = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_talla));
            int lnAmpladaColor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_color));
            var lnwn_valbdtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valbdtos"));

            int tnError = 0;

            // Quantity ranges are matched on a positive count, so 0 becomes 1 and -3 becomes 3.
            tnUnidades = Math.Abs(tnUnidades == 0.0M ? 1.0M : tnUnidades);
            // Multi size/color mode runs one discount query per size/color row, because each row
            // has its own unit count and so can fall in a different uni_min/uni_max bracket.
            if (tnMultiTC != 0)
            {
                // si es multitalla y multicolor debemos aplicar el descuento por cada elemento
                object[,] ldtpValues ={
                                            {"unidades", "decimal", 0, "y"},
                                            {"talla", "string", lnAmpladaTalla, "Y"},
                                            {"color", "string", lnAmpladaColor, "Y"},
                                            {"dto1", "decimal", 0, "Y"},
                                            {"dto2", "decimal", 0, "Y"},
                                            {"pvp", "decimal", 0, "y"}
                };
                // Gives the result table the unidades, talla and color columns that
                // _Carga_Descuento filters on to match discounts back to each size/color row.
                ldt_CurDto = DBfunctions._Crear_DtTable(ldtpValues);

                Parallel.ForEach(tdtCurTc.AsEnumerable(), (r1) =>
                {
                    // Para cada una de las Tallas y colores aplicamos los descuentos por separado
                    var tnUnid = Math.Abs(Convert.ToDecimal(r1["unidades"]));
                    System.Data.DataTable Cur_Dto = new System.Data.DataTable();

                    // The unit range is checked against the absolute unit count of this row. The
                    // unidades column returns the row's own value so the later Select can key on
                    // it, and talla and color come back blank at the configured widths. uni_max=0
                    // means no upper limit.
                    if (!DB.SQLExec(@"SELECT " + DB.SQLString(r1["unidades"], 0, ' ', false) +
                        @" as unidades, space(" + lnAmpladaTalla.ToString().Trim() + ")  as talla, space(" + lnAmpladaColor.ToString().Trim() + @")  as color, dto1, dto2, pvp from " +
                        DB.SQLDatabase("gestion", "descuen") + " where cliente=" +
                        DB.SQLString(tcCliente, 0, ' ', false) + " and familia=" +
                        DB.SQLString(tcFamilia, 0, ' ', false) + " and familia!='' and uni_min<=" +
                        DB.SQLString(tnUnid, 0, ' ', false) + " and (uni_max=0 or uni_max>=" +
                        DB.SQLString(tnUnid, 0, ' ', false) + ") and fecha_in<=" +
                        DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" +
                        DB.SQLString(tdFecha, 0, ' ', false) + " and marca='' and subfamilia=''" +
                        " and (moneda=" +
                        DB.SQLString(tcDivisa, 0, ' ', false) + " or moneda='')", ref Cur_Dto, 0, false))
                    {
                        // tnError is captured and shared by all iterations. It is only ever set to
                        // -1, so concurrent writes all store the same value.
                        tnError = -1;
                    }

                    // para cada una de las lineas obtenidas, añade la línea al DTT de descuentos
                    lock (ldt_CurDto)
                    {
                        // DataTable writes are not thread-safe, so rows from every iteration are
                        // merged into the shared table under its lock.
                        foreach (DataRow dr in Cur_Dto.Rows)
                        {
                            ldt_CurDto.ImportRow(dr);
                        }
                    }
                    // Each iteration's own result table is released once its rows are copied.
                    FUNCTIONS._DisposeDatatable(Cur_Dto);
                });
            }
            else
            {
                // The columns of this table come from the query itself, which selects only dto1
                // and dto2. There is no pvp column, which is why the later _Carga_Descuento call
                // passes false for using the line price.
                ldt_CurDto = new System.Data.DataTable();
                ldt_CurDto.Reset();
                if (!DB.SQLExec(@"SELECT dto1, dto2 from " +
                        DB.SQLDatabase("gestion", "descuen") + " where cliente=" +
                        DB.SQLString(tcCliente, 0, ' ', false) + " and familia=" +
                        DB.SQLString(tcFamilia, 0, ' ', false) + " and familia!='' and uni_min<=" +
                        DB.SQLString(tnUnidades, 0, ' ', false) + " and (uni_max=0 or uni_max>=" +
                        DB.SQLString(tnUnidades, 0, ' ', false) + ") and fecha_in<=" +
                        DB.SQLString(tdFecha, 0, ' ', false) + " and fecha_fin>=" +
                        DB.SQLString(tdFecha, 0, ' ', false) + " and marca='' and subfamilia=''" +
                        " and (moneda=" +
                        DB.SQLString(tcDivisa, 0, ' ', false) + " or moneda='')", ref ldt_CurDto, 0, false))
                {
                    // Either branch sets an error when its query fails.
                    tnError = -1;
                }
            }
            // si hay error en la tabla mostramos mensaje
            if (tnError != 0)
            {
                // The message is stored even when no dialog is shown, so it stays available in
                // _cMensajeError.
                _cMensajeError = "No se pueden recuperar los descuentos de la família. Es posible que se trate de un problema temporal. Si el error persiste, compruebe que las tablas son accesibles.";
                // A dialog is shown only when _lMostrarMensajes is set.
                if (_lMostrarMensajes)
                {
                    // mostrar mensaje s-n-c
                    FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB",
                                           MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                FUNCTIONS._DisposeDatatable(ldt_CurDto);
                // On a failed query no discount is applied at all, even if some parallel queries
                // succeeded.
                return false;
            }

            // Type 2 marks family-level rows. tlCamPvp is false, so tnTarifa stays the base price.
            ll_trobat = _Carga_Descuento(tnTarifa, 2, false, tnMultiTC, tdtCurPreu, ldt_CurDto, tdtCurTc);

            FUNCTIONS._DisposeDatatable(ldt_CurDto);

            return ll_trobat;
        }


        /// <summary>
        /// Adds discount rows from tdtCurDto to tdtCurPreu and returns true when at least one row
        /// was added. In multi mode it adds one row per matching size/color; otherwise it adds a
        /// single row built from the first discount row only.
        /// </summary>
        private bool _Carga_Descuento(decimal tnTarifa, int tnTipo, bool tlCamPvp, int tnMultiTc, System.Data.DataTable tdtCurPreu, DataTable tdtCurDto, System.Data.DataTable tdtCurTc = null)
        {
            bool ll_Trobat = false;
            // Cargamos los datos de tabla de descuentos a la temporal de precios del artículo por talla y color

            // Obtenemos el nº de descuentos setteado en el gestion.ini
            var ln_valbdtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valbdtos"));

            // A null table, or one with no columns (such as after a failed query), yields false
            // without touching tdtCurPreu.
            if (tdtCurDto == null || tdtCurDto == null || tdtCurDto.Columns.Count == 0)
            {
                return false;
            }

            // An empty discount table also returns false and adds nothing.
            if (tdtCurDto.Rows.Count > 0)
            {
                if (tnMultiTc != 0)
                {
                    Parallel.ForEach(tdtCurTc.AsEnumerable(), (r3) =>
                    {
                        DataRow[] rowDs;
                        // Select calls on the shared discount table are serialized across the
                        // parallel iterations.
                        lock (tdtCurDto)
                        {
                            // First looks for a discount tied to this exact size and color at this
                            // unit count, then falls back to one with blank size and color.
                            rowDs = tdtCurDto.Select("unidades=" + DB.SQLString(r3["unidades"], 0, ' ', false) + " and talla=" + DB.SQLString(r3["talla"], 0, ' ', false) + " and color=" + DB.SQLString(r3["color"], 0, ' ', false));
                            if (rowDs.Length == 0)
                            {
                                rowDs = tdtCurDto.Select("unidades=" + DB.SQLString(r3["unidades"], 0, ' ', false) + " and talla='' and color=''");
                            }
                        }

                        // A size/color with no matching discount gets no price row.
                        if (rowDs.Length > 0)
                        {
                            DataRow r1;
                            decimal ln_pvp = 0.0M;
                            decimal ln_Tarifa = 0.0M;

                            lock (tdtCurPreu)
                            {
                                // The result flag is shared by the iterations and is only set to
                                // true, here under the price table's lock.
                                ll_Trobat = true;
                                // NewRow, the column values and Rows.Add on the shared price table
                                // are all kept under its lock, since another thread's NewRow can
                                // grow the table's column storage.
                                r1 = tdtCurPreu.NewRow();
                                r1["talla"] = r3["talla"].ToString();
                                r1["color"] = r3["color"].ToString();
                                // orden stores the tnMultiTc value passed in by the caller.
                                r1["orden"] = tnMultiTc;
                                // Only the first matching discount row is used.
                                r1["dto1"] = ln_valbdtos > 0 ? Convert.ToDecimal(rowDs[0]["dto1"]) : 0.0M;
                                r1["dto2"] = ln_valbdtos > 1 ? Convert.ToDecimal(rowDs[0]["dto2"]) : 0.0M;
                                if (tlCamPvp)
                                {
                                    // When line prices are allowed, a nonzero pvp on the discount
                                    // replaces the base price; 0 keeps tnTarifa.
                                    ln_pvp = Convert.ToDecimal(rowDs[0]["pvp"]);
                                    ln_Tarifa = (ln_pvp == 0.0M ? tnTarifa : ln_pvp);
                                }
                                else
                                {
                                    ln_Tarifa = tnTarifa;
                                }


                                r1["tarifa"] = ln_Tarifa;
                                var ln_dto1 = Convert.ToDecimal(r1["dto1"]);
                                var ln_dto2 = Convert.ToDecimal(r1["dto2"]);
                                // Discounts compound rather than add: a price of 100 with dto1 10
                                // and dto2 5 gives 100 × 0.90 × 0.95 = 85.5, not 85.
                                var ln_PreuTotal = ln_Tarifa * (1 - ln_dto1 / 100) * (1 - ln_dto2 / 100);
                                r1["preutotal"] = ln_PreuTotal;
                                r1["oferta"] = false;
                                // descuen tags the level that produced the row, as passed in by
                                // the caller.
                                r1["descuen"] = tnTipo;
                                tdtCurPreu.Rows.Add(r1);
                            }
                        }
                    });
                }
                else
                {
                    // Single mode leaves talla, color and orden unset and always adds exactly one
                    // row once tdtCurDto has rows.
                    DataRow r1;
                    decimal ln_pvp = 0.0M;
                    decimal ln_Tarifa = 0.0M;

                    lock (tdtCurPreu)
                    {
                        ll_Trobat = true;
                        r1 = tdtCurPreu.NewRow();
                    }
                    // Only Rows[0] is read. For line discounts this is the row that the LIN_DESC
                    // query's ORDER BY ranks by DTO1 then DTO2 descending.
                    r1["dto1"] = ln_valbdtos > 0 ? tdtCurDto.Rows[0]["dto1"] : 0.0M;
                    r1["dto2"] = ln_valbdtos > 1 ? tdtCurDto.Rows[0]["dto2"] : 0.0M;
                    if (tlCamPvp)
                    {
                        ln_pvp = Convert.ToDecimal(tdtCurDto.Rows[0]["pvp"]);
                        // Overwrites the local copy of tnTarifa, so both the stored tarifa and the
                        // net price use the line's pvp when it is nonzero.
                        tnTarifa = (ln_pvp == 0.0M ? tnTarifa : ln_pvp);
                    }
                    r1["tarifa"] = tnTarifa;
                    var ln_dto1 = Convert.ToDecimal(r1["dto1"]);
                    var ln_dto2 = Convert.ToDecimal(r1["dto2"]);
                    // Same compounding formula as the multi branch.
                    var ln_PreuTotal = tnTarifa * (1 - ln_dto1 / 100) * (1 - ln_dto2 / 100);
                    r1["preutotal"] = ln_PreuTotal;
                    r1["oferta"] = false;
                    r1["descuen"] = tnTipo;

                    // Only the creation and the Add of the row are done under the lock in this
                    // branch.
                    lock (tdtCurPreu)
                    {
                        tdtCurPreu.Rows.Add(r1);
                    }
                }
            }

            // In multi mode this stays false when no size/color found a matching discount.
            return ll_Trobat;
        }

        /// <summary>
        /// Applies the brand discount of the article's brand as a single dto1 percentage and adds
        /// descuen=1 rows. Returns true only when the brand discount is nonzero.
        /// </summary>
        private bool _Tarifa_Marca(string tcArticulo, decimal tnTarifa, int tnMultiTC, System.Data.DataTable tdt_CurPreu, System.Data.DataTable tdtCurTc)
        {
            bool ll_Trobat = false;

            System.Data.DataTable ldt_CurDto = new System.Data.DataTable();
            var lnwn_valbdtos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valbdtos"));

            ldt_CurDto.Reset();

            // Joins the article to its brand to read the brand's DESCUEN. The SQLExec result is
            // not checked, so a failed query simply leaves no row to use.
            DB.SQLExec("SELECT a.DESCUEN AS DTO FROM " + DB.SQLDatabase("gestion", "marcas") + " a INNER JOIN " +
            DB.SQLDatabase("gestion", "articulo") + " b" +
            " ON a.CODIGO=b.MARCA" +
            " WHERE b.CODIGO=" + DB.SQLString(tcArticulo, 0, ' ', false), ref ldt_CurDto, 0, false);

            // A brand discount of 0 adds no rows.
            if (ldt_CurDto.Rows.Count > 0 && (Convert.ToDecimal(ldt_CurDto.Rows[0]["dto"]) != 0.0M))
            {
                if (tnMultiTC != 0)
                {

                    // One price row per size/color, all carrying the same brand discount. The
                    // whole row is built inside the lock.
                    Parallel.ForEach(tdtCurTc.AsEnumerable(), (r) =>
                    {
                        DataRow r1;
                        lock (tdt_CurPreu)
                        {
                            r1 = tdt_CurPreu.NewRow();
                            r1["talla"] = r["talla"];   //Parámetro de entrada, no se necesita llamar a la BD
                            r1["color"] = r["color"];   //Parámetro de entrada, no se necesita llamar a la BD
                            r1["orden"] = Convert.ToInt32(tnMultiTC);   //Parámetro de entrada, no se necesita llamar a la BD
                            // With wn_valbdtos at 0 the discount is stored as 0, but the row is
                            // still added and the method still returns true.
                            r1["dto1"] = lnwn_valbdtos > 0 ? Convert.ToDecimal(ldt_CurDto.Rows[0]["dto"]) : 0.0M;
                            r1["dto2"] = 0.0M;

                            r1["tarifa"] = Convert.ToDecimal(tnTarifa);

                            var ln_dto1 = Convert.ToDecimal(r1["dto1"]);
                            // Only one discount applies at this level: a price of 100 with a 20
                            // brand discount gives 100 × 0.80 = 80.
                            var ln_PreuTotal = tnTarifa * (1 - ln_dto1 / 100);

                            r1["preutotal"] = ln_PreuTotal;
                            r1["oferta"] = false;
                            // Tagged with descuen 1, the same code that _Lin_Desc passes for
                            // item-level rows.
                            r1["descuen"] = 1;
                            tdt_CurPreu.Rows.Add(r1);
                        }
                    });
                }
                else
                {
                    DataRow r1;

                    lock (tdt_CurPreu)
                    {
                        r1 = tdt_CurPreu.NewRow();
                    }
                    r1["dto1"] = lnwn_valbdtos > 0 ? Convert.ToDecimal(ldt_CurDto.Rows[0]["dto"]) : 0.0M;
                    r1["dto2"] = 0.0M;

                    r1["tarifa"] = tnTarifa;

                    var ln_dto1 = Convert.ToDecimal(r1["dto1"]);
                    var ln_PreuTotal = tnTarifa * (1 - ln_dto1 / 100);

                    r1["preutotal"] = ln_PreuTotal;
                    r1["oferta"] = false;
                    r1["descuen"] = 1;

                    lock (tdt_CurPreu)
                    {
                        tdt_CurPreu.Rows.Add(r1);
                    }
                }
                ll_Trobat = true;
            }
            FUNCTIONS._DisposeDatatable(ldt_CurDto);

            return ll_Trobat;
        }

        /// <summary>
        /// Applies the client's discount lines to one article at item, subfamily, brand and family
        /// levels, adding one row per level that has a match. When the caller gives no price table,
        /// it builds one, looks up the base price itself and returns the cheapest row's figures in
        /// tlListResposta.
        /// </summary>
        private bool _Lin_Desc(string tcCliente, string tcArticulo, string tcDivisa, DateTime tdFecha,
                                decimal tnUnidades, ref System.Data.DataTable tdtCurPreu, decimal tnTarifa,
                                List<decimal> tlListResposta = null)
        {
            //39077 - el último parámetro contendrá en la primera posición la tarifa y en segunda y tercera posición los correspondientes
            //        descuentos de las tablas de descuentos
            bool ll_Trobat = false;
            // True when the caller supplied a price table with columns. In that case the passed
            // tnTarifa is used and tlListResposta is left untouched.
            bool tlExisteDT = false;

            DataTable ldc_Lindes = new DataTable();
            DataTable ldc_Art = new DataTable();
            DataTable ldc_curdesc;

            DataRow[] rowDs;

            var lcFamilia = "";
            var lcSubFami = "";
            var lcMarca = "";
            var lcTarifa = "";
            var lwhere = "";
            var lcSqlLinDescs = "";

            int lntipo = 1;

            ldc_Lindes.Reset();

            // Reads the discount lines linked to the client's LIN_DES code. Each line must be
            // valid on the date and in the currency (or have a blank currency), and the absolute
            // unit count must fall in UNI_INI..UNI_FIN, where 0..0 means any quantity. Lines are
            // sorted by DTO1 then DTO2 descending, because _Carga_Descuento reads only the first
            // row of each level.
            DB.SQLExec(string.Format(@"SELECT a.ARTICULO,a.DTO1,a.DTO2,a.PVP,a.FAMILIA,a.SUBFAMILIA,a.MARCA FROM {0}
                            a INNER JOIN {1} b ON
                            a.CODIGO= b.LIN_DES WHERE b.CODIGO= {2} and
                            ((a.UNI_INI <= ABS({3}) and a.UNI_FIN >= ABS({3}))
                            OR (a.UNI_INI = 0 and a.UNI_FIN = 0 ))
                            and a.fecha_in<= {4} and a.fecha_fin>={4} and
                            (a.moneda={5} or a.moneda='')
                            ORDER BY a.DTO1 desc, a.DTO2 desc",
                            DB.SQLDatabase("GESTION", "LIN_DESC"),
                            DB.SQLDatabase("GESTION", "CLIENTES"),
                            DB.SQLString(tcCliente, 0, ' ', false),
                            DB.SQLString(tnUnidades, 0, ' ', false),
                            DB.SQLString(tdFecha, 0, ' ', false),
                            DB.SQLString(tcDivisa, 0, ' ', false)), ref ldc_Lindes, 0, false);

            DB.SQLExec("SELECT familia, subfamilia, marca, tipo FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " WHERE CODIGO=" + DB.SQLString(tcArticulo, 0, ' ', false) + " ", ref ldc_Art, 0, false);

            // An unknown article gets space-filled values, so every IsNullOrWhiteSpace check below
            // skips those levels and only the item level is checked.
            lcFamilia = ldc_Art.Rows.Count > 0 ? ldc_Art.Rows[0]["familia"].ToString() : new string(' ', Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_familias)));
            lcSubFami = ldc_Art.Rows.Count > 0 ? ldc_Art.Rows[0]["subfamilia"].ToString() : new string(' ', Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_subfamilia)));
            lcMarca = ldc_Art.Rows.Count > 0 ? ldc_Art.Rows[0]["marca"].ToString() : new string(' ', Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_marcas)));
            // Type defaults to 1 when the article is not found.
            lntipo = ldc_Art.Rows.Count > 0 ? Convert.ToInt32(ldc_Art.Rows[0]["tipo"]) : 1;

            tlExisteDT = tdtCurPreu != null && tdtCurPreu != null && tdtCurPreu.Columns.Count > 0 ? true : false;

            if (!tlExisteDT)
            {
                //crear la datatable tdtCurpreu
                Object[,] ldtpValues ={
                                      {"dto1", "decimal", 0, "y"},
                                      {"dto2", "decimal", 0, "Y"},
                                      {"tarifa", "decimal", 0, "Y"},
                                      {"preutotal", "decimal", 0, "Y"},
                                      {"oferta", "boolean", 0, "Y"},
                                      {"descuen", "int", 0, "y"}
                                   };
                // This table has no talla, color or orden columns, which is consistent with every
                // level below calling _Carga_Descuento in single mode.
                tdtCurPreu = DBfunctions._Crear_DtTable(ldtpValues);

                //Si el artículo es de tipo 2 se busca la tarifa indicada en la empresa
                if (!String.IsNullOrWhiteSpace(tcArticulo) && lntipo == 2)
                {
                    lcTarifa = Convert.ToString(DB.SQLValor("empresa", "codigo", ((dynamic)EW_GLOBAL._Empresa)._Codigo, "TARIFACF"));
                }

                // Fallback order for the tariff code: company tariff for type 2 articles, then the
                // client's tariff, then the general wc_tarifapret variable.
                if (String.IsNullOrWhiteSpace(lcTarifa))
                {
                    lcTarifa = Convert.ToString(DB.SQLValor("clientes", "codigo", tcCliente, "tarifa", "GESTION"));
                    if (String.IsNullOrWhiteSpace(lcTarifa))
                    {
                        //Si el cliente no tiene tarifa se coge la variable general
                        lcTarifa = Convert.ToString(EW_GLOBAL._GetVariable("wc_tarifapret"));
                    }
                }

                // Replaces the passed tnTarifa with the article's pvp under the resolved tariff
                // code.
                tnTarifa = Convert.ToDecimal(DB.SQLValor("pvp",
                            "articulo=" + DB.SQLString(tcArticulo, 0, ' ', false) + " and tarifa",
                            lcTarifa, "pvp", "GESTION"));

                //39077 - inicializamos los parámetros de salida
                if (tlListResposta != null)
                {
                    // Sets tlListResposta to three zeros (tariff, dto1, dto2), so the list has its
                    // final shape even if a later step fails.
                    tlListResposta.Clear();
                    tlListResposta.Add(0.0M);
                    tlListResposta.Add(0.0M);
                    tlListResposta.Add(0.0M);
                }
            }

            // Scratch table that is refilled for each level with only that level's matching lines,
            // so _Carga_Descuento sees just one level at a time.
            ldc_curdesc = DBfunctions._Crear_DtTable(new object[,]{{"dto1", "decimal", 0, "y"},
                                                                {"dto2", "decimal", 0, "Y"},
                                                                {"pvp", "decimal", 0, "Y"}});

                // Descuentos por artículo
                rowDs = ldc_Lindes.Select("articulo=" + DB.SQLString(tcArticulo, 0, ' ', false));
                // Lines for this exact article code.
                foreach (DataRow dr in rowDs)
                {
                    ldc_curdesc.ImportRow(dr);
                }
                // The item level is always checked, even when the item code is blank. The result
                // flag is kept by each later level, so the value returned is true when any level
                // found a discount.
                ll_Trobat = _Carga_Descuento(tnTarifa, 1, true, 0, tdtCurPreu, ldc_curdesc);



            // Subfamily level, tagged 3. It only matches lines whose family and brand are blank.
            if (!String.IsNullOrWhiteSpace(lcSubFami))
            {
                // Descuentos por Subfamilia y a la vez en blanco la familia y marca
                rowDs = ldc_Lindes.Select("subfamilia=" + DB.SQLString(lcSubFami, 0, ' ', false) +
                                            " and familia='' and marca=''");
                // Eliminem valors de la temporal
                ldc_curdesc.Clear();
                foreach (DataRow dr in rowDs)
                {
                    ldc_curdesc.ImportRow(dr);
                }
                ll_Trobat |= _Carga_Descuento(tnTarifa, 3, true, 0, tdtCurPreu, ldc_curdesc);
            }


            // Brand levels, all tagged 4: brand with subfamily, then brand with family, then brand
            // alone. Each adds its own row, so one brand can contribute up to three rows.
            if (!String.IsNullOrWhiteSpace(lcMarca))
            {
                // Descuentos por Marca
                lcSqlLinDescs = "marca=" + DB.SQLString(lcMarca, 0, ' ', false);
                // Cuando existe subfamilia a la vez que marca
                if (!String.IsNullOrWhiteSpace(lcSubFami))
                {
                    // Brand combined with subfamily requires a blank family on the line.
                    lwhere = lcSqlLinDescs + " and subfamilia=" + DB.SQLString(lcSubFami, 0, ' ', false) + " and familia='' ";
                    rowDs = ldc_Lindes.Select(lwhere);
                    ldc_curdesc.Clear();
                    foreach (DataRow dr in rowDs)
                    {
                        ldc_curdesc.ImportRow(dr);
                    }
                    ll_Trobat |= _Carga_Descuento(tnTarifa, 4, true, 0, tdtCurPreu, ldc_curdesc);
                }

                //Cuando exista familia a la vez que marca
                if (!String.IsNullOrWhiteSpace(lcFamilia))
                {
                    // Brand combined with family requires a blank subfamily on the line.
                    lwhere = lcSqlLinDescs + " and familia=" + DB.SQLString(lcFamilia, 0, ' ', false) + " and subfamilia='' ";
                    rowDs = ldc_Lindes.Select(lwhere);
                    ldc_curdesc.Clear();
                    foreach (DataRow dr in rowDs)
                    {
                        ldc_curdesc.ImportRow(dr);
                    }
                    ll_Trobat |= _Carga_Descuento(tnTarifa, 4, true, 0, tdtCurPreu, ldc_curdesc);
                }

                //Cuando en blanco marca-subfamilia-familia
                lwhere = lcSqlLinDescs + " and familia='' and subfamilia='' ";
                // Lines for the brand alone, with family and subfamily blank.
                rowDs = ldc_Lindes.Select(lwhere);
                ldc_curdesc.Clear();
                foreach (DataRow dr in rowDs)
                {
                    ldc_curdesc.ImportRow(dr);
                }
                ll_Trobat |= _Carga_Descuento(tnTarifa, 4, true, 0, tdtCurPreu, ldc_curdesc);
            }

            // Family level, tagged 2. It only matches lines whose subfamily and brand are blank.
            if (!String.IsNullOrWhiteSpace(lcFamilia))
            {
                // Descuentos por Familia y en blanco subfamilia y marca
                lwhere = " familia=" + DB.SQLString(lcFamilia, 0, ' ', false) + " and subfamilia='' and marca='' ";
                rowDs = ldc_Lindes.Select(lwhere);
                ldc_curdesc.Clear();
                foreach (DataRow dr in rowDs)
                {
                    ldc_curdesc.ImportRow(dr);
                }
                ll_Trobat |= _Carga_Descuento(tnTarifa, 2, true, 0, tdtCurPreu, ldc_curdesc);
            }

            // The best price is chosen here only when this method built the price table itself.
            if (!tlExisteDT)
            {
                // Sorts all rows by net price so rowDs[0] is the cheapest. For example, rows at
                // 85.5 and 80 pick the 80 row.
                rowDs = tdtCurPreu.Select("1=1", "preutotal asc");

                //39077 - cargamos la tarifa y los descuentos del mejor precio en los parámetros de salida
                if (tlListResposta != null)
                {
                    tlListResposta.Clear();
                    // With no rows the list gets zeros, so callers always receive three values.
                    tlListResposta.Add(tdtCurPreu.Rows.Count > 0 ? Convert.ToDecimal(rowDs[0]["tarifa"]) : 0.0M);
                    tlListResposta.Add(tdtCurPreu.Rows.Count > 0 ? Convert.ToDecimal(rowDs[0]["dto1"]) : 0.0M);
                    tlListResposta.Add(tdtCurPreu.Rows.Count > 0 ? Convert.ToDecimal(rowDs[0]["dto2"]) : 0.0M);
                }
            }


            FUNCTIONS._DisposeDatatable(ldc_Lindes);
            FUNCTIONS._DisposeDatatable(ldc_Art);
            FUNCTIONS._DisposeDatatable(ldc_curdesc);

            // True when at least one of the levels added a row.
            return ll_Trobat;
        }

        #endregion
        #endregion

    }

}
