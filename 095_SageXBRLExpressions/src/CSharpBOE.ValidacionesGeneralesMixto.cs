/*
 * Each public method checks one general filing rule, and its ErrorBOEAttribute records type 11, an
 * order, the condition text, a message and the field codes the rule reads. The bodies restate the
 * Condicion text in C#: they fetch values by code through GetValue, convert them with ToInt,
 * ToDate or ToBoolean, and compare them; attachment rules also call TieneFichero or
 * CountFicherosOtros. Each method returns a bool boxed as object, and false means the Condicion
 * does not hold. Many rules take the form "if A then B else true", and several come in pairs that
 * together force two facts to agree. The bodies assign nothing and need no call order between
 * them.
 */
using System;
using Sage.XBRL;

namespace Sage.XBRL.Expressions
{
    /// <summary>
    /// BOE Validations in .NetCs
    /// </summary>
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        ///  Validation: [011]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 5, Cuadro = "",
            Condicion = "[01023] != \"\"",
            Descripcion = "RELLENAR MUNICIPIO.", Codes = "01023"
         )]
        public object EvalCode_11_5()
        {
            // The check is a plain comparison against the empty string, so whitespace-only input
            // is compared as it is; a value equal to "" makes the result false.
            return (GetValue("01023") != "");
        }

        /// <summary>
        ///  Validation: [012]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 6, Cuadro = "",
            Condicion = "[01025] != \"\"",
            Descripcion = "RELLENAR PROVINCIA.", Codes = "01025"
         )]
        public object EvalCode_11_6()
        {
            // This is the same emptiness test as the municipality rule, applied to code 01025.
            // EvalCode_11_34 also reads 01025, as the expected province prefix of the postal code.
            return (GetValue("01025") != "");
        }

        /// <summary>
        ///  Validation: [013]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 7, Cuadro = "",
            Condicion = "if ([01041] != \"\") { return ([01040] != \"\"); } else { return true; }",
            Descripcion = "RELLENAR NIF SOCIEDAD DOMINANTE DIRECTA.", Codes = "01041, 01040"
         )]
        public object EvalCode_11_7()
        {
            // This is an implication: 01041 being filled requires 01040 to be filled. When 01041
            // is empty, the rule is vacuously met.
            if ((GetValue("01041") != ""))
            {
                // With 01041 = "X" and 01040 = "", the result is false. With both filled, it is
                // true.
                return (GetValue("01040") != "");
            }
            else
            {
                // An empty 01041 passes whatever 01040 holds, so 01040 may be filled alone.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [014]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 8, Cuadro = "",
            Condicion = "if ([01061] != \"\") { return ([01060] != \"\"); } else { return true; }",
            Descripcion = "RELLENAR NIF SOCIEDAD DOMINANTE ÚLTIMA DEL GRUPO.", Codes = "01061, 01060"
         )]
        public object EvalCode_11_8()
        {
            // This has the same implication shape as EvalCode_11_7, here for the pair 01061 and
            // 01060.
            if ((GetValue("01061") != ""))
            {
                // The rule fails only when 01061 has a value and 01060 is empty.
                return (GetValue("01060") != "");
            }
            else
            {
                // If 01061 is empty, the rule passes regardless of 01060.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [015]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 9, Cuadro = "",
            Condicion = "[02009] != \"\"",
            Descripcion = "RELLENAR ACTIVIDAD PRINCIPAL.", Codes = "02009"
         )]
        public object EvalCode_11_9()
        {
            // This is a required-field test on code 02009. Unlike EvalCode_11_35, it does not look
            // at the CNAE code 02001.
            return (GetValue("02009") != "");
        }

        /// <summary>
        ///  Validation: [016]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 10, Cuadro = "",
            Condicion = "[01101] != \"\"",
            Descripcion = "COMPROBAR FECHA DE CIERRE.", Codes = "01101"
         )]
        public object EvalCode_11_10()
        {
            // This only checks that 01101 is present. Its ordering against the start date is left
            // to EvalCode_11_11.
            return (GetValue("01101") != "");
        }

        /// <summary>
        ///  Validation: [017]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 11, Cuadro = "",
            Condicion = "if ([01102] != \"\" && [01101] != \"\") { return (ToDate([01102]) < ToDate([01101])); } else { return true; }",
            Descripcion = "FECHA DE INICIO DEL EJERCICIO ACTUAL SUPERIOR A LA FECHA DE CIERRE.", Codes = "01102, 01101"
         )]
        public object EvalCode_11_11()
        {
            // Both dates must be filled before ToDate is applied to them. If either is empty, the
            // comparison is skipped and the rule passes.
            if ((GetValue("01102") != "" && GetValue("01101") != ""))
            {
                // The comparison is strict: a start date equal to the close date gives false, and
                // only a start date earlier than the close date passes.
                return (ToDate(GetValue("01102")) < ToDate(GetValue("01101")));
            }
            else
            {
                // A missing start or close date is not reported here. EvalCode_11_10 covers an
                // empty 01101.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [018]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 12, Cuadro = "",
            Condicion = "if ([011029] != \"\" && [011019] != \"\") { return (ToDate([011029]) < ToDate([011019])); } else { return true; }",
            Descripcion = "FECHA DE INICIO DEL EJERCICIO ANTERIOR SUPERIOR A LA FECHA DE CIERRE.", Codes = "011029, 011019"
         )]
        public object EvalCode_11_12()
        {
            // This is the prior-period counterpart of EvalCode_11_11, using 011029 as the start
            // and 011019 as the close. The same emptiness guard applies before ToDate.
            if ((GetValue("011029") != "" && GetValue("011019") != ""))
            {
                // The comparison is again strict, so equal prior-period start and close dates
                // fail.
                return (ToDate(GetValue("011029")) < ToDate(GetValue("011019")));
            }
            else
            {
                // With either prior-period date empty, the rule passes. EvalCode_11_30 and
                // EvalCode_11_31 then constrain the prior totals instead.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [019]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 13, Cuadro = "",
            Condicion = "([09001] != null) || ([09002] != null) || ([09003] != null)",
            Descripcion = "INDICAR UNIDADES.", Codes = "09001, 09002, 09003"
         )]
        public object EvalCode_11_13()
        {
            // These three codes are tested against null rather than the empty string, unlike the
            // other presence checks here. The || operator stops at the first code that is not
            // null, so at least one of the three must be non-null.
            return ((GetValue("09001") != null) || (GetValue("09002") != null) || (GetValue("09003") != null));
        }

        /// <summary>
        ///  Validation: [020]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 15, Cuadro = "",
            Condicion = "if (Math.Abs(ToInt([406009])) > 0) { return (ToInt([040019]) + ToInt([040029]) > 0); } else { return true; }",
            Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "406009, 040019, 040029"
         )]
        public object EvalCode_11_15()
        {
            // Math.Abs makes any nonzero amount enter the branch, whether positive or negative:
            // both -3 and 3 do, while 0 skips it.
            if ((Math.Abs(ToInt(GetValue("406009"))) > 0))
            {
                // The two counts are added before the test. For example, 2 and 0 give 2 > 0, which
                // passes, while 0 and 0 fail.
                return ((ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) > 0);
            }
            else
            {
                // A zero 406009 is not checked here. EvalCode_11_17 applies the opposite
                // requirement in that case.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [021]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 16, Cuadro = "",
            Condicion = "if (Math.Abs(ToInt([40600])) > 0) { return (ToInt([04001]) + ToInt([04002]) > 0); } else { return true; }",
            Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "40600, 04001, 04002"
         )]
        public object EvalCode_11_16()
        {
            // This mirrors EvalCode_11_15 for the current period: any nonzero 40600 requires the
            // sum of 04001 and 04002 to be positive.
            if ((Math.Abs(ToInt(GetValue("40600"))) > 0))
            {
                // For example, 40600 = 1200 with counts 1 and 1 gives 2 > 0, which passes. Counts
                // of 0 and 0 fail.
                return ((ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) > 0);
            }
            else
            {
                // When 40600 converts to zero, EvalCode_11_18 takes over.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [022]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 17, Cuadro = "",
            Condicion = "if (ToInt([406009]) == 0) { return (ToInt([040019]) + ToInt([040029]) == 0); } else { return true; }",
            Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "406009, 040019, 040029"
         )]
        public object EvalCode_11_17()
        {
            // This is the complement of EvalCode_11_15. Together they require that a zero amount
            // has a zero headcount and a nonzero amount has a positive one.
            if ((ToInt(GetValue("406009")) == 0))
            {
                // The sum must be exactly 0. For example, counts 1 and -1 also sum to 0 and pass.
                return ((ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) == 0);
            }
            else
            {
                // A nonzero 406009 passes here because EvalCode_11_15 already constrains it.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [023]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 18, Cuadro = "",
            Condicion = "if (ToInt([40600]) == 0) { return (ToInt([04001]) + ToInt([04002]) == 0); } else { return true; }",
            Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "40600, 04001, 04002"
         )]
        public object EvalCode_11_18()
        {
            // This is the current-period complement of EvalCode_11_16, using 40600, 04001 and
            // 04002.
            if ((ToInt(GetValue("40600")) == 0))
            {
                // When 40600 is zero, any nonzero sum, such as 3 + 0, makes the result false.
                return ((ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) == 0);
            }
            else
            {
                // A nonzero 40600 is left to EvalCode_11_16.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [024]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 19, Cuadro = "",
            Condicion = "ToInt([100009]) == ToInt([300009])",
            Descripcion = "ACTIVO NO IGUAL A PASIVO EJERCICIO ANTERIOR.", Codes = "100009, 300009"
         )]
        public object EvalCode_11_19()
        {
            // Both prior-period totals are compared after ToInt conversion, not as raw text. For
            // example, 1500 and 1500 pass, while 1500 and 1499 fail.
            return (ToInt(GetValue("100009")) == ToInt(GetValue("300009")));
        }

        /// <summary>
        ///  Validation: [025]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 20, Cuadro = "",
            Condicion = "ToInt([10000]) == ToInt([30000])",
            Descripcion = "ACTIVO NO IGUAL A PASIVO EJERCICIO ACTUAL.", Codes = "10000, 30000"
         )]
        public object EvalCode_11_20()
        {
            // This is the current-period balance check on 10000 and 30000, also compared after
            // ToInt.
            return (ToInt(GetValue("10000")) == ToInt(GetValue("30000")));
        }

        /// <summary>
        ///  Validation: [026]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 21, Cuadro = "",
            Condicion = "[10000] != \"\"",
            Descripcion = "ACTIVO EJERCICIO ACTUAL SIN CUMPLIMENTAR.", Codes = "10000"
         )]
        public object EvalCode_11_21()
        {
            // This is a presence test on the same code EvalCode_11_20 compares, so an empty
            // current asset total is reported separately from an unequal one.
            return (GetValue("10000") != "");
        }

        /// <summary>
        ///  Validation: [027]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 22, Cuadro = "",
            Condicion = "if ([100009] != \"\") { return [011029] != \"\"; } else { return [011029] == \"\"; }",
            Descripcion = "ACTIVO EJERCICIO ANTERIOR SIN CUMPLIMENTAR.", Codes = "100009, 011029"
         )]
        public object EvalCode_11_22()
        {
            // This is a biconditional: the prior asset total 100009 and the prior start date
            // 011029 must be both filled or both empty.
            if ((GetValue("100009") != ""))
            {
                // A filled 100009 with an empty 011029 gives false.
                return (GetValue("011029") != "");
            }
            else
            {
                // An empty 100009 with a filled 011029 also gives false, so the date may not
                // appear without the total.
                return (GetValue("011029") == "");
            }
        }

        /// <summary>
        ///  Validation: [028]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 23, Cuadro = "",
            Condicion = "[30000] != \"\"",
            Descripcion = "PASIVO EJERCICIO ACTUAL SIN CUMPLIMENTAR.", Codes = "30000"
         )]
        public object EvalCode_11_23()
        {
            // This is the presence test for the current liabilities total 30000, the partner of
            // EvalCode_11_21.
            return (GetValue("30000") != "");
        }

        /// <summary>
        ///  Validation: [029]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 24, Cuadro = "",
            Condicion = "if ([300009] != \"\") { return [011029] != \"\"; } else { return [011029] == \"\"; }",
            Descripcion = "PASIVO EJERCICIO ANTERIOR SIN CUMPLIMENTAR.", Codes = "300009, 011029"
         )]
        public object EvalCode_11_24()
        {
            // This is the same both-or-neither rule as EvalCode_11_22, pairing the prior
            // liabilities total 300009 with 011029.
            if ((GetValue("300009") != ""))
            {
                // If the prior liabilities total is filled, the prior start date must be filled
                // too.
                return (GetValue("011029") != "");
            }
            else
            {
                // If the prior liabilities total is empty, the prior start date must also be
                // empty.
                return (GetValue("011029") == "");
            }
        }

        /// <summary>
        ///  Validation: [030]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 25, Cuadro = "",
            Condicion = "ToInt([217009]) == ToInt([495009])",
            Descripcion = "EL RESULTADO DEL EJERCICIO DEL EJERCICIO ANTERIOR DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes = "217009, 495009"
         )]
        public object EvalCode_11_25()
        {
            // The prior-period result from the profit and loss account, 217009, must equal the
            // balance figure 495009 after ToInt conversion.
            return (ToInt(GetValue("217009")) == ToInt(GetValue("495009")));
        }

        /// <summary>
        ///  Validation: [031]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 26, Cuadro = "",
            Condicion = "ToInt([21700]) == ToInt([49500])",
            Descripcion = "EL RESULTADO DEL EJERCICIO DEL EJERCICIO ACTUAL DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes = "21700, 49500"
         )]
        public object EvalCode_11_26()
        {
            // This is the current-period version, comparing 21700 with 49500.
            return (ToInt(GetValue("21700")) == ToInt(GetValue("49500")));
        }

        /// <summary>
        ///  Validation: [032]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 27, Cuadro = "",
            Condicion = "ToInt([23000]) >= ToInt([230009]) - ToInt([40900])",
            Descripcion = "COMPROBAR EL MOVIMIENTO DE LAS SUBVENCIONES, DONACIONES Y LEGADOS DEL EJERCICIO ACTUAL.", Codes = "23000, 230009, 40900"
         )]
        public object EvalCode_11_27()
        {
            // The comparison is an inequality, not an equality. For example, with 230009 = 1000
            // and 40900 = 300, any 23000 of 700 or more passes, while 699 fails.
            return (ToInt(GetValue("23000")) >= (ToInt(GetValue("230009")) - ToInt(GetValue("40900"))));
        }

        /// <summary>
        ///  Validation: [033]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 28, Cuadro = "",
            Condicion = "ToInt([40200]) == ToInt([12230]) + ToInt([12240]) + ToInt([12250]) - ToInt([122309]) - ToInt([122409]) - ToInt([122509])",
            Descripcion = "DISCREPANCIA ENTRE LA VARIACIÓN DE EXISTENCIAS DE PRODUCTOS TERMINADOS Y EN CURSO DE FABRICACIÓN EN EL BALANCE Y LA CUENTA DE PÉRDIDAS Y GANANCIAS DEL EJERCICIO ACTUAL.", Codes = "40200, 12230, 12240, 12250, 122309, 122409, 122509"
         )]
        public object EvalCode_11_28()
        {
            // The three current figures are summed and the three prior ones subtracted. For
            // example, 100 + 50 + 0 − 80 − 20 − 0 = 50, so 40200 must be 50.
            return (ToInt(GetValue("40200")) == ((ToInt(GetValue("12230")) + ToInt(GetValue("12240")) + ToInt(GetValue("12250"))) - ToInt(GetValue("122309")) - ToInt(GetValue("122409")) - ToInt(GetValue("122509"))));
        }

        /// <summary>
        ///  Validation: [034]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 30, Cuadro = "",
            Condicion = "if ([011029] == \"\") { return ((ToInt([100009]) == 0) && (ToInt([300009]) == 0)); } else { return true; }",
            Descripcion = "SI NO INFORMA LA FECHA INICIAL DEL EJERCICIO ANTERIOR, EL TOTAL ACTIVO Y TOTAL PASIVO DEL EJERCICIO ANTERIOR NO DEBEN INFORMARSE.", Codes = "011029, 100009, 300009"
         )]
        public object EvalCode_11_30()
        {
            // An empty prior start date requires both prior totals to convert to zero.
            // EvalCode_11_22 and EvalCode_11_24 bind the same fields.
            if ((GetValue("011029") == ""))
            {
                // Both totals must be zero. For example, 100009 = 0 and 300009 = 10 gives false.
                return ((ToInt(GetValue("100009")) == 0) && (ToInt(GetValue("300009")) == 0));
            }
            else
            {
                // A filled 011029 leaves the prior totals unconstrained here.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [035]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 31, Cuadro = "",
            Condicion = "if ([011019] == \"\") { return ((ToInt([100009]) == 0) && (ToInt([300009]) == 0)); } else { return true; }",
            Descripcion = "SI NO INFORMA LA FECHA FINAL DEL EJERCICIO ANTERIOR, EL TOTAL ACTIVO Y TOTAL PASIVO DEL EJERCICIO ANTERIOR NO DEBEN INFORMARSE.", Codes = "011019, 100009, 300009"
         )]
        public object EvalCode_11_31()
        {
            // This is the same requirement keyed on the prior close date 011019 instead of the
            // start date.
            if ((GetValue("011019") == ""))
            {
                // Both prior totals must convert to 0 for an empty 011019 to pass.
                return ((ToInt(GetValue("100009")) == 0) && (ToInt(GetValue("300009")) == 0));
            }
            else
            {
                // When 011019 is filled, the rule passes.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [036]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 32, Cuadro = "",
            Condicion = "[01031] != \"\"",
            Descripcion = "RELLENAR TELÉFONO DE LA EMPRESA.", Codes = "01031"
         )]
        public object EvalCode_11_32()
        {
            // This is a required-field test on code 01031.
            return (GetValue("01031") != "");
        }

        /// <summary>
        ///  Validation: [037]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 33, Cuadro = "",
            Condicion = "[8081208] != \"\"",
            Descripcion = "RELLENAR TELÉFONO DEL PRESENTANTE.", Codes = "8081208"
         )]
        public object EvalCode_11_33()
        {
            // This is a required-field test on code 8081208.
            return (GetValue("8081208") != "");
        }

        /// <summary>
        ///  Validation: [038]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 34, Cuadro = "",
            Condicion = "Substring([01024], 0, 2) == [01025]",
            Descripcion = "EL CÓDIGO POSTAL NO COINCIDE CON LA PROVINCIA.", Codes = "01024, 01025"
         )]
        public object EvalCode_11_34()
        {
            // Only the first two characters of 01024 are compared, and they must equal 01025
            // exactly as text. For example, "28001" needs 01025 to be "28", while "28001" with
            // "08" fails.
            return (Substring(GetValue("01024"), 0, 2) == GetValue("01025"));
        }

        /// <summary>
        ///  Validation: [039]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 35, Cuadro = "",
            Condicion = "[02001] != \"\"",
            Descripcion = "RELLENAR CNAE / CNAE NO VÁLIDO.", Codes = "02001"
         )]
        public object EvalCode_11_35()
        {
            // Only emptiness is tested here; the message also mentions an invalid CNAE, but no
            // other check on 02001 is made.
            return (GetValue("02001") != "");
        }

        /// <summary>
        ///  Validation: [370]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1000, Cuadro = "",
            Condicion = "ToBoolean([8080819]) == true",
            Descripcion = "DEBE PRESENTAR LA INFORMACIÓN MEDIO AMBIENTAL (POSITIVA O NEGATIVA).", Codes = "8080819"
         )]
        public object EvalCode_11_1000()
        {
            // The flag must convert to true. Whatever ToBoolean yields for an empty value decides
            // whether a missing flag passes.
            return (ToBoolean(GetValue("8080819")));
        }

        /// <summary>
        ///  Validation: [371]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1001, Cuadro = "",
            Condicion = "[8081001] != \"\"",
            Descripcion = "TIENE QUE INFORMAR EL REGISTRO MERCANTIL DONDE PRESENTA LAS CUENTAS ANUALES EN LA PANTALLA DE DATOS REGISTRALES.", Codes = "8081001"
         )]
        public object EvalCode_11_1001()
        {
            // This is a required-field test on code 8081001.
            return (GetValue("8081001") != "");
        }

        /// <summary>
        ///  Validation: [372]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1002, Cuadro = "",
            Condicion = "ToBoolean([8080811]) == true",
            Descripcion = "TIENE QUE PRESENTAR EL CERTIFICADO DE ACUERDO.", Codes = "8080811"
         )]
        public object EvalCode_11_1002()
        {
            // This is a mandatory flag: 8080811 must convert to true.
            return (ToBoolean(GetValue("8080811")));
        }

        /// <summary>
        ///  Validation: [373]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1003, Cuadro = "",
            Condicion = "ToBoolean([8080802]) == true",
            Descripcion = "SI PRESENTA MODELO MIXTO DEBE INDICAR BALANCE DE SITUACIÓN NORMAL.", Codes = "8080802"
         )]
        public object EvalCode_11_1003()
        {
            // 8080802 must convert to true on its own. EvalCode_11_1004 to EvalCode_11_1009 use
            // the same flag as their condition.
            return (ToBoolean(GetValue("8080802")));
        }

        /// <summary>
        ///  Validation: [374]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1004, Cuadro = "",
            Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080803]) == true); } else { return true; }",
            Descripcion = "SI PRESENTA MODELO MIXTO TIENE QUE PRESENTAR LA MEMORIA PÉRDIDAS Y GANANCIAS MODELO ABREVIADO.", Codes = "8080802, 8080803"
         )]
        public object EvalCode_11_1004()
        {
            // This is an implication keyed on 8080802. When the flag is true, 8080803 must also be
            // true.
            if ((ToBoolean(GetValue("8080802"))))
            {
                // With 8080802 true and 8080803 false, the result is false.
                return (ToBoolean(GetValue("8080803")));
            }
            else
            {
                // A false 8080802 passes, although EvalCode_11_1003 still requires it to be true.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [375]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1005, Cuadro = "",
            Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080806]) == true); } else { return true; }",
            Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR LA MEMORIA MODELO NORMAL.", Codes = "8080802, 8080806"
         )]
        public object EvalCode_11_1005()
        {
            // This is the same implication, requiring 8080806 when 8080802 is true.
            if ((ToBoolean(GetValue("8080802"))))
            {
                // 8080806 is also one of the flags EvalCode_11_1112 uses to require a Memoria
                // attachment.
                return (ToBoolean(GetValue("8080806")));
            }
            else
            {
                // When 8080802 is false, the rule does not require anything.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [376]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1006, Cuadro = "",
            Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080853]) == true); } else { return true; }",
            Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR EL ESTADO DE CAMBIOS DE PATRIMONIO NETO MODELO NORMAL.", Codes = "8080802, 8080853"
         )]
        public object EvalCode_11_1006()
        {
            // This is the same implication, requiring 8080853 when 8080802 is true.
            if ((ToBoolean(GetValue("8080802"))))
            {
                // The result is false only when 8080802 is true and 8080853 is false.
                return (ToBoolean(GetValue("8080853")));
            }
            else
            {
                // When 8080802 is false, the rule passes.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [377]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1007, Cuadro = "",
            Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080856]) == true); } else { return true; }",
            Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR EL ESTADO DE FLUJOS DE EFECTIVO.", Codes = "8080802, 8080856"
         )]
        public object EvalCode_11_1007()
        {
            // This is the same implication, requiring 8080856 when 8080802 is true.
            if ((ToBoolean(GetValue("8080802"))))
            {
                // The result is false only when 8080802 is true and 8080856 is false.
                return (ToBoolean(GetValue("8080856")));
            }
            else
            {
                // When 8080802 is false, the rule passes.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [378]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1008, Cuadro = "",
            Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080807]) == true); } else { return true; }",
            Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR EL INFORME DE GESTIÓN.", Codes = "8080802, 8080807"
         )]
        public object EvalCode_11_1008()
        {
            // This is the same implication, requiring 8080807 when 8080802 is true.
            // EvalCode_11_1100 and EvalCode_11_1101 tie 8080807 to a Gestion attachment.
            if ((ToBoolean(GetValue("8080802"))))
            {
                // A true 8080807 in turn requires a Gestion attachment under EvalCode_11_1101.
                return (ToBoolean(GetValue("8080807")));
            }
            else
            {
                // When 8080802 is false, the rule passes.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [379]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1009, Cuadro = "",
            Condicion = "if (ToBoolean([8080802]) == true) { return (ToBoolean([8080817]) == true); } else { return true; }",
            Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN NORMAL TIENE QUE PRESENTAR EL INFORME DE AUDITORÍA.", Codes = "8080802, 8080817"
         )]
        public object EvalCode_11_1009()
        {
            // This is the same implication, requiring 8080817 when 8080802 is true. 8080817 is
            // also the Auditoria flag used by EvalCode_11_1102 and EvalCode_11_1103.
            if ((ToBoolean(GetValue("8080802"))))
            {
                // The result is false only when 8080802 is true and 8080817 is false.
                return (ToBoolean(GetValue("8080817")));
            }
            else
            {
                // When 8080802 is false, the rule passes.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [410]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1100, Cuadro = "",
            Condicion = "if (ToBoolean([8080807]) == false) { return (TieneFichero(\"Gestion\") == false); } else { return true; }",
            Descripcion = "HA ADJUNTADO UN FICHERO DE INFORME DE GESTIÓN Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080807"
         )]
        public object EvalCode_11_1100()
        {
            // This is the first half of a pair: with the flag off, no Gestion file may be
            // attached. EvalCode_11_1101 covers the flag on, so together flag and attachment must
            // agree.
            if ((!ToBoolean(GetValue("8080807"))))
            {
                // With the flag off and a Gestion file present, the result is false.
                return (!TieneFichero("Gestion"));
            }
            else
            {
                // With the flag on, attachment presence is checked by the next rule instead.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [411]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1101, Cuadro = "",
            Condicion = "if (ToBoolean([8080807]) == true) { return (TieneFichero(\"Gestion\") == true); } else { return true; }",
            Descripcion = "HA MARCADO EL INDICADOR DE INFORME DE GESTIÓN EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080807"
         )]
        public object EvalCode_11_1101()
        {
            // This is the second half of the pair: with the flag on, a Gestion file must exist.
            if ((ToBoolean(GetValue("8080807"))))
            {
                // With the flag on and no Gestion file, the result is false.
                return (TieneFichero("Gestion"));
            }
            else
            {
                // With the flag off, EvalCode_11_1100 already forbids the file.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [412]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1102, Cuadro = "",
            Condicion = "if (ToBoolean([8080817]) == false) { return (TieneFichero(\"Auditoria\") == false); } else { return true; }",
            Descripcion = "HA ADJUNTADO UN FICHERO DE TIPO AUDITORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080817"
         )]
        public object EvalCode_11_1102()
        {
            // This is the same flag-and-attachment pairing for Auditoria with flag 8080817. This
            // half forbids a file when the flag is off.
            if ((!ToBoolean(GetValue("8080817"))))
            {
                // A false flag with an Auditoria file present gives false.
                return (!TieneFichero("Auditoria"));
            }
            else
            {
                // A true flag is handled by EvalCode_11_1103.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [413]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1103, Cuadro = "",
            Condicion = "if (ToBoolean([8080817]) == true) { return (TieneFichero(\"Auditoria\") == true); } else { return true; }",
            Descripcion = "HA MARCADO EL INDICADOR DE INFORME DE AUDITORÍA Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080817"
         )]
        public object EvalCode_11_1103()
        {
            // This half requires an Auditoria file when 8080817 is true.
            if ((ToBoolean(GetValue("8080817"))))
            {
                // The result is false only when the flag is on and no Auditoria file is present.
                return (TieneFichero("Auditoria"));
            }
            else
            {
                // A false flag passes here.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [414]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1104, Cuadro = "",
            Condicion = "if (ToBoolean([8080823]) == false) { return (TieneFichero(\"Convocatoria\") == false); } else { return true; }",
            Descripcion = "HA ADJUNTADO UN FICHERO DE ANUNCIOS DE CONVOCATORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080823"
         )]
        public object EvalCode_11_1104()
        {
            // This is the pairing for Convocatoria with flag 8080823. This half forbids a file
            // when the flag is off.
            if ((!ToBoolean(GetValue("8080823"))))
            {
                // A false flag with a Convocatoria file present gives false.
                return (!TieneFichero("Convocatoria"));
            }
            else
            {
                // A true flag is handled by EvalCode_11_1105.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [415]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1105, Cuadro = "",
            Condicion = "if (ToBoolean([8080823]) == true) { return (TieneFichero(\"Convocatoria\") == true); } else { return true; }",
            Descripcion = "HA MARCADO EL INDICADOR DE ANUNCIOS DE CONVOCATORIA Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080823"
         )]
        public object EvalCode_11_1105()
        {
            // This half requires a Convocatoria file when 8080823 is true.
            if ((ToBoolean(GetValue("8080823"))))
            {
                // The result is false only when the flag is on and no Convocatoria file is
                // present.
                return (TieneFichero("Convocatoria"));
            }
            else
            {
                // A false flag passes here.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [416]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1106, Cuadro = "",
            Condicion = "if (ToBoolean([8080821]) == false) { return (TieneFichero(\"SICAV\") == false); } else { return true; }",
            Descripcion = "HA ADJUNTADO UN FICHERO DE CERTIFICADO SICAV Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080821"
         )]
        public object EvalCode_11_1106()
        {
            // This is the pairing for SICAV with flag 8080821. This half forbids a file when the
            // flag is off.
            if ((!ToBoolean(GetValue("8080821"))))
            {
                // A false flag with a SICAV file present gives false.
                return (!TieneFichero("SICAV"));
            }
            else
            {
                // A true flag is handled by EvalCode_11_1107.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [417]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1107, Cuadro = "",
            Condicion = "if (ToBoolean([8080821]) == true) { return (TieneFichero(\"SICAV\") == true); } else { return true; }",
            Descripcion = "HA MARCADO EL INDICADOR DE CERTIFICADO SICAV Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080821"
         )]
        public object EvalCode_11_1107()
        {
            // This half requires a SICAV file when 8080821 is true.
            if ((ToBoolean(GetValue("8080821"))))
            {
                // The result is false only when the flag is on and no SICAV file is present.
                return (TieneFichero("SICAV"));
            }
            else
            {
                // A false flag passes here.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [418]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1108, Cuadro = "",
            Condicion = "if (ToBoolean([8080812]) == false) { return (TieneFichero(\"Otros\") == false); } else { return true; }",
            Descripcion = "HA ADJUNTADO ALGÚN FICHERO DE TIPO OTROS Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080812"
         )]
        public object EvalCode_11_1108()
        {
            // This is the pairing for Otros with flag 8080812. This half forbids an Otros file
            // when the flag is off.
            if ((!ToBoolean(GetValue("8080812"))))
            {
                // A false flag with an Otros file present gives false.
                return (!TieneFichero("Otros"));
            }
            else
            {
                // A true flag is handled by EvalCode_11_1109.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [419]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1109, Cuadro = "",
            Condicion = "if (ToBoolean([8080812]) == true) { return (TieneFichero(\"Otros\") == true); } else { return true; }",
            Descripcion = "HA MARCADO EL INDICADOR DE OTROS FICHEROS Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080812"
         )]
        public object EvalCode_11_1109()
        {
            // This half requires an Otros file when 8080812 is true.
            if ((ToBoolean(GetValue("8080812"))))
            {
                // The result is false only when the flag is on and no Otros file is present.
                return (TieneFichero("Otros"));
            }
            else
            {
                // A false flag passes here.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [420]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1110, Cuadro = "",
            Condicion = "if ([8080814] == \"\") { return (TieneFichero(\"Otros\") == false); } else { return true; }",
            Descripcion = "NO SE HA INFORMADO EL NÚMERO DE OTROS FICHEROS Y HA ADJUNTADO ALGÚN FICHERO DE TIPO OTROS.", Codes = "8080814"
         )]
        public object EvalCode_11_1110()
        {
            // This ties the count field 8080814 to the Otros attachments: an empty count forbids
            // any Otros file.
            if ((GetValue("8080814") == ""))
            {
                // An empty 8080814 with an Otros file present gives false.
                return (!TieneFichero("Otros"));
            }
            else
            {
                // A filled count is checked against the actual number by EvalCode_11_1111.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [421]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1111, Cuadro = "",
            Condicion = "ToInt([8080814]) == CountFicherosOtros()",
            Descripcion = "NO COINCIDE EL NÚMERO DE OTROS FICHEROS CON LOS FICHEROS ADJUNTOS.", Codes = "8080814"
         )]
        public object EvalCode_11_1111()
        {
            // The converted count must equal CountFicherosOtros exactly. For example, 8080814 =
            // "2" with three Otros files gives false.
            return (ToInt(GetValue("8080814")) == CountFicherosOtros());
        }

        /// <summary>
        ///  Validation: [422]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1112, Cuadro = "",
            Condicion = "if (ToBoolean([8080806]) == true || ToBoolean([8080805]) == true || ToBoolean([8080852]) == true) { return (TieneFichero(\"Memoria\") == true); } else { return true; }",
            Descripcion = "HA MARCADO EL INDICADOR DE MEMORIA EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080806, 8080805, 8080852"
         )]
        public object EvalCode_11_1112()
        {
            // The || operator stops at the first true flag. If any one of the three memoria flags
            // is set, a Memoria attachment is required.
            if (((ToBoolean(GetValue("8080806"))) ||
 (ToBoolean(GetValue("8080805"))) || (ToBoolean(GetValue("8080852")))))
            {
                // For example, 8080805 true with no Memoria file gives false, even if the other
                // two flags are false.
                return (TieneFichero("Memoria"));
            }
            else
            {
                // When all three flags are false, EvalCode_11_1113 applies instead.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [423]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1113, Cuadro = "",
            Condicion = "if (ToBoolean([8080806]) == false && ToBoolean([8080805]) == false && ToBoolean([8080852]) == false) { return (TieneFichero(\"Memoria\") == false); } else { return true; }",
            Descripcion = "HA ADJUNTADO UN FICHERO DE TIPO MEMORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080806, 8080805, 8080852"
         )]
        public object EvalCode_11_1113()
        {
            // This is the complement of EvalCode_11_1112: only when all three flags are false is a
            // Memoria attachment forbidden.
            if ((!ToBoolean(GetValue("8080806")) && !ToBoolean(GetValue("8080805")) && !ToBoolean(GetValue("8080852"))))
            {
                // All three flags false with a Memoria file present gives false.
                return (!TieneFichero("Memoria"));
            }
            else
            {
                // If any flag is set, the rule passes here.
                return true;
            }
        }

        /// <summary>
        ///  Validation: [430]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1114, Cuadro = "",
            Condicion = "if ((ToBoolean([01012]) == true || ToBoolean([01011]) == true) && ToBoolean([8009050]) == false) { return ([8071000] != \"\" || [8051000] != \"\" || [8041000] != \"\" || [8031000] != \"\" || [8021000] != \"\" || [8001000] != \"\" || TieneFichero(\"Acciones\")== true); } else { return true; }",
            Descripcion = "DEBE DE MARCAR LA CASILLA DE VERIFICACIÓN QUE INDICA QUE NO HA REALIZADO DURANTE EL PRESENTE EJERCICIO OPERACIÓN ALGUNA SOBRE ACCIONES / PARTICIPACIONES PROPIAS.", Codes = "01012, 01011, 8009050, 8071000, 8051000, 8041000, 8031000, 8021000, 8001000"
         )]
        public object EvalCode_11_1114()
        {
            // The nested ifs together form the attribute's condition, (01012 or 01011) and 8009050
            // false. If either test fails, control falls through to the final return true.
            if (((ToBoolean(GetValue("01012"))) ||
 (ToBoolean(GetValue("01011")))))
            {
                // A true 8009050 skips the inner check, so the rule passes.
                if ((!ToBoolean(GetValue("8009050"))))
                {
                    // The || chain stops at the first filled code, and TieneFichero("Acciones") is
                    // called only when all six codes are empty. For example, 8051000 filled alone
                    // passes.
                    return (((((((GetValue("8071000") != "") || (GetValue("8051000") != "")) || (GetValue("8041000") != "")) || (GetValue("8031000") != "")) || (GetValue("8021000") != "")) || (GetValue("8001000") != "")) || TieneFichero("Acciones"));
                }
            }
            // This is reached when neither 01012 nor 01011 is true, or when 8009050 is true, and
            // in both cases the rule passes.
            return true;
        }

        /// <summary>
        ///  Validation: [431]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1115, Cuadro = "",
            Condicion = "[8081201] != \"\"",
            Descripcion = "NOMBRE DEL PRESENTADOR NO INFORMADO.", Codes = "8081201"
         )]
        public object EvalCode_11_1115()
        {
            // This is a required-field test on code 8081201.
            return (GetValue("8081201") != "");
        }

        /// <summary>
        ///  Validation: [432]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1116, Cuadro = "",
            Condicion = "[8081202] != \"\"",
            Descripcion = "DNI DEL PRESENTADOR NO INFORMADO.", Codes = "8081202"
         )]
        public object EvalCode_11_1116()
        {
            // This is a required-field test on code 8081202.
            return (GetValue("8081202") != "");
        }

        /// <summary>
        ///  Validation: [433]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1117, Cuadro = "",
            Condicion = "[8081203] != \"\"",
            Descripcion = "DOMICILIO DEL PRESENTADOR NO INFORMADO.", Codes = "8081203"
         )]
        public object EvalCode_11_1117()
        {
            // This is a required-field test on code 8081203.
            return (GetValue("8081203") != "");
        }

        /// <summary>
        ///  Validation: [434]
        /// </summary>
        [ErrorBOEAttribute(Tipo = 11, Orden = 1118, Cuadro = "",
            Condicion = "[8081204] != \"\"",
            Descripcion = "CIUDAD DEL PRESENTADOR NO INFORMADO.", Codes = "8081204"
         )]
        public object EvalCode_11_1118()
        {
            // This is a required-field test on code 8081204.
            return (GetValue("8081204") != "");
        }

    } // end class
} // end Namespace
