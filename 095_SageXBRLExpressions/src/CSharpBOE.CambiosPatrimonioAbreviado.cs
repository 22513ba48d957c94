/*
 * Checks that totals of equity movement figures add up, each test tagged Tipo 3 with Orden running
 * from 77 to 119. Each EvalCode method reads a fixed set of codes through GetValue, passes every
 * value through ToInt, and returns whether one total equals the sum of its parts, typed as Object.
 * The ErrorBOE attribute on each method repeats the same rule as text in Condicion, lists the
 * codes read in Codes and gives the message in Descripcion. None of the methods calls another or
 * keeps fields, so they can be run in any order. They do chain through shared codes: for example,
 * the 514019 tested in Orden 82 is an addend in Orden 95, whose total 51101 is in turn an addend
 * in Orden 108.
 */
using System;


namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {

        /// <summary>
        /// Orden 77 opens a group of five checks, 77 to 81, with one shape: the code ending 13 must
        /// equal the sum of the twelve codes ending 01 to 12 that share its first three digits,
        /// here 517. Condicion and Codes restate the body's codes as text, so edit the body,
        /// Condicion and Codes together, or the attribute will describe a check the method does not
        /// run.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 77, Cuadro = "", Condicion = "ToInt([51713]) == ToInt([51701]) + ToInt([51702]) + ToInt([51703]) + ToInt([51704]) + ToInt([51705]) + ToInt([51706]) + ToInt([51707]) + ToInt([51708]) + ToInt([51709]) + ToInt([51710]) + ToInt([51711]) + ToInt([51712])", Descripcion = "ERROR CUADRE TOTAL AUMENTOS DE CAPITAL EJERCICIO ACTUAL.", Codes = "51713, 51701, 51702, 51703, 51704, 51705, 51706, 51707, 51708, 51709, 51710, 51711, 51712")]
        public Object EvalCode_3_77()
        {
            // Worked case: if 51701 is 1000, 51704 is 250 and the other ten parts give 0 after
            // ToInt, the sum is 1250, so the method returns true only when 51713 also converts to
            // 1250. Each operand passes through ToInt before it is added, so the comparison is
            // made on converted values and not on what GetValue returns.
            return
                ToInt(GetValue("51713")) == 
                (
                ToInt(GetValue("51701")) + 
                ToInt(GetValue("51702")) + 
                ToInt(GetValue("51703")) + 
                ToInt(GetValue("51704")) + 
                ToInt(GetValue("51705")) + 
                ToInt(GetValue("51706")) + 
                ToInt(GetValue("51707")) + 
                ToInt(GetValue("51708")) + 
                ToInt(GetValue("51709")) + 
                ToInt(GetValue("51710")) + 
                ToInt(GetValue("51711")) + 
                ToInt(GetValue("51712"))
                );
        }


        /// <summary>
        /// This applies the same twelve-into-one rule as Orden 77 to the 518 codes. Descripcion
        /// calls them the total of capital reductions for the current year.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 78, Cuadro = "", Condicion = "ToInt([51813]) == ToInt([51801]) + ToInt([51802]) + ToInt([51803]) + ToInt([51804]) + ToInt([51805]) + ToInt([51806]) + ToInt([51807]) + ToInt([51808]) + ToInt([51809]) + ToInt([51810]) + ToInt([51811]) + ToInt([51812])", Descripcion = "ERROR CUADRE TOTAL REDUCCIONES DE CAPITAL EJERCICIO ACTUAL.", Codes = "51813, 51801, 51802, 51803, 51804, 51805, 51806, 51807, 51808, 51809, 51810, 51811, 51812")]
        public Object EvalCode_3_78()
        {
            // The parentheses only make the grouping explicit. In C#, + binds tighter than ==, so
            // the twelve-part sum is formed before the comparison with 51813 either way.
            return
                ToInt(GetValue("51813")) ==
                (
                ToInt(GetValue("51801")) +
                ToInt(GetValue("51802")) +
                ToInt(GetValue("51803")) +
                ToInt(GetValue("51804")) +
                ToInt(GetValue("51805")) +
                ToInt(GetValue("51806")) +
                ToInt(GetValue("51807")) +
                ToInt(GetValue("51808")) +
                ToInt(GetValue("51809")) +
                ToInt(GetValue("51810")) +
                ToInt(GetValue("51811")) +
                ToInt(GetValue("51812"))
                );
        }


        /// <summary>
        /// Orden 79 applies the same pattern to the 526 codes: 52613 is tested against 52601
        /// through 52612.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 79, Cuadro = "", Condicion = "ToInt([52613]) == ToInt([52601]) + ToInt([52602]) + ToInt([52603]) + ToInt([52604]) + ToInt([52605]) + ToInt([52606]) + ToInt([52607]) + ToInt([52608]) + ToInt([52609]) + ToInt([52610]) + ToInt([52611]) + ToInt([52612])", Descripcion = "ERROR CUADRE TOTAL OTRAS OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.", Codes = "52613, 52601, 52602, 52603, 52604, 52605, 52606, 52607, 52608, 52609, 52610, 52611, 52612")]
        public Object EvalCode_3_79()
        {
            // If a single part is off, say 52607 is reported as 300 while 52613 was computed with
            // 200, the two sides differ by 100 and the method returns false.
            return
                ToInt(GetValue("52613")) ==
                (
                ToInt(GetValue("52601")) +
                ToInt(GetValue("52602")) +
                ToInt(GetValue("52603")) +
                ToInt(GetValue("52604")) +
                ToInt(GetValue("52605")) +
                ToInt(GetValue("52606")) +
                ToInt(GetValue("52607")) +
                ToInt(GetValue("52608")) +
                ToInt(GetValue("52609")) +
                ToInt(GetValue("52610")) +
                ToInt(GetValue("52611")) +
                ToInt(GetValue("52612"))
                );
        }


        /// <summary>
        /// Orden 80 checks the five-digit 524 codes, 52413 against 52401 to 52412. These are
        /// different codes from the six-digit 524cc9 codes used from Orden 95 on, even though both
        /// start with 524.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 80, Cuadro = "", Condicion = "ToInt([52413]) == ToInt([52401]) + ToInt([52402]) + ToInt([52403]) + ToInt([52404]) + ToInt([52405]) + ToInt([52406]) + ToInt([52407]) + ToInt([52408]) + ToInt([52409]) + ToInt([52410]) + ToInt([52411]) + ToInt([52412])", Descripcion = "ERROR CUADRE TOTAL OTRAS VARIACIONES DE PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "52413, 52401, 52402, 52403, 52404, 52405, 52406, 52407, 52408, 52409, 52410, 52411, 52412")]
        public Object EvalCode_3_80()
        {
            // C# evaluates the operands of == and + from left to right. So GetValue is called for
            // the total first and then for the twelve parts in the order listed, which matters
            // only if GetValue or ToInt has side effects.
            return
                ToInt(GetValue("52413")) ==
                (
                ToInt(GetValue("52401")) +
                ToInt(GetValue("52402")) +
                ToInt(GetValue("52403")) +
                ToInt(GetValue("52404")) +
                ToInt(GetValue("52405")) +
                ToInt(GetValue("52406")) +
                ToInt(GetValue("52407")) +
                ToInt(GetValue("52408")) +
                ToInt(GetValue("52409")) +
                ToInt(GetValue("52410")) +
                ToInt(GetValue("52411")) +
                ToInt(GetValue("52412"))
                );
        }


        /// <summary>
        /// Orden 81 closes the five-check group with the 525 codes, which Descripcion names the
        /// final balance for the current year: 52513 must equal 52501 through 52512.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 81, Cuadro = "", Condicion = "ToInt([52513]) == ToInt([52501]) + ToInt([52502]) + ToInt([52503]) + ToInt([52504]) + ToInt([52505]) + ToInt([52506]) + ToInt([52507]) + ToInt([52508]) + ToInt([52509]) + ToInt([52510]) + ToInt([52511]) + ToInt([52512])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL EJERCICIO ACTUAL.", Codes = "52513, 52501, 52502, 52503, 52504, 52505, 52506, 52507, 52508, 52509, 52510, 52511, 52512")]
        public Object EvalCode_3_81()
        {
            // Like the four checks before it, this method applies no rounding or tolerance of its
            // own. Any difference left after ToInt, however small, gives false.
            return
                ToInt(GetValue("52513")) ==
                (
                ToInt(GetValue("52501")) +
                ToInt(GetValue("52502")) +
                ToInt(GetValue("52503")) +
                ToInt(GetValue("52504")) +
                ToInt(GetValue("52505")) +
                ToInt(GetValue("52506")) +
                ToInt(GetValue("52507")) +
                ToInt(GetValue("52508")) +
                ToInt(GetValue("52509")) +
                ToInt(GetValue("52510")) +
                ToInt(GetValue("52511")) +
                ToInt(GetValue("52512"))
                );
        }


        /// <summary>
        /// Orden 82 starts a group of thirteen checks, 82 to 94, on six-digit codes ending in 9:
        /// the 514 code for a column must equal the sum of the 511, 512 and 513 codes for that same
        /// column. The two middle digits select the column, here 01.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 82, Cuadro = "", Condicion = "ToInt([514019]) == ToInt([511019]) + ToInt([512019]) + ToInt([513019])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "514019, 511019, 512019, 513019")]
        public Object EvalCode_3_82()
        {
            // Example: 511019 of 6000, 512019 of -200 and 513019 of 0 sum to 5800, so 514019 must
            // convert to 5800. Negative parts simply subtract, because the method adds whatever
            // ToInt yields without checking its sign.
            return
                ToInt(GetValue("514019")) ==
                (
                ToInt(GetValue("511019")) +
                ToInt(GetValue("512019")) +
                ToInt(GetValue("513019"))
                );
        }


        /// <summary>
        /// The same three-part rule for column 02: 514029 is tested against 511029, 512029 and
        /// 513029.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 83, Cuadro = "", Condicion = "ToInt([514029]) == ToInt([511029]) + ToInt([512029]) + ToInt([513029])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "514029, 511029, 512029, 513029")]
        public Object EvalCode_3_83()
        {
            // From one check in this group to the next, only the two middle digits change. A new
            // column therefore means changing all four codes in the body, in Condicion and in
            // Codes together.
            return
                ToInt(GetValue("514029")) ==
                (
                ToInt(GetValue("511029")) +
                ToInt(GetValue("512029")) +
                ToInt(GetValue("513029"))
                );
        }


        /// <summary>
        /// Column 03 of the same rule: 514039 is tested against 511039, 512039 and 513039.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 84, Cuadro = "", Condicion = "ToInt([514039]) == ToInt([511039]) + ToInt([512039]) + ToInt([513039])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "514039, 511039, 512039, 513039")]
        public Object EvalCode_3_84()
        {
            // 514039 is not only checked here. Orden 97 reads it again as the first addend of its
            // own sum, so one bad value can make both checks fail.
            return
                ToInt(GetValue("514039")) ==
                (
                ToInt(GetValue("511039")) +
                ToInt(GetValue("512039")) +
                ToInt(GetValue("513039"))
                );
        }


        /// <summary>
        /// Column 04: 514049 must equal 511049 plus 512049 plus 513049.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 85, Cuadro = "", Condicion = "ToInt([514049]) == ToInt([511049]) + ToInt([512049]) + ToInt([513049])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.", Codes = "514049, 511049, 512049, 513049")]
        public Object EvalCode_3_85()
        {
            // Orden 98 later reuses 514049 as an addend, which links the two checks through that
            // one code.
            return
                ToInt(GetValue("514049")) ==
                (
                ToInt(GetValue("511049")) +
                ToInt(GetValue("512049")) +
                ToInt(GetValue("513049"))
                );
        }


        /// <summary>
        /// Column 05: 514059 is tested against 511059, 512059 and 513059.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 86, Cuadro = "", Condicion = "ToInt([514059]) == ToInt([511059]) + ToInt([512059]) + ToInt([513059])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "514059, 511059, 512059, 513059")]
        public Object EvalCode_3_86()
        {
            // This method does not skip a code for which no value was supplied, nor test it
            // separately. Such a code still enters the sum as whatever ToInt returns for it.
            return
                ToInt(GetValue("514059")) ==
                (
                ToInt(GetValue("511059")) +
                ToInt(GetValue("512059")) +
                ToInt(GetValue("513059"))
                );
        }


        /// <summary>
        /// Column 06: 514069 is tested against 511069, 512069 and 513069.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 87, Cuadro = "", Condicion = "ToInt([514069]) == ToInt([511069]) + ToInt([512069]) + ToInt([513069])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "514069, 511069, 512069, 513069")]
        public Object EvalCode_3_87()
        {
            // The check is strict equality on the converted values. Like every other EvalCode
            // method here, it returns the result typed as Object rather than as bool.
            return
                ToInt(GetValue("514069")) ==
                (
                ToInt(GetValue("511069")) +
                ToInt(GetValue("512069")) +
                ToInt(GetValue("513069"))
                );
        }


        /// <summary>
        /// Column 07: 514079 is tested against 511079, 512079 and 513079.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 88, Cuadro = "", Condicion = "ToInt([514079]) == ToInt([511079]) + ToInt([512079]) + ToInt([513079])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "514079, 511079, 512079, 513079")]
        public Object EvalCode_3_88()
        {
            // Orden 101 reads this same 514079 as an addend. The two checks agree only if the code
            // holds the same figure in both places.
            return
                ToInt(GetValue("514079")) ==
                (
                ToInt(GetValue("511079")) +
                ToInt(GetValue("512079")) +
                ToInt(GetValue("513079"))
                );
        }


        /// <summary>
        /// Column 08: 514089 is tested against 511089, 512089 and 513089.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 89, Cuadro = "", Condicion = "ToInt([514089]) == ToInt([511089]) + ToInt([512089]) + ToInt([513089])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "514089, 511089, 512089, 513089")]
        public Object EvalCode_3_89()
        {
            // Example: parts of 1200, 0 and 300 sum to 1500, so a 514089 of 1500 returns true and
            // one of 1499 returns false.
            return
                ToInt(GetValue("514089")) ==
                (
                ToInt(GetValue("511089")) +
                ToInt(GetValue("512089")) +
                ToInt(GetValue("513089"))
                );
        }


        /// <summary>
        /// Column 09: 514099 is tested against 511099, 512099 and 513099.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 90, Cuadro = "", Condicion = "ToInt([514099]) == ToInt([511099]) + ToInt([512099]) + ToInt([513099])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "514099, 511099, 512099, 513099")]
        public Object EvalCode_3_90()
        {
            // The body has the same shape as the other columns; only the two middle digits of each
            // code differ. Orden 103 later uses 514099 as its first addend.
            return
                ToInt(GetValue("514099")) ==
                (
                ToInt(GetValue("511099")) +
                ToInt(GetValue("512099")) +
                ToInt(GetValue("513099"))
                );
        }


        /// <summary>
        /// Column 10: the codes now read 5141x9 because the column digits are 10. 514109 is tested
        /// against 511109, 512109 and 513109.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 91, Cuadro = "", Condicion = "ToInt([514109]) == ToInt([511109]) + ToInt([512109]) + ToInt([513109])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "514109, 511109, 512109, 513109")]
        public Object EvalCode_3_91()
        {
            // The codes are passed to GetValue as string literals, so a wrong digit still
            // compiles. It would only show up as a failed or meaningless check when the method
            // runs.
            return
                ToInt(GetValue("514109")) ==
                (
                ToInt(GetValue("511109")) +
                ToInt(GetValue("512109")) +
                ToInt(GetValue("513109"))
                );
        }


        /// <summary>
        /// Column 11: 514119 is tested against 511119, 512119 and 513119.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 92, Cuadro = "", Condicion = "ToInt([514119]) == ToInt([511119]) + ToInt([512119]) + ToInt([513119])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES POR CAMBIO DE VALOR.", Codes = "514119, 511119, 512119, 513119")]
        public Object EvalCode_3_92()
        {
            // Orden 105 reuses 514119 as the first addend of its four-part sum.
            return
                ToInt(GetValue("514119")) ==
                (
                ToInt(GetValue("511119")) +
                ToInt(GetValue("512119")) +
                ToInt(GetValue("513119"))
                );
        }


        /// <summary>
        /// Column 12: 514129 is tested against 511129, 512129 and 513129.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 93, Cuadro = "", Condicion = "ToInt([514129]) == ToInt([511129]) + ToInt([512129]) + ToInt([513129])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "514129, 511129, 512129, 513129")]
        public Object EvalCode_3_93()
        {
            // This is the last per-column check of the group. Column 13, which Descripcion names
            // the total column, follows in Orden 94.
            return
                ToInt(GetValue("514129")) ==
                (
                ToInt(GetValue("511129")) +
                ToInt(GetValue("512129")) +
                ToInt(GetValue("513129"))
                );
        }


        /// <summary>
        /// Orden 94 applies the three-part rule to column 13: 514139 is tested against 511139,
        /// 512139 and 513139.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 94, Cuadro = "", Condicion = "ToInt([514139]) == ToInt([511139]) + ToInt([512139]) + ToInt([513139])", Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES TOTAL.", Codes = "514139, 511139, 512139, 513139")]
        public Object EvalCode_3_94()
        {
            // This method only checks that column 13 adds up across 511, 512 and 513. It does not
            // compare column 13 with the sum of columns 01 to 12.
            return
                ToInt(GetValue("514139")) ==
                (
                ToInt(GetValue("511139")) +
                ToInt(GetValue("512139")) +
                ToInt(GetValue("513139"))
                );
        }


        /// <summary>
        /// Orden 95 starts a group of thirteen checks, 95 to 107. In each, a five-digit 511 code
        /// must equal the sum of four six-digit codes for the same column: 514cc9, 515cc9, 516cc9
        /// and 524cc9. Here the column is 01.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 95, Cuadro = "", Condicion = "ToInt([51101]) == ToInt([514019]) + ToInt([515019]) + ToInt([516019]) + ToInt([524019])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51101, 514019, 515019, 516019, 524019")]
        public Object EvalCode_3_95()
        {
            // Example: with 514019 at 5800 (the total checked in Orden 82), 515019 at 400, 516019
            // at 0 and 524019 at -100, the sum is 6100, so 51101 must be 6100. That same 51101 is
            // the first addend of Orden 108, so the figure carries forward.
            return
                ToInt(GetValue("51101")) ==
                (
                ToInt(GetValue("514019")) +
                ToInt(GetValue("515019")) +
                ToInt(GetValue("516019")) +
                ToInt(GetValue("524019"))
                );
        }


        /// <summary>
        /// Column 02: 51102 is tested against 514029, 515029, 516029 and 524029.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 96, Cuadro = "", Condicion = "ToInt([51102]) == ToInt([514029]) + ToInt([515029]) + ToInt([516029]) + ToInt([524029])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51102, 514029, 515029, 516029, 524029")]
        public Object EvalCode_3_96()
        {
            // The first addend here, 514029, is the total checked in Orden 83.
            return
                ToInt(GetValue("51102")) ==
                (
                ToInt(GetValue("514029")) +
                ToInt(GetValue("515029")) +
                ToInt(GetValue("516029")) +
                ToInt(GetValue("524029"))
                );
        }


        /// <summary>
        /// Column 03: 51103 is tested against 514039, 515039, 516039 and 524039.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 97, Cuadro = "", Condicion = "ToInt([51103]) == ToInt([514039]) + ToInt([515039]) + ToInt([516039]) + ToInt([524039])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51103, 514039, 515039, 516039, 524039")]
        public Object EvalCode_3_97()
        {
            // 51103 appears again as an addend in Orden 110, so this check and that one share a
            // code.
            return
                ToInt(GetValue("51103")) ==
                (
                ToInt(GetValue("514039")) +
                ToInt(GetValue("515039")) +
                ToInt(GetValue("516039")) +
                ToInt(GetValue("524039"))
                );
        }


        /// <summary>
        /// Column 04: 51104 is tested against 514049, 515049, 516049 and 524049.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 98, Cuadro = "", Condicion = "ToInt([51104]) == ToInt([514049]) + ToInt([515049]) + ToInt([516049]) + ToInt([524049])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.", Codes = "51104, 514049, 515049, 516049, 524049")]
        public Object EvalCode_3_98()
        {
            // This group sums four parts rather than three. Adding or dropping a part means
            // changing the body, Condicion and Codes together.
            return
                ToInt(GetValue("51104")) ==
                (
                ToInt(GetValue("514049")) +
                ToInt(GetValue("515049")) +
                ToInt(GetValue("516049")) +
                ToInt(GetValue("524049"))
                );
        }


        /// <summary>
        /// Column 05: 51105 is tested against 514059, 515059, 516059 and 524059.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 99, Cuadro = "", Condicion = "ToInt([51105]) == ToInt([514059]) + ToInt([515059]) + ToInt([516059]) + ToInt([524059])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51105, 514059, 515059, 516059, 524059")]
        public Object EvalCode_3_99()
        {
            // Example: parts of 0, -50, -25 and 0 sum to -75, so 51105 must convert to -75. A
            // negative total is compared exactly like a positive one.
            return
                ToInt(GetValue("51105")) ==
                (
                ToInt(GetValue("514059")) +
                ToInt(GetValue("515059")) +
                ToInt(GetValue("516059")) +
                ToInt(GetValue("524059"))
                );
        }


        /// <summary>
        /// Column 06: 51106 is tested against 514069, 515069, 516069 and 524069.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 100, Cuadro = "", Condicion = "ToInt([51106]) == ToInt([514069]) + ToInt([515069]) + ToInt([516069]) + ToInt([524069])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51106, 514069, 515069, 516069, 524069")]
        public Object EvalCode_3_100()
        {
            // Orden 113 also reads 51106, as its first addend.
            return
                ToInt(GetValue("51106")) ==
                (
                ToInt(GetValue("514069")) +
                ToInt(GetValue("515069")) +
                ToInt(GetValue("516069")) +
                ToInt(GetValue("524069"))
                );
        }


        /// <summary>
        /// Column 07: 51107 is tested against 514079, 515079, 516079 and 524079.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 101, Cuadro = "", Condicion = "ToInt([51107]) == ToInt([514079]) + ToInt([515079]) + ToInt([516079]) + ToInt([524079])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51107, 514079, 515079, 516079, 524079")]
        public Object EvalCode_3_101()
        {
            // The order of the addends does not change the sum. They are listed by prefix, 514,
            // 515, 516 and 524, to match Condicion.
            return
                ToInt(GetValue("51107")) ==
                (
                ToInt(GetValue("514079")) +
                ToInt(GetValue("515079")) +
                ToInt(GetValue("516079")) +
                ToInt(GetValue("524079"))
                );
        }


        /// <summary>
        /// Column 08: 51108 is tested against 514089, 515089, 516089 and 524089.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 102, Cuadro = "", Condicion = "ToInt([51108]) == ToInt([514089]) + ToInt([515089]) + ToInt([516089]) + ToInt([524089])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51108, 514089, 515089, 516089, 524089")]
        public Object EvalCode_3_102()
        {
            // Example: 1500 + 200 + 0 + 0 gives 1700, so 51108 must convert to 1700 for the method
            // to return true.
            return
                ToInt(GetValue("51108")) ==
                (
                ToInt(GetValue("514089")) +
                ToInt(GetValue("515089")) +
                ToInt(GetValue("516089")) +
                ToInt(GetValue("524089"))
                );
        }


        /// <summary>
        /// Column 09: 51109 is tested against 514099, 515099, 516099 and 524099.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 103, Cuadro = "", Condicion = "ToInt([51109]) == ToInt([514099]) + ToInt([515099]) + ToInt([516099]) + ToInt([524099])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51109, 514099, 515099, 516099, 524099")]
        public Object EvalCode_3_103()
        {
            // The first addend, 514099, is the total tested in Orden 90.
            return
                ToInt(GetValue("51109")) ==
                (
                ToInt(GetValue("514099")) +
                ToInt(GetValue("515099")) +
                ToInt(GetValue("516099")) +
                ToInt(GetValue("524099"))
                );
        }


        /// <summary>
        /// Column 10: 51110 is tested against 514109, 515109, 516109 and 524109.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 104, Cuadro = "", Condicion = "ToInt([51110]) == ToInt([514109]) + ToInt([515109]) + ToInt([516109]) + ToInt([524109])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "51110, 514109, 515109, 516109, 524109")]
        public Object EvalCode_3_104()
        {
            // The total here has five digits with no trailing 9, while each part has six digits
            // ending in 9. Mixing the two forms up reads a different code.
            return
                ToInt(GetValue("51110")) ==
                (
                ToInt(GetValue("514109")) +
                ToInt(GetValue("515109")) +
                ToInt(GetValue("516109")) +
                ToInt(GetValue("524109"))
                );
        }


        /// <summary>
        /// Column 11: 51111 is tested against 514119, 515119, 516119 and 524119.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 105, Cuadro = "", Condicion = "ToInt([51111]) == ToInt([514119]) + ToInt([515119]) + ToInt([516119]) + ToInt([524119])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "51111, 514119, 515119, 516119, 524119")]
        public Object EvalCode_3_105()
        {
            // 51111 goes on to be an addend in Orden 118.
            return
                ToInt(GetValue("51111")) ==
                (
                ToInt(GetValue("514119")) +
                ToInt(GetValue("515119")) +
                ToInt(GetValue("516119")) +
                ToInt(GetValue("524119"))
                );
        }


        /// <summary>
        /// Column 12: 51112 is tested against 514129, 515129, 516129 and 524129.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 106, Cuadro = "", Condicion = "ToInt([51112]) == ToInt([514129]) + ToInt([515129]) + ToInt([516129]) + ToInt([524129])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51112, 514129, 515129, 516129, 524129")]
        public Object EvalCode_3_106()
        {
            // This is the last per-column check of this group before the total column in Orden
            // 107.
            return
                ToInt(GetValue("51112")) ==
                (
                ToInt(GetValue("514129")) +
                ToInt(GetValue("515129")) +
                ToInt(GetValue("516129")) +
                ToInt(GetValue("524129"))
                );
        }


        /// <summary>
        /// Orden 107 applies the four-part rule to column 13: 51113 is tested against 514139,
        /// 515139, 516139 and 524139.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 107, Cuadro = "", Condicion = "ToInt([51113]) == ToInt([514139]) + ToInt([515139]) + ToInt([516139]) + ToInt([524139])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.", Codes = "51113, 514139, 515139, 516139, 524139")]
        public Object EvalCode_3_107()
        {
            // Like Orden 94, this method does not cross-check column 13 against columns 01 to 12.
            // It only checks the four-part sum for this one column.
            return
                ToInt(GetValue("51113")) ==
                (
                ToInt(GetValue("514139")) +
                ToInt(GetValue("515139")) +
                ToInt(GetValue("516139")) +
                ToInt(GetValue("524139"))
                );
        }


        /// <summary>
        /// Orden 108 starts the last group, 108 to 119, on five-digit codes: the 514 code for a
        /// column must equal the sum of the 511, 512 and 513 codes of that column. Here the column
        /// is 01.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 108, Cuadro = "", Condicion = "ToInt([51401]) == ToInt([51101]) + ToInt([51201]) + ToInt([51301])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51401, 51101, 51201, 51301")]
        public Object EvalCode_3_108()
        {
            // Example: 51101 at 6100 (the total checked in Orden 95), 51201 at 0 and 51301 at 150
            // sum to 6250, so 51401 must convert to 6250.
            return
                ToInt(GetValue("51401")) ==
                (
                ToInt(GetValue("51101")) +
                ToInt(GetValue("51201")) +
                ToInt(GetValue("51301"))
                );
        }


        /// <summary>
        /// Column 02: 51402 is tested against 51102, 51202 and 51302.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 109, Cuadro = "", Condicion = "ToInt([51402]) == ToInt([51102]) + ToInt([51202]) + ToInt([51302])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51402, 51102, 51202, 51302")]
        public Object EvalCode_3_109()
        {
            // The first addend, 51102, is the total that Orden 96 checked.
            return
                ToInt(GetValue("51402")) ==
                (
                ToInt(GetValue("51102")) +
                ToInt(GetValue("51202")) +
                ToInt(GetValue("51302"))
                );
        }


        /// <summary>
        /// Column 03: 51403 is tested against 51103, 51203 and 51303.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 110, Cuadro = "", Condicion = "ToInt([51403]) == ToInt([51103]) + ToInt([51203]) + ToInt([51303])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51403, 51103, 51203, 51303")]
        public Object EvalCode_3_110()
        {
            // The first addend, 51103, is the total checked in Orden 97.
            return
                ToInt(GetValue("51403")) ==
                (
                ToInt(GetValue("51103")) +
                ToInt(GetValue("51203")) +
                ToInt(GetValue("51303"))
                );
        }


        /// <summary>
        /// Column 04: 51404 is tested against 51104, 51204 and 51304.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 111, Cuadro = "", Condicion = "ToInt([51404]) == ToInt([51104]) + ToInt([51204]) + ToInt([51304])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes = "51404, 51104, 51204, 51304")]
        public Object EvalCode_3_111()
        {
            // Example: parts of 800, 0 and -30 sum to 770, so 51404 must be 770.
            return
                ToInt(GetValue("51404")) ==
                (
                ToInt(GetValue("51104")) +
                ToInt(GetValue("51204")) +
                ToInt(GetValue("51304"))
                );
        }


        /// <summary>
        /// Column 05: 51405 is tested against 51105, 51205 and 51305.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 112, Cuadro = "", Condicion = "ToInt([51405]) == ToInt([51105]) + ToInt([51205]) + ToInt([51305])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51405, 51105, 51205, 51305")]
        public Object EvalCode_3_112()
        {
            // As in every method here, the outcome is a single equality on ToInt results, returned
            // typed as Object.
            return
                ToInt(GetValue("51405")) ==
                (
                ToInt(GetValue("51105")) +
                ToInt(GetValue("51205")) +
                ToInt(GetValue("51305"))
                );
        }


        /// <summary>
        /// Column 06: 51406 is tested against 51106, 51206 and 51306.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 113, Cuadro = "", Condicion = "ToInt([51406]) == ToInt([51106]) + ToInt([51206]) + ToInt([51306])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51406, 51106, 51206, 51306")]
        public Object EvalCode_3_113()
        {
            // 51106 links this check to Orden 100, where it is the total.
            return
                ToInt(GetValue("51406")) ==
                (
                ToInt(GetValue("51106")) +
                ToInt(GetValue("51206")) +
                ToInt(GetValue("51306"))
                );
        }


        /// <summary>
        /// Column 07: 51407 is tested against 51107, 51207 and 51307.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 114, Cuadro = "", Condicion = "ToInt([51407]) == ToInt([51107]) + ToInt([51207]) + ToInt([51307])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51407, 51107, 51207, 51307")]
        public Object EvalCode_3_114()
        {
            // The codes are passed to GetValue as string literals, so changing a column means
            // editing each of the four strings here and the matching entries in Condicion and
            // Codes.
            return
                ToInt(GetValue("51407")) ==
                (
                ToInt(GetValue("51107")) +
                ToInt(GetValue("51207")) +
                ToInt(GetValue("51307"))
                );
        }


        /// <summary>
        /// Column 08: 51408 is tested against 51108, 51208 and 51308.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 115, Cuadro = "", Condicion = "ToInt([51408]) == ToInt([51108]) + ToInt([51208]) + ToInt([51308])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51408, 51108, 51208, 51308")]
        public Object EvalCode_3_115()
        {
            // The first addend, 51108, is the total checked in Orden 102.
            return
                ToInt(GetValue("51408")) ==
                (
                ToInt(GetValue("51108")) +
                ToInt(GetValue("51208")) +
                ToInt(GetValue("51308"))
                );
        }


        /// <summary>
        /// Column 09: 51409 is tested against 51109, 51209 and 51309.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 116, Cuadro = "", Condicion = "ToInt([51409]) == ToInt([51109]) + ToInt([51209]) + ToInt([51309])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51409, 51109, 51209, 51309")]
        public Object EvalCode_3_116()
        {
            // Example: 51109 at 0, 51209 at 0 and 51309 at 0 require 51409 to be 0. An all-zero
            // column passes only if its total is also zero after ToInt.
            return
                ToInt(GetValue("51409")) ==
                (
                ToInt(GetValue("51109")) +
                ToInt(GetValue("51209")) +
                ToInt(GetValue("51309"))
                );
        }


        /// <summary>
        /// Column 10: 51410 is tested against 51110, 51210 and 51310.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 117, Cuadro = "", Condicion = "ToInt([51410]) == ToInt([51110]) + ToInt([51210]) + ToInt([51310])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "51410, 51110, 51210, 51310")]
        public Object EvalCode_3_117()
        {
            // The first addend, 51110, is the total that Orden 104 checked.
            return
                ToInt(GetValue("51410")) ==
                (
                ToInt(GetValue("51110")) +
                ToInt(GetValue("51210")) +
                ToInt(GetValue("51310"))
                );
        }


        /// <summary>
        /// Column 11: 51411 is tested against 51111, 51211 and 51311.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 118, Cuadro = "", Condicion = "ToInt([51411]) == ToInt([51111]) + ToInt([51211]) + ToInt([51311])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIO DE VALOR.", Codes = "51411, 51111, 51211, 51311")]
        public Object EvalCode_3_118()
        {
            // 51111 ties this check to Orden 105, where it is the total.
            return
                ToInt(GetValue("51411")) ==
                (
                ToInt(GetValue("51111")) +
                ToInt(GetValue("51211")) +
                ToInt(GetValue("51311"))
                );
        }


        /// <summary>
        /// Column 12: 51412 is tested against 51112, 51212 and 51312, under Orden 119, the highest
        /// Orden here.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 3, Orden = 119, Cuadro = "", Condicion = "ToInt([51412]) == ToInt([51112]) + ToInt([51212]) + ToInt([51312])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51412, 51112, 51212, 51312")]
        public Object EvalCode_3_119()
        {
            // The first addend, 51112, is the total checked in Orden 106, which closes the chain
            // from column 12 through Orden 93, 106 and 119.
            return
                ToInt(GetValue("51412")) ==
                (
                ToInt(GetValue("51112")) +
                ToInt(GetValue("51212")) +
                ToInt(GetValue("51312"))
                );
        }


    }
}
