/*
 * Runs balance checks for table 6. Each method reads numeric codes through GetValue, converts each
 * with ToInt, and returns whether one code equals the sum of the others. There are four families
 * by code prefix: prior-year closing rows (511xx against five sub-rows ending in 9), adjusted
 * opening rows (514xx as 511xx + 512xx + 513xx), current-year closing rows (525xx from 514xx plus
 * four movement rows) and income-and-expense rows (530xx as 527xx + 529xx). The families share
 * codes, so one wrong value can fail several checks. No method calls another or keeps state of its
 * own.
 */
using Sage.XBRL;

namespace Sage.XBRL.Expressions
{
	public partial class CSharpBOE : ICSharpBOE
	{
		
		#region Cuadro 6

		/// <summary>
		/// Every check in this region carries an ErrorBOE attribute with Tipo 6 and an empty
		/// Cuadro. Orden runs from 94 to 138 without gaps. Condicion repeats the method body with
		/// the codes in brackets, and Codes lists the same codes in the order they appear there. A
		/// body changed without changing Condicion and Codes leaves the attribute describing a
		/// different test.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=94, Cuadro="", Condicion="ToInt([51105]) == ToInt([514059]) + ToInt([528059]) + ToInt([530059]) + ToInt([516059]) + ToInt([524059])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51105, 514059, 528059, 530059, 516059, 524059")]
		public  object EvalCode_6_94()
		{
			// The target 51105 is on the left. The five sub-rows take the prefixes 514, 528, 530,
			// 516 and 524, then the column digits 05 and a trailing 9. Example: 514059=100,
			// 528059=-20, 530059=5, 516059=0 and 524059=15 add up to 100, so the method returns
			// true only if 51105 is also 100.
			return ToInt(GetValue("51105")) == ToInt(GetValue("514059")) + ToInt(GetValue("528059")) + ToInt(GetValue("530059")) + ToInt(GetValue("516059")) + ToInt(GetValue("524059"));
		}

		/// <summary>
		/// This is the same five-prefix sum as EvalCode_6_94, moved to column 06. The last number
		/// in each method name is its Orden value, not the column digits.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=95, Cuadro="", Condicion="ToInt([51106]) == ToInt([514069]) + ToInt([528069]) + ToInt([530069]) + ToInt([516069]) + ToInt([524069])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51106, 514069, 528069, 530069, 516069, 524069")]
		public  object EvalCode_6_95()
		{
			return ToInt(GetValue("51106")) == ToInt(GetValue("514069")) + ToInt(GetValue("528069")) + ToInt(GetValue("530069")) + ToInt(GetValue("516069")) + ToInt(GetValue("524069"));
		}

		[ErrorBOE(Tipo=6, Orden=96, Cuadro="", Condicion="ToInt([51107]) == ToInt([514079]) + ToInt([528079]) + ToInt([530079]) + ToInt([516079]) + ToInt([524079])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51107, 514079, 528079, 530079, 516079, 524079")]
		public  object EvalCode_6_96()
		{
			return ToInt(GetValue("51107")) == ToInt(GetValue("514079")) + ToInt(GetValue("528079")) + ToInt(GetValue("530079")) + ToInt(GetValue("516079")) + ToInt(GetValue("524079"));
		}

		/// <summary>
		/// 51108 is balanced here against its sub-rows. EvalCode_6_109 also uses it as an addend
		/// for the adjusted opening value 51408.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=97, Cuadro="", Condicion="ToInt([51108]) == ToInt([514089]) + ToInt([528089]) + ToInt([530089]) + ToInt([516089]) + ToInt([524089])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51108, 514089, 528089, 530089, 516089, 524089")]
		public  object EvalCode_6_97()
		{
			return ToInt(GetValue("51108")) == ToInt(GetValue("514089")) + ToInt(GetValue("528089")) + ToInt(GetValue("530089")) + ToInt(GetValue("516089")) + ToInt(GetValue("524089"));
		}

		/// <summary>
		/// Column 09 is the last single-digit column. The next check jumps to column 11, and no
		/// method in this region reads a column 10 code.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=98, Cuadro="", Condicion="ToInt([51109]) == ToInt([514099]) + ToInt([528099]) + ToInt([530099]) + ToInt([516099]) + ToInt([524099])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51109, 514099, 528099, 530099, 516099, 524099")]
		public  object EvalCode_6_98()
		{
			return ToInt(GetValue("51109")) == ToInt(GetValue("514099")) + ToInt(GetValue("528099")) + ToInt(GetValue("530099")) + ToInt(GetValue("516099")) + ToInt(GetValue("524099"));
		}

		/// <summary>
		/// The addend 530119 is itself the target of EvalCode_6_135, which requires it to equal
		/// 527119 + 529119.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=99, Cuadro="", Condicion="ToInt([51111]) == ToInt([514119]) + ToInt([528119]) + ToInt([530119]) + ToInt([516119]) + ToInt([524119])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES EN PATRIMONIO NETO.", Codes = "51111, 514119, 528119, 530119, 516119, 524119")]
		public  object EvalCode_6_99()
		{
			return ToInt(GetValue("51111")) == ToInt(GetValue("514119")) + ToInt(GetValue("528119")) + ToInt(GetValue("530119")) + ToInt(GetValue("516119")) + ToInt(GetValue("524119"));
		}

		[ErrorBOE(Tipo=6, Orden=100, Cuadro="", Condicion="ToInt([51112]) == ToInt([514129]) + ToInt([528129]) + ToInt([530129]) + ToInt([516129]) + ToInt([524129])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51112, 514129, 528129, 530129, 516129, 524129")]
		public  object EvalCode_6_100()
		{
			return ToInt(GetValue("51112")) == ToInt(GetValue("514129")) + ToInt(GetValue("528129")) + ToInt(GetValue("530129")) + ToInt(GetValue("516129")) + ToInt(GetValue("524129"));
		}

		/// <summary>
		/// Column 13 is the one each Descripcion calls TOTAL. This check balances that stored total
		/// against the stored total of each sub-row. Nothing in this region sums columns 01 to 12
		/// into column 13, so totals and per-column values are tested separately.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=101, Cuadro="", Condicion="ToInt([51113]) == ToInt([514139]) + ToInt([528139]) + ToInt([530139]) + ToInt([516139]) + ToInt([524139])", Descripcion="ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.", Codes = "51113, 514139, 528139, 530139, 516139, 524139")]
		public  object EvalCode_6_101()
		{
			return ToInt(GetValue("51113")) == ToInt(GetValue("514139")) + ToInt(GetValue("528139")) + ToInt(GetValue("530139")) + ToInt(GetValue("516139")) + ToInt(GetValue("524139"));
		}

		/// <summary>
		/// This starts the second family. The adjusted opening value 514xx must equal 511xx + 512xx
		/// + 513xx in the same two-digit column, using five-digit codes with no trailing 9.
		/// Example: 51101=5000, 51201=0 and 51301=-200 require 51401=4800.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=102, Cuadro="", Condicion="ToInt([51401]) == ToInt([51101]) + ToInt([51201]) + ToInt([51301])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51401, 51101, 51201, 51301")]
		public  object EvalCode_6_102()
		{
			// Columns 01 to 04 of the 511 row only appear as addends. The region checks the 511
			// row against its sub-rows only for columns 05 to 13, in EvalCode_6_94 to
			// EvalCode_6_101.
			return ToInt(GetValue("51401")) == ToInt(GetValue("51101")) + ToInt(GetValue("51201")) + ToInt(GetValue("51301"));
		}

		[ErrorBOE(Tipo=6, Orden=103, Cuadro="", Condicion="ToInt([51402]) == ToInt([51102]) + ToInt([51202]) + ToInt([51302])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51402, 51102, 51202, 51302")]
		public  object EvalCode_6_103()
		{
			return ToInt(GetValue("51402")) == ToInt(GetValue("51102")) + ToInt(GetValue("51202")) + ToInt(GetValue("51302"));
		}

		[ErrorBOE(Tipo=6, Orden=104, Cuadro="", Condicion="ToInt([51403]) == ToInt([51103]) + ToInt([51203]) + ToInt([51303])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51403, 51103, 51203, 51303")]
		public  object EvalCode_6_104()
		{
			return ToInt(GetValue("51403")) == ToInt(GetValue("51103")) + ToInt(GetValue("51203")) + ToInt(GetValue("51303"));
		}

		[ErrorBOE(Tipo=6, Orden=105, Cuadro="", Condicion="ToInt([51404]) == ToInt([51104]) + ToInt([51204]) + ToInt([51304])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes = "51404, 51104, 51204, 51304")]
		public  object EvalCode_6_105()
		{
			return ToInt(GetValue("51404")) == ToInt(GetValue("51104")) + ToInt(GetValue("51204")) + ToInt(GetValue("51304"));
		}

		/// <summary>
		/// 51105, which EvalCode_6_94 checks, is an addend here. A wrong prior-year value can
		/// therefore fail both checks.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=106, Cuadro="", Condicion="ToInt([51405]) == ToInt([51105]) + ToInt([51205]) + ToInt([51305])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51405, 51105, 51205, 51305")]
		public  object EvalCode_6_106()
		{
			return ToInt(GetValue("51405")) == ToInt(GetValue("51105")) + ToInt(GetValue("51205")) + ToInt(GetValue("51305"));
		}

		[ErrorBOE(Tipo=6, Orden=107, Cuadro="", Condicion="ToInt([51406]) == ToInt([51106]) + ToInt([51206]) + ToInt([51306])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51406, 51106, 51206, 51306")]
		public  object EvalCode_6_107()
		{
			// Column 06 chains the same way: 51106 from EvalCode_6_95 feeds 51406, which
			// EvalCode_6_119 then uses for 52506.
			return ToInt(GetValue("51406")) == ToInt(GetValue("51106")) + ToInt(GetValue("51206")) + ToInt(GetValue("51306"));
		}

		[ErrorBOE(Tipo=6, Orden=108, Cuadro="", Condicion="ToInt([51407]) == ToInt([51107]) + ToInt([51207]) + ToInt([51307])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51407, 51107, 51207, 51307")]
		public  object EvalCode_6_108()
		{
			return ToInt(GetValue("51407")) == ToInt(GetValue("51107")) + ToInt(GetValue("51207")) + ToInt(GetValue("51307"));
		}

		[ErrorBOE(Tipo=6, Orden=109, Cuadro="", Condicion="ToInt([51408]) == ToInt([51108]) + ToInt([51208]) + ToInt([51308])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51408, 51108, 51208, 51308")]
		public  object EvalCode_6_109()
		{
			return ToInt(GetValue("51408")) == ToInt(GetValue("51108")) + ToInt(GetValue("51208")) + ToInt(GetValue("51308"));
		}

		[ErrorBOE(Tipo=6, Orden=110, Cuadro="", Condicion="ToInt([51409]) == ToInt([51109]) + ToInt([51209]) + ToInt([51309])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51409, 51109, 51209, 51309")]
		public  object EvalCode_6_110()
		{
			// The check only adds, so signs carry through. For example, 51109=-300 with 51209=0
			// and 51309=0 requires 51409=-300.
			return ToInt(GetValue("51409")) == ToInt(GetValue("51109")) + ToInt(GetValue("51209")) + ToInt(GetValue("51309"));
		}

		[ErrorBOE(Tipo=6, Orden=111, Cuadro="", Condicion="ToInt([51411]) == ToInt([51111]) + ToInt([51211]) + ToInt([51311])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIO DE VALOR.", Codes = "51411, 51111, 51211, 51311")]
		public  object EvalCode_6_111()
		{
			return ToInt(GetValue("51411")) == ToInt(GetValue("51111")) + ToInt(GetValue("51211")) + ToInt(GetValue("51311"));
		}

		[ErrorBOE(Tipo=6, Orden=112, Cuadro="", Condicion="ToInt([51412]) == ToInt([51112]) + ToInt([51212]) + ToInt([51312])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51412, 51112, 51212, 51312")]
		public  object EvalCode_6_112()
		{
			return ToInt(GetValue("51412")) == ToInt(GetValue("51112")) + ToInt(GetValue("51212")) + ToInt(GetValue("51312"));
		}

		/// <summary>
		/// The total 51413 is compared with the stored totals 51113, 51213 and 51313. It is not
		/// rebuilt from the per-column checks above, so it can fail even when every column passes.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=113, Cuadro="", Condicion="ToInt([51413]) == ToInt([51113]) + ToInt([51213]) + ToInt([51313])", Descripcion="ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES TOTALES.", Codes = "51413, 51113, 51213, 51313")]
		public  object EvalCode_6_113()
		{
			return ToInt(GetValue("51413")) == ToInt(GetValue("51113")) + ToInt(GetValue("51213")) + ToInt(GetValue("51313"));
		}

		/// <summary>
		/// This starts the third family. The current-year closing value 525xx equals the adjusted
		/// opening value 514xx plus four rows with prefixes 528, 530, 516 and 524, the same
		/// prefixes the first family uses with a trailing 9. Example: 51401=4800, 52801=0,
		/// 53001=300, 51601=1000 and 52401=0 require 52501=6100.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=114, Cuadro="", Condicion="ToInt([52501]) == ToInt([51401]) + ToInt([52801]) + ToInt([53001]) + ToInt([51601]) + ToInt([52401])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "52501, 51401, 52801, 53001, 51601, 52401")]
		public  object EvalCode_6_114()
		{
			// 51401 is the adjusted opening value checked in EvalCode_6_102. The column 01 value
			// therefore chains from the 511 row through 514 to 525.
			return ToInt(GetValue("52501")) == ToInt(GetValue("51401")) + ToInt(GetValue("52801")) + ToInt(GetValue("53001")) + ToInt(GetValue("51601")) + ToInt(GetValue("52401"));
		}

		[ErrorBOE(Tipo=6, Orden=115, Cuadro="", Condicion="ToInt([52502]) == ToInt([51402]) + ToInt([52802]) + ToInt([53002]) + ToInt([51602]) + ToInt([52402])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "52502, 51402, 52802, 53002, 51602, 52402")]
		public  object EvalCode_6_115()
		{
			return ToInt(GetValue("52502")) == ToInt(GetValue("51402")) + ToInt(GetValue("52802")) + ToInt(GetValue("53002")) + ToInt(GetValue("51602")) + ToInt(GetValue("52402"));
		}

		[ErrorBOE(Tipo=6, Orden=116, Cuadro="", Condicion="ToInt([52503]) == ToInt([51403]) + ToInt([52803]) + ToInt([53003]) + ToInt([51603]) + ToInt([52403])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "52503, 51403, 52803, 53003, 51603, 52403")]
		public  object EvalCode_6_116()
		{
			// Each addend ends in the same column digits as its target, here 03. The codes are
			// plain strings, so a mistyped digit would compare rows across columns without any
			// compile-time error.
			return ToInt(GetValue("52503")) == ToInt(GetValue("51403")) + ToInt(GetValue("52803")) + ToInt(GetValue("53003")) + ToInt(GetValue("51603")) + ToInt(GetValue("52403"));
		}

		[ErrorBOE(Tipo=6, Orden=117, Cuadro="", Condicion="ToInt([52504]) == ToInt([51404]) + ToInt([52804]) + ToInt([53004]) + ToInt([51604]) + ToInt([52404])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes = "52504, 51404, 52804, 53004, 51604, 52404")]
		public  object EvalCode_6_117()
		{
			return ToInt(GetValue("52504")) == ToInt(GetValue("51404")) + ToInt(GetValue("52804")) + ToInt(GetValue("53004")) + ToInt(GetValue("51604")) + ToInt(GetValue("52404"));
		}

		[ErrorBOE(Tipo=6, Orden=118, Cuadro="", Condicion="ToInt([52505]) == ToInt([51405]) + ToInt([52805]) + ToInt([53005]) + ToInt([51605]) + ToInt([52405])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "52505, 51405, 52805, 53005, 51605, 52405")]
		public  object EvalCode_6_118()
		{
			// The prefix order in the sum (514, 528, 530, 516, 524) matches both the Condicion
			// text and the Codes list. Keeping that order makes the attribute easy to compare with
			// the body.
			return ToInt(GetValue("52505")) == ToInt(GetValue("51405")) + ToInt(GetValue("52805")) + ToInt(GetValue("53005")) + ToInt(GetValue("51605")) + ToInt(GetValue("52405"));
		}

		[ErrorBOE(Tipo=6, Orden=119, Cuadro="", Condicion="ToInt([52506]) == ToInt([51406]) + ToInt([52806]) + ToInt([53006]) + ToInt([51606]) + ToInt([52406])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "52506, 51406, 52806, 53006, 51606, 52406")]
		public  object EvalCode_6_119()
		{
			return ToInt(GetValue("52506")) == ToInt(GetValue("51406")) + ToInt(GetValue("52806")) + ToInt(GetValue("53006")) + ToInt(GetValue("51606")) + ToInt(GetValue("52406"));
		}

		[ErrorBOE(Tipo=6, Orden=120, Cuadro="", Condicion="ToInt([52507]) == ToInt([51407]) + ToInt([52807]) + ToInt([53007]) + ToInt([51607]) + ToInt([52407])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "52507, 51407, 52807, 53007, 51607, 52407")]
		public  object EvalCode_6_120()
		{
			return ToInt(GetValue("52507")) == ToInt(GetValue("51407")) + ToInt(GetValue("52807")) + ToInt(GetValue("53007")) + ToInt(GetValue("51607")) + ToInt(GetValue("52407"));
		}

		[ErrorBOE(Tipo=6, Orden=121, Cuadro="", Condicion="ToInt([52508]) == ToInt([51408]) + ToInt([52808]) + ToInt([53008]) + ToInt([51608]) + ToInt([52408])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "52508, 51408, 52808, 53008, 51608, 52408")]
		public  object EvalCode_6_121()
		{
			return ToInt(GetValue("52508")) == ToInt(GetValue("51408")) + ToInt(GetValue("52808")) + ToInt(GetValue("53008")) + ToInt(GetValue("51608")) + ToInt(GetValue("52408"));
		}

		[ErrorBOE(Tipo=6, Orden=122, Cuadro="", Condicion="ToInt([52509]) == ToInt([51409]) + ToInt([52809]) + ToInt([53009]) + ToInt([51609]) + ToInt([52409])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "52509, 51409, 52809, 53009, 51609, 52409")]
		public  object EvalCode_6_122()
		{
			return ToInt(GetValue("52509")) == ToInt(GetValue("51409")) + ToInt(GetValue("52809")) + ToInt(GetValue("53009")) + ToInt(GetValue("51609")) + ToInt(GetValue("52409"));
		}

		[ErrorBOE(Tipo=6, Orden=123, Cuadro="", Condicion="ToInt([52511]) == ToInt([51411]) + ToInt([52811]) + ToInt([53011]) + ToInt([51611]) + ToInt([52411])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES EN PATRIMONIO NETO.", Codes = "52511, 51411, 52811, 53011, 51611, 52411")]
		public  object EvalCode_6_123()
		{
			return ToInt(GetValue("52511")) == ToInt(GetValue("51411")) + ToInt(GetValue("52811")) + ToInt(GetValue("53011")) + ToInt(GetValue("51611")) + ToInt(GetValue("52411"));
		}

		[ErrorBOE(Tipo=6, Orden=124, Cuadro="", Condicion="ToInt([52512]) == ToInt([51412]) + ToInt([52812]) + ToInt([53012]) + ToInt([51612]) + ToInt([52412])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "52512, 51412, 52812, 53012, 51612, 52412")]
		public  object EvalCode_6_124()
		{
			return ToInt(GetValue("52512")) == ToInt(GetValue("51412")) + ToInt(GetValue("52812")) + ToInt(GetValue("53012")) + ToInt(GetValue("51612")) + ToInt(GetValue("52412"));
		}

		/// <summary>
		/// This is the current-year closing total. It reads 51413, whose own balance EvalCode_6_113
		/// tests.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=125, Cuadro="", Condicion="ToInt([52513]) == ToInt([51413]) + ToInt([52813]) + ToInt([53013]) + ToInt([51613]) + ToInt([52413])", Descripcion="ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ACTUAL.", Codes = "52513, 51413, 52813, 53013, 51613, 52413")]
		public  object EvalCode_6_125()
		{
			return ToInt(GetValue("52513")) == ToInt(GetValue("51413")) + ToInt(GetValue("52813")) + ToInt(GetValue("53013")) + ToInt(GetValue("51613")) + ToInt(GetValue("52413"));
		}

		/// <summary>
		/// This starts the fourth family. The prior-year 530 row equals the 527 row plus the 529
		/// row in the same column, using six-digit codes with a trailing 9. Example: 527019=250 and
		/// 529019=-50 require 530019=200.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=126, Cuadro="", Condicion="ToInt([530019]) == ToInt([527019]) + ToInt([529019])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "530019, 527019, 529019")]
		public  object EvalCode_6_126()
		{
			// The first family starts at column 05, so 530019 to 530049 are not used as addends
			// there. From EvalCode_6_130 on, each target here is also an addend of a first-family
			// check.
			return ToInt(GetValue("530019")) == ToInt(GetValue("527019")) + ToInt(GetValue("529019"));
		}

		[ErrorBOE(Tipo=6, Orden=127, Cuadro="", Condicion="ToInt([530029]) == ToInt([527029]) + ToInt([529029])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "530029, 527029, 529029")]
		public  object EvalCode_6_127()
		{
			return ToInt(GetValue("530029")) == ToInt(GetValue("527029")) + ToInt(GetValue("529029"));
		}

		[ErrorBOE(Tipo=6, Orden=128, Cuadro="", Condicion="ToInt([530039]) == ToInt([527039]) + ToInt([529039])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANYERIOR CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "530039, 527039, 529039")]
		public  object EvalCode_6_128()
		{
			return ToInt(GetValue("530039")) == ToInt(GetValue("527039")) + ToInt(GetValue("529039"));
		}

		[ErrorBOE(Tipo=6, Orden=129, Cuadro="", Condicion="ToInt([530049]) == ToInt([527049]) + ToInt([529049])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESERVAS.", Codes = "530049, 527049, 529049")]
		public  object EvalCode_6_129()
		{
			return ToInt(GetValue("530049")) == ToInt(GetValue("527049")) + ToInt(GetValue("529049"));
		}

		/// <summary>
		/// 530059, balanced here, is the third addend of EvalCode_6_94 for 51105.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=130, Cuadro="", Condicion="ToInt([530059]) == ToInt([527059]) + ToInt([529059])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "530059, 527059, 529059")]
		public  object EvalCode_6_130()
		{
			return ToInt(GetValue("530059")) == ToInt(GetValue("527059")) + ToInt(GetValue("529059"));
		}

		[ErrorBOE(Tipo=6, Orden=131, Cuadro="", Condicion="ToInt([530069]) == ToInt([527069]) + ToInt([529069])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "530069, 527069, 529069")]
		public  object EvalCode_6_131()
		{
			return ToInt(GetValue("530069")) == ToInt(GetValue("527069")) + ToInt(GetValue("529069"));
		}

		[ErrorBOE(Tipo=6, Orden=132, Cuadro="", Condicion="ToInt([530079]) == ToInt([527079]) + ToInt([529079])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "530079, 527079, 529079")]
		public  object EvalCode_6_132()
		{
			// Only the sum is compared. A value booked in 527079 instead of 529079 still passes,
			// as long as 530079 matches the total.
			return ToInt(GetValue("530079")) == ToInt(GetValue("527079")) + ToInt(GetValue("529079"));
		}

		[ErrorBOE(Tipo=6, Orden=133, Cuadro="", Condicion="ToInt([530089]) == ToInt([527089]) + ToInt([529089])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "530089, 527089, 529089")]
		public  object EvalCode_6_133()
		{
			return ToInt(GetValue("530089")) == ToInt(GetValue("527089")) + ToInt(GetValue("529089"));
		}

		[ErrorBOE(Tipo=6, Orden=134, Cuadro="", Condicion="ToInt([530099]) == ToInt([527099]) + ToInt([529099])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "530099, 527099, 529099")]
		public  object EvalCode_6_134()
		{
			return ToInt(GetValue("530099")) == ToInt(GetValue("527099")) + ToInt(GetValue("529099"));
		}

		[ErrorBOE(Tipo=6, Orden=135, Cuadro="", Condicion="ToInt([530119]) == ToInt([527119]) + ToInt([529119])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN AJUSTES EN PATRIMONIO NETO.", Codes = "530119, 527119, 529119")]
		public  object EvalCode_6_135()
		{
			return ToInt(GetValue("530119")) == ToInt(GetValue("527119")) + ToInt(GetValue("529119"));
		}

		[ErrorBOE(Tipo=6, Orden=136, Cuadro="", Condicion="ToInt([530129]) == ToInt([527129]) + ToInt([529129])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "530129, 527129, 529129")]
		public  object EvalCode_6_136()
		{
			return ToInt(GetValue("530129")) == ToInt(GetValue("527129")) + ToInt(GetValue("529129"));
		}

		/// <summary>
		/// Like the other total checks, this one compares the stored column 13 codes and not sums
		/// of the single columns.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=137, Cuadro="", Condicion="ToInt([530139]) == ToInt([527139]) + ToInt([529139])", Descripcion="ERROR CUADRE SALDO TOTAL INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "530139, 527139, 529139")]
		public  object EvalCode_6_137()
		{
			return ToInt(GetValue("530139")) == ToInt(GetValue("527139")) + ToInt(GetValue("529139"));
		}

		/// <summary>
		/// This is the only check in this family on five-digit current-year codes. 53001 must equal
		/// 52701 + 52901, and 53001 is also an addend of EvalCode_6_114 for 52501.
		/// </summary>
		[ErrorBOE(Tipo=6, Orden=138, Cuadro="", Condicion="ToInt([53001]) == ToInt([52701]) + ToInt([52901])", Descripcion="ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "53001, 52701, 52901")]
		public  object EvalCode_6_138()
		{
			// Example: 52701=300 and 52901=0 give 300, which is the 53001 value that yields
			// 52501=6100 in the closing-balance example.
			return ToInt(GetValue("53001")) == ToInt(GetValue("52701")) + ToInt(GetValue("52901"));
		}

		#endregion
	}

}
