/*
 * Validates that reported totals equal the sum of their component cells. Each method reads cells
 * by code through GetValue, converts each value with ToInt, and returns whether the total cell
 * equals the plain sum of its parts, boxed as object. The ErrorBOE attribute on each method
 * carries a message, the Tipo and Orden that match the method name's two numbers, a Condicion
 * string that spells out the same equation with bracketed codes, and the Codes list of every cell
 * read. The methods hold no state of their own. Several totals checked here appear as parts in
 * later checks, so one wrong cell can fail more than one method.
 */
namespace Sage.XBRL.Expressions
{
	public partial class CSharpBOE : ICSharpBOE
	{
		#region CSharp Expressions
		/// <summary>
		/// Current-year operating result: 49100 must equal the sum of the thirteen cells 40100 to
		/// 41300, stepping by 100. Every operand is added, so any item that lowers the total must
		/// already be stored as a negative value. For example, 40100 = 5000, 40400 = -3000, 40800 =
		/// -800 and the others zero give 1200, which 49100 must hold.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([49100]) == ToInt([40100]) + ToInt([40200]) + ToInt([40300]) + ToInt([40400]) + ToInt([40500]) + ToInt([40600]) + ToInt([40700]) + ToInt([40800]) + ToInt([40900]) + ToInt([41000]) + ToInt([41100]) + ToInt([41200]) + ToInt([41300])", Codes = "49100, 40100, 40200, 40300, 40400, 40500, 40600, 40700, 40800, 40900, 41000, 41100, 41200, 41300", Orden = 40)]
		public object EvalCode_3_40()
		{
			// Each cell passes through ToInt on its own before the additions, so conversion
			// applies per cell and not to the finished sum. The Condicion text in the attribute
			// repeats this expression, so an edit to the equation belongs in both places or the
			// message and the real test disagree.
			return ToInt(GetValue("49100")) == ToInt(GetValue("40100")) + ToInt(GetValue("40200")) + ToInt(GetValue("40300")) + ToInt(GetValue("40400")) + ToInt(GetValue("40500")) + ToInt(GetValue("40600")) + ToInt(GetValue("40700")) + ToInt(GetValue("40800")) + ToInt(GetValue("40900")) + ToInt(GetValue("41000")) + ToInt(GetValue("41100")) + ToInt(GetValue("41200")) + ToInt(GetValue("41300"));
		}
		/// <summary>
		/// Prior-year financial income. Prior-year codes in this file are the current-year code
		/// with a 9 appended, so 41400 becomes 414009; this check and the next apply the same
		/// equation to the two years.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE INGRESOS FINANCIEROS EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([414009]) == ToInt([414309]) + ToInt([414909])", Codes = "414009, 414309, 414909", Orden = 41)]
		public object EvalCode_3_41()
		{
			// True only when 414009 exactly equals the sum of its two parts; there is no
			// tolerance.
			return ToInt(GetValue("414009")) == ToInt(GetValue("414309")) + ToInt(GetValue("414909"));
		}
		/// <summary>
		/// Current-year financial income, for example 41430 = 150 and 41490 = 50 require 41400 =
		/// 200.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE INGRESOS FINANCIEROS EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([41400]) == ToInt([41430]) + ToInt([41490])", Codes = "41400, 41430, 41490", Orden = 42)]
		public object EvalCode_3_42()
		{
			return ToInt(GetValue("41400")) == ToInt(GetValue("41430")) + ToInt(GetValue("41490"));
		}
		/// <summary>
		/// Prior-year financial result sums five cells. One of them, 414009, is itself the total
		/// checked by EvalCode_3_41, so a wrong value there can fail both checks.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([492009]) == ToInt([414009]) + ToInt([415009]) + ToInt([416009]) + ToInt([417009]) + ToInt([418009])", Codes = "492009, 414009, 415009, 416009, 417009, 418009", Orden = 43)]
		public object EvalCode_3_43()
		{
			return ToInt(GetValue("492009")) == ToInt(GetValue("414009")) + ToInt(GetValue("415009")) + ToInt(GetValue("416009")) + ToInt(GetValue("417009")) + ToInt(GetValue("418009"));
		}
		/// <summary>
		/// Current-year counterpart of EvalCode_3_43. It includes 41400, the total checked by
		/// EvalCode_3_42.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([49200]) == ToInt([41400]) + ToInt([41500]) + ToInt([41600]) + ToInt([41700]) + ToInt([41800])", Codes = "49200, 41400, 41500, 41600, 41700, 41800", Orden = 44)]
		public object EvalCode_3_44()
		{
			// The five parts are added with no subtraction, so costs among them are expected as
			// negative values.
			return ToInt(GetValue("49200")) == ToInt(GetValue("41400")) + ToInt(GetValue("41500")) + ToInt(GetValue("41600")) + ToInt(GetValue("41700")) + ToInt(GetValue("41800"));
		}
		/// <summary>
		/// Prior-year result before tax is the sum of two subtotals. 492009 is the total that
		/// EvalCode_3_43 checks.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE RESULTADO ANTES DE IMPUESTOS EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([493009]) == ToInt([491009]) + ToInt([492009])", Codes = "493009, 491009, 492009", Orden = 45)]
		public object EvalCode_3_45()
		{
			return ToInt(GetValue("493009")) == ToInt(GetValue("491009")) + ToInt(GetValue("492009"));
		}
		/// <summary>
		/// Current-year result before tax joins the totals of EvalCode_3_40 and EvalCode_3_44.
		/// Continuing the earlier example, 49100 = 1200 and 49200 = -200 require 49300 = 1000.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE RESULTADO ANTES DE IMPUESTOS EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([49300]) == ToInt([49100]) + ToInt([49200])", Codes = "49300, 49100, 49200", Orden = 46)]
		public object EvalCode_3_46()
		{
			// Because 49100 and 49200 are also totals in other checks, a single wrong part can
			// make this method and the check behind it return false together.
			return ToInt(GetValue("49300")) == ToInt(GetValue("49100")) + ToInt(GetValue("49200"));
		}
		/// <summary>
		/// Prior-year result for the year: 495009 must equal the result before tax (493009, checked
		/// by EvalCode_3_45) plus 419009.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR RESULTADO EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([495009]) == ToInt([493009]) + ToInt([419009])", Codes = "495009, 493009, 419009", Orden = 47)]
		public object EvalCode_3_47()
		{
			return ToInt(GetValue("495009")) == ToInt(GetValue("493009")) + ToInt(GetValue("419009"));
		}
		/// <summary>
		/// Current-year result for the year. With 49300 = 1000 and 41900 = -250, 49500 must be 750.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR RESULTADO DEL EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([49500]) == ToInt([49300]) + ToInt([41900])", Codes = "49500, 49300, 41900", Orden = 48)]
		public object EvalCode_3_48()
		{
			return ToInt(GetValue("49500")) == ToInt(GetValue("49300")) + ToInt(GetValue("41900"));
		}
		/// <summary>
		/// Links two statements: the prior-year result in 591009 must match 495009 exactly. No
		/// other terms are involved, so the value has to be carried over unchanged.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR DIFERENCIA ENTRE EL RESULTADO DEL EJERCICIO DE LA CUENTA DE PÉRDIDAS Y GANANCIAS Y EL DEL ESTADO DE INGRESOS Y GASTOS RECONOCIDOS DEL EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([591009]) == ToInt([495009])", Codes = "591009, 495009", Orden = 49)]
		public object EvalCode_3_49()
		{
			// A plain equality between two converted cells; any difference, even of one unit after
			// ToInt, makes this return false.
			return ToInt(GetValue("591009")) == ToInt(GetValue("495009"));
		}
		/// <summary>
		/// Current-year link between 59100 and 49500. In the running example, 59100 must also be
		/// 750.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR DIFERENCIA ENTRE EL RESULTADO DEL EJERCICIO DE LA CUENTA DE PÉRDIDAS Y GANANCIAS Y EL DEL ESTADO DE INGRESOS Y GASTOS RECONOCIDOS DEL EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([59100]) == ToInt([49500])", Codes = "59100, 49500", Orden = 50)]
		public object EvalCode_3_50()
		{
			return ToInt(GetValue("59100")) == ToInt(GetValue("49500"));
		}
		/// <summary>
		/// Prior-year total of the seven cells 500109 to 500709. The codes step by 100 before the
		/// trailing 9, matching the current-year cells 50010 to 50070 in the next check.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE EN EL PATRIMONIO NETO EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([592009]) == ToInt([500109]) + ToInt([500209]) + ToInt([500309]) + ToInt([500409]) + ToInt([500509]) + ToInt([500609]) + ToInt([500709])", Codes = "592009, 500109, 500209, 500309, 500409, 500509, 500609, 500709", Orden = 51)]
		public object EvalCode_3_51()
		{
			return ToInt(GetValue("592009")) == ToInt(GetValue("500109")) + ToInt(GetValue("500209")) + ToInt(GetValue("500309")) + ToInt(GetValue("500409")) + ToInt(GetValue("500509")) + ToInt(GetValue("500609")) + ToInt(GetValue("500709"));
		}
		/// <summary>
		/// Current-year counterpart of EvalCode_3_51, summing 50010 to 50070.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE EN EL PATRIMONIO NETO EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([59200]) == ToInt([50010]) + ToInt([50020]) + ToInt([50030]) + ToInt([50040]) + ToInt([50050]) + ToInt([50060]) + ToInt([50070])", Codes = "59200, 50010, 50020, 50030, 50040, 50050, 50060, 50070", Orden = 52)]
		public object EvalCode_3_52()
		{
			return ToInt(GetValue("59200")) == ToInt(GetValue("50010")) + ToInt(GetValue("50020")) + ToInt(GetValue("50030")) + ToInt(GetValue("50040")) + ToInt(GetValue("50050")) + ToInt(GetValue("50060")) + ToInt(GetValue("50070"));
		}
		/// <summary>
		/// Prior-year total of the six cells 500809 to 501309. This range continues where
		/// EvalCode_3_51's cells end.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([593009]) == ToInt([500809]) + ToInt([500909]) + ToInt([501009]) + ToInt([501109]) + ToInt([501209]) + ToInt([501309])", Codes = "593009, 500809, 500909, 501009, 501109, 501209, 501309", Orden = 53)]
		public object EvalCode_3_53()
		{
			return ToInt(GetValue("593009")) == ToInt(GetValue("500809")) + ToInt(GetValue("500909")) + ToInt(GetValue("501009")) + ToInt(GetValue("501109")) + ToInt(GetValue("501209")) + ToInt(GetValue("501309"));
		}
		/// <summary>
		/// Current-year counterpart of EvalCode_3_53, summing 50080 to 50130.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([59300]) == ToInt([50080]) + ToInt([50090]) + ToInt([50100]) + ToInt([50110]) + ToInt([50120]) + ToInt([50130])", Codes = "59300, 50080, 50090, 50100, 50110, 50120, 50130", Orden = 54)]
		public object EvalCode_3_54()
		{
			return ToInt(GetValue("59300")) == ToInt(GetValue("50080")) + ToInt(GetValue("50090")) + ToInt(GetValue("50100")) + ToInt(GetValue("50110")) + ToInt(GetValue("50120")) + ToInt(GetValue("50130"));
		}
		/// <summary>
		/// Prior-year grand total combines the three totals checked by EvalCode_3_49, EvalCode_3_51
		/// and EvalCode_3_53. The Descripcion text is identical to EvalCode_3_61's, so only the
		/// Orden tells the two failures apart.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([594009]) == ToInt([591009]) + ToInt([592009]) + ToInt([593009])", Codes = "594009, 591009, 592009, 593009", Orden = 55)]
		public object EvalCode_3_55()
		{
			return ToInt(GetValue("594009")) == ToInt(GetValue("591009")) + ToInt(GetValue("592009")) + ToInt(GetValue("593009"));
		}
		/// <summary>
		/// Current-year grand total. For example, 59100 = 750, 59200 = 100 and 59300 = -40 require
		/// 59400 = 810.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([59400]) == ToInt([59100]) + ToInt([59200]) + ToInt([59300])", Codes = "59400, 59100, 59200, 59300", Orden = 56)]
		public object EvalCode_3_56()
		{
			// Each of the three parts is itself the total of an earlier check, so this is the last
			// link in a chain that starts at EvalCode_3_40.
			return ToInt(GetValue("59400")) == ToInt(GetValue("59100")) + ToInt(GetValue("59200")) + ToInt(GetValue("59300"));
		}
		/// <summary>
		/// Equity-movement rows use six-digit codes made of a three-digit row (511), a two-digit
		/// column from 01 to 12, and the trailing 9. Column 13 must equal the sum of columns 01 to
		/// 12.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO N-2.", Tipo = 3, Cuadro = "", Condicion = "ToInt([511139]) == ToInt([511019]) + ToInt([511029]) + ToInt([511039]) + ToInt([511049]) + ToInt([511059]) + ToInt([511069]) + ToInt([511079]) + ToInt([511089]) + ToInt([511099]) + ToInt([511109]) + ToInt([511119]) + ToInt([511129])", Codes = "511139, 511019, 511029, 511039, 511049, 511059, 511069, 511079, 511089, 511099, 511109, 511119, 511129", Orden = 57)]
		public object EvalCode_3_57()
		{
			// Twelve parts added left to right. For example, 511019 = 1000, 511029 = 300 and the
			// rest zero require 511139 = 1300.
			return ToInt(GetValue("511139")) == ToInt(GetValue("511019")) + ToInt(GetValue("511029")) + ToInt(GetValue("511039")) + ToInt(GetValue("511049")) + ToInt(GetValue("511059")) + ToInt(GetValue("511069")) + ToInt(GetValue("511079")) + ToInt(GetValue("511089")) + ToInt(GetValue("511099")) + ToInt(GetValue("511109")) + ToInt(GetValue("511119")) + ToInt(GetValue("511129"));
		}
		/// <summary>
		/// Same row-total rule applied to row 512: column 13 against columns 01 to 12.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIOS DE CRITERIO DEL EJERCICIO N-2 Y ANTERIORES.", Tipo = 3, Cuadro = "", Condicion = "ToInt([512139]) == ToInt([512019]) + ToInt([512029]) + ToInt([512039]) + ToInt([512049]) + ToInt([512059]) + ToInt([512069]) + ToInt([512079]) + ToInt([512089]) + ToInt([512099]) + ToInt([512109]) + ToInt([512119]) + ToInt([512129])", Codes = "512139, 512019, 512029, 512039, 512049, 512059, 512069, 512079, 512089, 512099, 512109, 512119, 512129", Orden = 58)]
		public object EvalCode_3_58()
		{
			// Only the row prefix differs from EvalCode_3_57's expression; the column order and
			// the trailing 9 are the same.
			return ToInt(GetValue("512139")) == ToInt(GetValue("512019")) + ToInt(GetValue("512029")) + ToInt(GetValue("512039")) + ToInt(GetValue("512049")) + ToInt(GetValue("512059")) + ToInt(GetValue("512069")) + ToInt(GetValue("512079")) + ToInt(GetValue("512089")) + ToInt(GetValue("512099")) + ToInt(GetValue("512109")) + ToInt(GetValue("512119")) + ToInt(GetValue("512129"));
		}
		/// <summary>
		/// Row 513, with the same column layout and the same test as the two checks above.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL AJUSTES POR ERRORES DEL EJERCICIO N-2 Y ANTERIORES.", Tipo = 3, Cuadro = "", Condicion = "ToInt([513139]) == ToInt([513019]) + ToInt([513029]) + ToInt([513039]) + ToInt([513049]) + ToInt([513059]) + ToInt([513069]) + ToInt([513079]) + ToInt([513089]) + ToInt([513099]) + ToInt([513109]) + ToInt([513119]) + ToInt([513129])", Codes = "513139, 513019, 513029, 513039, 513049, 513059, 513069, 513079, 513089, 513099, 513109, 513119, 513129", Orden = 59)]
		public object EvalCode_3_59()
		{
			return ToInt(GetValue("513139")) == ToInt(GetValue("513019")) + ToInt(GetValue("513029")) + ToInt(GetValue("513039")) + ToInt(GetValue("513049")) + ToInt(GetValue("513059")) + ToInt(GetValue("513069")) + ToInt(GetValue("513079")) + ToInt(GetValue("513089")) + ToInt(GetValue("513099")) + ToInt(GetValue("513109")) + ToInt(GetValue("513119")) + ToInt(GetValue("513129"));
		}
		/// <summary>
		/// Row 514: its column 13 (514139) must equal the sum of columns 01 to 12.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([514139]) == ToInt([514019]) + ToInt([514029]) + ToInt([514039]) + ToInt([514049]) + ToInt([514059]) + ToInt([514069]) + ToInt([514079]) + ToInt([514089]) + ToInt([514099]) + ToInt([514109]) + ToInt([514119]) + ToInt([514129])", Codes = "514139, 514019, 514029, 514039, 514049, 514059, 514069, 514079, 514089, 514099, 514109, 514119, 514129", Orden = 60)]
		public object EvalCode_3_60()
		{
			return ToInt(GetValue("514139")) == ToInt(GetValue("514019")) + ToInt(GetValue("514029")) + ToInt(GetValue("514039")) + ToInt(GetValue("514049")) + ToInt(GetValue("514059")) + ToInt(GetValue("514069")) + ToInt(GetValue("514079")) + ToInt(GetValue("514089")) + ToInt(GetValue("514099")) + ToInt(GetValue("514109")) + ToInt(GetValue("514119")) + ToInt(GetValue("514129"));
		}
		/// <summary>
		/// Row 515. Its Descripcion is word for word the one on EvalCode_3_55, although the cells
		/// differ.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([515139]) == ToInt([515019]) + ToInt([515029]) + ToInt([515039]) + ToInt([515049]) + ToInt([515059]) + ToInt([515069]) + ToInt([515079]) + ToInt([515089]) + ToInt([515099]) + ToInt([515109]) + ToInt([515119]) + ToInt([515129])", Codes = "515139, 515019, 515029, 515039, 515049, 515059, 515069, 515079, 515089, 515099, 515109, 515119, 515129", Orden = 61)]
		public object EvalCode_3_61()
		{
			return ToInt(GetValue("515139")) == ToInt(GetValue("515019")) + ToInt(GetValue("515029")) + ToInt(GetValue("515039")) + ToInt(GetValue("515049")) + ToInt(GetValue("515059")) + ToInt(GetValue("515069")) + ToInt(GetValue("515079")) + ToInt(GetValue("515089")) + ToInt(GetValue("515099")) + ToInt(GetValue("515109")) + ToInt(GetValue("515119")) + ToInt(GetValue("515129"));
		}
		/// <summary>
		/// Row 516, following the same twelve-column pattern.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([516139]) == ToInt([516019]) + ToInt([516029]) + ToInt([516039]) + ToInt([516049]) + ToInt([516059]) + ToInt([516069]) + ToInt([516079]) + ToInt([516089]) + ToInt([516099]) + ToInt([516109]) + ToInt([516119]) + ToInt([516129])", Codes = "516139, 516019, 516029, 516039, 516049, 516059, 516069, 516079, 516089, 516099, 516109, 516119, 516129", Orden = 62)]
		public object EvalCode_3_62()
		{
			return ToInt(GetValue("516139")) == ToInt(GetValue("516019")) + ToInt(GetValue("516029")) + ToInt(GetValue("516039")) + ToInt(GetValue("516049")) + ToInt(GetValue("516059")) + ToInt(GetValue("516069")) + ToInt(GetValue("516079")) + ToInt(GetValue("516089")) + ToInt(GetValue("516099")) + ToInt(GetValue("516109")) + ToInt(GetValue("516119")) + ToInt(GetValue("516129"));
		}
		/// <summary>
		/// Row 517, following the same twelve-column pattern.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL AUMENTOS DE CAPITAL EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([517139]) == ToInt([517019]) + ToInt([517029]) + ToInt([517039]) + ToInt([517049]) + ToInt([517059]) + ToInt([517069]) + ToInt([517079]) + ToInt([517089]) + ToInt([517099]) + ToInt([517109]) + ToInt([517119]) + ToInt([517129])", Codes = "517139, 517019, 517029, 517039, 517049, 517059, 517069, 517079, 517089, 517099, 517109, 517119, 517129", Orden = 63)]
		public object EvalCode_3_63()
		{
			return ToInt(GetValue("517139")) == ToInt(GetValue("517019")) + ToInt(GetValue("517029")) + ToInt(GetValue("517039")) + ToInt(GetValue("517049")) + ToInt(GetValue("517059")) + ToInt(GetValue("517069")) + ToInt(GetValue("517079")) + ToInt(GetValue("517089")) + ToInt(GetValue("517099")) + ToInt(GetValue("517109")) + ToInt(GetValue("517119")) + ToInt(GetValue("517129"));
		}
		/// <summary>
		/// Row 518. Its method name and Orden are both 68, so names here follow the Orden value and
		/// not the position in the file.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL EJERCICIO ANTERIOR REDUCCIONES DE CAPITAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([518139]) == ToInt([518019]) + ToInt([518029]) + ToInt([518039]) + ToInt([518049]) + ToInt([518059]) + ToInt([518069]) + ToInt([518079]) + ToInt([518089]) + ToInt([518099]) + ToInt([518109]) + ToInt([518119]) + ToInt([518129])", Codes = "518139, 518019, 518029, 518039, 518049, 518059, 518069, 518079, 518089, 518099, 518109, 518119, 518129", Orden = 68)]
		public object EvalCode_3_68()
		{
			// As in every row check, the twelve columns are added in ascending order and compared
			// with column 13.
			return ToInt(GetValue("518139")) == ToInt(GetValue("518019")) + ToInt(GetValue("518029")) + ToInt(GetValue("518039")) + ToInt(GetValue("518049")) + ToInt(GetValue("518059")) + ToInt(GetValue("518069")) + ToInt(GetValue("518079")) + ToInt(GetValue("518089")) + ToInt(GetValue("518099")) + ToInt(GetValue("518109")) + ToInt(GetValue("518119")) + ToInt(GetValue("518129"));
		}
		/// <summary>
		/// Row 526 comes before row 524 both in the file and in Orden, so Orden does not follow the
		/// row number.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL OTRAS OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([526139]) == ToInt([526019]) + ToInt([526029]) + ToInt([526039]) + ToInt([526049]) + ToInt([526059]) + ToInt([526069]) + ToInt([526079]) + ToInt([526089]) + ToInt([526099]) + ToInt([526109]) + ToInt([526119]) + ToInt([526129])", Codes = "526139, 526019, 526029, 526039, 526049, 526059, 526069, 526079, 526089, 526099, 526109, 526119, 526129", Orden = 69)]
		public object EvalCode_3_69()
		{
			return ToInt(GetValue("526139")) == ToInt(GetValue("526019")) + ToInt(GetValue("526029")) + ToInt(GetValue("526039")) + ToInt(GetValue("526049")) + ToInt(GetValue("526059")) + ToInt(GetValue("526069")) + ToInt(GetValue("526079")) + ToInt(GetValue("526089")) + ToInt(GetValue("526099")) + ToInt(GetValue("526109")) + ToInt(GetValue("526119")) + ToInt(GetValue("526129"));
		}
		/// <summary>
		/// Row 524: its column 13 (524139) must equal the sum of columns 01 to 12.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL OTRAS VARIACIONES DE PATRIMONIO NETO EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([524139]) == ToInt([524019]) + ToInt([524029]) + ToInt([524039]) + ToInt([524049]) + ToInt([524059]) + ToInt([524069]) + ToInt([524079]) + ToInt([524089]) + ToInt([524099]) + ToInt([524109]) + ToInt([524119]) + ToInt([524129])", Codes = "524139, 524019, 524029, 524039, 524049, 524059, 524069, 524079, 524089, 524099, 524109, 524119, 524129", Orden = 70)]
		public object EvalCode_3_70()
		{
			return ToInt(GetValue("524139")) == ToInt(GetValue("524019")) + ToInt(GetValue("524029")) + ToInt(GetValue("524039")) + ToInt(GetValue("524049")) + ToInt(GetValue("524059")) + ToInt(GetValue("524069")) + ToInt(GetValue("524079")) + ToInt(GetValue("524089")) + ToInt(GetValue("524099")) + ToInt(GetValue("524109")) + ToInt(GetValue("524119")) + ToInt(GetValue("524129"));
		}
		/// <summary>
		/// The five-digit form drops the trailing 9: row 511, columns 01 to 12, total in column 13.
		/// It checks the same row as EvalCode_3_57 for the other year code. For example, 51101 =
		/// 1000, 51102 = 300 and the rest zero require 51113 = 1300.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([51113]) == ToInt([51101]) + ToInt([51102]) + ToInt([51103]) + ToInt([51104]) + ToInt([51105]) + ToInt([51106]) + ToInt([51107]) + ToInt([51108]) + ToInt([51109]) + ToInt([51110]) + ToInt([51111]) + ToInt([51112])", Codes = "51113, 51101, 51102, 51103, 51104, 51105, 51106, 51107, 51108, 51109, 51110, 51111, 51112", Orden = 71)]
		public object EvalCode_3_71()
		{
			// The result depends only on ToInt of each named cell, so a cell GetValue returns
			// nothing for still enters the sum in whatever form ToInt gives it.
			return ToInt(GetValue("51113")) == ToInt(GetValue("51101")) + ToInt(GetValue("51102")) + ToInt(GetValue("51103")) + ToInt(GetValue("51104")) + ToInt(GetValue("51105")) + ToInt(GetValue("51106")) + ToInt(GetValue("51107")) + ToInt(GetValue("51108")) + ToInt(GetValue("51109")) + ToInt(GetValue("51110")) + ToInt(GetValue("51111")) + ToInt(GetValue("51112"));
		}
		/// <summary>
		/// Row 512 in five-digit form, the counterpart of EvalCode_3_58.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIOS DE CRITERIO DEL EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([51213]) == ToInt([51201]) + ToInt([51202]) + ToInt([51203]) + ToInt([51204]) + ToInt([51205]) + ToInt([51206]) + ToInt([51207]) + ToInt([51208]) + ToInt([51209]) + ToInt([51210]) + ToInt([51211]) + ToInt([51212])", Codes = "51213, 51201, 51202, 51203, 51204, 51205, 51206, 51207, 51208, 51209, 51210, 51211, 51212", Orden = 72)]
		public object EvalCode_3_72()
		{
			return ToInt(GetValue("51213")) == ToInt(GetValue("51201")) + ToInt(GetValue("51202")) + ToInt(GetValue("51203")) + ToInt(GetValue("51204")) + ToInt(GetValue("51205")) + ToInt(GetValue("51206")) + ToInt(GetValue("51207")) + ToInt(GetValue("51208")) + ToInt(GetValue("51209")) + ToInt(GetValue("51210")) + ToInt(GetValue("51211")) + ToInt(GetValue("51212"));
		}
		/// <summary>
		/// Row 513 in five-digit form, the counterpart of EvalCode_3_59.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL AJUSTES POR ERRORES DEL EJERCICIO ANTERIOR.", Tipo = 3, Cuadro = "", Condicion = "ToInt([51313]) == ToInt([51301]) + ToInt([51302]) + ToInt([51303]) + ToInt([51304]) + ToInt([51305]) + ToInt([51306]) + ToInt([51307]) + ToInt([51308]) + ToInt([51309]) + ToInt([51310]) + ToInt([51311]) + ToInt([51312])", Codes = "51313, 51301, 51302, 51303, 51304, 51305, 51306, 51307, 51308, 51309, 51310, 51311, 51312", Orden = 73)]
		public object EvalCode_3_73()
		{
			return ToInt(GetValue("51313")) == ToInt(GetValue("51301")) + ToInt(GetValue("51302")) + ToInt(GetValue("51303")) + ToInt(GetValue("51304")) + ToInt(GetValue("51305")) + ToInt(GetValue("51306")) + ToInt(GetValue("51307")) + ToInt(GetValue("51308")) + ToInt(GetValue("51309")) + ToInt(GetValue("51310")) + ToInt(GetValue("51311")) + ToInt(GetValue("51312"));
		}
		/// <summary>
		/// Row 514 in five-digit form, the counterpart of EvalCode_3_60.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([51413]) == ToInt([51401]) + ToInt([51402]) + ToInt([51403]) + ToInt([51404]) + ToInt([51405]) + ToInt([51406]) + ToInt([51407]) + ToInt([51408]) + ToInt([51409]) + ToInt([51410]) + ToInt([51411]) + ToInt([51412])", Codes = "51413, 51401, 51402, 51403, 51404, 51405, 51406, 51407, 51408, 51409, 51410, 51411, 51412", Orden = 74)]
		public object EvalCode_3_74()
		{
			return ToInt(GetValue("51413")) == ToInt(GetValue("51401")) + ToInt(GetValue("51402")) + ToInt(GetValue("51403")) + ToInt(GetValue("51404")) + ToInt(GetValue("51405")) + ToInt(GetValue("51406")) + ToInt(GetValue("51407")) + ToInt(GetValue("51408")) + ToInt(GetValue("51409")) + ToInt(GetValue("51410")) + ToInt(GetValue("51411")) + ToInt(GetValue("51412"));
		}
		/// <summary>
		/// Row 515 in five-digit form, the counterpart of EvalCode_3_61.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([51513]) == ToInt([51501]) + ToInt([51502]) + ToInt([51503]) + ToInt([51504]) + ToInt([51505]) + ToInt([51506]) + ToInt([51507]) + ToInt([51508]) + ToInt([51509]) + ToInt([51510]) + ToInt([51511]) + ToInt([51512])", Codes = "51513, 51501, 51502, 51503, 51504, 51505, 51506, 51507, 51508, 51509, 51510, 51511, 51512", Orden = 75)]
		public object EvalCode_3_75()
		{
			return ToInt(GetValue("51513")) == ToInt(GetValue("51501")) + ToInt(GetValue("51502")) + ToInt(GetValue("51503")) + ToInt(GetValue("51504")) + ToInt(GetValue("51505")) + ToInt(GetValue("51506")) + ToInt(GetValue("51507")) + ToInt(GetValue("51508")) + ToInt(GetValue("51509")) + ToInt(GetValue("51510")) + ToInt(GetValue("51511")) + ToInt(GetValue("51512"));
		}
		/// <summary>
		/// Row 516 in five-digit form, the counterpart of EvalCode_3_62. It is the last check in
		/// this part of the class.
		/// </summary>
		[ErrorBOE(Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.", Tipo = 3, Cuadro = "", Condicion = "ToInt([51613]) == ToInt([51601]) + ToInt([51602]) + ToInt([51603]) + ToInt([51604]) + ToInt([51605]) + ToInt([51606]) + ToInt([51607]) + ToInt([51608]) + ToInt([51609]) + ToInt([51610]) + ToInt([51611]) + ToInt([51612])", Codes = "51613, 51601, 51602, 51603, 51604, 51605, 51606, 51607, 51608, 51609, 51610, 51611, 51612", Orden = 76)]
		public object EvalCode_3_76()
		{
			// True only when 51613 equals the twelve-column sum. Adding a column to the row means
			// changing this expression, the Condicion and the Codes list together.
			return ToInt(GetValue("51613")) == ToInt(GetValue("51601")) + ToInt(GetValue("51602")) + ToInt(GetValue("51603")) + ToInt(GetValue("51604")) + ToInt(GetValue("51605")) + ToInt(GetValue("51606")) + ToInt(GetValue("51607")) + ToInt(GetValue("51608")) + ToInt(GetValue("51609")) + ToInt(GetValue("51610")) + ToInt(GetValue("51611")) + ToInt(GetValue("51612"));
		}
		#endregion CSharp Expressions
	}
}
