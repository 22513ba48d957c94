/*
 * Holds validation rules for a filing, each one a method that reads stored values by code through
 * GetValue, converts them with ToInt or ToBoolean and returns a boxed bool that is true when the
 * rule's condition holds. The attribute on each method records the rule's group (Tipo), its
 * sequence (Orden), its condition as text, the message text and the codes it reads, and the method
 * body is that same condition written in C#. Group 2 rules compare presentation flags with
 * attached files, require presenter fields and check staff counts against a staff expense. Group 3
 * rules require some fields and check that each total equals the sum of its parts, once for the
 * previous-year codes and once for the current-year codes. No method here calls another method in
 * this file or keeps state of its own.
 */
namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// Compares the integer form of code 8080814 with the count returned by CountFicherosOtros.
        /// The two must be exactly equal, so 2 declared with 3 other files attached returns false,
        /// and so does 3 declared with 2 attached.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1111, Cuadro = "", Condicion = "ToInt([8080814]) == CountFicherosOtros()", Descripcion = "NO COINCIDE EL NÚMERO DE OTROS FICHEROS CON LOS FICHEROS ADJUNTOS.", Codes = "8080814")]
        public object EvalCode_2_1111()
        {
            return this.ToInt(this.GetValue("8080814")) == this.CountFicherosOtros();
        }

        /// <summary>
        /// Requires a "Memoria" attachment whenever any of the flags 8080806, 8080805 or 8080852 is
        /// set. It is one half of a pair with EvalCode_2_1113, which checks the opposite direction.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1112, Cuadro = "", Condicion = "if (ToBoolean([8080806]) == true || ToBoolean([8080805]) == true || ToBoolean([8080852]) == true) { return (TieneFichero(\"Memoria\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE MEMORIA EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080806, 8080805, 8080852")]
        public object EvalCode_2_1112()
        {
            // The flags are joined with ||, so evaluation stops at the first flag that converts to
            // true, and one set flag is enough to demand the attachment.
            if (this.ToBoolean(this.GetValue("8080806")) == true || this.ToBoolean(this.GetValue("8080805")) == true || this.ToBoolean(this.GetValue("8080852")) == true)
            {
                return this.TieneFichero("Memoria") == true;
            }
            else
            {
                // With no flag set this rule has nothing to check and passes. An attachment
                // present with no flag set is left to EvalCode_2_1113.
                return true;
            }
        }

        /// <summary>
        /// Mirror of EvalCode_2_1112: when none of the three flags is set, no "Memoria" attachment
        /// may be present. The pair passes together only when flags and attachment agree. All flags
        /// false with no file passes both, and one flag true with a file passes both. All false
        /// with a file makes this rule false, and one true with no file makes EvalCode_2_1112
        /// false.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1113, Cuadro = "", Condicion = "if (ToBoolean([8080806]) == false && ToBoolean([8080805]) == false && ToBoolean([8080852]) == false) { return (TieneFichero(\"Memoria\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE TIPO MEMORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080806, 8080805, 8080852")]
        public object EvalCode_2_1113()
        {
            // This condition is the negation of the one in EvalCode_2_1112 (all three false
            // instead of any true). So, as long as ToBoolean yields true or false for each flag,
            // exactly one of the two methods reaches its TieneFichero call.
            if (this.ToBoolean(this.GetValue("8080806")) == false && this.ToBoolean(this.GetValue("8080805")) == false && this.ToBoolean(this.GetValue("8080852")) == false)
            {
                return this.TieneFichero("Memoria") == false;
            }
            else
            {
                // Any set flag skips this check and leaves the missing-attachment case to
                // EvalCode_2_1112.
                return true;
            }
        }

        /// <summary>
        /// Applies only when 01012 or 01011 converts to true and the box 8009050 does not. In that
        /// case the filing must show some own-share data: either a non-empty value in one of six
        /// codes or an "Acciones" attachment.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1114, Cuadro = "", Condicion = "if ((ToBoolean([01012]) == true || ToBoolean([01011]) == true) && ToBoolean([8009050]) == false) { return ([8071000] != \"\" || [8051000] != \"\" || [8041000] != \"\" || [8031000] != \"\" || [8021000] != \"\" || [8001000] != \"\" || TieneFichero(\"Acciones\")== true); } else { return true; }", Descripcion = "DEBE DE MARCAR LA CASILLA DE VERIFICACIÓN QUE INDICA QUE NO HA REALIZADO DURANTE EL PRESENTE EJERCICIO OPERACIÓN ALGUNA SOBRE ACCIONES / PARTICIPACIONES PROPIAS.", Codes = "01012, 01011, 8009050, 8071000, 8051000, 8041000, 8031000, 8021000, 8001000")]
        public object EvalCode_2_1114()
        {
            // The inner parentheses make the || of 01012 and 01011 evaluate before the && with
            // 8009050. With 01012 true, 01011 false and 8009050 false the check runs. With 8009050
            // true it is skipped, whatever the other two hold.
            if ((this.ToBoolean(this.GetValue("01012")) == true || this.ToBoolean(this.GetValue("01011")) == true) && this.ToBoolean(this.GetValue("8009050")) == false)
            {
                // The alternatives are tried left to right and stop at the first code that differs
                // from "". TieneFichero("Acciones") is therefore called only when all six codes
                // compare equal to "". The rule fails only when every alternative is absent.
                return this.GetValue("8071000") != "" || this.GetValue("8051000") != "" || this.GetValue("8041000") != "" || this.GetValue("8031000") != "" || this.GetValue("8021000") != "" || this.GetValue("8001000") != "" || this.TieneFichero("Acciones") == true;
            }
            else
            {
                // Outside the condition (neither 01012 nor 01011 set, or 8009050 set) the rule
                // passes without reading the six codes.
                return true;
            }
        }

        /// <summary>
        /// First of six rules, Orden 1115 to 1120, that each require one presenter field (codes
        /// 8081201 to 8081206) to compare unequal to "". Each is a single comparison with no format
        /// or length check, so any non-empty text passes.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1115, Cuadro = "", Condicion = "[8081201] != \"\"", Descripcion = "NOMBRE DEL PRESENTADOR NO INFORMADO.", Codes = "8081201")]
        public object EvalCode_2_1115()
        {
            // The test is against the empty string only. Whether a code with no stored value fails
            // here depends on what GetValue gives for it.
            return this.GetValue("8081201") != "";
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1116, Cuadro = "", Condicion = "[8081202] != \"\"", Descripcion = "DNI DEL PRESENTADOR NO INFORMADO.", Codes = "8081202")]
        public object EvalCode_2_1116()
        {
            // Same presence test as EvalCode_2_1115, applied to the presenter's identity document
            // code. No check-digit or format validation is done.
            return this.GetValue("8081202") != "";
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1117, Cuadro = "", Condicion = "[8081203] != \"\"", Descripcion = "DOMICILIO DEL PRESENTADOR NO INFORMADO.", Codes = "8081203")]
        public object EvalCode_2_1117()
        {
            return this.GetValue("8081203") != "";
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1118, Cuadro = "", Condicion = "[8081204] != \"\"", Descripcion = "CIUDAD DEL PRESENTADOR NO INFORMADO.", Codes = "8081204")]
        public object EvalCode_2_1118()
        {
            return this.GetValue("8081204") != "";
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1119, Cuadro = "", Condicion = "[8081205] != \"\"", Descripcion = "CÓDIGO POSTAL DEL PRESENTADOR NO INFORMADO.", Codes = "8081205")]
        public object EvalCode_2_1119()
        {
            return this.GetValue("8081205") != "";
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1120, Cuadro = "", Condicion = "[8081206] != \"\"", Descripcion = "PROVINCIA DEL PRESENTADOR NO INFORMADO.", Codes = "8081206")]
        public object EvalCode_2_1120()
        {
            return this.GetValue("8081206") != "";
        }

        /// <summary>
        /// Previous-year staff consistency: when the expense code 406009 is negative, the staff
        /// counts 040019 and 040029 must add up to more than zero. For example, 406009 = -12000
        /// with both counts 0 gives 0 &gt; 0, which is false. With 040019 = 1 the result is true. A
        /// zero or positive 406009 passes here, and the zero case is handled by EvalCode_2_1125.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1123, Cuadro = "", Condicion = "if (ToInt([406009]) < 0) { return ((ToInt([040019]) + ToInt([040029])) > 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "406009, 040019, 040029")]
        public object EvalCode_2_1123()
        {
            if (this.ToInt(this.GetValue("406009")) < 0)
            {
                // The counts are summed before the comparison, so one nonzero count is enough. A
                // negative count can cancel the other: 3 and -3 sum to 0 and fail.
                return this.ToInt(this.GetValue("040019")) + this.ToInt(this.GetValue("040029")) > 0;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Same rule as EvalCode_2_1123 for the current-year codes, which drop the trailing 9:
        /// 40600 for the expense and 04001 and 04002 for the staff counts.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1124, Cuadro = "", Condicion = "if (ToInt([40600]) < 0) { return ((ToInt([04001]) + ToInt([04002])) > 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "40600, 04001, 04002")]
        public object EvalCode_2_1124()
        {
            if (this.ToInt(this.GetValue("40600")) < 0)
            {
                // Example: 40600 = -8000, 04001 = 2 and 04002 = 0 give 2 > 0, so the rule passes.
                return this.ToInt(this.GetValue("04001")) + this.ToInt(this.GetValue("04002")) > 0;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Counterpart of EvalCode_2_1123 for the zero case: when 406009 is exactly 0, the staff
        /// counts must sum to exactly 0. Between the two rules, a negative expense needs staff and
        /// a zero expense forbids it. A positive expense is checked by neither rule and returns
        /// true from both.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1125, Cuadro = "", Condicion = "if (ToInt([406009]) == 0) { return ((ToInt([040019]) + ToInt([040029])) == 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "406009, 040019, 040029")]
        public object EvalCode_2_1125()
        {
            if (this.ToInt(this.GetValue("406009")) == 0)
            {
                // Example: 406009 = 0 with 040019 = 1 and 040029 = 0 gives 1 == 0, which is false.
                // With both counts 0 the rule passes.
                return this.ToInt(this.GetValue("040019")) + this.ToInt(this.GetValue("040029")) == 0;
            }
            else
            {
                return true;
            }
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 2, Orden = 1126, Cuadro = "", Condicion = "if (ToInt([40600]) == 0) { return ((ToInt([04001]) + ToInt([04002])) == 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "40600, 04001, 04002")]
        public object EvalCode_2_1126()
        {
            // This test is == 0 while EvalCode_2_1124 tests < 0, so for any value of 40600 at most
            // one of the two applies its check.
            if (this.ToInt(this.GetValue("40600")) == 0)
            {
                return this.ToInt(this.GetValue("04001")) + this.ToInt(this.GetValue("04002")) == 0;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Group 3 starts here. This rule only tests that code 01010 is not the empty string and
        /// makes no check of the identifier's format, so any non-empty text satisfies it.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 1, Cuadro = "", Condicion = "[01010]!=\"\"", Descripcion = "NIF NO VÁLIDO.", Codes = "01010")]
        public object EvalCode_3_1()
        {
            return this.GetValue("01010") != "";
        }

        /// <summary>
        /// Four rules, Orden 4 to 7, require each staff count used by the group 2 staff rules to be
        /// present. These are fixed and non-fixed staff for the previous year (040019, 040029) and
        /// the current year (04001, 04002). They test presence only, so a stored "0" passes.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 4, Cuadro = "", Condicion = "[040019] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO FIJO EJERCICIO ANTERIOR.", Codes = "040019")]
        public object EvalCode_3_4()
        {
            return this.GetValue("040019") != "";
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 5, Cuadro = "", Condicion = "[04001] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO FIJO EJERCICIO ACTUAL.", Codes = "04001")]
        public object EvalCode_3_5()
        {
            return this.GetValue("04001") != "";
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 6, Cuadro = "", Condicion = "[040029] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO NO FIJO EJERCICIO ANTERIOR.", Codes = "040029")]
        public object EvalCode_3_6()
        {
            return this.GetValue("040029") != "";
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 7, Cuadro = "", Condicion = "[04002] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO NO FIJO EJERCICIO ACTUAL.", Codes = "04002")]
        public object EvalCode_3_7()
        {
            return this.GetValue("04002") != "";
        }

        /// <summary>
        /// The page count must convert to a strictly positive integer: 1 passes, and 0 or a
        /// negative value fails. Unlike the presence checks, this compares the converted number, so
        /// a non-empty value that ToInt turns into 0 also fails.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 8, Cuadro = "", Condicion = "ToInt([01901]) > 0", Descripcion = "RELLENAR Nº DE PÁGINAS PRESENTADAS.", Codes = "01901")]
        public object EvalCode_3_8()
        {
            return this.ToInt(this.GetValue("01901")) > 0;
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 9, Cuadro = "", Condicion = "ToInt([110009]) == ToInt([111009]) + ToInt([112009]) + ToInt([113009]) + ToInt([114009]) + ToInt([115009]) + ToInt([116009]) + ToInt([117009])", Descripcion = "ERROR CUADRE TOTAL ACTIVO NO CORRIENTE EJERCICIO ANTERIOR.", Codes = "110009, 111009, 112009, 113009, 114009, 115009, 116009, 117009")]
        public object EvalCode_3_9()
        {
            // Every term is converted with ToInt and the results are added before a single ==
            // comparison, so there is no tolerance: a total off by 1 fails. Each rule checks only
            // one level of the breakdown. Changing a component means its parent total and every
            // total above that must change too.
            return this.ToInt(this.GetValue("110009")) == this.ToInt(this.GetValue("111009")) + this.ToInt(this.GetValue("112009")) + this.ToInt(this.GetValue("113009")) + this.ToInt(this.GetValue("114009")) + this.ToInt(this.GetValue("115009")) + this.ToInt(this.GetValue("116009")) + this.ToInt(this.GetValue("117009"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 10, Cuadro = "", Condicion = "ToInt([11000]) == ToInt([11100]) + ToInt([11200]) + ToInt([11300]) + ToInt([11400]) + ToInt([11500]) + ToInt([11600]) + ToInt([11700])", Descripcion = "ERROR CUADRE TOTAL ACTIVO NO CORRIENTE EJERCICIO ACTUAL.", Codes = "11000, 11100, 11200, 11300, 11400, 11500, 11600, 11700")]
        public object EvalCode_3_10()
        {
            return this.ToInt(this.GetValue("11000")) == this.ToInt(this.GetValue("11100")) + this.ToInt(this.GetValue("11200")) + this.ToInt(this.GetValue("11300")) + this.ToInt(this.GetValue("11400")) + this.ToInt(this.GetValue("11500")) + this.ToInt(this.GetValue("11600")) + this.ToInt(this.GetValue("11700"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 11, Cuadro = "", Condicion = "ToInt([120009]) == ToInt([121009]) + ToInt([122009]) + ToInt([123009]) + ToInt([124009]) + ToInt([125009]) + ToInt([126009]) + ToInt([127009])", Descripcion = "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ANTERIOR.", Codes = "120009, 121009, 122009, 123009, 124009, 125009, 126009, 127009")]
        public object EvalCode_3_11()
        {
            return this.ToInt(this.GetValue("120009")) == this.ToInt(this.GetValue("121009")) + this.ToInt(this.GetValue("122009")) + this.ToInt(this.GetValue("123009")) + this.ToInt(this.GetValue("124009")) + this.ToInt(this.GetValue("125009")) + this.ToInt(this.GetValue("126009")) + this.ToInt(this.GetValue("127009"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 12, Cuadro = "", Condicion = "ToInt([12000]) == ToInt([12100]) + ToInt([12200]) + ToInt([12300]) + ToInt([12400]) + ToInt([12500]) + ToInt([12600]) + ToInt([12700])", Descripcion = "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ACTUAL.", Codes = "12000, 12100, 12200, 12300, 12400, 12500, 12600, 12700")]
        public object EvalCode_3_12()
        {
            return this.ToInt(this.GetValue("12000")) == this.ToInt(this.GetValue("12100")) + this.ToInt(this.GetValue("12200")) + this.ToInt(this.GetValue("12300")) + this.ToInt(this.GetValue("12400")) + this.ToInt(this.GetValue("12500")) + this.ToInt(this.GetValue("12600")) + this.ToInt(this.GetValue("12700"));
        }

        /// <summary>
        /// Second level under current assets: 123009 must equal 123809 + 123709 + 123909. The terms
        /// are not in code order, which does not affect the sum.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 13, Cuadro = "", Condicion = "ToInt([123009]) == ToInt([123809]) + ToInt([123709]) + ToInt([123909])", Descripcion = "ERROR CUADRE DEUDORES COMERCIALES EJERCICIO ANTERIOR.", Codes = "123009, 123809, 123709, 123909")]
        public object EvalCode_3_13()
        {
            return this.ToInt(this.GetValue("123009")) == this.ToInt(this.GetValue("123809")) + this.ToInt(this.GetValue("123709")) + this.ToInt(this.GetValue("123909"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 14, Cuadro = "", Condicion = "ToInt([12300]) == ToInt([12380]) + ToInt([12370]) + ToInt([12390])", Descripcion = "ERROR CUADRE DEUDORES COMERCIALES EJERCICIO ACTUAL.", Codes = "12300, 12380, 12370, 12390")]
        public object EvalCode_3_14()
        {
            return this.ToInt(this.GetValue("12300")) == this.ToInt(this.GetValue("12380")) + this.ToInt(this.GetValue("12370")) + this.ToInt(this.GetValue("12390"));
        }

        /// <summary>
        /// Third level: 123809 splits into 123819 and 123829. Example chain: 123819 = 40 and 123829
        /// = 60 make 123809 = 100. With 123709 = 20 and 123909 = 0, 123009 must be 120, and that
        /// 120 then enters the EvalCode_3_11 sum for 120009.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 15, Cuadro = "", Condicion = "ToInt([123809]) == ToInt([123819]) + ToInt([123829])", Descripcion = "ERROR CUADRE CLIENTES POR VENTAS Y PRESTACIONES DE SERVICIOS EJERCICIO ANTERIOR.", Codes = "123809, 123819, 123829")]
        public object EvalCode_3_15()
        {
            return this.ToInt(this.GetValue("123809")) == this.ToInt(this.GetValue("123819")) + this.ToInt(this.GetValue("123829"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 16, Cuadro = "", Condicion = "ToInt([12380]) == ToInt([12381]) + ToInt([12382])", Descripcion = "ERROR CUADRE CLIENTES POR VENTAS Y PRESTACIONES DE SERVICIOS EJERCICIO ACTUAL.", Codes = "12380, 12381, 12382")]
        public object EvalCode_3_16()
        {
            return this.ToInt(this.GetValue("12380")) == this.ToInt(this.GetValue("12381")) + this.ToInt(this.GetValue("12382"));
        }

        /// <summary>
        /// Previous-year total assets: 100009 must equal 110009 + 120009, the two totals checked by
        /// EvalCode_3_9 and EvalCode_3_11. For example, 800 and 120 require 100009 = 920.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 17, Cuadro = "", Condicion = "ToInt([100009]) == ToInt([110009]) + ToInt([120009])", Descripcion = "ERROR CUADRE TOTAL ACTIVO EJERCICIO ANTERIOR.", Codes = "100009, 110009, 120009")]
        public object EvalCode_3_17()
        {
            return this.ToInt(this.GetValue("100009")) == this.ToInt(this.GetValue("110009")) + this.ToInt(this.GetValue("120009"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 18, Cuadro = "", Condicion = "ToInt([10000]) == ToInt([11000]) + ToInt([12000])", Descripcion = "ERROR CUADRE TOTAL ACTIVO EJERCICIO ACTUAL.", Codes = "10000, 11000, 12000")]
        public object EvalCode_3_18()
        {
            return this.ToInt(this.GetValue("10000")) == this.ToInt(this.GetValue("11000")) + this.ToInt(this.GetValue("12000"));
        }

        /// <summary>
        /// Equity total 200009 is the sum of 210009, 220009 and 230009. EvalCode_3_21 checks 210009
        /// against its nine lines, and 200009 is used again in EvalCode_3_25.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 19, Cuadro = "", Condicion = "ToInt([200009]) == ToInt([210009]) + ToInt([220009]) + ToInt([230009])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "200009, 210009, 220009, 230009")]
        public object EvalCode_3_19()
        {
            return this.ToInt(this.GetValue("200009")) == this.ToInt(this.GetValue("210009")) + this.ToInt(this.GetValue("220009")) + this.ToInt(this.GetValue("230009"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 20, Cuadro = "", Condicion = "ToInt([20000]) == ToInt([21000]) + ToInt([22000]) + ToInt([23000])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "20000, 21000, 22000, 23000")]
        public object EvalCode_3_20()
        {
            return this.ToInt(this.GetValue("20000")) == this.ToInt(this.GetValue("21000")) + this.ToInt(this.GetValue("22000")) + this.ToInt(this.GetValue("23000"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 21, Cuadro = "", Condicion = "ToInt([210009]) == ToInt([211009]) + ToInt([212009]) + ToInt([213009]) + ToInt([214009]) + ToInt([215009]) + ToInt([216009]) + ToInt([217009]) + ToInt([218009]) + ToInt([219009])", Descripcion = "ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ANTERIOR.", Codes = "210009, 211009, 212009, 213009, 214009, 215009, 216009, 217009, 218009, 219009")]
        public object EvalCode_3_21()
        {
            return this.ToInt(this.GetValue("210009")) == this.ToInt(this.GetValue("211009")) + this.ToInt(this.GetValue("212009")) + this.ToInt(this.GetValue("213009")) + this.ToInt(this.GetValue("214009")) + this.ToInt(this.GetValue("215009")) + this.ToInt(this.GetValue("216009")) + this.ToInt(this.GetValue("217009")) + this.ToInt(this.GetValue("218009")) + this.ToInt(this.GetValue("219009"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 22, Cuadro = "", Condicion = "ToInt([21000]) == ToInt([21100]) + ToInt([21200]) + ToInt([21300]) + ToInt([21400]) + ToInt([21500]) + ToInt([21600]) + ToInt([21700]) + ToInt([21800]) + ToInt([21900])", Descripcion = "ERROR CUADRE TOTAL FONDOS PROPIOS EJERCICIO ACTUAL.", Codes = "21000, 21100, 21200, 21300, 21400, 21500, 21600, 21700, 21800, 21900")]
        public object EvalCode_3_22()
        {
            return this.ToInt(this.GetValue("21000")) == this.ToInt(this.GetValue("21100")) + this.ToInt(this.GetValue("21200")) + this.ToInt(this.GetValue("21300")) + this.ToInt(this.GetValue("21400")) + this.ToInt(this.GetValue("21500")) + this.ToInt(this.GetValue("21600")) + this.ToInt(this.GetValue("21700")) + this.ToInt(this.GetValue("21800")) + this.ToInt(this.GetValue("21900"));
        }

        /// <summary>
        /// Example: 211109 = 3000 and 211209 = -500 require 211009 = 2500, because a negative
        /// component lowers the sum.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 23, Cuadro = "", Condicion = "ToInt([211009]) == ToInt([211109]) + ToInt([211209])", Descripcion = "ERROR CUADRE CAPITAL EJERCICIO ANTERIOR.", Codes = "211009, 211109, 211209")]
        public object EvalCode_3_23()
        {
            return this.ToInt(this.GetValue("211009")) == this.ToInt(this.GetValue("211109")) + this.ToInt(this.GetValue("211209"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 24, Cuadro = "", Condicion = "ToInt([21100]) == ToInt([21110]) + ToInt([21120])", Descripcion = "ERROR CUADRE CAPITAL EJERCICIO ACTUAL.", Codes = "21100, 21110, 21120")]
        public object EvalCode_3_24()
        {
            return this.ToInt(this.GetValue("21100")) == this.ToInt(this.GetValue("21110")) + this.ToInt(this.GetValue("21120"));
        }

        /// <summary>
        /// Total equity and liabilities: 300009 must equal equity 200009 plus 310009 and 320009,
        /// and each of those three is checked by its own rule (EvalCode_3_19, EvalCode_3_27,
        /// EvalCode_3_31). For example, 2500 + 1000 + 400 requires 300009 = 3900.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 25, Cuadro = "", Condicion = "ToInt([300009]) == ToInt([200009]) + ToInt([310009]) + ToInt([320009])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO Y PASIVO EJERCICIO ANTERIOR.", Codes = "300009, 200009, 310009, 320009")]
        public object EvalCode_3_25()
        {
            return this.ToInt(this.GetValue("300009")) == this.ToInt(this.GetValue("200009")) + this.ToInt(this.GetValue("310009")) + this.ToInt(this.GetValue("320009"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 26, Cuadro = "", Condicion = "ToInt([30000]) == ToInt([20000]) + ToInt([31000]) + ToInt([32000])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO Y PASIVO EJERCICIO ACTUAL.", Codes = "30000, 20000, 31000, 32000")]
        public object EvalCode_3_26()
        {
            return this.ToInt(this.GetValue("30000")) == this.ToInt(this.GetValue("20000")) + this.ToInt(this.GetValue("31000")) + this.ToInt(this.GetValue("32000"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 27, Cuadro = "", Condicion = "ToInt([310009]) == ToInt([311009]) + ToInt([312009]) + ToInt([313009]) + ToInt([314009]) + ToInt([315009]) + ToInt([316009]) + ToInt([317009])", Descripcion = "ERROR CUADRE TOTAL PASIVO NO CORRIENTE EJERCICIO ANTERIOR.", Codes = "310009, 311009, 312009, 313009, 314009, 315009, 316009, 317009")]
        public object EvalCode_3_27()
        {
            return this.ToInt(this.GetValue("310009")) == this.ToInt(this.GetValue("311009")) + this.ToInt(this.GetValue("312009")) + this.ToInt(this.GetValue("313009")) + this.ToInt(this.GetValue("314009")) + this.ToInt(this.GetValue("315009")) + this.ToInt(this.GetValue("316009")) + this.ToInt(this.GetValue("317009"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 28, Cuadro = "", Condicion = "ToInt([31000]) == ToInt([31100]) + ToInt([31200]) + ToInt([31300]) + ToInt([31400]) + ToInt([31500]) + ToInt([31600]) + ToInt([31700])", Descripcion = "ERROR CUADRE TOTAL PASIVO NO CORRIENTE EJERCICIO ACTUAL.", Codes = "31000, 31100, 31200, 31300, 31400, 31500, 31600, 31700")]
        public object EvalCode_3_28()
        {
            return this.ToInt(this.GetValue("31000")) == this.ToInt(this.GetValue("31100")) + this.ToInt(this.GetValue("31200")) + this.ToInt(this.GetValue("31300")) + this.ToInt(this.GetValue("31400")) + this.ToInt(this.GetValue("31500")) + this.ToInt(this.GetValue("31600")) + this.ToInt(this.GetValue("31700"));
        }

        /// <summary>
        /// Only three lines make up 312009: 312209, 312309 and 312909.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 29, Cuadro = "", Condicion = "ToInt([312009]) == ToInt([312209]) + ToInt([312309]) + ToInt([312909])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A LARGO PLAZO EJERCICIO ANTERIOR.", Codes = "312009, 312209, 312309, 312909")]
        public object EvalCode_3_29()
        {
            return this.ToInt(this.GetValue("312009")) == this.ToInt(this.GetValue("312209")) + this.ToInt(this.GetValue("312309")) + this.ToInt(this.GetValue("312909"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 30, Cuadro = "", Condicion = "ToInt([31200]) == ToInt([31220]) + ToInt([31230]) + ToInt([31290])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A LARGO PLAZO EJERCICIO ACTUAL.", Codes = "31200, 31220, 31230, 31290")]
        public object EvalCode_3_30()
        {
            return this.ToInt(this.GetValue("31200")) == this.ToInt(this.GetValue("31220")) + this.ToInt(this.GetValue("31230")) + this.ToInt(this.GetValue("31290"));
        }

        /// <summary>
        /// Previous-year current liabilities: 320009 from seven lines. Two of them are split
        /// further: 323009 by EvalCode_3_33 and 325009 by EvalCode_3_35.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 31, Cuadro = "", Condicion = "ToInt([320009]) == ToInt([321009]) + ToInt([322009]) + ToInt([323009]) + ToInt([324009]) + ToInt([325009]) + ToInt([326009]) + ToInt([327009])", Descripcion = "ERROR CUADRE TOTAL PASIVO CORRIENTE EJERCICIO ANTERIOR.", Codes = "320009, 321009, 322009, 323009, 324009, 325009, 326009, 327009")]
        public object EvalCode_3_31()
        {
            return this.ToInt(this.GetValue("320009")) == this.ToInt(this.GetValue("321009")) + this.ToInt(this.GetValue("322009")) + this.ToInt(this.GetValue("323009")) + this.ToInt(this.GetValue("324009")) + this.ToInt(this.GetValue("325009")) + this.ToInt(this.GetValue("326009")) + this.ToInt(this.GetValue("327009"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 32, Cuadro = "", Condicion = "ToInt([32000]) == ToInt([32100]) + ToInt([32200]) + ToInt([32300]) + ToInt([32400]) + ToInt([32500]) + ToInt([32600]) + ToInt([32700])", Descripcion = "ERROR CUADRE TOTAL PASIVO CORRIENTE EJERCICIO ACTUAL.", Codes = "32000, 32100, 32200, 32300, 32400, 32500, 32600, 32700")]
        public object EvalCode_3_32()
        {
            return this.ToInt(this.GetValue("32000")) == this.ToInt(this.GetValue("32100")) + this.ToInt(this.GetValue("32200")) + this.ToInt(this.GetValue("32300")) + this.ToInt(this.GetValue("32400")) + this.ToInt(this.GetValue("32500")) + this.ToInt(this.GetValue("32600")) + this.ToInt(this.GetValue("32700"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 33, Cuadro = "", Condicion = "ToInt([323009]) == ToInt([323209]) + ToInt([323309]) + ToInt([323909])", Descripcion = "ERROR CUADRE DEUDAS A CORTO PLAZO EJERCICIO ANTERIOR.", Codes = "323009, 323209, 323309, 323909")]
        public object EvalCode_3_33()
        {
            return this.ToInt(this.GetValue("323009")) == this.ToInt(this.GetValue("323209")) + this.ToInt(this.GetValue("323309")) + this.ToInt(this.GetValue("323909"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 34, Cuadro = "", Condicion = "ToInt([32300]) == ToInt([32320]) + ToInt([32330]) + ToInt([32390])", Descripcion = "ERROR CUADRE DEUDAS A CORTO PLAZO EJERCICIO ACTUAL.", Codes = "32300, 32320, 32330, 32390")]
        public object EvalCode_3_34()
        {
            return this.ToInt(this.GetValue("32300")) == this.ToInt(this.GetValue("32320")) + this.ToInt(this.GetValue("32330")) + this.ToInt(this.GetValue("32390"));
        }

        /// <summary>
        /// 325009 = 325809 + 325909, and EvalCode_3_37 splits 325809 again into 325819 and 325829.
        /// This gives the branch three levels, like the one under 123009.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 35, Cuadro = "", Condicion = "ToInt([325009]) == ToInt([325809]) + ToInt([325909])", Descripcion = "ERROR CUADRE ACREEDORES COMERCIALES EJERCICIO ANTERIOR.", Codes = "325009, 325809, 325909")]
        public object EvalCode_3_35()
        {
            return this.ToInt(this.GetValue("325009")) == this.ToInt(this.GetValue("325809")) + this.ToInt(this.GetValue("325909"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 36, Cuadro = "", Condicion = "ToInt([32500]) == ToInt([32580]) + ToInt([32590])", Descripcion = "ERROR CUADRE ACREEDORES COMERCIALES EJERCICIO ACTUAL.", Codes = "32500, 32580, 32590")]
        public object EvalCode_3_36()
        {
            return this.ToInt(this.GetValue("32500")) == this.ToInt(this.GetValue("32580")) + this.ToInt(this.GetValue("32590"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 37, Cuadro = "", Condicion = "ToInt([325809]) == ToInt([325819]) + ToInt([325829])", Descripcion = "ERROR CUADRE PROVEEDORES EJERCICIO ANTERIOR.", Codes = "325809, 325819, 325829")]
        public object EvalCode_3_37()
        {
            return this.ToInt(this.GetValue("325809")) == this.ToInt(this.GetValue("325819")) + this.ToInt(this.GetValue("325829"));
        }

        /// <summary>
        /// Current-year form of EvalCode_3_37: 32580 must equal 32581 + 32582.
        /// </summary>
        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 38, Cuadro = "", Condicion = "ToInt([32580]) == ToInt([32581]) + ToInt([32582])", Descripcion = "ERROR CUADRE PROVEEDORES EJERCICIO ACTUAL.", Codes = "32580, 32581, 32582")]
        public object EvalCode_3_38()
        {
            return this.ToInt(this.GetValue("32580")) == this.ToInt(this.GetValue("32581")) + this.ToInt(this.GetValue("32582"));
        }

        [Sage.XBRL.ErrorBOEAttribute(Tipo = 3, Orden = 39, Cuadro = "", Condicion = "ToInt([491009]) == ToInt([401009]) + ToInt([402009]) + ToInt([403009]) + ToInt([404009]) + ToInt([405009]) + ToInt([406009]) + ToInt([407009]) + ToInt([408009]) + ToInt([409009]) + ToInt([410009]) + ToInt([411009]) + ToInt([412009]) + ToInt([413009])", Descripcion = "ERROR CUADRE RESULTADO DE EXPLOTACIÓN EJERCICIO ANTERIOR.", Codes = "491009, 401009, 402009, 403009, 404009, 405009, 406009, 407009, 408009, 409009, 410009, 411009, 412009, 413009")]
        public object EvalCode_3_39()
        {
            // Signs matter in this sum. For example, 401009 = 10000 and 406009 = -6000 with the
            // rest 0 require 491009 = 4000. Entering 6000 instead of -6000 makes the sum 16000,
            // and the rule returns false.
            return this.ToInt(this.GetValue("491009")) == this.ToInt(this.GetValue("401009")) + this.ToInt(this.GetValue("402009")) + this.ToInt(this.GetValue("403009")) + this.ToInt(this.GetValue("404009")) + this.ToInt(this.GetValue("405009")) + this.ToInt(this.GetValue("406009")) + this.ToInt(this.GetValue("407009")) + this.ToInt(this.GetValue("408009")) + this.ToInt(this.GetValue("409009")) + this.ToInt(this.GetValue("410009")) + this.ToInt(this.GetValue("411009")) + this.ToInt(this.GetValue("412009")) + this.ToInt(this.GetValue("413009"));
        }
    }
}
