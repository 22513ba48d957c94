/*
 * Validates a filing's field values, read by code string through GetValue, with one parameterless
 * rule method per check; each returns a bool boxed as object that is true when the rule passes.
 * Values are converted with ToInt, ToDate or ToBoolean before they are compared, and the rules
 * about attachments ask TieneFichero or CountFicherosOtros. Each method carries an ErrorBOE
 * attribute: Condicion restates the body's expression with bracketed field codes, Orden gives its
 * position, Codes lists the fields it reads, and Descripcion is the message for a failed check.
 * Conditional rules share one shape: when the trigger field is empty or false, the method returns
 * true, so the rule applies only once its trigger is set. Apart from the CCXBRL kept at
 * construction, the methods hold no state of their own, and none writes to a field.
 */
using System;

namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// Set once by the constructor. No rule method in this file reads it directly.
        /// </summary>
        private CCXBRL _ccxbrl;

        /// <summary>
        /// Stores the given CCXBRL as it is, with no null check.
        /// </summary>
        public CSharpBOE(CCXBRL ccxbrl)
        {
            _ccxbrl = ccxbrl;
        }

        /// <summary>
        /// Condicion holds the same expression as the body, in bracketed-code form. A change to one
        /// should be matched in the other, or the attribute text and the check that runs will no
        /// longer agree.
        /// </summary>
        [ErrorBOE(Tipo = 0, Orden = 1, Cuadro = "", Condicion = "[01010] != \"\"", Descripcion = "RELLENAR NIF.", Codes = "01010")]
        public object EvalCode_0_1()
        {
            // Passes when 01010 holds anything other than the empty string.
            return (GetValue("01010") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 2, Cuadro = "", Condicion = "((ToInt([01011]) == 1) && (ToInt([01012]) == 0) && ([01013] == \"\"))       || ((ToInt([01012]) == 1) && (ToInt([01011]) == 0) && ([01013] == \"\"))       || (([01013] != \"\") && (ToInt([01011]) == 0) && (ToInt([01012]) == 0))", Descripcion = "COMPROBAR LA DESCRIPCIÓN DE LA FORMA JURÍDICA DE LA SOCIEDAD.", Codes = "01011, 01012, 01013")]
        public object EvalCode_0_2()
        {
            // Exactly one of three ways of stating the legal form must be used. Either 01011 is 1
            // with 01012 at 0 and 01013 empty, or 01012 is 1 with 01011 at 0 and 01013 empty, or
            // 01013 has text with both numeric fields at 0. For example, 01011 = 1 and 01012 = 1
            // fail every branch. So do 0 and 0 with 01013 empty, and 1 and 0 with text in 01013.
            return (((((ToInt(GetValue("01011")) == 1) && (ToInt(GetValue("01012")) == 0)) && (GetValue("01013") == "")) || (((ToInt(GetValue("01012")) == 1) && (ToInt(GetValue("01011")) == 0)) && (GetValue("01013") == ""))) || (((GetValue("01013") != "") && (ToInt(GetValue("01011")) == 0)) && (ToInt(GetValue("01012")) == 0)));
        }

        [ErrorBOE(Tipo = 0, Orden = 3, Cuadro = "", Condicion = "[01020] != \"\"", Descripcion = "RELLENAR DENOMINACIÓN SOCIAL.", Codes = "01020")]
        public object EvalCode_0_3()
        {
            // A presence check only: any value that is not the empty string passes.
            return (GetValue("01020") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 4, Cuadro = "", Condicion = "[01022] != \"\"", Descripcion = "RELLENAR DOMICILIO SOCIAL.", Codes = "01022")]
        public object EvalCode_0_4()
        {
            return (GetValue("01022") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 5, Cuadro = "", Condicion = "[01023] != \"\"", Descripcion = "RELLENAR MUNICIPIO.", Codes = "01023")]
        public object EvalCode_0_5()
        {
            return ((GetValue("01023") != ""));
        }

        [ErrorBOE(Tipo = 0, Orden = 6, Cuadro = "", Condicion = "[01025] != \"\"", Descripcion = "RELLENAR PROVINCIA.", Codes = "01025")]
        public object EvalCode_0_6()
        {
            return (GetValue("01025") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 7, Cuadro = "", Condicion = "if ([01041] != \"\") { return ([01040] != \"\"); } else { return true; }", Descripcion = "RELLENAR NIF SOCIEDAD DOMINANTE DIRECTA.", Codes = "01041, 01040")]
        public object EvalCode_0_7()
        {
            // The rule applies only when 01041 is filled, and then 01040 must be filled as well.
            if (GetValue("01041") != "")
            {
                return (GetValue("01040") != "");
            }
            else
            {
                // An empty trigger field leaves nothing to check, so the rule passes.
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 8, Cuadro = "", Condicion = "if ([01061] != \"\") { return ([01060] != \"\"); } else { return true; }", Descripcion = "RELLENAR NIF SOCIEDAD DOMINANTE ÚLTIMA DEL GRUPO.", Codes = "01061, 01060")]
        public object EvalCode_0_8()
        {
            // Same shape as EvalCode_0_7, for the pair 01061 and 01060.
            if (GetValue("01061") != "")
            {
                return (GetValue("01060") != "");
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 9, Cuadro = "", Condicion = "[02009] != \"\"", Descripcion = "RELLENAR ACTIVIDAD PRINCIPAL.", Codes = "02009")]
        public object EvalCode_0_9()
        {
            return (GetValue("02009") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 10, Cuadro = "", Condicion = "[01101] != \"\"", Descripcion = "COMPROBAR FECHA DE CIERRE.", Codes = "01101")]
        public object EvalCode_0_10()
        {
            return (GetValue("01101") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 11, Cuadro = "", Condicion = "if ([01102] != \"\" && [01101] != \"\") { return (ToDate([01102]) < ToDate([01101])); } else { return true; }", Descripcion = "FECHA DE INICIO DEL EJERCICIO ACTUAL SUPERIOR A LA FECHA DE CIERRE.", Codes = "01102, 01101")]
        public object EvalCode_0_11()
        {
            // Both fields are tested for emptiness before ToDate is called, so the conversion only
            // ever sees filled values. If either field is empty, the rule passes without
            // comparing.
            if (GetValue("01102") != "" && GetValue("01101") != "")
            {
                // The comparison is strict, so a start date equal to the close date fails as well
                // as a later one.
                return (ToDate(GetValue("01102")) < ToDate(GetValue("01101")));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 12, Cuadro = "", Condicion = "if ([011029] != \"\" && [011019] != \"\") { return (ToDate([011029]) < ToDate([011019])); } else { return true; }", Descripcion = "FECHA DE INICIO DEL EJERCICIO ANTERIOR SUPERIOR A LA FECHA DE CIERRE.", Codes = "011029, 011019")]
        public object EvalCode_0_12()
        {
            // Same check as EvalCode_0_11, for the pair 011029 and 011019. Equal dates fail here
            // too.
            if (GetValue("011029") != "" && GetValue("011019") != "")
            {
                return (ToDate(GetValue("011029")) < ToDate(GetValue("011019")));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 13, Cuadro = "", Condicion = "([09001] != null) || ([09002] != null) || ([09003] != null)", Descripcion = "INDICAR UNIDADES.", Codes = "09001, 09002, 09003")]
        public object EvalCode_0_13()
        {
            // Here a field counts as missing only when GetValue gives null, not when it is the
            // empty string. The chain stops at the first of 09001, 09002 and 09003 that is
            // non-null, and it fails only when all three are null.
            return ((GetValue("09001") != null) || ((GetValue("09002") != null) || (GetValue("09003") != null)));
        }

        [ErrorBOE(Tipo = 0, Orden = 15, Cuadro = "", Condicion = "if (Math.Abs(ToInt([406009])) > 0) { return (ToInt([040019]) + ToInt([040029]) > 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "406009, 040019, 040029")]
        public object EvalCode_0_15()
        {
            // Math.Abs makes a negative amount in 406009 count the same as a positive one. Any
            // non-zero amount requires 040019 and 040029 to sum above zero. For example, -500 with
            // 0 and 0 fails, while -500 with 2 and 1 passes.
            if (Math.Abs(ToInt(GetValue("406009"))) > 0)
            {
                return ((ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) > 0);
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 16, Cuadro = "", Condicion = "if (Math.Abs(ToInt([40600])) > 0) { return (ToInt([04001]) + ToInt([04002]) > 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "40600, 04001, 04002")]
        public object EvalCode_0_16()
        {
            // Current-year counterpart of EvalCode_0_15, on 40600, 04001 and 04002.
            if (Math.Abs(ToInt(GetValue("40600"))) > 0)
            {
                return ((ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) > 0);
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 17, Cuadro = "", Condicion = "if (ToInt([406009]) == 0) { return (ToInt([040019]) + ToInt([040029]) == 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "406009, 040019, 040029")]
        public object EvalCode_0_17()
        {
            // Converse of EvalCode_0_15: a zero in 406009 requires the two fields to sum to
            // exactly zero, so 0 with 3 and 0 fails. Together the pair ties a zero amount to a
            // zero sum and a non-zero amount to a positive sum.
            if (ToInt(GetValue("406009")) == 0)
            {
                return ((ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) == 0);
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 18, Cuadro = "", Condicion = "if (ToInt([40600]) == 0) { return (ToInt([04001]) + ToInt([04002]) == 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "40600, 04001, 04002")]
        public object EvalCode_0_18()
        {
            // Current-year counterpart of EvalCode_0_17, on 40600, 04001 and 04002.
            if (ToInt(GetValue("40600")) == 0)
            {
                return ((ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) == 0);
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 19, Cuadro = "", Condicion = "ToInt([100009]) == ToInt([300009])", Descripcion = "ACTIVO NO IGUAL A PASIVO EJERCICIO ANTERIOR.", Codes = "100009, 300009")]
        public object EvalCode_0_19()
        {
            // The two fields are compared as ToInt results, not as their raw text.
            return (ToInt(GetValue("100009")) == ToInt(GetValue("300009")));
        }

        [ErrorBOE(Tipo = 0, Orden = 20, Cuadro = "", Condicion = "ToInt([10000]) == ToInt([30000])", Descripcion = "ACTIVO NO IGUAL A PASIVO EJERCICIO ACTUAL.", Codes = "10000, 30000")]
        public object EvalCode_0_20()
        {
            // Same equality check as EvalCode_0_19, on the current-year pair 10000 and 30000.
            return (ToInt(GetValue("10000")) == ToInt(GetValue("30000")));
        }

        [ErrorBOE(Tipo = 0, Orden = 21, Cuadro = "", Condicion = "[10000] != \"\"", Descripcion = "ACTIVO EJERCICIO ACTUAL SIN CUMPLIMENTAR.", Codes = "10000")]
        public object EvalCode_0_21()
        {
            // Checks only that 10000 is present. Whether it balances with 30000 is left to
            // EvalCode_0_20.
            return (GetValue("10000") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 22, Cuadro = "", Condicion = "if ([100009] != \"\") { return [011029] != \"\"; } else { return [011029] == \"\"; }", Descripcion = "ACTIVO EJERCICIO ANTERIOR SIN CUMPLIMENTAR.", Codes = "100009, 011029")]
        public object EvalCode_0_22()
        {
            // The two fields must be both filled or both empty. A filled 100009 requires 011029,
            // and an empty 100009 requires 011029 to be empty too.
            if (GetValue("100009") != "")
            {
                return GetValue("011029") != "";
            }
            else
            {
                return GetValue("011029") == "";
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 23, Cuadro = "", Condicion = "[30000] != \"\"", Descripcion = "PASIVO EJERCICIO ACTUAL SIN CUMPLIMENTAR.", Codes = "30000")]
        public object EvalCode_0_23()
        {
            // Presence check for 30000. Its balance against 10000 is checked in EvalCode_0_20.
            return GetValue("30000") != "";
        }

        [ErrorBOE(Tipo = 0, Orden = 24, Cuadro = "", Condicion = "if ([300009] != \"\") { return [011029] != \"\"; } else { return [011029] == \"\"; }", Descripcion = "PASIVO EJERCICIO ANTERIOR SIN CUMPLIMENTAR.", Codes = "300009, 011029")]
        public object EvalCode_0_24()
        {
            // Same both-or-neither pairing as EvalCode_0_22, with 300009 in place of 100009.
            if (GetValue("300009") != "")
            {
                return GetValue("011029") != "";
            }
            else
            {
                return GetValue("011029") == "";
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 25, Cuadro = "", Condicion = "ToInt([217009]) == ToInt([495009])", Descripcion = "EL RESULTADO DEL EJERCICIO ANTERIOR DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes = "217009, 495009")]
        public object EvalCode_0_25()
        {
            // The result in 217009 and the balance in 495009 must give the same ToInt value.
            return (ToInt(GetValue("217009")) == ToInt(GetValue("495009")));
        }

        [ErrorBOE(Tipo = 0, Orden = 26, Cuadro = "", Condicion = "ToInt([21700]) == ToInt([49500])", Descripcion = "EL RESULTADO DEL EJERCICIO ACTUAL DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes = "21700, 49500")]
        public object EvalCode_0_26()
        {
            // Current-year form of EvalCode_0_25, on 21700 and 49500.
            return (ToInt(GetValue("21700")) == ToInt(GetValue("49500")));
        }

        [ErrorBOE(Tipo = 0, Orden = 27, Cuadro = "", Condicion = "ToInt([23000]) >= ToInt([230009]) - ToInt([40900])", Descripcion = "COMPROBAR EL MOVIMIENTO DE LAS SUBVENCIONES, DONACIONES Y LEGADOS DEL EJERCICIO ACTUAL.", Codes = "23000, 230009, 40900")]
        public object EvalCode_0_27()
        {
            // Passes when 23000 is at least 230009 minus 40900. For example, 230009 = 1000 and
            // 40900 = 300 require 23000 to be 700 or more, so 650 fails.
            return (ToInt(GetValue("23000")) >= (ToInt(GetValue("230009")) - ToInt(GetValue("40900"))));
        }

        [ErrorBOE(Tipo = 0, Orden = 28, Cuadro = "", Condicion = "ToInt([40200]) == ToInt([12230]) + ToInt([12240]) + ToInt([12250]) - ToInt([122309]) - ToInt([122409]) - ToInt([122509])", Descripcion = "DISCREPANCIA ENTRE LA VARIACIÓN DE EXISTENCIAS DE PRODUCTOS TERMINADOS Y EN CURSO DE FABRICACIÓN EN EL BALANCE Y LA CUENTA DE PÉRDIDAS Y GANANCIAS DEL EJERCICIO ACTUAL.", Codes = "40200, 12230, 12240, 12250, 122309, 122409, 122509")]
        public object EvalCode_0_28()
        {
            // The expected value is the sum of 12230, 12240 and 12250, minus the sum of 122309,
            // 122409 and 122509. For example, 100 + 50 + 0 minus 80 + 20 + 0 gives 50, so 40200
            // must be exactly 50.
            return (ToInt(GetValue("40200")) == (((((ToInt(GetValue("12230")) + ToInt(GetValue("12240"))) + ToInt(GetValue("12250"))) - ToInt(GetValue("122309"))) - ToInt(GetValue("122409"))) - ToInt(GetValue("122509"))));
        }

        [ErrorBOE(Tipo = 0, Orden = 30, Cuadro = "", Condicion = "if ([011029] == \"\") { return ((ToInt([100009]) == 0) && (ToInt([300009]) == 0)); } else { return true; }", Descripcion = "SI NO INFORMA LA FECHA INICIAL DEL EJERCICIO ANTERIOR, EL TOTAL ACTIVO Y TOTAL PASIVO DEL EJERCICIO ANTERIOR NO DEBEN INFORMARSE.", Codes = "011029, 100009, 300009")]
        public object EvalCode_0_30()
        {
            // The rule applies only when 011029 is empty. Then both 100009 and 300009 must convert
            // to 0, so 100009 = 0 with 300009 = 5 fails.
            if (GetValue("011029") == "")
            {
                return ((ToInt(GetValue("100009")) == 0) && (ToInt(GetValue("300009")) == 0));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 31, Cuadro = "", Condicion = "if ([011019] == \"\") { return ((ToInt([100009]) == 0) && (ToInt([300009]) == 0)); } else { return true; }", Descripcion = "SI NO INFORMA LA FECHA FINAL DEL EJERCICIO ANTERIOR, EL TOTAL ACTIVO Y TOTAL PASIVO DEL EJERCICIO ANTERIOR NO DEBEN INFORMARSE.", Codes = "011019, 100009, 300009")]
        public object EvalCode_0_31()
        {
            // Same rule as EvalCode_0_30, triggered by an empty 011019 instead.
            if (GetValue("011019") == "")
            {
                return ((ToInt(GetValue("100009")) == 0) && (ToInt(GetValue("300009")) == 0));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 32, Cuadro = "", Condicion = "[01031] != \"\"", Descripcion = "RELLENAR TELÉFONO DE LA EMPRESA.", Codes = "01031")]
        public object EvalCode_0_32()
        {
            // Presence check for 01031.
            return GetValue("01031") != "";
        }

        [ErrorBOE(Tipo = 0, Orden = 33, Cuadro = "", Condicion = "[8081208] != \"\"", Descripcion = "RELLENAR TELÉFONO DEL PRESENTANTE.", Codes = "8081208")]
        public object EvalCode_0_33()
        {
            // Presence check for 8081208.
            return (GetValue("8081208") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 34, Cuadro = "", Condicion = "Substring([01024], 0, 2) == [01025]", Descripcion = "EL CÓDIGO POSTAL NO COINCIDE CON LA PROVINCIA.", Codes = "01024, 01025")]
        public object EvalCode_0_34()
        {
            // The piece that Substring returns from 01024 for start 0 and length 2 is compared
            // with the whole of 01025. The province field must therefore equal that piece exactly,
            // not merely begin with it.
            return (Substring(GetValue("01024"), 0, 2) == GetValue("01025"));
        }

        [ErrorBOE(Tipo = 0, Orden = 35, Cuadro = "", Condicion = "[02001] != \"\"", Descripcion = "RELLENAR CNAE / CNAE NO VÁLIDO.", Codes = "02001")]
        public object EvalCode_0_35()
        {
            // Presence check for 02001.
            return (GetValue("02001") != "");
        }

        [ErrorBOE(Tipo = 0, Orden = 1000, Cuadro = "", Condicion = "ToBoolean([8080819]) == true", Descripcion = "DEBE PRESENTAR LA INFORMACIÓN MEDIO AMBIENTAL (POSITIVA O NEGATIVA).", Codes = "8080819")]
        public object EvalCode_0_1000()
        {
            // Returns the ToBoolean result itself, which has the same truth value as the == true
            // in Condicion.
            return ToBoolean(GetValue("8080819"));
        }

        [ErrorBOE(Tipo = 0, Orden = 1001, Cuadro = "", Condicion = "[8081001] != \"\"", Descripcion = "TIENE QUE INFORMAR EL REGISTRO MERCANTIL DONDE PRESENTA LAS CUENTAS ANUALES EN LA PANTALLA DE DATOS REGISTRALES.", Codes = "8081001")]
        public object EvalCode_0_1001()
        {
            // Presence check for 8081001.
            return GetValue("8081001") != "";
        }

        [ErrorBOE(Tipo = 0, Orden = 1002, Cuadro = "", Condicion = "ToBoolean([8080811]) == true", Descripcion = "TIENE QUE PRESENTAR EL CERTIFICADO DE ACUERDO.", Codes = "8080811")]
        public object EvalCode_0_1002()
        {
            // Passes only when 8080811 converts to true.
            return ToBoolean(GetValue("8080811"));
        }

        [ErrorBOE(Tipo = 0, Orden = 1003, Cuadro = "", Condicion = "ToBoolean([8080802]) == true", Descripcion = "SI PRESENTA MODELO NORMAL DEBE INDICAR BALANCE DE SITUACIÓN NORMAL.", Codes = "8080802")]
        public object EvalCode_0_1003()
        {
            // Passes only when 8080802 converts to true. Rules 1004 to 1009 use the same field as
            // their gate.
            return ToBoolean(GetValue("8080802"));
        }

        [ErrorBOE(Tipo = 0, Orden = 1004, Cuadro = "", Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080804]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR PÉRDIDAS Y GANANCIAS MODELO NORMAL.", Codes = "8080802, 8080804")]
        public object EvalCode_0_1004()
        {
            // Rules 1004 to 1009 share this gate. Only when 8080802 converts to true must the
            // second flag also be true, and when the gate is false each of them passes.
            if (ToBoolean(GetValue("8080802")))
            {
                return ToBoolean(GetValue("8080804"));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1005, Cuadro = "", Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080806]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR LA MEMORIA MODELO NORMAL.", Codes = "8080802, 8080806")]
        public object EvalCode_0_1005()
        {
            // Same gate, with 8080806 as the flag that must be true.
            if (ToBoolean(GetValue("8080802")))
            {
                return ToBoolean(GetValue("8080806"));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1006, Cuadro = "", Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080853]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR EL ESTADO DE CAMBIOS DE PATRIMONIO NETO MODELO NORMAL.", Codes = "8080802, 8080853")]
        public object EvalCode_0_1006()
        {
            // Same gate, with 8080853 as the flag that must be true.
            if (ToBoolean(GetValue("8080802")))
            {
                return ToBoolean(GetValue("8080853"));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1007, Cuadro = "", Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080856]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR EL ESTADO DE FLUJOS DE EFECTIVO.", Codes = "8080802, 8080856")]
        public object EvalCode_0_1007()
        {
            // Same gate, with 8080856 as the flag that must be true.
            if (ToBoolean(GetValue("8080802")))
            {
                return ToBoolean(GetValue("8080856"));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1008, Cuadro = "", Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080807]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR EL INFORME DE GESTIÓN.", Codes = "8080802, 8080807")]
        public object EvalCode_0_1008()
        {
            // Same gate, with 8080807 as the flag that must be true.
            if (ToBoolean(GetValue("8080802")))
            {
                return ToBoolean(GetValue("8080807"));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1009, Cuadro = "", Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080817]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR EL INFORME DE AUDITORÍA.", Codes = "8080802, 8080817")]
        public object EvalCode_0_1009()
        {
            // Same gate, with 8080817 as the flag that must be true.
            if (ToBoolean(GetValue("8080802")))
            {
                return ToBoolean(GetValue("8080817"));
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1100, Cuadro = "", Condicion = "if (ToBoolean([8080807]) == false) { return (TieneFichero(\"Gestion\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE INFORME DE GESTIÓN Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080807")]
        public object EvalCode_0_1100()
        {
            // Rules 1100 to 1109 come in pairs, one pair per attachment type, each with its own
            // flag. The first of a pair fails when the flag is false but a file of that type is
            // attached, and the second fails when the flag is true and none is attached. Together
            // they make the flag agree with TieneFichero.
            if (ToBoolean(GetValue("8080807")) == false)
            {
                return TieneFichero("Gestion") == false;
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1101, Cuadro = "", Condicion = "if (ToBoolean([8080807]) == true) { return (TieneFichero(\"Gestion\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE INFORME DE GESTIÓN EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080807")]
        public object EvalCode_0_1101()
        {
            // Second half of the Gestion pair: a true 8080807 with no Gestion attachment fails.
            if (ToBoolean(GetValue("8080807")))
            {
                return TieneFichero("Gestion");
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1102, Cuadro = "", Condicion = "if (ToBoolean([8080817]) == false) { return (TieneFichero(\"Auditoria\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE TIPO AUDITORÍA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080817")]
        public object EvalCode_0_1102()
        {
            // First half of the Auditoria pair, keyed on 8080817.
            if (ToBoolean(GetValue("8080817")) == false)
            {
                return TieneFichero("Auditoria") == false;
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1103, Cuadro = "", Condicion = "if (ToBoolean([8080817]) == true) { return (TieneFichero(\"Auditoria\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE INFORME DE AUDITORÍA Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080817")]
        public object EvalCode_0_1103()
        {
            // Second half of the Auditoria pair: a true 8080817 with no Auditoria attachment
            // fails.
            if (ToBoolean(GetValue("8080817")))
            {
                return TieneFichero("Auditoria");
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1104, Cuadro = "", Condicion = "if (ToBoolean([8080823]) == false) { return (TieneFichero(\"Convocatoria\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE ANUNCIO DE CONVOCATORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080823")]
        public object EvalCode_0_1104()
        {
            // First half of the Convocatoria pair, keyed on 8080823.
            if (ToBoolean(GetValue("8080823")) == false)
            {
                return TieneFichero("Convocatoria") == false;
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1105, Cuadro = "", Condicion = "if (ToBoolean([8080823]) == true) { return (TieneFichero(\"Convocatoria\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE ANUNCIO DE CONVOCATORIA Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080823")]
        public object EvalCode_0_1105()
        {
            // Second half of the Convocatoria pair.
            if (ToBoolean(GetValue("8080823")))
            {
                return TieneFichero("Convocatoria");
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1106, Cuadro = "", Condicion = "if (ToBoolean([8080821]) == false) { return (TieneFichero(\"SICAV\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE CERTIFICADO SICAV Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080821")]
        public object EvalCode_0_1106()
        {
            // First half of the SICAV pair, keyed on 8080821.
            if (ToBoolean(GetValue("8080821")) == false)
            {
                return TieneFichero("SICAV") == false;
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1107, Cuadro = "", Condicion = "if (ToBoolean([8080821]) == true) { return (TieneFichero(\"SICAV\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE CERTIFICADO SICAV Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080821")]
        public object EvalCode_0_1107()
        {
            // Second half of the SICAV pair.
            if (ToBoolean(GetValue("8080821")))
            {
                return TieneFichero("SICAV");
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1108, Cuadro = "", Condicion = "if (ToBoolean([8080812]) == false) { return (TieneFichero(\"Otros\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO ALGÚN FICHERO DE TIPO OTROS Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080812")]
        public object EvalCode_0_1108()
        {
            // First half of the Otros pair, keyed on 8080812.
            if (ToBoolean(GetValue("8080812")) == false)
            {
                return TieneFichero("Otros") == false;
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1109, Cuadro = "", Condicion = "if (ToBoolean([8080812]) == true) { return (TieneFichero(\"Otros\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE OTROS FICHEROS Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080812")]
        public object EvalCode_0_1109()
        {
            // Second half of the Otros pair. Rules 1110 and 1111 then check the Otros count field
            // 8080814.
            if (ToBoolean(GetValue("8080812")))
            {
                return TieneFichero("Otros");
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1110, Cuadro = "", Condicion = "if ([8080814] == \"\") { return (TieneFichero(\"Otros\") == false); } else { return true; }", Descripcion = "NO SE HA INFORMADO EL NÚMERO DE OTROS FICHEROS Y HA ADJUNTADO ALGÚN FICHERO DE TIPO OTROS.", Codes = "8080814")]
        public object EvalCode_0_1110()
        {
            // An empty count field 8080814 forbids any Otros attachment. A filled count passes
            // here and leaves the matching check to EvalCode_0_1111.
            if (GetValue("8080814") == "")
            {
                return TieneFichero("Otros") == false;
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1111, Cuadro = "", Condicion = "ToInt([8080814]) == CountFicherosOtros()", Descripcion = "NO COINCIDE EL NÚMERO DE OTROS FICHEROS CON LOS FICHEROS ADJUNTOS.", Codes = "8080814")]
        public object EvalCode_0_1111()
        {
            // The count in 8080814 is converted with ToInt and compared with CountFicherosOtros.
            // For example, 2 in the field with three Otros attachments fails.
            return ToInt(GetValue("8080814")) == CountFicherosOtros();
        }

        [ErrorBOE(Tipo = 0, Orden = 1112, Cuadro = "", Condicion = "if (ToBoolean([8080806]) == true || ToBoolean([8080805]) == true || ToBoolean([8080852]) == true) { return (TieneFichero(\"Memoria\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE MEMORIA EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080806, 8080805, 8080852")]
        public object EvalCode_0_1112()
        {
            // Any one of 8080806, 8080805 and 8080852 being true requires a Memoria attachment.
            // The chain stops at the first flag that is true.
            if (ToBoolean(GetValue("8080806")) || ToBoolean(GetValue("8080805")) || ToBoolean(GetValue("8080852")))
            {
                return TieneFichero("Memoria");
            }
            else
            {
                return true;
            }
        }

        [ErrorBOE(Tipo = 0, Orden = 1113, Cuadro = "", Condicion = "if (ToBoolean([8080806]) == false && ToBoolean([8080805]) == false && ToBoolean([8080852]) == false) { return (TieneFichero(\"Memoria\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE TIPO MEMORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080806, 8080805, 8080852")]
        public object EvalCode_0_1113()
        {
            // Exact complement of the trigger in EvalCode_0_1112. With all three flags false, no
            // Memoria attachment is allowed, so together the two rules make the flags and the
            // attachment agree.
            if (ToBoolean(GetValue("8080806")) == false && ToBoolean(GetValue("8080805")) == false && ToBoolean(GetValue("8080852")) == false)
            {
                return TieneFichero("Memoria") == false;
            }
            else
            {
                return true;
            }
        }
    }
}
