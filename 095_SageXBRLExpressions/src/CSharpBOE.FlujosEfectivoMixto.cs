/*
 * Holds balance checks for the cash flow statement, the profit and loss totals and the
 * environmental provision movements, plus the string conversion helpers those checks rely on. Each
 * rule method reads values by code through GetValue, converts them with ToInt and returns a boxed
 * bool that is true when the total equals the sum of its parts. Its attribute repeats the same
 * condition as text, along with the code list, description, Orden and Tipo. Most rules come in
 * pairs: six-digit codes ending in 9 for the prior year and five-digit codes for the current year.
 * Several totals checked by one rule are addends of another, so the rules form chains.
 */
using System;

namespace Sage.XBRL.Expressions
{
	/// <summary>
	/// CSharp implementacion de las expressiones de Pyme BOE
	/// </summary>
	public partial class CSharpBOE : ICSharpBOE
	{
		#region Reglas
		/// <summary>
		/// Passes when 614009 equals the sum of the five detail codes 614019 to 614059. Blank or
		/// missing values enter as 0 through ToInt, so a form with all six codes empty gives 0 == 0
		/// and passes. Example: details of 10, 20, 0, 5 and 5 need a total of 40. Any other total
		/// returns false.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "614009, 614019, 614029, 614039, 614049, 614059",
		Condicion = "ToInt([614009]) == ToInt([614019]) + ToInt([614029]) + ToInt([614039]) + ToInt([614049]) + ToInt([614059])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL OTROS FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE EXPLOTACIÓN EJERCICIO ANTERIOR.",
		Orden = 232,
		Tipo = 12)]
		public object EvalCode_12_232() { return this.ToInt(GetValue("614009")) == this.ToInt(GetValue("614019")) + this.ToInt(GetValue("614029")) + this.ToInt(GetValue("614039")) + this.ToInt(GetValue("614049")) + this.ToInt(GetValue("614059")); }
		/// <summary>
		/// Current-year twin of the rule above. Each six-digit prior-year code maps to the
		/// five-digit code without its trailing 9, for example 614019 to 61401.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "61400, 61401, 61402, 61403, 61404, 61405",
		Condicion = "ToInt([61400]) == ToInt([61401]) + ToInt([61402]) + ToInt([61403]) + ToInt([61404]) + ToInt([61405])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL OTROS FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE EXPLOTACIÓN EJERCICIO ACTUAL.",
		Orden = 233,
		Tipo = 12)]
		public object EvalCode_12_233() { return this.ToInt(GetValue("61400")) == this.ToInt(GetValue("61401")) + this.ToInt(GetValue("61402")) + this.ToInt(GetValue("61403")) + this.ToInt(GetValue("61404")) + this.ToInt(GetValue("61405")); }
		/// <summary>
		/// 614009 is the total checked at Orden 232 and is also one addend here. A wrong detail
		/// line can therefore fail both rules. 615009 is in turn an addend of the net change rule
		/// at Orden 254.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "615009, 611009, 612009, 613009, 614009",
		Condicion = "ToInt([615009]) == ToInt([611009]) + ToInt([612009]) + ToInt([613009]) + ToInt([614009])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE EXPLOTACIÓN EJERCICIO ANTERIOR.",
		Orden = 234,
		Tipo = 12)]
		public object EvalCode_12_234() { return this.ToInt(GetValue("615009")) == this.ToInt(GetValue("611009")) + this.ToInt(GetValue("612009")) + this.ToInt(GetValue("613009")) + this.ToInt(GetValue("614009")); }
		/// <summary>
		/// Same chain for the current year: 61400 comes from the rule at Orden 233, and 61500 feeds
		/// the rule at Orden 255.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "61500, 61100, 61200, 61300, 61400",
		Condicion = "ToInt([61500]) == ToInt([61100]) + ToInt([61200]) + ToInt([61300]) + ToInt([61400])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE EXPLOTACIÓN EJERCICIO ACTUAL.",
		Orden = 235,
		Tipo = 12)]
		public object EvalCode_12_235() { return this.ToInt(GetValue("61500")) == this.ToInt(GetValue("61100")) + this.ToInt(GetValue("61200")) + this.ToInt(GetValue("61300")) + this.ToInt(GetValue("61400")); }
		/// <summary>
		/// Eight addends, 621019 to 621089 in steps of ten. The total 621009 is reused as an addend
		/// of the investing total at Orden 240.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "621009, 621019, 621029, 621039, 621049, 621059, 621069, 621079, 621089",
		Condicion = "ToInt([621009]) == ToInt([621019]) + ToInt([621029]) + ToInt([621039]) + ToInt([621049]) + ToInt([621059]) + ToInt([621069]) + ToInt([621079]) + ToInt([621089])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL PAGOS POR INVERSIONES EJERCICIO ANTERIOR.",
		Orden = 236,
		Tipo = 12)]
		public object EvalCode_12_236() { return this.ToInt(GetValue("621009")) == this.ToInt(GetValue("621019")) + this.ToInt(GetValue("621029")) + this.ToInt(GetValue("621039")) + this.ToInt(GetValue("621049")) + this.ToInt(GetValue("621059")) + this.ToInt(GetValue("621069")) + this.ToInt(GetValue("621079")) + this.ToInt(GetValue("621089")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "62100, 62101, 62102, 62103, 62104, 62105, 62106, 62107, 62108",
		Condicion = "ToInt([62100]) == ToInt([62101]) + ToInt([62102]) + ToInt([62103]) + ToInt([62104]) + ToInt([62105]) + ToInt([62106]) + ToInt([62107]) + ToInt([62108])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL PAGOS POR INVERSIONES EJERCICIO ACTUAL.",
		Orden = 237,
		Tipo = 12)]
		public object EvalCode_12_237() { return this.ToInt(GetValue("62100")) == this.ToInt(GetValue("62101")) + this.ToInt(GetValue("62102")) + this.ToInt(GetValue("62103")) + this.ToInt(GetValue("62104")) + this.ToInt(GetValue("62105")) + this.ToInt(GetValue("62106")) + this.ToInt(GetValue("62107")) + this.ToInt(GetValue("62108")); }
		/// <summary>
		/// Same shape as the payments rule, with eight addends 622019 to 622089. The total 622009
		/// is the second addend of the investing total.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "622009, 622019, 622029, 622039, 622049, 622059, 622069, 622079, 622089",
		Condicion = "ToInt([622009]) == ToInt([622019]) + ToInt([622029]) + ToInt([622039]) + ToInt([622049]) + ToInt([622059]) + ToInt([622069]) + ToInt([622079]) + ToInt([622089])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL COBROS POR DESINVERSIONES EJERCICIO ANTERIOR.",
		Orden = 238,
		Tipo = 12)]
		public object EvalCode_12_238() { return this.ToInt(GetValue("622009")) == this.ToInt(GetValue("622019")) + this.ToInt(GetValue("622029")) + this.ToInt(GetValue("622039")) + this.ToInt(GetValue("622049")) + this.ToInt(GetValue("622059")) + this.ToInt(GetValue("622069")) + this.ToInt(GetValue("622079")) + this.ToInt(GetValue("622089")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "62200, 62201, 62202, 62203, 62204, 62205, 62206, 62207, 62208",
		Condicion = "ToInt([62200]) == ToInt([62201]) + ToInt([62202]) + ToInt([62203]) + ToInt([62204]) + ToInt([62205]) + ToInt([62206]) + ToInt([62207]) + ToInt([62208])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL COBROS POR DESINVERSIONES EJERCICIO ACTUAL.",
		Orden = 239,
		Tipo = 12)]
		public object EvalCode_12_239() { return this.ToInt(GetValue("62200")) == this.ToInt(GetValue("62201")) + this.ToInt(GetValue("62202")) + this.ToInt(GetValue("62203")) + this.ToInt(GetValue("62204")) + this.ToInt(GetValue("62205")) + this.ToInt(GetValue("62206")) + this.ToInt(GetValue("62207")) + this.ToInt(GetValue("62208")); }
		/// <summary>
		/// Payments and receipts are combined by plain addition with no sign applied. Any
		/// difference in direction between them must already be carried by the signs of the stored
		/// values.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "623009, 621009, 622009",
		Condicion = "ToInt([623009]) == ToInt([621009]) + ToInt([622009])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE INVERSIÓN EJERCICIO ANTERIOR.",
		Orden = 240,
		Tipo = 12)]
		public object EvalCode_12_240() { return this.ToInt(GetValue("623009")) == this.ToInt(GetValue("621009")) + this.ToInt(GetValue("622009")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "62300, 62100, 62200",
		Condicion = "ToInt([62300]) == ToInt([62100]) + ToInt([62200])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE INVERSIÓN EJERCICIO ACTUAL.",
		Orden = 241,
		Tipo = 12)]
		public object EvalCode_12_241() { return this.ToInt(GetValue("62300")) == this.ToInt(GetValue("62100")) + this.ToInt(GetValue("62200")); }
		/// <summary>
		/// Five addends 631019 to 631059. The total 631009 becomes the first addend of the
		/// financing total at Orden 252.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "631009, 631019, 631029, 631039, 631049, 631059",
		Condicion = "ToInt([631009]) == ToInt([631019]) + ToInt([631029]) + ToInt([631039]) + ToInt([631049]) + ToInt([631059])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL COBROS Y PAGOS POR INSTRUMENTOS DE PATRIMONIO EJERCICIO ANTERIOR.",
		Orden = 242,
		Tipo = 12)]
		public object EvalCode_12_242() { return this.ToInt(GetValue("631009")) == this.ToInt(GetValue("631019")) + this.ToInt(GetValue("631029")) + this.ToInt(GetValue("631039")) + this.ToInt(GetValue("631049")) + this.ToInt(GetValue("631059")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "63100, 63101, 63102, 63103, 63104, 63105",
		Condicion = "ToInt([63100]) == ToInt([63101]) + ToInt([63102]) + ToInt([63103]) + ToInt([63104]) + ToInt([63105])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL COBROS Y PAGOS POR INSTRUMENTOS DE PATRIMONIO EJERCICIO ACTUAL.",
		Orden = 243,
		Tipo = 12)]
		public object EvalCode_12_243() { return this.ToInt(GetValue("63100")) == this.ToInt(GetValue("63101")) + this.ToInt(GetValue("63102")) + this.ToInt(GetValue("63103")) + this.ToInt(GetValue("63104")) + this.ToInt(GetValue("63105")); }
		/// <summary>
		/// Only two addends, and each is itself a total: 632019 is checked at Orden 246 and 632079
		/// at Orden 248.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "632009, 632019, 632079",
		Condicion = "ToInt([632009]) == ToInt([632019]) + ToInt([632079])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL COBROS Y PAGOS POR INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ANTERIOR.",
		Orden = 244,
		Tipo = 12)]
		public object EvalCode_12_244() { return this.ToInt(GetValue("632009")) == this.ToInt(GetValue("632019")) + this.ToInt(GetValue("632079")); }
		/// <summary>
		/// The current-year split runs 63201 to 63206 for issues and 63207 to 63212 for repayments,
		/// so 63207 is both this rule's second addend and the total checked at Orden 249.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "63200, 63201, 63207",
		Condicion = "ToInt([63200]) == ToInt([63201]) + ToInt([63207])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL COBROS Y PAGOS POR INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ACTUAL.",
		Orden = 245,
		Tipo = 12)]
		public object EvalCode_12_245() { return this.ToInt(GetValue("63200")) == this.ToInt(GetValue("63201")) + this.ToInt(GetValue("63207")); }
		/// <summary>
		/// Breaks 632019 into 632029 to 632069. This keeps the first addend of the rule at Orden
		/// 244 consistent.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "632019, 632029, 632039, 632049, 632059, 632069",
		Condicion = "ToInt([632019]) == ToInt([632029]) + ToInt([632039]) + ToInt([632049]) + ToInt([632059]) + ToInt([632069])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL COBROS POR EMISIÓN DE INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ANTERIOR.",
		Orden = 246,
		Tipo = 12)]
		public object EvalCode_12_246() { return this.ToInt(GetValue("632019")) == this.ToInt(GetValue("632029")) + this.ToInt(GetValue("632039")) + this.ToInt(GetValue("632049")) + this.ToInt(GetValue("632059")) + this.ToInt(GetValue("632069")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "63201, 63202, 63203, 63204, 63205, 63206",
		Condicion = "ToInt([63201]) == ToInt([63202]) + ToInt([63203]) + ToInt([63204]) + ToInt([63205]) + ToInt([63206])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL COBROS POR EMISIÓN DE INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ACTUAL.",
		Orden = 247,
		Tipo = 12)]
		public object EvalCode_12_247() { return this.ToInt(GetValue("63201")) == this.ToInt(GetValue("63202")) + this.ToInt(GetValue("63203")) + this.ToInt(GetValue("63204")) + this.ToInt(GetValue("63205")) + this.ToInt(GetValue("63206")); }
		/// <summary>
		/// Breaks 632079 into 632089 to 632129. The codes continue the step of ten started in the
		/// issue rule above.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "632079, 632089, 632099, 632109, 632119, 632129",
		Condicion = "ToInt([632079]) == ToInt([632089]) + ToInt([632099]) + ToInt([632109]) + ToInt([632119]) + ToInt([632129])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL PAGOS POR DEVOLUCIÓN Y AMORTIZACIÓN DE INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ANTERIOR.",
		Orden = 248,
		Tipo = 12)]
		public object EvalCode_12_248() { return this.ToInt(GetValue("632079")) == this.ToInt(GetValue("632089")) + this.ToInt(GetValue("632099")) + this.ToInt(GetValue("632109")) + this.ToInt(GetValue("632119")) + this.ToInt(GetValue("632129")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "63207, 63208, 63209, 63210, 63211, 63212",
		Condicion = "ToInt([63207]) == ToInt([63208]) + ToInt([63209]) + ToInt([63210]) + ToInt([63211]) + ToInt([63212])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL PAGOS POR DEVOLUCIÓN Y AMORTIZACIÓN DE INSTRUMENTOS DE PASIVO FINANCIERO EJERCICIO ACTUAL.",
		Orden = 249,
		Tipo = 12)]
		public object EvalCode_12_249() { return this.ToInt(GetValue("63207")) == this.ToInt(GetValue("63208")) + this.ToInt(GetValue("63209")) + this.ToInt(GetValue("63210")) + this.ToInt(GetValue("63211")) + this.ToInt(GetValue("63212")); }
		/// <summary>
		/// Two addends only; 633009 is the third addend of the financing total below.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "633009, 633019, 633029",
		Condicion = "ToInt([633009]) == ToInt([633019]) + ToInt([633029])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL PAGOS POR DIVIDENDOS Y REMUNERACIONES DE OTROS INSTRUMENTOS DE PATRIMONIO EJERCICIO ANTERIOR.",
		Orden = 250,
		Tipo = 12)]
		public object EvalCode_12_250() { return this.ToInt(GetValue("633009")) == this.ToInt(GetValue("633019")) + this.ToInt(GetValue("633029")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "63300, 63301, 63302",
		Condicion = "ToInt([63300]) == ToInt([63301]) + ToInt([63302])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL PAGOS POR DIVIDENDOS Y REMUNERACIONES DE OTROS INSTRUMENTOS DE PATRIMONIO EJERCICIO ACTUAL.",
		Orden = 251,
		Tipo = 12)]
		public object EvalCode_12_251() { return this.ToInt(GetValue("63300")) == this.ToInt(GetValue("63301")) + this.ToInt(GetValue("63302")); }
		/// <summary>
		/// Adds the three financing sub-totals checked at Orden 242, 244 and 250. A pass here does
		/// not show those sub-totals are right unless their own rules also pass.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "634009, 631009, 632009, 633009",
		Condicion = "ToInt([634009]) == ToInt([631009]) + ToInt([632009]) + ToInt([633009])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE FINANCIACIÓN EJERCICIO ANTERIOR.",
		Orden = 252,
		Tipo = 12)]
		public object EvalCode_12_252() { return this.ToInt(GetValue("634009")) == this.ToInt(GetValue("631009")) + this.ToInt(GetValue("632009")) + this.ToInt(GetValue("633009")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "63400, 63100, 63200, 63300",
		Condicion = "ToInt([63400]) == ToInt([63100]) + ToInt([63200]) + ToInt([63300])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL FLUJOS DE EFECTIVO DE LAS ACTIVIDADES DE FINANCIACIÓN EJERCICIO ACTUAL.",
		Orden = 253,
		Tipo = 12)]
		public object EvalCode_12_253() { return this.ToInt(GetValue("63400")) == this.ToInt(GetValue("63100")) + this.ToInt(GetValue("63200")) + this.ToInt(GetValue("63300")); }
		/// <summary>
		/// Top of the cash flow chain. 650009 must equal the operating, investing and financing
		/// totals plus 640009, which no rule here breaks down further. Example: 100, -40, -30 and 5
		/// need 35.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "650009, 615009, 623009, 634009, 640009",
		Condicion = "ToInt([650009]) == ToInt([615009]) + ToInt([623009]) + ToInt([634009]) + ToInt([640009])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL AUMENTO/ DISMINUCIÓN NETA DEL EFECTIVO O EQUIVALENTES EJERCICIO ANTERIOR.",
		Orden = 254,
		Tipo = 12)]
		public object EvalCode_12_254() { return this.ToInt(GetValue("650009")) == this.ToInt(GetValue("615009")) + this.ToInt(GetValue("623009")) + this.ToInt(GetValue("634009")) + this.ToInt(GetValue("640009")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "65000, 61500, 62300, 63400, 64000",
		Condicion = "ToInt([65000]) == ToInt([61500]) + ToInt([62300]) + ToInt([63400]) + ToInt([64000])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE TOTAL AUMENTO/ DISMINUCIÓN NETA DEL EFECTIVO O EQUIVALENTES EJERCICIO ACTUAL.",
		Orden = 255,
		Tipo = 12)]
		public object EvalCode_12_255() { return this.ToInt(GetValue("65000")) == this.ToInt(GetValue("61500")) + this.ToInt(GetValue("62300")) + this.ToInt(GetValue("63400")) + this.ToInt(GetValue("64000")); }
		/// <summary>
		/// Four addends 990059 to 990089. The last, 990089, is itself a total checked at Orden 258.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "990129, 990059, 990069, 990079, 990089",
		Condicion = "ToInt([990129]) == ToInt([990059]) + ToInt([990069]) + ToInt([990079]) + ToInt([990089])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ANTERIOR.",
		Orden = 256,
		Tipo = 12)]
		public object EvalCode_12_256() { return this.ToInt(GetValue("990129")) == this.ToInt(GetValue("990059")) + this.ToInt(GetValue("990069")) + this.ToInt(GetValue("990079")) + this.ToInt(GetValue("990089")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "99012, 99005, 99006, 99007, 99008",
		Condicion = "ToInt([99012]) == ToInt([99005]) + ToInt([99006]) + ToInt([99007]) + ToInt([99008])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE MOVIMIENTO PROVISIONES PARA ACTUACIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.",
		Orden = 257,
		Tipo = 12)]
		public object EvalCode_12_257() { return this.ToInt(GetValue("99012")) == this.ToInt(GetValue("99005")) + this.ToInt(GetValue("99006")) + this.ToInt(GetValue("99007")) + this.ToInt(GetValue("99008")); }
		/// <summary>
		/// Breaks down 990089 into 990099, 990109 and 990119. If this rule fails, the movement rule
		/// at Orden 256 can still pass when the stored 990089 happens to balance it.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "990089, 990099, 990109, 990119",
		Condicion = "ToInt([990089]) == ToInt([990099]) + ToInt([990109]) + ToInt([990119])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ANTERIOR.",
		Orden = 258,
		Tipo = 12)]
		public object EvalCode_12_258() { return this.ToInt(GetValue("990089")) == this.ToInt(GetValue("990099")) + this.ToInt(GetValue("990109")) + this.ToInt(GetValue("990119")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "99008, 99009, 99010, 99011",
		Condicion = "ToInt([99008]) == ToInt([99009]) + ToInt([99010]) + ToInt([99011])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE OTROS AJUSTES REALIZADOS PROVISIONES MEDIOAMBIENTALES EJERCICIO ACTUAL.",
		Orden = 259,
		Tipo = 12)]
		public object EvalCode_12_259() { return this.ToInt(GetValue("99008")) == this.ToInt(GetValue("99009")) + this.ToInt(GetValue("99010")) + this.ToInt(GetValue("99011")); }
		/// <summary>
		/// The Orden values drop to 71–80 here, so position in the file does not follow Orden.
		/// Thirteen addends, 401009 to 413009, make up 491009, which is the first addend at Orden
		/// 77.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "491009, 401009, 402009, 403009, 404009, 405009, 406009, 407009, 408009, 409009, 410009, 411009, 412009, 413009",
		Condicion = "ToInt([491009]) == ToInt([401009]) + ToInt([402009]) + ToInt([403009]) + ToInt([404009]) + ToInt([405009]) + ToInt([406009]) + ToInt([407009]) + ToInt([408009]) + ToInt([409009]) + ToInt([410009]) + ToInt([411009]) + ToInt([412009]) + ToInt([413009])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ANTERIOR.",
		Orden = 71,
		Tipo = 12)]
		public object EvalCode_12_71() { return this.ToInt(GetValue("491009")) == this.ToInt(GetValue("401009")) + this.ToInt(GetValue("402009")) + this.ToInt(GetValue("403009")) + this.ToInt(GetValue("404009")) + this.ToInt(GetValue("405009")) + this.ToInt(GetValue("406009")) + this.ToInt(GetValue("407009")) + this.ToInt(GetValue("408009")) + this.ToInt(GetValue("409009")) + this.ToInt(GetValue("410009")) + this.ToInt(GetValue("411009")) + this.ToInt(GetValue("412009")) + this.ToInt(GetValue("413009")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "49100, 40100, 40200, 40300, 40400, 40500, 40600, 40700, 40800, 40900, 41000, 41100, 41200, 41300",
		Condicion = "ToInt([49100]) == ToInt([40100]) + ToInt([40200]) + ToInt([40300]) + ToInt([40400]) + ToInt([40500]) + ToInt([40600]) + ToInt([40700]) + ToInt([40800]) + ToInt([40900]) + ToInt([41000]) + ToInt([41100]) + ToInt([41200]) + ToInt([41300])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ACTUAL.",
		Orden = 72,
		Tipo = 12)]
		public object EvalCode_12_72() { return this.ToInt(GetValue("49100")) == this.ToInt(GetValue("40100")) + this.ToInt(GetValue("40200")) + this.ToInt(GetValue("40300")) + this.ToInt(GetValue("40400")) + this.ToInt(GetValue("40500")) + this.ToInt(GetValue("40600")) + this.ToInt(GetValue("40700")) + this.ToInt(GetValue("40800")) + this.ToInt(GetValue("40900")) + this.ToInt(GetValue("41000")) + this.ToInt(GetValue("41100")) + this.ToInt(GetValue("41200")) + this.ToInt(GetValue("41300")); }
		/// <summary>
		/// 414009 equals 414309 plus 414909, and the same 414009 is the first addend of the
		/// financial result at Orden 75.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "414009, 414309, 414909",
		Condicion = "ToInt([414009]) == ToInt([414309]) + ToInt([414909])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE INGRESOS FINANCIEROS EJERCICIO ANTERIOR.",
		Orden = 73,
		Tipo = 12)]
		public object EvalCode_12_73() { return this.ToInt(GetValue("414009")) == this.ToInt(GetValue("414309")) + this.ToInt(GetValue("414909")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "41400, 41430, 41490",
		Condicion = "ToInt([41400]) == ToInt([41430]) + ToInt([41490])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE INGRESOS FINANCIEROS EJERCICIO ACTUAL.",
		Orden = 74,
		Tipo = 12)]
		public object EvalCode_12_74() { return this.ToInt(GetValue("41400")) == this.ToInt(GetValue("41430")) + this.ToInt(GetValue("41490")); }
		/// <summary>
		/// Five addends 414009 to 418009. The total 492009 is the second addend of the pre-tax
		/// result.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "492009, 414009, 415009, 416009, 417009, 418009",
		Condicion = "ToInt([492009]) == ToInt([414009]) + ToInt([415009]) + ToInt([416009]) + ToInt([417009]) + ToInt([418009])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ANTERIOR.",
		Orden = 75,
		Tipo = 12)]
		public object EvalCode_12_75() { return this.ToInt(GetValue("492009")) == this.ToInt(GetValue("414009")) + this.ToInt(GetValue("415009")) + this.ToInt(GetValue("416009")) + this.ToInt(GetValue("417009")) + this.ToInt(GetValue("418009")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "49200, 41400, 41500, 41600, 41700, 41800",
		Condicion = "ToInt([49200]) == ToInt([41400]) + ToInt([41500]) + ToInt([41600]) + ToInt([41700]) + ToInt([41800])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ACTUAL.",
		Orden = 76,
		Tipo = 12)]
		public object EvalCode_12_76() { return this.ToInt(GetValue("49200")) == this.ToInt(GetValue("41400")) + this.ToInt(GetValue("41500")) + this.ToInt(GetValue("41600")) + this.ToInt(GetValue("41700")) + this.ToInt(GetValue("41800")); }
		/// <summary>
		/// Joins the two sub-chains: the operating result from Orden 71 plus the financial result
		/// from Orden 75.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "493009, 491009, 492009",
		Condicion = "ToInt([493009]) == ToInt([491009]) + ToInt([492009])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE RESULTADO ANTES DE IMPUESTOS EJERCICIO ANTERIOR.",
		Orden = 77,
		Tipo = 12)]
		public object EvalCode_12_77() { return this.ToInt(GetValue("493009")) == this.ToInt(GetValue("491009")) + this.ToInt(GetValue("492009")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "49300, 49100, 49200",
		Condicion = "ToInt([49300]) == ToInt([49100]) + ToInt([49200])",
		Cuadro = "",
		Descripcion = "ERROR CUADRE RESULTADO ANTES DE IMPUESTOS EJERCICIO ACTUAL.",
		Orden = 78,
		Tipo = 12)]
		public object EvalCode_12_78() { return this.ToInt(GetValue("49300")) == this.ToInt(GetValue("49100")) + this.ToInt(GetValue("49200")); }
		/// <summary>
		/// Adds 419009 to the pre-tax total from Orden 77. No rule here checks 419009 on its own.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "495009, 493009, 419009",
		Condicion = "ToInt([495009]) == ToInt([493009]) + ToInt([419009])",
		Cuadro = "",
		Descripcion = "ERROR RESULTADO EJERCICIO ANTERIOR.",
		Orden = 79,
		Tipo = 12)]
		public object EvalCode_12_79() { return this.ToInt(GetValue("495009")) == this.ToInt(GetValue("493009")) + this.ToInt(GetValue("419009")); }
		[Sage.XBRL.ErrorBOEAttribute(Codes = "49500, 49300, 41900",
		Condicion = "ToInt([49500]) == ToInt([49300]) + ToInt([41900])",
		Cuadro = "",
		Descripcion = "ERROR RESULTADO DEL EJERCICIO ACTUAL.",
		Orden = 80,
		Tipo = 12)]
		public object EvalCode_12_80() { return this.ToInt(GetValue("49500")) == this.ToInt(GetValue("49300")) + this.ToInt(GetValue("41900")); }
		/// <summary>
		/// Unlike the numeric rules, this one compares the raw string from GetValue, with no ToInt
		/// conversion. Any non-empty text, including a single space, counts as informed. A null
		/// would also pass, since null != "" is true for strings.
		/// </summary>
		[Sage.XBRL.ErrorBOEAttribute(Codes = "8081209",
		Condicion = "[8081209] != \"\"",
		Cuadro = "",
		Descripcion = "CORREO ELECTRÓNICO NO INFORMADO.",
		Orden = 260,
		Tipo = 12)]
		public object EvalCode_12_260() { return GetValue("8081209") != ""; }
		#endregion

		/// <summary>
		/// Returns decimal despite its name, so fractional amounts survive and the rule sums are
		/// exact decimal additions; 0.1 + 0.2 equals 0.3 here, unlike with double.
		/// </summary>
		public decimal ToInt(string value)
		{
			// Null and empty both skip conversion. This is what lets every rule treat an absent
			// code as contributing nothing to a sum.
			if (!string.IsNullOrEmpty(value))
			{
				// The accepted number format is whatever Common.Tools.GetDecimal parses; this
				// method adds no handling of its own.
				return Common.Tools.GetDecimal(value);
			}
			return 0;
		}
		/// <summary>
		/// An empty value gives the current date and time instead of a sentinel. A caller cannot
		/// tell a blank field from one set to now.
		/// </summary>
		public DateTime ToDate(string value)
		{
			if (!string.IsNullOrEmpty(value))
			{
				// Convert.ToDateTime parses with the current culture and throws FormatException on
				// text it cannot read.
				return Convert.ToDateTime(value);
			}
			return DateTime.Now;
		}
		/// <summary>
		/// Returns true only for text bool.TryParse reads as true, or for exactly "1".
		/// </summary>
		public bool ToBoolean(string value)
		{
			bool result = false;
			// bool.TryParse accepts "true" and "false" in any letter case and sets result to false
			// when it fails, so the initial false is always overwritten.
			if (!bool.TryParse(value, out result))
			{
				// Fallback for numeric flags: "1" gives true, while "0", other text and null all
				// give false, because comparing null with "1" is not 0.
				result = (string.Compare(value, "1", true) == 0);
			}
			return result;
		}
		/// <summary>
		/// Clamps its inputs to the string instead of throwing as string.Substring does. Example
		/// with "ABCDE": start 3 and length 5 gives "DE", start 5 gives "", and start -2 with
		/// length 3 gives "ABC".
		/// </summary>
		public string Substring(string value, int startIndex, int length)
		{
			if (string.IsNullOrEmpty(value))
			{
				return "";
			}
			// A negative start moves to 0 but keeps the requested length, so the window shifts
			// right instead of shrinking.
			if (startIndex < 0)
			{
				startIndex = 0;
			}
			// A start equal to the length is let through; the next branch then returns
			// value.Substring(startIndex), which is "".
			if (startIndex > value.Length)
			{
				return "";
			}
			// Cuts the request back to the end of the string. A negative length does not take this
			// branch and reaches the final call, where string.Substring throws
			// ArgumentOutOfRangeException.
			if (startIndex + length > value.Length)
			{
				return value.Substring(startIndex);
			}
			return value.Substring(startIndex, length);
		}
		/// <summary>
		/// Counts calendar months between two date strings in either order. Empty strings stand for
		/// now, and both go through Convert.ToDateTime, so the culture rules noted for ToDate apply
		/// here too.
		/// </summary>
		public int GetMonths(string value1, string value2)
		{
			DateTime d1 = string.IsNullOrEmpty(value1) ? DateTime.Now : Convert.ToDateTime(value1);
			DateTime d2 = string.IsNullOrEmpty(value2) ? DateTime.Now : Convert.ToDateTime(value2);
			// Only the later date gets one day added; when the two are equal, d2 gets it. A period
			// from the first day of month 1 to the last day of month 12 of the same year becomes
			// month 1 of the next year, giving 12 instead of 11.
			if (d1.CompareTo(d2) > 0)
			{
				d1 = d1.AddDays(1);
			}
			else
			{
				d2 = d2.AddDays(1);
			}
			// Only Year and Month enter the result, and other days within a month are ignored.
			// Math.Abs makes the count the same whichever argument is earlier.
			return Math.Abs(12 * (d2.Year - d1.Year) + (d2.Month - d1.Month));
		}
	}
}
