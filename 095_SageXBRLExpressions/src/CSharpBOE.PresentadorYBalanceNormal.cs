/*
 * Validation rules for a financial filing, one per method: each method reads field values by their
 * numeric code through GetValue and returns a boxed bool that is true when its rule holds. Each
 * method carries an ErrorBOE attribute whose Condicion text is the same expression with
 * GetValue("x") written as [x], whose Codes lists the field codes the body reads, and whose Tipo
 * and Orden pair matches the method name EvalCode_Tipo_Orden. Tipo 0 rules cover the own-shares
 * declaration, the presenter's data and the staff-versus-expense consistency. Tipo 1 rules check
 * that staff and page-count fields are filled and that each balance-sheet total equals the sum of
 * its lines. The methods only read values and keep no shared state, so they can run in any order.
 */
namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// The attribute and the body must be edited together, because Condicion repeats the body
        /// as text and Codes lists the codes it reads; TieneFichero("Acciones") appears in
        /// Condicion but not in Codes, since Codes holds only field codes.
        /// </summary>
        [ErrorBOE(Tipo = 0, Orden = 1114, Cuadro = "", Condicion = "if ((ToBoolean([01012]) == true || ToBoolean([01011]) == true) && ToBoolean([8009050]) == false) { return ([8071000] != \"\" || [8051000] != \"\" || [8041000] != \"\" || [8031000] != \"\" || [8021000] != \"\" || [8001000] != \"\" || TieneFichero(\"Acciones\")== true); } else { return true; }", Codes = "01012, 01011, 8009050, 8071000, 8051000, 8041000, 8031000, 8021000, 8001000", Descripcion = "DEBE DE MARCAR LA CASILLA DE VERIFICACIÓN QUE INDICA QUE NO HA REALIZADO DURANTE EL PRESENTE EJERCICIO OPERACIÓN ALGUNA SOBRE ACCIONES / PARTICIPACIONES PROPIAS.")]
        public object EvalCode_0_1114()
        {
			// When 01012 or 01011 converts to true and 8009050 converts to false, at least one of
			// the six fields must be non-empty or TieneFichero("Acciones") must return true;
			// otherwise the rule passes. Because || short-circuits, TieneFichero runs only when
			// all six fields equal "". Example: 01011 true, 8009050 false, all six fields "" and
			// no such file gives false. When 8009050 is true, the else branch returns true,
			// whatever the other fields hold.
			if ((ToBoolean(GetValue("01012")) == true || ToBoolean(GetValue("01011")) == true) && ToBoolean(GetValue("8009050")) == false) { return (GetValue("8071000") != "" || GetValue("8051000") != "" || GetValue("8041000") != "" || GetValue("8031000") != "" || GetValue("8021000") != "" || GetValue("8001000") != "" || TieneFichero("Acciones")== true); } else { return true; };
        }

        /// <summary>
        /// Rules 1115 to 1120 share one shape: each passes only when its single presenter field
        /// (8081201 to 8081206) is not equal to "". A field that is set but blank passes as well.
        /// </summary>
        [ErrorBOE(Tipo = 0, Orden = 1115, Cuadro = "", Condicion = "[8081201] != \"\"", Codes = "8081201", Descripcion = "NOMBRE DEL PRESENTADOR NO INFORMADO.")]
        public object EvalCode_0_1115()
        {
			return (GetValue("8081201") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 1116, Cuadro = "", Condicion = "[8081202] != \"\"", Codes = "8081202", Descripcion = "DNI DEL PRESENTADOR NO INFORMADO.")]
        public object EvalCode_0_1116()
        {
			return (GetValue("8081202") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 1117, Cuadro = "", Condicion = "[8081203] != \"\"", Codes = "8081203", Descripcion = "DOMICILIO DEL PRESENTADOR NO INFORMADO.")]
        public object EvalCode_0_1117()
        {
			return (GetValue("8081203") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 1118, Cuadro = "", Condicion = "[8081204] != \"\"", Codes = "8081204", Descripcion = "CIUDAD DEL PRESENTADOR NO INFORMADO.")]
        public object EvalCode_0_1118()
        {
			return (GetValue("8081204") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 1119, Cuadro = "", Condicion = "[8081205] != \"\"", Codes = "8081205", Descripcion = "CÓDIGO POSTAL DEL PRESENTADOR NO INFORMADO.")]
        public object EvalCode_0_1119()
        {
			return (GetValue("8081205") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 1120, Cuadro = "", Condicion = "[8081206] != \"\"", Codes = "8081206", Descripcion = "PROVINCIA DEL PRESENTADOR NO INFORMADO.")]
        public object EvalCode_0_1120()
        {
			return (GetValue("8081206") != "");
        }

        /// <summary>
        /// Rule 1123 and rule 1125 both act on the prior-year expense field 406009 and its two
        /// staff fields, 040019 and 040029. Rules 1124 and 1126 repeat them on the five-digit
        /// current-year codes 40600, 04001 and 04002.
        /// </summary>
        [ErrorBOE(Tipo = 0, Orden = 1123, Cuadro = "", Condicion = "if (ToInt([406009]) < 0) { return ((ToInt([040019]) + ToInt([040029])) > 0); } else { return true; }", Codes = "406009, 040019, 040029", Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.")]
        public object EvalCode_0_1123()
        {
			// Only a negative 406009 constrains the staff figures: their sum must then be above
			// zero. Example: 406009 = -1500 with 040019 = 0 and 040029 = 0 gives false, while
			// 040029 = 2 gives true. A zero or positive 406009 takes the else branch and passes.
			if (ToInt(GetValue("406009")) < 0) { return ((ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) > 0); } else { return true; };
        }

        [ErrorBOE(Tipo = 0, Orden = 1124, Cuadro = "", Condicion = "if (ToInt([40600]) < 0) { return ((ToInt([04001]) + ToInt([04002])) > 0); } else { return true; }", Codes = "40600, 04001, 04002", Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.")]
        public object EvalCode_0_1124()
        {
			// Same test as rule 1123, on the current-year codes: a negative 40600 requires
			// ToInt(04001) + ToInt(04002) > 0.
			if (ToInt(GetValue("40600")) < 0) { return ((ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) > 0); } else { return true; };
        }

        /// <summary>
        /// This rule complements rule 1123. Taken together, a negative expense value needs positive
        /// staff, a zero expense value needs zero staff, and a positive expense value is left
        /// unchecked by both rules.
        /// </summary>
        [ErrorBOE(Tipo = 0, Orden = 1125, Cuadro = "", Condicion = "if (ToInt([406009]) == 0) { return ((ToInt([040019]) + ToInt([040029])) == 0); } else { return true; }", Codes = "406009, 040019, 040029", Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.")]
        public object EvalCode_0_1125()
        {
			// Only an exactly zero 406009 constrains the staff figures. Example: 406009 = 0 with
			// 040019 = 1 and 040029 = 0 gives a sum of 1, so the rule returns false.
			if (ToInt(GetValue("406009")) == 0) { return ((ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) == 0); } else { return true; };
        }

        [ErrorBOE(Tipo = 0, Orden = 1126, Cuadro = "", Condicion = "if (ToInt([40600]) == 0) { return ((ToInt([04001]) + ToInt([04002])) == 0); } else { return true; }", Codes = "40600, 04001, 04002", Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.")]
        public object EvalCode_0_1126()
        {
			// Current-year twin of rule 1125: when 40600 is zero, 04001 + 04002 must also be zero.
			if (ToInt(GetValue("40600")) == 0) { return ((ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) == 0); } else { return true; };
        }

        /// <summary>
        /// Tipo 1 numbering restarts at Orden 1, so a rule is identified by the Tipo and Orden pair
        /// rather than by Orden alone.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 1, Cuadro = "", Condicion = "[01010] != \"\"", Codes = "01010", Descripcion = "NIF NO VÁLIDO.")]
        public object EvalCode_1_1()
        {
			// The check is only that 01010 differs from ""; nothing here examines the content of
			// the value, even though the attribute's message speaks of a non-valid NIF.
			return (GetValue("01010") != "");
        }

        /// <summary>
        /// Rules 4 to 7 require each of the four staff fields to be non-empty, prior year (040019,
        /// 040029) and current year (04001, 04002). The staff-sum rules 1123 to 1126 read these
        /// same fields through ToInt.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 4, Cuadro = "", Condicion = "[040019] != \"\"", Codes = "040019", Descripcion = "RELLENAR PERSONAL ASALARIADO FIJO EJERCICIO ANTERIOR.")]
        public object EvalCode_1_4()
        {
			return (GetValue("040019") != "");
        }

        [ErrorBOE(Tipo = 1, Orden = 5, Cuadro = "", Condicion = "[04001] != \"\"", Codes = "04001", Descripcion = "RELLENAR PERSONAL ASALARIADO FIJO EJERCICIO ACTUAL.")]
        public object EvalCode_1_5()
        {
			return (GetValue("04001") != "");
        }

        [ErrorBOE(Tipo = 1, Orden = 6, Cuadro = "", Condicion = "[040029] != \"\"", Codes = "040029", Descripcion = "RELLENAR PERSONAL ASALARIADO NO FIJO EJERCICIO ANTERIOR.")]
        public object EvalCode_1_6()
        {
			return (GetValue("040029") != "");
        }

        [ErrorBOE(Tipo = 1, Orden = 7, Cuadro = "", Condicion = "[04002] != \"\"", Codes = "04002", Descripcion = "RELLENAR PERSONAL ASALARIADO NO FIJO EJERCICIO ACTUAL.")]
        public object EvalCode_1_7()
        {
			return (GetValue("04002") != "");
        }

        /// <summary>
        /// This rule is stricter than the presence checks above it: the page count must convert to
        /// an integer above zero.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 8, Cuadro = "", Condicion = "ToInt([01901]) > 0", Codes = "01901", Descripcion = "RELLENAR Nº DE PÁGINAS PRESENTADAS.")]
        public object EvalCode_1_8()
        {
			// A value of 0 or below returns false. Example: 01901 = 3 returns true, and 01901 = 0
			// returns false.
			return ToInt(GetValue("01901")) > 0;
        }

        /// <summary>
        /// From here on, each rule compares a total with the sum of its detail lines. The
        /// prior-year version uses six-digit codes ending in 9, and the next rule repeats it on the
        /// five-digit current-year codes formed by dropping that 9, for example 111109 and 11110.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 9, Cuadro = "", Condicion = "ToInt([111009]) == ToInt([111109]) + ToInt([111209]) + ToInt([111309]) + ToInt([111409]) + ToInt([111509]) + ToInt([111609]) + ToInt([111709])", Codes = "111009, 111109, 111209, 111309, 111409, 111509, 111609, 111709",Descripcion = "ERROR CUADRE TOTAL INMOVILIZADO INTANGIBLE EJERCICIO ANTERIOR.")]
        public object EvalCode_1_9()
        {
			return ToInt(GetValue("111009")) == ToInt(GetValue("111109")) + ToInt(GetValue("111209")) + ToInt(GetValue("111309")) + ToInt(GetValue("111409")) + ToInt(GetValue("111509")) + ToInt(GetValue("111609")) + ToInt(GetValue("111709"));
        }

        [ErrorBOE(Tipo = 1, Orden = 10, Cuadro = "", Condicion = "ToInt([11100]) == ToInt([11110]) + ToInt([11120]) + ToInt([11130]) + ToInt([11140]) + ToInt([11150]) + ToInt([11160]) + ToInt([11170])", Codes = "11100, 11110, 11120, 11130, 11140, 11150, 11160, 11170", Descripcion = "ERROR CUADRE TOTAL INMOVILIZADO INTANGIBLE EJERCICIO ACTUAL.")]
        public object EvalCode_1_10()
        {
			return ToInt(GetValue("11100")) == ToInt(GetValue("11110")) + ToInt(GetValue("11120")) + ToInt(GetValue("11130")) + ToInt(GetValue("11140")) + ToInt(GetValue("11150")) + ToInt(GetValue("11160")) + ToInt(GetValue("11170"));
        }

        /// <summary>
        /// Rules 11 to 18 follow the same pattern for three-line, two-line and six-line groups. The
        /// group totals they check (112009, 113009, 114009, 115009 and the current-year codes) are
        /// the terms summed by rules 19 and 20.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 11, Cuadro = "", Condicion = "ToInt([112009]) == ToInt([112109]) + ToInt([112209]) + ToInt([112309])", Codes = "112009, 112109, 112209, 112309", Descripcion = "ERROR CUADRE TOTAL INMOVILIZADO MATERIAL EJERCICIO ANTERIOR.")]
        public object EvalCode_1_11()
        {
			return ToInt(GetValue("112009")) == ToInt(GetValue("112109")) + ToInt(GetValue("112209")) + ToInt(GetValue("112309"));
        }

        [ErrorBOE(Tipo = 1, Orden = 12, Cuadro = "", Condicion = "ToInt([11200]) == ToInt([11210]) + ToInt([11220]) + ToInt([11230])", Codes = "11200, 11210, 11220, 11230", Descripcion = "ERROR CUADRE TOTAL INMOVILIZADO MATERIAL EJERCICO ACTUAL.")]
        public object EvalCode_1_12()
        {
			return ToInt(GetValue("11200")) == ToInt(GetValue("11210")) + ToInt(GetValue("11220")) + ToInt(GetValue("11230"));
        }

        [ErrorBOE(Tipo = 1, Orden = 13, Cuadro = "", Condicion = "ToInt([113009]) == ToInt([113109]) + ToInt([113209])", Codes = "113009, 113109, 113209", Descripcion = "ERROR CUADRE TOTAL INVERSIONES INMOBILIARIAS EJERCICIO ANTERIOR.")]
        public object EvalCode_1_13()
        {
			return ToInt(GetValue("113009")) == ToInt(GetValue("113109")) + ToInt(GetValue("113209"));
        }

        [ErrorBOE(Tipo = 1, Orden = 14, Cuadro = "", Condicion = "ToInt([11300]) == ToInt([11310]) + ToInt([11320])", Codes = "11300, 11310, 11320", Descripcion = "ERROR CUADRE TOTAL INVERSIONES INMOBILIARIAS EJERCICIO ACTUAL.")]
        public object EvalCode_1_14()
        {
			// Only two lines make up this total, so 11300 must equal exactly ToInt(11310) +
			// ToInt(11320). Example: 11310 = 40 and 11320 = 60 require 11300 = 100.
			return ToInt(GetValue("11300")) == ToInt(GetValue("11310")) + ToInt(GetValue("11320"));
        }

        [ErrorBOE(Tipo = 1, Orden = 15, Cuadro = "", Condicion = "ToInt([114009]) == ToInt([114109]) + ToInt([114209]) + ToInt([114309]) + ToInt([114409]) + ToInt([114509]) + ToInt([114609])", Codes = "114009, 114109, 114209, 114309, 114409, 114509, 114609", Descripcion = "ERROR CUADRE TOTAL INVERSIONES EN EMPRESAS DEL GRUPO Y ASOCIADAS A LARGO PLAZO EJERCICIO ANTERIOR.")]
        public object EvalCode_1_15()
        {
			return ToInt(GetValue("114009")) == ToInt(GetValue("114109")) + ToInt(GetValue("114209")) + ToInt(GetValue("114309")) + ToInt(GetValue("114409")) + ToInt(GetValue("114509")) + ToInt(GetValue("114609"));
        }

        [ErrorBOE(Tipo = 1, Orden = 16, Cuadro = "", Condicion = "ToInt([11400]) == ToInt([11410]) + ToInt([11420]) + ToInt([11430]) + ToInt([11440]) + ToInt([11450]) + ToInt([11460])", Codes = "11400, 11410, 11420, 11430, 11440, 11450, 11460", Descripcion = "ERROR CUADRE TOTAL INVERSIONES EN EMPRESAS DEL GRUPO Y ASOCIADAS A LARGO PLAZO EJERCICIO ACTUAL.")]
        public object EvalCode_1_16()
        {
			return ToInt(GetValue("11400")) == ToInt(GetValue("11410")) + ToInt(GetValue("11420")) + ToInt(GetValue("11430")) + ToInt(GetValue("11440")) + ToInt(GetValue("11450")) + ToInt(GetValue("11460"));
        }

        [ErrorBOE(Tipo = 1, Orden = 17, Cuadro = "", Condicion = "ToInt([115009]) == ToInt([115109]) + ToInt([115209]) + ToInt([115309]) + ToInt([115409]) + ToInt([115509]) + ToInt([115609])", Codes = "115009, 115109, 115209, 115309, 115409, 115509, 115609", Descripcion = "ERROR CUADRE TOTAL INVERSIONES FINANCIERAS A LARGO PLAZO EJERCICIO ANTERIOR.")]
        public object EvalCode_1_17()
        {
			return ToInt(GetValue("115009")) == ToInt(GetValue("115109")) + ToInt(GetValue("115209")) + ToInt(GetValue("115309")) + ToInt(GetValue("115409")) + ToInt(GetValue("115509")) + ToInt(GetValue("115609"));
        }

        [ErrorBOE(Tipo = 1, Orden = 18, Cuadro = "", Condicion = "ToInt([11500]) == ToInt([11510]) + ToInt([11520]) + ToInt([11530]) + ToInt([11540]) + ToInt([11550]) + ToInt([11560])", Codes = "11500, 11510, 11520, 11530, 11540, 11550, 11560", Descripcion = "ERROR CUADRE TOTAL INVERSIONES FINANCIERAS A LARGO PLAZO EJERCICIO ACTUAL.")]
        public object EvalCode_1_18()
        {
			return ToInt(GetValue("11500")) == ToInt(GetValue("11510")) + ToInt(GetValue("11520")) + ToInt(GetValue("11530")) + ToInt(GetValue("11540")) + ToInt(GetValue("11550")) + ToInt(GetValue("11560"));
        }

        [ErrorBOE(Tipo = 1, Orden = 19, Cuadro = "", Condicion = "ToInt([110009]) == ToInt([111009]) + ToInt([112009]) + ToInt([113009]) + ToInt([114009]) + ToInt([115009]) + ToInt([116009]) + ToInt([117009])", Codes = "110009, 111009, 112009, 113009, 114009, 115009, 116009, 117009", Descripcion = "ERROR CUADRE TOTAL ACTIVO NO CORRIENTE EJERCICIO ANTERIOR.")]
        public object EvalCode_1_19()
        {
			// A mismatch can arise either here or in a sub-rule. Example: if 111009 fails rule 9
			// but the grand total still matches the group totals as entered, rule 19 passes, so
			// each level has to be checked on its own.
			return ToInt(GetValue("110009")) == ToInt(GetValue("111009")) + ToInt(GetValue("112009")) + ToInt(GetValue("113009")) + ToInt(GetValue("114009")) + ToInt(GetValue("115009")) + ToInt(GetValue("116009")) + ToInt(GetValue("117009"));
        }

        [ErrorBOE(Tipo = 1, Orden = 20, Cuadro = "", Condicion = "ToInt([11000]) == ToInt([11100]) + ToInt([11200]) + ToInt([11300]) + ToInt([11400]) + ToInt([11500]) + ToInt([11600]) + ToInt([11700])", Codes = "11000, 11100, 11200, 11300, 11400, 11500, 11600, 11700", Descripcion = "ERROR CUADRE TOTAL ACTIVO NO CORRIENTE EJERCICIO ACTUAL.")]
        public object EvalCode_1_20()
        {
			// Current-year non-current total 11000 against 11100 to 11700. Rule 40 then uses 11000
			// as one term of total assets.
			return ToInt(GetValue("11000")) == ToInt(GetValue("11100")) + ToInt(GetValue("11200")) + ToInt(GetValue("11300")) + ToInt(GetValue("11400")) + ToInt(GetValue("11500")) + ToInt(GetValue("11600")) + ToInt(GetValue("11700"));
        }

        [ErrorBOE(Tipo = 1, Orden = 21, Cuadro = "", Condicion = "ToInt([122009]) == ToInt([122109]) + ToInt([122209]) + ToInt([122309]) + ToInt([122409]) + ToInt([122509]) + ToInt([122609])", Codes = "122009, 122109, 122209, 122309, 122409, 122509, 122609", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS EJERCICIO ANTERIOR.")]
        public object EvalCode_1_21()
        {
			return ToInt(GetValue("122009")) == ToInt(GetValue("122109")) + ToInt(GetValue("122209")) + ToInt(GetValue("122309")) + ToInt(GetValue("122409")) + ToInt(GetValue("122509")) + ToInt(GetValue("122609"));
        }

        [ErrorBOE(Tipo = 1, Orden = 22, Cuadro = "", Condicion = "ToInt([12200]) == ToInt([12210]) + ToInt([12220]) + ToInt([12230]) + ToInt([12240]) + ToInt([12250]) + ToInt([12260])", Codes = "12200, 12210, 12220, 12230, 12240, 12250, 12260", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS EJERCICIO ACTUAL.")]
        public object EvalCode_1_22()
        {
			return ToInt(GetValue("12200")) == ToInt(GetValue("12210")) + ToInt(GetValue("12220")) + ToInt(GetValue("12230")) + ToInt(GetValue("12240")) + ToInt(GetValue("12250")) + ToInt(GetValue("12260"));
        }

        [ErrorBOE(Tipo = 1, Orden = 23, Cuadro = "", Condicion = "ToInt([122309]) == ToInt([122319]) + ToInt([122329])", Codes = "122309, 122319, 122329", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS PRODUCTOS EN CURSO EJERCICIO ANTERIOR.")]
        public object EvalCode_1_23()
        {
			return ToInt(GetValue("122309")) == ToInt(GetValue("122319")) + ToInt(GetValue("122329"));
        }

        /// <summary>
        /// Current-year twin of rule 23: 12230 must equal ToInt(12231) + ToInt(12232).
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 24, Cuadro = "", Condicion = "ToInt([12230]) == ToInt([12231]) + ToInt([12232])", Codes = "12230, 12231, 12232", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS PRODUCTOS EN CURSO EJERCICIO ACTUAL.")]
        public object EvalCode_1_24()
        {
			return ToInt(GetValue("12230")) == ToInt(GetValue("12231")) + ToInt(GetValue("12232"));
        }

        [ErrorBOE(Tipo = 1, Orden = 25, Cuadro = "", Condicion = "ToInt([122409]) == ToInt([122419]) + ToInt([122429])", Codes = "122409, 122419, 122429", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS PRODUCTOS TERMINADOS EJERCICIO ANTERIOR.")]
        public object EvalCode_1_25()
        {
			return ToInt(GetValue("122409")) == ToInt(GetValue("122419")) + ToInt(GetValue("122429"));
        }

        [ErrorBOE(Tipo = 1, Orden = 26, Cuadro = "", Condicion = "ToInt([12240]) == ToInt([12241]) + ToInt([12242])", Codes = "12240, 12241, 12242", Descripcion = "ERROR CUADRE TOTAL EXISTENCIAS PRODUCTOS TERMINADOS EJERCICIO ACTUAL.")]
        public object EvalCode_1_26()
        {
			return ToInt(GetValue("12240")) == ToInt(GetValue("12241")) + ToInt(GetValue("12242"));
        }

        [ErrorBOE(Tipo = 1, Orden = 27, Cuadro = "", Condicion = "ToInt([123009]) == ToInt([123109]) + ToInt([123209]) + ToInt([123309]) + ToInt([123409]) + ToInt([123509]) + ToInt([123609]) + ToInt([123709])", Codes = "123009, 123109, 123209, 123309, 123409, 123509, 123609, 123709", Descripcion = "ERROR CUADRE TOTAL DEUDORES COMERCIALES Y OTRAS CUENTAS A COBRAR EJERCICIO ANTERIOR.")]
        public object EvalCode_1_27()
        {
			return ToInt(GetValue("123009")) == ToInt(GetValue("123109")) + ToInt(GetValue("123209")) + ToInt(GetValue("123309")) + ToInt(GetValue("123409")) + ToInt(GetValue("123509")) + ToInt(GetValue("123609")) + ToInt(GetValue("123709"));
        }

        [ErrorBOE(Tipo = 1, Orden = 28, Cuadro = "", Condicion = "ToInt([12300]) == ToInt([12310]) + ToInt([12320]) + ToInt([12330]) + ToInt([12340]) + ToInt([12350]) + ToInt([12360]) + ToInt([12370])", Codes = "12300, 12310, 12320, 12330, 12340, 12350, 12360, 12370", Descripcion = "ERROR CUADRE TOTAL DEUDORES COMERCIALES Y OTRAS CUENTAS A COBRAR EJERCICO ACTUAL.")]
        public object EvalCode_1_28()
        {
			return ToInt(GetValue("12300")) == ToInt(GetValue("12310")) + ToInt(GetValue("12320")) + ToInt(GetValue("12330")) + ToInt(GetValue("12340")) + ToInt(GetValue("12350")) + ToInt(GetValue("12360")) + ToInt(GetValue("12370"));
        }

        /// <summary>
        /// Sub-breakdown of the first receivables line: 123109 must equal 123119 + 123129. Example:
        /// 123119 = 70 and 123129 = 30 require 123109 = 100.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 29, Cuadro = "", Condicion = "ToInt([123109]) == ToInt([123119]) + ToInt([123129])", Codes = "123109, 123119, 123129", Descripcion = "ERROR CUADRE TOTAL CLIENTES POR VENTAS Y PRESTACIONES DE SERVICIOS EJERCICIO ANTERIOR.")]
        public object EvalCode_1_29()
        {
			return ToInt(GetValue("123109")) == ToInt(GetValue("123119")) + ToInt(GetValue("123129"));
        }

        [ErrorBOE(Tipo = 1, Orden = 30, Cuadro = "", Condicion = "ToInt([12310]) == ToInt([12311]) + ToInt([12312])", Codes = "12310, 12311, 12312", Descripcion = "ERROR CUADRE TOTAL CLIENTES POR VENTAS Y PRESTACIONES DE SERVICIOS EJERCICIO ACTUAL.")]
        public object EvalCode_1_30()
        {
			return ToInt(GetValue("12310")) == ToInt(GetValue("12311")) + ToInt(GetValue("12312"));
        }

        [ErrorBOE(Tipo = 1, Orden = 31, Cuadro = "", Condicion = "ToInt([124009]) == ToInt([124109]) + ToInt([124209]) + ToInt([124309]) + ToInt([124409]) + ToInt([124509]) + ToInt([124609])", Codes = "124009, 124109, 124209, 124309, 124409, 124509, 124609", Descripcion = "ERROR CUADRE TOTAL INVERSIONES EN EMPRESAS DEL GRUPO Y ASOCIADAS A CORTO PLAZO EJERCICIO ANTERIOR.")]
        public object EvalCode_1_31()
        {
			return ToInt(GetValue("124009")) == ToInt(GetValue("124109")) + ToInt(GetValue("124209")) + ToInt(GetValue("124309")) + ToInt(GetValue("124409")) + ToInt(GetValue("124509")) + ToInt(GetValue("124609"));
        }

        [ErrorBOE(Tipo = 1, Orden = 32, Cuadro = "", Condicion = "ToInt([12400]) == ToInt([12410]) + ToInt([12420]) + ToInt([12430]) + ToInt([12440]) + ToInt([12450]) + ToInt([12460])", Codes = "12400, 12410, 12420, 12430, 12440, 12450, 12460", Descripcion = "ERROR CUADRE TOTAL INVERSIONES EN EMPRESAS DEL GRUPO Y ASOCIADAS A CORTO PLAZO EJERCICIO ACTUAL.")]
        public object EvalCode_1_32()
        {
			return ToInt(GetValue("12400")) == ToInt(GetValue("12410")) + ToInt(GetValue("12420")) + ToInt(GetValue("12430")) + ToInt(GetValue("12440")) + ToInt(GetValue("12450")) + ToInt(GetValue("12460"));
        }

        /// <summary>
        /// Short-term financial investments: six lines under 125009. Rule 34 mirrors it on the
        /// 125xx current-year codes.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 33, Cuadro = "", Condicion = "ToInt([125009]) == ToInt([125109]) + ToInt([125209]) + ToInt([125309]) + ToInt([125409]) + ToInt([125509]) + ToInt([125609])", Codes = "125009, 125109, 125209, 125309, 125409, 125509, 125609", Descripcion = "ERROR CUADRE TOTAL INVERSIONES FINANCIERAS A CORTO PLAZO EJERCICIO ANTERIOR.")]
        public object EvalCode_1_33()
        {
			return ToInt(GetValue("125009")) == ToInt(GetValue("125109")) + ToInt(GetValue("125209")) + ToInt(GetValue("125309")) + ToInt(GetValue("125409")) + ToInt(GetValue("125509")) + ToInt(GetValue("125609"));
        }

        [ErrorBOE(Tipo = 1, Orden = 34, Cuadro = "", Condicion = "ToInt([12500]) == ToInt([12510]) + ToInt([12520]) + ToInt([12530]) + ToInt([12540]) + ToInt([12550]) + ToInt([12560])", Codes = "12500, 12510, 12520, 12530, 12540, 12550, 12560", Descripcion = "ERROR CUADRE TOTAL INVERSIONES FINANCIERAS A CORTO PLAZO EJERCICIO ACTUAL.")]
        public object EvalCode_1_34()
        {
			return ToInt(GetValue("12500")) == ToInt(GetValue("12510")) + ToInt(GetValue("12520")) + ToInt(GetValue("12530")) + ToInt(GetValue("12540")) + ToInt(GetValue("12550")) + ToInt(GetValue("12560"));
        }

        /// <summary>
        /// The cash total has two lines, 127109 and 127209. 127009 is also the last term of the
        /// current-assets sum in rule 37.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 35, Cuadro = "", Condicion = "ToInt([127009]) == ToInt([127109]) + ToInt([127209])", Codes = "127009, 127109, 127209", Descripcion = "ERROR CUADRE TOTAL EFECTIVO Y OTROS ACTIVOS LÍQUIDOS EQUIVALENTES EJERCICIO ANTERIOR.")]
        public object EvalCode_1_35()
        {
			return ToInt(GetValue("127009")) == ToInt(GetValue("127109")) + ToInt(GetValue("127209"));
        }

        [ErrorBOE(Tipo = 1, Orden = 36, Cuadro = "", Condicion = "ToInt([12700]) == ToInt([12710]) + ToInt([12720])", Codes = "12700, 12710, 12720", Descripcion = "ERROR CUADRE TOTAL EFECTIVO Y OTROS ACTIVOS LÍQUIDOS EQUIVALENTES EJERCICIO ACTUAL.")]
        public object EvalCode_1_36()
        {
			return ToInt(GetValue("12700")) == ToInt(GetValue("12710")) + ToInt(GetValue("12720"));
        }

        /// <summary>
        /// Second level for current assets: seven group totals, 121009 through 127009. Only groups
        /// 122, 123, 124, 125 and 127 are broken down by rules in this set.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 37, Cuadro = "", Condicion = "ToInt([120009]) == ToInt([121009]) + ToInt([122009]) + ToInt([123009]) + ToInt([124009]) + ToInt([125009]) + ToInt([126009]) + ToInt([127009])", Codes = "120009, 121009, 122009, 123009, 124009, 125009, 126009, 127009", Descripcion = "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ANTERIOR.")]
        public object EvalCode_1_37()
        {
			return ToInt(GetValue("120009")) == ToInt(GetValue("121009")) + ToInt(GetValue("122009")) + ToInt(GetValue("123009")) + ToInt(GetValue("124009")) + ToInt(GetValue("125009")) + ToInt(GetValue("126009")) + ToInt(GetValue("127009"));
        }

        /// <summary>
        /// Current-year twin of rule 37, summing 12100 through 12700 into 12000.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 38, Cuadro = "", Condicion = "ToInt([12000]) == ToInt([12100]) + ToInt([12200]) + ToInt([12300]) + ToInt([12400]) + ToInt([12500]) + ToInt([12600]) + ToInt([12700])", Codes = "12000, 12100, 12200, 12300, 12400, 12500, 12600, 12700", Descripcion = "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ACTUAL.")]
        public object EvalCode_1_38()
        {
			return ToInt(GetValue("12000")) == ToInt(GetValue("12100")) + ToInt(GetValue("12200")) + ToInt(GetValue("12300")) + ToInt(GetValue("12400")) + ToInt(GetValue("12500")) + ToInt(GetValue("12600")) + ToInt(GetValue("12700"));
        }

        /// <summary>
        /// Top of the asset tree: total assets equal non-current plus current. Example: 110009 =
        /// 5000 and 120009 = 3000 require 100009 = 8000.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 39, Cuadro = "", Condicion = "ToInt([100009]) == ToInt([110009]) + ToInt([120009])", Codes = "100009, 110009, 120009", Descripcion = "ERROR CUADRE TOTAL ACTIVO EJERCICIO ANTERIOR.")]
        public object EvalCode_1_39()
        {
			return ToInt(GetValue("100009")) == ToInt(GetValue("110009")) + ToInt(GetValue("120009"));
        }

        /// <summary>
        /// Current-year total assets 10000 must equal 11000 + 12000. This is the same shape as rule
        /// 39, without the trailing 9 in the codes.
        /// </summary>
        [ErrorBOE(Tipo = 1, Orden = 40, Cuadro = "", Condicion = "ToInt([10000]) == ToInt([11000]) + ToInt([12000])", Codes = "10000, 11000, 12000", Descripcion = "ERROR CUADRE TOTAL ACTIVO EJERCICIO ACTUAL.")]
        public object EvalCode_1_40()
        {
			return ToInt(GetValue("10000")) == ToInt(GetValue("11000")) + ToInt(GetValue("12000"));
        }

        [ErrorBOE(Tipo = 1, Orden = 41, Cuadro = "", Condicion = "ToInt([211009]) == ToInt([211109]) + ToInt([211209])", Codes = "211009, 211109, 211209", Descripcion = "ERROR CUADRE CAPITAL EJERCICIO ANTERIOR.")]
        public object EvalCode_1_41()
        {
			return ToInt(GetValue("211009")) == ToInt(GetValue("211109")) + ToInt(GetValue("211209"));
        }

    }
}
