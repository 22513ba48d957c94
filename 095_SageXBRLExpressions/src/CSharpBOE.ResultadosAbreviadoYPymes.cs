/*
 * Validation rules for a filing, each returning a boolean boxed as object that is true when the
 * check passes. Every method reads fields by code string through GetValue, converts them with
 * ToInt or ToDate, and evaluates the expression that its ErrorBOE attribute also stores as text in
 * Condicion, together with the message in Descripcion and the codes read in Codes. Tipo 3 rules
 * check that a total equals the sum of its parts. Tipo 5 rules check that required fields are
 * filled and that related fields agree. Most current-year rules have a twin that reads six-digit
 * codes and whose description names the previous year. Results depend only on the values read, so
 * the rules can run in any order.
 */
using System;
using Sage.XBRL;
namespace Sage.XBRL.Expressions
{
	public partial class CSharpBOE : ICSharpBOE
	{
		#region Control_37100
				/// <summary>
				/// The attribute and the method body state the same check twice, once as text and
				/// once as code, so a change to one has to be copied into the other. Tipo and Orden
				/// together give each rule its place, here 3 and 171.
				/// </summary>
				[ErrorBOE(Tipo=3, Orden=171, Cuadro="", Condicion="ToInt([491009]) == (ToInt([401009]) + ToInt([402009]) + ToInt([403009]) + ToInt([404009]) + ToInt([405009]) + ToInt([406009]) + ToInt([407009]) + ToInt([408009]) + ToInt([409009]) + ToInt([410009]) + ToInt([411009]) + ToInt([412009]) + ToInt([413009]))",Descripcion="ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ANTERIOR.",Codes="491009, 401009, 402009, 403009, 404009, 405009, 406009, 407009, 408009, 409009, 410009, 411009, 412009, 413009")]
		public object EvalCode_3_171()
		{
			// Thirteen line items are converted one by one and added, then the sum is compared to
			// the total. For example, if only 401009=1000 and 404009=-400 are nonzero, the check
			// passes when 491009 is 600.
			return ToInt(GetValue("491009")) == ToInt(GetValue("401009")) + ToInt(GetValue("402009")) + ToInt(GetValue("403009")) + ToInt(GetValue("404009")) + ToInt(GetValue("405009")) + ToInt(GetValue("406009")) + ToInt(GetValue("407009")) + ToInt(GetValue("408009")) + ToInt(GetValue("409009")) + ToInt(GetValue("410009")) + ToInt(GetValue("411009")) + ToInt(GetValue("412009")) + ToInt(GetValue("413009"));
		}
		[ErrorBOE(Tipo=3, Orden=172, Cuadro="", Condicion="ToInt([49100]) == (ToInt([40100]) + ToInt([40200]) + ToInt([40300]) + ToInt([40400]) + ToInt([40500]) + ToInt([40600]) + ToInt([40700]) + ToInt([40800]) + ToInt([40900]) + ToInt([41000]) + ToInt([41100]) + ToInt([41200]) + ToInt([41300]))",Descripcion="ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ACTUAL.",Codes="49100, 40100, 40200, 40300, 40400, 40500, 40600, 40700, 40800, 40900, 41000, 41100, 41200, 41300")]
		public object EvalCode_3_172()
		{
			// Same sum as the previous-year rule but over five-digit codes. The result is false on
			// any difference, even a single unit of rounding.
			return ToInt(GetValue("49100")) == ToInt(GetValue("40100")) + ToInt(GetValue("40200")) + ToInt(GetValue("40300")) + ToInt(GetValue("40400")) + ToInt(GetValue("40500")) + ToInt(GetValue("40600")) + ToInt(GetValue("40700")) + ToInt(GetValue("40800")) + ToInt(GetValue("40900")) + ToInt(GetValue("41000")) + ToInt(GetValue("41100")) + ToInt(GetValue("41200")) + ToInt(GetValue("41300"));
		}
		[ErrorBOE(Tipo=3, Orden=173, Cuadro="", Condicion="ToInt([421009]) == (ToInt([421109]) + ToInt([421209]) + ToInt([421309]))",Descripcion="ERROR CUADRE OTROS INGRESOS Y GASTOS DE CARÁCTER FINANCIERO EJERCICIO ANTERIOR.",Codes="421009, 421109, 421209, 421309")]
		public object EvalCode_3_173()
		{
			// Three parts must add up to the subtotal. For example, 421109=20, 421209=20,
			// 421309=10 passes only if 421009 is 50, and 45 fails.
			return ToInt(GetValue("421009")) == ToInt(GetValue("421109")) + ToInt(GetValue("421209")) + ToInt(GetValue("421309"));
		}
		[ErrorBOE(Tipo=3, Orden=174, Cuadro="", Condicion="ToInt([42100]) == (ToInt([42110]) + ToInt([42120]) + ToInt([42130]))",Descripcion="ERROR CUADRE OTROS INGRESOS Y GASTOS DE CARÁCTER FINANCIERO EJERCICIO ACTUAL.",Codes="42100, 42110, 42120, 42130")]
		public object EvalCode_3_174()
		{
			return ToInt(GetValue("42100")) == ToInt(GetValue("42110")) + ToInt(GetValue("42120")) + ToInt(GetValue("42130"));
		}
		[ErrorBOE(Tipo=3, Orden=175, Cuadro="", Condicion="ToInt([492009]) == (ToInt([414009]) + ToInt([415009]) + ToInt([416009]) + ToInt([417009]) + ToInt([418009]) + ToInt([421009]))",Descripcion="ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ANTERIOR.",Codes="492009, 414009, 415009, 416009, 417009, 418009, 421009")]
		public object EvalCode_3_175()
		{
			// The last addend, 421009, is the subtotal that rule 173 checks, so a wrong part there
			// can make both rules fail.
			return ToInt(GetValue("492009")) == ToInt(GetValue("414009")) + ToInt(GetValue("415009")) + ToInt(GetValue("416009")) + ToInt(GetValue("417009")) + ToInt(GetValue("418009")) + ToInt(GetValue("421009"));
		}
		[ErrorBOE(Tipo=3, Orden=176, Cuadro="", Condicion="ToInt([49200]) == (ToInt([41400]) + ToInt([41500]) + ToInt([41600]) + ToInt([41700]) + ToInt([41800]) + ToInt([42100]))",Descripcion="ERROR CUADRE RESULTADO FINANCIERO EJERCICIO ACTUAL.",Codes="49200, 41400, 41500, 41600, 41700, 41800, 42100")]
		public object EvalCode_3_176()
		{
			// The last addend, 42100, is the subtotal that rule 174 checks, so these two rules
			// share an input.
			return ToInt(GetValue("49200")) == ToInt(GetValue("41400")) + ToInt(GetValue("41500")) + ToInt(GetValue("41600")) + ToInt(GetValue("41700")) + ToInt(GetValue("41800")) + ToInt(GetValue("42100"));
		}
		[ErrorBOE(Tipo=3, Orden=177, Cuadro="", Condicion="ToInt([516109]) == (ToInt([517109]) + ToInt([518109]) + ToInt([526109]))",Descripcion="ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR CON VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.",Codes="516109, 517109, 518109, 526109")]
		public object EvalCode_3_177()
		{
			// A three-part sum, the same pattern as rule 173, over the codes listed in the
			// attribute.
			return ToInt(GetValue("516109")) == ToInt(GetValue("517109")) + ToInt(GetValue("518109")) + ToInt(GetValue("526109"));
		}
		[ErrorBOE(Tipo=3, Orden=178, Cuadro="", Condicion="ToInt([933519]) == (ToInt([933019]) + ToInt([933119]) + ToInt([933219]) + ToInt([933319]) + ToInt([933419]))",Descripcion="ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE VALORES REPRESENTATIVOS DE DEUDA LARGO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.",Codes="933519, 933019, 933119, 933219, 933319, 933419")]
		public object EvalCode_3_178()
		{
			// A row of five previous-year values must add up to the total in 933519.
			return ToInt(GetValue("933519")) == ToInt(GetValue("933019")) + ToInt(GetValue("933119")) + ToInt(GetValue("933219")) + ToInt(GetValue("933319")) + ToInt(GetValue("933419"));
		}
		[ErrorBOE(Tipo=3, Orden=179, Cuadro="", Condicion="ToInt([93351]) == (ToInt([93301]) + ToInt([93311]) + ToInt([93321]) + ToInt([93331]) + ToInt([93341]))",Descripcion="ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE VALORES REPRESENTATIVOS DE DEUDA LARGO PLAZO AL FINAL DEL EJERCICIO ACTUAL.",Codes="93351, 93301, 93311, 93321, 93331, 93341")]
		public object EvalCode_3_179()
		{
			// The same five-part sum with five-digit codes.
			return ToInt(GetValue("93351")) == ToInt(GetValue("93301")) + ToInt(GetValue("93311")) + ToInt(GetValue("93321")) + ToInt(GetValue("93331")) + ToInt(GetValue("93341"));
		}
		[ErrorBOE(Tipo=3, Orden=180, Cuadro="", Condicion="ToInt([933529]) == (ToInt([933029]) + ToInt([933129]) + ToInt([933229]) + ToInt([933329]) + ToInt([933429]))",Descripcion="ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE VALORES REPRESENTATIVOS DE DEUDA CORTO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.",Codes="933529, 933029, 933129, 933229, 933329, 933429")]
		public object EvalCode_3_180()
		{
			return ToInt(GetValue("933529")) == ToInt(GetValue("933029")) + ToInt(GetValue("933129")) + ToInt(GetValue("933229")) + ToInt(GetValue("933329")) + ToInt(GetValue("933429"));
		}
		[ErrorBOE(Tipo=3, Orden=181, Cuadro="", Condicion="ToInt([93352]) == (ToInt([933529]) + ToInt([93312]) + ToInt([93322]) + ToInt([93332]) + ToInt([93342]))",Descripcion="ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE VALORES REPRESENTATIVOS DE DEUDA CORTO PLAZO AL FINAL DEL EJERCICIO ACTUAL.",Codes="93352, 933529, 93312, 93322, 93332, 93342")]
		public object EvalCode_3_181()
		{
			// The first addend is 933529, the total that rule 180 checks, and not a five-digit
			// code. The body and Condicion agree on this, so changing the first addend means
			// changing both.
			return ToInt(GetValue("93352")) == ToInt(GetValue("933529")) + ToInt(GetValue("93312")) + ToInt(GetValue("93322")) + ToInt(GetValue("93332")) + ToInt(GetValue("93342"));
		}
		[ErrorBOE(Tipo=3, Orden=182, Cuadro="", Condicion="ToInt([933539]) == (ToInt([933039]) + ToInt([933139]) + ToInt([933239]) + ToInt([933339]) + ToInt([933439]))",Descripcion="ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE CRÉDITOS, DERIVADOS Y OTROS, LARGO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.",Codes="933539, 933039, 933139, 933239, 933339, 933439")]
		public object EvalCode_3_182()
		{
			return ToInt(GetValue("933539")) == ToInt(GetValue("933039")) + ToInt(GetValue("933139")) + ToInt(GetValue("933239")) + ToInt(GetValue("933339")) + ToInt(GetValue("933439"));
		}
		[ErrorBOE(Tipo=3, Orden=183, Cuadro="", Condicion="ToInt([93353]) == (ToInt([933539]) + ToInt([93313]) + ToInt([93323]) + ToInt([93333]) + ToInt([93343]))",Descripcion="ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE CRÉDITOS, DERIVADOS Y OTROS, LARGO PLAZO AL FINAL DEL EJERCICIO ACTUAL.",Codes="93353, 933539, 93313, 93323, 93333, 93343")]
		public object EvalCode_3_183()
		{
			// The first addend is 933539, the total checked by rule 182, followed by four
			// five-digit parts.
			return ToInt(GetValue("93353")) == ToInt(GetValue("933539")) + ToInt(GetValue("93313")) + ToInt(GetValue("93323")) + ToInt(GetValue("93333")) + ToInt(GetValue("93343"));
		}
		[ErrorBOE(Tipo=3, Orden=184, Cuadro="", Condicion="ToInt([933549]) == (ToInt([933049]) + ToInt([933149]) + ToInt([933249]) + ToInt([933349]) + ToInt([933449]))",Descripcion="ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE CRÉDITOS, DERIVADOS Y OTROS, CORTO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.",Codes="933549, 933049, 933149, 933249, 933349, 933449")]
		public object EvalCode_3_184()
		{
			return ToInt(GetValue("933549")) == ToInt(GetValue("933049")) + ToInt(GetValue("933149")) + ToInt(GetValue("933249")) + ToInt(GetValue("933349")) + ToInt(GetValue("933449"));
		}
		[ErrorBOE(Tipo=3, Orden=185, Cuadro="", Condicion="ToInt([93354]) == (ToInt([933549]) + ToInt([93314]) + ToInt([93324]) + ToInt([93334]) + ToInt([93344]))",Descripcion="ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE CRÉDITOS, DERIVADOS Y OTROS, CORTO PLAZO AL FINAL DEL EJERCICIO ACTUAL.",Codes="93354, 933549, 93314, 93324, 93334, 93344")]
		public object EvalCode_3_185()
		{
			// The first addend is 933549, the total checked by rule 184, so the result depends on
			// the value that rule compares.
			return ToInt(GetValue("93354")) == ToInt(GetValue("933549")) + ToInt(GetValue("93314")) + ToInt(GetValue("93324")) + ToInt(GetValue("93334")) + ToInt(GetValue("93344"));
		}
		[ErrorBOE(Tipo=3, Orden=186, Cuadro="", Condicion="ToInt([933559]) == (ToInt([933059]) + ToInt([933159]) + ToInt([933259]) + ToInt([933359]) + ToInt([933459]))",Descripcion="ERROR CUADRE PÉRDIDAS TOTALES POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS LARGO PLAZO AL FINAL DEL EJERCICIO ANTERIOR (COLUMNA).",Codes="933559, 933059, 933159, 933259, 933359, 933459")]
		public object EvalCode_3_186()
		{
			return ToInt(GetValue("933559")) == ToInt(GetValue("933059")) + ToInt(GetValue("933159")) + ToInt(GetValue("933259")) + ToInt(GetValue("933359")) + ToInt(GetValue("933459"));
		}
		[ErrorBOE(Tipo=3, Orden=187, Cuadro="", Condicion="ToInt([93355]) == (ToInt([933559]) + ToInt([93315]) + ToInt([93325]) + ToInt([93335]) + ToInt([93345]))",Descripcion="ERROR CUADRE PÉRDIDAS TOTALES POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS LARGO PLAZO AL FINAL DEL EJERCICIO ACTUAL (COLUMNA).",Codes="93355, 933559, 93315, 93325, 93335, 93345")]
		public object EvalCode_3_187()
		{
			// The first addend is 933559, the total checked by rule 186.
			return ToInt(GetValue("93355")) == ToInt(GetValue("933559")) + ToInt(GetValue("93315")) + ToInt(GetValue("93325")) + ToInt(GetValue("93335")) + ToInt(GetValue("93345"));
		}
		[ErrorBOE(Tipo=3, Orden=188, Cuadro="", Condicion="ToInt([933569]) == (ToInt([933069]) + ToInt([933169]) + ToInt([933269]) + ToInt([933369]) + ToInt([933469]))",Descripcion="ERROR CUADRE PÉRDIDAS TOTALES POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS CORTO PLAZO AL FINAL DEL EJERCICIO ANTERIOR (COLUMNA).",Codes="933569, 933069, 933169, 933269, 933369, 933469")]
		public object EvalCode_3_188()
		{
			return ToInt(GetValue("933569")) == ToInt(GetValue("933069")) + ToInt(GetValue("933169")) + ToInt(GetValue("933269")) + ToInt(GetValue("933369")) + ToInt(GetValue("933469"));
		}
		[ErrorBOE(Tipo=3, Orden=189, Cuadro="", Condicion="ToInt([93356]) == (ToInt([933569]) + ToInt([93316]) + ToInt([93326]) + ToInt([93336]) + ToInt([93346]))",Descripcion="ERROR CUADRE PÉRDIDAS TOTALES POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS CORTO PLAZO AL FINAL DEL EJERCICIO ACTUAL (COLUMNA).",Codes="93356, 933569, 93316, 93326, 93336, 93346")]
		public object EvalCode_3_189()
		{
			// The first addend is 933569, the total checked by rule 188.
			return ToInt(GetValue("93356")) == ToInt(GetValue("933569")) + ToInt(GetValue("93316")) + ToInt(GetValue("93326")) + ToInt(GetValue("93336")) + ToInt(GetValue("93346"));
		}
		[ErrorBOE(Tipo=3, Orden=190, Cuadro="", Condicion="ToInt([95000]) == (ToInt([95001]) + ToInt([95005]))",Descripcion="ERROR CUADRE CONSUMO DE MERCADERÍAS EJERCICIO ACTUAL.",Codes="95000, 95001, 95005")]
		public object EvalCode_3_190()
		{
			// A two-part sum. For example, 95001=300 and 95005=-50 passes only when 95000 is 250.
			return ToInt(GetValue("95000")) == ToInt(GetValue("95001")) + ToInt(GetValue("95005"));
		}
		[ErrorBOE(Tipo=3, Orden=191, Cuadro="", Condicion="ToInt([950009]) == (ToInt([950019]) + ToInt([950059]))",Descripcion="ERROR CUADRE CONSUMO DE MERCADERÍAS EJERCICIO ANTERIOR.",Codes="950009, 950019, 950059")]
		public object EvalCode_3_191()
		{
			return ToInt(GetValue("950009")) == ToInt(GetValue("950019")) + ToInt(GetValue("950059"));
		}
		[ErrorBOE(Tipo=3, Orden=192, Cuadro="", Condicion="ToInt([95006]) == (ToInt([95007]) + ToInt([95011]))",Descripcion="ERROR CUADRE CONSUMO DE MATERIAS PRIMAS Y OTRAS MATERIAS CONSUMIBLES EJERCICIO ACTUAL.",Codes="95006, 95007, 95011")]
		public object EvalCode_3_192()
		{
			return ToInt(GetValue("95006")) == ToInt(GetValue("95007")) + ToInt(GetValue("95011"));
		}
		[ErrorBOE(Tipo=3, Orden=193, Cuadro="", Condicion="ToInt([950069]) == (ToInt([950079]) + ToInt([950119]))",Descripcion="ERROR CUADRE CONSUMO DE MATERIAS PRIMAS Y OTRAS MATERIAS CONSUMIBLES EJERCICIO ANTERIOR.",Codes="950069, 950079, 950119")]
		public object EvalCode_3_193()
		{
			return ToInt(GetValue("950069")) == ToInt(GetValue("950079")) + ToInt(GetValue("950119"));
		}
		[ErrorBOE(Tipo=3, Orden=194, Cuadro="", Condicion="ToInt([94603]) == (ToInt([94600]) + ToInt([94601]) + ToInt([94602]))",Descripcion="ERROR CUADRE IMPORTE BRUTO AL CIERRE DEL EJERCICIO DERECHOS EMISIÓN GASES EFECTO INVERNADERO.",Codes="94603, 94600, 94601, 94602")]
		public object EvalCode_3_194()
		{
			// Three inputs must add up to the closing total in 94603.
			return ToInt(GetValue("94603")) == ToInt(GetValue("94600")) + ToInt(GetValue("94601")) + ToInt(GetValue("94602"));
		}
		[ErrorBOE(Tipo=3, Orden=195, Cuadro="", Condicion="ToInt([94607]) == (ToInt([94604]) + ToInt([94605]) + ToInt([94606]))",Descripcion="ERROR CUADRE CORRECCIONES DE VALOR POR DETERIORO AL CIERRE DEL EJERCICIO DERECHOS EMISIÓN GASES EFECTO INVERNADERO.",Codes="94607, 94604, 94605, 94606")]
		public object EvalCode_3_195()
		{
			return ToInt(GetValue("94607")) == ToInt(GetValue("94604")) + ToInt(GetValue("94605")) + ToInt(GetValue("94606"));
		}
		[ErrorBOE(Tipo=3, Orden=196, Cuadro="", Condicion="ToInt([94608]) == (ToInt([94610]) + ToInt([94611]) + ToInt([94612]))",Descripcion="ERROR CUADRE GASTOS DEL EJERCICIO EMISIÓN GASES EFECTO INVERNADERO.",Codes="94608, 94610, 94611, 94612")]
		public object EvalCode_3_196()
		{
			// The parts are 94610 to 94612, and 94609 is not read, so a value in 94609 does not
			// change the result.
			return ToInt(GetValue("94608")) == ToInt(GetValue("94610")) + ToInt(GetValue("94611")) + ToInt(GetValue("94612"));
		}

		[ErrorBOE(Tipo=5, Orden=1, Cuadro="", Condicion="[01010] != \"\"",Descripcion="RELLENAR NIF.",Codes="01010")]
		public object EvalCode_5_1()
		{
			// The field passes when it is anything other than the empty string. No format or
			// length is checked.
			return GetValue("01010") != "";
		}
		[ErrorBOE(Tipo=5, Orden=2, Cuadro="", Condicion="((ToInt([01011]) == 1) && (ToInt([01012]) == 0) && ([01013] == \"\"))       || ((ToInt([01012]) == 1) && (ToInt([01011]) == 0) && ([01013] == \"\"))       || (([01013] != \"\") && (ToInt([01011]) == 0) && (ToInt([01012]) == 0))",Descripcion="COMPROBAR LA DESCRIPCIÓN DE LA FORMA JURÍDICA DE LA SOCIEDAD.",Codes="01011, 01012, 01013")]
		public object EvalCode_5_2()
		{
			// Because && binds tighter than ||, this is three alternatives, and exactly one must
			// hold. It passes with 01011=1, 01012=0 and 01013 empty, or with 01012=1, 01011=0 and
			// 01013 empty, or with text in 01013 and both flags 0. Both flags set to 1, or a flag
			// of 1 together with text, fails.
			return ToInt(GetValue("01011")) == 1 && ToInt(GetValue("01012")) == 0 && GetValue("01013") == "" || ToInt(GetValue("01012")) == 1 && ToInt(GetValue("01011")) == 0 && GetValue("01013") == "" || GetValue("01013") != "" && ToInt(GetValue("01011")) == 0 && ToInt(GetValue("01012")) == 0;
		}
		[ErrorBOE(Tipo=5, Orden=3, Cuadro="", Condicion="[01020] != \"\"",Descripcion="RELLENAR DENOMINACIÓN SOCIAL.",Codes="01020")]
		public object EvalCode_5_3()
		{
			return GetValue("01020") != "";
		}
		[ErrorBOE(Tipo=5, Orden=4, Cuadro="", Condicion="[01022] != \"\"",Descripcion="RELLENAR DOMICILIO SOCIAL.",Codes="01022")]
		public object EvalCode_5_4()
		{
			return GetValue("01022") != "";
		}
		[ErrorBOE(Tipo=5, Orden=5, Cuadro="", Condicion="[01023] != \"\"",Descripcion="RELLENAR MUNICIPIO.",Codes="01023")]
		public object EvalCode_5_5()
		{
			return GetValue("01023") != "";
		}
		[ErrorBOE(Tipo=5, Orden=6, Cuadro="", Condicion="[01025] != \"\"",Descripcion="RELLENAR PROVINCIA.",Codes="01025")]
		public object EvalCode_5_6()
		{
			return GetValue("01025") != "";
		}
		[ErrorBOE(Tipo=5, Orden=7, Cuadro="", Condicion="[02009] != \"\"",Descripcion="RELLENAR ACTIVIDAD PRINCIPAL.",Codes="02009")]
		public object EvalCode_5_7()
		{
			return GetValue("02009") != "";
		}
		[ErrorBOE(Tipo=5, Orden=8, Cuadro="", Condicion="[01101] != \"\"",Descripcion="COMPROBAR FECHA DE CIERRE.",Codes="01101")]
		public object EvalCode_5_8()
		{
			return GetValue("01101") != "";
		}
		[ErrorBOE(Tipo=5, Orden=9, Cuadro="", Condicion="if ([01102] != \"\" && [01101] != \"\") { return (ToDate([01102]) < ToDate([01101])); } else { return true; }",Descripcion="FECHA DE INICIO DEL EJERCICIO ACTUAL SUPERIOR A LA FECHA DE CIERRE.",Codes="01102, 01101")]
		public object EvalCode_5_9()
		{
			// The dates are compared only when both fields are filled. If either is empty the rule
			// passes, so a missing date is left to rule 8.
			if(GetValue("01102") != "" && GetValue("01101") != "")
			{
				// The comparison is strict, so a start date equal to the close date fails.
				return (ToDate(GetValue("01102")) < ToDate(GetValue("01101")));
			} else {
				return true;
			}
		}
		[ErrorBOE(Tipo=5, Orden=10, Cuadro="", Condicion="if ([011029] != \"\" && [011019] != \"\") { return (ToDate([011029]) < ToDate([011019])); } else { return true; }",Descripcion="FECHA DE INICIO DEL EJERCICIO ANTERIOR SUPERIOR A LA FECHA DE CIERRE.",Codes="011029, 011019")]
		public object EvalCode_5_10()
		{
			// Same check as rule 9 for the previous-year pair. An empty field in either position
			// makes the rule pass.
			if(GetValue("011029") != "" && GetValue("011019") != "")
			{
				return (ToDate(GetValue("011029")) < ToDate(GetValue("011019")));
			} else {
				return true;
			}
		}
		[ErrorBOE(Tipo=5, Orden=11, Cuadro="", Condicion="[01902] != \"\"",Descripcion="ATENCIÓN, VERIFICAR QUE LA EMPRESA HA OPTADO POR LA ADOPCIÓN DE CRITERIOS PARA MICROEMPRESAS.",Codes="01902")]
		public object EvalCode_5_11()
		{
			return GetValue("01902") != "";
		}
		[ErrorBOE(Tipo=5, Orden=13, Cuadro="", Condicion="if (Math.Abs(ToInt([406009])) > 0) { return (ToInt([040019]) + ToInt([040029]) > 0); } else { return true; }",Descripcion="PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.",Codes="406009, 040019, 040029")]
		public object EvalCode_5_13()
		{
			// Math.Abs lets a negative expense count as well as a positive one. For example,
			// 406009=-1200 gives 1200 > 0, so the two staff counts must add up to more than 0.
			if(Math.Abs(ToInt(GetValue("406009"))) > 0)
			{
				return ToInt(GetValue("040019")) + ToInt(GetValue("040029")) > 0;
			} else {
				return true;
			}
		}
		[ErrorBOE(Tipo=5, Orden=14, Cuadro="", Condicion="if (Math.Abs(ToInt([40600])) > 0) { return (ToInt([04001]) + ToInt([04002]) > 0); } else { return true; }",Descripcion="PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.",Codes="40600, 04001, 04002")]
		public object EvalCode_5_14()
		{
			// Current-year twin of rule 13. Any nonzero expense needs a positive staff total in
			// 04001 plus 04002.
			if(Math.Abs(ToInt(GetValue("40600"))) > 0)
			{
				return ToInt(GetValue("04001")) + ToInt(GetValue("04002")) > 0;
			} else {
				return true;
			}
		}
		[ErrorBOE(Tipo=5, Orden=15, Cuadro="", Condicion="if (ToInt([406009]) == 0) { return (ToInt([040019]) + ToInt([040029]) == 0); } else { return true; }",Descripcion="PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.",Codes="406009, 040019, 040029")]
		public object EvalCode_5_15()
		{
			// Math.Abs on both sides is the same as testing ToInt == 0, which matches Condicion.
			// With rule 13 this forms a pair: a zero expense requires a zero staff total, and a
			// nonzero expense requires a positive one.
			if(Math.Abs(ToInt(GetValue("406009"))) == Math.Abs(0))
			{
				return ToInt(GetValue("040019")) + ToInt(GetValue("040029")) == 0;
			} else {
				return true;
			}
		}
		[ErrorBOE(Tipo=5, Orden=16, Cuadro="", Condicion="if (ToInt([40600]) == 0) { return (ToInt([04001]) + ToInt([04002]) == 0); } else { return true; }",Descripcion="PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.",Codes="40600, 04001, 04002")]
		public object EvalCode_5_16()
		{
			// Current-year counterpart of rule 15. Zero expense in 40600 requires 04001 + 04002 to
			// be exactly 0.
			if(Math.Abs(ToInt(GetValue("40600"))) == Math.Abs(0))
			{
				return ToInt(GetValue("04001")) + ToInt(GetValue("04002")) == 0;
			} else {
				return true;
			}
		}
		[ErrorBOE(Tipo=5, Orden=17, Cuadro="", Condicion="ToInt([100009]) == ToInt([300009])",Descripcion="ACTIVO NO IGUAL A PASIVO EJERCICIO ANTERIOR.",Codes="100009, 300009")]
		public object EvalCode_5_17()
		{
			// Compares the two previous-year totals as integers after ToInt.
			return ToInt(GetValue("100009")) == ToInt(GetValue("300009"));
		}
		[ErrorBOE(Tipo=5, Orden=18, Cuadro="", Condicion="ToInt([10000]) == ToInt([30000])",Descripcion="ACTIVO NO IGUAL A PASIVO EJERCICIO ACTUAL.",Codes="10000, 30000")]
		public object EvalCode_5_18()
		{
			// Totals are compared after ToInt, so any difference that remains after conversion
			// fails the rule.
			return ToInt(GetValue("10000")) == ToInt(GetValue("30000"));
		}
		[ErrorBOE(Tipo=5, Orden=19, Cuadro="", Condicion="[10000] != \"\"",Descripcion="ACTIVO EJERCICIO ACTUAL SIN CUMPLIMENTAR.",Codes="10000")]
		public object EvalCode_5_19()
		{
			// Only checks that the total is filled. Whether it matches the liabilities total is
			// left to rule 18.
			return GetValue("10000") != "";
		}
		[ErrorBOE(Tipo=5, Orden=20, Cuadro="", Condicion="if ([100009] != \"\") { return [011029] != \"\"; } else { return [011029] == \"\"; }",Descripcion="ACTIVO EJERCICIO ANTERIOR SIN CUMPLIMENTAR.",Codes="100009, 011029")]
		public object EvalCode_5_20()
		{
			// Makes the previous-year assets total and the previous-year start date 011029 appear
			// together. If the total is filled the date must be filled too, and if the total is
			// empty the date must be empty.
			if(GetValue("100009") != "")
			{
				return GetValue("011029") != "";
			} else {
				// Passes when both fields are empty, so a filing with no previous-year figures is
				// accepted.
				return GetValue("011029") == "";
			}
		}
		[ErrorBOE(Tipo=5, Orden=21, Cuadro="", Condicion="[30000] != \"\"",Descripcion="PASIVO EJERCICIO ACTUAL SIN CUMPLIMENTAR.",Codes="30000")]
		public object EvalCode_5_21()
		{
			return GetValue("30000") != "";
		}
		[ErrorBOE(Tipo=5, Orden=22, Cuadro="", Condicion="if ([300009] != \"\") { return [011029] != \"\"; } else { return [011029] == \"\"; }",Descripcion="PASIVO EJERCICIO ANTERIOR SIN CUMPLIMENTAR.",Codes="300009, 011029")]
		public object EvalCode_5_22()
		{
			// Same pairing as rule 20, but ties the previous-year liabilities total 300009 to the
			// start date 011029.
			if(GetValue("300009") != "")
			{
				return GetValue("011029") != "";
			} else {
				return GetValue("011029") == "";
			}
		}
		[ErrorBOE(Tipo=5, Orden=23, Cuadro="", Condicion="ToInt([217009]) == ToInt([495009])",Descripcion="EL RESULTADO DEL EJERCICIO DEL EJERCICIO ANTERIOR DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.",Codes="217009, 495009")]
		public object EvalCode_5_23()
		{
			// Ties the previous-year result in 217009 to 495009. Both are converted with ToInt
			// before the equality test, so they must agree as integers.
			return ToInt(GetValue("217009")) == ToInt(GetValue("495009"));
		}
		#endregion
	}
}
