/*
 * Adds balance checks to the CSharpBOE partial class, each a public method that reads form values
 * by numeric code through GetValue and returns, as object, whether one equation or condition
 * holds. Most methods convert one code with ToInt and compare it against the ToInt sum of three or
 * four other codes. One method compares a raw value with the empty string, and one applies its
 * rule only when either of two flags is set. Each method carries an ErrorBOEAttribute whose
 * Condicion restates the body with [code] standing for GetValue("code"), whose Codes lists every
 * code the body reads, and whose Orden equals the number after the underscore in the method name.
 * Many codes appear in more than one check, so a value verified as a total in one method is an
 * addend in another.
 */
using Sage.XBRL;

namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {


        /// <summary>
        /// Adjusted opening balance, suffix-13 column: 51413 must equal 51113 + 51213 + 51313. If
        /// ToInt yields 1000, -200 and 50 for the addends, the check passes only when 51413 also
        /// yields 850. 51413 is also the first addend of EvalCode_3_137, so renumbering it here
        /// means renumbering it there too.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 120, Cuadro = ""
            , Condicion = "ToInt([51413]) == ToInt([51113]) + ToInt([51213]) + ToInt([51313])"
            , Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES TOTALES.", Codes = "51413, 51113, 51213, 51313")]
        public object EvalCode_3_120() { return (ToInt(GetValue("51413")) == ToInt(GetValue("51113")) + ToInt(GetValue("51213")) + ToInt(GetValue("51313"))); }


        /// <summary>
        /// First of twelve final-balance checks (Orden 121 to 132) that share one shape: 525xx
        /// equals 514xx + 515xx + 516xx + 524xx, with xx running from 01 to 12 in all five codes.
        /// With 51401 = 3000, 51501 = 0, 51601 = 500 and 52401 = 0, 52501 must be 3500. 51601 is
        /// itself split into parts by EvalCode_3_138.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 121, Cuadro = ""
            , Condicion = "ToInt([52501]) == ToInt([51401]) + ToInt([51501]) + ToInt([51601]) + ToInt([52401])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "52501, 51401, 51501, 51601, 52401")]
        public object EvalCode_3_121() { return (ToInt(GetValue("52501")) == ToInt(GetValue("51401")) + ToInt(GetValue("51501")) + ToInt(GetValue("51601")) + ToInt(GetValue("52401"))); }


        /// <summary>
        /// The Condicion text, the Codes list and the C# body are written out separately. A code
        /// changed in one of them must be changed in the other two, or the attribute will describe
        /// a different equation from the one actually tested.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 122, Cuadro = ""
            , Condicion = "ToInt([52502]) == ToInt([51402]) + ToInt([51502]) + ToInt([51602]) + ToInt([52402])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "52502, 51402, 51502, 51602, 52402")]
        public object EvalCode_3_122() { return (ToInt(GetValue("52502")) == ToInt(GetValue("51402")) + ToInt(GetValue("51502")) + ToInt(GetValue("51602")) + ToInt(GetValue("52402"))); }


        /// <summary>
        /// Suffix 03 of the same four-addend shape; only the two-digit suffix changes from the
        /// previous check.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 123, Cuadro = ""
            , Condicion = "ToInt([52503]) == ToInt([51403]) + ToInt([51503]) + ToInt([51603]) + ToInt([52403])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "52503, 51403, 51503, 51603, 52403")]
        public object EvalCode_3_123() { return (ToInt(GetValue("52503")) == ToInt(GetValue("51403")) + ToInt(GetValue("51503")) + ToInt(GetValue("51603")) + ToInt(GetValue("52403"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 124, Cuadro = ""
            , Condicion = "ToInt([52504]) == ToInt([51404]) + ToInt([51504]) + ToInt([51604]) + ToInt([52404])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes = "52504, 51404, 51504, 51604, 52404")]
        public object EvalCode_3_124() { return (ToInt(GetValue("52504")) == ToInt(GetValue("51404")) + ToInt(GetValue("51504")) + ToInt(GetValue("51604")) + ToInt(GetValue("52404"))); }


        /// <summary>
        /// Suffix 05 of the same shape. Addend 51605 is also the left side of EvalCode_3_142.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 125, Cuadro = ""
            , Condicion = "ToInt([52505]) == ToInt([51405]) + ToInt([51505]) + ToInt([51605]) + ToInt([52405])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "52505, 51405, 51505, 51605, 52405")]
        public object EvalCode_3_125() { return (ToInt(GetValue("52505")) == ToInt(GetValue("51405")) + ToInt(GetValue("51505")) + ToInt(GetValue("51605")) + ToInt(GetValue("52405"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 126, Cuadro = ""
            , Condicion = "ToInt([52506]) == ToInt([51406]) + ToInt([51506]) + ToInt([51606]) + ToInt([52406])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "52506, 51406, 51506, 51606, 52406")]
        public object EvalCode_3_126() { return (ToInt(GetValue("52506")) == ToInt(GetValue("51406")) + ToInt(GetValue("51506")) + ToInt(GetValue("51606")) + ToInt(GetValue("52406"))); }


        /// <summary>
        /// Suffix 07, the last of the run whose Orden numbers match their position in the file.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 127, Cuadro = ""
            , Condicion = "ToInt([52507]) == ToInt([51407]) + ToInt([51507]) + ToInt([51607]) + ToInt([52407])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "52507, 51407, 51507, 51607, 52407")]
        public object EvalCode_3_127() { return (ToInt(GetValue("52507")) == ToInt(GetValue("51407")) + ToInt(GetValue("51507")) + ToInt(GetValue("51607")) + ToInt(GetValue("52407"))); }


        /// <summary>
        /// Here Orden is 131 although this method sits between 127 and 132 in the file, and 3_128
        /// to 3_130 come after 3_132. So the suffix-08 and suffix-09 rows take Orden 131 and 132,
        /// and suffixes 10 to 12 take 128 to 130. Anything that sorts checks by Orden will see them
        /// in a different order from the file.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 131, Cuadro = ""
            , Condicion = "ToInt([52508]) == ToInt([51408]) + ToInt([51508]) + ToInt([51608]) + ToInt([52408])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "52508, 51408, 51508, 51608, 52408")]
        public object EvalCode_3_131() { return (ToInt(GetValue("52508")) == ToInt(GetValue("51408")) + ToInt(GetValue("51508")) + ToInt(GetValue("51608")) + ToInt(GetValue("52408"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 132, Cuadro = ""
            , Condicion = "ToInt([52509]) == ToInt([51409]) + ToInt([51509]) + ToInt([51609]) + ToInt([52409])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "52509, 51409, 51509, 51609, 52409")]
        public object EvalCode_3_132() { return (ToInt(GetValue("52509")) == ToInt(GetValue("51409")) + ToInt(GetValue("51509")) + ToInt(GetValue("51609")) + ToInt(GetValue("52409"))); }


        /// <summary>
        /// Suffix 10 is given Orden 128. Ordered by Orden, the rows run 01 to 07, then 10 to 12,
        /// then 08 and 09.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 128, Cuadro = ""
            , Condicion = "ToInt([52510]) == ToInt([51410]) + ToInt([51510]) + ToInt([51610]) + ToInt([52410])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "52510, 51410, 51510, 51610, 52410")]
        public object EvalCode_3_128() { return (ToInt(GetValue("52510")) == ToInt(GetValue("51410")) + ToInt(GetValue("51510")) + ToInt(GetValue("51610")) + ToInt(GetValue("52410"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 129, Cuadro = ""
            , Condicion = "ToInt([52511]) == ToInt([51411]) + ToInt([51511]) + ToInt([51611]) + ToInt([52411])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "52511, 51411, 51511, 51611, 52411")]
        public object EvalCode_3_129() { return (ToInt(GetValue("52511")) == ToInt(GetValue("51411")) + ToInt(GetValue("51511")) + ToInt(GetValue("51611")) + ToInt(GetValue("52411"))); }


        /// <summary>
        /// Suffix 12 closes the row checks. The matching column total follows in EvalCode_3_137.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 130, Cuadro = ""
            , Condicion = "ToInt([52512]) == ToInt([51412]) + ToInt([51512]) + ToInt([51612]) + ToInt([52412])"
            , Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "52512, 51412, 51512, 51612, 52412")]
        public object EvalCode_3_130() { return (ToInt(GetValue("52512")) == ToInt(GetValue("51412")) + ToInt(GetValue("51512")) + ToInt(GetValue("51612")) + ToInt(GetValue("52412"))); }


        /// <summary>
        /// Total of the final-balance checks: 52513 against 51413 + 51513 + 51613 + 52413, the
        /// suffix-13 form of the twelve row checks above. 51413 is the left side of EvalCode_3_120
        /// and 51613 the left side of EvalCode_3_150, so those three methods share codes and must
        /// stay consistent.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 137, Cuadro = ""
            , Condicion = "ToInt([52513]) == ToInt([51413]) + ToInt([51513]) + ToInt([51613]) + ToInt([52413])"
            , Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ACTUAL.", Codes = "52513, 51413, 51513, 51613, 52413")]
        public object EvalCode_3_137() { return (ToInt(GetValue("52513")) == ToInt(GetValue("51413")) + ToInt(GetValue("51513")) + ToInt(GetValue("51613")) + ToInt(GetValue("52413"))); }


        /// <summary>
        /// First of thirteen current-year checks (Orden 138 to 150) of the form 516xx = 517xx +
        /// 518xx + 526xx, for suffixes 01 to 13. They break down the 516xx addends used in the
        /// final-balance checks. With 51701 = 400, 51801 = 100 and 52601 = 0, 51601 must be 500,
        /// the same 500 assumed in the EvalCode_3_121 example.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 138, Cuadro = ""
            , Condicion = "ToInt([51601]) == ToInt([51701]) + ToInt([51801]) + ToInt([52601])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51601, 51701, 51801, 52601")]
        public object EvalCode_3_138() { return (ToInt(GetValue("51601")) == ToInt(GetValue("51701")) + ToInt(GetValue("51801")) + ToInt(GetValue("52601"))); }


        /// <summary>
        /// Suffix 02 of the three-addend shape. 51602 is also an addend of EvalCode_3_122.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 139, Cuadro = ""
            , Condicion = "ToInt([51602]) == ToInt([51702]) + ToInt([51802]) + ToInt([52602])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51602, 51702, 51802, 52602")]
        public object EvalCode_3_139() { return (ToInt(GetValue("51602")) == ToInt(GetValue("51702")) + ToInt(GetValue("51802")) + ToInt(GetValue("52602"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 140, Cuadro = ""
            , Condicion = "ToInt([51603]) == ToInt([51703]) + ToInt([51803]) + ToInt([52603])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51603, 51703, 51803, 52603")]
        public object EvalCode_3_140() { return (ToInt(GetValue("51603")) == ToInt(GetValue("51703")) + ToInt(GetValue("51803")) + ToInt(GetValue("52603"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 141, Cuadro = ""
            , Condicion = "ToInt([51604]) == ToInt([51704]) + ToInt([51804]) + ToInt([52604])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESERVAS.", Codes = "51604, 51704, 51804, 52604")]
        public object EvalCode_3_141() { return (ToInt(GetValue("51604")) == ToInt(GetValue("51704")) + ToInt(GetValue("51804")) + ToInt(GetValue("52604"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 142, Cuadro = ""
            , Condicion = "ToInt([51605]) == ToInt([51705]) + ToInt([51805]) + ToInt([52605])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51605, 51705, 51805, 52605")]
        public object EvalCode_3_142() { return (ToInt(GetValue("51605")) == ToInt(GetValue("51705")) + ToInt(GetValue("51805")) + ToInt(GetValue("52605"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 143, Cuadro = ""
            , Condicion = "ToInt([51606]) == ToInt([51706]) + ToInt([51806]) + ToInt([52606])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51606, 51706, 51806, 52606")]
        public object EvalCode_3_143() { return (ToInt(GetValue("51606")) == ToInt(GetValue("51706")) + ToInt(GetValue("51806")) + ToInt(GetValue("52606"))); }


        /// <summary>
        /// Suffix 07. Unlike the final-balance checks, Orden here keeps the file order.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 144, Cuadro = ""
            , Condicion = "ToInt([51607]) == ToInt([51707]) + ToInt([51807]) + ToInt([52607])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51607, 51707, 51807, 52607")]
        public object EvalCode_3_144() { return (ToInt(GetValue("51607")) == ToInt(GetValue("51707")) + ToInt(GetValue("51807")) + ToInt(GetValue("52607"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 145, Cuadro = ""
            , Condicion = "ToInt([51608]) == ToInt([51708]) + ToInt([51808]) + ToInt([52608])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51608, 51708, 51808, 52608")]
        public object EvalCode_3_145() { return (ToInt(GetValue("51608")) == ToInt(GetValue("51708")) + ToInt(GetValue("51808")) + ToInt(GetValue("52608"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 146, Cuadro = ""
            , Condicion = "ToInt([51609]) == ToInt([51709]) + ToInt([51809]) + ToInt([52609])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51609, 51709, 51809, 52609")]
        public object EvalCode_3_146() { return (ToInt(GetValue("51609")) == ToInt(GetValue("51709")) + ToInt(GetValue("51809")) + ToInt(GetValue("52609"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 147, Cuadro = ""
            , Condicion = "ToInt([51610]) == ToInt([51710]) + ToInt([51810]) + ToInt([52610])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "51610, 51710, 51810, 52610")]
        public object EvalCode_3_147() { return (ToInt(GetValue("51610")) == ToInt(GetValue("51710")) + ToInt(GetValue("51810")) + ToInt(GetValue("52610"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 148, Cuadro = ""
            , Condicion = "ToInt([51611]) == ToInt([51711]) + ToInt([51811]) + ToInt([52611])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "51611, 51711, 51811, 52611")]
        public object EvalCode_3_148() { return (ToInt(GetValue("51611")) == ToInt(GetValue("51711")) + ToInt(GetValue("51811")) + ToInt(GetValue("52611"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 149, Cuadro = ""
            , Condicion = "ToInt([51612]) == ToInt([51712]) + ToInt([51812]) + ToInt([52612])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51612, 51712, 51812, 52612")]
        public object EvalCode_3_149() { return (ToInt(GetValue("51612")) == ToInt(GetValue("51712")) + ToInt(GetValue("51812")) + ToInt(GetValue("52612"))); }


        /// <summary>
        /// Suffix-13 total of this run. Its left side 51613 is an addend of EvalCode_3_137.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 150, Cuadro = ""
            , Condicion = "ToInt([51613]) == ToInt([51713]) + ToInt([51813]) + ToInt([52613])"
            , Descripcion = "ERROR CUADRE SALDO TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.", Codes = "51613, 51713, 51813, 52613")]
        public object EvalCode_3_150() { return (ToInt(GetValue("51613")) == ToInt(GetValue("51713")) + ToInt(GetValue("51813")) + ToInt(GetValue("52613"))); }


        /// <summary>
        /// First of thirteen checks (Orden 151 to 163) using six-digit codes. Each code is a
        /// five-digit code from the previous run with a 9 appended, for example 516019 beside
        /// 51601. The descriptions pair the two runs as the previous year (EJERCICIO ANTERIOR) and
        /// the current year (EJERCICIO ACTUAL). The equation shape is unchanged: 516xx9 = 517xx9 +
        /// 518xx9 + 526xx9.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 151, Cuadro = ""
            , Condicion = "ToInt([516019]) == ToInt([517019]) + ToInt([518019]) + ToInt([526019])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "516019, 517019, 518019, 526019")]
        public object EvalCode_3_151() { return (ToInt(GetValue("516019")) == ToInt(GetValue("517019")) + ToInt(GetValue("518019")) + ToInt(GetValue("526019"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 152, Cuadro = ""
            , Condicion = "ToInt([516029]) == ToInt([517029]) + ToInt([518029]) + ToInt([526029])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "516029, 517029, 518029, 526029")]
        public object EvalCode_3_152() { return (ToInt(GetValue("516029")) == ToInt(GetValue("517029")) + ToInt(GetValue("518029")) + ToInt(GetValue("526029"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 153, Cuadro = ""
            , Condicion = "ToInt([516039]) == ToInt([517039]) + ToInt([518039]) + ToInt([526039])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "516039, 517039, 518039, 526039")]
        public object EvalCode_3_153() { return (ToInt(GetValue("516039")) == ToInt(GetValue("517039")) + ToInt(GetValue("518039")) + ToInt(GetValue("526039"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 154, Cuadro = ""
            , Condicion = "ToInt([516049]) == ToInt([517049]) + ToInt([518049]) + ToInt([526049])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESERVAS.", Codes = "516049, 517049, 518049, 526049")]
        public object EvalCode_3_154() { return (ToInt(GetValue("516049")) == ToInt(GetValue("517049")) + ToInt(GetValue("518049")) + ToInt(GetValue("526049"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 155, Cuadro = ""
            , Condicion = "ToInt([516059]) == ToInt([517059]) + ToInt([518059]) + ToInt([526059])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "516059, 517059, 518059, 526059")]
        public object EvalCode_3_155() { return (ToInt(GetValue("516059")) == ToInt(GetValue("517059")) + ToInt(GetValue("518059")) + ToInt(GetValue("526059"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 156, Cuadro = ""
            , Condicion = "ToInt([516069]) == ToInt([517069]) + ToInt([518069]) + ToInt([526069])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "516069, 517069, 518069, 526069")]
        public object EvalCode_3_156() { return (ToInt(GetValue("516069")) == ToInt(GetValue("517069")) + ToInt(GetValue("518069")) + ToInt(GetValue("526069"))); }


        /// <summary>
        /// Suffix 07 with the trailing 9. As in every method here, each operand is converted with
        /// ToInt before adding.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 157, Cuadro = ""
            , Condicion = "ToInt([516079]) == ToInt([517079]) + ToInt([518079]) + ToInt([526079])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "516079, 517079, 518079, 526079")]
        public object EvalCode_3_157() { return (ToInt(GetValue("516079")) == ToInt(GetValue("517079")) + ToInt(GetValue("518079")) + ToInt(GetValue("526079"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 158, Cuadro = ""
            , Condicion = "ToInt([516089]) == ToInt([517089]) + ToInt([518089]) + ToInt([526089])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "516089, 517089, 518089, 526089")]
        public object EvalCode_3_158() { return (ToInt(GetValue("516089")) == ToInt(GetValue("517089")) + ToInt(GetValue("518089")) + ToInt(GetValue("526089"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 159, Cuadro = ""
            , Condicion = "ToInt([516099]) == ToInt([517099]) + ToInt([518099]) + ToInt([526099])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "516099, 517099, 518099, 526099")]
        public object EvalCode_3_159() { return (ToInt(GetValue("516099")) == ToInt(GetValue("517099")) + ToInt(GetValue("518099")) + ToInt(GetValue("526099"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 160, Cuadro = ""
            , Condicion = "ToInt([516109]) == ToInt([517109]) + ToInt([518109]) + ToInt([526109])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "516109, 517109, 518109, 526109")]
        public object EvalCode_3_160() { return (ToInt(GetValue("516109")) == ToInt(GetValue("517109")) + ToInt(GetValue("518109")) + ToInt(GetValue("526109"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 161, Cuadro = ""
            , Condicion = "ToInt([516119]) == ToInt([517119]) + ToInt([518119]) + ToInt([526119])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "516119, 517119, 518119, 526119")]
        public object EvalCode_3_161() { return (ToInt(GetValue("516119")) == ToInt(GetValue("517119")) + ToInt(GetValue("518119")) + ToInt(GetValue("526119"))); }


        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 162, Cuadro = ""
            , Condicion = "ToInt([516129]) == ToInt([517129]) + ToInt([518129]) + ToInt([526129])"
            , Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "516129, 517129, 518129, 526129")]
        public object EvalCode_3_162() { return (ToInt(GetValue("516129")) == ToInt(GetValue("517129")) + ToInt(GetValue("518129")) + ToInt(GetValue("526129"))); }


        /// <summary>
        /// Suffix-13 total for the run ending in 9.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 163, Cuadro = ""
            , Condicion = "ToInt([516139]) == ToInt([517139]) + ToInt([518139]) + ToInt([526139])"
            , Descripcion = "ERROR CUADRE SALDO TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes = "516139, 517139, 518139, 526139")]
        public object EvalCode_3_163() { return (ToInt(GetValue("516139")) == ToInt(GetValue("517139")) + ToInt(GetValue("518139")) + ToInt(GetValue("526139"))); }


        /// <summary>
        /// Previous-year movement check using trailing-9 codes: 990129 must equal 990059 + 990069 +
        /// 990079 + 990089. 990089 is then the left side of EvalCode_3_166, which splits it into
        /// three further codes.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 164, Cuadro = ""
            , Condicion = "ToInt([990129]) == ToInt([990059]) + ToInt([990069]) + ToInt([990079]) + ToInt([990089])"
            , Descripcion = "ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ANTERIOR.", Codes = "990129, 990059, 990069, 990079, 990089")]
        public object EvalCode_3_164() { return (ToInt(GetValue("990129")) == ToInt(GetValue("990059")) + ToInt(GetValue("990069")) + ToInt(GetValue("990079")) + ToInt(GetValue("990089"))); }


        /// <summary>
        /// Current-year form of the previous check, with five-digit codes: 99012 = 99005 + 99006 +
        /// 99007 + 99008. For example, 100 + 20 - 30 + 5 requires 99012 to be 95. The last addend,
        /// 99008, is decomposed by EvalCode_3_167.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 165, Cuadro = ""
            , Condicion = "ToInt([99012]) == ToInt([99005]) + ToInt([99006]) + ToInt([99007]) + ToInt([99008])"
            , Descripcion = "ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.", Codes = "99012, 99005, 99006, 99007, 99008")]
        public object EvalCode_3_165() { return (ToInt(GetValue("99012")) == ToInt(GetValue("99005")) + ToInt(GetValue("99006")) + ToInt(GetValue("99007")) + ToInt(GetValue("99008"))); }


        /// <summary>
        /// Splits 990089, the fourth addend of EvalCode_3_164, into 990099 + 990109 + 990119. If
        /// those hold 3, 0 and 2, 990089 must be 5.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 166, Cuadro = ""
            , Condicion = "ToInt([990089]) == ToInt([990099]) + ToInt([990109]) + ToInt([990119])"
            , Descripcion = "ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ANTERIOR.", Codes = "990089, 990099, 990109, 990119")]
        public object EvalCode_3_166() { return (ToInt(GetValue("990089")) == ToInt(GetValue("990099")) + ToInt(GetValue("990109")) + ToInt(GetValue("990119"))); }


        /// <summary>
        /// Current-year form of the previous check, splitting 99008 from EvalCode_3_165. The 5 in
        /// that example must equal 99009 + 99010 + 99011.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 167, Cuadro = ""
            , Condicion = "ToInt([99008]) == ToInt([99009]) + ToInt([99010]) + ToInt([99011])"
            , Descripcion = "ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.", Codes = "99008, 99009, 99010, 99011")]
        public object EvalCode_3_167() { return (ToInt(GetValue("99008")) == ToInt(GetValue("99009")) + ToInt(GetValue("99010")) + ToInt(GetValue("99011"))); }


        /// <summary>
        /// This is the only check here that uses the value from GetValue without ToInt. Its result
        /// is whatever the != comparison against "" gives for code 8081209.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 168, Cuadro = ""
            , Condicion = "[8081209] != \"\""
            , Descripcion = "CORREO ELECTRÓNICO NO INFORMADO.", Codes = "8081209")]
        public object EvalCode_3_168() { return (GetValue("8081209") != ""); }



        /// <summary>
        /// The only check whose Condicion is a statement block with its own return statements
        /// rather than a single expression. The body keeps its logic but drops the "== true"
        /// comparisons, which does not change the result for bool operands.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 170, Cuadro = ""
            , Condicion = "if (ToBoolean([01012]) == true || ToBoolean([01011]) == true) { return (ToBoolean([8080809]) == true); } else { return true; }"
            , Descripcion = "DEBE PRESENTAR EL ANEXO INFORMATIVO DE LAS ACCIONES PROPIAS.", Codes = "01012, 01011, 8080809")]
        public object EvalCode_3_170()
        {
            // The rule applies only when 01012 or 01011 converts to true. Because ||
            // short-circuits, 01011 is read only when 01012 is false, and 8080809 is read only
            // when one of the two flags is set. When neither flag is set the check returns true
            // and passes. Example: 01012 false, 01011 true and 8080809 false gives false.
            if (ToBoolean(GetValue("01012")) || ToBoolean(GetValue("01011"))) { return (ToBoolean(GetValue("8080809"))); }
            else { return true; }
        }

    }
}
