/*
 * Runs balance checks over annual-accounts data. Each method reads a fixed set of codes through
 * GetValue, converts each value with ToInt, and returns a boxed bool that is true when a total
 * equals the sum of its parts. Most rules come in pairs: one reads six-digit prior-year codes
 * ending in 9, and the other reads the five-digit current-year codes formed by dropping that 9, so
 * 623009 becomes 62300. Many totals checked here are also terms of a higher-level total, so one
 * wrong subtotal can fail two rules. Each method's ErrorBOEAttribute repeats the formula as
 * Condicion text and lists the codes it reads in Codes. Its Orden always equals the method's
 * numeric suffix.
 */
namespace Sage.XBRL.Expressions
{
    using Sage.XBRL;

    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// Orden is a hex literal here: 0xef is 239, the method suffix. Tipo is 1 and Cuadro is
        /// empty on every rule in this file. Codes names the total first and then its eight parts,
        /// in the order Condicion adds them.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xef, Cuadro="", Condicion="ToInt([62200]) == ToInt([62201]) + ToInt([62202]) + ToInt([62203]) + ToInt([62204]) + ToInt([62205]) + ToInt([62206]) + ToInt([62207]) + ToInt([62208])", Descripcion="ERROR CUADRE TOTAL COBROS POR DESINVERSIONES EJERCICIO ACTUAL.", Codes="62200, 62201, 62202, 62203, 62204, 62205, 62206, 62207, 62208")]
        public object EvalCode_1_239()
        {
            // The parts are added left to right, as the nested parentheses show, and the sum must
            // match exactly. For example, parts 10, 0, 5, 0, 0, 0, 0, 0 sum to 15, so 62200 must
            // read 15 for the method to return true.
            return (this.ToInt(this.GetValue("62200")) == ((((((((this.ToInt(this.GetValue("62201")) + this.ToInt(this.GetValue("62202"))) + this.ToInt(this.GetValue("62203"))) + this.ToInt(this.GetValue("62204"))) + this.ToInt(this.GetValue("62205"))) + this.ToInt(this.GetValue("62206"))) + this.ToInt(this.GetValue("62207"))) + this.ToInt(this.GetValue("62208")))));
        }

        /// <summary>
        /// Orden is a decimal literal here, while its neighbours use hex. Both forms give the same
        /// value as the method suffix.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=240, Cuadro="", Condicion="ToInt([623009]) == ToInt([621009]) + ToInt([622009])", Descripcion="ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE INVERSIÓN EJERCICIO ANTERIOR.", Codes="623009, 621009, 622009")]
        public object EvalCode_1_240()
        {
            // 623009 is checked here against its two parts and is also a term of the prior-year
            // net-change sum in EvalCode_1_254. A wrong 623009 can therefore fail both rules.
            return (this.ToInt(this.GetValue("623009")) == (this.ToInt(this.GetValue("621009")) + this.ToInt(this.GetValue("622009"))));
        }

        /// <summary>
        /// This is the current-year twin of EvalCode_1_240; each prior-year code minus its trailing
        /// 9 gives the code read here.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xf1, Cuadro="", Condicion="ToInt([62300]) == ToInt([62100]) + ToInt([62200])", Descripcion="ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE INVERSIÓN EJERCICIO ACTUAL.", Codes="62300, 62100, 62200")]
        public object EvalCode_1_241()
        {
            // 62200 is the total checked by EvalCode_1_239, and 62300 is a term in EvalCode_1_255.
            // Example: 62100 = 300 and 62200 = 120 sum to 420, so 62300 must read 420.
            return (this.ToInt(this.GetValue("62300")) == (this.ToInt(this.GetValue("62100")) + this.ToInt(this.GetValue("62200"))));
        }

        /// <summary>
        /// The five parts step by 10, from 631019 to 631059. The total 631009 is also a term of the
        /// prior-year financing sum in EvalCode_1_252.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xf2, Cuadro="", Condicion="ToInt([631009]) == ToInt([631019]) + ToInt([631029]) + ToInt([631039]) + ToInt([631049]) + ToInt([631059])", Descripcion="ERROR CUADRE TOTAL COBROS Y PAGOS POR INSTRUMENTOS DE PATRIMONIO EJERCICIO ANTERIOR.", Codes="631009, 631019, 631029, 631039, 631049, 631059")]
        public object EvalCode_1_242()
        {
            // All six values pass through ToInt before the comparison, so the rule compares the
            // converted values and not the raw ones.
            return (this.ToInt(this.GetValue("631009")) == ((((this.ToInt(this.GetValue("631019")) + this.ToInt(this.GetValue("631029"))) + this.ToInt(this.GetValue("631039"))) + this.ToInt(this.GetValue("631049"))) + this.ToInt(this.GetValue("631059"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0xf3, Cuadro="", Condicion="ToInt([63100]) == ToInt([63101]) + ToInt([63102]) + ToInt([63103]) + ToInt([63104]) + ToInt([63105])", Descripcion="ERROR CUADRE TOTAL COBROS Y PAGOS POR INSTRUMENTOS DE PATRIMONIO EJERCICIO ACTUAL.", Codes="63100, 63101, 63102, 63103, 63104, 63105")]
        public object EvalCode_1_243()
        {
            // Example: 63101..63105 reading 5, 5, 0, 10, 0 sum to 20, so 63100 must read 20. 63100
            // is a term in EvalCode_1_253.
            return (this.ToInt(this.GetValue("63100")) == ((((this.ToInt(this.GetValue("63101")) + this.ToInt(this.GetValue("63102"))) + this.ToInt(this.GetValue("63103"))) + this.ToInt(this.GetValue("63104"))) + this.ToInt(this.GetValue("63105"))));
        }

        /// <summary>
        /// The two parts are not neighbouring codes. 632019 and 632079 are each totals in their own
        /// right, checked by EvalCode_1_246 and EvalCode_1_248.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xf4, Cuadro="", Condicion="ToInt([632009]) == ToInt([632019]) + ToInt([632079])", Descripcion="ERROR CUADRE TOTAL COBROS Y PAGOS POR INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ANTERIOR.", Codes="632009, 632019, 632079")]
        public object EvalCode_1_244()
        {
            // This rule sits on top of a two-level chain. A mistake in any of the ten detail codes
            // under 632019 or 632079 can fail both the detail rule and this one.
            return (this.ToInt(this.GetValue("632009")) == (this.ToInt(this.GetValue("632019")) + this.ToInt(this.GetValue("632079"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0xf5, Cuadro="", Condicion="ToInt([63200]) == ToInt([63201]) + ToInt([63207])", Descripcion="ERROR CUADRE TOTAL COBROS Y PAGOS POR INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ACTUAL.", Codes="63200, 63201, 63207")]
        public object EvalCode_1_245()
        {
            // 63201 and 63207 are the totals checked by EvalCode_1_247 and EvalCode_1_249. 63200
            // in turn feeds EvalCode_1_253.
            return (this.ToInt(this.GetValue("63200")) == (this.ToInt(this.GetValue("63201")) + this.ToInt(this.GetValue("63207"))));
        }

        /// <summary>
        /// The parts 632029 to 632069 fill the codes between 632019 and 632079, which are the two
        /// halves summed in EvalCode_1_244.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xf6, Cuadro="", Condicion="ToInt([632019]) == ToInt([632029]) + ToInt([632039]) + ToInt([632049]) + ToInt([632059]) + ToInt([632069])", Descripcion="ERROR CUADRE TOTAL COBROS POR EMISIÓN DE INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ANTERIOR.", Codes="632019, 632029, 632039, 632049, 632059, 632069")]
        public object EvalCode_1_246()
        {
            // Example: 632029..632069 reading 100, 0, 50, 0, 0 sum to 150, so 632019 must read
            // 150.
            return (this.ToInt(this.GetValue("632019")) == ((((this.ToInt(this.GetValue("632029")) + this.ToInt(this.GetValue("632039"))) + this.ToInt(this.GetValue("632049"))) + this.ToInt(this.GetValue("632059"))) + this.ToInt(this.GetValue("632069"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0xf7, Cuadro="", Condicion="ToInt([63201]) == ToInt([63202]) + ToInt([63203]) + ToInt([63204]) + ToInt([63205]) + ToInt([63206])", Descripcion="ERROR CUADRE TOTAL COBROS POR EMISIÓN DE INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ACTUAL.", Codes="63201, 63202, 63203, 63204, 63205, 63206")]
        public object EvalCode_1_247()
        {
            // The current-year detail codes 63202 to 63206 are the prior-year codes 632029 to
            // 632069 without their trailing 9.
            return (this.ToInt(this.GetValue("63201")) == ((((this.ToInt(this.GetValue("63202")) + this.ToInt(this.GetValue("63203"))) + this.ToInt(this.GetValue("63204"))) + this.ToInt(this.GetValue("63205"))) + this.ToInt(this.GetValue("63206"))));
        }

        /// <summary>
        /// The step of 10 carries the parts past 632099 to 632109, 632119 and 632129, so the codes
        /// gain a digit position as they rise.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xf8, Cuadro="", Condicion="ToInt([632079]) == ToInt([632089]) + ToInt([632099]) + ToInt([632109]) + ToInt([632119]) + ToInt([632129])", Descripcion="ERROR CUADRE TOTAL PAGOS POR DEVOLUCIÓN Y AMORTIZACIÓN DE INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ANTERIOR.", Codes="632079, 632089, 632099, 632109, 632119, 632129")]
        public object EvalCode_1_248()
        {
            // 632079 is compared here as a total and is also added as a term in EvalCode_1_244.
            return (this.ToInt(this.GetValue("632079")) == ((((this.ToInt(this.GetValue("632089")) + this.ToInt(this.GetValue("632099"))) + this.ToInt(this.GetValue("632109"))) + this.ToInt(this.GetValue("632119"))) + this.ToInt(this.GetValue("632129"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0xf9, Cuadro="", Condicion="ToInt([63207]) == ToInt([63208]) + ToInt([63209]) + ToInt([63210]) + ToInt([63211]) + ToInt([63212])", Descripcion="ERROR CUADRE TOTAL PAGOS POR DEVOLUCIÓN Y AMORTIZACIÓN DE INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ACTUAL.", Codes="63207, 63208, 63209, 63210, 63211, 63212")]
        public object EvalCode_1_249()
        {
            // Example: 63208..63212 reading 40, 0, 0, 10, 0 sum to 50, so 63207 must read 50.
            return (this.ToInt(this.GetValue("63207")) == ((((this.ToInt(this.GetValue("63208")) + this.ToInt(this.GetValue("63209"))) + this.ToInt(this.GetValue("63210"))) + this.ToInt(this.GetValue("63211"))) + this.ToInt(this.GetValue("63212"))));
        }

        /// <summary>
        /// Orden is written as decimal 250 here, matching the suffix just as the hex values around
        /// it do.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=250, Cuadro="", Condicion="ToInt([633009]) == ToInt([633019]) + ToInt([633029])", Descripcion="ERROR CUADRE TOTAL PAGOS POR DIVIDENDOS Y REMUNERACIONES DE OTROS INSTRUMENTOS DE PATRIMONIO EJERCICIO ANTERIOR.", Codes="633009, 633019, 633029")]
        public object EvalCode_1_250()
        {
            // 633009 is checked against two parts here and is added as the third term in
            // EvalCode_1_252.
            return (this.ToInt(this.GetValue("633009")) == (this.ToInt(this.GetValue("633019")) + this.ToInt(this.GetValue("633029"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0xfb, Cuadro="", Condicion="ToInt([63300]) == ToInt([63301]) + ToInt([63302])", Descripcion="ERROR CUADRE TOTAL PAGOS POR DIVIDENDOS Y REMUNERACIONES DE OTROS INSTRUMENTOS DE PATRIMONIO EJERCICIO ACTUAL.", Codes="63300, 63301, 63302")]
        public object EvalCode_1_251()
        {
            // Example: 63301 = 30 and 63302 = 0 give 30, so 63300 must read 30. 63300 is a term in
            // EvalCode_1_253.
            return (this.ToInt(this.GetValue("63300")) == (this.ToInt(this.GetValue("63301")) + this.ToInt(this.GetValue("63302"))));
        }

        /// <summary>
        /// This prior-year financing total sums the three subtotals checked by EvalCode_1_242,
        /// EvalCode_1_244 and EvalCode_1_250.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xfc, Cuadro="", Condicion="ToInt([634009]) == ToInt([631009]) + ToInt([632009]) + ToInt([633009])", Descripcion="ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE FINANCIACIÓN EJERCICIO ANTERIOR.", Codes="634009, 631009, 632009, 633009")]
        public object EvalCode_1_252()
        {
            // 634009 is in turn a term of the prior-year net-change sum in EvalCode_1_254.
            return (this.ToInt(this.GetValue("634009")) == ((this.ToInt(this.GetValue("631009")) + this.ToInt(this.GetValue("632009"))) + this.ToInt(this.GetValue("633009"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0xfd, Cuadro="", Condicion="ToInt([63400]) == ToInt([63100]) + ToInt([63200]) + ToInt([63300])", Descripcion="ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE FINANCIACIÓN EJERCICIO ACTUAL.", Codes="63400, 63100, 63200, 63300")]
        public object EvalCode_1_253()
        {
            // Example: 63100 = 20, 63200 = -50 and 63300 = 30 sum to 0, so 63400 must read 0.
            // Parts may offset one another, and only the sum matters.
            return (this.ToInt(this.GetValue("63400")) == ((this.ToInt(this.GetValue("63100")) + this.ToInt(this.GetValue("63200"))) + this.ToInt(this.GetValue("63300"))));
        }

        /// <summary>
        /// This is the top of the prior-year cash-flow chain. It adds four subtotals, and two of
        /// them, 623009 and 634009, are checked by EvalCode_1_240 and EvalCode_1_252.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xfe, Cuadro="", Condicion="ToInt([650009]) == ToInt([615009]) + ToInt([623009]) + ToInt([634009]) + ToInt([640009])", Descripcion="ERROR CUADRE TOTAL AUMENTO/ DISMINUCIÓN NETA DEL EFECTIVO O EQUIVALENTES EJERCICIO ANTERIOR.", Codes="650009, 615009, 623009, 634009, 640009")]
        public object EvalCode_1_254()
        {
            // The outer parentheses around the sum do not change the result; they only mirror the
            // Condicion text.
            return (this.ToInt(this.GetValue("650009")) == ((((this.ToInt(this.GetValue("615009")) + this.ToInt(this.GetValue("623009"))) + this.ToInt(this.GetValue("634009"))) + this.ToInt(this.GetValue("640009")))));
        }

        /// <summary>
        /// This is the current-year counterpart of EvalCode_1_254, using the five-digit codes.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0xff, Cuadro="", Condicion="ToInt([65000]) == ToInt([61500]) + ToInt([62300]) + ToInt([63400]) + ToInt([64000])", Descripcion="ERROR CUADRE TOTAL AUMENTO/ DISMINUCIÓN NETA DEL EFECTIVO O EQUIVALENTES EJERCICIO ACTUAL.", Codes="65000, 61500, 62300, 63400, 64000")]
        public object EvalCode_1_255()
        {
            // Example: 61500 = 1000, 62300 = 200, 63400 = 300 and 64000 = 0 give 1500, so 65000
            // must read 1500 or the method returns false.
            return (this.ToInt(this.GetValue("65000")) == ((((this.ToInt(this.GetValue("61500")) + this.ToInt(this.GetValue("62300"))) + this.ToInt(this.GetValue("63400"))) + this.ToInt(this.GetValue("64000")))));
        }

        /// <summary>
        /// The last term, 990089, is itself a total, checked by EvalCode_1_258. Here the outer
        /// check has the lower Orden, 256, and the inner check the higher one, 258.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x100, Cuadro="", Condicion="ToInt([990129]) == ToInt([990059]) + ToInt([990069]) + ToInt([990079]) + ToInt([990089])", Descripcion="ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ANTERIOR.", Codes="990129, 990059, 990069, 990079, 990089")]
        public object EvalCode_1_256()
        {
            // The four parts step by 10, from 990059 to 990089. Their sum must equal 990129
            // exactly.
            return (this.ToInt(this.GetValue("990129")) == (((this.ToInt(this.GetValue("990059")) + this.ToInt(this.GetValue("990069"))) + this.ToInt(this.GetValue("990079"))) + this.ToInt(this.GetValue("990089"))));
        }

        /// <summary>
        /// Current-year twin of the prior-year rule above. It reads the five-digit current-year
        /// codes that correspond to the six-digit codes ending in 9.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x101, Cuadro="", Condicion="ToInt([99012]) == ToInt([99005]) + ToInt([99006]) + ToInt([99007]) + ToInt([99008])", Descripcion="ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.", Codes="99012, 99005, 99006, 99007, 99008")]
        public object EvalCode_1_257()
        {
            // Example: 99005 = 100, 99006 = 20, 99007 = 5 and 99008 = 0 sum to 125, so 99012 must
            // read 125.
            return (this.ToInt(this.GetValue("99012")) == (((this.ToInt(this.GetValue("99005")) + this.ToInt(this.GetValue("99006"))) + this.ToInt(this.GetValue("99007"))) + this.ToInt(this.GetValue("99008"))));
        }

        /// <summary>
        /// Here the code checked as a total, 990089, is also the last term of EvalCode_1_256, so
        /// the adjustments must balance at both levels.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x102, Cuadro="", Condicion="ToInt([990089]) == ToInt([990099]) + ToInt([990109]) + ToInt([990119])", Descripcion="ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ANTERIOR.", Codes="990089, 990099, 990109, 990119")]
        public object EvalCode_1_258()
        {
            // The three parts step by 10, from 990099 to 990119.
            return (this.ToInt(this.GetValue("990089")) == ((this.ToInt(this.GetValue("990099")) + this.ToInt(this.GetValue("990109"))) + this.ToInt(this.GetValue("990119"))));
        }

        /// <summary>
        /// Current-year twin of the prior-year rule above, over the five-digit current-year
        /// set of codes.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x103, Cuadro="", Condicion="ToInt([99008]) == ToInt([99009]) + ToInt([99010]) + ToInt([99011])", Descripcion="ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.", Codes="99008, 99009, 99010, 99011")]
        public object EvalCode_1_259()
        {
            // 99008 is also the last term added in EvalCode_1_257.
            return (this.ToInt(this.GetValue("99008")) == ((this.ToInt(this.GetValue("99009")) + this.ToInt(this.GetValue("99010"))) + this.ToInt(this.GetValue("99011"))));
        }

        /// <summary>
        /// This is the only rule in this file with a single code and no arithmetic. Its Condicion
        /// is a not-equal test on the raw value.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=260, Cuadro="", Condicion="[8081209] != \"\"", Descripcion="CORREO ELECTRÓNICO DEL PRESENTANTE QUE HACE LA SOLICITUD NO INFORMADO.", Codes="8081209")]
        public object EvalCode_1_260()
        {
            // ToInt is not used here. The value from GetValue is compared with the empty string
            // and the result is negated, so the method returns false only when that comparison is
            // equal.
            return !(this.GetValue("8081209") == "");
        }

        /// <summary>
        /// Here the two parts differ in the fourth digit, 211109 and 211209, rather than in the
        /// step of 10 used by the cash-flow codes.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x105, Cuadro="", Condicion="ToInt([211009]) == ToInt([211109]) + ToInt([211209])", Descripcion="ERROR CUADRE CAPITAL EJERCICIO ANTERIOR.", Codes="211009, 211109, 211209")]
        public object EvalCode_1_261()
        {
            // 211009 is checked here and is also the first of the nine terms in EvalCode_1_265.
            return (this.ToInt(this.GetValue("211009")) == (this.ToInt(this.GetValue("211109")) + this.ToInt(this.GetValue("211209"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0x106, Cuadro="", Condicion="ToInt([21100]) == ToInt([21110]) + ToInt([21120])", Descripcion="ERROR CUADRE CAPITAL EJERCICIO ACTUAL.", Codes="21100, 21110, 21120")]
        public object EvalCode_1_262()
        {
            // Example: 21110 = 600 and 21120 = 0 give 600, so 21100 must read 600. 21100 feeds
            // EvalCode_1_266.
            return (this.ToInt(this.GetValue("21100")) == (this.ToInt(this.GetValue("21110")) + this.ToInt(this.GetValue("21120"))));
        }

        /// <summary>
        /// 215009 is checked against its two parts here and is the fifth term in EvalCode_1_265.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x107, Cuadro="", Condicion="ToInt([215009]) == ToInt([215109]) + ToInt([215209])", Descripcion="ERROR CUADRE TOTAL RESULTADOS EJERCICIOS ANTERIORES EJERCICIO ANTERIOR.", Codes="215009, 215109, 215209")]
        public object EvalCode_1_263()
        {
            return (this.ToInt(this.GetValue("215009")) == (this.ToInt(this.GetValue("215109")) + this.ToInt(this.GetValue("215209"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0x108, Cuadro="", Condicion="ToInt([21500]) == ToInt([21510]) + ToInt([21520])", Descripcion="ERROR CUADRE TOTAL RESULTADOS EJERCICIOS ANTERIORES EJERCICIO ACTUAL.", Codes="21500, 21510, 21520")]
        public object EvalCode_1_264()
        {
            // The parts are 21510 and 21520, the current-year forms of 215109 and 215209.
            return (this.ToInt(this.GetValue("21500")) == (this.ToInt(this.GetValue("21510")) + this.ToInt(this.GetValue("21520"))));
        }

        /// <summary>
        /// The nine terms step by 1000, from 211009 to 219009. Two of them, 211009 and 215009, are
        /// themselves checked by EvalCode_1_261 and EvalCode_1_263.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x109, Cuadro="", Condicion="ToInt([210009]) == (ToInt([211009]) + ToInt([212009]) + ToInt([213009]) + ToInt([214009]) + ToInt([215009]) + ToInt([216009]) + ToInt([217009]) + ToInt([218009]) + ToInt([219009]))", Descripcion="ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ANTERIOR.", Codes="210009, 211009, 212009, 213009, 214009, 215009, 216009, 217009, 218009, 219009")]
        public object EvalCode_1_265()
        {
            // The extra parentheses in Condicion around the sum do not change the result. 210009
            // is also a term of the net-equity check in EvalCode_1_269.
            return (this.ToInt(this.GetValue("210009")) == (((((((((this.ToInt(this.GetValue("211009")) + this.ToInt(this.GetValue("212009"))) + this.ToInt(this.GetValue("213009"))) + this.ToInt(this.GetValue("214009"))) + this.ToInt(this.GetValue("215009"))) + this.ToInt(this.GetValue("216009"))) + this.ToInt(this.GetValue("217009"))) + this.ToInt(this.GetValue("218009"))) + this.ToInt(this.GetValue("219009")))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0x10a, Cuadro="", Condicion="ToInt([21000]) == (ToInt([21100]) + ToInt([21200]) + ToInt([21300]) + ToInt([21400]) + ToInt([21500]) + ToInt([21600]) + ToInt([21700]) + ToInt([21800]) + ToInt([21900]))", Descripcion="ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ACTUAL.", Codes="21000, 21100, 21200, 21300, 21400, 21500, 21600, 21700, 21800, 21900")]
        public object EvalCode_1_266()
        {
            // Example: 21100 = 600, 21500 = 100 and the other seven parts at 0 give 700, so 21000
            // must read 700.
            return (this.ToInt(this.GetValue("21000")) == (((((((((this.ToInt(this.GetValue("21100")) + this.ToInt(this.GetValue("21200"))) + this.ToInt(this.GetValue("21300"))) + this.ToInt(this.GetValue("21400"))) + this.ToInt(this.GetValue("21500"))) + this.ToInt(this.GetValue("21600"))) + this.ToInt(this.GetValue("21700"))) + this.ToInt(this.GetValue("21800"))) + this.ToInt(this.GetValue("21900")))));
        }

        /// <summary>
        /// The five terms run from 221009 to 225009 in steps of 1000. The total 220009 is the
        /// second term of EvalCode_1_269.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x10b, Cuadro="", Condicion="ToInt([220009]) == (ToInt([221009]) + ToInt([222009]) + ToInt([223009]) + ToInt([224009]) + ToInt([225009]))", Descripcion="ERROR CUADRE TOTAL AJUSTES POR CAMBIO DE VALOR EJERCICIO ANTERIOR.", Codes="220009, 221009, 222009, 223009, 224009, 225009")]
        public object EvalCode_1_267()
        {
            return (this.ToInt(this.GetValue("220009")) == ((((this.ToInt(this.GetValue("221009")) + this.ToInt(this.GetValue("222009"))) + this.ToInt(this.GetValue("223009"))) + this.ToInt(this.GetValue("224009"))) + this.ToInt(this.GetValue("225009"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0x10c, Cuadro="", Condicion="ToInt([22000]) == (ToInt([22100]) + ToInt([22200]) + ToInt([22300]) + ToInt([22400]) + ToInt([22500]))", Descripcion="ERROR CUADRE TOTAL AJUSTES POR CAMBIO DE VALOR EJERCICIO ACTUAL.", Codes="22000, 22100, 22200, 22300, 22400, 22500")]
        public object EvalCode_1_268()
        {
            // 22000 is checked here and is added as a term in EvalCode_1_270.
            return (this.ToInt(this.GetValue("22000")) == ((((this.ToInt(this.GetValue("22100")) + this.ToInt(this.GetValue("22200"))) + this.ToInt(this.GetValue("22300"))) + this.ToInt(this.GetValue("22400"))) + this.ToInt(this.GetValue("22500"))));
        }

        /// <summary>
        /// This is the top of the prior-year equity chain. Its first two terms are the totals
        /// checked by EvalCode_1_265 and EvalCode_1_267.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x10d, Cuadro="", Condicion="ToInt([200009]) == (ToInt([210009]) + ToInt([220009]) + ToInt([230009]))", Descripcion="ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes="200009, 210009, 220009, 230009")]
        public object EvalCode_1_269()
        {
            // A mismatch in any capital or reserve detail can fail this rule as well as the lower
            // rule that first uses that detail.
            return (this.ToInt(this.GetValue("200009")) == ((this.ToInt(this.GetValue("210009")) + this.ToInt(this.GetValue("220009"))) + this.ToInt(this.GetValue("230009"))));
        }

        /// <summary>
        /// Orden is decimal 270 here. Example: 21000 = 800, 22000 = 50 and 23000 = 150 sum to 1000,
        /// so 20000 must read 1000.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=270, Cuadro="", Condicion="ToInt([20000]) == (ToInt([21000]) + ToInt([22000]) + ToInt([23000]))", Descripcion="ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ACTUAL.", Codes="20000, 21000, 22000, 23000")]
        public object EvalCode_1_270()
        {
            return (this.ToInt(this.GetValue("20000")) == ((this.ToInt(this.GetValue("21000")) + this.ToInt(this.GetValue("22000"))) + this.ToInt(this.GetValue("23000"))));
        }

        /// <summary>
        /// 401009 is checked against its two parts here and is the first of the thirteen terms in
        /// EvalCode_1_277.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x10f, Cuadro="", Condicion="ToInt([401009]) == (ToInt([401109]) + ToInt([401209]))", Descripcion="ERROR CUADRE TOTAL IMPORTE NETO DE LA CIFRA DE NEGOCIOS EJERCICIO ANTERIOR.", Codes="401009, 401109, 401209")]
        public object EvalCode_1_271()
        {
            return (this.ToInt(this.GetValue("401009")) == (this.ToInt(this.GetValue("401109")) + this.ToInt(this.GetValue("401209"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0x110, Cuadro="", Condicion="ToInt([40100]) == (ToInt([40110]) + ToInt([40120]))", Descripcion="ERROR CUADRE TOTAL IMPORTE NETO DE LA CIFRA DE NEGOCIOS EJERCICIO ACTUAL.", Codes="40100, 40110, 40120")]
        public object EvalCode_1_272()
        {
            // Example: 40110 = 900 and 40120 = 100 give 1000, so 40100 must read 1000. 40100 feeds
            // EvalCode_1_278.
            return (this.ToInt(this.GetValue("40100")) == (this.ToInt(this.GetValue("40110")) + this.ToInt(this.GetValue("40120"))));
        }

        /// <summary>
        /// The four parts vary in the fourth digit, from 404109 to 404409. 404009 is also a term of
        /// EvalCode_1_277.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x111, Cuadro="", Condicion="ToInt([404009]) == (ToInt([404109]) + ToInt([404209]) + ToInt([404309]) + ToInt([404409]))", Descripcion="ERROR CUADRE APROVISIONAMIENTOS EJERCICIO ANTERIOR.", Codes="404009, 404109, 404209, 404309, 404409")]
        public object EvalCode_1_273()
        {
            return (this.ToInt(this.GetValue("404009")) == ((((this.ToInt(this.GetValue("404109")) + this.ToInt(this.GetValue("404209"))) + this.ToInt(this.GetValue("404309"))) + this.ToInt(this.GetValue("404409")))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0x112, Cuadro="", Condicion="ToInt([40400]) == (ToInt([40410]) + ToInt([40420]) + ToInt([40430]) + ToInt([40440]))", Descripcion="ERROR CUADRE APROVISIONAMIENTOS EJERCICIO ACTUAL.", Codes="40400, 40410, 40420, 40430, 40440")]
        public object EvalCode_1_274()
        {
            // The current-year parts are 40410 to 40440. 40400 is added in EvalCode_1_278.
            return (this.ToInt(this.GetValue("40400")) == ((((this.ToInt(this.GetValue("40410")) + this.ToInt(this.GetValue("40420"))) + this.ToInt(this.GetValue("40430"))) + this.ToInt(this.GetValue("40440")))));
        }

        /// <summary>
        /// 406009 must equal its three parts here, and it is also one of the terms summed in
        /// EvalCode_1_277.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x113, Cuadro="", Condicion="ToInt([406009]) == (ToInt([406109]) + ToInt([406209]) + ToInt([406309]))", Descripcion="ERROR CUADRE TOTAL GASTOS DE PERSONAL EJERCICIO ANTERIOR.", Codes="406009, 406109, 406209, 406309")]
        public object EvalCode_1_275()
        {
            return (this.ToInt(this.GetValue("406009")) == ((this.ToInt(this.GetValue("406109")) + this.ToInt(this.GetValue("406209"))) + this.ToInt(this.GetValue("406309"))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0x114, Cuadro="", Condicion="ToInt([40600]) == (ToInt([40610]) + ToInt([40620]) + ToInt([40630]))", Descripcion="ERROR CUADRE TOTAL GASTOS DE PERSONAL EJERCICIO ACTUAL.", Codes="40600, 40610, 40620, 40630")]
        public object EvalCode_1_276()
        {
            // Example: 40610 = -500, 40620 = -150 and 40630 = 0 give -650, so 40600 must read
            // -650.
            return (this.ToInt(this.GetValue("40600")) == ((this.ToInt(this.GetValue("40610")) + this.ToInt(this.GetValue("40620"))) + this.ToInt(this.GetValue("40630"))));
        }

        /// <summary>
        /// This is the longest sum in this file: thirteen terms, from 401009 to 413009, stepping by
        /// 1000. Three of them are checked on their own by EvalCode_1_271, EvalCode_1_273 and
        /// EvalCode_1_275.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x115, Cuadro="", Condicion="ToInt([491009]) == (ToInt([401009]) + ToInt([402009]) + ToInt([403009]) + ToInt([404009]) + ToInt([405009]) + ToInt([406009]) + ToInt([407009]) + ToInt([408009]) + ToInt([409009]) + ToInt([410009]) + ToInt([411009]) + ToInt([412009]) + ToInt([413009]))", Descripcion="ERROR CUADRE TOTAL RESULTADO DE LA EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes="491009, 401009, 402009, 403009, 404009, 405009, 406009, 407009, 408009, 409009, 410009, 411009, 412009, 413009")]
        public object EvalCode_1_277()
        {
            // Every term is converted separately with ToInt and then added left to right, so the
            // comparison uses the converted sum.
            return (this.ToInt(this.GetValue("491009")) == (((((((((((((this.ToInt(this.GetValue("401009")) + this.ToInt(this.GetValue("402009"))) + this.ToInt(this.GetValue("403009"))) + this.ToInt(this.GetValue("404009"))) + this.ToInt(this.GetValue("405009"))) + this.ToInt(this.GetValue("406009"))) + this.ToInt(this.GetValue("407009"))) + this.ToInt(this.GetValue("408009"))) + this.ToInt(this.GetValue("409009"))) + this.ToInt(this.GetValue("410009"))) + this.ToInt(this.GetValue("411009"))) + this.ToInt(this.GetValue("412009"))) + this.ToInt(this.GetValue("413009")))));
        }

        [ErrorBOEAttribute(Tipo=1, Orden=0x116, Cuadro="", Condicion="ToInt([49100]) == (ToInt([40100]) + ToInt([40200]) + ToInt([40300]) + ToInt([40400]) + ToInt([40500]) + ToInt([40600]) + ToInt([40700]) + ToInt([40800]) + ToInt([40900]) + ToInt([41000]) + ToInt([41100]) + ToInt([41200]) + ToInt([41300]))", Descripcion="ERROR CUADRE TOTAL RESULTADO DE LA EXPLOTACIÓN EJERCICIO ACTUAL.", Codes="49100, 40100, 40200, 40300, 40400, 40500, 40600, 40700, 40800, 40900, 41000, 41100, 41200, 41300")]
        public object EvalCode_1_278()
        {
            // This is the current-year twin of EvalCode_1_277. It reads 40100 to 41300, each
            // prior-year code without its trailing 9.
            return (this.ToInt(this.GetValue("49100")) == (((((((((((((this.ToInt(this.GetValue("40100")) + this.ToInt(this.GetValue("40200"))) + this.ToInt(this.GetValue("40300"))) + this.ToInt(this.GetValue("40400"))) + this.ToInt(this.GetValue("40500"))) + this.ToInt(this.GetValue("40600"))) + this.ToInt(this.GetValue("40700"))) + this.ToInt(this.GetValue("40800"))) + this.ToInt(this.GetValue("40900"))) + this.ToInt(this.GetValue("41000"))) + this.ToInt(this.GetValue("41100"))) + this.ToInt(this.GetValue("41200"))) + this.ToInt(this.GetValue("41300")))));
        }

        /// <summary>
        /// 421009 is checked against three parts here and is the last term of the financial-result
        /// sum in EvalCode_1_281.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x117, Cuadro="", Condicion="ToInt([421009]) == (ToInt([421109]) + ToInt([421209]) + ToInt([421309]))", Descripcion="ERROR CUADRE OTROS INGRESOS Y GASTOS DE CARÁCTER FINANCIERO EJERCICIO ANTERIOR.", Codes="421009, 421109, 421209, 421309")]
        public object EvalCode_1_279()
        {
            return (this.ToInt(this.GetValue("421009")) == ((this.ToInt(this.GetValue("421109")) + this.ToInt(this.GetValue("421209"))) + this.ToInt(this.GetValue("421309"))));
        }

        /// <summary>
        /// Orden is decimal 280 here. The parts 42110 to 42130 mirror 421109 to 421309.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=280, Cuadro="", Condicion="ToInt([42100]) == (ToInt([42110]) + ToInt([42120]) + ToInt([42130]))", Descripcion="ERROR CUADRE OTROS INGRESOS Y GASTOS DE CARÁCTER FINANCIERO EJERCICIO ACTUAL.", Codes="42100, 42110, 42120, 42130")]
        public object EvalCode_1_280()
        {
            return (this.ToInt(this.GetValue("42100")) == ((this.ToInt(this.GetValue("42110")) + this.ToInt(this.GetValue("42120"))) + this.ToInt(this.GetValue("42130"))));
        }

        /// <summary>
        /// The terms are not a contiguous run. After 418009 the sum skips to 421009, so 419009 and
        /// 420009 are not read by this rule.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x119, Cuadro="", Condicion="ToInt([492009]) == (ToInt([414009]) + ToInt([415009]) + ToInt([416009]) + ToInt([417009]) + ToInt([418009]) + ToInt([421009]))", Descripcion="ERROR CUADRE TOTAL RESULTADO FINANCIERO EJERCICIO ANTERIOR.", Codes="492009, 414009, 415009, 416009, 417009, 418009, 421009")]
        public object EvalCode_1_281()
        {
            // 421009 is the total checked by EvalCode_1_279. A mismatch there can therefore also
            // fail this rule.
            return (this.ToInt(this.GetValue("492009")) == ((((((this.ToInt(this.GetValue("414009")) + this.ToInt(this.GetValue("415009"))) + this.ToInt(this.GetValue("416009"))) + this.ToInt(this.GetValue("417009"))) + this.ToInt(this.GetValue("418009"))) + this.ToInt(this.GetValue("421009")))));
        }

        /// <summary>
        /// This is the current-year twin with the same gap: 41900 and 42000 are not part of the
        /// sum, and 42100 is the total checked by EvalCode_1_280.
        /// </summary>
        [ErrorBOEAttribute(Tipo=1, Orden=0x11a, Cuadro="", Condicion="ToInt([49200]) == (ToInt([41400]) + ToInt([41500]) + ToInt([41600]) + ToInt([41700]) + ToInt([41800]) + ToInt([42100]))", Descripcion="ERROR CUADRE TOTAL RESULTADO FINANCIERO EJERCICIO ACTUAL.", Codes="49200, 41400, 41500, 41600, 41700, 41800, 42100")]
        public object EvalCode_1_282()
        {
            // Example: 41400 = 50, 41500 = -20, 41600..41800 at 0 and 42100 = 10 give 40, so 49200
            // must read 40 for true.
            return (this.ToInt(this.GetValue("49200")) == ((((((this.ToInt(this.GetValue("41400")) + this.ToInt(this.GetValue("41500"))) + this.ToInt(this.GetValue("41600"))) + this.ToInt(this.GetValue("41700"))) + this.ToInt(this.GetValue("41800"))) + this.ToInt(this.GetValue("42100")))));
        }
    }
}
