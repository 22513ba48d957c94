/*
 * Holds validation rules for a balance-sheet filing, each written as a parameterless method that
 * returns a boxed bool. Each method fetches values by code through GetValue and either tests that
 * a value is not empty or tests that a total equals the sum of its lines after ToInt. The ErrorBOE
 * attribute on each method stores the same rule as text in Condicion, along with the codes it
 * reads, its Tipo and Orden numbers, and a message. The methods share no state and do not call one
 * another, so they can be evaluated in any order. Many totals checked as a sum here also appear as
 * addends in a higher-level check, so one wrong line can fail several rules.
 */
using Sage.XBRL;

namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// The Condicion text repeats the returned expression with codes in brackets, and Codes
        /// lists the single code read. Keep the attribute and the body in step whenever either one
        /// changes.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 11, Orden = 1119, Cuadro = "", Condicion = "[8081205] != \"\"", Descripcion = "CÓDIGO POSTAL DEL PRESENTADOR NO INFORMADO.", Codes = "8081205")]
        public object EvalCode_11_1119()
        {
            // Compares the fetched value against the empty string only. Any non-empty content
            // passes, including whitespace or text that is not a postal code.
            return (GetValue("8081205") != "");
        }

        /// <summary>
        /// This is the same presence test as EvalCode_11_1119 under a different Orden and code.
        /// Both belong to Tipo 11, while every other method here uses Tipo 12.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 11, Orden = 1120, Cuadro = "", Condicion = "[8081206] != \"\"", Descripcion = "PROVINCIA DEL PRESENTADOR NO INFORMADO.", Codes = "8081206")]
        public object EvalCode_11_1120()
        {
            return (GetValue("8081206") != "");
        }

        /// <summary>
        /// The Descripcion speaks of an invalid NIF, but the shown condition only checks that code
        /// 01010 is not empty. Its format is never checked here.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 1, Cuadro = "", Condicion = "[01010] != \"\"", Descripcion = "NIF NO VÁLIDO.", Codes = "01010")]
        public object EvalCode_12_1()
        {
            // Returns true for any non-empty value of code 01010, so a present but malformed
            // identifier still passes this rule.
            return (GetValue("01010") != "");
        }
        
        /// <summary>
        /// Codes 040019 and 04001 are the prior-year and current-year forms of the same figure. The
        /// prior-year code is the current code followed by a 9, and the later rules follow the same
        /// pattern.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 4, Cuadro = "", Condicion = "[040019] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO FIJO EJERCICIO ANTERIOR.", Codes = "040019")]
        public object EvalCode_12_4()
        {
            // This is only a presence test. A value of "0" is non-empty and passes.
            return (GetValue("040019") != "");
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 5, Cuadro = "", Condicion = "[04001] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO FIJO EJERCICIO ACTUAL.", Codes = "04001")]
        public object EvalCode_12_5()
        {
            // Current-year form of the rule above. It reads 04001 instead of 040019 and returns
            // true for any non-empty value.
            return (GetValue("04001") != "");
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 6, Cuadro = "", Condicion = "[040029] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO NO FIJO EJERCICIO ANTERIOR.", Codes = "040029")]
        public object EvalCode_12_6()
        {
            return (GetValue("040029") != "");
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 7, Cuadro = "", Condicion = "[04002] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO NO FIJO EJERCICIO ACTUAL.", Codes = "04002")]
        public object EvalCode_12_7()
        {
            // Same presence test as EvalCode_12_6, applied to the current-year code 04002.
            return (GetValue("04002") != "");
        }

        /// <summary>
        /// This is the first rule that converts before comparing. The value must convert through
        /// ToInt to a number strictly greater than zero, so a result of 0 fails.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 8, Cuadro = "", Condicion = "ToInt([01901]) > 0", Descripcion = "RELLENAR Nº DE PÁGINAS PRESENTADAS.", Codes = "01901")]
        public object EvalCode_12_8()
        {
            // The check uses a strict greater-than, so exactly one page (ToInt result 1) passes
            // and 0 does not.
            return (ToInt(GetValue("01901")) > 0);
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 9, Cuadro = "", Condicion = "ToInt([111009]) == ToInt([111109]) + ToInt([111209]) + ToInt([111309]) + ToInt([111409]) + ToInt([111509]) + ToInt([111609]) + ToInt([111709])", Descripcion = "ERROR CUADRE TOTAL INMOVILIZADO INTANGIBLE EJERCICIO ANTERIOR.", Codes = "111009, 111109, 111209, 111309, 111409, 111509, 111609, 111709")]
        public object EvalCode_12_9()
        {
            // For example, lines of 100, 200, 0, 50, 0, 0 and 150 sum to 500, so a stored total of
            // 500 returns true and 499 returns false. The comparison is exact, with no tolerance.
            return (ToInt(GetValue("111009")) == ToInt(GetValue("111109")) + ToInt(GetValue("111209")) + ToInt(GetValue("111309")) + ToInt(GetValue("111409")) + ToInt(GetValue("111509")) + ToInt(GetValue("111609")) + ToInt(GetValue("111709")));
        }

        /// <summary>
        /// Current-year form of EvalCode_12_9, using the five-digit codes 11100 through 11170.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 10, Cuadro = "", Condicion = "ToInt([11100]) == ToInt([11110]) + ToInt([11120]) + ToInt([11130]) + ToInt([11140]) + ToInt([11150]) + ToInt([11160]) + ToInt([11170])", Descripcion = "ERROR CUADRE TOTAL INMOVILIZADO INTANGIBLE EJERCICIO ACTUAL.", Codes = "11100, 11110, 11120, 11130, 11140, 11150, 11160, 11170")]
        public object EvalCode_12_10()
        {
            // Total 11100 is also one of the addends in EvalCode_12_20, so an error in these lines
            // can surface in both rules.
            return (ToInt(GetValue("11100")) == ToInt(GetValue("11110")) + ToInt(GetValue("11120")) + ToInt(GetValue("11130")) + ToInt(GetValue("11140")) + ToInt(GetValue("11150")) + ToInt(GetValue("11160")) + ToInt(GetValue("11170")));
        }

        /// <summary>
        /// Only three lines, 112109 to 112309, make up the prior-year material total 112009.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 11, Cuadro = "", Condicion = "ToInt([112009]) == ToInt([112109]) + ToInt([112209]) + ToInt([112309])", Descripcion = "ERROR CUADRE TOTAL INMOVILIZADO MATERIAL EJERCICIO ANTERIOR.", Codes = "112009, 112109, 112209, 112309")]
        public object EvalCode_12_11()
        {
            // With lines of 1000, 250 and 0, the total must be exactly 1250 for this to return
            // true.
            return (ToInt(GetValue("112009")) == ToInt(GetValue("112109")) + ToInt(GetValue("112209")) + ToInt(GetValue("112309")));
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 12, Cuadro = "", Condicion = "ToInt([11200]) == ToInt([11210]) + ToInt([11220]) + ToInt([11230])", Descripcion = "ERROR CUADRE TOTAL INMOVILIZADO MATERIAL EJERCICO ACTUAL.", Codes = "11200, 11210, 11220, 11230")]
        public object EvalCode_12_12()
        {
            // The current-year material total 11200 feeds EvalCode_12_20 as well.
            return (ToInt(GetValue("11200")) == ToInt(GetValue("11210")) + ToInt(GetValue("11220")) + ToInt(GetValue("11230")));
        }

        /// <summary>
        /// Two lines make up the prior-year real-estate investment total 113009.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 13, Cuadro = "", Condicion = "ToInt([113009]) == ToInt([113109]) + ToInt([113209])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES INMOBILIARIAS EJERCICIO ANTERIOR.", Codes = "113009, 113109, 113209")]
        public object EvalCode_12_13()
        {
            return (ToInt(GetValue("113009")) == ToInt(GetValue("113109")) + ToInt(GetValue("113209")));
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 14, Cuadro = "", Condicion = "ToInt([11300]) == ToInt([11310]) + ToInt([11320])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES INMOBILIARIAS EJERCICIO ACTUAL.", Codes = "11300, 11310, 11320")]
        public object EvalCode_12_14()
        {
            // Current-year form of EvalCode_12_13, checking 11300 against 11310 plus 11320.
            return (ToInt(GetValue("11300")) == ToInt(GetValue("11310")) + ToInt(GetValue("11320")));
        }

        /// <summary>
        /// Six lines, 114109 to 114609, make up the prior-year long-term group-company investment
        /// total 114009.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 15, Cuadro = "", Condicion = "ToInt([114009]) == ToInt([114109]) + ToInt([114209]) + ToInt([114309]) + ToInt([114409]) + ToInt([114509]) + ToInt([114609])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES EN EMPRESAS DEL GRUPO Y ASOCIADAS A LARGO PLAZO EJERCICIO ANTERIOR.", Codes = "114009, 114109, 114209, 114309, 114409, 114509, 114609")]
        public object EvalCode_12_15()
        {
            return (ToInt(GetValue("114009")) == ToInt(GetValue("114109")) + ToInt(GetValue("114209")) + ToInt(GetValue("114309")) + ToInt(GetValue("114409")) + ToInt(GetValue("114509")) + ToInt(GetValue("114609")));
        }

        /// <summary>
        /// Current-year form of EvalCode_12_15, covering codes 11400 through 11460.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 16, Cuadro = "", Condicion = "ToInt([11400]) == ToInt([11410]) + ToInt([11420]) + ToInt([11430]) + ToInt([11440]) + ToInt([11450]) + ToInt([11460])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES EN EMPRESAS DEL GRUPO Y ASOCIADAS A LARGO PLAZO EJERCICIO ACTUAL.", Codes = "11400, 11410, 11420, 11430, 11440, 11450, 11460")]
        public object EvalCode_12_16()
        {
            return (ToInt(GetValue("11400")) == ToInt(GetValue("11410")) + ToInt(GetValue("11420")) + ToInt(GetValue("11430")) + ToInt(GetValue("11440")) + ToInt(GetValue("11450")) + ToInt(GetValue("11460")));
        }

        /// <summary>
        /// Six lines make up the prior-year long-term financial investment total 115009. The code
        /// layout mirrors the group-company rule with a 5 in place of the 4.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 17, Cuadro = "", Condicion = "ToInt([115009]) == ToInt([115109]) + ToInt([115209]) + ToInt([115309]) + ToInt([115409]) + ToInt([115509]) + ToInt([115609])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES FINANCIERAS A LARGO PLAZO EJERCICIO ANTERIOR.", Codes = "115009, 115109, 115209, 115309, 115409, 115509, 115609")]
        public object EvalCode_12_17()
        {
            return (ToInt(GetValue("115009")) == ToInt(GetValue("115109")) + ToInt(GetValue("115209")) + ToInt(GetValue("115309")) + ToInt(GetValue("115409")) + ToInt(GetValue("115509")) + ToInt(GetValue("115609")));
        }

        /// <summary>
        /// Current-year form of EvalCode_12_17.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 18, Cuadro = "", Condicion = "ToInt([11500]) == ToInt([11510]) + ToInt([11520]) + ToInt([11530]) + ToInt([11540]) + ToInt([11550]) + ToInt([11560])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES FINANCIERAS A LARGO PLAZO EJERCICIO ACTUAL.", Codes = "11500, 11510, 11520, 11530, 11540, 11550, 11560")]
        public object EvalCode_12_18()
        {
            return (ToInt(GetValue("11500")) == ToInt(GetValue("11510")) + ToInt(GetValue("11520")) + ToInt(GetValue("11530")) + ToInt(GetValue("11540")) + ToInt(GetValue("11550")) + ToInt(GetValue("11560")));
        }

        /// <summary>
        /// This is the next level up. The non-current asset total 110009 must equal the sum of the
        /// seven section totals, five of which have their own breakdown checks above.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 19, Cuadro = "", Condicion = "ToInt([110009]) == ToInt([111009]) + ToInt([112009]) + ToInt([113009]) + ToInt([114009]) + ToInt([115009]) + ToInt([116009]) + ToInt([117009])", Descripcion = "ERROR CUADRE TOTAL ACTIVO NO CORRIENTE EJERCICIO ANTERIOR.", Codes = "110009, 111009, 112009, 113009, 114009, 115009, 116009, 117009")]
        public object EvalCode_12_19()
        {
            // Codes 116009 and 117009 are read only as addends and have no breakdown rule in this
            // set. For example, sections of 500, 1250, 300, 0, 0, 20 and 30 require a total of
            // 2100.
            return (ToInt(GetValue("110009")) == ToInt(GetValue("111009")) + ToInt(GetValue("112009")) + ToInt(GetValue("113009")) + ToInt(GetValue("114009")) + ToInt(GetValue("115009")) + ToInt(GetValue("116009")) + ToInt(GetValue("117009")));
        }

        /// <summary>
        /// Current-year non-current asset total, built from the section totals 11100 through 11700.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 20, Cuadro = "", Condicion = "ToInt([11000]) == ToInt([11100]) + ToInt([11200]) + ToInt([11300]) + ToInt([11400]) + ToInt([11500]) + ToInt([11600]) + ToInt([11700])", Descripcion = "ERROR CUADRE TOTAL ACTIVO NO CORRIENTE EJERCICIO ACTUAL.", Codes = "11000, 11100, 11200, 11300, 11400, 11500, 11600, 11700")]
        public object EvalCode_12_20()
        {
            // This passes only if the total equals the sum of the stored section totals. Those
            // section totals may themselves still fail their own rules, because each rule is
            // judged on its own.
            return (ToInt(GetValue("11000")) == ToInt(GetValue("11100")) + ToInt(GetValue("11200")) + ToInt(GetValue("11300")) + ToInt(GetValue("11400")) + ToInt(GetValue("11500")) + ToInt(GetValue("11600")) + ToInt(GetValue("11700")));
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 21, Cuadro = "", Condicion = "ToInt([122009]) == ToInt([122109]) + ToInt([122209]) + ToInt([122309]) + ToInt([122409]) + ToInt([122509]) + ToInt([122609])", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS EJERCICIO ANTERIOR.", Codes = "122009, 122109, 122209, 122309, 122409, 122509, 122609")]
        public object EvalCode_12_21()
        {
            return (ToInt(GetValue("122009")) == ToInt(GetValue("122109")) + ToInt(GetValue("122209")) + ToInt(GetValue("122309")) + ToInt(GetValue("122409")) + ToInt(GetValue("122509")) + ToInt(GetValue("122609")));
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 22, Cuadro = "", Condicion = "ToInt([12200]) == ToInt([12210]) + ToInt([12220]) + ToInt([12230]) + ToInt([12240]) + ToInt([12250]) + ToInt([12260])", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS EJERCICIO ACTUAL.", Codes = "12200, 12210, 12220, 12230, 12240, 12250, 12260")]
        public object EvalCode_12_22()
        {
            return (ToInt(GetValue("12200")) == ToInt(GetValue("12210")) + ToInt(GetValue("12220")) + ToInt(GetValue("12230")) + ToInt(GetValue("12240")) + ToInt(GetValue("12250")) + ToInt(GetValue("12260")));
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 23, Cuadro = "", Condicion = "ToInt([122309]) == ToInt([122319]) + ToInt([122329])", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS PRODUCTOS EN CURSO EJERCICIO ANTERIOR.", Codes = "122309, 122319, 122329")]
        public object EvalCode_12_23()
        {
            // For example, sub-lines of 40 and 60 require 122309 to be 100. That same 100 then
            // counts as an addend in EvalCode_12_21.
            return (ToInt(GetValue("122309")) == ToInt(GetValue("122319")) + ToInt(GetValue("122329")));
        }

        /// <summary>
        /// Current-year form. The sub-line codes 12231 and 12232 change the last digit of 12230
        /// instead of the fourth.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 24, Cuadro = "", Condicion = "ToInt([12230]) == ToInt([12231]) + ToInt([12232])", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS PRODUCTOS EN CURSO EJERCICIO ACTUAL.", Codes = "12230, 12231, 12232")]
        public object EvalCode_12_24()
        {
            return (ToInt(GetValue("12230")) == ToInt(GetValue("12231")) + ToInt(GetValue("12232")));
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 25, Cuadro = "", Condicion = "ToInt([122409]) == ToInt([122419]) + ToInt([122429])", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS PRODUCTOS TERMINADOS EJERCICIO ANTERIOR.", Codes = "122409, 122419, 122429")]
        public object EvalCode_12_25()
        {
            return (ToInt(GetValue("122409")) == ToInt(GetValue("122419")) + ToInt(GetValue("122429")));
        }

        /// <summary>
        /// Current-year form of EvalCode_12_25, using codes 12241 and 12242.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 26, Cuadro = "", Condicion = "ToInt([12240]) == ToInt([12241]) + ToInt([12242])", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS PRODUCTOS TERMINADOS EJERCICIO ACTUAL.", Codes = "12240, 12241, 12242")]
        public object EvalCode_12_26()
        {
            return (ToInt(GetValue("12240")) == ToInt(GetValue("12241")) + ToInt(GetValue("12242")));
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 27, Cuadro = "", Condicion = "ToInt([123009]) == ToInt([123109]) + ToInt([123209]) + ToInt([123309]) + ToInt([123409]) + ToInt([123509]) + ToInt([123609]) + ToInt([123709])", Descripcion = "ERROR CUADRE TOTAL DEUDORES COMERCIALES Y OTRAS CUENTAS A COBRAR EJERCICIO ANTERIOR.", Codes = "123009, 123109, 123209, 123309, 123409, 123509, 123609, 123709")]
        public object EvalCode_12_27()
        {
            return (ToInt(GetValue("123009")) == ToInt(GetValue("123109")) + ToInt(GetValue("123209")) + ToInt(GetValue("123309")) + ToInt(GetValue("123409")) + ToInt(GetValue("123509")) + ToInt(GetValue("123609")) + ToInt(GetValue("123709")));
        }

        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 28, Cuadro = "", Condicion = "ToInt([12300]) == ToInt([12310]) + ToInt([12320]) + ToInt([12330]) + ToInt([12340]) + ToInt([12350]) + ToInt([12360]) + ToInt([12370])", Descripcion = "ERROR CUADRE TOTAL DEUDORES COMERCIALES Y OTRAS CUENTAS A COBRAR EJERCICO ACTUAL.", Codes = "12300, 12310, 12320, 12330, 12340, 12350, 12360, 12370")]
        public object EvalCode_12_28()
        {
            return (ToInt(GetValue("12300")) == ToInt(GetValue("12310")) + ToInt(GetValue("12320")) + ToInt(GetValue("12330")) + ToInt(GetValue("12340")) + ToInt(GetValue("12350")) + ToInt(GetValue("12360")) + ToInt(GetValue("12370")));
        }

        /// <summary>
        /// Sub-line rule: 123109 must equal 123119 plus 123129.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 29, Cuadro = "", Condicion = "ToInt([123109]) == ToInt([123119]) + ToInt([123129])", Descripcion = "ERROR CUADRE TOTAL CLIENTES POR VENTAS Y PRESTACIONES DE SERVICIOS EJERCICIO ANTERIOR.", Codes = "123109, 123119, 123129")]
        public object EvalCode_12_29()
        {
            return (ToInt(GetValue("123109")) == ToInt(GetValue("123119")) + ToInt(GetValue("123129")));
        }

        /// <summary>
        /// Current-year form: 12310 must equal 12311 plus 12312.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 30, Cuadro = "", Condicion = "ToInt([12310]) == ToInt([12311]) + ToInt([12312])", Descripcion = "ERROR CUADRE TOTAL CLIENTES POR VENTAS Y PRESTACIONES DE SERVICIOS EJERCICIO ACTUAL.", Codes = "12310, 12311, 12312")]
        public object EvalCode_12_30()
        {
            return (ToInt(GetValue("12310")) == ToInt(GetValue("12311")) + ToInt(GetValue("12312")));
        }

        /// <summary>
        /// Six lines make up the prior-year short-term group-company investment total 124009. This
        /// mirrors the long-term rule, with codes in the 124 range.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 31, Cuadro = "", Condicion = "ToInt([124009]) == ToInt([124109]) + ToInt([124209]) + ToInt([124309]) + ToInt([124409]) + ToInt([124509]) + ToInt([124609])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES EN EMPRESAS DEL GRUPO Y ASOCIADAS A CORTO PLAZO EJERCICIO ANTERIOR.", Codes = "124009, 124109, 124209, 124309, 124409, 124509, 124609")]
        public object EvalCode_12_31()
        {
            return (ToInt(GetValue("124009")) == ToInt(GetValue("124109")) + ToInt(GetValue("124209")) + ToInt(GetValue("124309")) + ToInt(GetValue("124409")) + ToInt(GetValue("124509")) + ToInt(GetValue("124609")));
        }

        /// <summary>
        /// Current-year form of EvalCode_12_31.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 32, Cuadro = "", Condicion = "ToInt([12400]) == ToInt([12410]) + ToInt([12420]) + ToInt([12430]) + ToInt([12440]) + ToInt([12450]) + ToInt([12460])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES EN EMPRESAS DEL GRUPO Y ASOCIADAS A CORTO PLAZO EJERCICIO ACTUAL.", Codes = "12400, 12410, 12420, 12430, 12440, 12450, 12460")]
        public object EvalCode_12_32()
        {
            return (ToInt(GetValue("12400")) == ToInt(GetValue("12410")) + ToInt(GetValue("12420")) + ToInt(GetValue("12430")) + ToInt(GetValue("12440")) + ToInt(GetValue("12450")) + ToInt(GetValue("12460")));
        }

        /// <summary>
        /// Six lines make up the prior-year short-term financial investment total 125009.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 33, Cuadro = "", Condicion = "ToInt([125009]) == ToInt([125109]) + ToInt([125209]) + ToInt([125309]) + ToInt([125409]) + ToInt([125509]) + ToInt([125609])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES FINANCIERAS A CORTO PLAZO EJERCICIO ANTERIOR.", Codes = "125009, 125109, 125209, 125309, 125409, 125509, 125609")]
        public object EvalCode_12_33()
        {
            return (ToInt(GetValue("125009")) == ToInt(GetValue("125109")) + ToInt(GetValue("125209")) + ToInt(GetValue("125309")) + ToInt(GetValue("125409")) + ToInt(GetValue("125509")) + ToInt(GetValue("125609")));
        }

        /// <summary>
        /// Current-year form of EvalCode_12_33.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 34, Cuadro = "", Condicion = "ToInt([12500]) == ToInt([12510]) + ToInt([12520]) + ToInt([12530]) + ToInt([12540]) + ToInt([12550]) + ToInt([12560])", Descripcion = "ERROR CUADRE TOTAL INVERSIONES FINANCIERAS A CORTO PLAZO EJERCICIO ACTUAL.", Codes = "12500, 12510, 12520, 12530, 12540, 12550, 12560")]
        public object EvalCode_12_34()
        {
            return (ToInt(GetValue("12500")) == ToInt(GetValue("12510")) + ToInt(GetValue("12520")) + ToInt(GetValue("12530")) + ToInt(GetValue("12540")) + ToInt(GetValue("12550")) + ToInt(GetValue("12560")));
        }

        /// <summary>
        /// Two lines make up the prior-year cash and equivalents total 127009.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 35, Cuadro = "", Condicion = "ToInt([127009]) == ToInt([127109]) + ToInt([127209])", Descripcion = "ERROR CUADRE TOTAL EFECTIVO Y OTROS ACTIVOS LÍQUIDOS EQUIVALENTES EJERCICIO ANTERIOR.", Codes = "127009, 127109, 127209")]
        public object EvalCode_12_35()
        {
            return (ToInt(GetValue("127009")) == ToInt(GetValue("127109")) + ToInt(GetValue("127209")));
        }

        /// <summary>
        /// Current-year form. Total 12700 feeds EvalCode_12_38.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 36, Cuadro = "", Condicion = "ToInt([12700]) == ToInt([12710]) + ToInt([12720])", Descripcion = "ERROR CUADRE TOTAL EFECTIVO Y OTROS ACTIVOS LÍQUIDOS EQUIVALENTES EJERCICIO ACTUAL.", Codes = "12700, 12710, 12720")]
        public object EvalCode_12_36()
        {
            return (ToInt(GetValue("12700")) == ToInt(GetValue("12710")) + ToInt(GetValue("12720")));
        }

        /// <summary>
        /// Prior-year current-asset total 120009 must equal the sum of the seven section totals
        /// 121009 to 127009. Sections 121009 and 126009 are read only as addends.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 37, Cuadro = "", Condicion = "ToInt([120009]) == ToInt([121009]) + ToInt([122009]) + ToInt([123009]) + ToInt([124009]) + ToInt([125009]) + ToInt([126009]) + ToInt([127009])", Descripcion = "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ANTERIOR.", Codes = "120009, 121009, 122009, 123009, 124009, 125009, 126009, 127009")]
        public object EvalCode_12_37()
        {
            // For example, sections of 0, 100, 400, 0, 50, 10 and 240 require a total of 800.
            return (ToInt(GetValue("120009")) == ToInt(GetValue("121009")) + ToInt(GetValue("122009")) + ToInt(GetValue("123009")) + ToInt(GetValue("124009")) + ToInt(GetValue("125009")) + ToInt(GetValue("126009")) + ToInt(GetValue("127009")));
        }

        /// <summary>
        /// Current-year current-asset total, built from the section totals 12100 through 12700.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 38, Cuadro = "", Condicion = "ToInt([12000]) == ToInt([12100]) + ToInt([12200]) + ToInt([12300]) + ToInt([12400]) + ToInt([12500]) + ToInt([12600]) + ToInt([12700])", Descripcion = "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ACTUAL.", Codes = "12000, 12100, 12200, 12300, 12400, 12500, 12600, 12700")]
        public object EvalCode_12_38()
        {
            return (ToInt(GetValue("12000")) == ToInt(GetValue("12100")) + ToInt(GetValue("12200")) + ToInt(GetValue("12300")) + ToInt(GetValue("12400")) + ToInt(GetValue("12500")) + ToInt(GetValue("12600")) + ToInt(GetValue("12700")));
        }

        /// <summary>
        /// Top-level asset rule: the prior-year total 100009 must equal non-current 110009 plus
        /// current 120009.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 39, Cuadro = "", Condicion = "ToInt([100009]) == ToInt([110009]) + ToInt([120009])", Descripcion = "ERROR CUADRE TOTAL ACTIVO EJERCICIO ANTERIOR.", Codes = "100009, 110009, 120009")]
        public object EvalCode_12_39()
        {
            // With the earlier examples, 2100 non-current plus 800 current requires 100009 to be
            // 2900.
            return (ToInt(GetValue("100009")) == ToInt(GetValue("110009")) + ToInt(GetValue("120009")));
        }

        /// <summary>
        /// Current-year top-level asset rule, using totals 11000 and 12000 that are themselves
        /// checked in EvalCode_12_20 and EvalCode_12_38.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 40, Cuadro = "", Condicion = "ToInt([10000]) == ToInt([11000]) + ToInt([12000])", Descripcion = "ERROR CUADRE TOTAL ACTIVO EJERCICIO ACTUAL.", Codes = "10000, 11000, 12000")]
        public object EvalCode_12_40()
        {
            return (ToInt(GetValue("10000")) == ToInt(GetValue("11000")) + ToInt(GetValue("12000")));
        }

        /// <summary>
        /// From here the rules move to the equity codes in the 2xxxx range. Prior-year capital
        /// 211009 must equal its two lines.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 41, Cuadro = "", Condicion = "ToInt([211009]) == ToInt([211109]) + ToInt([211209])", Descripcion = "ERROR CUADRE CAPITAL EJERCICIO ANTERIOR.", Codes = "211009, 211109, 211209")]
        public object EvalCode_12_41()
        {
            return (ToInt(GetValue("211009")) == ToInt(GetValue("211109")) + ToInt(GetValue("211209")));
        }

        /// <summary>
        /// Current-year capital rule. Total 21100 is also an addend in EvalCode_12_50.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 42, Cuadro = "", Condicion = "ToInt([21100]) == ToInt([21110]) + ToInt([21120])", Descripcion = "ERROR CUADRE CAPITAL EJERCICIO ACTUAL.", Codes = "21100, 21110, 21120")]
        public object EvalCode_12_42()
        {
            return (ToInt(GetValue("21100")) == ToInt(GetValue("21110")) + ToInt(GetValue("21120")));
        }

        /// <summary>
        /// Prior-year reserves total 213009 must equal 213109 plus 213209.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 43, Cuadro = "", Condicion = "ToInt([213009]) == ToInt([213109]) + ToInt([213209])", Descripcion = "ERROR CUADRE TOTAL RESERVAS EJERCICIO ANTERIOR.", Codes = "213009, 213109, 213209")]
        public object EvalCode_12_43()
        {
            return (ToInt(GetValue("213009")) == ToInt(GetValue("213109")) + ToInt(GetValue("213209")));
        }

        /// <summary>
        /// Current-year reserves rule, using codes 21300, 21310 and 21320.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 44, Cuadro = "", Condicion = "ToInt([21300]) == ToInt([21310]) + ToInt([21320])", Descripcion = "ERROR CUADRE TOTAL RESERVAS EJERCICIO ACTUAL.", Codes = "21300, 21310, 21320")]
        public object EvalCode_12_44()
        {
            return (ToInt(GetValue("21300")) == ToInt(GetValue("21310")) + ToInt(GetValue("21320")));
        }

        /// <summary>
        /// Prior-year total 215009 for results carried from earlier years must equal its two lines.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 45, Cuadro = "", Condicion = "ToInt([215009]) == ToInt([215109]) + ToInt([215209])", Descripcion = "ERROR CUADRE TOTAL RESULTADOS EJERCICIOS ANTERIORES EJERCICIO ANTERIOR.", Codes = "215009, 215109, 215209")]
        public object EvalCode_12_45()
        {
            return (ToInt(GetValue("215009")) == ToInt(GetValue("215109")) + ToInt(GetValue("215209")));
        }

        /// <summary>
        /// Current-year form of EvalCode_12_45.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 46, Cuadro = "", Condicion = "ToInt([21500]) == ToInt([21510]) + ToInt([21520])", Descripcion = "ERROR CUADRE TOTAL RESULTADOS EJERCICIOS ANTERIORES EJERCICIO ACTUAL.", Codes = "21500, 21510, 21520")]
        public object EvalCode_12_46()
        {
            return (ToInt(GetValue("21500")) == ToInt(GetValue("21510")) + ToInt(GetValue("21520")));
        }

        /// <summary>
        /// Own-funds rule with nine addends, 211009 through 219009. Only 211009, 213009 and 215009
        /// among them have breakdown rules in this set.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 49, Cuadro = "", Condicion = "ToInt([210009]) == ToInt([211009]) + ToInt([212009]) + ToInt([213009]) + ToInt([214009]) + ToInt([215009]) + ToInt([216009]) + ToInt([217009]) + ToInt([218009]) + ToInt([219009])", Descripcion = "ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ANTERIOR.", Codes = "210009, 211009, 212009, 213009, 214009, 215009, 216009, 217009, 218009, 219009")]
        public object EvalCode_12_49()
        {
            // This is the longest sum in the set. For example, nine addends of 100 each require
            // 210009 to be exactly 900.
            return (ToInt(GetValue("210009")) == ToInt(GetValue("211009")) + ToInt(GetValue("212009")) + ToInt(GetValue("213009")) + ToInt(GetValue("214009")) + ToInt(GetValue("215009")) + ToInt(GetValue("216009")) + ToInt(GetValue("217009")) + ToInt(GetValue("218009")) + ToInt(GetValue("219009")));
        }

        /// <summary>
        /// Current-year own-funds total 21000 against section totals 21100 through 21900.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 50, Cuadro = "", Condicion = "ToInt([21000]) == ToInt([21100]) + ToInt([21200]) + ToInt([21300]) + ToInt([21400]) + ToInt([21500]) + ToInt([21600]) + ToInt([21700]) + ToInt([21800]) + ToInt([21900])", Descripcion = "ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ACTUAL.", Codes = "21000, 21100, 21200, 21300, 21400, 21500, 21600, 21700, 21800, 21900")]
        public object EvalCode_12_50()
        {
            return (ToInt(GetValue("21000")) == ToInt(GetValue("21100")) + ToInt(GetValue("21200")) + ToInt(GetValue("21300")) + ToInt(GetValue("21400")) + ToInt(GetValue("21500")) + ToInt(GetValue("21600")) + ToInt(GetValue("21700")) + ToInt(GetValue("21800")) + ToInt(GetValue("21900")));
        }

        /// <summary>
        /// Prior-year total 220009 for value-change adjustments must equal the sum of five lines,
        /// 221009 through 225009.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo = 12, Orden = 51, Cuadro = "", Condicion = "ToInt([220009]) == ToInt([221009]) + ToInt([222009]) + ToInt([223009]) + ToInt([224009]) + ToInt([225009])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIO DE VALOR EJERCICIO ANTERIOR.", Codes = "220009, 221009, 222009, 223009, 224009, 225009")]
        public object EvalCode_12_51()
        {
            // This is the last rule here. It checks only the prior-year codes, and like the others
            // it reads fresh values through GetValue on each call.
            return (ToInt(GetValue("220009")) == ToInt(GetValue("221009")) + ToInt(GetValue("222009")) + ToInt(GetValue("223009")) + ToInt(GetValue("224009")) + ToInt(GetValue("225009")));
        }
    }
}
