/*
 * Holds balance checks over equity-change and result-adjustment tables, as the Descripcion texts
 * describe them. Each method fetches one total code and several component codes through GetValue
 * and converts each one with ToInt. It then returns whether the total equals the sum of the
 * components. The methods take no arguments and keep no state of their own, so they can be
 * evaluated in any order. Each carries an ErrorBOE attribute with Tipo 12 and an Orden from 198 to
 * 231 in unbroken sequence. Its Condicion repeats the method's equation with bracketed codes, and
 * its Codes lists the same codes.
 */
namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// Condicion mirrors the body of EvalCode_12_198 code for code, and Codes lists the same
        /// five codes. If the equation is edited in only one place, the attribute describes a rule
        /// that is not the one actually evaluated.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 198, Cuadro = "", Condicion = "ToInt([52510]) == ToInt([51410]) + ToInt([51510]) + ToInt([51610]) + ToInt([52410])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "52510, 51410, 51510, 51610, 52410")]
        public object EvalCode_12_198()
        {
            // Operands are evaluated left to right, so 52510 is fetched first and then the four
            // addends. Example: 51410 = 100, 51510 = 20, 51610 = -5 and 52410 = 0 sum to 115, so
            // the result is true only if 52510 also converts to 115. The bool result is boxed to
            // fit the object return type.
            return ToInt(GetValue("52510")) == ToInt(GetValue("51410")) + ToInt(GetValue("51510")) + ToInt(GetValue("51610")) + ToInt(GetValue("52410"));
        }
        /// <summary>
        /// Same shape as the rule above, but every code now ends in 11 instead of 10. The first
        /// three digits of each code (525, 514, 515, 516, 524) stay the same.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 199, Cuadro = "", Condicion = "ToInt([52511]) == ToInt([51411]) + ToInt([51511]) + ToInt([51611]) + ToInt([52411])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "52511, 51411, 51511, 51611, 52411")]
        public object EvalCode_12_199()
        {
            // Yields true only when 52511 equals 51411 + 51511 + 51611 + 52411 after conversion; a
            // difference of even 1 gives false.
            return ToInt(GetValue("52511")) == ToInt(GetValue("51411")) + ToInt(GetValue("51511")) + ToInt(GetValue("51611")) + ToInt(GetValue("52411"));
        }
        /// <summary>
        /// Third rule of the same row set, with suffix 12. Orden 200 directly follows 199, which
        /// keeps the attribute numbering contiguous.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 200, Cuadro = "", Condicion = "ToInt([52512]) == ToInt([51412]) + ToInt([51512]) + ToInt([51612]) + ToInt([52412])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "52512, 51412, 51512, 51612, 52412")]
        public object EvalCode_12_200()
        {
            // Example: addends 0, 0, 300 and -50 sum to 250, so 250 under 52512 passes and 249
            // fails.
            return ToInt(GetValue("52512")) == ToInt(GetValue("51412")) + ToInt(GetValue("51512")) + ToInt(GetValue("51612")) + ToInt(GetValue("52412"));
        }
        /// <summary>
        /// Suffix 13 closes this group; per its Descripcion, this rule checks the total column
        /// rather than a single component.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 201, Cuadro = "", Condicion = "ToInt([52513]) == ToInt([51413]) + ToInt([51513]) + ToInt([51613]) + ToInt([52413])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ACTUAL.", Codes = "52513, 51413, 51513, 51613, 52413")]
        public object EvalCode_12_201()
        {
            // Only the codes ending in 13 are compared. This method does not add up the 10, 11 and
            // 12 columns, so it does not check whether those columns agree with 52513.
            return ToInt(GetValue("52513")) == ToInt(GetValue("51413")) + ToInt(GetValue("51513")) + ToInt(GetValue("51613")) + ToInt(GetValue("52413"));
        }
        /// <summary>
        /// Starts a wider pattern: the code under row 516 must equal the sum of seven rows, 517
        /// through 523. All eight codes share the same last two digits, here 01.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 202, Cuadro = "", Condicion = "ToInt([51601]) == ToInt([51701]) + ToInt([51801]) + ToInt([51901]) + ToInt([52001]) + ToInt([52101]) + ToInt([52201]) + ToInt([52301])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51601, 51701, 51801, 51901, 52001, 52101, 52201, 52301")]
        public object EvalCode_12_202()
        {
            // Makes eight GetValue calls, left to right. Example: rows 517 to 523 holding 10, 0,
            // 0, 5, 0, 0 and -3 sum to 12, so 51601 must convert to 12 for a true result.
            return ToInt(GetValue("51601")) == ToInt(GetValue("51701")) + ToInt(GetValue("51801")) + ToInt(GetValue("51901")) + ToInt(GetValue("52001")) + ToInt(GetValue("52101")) + ToInt(GetValue("52201")) + ToInt(GetValue("52301"));
        }
        /// <summary>
        /// Suffix 02 uses the same seven rows as EvalCode_12_202. A change to that row list has to
        /// be repeated in every rule of this run, because each rule spells out its own terms.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 203, Cuadro = "", Condicion = "ToInt([51602]) == ToInt([51702]) + ToInt([51802]) + ToInt([51902]) + ToInt([52002]) + ToInt([52102]) + ToInt([52202]) + ToInt([52302])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51602, 51702, 51802, 51902, 52002, 52102, 52202, 52302")]
        public object EvalCode_12_203()
        {
            // Returns a boxed true only when 51602 equals the seven-term sum; otherwise it returns
            // a boxed false.
            return ToInt(GetValue("51602")) == ToInt(GetValue("51702")) + ToInt(GetValue("51802")) + ToInt(GetValue("51902")) + ToInt(GetValue("52002")) + ToInt(GetValue("52102")) + ToInt(GetValue("52202")) + ToInt(GetValue("52302"));
        }
        /// <summary>
        /// Suffix 03. The attribute's Codes lists the codes in the order the body reads them, with
        /// the total first.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 204, Cuadro = "", Condicion = "ToInt([51603]) == ToInt([51703]) + ToInt([51803]) + ToInt([51903]) + ToInt([52003]) + ToInt([52103]) + ToInt([52203]) + ToInt([52303])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51603, 51703, 51803, 51903, 52003, 52103, 52203, 52303")]
        public object EvalCode_12_204()
        {
            // Example: 51703 = 1000 and every other addend 0, so 51603 must be 1000 for the rule
            // to hold.
            return ToInt(GetValue("51603")) == ToInt(GetValue("51703")) + ToInt(GetValue("51803")) + ToInt(GetValue("51903")) + ToInt(GetValue("52003")) + ToInt(GetValue("52103")) + ToInt(GetValue("52203")) + ToInt(GetValue("52303"));
        }
        /// <summary>
        /// Suffix 04. Only the code suffix, Orden and Descripcion differ from the neighbouring
        /// methods.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 205, Cuadro = "", Condicion = "ToInt([51604]) == ToInt([51704]) + ToInt([51804]) + ToInt([51904]) + ToInt([52004]) + ToInt([52104]) + ToInt([52204]) + ToInt([52304])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESERVAS.", Codes = "51604, 51704, 51804, 51904, 52004, 52104, 52204, 52304")]
        public object EvalCode_12_205()
        {
            // Negative addends reduce the sum: a row of -200 cancels a row of 200, so a total of 0
            // passes.
            return ToInt(GetValue("51604")) == ToInt(GetValue("51704")) + ToInt(GetValue("51804")) + ToInt(GetValue("51904")) + ToInt(GetValue("52004")) + ToInt(GetValue("52104")) + ToInt(GetValue("52204")) + ToInt(GetValue("52304"));
        }
        /// <summary>
        /// Suffix 05, Orden 206; the condition keeps the same seven-row sum.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 206, Cuadro = "", Condicion = "ToInt([51605]) == ToInt([51705]) + ToInt([51805]) + ToInt([51905]) + ToInt([52005]) + ToInt([52105]) + ToInt([52205]) + ToInt([52305])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51605, 51705, 51805, 51905, 52005, 52105, 52205, 52305")]
        public object EvalCode_12_206()
        {
            // Example: 51705 = -40 and 51905 = -10, with the rest 0, require 51605 to be -50.
            return ToInt(GetValue("51605")) == ToInt(GetValue("51705")) + ToInt(GetValue("51805")) + ToInt(GetValue("51905")) + ToInt(GetValue("52005")) + ToInt(GetValue("52105")) + ToInt(GetValue("52205")) + ToInt(GetValue("52305"));
        }
        /// <summary>
        /// Suffix 06. The last two digits of every code in the rule must match, or the check would
        /// compare values from different columns.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 207, Cuadro = "", Condicion = "ToInt([51606]) == ToInt([51706]) + ToInt([51806]) + ToInt([51906]) + ToInt([52006]) + ToInt([52106]) + ToInt([52206]) + ToInt([52306])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51606, 51706, 51806, 51906, 52006, 52106, 52206, 52306")]
        public object EvalCode_12_207()
        {
            // A single transposed digit in any of these string literals makes the sum read a
            // different code with no compile-time warning. Check each literal against the
            // attribute's Codes.
            return ToInt(GetValue("51606")) == ToInt(GetValue("51706")) + ToInt(GetValue("51806")) + ToInt(GetValue("51906")) + ToInt(GetValue("52006")) + ToInt(GetValue("52106")) + ToInt(GetValue("52206")) + ToInt(GetValue("52306"));
        }
        /// <summary>
        /// Suffix 07, Orden 208.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 208, Cuadro = "", Condicion = "ToInt([51607]) == ToInt([51707]) + ToInt([51807]) + ToInt([51907]) + ToInt([52007]) + ToInt([52107]) + ToInt([52207]) + ToInt([52307])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51607, 51707, 51807, 51907, 52007, 52107, 52207, 52307")]
        public object EvalCode_12_208()
        {
            // Example: 52007 = 75 and 52207 = 25 give 100, so 51607 must equal 100.
            return ToInt(GetValue("51607")) == ToInt(GetValue("51707")) + ToInt(GetValue("51807")) + ToInt(GetValue("51907")) + ToInt(GetValue("52007")) + ToInt(GetValue("52107")) + ToInt(GetValue("52207")) + ToInt(GetValue("52307"));
        }
        /// <summary>
        /// Suffix 08, Orden 209; the same seven-row equation as the rules around it.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 209, Cuadro = "", Condicion = "ToInt([51608]) == ToInt([51708]) + ToInt([51808]) + ToInt([51908]) + ToInt([52008]) + ToInt([52108]) + ToInt([52208]) + ToInt([52308])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51608, 51708, 51808, 51908, 52008, 52108, 52208, 52308")]
        public object EvalCode_12_209()
        {
            // Every addend is converted separately before summing, so each operand of + is the
            // ToInt result of one code.
            return ToInt(GetValue("51608")) == ToInt(GetValue("51708")) + ToInt(GetValue("51808")) + ToInt(GetValue("51908")) + ToInt(GetValue("52008")) + ToInt(GetValue("52108")) + ToInt(GetValue("52208")) + ToInt(GetValue("52308"));
        }
        /// <summary>
        /// Suffix 09, Orden 210. The code 51609 here has five digits and is distinct from the
        /// six-digit codes ending in 9 that appear later.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 210, Cuadro = "", Condicion = "ToInt([51609]) == ToInt([51709]) + ToInt([51809]) + ToInt([51909]) + ToInt([52009]) + ToInt([52109]) + ToInt([52209]) + ToInt([52309])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51609, 51709, 51809, 51909, 52009, 52109, 52209, 52309")]
        public object EvalCode_12_210()
        {
            // Example: addends 0, 0, 0, 0, 0, 0 and -30 require 51609 to be -30.
            return ToInt(GetValue("51609")) == ToInt(GetValue("51709")) + ToInt(GetValue("51809")) + ToInt(GetValue("51909")) + ToInt(GetValue("52009")) + ToInt(GetValue("52109")) + ToInt(GetValue("52209")) + ToInt(GetValue("52309"));
        }
        /// <summary>
        /// Suffix 10. This rule shares code 51610 with EvalCode_12_198, where it is one of the
        /// addends, so a change to 51610 affects both checks.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 211, Cuadro = "", Condicion = "ToInt([51610]) == ToInt([51710]) + ToInt([51810]) + ToInt([51910]) + ToInt([52010]) + ToInt([52110]) + ToInt([52210]) + ToInt([52310])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "51610, 51710, 51810, 51910, 52010, 52110, 52210, 52310")]
        public object EvalCode_12_211()
        {
            // Two rules depending on 51610 means one wrong value there can make both return false.
            return ToInt(GetValue("51610")) == ToInt(GetValue("51710")) + ToInt(GetValue("51810")) + ToInt(GetValue("51910")) + ToInt(GetValue("52010")) + ToInt(GetValue("52110")) + ToInt(GetValue("52210")) + ToInt(GetValue("52310"));
        }
        /// <summary>
        /// Suffix 11. Code 51611 also appears as an addend in EvalCode_12_199.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 212, Cuadro = "", Condicion = "ToInt([51611]) == ToInt([51711]) + ToInt([51811]) + ToInt([51911]) + ToInt([52011]) + ToInt([52111]) + ToInt([52211]) + ToInt([52311])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "51611, 51711, 51811, 51911, 52011, 52111, 52211, 52311")]
        public object EvalCode_12_212()
        {
            // Example: rows 517 to 523 of 5, 5, 5, 5, 5, 5 and 5 sum to 35, the value 51611 must
            // hold.
            return ToInt(GetValue("51611")) == ToInt(GetValue("51711")) + ToInt(GetValue("51811")) + ToInt(GetValue("51911")) + ToInt(GetValue("52011")) + ToInt(GetValue("52111")) + ToInt(GetValue("52211")) + ToInt(GetValue("52311"));
        }
        /// <summary>
        /// Suffix 12. Code 51612 is shared with EvalCode_12_200.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 213, Cuadro = "", Condicion = "ToInt([51612]) == ToInt([51712]) + ToInt([51812]) + ToInt([51912]) + ToInt([52012]) + ToInt([52112]) + ToInt([52212]) + ToInt([52312])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51612, 51712, 51812, 51912, 52012, 52112, 52212, 52312")]
        public object EvalCode_12_213()
        {
            // Returns a boxed bool from the same comparison shape as every other method in this
            // class.
            return ToInt(GetValue("51612")) == ToInt(GetValue("51712")) + ToInt(GetValue("51812")) + ToInt(GetValue("51912")) + ToInt(GetValue("52012")) + ToInt(GetValue("52112")) + ToInt(GetValue("52212")) + ToInt(GetValue("52312"));
        }
        /// <summary>
        /// Suffix 13 closes the current-period run; per its Descripcion, this is the total column.
        /// Code 51613 also feeds EvalCode_12_201.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 214, Cuadro = "", Condicion = "ToInt([51613]) == ToInt([51713]) + ToInt([51813]) + ToInt([51913]) + ToInt([52013]) + ToInt([52113]) + ToInt([52213]) + ToInt([52313])", Descripcion = "ERROR CUADRE SALDO TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.", Codes = "51613, 51713, 51813, 51913, 52013, 52113, 52213, 52313")]
        public object EvalCode_12_214()
        {
            // Checks only the column ending in 13. Whether the 01 to 12 columns add up to it is
            // not tested here.
            return ToInt(GetValue("51613")) == ToInt(GetValue("51713")) + ToInt(GetValue("51813")) + ToInt(GetValue("51913")) + ToInt(GetValue("52013")) + ToInt(GetValue("52113")) + ToInt(GetValue("52213")) + ToInt(GetValue("52313"));
        }
        /// <summary>
        /// Starts the run for the previous period, as its Descripcion says. The codes gain a
        /// trailing 9 and become six digits, so 51601 becomes 516019. Orden restarts the column
        /// sequence at 215.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 215, Cuadro = "", Condicion = "ToInt([516019]) == ToInt([517019]) + ToInt([518019]) + ToInt([519019]) + ToInt([520019]) + ToInt([521019]) + ToInt([522019]) + ToInt([523019])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "516019, 517019, 518019, 519019, 520019, 521019, 522019, 523019")]
        public object EvalCode_12_215()
        {
            // Same seven-row sum as EvalCode_12_202, with every literal carrying the extra 9.
            // Example: addends summing to 40 require 516019 to be 40.
            return ToInt(GetValue("516019")) == ToInt(GetValue("517019")) + ToInt(GetValue("518019")) + ToInt(GetValue("519019")) + ToInt(GetValue("520019")) + ToInt(GetValue("521019")) + ToInt(GetValue("522019")) + ToInt(GetValue("523019"));
        }
        /// <summary>
        /// Column 02 of the previous-period run, with codes 5xx029.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 216, Cuadro = "", Condicion = "ToInt([516029]) == ToInt([517029]) + ToInt([518029]) + ToInt([519029]) + ToInt([520029]) + ToInt([521029]) + ToInt([522029]) + ToInt([523029])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "516029, 517029, 518029, 519029, 520029, 521029, 522029, 523029")]
        public object EvalCode_12_216()
        {
            // A literal written without its trailing 9 would read a current-period code instead,
            // and the equation would still compile.
            return ToInt(GetValue("516029")) == ToInt(GetValue("517029")) + ToInt(GetValue("518029")) + ToInt(GetValue("519029")) + ToInt(GetValue("520029")) + ToInt(GetValue("521029")) + ToInt(GetValue("522029")) + ToInt(GetValue("523029"));
        }
        /// <summary>
        /// Column 03 of the previous-period run, Orden 217.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 217, Cuadro = "", Condicion = "ToInt([516039]) == ToInt([517039]) + ToInt([518039]) + ToInt([519039]) + ToInt([520039]) + ToInt([521039]) + ToInt([522039]) + ToInt([523039])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "516039, 517039, 518039, 519039, 520039, 521039, 522039, 523039")]
        public object EvalCode_12_217()
        {
            // Example: 517039 = 500 and 523039 = -100 require 516039 to be 400.
            return ToInt(GetValue("516039")) == ToInt(GetValue("517039")) + ToInt(GetValue("518039")) + ToInt(GetValue("519039")) + ToInt(GetValue("520039")) + ToInt(GetValue("521039")) + ToInt(GetValue("522039")) + ToInt(GetValue("523039"));
        }
        /// <summary>
        /// Column 04, Orden 218.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 218, Cuadro = "", Condicion = "ToInt([516049]) == ToInt([517049]) + ToInt([518049]) + ToInt([519049]) + ToInt([520049]) + ToInt([521049]) + ToInt([522049]) + ToInt([523049])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESERVAS.", Codes = "516049, 517049, 518049, 519049, 520049, 521049, 522049, 523049")]
        public object EvalCode_12_218()
        {
            // Each of the eight codes here ends in 049.
            return ToInt(GetValue("516049")) == ToInt(GetValue("517049")) + ToInt(GetValue("518049")) + ToInt(GetValue("519049")) + ToInt(GetValue("520049")) + ToInt(GetValue("521049")) + ToInt(GetValue("522049")) + ToInt(GetValue("523049"));
        }
        /// <summary>
        /// Column 05, Orden 219.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 219, Cuadro = "", Condicion = "ToInt([516059]) == ToInt([517059]) + ToInt([518059]) + ToInt([519059]) + ToInt([520059]) + ToInt([521059]) + ToInt([522059]) + ToInt([523059])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "516059, 517059, 518059, 519059, 520059, 521059, 522059, 523059")]
        public object EvalCode_12_219()
        {
            // Example: every addend 0 requires 516059 to be 0 as well.
            return ToInt(GetValue("516059")) == ToInt(GetValue("517059")) + ToInt(GetValue("518059")) + ToInt(GetValue("519059")) + ToInt(GetValue("520059")) + ToInt(GetValue("521059")) + ToInt(GetValue("522059")) + ToInt(GetValue("523059"));
        }
        /// <summary>
        /// Column 06, Orden 220.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 220, Cuadro = "", Condicion = "ToInt([516069]) == ToInt([517069]) + ToInt([518069]) + ToInt([519069]) + ToInt([520069]) + ToInt([521069]) + ToInt([522069]) + ToInt([523069])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "516069, 517069, 518069, 519069, 520069, 521069, 522069, 523069")]
        public object EvalCode_12_220()
        {
            // Compares row 516 against rows 517 through 523 for the 06 column ending in 9.
            return ToInt(GetValue("516069")) == ToInt(GetValue("517069")) + ToInt(GetValue("518069")) + ToInt(GetValue("519069")) + ToInt(GetValue("520069")) + ToInt(GetValue("521069")) + ToInt(GetValue("522069")) + ToInt(GetValue("523069"));
        }
        /// <summary>
        /// Column 07, Orden 221.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 221, Cuadro = "", Condicion = "ToInt([516079]) == ToInt([517079]) + ToInt([518079]) + ToInt([519079]) + ToInt([520079]) + ToInt([521079]) + ToInt([522079]) + ToInt([523079])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "516079, 517079, 518079, 519079, 520079, 521079, 522079, 523079")]
        public object EvalCode_12_221()
        {
            // Example: 518079 = 12 and 521079 = 8 give 20 for 516079.
            return ToInt(GetValue("516079")) == ToInt(GetValue("517079")) + ToInt(GetValue("518079")) + ToInt(GetValue("519079")) + ToInt(GetValue("520079")) + ToInt(GetValue("521079")) + ToInt(GetValue("522079")) + ToInt(GetValue("523079"));
        }
        /// <summary>
        /// Column 08, Orden 222.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 222, Cuadro = "", Condicion = "ToInt([516089]) == ToInt([517089]) + ToInt([518089]) + ToInt([519089]) + ToInt([520089]) + ToInt([521089]) + ToInt([522089]) + ToInt([523089])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "516089, 517089, 518089, 519089, 520089, 521089, 522089, 523089")]
        public object EvalCode_12_222()
        {
            // Same equation shape as EvalCode_12_209, with each code followed by 9.
            return ToInt(GetValue("516089")) == ToInt(GetValue("517089")) + ToInt(GetValue("518089")) + ToInt(GetValue("519089")) + ToInt(GetValue("520089")) + ToInt(GetValue("521089")) + ToInt(GetValue("522089")) + ToInt(GetValue("523089"));
        }
        /// <summary>
        /// Column 09, Orden 223. Its codes end in 099, not in the 09 used by EvalCode_12_210.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 223, Cuadro = "", Condicion = "ToInt([516099]) == ToInt([517099]) + ToInt([518099]) + ToInt([519099]) + ToInt([520099]) + ToInt([521099]) + ToInt([522099]) + ToInt([523099])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "516099, 517099, 518099, 519099, 520099, 521099, 522099, 523099")]
        public object EvalCode_12_223()
        {
            // Example: 522099 = -60 with the other addends 0 requires 516099 to be -60.
            return ToInt(GetValue("516099")) == ToInt(GetValue("517099")) + ToInt(GetValue("518099")) + ToInt(GetValue("519099")) + ToInt(GetValue("520099")) + ToInt(GetValue("521099")) + ToInt(GetValue("522099")) + ToInt(GetValue("523099"));
        }
        /// <summary>
        /// Column 10, Orden 224.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 224, Cuadro = "", Condicion = "ToInt([516109]) == ToInt([517109]) + ToInt([518109]) + ToInt([519109]) + ToInt([520109]) + ToInt([521109]) + ToInt([522109]) + ToInt([523109])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "516109, 517109, 518109, 519109, 520109, 521109, 522109, 523109")]
        public object EvalCode_12_224()
        {
            // The six-digit codes here, such as 516109, differ from the five-digit 51610 used in
            // EvalCode_12_198 and EvalCode_12_211.
            return ToInt(GetValue("516109")) == ToInt(GetValue("517109")) + ToInt(GetValue("518109")) + ToInt(GetValue("519109")) + ToInt(GetValue("520109")) + ToInt(GetValue("521109")) + ToInt(GetValue("522109")) + ToInt(GetValue("523109"));
        }
        /// <summary>
        /// Column 11, Orden 225.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 225, Cuadro = "", Condicion = "ToInt([516119]) == ToInt([517119]) + ToInt([518119]) + ToInt([519119]) + ToInt([520119]) + ToInt([521119]) + ToInt([522119]) + ToInt([523119])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "516119, 517119, 518119, 519119, 520119, 521119, 522119, 523119")]
        public object EvalCode_12_225()
        {
            // Example: 519119 = 3 and 520119 = 4 require 516119 to be 7.
            return ToInt(GetValue("516119")) == ToInt(GetValue("517119")) + ToInt(GetValue("518119")) + ToInt(GetValue("519119")) + ToInt(GetValue("520119")) + ToInt(GetValue("521119")) + ToInt(GetValue("522119")) + ToInt(GetValue("523119"));
        }
        /// <summary>
        /// Column 12, Orden 226.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 226, Cuadro = "", Condicion = "ToInt([516129]) == ToInt([517129]) + ToInt([518129]) + ToInt([519129]) + ToInt([520129]) + ToInt([521129]) + ToInt([522129]) + ToInt([523129])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "516129, 517129, 518129, 519129, 520129, 521129, 522129, 523129")]
        public object EvalCode_12_226()
        {
            // Row 516 against rows 517 to 523 for the 12 column ending in 9.
            return ToInt(GetValue("516129")) == ToInt(GetValue("517129")) + ToInt(GetValue("518129")) + ToInt(GetValue("519129")) + ToInt(GetValue("520129")) + ToInt(GetValue("521129")) + ToInt(GetValue("522129")) + ToInt(GetValue("523129"));
        }
        /// <summary>
        /// Column 13 closes the previous-period run; per its Descripcion, it is the total.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 227, Cuadro = "", Condicion = "ToInt([516139]) == ToInt([517139]) + ToInt([518139]) + ToInt([519139]) + ToInt([520139]) + ToInt([521139]) + ToInt([522139]) + ToInt([523139])", Descripcion = "ERROR CUADRE SALDO TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes = "516139, 517139, 518139, 519139, 520139, 521139, 522139, 523139")]
        public object EvalCode_12_227()
        {
            // As in EvalCode_12_214, this checks the total column only, not that the other columns
            // add up to it.
            return ToInt(GetValue("516139")) == ToInt(GetValue("517139")) + ToInt(GetValue("518139")) + ToInt(GetValue("519139")) + ToInt(GetValue("520139")) + ToInt(GetValue("521139")) + ToInt(GetValue("522139")) + ToInt(GetValue("523139"));
        }
        /// <summary>
        /// A different table: 612009 must equal the sum of eleven codes, 612019 through 612119,
        /// which step by 10 in their middle digits. Per its Descripcion, this is the
        /// previous-period total of result adjustments.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 228, Cuadro = "", Condicion = "ToInt([612009]) == ToInt([612019]) + ToInt([612029]) + ToInt([612039]) + ToInt([612049]) + ToInt([612059]) + ToInt([612069]) + ToInt([612079]) + ToInt([612089]) + ToInt([612099]) + ToInt([612109]) + ToInt([612119])", Descripcion = "ERROR CUADRE TOTAL AJUSTES DEL RESULTADO EJERCICIO ANTERIOR.", Codes = "612009, 612019, 612029, 612039, 612049, 612059, 612069, 612079, 612089, 612099, 612109, 612119")]
        public object EvalCode_12_228()
        {
            // Twelve GetValue calls. Example: addends 100, -20 and nine zeros sum to 80, so 612009
            // must convert to 80.
            return ToInt(GetValue("612009")) == ToInt(GetValue("612019")) + ToInt(GetValue("612029")) + ToInt(GetValue("612039")) + ToInt(GetValue("612049")) + ToInt(GetValue("612059")) + ToInt(GetValue("612069")) + ToInt(GetValue("612079")) + ToInt(GetValue("612089")) + ToInt(GetValue("612099")) + ToInt(GetValue("612109")) + ToInt(GetValue("612119"));
        }
        /// <summary>
        /// Current-period counterpart of the rule above, without the trailing 9: 61200 against
        /// 61201 to 61211.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 229, Cuadro = "", Condicion = "ToInt([61200]) == ToInt([61201]) + ToInt([61202]) + ToInt([61203]) + ToInt([61204]) + ToInt([61205]) + ToInt([61206]) + ToInt([61207]) + ToInt([61208]) + ToInt([61209]) + ToInt([61210]) + ToInt([61211])", Descripcion = "ERROR CUADRE TOTAL AJUSTES DEL RESULTADO EJERCICIO ACTUAL.", Codes = "61200, 61201, 61202, 61203, 61204, 61205, 61206, 61207, 61208, 61209, 61210, 61211")]
        public object EvalCode_12_229()
        {
            // The addend codes run consecutively from 61201 to 61211. Example: eleven addends of 1
            // each require 61200 to be 11.
            return ToInt(GetValue("61200")) == ToInt(GetValue("61201")) + ToInt(GetValue("61202")) + ToInt(GetValue("61203")) + ToInt(GetValue("61204")) + ToInt(GetValue("61205")) + ToInt(GetValue("61206")) + ToInt(GetValue("61207")) + ToInt(GetValue("61208")) + ToInt(GetValue("61209")) + ToInt(GetValue("61210")) + ToInt(GetValue("61211"));
        }
        /// <summary>
        /// 613009 must equal six codes, 613019 to 613069; per its Descripcion, this is the
        /// previous-period total of working-capital changes.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 230, Cuadro = "", Condicion = "ToInt([613009]) == ToInt([613019]) + ToInt([613029]) + ToInt([613039]) + ToInt([613049]) + ToInt([613059]) + ToInt([613069])", Descripcion = "ERROR CUADRE TOTAL CAMBIOS EN EL CAPITAL CORRIENTE EJERCICIO ANTERIOR.", Codes = "613009, 613019, 613029, 613039, 613049, 613059, 613069")]
        public object EvalCode_12_230()
        {
            // Example: 613019 = 50, 613029 = -30 and the rest 0 require 613009 to be 20.
            return ToInt(GetValue("613009")) == ToInt(GetValue("613019")) + ToInt(GetValue("613029")) + ToInt(GetValue("613039")) + ToInt(GetValue("613049")) + ToInt(GetValue("613059")) + ToInt(GetValue("613069"));
        }
        /// <summary>
        /// Current-period version with five-digit codes 61300 to 61306. Orden 231 is the last
        /// number in this class's sequence.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 231, Cuadro = "", Condicion = "ToInt([61300]) == ToInt([61301]) + ToInt([61302]) + ToInt([61303]) + ToInt([61304]) + ToInt([61305]) + ToInt([61306])", Descripcion = "ERROR CUADRE TOTAL CAMBIOS EN EL CAPITAL CORRIENTE EJERCICIO ACTUAL.", Codes = "61300, 61301, 61302, 61303, 61304, 61305, 61306")]
        public object EvalCode_12_231()
        {
            // Returns true when 61300 equals 61301 + 61302 + 61303 + 61304 + 61305 + 61306 after
            // conversion; for example, 10, 10, 0, 0, 0 and 5 require 25.
            return ToInt(GetValue("61300")) == ToInt(GetValue("61301")) + ToInt(GetValue("61302")) + ToInt(GetValue("61303")) + ToInt(GetValue("61304")) + ToInt(GetValue("61305")) + ToInt(GetValue("61306"));
        }
    }
}
