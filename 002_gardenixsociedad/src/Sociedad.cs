/*
 * Loads, reconciles and stores per-company amounts keyed by five-digit CODIGOIS codes, and decides
 * which on-screen fields stay editable. The constructor reads the year, then Initiate picks the
 * code lists from the company's T_INFORME in DC_EMPRE (1 versus 2 or 3, with 3 as the Pyme case),
 * then the reconciliation and disable dictionaries are built. Load fills the _Imp_ properties from
 * DC_BS, DC_PYG and the ECPN tables and derives child amounts so that each group adds up to its
 * parent. CheckReparto compares every parent with the sum of its children and, only when all
 * match, _Save rewrites IS_REPAR, which LoadFromIS_REPAR reads back later. Amounts are reached by
 * reflection on "_Imp_" plus the code, so every code in a list or dictionary needs a matching
 * property.
 */
using brinoria.db;
using brinoria.@global;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.sociedad
{
    /// <summary>
    /// Each instance works for one company and year, both captured when it is constructed. The
    /// report type is not cached: every TipoInformeEnDeposito_* call runs a count query, and that
    /// includes the setters that recompute totals. The type therefore decides which code lists,
    /// dictionaries and derivations apply at the moment each call is made.
    /// </summary>
    public class Sociedad
    {

        #region Propiedades

        /// <summary>
        /// The year taken from the "wc_any" global as an integer. It is used in the IS_REPAR
        /// filters, in the IS_REPAR inserts and in the change check. LoadFromIS_REPAR reads it
        /// again from the global, so a year change between construction and that call is picked up
        /// there only.
        /// </summary>
        public int _lcEjercicio;
        /// <summary>
        /// A field initializer, so it runs before the constructor body and before Initiate. The
        /// company code is trimmed once here, but the Val_DC_* helpers read the global again on
        /// every call. If the global changes after construction, IS_REPAR writes keep using this
        /// value while DC_* reads use the new one.
        /// </summary>
        public string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        /// <summary>
        /// Esta hecho para desabilitar los campos que dependen de otros según el swtich de REPAR
        /// </summary>
        protected Dictionary<string, string[]> Items = new Dictionary<string, string[]>();
        /// <summary>
        /// Diccionario que contiene los códigos obligatorios (padres) como clave y los check que se desabilitan como valor de un BS
        /// </summary>
        protected Dictionary<string, string[]> disablesBS = new Dictionary<string, string[]>();
        /// <summary>
        /// Diccionario que contiene los códigos obligatorios (padres) como clave y los check que se desabilitan como valor de un PYG
        /// </summary>
        protected Dictionary<string, string[]> disablesPYG = new Dictionary<string, string[]>();
        /// <summary>
        /// Parent codes whose current DC_BS value is compared with the amount stored in IS_REPAR to
        /// detect changes since the last save. Initiate sets six codes for the normal type and
        /// eight for the abbreviated or Pyme type, and leaves the array null for any other type.
        /// </summary>
        protected string[] test_situacion;
        /// <summary>
        /// Same role as test_situacion, but the codes are checked against DC_PYG. There are 18
        /// codes for the normal type and 8 for the abbreviated or Pyme type.
        /// </summary>
        protected string[] test_PYG;

        /// <summary>
        /// Codes whose _Imp_ values _Save writes to IS_REPAR. Each parent is followed by the
        /// children it is split into, and the same groups appear as keys and values of Items. The
        /// group list therefore has to stay in step with LoadRepartos, or _Save will write a code
        /// that CheckReparto never checks.
        /// </summary>
        public string[] codigos_situacion;
        /// <summary>
        /// Balance codes that are copied straight from DC_BS with no derivation, both in Load and
        /// in LoadFromIS_REPAR. They are not saved to IS_REPAR, so they are always read again from
        /// the source table.
        /// </summary>
        public string[] codigos_resto_situacion;
        /// <summary>
        /// Result-statement counterpart of codigos_situacion. _Save writes each code to IS_REPAR,
        /// and the parent-child groups match the PYG keys in Items.
        /// </summary>
        public string[] codigos_pyg;
        /// <summary>
        /// Result-statement codes read directly from DC_PYG by Load and LoadFromIS_REPAR. They are
        /// never saved to IS_REPAR.
        /// </summary>
        public string[] codigos_resto_pyg;

        /// <summary>
        /// Codes that LoadECPN reads from DC_ECPNA into _Imp_ properties. Each listed code must
        /// have a matching decimal property in the ECPN region, or the reflection setter throws.
        /// </summary>
        public string[] codigos_epcna;
        /// <summary>
        /// Codes that LoadECPN reads from DC_ECPNB. For that table ValorDecimalCampo reads the
        /// IMPORTE column in place of EJERCICIO.
        /// </summary>
        public string[] codigos_epcnb;

        /// <summary>
        /// Codes that CheckDisableCodes always puts in its result, whatever their amount is.
        /// </summary>
        public string[] nomodificables;

        /// <summary>
        /// Per-type list of codes, rebuilt by every call to Initiate. The Pyme list adds "00529"
        /// and "00530" to the abbreviated list.
        /// </summary>
        public string[] excluidosXML;

        #endregion

        /// <summary>
        /// The order of the three calls matters. Initiate fills the arrays, and the two dictionary
        /// builders call Dictionary.Add, which throws ArgumentException on a repeated key. Calling
        /// LoadDisablesDictionary or LoadRepartos a second time on the same instance therefore
        /// fails. When the company matches no report type, all three calls leave their targets
        /// empty or null.
        /// </summary>
        public Sociedad()
        {
            // Convert.ToString of the global followed by Convert.ToInt32 throws FormatException
            // when the value is empty or not numeric, so construction fails before any query runs.
            _lcEjercicio = Convert.ToInt32(Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            Initiate();
            LoadDisablesDictionary();
            LoadRepartos();
        }


        /// <summary>
        /// Establece las propiedades básicas Sociedad
        /// </summary>
        public void Initiate()
        {
            // Picks one of two sets of code lists from the company's current T_INFORME. The normal
            // check runs first, and the abbreviated-or-Pyme check runs only when it fails. A
            // company with any other type, or with no DC_EMPRE row, matches neither branch. In
            // that case the arrays keep their previous values, which on a new instance means null,
            // and later loops over them would throw.
            if (TipoInformeEnDeposito_Normal())
            {
                // The explicit array sizes must equal the initializer counts, or the compiler
                // rejects the line. Adding a code here means raising the number as well.
                test_situacion = new string[6] { "00141", "00144", "00150", "00191", "00230", "00240" };
                test_PYG = new string[18] { "00260", "00261", "00262", "00263", "00264", "00265", "00266", "00269", "00270", "00280", "00287", "00288", "00291", "00710", "00705", "00313", "00314", "00319" };


                // The groups here mirror the normal-branch keys of Items in LoadRepartos. For
                // example "00191" is followed by its five children, exactly as Items["00191"]
                // lists them. Load derives one child per group so that the group adds up before
                // saving.
                codigos_situacion = new string[] {
            // padre, cod 1 hijo, cod 2 hijo, padre ...
            "00141", "00142", "00143",
            "00144", "00145", "00146",
            "00191", "00192", "00193", "00702", "01001", "01002",
            "00150", "00151", "00152",
            "00230", "00703", "00704",
            "00240", "00241", "00242" };

                // Every code here needs an _Imp_ property, because Load and LoadFromIS_REPAR set
                // these codes by reflection.
                codigos_resto_situacion = new string[] {
            "00101", "00102", "00103", "00104", "00105", "00106", "00107", "00108", "00109",
            "00111", "00112", "00113", "00114", "00115", "00116", "00117", "00118", "00119", "00120",
            "00121", "00122", "00123", "00124", "00126", "00127", "00128", "00129", "00130",
            "00131", "00132", "00134", "00135", "00136", "00137", "00138", "00139", "00140",
            "00147", "00148", "00701", "00149",
            "00153", "00154", "00155", "00156", "00157", "00158", "00161", "00162", "00163",
            "00164", "00165", "00166", "00168", "00169", "00170", "00171", "00172", "00173",
            "00174", "00176", "00177", "00178", "00179", "00180", "00185", "00186", "00187",
            "00188", "00189", "00190",
            "00194", "00195", "00196", "00197", "00198", "00199", "00200", "00201", "00202",
            "00203", "00204", "00205", "00206", "00207", "00209", "00210", "00211", "00212",
            "00213", "00214", "00215", "00216", "00217", "00218", "00219", "00220", "00221",
            "00223", "00224", "00225", "00226", "00227", "00228", "00229",
            "00231", "00232", "00233", "00234", "00235", "00236", "00238",
            "00239",
            "00243", "00244", "00245", "00246", "00247", "00248",
            "00250", "00251", "00252", "00700"
            };

                // The groups follow the PYG keys of Items. Some children are also parents of their
                // own groups, such as 00261 under 00260 with 00760 and 00761 under it.
                codigos_pyg = new string[] {
            // padre, ..., hijo , hijo , padre, ..., hijo, hijo
            "00260", "00261", "00262", "00263", "00264",
            "00265", "00266", "00267", "00268", "00269",
            "00270", "00271", "00273", "00274", "00275", "00276", "00277", "00278",
            "00280", "00253", "00254",
            "00287", "00288", "00289", "00290", "00291", "00292", "00293",
            "00313", "00314", "00315", "00316", "00317", "00318", "00319", "00320", "00321", "00322", "00323", "00705", "00706", "00707", "00708",
            "00710", "00760", "00761", "00762", "00763"
            };

                // Read straight from DC_PYG after the derived PYG codes, so a code listed both
                // here and in codigos_pyg ends up with the raw table value.
                codigos_resto_pyg = new string[] {
            "00255", "00256", "00257", "00258", "00259",
            "00279", "00280", "00281", "00282", "00283", "00284", "00285", "00286",
            "00294", "00295", "00296", "00297", "00298", "00299", "00300", "00301", "00302", "00303", "00304", "00305", "00306", "00307", "00308", "00309", "00310", "00311", "00312",
            "00324", "00325", "00326", "00327", "00328", "00329", "00330", "00331", "00332",
            "00500", "00709", "00711"
            };
                // Both ECPN lists must contain only codes that have properties in the ECPN region;
                // LoadECPN walks these arrays by reflection.
                codigos_epcna = new string[] {"00337", "00338", "00339", "00340", "00341", "00342", "00343", "00344",
            "00347", "00348", "00349", "00350", "00351", "00352", "00353"};

                codigos_epcnb = new string[] { "00380", "00381", "00382", "00383", "00384", "00385", "00386", "00387", "00388", "00389", "00390", "00391", "00392",
            "00394", "00395", "00396", "00397", "00398", "00399", "00400", "00401", "00402", "00403", "00404", "00405", "00406",
            "00408", "00409", "00410", "00411", "00412", "00413", "00414", "00415", "00416", "00417", "00418", "00419", "00420",
            "00436", "00437", "00438", "00439", "00440", "00441", "00442", "00443", "00444", "00445", "00446",
            "00448",
            "00520", "00521", "00522", "00523", "00524", "00525", "00526", "00527", "00528", "00529", "00530", "00531", "00532",
            "00534", "00535", "00536", "00537", "00538", "00539", "00540", "00541", "00542", "00543", "00544", "00545", "00546",
            "00548", "00549", "00550", "00551", "00552", "00553", "00554", "00555", "00556", "00557", "00558", "00559", "00560",
            "00562", "00563", "00564", "00565", "00566", "00567", "00568", "00569", "00570", "00571", "00572",
            "00574",
            "00576", "00577", "00578", "00579", "00580", "00581", "00582", "00583", "00584", "00585", "00586", "00587", "00588",
            "00590", "00591", "00592", "00593", "00594", "00595", "00596", "00597", "00598", "00599", "00600",
            "00602",
            "00604", "00605", "00606", "00607", "00608", "00609", "00610", "00611", "00612", "00613", "00614", "00615", "00616",
            "00715", "00716", "00717", "00718", "00719", "00720", "00721", "00722", "00723", "00724", "00725", "00726", "00727",
            "00729", "00730", "00731", "00732", "00733", "00734", "00735", "00736", "00737", "00738", "00739", "00740", "00741"
            };

                // Mostly the parent codes of the normal groups, which CheckDisableCodes always
                // reports as non-editable.
                nomodificables = new string[] {
            "00141", "00144", "00191", "00150", "00230", "00240", "00260", "00261", "00262", "00263", "00264", "00265", "00266", "00269",
            "00270", "00280", "00287", "00288", "00291", "00710", "00705", "00313", "00314", "00319"
            };

                // The list is a plain array and is not deduplicated.
                excluidosXML = new string[] {
            "00141","00150","00144","00191","00230","00240","00260","00261","00262","00265","00266","00270",
            "00287", "00288", "00291","00705","00313","00319","00314",
            "00111","00115","00138","00177","00195","00202","00211", "00118","00126","00136","00168","00210","00216",
            "00239", "00255","00279","00280","00301","00305","00324","00325","00327","00329","00309","00314",
            "00500","00324","00325","00327",
            "00160"
            };
                return;
            }
            else if (TipoInformeEnDeposito_Abreviado_o_Pyme())
            {
                // Abbreviated and Pyme companies share these eight test codes. They are also the
                // keys of disablesBS and of the PYG parent groups for that type.
                test_situacion = new string[8] { "00118", "00126", "00150", "00102", "00160", "00168", "00191", "00240" };
                test_PYG = new string[8] { "00260", "00265", "00279", "00287", "00297", "00304", "00305", "00313" };



                // Shared by both abbreviated and Pyme filings. Here 00191 splits into 00193, 01001
                // and 01002, a smaller split than in the normal branch.
                codigos_situacion = new string[] {
            //padre, hijo, padre, hijo,..
            "00102", "00106", "00110",
            "00118", "00119", "00125",
            "00126", "00127", "00133",
            "00150", "00151", "00152",
            "00160", "00161", "00167",
            "00168", "00169", "00175",
            "00191", "00193",
            "00240", "00241", "00242",
            "01001", "01002"
            };

                // Runs a second DC_EMPRE query, this time for T_INFORME = 3. The Pyme list and the
                // abbreviated list differ only in that the Pyme list includes "00208".
                if (TipoInformeEnDeposito_Pyme())
                {
                    //PYME
                    codigos_resto_situacion = new string[] {
                "00111", "00115",
                "00134", "00135", "00137", "00138",
                "00158", "00159",
                "00176", "00177",
                "00188", "00189", "00190",
                "00194", "00195", "00198", "00199", "00200", "00201", "00202",
                "00208", "00209", "00211",
                "00218", "00219",
                "00222", "00223", "00224", "00225", "00226", "00227", "00229", "00230",
                "00233", "00234",
                "00237", "00238",
                "00249", "00250", "00251","00701"
                };

                }
                else
                {
                    //ABREVIADO
                    codigos_resto_situacion = new string[] {
                "00111", "00115",
                "00134", "00135", "00137", "00138",
                "00158", "00159",
                "00176", "00177",
                "00188", "00189", "00190",
                "00194", "00195", "00198", "00199", "00200", "00201", "00202",
                "00209", "00211",
                "00218", "00219",
                "00222", "00223", "00224", "00225", "00226", "00227", "00229", "00230",
                "00233", "00234",
                "00237", "00238",
                "00249", "00250", "00251", "00701"
                };
                }



                // Parent-child groups for the abbreviated and Pyme result statement. They line up
                // with the PYG keys of Items in LoadRepartos, including 00279 with its six
                // children and 00297 with 00298, 00301 and 00304.
                codigos_pyg = new string[] {
            //padre, (hijo,hijo,hijo,hijo) / padre,(hijo....)......
            "00253", "00254",
            "00260", "00261", "00262","00263", "00264",
            "00265", "00266", "00267", "00268", "00269",
            "00270", "00271", "00273","00274", "00275", "00276", "00277", "00278",
            "00279", "00281", "00282", "00283",
            "00287", "00288", "00289", "00290","00291", "00292", "00293",
            "00297", "00298", "00299", "00300", "00301", "00302", "00303", "00304",
            "00305", "00306", "00307", "00308",
            "00313", "00314", "00315", "00316", "00317", "00318", "00319", "00320", "00321", "00322", "00323",
            "00709", "00710", "00760", "00761", "00762", "00763"
            };

                // Read straight from DC_PYG after the derived codes in Load.
                codigos_resto_pyg = new string[] {
            "00255", "00258",
            "00259", "00279", "00284", "00285", "00286",
            "00294", "00295",
            "00309", "00312",
            "00326",
            "00330", "00331", "00332"
            };
                // The ECPN code sets for abbreviated and Pyme filings differ from the normal ones.
                // For example, 00336 and 00346 appear only here.
                codigos_epcna = new string[] {"00336", "00339", "00340", "00341", "00342", "00343", "00344",
                    "00346", "00349", "00350", "00351", "00352", "00353"};

                // DC_ECPNB codes for the abbreviated and Pyme types; each needs a property in the
                // ECPN region.
                codigos_epcnb = new string[] { "00380", "00381", "00382", "00383", "00384", "00385", "00386", "00387", "00388", "00389", "00390", "00391", "00392",
            "00394", "00395", "00396", "00397", "00398", "00399", "00400", "00401", "00402", "00403", "00404", "00405", "00406",
            "00408", "00409", "00410", "00411", "00412", "00413", "00414", "00415", "00416", "00417", "00418", "00419", "00420",
            "00425",
            "00436", "00437", "00438", "00439", "00440", "00441", "00442", "00443", "00444", "00445", "00446",
            "00448",
            "00450", "00451", "00452", "00453", "00454", "00455", "00456", "00457", "00458", "00459", "00460", "00461", "00462", "00463", "00464", "00465",
            "00466", "00467", "00468", "00478", "00479", "00480", "00481", "00482", "00483", "00484", "00485", "00486", "00487", "00488", "00489", "00490", "00491",
            "00520", "00521", "00522", "00523", "00524", "00525", "00526", "00527", "00528", "00529", "00530", "00531", "00532",
            "00534", "00535", "00536", "00537", "00538", "00539", "00540", "00541", "00542", "00543", "00544", "00545", "00546",
            "00604", "00605", "00606", "00607", "00608", "00609", "00610", "00611", "00612", "00613", "00614", "00615", "00616",
            "00715", "00716", "00717", "00718", "00719", "00720", "00721", "00722", "00723", "00724", "00725", "00726", "00727",
            "00729", "00730", "00731", "00732", "00733", "00734", "00735", "00736", "00737", "00738", "00739", "00740", "00741",
            "00492", "00493", "00494", "00495", "00496", "00497", "00498", "00499", "00503", "00504"
            };

                // CheckDisableCodes always reports these codes, whatever their amounts are.
                nomodificables = new string[] {
            "00118", "00126", "00150", "00102", "00160", "00168", "00191", "00240",
            "00260", "00261", "00262", "00265", "00266", "00270", "00279", "00280",
            "00287", "00288", "00291", "00297", "00298", "00301", "00304", "00305",
            "00313", "00314", "00319"
            };

                // Third DC_EMPRE query in this branch. For Pyme filings the exclusion list adds
                // "00529" and "00530".
                if (TipoInformeEnDeposito_Pyme())
                {
                    excluidosXML = new string[] {
                "00102", "00118", "00126", "00150", "00160", "00168", "00191", "00240",
                "00260", "00261", "00262", "00265", "00266", "00270", "00279", "00280","00287", "00288", "00291","00297", "00298", "00301","00305","00313","00314","00319",
                "00701",
                "00529","00530"
                };
                }
                else
                {
                    excluidosXML = new string[] {
                "00102", "00118", "00126", "00150", "00160", "00168", "00191", "00240",
                "00260", "00261", "00262", "00265", "00266", "00270", "00279", "00280",
                "00287", "00288", "00291","00297","00298","00301","00305","00313","00314","00319",
                "00701"
                };
                }


                return;
            }

        }

        #region EPCN
        /// <summary>
        /// Copies ECPN amounts into the _Imp_ properties, one query per code. For each code it
        /// builds a CODIGOIS filter, and the Val_DC_* helpers append the company filter to it. Both
        /// arrays must be set by Initiate first; if either is null, the foreach throws
        /// NullReferenceException.
        /// </summary>
        public void LoadECPN()
        {
            foreach (var c in codigos_epcna)
            {
                // The property name is "_Imp_" plus the code, so "00339" is written to _Imp_00339.
                // A code without such a property makes GetProperty return null and SetPropValue
                // throw.
                SetPropValue(this, "_Imp_" + c, Val_DC_ECPNA("Ejercicio", "CODIGOIS='" + c + "'"));
            }
            foreach (var c in codigos_epcnb)
            {
                // Val_DC_ECPNB passes "Ejercicio", which ValorDecimalCampo turns into the IMPORTE
                // column for this table.
                SetPropValue(this, "_Imp_" + c, Val_DC_ECPNB("Ejercicio", "CODIGOIS='" + c + "'"));
            }
        }
        #endregion

        #region Funciones Compartidas AB PY N
        /// <summary>
        /// Comprueba que debe modificar los informes
        /// </summary>
        /// <returns></returns>
        public bool ComprobarModificaciones()
        {
            // True only for abbreviated or Pyme companies that already have IS_REPAR rows for this
            // company and year, and whose DC_BS or DC_PYG test values differ from the saved ones.
            // The && operator evaluates left to right and stops at the first false. The type check
            // therefore runs last, and for a normal company the first two queries still run before
            // the result becomes false.
            return ExisteAlgunRegistroEnIS_REPAR() && SeModificaronLosInformesDesdeLaUltimaVez() && TipoInformeEnDeposito_Abreviado_o_Pyme();
        }
        #endregion

        #region getter - setter propiedades

        /// <summary>
        /// String holders for the code labels. Load assigns each label its own code text, for
        /// example _00141 = "00141", and assigns only the labels of the active report type. The
        /// labels of the other type stay null.
        /// </summary>
        public string _00101 { get; set; }
        public string _00102 { get; set; }
        public string _00103 { get; set; }
        public string _00104 { get; set; }
        public string _00105 { get; set; }
        public string _00106 { get; set; }
        public string _00107 { get; set; }
        public string _00108 { get; set; }
        public string _00109 { get; set; }
        public string _00110 { get; set; }
        public string _00111 { get; set; }
        public string _00112 { get; set; }
        public string _00113 { get; set; }
        public string _00114 { get; set; }
        public string _00115 { get; set; }
        public string _00116 { get; set; }
        public string _00117 { get; set; }
        public string _00118 { get; set; }
        public string _00119 { get; set; }
        public string _00120 { get; set; }
        public string _00121 { get; set; }
        public string _00122 { get; set; }
        public string _00123 { get; set; }
        public string _00124 { get; set; }
        public string _00125 { get; set; }
        public string _00126 { get; set; }
        public string _00127 { get; set; }
        public string _00128 { get; set; }
        public string _00129 { get; set; }
        public string _00130 { get; set; }
        public string _00131 { get; set; }
        public string _00132 { get; set; }
        public string _00133 { get; set; }
        public string _00134 { get; set; }
        public string _00135 { get; set; }
        public string _00136 { get; set; }
        public string _00137 { get; set; }
        public string _00138 { get; set; }
        public string _00139 { get; set; }
        public string _00140 { get; set; }
        public string _00141 { get; set; }
        public string _00142 { get; set; }
        public string _00143 { get; set; }
        public string _00144 { get; set; }
        public string _00145 { get; set; }
        public string _00146 { get; set; }
        public string _00147 { get; set; }
        public string _00148 { get; set; }
        public string _00149 { get; set; }
        public string _00150 { get; set; }
        public string _00151 { get; set; }
        public string _00152 { get; set; }
        public string _00153 { get; set; }
        public string _00154 { get; set; }
        public string _00155 { get; set; }
        public string _00156 { get; set; }
        public string _00157 { get; set; }
        public string _00158 { get; set; }
        public string _00160 { get; set; }
        public string _00161 { get; set; }
        public string _00162 { get; set; }
        public string _00163 { get; set; }
        public string _00164 { get; set; }
        public string _00165 { get; set; }
        public string _00166 { get; set; }
        public string _00167 { get; set; }
        public string _00168 { get; set; }
        public string _00169 { get; set; }
        public string _00170 { get; set; }
        public string _00171 { get; set; }
        public string _00172 { get; set; }
        public string _00173 { get; set; }
        public string _00174 { get; set; }
        public string _00175 { get; set; }
        public string _00176 { get; set; }
        public string _00177 { get; set; }
        public string _00178 { get; set; }
        public string _00179 { get; set; }
        public string _00180 { get; set; }
        public string _00185 { get; set; }
        public string _00186 { get; set; }
        public string _00187 { get; set; }
        public string _00188 { get; set; }
        public string _00189 { get; set; }
        public string _00190 { get; set; }
        public string _00191 { get; set; }
        public string _00192 { get; set; }
        public string _00193 { get; set; }
        public string _00194 { get; set; }
        public string _00195 { get; set; }
        public string _00196 { get; set; }
        public string _00197 { get; set; }
        public string _00198 { get; set; }
        public string _00199 { get; set; }
        public string _00200 { get; set; }
        public string _00201 { get; set; }
        public string _00202 { get; set; }
        public string _00203 { get; set; }
        public string _00204 { get; set; }
        public string _00205 { get; set; }
        public string _00206 { get; set; }
        public string _00207 { get; set; }
        public string _00208 { get; set; }
        public string _00209 { get; set; }
        public string _00210 { get; set; }
        public string _00211 { get; set; }
        public string _00212 { get; set; }
        public string _00213 { get; set; }
        public string _00214 { get; set; }
        public string _00215 { get; set; }
        public string _00216 { get; set; }
        public string _00217 { get; set; }
        public string _00218 { get; set; }
        public string _00219 { get; set; }
        public string _00220 { get; set; }
        public string _00221 { get; set; }
        public string _00223 { get; set; }
        public string _00224 { get; set; }
        public string _00225 { get; set; }
        public string _00226 { get; set; }
        public string _00227 { get; set; }
        public string _00228 { get; set; }
        public string _00229 { get; set; }
        public string _00230 { get; set; }
        public string _00231 { get; set; }
        public string _00232 { get; set; }
        public string _00233 { get; set; }
        public string _00234 { get; set; }
        public string _00235 { get; set; }
        public string _00236 { get; set; }
        public string _00238 { get; set; }
        public string _00239 { get; set; }
        public string _00240 { get; set; }
        public string _00241 { get; set; }
        public string _00242 { get; set; }
        public string _00243 { get; set; }
        public string _00244 { get; set; }
        public string _00245 { get; set; }
        public string _00246 { get; set; }
        public string _00247 { get; set; }
        public string _00248 { get; set; }
        public string _00250 { get; set; }
        public string _00251 { get; set; }
        public string _00252 { get; set; }
        public string _00253 { get; set; }
        public string _00254 { get; set; }
        public string _00255 { get; set; }
        public string _00256 { get; set; }
        public string _00257 { get; set; }
        public string _00258 { get; set; }
        public string _00259 { get; set; }
        public string _00260 { get; set; }
        public string _00261 { get; set; }
        public string _00262 { get; set; }
        public string _00263 { get; set; }
        public string _00264 { get; set; }
        public string _00265 { get; set; }
        public string _00266 { get; set; }
        public string _00267 { get; set; }
        public string _00268 { get; set; }
        public string _00269 { get; set; }
        public string _00270 { get; set; }
        public string _00271 { get; set; }
        public string _00273 { get; set; }
        public string _00274 { get; set; }
        public string _00275 { get; set; }
        public string _00276 { get; set; }
        public string _00277 { get; set; }
        public string _00278 { get; set; }
        public string _00279 { get; set; }
        public string _00280 { get; set; }
        public string _00281 { get; set; }
        public string _00282 { get; set; }
        public string _00283 { get; set; }
        public string _00284 { get; set; }
        public string _00285 { get; set; }
        public string _00286 { get; set; }
        public string _00287 { get; set; }
        public string _00288 { get; set; }
        public string _00289 { get; set; }
        public string _00290 { get; set; }
        public string _00291 { get; set; }
        public string _00292 { get; set; }
        public string _00293 { get; set; }
        public string _00294 { get; set; }
        public string _00295 { get; set; }
        public string _00296 { get; set; }
        public string _00297 { get; set; }
        public string _00298 { get; set; }
        public string _00299 { get; set; }
        public string _00300 { get; set; }
        public string _00301 { get; set; }
        public string _00302 { get; set; }
        public string _00303 { get; set; }
        public string _00304 { get; set; }
        public string _00305 { get; set; }
        public string _00306 { get; set; }
        public string _00307 { get; set; }
        public string _00308 { get; set; }
        public string _00309 { get; set; }
        public string _00310 { get; set; }
        public string _00311 { get; set; }
        public string _00312 { get; set; }
        public string _00313 { get; set; }
        public string _00314 { get; set; }
        public string _00315 { get; set; }
        public string _00316 { get; set; }
        public string _00317 { get; set; }
        public string _00318 { get; set; }
        public string _00319 { get; set; }
        public string _00320 { get; set; }
        public string _00321 { get; set; }
        public string _00322 { get; set; }
        public string _00323 { get; set; }
        public string _00324 { get; set; }
        public string _00325 { get; set; }
        public string _00326 { get; set; }
        public string _00327 { get; set; }
        public string _00328 { get; set; }
        public string _00330 { get; set; }
        public string _00331 { get; set; }
        public string _00332 { get; set; }
        public string _00329 { get; set; }
        public string _00500 { get; set; }
        public string _00700 { get; set; }
        public string _00702 { get; set; }
        public string _00703 { get; set; }
        public string _00704 { get; set; }
        public string _00705 { get; set; }
        public string _00706 { get; set; }
        public string _00707 { get; set; }
        public string _00708 { get; set; }
        public string _00709 { get; set; }
        public string _00710 { get; set; }
        public string _00711 { get; set; }
        public string _00760 { get; set; }
        public string _00761 { get; set; }
        public string _00762 { get; set; }
        public string _00763 { get; set; }
        public string _01001 { get; set; }
        public string _01002 { get; set; }


        /// <summary>
        /// Explicit backing fields start at 0.00M and auto-properties start at the decimal default
        /// of 0. Both compare equal to 0.0M in CheckDisableCodes. Their text forms differ, though:
        /// "0.00" for the backing fields and "0" for the auto-properties. This matters only to
        /// _Save, which writes the ToString form.
        /// </summary>
        private Decimal __Imp_00101 = 0.00M;
        public Decimal _Imp_00101 { get { return __Imp_00101; } set { this.__Imp_00101 = value; } }
        private Decimal __Imp_00102 = 0.00M;
        public Decimal _Imp_00102 { get { return __Imp_00102; } set { this.__Imp_00102 = value; } }
        private Decimal __Imp_00103 = 0.00M;
        public Decimal _Imp_00103 { get { return __Imp_00103; } set { this.__Imp_00103 = value; } }
        private Decimal __Imp_00104 = 0.00M;
        public Decimal _Imp_00104 { get { return __Imp_00104; } set { this.__Imp_00104 = value; } }
        private Decimal __Imp_00105 = 0.00M;
        public Decimal _Imp_00105 { get { return __Imp_00105; } set { this.__Imp_00105 = value; } }
        private Decimal __Imp_00106 = 0.00M;
        public Decimal _Imp_00106 { get { return __Imp_00106; } set { this.__Imp_00106 = value; } }
        private Decimal __Imp_00107 = 0.00M;
        public Decimal _Imp_00107 { get { return __Imp_00107; } set { this.__Imp_00107 = value; } }
        private Decimal __Imp_00108 = 0.00M;
        public Decimal _Imp_00108 { get { return __Imp_00108; } set { this.__Imp_00108 = value; } }
        private Decimal __Imp_00109 = 0.00M;
        public Decimal _Imp_00109 { get { return __Imp_00109; } set { this.__Imp_00109 = value; } }
        /// <summary>
        /// Auto-property with no side effects; its default value is 0.
        /// </summary>
        public Decimal _Imp_00110 { get; set; }
        public Decimal _Imp_00111 { get; set; }
        private Decimal __Imp_00112 = 0.00M;
        public Decimal _Imp_00112 { get { return __Imp_00112; } set { this.__Imp_00112 = value; } }
        private Decimal __Imp_00113 = 0.00M;
        public Decimal _Imp_00113 { get { return __Imp_00113; } set { this.__Imp_00113 = value; } }
        private Decimal __Imp_00114 = 0.00M;
        public Decimal _Imp_00114 { get { return __Imp_00114; } set { this.__Imp_00114 = value; } }
        public Decimal _Imp_00115 { get; set; }
        private Decimal __Imp_00116 = 0.00M;
        public Decimal _Imp_00116 { get { return __Imp_00116; } set { this.__Imp_00116 = value; } }
        private Decimal __Imp_00117 = 0.00M;
        public Decimal _Imp_00117 { get { return __Imp_00117; } set { this.__Imp_00117 = value; } }
        public Decimal _Imp_00118 { get; set; }
        public Decimal _Imp_00119 { get; set; }
        private Decimal __Imp_00120 = 0.00M;
        public Decimal _Imp_00120 { get { return __Imp_00120; } set { this.__Imp_00120 = value; } }
        private Decimal __Imp_00121 = 0.00M;
        public Decimal _Imp_00121 { get { return __Imp_00121; } set { this.__Imp_00121 = value; } }
        private Decimal __Imp_00122 = 0.00M;
        public Decimal _Imp_00122 { get { return __Imp_00122; } set { this.__Imp_00122 = value; } }
        private Decimal __Imp_00123 = 0.00M;
        public Decimal _Imp_00123 { get { return __Imp_00123; } set { this.__Imp_00123 = value; } }
        private Decimal __Imp_00124 = 0.00M;
        public Decimal _Imp_00124 { get { return __Imp_00124; } set { this.__Imp_00124 = value; } }
        public Decimal _Imp_00125 { get; set; }
        public Decimal _Imp_00126 { get; set; }
        public Decimal _Imp_00127 { get; set; }
        private Decimal __Imp_00128 = 0.00M;
        public Decimal _Imp_00128 { get { return __Imp_00128; } set { this.__Imp_00128 = value; } }
        private Decimal __Imp_00129 = 0.00M;
        public Decimal _Imp_00129 { get { return __Imp_00129; } set { this.__Imp_00129 = value; } }
        private Decimal __Imp_00130 = 0.00M;
        public Decimal _Imp_00130 { get { return __Imp_00130; } set { this.__Imp_00130 = value; } }
        private Decimal __Imp_00131 = 0.00M;
        public Decimal _Imp_00131 { get { return __Imp_00131; } set { this.__Imp_00131 = value; } }
        private Decimal __Imp_00132 = 0.00M;
        public Decimal _Imp_00132 { get { return __Imp_00132; } set { this.__Imp_00132 = value; } }
        public Decimal _Imp_00133 { get; set; }
        public Decimal _Imp_00134 { get; set; }
        public Decimal _Imp_00135 { get; set; }
        private Decimal __Imp_00136 = 0.00M;
        public Decimal _Imp_00136 { get { return __Imp_00136; } set { this.__Imp_00136 = value; } }
        public Decimal _Imp_00137 { get; set; }
        public Decimal _Imp_00138 { get; set; }
        private Decimal __Imp_00139 = 0.00M;
        public Decimal _Imp_00139 { get { return __Imp_00139; } set { this.__Imp_00139 = value; } }
        private Decimal __Imp_00140 = 0.00M;
        public Decimal _Imp_00140 { get { return __Imp_00140; } set { this.__Imp_00140 = value; } }
        private Decimal __Imp_00141 = 0.00M;
        public Decimal _Imp_00141
        {
            get { return __Imp_00141; }
            set { this.__Imp_00141 = value; TipoInformeEnDeposito_Normal(); }
        }


        private Decimal __Imp_00142 = 0.00M;
        public Decimal _Imp_00142 { get { return __Imp_00142; } set { this.__Imp_00142 = value; } }
        private Decimal __Imp_00143 = 0.00M;
        public Decimal _Imp_00143
        {
            get { return __Imp_00143; }
            set { this.__Imp_00143 = value; TipoInformeEnDeposito_Normal(); }
        }

        private Decimal __Imp_00144 = 0.00M;
        public Decimal _Imp_00144
        {
            get { return __Imp_00144; }
            set { this.__Imp_00144 = value; TipoInformeEnDeposito_Normal(); }
        }
        private Decimal __Imp_00145 = 0.00M;
        public Decimal _Imp_00145 { get { return __Imp_00145; } set { this.__Imp_00145 = value; } }
        private Decimal __Imp_00146 = 0.00M;
        public Decimal _Imp_00146
        {
            get { return __Imp_00146; }
            set { this.__Imp_00146 = value; TipoInformeEnDeposito_Normal(); }
        }
        private Decimal __Imp_00147 = 0.00M;
        public Decimal _Imp_00147 { get { return __Imp_00147; } set { this.__Imp_00147 = value; } }
        private Decimal __Imp_00148 = 0.00M;
        public Decimal _Imp_00148 { get { return __Imp_00148; } set { this.__Imp_00148 = value; } }
        private Decimal __Imp_00149 = 0.00M;
        public Decimal _Imp_00149 { get { return __Imp_00149; } set { this.__Imp_00149 = value; } }
        private Decimal __Imp_00150 = 0.00M;
        public Decimal _Imp_00150 { get { return __Imp_00150; } set { this.__Imp_00150 = value; TipoInformeEnDeposito_Normal(); } }
        public Decimal _Imp_00151 { get; set; }
        private Decimal __Imp_00152 = 0.00M;
        public Decimal _Imp_00152 { get { return __Imp_00152; } set { this.__Imp_00152 = value; TipoInformeEnDeposito_Normal(); } }
        private Decimal __Imp_00153 = 0.00M;
        public Decimal _Imp_00153 { get { return __Imp_00153; } set { this.__Imp_00153 = value; } }
        private Decimal __Imp_00154 = 0.00M;
        public Decimal _Imp_00154 { get { return __Imp_00154; } set { this.__Imp_00154 = value; } }
        private Decimal __Imp_00155 = 0.00M;
        public Decimal _Imp_00155 { get { return __Imp_00155; } set { this.__Imp_00155 = value; } }
        private Decimal __Imp_00156 = 0.00M;
        public Decimal _Imp_00156 { get { return __Imp_00156; } set { this.__Imp_00156 = value; } }
        private Decimal __Imp_00157 = 0.00M;
        public Decimal _Imp_00157 { get { return __Imp_00157; } set { this.__Imp_00157 = value; } }
        public Decimal _Imp_00158 { get; set; }
        public Decimal _Imp_00159 { get; set; }
        private Decimal __Imp_00160 = 0.00M;
        public Decimal _Imp_00160 { get { return __Imp_00160; } set { this.__Imp_00160 = value; } }
        private Decimal __Imp_00161 = 0.00M;
        public Decimal _Imp_00161 { get { return __Imp_00161; } set { this.__Imp_00161 = value; } }
        private Decimal __Imp_00162 = 0.00M;
        public Decimal _Imp_00162 { get { return __Imp_00162; } set { this.__Imp_00162 = value; } }
        private Decimal __Imp_00163 = 0.00M;
        public Decimal _Imp_00163 { get { return __Imp_00163; } set { this.__Imp_00163 = value; } }
        private Decimal __Imp_00164 = 0.00M;
        public Decimal _Imp_00164 { get { return __Imp_00164; } set { this.__Imp_00164 = value; } }
        private Decimal __Imp_00165 = 0.00M;
        public Decimal _Imp_00165 { get { return __Imp_00165; } set { this.__Imp_00165 = value; } }
        private Decimal __Imp_00166 = 0.00M;
        public Decimal _Imp_00166 { get { return __Imp_00166; } set { this.__Imp_00166 = value; } }
        private Decimal __Imp_00167 = 0.00M;
        public Decimal _Imp_00167 { get { return __Imp_00167; } set { this.__Imp_00167 = value; } }
        public Decimal _Imp_00168 { get; set; }
        public Decimal _Imp_00169 { get; set; }
        public Decimal _Imp_00170 { get; set; }
        public Decimal _Imp_00171 { get; set; }
        public Decimal _Imp_00172 { get; set; }
        public Decimal _Imp_00173 { get; set; }
        public Decimal _Imp_00174 { get; set; }
        public Decimal _Imp_00175 { get; set; }
        public Decimal _Imp_00176 { get; set; }
        public Decimal _Imp_00177 { get; set; }
        public Decimal _Imp_00178 { get; set; }
        public Decimal _Imp_00179 { get; set; }
        private Decimal __Imp_00180 = 0.00M;
        public Decimal _Imp_00180 { get { return __Imp_00180; } set { this.__Imp_00180 = value; } }
        private Decimal __Imp_00185 = 0.00M;
        public Decimal _Imp_00185 { get { return __Imp_00185; } set { this.__Imp_00185 = value; } }
        private Decimal __Imp_00186 = 0.00M;
        public Decimal _Imp_00186 { get { return __Imp_00186; } set { this.__Imp_00186 = value; } }
        private Decimal __Imp_00187 = 0.00M;
        public Decimal _Imp_00187 { get { return __Imp_00187; } set { this.__Imp_00187 = value; } }
        public Decimal _Imp_00188 { get; set; }
        public Decimal _Imp_00189 { get; set; }
        public Decimal _Imp_00190 { get; set; }
        private Decimal __Imp_00191 = 0.00M;
        public Decimal _Imp_00191
        {
            get { return __Imp_00191; }
            set { this.__Imp_00191 = value; TipoInformeEnDeposito_Normal(); }
        }
        private Decimal __Imp_00192 = 0.00M;
        public Decimal _Imp_00192 { get { return __Imp_00192; } set { this.__Imp_00192 = value; } }
        private Decimal __Imp_00193 = 0.00M;
        public Decimal _Imp_00193
        { get { return __Imp_00193; } set { this.__Imp_00193 = value; TipoInformeEnDeposito_Normal(); } }
        public Decimal _Imp_00194 { get; set; }
        public Decimal _Imp_00195 { get; set; }
        private Decimal __Imp_00196 = 0.00M;
        public Decimal _Imp_00196 { get { return __Imp_00196; } set { this.__Imp_00196 = value; } }
        private Decimal __Imp_00197 = 0.00M;
        public Decimal _Imp_00197 { get { return __Imp_00197; } set { this.__Imp_00197 = value; } }
        public Decimal _Imp_00198 { get; set; }
        public Decimal _Imp_00199 { get; set; }
        public Decimal _Imp_00200 { get; set; }
        public Decimal _Imp_00201 { get; set; }
        public Decimal _Imp_00202 { get; set; }
        private Decimal __Imp_00203 = 0.00M;
        public Decimal _Imp_00203 { get { return __Imp_00203; } set { this.__Imp_00203 = value; } }
        private Decimal __Imp_00204 = 0.00M;
        public Decimal _Imp_00204 { get { return __Imp_00204; } set { this.__Imp_00204 = value; } }
        private Decimal __Imp_00205 = 0.00M;
        public Decimal _Imp_00205 { get { return __Imp_00205; } set { this.__Imp_00205 = value; } }
        private Decimal __Imp_00206 = 0.00M;
        public Decimal _Imp_00206 { get { return __Imp_00206; } set { this.__Imp_00206 = value; } }
        private Decimal __Imp_00207 = 0.00M;
        public Decimal _Imp_00207 { get { return __Imp_00207; } set { this.__Imp_00207 = value; } }
        public Decimal _Imp_00208 { get; set; }
        public Decimal _Imp_00209 { get; set; }
        private Decimal __Imp_00210 = 0.00M;
        public Decimal _Imp_00210 { get { return __Imp_00210; } set { this.__Imp_00210 = value; } }
        public Decimal _Imp_00211 { get; set; }
        private Decimal __Imp_00212 = 0.00M;
        public Decimal _Imp_00212 { get { return __Imp_00212; } set { this.__Imp_00212 = value; } }
        private Decimal __Imp_00213 = 0.00M;
        public Decimal _Imp_00213 { get { return __Imp_00213; } set { this.__Imp_00213 = value; } }
        private Decimal __Imp_00214 = 0.00M;
        public Decimal _Imp_00214 { get { return __Imp_00214; } set { this.__Imp_00214 = value; } }
        private Decimal __Imp_00215 = 0.00M;
        public Decimal _Imp_00215 { get { return __Imp_00215; } set { this.__Imp_00215 = value; } }
        private Decimal __Imp_00216 = 0.00M;
        public Decimal _Imp_00216 { get { return __Imp_00216; } set { this.__Imp_00216 = value; } }
        private Decimal __Imp_00217 = 0.00M;
        public Decimal _Imp_00217 { get { return __Imp_00217; } set { this.__Imp_00217 = value; } }
        public Decimal _Imp_00218 { get; set; }
        public Decimal _Imp_00219 { get; set; }
        private Decimal __Imp_00220 = 0.00M;
        public Decimal _Imp_00220 { get { return __Imp_00220; } set { this.__Imp_00220 = value; } }
        private Decimal __Imp_00221 = 0.00M;
        public Decimal _Imp_00221 { get { return __Imp_00221; } set { this.__Imp_00221 = value; } }
        public Decimal _Imp_00222 { get; set; }
        public Decimal _Imp_00223 { get; set; }
        public Decimal _Imp_00224 { get; set; }
        public Decimal _Imp_00225 { get; set; }
        public Decimal _Imp_00226 { get; set; }
        public Decimal _Imp_00227 { get; set; }
        private Decimal __Imp_00228 = 0.00M;
        public Decimal _Imp_00228 { get { return __Imp_00228; } set { this.__Imp_00228 = value; } }
        public Decimal _Imp_00229 { get; set; }
        public Decimal _Imp_00230 { get; set; }
        private Decimal __Imp_00231 = 0.00M;
        public Decimal _Imp_00231 { get { return __Imp_00231; } set { this.__Imp_00231 = value; } }
        private Decimal __Imp_00232 = 0.00M;
        public Decimal _Imp_00232 { get { return __Imp_00232; } set { this.__Imp_00232 = value; } }
        public Decimal _Imp_00233 { get; set; }
        public Decimal _Imp_00234 { get; set; }
        private Decimal __Imp_00235 = 0.00M;
        public Decimal _Imp_00235 { get { return __Imp_00235; } set { this.__Imp_00235 = value; } }
        private Decimal __Imp_00236 = 0.00M;
        public Decimal _Imp_00236 { get { return __Imp_00236; } set { this.__Imp_00236 = value; } }
        public Decimal _Imp_00237 { get; set; }
        public Decimal _Imp_00238 { get; set; }
        private Decimal __Imp_00239 = 0.00M;
        public Decimal _Imp_00239 { get { return __Imp_00239; } set { this.__Imp_00239 = value; } }
        private Decimal __Imp_00240 = 0.00M;
        public Decimal _Imp_00240
        {
            get { return __Imp_00240; }
            set { this.__Imp_00240 = value; TipoInformeEnDeposito_Normal(); }
        }
        private Decimal __Imp_00241 = 0.00M;
        public Decimal _Imp_00241 { get { return __Imp_00241; } set { this.__Imp_00241 = value; } }
        private Decimal __Imp_00242 = 0.00M;
        public Decimal _Imp_00242
        {
            get { return __Imp_00242; }
            set { this.__Imp_00242 = value; TipoInformeEnDeposito_Normal(); }
        }
        private Decimal __Imp_00243 = 0.00M;
        public Decimal _Imp_00243 { get { return __Imp_00243; } set { this.__Imp_00243 = value; } }
        private Decimal __Imp_00244 = 0.00M;
        public Decimal _Imp_00244 { get { return __Imp_00244; } set { this.__Imp_00244 = value; } }
        private Decimal __Imp_00245 = 0.00M;
        public Decimal _Imp_00245 { get { return __Imp_00245; } set { this.__Imp_00245 = value; } }
        private Decimal __Imp_00246 = 0.00M;
        public Decimal _Imp_00246 { get { return __Imp_00246; } set { this.__Imp_00246 = value; } }
        private Decimal __Imp_00247 = 0.00M;
        public Decimal _Imp_00247 { get { return __Imp_00247; } set { this.__Imp_00247 = value; } }
        private Decimal __Imp_00248 = 0.00M;
        public Decimal _Imp_00248 { get { return __Imp_00248; } set { this.__Imp_00248 = value; } }
        public Decimal _Imp_00249 { get; set; }
        public Decimal _Imp_00250 { get; set; }
        public Decimal _Imp_00251 { get; set; }
        private Decimal __Imp_00252 = 0.00M;
        public Decimal _Imp_00252 { get { return __Imp_00252; } set { this.__Imp_00252 = value; } }
        private Decimal __Imp_00253 = 0.00M;
        /// <summary>
        /// In the abbreviated or Pyme mode, setting this amount also rewrites _Imp_00280 as
        /// _Imp_00253 + _Imp_00254. Each set first runs the DC_EMPRE count query. For example, with
        /// 00254 at 300, setting 00253 to 700 makes 00280 equal 1000. In the normal mode 00280 is
        /// left untouched.
        /// </summary>
        public Decimal _Imp_00253
        {
            get { return __Imp_00253; }
            set { this.__Imp_00253 = value;
                if(TipoInformeEnDeposito_Abreviado_o_Pyme())
                    _Imp_00280 = _Imp_00253 + _Imp_00254; }
        }
        private Decimal __Imp_00254 = 0.00M;
        /// <summary>
        /// Same recalculation as the setter of 00253. With 00253 at 700, setting 00254 to 300 gives
        /// 00280 = 1000.
        /// </summary>
        public Decimal _Imp_00254
        {
            get { return __Imp_00254; }
            set { this.__Imp_00254 = value;
                if (TipoInformeEnDeposito_Abreviado_o_Pyme())
                    _Imp_00280 = _Imp_00253 + _Imp_00254; }
        }
        public Decimal _Imp_00255 { get; set; }
        private Decimal __Imp_00256 = 0.00M;
        public Decimal _Imp_00256 { get { return __Imp_00256; } set { this.__Imp_00256 = value; } }
        private Decimal __Imp_00257 = 0.00M;
        public Decimal _Imp_00257 { get { return __Imp_00257; } set { this.__Imp_00257 = value; } }
        public Decimal _Imp_00258 { get; set; }
        public Decimal _Imp_00259 { get; set; }
        Decimal __Imp_00260 = 0.00M;
        public Decimal _Imp_00260
        {
            get { return __Imp_00260; }
            set { this.__Imp_00260 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00261 = 0.00M;
        public Decimal _Imp_00261
        {
            get { return __Imp_00261; }
            set { this.__Imp_00261 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00262 = 0.00M;
        public Decimal _Imp_00262
        {
            get { return __Imp_00262; }
            set { this.__Imp_00262 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00263 = 0.00M;
        public Decimal _Imp_00263
        {
            get { return __Imp_00263; }
            set { this.__Imp_00263 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00264 = 0.00M;
        public Decimal _Imp_00264
        {
            get { return __Imp_00264; }
            set { this.__Imp_00264 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00265 = 0.00M;
        public Decimal _Imp_00265
        {
            get { return __Imp_00265; }
            set { this.__Imp_00265 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00266 = 0.00M;
        public Decimal _Imp_00266
        {
            get { return __Imp_00266; }
            set { this.__Imp_00266 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00267 = 0.0M;
        /// <summary>
        /// Keeps _Imp_00266 equal to the sum of 00267 and 00268 for abbreviated or Pyme filings.
        /// The sum reads the backing fields directly, so it uses the value just stored. For
        /// example, 00268 at 50 plus a new 00267 of 150 gives 00266 = 200.
        /// </summary>
        public Decimal _Imp_00267
        {
            get { return __Imp_00267; }
            set { this.__Imp_00267 = value;
                if (TipoInformeEnDeposito_Abreviado_o_Pyme())
                    _Imp_00266 = __Imp_00267 + __Imp_00268; }
        }
        Decimal __Imp_00268 = 0.0M;
        /// <summary>
        /// Mirror of the setter of 00267: any new 00268 recomputes 00266 in the abbreviated or Pyme
        /// mode.
        /// </summary>
        public Decimal _Imp_00268
        {
            get { return __Imp_00268; }
            set { this.__Imp_00268 = value;
                if (TipoInformeEnDeposito_Abreviado_o_Pyme())
                    _Imp_00266 = __Imp_00267 + __Imp_00268; }
        }
        Decimal __Imp_00269 = 0.00M;
        public Decimal _Imp_00269
        {
            get { return __Imp_00269; }
            set { this.__Imp_00269 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00270 = 0.00M;
        public Decimal _Imp_00270
        {
            get { return __Imp_00270; }
            set { this.__Imp_00270 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00271 = 0.00M;
        public Decimal _Imp_00271
        {
            get { return __Imp_00271; }
            set { this.__Imp_00271 = value; }
        }
        public Decimal _Imp_00273 { get; set; }
        Decimal __Imp_00274 = 0.00M;
        public Decimal _Imp_00274
        {
            get { return __Imp_00274; }
            set { this.__Imp_00274 = value; TipoInformeEnDeposito_Normal(); }
        }
        public Decimal _Imp_00275 { get; set; }
        public Decimal _Imp_00276 { get; set; }
        public Decimal _Imp_00277 { get; set; }
        Decimal __Imp_00278 = 0.00M;
        public Decimal _Imp_00278
        {
            get { return __Imp_00278; }
            set { this.__Imp_00278 = value; TipoInformeEnDeposito_Normal(); }
        }
        public Decimal _Imp_00279 { get; set; }
        Decimal __Imp_00280 = 0.00M;
        public Decimal _Imp_00280
        {
            get { return __Imp_00280; }
            set { this.__Imp_00280 = value; }
        }
        public Decimal _Imp_00281 { get; set; }
        public Decimal _Imp_00282 { get; set; }
        public Decimal _Imp_00283 { get; set; }
        public Decimal _Imp_00284 { get; set; }
        public Decimal _Imp_00285 { get; set; }
        public Decimal _Imp_00286 { get; set; }
        Decimal __Imp_00287 = 0.00M;
        public Decimal _Imp_00287
        {
            get { return __Imp_00287; }
            set { this.__Imp_00287 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00288 = 0.00M;
        public Decimal _Imp_00288
        {
            get { return __Imp_00288; }
            set { this.__Imp_00288 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00289 = 0.00M;
        /// <summary>
        /// In the abbreviated or Pyme mode, 00288 is rebuilt as 00289 + 00290 on every set.
        /// Assigning 00289 = 400 while 00290 is 100 sets 00288 to 500.
        /// </summary>
        public Decimal _Imp_00289
        {
            get { return __Imp_00289; }
            set { this.__Imp_00289 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00288 = _Imp_00289 + _Imp_00290;  }
        }
        Decimal __Imp_00290 = 0.00M;
        public Decimal _Imp_00290
        {
            get { return __Imp_00290; }
            set { this.__Imp_00290 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00288 = _Imp_00289 + _Imp_00290;  }
        }
        Decimal __Imp_00291 = 0.00M;
        public Decimal _Imp_00291
        {
            get { return __Imp_00291; }
            set { this.__Imp_00291 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00292 = 0.00M;
        /// <summary>
        /// Rebuilds 00291 as 00292 + 00293 in the abbreviated or Pyme mode. The same rule applies
        /// to the setter of 00293.
        /// </summary>
        public Decimal _Imp_00292
        {
            get { return __Imp_00292; }
            set { this.__Imp_00292 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00291 = _Imp_00292 + _Imp_00293;   }
        }
        Decimal __Imp_00293 = 0.00M;
        public Decimal _Imp_00293
        {
            get { return __Imp_00293; }
            set { this.__Imp_00293 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00291 = _Imp_00292 + _Imp_00293;   }
        }
        public Decimal _Imp_00294 { get; set; }
        public Decimal _Imp_00295 { get; set; }
        Decimal __Imp_00296 = 0.00M;
        public Decimal _Imp_00296
        {
            get { return __Imp_00296; }
            set { this.__Imp_00296 = value; }
        }
        Decimal __Imp_00297 = 0.00M;
        public Decimal _Imp_00297
        {
            get { return __Imp_00297; }
            set { this.__Imp_00297 = value; }
        }
        Decimal __Imp_00298 = 0.00M;
        public Decimal _Imp_00298
        {
            get { return __Imp_00298; }
            set { this.__Imp_00298 = value; }
        }
        Decimal __Imp_00299 = 0.00M;
        /// <summary>
        /// Keeps 00298 equal to 00299 + 00300 in the abbreviated or Pyme mode. Load depends on this
        /// when it assigns 00299 and 00300, even though it also sets 00298 explicitly afterwards.
        /// </summary>
        public Decimal _Imp_00299
        {
            get { return __Imp_00299; }
            set { this.__Imp_00299 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00298 = _Imp_00299 + _Imp_00300;  }
        }
        Decimal __Imp_00300 = 0.00M;
        public Decimal _Imp_00300
        {
            get { return __Imp_00300; }
            set { this.__Imp_00300 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00298 = _Imp_00299 + _Imp_00300;  }
        }
        Decimal __Imp_00301 = 0.00M;
        public Decimal _Imp_00301
        {
            get { return __Imp_00301; }
            set { this.__Imp_00301 = value; }
        }
        Decimal __Imp_00302 = 0.00M;
        /// <summary>
        /// Keeps 00301 equal to 00302 + 00303 in the abbreviated or Pyme mode.
        /// </summary>
        public Decimal _Imp_00302
        {
            get { return __Imp_00302; }
            set { this.__Imp_00302 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00301 = _Imp_00302 + _Imp_00303;  }
        }
        Decimal __Imp_00303 = 0.00M;
        public Decimal _Imp_00303
        {
            get { return __Imp_00303; }
            set { this.__Imp_00303 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00301 = _Imp_00302 + _Imp_00303;  }
        }
        Decimal __Imp_00304 = 0.00M;
        public Decimal _Imp_00304
        {
            get { return __Imp_00304; }
            set { this.__Imp_00304 = value; }
        }
        public Decimal _Imp_00305 { get; set; }
        public Decimal _Imp_00306 { get; set; }
        public Decimal _Imp_00307 { get; set; }
        public Decimal _Imp_00308 { get; set; }
        public Decimal _Imp_00309 { get; set; }
        Decimal __Imp_00310 = 0.00M;
        public Decimal _Imp_00310
        {
            get { return __Imp_00310; }
            set { this.__Imp_00310 = value; }
        }
        Decimal __Imp_00311 = 0.00M;
        public Decimal _Imp_00311
        {
            get { return __Imp_00311; }
            set { this.__Imp_00311 = value; }
        }
        public Decimal _Imp_00312 { get; set; }
        public Decimal _Imp_00313 { get; set; }
        Decimal __Imp_00314 = 0.00M;
        public Decimal _Imp_00314
        {
            get { return __Imp_00314; }
            set { this.__Imp_00314 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00315 = 0.00M;
        /// <summary>
        /// Each of 00315 through 00318 rebuilds 00314 from all four in the abbreviated or Pyme
        /// mode. Setting 00315 to 10 with the others at zero gives 00314 = 10. Setting 00316 to 5
        /// next gives 00314 = 15. Each assignment costs one DC_EMPRE count query.
        /// </summary>
        public Decimal _Imp_00315
        {
            get { return __Imp_00315; }
            set { this.__Imp_00315 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00314 = _Imp_00315 + _Imp_00316 + _Imp_00317 + _Imp_00318;  }
        }
        Decimal __Imp_00316 = 0.00M;
        public Decimal _Imp_00316
        {
            get { return __Imp_00316; }
            set { this.__Imp_00316 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00314 = _Imp_00315 + _Imp_00316 + _Imp_00317 + _Imp_00318;  }
        }
        Decimal __Imp_00317 = 0.00M;
        public Decimal _Imp_00317
        {
            get { return __Imp_00317; }
            set { this.__Imp_00317 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00314 = _Imp_00315 + _Imp_00316 + _Imp_00317 + _Imp_00318;  }
        }
        Decimal __Imp_00318 = 0.00M;
        public Decimal _Imp_00318
        {
            get { return __Imp_00318; }
            set { this.__Imp_00318 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00314 = _Imp_00315 + _Imp_00316 + _Imp_00317 + _Imp_00318;  }
        }
        Decimal __Imp_00319 = 0.00M;
        public Decimal _Imp_00319
        {
            get { return __Imp_00319; }
            set { this.__Imp_00319 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00320 = 0.00M;
        /// <summary>
        /// The same four-way sum, here for 00319, built from 00320 through 00323 in the abbreviated
        /// or Pyme mode.
        /// </summary>
        public Decimal _Imp_00320
        {
            get { return __Imp_00320; }
            set { this.__Imp_00320 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00319 = _Imp_00320 + _Imp_00321 + _Imp_00322 + _Imp_00323;  }
        }
        Decimal __Imp_00321 = 0.00M;
        public Decimal _Imp_00321
        {
            get { return __Imp_00321; }
            set { this.__Imp_00321 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00319 = _Imp_00320 + _Imp_00321 + _Imp_00322 + _Imp_00323;  }
        }
        Decimal __Imp_00322 = 0.00M;
        public Decimal _Imp_00322
        {
            get { return __Imp_00322; }
            set { this.__Imp_00322 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00319 = _Imp_00320 + _Imp_00321 + _Imp_00322 + _Imp_00323;  }
        }
        Decimal __Imp_00323 = 0.00M;
        public Decimal _Imp_00323
        {
            get { return __Imp_00323; }
            set { this.__Imp_00323 = value; if (TipoInformeEnDeposito_Abreviado_o_Pyme()) _Imp_00319 = _Imp_00320 + _Imp_00321 + _Imp_00322 + _Imp_00323;  }
        }
        Decimal __Imp_00324 = 0.00M;
        public Decimal _Imp_00324
        {
            get { return __Imp_00324; }
            set { this.__Imp_00324 = value; }
        }
        Decimal __Imp_00325 = 0.00M;
        public Decimal _Imp_00325
        {
            get { return __Imp_00325; }
            set { this.__Imp_00325 = value; }
        }
        public Decimal _Imp_00326 { get; set; }
        Decimal __Imp_00327 = 0.00M;
        public Decimal _Imp_00327
        {
            get { return __Imp_00327; }
            set { this.__Imp_00327 = value; }
        }
        Decimal __Imp_00328 = 0.00M;
        public Decimal _Imp_00328
        {
            get { return __Imp_00328; }
            set { this.__Imp_00328 = value; }
        }
        public Decimal _Imp_00330 { get; set; }
        public Decimal _Imp_00331 { get; set; }
        public Decimal _Imp_00332 { get; set; }
        Decimal __Imp_00329 = 0.00M;
        public Decimal _Imp_00329
        {
            get { return __Imp_00329; }
            set { this.__Imp_00329 = value; }
        }
        Decimal __Imp_00500 = 0.00M;
        public Decimal _Imp_00500
        {
            get { return __Imp_00500; }
            set { this.__Imp_00500 = value; }
        }
        Decimal __Imp_00700 = 0.00M;
        public Decimal _Imp_00700
        {
            get { return __Imp_00700; }
            set { this.__Imp_00700 = value; }
        }
        Decimal __Imp_00701 = 0.00M;
        public Decimal _Imp_00701
        {
            get { return __Imp_00701; }
            set { this.__Imp_00701 = value; }
        }
        Decimal __Imp_00702 = 0.00M;
        public Decimal _Imp_00702
        {
            get { return __Imp_00702; }
            set { this.__Imp_00702 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00703 = 0.00M;
        public Decimal _Imp_00703
        {
            get { return __Imp_00703; }
            set { this.__Imp_00703 = value; }
        }
        Decimal __Imp_00704 = 0.00M;
        public Decimal _Imp_00704
        {
            get { return __Imp_00704; }
            set { this.__Imp_00704 = value; }
        }
        Decimal __Imp_00705 = 0.00M;
        public Decimal _Imp_00705
        {
            get { return __Imp_00705; }
            set { this.__Imp_00705 = value; }
        }
        Decimal __Imp_00706 = 0.00M;
        public Decimal _Imp_00706
        {
            get { return __Imp_00706; }
            set { this.__Imp_00706 = value; }
        }
        Decimal __Imp_00707 = 0.00M;
        public Decimal _Imp_00707
        {
            get { return __Imp_00707; }
            set { this.__Imp_00707 = value; }
        }
        Decimal __Imp_00708 = 0.00M;
        public Decimal _Imp_00708
        {
            get { return __Imp_00708; }
            set { this.__Imp_00708 = value; }
        }
        Decimal __Imp_00709 = 0.00M;
        public Decimal _Imp_00709
        {
            get { return __Imp_00709; }
            set { this.__Imp_00709 = value; }
        }
        Decimal __Imp_00710 = 0.00M;
        public Decimal _Imp_00710
        {
            get { return __Imp_00710; }
            set { this.__Imp_00710 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_00711 = 0.00M;
        public Decimal _Imp_00711
        {
            get { return __Imp_00711; }
            set { this.__Imp_00711 = value; }
        }
        Decimal __Imp_00760 = 0.00M;
        /// <summary>
        /// In the abbreviated or Pyme mode, 00261 follows 00760 + 00761, and the setter of 00761
        /// applies the same rule. Load's abbreviated branch then sets 00261 explicitly with the
        /// same sum.
        /// </summary>
        public Decimal _Imp_00760
        {
            get { return __Imp_00760; }
            set { this.__Imp_00760 = value;
                if (TipoInformeEnDeposito_Abreviado_o_Pyme())
                    _Imp_00261 = _Imp_00760 + _Imp_00761; }
        }
        Decimal __Imp_00761 = 0.00M;
        public Decimal _Imp_00761
        {
            get { return __Imp_00761; }
            set { this.__Imp_00761 = value;
                if (TipoInformeEnDeposito_Abreviado_o_Pyme())
                    _Imp_00261 = _Imp_00760 + _Imp_00761; }
        }
        Decimal __Imp_00762 = 0.0M;
        /// <summary>
        /// Keeps 00262 equal to 00762 + 00763 in the abbreviated or Pyme mode; the backing fields
        /// start at 0.0M.
        /// </summary>
        public Decimal _Imp_00762
        {
            get { return __Imp_00762; }
            set { this.__Imp_00762 = value;
                if (TipoInformeEnDeposito_Abreviado_o_Pyme())
                    _Imp_00262 = _Imp_00762 + _Imp_00763; }
        }
        Decimal __Imp_00763 = 0.0M;
        public Decimal _Imp_00763
        {
            get { return __Imp_00763; }
            set { this.__Imp_00763 = value;
                if (TipoInformeEnDeposito_Abreviado_o_Pyme())
                    _Imp_00262 = _Imp_00762 + _Imp_00763; }
        }
        Decimal __Imp_01001 = 0.00M;
        public Decimal _Imp_01001
        {
            get { return __Imp_01001; }
            set { this.__Imp_01001 = value; TipoInformeEnDeposito_Normal(); }
        }
        Decimal __Imp_01002 = 0.00M;
        public Decimal _Imp_01002
        {
            get { return __Imp_01002; }
            set { this.__Imp_01002 = value; }
        }

        #region ECPN
        /// <summary>
        /// Plain auto-properties filled by LoadECPN through reflection. Their names must match the
        /// codes in codigos_epcna and codigos_epcnb exactly.
        /// </summary>
        public decimal _Imp_00336 { get; set; }
        public decimal _Imp_00339 { get; set; }
        public decimal _Imp_00340 { get; set; }
        public decimal _Imp_00341 { get; set; }
        public decimal _Imp_00342 { get; set; }
        public decimal _Imp_00343 { get; set; }
        public decimal _Imp_00344 { get; set; }
        public decimal _Imp_00346 { get; set; }
        public decimal _Imp_00349 { get; set; }
        public decimal _Imp_00350 { get; set; }
        public decimal _Imp_00351 { get; set; }
        public decimal _Imp_00352 { get; set; }
        public decimal _Imp_00353 { get; set; }
        public decimal _Imp_00380 { get; set; }
        public decimal _Imp_00381 { get; set; }
        public decimal _Imp_00382 { get; set; }
        public decimal _Imp_00383 { get; set; }
        public decimal _Imp_00384 { get; set; }
        public decimal _Imp_00385 { get; set; }
        public decimal _Imp_00386 { get; set; }
        public decimal _Imp_00387 { get; set; }
        public decimal _Imp_00388 { get; set; }
        public decimal _Imp_00389 { get; set; }
        public decimal _Imp_00390 { get; set; }
        public decimal _Imp_00391 { get; set; }
        public decimal _Imp_00392 { get; set; }
        public decimal _Imp_00394 { get; set; }
        public decimal _Imp_00395 { get; set; }
        public decimal _Imp_00396 { get; set; }
        public decimal _Imp_00397 { get; set; }
        public decimal _Imp_00398 { get; set; }
        public decimal _Imp_00399 { get; set; }
        public decimal _Imp_00400 { get; set; }
        public decimal _Imp_00401 { get; set; }
        public decimal _Imp_00402 { get; set; }
        public decimal _Imp_00403 { get; set; }
        public decimal _Imp_00404 { get; set; }
        public decimal _Imp_00405 { get; set; }
        public decimal _Imp_00406 { get; set; }
        public decimal _Imp_00408 { get; set; }
        public decimal _Imp_00409 { get; set; }
        public decimal _Imp_00410 { get; set; }
        public decimal _Imp_00411 { get; set; }
        public decimal _Imp_00412 { get; set; }
        public decimal _Imp_00413 { get; set; }
        public decimal _Imp_00414 { get; set; }
        public decimal _Imp_00415 { get; set; }
        public decimal _Imp_00416 { get; set; }
        public decimal _Imp_00417 { get; set; }
        public decimal _Imp_00418 { get; set; }
        public decimal _Imp_00419 { get; set; }
        public decimal _Imp_00420 { get; set; }
        public decimal _Imp_00425 { get; set; }
        public decimal _Imp_00436 { get; set; }
        public decimal _Imp_00437 { get; set; }
        public decimal _Imp_00438 { get; set; }
        public decimal _Imp_00439 { get; set; }
        public decimal _Imp_00440 { get; set; }
        public decimal _Imp_00441 { get; set; }
        public decimal _Imp_00442 { get; set; }
        public decimal _Imp_00443 { get; set; }
        public decimal _Imp_00444 { get; set; }
        public decimal _Imp_00445 { get; set; }
        public decimal _Imp_00446 { get; set; }
        public decimal _Imp_00450 { get; set; }
        public decimal _Imp_00451 { get; set; }
        public decimal _Imp_00452 { get; set; }
        public decimal _Imp_00453 { get; set; }
        public decimal _Imp_00454 { get; set; }
        public decimal _Imp_00455 { get; set; }
        public decimal _Imp_00456 { get; set; }
        public decimal _Imp_00457 { get; set; }
        public decimal _Imp_00458 { get; set; }

        public decimal _Imp_00459 { get; set; }
        public decimal _Imp_00460 { get; set; }
        public decimal _Imp_00461 { get; set; }
        public decimal _Imp_00462 { get; set; }
        public decimal _Imp_00463 { get; set; }
        public decimal _Imp_00464 { get; set; }
        public decimal _Imp_00465 { get; set; }
        public decimal _Imp_00466 { get; set; }
        public decimal _Imp_00467 { get; set; }
        public decimal _Imp_00468 { get; set; }
        public decimal _Imp_00478 { get; set; }
        public decimal _Imp_00479 { get; set; }
        public decimal _Imp_00480 { get; set; }
        public decimal _Imp_00481 { get; set; }
        public decimal _Imp_00482 { get; set; }
        public decimal _Imp_00483 { get; set; }
        public decimal _Imp_00484 { get; set; }
        public decimal _Imp_00485 { get; set; }
        public decimal _Imp_00486 { get; set; }
        public decimal _Imp_00487 { get; set; }
        public decimal _Imp_00488 { get; set; }
        public decimal _Imp_00489 { get; set; }
        public decimal _Imp_00490 { get; set; }
        public decimal _Imp_00491 { get; set; }
        public decimal _Imp_00492 { get; set; }
        public decimal _Imp_00493 { get; set; }
        public decimal _Imp_00494 { get; set; }
        public decimal _Imp_00495 { get; set; }
        public decimal _Imp_00496 { get; set; }
        public decimal _Imp_00497 { get; set; }
        public decimal _Imp_00498 { get; set; }
        public decimal _Imp_00499 { get; set; }
        public decimal _Imp_00503 { get; set; }
        public decimal _Imp_00504 { get; set; }
        public decimal _Imp_00520 { get; set; }
        public decimal _Imp_00521 { get; set; }
        public decimal _Imp_00522 { get; set; }
        public decimal _Imp_00523 { get; set; }
        public decimal _Imp_00524 { get; set; }
        public decimal _Imp_00525 { get; set; }
        public decimal _Imp_00526 { get; set; }
        public decimal _Imp_00527 { get; set; }
        public decimal _Imp_00528 { get; set; }
        public decimal _Imp_00529 { get; set; }
        public decimal _Imp_00530 { get; set; }
        public decimal _Imp_00531 { get; set; }
        public decimal _Imp_00532 { get; set; }
        public decimal _Imp_00534 { get; set; }
        public decimal _Imp_00535 { get; set; }
        public decimal _Imp_00536 { get; set; }
        public decimal _Imp_00537 { get; set; }
        public decimal _Imp_00538 { get; set; }
        public decimal _Imp_00539 { get; set; }
        public decimal _Imp_00540 { get; set; }
        public decimal _Imp_00541 { get; set; }
        public decimal _Imp_00542 { get; set; }
        public decimal _Imp_00543 { get; set; }
        public decimal _Imp_00544 { get; set; }
        public decimal _Imp_00545 { get; set; }
        public decimal _Imp_00546 { get; set; }
        public decimal _Imp_00604 { get; set; }
        public decimal _Imp_00605 { get; set; }
        public decimal _Imp_00606 { get; set; }
        public decimal _Imp_00607 { get; set; }
        public decimal _Imp_00608 { get; set; }
        public decimal _Imp_00609 { get; set; }
        public decimal _Imp_00610 { get; set; }
        public decimal _Imp_00611 { get; set; }
        public decimal _Imp_00612 { get; set; }
        public decimal _Imp_00613 { get; set; }
        public decimal _Imp_00614 { get; set; }
        public decimal _Imp_00615 { get; set; }
        public decimal _Imp_00616 { get; set; }
        public decimal _Imp_00715 { get; set; }
        public decimal _Imp_00716 { get; set; }
        public decimal _Imp_00717 { get; set; }
        public decimal _Imp_00718 { get; set; }
        public decimal _Imp_00719 { get; set; }
        public decimal _Imp_00720 { get; set; }
        public decimal _Imp_00721 { get; set; }
        public decimal _Imp_00722 { get; set; }
        public decimal _Imp_00723 { get; set; }
        public decimal _Imp_00724 { get; set; }
        public decimal _Imp_00725 { get; set; }
        public decimal _Imp_00726 { get; set; }
        public decimal _Imp_00727 { get; set; }
        public decimal _Imp_00729 { get; set; }
        public decimal _Imp_00730 { get; set; }
        public decimal _Imp_00731 { get; set; }
        public decimal _Imp_00732 { get; set; }
        public decimal _Imp_00733 { get; set; }
        public decimal _Imp_00734 { get; set; }
        public decimal _Imp_00735 { get; set; }
        public decimal _Imp_00736 { get; set; }
        public decimal _Imp_00737 { get; set; }
        public decimal _Imp_00738 { get; set; }
        public decimal _Imp_00739 { get; set; }
        public decimal _Imp_00740 { get; set; }
        public decimal _Imp_00741 { get; set; }
        public decimal _Imp_00448 { get; set; }
        public decimal _Imp_00555 { get; set; }
        public decimal _Imp_00556 { get; set; }
        public decimal _Imp_00557 { get; set; }
        public decimal _Imp_00558 { get; set; }
        public decimal _Imp_00560 { get; set; }
        public decimal _Imp_00569 { get; set; }
        public decimal _Imp_00570 { get; set; }
        public decimal _Imp_00571 { get; set; }
        public decimal _Imp_00572 { get; set; }
        public decimal _Imp_00574 { get; set; }
        public decimal _Imp_00583 { get; set; }
        public decimal _Imp_00584 { get; set; }
        public decimal _Imp_00585 { get; set; }
        public decimal _Imp_00586 { get; set; }
        public decimal _Imp_00588 { get; set; }
        public decimal _Imp_00597 { get; set; }
        public decimal _Imp_00598 { get; set; }
        public decimal _Imp_00599 { get; set; }
        public decimal _Imp_00600 { get; set; }
        public decimal _Imp_00602 { get; set; }
        public decimal _Imp_00548 { get; set; }
        public decimal _Imp_00549 { get; set; }
        public decimal _Imp_00550 { get; set; }
        public decimal _Imp_00551 { get; set; }
        public decimal _Imp_00552 { get; set; }
        public decimal _Imp_00553 { get; set; }
        public decimal _Imp_00554 { get; set; }
        public decimal _Imp_00559 { get; set; }
        public decimal _Imp_00562 { get; set; }
        public decimal _Imp_00563 { get; set; }
        public decimal _Imp_00564 { get; set; }
        public decimal _Imp_00565 { get; set; }
        public decimal _Imp_00566 { get; set; }
        public decimal _Imp_00567 { get; set; }
        public decimal _Imp_00568 { get; set; }
        public decimal _Imp_00576 { get; set; }
        public decimal _Imp_00577 { get; set; }
        public decimal _Imp_00578 { get; set; }
        public decimal _Imp_00579 { get; set; }
        public decimal _Imp_00580 { get; set; }
        public decimal _Imp_00581 { get; set; }
        public decimal _Imp_00582 { get; set; }
        public decimal _Imp_00587 { get; set; }
        public decimal _Imp_00590 { get; set; }
        public decimal _Imp_00591 { get; set; }
        public decimal _Imp_00592 { get; set; }
        public decimal _Imp_00593 { get; set; }
        public decimal _Imp_00594 { get; set; }
        public decimal _Imp_00595 { get; set; }
        public decimal _Imp_00596 { get; set; }

        public decimal _Imp_00337 { get; set; }
        public decimal _Imp_00338 { get; set; }
        public decimal _Imp_00347 { get; set; }
        public decimal _Imp_00348 { get; set; }
        #endregion

        #endregion

        /// <summary>
        /// Fills the labels and amounts for the current report type. In each branch it reads the
        /// parent amounts from DC_BS or DC_PYG. It then derives one child per group so the children
        /// add up to the parent, reads the ungrouped codes and finally the ECPN codes. The
        /// derivations rely on the assignment order. When the type matches neither branch, nothing
        /// is loaded and every amount keeps its previous value.
        /// </summary>
        public virtual void Load()
        {
            // Rebuilds the code arrays for the type the company has now. Items and the disable
            // dictionaries were built once in the constructor, so they keep the type seen at
            // construction.
            Initiate();

            // One DC_EMPRE count query decides the branch; the abbreviated-or-Pyme query runs only
            // when this one is false.
            if (TipoInformeEnDeposito_Normal())
            {
                // Gives each label of the normal groups its own code text. The labels of codes
                // used only by the abbreviated type are not assigned and stay null.
                _00141 = "00141";
                _00142 = "00142";
                _00143 = "00143";

                _00144 = "00144";
                _00145 = "00145";
                _00146 = "00146";

                _00150 = "00150";
                _00151 = "00151";
                _00152 = "00152";

                _00191 = "00191";
                _00192 = "00192";
                _00193 = "00193";
                _00702 = "00702";
                _01001 = "01001";
                _01002 = "01002";

                _00230 = "00230";
                _00703 = "00703";
                _00704 = "00704";

                _00240 = "00240";
                _00241 = "00241";
                _00242 = "00242";

                _00260 = "00260";
                _00261 = "00261";
                _00760 = "00760";
                _00761 = "00761";
                _00262 = "00262";
                _00762 = "00762";
                _00763 = "00763";
                _00263 = "00263";
                _00264 = "00264";

                _00265 = "00265";
                _00266 = "00266";
                _00267 = "00267";
                _00268 = "00268";
                _00269 = "00269";

                _00270 = "00270";
                _00271 = "00271";
                _00273 = "00273";
                _00274 = "00274";
                _00275 = "00275";
                _00276 = "00276";
                _00277 = "00277";
                _00278 = "00278";

                _00280 = "00280";
                _00253 = "00253";
                _00254 = "00254";

                _00287 = "00287";
                _00288 = "00288";
                _00289 = "00289";
                _00290 = "00290";
                _00291 = "00291";
                _00292 = "00292";
                _00293 = "00293";
                _00710 = "00710";

                _00705 = "00705";
                _00706 = "00706";
                _00707 = "00707";
                _00708 = "00708";

                _00313 = "00313";
                _00314 = "00314";
                _00315 = "00315";
                _00316 = "00316";
                _00317 = "00317";
                _00318 = "00318";
                _00319 = "00319";
                _00320 = "00320";
                _00321 = "00321";
                _00322 = "00322";
                _00323 = "00323";

                // Every Val_DC_BS call reads the EJERCICIO column of the first DC_BS row matching
                // the code and the company. When no row matches, the call yields 0.00.
                _Imp_00141 = Val_DC_BS("Ejercicio", "CODIGOIS='00141'", "GESTION");
                _Imp_00142 = Val_DC_BS("Ejercicio", "CODIGOIS='00142'", "GESTION");
                _Imp_00143 = Val_DC_BS("Ejercicio", "CODIGOIS='00143'", "GESTION");
                // Sets 00142 to 00141 − 00143, so that 00142 + 00143 equals 00141, the check
                // CheckReparto makes for Items["00141"]. For example, if 00141 = 100, 00142 = 60
                // and 00143 = 30, then 00142 becomes 60 + (100 − 60 − 30) = 70, and 70 + 30 = 100.
                _Imp_00142 = _Imp_00142 + (_Imp_00141 - _Imp_00142 - _Imp_00143);
                _Imp_00144 = Val_DC_BS("Ejercicio", "CODIGOIS='00144'", "GESTION");
                _Imp_00145 = Val_DC_BS("Ejercicio", "CODIGOIS='00145'", "GESTION");
                _Imp_00146 = Val_DC_BS("Ejercicio", "CODIGOIS='00146'", "GESTION");
                // Same rule for the 00144 group: 00145 absorbs whatever 00144 minus both children
                // leaves over.
                _Imp_00145 = _Imp_00145 + (_Imp_00144 - _Imp_00145 - _Imp_00146);
                _Imp_00150 = Val_DC_BS("Ejercicio", "CODIGOIS='00150'", "GESTION");
                _Imp_00151 = Val_DC_BS("Ejercicio", "CODIGOIS='00151'", "GESTION");
                _Imp_00152 = Val_DC_BS("Ejercicio", "CODIGOIS='00152'", "GESTION");
                // Same rule for the 00150 group; 00151 is adjusted and 00152 keeps its table
                // value.
                _Imp_00151 = _Imp_00151 + (_Imp_00150 - _Imp_00151 - _Imp_00152);
                //191
                _Imp_00191 = Val_DC_BS("Ejercicio", "CODIGOIS='00191'", "GESTION");
                //192
                _Imp_00192 = Val_DC_BS("Ejercicio", "CODIGOIS='00192'", "GESTION");
                //193
                _Imp_00193 = Val_DC_BS("Ejercicio", "CODIGOIS='00193'", "GESTION");
                _Imp_00702 = Val_DC_BS("Ejercicio", "CODIGOIS='00702'", "GESTION");
                _Imp_01001 = Val_DC_BS("Ejercicio", "CODIGOIS='01001'", "GESTION");
                // This runs after all four children are read, because it needs each of them. 00192
                // becomes 00191 − 00193 − 00702 − 01001, since 01002 is set to zero next. For
                // example, 00191 = 1000, 00192 = 300, 00193 = 200, 00702 = 100 and 01001 = 50 give
                // 00192 = 650, and 650 + 200 + 100 + 50 = 1000.
                _Imp_00192 = _Imp_00192 + (_Imp_00191 - _Imp_00192 - _Imp_00193 - _Imp_00702 - _Imp_01001);
                // Keeping 01002 at zero leaves the previous adjustment valid, because 01002 is
                // part of Items["00191"].
                _Imp_01002 = 0.0M;

                _Imp_00230 = Val_DC_BS("Ejercicio", "CODIGOIS='00230'", "GESTION");
                _Imp_00703 = Val_DC_BS("Ejercicio", "CODIGOIS='00703'", "GESTION");
                _Imp_00704 = Val_DC_BS("Ejercicio", "CODIGOIS='00704'", "GESTION");
                // 00703 becomes 00230 − 00704, so the two children add up to 00230.
                _Imp_00703 = _Imp_00703 + (_Imp_00230 - _Imp_00703 - _Imp_00704);

                _Imp_00240 = Val_DC_BS("Ejercicio", "CODIGOIS='00240'", "GESTION");
                _Imp_00241 = Val_DC_BS("Ejercicio", "CODIGOIS='00241'", "GESTION");
                _Imp_00242 = Val_DC_BS("Ejercicio", "CODIGOIS='00242'", "GESTION");
                // 00241 becomes 00240 − 00242, matching Items["00240"].
                _Imp_00241 = _Imp_00241 + (_Imp_00240 - _Imp_00241 - _Imp_00242);

                // Ungrouped balance codes are copied straight from DC_BS, one query each.
                // SetPropValue goes through the property setters, so any setter logic runs for
                // these codes too.
                foreach (string c in codigos_resto_situacion)
                {
                    SetPropValue(this, "_Imp_" + c, Val_DC_BS("Ejercicio", "CODIGOIS='" + c + "'", "GESTION"));
                }
                //PYG

                _Imp_00260 = Val_DC_PYG("Ejercicio", "CODIGOIS='00260'");
                // All four children of 00260 are read before 00760 is derived from them.
                _Imp_00261 = Val_DC_PYG("Ejercicio", "CODIGOIS='00261'");
                _Imp_00262 = Val_DC_PYG("Ejercicio", "CODIGOIS='00262'");
                _Imp_00263 = Val_DC_PYG("Ejercicio", "CODIGOIS='00263'");
                _Imp_00264 = Val_DC_PYG("Ejercicio", "CODIGOIS='00264'");
                // 00760 becomes 00260 − 00262 − 00263 − 00264, and 00761 is zero. For example,
                // 00260 = 1000, 00262 = 200, 00263 = 50 and 00264 = 0 give 00760 = 750. 00261
                // keeps its table value, and Items["00261"] compares that value with 00760 +
                // 00761.
                _Imp_00760 = _Imp_00261 + (_Imp_00260 - _Imp_00261 - _Imp_00262 - _Imp_00263 - _Imp_00264);
                _Imp_00761 = 0.0M;
                // Moving all of 00262 into 00762, with 00763 at zero, satisfies Items["00262"]
                // directly.
                _Imp_00762 = _Imp_00262;
                _Imp_00763 = 0.0M;

                //266
                _Imp_00265 = Val_DC_PYG("Ejercicio", "CODIGOIS='00265'");
                _Imp_00266 = Val_DC_PYG("Ejercicio", "CODIGOIS='00266'");
                // 00267 starts as a copy of 00266. In the normal mode the setter does not resum
                // 00266, so 00266 keeps its table value.
                _Imp_00267 = _Imp_00266;
                _Imp_00268 = 0.0M;
                _Imp_00269 = Val_DC_PYG("Ejercicio", "CODIGOIS='00269'");
                // This runs after 00269 is read. 00267 becomes 00265 − 00269, whatever value it
                // was first given. For example, 00265 = 500 and 00269 = 120 give 00267 = 380,
                // while 00268 stays at zero.
                _Imp_00267 = _Imp_00267 + (_Imp_00265 - _Imp_00266 - _Imp_00269);


                _Imp_00270 = Val_DC_PYG("Ejercicio", "CODIGOIS='00270'");
                _Imp_00271 = Val_DC_PYG("Ejercicio", "CODIGOIS='00271'");
                // Children with no source in this branch are set to zero so that they add nothing
                // to the 00270 total.
                _Imp_00273 = 0.0M;
                _Imp_00274 = Val_DC_PYG("Ejercicio", "CODIGOIS='00274'");
                _Imp_00275 = 0.0M; //PY
                _Imp_00276 = 0.0M; //PY
                _Imp_00277 = 0.0M; //PY
                _Imp_00278 = Val_DC_PYG("Ejercicio", "CODIGOIS='00278'");
                _Imp_00280 = Val_DC_PYG("Ejercicio", "CODIGOIS='00280'");
                // In this branch the setter of 00253 does not recompute 00280, because that
                // recalculation only runs for abbreviated or small-business filings. 00253
                // therefore takes what remains of the parent once 00254 is read from the table.
                _Imp_00254 = Val_DC_PYG("Ejercicio", "CODIGOIS='00254'");
                _Imp_00253 = _Imp_00280 - _Imp_00254;
                // With 00273 and 00275 through 00277 at zero, 00271 becomes 00270 − 00274 − 00278,
                // so the seven children listed in Items["00270"] add up to 00270. For example, 900
                // − 100 − 50 gives 750.
                _Imp_00271 = _Imp_00271 + (_Imp_00270 - _Imp_00271 - _Imp_00274 - _Imp_00278);

                _Imp_00287 = Val_DC_PYG("Ejercicio", "CODIGOIS='00287'");
                _Imp_00288 = Val_DC_PYG("Ejercicio", "CODIGOIS='00288'");
                _Imp_00289 = 0.0M;
                _Imp_00290 = 0.0M;
                _Imp_00291 = Val_DC_PYG("Ejercicio", "CODIGOIS='00291'");
                // All of 00291 goes to 00292 and 00293 is zero, matching Items["00291"].
                _Imp_00292 = _Imp_00291;
                _Imp_00293 = 0.0M; //PY
                _Imp_00710 = Val_DC_PYG("Ejercicio", "CODIGOIS='00710'");
                // 00289 becomes 00287 − 00291 − 00710. For example, 00287 = 1000, 00291 = 300 and
                // 00710 = 100 give 00289 = 600. 00288 keeps its table value, which Items["00287"]
                // and Items["00288"] then compare with their children.
                _Imp_00289 = _Imp_00288 + (_Imp_00287 - _Imp_00288 - _Imp_00291 - _Imp_00710);

                _Imp_00705 = Val_DC_PYG("Ejercicio", "CODIGOIS='00705'");
                // All of 00705 goes to 00706, with 00707 and 00708 at zero, matching
                // Items["00705"].
                _Imp_00706 = _Imp_00705;
                _Imp_00707 = 0.0M; //PY
                _Imp_00708 = 0.0M; //PY

                _Imp_00313 = Val_DC_PYG("Ejercicio", "CODIGOIS='00313'");
                _Imp_00314 = Val_DC_PYG("Ejercicio", "CODIGOIS='00314'");
                _Imp_00315 = 0.0M; //PY
                _Imp_00316 = 0.0M; //PY
                _Imp_00317 = 0.0M; //PY
                _Imp_00318 = 0.0M; //PY

                _Imp_00319 = Val_DC_PYG("Ejercicio", "CODIGOIS='00319'");
                // All of 00319 goes to 00320, with 00321 to 00323 at zero, matching
                // Items["00319"].
                _Imp_00320 = _Imp_00319;
                _Imp_00321 = 0.0M; //PY
                _Imp_00322 = 0.0M; //PY
                _Imp_00323 = 0.0M; //PY
                // This must follow the reads of 00313, 00314 and 00319. 00315 becomes 00313 −
                // 00319, while 00316 to 00318 stay zero. For example, 00313 = 800 and 00319 = 200
                // give 00315 = 600. 00314 keeps its table value.
                _Imp_00315 = _Imp_00314 + (_Imp_00313 - _Imp_00314 - _Imp_00319);


                // Runs after the derivations. A code listed here that was also derived above is
                // overwritten with the raw DC_PYG value.
                foreach (string c in codigos_resto_pyg)
                {
                    SetPropValue(this, "_Imp_" + c, Val_DC_PYG("Ejercicio", "CODIGOIS='" + c + "'"));
                }
                // ECPN values load last and use the arrays set by the Initiate call at the start.
                LoadECPN();
                return;
            }
            else if (TipoInformeEnDeposito_Abreviado_o_Pyme())
            {
                //118
                _00118 = "00118";
                // Labels of the abbreviated or Pyme groups. The normal-only labels, such as
                // _00141, are not assigned in this branch.
                _00119 = "00119";
                _00125 = "00125"; //PY
                //126
                _00126 = "00126";
                _00127 = "00127";
                _00133 = "00133"; //PY
                //150
                _00150 = "00150";
                _00151 = "00151";
                _00152 = "00152"; //PY
                //102
                _00102 = "00102";
                _00106 = "00106";
                _00110 = "00110"; //PY
                //160
                _00160 = "00160";
                _00161 = "00161";
                _00167 = "00167"; //PY
                //168
                _00168 = "00168";
                _00169 = "00169";
                _00175 = "00175"; //PY
                //191
                _00191 = "00191";
                _00193 = "00193";
                //1001
                _01001 = "01001";
                _01002 = "01002";
                //240
                _00240 = "00240";
                _00241 = "00241";
                _00242 = "00242";
                //253
                _00253 = "00253";
                _00254 = "00254"; //PY
                //260
                _00260 = "00260";
                _00261 = "00261";
                _00760 = "00760"; //PY
                _00761 = "00761"; //PY
                _00262 = "00262";
                _00762 = "00762"; //PY
                _00763 = "00763"; //PY
                _00263 = "00263"; //PY
                _00264 = "00264"; //PY
                //265
                _00265 = "00265";
                _00266 = "00266";
                _00267 = "00267"; //PY
                _00268 = "00268"; //PY
                _00269 = "00269"; //PY
                //270
                _00270 = "00270";
                _00271 = "00271";
                _00273 = "00273"; //PY
                _00274 = "00274"; //PY
                _00275 = "00275"; //PY
                _00276 = "00276"; //PY
                _00277 = "00277"; //PY
                _00278 = "00278"; //PY
                //279
                _00279 = "00279";
                _00280 = "00280";
                _00281 = "00281"; 
                _00282 = "00282"; 
                _00283 = "00283"; 
                _00287 = "00287";
                //288
                _00288 = "00288";
                _00289 = "00289"; //PY
                _00290 = "00290"; //PY
                //291
                _00291 = "00291";
                _00292 = "00292"; //PY
                _00293 = "00293"; //PY
                //709
                _00709 = "00709";
                //710
                _00710 = "00710";
                //297
                _00297 = "00297";
                //298
                _00298 = "00298";
                _00299 = "00299"; //PY
                _00300 = "00300"; //PY
                //301
                _00301 = "00301"; //PY
                _00302 = "00302"; //PY
                _00303 = "00303"; //PY
                _00304 = "00304";
                //305
                _00305 = "00305";
                _00306 = "00306"; //PY
                _00307 = "00307"; //PY
                _00308 = "00308";
                //313
                _00313 = "00313";
                _00314 = "00314"; //PY
                _00315 = "00315"; //PY
                _00316 = "00316"; //PY
                _00317 = "00317"; //PY
                _00318 = "00318"; //PY
                _00319 = "00319";
                _00320 = "00320"; //PY
                _00321 = "00321"; //PY
                _00322 = "00322"; //PY
                _00323 = "00323"; //PY
                // In this branch each parent is read once and copied whole into its first child,
                // and the remaining children are set to zero. For example, 00118 = 400 gives 00119
                // = 400 and 00125 = 0, so Items["00118"] holds without any subtraction.
                _Imp_00118 = Val_DC_BS("Ejercicio", "CODIGOIS='00118'", "GESTION");
                _Imp_00119 = _Imp_00118;
                _Imp_00125 = 0.00M;
                //126
                _Imp_00126 = Val_DC_BS("Ejercicio", "CODIGOIS='00126'", "GESTION");
                _Imp_00127 = _Imp_00126;
                _Imp_00133 = 0.00M;
                //150
                _Imp_00150 = Val_DC_BS("Ejercicio", "CODIGOIS='00150'", "GESTION");
                _Imp_00151 = _Imp_00150;
                _Imp_00152 = 0.00M;
                //102
                _Imp_00102 = Val_DC_BS("Ejercicio", "CODIGOIS='00102'", "GESTION");
                _Imp_00106 = _Imp_00102;
                _Imp_00110 = 0.00M;
                //160
                _Imp_00160 = Val_DC_BS("Ejercicio", "CODIGOIS='00160'", "GESTION");
                _Imp_00161 = _Imp_00160;
                _Imp_00167 = 0.00M;
                //168
                _Imp_00168 = Val_DC_BS("Ejercicio", "CODIGOIS='00168'", "GESTION");
                _Imp_00169 = _Imp_00168;
                _Imp_00175 = 0.00M;
                //191
                _Imp_00191 = Val_DC_BS("Ejercicio", "CODIGOIS='00191'", "GESTION");
                _Imp_01001 = Val_DC_BS("Ejercicio", "CODIGOIS='01001'", "GESTION");
                _Imp_01002 = 0.00M;
                // pp holds the raw 00193 value. With 01002 forced to zero, the expression gives
                // 00193 = 00191 − 01001. For example, 00191 = 500, 01001 = 120 and any pp give
                // 00193 = 380, so 380 + 120 + 0 = 500, as Items["00191"] requires.
                decimal pp = Val_DC_BS("Ejercicio", "CODIGOIS='00193'", "GESTION");
                _Imp_00193 = pp + (_Imp_00191 - pp - _Imp_01001 - _Imp_01002);
                //240
                _Imp_00240 = Val_DC_BS("Ejercicio", "CODIGOIS='00240'", "GESTION");
                _Imp_00242 = Val_DC_BS("Ejercicio", "CODIGOIS='00242'", "GESTION");
                // 00242 is read first; p is the raw 00241, which is then replaced by 00240 −
                // 00242. For example, 300 − 80 gives 220.
                decimal p = Val_DC_BS("Ejercicio", "CODIGOIS='00241'", "GESTION");
                _Imp_00241 = p + (_Imp_00240 - p - _Imp_00242);

                //260
                _Imp_00260 = Val_DC_PYG("Ejercicio", "CODIGOIS='00260'");
                _Imp_00760 = _Imp_00260;
                _Imp_00761 = 0.00M;
                _Imp_00261 = _Imp_00760 + _Imp_00761;
                _Imp_00762 = 0.00M;
                _Imp_00763 = 0.00M;
                _Imp_00262 = _Imp_00762 + _Imp_00763;
                _Imp_00263 = 0.00M;
                _Imp_00264 = 0.00M;
                //265
                _Imp_00265 = Val_DC_PYG("Ejercicio", "CODIGOIS='00265'");
                // 00265 is copied into 00267 and 00268 is zero, so 00266 equals 00265 and 00269 is
                // zero.
                _Imp_00267 = _Imp_00265;
                _Imp_00268 = 0.00M;
                _Imp_00266 = _Imp_00267 + _Imp_00268;
                _Imp_00269 = 0.00M;
                //270
                _Imp_00270 = Val_DC_PYG("Ejercicio", "CODIGOIS='00270'");
                // The whole of 00270 goes to 00271, and its other six children are zeroed.
                _Imp_00271 = _Imp_00270;
                _Imp_00273 = 0.00M;
                _Imp_00274 = 0.00M;
                _Imp_00275 = 0.00M;
                _Imp_00276 = 0.00M;
                _Imp_00277 = 0.00M;
                _Imp_00278 = 0.00M;
                //279
                _Imp_00279 = Val_DC_PYG("Ejercicio", "CODIGOIS='00279'");
                // 00253 takes all of 00279. 00254 and the other children in Items["00279"] (00281,
                // 00282, 00283 and 00709) are zero, so they add up to 00279.
                _Imp_00253 = _Imp_00279;
                _Imp_00254 = 0.00M;
                _Imp_00280 = _Imp_00253 + _Imp_00254;
                _Imp_00281 = 0.00M;
                _Imp_00282 = 0.00M;
                _Imp_00283 = 0.00M;
                _Imp_00709 = 0.00M;
                //287
                _Imp_00287 = Val_DC_PYG("Ejercicio", "CODIGOIS='00287'");
                // 00287 flows into 00289, and from there into 00288. 00291 and its children are
                // zero, and 00710 is not set here.
                _Imp_00289 = _Imp_00287;
                _Imp_00290 = 0.00M;
                _Imp_00288 = _Imp_00289 + _Imp_00290;
                _Imp_00292 = 0.00M;
                _Imp_00293 = 0.00M;
                _Imp_00291 = _Imp_00292 + _Imp_00293;
                //297
                _Imp_00297 = Val_DC_PYG("Ejercicio", "CODIGOIS='00297'");
                //304
                _Imp_00304 = Val_DC_PYG("Ejercicio", "CODIGOIS='00304'");
                // This runs after both reads. 00299 becomes 00297 − 00304, and 00298 then equals
                // it. For example, 00297 = 1000 and 00304 = 250 give 00299 = 750 and 00298 = 750.
                // With 00301 at zero, 00298 + 00301 + 00304 = 1000, as Items["00297"] requires.
                _Imp_00299 = _Imp_00297 - _Imp_00304;
                _Imp_00300 = 0.00M;
                _Imp_00298 = _Imp_00299 + _Imp_00300;
                _Imp_00302 = 0.00M;
                _Imp_00303 = 0.00M;
                _Imp_00301 = _Imp_00302 + _Imp_00303;
                //305
                _Imp_00305 = Val_DC_PYG("Ejercicio", "CODIGOIS='00305'");
                // All of 00305 goes to 00306 and the other two children are zero.
                _Imp_00306 = _Imp_00305;
                _Imp_00307 = 0.00M;
                _Imp_00308 = 0.00M;
                //313
                _Imp_00313 = Val_DC_PYG("Ejercicio", "CODIGOIS='00313'");
                // All of 00313 goes to 00315, so 00314 equals 00313. The 00319 side is zeroed, so
                // 00314 + 00319 = 00313.
                _Imp_00315 = _Imp_00313;
                _Imp_00316 = 0.00M;
                _Imp_00317 = 0.00M;
                _Imp_00318 = 0.00M;
                _Imp_00314 = _Imp_00315 + _Imp_00316 + _Imp_00317 + _Imp_00318;
                _Imp_00320 = 0.00M;
                _Imp_00321 = 0.00M;
                _Imp_00322 = 0.00M;
                _Imp_00323 = 0.00M;
                _Imp_00319 = _Imp_00320 + _Imp_00321 + _Imp_00322 + _Imp_00323;


                // Runs after the derivations, so raw table values win for any code listed both
                // here and above.
                foreach (string c in codigos_resto_situacion)
                {
                    SetPropValue(this, "_Imp_" + c, Val_DC_BS("Ejercicio", "CODIGOIS='" + c + "'", "GESTION"));
                }
                foreach (string c in codigos_resto_pyg)
                {
                    SetPropValue(this, "_Imp_" + c, Val_DC_PYG("Ejercicio", "CODIGOIS='" + c + "'"));
                }
                // ECPN amounts load last, from the arrays that Initiate set at the start of Load.
                LoadECPN();
            }
        }


        /// <summary>
        /// Fills Items with each parent code and the children that must add up to it. CheckReparto
        /// reads this map and _Save relies on it. A code can be both a child and a key: 00261 is a
        /// child of 00260 and also the parent of 00760 and 00761. Because Dictionary.Add throws on
        /// a repeated key, this method can run only once per instance.
        /// </summary>
        protected void LoadRepartos()
        {
            if (TipoInformeEnDeposito_Normal())
            {
                // Balance groups for the normal type, matching the triplets in codigos_situacion.
                Items.Add("00141", new[] { "00142", "00143" });
                Items.Add("00144", new[] { "00145", "00146" });
                Items.Add("00150", new[] { "00151", "00152" });
                Items.Add("00191", new[] { "00192", "00193", "00702", "01001", "01002" });
                Items.Add("00230", new[] { "00703", "00704" });
                Items.Add("00240", new[] { "00241", "00242" });

                Items.Add("00260", new[] { "00261", "00262", "00263", "00264" });
                Items.Add("00261", new[] { "00760", "00761" });
                Items.Add("00262", new[] { "00762", "00763" });
                Items.Add("00265", new[] { "00266", "00269" });
                Items.Add("00266", new[] { "00267", "00268" });
                Items.Add("00270", new[] { "00271", "00273", "00274", "00275", "00276", "00277", "00278" });
                // In the normal type 00280 is itself a key, while in the abbreviated type 00253
                // and 00254 sit under 00279.
                Items.Add("00280", new[] { "00253", "00254" });
                Items.Add("00287", new[] { "00288", "00291", "00710" });
                Items.Add("00288", new[] { "00289", "00290" });
                Items.Add("00291", new[] { "00292", "00293" });
                Items.Add("00705", new[] { "00706", "00707", "00708" });
                Items.Add("00313", new[] { "00314", "00319" });
                Items.Add("00314", new[] { "00315", "00316", "00317", "00318" });
                Items.Add("00319", new[] { "00320", "00321", "00322", "00323" });
            }
            else if (TipoInformeEnDeposito_Abreviado_o_Pyme())
            {
                // The abbreviated and Pyme balance groups use two-child splits for most parents,
                // matching the paired zero assignments in Load.
                Items.Add("00118", new[] { "00119", "00125" });
                Items.Add("00126", new[] { "00127", "00133" });

                Items.Add("00150", new[] { "00151", "00152" });
                Items.Add("00102", new[] { "00106", "00110" });
                Items.Add("00160", new[] { "00161", "00167" });
                Items.Add("00168", new[] { "00169", "00175" });

                Items.Add("00191", new[] { "00193", "01001", "01002" });
                Items.Add("00240", new[] { "00241", "00242" });

                Items.Add("00260", new[] { "00261", "00262", "00263", "00264" });
                Items.Add("00261", new[] { "00760", "00761" });
                Items.Add("00262", new[] { "00762", "00763" });
                Items.Add("00266", new[] { "00267", "00268" });
                Items.Add("00265", new[] { "00266", "00269" });
                Items.Add("00270", new[] { "00271", "00273", "00274", "00275", "00276", "00277", "00278" });
                // 00279 has six children here, and Load puts all of the 00279 amount into 00253
                // and zeroes the rest.
                Items.Add("00279", new[] { "00253", "00254", "00281", "00282", "00283","00709"  });

                Items.Add("00287", new[] { "00288", "00291", "00710" });
                Items.Add("00288", new[] { "00289", "00290" });
                Items.Add("00291", new[] { "00292", "00293" });
                // 00297 splits into 00298, 00301 and 00304. Load's derivation 00299 = 00297 −
                // 00304 is what makes this group add up.
                Items.Add("00297", new[] { "00298", "00301", "00304" });
                Items.Add("00298", new[] { "00299", "00300" });
                Items.Add("00301", new[] { "00302", "00303" });
                Items.Add("00305", new[] { "00306", "00307", "00308" });
                Items.Add("00313", new[] { "00314", "00319" });
                Items.Add("00314", new[] { "00315", "00316", "00317", "00318" });
                Items.Add("00319", new[] { "00320", "00321", "00322", "00323" });
            }
        }

        /// <summary>
        /// Compares each Items parent with the sum of its children, read by reflection. It returns
        /// the children of every mismatched parent and saves only when every group matches. An
        /// empty list therefore means _Save has already run. A child under two mismatched parents
        /// appears twice in the list.
        /// </summary>
        public List<string> CheckReparto()
        {
            List<string> disableList = new List<string>();

            bool allok = true;

            foreach (var kvp in Items)
            {
                string item = kvp.Key;
                string[] reparto = kvp.Value;
                // A key or child with no _Imp_ property makes GetPropValue throw, so every code in
                // Items needs a matching property.
                Decimal itemValue = GetPropValue(this, "_Imp_" + item);
                Decimal repartoValue = 0.00M;
                foreach (String f in reparto)
                {
                    Decimal value = GetPropValue(this, "_Imp_" + f);
                    repartoValue += value;
                }
                // The comparison is exact decimal equality with no tolerance. For example, 00141 =
                // 100, 00142 = 60 and 00143 = 30 sum to 90, which differs from 100, so 00142 and
                // 00143 are added and nothing is saved.
                if (repartoValue != itemValue)
                {
                    foreach (var r in reparto)
                    {
                        disableList.Add(r);
                    }
                    allok = false;
                }
            }
            // Stays true only if no group failed, so a single mismatch blocks the whole save.
            if (allok)
            {
                _Save();
            }
            return disableList;
        }


        /// <summary>
        /// Replaces the IS_REPAR rows for this company and year with the current values of
        /// codigos_situacion and codigos_pyg. The delete runs first so that repeated saves do not
        /// add duplicate rows. The T_INFORME value is read once and written on every row. One
        /// insert runs per code, and the return value is always true.
        /// </summary>
        public virtual bool _Save()
        {
            // Every row for this company and year is removed before any insert, so if an insert
            // fails partway through, the table holds only part of the set.
            BorrarRegistros_IS_REPAR();

            // parseado en número, pero formateado con un Tipo-Abreviado-Pyme 2, Normal 1
            string tipo = GetTipoDepositoEx();
            // {0} takes the code inside quotes, and {1} and {2} take the amount and the T_INFORME
            // text unquoted. The empresa and year parts are fixed once, before the loops run.
            string InsertQuery = "INSERT INTO " + DB.SQLDatabase("SOCIEDAD", "IS_REPAR") + " " +
                                    " ( EMPRESA, EJERCICIO, CODIGOIS, IMPORTE, T_INFORME) " +
                                    "  VALUES ( " + DB.SQLString(_lcEmpresa) + " , " + DB.SQLString(_lcEjercicio) + ",'{0}', {1}, {2} ) ";

            foreach (string c in codigos_situacion)
            {
                // Decimal.ToString uses the current culture, which can use a comma as the decimal
                // separator. Replacing it gives the dot form used in the SQL text. For example,
                // "1234,56" becomes "1234.56". Decimal.ToString adds no group separators, so the
                // amount has no other commas to replace.
                string value = GetPropValue(this, "_Imp_" + c).ToString().Replace(",", ".");
                DB.SQLExec(string.Format(InsertQuery, c, value, tipo));
            }

            foreach (string c in codigos_pyg)
            {
                string value = GetPropValue(this, "_Imp_" + c).ToString().Replace(",", ".");
                DB.SQLExec(string.Format(InsertQuery, c, value, tipo));
            }
            return true;
        }


        /// <summary>
        /// True when DC_BS or DC_PYG has at least one row for the company with a nonzero EJERCICIO
        /// among the fixed parent codes in the two filters.
        /// </summary>
        public bool ExisteYNecesitaMayorDesglose(bool necesitaMayorDesglose = true)
        {
            string cWhereBS = "";
            string cWherePYG = "";

            cWhereBS = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00141', '00144', '00150', '00191', '00240')";
            cWherePYG = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00260', '00265', '00270', '00280', '00287', '00313', '00705')";

            // The || operator stops at the first true result, so the DC_PYG count runs only when
            // the DC_BS count finds nothing.
            return ExisteAlgunRegistroEnDC_BS(cWhereBS) || ExisteAlgunRegistroEnDC_PYG(cWherePYG);
        }

        /// <summary>
        /// Counts the rows of one table in the given database that match cWhere, and returns true
        /// only for a count above zero. cWhere must start with " WHERE", or be empty to count the
        /// whole table, because it is appended to the FROM clause as it is.
        /// </summary>
        protected bool ExisteAlgunRegistro(string table, string cWhere = "", string BBDD = "GESTION")
        {
            DataTable aOrigen = new DataTable();

            // The query uses the alias "total", and the line below reads the count under that
            // name.
            DB.SQLExec("SELECT count(*) as total FROM " + DB.SQLDatabase(BBDD, table) + cWhere, ref aOrigen, 0);

            // COUNT(*) always yields one row, so Rows[0] exists whenever aOrigen holds a result.
            // The expression returns false for a null table or a zero count, and true otherwise.
            return (aOrigen == null || Convert.ToInt32(aOrigen.Rows[0]["total"]) <= 0) ? false : true;
        }

        public bool ExisteAlgunRegistroEnDC_BS(string cWhere = "")
        {
            return ExisteAlgunRegistro("DC_BS", cWhere, "GESTION");
        }

        public bool ExisteAlgunRegistroEnDC_PYG(string cWhere = "")
        {
            return ExisteAlgunRegistro("DC_PYG", cWhere, "GESTION");
        }

        /// <summary>
        /// With no filter given, it checks for any IS_REPAR row for this company and this year. A
        /// caller's filter replaces that default entirely, including the company and year parts.
        /// </summary>
        public bool ExisteAlgunRegistroEnIS_REPAR(string cWhere = "")
        {
            if (string.IsNullOrEmpty(cWhere))
                cWhere = " WHERE EJERCICIO = " + DB.SQLString(_lcEjercicio) + " AND EMPRESA = " + DB.SQLString(_lcEmpresa);

            return ExisteAlgunRegistro("IS_REPAR", cWhere, "SOCIEDAD");
        }

        /// <summary>
        /// Returns a SQL fragment, not a query result. It matches types 2 and 3 together, as
        /// TipoInformeEnDeposito_Abreviado_o_Pyme does.
        /// </summary>
        protected string Abreviado_o_Pyme()
        {
            return " T_INFORME IN (2, 3) ";
        }

        /// <summary>
        /// Fragment for type 1, the same condition that TipoInformeEnDeposito_Normal queries.
        /// </summary>
        protected string Normal()
        {
            return " T_INFORME = 1 ";
        }


        /// <summary>
        /// Returns the fragment for type 1 when the company is normal, and the type 2 or 3 fragment
        /// otherwise. A company of any other type therefore also gets the type 2 or 3 fragment.
        /// </summary>
        protected string GetTipoDeposito()
        {
            return TipoInformeEnDeposito_Normal() ? Normal() : Abreviado_o_Pyme();
        }


        /// <summary>
        /// Reads T_INFORME from the first row returned for the current company. No matching row
        /// throws on Rows[0].
        /// </summary>
        protected string GetTipoDepositoEx()
        {
            DataTable aTipo = new DataTable();
            List<DB.QueryParams> parametros = new List<DB.QueryParams>();
            // The company code is passed as a VarChar parameter named @empresa, and the query text
            // refers to it by that name.
            parametros.Add(new DB.QueryParams("@empresa", _lcEmpresa, SqlDbType.VarChar));
            DB.SQLExecParams("SELECT T_INFORME FROM " + DB.SQLDatabase("GESTION", "DC_EMPRE") + " WHERE CODIGO = @empresa", ref aTipo, parametros);
            return Convert.ToString(aTipo.Rows[0]["T_INFORME"]);
        }



        /// <summary>
        /// Each call runs a fresh count query on DC_EMPRE. A company with no row, or with another
        /// T_INFORME, makes both this check and the normal check false.
        /// </summary>
        public bool TipoInformeEnDeposito_Abreviado_o_Pyme()
        {
            return ExisteAlgunRegistro("DC_EMPRE", " WHERE T_INFORME IN (2, 3) AND CODIGO = " + DB.SQLString(_lcEmpresa), "GESTION");
        }

        /// <summary>
        /// Narrower than the combined check: only type 3 counts. Initiate uses it to choose between
        /// the Pyme and abbreviated lists.
        /// </summary>
        public bool TipoInformeEnDeposito_Pyme()
        {
            return ExisteAlgunRegistro("DC_EMPRE", " WHERE T_INFORME = 3 AND CODIGO = " + DB.SQLString(_lcEmpresa), "GESTION");
        }

        /// <summary>
        /// Type 1 only. Initiate, Load, LoadRepartos, LoadDisablesDictionary and MostrarSolapa all
        /// branch on this check.
        /// </summary>
        public bool TipoInformeEnDeposito_Normal()
        {
            return ExisteAlgunRegistro("DC_EMPRE", " WHERE T_INFORME = 1 AND CODIGO = " + DB.SQLString(_lcEmpresa), "GESTION");
        }


        /// <summary>
        /// Returns true as soon as one test code's current EJERCICIO differs from its saved IMPORTE
        /// in IS_REPAR. DC_BS is checked first. DC_PYG is queried only when no balance difference
        /// was found, and an empty source table skips its part. A test code with no DC_BS or DC_PYG
        /// row is ignored. The test arrays must be set by Initiate whenever the source table has
        /// rows.
        /// </summary>
        public virtual bool SeModificaronLosInformesDesdeLaUltimaVez()
        {
            bool b = false;
            DataTable aBS = new DataTable();
            // Loads every coded row for the company at once; each test code is then looked up in
            // memory.
            DB.SQLExec("SELECT CODIGOIS, EJERCICIO FROM " + DB.SQLDatabase("GESTION", "DC_BS") +
                " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND CODIGOIS <> ''", ref aBS, 0);
            if (aBS != null && aBS.Rows.Count > 0)
            {
                foreach (String CodigoIS in test_situacion)
                {
                    // Reads the saved amount for this code, company and year. With no IS_REPAR row
                    // the value is 0.00. A nonzero current value with nothing saved therefore
                    // counts as a change.
                    Decimal oldValue = ValorDecimalCampo("IS_REPAR", "IMPORTE", " CODIGOIS='" + CodigoIS + "' AND EMPRESA=" + DB.SQLString(_lcEmpresa) + " AND EJERCICIO=" + DB.SQLString(_lcEjercicio.ToString()), "SOCIEDAD");
                    //find data row matching the current CodigoIS
                    //if Ejercicio valor is not the same in IS_REPAR stop and return true for update
                    DataRow row = aBS.AsEnumerable().Where(r => r.Field<string>("CODIGOIS") == CodigoIS).FirstOrDefault();
                    // Compares decimal values exactly. For example, a saved 100.00 against a
                    // current 120 returns true at once, and the remaining codes are not checked.
                    if (row != null && Convert.ToDecimal(row["EJERCICIO"]) != oldValue)
                    {
                        b = true;
                        break;
                    }
                }
            }
            // PYG
            if (!b)
            {
                // Same comparison for result-statement codes, run only when no balance change was
                // found.
                DataTable aPYG = new DataTable();
                DB.SQLExec("SELECT CODIGOIS, EJERCICIO FROM " + DB.SQLDatabase("GESTION", "DC_PYG") +
                   " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND CODIGOIS <> ''", ref aPYG, 0);
                if (aPYG != null && aPYG.Rows.Count > 0)
                {
                    foreach (String CodigoIS in test_PYG)
                    {
                        Decimal oldValue = ValorDecimalCampo("IS_REPAR", "IMPORTE", " CODIGOIS='" + CodigoIS + "' AND EMPRESA=" + DB.SQLString(_lcEmpresa) + " AND EJERCICIO=" + DB.SQLString(_lcEjercicio.ToString()), "SOCIEDAD");
                        //find data row matching the current CodigoIS
                        //if Ejercicio valor is not the same in IS_REPAR stop and return true for update
                        DataRow row = aPYG.AsEnumerable().Where(r => r.Field<string>("CODIGOIS") == CodigoIS).FirstOrDefault();
                        if (row != null && Convert.ToDecimal(row["EJERCICIO"]) != oldValue)
                        {
                            b = true;
                            break;
                        }
                    }
                }
            }

            return b;
        }

        public virtual bool SeModificaronLosInformesDesdeLaUltimaVez_Old()
        {
            return false;
        }


        /// <summary>
        /// Restores the amounts saved by _Save, then refreshes the ungrouped codes from their
        /// source tables. Saved rows go through the property setters, so in the abbreviated or Pyme
        /// mode parent totals are recomputed as children arrive. The final result can therefore
        /// depend on the row order. Each saved code needs a matching _Imp_ property, or
        /// SetPropValue throws.
        /// </summary>
        public void LoadFromIS_REPAR()
        {
            // Reads the year from the global again, overwriting the value captured by the
            // constructor before the IS_REPAR filter is built.
            _lcEjercicio = System.Convert.ToInt32(System.Convert.ToString(EW_GLOBAL._GetVariable("wc_any")));
            DataTable aPYG = new DataTable();
            DB.SQLExec("SELECT CODIGOIS, IMPORTE FROM " + DB.SQLDatabase("SOCIEDAD", "IS_REPAR") +
                " WHERE EMPRESA = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO = " + DB.SQLString(_lcEjercicio) + " AND CODIGOIS <> ''", ref aPYG, 0);
            foreach (DataRow d in aPYG.Rows)
            {
                string CodigoIS = d["CODIGOIS"].ToString().Trim();
                decimal Valor = System.Convert.ToDecimal(d["IMPORTE"]);
                // The code is trimmed before the property name is built, so "00141 " maps to
                // _Imp_00141.
                SetPropValue(this, "_Imp_" + CodigoIS, Valor);
            }

            // The arrays are null when Initiate matched no report type, so the null checks let the
            // saved values load on their own in that case.
            if (codigos_resto_situacion != null)
            {
                foreach (String item in codigos_resto_situacion)
                {
                    Decimal n = Val_DC_BS("Ejercicio", "CODIGOIS='" + item + "'", "GESTION");
                    SetPropValue(this, "_Imp_" + item, n);
                }
            }
            if (codigos_resto_pyg != null)
            {
                foreach (String item in codigos_resto_pyg)
                {
                    Decimal n = Val_DC_PYG("Ejercicio", "CODIGOIS='" + item + "'");
                    SetPropValue(this, "_Imp_" + item, n);
                }
            }
        }

        /// <summary>
        /// Removes every IS_REPAR row for this company and year, whatever its code or T_INFORME.
        /// </summary>
        public void BorrarRegistros_IS_REPAR()
        {
            DB.SQLExec("DELETE FROM " + DB.SQLDatabase("SOCIEDAD", "IS_REPAR") +
                " WHERE EMPRESA=" + DB.SQLString(_lcEmpresa) + " AND EJERCICIO=" + DB.SQLString(_lcEjercicio));
        }

        /// <summary>
        /// Reads one column from the first row of a query and returns it as a decimal, or 0.00 when
        /// the table comes back null or empty. cWhere is passed without the word WHERE, unlike in
        /// ExisteAlgunRegistro. Only the first row counts when several match.
        /// </summary>
        public decimal ValorDecimalCampo(string table, string field, string cWhere = "", string BBDD = "GESTION")
        {
            string cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            decimal n = 0.00M;
            // DC_ECPNB stores its amount under IMPORTE, so a request for EJERCICIO on that table
            // is redirected there. Both names are compared in lower case, so any casing matches.
            if (table.ToLower() == "dc_ecpnb" && field.ToLower() == "ejercicio")
                field = "importe";
            DataTable aTemp = new DataTable();
            string cSQL = "SELECT " + field + " FROM " + DB.SQLDatabase(BBDD, table);
            // With an empty cWhere there is no WHERE clause at all, and the first row of the whole
            // table is used.
            if (!string.IsNullOrEmpty(cWhere)) cSQL = cSQL + " WHERE " + cWhere;
            DB.SQLExec(cSQL, ref aTemp, 0);
            // A NULL in that column reaches Convert.ToDecimal as DBNull, which throws
            // InvalidCastException rather than returning zero.
            if (aTemp != null && aTemp.Rows.Count > 0) { n = System.Convert.ToDecimal(aTemp.Rows[0][field]); }
            return n;
        }

        /// <summary>
        /// Appends the company filter after the caller's condition with a leading AND. cWhere
        /// therefore has to be a non-empty condition, such as "CODIGOIS='00141'". The company code
        /// is read from the global on every call.
        /// </summary>
        public decimal Val_DC_BS(string field, string cWhere = "", string BBDD = "GESTION")
        {
            string cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            return ValorDecimalCampo("DC_BS", field, cWhere + " AND CODIGO = " + DB.SQLString(cEmpresa), BBDD);
        }

        /// <summary>
        /// Same as Val_DC_BS, for DC_PYG, always in the GESTION database.
        /// </summary>
        public decimal Val_DC_PYG(string field, string cWhere = "")
        {
            string cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            return ValorDecimalCampo("DC_PYG", field, cWhere + " AND CODIGO = " + DB.SQLString(cEmpresa));
        }


        /// <summary>
        /// ECPN readers used only by LoadECPN. The one for DC_ECPNB gets IMPORTE through
        /// ValorDecimalCampo's column redirect.
        /// </summary>
        public decimal Val_DC_ECPNA(string field, string cWhere = "")
        {
            string cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            return ValorDecimalCampo("DC_ECPNA", field, cWhere + " AND CODIGO = " + DB.SQLString(cEmpresa));
        }

        public decimal Val_DC_ECPNB(string field, string cWhere = "")
        {
            string cEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
            return ValorDecimalCampo("DC_ECPNB", field, cWhere + " AND CODIGO = " + DB.SQLString(cEmpresa));
        }

        /// <summary>
        /// Builds the parent-to-children map that CheckDisableCodes uses: a parent whose amount is
        /// zero disables its listed children. Unlike Items, the PYG entries list whole subtrees
        /// under one parent. For example, 00260 covers 00261, 00760 and the rest. The abbreviated
        /// branch is tried first here, unlike in LoadRepartos.
        /// </summary>
        protected virtual void LoadDisablesDictionary()
        {
            if (TipoInformeEnDeposito_Abreviado_o_Pyme())
            {
                // Same parent and child pairs as the abbreviated balance keys of Items.
                this.disablesBS.Add("00118", new[] { "00119", "00125" });
                disablesBS.Add("00126", new[] { "00127", "00133" });

                disablesBS.Add("00150", new[] { "00151", "00152" });
                disablesBS.Add("00102", new[] { "00106", "00110" });
                disablesBS.Add("00160", new[] { "00161", "00167" });
                disablesBS.Add("00168", new[] { "00169", "00175" });

                disablesBS.Add("00191", new[] { "00193", "01001", "01002" });
                disablesBS.Add("00240", new[] { "00241", "00242" });

                // A zero 00260 disables all eight of its descendants at once, the direct children
                // as well as 00760 to 00763.
                disablesPYG.Add("00260", new[] { "00261", "00760", "00761", "00262", "00762", "00763", "00263", "00264" });
                disablesPYG.Add("00265", new[] { "00266", "00267", "00268", "00269" });
                disablesPYG.Add("00270", new[] { "00271", "00273", "00274", "00275", "00276", "00277", "00278" });
                disablesPYG.Add("00279", new[] { "00253", "00254", "00281", "00282", "00283", "00709" });
                disablesPYG.Add("00287", new[] { "00288", "00289", "00290", "00291", "00292", "00293", "00710" });
                disablesPYG.Add("00297", new[] { "00298", "00299", "00300", "00301", "00302", "00303", "00304" });
                disablesPYG.Add("00305", new[] { "00306", "00307", "00308" });
                disablesPYG.Add("00313", new[] { "00314", "00315", "00316", "00317", "00318", "00319", "00320", "00321", "00322", "00323" });
            }
            else if (TipoInformeEnDeposito_Normal())
            {
                // Balance entries for the normal type, matching Items exactly.
                this.disablesBS.Add("00141", new[] { "00142", "00143" });
                disablesBS.Add("00144", new[] { "00145", "00146" });

                disablesBS.Add("00150", new[] { "00151", "00152" });
                disablesBS.Add("00191", new[] { "00192", "00193", "00702", "01001", "01002" });
                disablesBS.Add("00230", new[] { "00703", "00704" });
                disablesBS.Add("00240", new[] { "00241", "00242" });

                // For the normal type, 00260 covers only 00261, 00760 and 00761. 00262, 00263 and
                // 00264 get their own keys, so each of them is disabled according to its own
                // amount.
                disablesPYG.Add("00260", new[] { "00261", "00760", "00761" });
                disablesPYG.Add("00262", new[] { "00262", "00762", "00763", "00263", "00264" });
                disablesPYG.Add("00263", new[] { "00263" });
                disablesPYG.Add("00264", new[] { "00264" });
                disablesPYG.Add("00265", new[] { "00266", "00267", "00268", "00269" });
                disablesPYG.Add("00270", new[] { "00271", "00273", "00274", "00275", "00276", "00277", "00278" });
                disablesPYG.Add("00280", new[] { "00253", "00254" });
                disablesPYG.Add("00287", new[] { "00288", "00289", "00290", "00291", "00292", "00293", "00710" });
                disablesPYG.Add("00705", new[] { "00706", "00707", "00708" });
                disablesPYG.Add("00313", new[] { "00314", "00315", "00316", "00317", "00318", "00319", "00320", "00321", "00322", "00323" });

            }
        }

        /// <summary>
        /// Builds the list of codes the screen should lock. It holds every nomodificables code,
        /// every key of both disable maps, and the children of any key whose amount is exactly
        /// zero. The list is not deduplicated, so a code can appear more than once. Each key needs
        /// an _Imp_ property.
        /// </summary>
        public List<string> CheckDisableCodes()
        {
            List<string> disableList = new List<string>();
            // These codes are added first and whatever their amount.
            foreach (var c in nomodificables) disableList.Add(c);
            foreach (var kvp in disablesBS)
            {
                string item = kvp.Key;
                string[] disables = kvp.Value;
                Decimal itemValue = GetPropValue(this, "_Imp_" + item);
                disableList.Add(item);
                // Only an exact zero disables the children. For example, 00150 = 0 adds 00151 and
                // 00152, while 00150 = 0.01 adds only 00150 itself.
                if (itemValue == 0.0M)
                    foreach (var c in disables) disableList.Add(c);
            }

            foreach (var kvp in disablesPYG)
            {
                string item = kvp.Key;
                string[] disables = kvp.Value;
                Decimal itemValue = GetPropValue(this, "_Imp_" + item);
                disableList.Add(item);
                if (itemValue == 0.0M)
                    foreach (var c in disables) disableList.Add(c);
            }
            return disableList;
        }



        /// <summary>
        /// Looks up a public property of that name on the runtime type and converts its value to
        /// decimal. An unknown name makes GetProperty return null, and the GetValue call then
        /// throws NullReferenceException.
        /// </summary>
        protected Decimal GetPropValue(object src, string propName)
        {
            return Convert.ToDecimal(src.GetType().GetProperty(propName).GetValue(src, null));
        }

        /// <summary>
        /// Writes through the property setter, so any side effects in the setter, such as
        /// recomputing a parent total, run exactly as they would for a direct assignment.
        /// </summary>
        protected void SetPropValue(object src, string propName, Decimal value)
        {
            src.GetType().GetProperty(propName).SetValue(src, value, null);
        }

        /// <summary>
        /// Starts from the calendar year of the date. It then looks for a period in EJERCICI whose
        /// PERIODOINI and PERIODOFIN enclose the date, and uses its ANY value instead. For example,
        /// a date in a period labelled 2023 that starts in 2022 returns 2023. When no period
        /// matches, the calendar year is returned.
        /// </summary>
        protected int Ejercicio4Fecha(DateTime fecha)
        {
            int e = 0;
            e = Convert.ToInt32(fecha.Year);
            DataTable aEjercicios = new DataTable();
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") +
                " WHERE " + DB.SQLString(fecha) + " >= PERIODOINI AND " +
                DB.SQLString(fecha) + " <=  PERIODOFIN ", ref aEjercicios, 0);
            // When periods overlap, only the first row returned is used.
            if (aEjercicios != null && aEjercicios.Rows.Count > 0)
            {
                e = Convert.ToInt32(aEjercicios.Rows[0]["ANY"]);
            }
            return e;
        }

        /// <summary>
        /// Returns true when the tab identified by iSolapa has source data. That means at least one
        /// row for the company, with a nonzero EJERCICIO, among the parent codes chosen for that
        /// tab and report type. Tab ids not handled for the current type, and companies of neither
        /// type, return false.
        /// </summary>
        public bool MostrarSolapa(int iSolapa)
        {
            string cWhere = "";
            bool b = false;
            if (this.TipoInformeEnDeposito_Abreviado_o_Pyme())
            {
                // For abbreviated or Pyme companies only Nitga, Pyg and EpcnA are handled, so
                // EpcnB returns false.
                switch (iSolapa)
                {
                    case (int)(Solapas.Nitga):
                        cWhere = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00118', '00126', '00150', '00102', '00160', '00168', '00191', '00240')";
                        b = this.ExisteAlgunRegistroEnDC_BS(cWhere);
                        break;

                    case (int)Solapas.Pyg:
                        cWhere = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00260', '00265', '00270', '00279')";
                        b = this.ExisteAlgunRegistroEnDC_PYG(cWhere);
                        break;

                    case (int)Solapas.EpcnA:
                        cWhere = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00287', '00297', '00305', '00313')";
                        b = this.ExisteAlgunRegistroEnDC_PYG(cWhere);
                        break;
                }
            }
            else if (this.TipoInformeEnDeposito_Normal())
            {
                // For normal companies each of the four tabs has its own code set; Nitga is
                // checked against DC_BS and the other three against DC_PYG.
                switch (iSolapa)
                {
                    case (int)Solapas.Nitga:
                        cWhere = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00141','00144', '00150', '00191', '00230','00240')";
                        b = this.ExisteAlgunRegistroEnDC_BS(cWhere);
                        break;

                    case (int)Solapas.Pyg:
                        cWhere = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00260', '00265', '00270', '00280')";
                        b = this.ExisteAlgunRegistroEnDC_PYG(cWhere);
                        break;

                    case (int)Solapas.EpcnB:
                        cWhere = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00287', '00705')";
                        b = this.ExisteAlgunRegistroEnDC_PYG(cWhere);
                        break;

                    case (int)Solapas.EpcnA:
                        cWhere = " WHERE CODIGO = " + DB.SQLString(_lcEmpresa) + " AND EJERCICIO <> 0 AND CODIGOIS  IN ('00313')";
                        b = this.ExisteAlgunRegistroEnDC_PYG(cWhere);
                        break;
                }
            }

            return b;
        }

        /// <summary>
        /// Appends one line to log.txt in the directory of the running assembly. File.AppendText
        /// creates the file if it does not exist, and Close flushes the text to disk.
        /// </summary>
        protected void SendLog(string text)
        {
            StreamWriter log = File.AppendText(Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + @"\log.txt");
            log.WriteLine(text);
            log.Close();
        }
    }
}
