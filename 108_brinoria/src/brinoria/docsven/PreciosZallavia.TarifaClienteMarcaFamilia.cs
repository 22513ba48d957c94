/*
 * Looks up customer discounts in the descuen table of the gestion database at several levels of
 * detail and passes each result set to _Carga_Descuento, along with the price table and tdtCurTc.
 * The levels are brand with subfamily, brand with family, brand alone, subfamily alone, and a
 * two-character family root. Every lookup first turns zero units into 1 and negative units into
 * positive. Each lookup keeps only rows whose unit range, validity dates and currency fit the
 * request. When tnMultiTC is non-zero, one query runs for each row of tdtCurGrup in parallel,
 * using that row's units, and the rows are merged under a lock into one table; otherwise a single
 * query uses the normalised units. A failed single query stores an error message, shows it if
 * _lMostrarMensajes is set, and makes the lookup return false.
 */
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.db;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using static brinoria.@global.EW_GLOBAL;
using static brinoria.@global.Diccionarios.KeyDiccionarioLenCampos;


namespace brinoria.docsven
{
    internal partial class PreciosZallavia : IPrecios
    {


        /// <summary>
        /// Tries brand discounts from most to least specific: brand plus subfamily (skipped when
        /// tcSubFamilia is blank), then brand plus family, then brand with blank family and
        /// subfamily. Each tier's result is OR'ed into the running flag, so a true from an earlier
        /// tier survives later tiers that find nothing. When the global wl_escalado is true, the
        /// method stops after the first tier whose flag is true. A blank brand returns false before
        /// any query runs.
        /// </summary>
        private Boolean _Tarifa_Cliente_Marca(string tcCliente, string tcMarca, string tcSubFamilia, string tcDivisa, decimal tnTarifa, decimal tnUnidades, DateTime tdFecha, string tcFamilia, int tnMultiTC, ref DataTable tdtCurPreu, DataTable tdtCurGrup, DataTable tdtCurTc)
        {
            bool _Busca_Dto;
            _Busca_Dto = false;
            int ln_AmpladaTalla = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla);
            int ln_AmpladaColor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color);
            int ln_NumeroDescuentos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valbdtos"));

            int ln_ret = 0;
            DataTable ldt_CurDto = new DataTable();
            if (string.IsNullOrWhiteSpace(tcMarca))
            {
                return false;
            }
            // Zero counts as one unit and the sign is dropped: 0 becomes 1 and -5 becomes 5. The
            // parallel branches do not use this value; they take each group row's own units
            // instead.
            tnUnidades = Math.Abs(tnUnidades == 0 ? 1.0M : tnUnidades);
            if (!string.IsNullOrWhiteSpace(tcSubFamilia))
            {
                // A non-zero tnMultiTC switches to one query per row of tdtCurGrup, each with that
                // row's units, instead of a single query with tnUnidades.
                if (tnMultiTC != 0)
                {
                    ln_ret = 0;
                    // unidades, talla, color, dto1, dto2        
                    object[,] ldt_CurDtoTypes = { { "unidades", "decimal", 0, "y" }, { "talla", "string", ln_AmpladaTalla, "Y" }, { "color", "string", ln_AmpladaColor, "Y" }, { "dto1", "decimal", 0, "Y" }, { "dto2", "decimal", 0, "Y" }, { "pvp", "decimal", 0, "y" } };
                    // The merged table takes its columns from ldt_CurDtoTypes, with the talla and
                    // color widths read from the configured field lengths above.
                    ldt_CurDto = DBfunctions._Crear_DtTable(ldt_CurDtoTypes);
                    Parallel.ForEach(tdtCurGrup.AsEnumerable(), r1 =>
                    {
                        DataTable ldt_CurDtoTemp = new DataTable();
                        Decimal ln_Unidades = Convert.ToDecimal(r1["unidades"]);
                        // Each iteration fills its own ldt_CurDtoTemp. The talla and color columns
                        // come back as strings of spaces as wide as those field lengths. uni_max=0
                        // means no upper bound: for 5 units, a row with uni_min 1 and uni_max 0
                        // matches, but one with uni_max 3 does not. A blank moneda matches any
                        // currency. familia='' keeps only rows set for brand and subfamily.
                        // SQLExec's return value is not read here, so ln_ret stays 0 in this
                        // branch.
                        DB.SQLExec("SELECT " + DB.SQLString(ln_Unidades) + " as unidades, " +
                                        "space(" + ln_AmpladaTalla.ToString().Trim() + ")  as talla, " +
                                        "space(" + ln_AmpladaColor.ToString().Trim() + ")  as color, " +
                                    "dto1, dto2 " +
                                    "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                    "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                    "marca=" + DB.SQLString(tcMarca) + " and " +
                                    "subfamilia=" + DB.SQLString(tcSubFamilia) + " and " +
                                    "marca!='' and " +
                                    "uni_min<=" + DB.SQLString(ln_Unidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(ln_Unidades) + ") and " +
                                    "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                    "familia='' and " +
                                    "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref ldt_CurDtoTemp, 0);

                        // DataTable does not support concurrent writes, so the parallel iterations
                        // copy their rows into the shared table one at a time. Because of this,
                        // the row order in ldt_CurDto depends on thread timing.
                        lock (ldt_CurDto)
                        {
                            foreach (DataRow ldrRow in ldt_CurDtoTemp.Rows)
                            {
                                ldt_CurDto.ImportRow(ldrRow);
                            }
                        }
                        // Each temporary table is released once its rows have been copied into the
                        // shared one.
                        FUNCTIONS._DisposeDatatable(ldt_CurDtoTemp);
                    });

                }
                else
                {
                    ldt_CurDto = new DataTable();
                    ldt_CurDto.Reset();
                    // Single-query form that uses the normalised tnUnidades and selects only dto1
                    // and dto2. A false return from SQLExec marks the failure handled just below.
                    if (!(DB.SQLExec("SELECT dto1, dto2 " +
                                        "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                        "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                         "marca=" + DB.SQLString(tcMarca) + " and " +
                                         "marca!='' and " +
                                        "subfamilia=" + DB.SQLString(tcSubFamilia) + " and " +
                                        "uni_min<=" + DB.SQLString(tnUnidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(tnUnidades) + ") and " +
                                        "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                        "familia='' and " +
                                        "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')",
                                         ref ldt_CurDto)))
                    {
                        ln_ret = -1;
                    }
                }

                // This is reached only when the single query failed. The table is released and the
                // whole lookup returns false, so the broader tiers are not tried.
                if (ln_ret != 0)
                {
                    _cMensajeError = "No se pueden recuperar los descuentos de la marca. " + "Es posible que se trate de un problema temporal. Si el error persiste, " + "compruebe que las tablas son accesibles.";
                    if (_lMostrarMensajes)
                    {
                        FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    FUNCTIONS._DisposeDatatable(ldt_CurDto);
                    return false;
                }

                // Level 4 is passed for all three brand tiers; the subfamily lookup passes 3 and
                // the family-root lookup passes 0.
                _Busca_Dto = _Carga_Descuento(tnTarifa, 4, false, tnMultiTC, tdtCurPreu, ldt_CurDto, tdtCurTc);
            }

            // With wl_escalado true, a true result at this tier ends the search. Otherwise the
            // brand-plus-family and brand-only tiers still run.
            if (_Busca_Dto && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escalado")))
            {

                FUNCTIONS._DisposeDatatable(ldt_CurDto);

                return _Busca_Dto;
            }

            // Second tier: the brand plus tcFamilia, restricted to rows with a blank subfamilia.
            // It also runs when tcSubFamilia is blank and the first tier was skipped.
            if (tnMultiTC != 0)
            {
                ln_ret = 0;
                // unidades, talla, color, dto1, dto2        
                object[,] ldt_CurDtoTypes = { { "unidades", "decimal", 0, "y" }, { "talla", "string", ln_AmpladaTalla, "Y" }, { "color", "string", ln_AmpladaColor, "Y" }, { "dto1", "decimal", 0, "Y" }, { "dto2", "decimal", 0, "Y" }, { "pvp", "decimal", 0, "y" } };
                ldt_CurDto = DBfunctions._Crear_DtTable(ldt_CurDtoTypes);
                Parallel.ForEach(tdtCurGrup.AsEnumerable(), r1 =>
                {
                    Decimal ln_Unidades = Convert.ToDecimal(r1["unidades"]);
                    DataTable ldt_CurDtoTemp = new DataTable();
                    // Uses the same filters as the first tier, with familia taking the place of
                    // subfamilia and subfamilia required to be blank.
                    DB.SQLExec("SELECT " + DB.SQLString(ln_Unidades) + " as unidades, " +
                                    "space(" + ln_AmpladaTalla.ToString().Trim() + ")  as talla, " +
                                    "space(" + ln_AmpladaColor.ToString().Trim() + ")  as color, " +
                                "dto1, dto2 " +
                                "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                "marca=" + DB.SQLString(tcMarca) + " and " +
                                "familia=" + DB.SQLString(tcFamilia) + " and " +
                                "marca!='' and " +
                                "uni_min<=" + DB.SQLString(ln_Unidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(ln_Unidades) + ") and " +
                                "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                "subfamilia='' and " +
                                "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref ldt_CurDtoTemp, 0);
                    lock (ldt_CurDto)
                    {
                        foreach (DataRow ldrRow in ldt_CurDtoTemp.Rows)
                        {
                            ldt_CurDto.ImportRow(ldrRow);
                        }
                    }
                    FUNCTIONS._DisposeDatatable(ldt_CurDtoTemp);
                });
            }
            else
            {


                ldt_CurDto = new DataTable();
                ldt_CurDto.Reset();
                // Single query for the brand-plus-family tier using the normalised tnUnidades; a
                // failure sets ln_ret to -1.
                if (!(DB.SQLExec("SELECT dto1, dto2 " +
                                    "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                    "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                    "marca=" + DB.SQLString(tcMarca) + " and " +
                                     "marca!='' and " +
                                    "familia=" + DB.SQLString(tcFamilia) + " and " +
                                    "uni_min<=" + DB.SQLString(tnUnidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(tnUnidades) + ") and " +
                                    "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                    "subfamilia='' and " +
                                    "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')",
                                    ref ldt_CurDto)))
                {
                    ln_ret = -1;
                }
            }

            // Same failure path as the first tier: a failed single query returns false, even if
            // the first tier had already found a discount.
            if (ln_ret != 0)
            {
                _cMensajeError = "No se pueden recuperar los descuentos de la marca. " + "Es posible que se trate de un problema temporal. Si el error persiste, " + "compruebe que las tablas son accesibles.";
                if (_lMostrarMensajes)
                {
                    FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                FUNCTIONS._DisposeDatatable(ldt_CurDto);
                return false;
            }

            // The OR keeps an earlier success: if the first tier gave true and this tier gives
            // false, the flag stays true. _Carga_Descuento is evaluated before the OR, so it runs
            // even when the flag is already true.
            _Busca_Dto = _Carga_Descuento(tnTarifa, 4, false, tnMultiTC, tdtCurPreu, ldt_CurDto, tdtCurTc) || _Busca_Dto;

            // Same wl_escalado cut-off as after the first tier, now covering a match at either of
            // the first two tiers.
            if (_Busca_Dto && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_escalado")))
            {
                FUNCTIONS._DisposeDatatable(ldt_CurDto);
                return _Busca_Dto;
            }

            // Third and broadest brand tier: only rows that name the brand and leave both familia
            // and subfamilia blank.
            if (tnMultiTC != 0)
            {
                ln_ret = 0;
                // unidades, talla, color, dto1, dto2        
                object[,] ldt_CurDtoTypes = { { "unidades", "decimal", 0, "y" }, { "talla", "string", ln_AmpladaTalla, "Y" }, { "color", "string", ln_AmpladaColor, "Y" }, { "dto1", "decimal", 0, "Y" }, { "dto2", "decimal", 0, "Y" }, { "pvp", "decimal", 0, "y" } };
                ldt_CurDto = DBfunctions._Crear_DtTable(ldt_CurDtoTypes);
                Parallel.ForEach(tdtCurGrup.AsEnumerable(), r1 =>
                {
                    Decimal ln_Unidades = Convert.ToDecimal(r1["unidades"]);
                    DataTable ldt_CurDtoTemp = new DataTable();
                    // Same per-row units, unit range, date and currency filters as the earlier
                    // tiers. The only changes are the blank familia and subfamilia tests.
                    DB.SQLExec("SELECT " + DB.SQLString(ln_Unidades) + " as unidades, " +
                                    "space(" + ln_AmpladaTalla.ToString().Trim() + ")  as talla, " +
                                    "space(" + ln_AmpladaColor.ToString().Trim() + ")  as color, " +
                                "dto1, dto2 " +
                                "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                "marca=" + DB.SQLString(tcMarca) + "  and " +
                                "marca!='' and " +
                                "uni_min<=" + DB.SQLString(ln_Unidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(ln_Unidades) + ") and " +
                                "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                "subfamilia='' and " +
                                "familia='' and " +
                                "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref ldt_CurDtoTemp, 0);
                    lock (ldt_CurDto)
                    {
                        foreach (DataRow ldrRow in ldt_CurDtoTemp.Rows)
                        {
                            ldt_CurDto.ImportRow(ldrRow);
                        }
                    }
                    FUNCTIONS._DisposeDatatable(ldt_CurDtoTemp);
                });
            }
            else
            {
                ldt_CurDto = new DataTable();
                ldt_CurDto.Reset();
                // Single query for the brand-only tier using the normalised tnUnidades.
                if (!(DB.SQLExec("SELECT dto1, dto2 " +
                                    "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                    "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                    "marca=" + DB.SQLString(tcMarca) + " and " +
                                    "marca!='' and " +
                                    "uni_min<=" + DB.SQLString(tnUnidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(tnUnidades) + ") and " +
                                    "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                    "subfamilia='' and " +
                                    "familia='' and " +
                                    "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')",
                                    ref ldt_CurDto)))
                {
                    ln_ret = -1;
                }
            }

            if (ln_ret != 0)
            {
                _cMensajeError = "No se pueden recuperar los descuentos de la marca. " + "Es posible que se trate de un problema temporal. Si el error persiste, " + "compruebe que las tablas son accesibles.";
                if (_lMostrarMensajes)
                {
                    FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                FUNCTIONS._DisposeDatatable(ldt_CurDto);
                return false;
            }
            // This is the last brand tier, so no wl_escalado check follows. The flag returned is
            // true if any of the tiers that ran gave true.
            _Busca_Dto = _Carga_Descuento(tnTarifa, 4, false, tnMultiTC, tdtCurPreu, ldt_CurDto, tdtCurTc) || _Busca_Dto;

            FUNCTIONS._DisposeDatatable(ldt_CurDto);

            return _Busca_Dto;

        }


        /// <summary>
        /// Looks up discounts set for a subfamily alone: rows with this customer and subfamily and
        /// with blank marca and familia. Both tcCliente and tcSubFamilia must be non-blank;
        /// otherwise no query runs and false is returned. Unlike the brand lookup, tdtCurPreu is
        /// passed by value.
        /// </summary>
        private Boolean _Tarifa_Cliente_Subfamilia(string tcCliente, string tcSubFamilia, string tcDivisa, decimal tnTarifa, decimal tnUnidades, DateTime tdFecha, int tnMultiTC, DataTable tdtCurPreu, DataTable tdtCurGrup, DataTable tdtCurTc)
        {
            bool _Busca_Dto;
            _Busca_Dto = false;
            int ln_AmpladaTalla = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla);
            int ln_AmpladaColor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color);
            int ln_NumeroDescuentos = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valbdtos"));
            int ln_ret = 0;
            DataTable ldt_CurDto = new DataTable();

            tnUnidades = Math.Abs(tnUnidades == 0 ? 1.0M : tnUnidades);

            if (!string.IsNullOrWhiteSpace(tcCliente) && !string.IsNullOrWhiteSpace(tcSubFamilia))
            {
                if (tnMultiTC != 0)
                {
                    ln_ret = 0;
                    // unidades, talla, color, dto1, dto2        
                    object[,] ldt_CurDtoTypes = { { "unidades", "decimal", 0, "y" }, { "talla", "string", ln_AmpladaTalla, "Y" }, { "color", "string", ln_AmpladaColor, "Y" }, { "dto1", "decimal", 0, "Y" }, { "dto2", "decimal", 0, "Y" }, { "pvp", "decimal", 0, "y" } };
                    ldt_CurDto = DBfunctions._Crear_DtTable(ldt_CurDtoTypes);
                    Parallel.ForEach(tdtCurGrup.AsEnumerable(), r1 =>
                    {
                        // The unit-range filter uses the absolute units, while the selected
                        // unidades column keeps the signed value. For example, a group row with -3
                        // is filtered as 3 but stored as -3. This branch also selects pvp in
                        // addition to dto1 and dto2.
                        Decimal ln_Unidades = Math.Abs(Convert.ToDecimal(r1["unidades"]));
                        DataTable ldt_CurDtoTemp = new DataTable();
                        DB.SQLExec("SELECT " + DB.SQLString(Convert.ToDecimal(r1["unidades"])) + " as unidades, " +
                                        "space(" + ln_AmpladaTalla.ToString().Trim() + ")  as talla, " +
                                        "space(" + ln_AmpladaColor.ToString().Trim() + ")  as color, " +
                                    "dto1, dto2, pvp " +
                                    "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                    "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                    "subfamilia=" + DB.SQLString(tcSubFamilia) + " and " +
                                    "subfamilia!='' and " +
                                    "uni_min<=" + DB.SQLString(ln_Unidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(ln_Unidades) + ") and " +
                                    "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                    "marca='' and " +
                                    "familia='' and " +
                                    "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref ldt_CurDtoTemp, 0);

                        // The lock keeps the parallel imports from writing to the shared table at
                        // the same time.
                        lock (ldt_CurDto)
                        {
                            foreach (DataRow ldrRow in ldt_CurDtoTemp.Rows)
                            {
                                ldt_CurDto.ImportRow(ldrRow);
                            }
                        }
                        FUNCTIONS._DisposeDatatable(ldt_CurDtoTemp);
                    });
                }
                else
                {
                    ldt_CurDto = new DataTable();
                    ldt_CurDto.Reset();
                    // Single-query form using the normalised tnUnidades. subfamilia!='' excludes
                    // blank rows even though tcSubFamilia is already known to be non-blank here.
                    if (!(DB.SQLExec("SELECT dto1, dto2 " +
                                        "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                        "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                        "subfamilia=" + DB.SQLString(tcSubFamilia) + " and " +
                                        "subfamilia!='' and " +
                                        "uni_min<=" + DB.SQLString(tnUnidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(tnUnidades) + ") and " +
                                        "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                        "marca='' and " +
                                        "familia='' and " +
                                        "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')",
                                        ref ldt_CurDto)))
                    {
                        ln_ret = -1;
                    }
                }
                // Only the single-query branch can set ln_ret, so the per-row branch never reaches
                // this error path.
                if (ln_ret != 0)
                {
                    _cMensajeError = "No se pueden recuperar los descuentos de la subfamilia. " + "Es posible que se trate de un problema temporal. Si el error persiste, " + "compruebe que las tablas son accesibles.";
                    if (_lMostrarMensajes)
                    {
                        FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }

                    FUNCTIONS._DisposeDatatable(ldt_CurDto);
                    return false;
                }
                // Level 3 is passed here, compared with 4 for the brand tiers.
                _Busca_Dto = _Carga_Descuento(tnTarifa, 3, false, tnMultiTC, tdtCurPreu, ldt_CurDto, tdtCurTc);
            }

            // The table is released on every path that reaches here, including when no query ran
            // because the customer or subfamily was blank.
            FUNCTIONS._DisposeDatatable(ldt_CurDto);

            return _Busca_Dto;
        }


        /// <summary>
        /// Looks up discounts agreed with the customer for every family sharing the item's
        /// two-character family root. As in the other lookups, zero units becomes 1 and a
        /// negative tnUnidades is taken as positive.
        /// </summary>
        private Boolean _Tarifa_Cliente_ArrFamilia(string tcCliente, string tcFamilia, string tcDivisa, decimal tnTarifa, decimal tnUnidades, DateTime tdFecha, int tnMultiTc, ref DataTable tdtCurPreu, DataTable tdtCurGrup, DataTable tdtCurTc)
        {
            // Unlike the subfamily lookup, there is no blank-customer check here. marca and
            // subfamilia are not filtered, so rows for any brand or subfamily under the family
            // root qualify.
            bool _Busca_Dto;
            _Busca_Dto = false;
            int ln_AmpladaTalla = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_talla);
            int ln_AmpladaColor = EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_color);
            int ln_ret = 0;
            DataTable ldt_CurDto = new DataTable();
            ln_ret = 0;
            tnUnidades = Math.Abs(tnUnidades == 0 ? 1.0M : tnUnidades);

            // tcFamilia must hold at least two characters, because Substring(0, 2) throws on
            // anything shorter.
            if (tnMultiTc != 0)
            {
                // unidades, talla, color, dto1, dto2        
                object[,] ldt_CurDtoTypes = { { "unidades", "decimal", 0, "y" }, { "talla", "string", ln_AmpladaTalla, "Y" }, { "color", "string", ln_AmpladaColor, "Y" }, { "dto1", "decimal", 0, "Y" }, { "dto2", "decimal", 0, "Y" }, { "pvp", "decimal", 0, "y" } };
                ldt_CurDto = DBfunctions._Crear_DtTable(ldt_CurDtoTypes);
                Parallel.ForEach(tdtCurGrup.AsEnumerable(), r1 =>
                {
                    Decimal ln_Unidades = Math.Abs(Convert.ToDecimal(r1["unidades"]));
                    DataTable ldt_CurDtoTemp = new DataTable();
                    // The family root is the first two characters of tcFamilia: for "AB12" the
                    // root is "AB", which matches any non-blank familia starting with "AB". As in
                    // the subfamily lookup, the range filter uses the absolute units while the
                    // unidades column keeps the signed value.
                    DB.SQLExec("SELECT " + DB.SQLString(Convert.ToDecimal(r1["unidades"])) + " as unidades, " +
                                    "space(" + ln_AmpladaTalla.ToString().Trim() + ")  as talla, " +
                                    "space(" + ln_AmpladaColor.ToString().Trim() + ")  as color, " +
                                "dto1, dto2 " +
                                "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                "where cliente=" + DB.SQLString(tcCliente) + " and " +
                                "familia!='' and left(familia,2)=" + DB.SQLString(tcFamilia.Substring(0, 2)) + " and " +
                                "uni_min<=" + DB.SQLString(ln_Unidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(ln_Unidades) + ") and " +
                                "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')", ref ldt_CurDtoTemp, 0);
                    // The lock keeps the parallel imports into the shared table one at a time.
                    lock (ldt_CurDto)
                    {
                        foreach (DataRow ldrRow in ldt_CurDtoTemp.Rows)
                        {
                            ldt_CurDto.ImportRow(ldrRow);
                        }
                    }
                    FUNCTIONS._DisposeDatatable(ldt_CurDtoTemp);
                });
            }
            else
            {
                ldt_CurDto = new DataTable();
                ldt_CurDto.Reset();
                // Single-query form with the same family-root test and the normalised tnUnidades.
                // A failure sets ln_ret to -1 and leads to the error path below.
                if (!(DB.SQLExec("SELECT dto1, dto2 " +
                                    "from " + DB.SQLDatabase("gestion", "descuen") + " " +
                                    "where cliente=" + DB.SQLString(tcCliente) +
                                    " and familia!='' and left(familia,2)=" + DB.SQLString(tcFamilia.Substring(0, 2)) + " and " +
                                    "uni_min<=" + DB.SQLString(tnUnidades) + " and (uni_max=0 or uni_max>=" + DB.SQLString(tnUnidades) + ") and " +
                                    "fecha_in<=" + DB.SQLString(tdFecha) + " and fecha_fin>=" + DB.SQLString(tdFecha) + " and " +
                                    "(moneda=" + DB.SQLString(tcDivisa) + " or moneda='')",
                                    ref ldt_CurDto)))
                {
                    ln_ret = -1;
                }
            }
            if (ln_ret != 0)
            {
                _cMensajeError = "No se pueden recuperar los descuentos por raiz de familia. " + "Es posible que se trate de un problema temporal. Si el error persiste, " + "compruebe que las tablas son accesibles.";
                if (_lMostrarMensajes)
                {
                    FUNCTIONS._MessageBox(_cMensajeError, "Mensaje de EW_PRECIOSB", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }

                FUNCTIONS._DisposeDatatable(ldt_CurDto);
                return false;
            }
            // Level 0 is passed here. Its result is returned unchanged once the table has been
            // released.
            _Busca_Dto = _Carga_Descuento(tnTarifa, 0, false, tnMultiTc, tdtCurPreu, ldt_CurDto, tdtCurTc);

            FUNCTIONS._DisposeDatatable(ldt_CurDto);

            return _Busca_Dto;
        }

    }
}
