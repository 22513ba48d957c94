/*
 * Creates and maintains the data that hangs off a company record. `_CreaDatosRelacionadosEmpresa`
 * fills default rows for the current company code (`_Codigo`) across GESTION, COMUNES and TPV
 * tables. `CrearEmpresaEjercicios` then copies a fixed list of those tables into every later
 * exercise database and moves their dates forward. `CrearPlantillasSepa` copies the base SEPA
 * templates to the new company. The save helpers push `_PeriodoIni`/`_PeriodoFin` into the period
 * tables of every company and adjust analytic accounting fields in `_lisCamposCONTACNF`. Because
 * the exercise copy reads rows written by `_CreaDatosRelacionadosEmpresa`, those rows must exist
 * before it runs for them to be carried over.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization.Json;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.contabilidad.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.reports;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.empresa
{
    public partial class Empresa : ewManteExtended, ISageReportsFilterProvider, IEmpresa, IMante, IGestionTipoIVA
    {
        #region Private methods

        /// <summary>
        /// Si cambió el ejercicio , entonces se actualizan los periodos de todas las empresas que existan
        /// </summary>

        private void _SavePeriodosIvaRetencion()
        {
            // The company list and the WL_PARTI option are read before the check, so they are
            // fetched even when nothing is refreshed.
            DataTable ltEmpresas = _GetEmpresas("", "CODIGO");
            bool llWL_PARTI = _GetOpcEmpMemory("WL_PARTI");
            // Only a change in the exercise data triggers the rebuild, and then it covers every
            // company, not just the one being edited.
            if (_DatosEjercicioModificados())
            {

                foreach (DataRow l_rw in ltEmpresas.Rows)
                {
                    string lcEmpresa = Convert.ToString(l_rw["CODIGO"]);
                    // Each period object must be loaded before `_RefreshData`, which receives the
                    // new exercise bounds and the WL_PARTI flag.
                    PeriodosIva mPeriodosIva = new PeriodosIva(lcEmpresa);
                    mPeriodosIva._Load();
                    mPeriodosIva._RefreshData(_PeriodoIni, _PeriodoFin, llWL_PARTI);

                    PeriodosRetencion mPeriodosRetencion = new PeriodosRetencion(lcEmpresa);
                    mPeriodosRetencion._Load();
                    mPeriodosRetencion._RefreshData(_PeriodoIni, _PeriodoFin, llWL_PARTI);

                }
            }

        }

        private bool _SaveContaAnalitica()
        {
            // The fields are adjusted only when IMPUTAR_AN actually changed and its new value is
            // 1; switching it off, or saving it unchanged, leaves PLAN1, PLAN2 and NCAMBIARAN as
            // they are.
            if (_lisCamposCONTACNF["IMPUTAR_AN"]._OldVal != _lisCamposCONTACNF["IMPUTAR_AN"]._NewVal && Convert.ToInt32(_lisCamposCONTACNF["IMPUTAR_AN"]._NewVal) == 1)
            {
                _lisCamposCONTACNF["PLAN1"]._NewVal = "";
                _lisCamposCONTACNF["PLAN2"]._NewVal = "";

                // NCAMBIARAN is forced to false only when SECUNDAR is not set; with SECUNDAR on,
                // its pending value is kept.
                if (!Convert.ToBoolean(_lisCamposCONTACNF["SECUNDAR"]._NewVal))
                    _lisCamposCONTACNF["NCAMBIARAN"]._NewVal = false;
            }

            // Always returns true, so callers cannot use the result to stop a save.
            return true;
        }

        #endregion


        #region Public methods

        private void _UpdateExercici()
        {
            // This UPDATE has no WHERE clause, so the new period range is written to every row of
            // the EMPRESA table.
            DB.SQLExec(string.Format("UPDATE {0} SET PERIODOINI = {1}, PERIODOFIN = {2} ",
                                          DB.SQLDatabase("GESTION", "EMPRESA"),
                                          DB.SQLString(_PeriodoIni),
                                          DB.SQLString(_PeriodoFin)));

            // Only the EJERCICI row whose ANY column equals `DB.Ejercicio_EW` gets the new range.
            DB.SQLExec(string.Format("UPDATE {0} SET PERIODOINI = {1}, PERIODOFIN = {2} WHERE [ANY] = {3}",
                                          DB.SQLDatabase("COMUNES", "EJERCICI"),
                                          DB.SQLString(_PeriodoIni),
                                          DB.SQLString(_PeriodoFin),
                                          DB.Ejercicio_EW));

        }


        private bool _CreaDatosRelacionadosEmpresa()
        {
            Boolean llReturn = true;
            int lnLenCampo;
            DataTable ltReg = new DataTable();
            string lcCodIva, lcCodTarifa;

            // The default option flags are created first, before any of the table rows below.
            _CreateDefaultOpcFlags();


            // Takes the last two digits of wc_any and appends "50000". For example, "2024" becomes
            // "24" and then "2450000", which is written unquoted into FRACEE. wc_any must have at
            // least four characters, or `Substring` throws.
            string lcAnyo = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Substring(2, 2);
            lcAnyo = string.Format("{0}{1}", lcAnyo, "5".PadRight(5, '0'));
            lnLenCampo = Convert.ToInt16(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_almacen));
            // Builds a warehouse code of zeros as long as the configured field length. For
            // example, a length of 2 gives "00", while a length below 1 still yields "0".
            String lcAlmacen = "0".PadRight(lnLenCampo, '0');
            String lcAlmFactuFade = "SF";
            string lcAlbfadi = "";
            string lcTarifacf = "";
            // ALBFADI and TARIFACF are filled only when billable concepts are enabled; otherwise
            // both are stored as empty strings.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
            {
                lcAlbfadi = lcAlmFactuFade;
                lcTarifacf = Tarifa._ExisteTarifaCodigo("TD");
            }


            //$$Poner Defaults INIEmpres,COntaDefault
            lcCodIva = string.Format("UPDATE {0} SET LETRA = " + DB.SQLString(lcAlmFactuFade) + ", MONEDA = '000', DECIMALES = 2, ARTICULO = 13, TPC = '999.99', FRACEE = {2}, ALMACEN = '{3}', ALMFABRI = '{3}', ALBFADI = '{4}', TARIFACF = '{5}'  WHERE CODIGO = {1} "
                                    , DB.SQLDatabase("GESTION", "EMPRESA"), DB.SQLString(_Codigo), lcAnyo, lcAlmacen, lcAlbfadi, lcTarifacf);
            // Updates the company row already created for `_Codigo` with the default letter,
            // currency, decimals, warehouse and billing values built above.
            DB.SQLExec(lcCodIva);


            // Copies every distinct SERIE/TIPODOC pair found in SERIES, for any company, as a new
            // row for this company with its counter at 0. An empty SERIES table adds nothing.
            lcCodIva = string.Format(" INSERT INTO {0} (SERIE, TIPODOC, CONTADOR, EMPRESA) SELECT DISTINCT SERIE, TIPODOC, 0, {1} FROM {0} "
                                                 , DB.SQLDatabase("GESTION", "SERIES"), DB.SQLString(_Codigo));
            DB.SQLExec(lcCodIva);

            bool llObra = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_obra", false));
            bool llPeso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_peso", false));

            // OBRA and PESO mirror the global wl_obra and wl_peso switches, which default to false
            // when unset.
            lcCodIva = string.Format(" INSERT INTO {0} (EMPRESA, POINT, SEPARATOR, BROWSER, INF_ADI, OBRA, PESO) VALUES ({1},'.',',', '8421504', 1, {2}, {3} ) "
                                                 , DB.SQLDatabase("GESTION", "FLAGS"), DB.SQLString(_Codigo), (llObra ? DB.SQLTrue() : DB.SQLFalse()), llPeso ? DB.SQLTrue() : DB.SQLFalse());
            DB.SQLExec(lcCodIva);


            //Periodos de IVA y retención
            for (int lnPeriodo = 1; lnPeriodo <= 4; lnPeriodo++)
            {
                // Each of the four periods gets one LLIS_PER row and one LLIS_RET row with zeroed
                // amounts and empty entries; the period number is written as a quoted string.
                lcCodIva = string.Format(" INSERT INTO {0} (EMPRESA, PERIODO, PAG_SOPOR, PAG_REPER, LIQUIDADO, LIQUI_RET, PAG_COM, ASI_IVA, ASI_RET, VISTA) VALUES ({1},'{2}', 0, 0, 0, 0, 0, '','', 0)  "
                                                     , DB.SQLDatabase("GESTION", "LLIS_PER"), DB.SQLString(_Codigo), lnPeriodo);
                DB.SQLExec(lcCodIva);

                lcCodIva = string.Format(" INSERT INTO {0} (EMPRESA, PERIODO, PAG_SOPOR, PAG_REPER, LIQUI_RET, PAG_COM, ASI_RET, VISTA) VALUES ({1},'{2}', 0, 0, 0, 0, '', 0)  "
                                                     , DB.SQLDatabase("GESTION", "LLIS_RET"), DB.SQLString(_Codigo), lnPeriodo);
                DB.SQLExec(lcCodIva);
            }

            //config facturacion por cliente 
            lcAlmFactuFade = (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")) ? lcTarifacf : Tarifa._ObtenerTarifaDefecto());

            ltReg = new DataTable();
            // The condition 1 = 0 returns no rows, only the FACTUCNF schema, so `ltReg` can be
            // checked below for optional columns.
            lcCodIva = string.Format("SELECT * FROM {0} WHERE 1 = 0", DB.SQLDatabase("GESTION", "FACTUCNF"));
            DB.SQLExec(lcCodIva, ref ltReg);

            // From here `lcCodIva` holds the column list and `lcCodTarifa` the matching value
            // list. Both must grow in the same order, or values land in the wrong columns.
            lcCodIva = " EMPRESA , CONVERSION,  DIAS_ENTRE, UNIDADES, ALBAVEN, FACTUVEN, PEDIVEN, DEPOVEN, PRESUVEN, PEDICOM, ALBACOM, FACTUCOM, LETRACNV, GRANUNIDADES, MASCARAPES, ENVIO, ENVIO2, RECIBO, REC_ESPE, PRESUVEN2, RECCUOTA, PAGARE, TICKET, TIPO_IMP_PAGARE, ENTREGA, VALE, REPARTO, CAJAS, CALBDTOS, VALBDTOS,  V_IVA_DOL, V_CTA_DOL,  C_IVA_DOL, C_CTA_DOL, RUTAEXP, TARIFAPRET ";
            lcCodTarifa = string.Format("{0} ", DB.SQLString(_Codigo));
            // These literals map position by position onto CONVERSION through REPARTO, with
            // 'HOJA_REP' going into REPARTO.
            lcCodTarifa += " , 1, 15, '999,999.99', 'ALBAVEN', 'FACTUVEN', 'PEDIVEN', 'DEPOVEN', 'PRESUVEN', 'PEDICOM', 'ALBACOM', 'FACTUCOM', 'LETRACNV' ,'999,999.99', '999,999.999', 'ENVIO', 'ENVIO2', 'RECIBO', 'REC_ESPE', 'PRESUVEN2', 'RECCUOTA', 'PAGARE', 'TICKET', 1, 'ENTREGA', 'VALE', 'HOJA_REP' ";

            bool llCajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_cajas", false));
            // Supplies CAJAS, CALBDTOS, VALBDTOS, V_IVA_DOL, V_CTA_DOL, C_IVA_DOL, C_CTA_DOL,
            // RUTAEXP and TARIFAPRET in that order. The two accounts come from `_Punto_Por_Ceros`
            // applied to fixed masks.
            lcCodTarifa += string.Format(", {0}, 2, 2, '03', '{1}' , '03', '{2}', {3}, '{4}'  "
                                        , (llCajas ? DB.SQLTrue() : DB.SQLFalse())
                                        , FUNCTIONS._Punto_Por_Ceros("700000.1", 0)
                                        , FUNCTIONS._Punto_Por_Ceros("600000.1", 0)
                                        , DB.SQLString(System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "DOCS_SAGE\\" + GrupoEmpresa._CodigoGrupoActual()))
                                        , lcAlmFactuFade
                                        );

            // The per-group documents folder written to RUTAEXP is created on disk if it does not
            // exist yet, using the same path expression.
            if (!System.IO.Directory.Exists(System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "DOCS_SAGE\\" + GrupoEmpresa._CodigoGrupoActual())))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "DOCS_SAGE\\" + GrupoEmpresa._CodigoGrupoActual()));
            }
            // Each optional column is added only when the live table has it, and each pair appends
            // one column and one value so both lists stay aligned.
            if (ltReg.Columns.Contains("TIT_CENTRO"))
            {
                lcCodIva += ", TIT_CENTRO ";
                lcCodTarifa += ", 'Obras'  ";
            }
            if (ltReg.Columns.Contains("TRASPVEN"))
            {
                lcCodIva += ", TRASPVEN ";
                lcCodTarifa += ", 1  ";
            }
            if (ltReg.Columns.Contains("TRASPCOM"))
            {
                lcCodIva += ", TRASPCOM ";
                lcCodTarifa += ", 1  ";
            }
            if (ltReg.Columns.Contains("TIT_UNID"))
            {
                lcCodIva += ", TIT_UNID ";
                lcCodTarifa += ", 'Unidades'  ";
            }
            if (ltReg.Columns.Contains("TIT_CAJAS"))
            {
                lcCodIva += ", TIT_CAJAS ";
                lcCodTarifa += ", 'Cajas'  ";
            }
            if (ltReg.Columns.Contains("TIT_IMP_AR"))
            {
                lcCodIva += ", TIT_IMP_AR ";
                lcCodTarifa += ", 'Punto verde'  ";
            }
            if (ltReg.Columns.Contains("PRECOM"))
            {
                lcCodIva += ", PRECOM ";
                lcCodTarifa += ", 'PRECOM'  ";
            }
            if (ltReg.Columns.Contains("DEPCOM"))
            {
                lcCodIva += ", DEPCOM ";
                lcCodTarifa += ", 'DEPOCOM'  ";
            }


            // The four cuota flags are always present and all set to true.
            lcCodIva += ", LFPAGCUOTAS, LIMPFACTUCUOTAS, LIMPRECIBOCUOTA, LCONTADORCUOTAS ";
            lcCodTarifa += string.Format(", {0}, {0}, {0}, {0} ", DB.SQLTrue());

            // VENDEDORCUOTAS is set to '01' only when billable concepts are enabled, the same
            // condition used for ALBFADI.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_ConceptosFacturables")))
            {
                lcCodIva += ", VENDEDORCUOTAS ";
                lcCodTarifa += ", '01'  ";
            }

            // A single INSERT joins the assembled column and value lists into one FACTUCNF row.
            lcCodIva = string.Format("INSERT INTO {0} ({1}) VALUES ({2})", DB.SQLDatabase("GESTION", "FACTUCNF"), lcCodIva, lcCodTarifa);
            DB.SQLExec(lcCodIva);

            lcCodIva = string.Format(" INSERT INTO {0} (EMPRESA, REPFACT, IMPFACT, FACTAGRUP, PRESCAB1, IMPFACT2, PRESALB2, IMPCAB2, AGRUOBRA2, FACTALB2, FACTAGRUP2, PRESPREV2, AGRUPSER2) VALUES ({1}, 0, 1, 0, 0, 1, 1, 1, 1, 0, 0, 0, 0)  "
                                                 , DB.SQLDatabase("GESTION", "CFGFACT"), DB.SQLString(_Codigo));
            DB.SQLExec(lcCodIva);

            //SEPA
            //Datos para descarga de Libros
            lcCodIva = string.Format(" INSERT INTO {0} (EMPRESA, DIAS_RIESGO, CARTAS, DIRPAGA, RUTA_SEPA, COBROEFEC, RUTA_LIBR, AUTIVARET ) VALUES ({1}, 15, {2}, {3}, {4}, {5}, {6} , 1)  "
                                                 , DB.SQLDatabase("GESTION", "CONTACNF")
                                                 , DB.SQLString(_Codigo)
                                                 , DB.SQLString(System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), "Reports"))
                                                 , DB.SQLString(System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), @"Reports\Pagares\"))
                                                 , DB.SQLString(System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), @"Reports\Remesas\"))
                                                 , DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_ctacobroefec")))
                                                 , DB.SQLString(System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")), @"Libros\"))
                                                );
            DB.SQLExec(lcCodIva);


            //Intrastat

            string lcRutaIntrastat, lcDefaVendedor, lcDefaPais, lcRutaIdep;
            int lnLenVendedor;

            //Ruta para documentos Intrastart

            lcRutaIntrastat = @"Documentos\INTRASTAT\";
            lnLenVendedor = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_vendedor));
            // Builds a quoted vendor code of zeros ending in 1, as long as the vendor field. For
            // example, a length of 2 gives '01'. A length below 1 makes `new string` throw.
            lcDefaVendedor = "'" + new string('0', lnLenVendedor - 1) + "1'";
            lcRutaIdep = System.IO.Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio")), lcRutaIntrastat);
            // Uses the company's own country when one is set, otherwise "034".
            lcDefaPais = string.IsNullOrWhiteSpace(_Pais) ? "034" : _Pais;//El defaul sera el pais de la empresa o 034 (ESP)


            // The vendor value is already quoted by the line that built it, so it is concatenated
            // without `SQLString`.
            lcCodIva = "INSERT INTO " + DB.SQLDatabase("GESTION", "CODIGOS") + " (EMPRESA, PAIS, VENDEDOR, OPERARIO, MODOTRANS, NAT1, NAT2, REGESTAT, RUTAIDEP ) "
                       + "VALUES (" + DB.SQLString(_Codigo) + ", " + DB.SQLString(lcDefaPais) + ", " + lcDefaVendedor + ", '01', '3', 9, 1, 1, "
                       + DB.SQLString(lcRutaIdep) + ") ";

            DB.SQLExec(lcCodIva);


            //Alias del ba_bel50 para utilizar con dtc
            lcCodIva = "IF NOT EXISTS (SELECT 1 FROM " + DB.SQLDatabase("COMUNES", "CFGBABEL") + " WHERE EMPRESA = " + DB.SQLString(_Codigo) + " ) "
                    + " INSERT INTO " + DB.SQLDatabase("COMUNES", "CFGBABEL") + " (EMPRESA, URL, EXP_USER, EXP_PLANCTA, EXP_ASIENTO, EXP_NOTRASPAS, WEBSERVICE ) "
                    + " VALUES (" + DB.SQLString(_Codigo) + ", 'https://portal.example/accesoSPA.aspx', 1, 1, 1, 1, 'https://portal.example/services/bagws.asmx ' ) ";
            DB.SQLExec(lcCodIva);




            //SERIES
            string lcSeriesCont;
            lcSeriesCont = "5439";
            // SERIES starts as the first literal and switches to the second when the SQLValor
            // lookup on SERIES returns a non-blank value.
            if (!string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CONTADOR", "SERIES", DB.SQLString(8758), "EMPRESA", "GESTION"))))
                lcSeriesCont = "8758";
            //Contadores generales
            string lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Substring(2, 2).PadRight(7, '0');
            lcCodIva = string.Format("INSERT INTO {0} (EMPRESA, CUOTAS, SERIES) VALUES ({1}, {2}, {3})"
                                         , DB.SQLDatabase("GESTION", "CONTADOR"), DB.SQLString(_Codigo), lcAny, lcSeriesCont);
            DB.SQLExec(lcCodIva);

            //Idiomas
            DataTable ltidioma = Idiomas._GetIdiomas("", "*");
            // `CopyToDataTable` throws on an empty sequence, so the grouping runs only when at
            // least one language row exists.
            if (ltidioma.Rows.Count > 0)
            {
                // Keeps the first row for each CODIGO, so a language listed more than once is
                // saved only once for the new company.
                ltidioma = ltidioma.AsEnumerable()
                                       .GroupBy(r => r.Field<string>("CODIGO"))
                                       .Select(g => g.First())
                                       .CopyToDataTable();


                foreach (DataRow l_rw in ltidioma.Rows)
                {

                    // Each language copy gets document names equal to those just written to
                    // FACTUCNF, including DEPOCOM for purchase deposits.
                    Idiomas mIdioma = new Idiomas();
                    mIdioma._Empresa = _Codigo;
                    mIdioma._Codigo = Convert.ToString(l_rw["CODIGO"]);
                    mIdioma._Nombre = Convert.ToString(l_rw["NOMBRE"]);
                    mIdioma._Pediven = "PEDIVEN";
                    mIdioma._Albaven = "ALBAVEN";
                    mIdioma._Factuven = "FACTUVEN";
                    mIdioma._Ticket = "TICKET";
                    mIdioma._Depoven = "DEPOVEN";
                    mIdioma._Presuven = "PRESUVEN";
                    mIdioma._Presuven2 = "PRESUVEN2";
                    mIdioma._Entrega = "ENTREGA";
                    mIdioma._Vale = "VALE";
                    mIdioma._Pedicom = "PEDICOM";
                    mIdioma._Albacom = "ALBACOM";
                    mIdioma._Factucom = "FACTUCOM";
                    mIdioma._Precom = "PRECOM";
                    mIdioma._Depcom = "DEPOCOM";

                    mIdioma._Save();
                }
            }



            //periodosMeses
            _SaveMeses(true);


            // Writes the same Intrastat defaults and IDEP path already inserted into CODIGOS for
            // this company a second time.
            lcCodIva = string.Format(" UPDATE {0} SET MODOTRANS = '3', NAT1 = 9, NAT2 = 1, REGESTAT = 1, RUTAIDEP = {2} WHERE EMPRESA = {1} "
                                                 , DB.SQLDatabase("GESTION", "CODIGOS"), DB.SQLString(_Codigo), DB.SQLString(lcRutaIdep));
            DB.SQLExec(lcCodIva);

            _ReportTemplates._CreateRelTemplate(_Codigo, "");

            //7.60 Crear periodos para iva y retencion
            crearPeriodosIva();
            crearPeriodosRetenciones();

            //7.60 Contadores soportado
            crearContadoresSoportado();

            //Crear configuración de modelos
            crearConfiguracionModelos();

            crearConfiguracionTPV();

            // `llReturn` is never set to false, so the method returns true whenever it reaches the
            // end; the results of the SQLExec calls are not inspected.
            return llReturn;
        }

        private void crearConfiguracionTPV()
        {
            //Si no existe la forma de pago 03 por defecto con el nombre de VALES, no se crea la configuración TPV.
            DataTable dt = new DataTable();

            // TPV setup depends on an F_COBROS row with code 03 named VALES; without it no TPV
            // configuration is created.
            DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("TPV", "F_COBROS") + " WHERE codigo = " + DB.SQLString("03") + " AND nombre = " + DB.SQLString("VALES"), ref dt);

            if (dt != null && dt.Rows.Count > 0)
            {
                // `_ConfigTPV` is replaced by a new object for this company and saved with its
                // defaults, and only after that save is VALE pointed at payment method 03.
                _ConfigTPV = new ConfigTPV(_Codigo);
                //Obtenemos los datos por defecto
                _ConfigTPV._Save();
                //Actualizamos los campos modificados memoria
                DB.SQLExec("UPDATE " + DB.SQLDatabase("TPV", "CONFTPV") + " SET VALE = " + DB.SQLString("03") + " WHERE EMPRESA = " + DB.SQLString(_Codigo));
            }

            // The lookup table is disposed whether or not a configuration was created.
            FUNCTIONS._DisposeDatatable(dt);
        }

            private void crearPeriodosEn(string tcTabla, int tnTotalPeriodos)
        {
            //8-2-2016 Creación de periodos con formato datetime
            string lcSQL = string.Empty;
            // Months per period come from integer division. For example, 4 periods give 3 months
            // and 5 give 2. A total of 0 throws on division.
            int lnPeriodosIva = 12 / tnTotalPeriodos;

            // wd_periodoini must hold a DateTime, or the cast throws.
            DateTime ldInicioEjercicio = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini");

            for (int i = 1; i <= tnTotalPeriodos; i++)
            {
                // Each period ends the day before its next start. From 2024-01-01 with 3 months
                // per period, period 1 gives 2024-03-31 and period 4 gives 2024-12-31. SOPOR and
                // REPER get the same date.
                string lcFecha = DB.SQLString(ldInicioEjercicio.AddMonths(i * lnPeriodosIva).AddDays(-1));
                lcSQL += "INSERT INTO " + DB.SQLDatabase(tcTabla) + " (PERIODO, SOPOR, REPER, EMPRESA) VALUES (" + i.ToString()
                                       + ", " + lcFecha + ", " + lcFecha + ", " + DB.SQLString(_Codigo) + "); ";
            }

            // All the INSERTs are sent as one semicolon-separated batch.
            DB.SQLExec(lcSQL);
        }

        ///<summary>
        //RTRT_Crear_Periodos_Retenciones - 28-09-2010
        //***********************************
        //Creación de periodos para las retenciones del IRPF en la tabla F_DATA_RET
        //</summary>
        private void crearPeriodosRetenciones()
        {
            //05-06-2020 crear 4 periodos de retenciones
            crearPeriodosEn("DATA_RET", 4);
        }

        ///<summary>
        //RTRT_Crear_Periodos_IVA - 28-09-2010
        //***********************************
        //Creación de periodos para el IVA en la tabla F_DATA_IVA
        //</summary>
        private void crearPeriodosIva()
        {
            //05-06-2020 crear 4 periodos de iva
            crearPeriodosEn("DATA_IVA", 4);
        }

        /// <summary>
        /// Crea los contadores de soportado
        /// </summary>
        private void crearContadoresSoportado()
        {
            //Obtenemos los datos de la tabla
            DataTable dtResult = new DataTable();
            // Reads every ORD_SOPM code without a company filter and saves one counter per code; a
            // failed query or an empty table creates none.
            if (DB.SQLExec("SELECT CODIGO FROM " + DB.SQLDatabase("GESTION", "ORD_SOPM"), ref dtResult) && dtResult.Rows.Count > 0)
            {
                //Creamos un contador por cada fila
                foreach (DataRow dr in dtResult.Rows)
                {
                    ContadorOrdenSoportado oContador = new ContadorOrdenSoportado();
                    // The lowercase "codigo" still resolves against the CODIGO column because
                    // DataTable column lookup ignores case when the name is unambiguous.
                    oContador._Codigo = Convert.ToString(dr["codigo"]);
                    oContador._Save();
                }
            }
        }

        /// <summary>
        /// TBES_Crear_Configuracion_Nuevo_Modelo_Iva TBES 27/06/2012
        /// Creación de las configuraciones iniciales para los nuevos modelos de iva para S50.
        ///***********************************
        /// Proceso que crea la configuración (tipos de iva válidos) necesaria para el modelo 303_202 
        /// </summary>
        private void crearConfiguracionModelos()
        {
            // The 303 VAT types are built only when none are loaded, while the retention
            // configuration is always created.
            if (_TiposModelo303 == null || (_TiposModelo303 != null && _TiposModelo303._TiposModelo.Count() == 0))
            {
                //Creación de los tipos para el 303, solo si no están ya creados.
                crearConfiguracionModelosTiposIva303();
            }

            crearConfiguracionModelosRetenciones();
        }

        /// <summary>
        /// TBES_Crear_Configuracion_Nuevo_Modelo_Iva
        /// <para>
        /// Creación de las configuraciones iniciales para los nuevos modelos de iva para S50.
        /// ***********************************
        /// Proceso que crea la configuración (tipos de iva válidos) necesaria para el modelo 303_202
        /// </para>
        /// </summary>
        private void crearConfiguracionModelosTiposIva303()
        {
            // The order counter is reset for each model key, so numbering restarts at 1 within
            // every group.
            int lnOrden = 1;
            DataTable dtTiposIva = new DataTable();
            DataTable dtModTipo = new DataTable();
            Dictionary<string, string> dicConfiguracion = new Dictionary<string, string>();

            //Comprueba si la tabla F_MODTIPO esta vacia o no.
            if (DB.SQLExec("SELECT tipo_iva from " + DB.SQLDatabase("GESTION", "MODTIPO") + " WHERE empresa = " + DB.SQLString(_Codigo) + " AND modelo = '303'", ref dtModTipo) && dtModTipo.Rows.Count == 0)
            {
                //Obtenemos los datos de los tipos de iva.
                if (DB.SQLExec("SELECT codigo from " + DB.SQLDatabase("GESTION", "TIPO_IVA"), ref dtTiposIva))
                {
                    //Obtenemos la configuracion del modelo 303
                    dicConfiguracion = configuracionModelo303();

                    // Runs only when this company has no MODTIPO rows for model 303 and TIPO_IVA
                    // could be read, so an existing 303 setup is left untouched.
                    foreach (KeyValuePair<string, string> item in dicConfiguracion)
                    {
                        //Reiniciamos el orden.
                        lnOrden = 1;

                        // Each dictionary value is a comma-separated list of VAT codes, compared
                        // exactly as split, without trimming.
                        var sArrayTipoIva = item.Value.Split(',');

                        //Solo si la lista no está vacía.
                        if (sArrayTipoIva.Count() > 0)
                        {
                            //Recorre la lista delt ipos de iva de los nodelos.
                            foreach (var lcTipo_Iva in sArrayTipoIva)
                            {
                                //Comprueba si el tipo de iva a procesar existe en la tabla, para crearlo o no.
                                if (dtTiposIva.AsEnumerable().Where(myRow => myRow.Field<string>("codigo") == lcTipo_Iva.ToString()).ToList().Count() > 0)
                                {
                                    // Only codes present in TIPO_IVA are inserted, and only they
                                    // advance the order. For example, "01,02,99" with 99 missing
                                    // yields 01 with order 1 and 02 with order 2.
                                    insertModTipo("303", item.Key, lcTipo_Iva, lnOrden);
                                    lnOrden++;
                                }
                            }
                        }
                    }
                }
            }

            // The dictionary and both tables are cleared and disposed on every path, including
            // when nothing was inserted.
            dicConfiguracion.Clear();
            dtTiposIva.Clear();
            dtModTipo.Clear();
            dtTiposIva.Dispose();
            dtModTipo.Dispose();
        }

        /// <summary>
        /// Crea las empresas correspondientes para los distintos ejercicios
        /// </summary>
        private void CrearEmpresaEjercicios()
        {
            // Runs only while a new company is being entered; edits of existing companies never
            // copy data into other exercises.
            if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
                return;

            //Ejercicio en curso. No es necesario comprobar el cierre de ejercicio, ya que sólo se comprueba en entrando nuevo
            string tcEjercActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));


            //Crea la lista de bases de datos de ejercicios en las que se tiene que crear esta empresa.
            //No tiene porq ser los datos del ejer en curso, ya que el ejercicio en EW pueden ser ejercicios futruos si case sensitive
            List<string> dbEjerLista = CrearEmpresaEjerciciosLista(tcEjercActual);

            // A null list from a failed lookup, or no later exercises, ends the copy with nothing
            // done.
            if (dbEjerLista == null || dbEjerLista.Count() == 0)
            {
                return;
            }

            // `tnEjerAdd` is the position of each target in the ascending list and is the number
            // of years its dates are shifted. For example, the first later exercise gets +1 and
            // the second +2.
            int tnEjerAdd = 0;
            //Lista de tablas a copiar en nuevo ejercicio
            List<string> tableList = new List<string> { "EMPRESA", "CFGFACT", "CONTADO", "CONTADOR", "CONTACNF", "LLIS_PER", "MESES", "FACTUCNF", "FLAGS", "CODIGOS", "SERIES", "DATA_IVA", "DATA_RET", "LLIS_RET", "MODCONFI", "MODTIPO", "MODVARIO", "MODCCAN", "ORD_SOP" };


            // Exercises are processed in ascending order.
            foreach (string dbEjerDes in dbEjerLista)
            {
                // Finding the company already present in a target exercise stops the whole copy,
                // including all later exercises.
                if (ExisteEmpresaEjer(dbEjerDes))
                {
                    return;
                }

                tnEjerAdd++;
                //Se recorren las tablas del nuevo ejercicio, solo se copian aquellas partes que el ok de la transferencia a sido exitoso.
                foreach (string lcTabla in tableList)
                {
                    CallaBex.S50.NuevoEjercicio.Clases._Params p = new CallaBex.S50.NuevoEjercicio.Clases._Params();
                    p._BdOrigen = tcEjercActual;
                    p._BdDestino = dbEjerDes;
                    p._Tabla = lcTabla;
                    // EMPRESA is keyed by codigo, and every other listed table by empresa.
                    p._Condicion = (lcTabla == "EMPRESA" ? "codigo" : "empresa") + " = " + DB.SQLString(_Codigo);

                    try
                    {
                        // A table that throws is logged and skipped, and the remaining tables and
                        // exercises still run.
                        CrearEmpresaEjercicioTabla(p, tnEjerAdd);
                    }
                    catch (Exception ex)
                    {
                        DB.Registrar_Error(new Exception("Crear empresa " + _Codigo +" en el ejercicio " + dbEjerDes+ ", error en la tabla '" + lcTabla + "' (" + ex.Message + ")."));
                    }
                }
            }
        }

        /// <summary>
        /// Crea la empresa en el ejercicio especificado y en la tabla nombrada
        /// </summary>
        /// <param name="toParams"></param>
        /// <param name="tnEjerAdd"></param>
        /// <returns></returns>
        private bool CrearEmpresaEjercicioTabla(CallaBex.S50.NuevoEjercicio.Clases._Params toParams, int tnEjerAdd)
        {
            string lcSql = string.Empty;

            // If the transfer fails, the error is logged and no date shift is attempted for that
            // table.
            if (!CallaBex.S50.NuevoEjercicio.Clases.Functions._TraspasarDatosEjer(toParams))
            {
                DB.Registrar_Error(new Exception("Crear empresa " + _Codigo + " en el ejercicio " + toParams._BdDestino + ", error en la tabla '" + toParams._Tabla + "' (" + DB.Error_Message + ")."));
                return false;
            }

            //update de la empresa 2014 con los datos del 2013             
            switch (toParams._Tabla.ToLower())
            {
                case ("empresa"):
                    lcSql = @"
                                UPDATE " + DB.SQLDatabase(toParams._BdDestino, toParams._Tabla) + @" 
                                    SET periodoini = dateadd(year, " + tnEjerAdd.ToString() + @", periodoini), 
                                        periodofin = dateadd(year, " + tnEjerAdd.ToString() + @", periodofin)
                                WHERE codigo = " + DB.SQLString(_Codigo);
                    break;
                case ("data_iva"):
                case ("data_ret"):
                    lcSql = @"
                                UPDATE " + DB.SQLDatabase(toParams._BdDestino, toParams._Tabla) + @" 
                                    SET reper = dateadd(year, " + tnEjerAdd.ToString() + @", reper), 
                                        sopor = dateadd(year, " + tnEjerAdd.ToString() + @", sopor)
                                WHERE empresa = " + DB.SQLString(_Codigo);
                    break;
            }

            // An empty `lcSql` means no update is needed for this table, and the method reports
            // success.
            if (!string.IsNullOrWhiteSpace(lcSql) && !DB.SQLExec(lcSql))
            {
                DB.Registrar_Error(new Exception("Error al crear la empresa '" + _Codigo + " en la tabla '" + toParams._Tabla + "' (" + DB.Error_Message + ")."));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Crea la lista de bases de datos de ejercicios en las que se tiene que crear esta empresa.
        /// </summary>
        /// <param name="tcEjer"></param>
        /// <returns></returns>
        private List<string> CrearEmpresaEjerciciosLista(string tcEjer)
        {
            List<string> toLista = null;
            try
            {
                // Keeps alias keys whose numeric value is above the current exercise and sorts
                // them as strings, which matches numeric order for keys of equal length.
                toLista = DB._oAliasDBEjer
                                .AsEnumerable()
                                .Where(x => Convert.ToInt16(x.Key) > Convert.ToInt16(tcEjer))
                                .Select(y => y.Key)
                                .OrderBy(c => c)
                                .ToList();
            }
            catch (Exception ex)
            {
                // A key that cannot be converted to Int16 ends up here; the error is logged and
                // null is returned, which the caller treats as no exercises.
                toLista = null;
                DB.Registrar_Error(new Exception("Crear empresa nueva, error al obtener los ejercicios ' (" + ex.Message + ")."));
            }
            return toLista;
        }

        /// <summary>
        /// Comprueba si existe el la empresa en el ejercicio especificado
        /// </summary>
        /// <param name="tcEjer"></param>
        /// <returns></returns>
        private bool ExisteEmpresaEjer(string tcEjer)
        {
            bool tlOk = false;
            DataTable tdt = new DataTable();
            tlOk = DB.SQLExec("Select codigo from " + DB.SQLDatabase(tcEjer, "empresa") + " where codigo = " + DB.SQLString(_Codigo), ref tdt);

            // True only when the query succeeded and returned at least one row, so a failed query
            // counts as the company not existing.
            tlOk = (tlOk && tdt != null && tdt.Rows.Count > 0);
            tdt?.Dispose();
            return (tlOk);
        }


        /// <summary>
        /// Crea las plantillas de SEPA para la empresa nueva con contenido de las plantillas genéricas.
        /// CreacioSEPAS 9/2024
        /// </summary>
        private void CrearPlantillasSepa()
        {
            // Like the exercise copy, this runs only for a company being newly entered.
            if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
                return;


            //Primero se borran las plantillas en caso de que los haya, nos ha pasado a nosostros. Se ejecuta plantillas y detalle.
            DB.SQLExec(@"
                              delete from " + DB.SQLDatabase("COMUNES", "plsepa_c") + " where empresa = " + DB.SQLString(_Codigo) + @"; 
                              delete from " + DB.SQLDatabase("COMUNES", "plsepa_d") + " where empresa = " + DB.SQLString(_Codigo)); ;


            //Datos del PAIS de la cabecera

            CallaBex.S50.NuevoEjercicio.Clases._Params p = new CallaBex.S50.NuevoEjercicio.Clases._Params();
            // Source and target are both the common database, so rows are copied within the same
            // tables.
            p._BdOrigen = DB.DbComunes;
            p._BdDestino = DB.DbComunes;
            p._Tabla = "PLSEPA_C";
            // Only rows flagged regbase50 are copied. Each copy gets this company code, basep 0
            // and regbase50 0, so copies never match this condition on later runs.
            p._Condicion = "regbase50 = " + DB.SQLTrue();
            p._DicValores = new Dictionary<string, string>();
            p._DicValores.Add("empresa", _Codigo);
            p._DicValores.Add("basep", "0");
            p._DicValores.Add("regbase50", "0");

            if (!CallaBex.S50.NuevoEjercicio.Clases.Functions._TraspasarDatosEjer(p))
            {
                DB.Registrar_Error(new Exception("Crear empresa " + _Codigo + " , error en la tabla '" + p._Tabla + "' (" + DB.Error_Message + ")."));
            }

            //Datos de CUENTAS 409 de SEPA
            p._Tabla = "PLSEPA_D";

            if (!CallaBex.S50.NuevoEjercicio.Clases.Functions._TraspasarDatosEjer(p))
            {
                // Copy failures are logged, not thrown, so creating the company continues either
                // way.
                DB.Registrar_Error(new Exception("Crear empresa " + _Codigo + " , error en la tabla '" + p._Tabla + "' (" + DB.Error_Message + ")."));
            }
        }

        #endregion
    }
}
