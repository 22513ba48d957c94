/*
 * Runs balance checks on an equity-changes grid and on cash-flow totals. Each check is a method on
 * the partial CSharpBOE class that returns a boxed bool, which is true when one total code equals
 * the sum of its component codes. Values are read only through GetValue with a string code and
 * passed one by one through ToInt before the == comparison, so the test is exact equality with no
 * tolerance. Each method's ErrorBOEAttribute carries Tipo 1, an Orden rising from 205 to 238, the
 * same condition with bracketed codes, a message and the codes read. The methods keep no state of
 * their own, though 1_234 and 1_235 add up totals that 1_228 to 1_233 check.
 */
using Sage.XBRL;


namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {

        #region Codigos de contexto

#pragma warning restore 1591

        #region Errores

        /// <summary>
        /// Orden 205 to 214 step through columns 04 to 13 of one grid. The first three digits of a
        /// code pick a row, with 516 as the total and 517 to 523 as the seven components, and the
        /// last two digits pick the column. Each method compares row 516 with the sum of rows 517
        /// to 523 in one column.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 205, Cuadro = "", Condicion = "ToInt([51604]) == ToInt([51704]) + ToInt([51804]) + ToInt([51904]) + ToInt([52004]) + ToInt([52104]) + ToInt([52204]) + ToInt([52304])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESERVAS.", Codes = "51604, 51704, 51804, 51904, 52004, 52104, 52204, 52304")]
        public object EvalCode_1_205()
        {
            // Example: if 51704 is 100, 51804 is -20 and the other five components are 0, the sum
            // is 80, so this returns true only when 51604 is 80. Any other value returns false,
            // boxed as object.
            return ToInt(GetValue("51604")) == ToInt(GetValue("51704")) + ToInt(GetValue("51804")) + ToInt(GetValue("51904")) + ToInt(GetValue("52004")) + ToInt(GetValue("52104")) + ToInt(GetValue("52204")) + ToInt(GetValue("52304"));
        }

        /// <summary>
        /// The same row-516 against rows-517-to-523 rule, moved to column 05. Only the last two
        /// digits of every code change from the check before.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 206, Cuadro = "", Condicion = "ToInt([51605]) == ToInt([51705]) + ToInt([51805]) + ToInt([51905]) + ToInt([52005]) + ToInt([52105]) + ToInt([52205]) + ToInt([52305])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51605, 51705, 51805, 51905, 52005, 52105, 52205, 52305")]
        public object EvalCode_1_206()
        {
            // Each operand is converted by ToInt before it is added, so the sum is built from the
            // converted values and not from whatever GetValue returns.
            return ToInt(GetValue("51605")) == ToInt(GetValue("51705")) + ToInt(GetValue("51805")) + ToInt(GetValue("51905")) + ToInt(GetValue("52005")) + ToInt(GetValue("52105")) + ToInt(GetValue("52205")) + ToInt(GetValue("52305"));
        }

        /// <summary>
        /// Column 06 of the same grid, with the same eight-code layout: one total and seven
        /// components.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 207, Cuadro = "", Condicion = "ToInt([51606]) == ToInt([51706]) + ToInt([51806]) + ToInt([51906]) + ToInt([52006]) + ToInt([52106]) + ToInt([52206]) + ToInt([52306])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51606, 51706, 51806, 51906, 52006, 52106, 52206, 52306")]
        public object EvalCode_1_207()
        {
            // C# evaluates operands left to right, so GetValue is called eight times here, once
            // per code in Codes, with the total read first.
            return ToInt(GetValue("51606")) == ToInt(GetValue("51706")) + ToInt(GetValue("51806")) + ToInt(GetValue("51906")) + ToInt(GetValue("52006")) + ToInt(GetValue("52106")) + ToInt(GetValue("52206")) + ToInt(GetValue("52306"));
        }

        /// <summary>
        /// Column 07. The Condicion string restates this method's return expression, with each
        /// GetValue call written as a bracketed code.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 208, Cuadro = "", Condicion = "ToInt([51607]) == ToInt([51707]) + ToInt([51807]) + ToInt([51907]) + ToInt([52007]) + ToInt([52107]) + ToInt([52207]) + ToInt([52307])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51607, 51707, 51807, 51907, 52007, 52107, 52207, 52307")]
        public object EvalCode_1_208()
        {
            // Codes in the attribute and the strings passed to GetValue are the same eight codes
            // in the same order. If one is edited and the other is not, the attribute describes a
            // different test from the one the method runs.
            return ToInt(GetValue("51607")) == ToInt(GetValue("51707")) + ToInt(GetValue("51807")) + ToInt(GetValue("51907")) + ToInt(GetValue("52007")) + ToInt(GetValue("52107")) + ToInt(GetValue("52207")) + ToInt(GetValue("52307"));
        }

        /// <summary>
        /// Column 08 of the grid, with row 516 as the total over rows 517 to 523.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 209, Cuadro = "", Condicion = "ToInt([51608]) == ToInt([51708]) + ToInt([51808]) + ToInt([51908]) + ToInt([52008]) + ToInt([52108]) + ToInt([52208]) + ToInt([52308])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51608, 51708, 51808, 51908, 52008, 52108, 52208, 52308")]
        public object EvalCode_1_209()
        {
            // A zero total can pass when components cancel: 51708 = 50, 51808 = -50 and the rest 0
            // give a sum of 0, which matches 51608 = 0.
            return ToInt(GetValue("51608")) == ToInt(GetValue("51708")) + ToInt(GetValue("51808")) + ToInt(GetValue("51908")) + ToInt(GetValue("52008")) + ToInt(GetValue("52108")) + ToInt(GetValue("52208")) + ToInt(GetValue("52308"));
        }

        /// <summary>
        /// Column 09, built the same way as the columns around it.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 210, Cuadro = "", Condicion = "ToInt([51609]) == ToInt([51709]) + ToInt([51809]) + ToInt([51909]) + ToInt([52009]) + ToInt([52109]) + ToInt([52209]) + ToInt([52309])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51609, 51709, 51809, 51909, 52009, 52109, 52209, 52309")]
        public object EvalCode_1_210()
        {
            // Only the total side is a single code. A wrong value in any one of the seven
            // components makes the whole comparison false.
            return ToInt(GetValue("51609")) == ToInt(GetValue("51709")) + ToInt(GetValue("51809")) + ToInt(GetValue("51909")) + ToInt(GetValue("52009")) + ToInt(GetValue("52109")) + ToInt(GetValue("52209")) + ToInt(GetValue("52309"));
        }

        /// <summary>
        /// Column 10 of the grid.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 211, Cuadro = "", Condicion = "ToInt([51610]) == ToInt([51710]) + ToInt([51810]) + ToInt([51910]) + ToInt([52010]) + ToInt([52110]) + ToInt([52210]) + ToInt([52310])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "51610, 51710, 51810, 51910, 52010, 52110, 52210, 52310")]
        public object EvalCode_1_211()
        {
            // The result is a plain equality, so the check reports a mismatch but not which
            // operand caused it.
            return ToInt(GetValue("51610")) == ToInt(GetValue("51710")) + ToInt(GetValue("51810")) + ToInt(GetValue("51910")) + ToInt(GetValue("52010")) + ToInt(GetValue("52110")) + ToInt(GetValue("52210")) + ToInt(GetValue("52310"));
        }

        /// <summary>
        /// Column 11 of the grid.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 212, Cuadro = "", Condicion = "ToInt([51611]) == ToInt([51711]) + ToInt([51811]) + ToInt([51911]) + ToInt([52011]) + ToInt([52111]) + ToInt([52211]) + ToInt([52311])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "51611, 51711, 51811, 51911, 52011, 52111, 52211, 52311")]
        public object EvalCode_1_212()
        {
            // Eight lookups, one total against seven components, as in each of the column checks
            // from 1_205 to 1_214.
            return ToInt(GetValue("51611")) == ToInt(GetValue("51711")) + ToInt(GetValue("51811")) + ToInt(GetValue("51911")) + ToInt(GetValue("52011")) + ToInt(GetValue("52111")) + ToInt(GetValue("52211")) + ToInt(GetValue("52311"));
        }

        /// <summary>
        /// Column 12, the last single-item column before the grid's total column.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 213, Cuadro = "", Condicion = "ToInt([51612]) == ToInt([51712]) + ToInt([51812]) + ToInt([51912]) + ToInt([52012]) + ToInt([52112]) + ToInt([52212]) + ToInt([52312])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51612, 51712, 51812, 51912, 52012, 52112, 52212, 52312")]
        public object EvalCode_1_213()
        {
            // Same shape as 1_213's neighbours: row 516 against rows 517 to 523, here with column
            // digits 12.
            return ToInt(GetValue("51612")) == ToInt(GetValue("51712")) + ToInt(GetValue("51812")) + ToInt(GetValue("51912")) + ToInt(GetValue("52012")) + ToInt(GetValue("52112")) + ToInt(GetValue("52212")) + ToInt(GetValue("52312"));
        }

        /// <summary>
        /// Column 13 carries the grid's overall total, so this ties the row-516 total to rows 517
        /// to 523 in that column, just as 1_205 to 1_213 do for their own columns.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 214, Cuadro = "", Condicion = "ToInt([51613]) == ToInt([51713]) + ToInt([51813]) + ToInt([51913]) + ToInt([52013]) + ToInt([52113]) + ToInt([52213]) + ToInt([52313])", Descripcion = "ERROR CUADRE SALDO TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.", Codes = "51613, 51713, 51813, 51913, 52013, 52113, 52213, 52313")]
        public object EvalCode_1_214()
        {
            // When each of 1_205 to 1_213 passes and column 13 holds the row totals, this check
            // passes too. Otherwise it fails on its own values.
            return ToInt(GetValue("51613")) == ToInt(GetValue("51713")) + ToInt(GetValue("51813")) + ToInt(GetValue("51913")) + ToInt(GetValue("52013")) + ToInt(GetValue("52113")) + ToInt(GetValue("52213")) + ToInt(GetValue("52313"));
        }

        /// <summary>
        /// From Orden 215 the grid repeats for the prior year. Each code is the current-year code
        /// with a 9 appended, so row 516 column 01 becomes 516019, and the same rule applies, here
        /// for column 01.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 215, Cuadro = "", Condicion = "ToInt([516019]) == ToInt([517019]) + ToInt([518019]) + ToInt([519019]) + ToInt([520019]) + ToInt([521019]) + ToInt([522019]) + ToInt([523019])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "516019, 517019, 518019, 519019, 520019, 521019, 522019, 523019")]
        public object EvalCode_1_215()
        {
            // Example: 517019 = 300, 522019 = -100 and the rest 0 give a sum of 200, so 516019
            // must be 200 for a true result.
            return ToInt(GetValue("516019")) == ToInt(GetValue("517019")) + ToInt(GetValue("518019")) + ToInt(GetValue("519019")) + ToInt(GetValue("520019")) + ToInt(GetValue("521019")) + ToInt(GetValue("522019")) + ToInt(GetValue("523019"));
        }

        /// <summary>
        /// Prior-year column 02, following the appended-9 layout.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 216, Cuadro = "", Condicion = "ToInt([516029]) == ToInt([517029]) + ToInt([518029]) + ToInt([519029]) + ToInt([520029]) + ToInt([521029]) + ToInt([522029]) + ToInt([523029])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "516029, 517029, 518029, 519029, 520029, 521029, 522029, 523029")]
        public object EvalCode_1_216()
        {
            // Eight lookups, with every code ending in 9 to mark the prior-year value of the same
            // row and column.
            return ToInt(GetValue("516029")) == ToInt(GetValue("517029")) + ToInt(GetValue("518029")) + ToInt(GetValue("519029")) + ToInt(GetValue("520029")) + ToInt(GetValue("521029")) + ToInt(GetValue("522029")) + ToInt(GetValue("523029"));
        }

        /// <summary>
        /// Prior-year column 03.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 217, Cuadro = "", Condicion = "ToInt([516039]) == ToInt([517039]) + ToInt([518039]) + ToInt([519039]) + ToInt([520039]) + ToInt([521039]) + ToInt([522039]) + ToInt([523039])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "516039, 517039, 518039, 519039, 520039, 521039, 522039, 523039")]
        public object EvalCode_1_217()
        {
            return ToInt(GetValue("516039")) == ToInt(GetValue("517039")) + ToInt(GetValue("518039")) + ToInt(GetValue("519039")) + ToInt(GetValue("520039")) + ToInt(GetValue("521039")) + ToInt(GetValue("522039")) + ToInt(GetValue("523039"));
        }

        /// <summary>
        /// Prior-year column 04, the counterpart of 1_205: the same codes with a 9 appended.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 218, Cuadro = "", Condicion = "ToInt([516049]) == ToInt([517049]) + ToInt([518049]) + ToInt([519049]) + ToInt([520049]) + ToInt([521049]) + ToInt([522049]) + ToInt([523049])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESERVAS.", Codes = "516049, 517049, 518049, 519049, 520049, 521049, 522049, 523049")]
        public object EvalCode_1_218()
        {
            // A code list that leaves out the trailing 9 would read current-year values instead,
            // and the check would then match 1_205.
            return ToInt(GetValue("516049")) == ToInt(GetValue("517049")) + ToInt(GetValue("518049")) + ToInt(GetValue("519049")) + ToInt(GetValue("520049")) + ToInt(GetValue("521049")) + ToInt(GetValue("522049")) + ToInt(GetValue("523049"));
        }

        /// <summary>
        /// Prior-year column 05, the counterpart of 1_206.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 219, Cuadro = "", Condicion = "ToInt([516059]) == ToInt([517059]) + ToInt([518059]) + ToInt([519059]) + ToInt([520059]) + ToInt([521059]) + ToInt([522059]) + ToInt([523059])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "516059, 517059, 518059, 519059, 520059, 521059, 522059, 523059")]
        public object EvalCode_1_219()
        {
            return ToInt(GetValue("516059")) == ToInt(GetValue("517059")) + ToInt(GetValue("518059")) + ToInt(GetValue("519059")) + ToInt(GetValue("520059")) + ToInt(GetValue("521059")) + ToInt(GetValue("522059")) + ToInt(GetValue("523059"));
        }

        /// <summary>
        /// Prior-year column 06, the counterpart of 1_207.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 220, Cuadro = "", Condicion = "ToInt([516069]) == ToInt([517069]) + ToInt([518069]) + ToInt([519069]) + ToInt([520069]) + ToInt([521069]) + ToInt([522069]) + ToInt([523069])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "516069, 517069, 518069, 519069, 520069, 521069, 522069, 523069")]
        public object EvalCode_1_220()
        {
            return ToInt(GetValue("516069")) == ToInt(GetValue("517069")) + ToInt(GetValue("518069")) + ToInt(GetValue("519069")) + ToInt(GetValue("520069")) + ToInt(GetValue("521069")) + ToInt(GetValue("522069")) + ToInt(GetValue("523069"));
        }

        /// <summary>
        /// Prior-year column 07, the counterpart of 1_208.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 221, Cuadro = "", Condicion = "ToInt([516079]) == ToInt([517079]) + ToInt([518079]) + ToInt([519079]) + ToInt([520079]) + ToInt([521079]) + ToInt([522079]) + ToInt([523079])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "516079, 517079, 518079, 519079, 520079, 521079, 522079, 523079")]
        public object EvalCode_1_221()
        {
            return ToInt(GetValue("516079")) == ToInt(GetValue("517079")) + ToInt(GetValue("518079")) + ToInt(GetValue("519079")) + ToInt(GetValue("520079")) + ToInt(GetValue("521079")) + ToInt(GetValue("522079")) + ToInt(GetValue("523079"));
        }

        /// <summary>
        /// Prior-year column 08, the counterpart of 1_209.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 222, Cuadro = "", Condicion = "ToInt([516089]) == ToInt([517089]) + ToInt([518089]) + ToInt([519089]) + ToInt([520089]) + ToInt([521089]) + ToInt([522089]) + ToInt([523089])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "516089, 517089, 518089, 519089, 520089, 521089, 522089, 523089")]
        public object EvalCode_1_222()
        {
            return ToInt(GetValue("516089")) == ToInt(GetValue("517089")) + ToInt(GetValue("518089")) + ToInt(GetValue("519089")) + ToInt(GetValue("520089")) + ToInt(GetValue("521089")) + ToInt(GetValue("522089")) + ToInt(GetValue("523089"));
        }

        /// <summary>
        /// Prior-year column 09, the counterpart of 1_210.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 223, Cuadro = "", Condicion = "ToInt([516099]) == ToInt([517099]) + ToInt([518099]) + ToInt([519099]) + ToInt([520099]) + ToInt([521099]) + ToInt([522099]) + ToInt([523099])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "516099, 517099, 518099, 519099, 520099, 521099, 522099, 523099")]
        public object EvalCode_1_223()
        {
            return ToInt(GetValue("516099")) == ToInt(GetValue("517099")) + ToInt(GetValue("518099")) + ToInt(GetValue("519099")) + ToInt(GetValue("520099")) + ToInt(GetValue("521099")) + ToInt(GetValue("522099")) + ToInt(GetValue("523099"));
        }

        /// <summary>
        /// Prior-year column 10, the counterpart of 1_211.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 224, Cuadro = "", Condicion = "ToInt([516109]) == ToInt([517109]) + ToInt([518109]) + ToInt([519109]) + ToInt([520109]) + ToInt([521109]) + ToInt([522109]) + ToInt([523109])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "516109, 517109, 518109, 519109, 520109, 521109, 522109, 523109")]
        public object EvalCode_1_224()
        {
            return ToInt(GetValue("516109")) == ToInt(GetValue("517109")) + ToInt(GetValue("518109")) + ToInt(GetValue("519109")) + ToInt(GetValue("520109")) + ToInt(GetValue("521109")) + ToInt(GetValue("522109")) + ToInt(GetValue("523109"));
        }

        /// <summary>
        /// Prior-year column 11, the counterpart of 1_212.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 225, Cuadro = "", Condicion = "ToInt([516119]) == ToInt([517119]) + ToInt([518119]) + ToInt([519119]) + ToInt([520119]) + ToInt([521119]) + ToInt([522119]) + ToInt([523119])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "516119, 517119, 518119, 519119, 520119, 521119, 522119, 523119")]
        public object EvalCode_1_225()
        {
            return ToInt(GetValue("516119")) == ToInt(GetValue("517119")) + ToInt(GetValue("518119")) + ToInt(GetValue("519119")) + ToInt(GetValue("520119")) + ToInt(GetValue("521119")) + ToInt(GetValue("522119")) + ToInt(GetValue("523119"));
        }

        /// <summary>
        /// Prior-year column 12, the counterpart of 1_213.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 226, Cuadro = "", Condicion = "ToInt([516129]) == ToInt([517129]) + ToInt([518129]) + ToInt([519129]) + ToInt([520129]) + ToInt([521129]) + ToInt([522129]) + ToInt([523129])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "516129, 517129, 518129, 519129, 520129, 521129, 522129, 523129")]
        public object EvalCode_1_226()
        {
            return ToInt(GetValue("516129")) == ToInt(GetValue("517129")) + ToInt(GetValue("518129")) + ToInt(GetValue("519129")) + ToInt(GetValue("520129")) + ToInt(GetValue("521129")) + ToInt(GetValue("522129")) + ToInt(GetValue("523129"));
        }

        /// <summary>
        /// Prior-year column 13, the overall-total column, the counterpart of 1_214.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 227, Cuadro = "", Condicion = "ToInt([516139]) == ToInt([517139]) + ToInt([518139]) + ToInt([519139]) + ToInt([520139]) + ToInt([521139]) + ToInt([522139]) + ToInt([523139])", Descripcion = "ERROR CUADRE SALDO TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes = "516139, 517139, 518139, 519139, 520139, 521139, 522139, 523139")]
        public object EvalCode_1_227()
        {
            // As with 1_214, this passes whenever the prior-year column checks pass and column 13
            // holds their row totals.
            return ToInt(GetValue("516139")) == ToInt(GetValue("517139")) + ToInt(GetValue("518139")) + ToInt(GetValue("519139")) + ToInt(GetValue("520139")) + ToInt(GetValue("521139")) + ToInt(GetValue("522139")) + ToInt(GetValue("523139"));
        }

        /// <summary>
        /// From Orden 228 the checks become single lists in which the middle digits count the
        /// items. Here 612009 is compared with the eleven items 612019 to 612119, and each code
        /// ends in 9 for the prior year.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 228, Cuadro = "", Condicion = "ToInt([612009]) == ToInt([612019]) + ToInt([612029]) + ToInt([612039]) + ToInt([612049]) + ToInt([612059]) + ToInt([612069]) + ToInt([612079]) + ToInt([612089]) + ToInt([612099]) + ToInt([612109]) + ToInt([612119])", Descripcion = "ERROR CUADRE TOTAL AJUSTES DEL RESULTADO EJERCICIO ANTERIOR.", Codes = "612009, 612019, 612029, 612039, 612049, 612059, 612069, 612079, 612089, 612099, 612109, 612119")]
#pragma warning disable 1591
        public object EvalCode_1_228()
        {
            // Example: items 612019 = 500 and 612029 = -120, with the other nine items 0, give a
            // sum of 380, so 612009 must be 380.
            return ToInt(GetValue("612009")) == ToInt(GetValue("612019")) + ToInt(GetValue("612029")) + ToInt(GetValue("612039")) + ToInt(GetValue("612049")) + ToInt(GetValue("612059")) + ToInt(GetValue("612069")) + ToInt(GetValue("612079")) + ToInt(GetValue("612089")) + ToInt(GetValue("612099")) + ToInt(GetValue("612109")) + ToInt(GetValue("612119"));
        }

        /// <summary>
        /// Current-year counterpart of 1_228: 61200 against 61201 to 61211. These are the same
        /// eleven items without the trailing 9.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 229, Cuadro = "", Condicion = "ToInt([61200]) == ToInt([61201]) + ToInt([61202]) + ToInt([61203]) + ToInt([61204]) + ToInt([61205]) + ToInt([61206]) + ToInt([61207]) + ToInt([61208]) + ToInt([61209]) + ToInt([61210]) + ToInt([61211])", Descripcion = "ERROR CUADRE TOTAL AJUSTES DEL RESULTADO EJERCICIO ACTUAL.", Codes = "61200, 61201, 61202, 61203, 61204, 61205, 61206, 61207, 61208, 61209, 61210, 61211")]
        public object EvalCode_1_229()
        {
            // Twelve lookups, one total and eleven items. 61200 is also one of the four operands
            // summed in 1_235.
            return ToInt(GetValue("61200")) == ToInt(GetValue("61201")) + ToInt(GetValue("61202")) + ToInt(GetValue("61203")) + ToInt(GetValue("61204")) + ToInt(GetValue("61205")) + ToInt(GetValue("61206")) + ToInt(GetValue("61207")) + ToInt(GetValue("61208")) + ToInt(GetValue("61209")) + ToInt(GetValue("61210")) + ToInt(GetValue("61211"));
        }

        /// <summary>
        /// Prior-year list of six items, 613019 to 613069, summed against 613009.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 230, Cuadro = "", Condicion = "ToInt([613009]) == ToInt([613019]) + ToInt([613029]) + ToInt([613039]) + ToInt([613049]) + ToInt([613059]) + ToInt([613069])", Descripcion = "ERROR CUADRE TOTAL CAMBIOS EN EL CAPITAL CORRIENTE EJERCICIO ANTERIOR.", Codes = "613009, 613019, 613029, 613039, 613049, 613059, 613069")]
        public object EvalCode_1_230()
        {
            // 613009, checked here, is also an operand of the prior-year cash-flow total in 1_234.
            return ToInt(GetValue("613009")) == ToInt(GetValue("613019")) + ToInt(GetValue("613029")) + ToInt(GetValue("613039")) + ToInt(GetValue("613049")) + ToInt(GetValue("613059")) + ToInt(GetValue("613069"));
        }

        /// <summary>
        /// Current-year counterpart of 1_230: 61300 against 61301 to 61306.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 231, Cuadro = "", Condicion = "ToInt([61300]) == ToInt([61301]) + ToInt([61302]) + ToInt([61303]) + ToInt([61304]) + ToInt([61305]) + ToInt([61306])", Descripcion = "ERROR CUADRE TOTAL CAMBIOS EN EL CAPITAL CORRIENTE EJERCICIO ACTUAL.", Codes = "61300, 61301, 61302, 61303, 61304, 61305, 61306")]
        public object EvalCode_1_231()
        {
            // 61300 feeds the current-year total in 1_235, so a mismatch here often shows up there
            // as well.
            return ToInt(GetValue("61300")) == ToInt(GetValue("61301")) + ToInt(GetValue("61302")) + ToInt(GetValue("61303")) + ToInt(GetValue("61304")) + ToInt(GetValue("61305")) + ToInt(GetValue("61306"));
        }

        /// <summary>
        /// Prior-year list of five items, 614019 to 614059, summed against 614009.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 232, Cuadro = "", Condicion = "ToInt([614009]) == ToInt([614019]) + ToInt([614029]) + ToInt([614039]) + ToInt([614049]) + ToInt([614059])", Descripcion = "ERROR CUADRE TOTAL OTROS FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes = "614009, 614019, 614029, 614039, 614049, 614059")]
        public object EvalCode_1_232()
        {
            // Six lookups, one total and five items, in the same layout as 1_230 but with the 614
            // prefix.
            return ToInt(GetValue("614009")) == ToInt(GetValue("614019")) + ToInt(GetValue("614029")) + ToInt(GetValue("614039")) + ToInt(GetValue("614049")) + ToInt(GetValue("614059"));
        }

        /// <summary>
        /// Current-year counterpart of 1_232: 61400 against 61401 to 61405.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 233, Cuadro = "", Condicion = "ToInt([61400]) == ToInt([61401]) + ToInt([61402]) + ToInt([61403]) + ToInt([61404]) + ToInt([61405])", Descripcion = "ERROR CUADRE TOTAL OTROS FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE EXPLOTACIÓN EJERCICIO ACTUAL.", Codes = "61400, 61401, 61402, 61403, 61404, 61405")]
        public object EvalCode_1_233()
        {
            // 61400 is the last operand of the current-year total in 1_235.
            return ToInt(GetValue("61400")) == ToInt(GetValue("61401")) + ToInt(GetValue("61402")) + ToInt(GetValue("61403")) + ToInt(GetValue("61404")) + ToInt(GetValue("61405"));
        }

        /// <summary>
        /// Sums totals rather than items. 612009, 613009 and 614009 are the left sides of 1_228,
        /// 1_230 and 1_232, and 611009 is added directly, so this checks 615009 against four
        /// subtotals.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 234, Cuadro = "", Condicion = "ToInt([615009]) == ToInt([611009]) + ToInt([612009]) + ToInt([613009]) + ToInt([614009])", Descripcion = "ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes = "615009, 611009, 612009, 613009, 614009")]
        public object EvalCode_1_234()
        {
            // Example: 611009 = 1000, 612009 = 200, 613009 = -150 and 614009 = -50 sum to 1000, so
            // 615009 must be 1000. This check can pass even while 1_228 to 1_232 fail, because it
            // reads only the subtotals.
            return ToInt(GetValue("615009")) == ToInt(GetValue("611009")) + ToInt(GetValue("612009")) + ToInt(GetValue("613009")) + ToInt(GetValue("614009"));
        }

        /// <summary>
        /// Current-year counterpart of 1_234. 61200, 61300 and 61400 are the totals checked by
        /// 1_229, 1_231 and 1_233, and 61100 is added alongside them.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 235, Cuadro = "", Condicion = "ToInt([61500]) == ToInt([61100]) + ToInt([61200]) + ToInt([61300]) + ToInt([61400])", Descripcion = "ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE EXPLOTACIÓN EJERCICIO ACTUAL.", Codes = "61500, 61100, 61200, 61300, 61400")]
        public object EvalCode_1_235()
        {
            // Five lookups. Because the operands are subtotals, a wrong item row surfaces here
            // only through the subtotal that contains it.
            return ToInt(GetValue("61500")) == ToInt(GetValue("61100")) + ToInt(GetValue("61200")) + ToInt(GetValue("61300")) + ToInt(GetValue("61400"));
        }

        /// <summary>
        /// Prior-year list of eight items, 621019 to 621089, summed against 621009.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 236, Cuadro = "", Condicion = "ToInt([621009]) == ToInt([621019]) + ToInt([621029]) + ToInt([621039]) + ToInt([621049]) + ToInt([621059]) + ToInt([621069]) + ToInt([621079]) + ToInt([621089])", Descripcion = "ERROR CUADRE TOTAL PAGOS POR INVERSIONES EJERCICIO ANTERIOR.", Codes = "621009, 621019, 621029, 621039, 621049, 621059, 621069, 621079, 621089")]
        public object EvalCode_1_236()
        {
            // Example: 621019 = 400 and 621049 = 250, with the other six items 0, sum to 650, so
            // 621009 must be 650.
            return ToInt(GetValue("621009")) == ToInt(GetValue("621019")) + ToInt(GetValue("621029")) + ToInt(GetValue("621039")) + ToInt(GetValue("621049")) + ToInt(GetValue("621059")) + ToInt(GetValue("621069")) + ToInt(GetValue("621079")) + ToInt(GetValue("621089"));
        }

        /// <summary>
        /// Current-year counterpart of 1_236: 62100 against 62101 to 62108.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 237, Cuadro = "", Condicion = "ToInt([62100]) == ToInt([62101]) + ToInt([62102]) + ToInt([62103]) + ToInt([62104]) + ToInt([62105]) + ToInt([62106]) + ToInt([62107]) + ToInt([62108])", Descripcion = "ERROR CUADRE TOTAL PAGOS POR INVERSIONES EJERCICIO ACTUAL.", Codes = "62100, 62101, 62102, 62103, 62104, 62105, 62106, 62107, 62108")]
        public object EvalCode_1_237()
        {
            // Nine lookups, one total and eight items, in the same layout as 1_236 without the
            // trailing 9.
            return ToInt(GetValue("62100")) == ToInt(GetValue("62101")) + ToInt(GetValue("62102")) + ToInt(GetValue("62103")) + ToInt(GetValue("62104")) + ToInt(GetValue("62105")) + ToInt(GetValue("62106")) + ToInt(GetValue("62107")) + ToInt(GetValue("62108"));
        }

        /// <summary>
        /// Last check in the region. It follows the eight-item prior-year layout of 1_236, with the
        /// 622 prefix in place of 621: 622009 against 622019 to 622089.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 1, Orden = 238, Cuadro = "", Condicion = "ToInt([622009]) == ToInt([622019]) + ToInt([622029]) + ToInt([622039]) + ToInt([622049]) + ToInt([622059]) + ToInt([622069]) + ToInt([622079]) + ToInt([622089])", Descripcion = "ERROR CUADRE TOTAL COBROS POR DESINVERSIONES EJERCICIO ANTERIOR.", Codes = "622009, 622019, 622029, 622039, 622049, 622059, 622069, 622079, 622089")]
        public object EvalCode_1_238()
        {
            // Like every method here, it reads values only through GetValue and returns the
            // comparison boxed as object, with true meaning the total matches its items.
            return ToInt(GetValue("622009")) == ToInt(GetValue("622019")) + ToInt(GetValue("622029")) + ToInt(GetValue("622039")) + ToInt(GetValue("622049")) + ToInt(GetValue("622059")) + ToInt(GetValue("622069")) + ToInt(GetValue("622079")) + ToInt(GetValue("622089"));
        }


        #endregion





        #endregion

    }
}
