/*
 * Balance checks on a set of reported figures. Each method fetches values by numeric code through
 * GetValue, converts each one with ToInt, and returns whether the first value equals the sum of
 * the rest. Most rules come in pairs: one for the prior-year codes, which are the current-year
 * code with a 9 appended (21300 becomes 213009), and one for the current-year codes. An
 * ErrorBOEAttribute on each method holds the same check as text in Condicion, the operand codes in
 * Codes, a description, and the Tipo and Orden numbers that the method name repeats. Subtotals
 * checked by one rule reappear as addends in broader rules, up to the equity-and-liabilities total
 * and the operating result.
 */
namespace Sage.XBRL.Expressions
{
	public partial class CSharpBOE : ICSharpBOE
	{
		/// <summary>
		/// Tipo and Orden match the 1 and 42 in the method name. Codes lists the total first and
		/// then the addends, in the same order Condicion uses them. Cuadro is empty in every rule
		/// here. Condicion restates the return expression, writing each GetValue("code") as [code],
		/// so any edit to one has to be copied to the other.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 42, Cuadro = "", Condicion = "ToInt([21100]) == ToInt([21110]) + ToInt([21120])", Descripcion = "ERROR CUADRE CAPITAL EJERCICIO ACTUAL.", Codes = "21100, 21110, 21120")]
		public object EvalCode_1_42()
		{
			// Each value goes through ToInt on its own before the addition, so the test is exact
			// integer equality with no tolerance. With 21110 = 1000 and 21120 = -200, only 21100 =
			// 800 yields true. The bool is returned boxed as object. 21100 is also an addend in
			// EvalCode_1_50.
			return ToInt(this.GetValue("21100")) == ToInt(this.GetValue("21110")) + ToInt(this.GetValue("21120"));
		}

		/// <summary>
		/// Prior-year twin of EvalCode_1_44: every code is the current-year code with a 9 appended,
		/// and the same two-part split is checked.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 43, Cuadro = "", Condicion = "ToInt([213009]) == ToInt([213109]) + ToInt([213209])", Descripcion = "ERROR CUADRE TOTAL RESERVAS EJERCICIO ANTERIOR.", Codes = "213009, 213109, 213209")]
		public object EvalCode_1_43()
		{
			// 213009 is also one of the nine addends in EvalCode_1_49, so changing how it is read
			// affects both rules.
			return ToInt(this.GetValue("213009")) == ToInt(this.GetValue("213109")) + ToInt(this.GetValue("213209"));
		}

		/// <summary>
		/// Current-year reserves total, split into two parts; 21300 feeds the own-funds total in
		/// EvalCode_1_50.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 44, Cuadro = "", Condicion = "ToInt([21300]) == ToInt([21310]) + ToInt([21320])", Descripcion = "ERROR CUADRE TOTAL RESERVAS EJERCICIO ACTUAL.", Codes = "21300, 21310, 21320")]
		public object EvalCode_1_44()
		{
			// With 21310 = 500 and 21320 = 0, only 21300 = 500 returns true.
			return ToInt(this.GetValue("21300")) == ToInt(this.GetValue("21310")) + ToInt(this.GetValue("21320"));
		}

		/// <summary>
		/// Prior-year counterpart of EvalCode_1_46; 215009 is one of the addends summed in
		/// EvalCode_1_49.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 45, Cuadro = "", Condicion = "ToInt([215009]) == ToInt([215109]) + ToInt([215209])", Descripcion = "ERROR CUADRE TOTAL RESULTADOS EJERCICIOS ANTERIORES EJERCICIO ANTERIOR.", Codes = "215009, 215109, 215209")]
		public object EvalCode_1_45()
		{
			return ToInt(this.GetValue("215009")) == ToInt(this.GetValue("215109")) + ToInt(this.GetValue("215209"));
		}

		/// <summary>
		/// Current-year version of the previous rule; 21500 in turn feeds EvalCode_1_50.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 46, Cuadro = "", Condicion = "ToInt([21500]) == ToInt([21510]) + ToInt([21520])", Descripcion = "ERROR CUADRE TOTAL RESULTADOS EJERCICIOS ANTERIORES EJERCICIO ACTUAL.", Codes = "21500, 21510, 21520")]
		public object EvalCode_1_46()
		{
			return ToInt(this.GetValue("21500")) == ToInt(this.GetValue("21510")) + ToInt(this.GetValue("21520"));
		}

		/// <summary>
		/// Prior-year own-funds total against nine addends, 211009 through 219009 in steps of 1000.
		/// Two of these, 213009 and 215009, are themselves checked by EvalCode_1_43 and
		/// EvalCode_1_45.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 49, Cuadro = "", Condicion = "ToInt([210009]) == ToInt([211009]) + ToInt([212009]) + ToInt([213009]) + ToInt([214009]) + ToInt([215009]) + ToInt([216009]) + ToInt([217009]) + ToInt([218009]) + ToInt([219009])", Descripcion = "ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ANTERIOR.", Codes = "210009, 211009, 212009, 213009, 214009, 215009, 216009, 217009, 218009, 219009")]
		public object EvalCode_1_49()
		{
			// With 211009 = 3000, 213009 = 500, 215009 = -200 and the other six at 0, 210009 must
			// be 3300.
			return ToInt(this.GetValue("210009")) == ToInt(this.GetValue("211009")) + ToInt(this.GetValue("212009")) + ToInt(this.GetValue("213009")) + ToInt(this.GetValue("214009")) + ToInt(this.GetValue("215009")) + ToInt(this.GetValue("216009")) + ToInt(this.GetValue("217009")) + ToInt(this.GetValue("218009")) + ToInt(this.GetValue("219009"));
		}

		/// <summary>
		/// Current-year own-funds total against 21100 through 21900. 21100, 21300 and 21500 are
		/// each verified by EvalCode_1_42, _44 and _46, and 21000 is then used by EvalCode_1_54.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 50, Cuadro = "", Condicion = "ToInt([21000]) == ToInt([21100]) + ToInt([21200]) + ToInt([21300]) + ToInt([21400]) + ToInt([21500]) + ToInt([21600]) + ToInt([21700]) + ToInt([21800]) + ToInt([21900])", Descripcion = "ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ACTUAL.", Codes = "21000, 21100, 21200, 21300, 21400, 21500, 21600, 21700, 21800, 21900")]
		public object EvalCode_1_50()
		{
			return ToInt(this.GetValue("21000")) == ToInt(this.GetValue("21100")) + ToInt(this.GetValue("21200")) + ToInt(this.GetValue("21300")) + ToInt(this.GetValue("21400")) + ToInt(this.GetValue("21500")) + ToInt(this.GetValue("21600")) + ToInt(this.GetValue("21700")) + ToInt(this.GetValue("21800")) + ToInt(this.GetValue("21900"));
		}

		/// <summary>
		/// Prior-year total against five parts, 221009 to 225009; 220009 feeds EvalCode_1_53.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 51, Cuadro = "", Condicion = "ToInt([220009]) == ToInt([221009]) + ToInt([222009]) + ToInt([223009]) + ToInt([224009]) + ToInt([225009])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIO DE VALOR EJERCICIO ANTERIOR.", Codes = "220009, 221009, 222009, 223009, 224009, 225009")]
		public object EvalCode_1_51()
		{
			return ToInt(this.GetValue("220009")) == ToInt(this.GetValue("221009")) + ToInt(this.GetValue("222009")) + ToInt(this.GetValue("223009")) + ToInt(this.GetValue("224009")) + ToInt(this.GetValue("225009"));
		}

		/// <summary>
		/// Current-year version of the previous rule; 22000 feeds EvalCode_1_54.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 52, Cuadro = "", Condicion = "ToInt([22000]) == ToInt([22100]) + ToInt([22200]) + ToInt([22300]) + ToInt([22400]) + ToInt([22500])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIO DE VALOR EJERCICIO ACTUAL.", Codes = "22000, 22100, 22200, 22300, 22400, 22500")]
		public object EvalCode_1_52()
		{
			return ToInt(this.GetValue("22000")) == ToInt(this.GetValue("22100")) + ToInt(this.GetValue("22200")) + ToInt(this.GetValue("22300")) + ToInt(this.GetValue("22400")) + ToInt(this.GetValue("22500"));
		}

		/// <summary>
		/// Joins the prior-year totals checked in EvalCode_1_49 and EvalCode_1_51 with 230009.
		/// 200009 then feeds EvalCode_1_69.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 53, Cuadro = "", Condicion = "ToInt([200009]) == ToInt([210009]) + ToInt([220009]) + ToInt([230009])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "200009, 210009, 220009, 230009")]
		public object EvalCode_1_53()
		{
			return ToInt(this.GetValue("200009")) == ToInt(this.GetValue("210009")) + ToInt(this.GetValue("220009")) + ToInt(this.GetValue("230009"));
		}

		/// <summary>
		/// Current-year equity total, built from the totals of EvalCode_1_50 and EvalCode_1_52 plus
		/// 23000.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 54, Cuadro = "", Condicion = "ToInt([20000]) == ToInt([21000]) + ToInt([22000]) + ToInt([23000])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "20000, 21000, 22000, 23000")]
		public object EvalCode_1_54()
		{
			// With 21000 = 3300, 22000 = -100 and 23000 = 0, only 20000 = 3200 passes.
			return ToInt(this.GetValue("20000")) == ToInt(this.GetValue("21000")) + ToInt(this.GetValue("22000")) + ToInt(this.GetValue("23000"));
		}

		/// <summary>
		/// Prior-year four-part split; 311009 is one of the addends in EvalCode_1_59.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 55, Cuadro = "", Condicion = "ToInt([311009]) == ToInt([311109]) + ToInt([311209]) + ToInt([311309]) + ToInt([311409])", Descripcion = "ERROR CUADRE TOTAL PROVISIONES A LARGO PLAZO EJERCICIO ANTERIOR.", Codes = "311009, 311109, 311209, 311309, 311409")]
		public object EvalCode_1_55()
		{
			return ToInt(this.GetValue("311009")) == ToInt(this.GetValue("311109")) + ToInt(this.GetValue("311209")) + ToInt(this.GetValue("311309")) + ToInt(this.GetValue("311409"));
		}

		/// <summary>
		/// Current-year four-part split; 31100 is one of the addends in EvalCode_1_60.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 56, Cuadro = "", Condicion = "ToInt([31100]) == ToInt([31110]) + ToInt([31120]) + ToInt([31130]) + ToInt([31140])", Descripcion = "ERROR CUADRE TOTAL PROVISIONES A LARGO PLAZO EJERCICIO ACTUAL.", Codes = "31100, 31110, 31120, 31130, 31140")]
		public object EvalCode_1_56()
		{
			return ToInt(this.GetValue("31100")) == ToInt(this.GetValue("31110")) + ToInt(this.GetValue("31120")) + ToInt(this.GetValue("31130")) + ToInt(this.GetValue("31140"));
		}

		/// <summary>
		/// Prior-year five-part split, 312109 to 312509; feeds EvalCode_1_59.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 57, Cuadro = "", Condicion = "ToInt([312009]) == ToInt([312109]) + ToInt([312209]) + ToInt([312309]) + ToInt([312409]) + ToInt([312509])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A LARGO PLAZO EJERCICIO ANTERIOR.", Codes = "312009, 312109, 312209, 312309, 312409, 312509")]
		public object EvalCode_1_57()
		{
			return ToInt(this.GetValue("312009")) == ToInt(this.GetValue("312109")) + ToInt(this.GetValue("312209")) + ToInt(this.GetValue("312309")) + ToInt(this.GetValue("312409")) + ToInt(this.GetValue("312509"));
		}

		/// <summary>
		/// Current-year five-part split; 31200 feeds EvalCode_1_60.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 58, Cuadro = "", Condicion = "ToInt([31200]) == ToInt([31210]) + ToInt([31220]) + ToInt([31230]) + ToInt([31240]) + ToInt([31250])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A LARGO PLAZO EJERCICIO ACTUAL.", Codes = "31200, 31210, 31220, 31230, 31240, 31250")]
		public object EvalCode_1_58()
		{
			return ToInt(this.GetValue("31200")) == ToInt(this.GetValue("31210")) + ToInt(this.GetValue("31220")) + ToInt(this.GetValue("31230")) + ToInt(this.GetValue("31240")) + ToInt(this.GetValue("31250"));
		}

		/// <summary>
		/// Prior-year total against seven addends, 311009 to 317009; the first two are checked by
		/// EvalCode_1_55 and EvalCode_1_57. 310009 feeds EvalCode_1_69.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 59, Cuadro = "", Condicion = "ToInt([310009]) == ToInt([311009]) + ToInt([312009]) + ToInt([313009]) + ToInt([314009]) + ToInt([315009]) + ToInt([316009]) + ToInt([317009])", Descripcion = "ERROR CUADRE TOTAL PASIVO NO CORRIENTE EJERCICIO ANTERIOR.", Codes = "310009, 311009, 312009, 313009, 314009, 315009, 316009, 317009")]
		public object EvalCode_1_59()
		{
			return ToInt(this.GetValue("310009")) == ToInt(this.GetValue("311009")) + ToInt(this.GetValue("312009")) + ToInt(this.GetValue("313009")) + ToInt(this.GetValue("314009")) + ToInt(this.GetValue("315009")) + ToInt(this.GetValue("316009")) + ToInt(this.GetValue("317009"));
		}

		/// <summary>
		/// Current-year version; 31100 and 31200 come from EvalCode_1_56 and EvalCode_1_58, and
		/// 31000 feeds EvalCode_1_70.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 60, Cuadro = "", Condicion = "ToInt([31000]) == ToInt([31100]) + ToInt([31200]) + ToInt([31300]) + ToInt([31400]) + ToInt([31500]) + ToInt([31600]) + ToInt([31700])", Descripcion = "ERROR CUADRE TOTAL PASIVO NO CORRIENTE EJERCICIO ACTUAL.", Codes = "31000, 31100, 31200, 31300, 31400, 31500, 31600, 31700")]
		public object EvalCode_1_60()
		{
			return ToInt(this.GetValue("31000")) == ToInt(this.GetValue("31100")) + ToInt(this.GetValue("31200")) + ToInt(this.GetValue("31300")) + ToInt(this.GetValue("31400")) + ToInt(this.GetValue("31500")) + ToInt(this.GetValue("31600")) + ToInt(this.GetValue("31700"));
		}

		/// <summary>
		/// Prior-year five-part split; 323009 is one of the addends in EvalCode_1_67.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 61, Cuadro = "", Condicion = "ToInt([323009]) == ToInt([323109]) + ToInt([323209]) + ToInt([323309]) + ToInt([323409]) + ToInt([323509])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A CORTO PLAZO EJERCICIO ANTERIOR.", Codes = "323009, 323109, 323209, 323309, 323409, 323509")]
		public object EvalCode_1_61()
		{
			return ToInt(this.GetValue("323009")) == ToInt(this.GetValue("323109")) + ToInt(this.GetValue("323209")) + ToInt(this.GetValue("323309")) + ToInt(this.GetValue("323409")) + ToInt(this.GetValue("323509"));
		}

		/// <summary>
		/// Current-year five-part split; 32300 is one of the addends in EvalCode_1_68.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 62, Cuadro = "", Condicion = "ToInt([32300]) == ToInt([32310]) + ToInt([32320]) + ToInt([32330]) + ToInt([32340]) + ToInt([32350])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A CORTO PLAZO EJERCICIO ACTUAL.", Codes = "32300, 32310, 32320, 32330, 32340, 32350")]
		public object EvalCode_1_62()
		{
			return ToInt(this.GetValue("32300")) == ToInt(this.GetValue("32310")) + ToInt(this.GetValue("32320")) + ToInt(this.GetValue("32330")) + ToInt(this.GetValue("32340")) + ToInt(this.GetValue("32350"));
		}

		/// <summary>
		/// Prior-year seven-part split. Its first part, 325109, is broken down one level further by
		/// EvalCode_1_65.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 63, Cuadro = "", Condicion = "ToInt([325009]) == ToInt([325109]) + ToInt([325209]) + ToInt([325309]) + ToInt([325409]) + ToInt([325509]) + ToInt([325609]) + ToInt([325709])", Descripcion = "ERROR CUADRE TOTAL ACREEDORES COMERCIALES Y OTRAS CUENTAS A PAGAR EJERCICIO ANTERIOR.", Codes = "325009, 325109, 325209, 325309, 325409, 325509, 325609, 325709")]
		public object EvalCode_1_63()
		{
			return ToInt(this.GetValue("325009")) == ToInt(this.GetValue("325109")) + ToInt(this.GetValue("325209")) + ToInt(this.GetValue("325309")) + ToInt(this.GetValue("325409")) + ToInt(this.GetValue("325509")) + ToInt(this.GetValue("325609")) + ToInt(this.GetValue("325709"));
		}

		/// <summary>
		/// Current-year seven-part split. 32510 is broken down by EvalCode_1_66, and 32500 feeds
		/// EvalCode_1_68.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 64, Cuadro = "", Condicion = "ToInt([32500]) == ToInt([32510]) + ToInt([32520]) + ToInt([32530]) + ToInt([32540]) + ToInt([32550]) + ToInt([32560]) + ToInt([32570])", Descripcion = "ERROR CUADRE TOTAL ACREEDORES COMERCIALES Y OTRAS CUENTAS A PAGAR EJERCICIO ACTUAL.", Codes = "32500, 32510, 32520, 32530, 32540, 32550, 32560, 32570")]
		public object EvalCode_1_64()
		{
			return ToInt(this.GetValue("32500")) == ToInt(this.GetValue("32510")) + ToInt(this.GetValue("32520")) + ToInt(this.GetValue("32530")) + ToInt(this.GetValue("32540")) + ToInt(this.GetValue("32550")) + ToInt(this.GetValue("32560")) + ToInt(this.GetValue("32570"));
		}

		/// <summary>
		/// One level below EvalCode_1_63. The prior-year pattern still holds at this depth: 32511
		/// becomes 325119.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 65, Cuadro = "", Condicion = "ToInt([325109]) == ToInt([325119]) + ToInt([325129])", Descripcion = "ERROR CUADRE TOTAL PROVEEDORES EJERCICIO ANTERIOR.", Codes = "325109, 325119, 325129")]
		public object EvalCode_1_65()
		{
			return ToInt(this.GetValue("325109")) == ToInt(this.GetValue("325119")) + ToInt(this.GetValue("325129"));
		}

		/// <summary>
		/// Current-year counterpart, with 32511 + 32512 making up 32510.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 66, Cuadro = "", Condicion = "ToInt([32510]) == ToInt([32511]) + ToInt([32512])", Descripcion = "ERROR CUADRE TOTAL PROVEEDORES EJERCICIO ACTUAL.", Codes = "32510, 32511, 32512")]
		public object EvalCode_1_66()
		{
			return ToInt(this.GetValue("32510")) == ToInt(this.GetValue("32511")) + ToInt(this.GetValue("32512"));
		}

		/// <summary>
		/// Prior-year total against 321009 to 327009. 323009 and 325009 come from EvalCode_1_61 and
		/// EvalCode_1_63, and 320009 feeds EvalCode_1_69.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 67, Cuadro = "", Condicion = "ToInt([320009]) == ToInt([321009]) + ToInt([322009]) + ToInt([323009]) + ToInt([324009]) + ToInt([325009]) + ToInt([326009]) + ToInt([327009])", Descripcion = "ERROR CUADRE TOTAL PASIVO CORRIENTE EJERCICIO ANTERIOR.", Codes = "320009, 321009, 322009, 323009, 324009, 325009, 326009, 327009")]
		public object EvalCode_1_67()
		{
			return ToInt(this.GetValue("320009")) == ToInt(this.GetValue("321009")) + ToInt(this.GetValue("322009")) + ToInt(this.GetValue("323009")) + ToInt(this.GetValue("324009")) + ToInt(this.GetValue("325009")) + ToInt(this.GetValue("326009")) + ToInt(this.GetValue("327009"));
		}

		/// <summary>
		/// Current-year version, with 32300 and 32500 checked by EvalCode_1_62 and EvalCode_1_64.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 68, Cuadro = "", Condicion = "ToInt([32000]) == ToInt([32100]) + ToInt([32200]) + ToInt([32300]) + ToInt([32400]) + ToInt([32500]) + ToInt([32600]) + ToInt([32700])", Descripcion = "ERROR CUADRE TOTAL PASIVO CORRIENTE EJERCICIO ACTUAL.", Codes = "32000, 32100, 32200, 32300, 32400, 32500, 32600, 32700")]
		public object EvalCode_1_68()
		{
			return ToInt(this.GetValue("32000")) == ToInt(this.GetValue("32100")) + ToInt(this.GetValue("32200")) + ToInt(this.GetValue("32300")) + ToInt(this.GetValue("32400")) + ToInt(this.GetValue("32500")) + ToInt(this.GetValue("32600")) + ToInt(this.GetValue("32700"));
		}

		/// <summary>
		/// Top of the prior-year chain, built from the totals of EvalCode_1_53, _59 and _67. Each
		/// rule compares stored values rather than recomputing its parts. So this one can return
		/// true while a lower rule returns false, and the reverse can also happen.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 69, Cuadro = "", Condicion = "ToInt([300009]) == ToInt([200009]) + ToInt([310009]) + ToInt([320009])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO Y PASIVO EJERCICIO ANTERIOR.", Codes = "300009, 200009, 310009, 320009")]
		public object EvalCode_1_69()
		{
			return ToInt(this.GetValue("300009")) == ToInt(this.GetValue("200009")) + ToInt(this.GetValue("310009")) + ToInt(this.GetValue("320009"));
		}

		/// <summary>
		/// Top of the current-year chain, over the totals of EvalCode_1_54, _60 and _68.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 70, Cuadro = "", Condicion = "ToInt([30000]) == ToInt([20000]) + ToInt([31000]) + ToInt([32000])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO Y PASIVO EJERCICIO ACTUAL.", Codes = "30000, 20000, 31000, 32000")]
		public object EvalCode_1_70()
		{
			// With 20000 = 3200, 31000 = 1000 and 32000 = 800, only 30000 = 5000 returns true.
			return ToInt(this.GetValue("30000")) == ToInt(this.GetValue("20000")) + ToInt(this.GetValue("31000")) + ToInt(this.GetValue("32000"));
		}

		/// <summary>
		/// Prior-year two-part split; 401009 is the first addend of EvalCode_1_83.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 71, Cuadro = "", Condicion = "ToInt([401009]) == ToInt([401109]) + ToInt([401209])", Descripcion = "ERROR CUADRE TOTAL IMPORTE NETO DE LA CIFRA DE NEGOCIOS EJERCICIO ANTERIOR.", Codes = "401009, 401109, 401209")]
		public object EvalCode_1_71()
		{
			return ToInt(this.GetValue("401009")) == ToInt(this.GetValue("401109")) + ToInt(this.GetValue("401209"));
		}

		/// <summary>
		/// Current-year two-part split; 40100 is the first addend of EvalCode_1_84.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 72, Cuadro = "", Condicion = "ToInt([40100]) == ToInt([40110]) + ToInt([40120])", Descripcion = "ERROR CUADRE TOTAL IMPORTE NETO DE LA CIFRA DE NEGOCIOS EJERCICIO ACTUAL.", Codes = "40100, 40110, 40120")]
		public object EvalCode_1_72()
		{
			return ToInt(this.GetValue("40100")) == ToInt(this.GetValue("40110")) + ToInt(this.GetValue("40120"));
		}

		/// <summary>
		/// Prior-year four-part split; 404009 feeds EvalCode_1_83.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 73, Cuadro = "", Condicion = "ToInt([404009]) == ToInt([404109]) + ToInt([404209]) + ToInt([404309]) + ToInt([404409])", Descripcion = "ERROR CUADRE APROVISIONAMIENTOS EJERCICIO ANTERIOR.", Codes = "404009, 404109, 404209, 404309, 404409")]
		public object EvalCode_1_73()
		{
			return ToInt(this.GetValue("404009")) == ToInt(this.GetValue("404109")) + ToInt(this.GetValue("404209")) + ToInt(this.GetValue("404309")) + ToInt(this.GetValue("404409"));
		}

		/// <summary>
		/// Current-year four-part split; 40400 feeds EvalCode_1_84.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 74, Cuadro = "", Condicion = "ToInt([40400]) == ToInt([40410]) + ToInt([40420]) + ToInt([40430]) + ToInt([40440])", Descripcion = "ERROR CUADRE APROVISIONAMIENTOS EJERCICIO ACTUAL.", Codes = "40400, 40410, 40420, 40430, 40440")]
		public object EvalCode_1_74()
		{
			return ToInt(this.GetValue("40400")) == ToInt(this.GetValue("40410")) + ToInt(this.GetValue("40420")) + ToInt(this.GetValue("40430")) + ToInt(this.GetValue("40440"));
		}

		/// <summary>
		/// Prior-year two-part split; 405009 feeds EvalCode_1_83.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 75, Cuadro = "", Condicion = "ToInt([405009]) == ToInt([405109]) + ToInt([405209])", Descripcion = "ERROR CUADRE TOTAL OTROS INGRESOS DE EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes = "405009, 405109, 405209")]
		public object EvalCode_1_75()
		{
			return ToInt(this.GetValue("405009")) == ToInt(this.GetValue("405109")) + ToInt(this.GetValue("405209"));
		}

		/// <summary>
		/// Current-year two-part split; 40500 feeds EvalCode_1_84.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 76, Cuadro = "", Condicion = "ToInt([40500]) == ToInt([40510]) + ToInt([40520])", Descripcion = "ERROR CUADRE TOTAL OTROS INGRESOS DE EXPLOTACIÓN EJERCICIO ACTUAL.", Codes = "40500, 40510, 40520")]
		public object EvalCode_1_76()
		{
			return ToInt(this.GetValue("40500")) == ToInt(this.GetValue("40510")) + ToInt(this.GetValue("40520"));
		}

		/// <summary>
		/// Prior-year three-part split; 406009 feeds EvalCode_1_83.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 77, Cuadro = "", Condicion = "ToInt([406009]) == ToInt([406109]) + ToInt([406209]) + ToInt([406309])", Descripcion = "ERROR CUADRE TOTAL GASTOS DE PERSONAL EJERCICIO ANTERIOR.", Codes = "406009, 406109, 406209, 406309")]
		public object EvalCode_1_77()
		{
			return ToInt(this.GetValue("406009")) == ToInt(this.GetValue("406109")) + ToInt(this.GetValue("406209")) + ToInt(this.GetValue("406309"));
		}

		/// <summary>
		/// Current-year three-part split; 40600 feeds EvalCode_1_84.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 78, Cuadro = "", Condicion = "ToInt([40600]) == ToInt([40610]) + ToInt([40620]) + ToInt([40630])", Descripcion = "ERROR CUADRE TOTAL GASTOS DE PERSONAL EJERCICIO ACTUAL.", Codes = "40600, 40610, 40620, 40630")]
		public object EvalCode_1_78()
		{
			return ToInt(this.GetValue("40600")) == ToInt(this.GetValue("40610")) + ToInt(this.GetValue("40620")) + ToInt(this.GetValue("40630"));
		}

		/// <summary>
		/// Prior-year four-part split; 407009 feeds EvalCode_1_83.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 79, Cuadro = "", Condicion = "ToInt([407009]) == ToInt([407109]) + ToInt([407209]) + ToInt([407309]) + ToInt([407409])", Descripcion = "ERROR CUADRE TOTAL OTROS GASTOS DE EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes = "407009, 407109, 407209, 407309, 407409")]
		public object EvalCode_1_79()
		{
			return ToInt(this.GetValue("407009")) == ToInt(this.GetValue("407109")) + ToInt(this.GetValue("407209")) + ToInt(this.GetValue("407309")) + ToInt(this.GetValue("407409"));
		}

		/// <summary>
		/// Current-year four-part split; 40700 feeds EvalCode_1_84.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 80, Cuadro = "", Condicion = "ToInt([40700]) == ToInt([40710]) + ToInt([40720]) + ToInt([40730]) + ToInt([40740])", Descripcion = "ERROR CUADRE TOTAL OTROS GASTOS DE EXPLOTACIÓN EJERCICIO ACTUAL.", Codes = "40700, 40710, 40720, 40730, 40740")]
		public object EvalCode_1_80()
		{
			return ToInt(this.GetValue("40700")) == ToInt(this.GetValue("40710")) + ToInt(this.GetValue("40720")) + ToInt(this.GetValue("40730")) + ToInt(this.GetValue("40740"));
		}

		/// <summary>
		/// Prior-year two-part split; 411009 feeds EvalCode_1_83.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 81, Cuadro = "", Condicion = "ToInt([411009]) == ToInt([411109]) + ToInt([411209])", Descripcion = "ERROR CUADRE TOTAL DETERIORO Y RESULTADO POR ENAJENACIONES DEL INMOVILIZADO EJERCICIO ANTERIOR.", Codes = "411009, 411109, 411209")]
		public object EvalCode_1_81()
		{
			return ToInt(this.GetValue("411009")) == ToInt(this.GetValue("411109")) + ToInt(this.GetValue("411209"));
		}

		/// <summary>
		/// Current-year two-part split; 41100 feeds EvalCode_1_84.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 82, Cuadro = "", Condicion = "ToInt([41100]) == ToInt([41110]) + ToInt([41120])", Descripcion = "ERROR CUADRE TOTAL DETERIORO Y RESULTADO POR ENAJENACIONES DEL INMOVILIZADO EJERCICIO ACTUAL.", Codes = "41100, 41110, 41120")]
		public object EvalCode_1_82()
		{
			return ToInt(this.GetValue("41100")) == ToInt(this.GetValue("41110")) + ToInt(this.GetValue("41120"));
		}

		/// <summary>
		/// Prior-year operating result against thirteen addends, 401009 to 413009. Six of them are
		/// checked by EvalCode_1_71, _73, _75, _77, _79 and _81.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 83, Cuadro = "", Condicion = "ToInt([491009]) == ToInt([401009]) + ToInt([402009]) + ToInt([403009]) + ToInt([404009]) + ToInt([405009]) + ToInt([406009]) + ToInt([407009]) + ToInt([408009]) + ToInt([409009]) + ToInt([410009]) + ToInt([411009]) + ToInt([412009]) + ToInt([413009])", Descripcion = "ERROR CUADRE TOTAL RESULTADO DE LA EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes = "491009, 401009, 402009, 403009, 404009, 405009, 406009, 407009, 408009, 409009, 410009, 411009, 412009, 413009")]
		public object EvalCode_1_83()
		{
			// The rule only adds, so each line enters the total with whatever sign its stored
			// value carries. With 401009 = 10000, 404009 = -6000, 406009 = -2500 and the others 0,
			// 491009 must be 1500.
			return ToInt(this.GetValue("491009")) == ToInt(this.GetValue("401009")) + ToInt(this.GetValue("402009")) + ToInt(this.GetValue("403009")) + ToInt(this.GetValue("404009")) + ToInt(this.GetValue("405009")) + ToInt(this.GetValue("406009")) + ToInt(this.GetValue("407009")) + ToInt(this.GetValue("408009")) + ToInt(this.GetValue("409009")) + ToInt(this.GetValue("410009")) + ToInt(this.GetValue("411009")) + ToInt(this.GetValue("412009")) + ToInt(this.GetValue("413009"));
		}

		/// <summary>
		/// Current-year version over 40100 to 41300, fed by the current-year rules EvalCode_1_72
		/// through EvalCode_1_82.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 84, Cuadro = "", Condicion = "ToInt([49100]) == ToInt([40100]) + ToInt([40200]) + ToInt([40300]) + ToInt([40400]) + ToInt([40500]) + ToInt([40600]) + ToInt([40700]) + ToInt([40800]) + ToInt([40900]) + ToInt([41000]) + ToInt([41100]) + ToInt([41200]) + ToInt([41300])", Descripcion = "ERROR CUADRE TOTAL RESULTADO DE LA EXPLOTACIÓN EJERCICIO ACTUAL.", Codes = "49100, 40100, 40200, 40300, 40400, 40500, 40600, 40700, 40800, 40900, 41000, 41100, 41200, 41300")]
		public object EvalCode_1_84()
		{
			return ToInt(this.GetValue("49100")) == ToInt(this.GetValue("40100")) + ToInt(this.GetValue("40200")) + ToInt(this.GetValue("40300")) + ToInt(this.GetValue("40400")) + ToInt(this.GetValue("40500")) + ToInt(this.GetValue("40600")) + ToInt(this.GetValue("40700")) + ToInt(this.GetValue("40800")) + ToInt(this.GetValue("40900")) + ToInt(this.GetValue("41000")) + ToInt(this.GetValue("41100")) + ToInt(this.GetValue("41200")) + ToInt(this.GetValue("41300"));
		}

		/// <summary>
		/// Prior-year three-part split. Its parts 414109 and 414209 are broken down further by
		/// EvalCode_1_87 and EvalCode_1_89.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 85, Cuadro = "", Condicion = "ToInt([414009]) == ToInt([414109]) + ToInt([414209]) + ToInt([414309])", Descripcion = "ERROR CUADRE TOTAL INGRESOS FINANCIEROS EJERCICIO ANTERIOR.", Codes = "414009, 414109, 414209, 414309")]
		public object EvalCode_1_85()
		{
			return ToInt(this.GetValue("414009")) == ToInt(this.GetValue("414109")) + ToInt(this.GetValue("414209")) + ToInt(this.GetValue("414309"));
		}

		/// <summary>
		/// Current-year three-part split; 41410 is broken down by EvalCode_1_88.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 86, Cuadro = "", Condicion = "ToInt([41400]) == ToInt([41410]) + ToInt([41420]) + ToInt([41430])", Descripcion = "ERROR CUADRE TOTAL INGRESOS FINANCIEROS EJERCICIO ACTUAL.", Codes = "41400, 41410, 41420, 41430")]
		public object EvalCode_1_86()
		{
			return ToInt(this.GetValue("41400")) == ToInt(this.GetValue("41410")) + ToInt(this.GetValue("41420")) + ToInt(this.GetValue("41430"));
		}

		/// <summary>
		/// One level below EvalCode_1_85, checking the first of its three addends.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 87, Cuadro = "", Condicion = "ToInt([414109]) == ToInt([414119]) + ToInt([414129])", Descripcion = "ERROR CUADRE TOTAL INGRESOS FINANCIEROS DE PARTICIPACIONES E INSTRUMENTOS DE PATRIMONIO EJERCICIO ANTERIOR.", Codes = "414109, 414119, 414129")]
		public object EvalCode_1_87()
		{
			return ToInt(this.GetValue("414109")) == ToInt(this.GetValue("414119")) + ToInt(this.GetValue("414129"));
		}

		/// <summary>
		/// Current-year counterpart, with 41411 + 41412 making up 41410, which feeds EvalCode_1_86.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 88, Cuadro = "", Condicion = "ToInt([41410]) == ToInt([41411]) + ToInt([41412])", Descripcion = "ERROR CUADRE TOTAL INGRESOS FINANCIEROS DE PARTICIPACIONES E INSTRUMENTOS DE PATRIMONIO EJERCICIO ACTUAL.", Codes = "41410, 41411, 41412")]
		public object EvalCode_1_88()
		{
			return ToInt(this.GetValue("41410")) == ToInt(this.GetValue("41411")) + ToInt(this.GetValue("41412"));
		}

		/// <summary>
		/// Second addend of EvalCode_1_85, split into 414219 and 414229.
		/// </summary>
		[ErrorBOEAttribute(Tipo = 1, Orden = 89, Cuadro = "", Condicion = "ToInt([414209]) == ToInt([414219]) + ToInt([414229])", Descripcion = "ERROR CUADRE TOTAL INGRESOS FINANCIEROS DE VALORES NEGOCIABLES Y OTROS INSTRUMENTOS FINANCIEROS EJERCICIO ANTERIOR.", Codes = "414209, 414219, 414229")]
		public object EvalCode_1_89()
		{
			// With 414219 = 120 and 414229 = 30, only 414209 = 150 returns true.
			return ToInt(this.GetValue("414209")) == ToInt(this.GetValue("414219")) + ToInt(this.GetValue("414229"));
		}
	}
}
