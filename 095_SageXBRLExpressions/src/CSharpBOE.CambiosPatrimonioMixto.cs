/*
 * Validation rules that check totals in a grid of numeric values read by string code. Each method
 * fetches the cells in its expression with GetValue, converts each one with ToInt, and returns
 * whether a total cell equals the sum of its parts. Orden 123 to 143 check across twelve columns
 * into a thirteenth total column, and Orden 144 to 151 check three rows of one column into a
 * fourth. Each method has an ErrorBOE attribute whose Condicion text restates the same expression
 * and whose Codes list names the same cells, so all three must change together. No method writes
 * any state; each result depends only on what GetValue and ToInt return at call time.
 */
using Sage.XBRL;

/// Main general project namespace
namespace Sage.XBRL.Expressions
{
	public partial class CSharpBOE : ICSharpBOE
	{
		/// <summary>
		/// Tipo and Orden here match the numbers in the method name, EvalCode_12_123, and that
		/// pairing holds for every rule below. Cuadro is empty in every attribute in this file.
		/// Codes lists the total cell first and then the twelve addends in the order they appear in
		/// the expression.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 123, Cuadro = "", Condicion = "ToInt([519139]) == ToInt([519019]) + ToInt([519029]) + ToInt([519039]) + ToInt([519049]) + ToInt([519059]) + ToInt([519069]) + ToInt([519079]) + ToInt([519089]) + ToInt([519099]) + ToInt([519109]) + ToInt([519119]) + ToInt([519129])", Descripcion = "ERROR CUADRE TOTAL CONVERSIÓN DE PASIVOS FINANCIEROS EN PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "519139, 519019, 519029, 519039, 519049, 519059, 519069, 519079, 519089, 519099, 519109, 519119, 519129")]
		public object EvalCode_12_123()
		{
			// Six-digit codes follow the shape 519, then a two-digit column from 01 to 13, then a
			// trailing 9, and column 13 holds the total. If columns 01 to 12 hold 100, 0, …, 0,
			// -20, the rule passes only when 519139 converts to 80. Every operand is converted
			// with ToInt before it is added, and all thirteen GetValue calls run on each call
			// because neither + nor == skips operands. The bool result is boxed into the object
			// return value.
			return ToInt(GetValue("519139")) == ToInt(GetValue("519019")) + ToInt(GetValue("519029")) + ToInt(GetValue("519039")) + ToInt(GetValue("519049")) + ToInt(GetValue("519059")) + ToInt(GetValue("519069")) + ToInt(GetValue("519079")) + ToInt(GetValue("519089")) + ToInt(GetValue("519099")) + ToInt(GetValue("519109")) + ToInt(GetValue("519119")) + ToInt(GetValue("519129"));
		}
		/// <summary>
		/// Same twelve-into-one layout as the rule above, applied to the 520 codes; only the codes
		/// and the description differ.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 124, Cuadro = "", Condicion = "ToInt([520139]) == ToInt([520019]) + ToInt([520029]) + ToInt([520039]) + ToInt([520049]) + ToInt([520059]) + ToInt([520069]) + ToInt([520079]) + ToInt([520089]) + ToInt([520099]) + ToInt([520109]) + ToInt([520119]) + ToInt([520129])", Descripcion = "ERROR CUADRE TOTAL DISTRI EJERCICIO ANTERIOR BUCIÓN DE DIVIDENDOS.", Codes = "520139, 520019, 520029, 520039, 520049, 520059, 520069, 520079, 520089, 520099, 520109, 520119, 520129")]
		public object EvalCode_12_124()
		{
			// The comparison is exact equality on the converted values. With 520019 = 5 and the
			// other eleven addends at 0, the total 520139 must convert to exactly 5, and 4 or 6
			// fails the rule.
			return ToInt(GetValue("520139")) == ToInt(GetValue("520019")) + ToInt(GetValue("520029")) + ToInt(GetValue("520039")) + ToInt(GetValue("520049")) + ToInt(GetValue("520059")) + ToInt(GetValue("520069")) + ToInt(GetValue("520079")) + ToInt(GetValue("520089")) + ToInt(GetValue("520099")) + ToInt(GetValue("520109")) + ToInt(GetValue("520119")) + ToInt(GetValue("520129"));
		}
		/// <summary>
		/// Row 521 of the six-digit family; its Codes string lists 521139 first, in the same order
		/// as the other rules.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 125, Cuadro = "", Condicion = "ToInt([521139]) == ToInt([521019]) + ToInt([521029]) + ToInt([521039]) + ToInt([521049]) + ToInt([521059]) + ToInt([521069]) + ToInt([521079]) + ToInt([521089]) + ToInt([521099]) + ToInt([521109]) + ToInt([521119]) + ToInt([521129])", Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON ACCIONES O PARTICIPACIONES PROPIAS EJERCICIO ANTERIOR.", Codes = "521139, 521019, 521029, 521039, 521049, 521059, 521069, 521079, 521089, 521099, 521109, 521119, 521129")]
		public object EvalCode_12_125()
		{
			// Addends carry their sign into the sum, so a negative column offsets a positive one.
			// 300 in 521019 and -300 in 521029, with every other addend 0, balance against a total
			// of 0.
			return ToInt(GetValue("521139")) == ToInt(GetValue("521019")) + ToInt(GetValue("521029")) + ToInt(GetValue("521039")) + ToInt(GetValue("521049")) + ToInt(GetValue("521059")) + ToInt(GetValue("521069")) + ToInt(GetValue("521079")) + ToInt(GetValue("521089")) + ToInt(GetValue("521099")) + ToInt(GetValue("521109")) + ToInt(GetValue("521119")) + ToInt(GetValue("521129"));
		}
		/// <summary>
		/// Row 522 uses the same column suffixes 019 to 139 as the rows above it.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 126, Cuadro = "", Condicion = "ToInt([522139]) == ToInt([522019]) + ToInt([522029]) + ToInt([522039]) + ToInt([522049]) + ToInt([522059]) + ToInt([522069]) + ToInt([522079]) + ToInt([522089]) + ToInt([522099]) + ToInt([522109]) + ToInt([522119]) + ToInt([522129])", Descripcion = "ERROR CUADRE TOTAL INCREMENTO O REDUCCIÓN DE PATRIMONIO NETO RESULTANTE DE UNA COMBINACIÓN DE NEGOCIOS EJERCICIO ANTERIOR.", Codes = "522139, 522019, 522029, 522039, 522049, 522059, 522069, 522079, 522089, 522099, 522109, 522119, 522129")]
		public object EvalCode_12_126()
		{
			// Adding or removing a column in this rule means editing the expression here, the
			// Condicion text and the Codes list together, because each one names the same thirteen
			// cells.
			return ToInt(GetValue("522139")) == ToInt(GetValue("522019")) + ToInt(GetValue("522029")) + ToInt(GetValue("522039")) + ToInt(GetValue("522049")) + ToInt(GetValue("522059")) + ToInt(GetValue("522069")) + ToInt(GetValue("522079")) + ToInt(GetValue("522089")) + ToInt(GetValue("522099")) + ToInt(GetValue("522109")) + ToInt(GetValue("522119")) + ToInt(GetValue("522129"));
		}
		/// <summary>
		/// Row 523 of the six-digit family; it has the same shape as the 521 and 522 rules.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 127, Cuadro = "", Condicion = "ToInt([523139]) == ToInt([523019]) + ToInt([523029]) + ToInt([523039]) + ToInt([523049]) + ToInt([523059]) + ToInt([523069]) + ToInt([523079]) + ToInt([523089]) + ToInt([523099]) + ToInt([523109]) + ToInt([523119]) + ToInt([523129])", Descripcion = "ERROR CUADRE TOTAL OTRAS OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes = "523139, 523019, 523029, 523039, 523049, 523059, 523069, 523079, 523089, 523099, 523109, 523119, 523129")]
		public object EvalCode_12_127()
		{
			// The total cell appears on the left and its parts on the right. Swapping the sides
			// would not change the result, but the Codes list keeps the total first.
			return ToInt(GetValue("523139")) == ToInt(GetValue("523019")) + ToInt(GetValue("523029")) + ToInt(GetValue("523039")) + ToInt(GetValue("523049")) + ToInt(GetValue("523059")) + ToInt(GetValue("523069")) + ToInt(GetValue("523079")) + ToInt(GetValue("523089")) + ToInt(GetValue("523099")) + ToInt(GetValue("523109")) + ToInt(GetValue("523119")) + ToInt(GetValue("523129"));
		}
		/// <summary>
		/// Last of the six-digit, twelve-column rules; the next rule starts the five-digit code
		/// family.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 128, Cuadro = "", Condicion = "ToInt([524139]) == ToInt([524019]) + ToInt([524029]) + ToInt([524039]) + ToInt([524049]) + ToInt([524059]) + ToInt([524069]) + ToInt([524079]) + ToInt([524089]) + ToInt([524099]) + ToInt([524109]) + ToInt([524119]) + ToInt([524129])", Descripcion = "ERROR CUADRE TOTAL OTRAS VARIACIONES DE PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "524139, 524019, 524029, 524039, 524049, 524059, 524069, 524079, 524089, 524099, 524109, 524119, 524129")]
		public object EvalCode_12_128()
		{
			// 524139 is checked against twelve addends whose column digits step from 01 to 12 in
			// increments of one, each followed by a 9.
			return ToInt(GetValue("524139")) == ToInt(GetValue("524019")) + ToInt(GetValue("524029")) + ToInt(GetValue("524039")) + ToInt(GetValue("524049")) + ToInt(GetValue("524059")) + ToInt(GetValue("524069")) + ToInt(GetValue("524079")) + ToInt(GetValue("524089")) + ToInt(GetValue("524099")) + ToInt(GetValue("524109")) + ToInt(GetValue("524119")) + ToInt(GetValue("524129"));
		}
		/// <summary>
		/// From here the codes have five digits: a three-digit row from 511 to 525 and a two-digit
		/// column from 01 to 13, with no trailing 9. Column 13 is still the total.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 129, Cuadro = "", Condicion = "ToInt([51113]) == ToInt([51101]) + ToInt([51102]) + ToInt([51103]) + ToInt([51104]) + ToInt([51105]) + ToInt([51106]) + ToInt([51107]) + ToInt([51108]) + ToInt([51109]) + ToInt([51110]) + ToInt([51111]) + ToInt([51112])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.", Codes = "51113, 51101, 51102, 51103, 51104, 51105, 51106, 51107, 51108, 51109, 51110, 51111, 51112")]
		public object EvalCode_12_129()
		{
			// With 51101 = 60000, 51104 = 12500 and every other column at 0, the rule holds only
			// if 51113 converts to 72500.
			return ToInt(GetValue("51113")) == ToInt(GetValue("51101")) + ToInt(GetValue("51102")) + ToInt(GetValue("51103")) + ToInt(GetValue("51104")) + ToInt(GetValue("51105")) + ToInt(GetValue("51106")) + ToInt(GetValue("51107")) + ToInt(GetValue("51108")) + ToInt(GetValue("51109")) + ToInt(GetValue("51110")) + ToInt(GetValue("51111")) + ToInt(GetValue("51112"));
		}
		/// <summary>
		/// Row 512 uses the same five-digit layout; the rules advance one row per Orden from 129 to
		/// 143.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 130, Cuadro = "", Condicion = "ToInt([51213]) == ToInt([51201]) + ToInt([51202]) + ToInt([51203]) + ToInt([51204]) + ToInt([51205]) + ToInt([51206]) + ToInt([51207]) + ToInt([51208]) + ToInt([51209]) + ToInt([51210]) + ToInt([51211]) + ToInt([51212])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIOS DE CRITERIO DEL EJERCICIO ANTERIOR.", Codes = "51213, 51201, 51202, 51203, 51204, 51205, 51206, 51207, 51208, 51209, 51210, 51211, 51212")]
		public object EvalCode_12_130()
		{
			// All thirteen codes share the prefix 512, so a typo in one column digit would make
			// the rule read a cell from a different column without any other sign.
			return ToInt(GetValue("51213")) == ToInt(GetValue("51201")) + ToInt(GetValue("51202")) + ToInt(GetValue("51203")) + ToInt(GetValue("51204")) + ToInt(GetValue("51205")) + ToInt(GetValue("51206")) + ToInt(GetValue("51207")) + ToInt(GetValue("51208")) + ToInt(GetValue("51209")) + ToInt(GetValue("51210")) + ToInt(GetValue("51211")) + ToInt(GetValue("51212"));
		}
		/// <summary>
		/// Row 513 follows the same twelve-into-one check.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 131, Cuadro = "", Condicion = "ToInt([51313]) == ToInt([51301]) + ToInt([51302]) + ToInt([51303]) + ToInt([51304]) + ToInt([51305]) + ToInt([51306]) + ToInt([51307]) + ToInt([51308]) + ToInt([51309]) + ToInt([51310]) + ToInt([51311]) + ToInt([51312])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR ERRORES DEL EJERCICIO ANTERIOR.", Codes = "51313, 51301, 51302, 51303, 51304, 51305, 51306, 51307, 51308, 51309, 51310, 51311, 51312")]
		public object EvalCode_12_131()
		{
			// A zero in every column balances only against a total of 0, so an empty row passes as
			// long as ToInt gives 0 for each cell.
			return ToInt(GetValue("51313")) == ToInt(GetValue("51301")) + ToInt(GetValue("51302")) + ToInt(GetValue("51303")) + ToInt(GetValue("51304")) + ToInt(GetValue("51305")) + ToInt(GetValue("51306")) + ToInt(GetValue("51307")) + ToInt(GetValue("51308")) + ToInt(GetValue("51309")) + ToInt(GetValue("51310")) + ToInt(GetValue("51311")) + ToInt(GetValue("51312"));
		}
		/// <summary>
		/// Row 514 uses the same layout; Orden 132 pairs with EvalCode_12_132.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 132, Cuadro = "", Condicion = "ToInt([51413]) == ToInt([51401]) + ToInt([51402]) + ToInt([51403]) + ToInt([51404]) + ToInt([51405]) + ToInt([51406]) + ToInt([51407]) + ToInt([51408]) + ToInt([51409]) + ToInt([51410]) + ToInt([51411]) + ToInt([51412])", Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ACTUAL.", Codes = "51413, 51401, 51402, 51403, 51404, 51405, 51406, 51407, 51408, 51409, 51410, 51411, 51412")]
		public object EvalCode_12_132()
		{
			// 51413 is compared with the sum of 51401 to 51412; for example, 1000 in 51401 and 250
			// in 51412 need a total of 1250.
			return ToInt(GetValue("51413")) == ToInt(GetValue("51401")) + ToInt(GetValue("51402")) + ToInt(GetValue("51403")) + ToInt(GetValue("51404")) + ToInt(GetValue("51405")) + ToInt(GetValue("51406")) + ToInt(GetValue("51407")) + ToInt(GetValue("51408")) + ToInt(GetValue("51409")) + ToInt(GetValue("51410")) + ToInt(GetValue("51411")) + ToInt(GetValue("51412"));
		}
		/// <summary>
		/// Row 515 begins the rules whose descriptions name the current year; the check itself is
		/// the same twelve-into-one sum.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 133, Cuadro = "", Condicion = "ToInt([51513]) == ToInt([51501]) + ToInt([51502]) + ToInt([51503]) + ToInt([51504]) + ToInt([51505]) + ToInt([51506]) + ToInt([51507]) + ToInt([51508]) + ToInt([51509]) + ToInt([51510]) + ToInt([51511]) + ToInt([51512])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ACTUAL.", Codes = "51513, 51501, 51502, 51503, 51504, 51505, 51506, 51507, 51508, 51509, 51510, 51511, 51512")]
		public object EvalCode_12_133()
		{
			// The order of the addends does not affect the sum; it only mirrors the column order
			// used in the Condicion text.
			return ToInt(GetValue("51513")) == ToInt(GetValue("51501")) + ToInt(GetValue("51502")) + ToInt(GetValue("51503")) + ToInt(GetValue("51504")) + ToInt(GetValue("51505")) + ToInt(GetValue("51506")) + ToInt(GetValue("51507")) + ToInt(GetValue("51508")) + ToInt(GetValue("51509")) + ToInt(GetValue("51510")) + ToInt(GetValue("51511")) + ToInt(GetValue("51512"));
		}
		/// <summary>
		/// Row 516 uses the same layout and pairs Orden 134 with EvalCode_12_134.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 134, Cuadro = "", Condicion = "ToInt([51613]) == ToInt([51601]) + ToInt([51602]) + ToInt([51603]) + ToInt([51604]) + ToInt([51605]) + ToInt([51606]) + ToInt([51607]) + ToInt([51608]) + ToInt([51609]) + ToInt([51610]) + ToInt([51611]) + ToInt([51612])", Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.", Codes = "51613, 51601, 51602, 51603, 51604, 51605, 51606, 51607, 51608, 51609, 51610, 51611, 51612")]
		public object EvalCode_12_134()
		{
			// A mismatch of any size, even 1, makes the method return false.
			return ToInt(GetValue("51613")) == ToInt(GetValue("51601")) + ToInt(GetValue("51602")) + ToInt(GetValue("51603")) + ToInt(GetValue("51604")) + ToInt(GetValue("51605")) + ToInt(GetValue("51606")) + ToInt(GetValue("51607")) + ToInt(GetValue("51608")) + ToInt(GetValue("51609")) + ToInt(GetValue("51610")) + ToInt(GetValue("51611")) + ToInt(GetValue("51612"));
		}
		/// <summary>
		/// Row 517 follows the same column layout, 01 to 12 into 13.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 135, Cuadro = "", Condicion = "ToInt([51713]) == ToInt([51701]) + ToInt([51702]) + ToInt([51703]) + ToInt([51704]) + ToInt([51705]) + ToInt([51706]) + ToInt([51707]) + ToInt([51708]) + ToInt([51709]) + ToInt([51710]) + ToInt([51711]) + ToInt([51712])", Descripcion = "ERROR CUADRE TOTAL AUMENTOS DE CAPITAL EJERCICIO ACTUAL.", Codes = "51713, 51701, 51702, 51703, 51704, 51705, 51706, 51707, 51708, 51709, 51710, 51711, 51712")]
		public object EvalCode_12_135()
		{
			// With 51701 = 3000, 51703 = 500 and the rest at 0, 51713 must convert to 3500.
			return ToInt(GetValue("51713")) == ToInt(GetValue("51701")) + ToInt(GetValue("51702")) + ToInt(GetValue("51703")) + ToInt(GetValue("51704")) + ToInt(GetValue("51705")) + ToInt(GetValue("51706")) + ToInt(GetValue("51707")) + ToInt(GetValue("51708")) + ToInt(GetValue("51709")) + ToInt(GetValue("51710")) + ToInt(GetValue("51711")) + ToInt(GetValue("51712"));
		}
		/// <summary>
		/// Row 518 uses the same layout as row 517.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 136, Cuadro = "", Condicion = "ToInt([51813]) == ToInt([51801]) + ToInt([51802]) + ToInt([51803]) + ToInt([51804]) + ToInt([51805]) + ToInt([51806]) + ToInt([51807]) + ToInt([51808]) + ToInt([51809]) + ToInt([51810]) + ToInt([51811]) + ToInt([51812])", Descripcion = "ERROR CUADRE TOTAL REDUCCIONES DE CAPITAL EJERCICIO ACTUAL.", Codes = "51813, 51801, 51802, 51803, 51804, 51805, 51806, 51807, 51808, 51809, 51810, 51811, 51812")]
		public object EvalCode_12_136()
		{
			// Negative values in the addends reduce the expected total; -400 in 51801 alone needs
			// 51813 to convert to -400.
			return ToInt(GetValue("51813")) == ToInt(GetValue("51801")) + ToInt(GetValue("51802")) + ToInt(GetValue("51803")) + ToInt(GetValue("51804")) + ToInt(GetValue("51805")) + ToInt(GetValue("51806")) + ToInt(GetValue("51807")) + ToInt(GetValue("51808")) + ToInt(GetValue("51809")) + ToInt(GetValue("51810")) + ToInt(GetValue("51811")) + ToInt(GetValue("51812"));
		}
		/// <summary>
		/// Row 519 in five-digit form; it is distinct from the six-digit 519xx9 codes checked
		/// earlier.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 137, Cuadro = "", Condicion = "ToInt([51913]) == ToInt([51901]) + ToInt([51902]) + ToInt([51903]) + ToInt([51904]) + ToInt([51905]) + ToInt([51906]) + ToInt([51907]) + ToInt([51908]) + ToInt([51909]) + ToInt([51910]) + ToInt([51911]) + ToInt([51912])", Descripcion = "ERROR CUADRE TOTAL CONVERSIÓN DE PASIVOS FINANCIEROS EN PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "51913, 51901, 51902, 51903, 51904, 51905, 51906, 51907, 51908, 51909, 51910, 51911, 51912")]
		public object EvalCode_12_137()
		{
			// The five-digit 51913 and the six-digit 519139 are separate cells, and this rule
			// reads only the five-digit ones.
			return ToInt(GetValue("51913")) == ToInt(GetValue("51901")) + ToInt(GetValue("51902")) + ToInt(GetValue("51903")) + ToInt(GetValue("51904")) + ToInt(GetValue("51905")) + ToInt(GetValue("51906")) + ToInt(GetValue("51907")) + ToInt(GetValue("51908")) + ToInt(GetValue("51909")) + ToInt(GetValue("51910")) + ToInt(GetValue("51911")) + ToInt(GetValue("51912"));
		}
		/// <summary>
		/// Row 520 in five-digit form follows the same check as the rows before it.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 138, Cuadro = "", Condicion = "ToInt([52013]) == ToInt([52001]) + ToInt([52002]) + ToInt([52003]) + ToInt([52004]) + ToInt([52005]) + ToInt([52006]) + ToInt([52007]) + ToInt([52008]) + ToInt([52009]) + ToInt([52010]) + ToInt([52011]) + ToInt([52012])", Descripcion = "ERROR CUADRE TOTAL DISTRIBUCIÓN DE DIVIDENDOS EJERCICIO ACTUAL.", Codes = "52013, 52001, 52002, 52003, 52004, 52005, 52006, 52007, 52008, 52009, 52010, 52011, 52012")]
		public object EvalCode_12_138()
		{
			// The total 52013 must equal the sum of 52001 to 52012. Each GetValue result goes
			// through ToInt on its own before it is added.
			return ToInt(GetValue("52013")) == ToInt(GetValue("52001")) + ToInt(GetValue("52002")) + ToInt(GetValue("52003")) + ToInt(GetValue("52004")) + ToInt(GetValue("52005")) + ToInt(GetValue("52006")) + ToInt(GetValue("52007")) + ToInt(GetValue("52008")) + ToInt(GetValue("52009")) + ToInt(GetValue("52010")) + ToInt(GetValue("52011")) + ToInt(GetValue("52012"));
		}
		/// <summary>
		/// Row 521 in five-digit form; Orden 139.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 139, Cuadro = "", Condicion = "ToInt([52113]) == ToInt([52101]) + ToInt([52102]) + ToInt([52103]) + ToInt([52104]) + ToInt([52105]) + ToInt([52106]) + ToInt([52107]) + ToInt([52108]) + ToInt([52109]) + ToInt([52110]) + ToInt([52111]) + ToInt([52112])", Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON ACCIONES O PARTICIPACIONES PROPIAS EJERCICIO ACTUAL.", Codes = "52113, 52101, 52102, 52103, 52104, 52105, 52106, 52107, 52108, 52109, 52110, 52111, 52112")]
		public object EvalCode_12_139()
		{
			// Same exact-equality test as the other row rules; the method returns true only when
			// the converted total matches the converted sum.
			return ToInt(GetValue("52113")) == ToInt(GetValue("52101")) + ToInt(GetValue("52102")) + ToInt(GetValue("52103")) + ToInt(GetValue("52104")) + ToInt(GetValue("52105")) + ToInt(GetValue("52106")) + ToInt(GetValue("52107")) + ToInt(GetValue("52108")) + ToInt(GetValue("52109")) + ToInt(GetValue("52110")) + ToInt(GetValue("52111")) + ToInt(GetValue("52112"));
		}
		/// <summary>
		/// Row 522 in five-digit form; its description abbreviates the item name, but the check is
		/// unchanged.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 140, Cuadro = "", Condicion = "ToInt([52213]) == ToInt([52201]) + ToInt([52202]) + ToInt([52203]) + ToInt([52204]) + ToInt([52205]) + ToInt([52206]) + ToInt([52207]) + ToInt([52208]) + ToInt([52209]) + ToInt([52210]) + ToInt([52211]) + ToInt([52212])", Descripcion = "ERROR CUADRE TOTAL INCREMENTO O REDUCCIÓN DE P.NETO RESULTANTE DE UNA COMBINACIÓN DE NEGOCIOS EJERCICIO ACTUAL.", Codes = "52213, 52201, 52202, 52203, 52204, 52205, 52206, 52207, 52208, 52209, 52210, 52211, 52212")]
		public object EvalCode_12_140()
		{
			// 52213 against 52201 to 52212; with 52210 = 75 and the rest at 0, the total must be
			// 75.
			return ToInt(GetValue("52213")) == ToInt(GetValue("52201")) + ToInt(GetValue("52202")) + ToInt(GetValue("52203")) + ToInt(GetValue("52204")) + ToInt(GetValue("52205")) + ToInt(GetValue("52206")) + ToInt(GetValue("52207")) + ToInt(GetValue("52208")) + ToInt(GetValue("52209")) + ToInt(GetValue("52210")) + ToInt(GetValue("52211")) + ToInt(GetValue("52212"));
		}
		/// <summary>
		/// Row 523 in five-digit form; Orden 141.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 141, Cuadro = "", Condicion = "ToInt([52313]) == ToInt([52301]) + ToInt([52302]) + ToInt([52303]) + ToInt([52304]) + ToInt([52305]) + ToInt([52306]) + ToInt([52307]) + ToInt([52308]) + ToInt([52309]) + ToInt([52310]) + ToInt([52311]) + ToInt([52312])", Descripcion = "ERROR CUADRE TOTAL OTRAS OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.", Codes = "52313, 52301, 52302, 52303, 52304, 52305, 52306, 52307, 52308, 52309, 52310, 52311, 52312")]
		public object EvalCode_12_141()
		{
			// The thirteen cells are read again on every call; no value is cached between rules.
			return ToInt(GetValue("52313")) == ToInt(GetValue("52301")) + ToInt(GetValue("52302")) + ToInt(GetValue("52303")) + ToInt(GetValue("52304")) + ToInt(GetValue("52305")) + ToInt(GetValue("52306")) + ToInt(GetValue("52307")) + ToInt(GetValue("52308")) + ToInt(GetValue("52309")) + ToInt(GetValue("52310")) + ToInt(GetValue("52311")) + ToInt(GetValue("52312"));
		}
		/// <summary>
		/// Row 524 in five-digit form; Orden 142.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 142, Cuadro = "", Condicion = "ToInt([52413]) == ToInt([52401]) + ToInt([52402]) + ToInt([52403]) + ToInt([52404]) + ToInt([52405]) + ToInt([52406]) + ToInt([52407]) + ToInt([52408]) + ToInt([52409]) + ToInt([52410]) + ToInt([52411]) + ToInt([52412])", Descripcion = "ERROR CUADRE TOTAL OTRAS VARIACIONES DE PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "52413, 52401, 52402, 52403, 52404, 52405, 52406, 52407, 52408, 52409, 52410, 52411, 52412")]
		public object EvalCode_12_142()
		{
			// With 52402 = 20 and 52405 = -20, and the rest at 0, the total 52413 must convert to
			// 0.
			return ToInt(GetValue("52413")) == ToInt(GetValue("52401")) + ToInt(GetValue("52402")) + ToInt(GetValue("52403")) + ToInt(GetValue("52404")) + ToInt(GetValue("52405")) + ToInt(GetValue("52406")) + ToInt(GetValue("52407")) + ToInt(GetValue("52408")) + ToInt(GetValue("52409")) + ToInt(GetValue("52410")) + ToInt(GetValue("52411")) + ToInt(GetValue("52412"));
		}
		/// <summary>
		/// Last of the row-total rules, on row 525; the rules after it check columns instead.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 143, Cuadro = "", Condicion = "ToInt([52513]) == ToInt([52501]) + ToInt([52502]) + ToInt([52503]) + ToInt([52504]) + ToInt([52505]) + ToInt([52506]) + ToInt([52507]) + ToInt([52508]) + ToInt([52509]) + ToInt([52510]) + ToInt([52511]) + ToInt([52512])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL EJERCICIO ACTUAL.", Codes = "52513, 52501, 52502, 52503, 52504, 52505, 52506, 52507, 52508, 52509, 52510, 52511, 52512")]
		public object EvalCode_12_143()
		{
			// 52513 against 52501 to 52512, the same shape as every five-digit row rule above.
			return ToInt(GetValue("52513")) == ToInt(GetValue("52501")) + ToInt(GetValue("52502")) + ToInt(GetValue("52503")) + ToInt(GetValue("52504")) + ToInt(GetValue("52505")) + ToInt(GetValue("52506")) + ToInt(GetValue("52507")) + ToInt(GetValue("52508")) + ToInt(GetValue("52509")) + ToInt(GetValue("52510")) + ToInt(GetValue("52511")) + ToInt(GetValue("52512"));
		}
		/// <summary>
		/// From here each rule checks a column rather than a row. The total sits in row 514, and
		/// the parts sit in rows 511, 512 and 513, all sharing the same column digits and trailing
		/// 9.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 144, Cuadro = "", Condicion = "ToInt([514019]) == ToInt([511019]) + ToInt([512019]) + ToInt([513019])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "514019, 511019, 512019, 513019")]
		public object EvalCode_12_144()
		{
			// With 511019 = 1000, 512019 = -50 and 513019 = 0, the rule passes only when 514019
			// converts to 950. Only four cells are read, against thirteen in the row rules.
			return ToInt(GetValue("514019")) == ToInt(GetValue("511019")) + ToInt(GetValue("512019")) + ToInt(GetValue("513019"));
		}
		/// <summary>
		/// Column 02 of the same three-rows-into-one check; Orden steps by one as the column digits
		/// step by one.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 145, Cuadro = "", Condicion = "ToInt([514029]) == ToInt([511029]) + ToInt([512029]) + ToInt([513029])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "514029, 511029, 512029, 513029")]
		public object EvalCode_12_145()
		{
			// 514029 must equal 511029 + 512029 + 513029; all three parts at 0 need a total of 0.
			return ToInt(GetValue("514029")) == ToInt(GetValue("511029")) + ToInt(GetValue("512029")) + ToInt(GetValue("513029"));
		}
		/// <summary>
		/// Column 03 uses the same row set, 511 to 513 into 514.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 146, Cuadro = "", Condicion = "ToInt([514039]) == ToInt([511039]) + ToInt([512039]) + ToInt([513039])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "514039, 511039, 512039, 513039")]
		public object EvalCode_12_146()
		{
			// With 511039 = 200 and 512039 = 30, and 513039 at 0, the total 514039 must convert to
			// 230.
			return ToInt(GetValue("514039")) == ToInt(GetValue("511039")) + ToInt(GetValue("512039")) + ToInt(GetValue("513039"));
		}
		/// <summary>
		/// Column 04; Orden 147 pairs with EvalCode_12_147.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 147, Cuadro = "", Condicion = "ToInt([514049]) == ToInt([511049]) + ToInt([512049]) + ToInt([513049])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.", Codes = "514049, 511049, 512049, 513049")]
		public object EvalCode_12_147()
		{
			// Signed parts offset one another here too: 100 in 511049 and -100 in 513049 balance
			// against 0.
			return ToInt(GetValue("514049")) == ToInt(GetValue("511049")) + ToInt(GetValue("512049")) + ToInt(GetValue("513049"));
		}
		/// <summary>
		/// Column 05 uses the same four-cell check.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 148, Cuadro = "", Condicion = "ToInt([514059]) == ToInt([511059]) + ToInt([512059]) + ToInt([513059])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "514059, 511059, 512059, 513059")]
		public object EvalCode_12_148()
		{
			// The total row 514 is always on the left and rows 511 to 513 on the right, matching
			// the order in the Codes list.
			return ToInt(GetValue("514059")) == ToInt(GetValue("511059")) + ToInt(GetValue("512059")) + ToInt(GetValue("513059"));
		}
		/// <summary>
		/// Column 06; Orden 149.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 149, Cuadro = "", Condicion = "ToInt([514069]) == ToInt([511069]) + ToInt([512069]) + ToInt([513069])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "514069, 511069, 512069, 513069")]
		public object EvalCode_12_149()
		{
			// 514069 against the sum of 511069, 512069 and 513069, each converted separately with
			// ToInt.
			return ToInt(GetValue("514069")) == ToInt(GetValue("511069")) + ToInt(GetValue("512069")) + ToInt(GetValue("513069"));
		}
		/// <summary>
		/// Column 07; Orden 150.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 150, Cuadro = "", Condicion = "ToInt([514079]) == ToInt([511079]) + ToInt([512079]) + ToInt([513079])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "514079, 511079, 512079, 513079")]
		public object EvalCode_12_150()
		{
			// With 511079 = 10, 512079 = 20 and 513079 = 30, the rule passes only when 514079
			// converts to 60.
			return ToInt(GetValue("514079")) == ToInt(GetValue("511079")) + ToInt(GetValue("512079")) + ToInt(GetValue("513079"));
		}
		/// <summary>
		/// Last of eight column checks, whose column digits run from 01 to 08 across Orden 144 to
		/// 151.
		/// </summary>
		[ErrorBOE(Tipo = 12, Orden = 151, Cuadro = "", Condicion = "ToInt([514089]) == ToInt([511089]) + ToInt([512089]) + ToInt([513089])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "514089, 511089, 512089, 513089")]
		public object EvalCode_12_151()
		{
			// Same four-cell test as the other column rules; a new column would need a new method,
			// with its name and the attribute's Orden kept in step.
			return ToInt(GetValue("514089")) == ToInt(GetValue("511089")) + ToInt(GetValue("512089")) + ToInt(GetValue("513089"));
		}
	}
}
