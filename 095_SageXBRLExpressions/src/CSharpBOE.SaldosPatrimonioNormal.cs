/*
 * Checks that the rows of a statement of changes in net equity add up, with one rule per method.
 * Each EvalCode_1_N method reads coded values through GetValue and converts each one with ToInt.
 * It returns, boxed as object, whether one value equals the sum of the others. Its ErrorBOE
 * attribute restates the rule as Condicion text, gives its position as Orden, its message as
 * Descripcion and every code it reads as Codes. The rules chain together: the 511xx values checked
 * first are addends of the 514xx rules, whose values feed the 525xx rules together with the 516xx
 * values, and the 516xx values are checked last as sums of seven rows.
 */
namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {

        /// <summary>
        /// Each rule has the same shape: the first code in Condicion must equal the sum of the
        /// codes after ==, and each [code] in the text stands for GetValue("code") in the body.
        /// Here 51104 is compared with four six-digit codes whose prefixes are 514, 515, 516 and
        /// 524.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=1, Orden=160, Cuadro="", Condicion="ToInt([51104]) == ToInt([514049]) + ToInt([515049]) + ToInt([516049]) + ToInt([524049])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.", Codes="51104, 514049, 515049, 516049, 524049")]
		public object EvalCode_1_160()
		{
			// The sum is built before == is applied, so the method yields a single bool boxed into
			// object. Example: 51104 = 500 with parts 300, 100, 50 and 50 gives 500 == 500, which
			// is true; if 524049 were 40, the sum would be 490 and the result false.
			return ToInt(GetValue("51104")) == ToInt(GetValue("514049")) + ToInt(GetValue("515049")) + ToInt(GetValue("516049")) + ToInt(GetValue("524049"));
		}

		/// <summary>
		/// 51105 is checked here and is also one of the three addends of EvalCode_1_174, so a wrong
		/// 51105 can make both rules fail.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=161, Cuadro="", Condicion="ToInt([51105]) == ToInt([514059]) + ToInt([515059]) + ToInt([516059]) + ToInt([524059])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes="51105, 514059, 515059, 516059, 524059")]
		public object EvalCode_1_161()
		{
			// ToInt is applied to each value on its own before adding, so the comparison is
			// between converted numbers and not between whatever GetValue hands back.
			return ToInt(GetValue("51105")) == ToInt(GetValue("514059")) + ToInt(GetValue("515059")) + ToInt(GetValue("516059")) + ToInt(GetValue("524059"));
		}

		/// <summary>
		/// Tipo=1 and Orden=162 match the method name EvalCode_1_162, and that EvalCode_Tipo_Orden
		/// pattern holds for every method in this file, so change the name and the attribute
		/// together when renumbering.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=162, Cuadro="", Condicion="ToInt([51106]) == ToInt([514069]) + ToInt([515069]) + ToInt([516069]) + ToInt([524069])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes="51106, 514069, 515069, 516069, 524069")]
		public object EvalCode_1_162()
		{
			// Negative values add normally: 51106 = -200 with parts -250, 30, 20 and 0 gives -250
			// + 30 + 20 + 0 = -200, so the rule returns true.
			return ToInt(GetValue("51106")) == ToInt(GetValue("514069")) + ToInt(GetValue("515069")) + ToInt(GetValue("516069")) + ToInt(GetValue("524069"));
		}

		/// <summary>
		/// Cuadro is empty on every rule in this file, and the message text lives only in
		/// Descripcion.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=163, Cuadro="", Condicion="ToInt([51107]) == ToInt([514079]) + ToInt([515079]) + ToInt([516079]) + ToInt([524079])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes="51107, 514079, 515079, 516079, 524079")]
		public object EvalCode_1_163()
		{
			// These methods keep no state of their own; each call reads its five inputs through
			// GetValue again, so running the rules in any order gives the same results for the
			// same data.
			return ToInt(GetValue("51107")) == ToInt(GetValue("514079")) + ToInt(GetValue("515079")) + ToInt(GetValue("516079")) + ToInt(GetValue("524079"));
		}

		/// <summary>
		/// The Codes list names the left-hand code first and then the addends, in the order they
		/// appear in Condicion; keep it in step when editing a rule.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=164, Cuadro="", Condicion="ToInt([51108]) == ToInt([514089]) + ToInt([515089]) + ToInt([516089]) + ToInt([524089])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes="51108, 514089, 515089, 516089, 524089")]
		public object EvalCode_1_164()
		{
			// Example: 51108 = 1200 with parts 1000, 0, 0 and 200 sums to 1200, so the result is
			// true.
			return ToInt(GetValue("51108")) == ToInt(GetValue("514089")) + ToInt(GetValue("515089")) + ToInt(GetValue("516089")) + ToInt(GetValue("524089"));
		}

		/// <summary>
		/// 51109 is an addend of EvalCode_1_178, which checks 51409.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=165, Cuadro="", Condicion="ToInt([51109]) == ToInt([514099]) + ToInt([515099]) + ToInt([516099]) + ToInt([524099])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes="51109, 514099, 515099, 516099, 524099")]
		public object EvalCode_1_165()
		{
			return ToInt(GetValue("51109")) == ToInt(GetValue("514099")) + ToInt(GetValue("515099")) + ToInt(GetValue("516099")) + ToInt(GetValue("524099"));
		}

		/// <summary>
		/// The six-digit codes here end in 109, matching the last two digits 10 of 51110 followed
		/// by 9, as in every rule of this first group.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=166, Cuadro="", Condicion="ToInt([51110]) == ToInt([514109]) + ToInt([515109]) + ToInt([516109]) + ToInt([524109])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes="51110, 514109, 515109, 516109, 524109")]
		public object EvalCode_1_166()
		{
			return ToInt(GetValue("51110")) == ToInt(GetValue("514109")) + ToInt(GetValue("515109")) + ToInt(GetValue("516109")) + ToInt(GetValue("524109"));
		}

		/// <summary>
		/// 51111 feeds EvalCode_1_180, so a mismatch found here may also show up there.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=167, Cuadro="", Condicion="ToInt([51111]) == ToInt([514119]) + ToInt([515119]) + ToInt([516119]) + ToInt([524119])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes="51111, 514119, 515119, 516119, 524119")]
		public object EvalCode_1_167()
		{
			return ToInt(GetValue("51111")) == ToInt(GetValue("514119")) + ToInt(GetValue("515119")) + ToInt(GetValue("516119")) + ToInt(GetValue("524119"));
		}

		/// <summary>
		/// As in every rule, the four addends are combined with plain addition, so their order does
		/// not change the result.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=168, Cuadro="", Condicion="ToInt([51112]) == ToInt([514129]) + ToInt([515129]) + ToInt([516129]) + ToInt([524129])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes="51112, 514129, 515129, 516129, 524129")]
		public object EvalCode_1_168()
		{
			return ToInt(GetValue("51112")) == ToInt(GetValue("514129")) + ToInt(GetValue("515129")) + ToInt(GetValue("516129")) + ToInt(GetValue("524129"));
		}

		/// <summary>
		/// This rule checks the total code 51113 against its four parts. The individual columns are
		/// checked by the rules above, so a correct total can still sit beside a failing column.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=169, Cuadro="", Condicion="ToInt([51113]) == ToInt([514139]) + ToInt([515139]) + ToInt([516139]) + ToInt([524139])", Descripcion="ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.", Codes="51113, 514139, 515139, 516139, 524139")]
		public object EvalCode_1_169()
		{
			// Example: 51113 = 9000 with parts 7000, 1500, 400 and 100 gives 9000 == 9000, which
			// is true.
			return ToInt(GetValue("51113")) == ToInt(GetValue("514139")) + ToInt(GetValue("515139")) + ToInt(GetValue("516139")) + ToInt(GetValue("524139"));
		}

		/// <summary>
		/// The second group starts here. Each adjusted opening code 514NN must equal 511NN + 512NN
		/// + 513NN, with the same last two digits NN on all four codes and three addends instead of
		/// four.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=170, Cuadro="", Condicion="ToInt([51401]) == ToInt([51101]) + ToInt([51201]) + ToInt([51301])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes="51401, 51101, 51201, 51301")]
		public object EvalCode_1_170()
		{
			// Example: 51401 = 1000 with 51101 = 800, 51201 = 150 and 51301 = 50 gives true; with
			// 51301 = 40 the sum is 990 and the result is false.
			return ToInt(GetValue("51401")) == ToInt(GetValue("51101")) + ToInt(GetValue("51201")) + ToInt(GetValue("51301"));
		}

		/// <summary>
		/// 51402 is in turn an addend of EvalCode_1_184.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=171, Cuadro="", Condicion="ToInt([51402]) == ToInt([51102]) + ToInt([51202]) + ToInt([51302])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes="51402, 51102, 51202, 51302")]
		public object EvalCode_1_171()
		{
			return ToInt(GetValue("51402")) == ToInt(GetValue("51102")) + ToInt(GetValue("51202")) + ToInt(GetValue("51302"));
		}

		/// <summary>
		/// 51403 and 51103 each appear in two rules: 51403 here and in EvalCode_1_185, and 51103
		/// here and as the left side of its own check.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=172, Cuadro="", Condicion="ToInt([51403]) == ToInt([51103]) + ToInt([51203]) + ToInt([51303])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes="51403, 51103, 51203, 51303")]
		public object EvalCode_1_172()
		{
			return ToInt(GetValue("51403")) == ToInt(GetValue("51103")) + ToInt(GetValue("51203")) + ToInt(GetValue("51303"));
		}

		/// <summary>
		/// 51104 is both the left side of EvalCode_1_160 and an addend here, so one wrong input can
		/// fail both rules, and correcting it can make both pass.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=173, Cuadro="", Condicion="ToInt([51404]) == ToInt([51104]) + ToInt([51204]) + ToInt([51304])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes="51404, 51104, 51204, 51304")]
		public object EvalCode_1_173()
		{
			return ToInt(GetValue("51404")) == ToInt(GetValue("51104")) + ToInt(GetValue("51204")) + ToInt(GetValue("51304"));
		}

		/// <summary>
		/// The attribute text must keep exactly the codes the body reads; a code added to only one
		/// of them makes the shown message disagree with what is evaluated.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=174, Cuadro="", Condicion="ToInt([51405]) == ToInt([51105]) + ToInt([51205]) + ToInt([51305])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes="51405, 51105, 51205, 51305")]
		public object EvalCode_1_174()
		{
			return ToInt(GetValue("51405")) == ToInt(GetValue("51105")) + ToInt(GetValue("51205")) + ToInt(GetValue("51305"));
		}

		/// <summary>
		/// Example: 51406 = -300 with 51106 = -200, 51206 = -100 and 51306 = 0 gives -300 == -300,
		/// which is true.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=175, Cuadro="", Condicion="ToInt([51406]) == ToInt([51106]) + ToInt([51206]) + ToInt([51306])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes="51406, 51106, 51206, 51306")]
		public object EvalCode_1_175()
		{
			return ToInt(GetValue("51406")) == ToInt(GetValue("51106")) + ToInt(GetValue("51206")) + ToInt(GetValue("51306"));
		}

		/// <summary>
		/// 51407 feeds EvalCode_1_189 in the closing-balance group.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=176, Cuadro="", Condicion="ToInt([51407]) == ToInt([51107]) + ToInt([51207]) + ToInt([51307])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes="51407, 51107, 51207, 51307")]
		public object EvalCode_1_176()
		{
			return ToInt(GetValue("51407")) == ToInt(GetValue("51107")) + ToInt(GetValue("51207")) + ToInt(GetValue("51307"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=177, Cuadro="", Condicion="ToInt([51408]) == ToInt([51108]) + ToInt([51208]) + ToInt([51308])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes="51408, 51108, 51208, 51308")]
		public object EvalCode_1_177()
		{
			return ToInt(GetValue("51408")) == ToInt(GetValue("51108")) + ToInt(GetValue("51208")) + ToInt(GetValue("51308"));
		}

		/// <summary>
		/// 51409 is an addend of EvalCode_1_191, and 51109 is the left side of EvalCode_1_165.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=178, Cuadro="", Condicion="ToInt([51409]) == ToInt([51109]) + ToInt([51209]) + ToInt([51309])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes="51409, 51109, 51209, 51309")]
		public object EvalCode_1_178()
		{
			return ToInt(GetValue("51409")) == ToInt(GetValue("51109")) + ToInt(GetValue("51209")) + ToInt(GetValue("51309"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=179, Cuadro="", Condicion="ToInt([51410]) == ToInt([51110]) + ToInt([51210]) + ToInt([51310])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes="51410, 51110, 51210, 51310")]
		public object EvalCode_1_179()
		{
			return ToInt(GetValue("51410")) == ToInt(GetValue("51110")) + ToInt(GetValue("51210")) + ToInt(GetValue("51310"));
		}

		/// <summary>
		/// The three addends share the last two digits 11 with 51411, and only the leading three
		/// digits change from 511 to 512 to 513.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=180, Cuadro="", Condicion="ToInt([51411]) == ToInt([51111]) + ToInt([51211]) + ToInt([51311])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIO DE VALOR.", Codes="51411, 51111, 51211, 51311")]
		public object EvalCode_1_180()
		{
			return ToInt(GetValue("51411")) == ToInt(GetValue("51111")) + ToInt(GetValue("51211")) + ToInt(GetValue("51311"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=181, Cuadro="", Condicion="ToInt([51412]) == ToInt([51112]) + ToInt([51212]) + ToInt([51312])", Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes="51412, 51112, 51212, 51312")]
		public object EvalCode_1_181()
		{
			return ToInt(GetValue("51412")) == ToInt(GetValue("51112")) + ToInt(GetValue("51212")) + ToInt(GetValue("51312"));
		}

		/// <summary>
		/// The total 51413 is checked against the three total codes 51113, 51213 and 51313 rather
		/// than against a sum of columns.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=182, Cuadro="", Condicion="ToInt([51413]) == ToInt([51113]) + ToInt([51213]) + ToInt([51313])", Descripcion="ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES TOTALES.", Codes="51413, 51113, 51213, 51313")]
		public object EvalCode_1_182()
		{
			// Example: 51413 = 5000 with 4000, 600 and 400 gives true; with 51313 = 0 the sum is
			// 4600 and the result is false.
			return ToInt(GetValue("51413")) == ToInt(GetValue("51113")) + ToInt(GetValue("51213")) + ToInt(GetValue("51313"));
		}

		/// <summary>
		/// The third group starts here. Each closing code 525NN must equal 514NN + 515NN + 516NN +
		/// 524NN, which reuses the adjusted opening value from the second group and the 516NN value
		/// checked at the end of this file.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=183, Cuadro="", Condicion="ToInt([52501]) == ToInt([51401]) + ToInt([51501]) + ToInt([51601]) + ToInt([52401])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes="52501, 51401, 51501, 51601, 52401")]
		public object EvalCode_1_183()
		{
			// Example: 52501 = 1500 with 51401 = 1000, 51501 = 300, 51601 = 200 and 52401 = 0
			// gives 1500 == 1500, which is true.
			return ToInt(GetValue("52501")) == ToInt(GetValue("51401")) + ToInt(GetValue("51501")) + ToInt(GetValue("51601")) + ToInt(GetValue("52401"));
		}

		/// <summary>
		/// 51602 is also the left side of EvalCode_1_203, which adds up seven rows.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=184, Cuadro="", Condicion="ToInt([52502]) == ToInt([51402]) + ToInt([51502]) + ToInt([51602]) + ToInt([52402])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes="52502, 51402, 51502, 51602, 52402")]
		public object EvalCode_1_184()
		{
			return ToInt(GetValue("52502")) == ToInt(GetValue("51402")) + ToInt(GetValue("51502")) + ToInt(GetValue("51602")) + ToInt(GetValue("52402"));
		}

		/// <summary>
		/// 51603 links this rule to EvalCode_1_204, and 51403 links it to EvalCode_1_172.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=185, Cuadro="", Condicion="ToInt([52503]) == ToInt([51403]) + ToInt([51503]) + ToInt([51603]) + ToInt([52403])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes="52503, 51403, 51503, 51603, 52403")]
		public object EvalCode_1_185()
		{
			return ToInt(GetValue("52503")) == ToInt(GetValue("51403")) + ToInt(GetValue("51503")) + ToInt(GetValue("51603")) + ToInt(GetValue("52403"));
		}

		/// <summary>
		/// This rule and EvalCode_1_173 share 51404, so if 51404 is wrong, both rules can fail.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=186, Cuadro="", Condicion="ToInt([52504]) == ToInt([51404]) + ToInt([51504]) + ToInt([51604]) + ToInt([52404])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes="52504, 51404, 51504, 51604, 52404")]
		public object EvalCode_1_186()
		{
			return ToInt(GetValue("52504")) == ToInt(GetValue("51404")) + ToInt(GetValue("51504")) + ToInt(GetValue("51604")) + ToInt(GetValue("52404"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=187, Cuadro="", Condicion="ToInt([52505]) == ToInt([51405]) + ToInt([51505]) + ToInt([51605]) + ToInt([52405])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes="52505, 51405, 51505, 51605, 52405")]
		public object EvalCode_1_187()
		{
			return ToInt(GetValue("52505")) == ToInt(GetValue("51405")) + ToInt(GetValue("51505")) + ToInt(GetValue("51605")) + ToInt(GetValue("52405"));
		}

		/// <summary>
		/// Example: 52506 = 0 with 51406 = -300, 51506 = 200, 51606 = 0 and 52406 = 100 sums to 0,
		/// so the result is true.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=188, Cuadro="", Condicion="ToInt([52506]) == ToInt([51406]) + ToInt([51506]) + ToInt([51606]) + ToInt([52406])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes="52506, 51406, 51506, 51606, 52406")]
		public object EvalCode_1_188()
		{
			return ToInt(GetValue("52506")) == ToInt(GetValue("51406")) + ToInt(GetValue("51506")) + ToInt(GetValue("51606")) + ToInt(GetValue("52406"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=189, Cuadro="", Condicion="ToInt([52507]) == ToInt([51407]) + ToInt([51507]) + ToInt([51607]) + ToInt([52407])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes="52507, 51407, 51507, 51607, 52407")]
		public object EvalCode_1_189()
		{
			return ToInt(GetValue("52507")) == ToInt(GetValue("51407")) + ToInt(GetValue("51507")) + ToInt(GetValue("51607")) + ToInt(GetValue("52407"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=190, Cuadro="", Condicion="ToInt([52508]) == ToInt([51408]) + ToInt([51508]) + ToInt([51608]) + ToInt([52408])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes="52508, 51408, 51508, 51608, 52408")]
		public object EvalCode_1_190()
		{
			return ToInt(GetValue("52508")) == ToInt(GetValue("51408")) + ToInt(GetValue("51508")) + ToInt(GetValue("51608")) + ToInt(GetValue("52408"));
		}

		/// <summary>
		/// 52409 is the fourth addend and follows the same 524 prefix as the other rules in this
		/// group.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=191, Cuadro="", Condicion="ToInt([52509]) == ToInt([51409]) + ToInt([51509]) + ToInt([51609]) + ToInt([52409])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes="52509, 51409, 51509, 51609, 52409")]
		public object EvalCode_1_191()
		{
			return ToInt(GetValue("52509")) == ToInt(GetValue("51409")) + ToInt(GetValue("51509")) + ToInt(GetValue("51609")) + ToInt(GetValue("52409"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=192, Cuadro="", Condicion="ToInt([52510]) == ToInt([51410]) + ToInt([51510]) + ToInt([51610]) + ToInt([52410])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes="52510, 51410, 51510, 51610, 52410")]
		public object EvalCode_1_192()
		{
			return ToInt(GetValue("52510")) == ToInt(GetValue("51410")) + ToInt(GetValue("51510")) + ToInt(GetValue("51610")) + ToInt(GetValue("52410"));
		}

		/// <summary>
		/// A value that GetValue returns for a code missing from the data still goes through ToInt,
		/// so these rules depend on what ToInt makes of it.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=193, Cuadro="", Condicion="ToInt([52511]) == ToInt([51411]) + ToInt([51511]) + ToInt([51611]) + ToInt([52411])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes="52511, 51411, 51511, 51611, 52411")]
		public object EvalCode_1_193()
		{
			return ToInt(GetValue("52511")) == ToInt(GetValue("51411")) + ToInt(GetValue("51511")) + ToInt(GetValue("51611")) + ToInt(GetValue("52411"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=194, Cuadro="", Condicion="ToInt([52512]) == ToInt([51412]) + ToInt([51512]) + ToInt([51612]) + ToInt([52412])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes="52512, 51412, 51512, 51612, 52412")]
		public object EvalCode_1_194()
		{
			return ToInt(GetValue("52512")) == ToInt(GetValue("51412")) + ToInt(GetValue("51512")) + ToInt(GetValue("51612")) + ToInt(GetValue("52412"));
		}

		/// <summary>
		/// The total 52513 is checked against the four total codes, just as EvalCode_1_169 and
		/// EvalCode_1_182 do for the earlier totals.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=195, Cuadro="", Condicion="ToInt([52513]) == ToInt([51413]) + ToInt([51513]) + ToInt([51613]) + ToInt([52413])", Descripcion="ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ACTUAL.", Codes="52513, 51413, 51513, 51613, 52413")]
		public object EvalCode_1_195()
		{
			// Example: 52513 = 12000 with 9000, 2000, 800 and 200 gives true; lowering any one
			// part by 1 makes the result false.
			return ToInt(GetValue("52513")) == ToInt(GetValue("51413")) + ToInt(GetValue("51513")) + ToInt(GetValue("51613")) + ToInt(GetValue("52413"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=196, Cuadro="", Condicion="ToInt([52508]) == ToInt([51408]) + ToInt([51508]) + ToInt([51608]) + ToInt([52408])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes="52508, 51408, 51508, 51608, 52408")]
		public object EvalCode_1_196()
		{
			// Example: 52508 = 700 with 51408 = 500, 51508 = 150, 51608 = -50 and 52408 = 100
			// gives 700 == 700, which is true.
			return ToInt(GetValue("52508")) == ToInt(GetValue("51408")) + ToInt(GetValue("51508")) + ToInt(GetValue("51608")) + ToInt(GetValue("52408"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=197, Cuadro="", Condicion="ToInt([52509]) == ToInt([51409]) + ToInt([51509]) + ToInt([51609]) + ToInt([52409])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes="52509, 51409, 51509, 51609, 52409")]
		public object EvalCode_1_197()
		{
			return ToInt(GetValue("52509")) == ToInt(GetValue("51409")) + ToInt(GetValue("51509")) + ToInt(GetValue("51609")) + ToInt(GetValue("52409"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=198, Cuadro="", Condicion="ToInt([52510]) == ToInt([51410]) + ToInt([51510]) + ToInt([51610]) + ToInt([52410])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes="52510, 51410, 51510, 51610, 52410")]
		public object EvalCode_1_198()
		{
			return ToInt(GetValue("52510")) == ToInt(GetValue("51410")) + ToInt(GetValue("51510")) + ToInt(GetValue("51610")) + ToInt(GetValue("52410"));
		}

		/// <summary>
		/// The Descripcion text is fixed, so a failure of this rule carries the same message
		/// whichever of the five values is off.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=199, Cuadro="", Condicion="ToInt([52511]) == ToInt([51411]) + ToInt([51511]) + ToInt([51611]) + ToInt([52411])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes="52511, 51411, 51511, 51611, 52411")]
		public object EvalCode_1_199()
		{
			return ToInt(GetValue("52511")) == ToInt(GetValue("51411")) + ToInt(GetValue("51511")) + ToInt(GetValue("51611")) + ToInt(GetValue("52411"));
		}

		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=200, Cuadro="", Condicion="ToInt([52512]) == ToInt([51412]) + ToInt([51512]) + ToInt([51612]) + ToInt([52412])", Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes="52512, 51412, 51512, 51612, 52412")]
		public object EvalCode_1_200()
		{
			return ToInt(GetValue("52512")) == ToInt(GetValue("51412")) + ToInt(GetValue("51512")) + ToInt(GetValue("51612")) + ToInt(GetValue("52412"));
		}

		/// <summary>
		/// This rule reads the same five codes listed in Codes, so the message points to all of
		/// them and not to the one that differs.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=201, Cuadro="", Condicion="ToInt([52513]) == ToInt([51413]) + ToInt([51513]) + ToInt([51613]) + ToInt([52413])", Descripcion="ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ACTUAL.", Codes="52513, 51413, 51513, 51613, 52413")]
		public object EvalCode_1_201()
		{
			return ToInt(GetValue("52513")) == ToInt(GetValue("51413")) + ToInt(GetValue("51513")) + ToInt(GetValue("51613")) + ToInt(GetValue("52413"));
		}

		/// <summary>
		/// The last group checks each 516NN code against seven rows, 517NN up to 523NN, whose
		/// leading three digits step by one. 51601 is also an addend of EvalCode_1_183.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=202, Cuadro="", Condicion="ToInt([51601]) == ToInt([51701]) + ToInt([51801]) + ToInt([51901]) + ToInt([52001]) + ToInt([52101]) + ToInt([52201]) + ToInt([52301])", Descripcion="ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes="51601, 51701, 51801, 51901, 52001, 52101, 52201, 52301")]
		public object EvalCode_1_202()
		{
			// Example: 51601 = 250 with 517 to 523 values of 100, 50, 0, 0, 100, 0 and 0 sums to
			// 250, so the result is true.
			return ToInt(GetValue("51601")) == ToInt(GetValue("51701")) + ToInt(GetValue("51801")) + ToInt(GetValue("51901")) + ToInt(GetValue("52001")) + ToInt(GetValue("52101")) + ToInt(GetValue("52201")) + ToInt(GetValue("52301"));
		}

		/// <summary>
		/// With seven addends, any single row off by some amount shifts the sum by that amount, so
		/// a gap of 30 between the two sides means the rows together are over or under by 30.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=203, Cuadro="", Condicion="ToInt([51602]) == ToInt([51702]) + ToInt([51802]) + ToInt([51902]) + ToInt([52002]) + ToInt([52102]) + ToInt([52202]) + ToInt([52302])", Descripcion="ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes="51602, 51702, 51802, 51902, 52002, 52102, 52202, 52302")]
		public object EvalCode_1_203()
		{
			return ToInt(GetValue("51602")) == ToInt(GetValue("51702")) + ToInt(GetValue("51802")) + ToInt(GetValue("51902")) + ToInt(GetValue("52002")) + ToInt(GetValue("52102")) + ToInt(GetValue("52202")) + ToInt(GetValue("52302"));
		}

		/// <summary>
		/// 51603 must equal the seven 5xx03 rows, and it then feeds EvalCode_1_185.
		/// </summary>
		[Sage.XBRL.ErrorBOE(Tipo=1, Orden=204, Cuadro="", Condicion="ToInt([51603]) == ToInt([51703]) + ToInt([51803]) + ToInt([51903]) + ToInt([52003]) + ToInt([52103]) + ToInt([52203]) + ToInt([52303])", Descripcion="ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes="51603, 51703, 51803, 51903, 52003, 52103, 52203, 52303")]
		public object EvalCode_1_204()
		{
			// All eight codes are read even when the left value is 0. An empty row block passes
			// only if the seven converted values also sum to 0.
			return ToInt(GetValue("51603")) == ToInt(GetValue("51703")) + ToInt(GetValue("51803")) + ToInt(GetValue("51903")) + ToInt(GetValue("52003")) + ToInt(GetValue("52103")) + ToInt(GetValue("52203")) + ToInt(GetValue("52303"));
		}

    }
}
