/*
 * Checks that totals in a filing add up. Each EvalCode_6_N method reads a fixed set of codes
 * through GetValue, passes every value through ToInt, and returns, boxed as object, whether the
 * total code equals the sum of its component codes. The ErrorBOE attribute on each method repeats
 * the same comparison as text in Condicion, lists the codes read in Codes, gives a message in
 * Descripcion, and carries Tipo 6 with an Orden equal to the method-name suffix. Most rules come
 * in pairs: per Descripcion, a six-digit code ending in 9 is the previous-year counterpart of the
 * five-digit code before it, so 10000 pairs with 100009. Several totals checked here are also
 * addends in later rules, so one wrong total can make more than one rule return false.
 */
namespace Sage.XBRL.Expressions
{
	public partial class CSharpBOE : ICSharpBOE 
	{								
					

#region
		/// <summary>
		/// Orden 17 and 18 check the same asset total, for the previous and the current year. Each
		/// previous-year code is the current-year code with a 9 appended, so 11000 becomes 110009
		/// and 12000 becomes 120009.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=17, Cuadro="", Condicion="ToInt([100009]) == ToInt([110009]) + ToInt([120009])", Descripcion="ERROR CUADRE TOTAL ACTIVO EJERCICIO ANTERIOR.", Codes="100009, 110009, 120009")]
		public object EvalCode_6_17()
		{
			// The == result is a bool boxed into the object return value. For example, 110009 =
			// 700 and 120009 = 300 sum to 1000, so 100009 = 1000 returns true and 100009 = 999
			// returns false.
			return ToInt(GetValue("100009")) == ToInt(GetValue("110009"))+ ToInt(GetValue("120009"));
		}
		/// <summary>
		/// Condicion writes the returned expression as text, with each code in brackets. When a
		/// code or an addend changes, both the attribute text and the return line must change
		/// together, or the condition text will no longer match what is evaluated.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=18, Cuadro="", Condicion="ToInt([10000]) == ToInt([11000]) + ToInt([12000])", Descripcion="ERROR CUADRE TOTAL ACTIVO EJERCICIO ACTUAL.", Codes="10000, 11000, 12000")]
		public object EvalCode_6_18()
		{
			// ToInt is applied to each operand before the addition, so the comparison uses
			// converted values, not the raw objects GetValue returns.
			return ToInt(GetValue("10000")) == ToInt(GetValue("11000"))+ ToInt(GetValue("12000"));
		}
		/// <summary>
		/// Compares the previous-year net equity total with its three parts, 210009, 220009 and
		/// 230009. The total 200009 is read again as an addend in Orden 25.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=19, Cuadro="", Condicion="ToInt([200009]) == ToInt([210009]) + ToInt([220009]) + ToInt([230009])", Descripcion="ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes="200009, 210009, 220009, 230009")]
		public object EvalCode_6_19()
		{
			// Worked example: 210009 = 5000, 220009 = 0 and 230009 = 250 sum to 5250, so only
			// 200009 = 5250 yields true.
			return ToInt(GetValue("200009")) == ToInt(GetValue("210009"))+ ToInt(GetValue("220009"))+ ToInt(GetValue("230009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 19. The first addend, 21000, is also the total checked
		/// by Orden 22.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=20, Cuadro="", Condicion="ToInt([20000]) == ToInt([21000]) + ToInt([22000]) + ToInt([23000])", Descripcion="ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ACTUAL.", Codes="20000, 21000, 22000, 23000")]
		public object EvalCode_6_20()
		{
			return ToInt(GetValue("20000")) == ToInt(GetValue("21000"))+ ToInt(GetValue("22000"))+ ToInt(GetValue("23000"));
		}
		/// <summary>
		/// Own funds for the previous year are the sum of the eight consecutive codes 211009
		/// through 218009.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=21, Cuadro="", Condicion="ToInt([210009]) == ToInt([211009]) + ToInt([212009]) + ToInt([213009]) + ToInt([214009]) + ToInt([215009]) + ToInt([216009]) + ToInt([217009]) + ToInt([218009])", Descripcion="ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ANTERIOR.", Codes="210009, 211009, 212009, 213009, 214009, 215009, 216009, 217009, 218009")]
		public object EvalCode_6_21()
		{
			// Every addend is read on each call, and a difference of any size makes the method
			// return false. Components summing to 4999 against a total of 5000 fail just as a
			// large gap does.
			return ToInt(GetValue("210009")) == ToInt(GetValue("211009"))+ ToInt(GetValue("212009"))+ ToInt(GetValue("213009"))+ ToInt(GetValue("214009"))+ ToInt(GetValue("215009"))+ ToInt(GetValue("216009"))+ ToInt(GetValue("217009"))+ ToInt(GetValue("218009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 21, using 21100 through 21800.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=22, Cuadro="", Condicion="ToInt([21000]) == ToInt([21100]) + ToInt([21200]) + ToInt([21300]) + ToInt([21400]) + ToInt([21500]) + ToInt([21600]) + ToInt([21700]) + ToInt([21800])", Descripcion="ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ACTUAL.", Codes="21000, 21100, 21200, 21300, 21400, 21500, 21600, 21700, 21800")]
		public object EvalCode_6_22()
		{
			return ToInt(GetValue("21000")) == ToInt(GetValue("21100"))+ ToInt(GetValue("21200"))+ ToInt(GetValue("21300"))+ ToInt(GetValue("21400"))+ ToInt(GetValue("21500"))+ ToInt(GetValue("21600"))+ ToInt(GetValue("21700"))+ ToInt(GetValue("21800"));
		}
		/// <summary>
		/// Capital for the previous year has two parts, 211109 and 211209. Its total, 211009, is
		/// also the first addend of Orden 21.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=23, Cuadro="", Condicion="ToInt([211009]) == ToInt([211109]) + ToInt([211209])", Descripcion="ERROR CUADRE CAPITAL EJERCICIO ANTERIOR.", Codes="211009, 211109, 211209")]
		public object EvalCode_6_23()
		{
			return ToInt(GetValue("211009")) == ToInt(GetValue("211109"))+ ToInt(GetValue("211209"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 23. The total 21100 is likewise the first addend of
		/// Orden 22.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=24, Cuadro="", Condicion="ToInt([21100]) == ToInt([21110]) + ToInt([21120])", Descripcion="ERROR CUADRE CAPITAL EJERCICIO ACTUAL.", Codes="21100, 21110, 21120")]
		public object EvalCode_6_24()
		{
			return ToInt(GetValue("21100")) == ToInt(GetValue("21110"))+ ToInt(GetValue("21120"));
		}
		/// <summary>
		/// Total net equity and liabilities for the previous year is the net equity total 200009
		/// plus the liability totals 310009 and 320009. Those three are the totals checked by Orden
		/// 19, 27 and 31.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=25, Cuadro="", Condicion="ToInt([300009]) == ToInt([200009]) + ToInt([310009]) + ToInt([320009])", Descripcion="ERROR CUADRE TOTAL PATRIMONIO NETO Y PASIVO EJERCICIO ANTERIOR.", Codes="300009, 200009, 310009, 320009")]
		public object EvalCode_6_25()
		{
			// Worked example: 200009 = 5250, 310009 = 2000 and 320009 = 1750 give 9000, so 300009
			// must be 9000.
			return ToInt(GetValue("300009")) == ToInt(GetValue("200009"))+ ToInt(GetValue("310009"))+ ToInt(GetValue("320009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 25. Its addends 20000, 31000 and 32000 are the totals
		/// of Orden 20, 28 and 32.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=26, Cuadro="", Condicion="ToInt([30000]) == ToInt([20000]) + ToInt([31000]) + ToInt([32000])", Descripcion="ERROR CUADRE TOTAL PATRIMONIO NETO Y PASIVO EJERCICIO ACTUAL.", Codes="30000, 20000, 31000, 32000")]
		public object EvalCode_6_26()
		{
			return ToInt(GetValue("30000")) == ToInt(GetValue("20000"))+ ToInt(GetValue("31000"))+ ToInt(GetValue("32000"));
		}
		/// <summary>
		/// Non-current liabilities for the previous year are the sum of the seven codes 311009
		/// through 317009.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=27, Cuadro="", Condicion="ToInt([310009]) == ToInt([311009]) + ToInt([312009]) + ToInt([313009]) + ToInt([314009]) + ToInt([315009]) + ToInt([316009]) + ToInt([317009])", Descripcion="ERROR CUADRE TOTAL PASIVO NO CORRIENTE EJERCICIO ANTERIOR.", Codes="310009, 311009, 312009, 313009, 314009, 315009, 316009, 317009")]
		public object EvalCode_6_27()
		{
			return ToInt(GetValue("310009")) == ToInt(GetValue("311009"))+ ToInt(GetValue("312009"))+ ToInt(GetValue("313009"))+ ToInt(GetValue("314009"))+ ToInt(GetValue("315009"))+ ToInt(GetValue("316009"))+ ToInt(GetValue("317009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 27, using 31100 through 31700.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=28, Cuadro="", Condicion="ToInt([31000]) == ToInt([31100]) + ToInt([31200]) + ToInt([31300]) + ToInt([31400]) + ToInt([31500]) + ToInt([31600]) + ToInt([31700])", Descripcion="ERROR CUADRE TOTAL PASIVO NO CORRIENTE EJERCICIO ACTUAL.", Codes="31000, 31100, 31200, 31300, 31400, 31500, 31600, 31700")]
		public object EvalCode_6_28()
		{
			return ToInt(GetValue("31000")) == ToInt(GetValue("31100"))+ ToInt(GetValue("31200"))+ ToInt(GetValue("31300"))+ ToInt(GetValue("31400"))+ ToInt(GetValue("31500"))+ ToInt(GetValue("31600"))+ ToInt(GetValue("31700"));
		}
		/// <summary>
		/// The long-term debt total reads only 312209, 312309 and 312909. A value stored under any
		/// other 312xx9 code does not enter this comparison.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=29, Cuadro="", Condicion="ToInt([312009]) == ToInt([312209]) + ToInt([312309]) + ToInt([312909])", Descripcion="ERROR CUADRE DEUDAS A LARGO PLAZO EJERCICIO ANTERIOR.", Codes="312009, 312209, 312309, 312909")]
		public object EvalCode_6_29()
		{
			return ToInt(GetValue("312009")) == ToInt(GetValue("312209"))+ ToInt(GetValue("312309"))+ ToInt(GetValue("312909"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 29, using 31220, 31230 and 31290.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=30, Cuadro="", Condicion="ToInt([31200]) == ToInt([31220]) + ToInt([31230]) + ToInt([31290])", Descripcion="ERROR CUADRE DEUDAS A LARGO PLAZO EJERCICIO ACTUAL.", Codes="31200, 31220, 31230, 31290")]
		public object EvalCode_6_30()
		{
			return ToInt(GetValue("31200")) == ToInt(GetValue("31220"))+ ToInt(GetValue("31230"))+ ToInt(GetValue("31290"));
		}
		/// <summary>
		/// Current liabilities for the previous year are the sum of the six codes 322009 through
		/// 327009. The addends start at 322009.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=31, Cuadro="", Condicion="ToInt([320009]) == ToInt([322009]) + ToInt([323009]) + ToInt([324009]) + ToInt([325009]) + ToInt([326009]) + ToInt([327009])", Descripcion="ERROR CUADRE TOTAL PASIVO CORRIENTE EJERCICIO ANTERIOR.", Codes="320009, 322009, 323009, 324009, 325009, 326009, 327009")]
		public object EvalCode_6_31()
		{
			return ToInt(GetValue("320009")) == ToInt(GetValue("322009"))+ ToInt(GetValue("323009"))+ ToInt(GetValue("324009"))+ ToInt(GetValue("325009"))+ ToInt(GetValue("326009"))+ ToInt(GetValue("327009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 31, using 32200 through 32700.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=32, Cuadro="", Condicion="ToInt([32000]) == ToInt([32200]) + ToInt([32300]) + ToInt([32400]) + ToInt([32500]) + ToInt([32600]) + ToInt([32700])", Descripcion="ERROR CUADRE TOTAL PASIVO CORRIENTE EJERCICIO ACTUAL.", Codes="32000, 32200, 32300, 32400, 32500, 32600, 32700")]
		public object EvalCode_6_32()
		{
			return ToInt(GetValue("32000")) == ToInt(GetValue("32200"))+ ToInt(GetValue("32300"))+ ToInt(GetValue("32400"))+ ToInt(GetValue("32500"))+ ToInt(GetValue("32600"))+ ToInt(GetValue("32700"));
		}
		/// <summary>
		/// Short-term debts for the previous year are 323209 + 323309 + 323909. The total 323009 is
		/// also an addend of Orden 31.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=33, Cuadro="", Condicion="ToInt([323009]) == ToInt([323209]) + ToInt([323309]) + ToInt([323909])", Descripcion="ERROR CUADRE DEUDAS A CORTO PLAZO EJERCICIO ANTERIOR.", Codes="323009, 323209, 323309, 323909")]
		public object EvalCode_6_33()
		{
			return ToInt(GetValue("323009")) == ToInt(GetValue("323209"))+ ToInt(GetValue("323309"))+ ToInt(GetValue("323909"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 33.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=34, Cuadro="", Condicion="ToInt([32300]) == ToInt([32320]) + ToInt([32330]) + ToInt([32390])", Descripcion="ERROR CUADRE DEUDAS A CORTO PLAZO EJERCICIO ACTUAL.", Codes="32300, 32320, 32330, 32390")]
		public object EvalCode_6_34()
		{
			return ToInt(GetValue("32300")) == ToInt(GetValue("32320"))+ ToInt(GetValue("32330"))+ ToInt(GetValue("32390"));
		}
		/// <summary>
		/// Trade creditors for the previous year are 325809 + 325909. Because 325809 is in turn the
		/// total of Orden 37, the checks nest three levels deep: 320009, then 325009, then 325809.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=35, Cuadro="", Condicion="ToInt([325009]) == ToInt([325809]) + ToInt([325909])", Descripcion="ERROR CUADRE ACREEDORES COMERCIALES EJERCICIO ANTERIOR.", Codes="325009, 325809, 325909")]
		public object EvalCode_6_35()
		{
			return ToInt(GetValue("325009")) == ToInt(GetValue("325809"))+ ToInt(GetValue("325909"));
		}
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=36, Cuadro="", Condicion="ToInt([32500]) == ToInt([32580]) + ToInt([32590])", Descripcion="ERROR CUADRE ACREEDORES COMERCIALES EJERCICIO ACTUAL.", Codes="32500, 32580, 32590")]
		public object EvalCode_6_36()
		{
			return ToInt(GetValue("32500")) == ToInt(GetValue("32580"))+ ToInt(GetValue("32590"));
		}
		/// <summary>
		/// Suppliers for the previous year are 325819 + 325829.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=37, Cuadro="", Condicion="ToInt([325809]) == ToInt([325819]) + ToInt([325829])", Descripcion="ERROR CUADRE PROVEEDORES EJERCICIO ANTERIOR.", Codes="325809, 325819, 325829")]
		public object EvalCode_6_37()
		{
			return ToInt(GetValue("325809")) == ToInt(GetValue("325819"))+ ToInt(GetValue("325829"));
		}
		/// <summary>
		/// The append-a-9 pairing also holds for current-year codes that do not end in zero: 32581
		/// pairs with 325819, and 32582 with 325829.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=38, Cuadro="", Condicion="ToInt([32580]) == ToInt([32581]) + ToInt([32582])", Descripcion="ERROR CUADRE PROVEEDORES EJERCICIO ACTUAL.", Codes="32580, 32581, 32582")]
		public object EvalCode_6_38()
		{
			return ToInt(GetValue("32580")) == ToInt(GetValue("32581"))+ ToInt(GetValue("32582"));
		}
		/// <summary>
		/// The previous-year operating result adds twelve codes: 401009 through 411009, then
		/// 413009. 412009 is not among the addends.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=39, Cuadro="", Condicion="ToInt([491009]) == ToInt([401009]) + ToInt([402009]) + ToInt([403009]) + ToInt([404009]) + ToInt([405009]) + ToInt([406009]) + ToInt([407009]) + ToInt([408009]) + ToInt([409009]) + ToInt([410009]) + ToInt([411009]) + ToInt([413009])", Descripcion="ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes="491009, 401009, 402009, 403009, 404009, 405009, 406009, 407009, 408009, 409009, 410009, 411009, 413009")]
		public object EvalCode_6_39()
		{
			// Worked example: if 401009 = 900, 404009 = 300 and the other ten addends are 0, the
			// sum is 1200, so 491009 must be 1200.
			return ToInt(GetValue("491009")) == ToInt(GetValue("401009"))+ ToInt(GetValue("402009"))+ ToInt(GetValue("403009"))+ ToInt(GetValue("404009"))+ ToInt(GetValue("405009"))+ ToInt(GetValue("406009"))+ ToInt(GetValue("407009"))+ ToInt(GetValue("408009"))+ ToInt(GetValue("409009"))+ ToInt(GetValue("410009"))+ ToInt(GetValue("411009"))+ ToInt(GetValue("413009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 39, reading 40100 through 41100 and 41300.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=40, Cuadro="", Condicion="ToInt([49100]) == ToInt([40100]) + ToInt([40200]) + ToInt([40300]) + ToInt([40400]) + ToInt([40500]) + ToInt([40600]) + ToInt([40700]) + ToInt([40800]) + ToInt([40900]) + ToInt([41000]) + ToInt([41100]) + ToInt([41300])", Descripcion="ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ACTUAL.", Codes="49100, 40100, 40200, 40300, 40400, 40500, 40600, 40700, 40800, 40900, 41000, 41100, 41300")]
		public object EvalCode_6_40()
		{
			return ToInt(GetValue("49100")) == ToInt(GetValue("40100"))+ ToInt(GetValue("40200"))+ ToInt(GetValue("40300"))+ ToInt(GetValue("40400"))+ ToInt(GetValue("40500"))+ ToInt(GetValue("40600"))+ ToInt(GetValue("40700"))+ ToInt(GetValue("40800"))+ ToInt(GetValue("40900"))+ ToInt(GetValue("41000"))+ ToInt(GetValue("41100"))+ ToInt(GetValue("41300"));
		}
		/// <summary>
		/// Financial income for the previous year is 414309 + 414909. The total 414009 is also the
		/// first addend of Orden 43.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=41, Cuadro="", Condicion="ToInt([414009]) == ToInt([414309]) + ToInt([414909])", Descripcion="ERROR CUADRE INGRESOS FINANCIEROS EJERCICIO ANTERIOR.", Codes="414009, 414309, 414909")]
		public object EvalCode_6_41()
		{
			return ToInt(GetValue("414009")) == ToInt(GetValue("414309"))+ ToInt(GetValue("414909"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 41.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=42, Cuadro="", Condicion="ToInt([41400]) == ToInt([41430]) + ToInt([41490])", Descripcion="ERROR CUADRE INGRESOS FINANCIEROS EJERCICIO ACTUAL.", Codes="41400, 41430, 41490")]
		public object EvalCode_6_42()
		{
			return ToInt(GetValue("41400")) == ToInt(GetValue("41430"))+ ToInt(GetValue("41490"));
		}
		/// <summary>
		/// The previous-year financial result is the financial income total 414009 plus the four
		/// codes 415009 through 418009.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=43, Cuadro="", Condicion="ToInt([492009]) == ToInt([414009]) + ToInt([415009]) + ToInt([416009]) + ToInt([417009]) + ToInt([418009])", Descripcion="ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ANTERIOR.", Codes="492009, 414009, 415009, 416009, 417009, 418009")]
		public object EvalCode_6_43()
		{
			return ToInt(GetValue("492009")) == ToInt(GetValue("414009"))+ ToInt(GetValue("415009"))+ ToInt(GetValue("416009"))+ ToInt(GetValue("417009"))+ ToInt(GetValue("418009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 43.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=44, Cuadro="", Condicion="ToInt([49200]) == ToInt([41400]) + ToInt([41500]) + ToInt([41600]) + ToInt([41700]) + ToInt([41800])", Descripcion="ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ACTUAL.", Codes="49200, 41400, 41500, 41600, 41700, 41800")]
		public object EvalCode_6_44()
		{
			return ToInt(GetValue("49200")) == ToInt(GetValue("41400"))+ ToInt(GetValue("41500"))+ ToInt(GetValue("41600"))+ ToInt(GetValue("41700"))+ ToInt(GetValue("41800"));
		}
		/// <summary>
		/// The result before tax for the previous year adds the operating result 491009 and the
		/// financial result 492009. These are the totals of Orden 39 and 43.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=45, Cuadro="", Condicion="ToInt([493009]) == ToInt([491009]) + ToInt([492009])", Descripcion="ERROR CUADRE RESULTADO ANTES DE IMPUESTOS EJERCICIO ANTERIOR.", Codes="493009, 491009, 492009")]
		public object EvalCode_6_45()
		{
			// Worked example: 491009 = 1200 and 492009 = 300 give 1500, so 493009 must be 1500.
			return ToInt(GetValue("493009")) == ToInt(GetValue("491009"))+ ToInt(GetValue("492009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 45. Its addends 49100 and 49200 are the totals of
		/// Orden 40 and 44.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=46, Cuadro="", Condicion="ToInt([49300]) == ToInt([49100]) + ToInt([49200])", Descripcion="ERROR CUADRE RESULTADO ANTES DE IMPUESTOS EJERCICIO ACTUAL.", Codes="49300, 49100, 49200")]
		public object EvalCode_6_46()
		{
			return ToInt(GetValue("49300")) == ToInt(GetValue("49100"))+ ToInt(GetValue("49200"));
		}
		/// <summary>
		/// The previous-year result is the result before tax, 493009, plus 419009.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=47, Cuadro="", Condicion="ToInt([495009]) == ToInt([493009]) + ToInt([419009])", Descripcion="ERROR RESULTADO EJERCICIO ANTERIOR.", Codes="495009, 493009, 419009")]
		public object EvalCode_6_47()
		{
			// Worked example: 493009 = 1500 and 419009 = 200 give 1700 for 495009. Orden 53 then
			// compares that same 495009 with 528139.
			return ToInt(GetValue("495009")) == ToInt(GetValue("493009"))+ ToInt(GetValue("419009"));
		}
		/// <summary>
		/// Current-year counterpart of Orden 47. No rule in this region compares 49500 with another
		/// code the way Orden 53 does for 495009.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=48, Cuadro="", Condicion="ToInt([49500]) == ToInt([49300]) + ToInt([41900])", Descripcion="ERROR RESULTADO DEL EJERCICIO ACTUAL.", Codes="49500, 49300, 41900")]
		public object EvalCode_6_48()
		{
			return ToInt(GetValue("49500")) == ToInt(GetValue("49300"))+ ToInt(GetValue("41900"));
		}
		/// <summary>
		/// Orden 49 to 52 and 55 to 58 each check a total code ending in 139 against eleven codes
		/// that share its three-digit prefix. In those eleven codes, the two digits before the
		/// trailing 9 run 01 to 09, then 11 and 12. Here the prefix is 511.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=49, Cuadro="", Condicion="ToInt([511139]) == ToInt([511019]) + ToInt([511029]) + ToInt([511039]) + ToInt([511049]) + ToInt([511059]) + ToInt([511069]) + ToInt([511079]) + ToInt([511089]) + ToInt([511099]) + ToInt([511119]) + ToInt([511129])", Descripcion="ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO N-2.", Codes="511139, 511019, 511029, 511039, 511049, 511059, 511069, 511079, 511089, 511099, 511119, 511129")]
		public object EvalCode_6_49()
		{
			// Worked example: if the eleven 511xx9 values sum to 42000, 511139 must equal 42000
			// for true.
			return ToInt(GetValue("511139")) == ToInt(GetValue("511019"))+ ToInt(GetValue("511029"))+ ToInt(GetValue("511039"))+ ToInt(GetValue("511049"))+ ToInt(GetValue("511059"))+ ToInt(GetValue("511069"))+ ToInt(GetValue("511079"))+ ToInt(GetValue("511089"))+ ToInt(GetValue("511099"))+ ToInt(GetValue("511119"))+ ToInt(GetValue("511129"));
		}
		/// <summary>
		/// Same eleven-addend pattern as Orden 49, with prefix 512.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=50, Cuadro="", Condicion="ToInt([512139]) == ToInt([512019]) + ToInt([512029]) + ToInt([512039]) + ToInt([512049]) + ToInt([512059]) + ToInt([512069]) + ToInt([512079]) + ToInt([512089]) + ToInt([512099]) + ToInt([512119]) + ToInt([512129])", Descripcion="ERROR CUADRE TOTAL AJUSTES POR CAMBIOS DE CRITERIO DEL EJERCICIO N-2 Y ANTERIORES.", Codes="512139, 512019, 512029, 512039, 512049, 512059, 512069, 512079, 512089, 512099, 512119, 512129")]
		public object EvalCode_6_50()
		{
			return ToInt(GetValue("512139")) == ToInt(GetValue("512019"))+ ToInt(GetValue("512029"))+ ToInt(GetValue("512039"))+ ToInt(GetValue("512049"))+ ToInt(GetValue("512059"))+ ToInt(GetValue("512069"))+ ToInt(GetValue("512079"))+ ToInt(GetValue("512089"))+ ToInt(GetValue("512099"))+ ToInt(GetValue("512119"))+ ToInt(GetValue("512129"));
		}
		/// <summary>
		/// Same eleven-addend pattern, with prefix 513.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=51, Cuadro="", Condicion="ToInt([513139]) == ToInt([513019]) + ToInt([513029]) + ToInt([513039]) + ToInt([513049]) + ToInt([513059]) + ToInt([513069]) + ToInt([513079]) + ToInt([513089]) + ToInt([513099]) + ToInt([513119]) + ToInt([513129])", Descripcion="ERROR CUADRE TOTAL AJUSTES POR ERRORES DEL EJERCICIO N-2 Y ANTERIORES.", Codes="513139, 513019, 513029, 513039, 513049, 513059, 513069, 513079, 513089, 513099, 513119, 513129")]
		public object EvalCode_6_51()
		{
			return ToInt(GetValue("513139")) == ToInt(GetValue("513019"))+ ToInt(GetValue("513029"))+ ToInt(GetValue("513039"))+ ToInt(GetValue("513049"))+ ToInt(GetValue("513059"))+ ToInt(GetValue("513069"))+ ToInt(GetValue("513079"))+ ToInt(GetValue("513089"))+ ToInt(GetValue("513099"))+ ToInt(GetValue("513119"))+ ToInt(GetValue("513129"));
		}
		/// <summary>
		/// Same eleven-addend pattern, with prefix 514.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=52, Cuadro="", Condicion="ToInt([514139]) == ToInt([514019]) + ToInt([514029]) + ToInt([514039]) + ToInt([514049]) + ToInt([514059]) + ToInt([514069]) + ToInt([514079]) + ToInt([514089]) + ToInt([514099]) + ToInt([514119]) + ToInt([514129])", Descripcion="ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ANTERIOR.", Codes="514139, 514019, 514029, 514039, 514049, 514059, 514069, 514079, 514089, 514099, 514119, 514129")]
		public object EvalCode_6_52()
		{
			return ToInt(GetValue("514139")) == ToInt(GetValue("514019"))+ ToInt(GetValue("514029"))+ ToInt(GetValue("514039"))+ ToInt(GetValue("514049"))+ ToInt(GetValue("514059"))+ ToInt(GetValue("514069"))+ ToInt(GetValue("514079"))+ ToInt(GetValue("514089"))+ ToInt(GetValue("514099"))+ ToInt(GetValue("514119"))+ ToInt(GetValue("514129"));
		}
		/// <summary>
		/// Orden 53 is a plain equality with no sum. 528139 must equal 495009, the previous-year
		/// result whose own balance Orden 47 checks.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=53, Cuadro="", Condicion="ToInt([528139]) == ToInt([495009])", Descripcion="ERROR CUADRE RESULTADO DE LA CUENTA DE PÉRDIDAS Y GANANCIAS EJERCICIO ANTERIOR NO COINCIDE CON EL SALDO DE LA CUENTA DE PÉRDIDAS Y GANANCIAS.", Codes="528139, 495009")]
		public object EvalCode_6_53()
		{
			return ToInt(GetValue("528139")) == ToInt(GetValue("495009"));
		}
		/// <summary>
		/// 528089 and 528139 share the prefix 528 and differ only in the middle digits, 08 versus
		/// 13. Descripcion calls these the row amount and the total column, and the two must be
		/// equal.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=54, Cuadro="", Condicion="ToInt([528089]) == ToInt([528139])", Descripcion="ERROR CUADRE RESULTADO CUENTA PÉRDIDAS Y GANANCIAS EJERCICIO ANTERIOR (IMPORTE FILA Y COLUMNA TOTAL) EN ESTADO CAMBIOS PATRIMONIO NETO.", Codes="528089, 528139")]
		public object EvalCode_6_54()
		{
			return ToInt(GetValue("528089")) == ToInt(GetValue("528139"));
		}
		/// <summary>
		/// Same eleven-addend pattern, with prefix 530.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=55, Cuadro="", Condicion="ToInt([530139]) == ToInt([530019]) + ToInt([530029]) + ToInt([530039]) + ToInt([530049]) + ToInt([530059]) + ToInt([530069]) + ToInt([530079]) + ToInt([530089]) + ToInt([530099]) + ToInt([530119]) + ToInt([530129])", Descripcion="ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes="530139, 530019, 530029, 530039, 530049, 530059, 530069, 530079, 530089, 530099, 530119, 530129")]
		public object EvalCode_6_55()
		{
			return ToInt(GetValue("530139")) == ToInt(GetValue("530019"))+ ToInt(GetValue("530029"))+ ToInt(GetValue("530039"))+ ToInt(GetValue("530049"))+ ToInt(GetValue("530059"))+ ToInt(GetValue("530069"))+ ToInt(GetValue("530079"))+ ToInt(GetValue("530089"))+ ToInt(GetValue("530099"))+ ToInt(GetValue("530119"))+ ToInt(GetValue("530129"));
		}
		/// <summary>
		/// Orden does not follow prefix order here: prefix 530 is Orden 55, 527 is 56, 529 is 57
		/// and 516 is 58.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=56, Cuadro="", Condicion="ToInt([527139]) == ToInt([527019]) + ToInt([527029]) + ToInt([527039]) + ToInt([527049]) + ToInt([527059]) + ToInt([527069]) + ToInt([527079]) + ToInt([527089]) + ToInt([527099]) + ToInt([527119]) + ToInt([527129])", Descripcion="ERROR CUADRE INGRESOS FISCALES A DISTRIBUIR EN VARIOS EJERCICIOS EJERCICIO ANTERIOR.", Codes="527139, 527019, 527029, 527039, 527049, 527059, 527069, 527079, 527089, 527099, 527119, 527129")]
		public object EvalCode_6_56()
		{
			return ToInt(GetValue("527139")) == ToInt(GetValue("527019"))+ ToInt(GetValue("527029"))+ ToInt(GetValue("527039"))+ ToInt(GetValue("527049"))+ ToInt(GetValue("527059"))+ ToInt(GetValue("527069"))+ ToInt(GetValue("527079"))+ ToInt(GetValue("527089"))+ ToInt(GetValue("527099"))+ ToInt(GetValue("527119"))+ ToInt(GetValue("527129"));
		}
		/// <summary>
		/// Same eleven-addend pattern, with prefix 529.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=57, Cuadro="", Condicion="ToInt([529139]) == ToInt([529019]) + ToInt([529029]) + ToInt([529039]) + ToInt([529049]) + ToInt([529059]) + ToInt([529069]) + ToInt([529079]) + ToInt([529089]) + ToInt([529099]) + ToInt([529119]) + ToInt([529129])", Descripcion="ERROR CUADRE OTROS INGRESOS FISCALES RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes="529139, 529019, 529029, 529039, 529049, 529059, 529069, 529079, 529089, 529099, 529119, 529129")]
		public object EvalCode_6_57()
		{
			return ToInt(GetValue("529139")) == ToInt(GetValue("529019"))+ ToInt(GetValue("529029"))+ ToInt(GetValue("529039"))+ ToInt(GetValue("529049"))+ ToInt(GetValue("529059"))+ ToInt(GetValue("529069"))+ ToInt(GetValue("529079"))+ ToInt(GetValue("529089"))+ ToInt(GetValue("529099"))+ ToInt(GetValue("529119"))+ ToInt(GetValue("529129"));
		}
		/// <summary>
		/// Same eleven-addend pattern, with prefix 516. This is the last rule in the region.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=6, Orden=58, Cuadro="", Condicion="ToInt([516139]) == ToInt([516019]) + ToInt([516029]) + ToInt([516039]) + ToInt([516049]) + ToInt([516059]) + ToInt([516069]) + ToInt([516079]) + ToInt([516089]) + ToInt([516099]) + ToInt([516119]) + ToInt([516129])", Descripcion="ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes="516139, 516019, 516029, 516039, 516049, 516059, 516069, 516079, 516089, 516099, 516119, 516129")]
		public object EvalCode_6_58()
		{
			// Worked example: 516019 = 100, 516129 = 50 and the other nine addends at 0 give 150,
			// so 516139 must be 150.
			return ToInt(GetValue("516139")) == ToInt(GetValue("516019"))+ ToInt(GetValue("516029"))+ ToInt(GetValue("516039"))+ ToInt(GetValue("516049"))+ ToInt(GetValue("516059"))+ ToInt(GetValue("516069"))+ ToInt(GetValue("516079"))+ ToInt(GetValue("516089"))+ ToInt(GetValue("516099"))+ ToInt(GetValue("516119"))+ ToInt(GetValue("516129"));
		}

#endregion /* cuadre */
    }

}
