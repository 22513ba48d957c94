/*
 * Checks that figures in a filing add up. Each EvalCode_6_N method reads values by code through
 * GetValue and converts them with ToInt. It then returns whether a total equals the sum of its
 * parts, as a bool boxed in object. The ErrorBOEAttribute on each method restates the rule as text
 * in Condicion, lists the codes it reads in Codes and gives a Descripcion message; Tipo is 6
 * throughout and Orden equals the method's numeric suffix. None of the methods writes a field, so
 * they do not depend on each other's call order, and one rule tests a text value for emptiness
 * instead of adding numbers.
 */
using Sage.XBRL;
using System.Numerics;
using System.Diagnostics.CodeAnalysis;
namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// Opens a run of eleven three-code checks (Orden 139 to 149) with one shape: a 530xx total
        /// must equal the 527xx value plus the 529xx value with the same last two digits. Condicion
        /// and Codes repeat what the body does, but only the body is computed, so editing one
        /// without the others leaves the attribute describing a different check.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 139, Cuadro = "", Condicion = "ToInt([53002]) == ToInt([52702]) + ToInt([52902])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "53002, 52702, 52902")]
        public object EvalCode_6_139()
        {
            // The result is exact equality of the converted values: 53002 = 150, 52702 = 100 and
            // 52902 = 50 give 150 == 150, so the method returns true, while 52902 = 49 would make
            // it false.
            return ToInt(GetValue("53002")) == ToInt(GetValue("52702")) + ToInt(GetValue("52902"));
        }

        /// <summary>
        /// Same shape one column on: every code's last two digits step from 02 to 03, and Orden
        /// steps from 139 to 140 with the method suffix.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 140, Cuadro = "", Condicion = "ToInt([53003]) == ToInt([52703]) + ToInt([52903])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "53003, 52703, 52903")]
        public object EvalCode_6_140()
        {
            return ToInt(GetValue("53003")) == ToInt(GetValue("52703")) + ToInt(GetValue("52903"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 141, Cuadro = "", Condicion = "ToInt([53004]) == ToInt([52704]) + ToInt([52904])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN RESERVAS.", Codes = "53004, 52704, 52904")]
        public object EvalCode_6_141()
        {
            return ToInt(GetValue("53004")) == ToInt(GetValue("52704")) + ToInt(GetValue("52904"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 142, Cuadro = "", Condicion = "ToInt([53005]) == ToInt([52705]) + ToInt([52905])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "53005, 52705, 52905")]
        public object EvalCode_6_142()
        {
            return ToInt(GetValue("53005")) == ToInt(GetValue("52705")) + ToInt(GetValue("52905"));
        }

        /// <summary>
        /// Suffix 06 here; the three codes always share their last two digits, so adding a column
        /// means changing all three together.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 143, Cuadro = "", Condicion = "ToInt([53006]) == ToInt([52706]) + ToInt([52906])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "53006, 52706, 52906")]
        public object EvalCode_6_143()
        {
            return ToInt(GetValue("53006")) == ToInt(GetValue("52706")) + ToInt(GetValue("52906"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 144, Cuadro = "", Condicion = "ToInt([53007]) == ToInt([52707]) + ToInt([52907])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "53007, 52707, 52907")]
        public object EvalCode_6_144()
        {
            return ToInt(GetValue("53007")) == ToInt(GetValue("52707")) + ToInt(GetValue("52907"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 145, Cuadro = "", Condicion = "ToInt([53008]) == ToInt([52708]) + ToInt([52908])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "53008, 52708, 52908")]
        public object EvalCode_6_145()
        {
            return ToInt(GetValue("53008")) == ToInt(GetValue("52708")) + ToInt(GetValue("52908"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 146, Cuadro = "", Condicion = "ToInt([53009]) == ToInt([52709]) + ToInt([52909])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "53009, 52709, 52909")]
        public object EvalCode_6_146()
        {
            return ToInt(GetValue("53009")) == ToInt(GetValue("52709")) + ToInt(GetValue("52909"));
        }

        /// <summary>
        /// Orden and code suffix stop moving in step here: Orden 147 uses suffix 11 after 146 used
        /// 09, so a suffix cannot be worked out from Orden.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 147, Cuadro = "", Condicion = "ToInt([53011]) == ToInt([52711]) + ToInt([52911])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN AJUSTES EN PATRIMONIO NETO.", Codes = "53011, 52711, 52911")]
        public object EvalCode_6_147()
        {
            return ToInt(GetValue("53011")) == ToInt(GetValue("52711")) + ToInt(GetValue("52911"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 148, Cuadro = "", Condicion = "ToInt([53012]) == ToInt([52712]) + ToInt([52912])", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "53012, 52712, 52912")]
        public object EvalCode_6_148()
        {
            return ToInt(GetValue("53012")) == ToInt(GetValue("52712")) + ToInt(GetValue("52912"));
        }

        /// <summary>
        /// Closes the group with the 13 suffix. It reads only its own three codes and none of the
        /// per-column ones above, so it passes or fails independently of them.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 149, Cuadro = "", Condicion = "ToInt([53013]) == ToInt([52713]) + ToInt([52913])", Descripcion = "ERROR CUADRE SALDO TOTAL INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "53013, 52713, 52913")]
        public object EvalCode_6_149()
        {
            return ToInt(GetValue("53013")) == ToInt(GetValue("52713")) + ToInt(GetValue("52913"));
        }

        /// <summary>
        /// Starts twelve four-code checks (Orden 150 to 161) for the current year: a 516xx value
        /// must equal the sum of the 517xx, 518xx and 526xx values with matching last two digits,
        /// starting at suffix 01.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 150, Cuadro = "", Condicion = "ToInt([51601]) == ToInt([51701]) + ToInt([51801]) + ToInt([52601])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51601, 51701, 51801, 52601")]
        public object EvalCode_6_150()
        {
            // With 51601 = 500, 51701 = 300, 51801 = -100 and 52601 = 300, the right side is 500
            // and the check passes; each addend is added with whatever sign ToInt gives it, so
            // negative entries lower the sum.
            return ToInt(GetValue("51601")) == ToInt(GetValue("51701")) + ToInt(GetValue("51801")) + ToInt(GetValue("52601"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 151, Cuadro = "", Condicion = "ToInt([51602]) == ToInt([51702]) + ToInt([51802]) + ToInt([52602])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51602, 51702, 51802, 52602")]
        public object EvalCode_6_151()
        {
            return ToInt(GetValue("51602")) == ToInt(GetValue("51702")) + ToInt(GetValue("51802")) + ToInt(GetValue("52602"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 152, Cuadro = "", Condicion = "ToInt([51603]) == ToInt([51703]) + ToInt([51803]) + ToInt([52603])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51603, 51703, 51803, 52603")]
        public object EvalCode_6_152()
        {
            return ToInt(GetValue("51603")) == ToInt(GetValue("51703")) + ToInt(GetValue("51803")) + ToInt(GetValue("52603"));
        }

        /// <summary>
        /// Suffix 04 of the current-year group; all four codes in each method of this group share
        /// the same last two digits.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 153, Cuadro = "", Condicion = "ToInt([51604]) == ToInt([51704]) + ToInt([51804]) + ToInt([52604])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESERVAS.", Codes = "51604, 51704, 51804, 52604")]
        public object EvalCode_6_153()
        {
            return ToInt(GetValue("51604")) == ToInt(GetValue("51704")) + ToInt(GetValue("51804")) + ToInt(GetValue("52604"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 154, Cuadro = "", Condicion = "ToInt([51605]) == ToInt([51705]) + ToInt([51805]) + ToInt([52605])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51605, 51705, 51805, 52605")]
        public object EvalCode_6_154()
        {
            return ToInt(GetValue("51605")) == ToInt(GetValue("51705")) + ToInt(GetValue("51805")) + ToInt(GetValue("52605"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 155, Cuadro = "", Condicion = "ToInt([51606]) == ToInt([51706]) + ToInt([51806]) + ToInt([52606])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51606, 51706, 51806, 52606")]
        public object EvalCode_6_155()
        {
            return ToInt(GetValue("51606")) == ToInt(GetValue("51706")) + ToInt(GetValue("51806")) + ToInt(GetValue("52606"));
        }

        /// <summary>
        /// Suffix 07 of the current-year group, following the same four-code rule as its
        /// neighbours.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 156, Cuadro = "", Condicion = "ToInt([51607]) == ToInt([51707]) + ToInt([51807]) + ToInt([52607])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51607, 51707, 51807, 52607")]
        public object EvalCode_6_156()
        {
            return ToInt(GetValue("51607")) == ToInt(GetValue("51707")) + ToInt(GetValue("51807")) + ToInt(GetValue("52607"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 157, Cuadro = "", Condicion = "ToInt([51608]) == ToInt([51708]) + ToInt([51808]) + ToInt([52608])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51608, 51708, 51808, 52608")]
        public object EvalCode_6_157()
        {
            return ToInt(GetValue("51608")) == ToInt(GetValue("51708")) + ToInt(GetValue("51808")) + ToInt(GetValue("52608"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 158, Cuadro = "", Condicion = "ToInt([51609]) == ToInt([51709]) + ToInt([51809]) + ToInt([52609])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51609, 51709, 51809, 52609")]
        public object EvalCode_6_158()
        {
            return ToInt(GetValue("51609")) == ToInt(GetValue("51709")) + ToInt(GetValue("51809")) + ToInt(GetValue("52609"));
        }

        /// <summary>
        /// As in the first group, suffix 11 follows 09, so Orden 159 pairs with code suffix 11.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 159, Cuadro = "", Condicion = "ToInt([51611]) == ToInt([51711]) + ToInt([51811]) + ToInt([52611])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "51611, 51711, 51811, 52611")]
        public object EvalCode_6_159()
        {
            return ToInt(GetValue("51611")) == ToInt(GetValue("51711")) + ToInt(GetValue("51811")) + ToInt(GetValue("52611"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 160, Cuadro = "", Condicion = "ToInt([51612]) == ToInt([51712]) + ToInt([51812]) + ToInt([52612])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51612, 51712, 51812, 52612")]
        public object EvalCode_6_160()
        {
            return ToInt(GetValue("51612")) == ToInt(GetValue("51712")) + ToInt(GetValue("51812")) + ToInt(GetValue("52612"));
        }

        /// <summary>
        /// Total column of the current-year group. Like the other total checks it reads only its
        /// own four codes.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 161, Cuadro = "", Condicion = "ToInt([51613]) == ToInt([51713]) + ToInt([51813]) + ToInt([52613])", Descripcion = "ERROR CUADRE SALDO TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.", Codes = "51613, 51713, 51813, 52613")]
        public object EvalCode_6_161()
        {
            return ToInt(GetValue("51613")) == ToInt(GetValue("51713")) + ToInt(GetValue("51813")) + ToInt(GetValue("52613"));
        }

        /// <summary>
        /// Starts the prior-year twin of the twelve checks above (Orden 162 to 173). Each code is
        /// the current-year code with a 9 appended, so 51601 becomes 516019, and the descriptions
        /// say EJERCICIO ANTERIOR. Nothing in the code ties a rule to its twin, so changing one
        /// leaves the other as it was.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 162, Cuadro = "", Condicion = "ToInt([516019]) == ToInt([517019]) + ToInt([518019]) + ToInt([526019])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "516019, 517019, 518019, 526019")]
        public object EvalCode_6_162()
        {
            // When all four values convert to 0, the comparison is 0 == 0 and the check passes.
            return ToInt(GetValue("516019")) == ToInt(GetValue("517019")) + ToInt(GetValue("518019")) + ToInt(GetValue("526019"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 163, Cuadro = "", Condicion = "ToInt([516029]) == ToInt([517029]) + ToInt([518029]) + ToInt([526029])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "516029, 517029, 518029, 526029")]
        public object EvalCode_6_163()
        {
            return ToInt(GetValue("516029")) == ToInt(GetValue("517029")) + ToInt(GetValue("518029")) + ToInt(GetValue("526029"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 164, Cuadro = "", Condicion = "ToInt([516039]) == ToInt([517039]) + ToInt([518039]) + ToInt([526039])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "516039, 517039, 518039, 526039")]
        public object EvalCode_6_164()
        {
            return ToInt(GetValue("516039")) == ToInt(GetValue("517039")) + ToInt(GetValue("518039")) + ToInt(GetValue("526039"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 165, Cuadro = "", Condicion = "ToInt([516049]) == ToInt([517049]) + ToInt([518049]) + ToInt([526049])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESERVAS.", Codes = "516049, 517049, 518049, 526049")]
        public object EvalCode_6_165()
        {
            return ToInt(GetValue("516049")) == ToInt(GetValue("517049")) + ToInt(GetValue("518049")) + ToInt(GetValue("526049"));
        }

        /// <summary>
        /// Suffix 06 with the trailing 9, the prior-year counterpart of Orden 155.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 166, Cuadro = "", Condicion = "ToInt([516059]) == ToInt([517059]) + ToInt([518059]) + ToInt([526059])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "516059, 517059, 518059, 526059")]
        public object EvalCode_6_166()
        {
            return ToInt(GetValue("516059")) == ToInt(GetValue("517059")) + ToInt(GetValue("518059")) + ToInt(GetValue("526059"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 167, Cuadro = "", Condicion = "ToInt([516069]) == ToInt([517069]) + ToInt([518069]) + ToInt([526069])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "516069, 517069, 518069, 526069")]
        public object EvalCode_6_167()
        {
            return ToInt(GetValue("516069")) == ToInt(GetValue("517069")) + ToInt(GetValue("518069")) + ToInt(GetValue("526069"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 168, Cuadro = "", Condicion = "ToInt([516079]) == ToInt([517079]) + ToInt([518079]) + ToInt([526079])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "516079, 517079, 518079, 526079")]
        public object EvalCode_6_168()
        {
            return ToInt(GetValue("516079")) == ToInt(GetValue("517079")) + ToInt(GetValue("518079")) + ToInt(GetValue("526079"));
        }

        /// <summary>
        /// Suffix 08 with the trailing 9, the prior-year counterpart of Orden 157.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 169, Cuadro = "", Condicion = "ToInt([516089]) == ToInt([517089]) + ToInt([518089]) + ToInt([526089])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "516089, 517089, 518089, 526089")]
        public object EvalCode_6_169()
        {
            return ToInt(GetValue("516089")) == ToInt(GetValue("517089")) + ToInt(GetValue("518089")) + ToInt(GetValue("526089"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 170, Cuadro = "", Condicion = "ToInt([516099]) == ToInt([517099]) + ToInt([518099]) + ToInt([526099])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "516099, 517099, 518099, 526099")]
        public object EvalCode_6_170()
        {
            return ToInt(GetValue("516099")) == ToInt(GetValue("517099")) + ToInt(GetValue("518099")) + ToInt(GetValue("526099"));
        }

        /// <summary>
        /// Suffix 11 plus the trailing 9 gives 516119 and its partners, again skipping directly
        /// from 09.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 171, Cuadro = "", Condicion = "ToInt([516119]) == ToInt([517119]) + ToInt([518119]) + ToInt([526119])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "516119, 517119, 518119, 526119")]
        public object EvalCode_6_171()
        {
            return ToInt(GetValue("516119")) == ToInt(GetValue("517119")) + ToInt(GetValue("518119")) + ToInt(GetValue("526119"));
        }

        [ErrorBOEAttribute(Tipo = 6, Orden = 172, Cuadro = "", Condicion = "ToInt([516129]) == ToInt([517129]) + ToInt([518129]) + ToInt([526129])", Descripcion = "ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "516129, 517129, 518129, 526129")]
        public object EvalCode_6_172()
        {
            return ToInt(GetValue("516129")) == ToInt(GetValue("517129")) + ToInt(GetValue("518129")) + ToInt(GetValue("526129"));
        }

        /// <summary>
        /// Prior-year total column, evaluated independently of the per-column checks before it.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 173, Cuadro = "", Condicion = "ToInt([516139]) == ToInt([517139]) + ToInt([518139]) + ToInt([526139])", Descripcion = "ERROR CUADRE SALDO TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes = "516139, 517139, 518139, 526139")]
        public object EvalCode_6_173()
        {
            return ToInt(GetValue("516139")) == ToInt(GetValue("517139")) + ToInt(GetValue("518139")) + ToInt(GetValue("526139"));
        }

        /// <summary>
        /// Opens four environmental-provision checks (Orden 174 to 177). Here the prior year comes
        /// first, unlike the groups above: 990129 must equal 990059 + 990069 + 990079 + 990089.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 174, Cuadro = "", Condicion = "ToInt([990129]) == ToInt([990059]) + ToInt([990069]) + ToInt([990079]) + ToInt([990089])", Descripcion = "ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ANTERIOR.", Codes = "990129, 990059, 990069, 990079, 990089")]
        public object EvalCode_6_174()
        {
            // 990089 is an addend here and the total checked under Orden 176, so a change to that
            // one value affects both results.
            return ToInt(GetValue("990129")) == ToInt(GetValue("990059")) + ToInt(GetValue("990069")) + ToInt(GetValue("990079")) + ToInt(GetValue("990089"));
        }

        /// <summary>
        /// Current-year counterpart of Orden 174, using five-digit codes without the trailing 9.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 175, Cuadro = "", Condicion = "ToInt([99012]) == ToInt([99005]) + ToInt([99006]) + ToInt([99007]) + ToInt([99008])", Descripcion = "ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.", Codes = "99012, 99005, 99006, 99007, 99008")]
        public object EvalCode_6_175()
        {
            // For example, 99005 = 1000, 99006 = 200, 99007 = -300 and 99008 = 100 sum to 1000, so
            // 99012 must be exactly 1000 to pass.
            return ToInt(GetValue("99012")) == ToInt(GetValue("99005")) + ToInt(GetValue("99006")) + ToInt(GetValue("99007")) + ToInt(GetValue("99008"));
        }

        /// <summary>
        /// Breaks 990089 into three parts. Together with Orden 174 this forms a two-level sum in
        /// which 990129 depends on 990099, 990109 and 990119 through 990089.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 176, Cuadro = "", Condicion = "ToInt([990089]) == ToInt([990099]) + ToInt([990109]) + ToInt([990119])", Descripcion = "ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ANTERIOR.", Codes = "990089, 990099, 990109, 990119")]
        public object EvalCode_6_176()
        {
            return ToInt(GetValue("990089")) == ToInt(GetValue("990099")) + ToInt(GetValue("990109")) + ToInt(GetValue("990119"));
        }

        /// <summary>
        /// Same breakdown for the current year: 99008, an addend under Orden 175, must equal 99009
        /// + 99010 + 99011.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 177, Cuadro = "", Condicion = "ToInt([99008]) == ToInt([99009]) + ToInt([99010]) + ToInt([99011])", Descripcion = "ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.", Codes = "99008, 99009, 99010, 99011")]
        public object EvalCode_6_177()
        {
            return ToInt(GetValue("99008")) == ToInt(GetValue("99009")) + ToInt(GetValue("99010")) + ToInt(GetValue("99011"));
        }

        /// <summary>
        /// The only check here that adds nothing: it passes when the value under 8081209 differs
        /// from an empty string, and Condicion writes that string as an escaped pair of quotes.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 178, Cuadro = "", Condicion = "[8081209] != \"\"", Descripcion = "CORREO ELECTRÓNICO NO INFORMADO.", Codes = "8081209")]
        public object EvalCode_6_178()
        {
            // No ToInt call is made, so the comparison uses the value exactly as GetValue returns
            // it.
            return GetValue("8081209") != "";
        }

        /// <summary>
        /// Prior-year operating result: 491009 must equal the sum of the twelve codes listed in
        /// Codes, in the same order as the body, so adding a row means editing body, Condicion and
        /// Codes together.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 179, Cuadro = "", Condicion = "ToInt([491009]) == (ToInt([401009]) + ToInt([402009]) + ToInt([403009]) + ToInt([404009]) + ToInt([405009]) + ToInt([406009]) + ToInt([407009]) + ToInt([408009]) + ToInt([409009]) + ToInt([410009]) + ToInt([411009]) + ToInt([413009]))", Descripcion = "ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes = "491009, 401009, 402009, 403009, 404009, 405009, 406009, 407009, 408009, 409009, 410009, 411009, 413009")]
        public object EvalCode_6_179()
        {
            // Condicion puts parentheses around the sum and the body does not; the result is the
            // same because addition binds tighter than == in C#.
            return ToInt(GetValue("491009")) == ToInt(GetValue("401009")) + ToInt(GetValue("402009")) + ToInt(GetValue("403009")) + ToInt(GetValue("404009")) + ToInt(GetValue("405009")) + ToInt(GetValue("406009")) + ToInt(GetValue("407009")) + ToInt(GetValue("408009")) + ToInt(GetValue("409009")) + ToInt(GetValue("410009")) + ToInt(GetValue("411009")) + ToInt(GetValue("413009"));
        }

        /// <summary>
        /// Current-year counterpart of Orden 179, using the same twelve rows as five-digit codes
        /// without the trailing 9.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 180, Cuadro = "", Condicion = "ToInt([49100]) == (ToInt([40100]) + ToInt([40200]) + ToInt([40300]) + ToInt([40400]) + ToInt([40500]) + ToInt([40600]) + ToInt([40700]) + ToInt([40800]) + ToInt([40900]) + ToInt([41000]) + ToInt([41100]) + ToInt([41300]))", Descripcion = "ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ACTUAL.", Codes = "49100, 40100, 40200, 40300, 40400, 40500, 40600, 40700, 40800, 40900, 41000, 41100, 41300")]
        public object EvalCode_6_180()
        {
            // If the twelve addends are 5000, -3000, 0, 0, 200, -1200, -400, -100, 0, 0, 0 and 0,
            // their sum is 500, so 49100 must read 500.
            return ToInt(GetValue("49100")) == ToInt(GetValue("40100")) + ToInt(GetValue("40200")) + ToInt(GetValue("40300")) + ToInt(GetValue("40400")) + ToInt(GetValue("40500")) + ToInt(GetValue("40600")) + ToInt(GetValue("40700")) + ToInt(GetValue("40800")) + ToInt(GetValue("40900")) + ToInt(GetValue("41000")) + ToInt(GetValue("41100")) + ToInt(GetValue("41300"));
        }

        /// <summary>
        /// Prior-year breakdown of 421009 into three parts. 421009 is also an addend in the
        /// financial-result sum checked under Orden 183.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 181, Cuadro = "", Condicion = "ToInt([421009]) == (ToInt([421109]) + ToInt([421209]) + ToInt([421309]))", Descripcion = "ERROR CUADRE OTROS INGRESOS Y GASTOS DE CARÁCTER FINANCIERO EJERCICIO ANTERIOR.", Codes = "421009, 421109, 421209, 421309")]
        public object EvalCode_6_181()
        {
            return ToInt(GetValue("421009")) == ToInt(GetValue("421109")) + ToInt(GetValue("421209")) + ToInt(GetValue("421309"));
        }

        /// <summary>
        /// Current-year counterpart: 42100 must equal 42110 + 42120 + 42130, and 42100 is also an
        /// addend under Orden 184.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 182, Cuadro = "", Condicion = "ToInt([42100]) == (ToInt([42110]) + ToInt([42120]) + ToInt([42130]))", Descripcion = "ERROR CUADRE OTROS INGRESOS Y GASTOS DE CARÁCTER FINANCIERO EJERCICIO ACTUAL.", Codes = "42100, 42110, 42120, 42130")]
        public object EvalCode_6_182()
        {
            return ToInt(GetValue("42100")) == ToInt(GetValue("42110")) + ToInt(GetValue("42120")) + ToInt(GetValue("42130"));
        }

        /// <summary>
        /// Prior-year financial result: 492009 must equal five 41x009 codes plus 421009. Orden 183
        /// reads only 421009, not its parts, so an error in those parts can fail Orden 181 while
        /// this check still passes, or the reverse.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 183, Cuadro = "", Condicion = "ToInt([492009]) == (ToInt([414009]) + ToInt([415009]) + ToInt([416009]) + ToInt([417009]) + ToInt([418009]) + ToInt([421009]))", Descripcion = "ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ANTERIOR.", Codes = "492009, 414009, 415009, 416009, 417009, 418009, 421009")]
        public object EvalCode_6_183()
        {
            return ToInt(GetValue("492009")) == ToInt(GetValue("414009")) + ToInt(GetValue("415009")) + ToInt(GetValue("416009")) + ToInt(GetValue("417009")) + ToInt(GetValue("418009")) + ToInt(GetValue("421009"));
        }

        /// <summary>
        /// Current-year financial result, mirroring Orden 183 with codes 41400 to 41800 plus 42100.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 6, Orden = 184, Cuadro = "", Condicion = "ToInt([49200]) == (ToInt([41400]) + ToInt([41500]) + ToInt([41600]) + ToInt([41700]) + ToInt([41800]) + ToInt([42100]))", Descripcion = "ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ACTUAL.", Codes = "49200, 41400, 41500, 41600, 41700, 41800, 42100")]
        public object EvalCode_6_184()
        {
            // For example, 41400 = 300, 41500 = -120, 41600 = 0, 41700 = 0, 41800 = 20 and 42100 =
            // -50 sum to 150, so 49200 must equal 150 for the method to return true.
            return ToInt(GetValue("49200")) == ToInt(GetValue("41400")) + ToInt(GetValue("41500")) + ToInt(GetValue("41600")) + ToInt(GetValue("41700")) + ToInt(GetValue("41800")) + ToInt(GetValue("42100"));
        }
    }
}
