/*
 * Holds one group of filing rules in the partial CSharpBOE class. Each EvalCode method checks a
 * single rule and carries an ErrorBOE attribute giving its type (Tipo), its order (Orden), the
 * same rule as text (Condicion), the message (Descripcion) and the field codes it reads. A method
 * fetches fields by code with GetValue, converts them with ToInt or ToBoolean where a number or
 * flag is needed, and returns the boxed bool of its condition; the attachment rules also call
 * TieneFichero or CountFicherosOtros. None of these methods keeps state here or calls another, so
 * they can run in any order. Several rules come in pairs that split the cases of one flag between
 * them.
 */
using Sage.XBRL;

namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        #region Public
        //Validate 5-24
        [ErrorBOE(Tipo = 5, Orden = 24, Cuadro = "", Condicion = "ToInt([21700]) == ToInt([49500])", Descripcion = "EL RESULTADO DEL EJERCICIO DEL EJERCICIO ACTUAL DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes = "21700, 49500")]
        public object EvalCode_5_24()
        {
            // Both sides go through ToInt, so the match is between the converted integers of the
            // profit-and-loss result [21700] and the balance-sheet figure [49500], not their raw
            // text.
            return ToInt(GetValue("21700")) == ToInt(GetValue("49500"));
        }
        //Validate 5-30
        [ErrorBOE(Tipo = 5, Orden = 30, Cuadro = "", Condicion = "if ([011029] == \"\") { return ((ToInt([100009]) == 0) && (ToInt([300009]) == 0)); } else { return true; }", Descripcion = "SI NO INFORMA LA FECHA INICIAL DEL EJERCICIO ANTERIOR, EL TOTAL ACTIVO Y TOTAL PASIVO DEL EJERCICIO ANTERIOR NO DEBEN INFORMARSE.", Codes = "011029, 100009, 300009")]
        public object EvalCode_5_30()
        {
            // Only an exactly empty prior-year start date [011029] triggers the check; any
            // non-empty text takes the else branch, whether or not it is a valid date.
            if (GetValue("011029") == "")
            {
                // With no start date, both prior-year totals must convert to 0; for example,
                // [100009]=0 and [300009]=1500 gives false.
                return (ToInt(GetValue("100009")) == 0 && ToInt(GetValue("300009")) == 0);
            }
            else
            {
                // Once a start date is present, this rule places no limit on the prior-year
                // totals.
                return true;
            }
        }
        //Validate 5-31
        [ErrorBOE(Tipo = 5, Orden = 31, Cuadro = "", Condicion = "if ([011019] == \"\") { return ((ToInt([100009]) == 0) && (ToInt([300009]) == 0)); } else { return true; }", Descripcion = "SI NO INFORMA LA FECHA FINAL DEL EJERCICIO ANTERIOR, EL TOTAL ACTIVO Y TOTAL PASIVO DEL EJERCICIO ANTERIOR NO DEBEN INFORMARSE.", Codes = "011019, 100009, 300009")]
        public object EvalCode_5_31()
        {
            // Same shape as EvalCode_5_30, keyed on the prior-year end date [011019], so a filing
            // with only one of the two dates is caught by just one of the rules.
            if (GetValue("011019") == "")
            {
                // An empty end date with either prior-year total non-zero returns false.
                return (ToInt(GetValue("100009")) == 0 && ToInt(GetValue("300009")) == 0);
            }
            else
            {
                return true;
            }
        }
        //Validate 5-32
        [ErrorBOE(Tipo = 5, Orden = 32, Cuadro = "", Condicion = "[01031] != \"\"", Descripcion = "RELLENAR TELÉFONO DE LA EMPRESA.", Codes = "01031")]
        public object EvalCode_5_32()
        {
            // A presence test only: any non-empty text passes, so the phone number's format is not
            // checked here.
            return GetValue("01031") != "";
        }
        //Validate 5-33
        [ErrorBOE(Tipo = 5, Orden = 33, Cuadro = "", Condicion = "[8081208] != \"\"", Descripcion = "RELLENAR TELÉFONO DEL PRESENTANTE.", Codes = "8081208")]
        public object EvalCode_5_33()
        {
            // Same presence test, applied to the presenter's phone field.
            return GetValue("8081208") != "";
        }
        //Validate 5-34
        [ErrorBOE(Tipo = 5, Orden = 34, Cuadro = "", Condicion = "Substring([01024], 0, 2) == [01025]", Descripcion = "EL CÓDIGO POSTAL NO COINCIDE CON LA PROVINCIA.", Codes = "01024, 01025")]
        public object EvalCode_5_34()
        {
            // Compares what Substring returns for [01024] with start 0 and length 2 against the
            // whole of [01025]; for example, if that yields "28" from "28001", the province field
            // must hold exactly "28" to pass.
            return Substring(GetValue("01024"), 0, 2) == GetValue("01025");
        }
        //Validate 5-35
        [ErrorBOE(Tipo = 5, Orden = 35, Cuadro = "", Condicion = "[02001] != \"\"", Descripcion = "RELLENAR CNAE / CNAE NO VÁLIDO.", Codes = "02001")]
        public object EvalCode_5_35()
        {
            // The message also mentions an invalid CNAE, but only emptiness is tested, so a
            // non-empty code passes this rule.
            return GetValue("02001") != "";
        }
        //Validate 5-1000
        [ErrorBOE(Tipo = 5, Orden = 1000, Cuadro = "", Condicion = "ToBoolean([8080819]) == true", Descripcion = "DEBE PRESENTAR LA INFORMACIÓN MEDIO AMBIENTAL (POSITIVA O NEGATIVA).", Codes = "8080819")]
        public object EvalCode_5_1000()
        {
            // Returning the converted flag directly gives the same result as the attribute's "==
            // true"; a false flag fails the rule.
            return ToBoolean(GetValue("8080819"));
        }
        //Validate 5-1001
        [ErrorBOE(Tipo = 5, Orden = 1001, Cuadro = "", Condicion = "[8081001] != \"\"", Descripcion = "TIENE QUE INFORMAR EL REGISTRO MERCANTIL DONDE PRESENTA LAS CUENTAS ANUALES EN LA PANTALLA DE DATOS REGISTRALES.", Codes = "8081001")]
        public object EvalCode_5_1001()
        {
            // Any non-empty registry value passes.
            return GetValue("8081001") != "";
        }
        //Validate 5-1002
        [ErrorBOE(Tipo = 5, Orden = 1002, Cuadro = "", Condicion = "ToBoolean([8080811]) == true", Descripcion = "TIENE QUE PRESENTAR EL CERTIFICADO DE ACUERDO.", Codes = "8080811")]
        public object EvalCode_5_1002()
        {
            // Flag [8080811] must convert to true.
            return ToBoolean(GetValue("8080811"));
        }
        //Validate 5-1003
        [ErrorBOE(Tipo = 5, Orden = 1003, Cuadro = "", Condicion = "ToBoolean([8080850]) == true", Descripcion = "SI PRESENTA MODELO PARA PYMES DEBE INDICAR BALANCE DE SITUACIÓN PARA PYMES.", Codes = "8080850")]
        public object EvalCode_5_1003()
        {
            // The flag [8080850] required here also gates EvalCode_5_1004 to 5_1008. Whenever this
            // rule passes, the first branch of each of those rules is the one evaluated.
            return ToBoolean(GetValue("8080850"));
        }
        //Validate 5-1004
        [ErrorBOE(Tipo = 5, Orden = 1004, Cuadro = "", Condicion = "if (ToBoolean([8080850]) == true) { return (ToBoolean([09001]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN PARA PYMES LAS UNIDADES TIENEN QUE SER EUROS.", Codes = "8080850, 09001")]
        public object EvalCode_5_1004()
        {
            // The units flag [09001] matters only when the SME balance-sheet flag is on.
            if (ToBoolean(GetValue("8080850")))
            {
                return ToBoolean(GetValue("09001"));
            }
            else
            {
                // With the SME flag off, this rule has nothing to check.
                return true;
            }
        }
        //Validate 5-1005
        [ErrorBOE(Tipo = 5, Orden = 1005, Cuadro = "", Condicion = "if (ToBoolean([8080850]) == false) { return (ToBoolean([01902]) == false); } else { return true; }", Descripcion = "SÓLO PUEDE MARCAR MICRO EMPRESA SI PRESENTA BALANCE DE SITUACIÓN PARA PYMES.", Codes = "8080850, 01902")]
        public object EvalCode_5_1005()
        {
            // Runs in the reverse direction from the other gated rules: the micro-company flag is
            // examined only when the SME balance flag is off.
            if (ToBoolean(GetValue("8080850")) == false)
            {
                // For example, SME flag false with micro flag [01902] true gives false.
                return ToBoolean(GetValue("01902")) == false;
            }
            else
            {
                // With the SME flag on, the micro flag may take either value.
                return true;
            }
        }
        //Validate 5-1006
        [ErrorBOE(Tipo = 5, Orden = 1006, Cuadro = "", Condicion = "if (ToBoolean([8080850]) == true) { return (ToBoolean([8080851]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN PARA PYMES TIENE QUE PRESENTAR PÉRDIDAS Y GANANCIAS PARA PYMES.", Codes = "8080850, 8080851")]
        public object EvalCode_5_1006()
        {
            // Same gate on [8080850] as EvalCode_5_1004.
            if (ToBoolean(GetValue("8080850")))
            {
                // The SME profit-and-loss flag [8080851] must also be true.
                return ToBoolean(GetValue("8080851"));
            }
            else
            {
                // SME flag off: passes.
                return true;
            }
        }
        //Validate 5-1007
        [ErrorBOE(Tipo = 5, Orden = 1007, Cuadro = "", Condicion = "if (ToBoolean([8080850]) == true) { return (ToBoolean([8080852]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN PARA PYMES TIENE QUE PRESENTAR LA MEMORIA PARA PYMES.", Codes = "8080850, 8080852")]
        public object EvalCode_5_1007()
        {
            // Gated on the same SME flag.
            if (ToBoolean(GetValue("8080850")))
            {
                // The SME notes flag [8080852] checked here is also one of the three flags that
                // EvalCode_5_1112 and 5_1113 test.
                return ToBoolean(GetValue("8080852"));
            }
            else
            {
                // SME flag off: passes.
                return true;
            }
        }
        //Validate 5-1008
        [ErrorBOE(Tipo = 5, Orden = 1008, Cuadro = "", Condicion = "if (ToBoolean([8080850]) == true) { return (ToBoolean([8080855]) == true); } else { return true; }", Descripcion = "SI PRESENTA BALANCE DE SITUACIÓN PARA PYMES TIENE QUE PRESENTAR EL ESTADO DE CAMBIOS DE PATRIMONIO NETO PARA PYMES.", Codes = "8080850, 8080855")]
        public object EvalCode_5_1008()
        {
            // Gated on the same SME flag.
            if (ToBoolean(GetValue("8080850")))
            {
                // The SME equity-changes flag [8080855] must be true.
                return ToBoolean(GetValue("8080855"));
            }
            else
            {
                // SME flag off: passes.
                return true;
            }
        }
        //Validate 5-1100
        [ErrorBOE(Tipo = 5, Orden = 1100, Cuadro = "", Condicion = "if (ToBoolean([8080807]) == false) { return (TieneFichero(\"Gestion\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE INFORME DE GESTIÓN Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080807")]
        public object EvalCode_5_1100()
        {
            // EvalCode_5_1100 and 5_1101 split the cases of flag [8080807]. This rule covers the
            // flag off and the next covers it on, so together they require the flag to agree with
            // whether a "Gestion" attachment exists.
            if (ToBoolean(GetValue("8080807")) == false)
            {
                // Flag off with a "Gestion" attachment present gives false.
                return TieneFichero("Gestion") == false;
            }
            else
            {
                // The flag-on case is left to EvalCode_5_1101.
                return true;
            }
        }
        //Validate 5-1101
        [ErrorBOE(Tipo = 5, Orden = 1101, Cuadro = "", Condicion = "if (ToBoolean([8080807]) == true) { return (TieneFichero(\"Gestion\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE INFORME DE GESTIÓN EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080807")]
        public object EvalCode_5_1101()
        {
            // The explicit "== true" is equivalent to testing the flag alone.
            if (ToBoolean(GetValue("8080807")) == true)
            {
                // Flag on with no "Gestion" attachment gives false.
                return TieneFichero("Gestion") == true;
            }
            else
            {
                // The flag-off case is left to EvalCode_5_1100.
                return true;
            }
        }
        //Validate 5-1102
        [ErrorBOE(Tipo = 5, Orden = 1102, Cuadro = "", Condicion = "if (ToBoolean([8080817]) == false) { return (TieneFichero(\"Auditoria\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE TIPO AUDITORÍA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080817")]
        public object EvalCode_5_1102()
        {
            // Pairs with EvalCode_5_1103 in the same scheme as the Gestion pair, using flag
            // [8080817] and the "Auditoria" attachment kind.
            if (ToBoolean(GetValue("8080817")) == false)
            {
                // Flag off but an "Auditoria" attachment present gives false.
                return TieneFichero("Auditoria") == false;
            }
            else
            {
                return true;
            }
        }
        //Validate 5-1103
        [ErrorBOE(Tipo = 5, Orden = 1103, Cuadro = "", Condicion = "if (ToBoolean([8080817]) == true) { return (TieneFichero(\"Auditoria\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE INFORME DE AUDITORÍA Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080817")]
        public object EvalCode_5_1103()
        {
            // Other half of the audit pair.
            if (ToBoolean(GetValue("8080817")) == true)
            {
                // Flag on with no "Auditoria" attachment gives false.
                return TieneFichero("Auditoria") == true;
            }
            else
            {
                return true;
            }
        }
        //Validate 5-1104
        [ErrorBOE(Tipo = 5, Orden = 1104, Cuadro = "", Condicion = "if (ToBoolean([8080823]) == false) { return (TieneFichero(\"Convocatoria\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE ANUNCIOS DE CONVOCATORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080823")]
        public object EvalCode_5_1104()
        {
            // Pairs with EvalCode_5_1105, using flag [8080823] and the "Convocatoria" attachment
            // kind.
            if (ToBoolean(GetValue("8080823")) == false)
            {
                // Flag off with a "Convocatoria" attachment gives false.
                return TieneFichero("Convocatoria") == false;
            }
            else
            {
                return true;
            }
        }
        //Validate 5-1105
        [ErrorBOE(Tipo = 5, Orden = 1105, Cuadro = "", Condicion = "if (ToBoolean([8080823]) == true) { return (TieneFichero(\"Convocatoria\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE ANUNCIOS DE CONVOCATORIA Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080823")]
        public object EvalCode_5_1105()
        {
            // Other half of the Convocatoria pair.
            if (ToBoolean(GetValue("8080823")) == true)
            {
                // Flag on with no "Convocatoria" attachment gives false.
                return TieneFichero("Convocatoria") == true;
            }
            else
            {
                return true;
            }
        }
        //Validate 5-1106
        [ErrorBOE(Tipo = 5, Orden = 1106, Cuadro = "", Condicion = "if (ToBoolean([8080821]) == false) { return (TieneFichero(\"SICAV\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE CERTIFICADO SICAV Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080821")]
        public object EvalCode_5_1106()
        {
            // Pairs with EvalCode_5_1107, using flag [8080821] and the "SICAV" attachment kind.
            if (ToBoolean(GetValue("8080821")) == false)
            {
                // Flag off with a "SICAV" attachment gives false.
                return TieneFichero("SICAV") == false;
            }
            else
            {
                return true;
            }
        }
        //Validate 5-1107
        [ErrorBOE(Tipo = 5, Orden = 1107, Cuadro = "", Condicion = "if (ToBoolean([8080821]) == true) { return (TieneFichero(\"SICAV\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE CERTIFICADO SICAV Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080821")]
        public object EvalCode_5_1107()
        {
            // Other half of the SICAV pair.
            if (ToBoolean(GetValue("8080821")) == true)
            {
                // Flag on with no "SICAV" attachment gives false.
                return TieneFichero("SICAV") == true;
            }
            else
            {
                return true;
            }
        }
        //Validate 5-1108
        [ErrorBOE(Tipo = 5, Orden = 1108, Cuadro = "", Condicion = "if (ToBoolean([8080812]) == false) { return (TieneFichero(\"Otros\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO ALGÚN FICHERO DE TIPO OTROS Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080812")]
        public object EvalCode_5_1108()
        {
            // Pairs with EvalCode_5_1109 on flag [8080812]. EvalCode_5_1110 and 5_1111 add checks
            // on the count field [8080814] for the same "Otros" attachment kind.
            if (ToBoolean(GetValue("8080812")) == false)
            {
                // Flag off with any "Otros" attachment gives false.
                return TieneFichero("Otros") == false;
            }
            else
            {
                return true;
            }
        }
        //Validate 5-1109
        [ErrorBOE(Tipo = 5, Orden = 1109, Cuadro = "", Condicion = "if (ToBoolean([8080812]) == true) { return (TieneFichero(\"Otros\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE OTROS FICHEROS Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080812")]
        public object EvalCode_5_1109()
        {
            // Other half of the Otros flag pair.
            if (ToBoolean(GetValue("8080812")) == true)
            {
                // Flag on with no "Otros" attachment gives false.
                return TieneFichero("Otros") == true;
            }
            else
            {
                return true;
            }
        }
        //Validate 5-1110
        [ErrorBOE(Tipo = 5, Orden = 1110, Cuadro = "", Condicion = "if ([8080814] == \"\") { return (TieneFichero(\"Otros\") == false); } else { return true; }", Descripcion = "NO SE HA INFORMADO EL NÚMERO DE OTROS FICHEROS Y HA ADJUNTADO ALGÚN FICHERO DE TIPO OTROS.", Codes = "8080814")]
        public object EvalCode_5_1110()
        {
            // Tests the count field itself rather than the flag, so an empty count with an "Otros"
            // attachment fails even when flag [8080812] is on.
            if (GetValue("8080814") == "")
            {
                // An empty count is accepted only when no "Otros" file is attached.
                return TieneFichero("Otros") == false;
            }
            else
            {
                // Once a count is given, whether it matches the attachments is left to
                // EvalCode_5_1111.
                return true;
            }
        }
        //Validate 5-1111
        [ErrorBOE(Tipo = 5, Orden = 1111, Cuadro = "", Condicion = "ToInt([8080814]) == CountFicherosOtros()", Descripcion = "NO COINCIDE EL NÚMERO DE OTROS FICHEROS CON LOS FICHEROS ADJUNTOS.", Codes = "8080814")]
        public object EvalCode_5_1111()
        {
            // A numeric comparison. For example, a count of "2" with CountFicherosOtros returning
            // 3 gives 2 == 3, which is false. This rule does not first check whether the count is
            // empty.
            return ToInt(GetValue("8080814")) == CountFicherosOtros();
        }
        //Validate 5-1112
        [ErrorBOE(Tipo = 5, Orden = 1112, Cuadro = "", Condicion = "if (ToBoolean([8080806]) == true || ToBoolean([8080805]) == true || ToBoolean([8080852]) == true) { return (TieneFichero(\"Memoria\") == true); } else { return true; }", Descripcion = "HA MARCADO EL INDICADOR DE MEMORIA EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes = "8080806, 8080805, 8080852")]
        public object EvalCode_5_1112()
        {
            // Any one of the three flags [8080806], [8080805] or [8080852] requires a "Memoria"
            // attachment; [8080852] is the SME notes flag that EvalCode_5_1007 also reads.
            if (ToBoolean(GetValue("8080806")) || ToBoolean(GetValue("8080805")) || ToBoolean(GetValue("8080852")))
            {
                // At least one flag is set, so a missing "Memoria" file gives false.
                return TieneFichero("Memoria") == true;
            }
            else
            {
                // With all three flags off, the attachment is left to EvalCode_5_1113.
                return true;
            }
        }
        //Validate 5-1113
        [ErrorBOE(Tipo = 5, Orden = 1113, Cuadro = "", Condicion = "if (ToBoolean([8080806]) == false && ToBoolean([8080805]) == false && ToBoolean([8080852]) == false) { return (TieneFichero(\"Memoria\") == false); } else { return true; }", Descripcion = "HA ADJUNTADO UN FICHERO DE TIPO MEMORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes = "8080806, 8080805, 8080852")]
        public object EvalCode_5_1113()
        {
            // The exact negation of the condition in EvalCode_5_1112, so each filing enters the
            // first branch of just one of the two rules. Here, all three flags off forbid a
            // "Memoria" attachment.
            if (ToBoolean(GetValue("8080806")) == false && ToBoolean(GetValue("8080805")) == false && ToBoolean(GetValue("8080852")) == false)
            {
                // For example, all flags false with a "Memoria" file attached gives false.
                return TieneFichero("Memoria") == false;
            }
            else
            {
                // Any flag on: the requirement is left to EvalCode_5_1112.
                return true;
            }
        }
        //Validate 5-1114
        [ErrorBOE(Tipo = 5, Orden = 1114, Cuadro = "", Condicion = "if ((ToBoolean([01012]) == true || ToBoolean([01011]) == true) && ToBoolean([8009050]) == false) { return ([8071000] != \"\" || [8051000] != \"\" || [8041000] != \"\" || [8031000] != \"\" || [8021000] != \"\" || [8001000] != \"\" || TieneFichero(\"Acciones\")== true); } else { return true; }", Descripcion = "DEBE DE MARCAR LA CASILLA DE VERIFICACIÓN QUE INDICA QUE NO HA REALIZADO DURANTE EL PRESENTE EJERCICIO OPERACIÓN ALGUNA SOBRE ACCIONES / PARTICIPACIONES PROPIAS.", Codes = "01012, 01011, 8009050, 8071000, 8051000, 8041000, 8031000, 8021000, 8001000")]
        public object EvalCode_5_1114()
        {
            // The nested ifs match the attribute's ((01012 || 01011) && 8009050 == false); either
            // flag [01012] or flag [01011] opens the check.
            if (ToBoolean(GetValue("01012")) || ToBoolean(GetValue("01011")))
            {
                // A true [8009050] skips the requirement below and falls through to the final
                // true.
                if (ToBoolean(GetValue("8009050")) == false)
                {
                    // Evaluates left to right and short-circuits. The first non-empty field among
                    // the six share-operation codes passes the rule, and TieneFichero("Acciones")
                    // is called only when all six are empty.
                    return GetValue("8071000") != "" || GetValue("8051000") != "" || GetValue("8041000") != "" || GetValue("8031000") != "" || GetValue("8021000") != "" || GetValue("8001000") != "" || TieneFichero("Acciones");
                }
            }
            // Reached when neither opening flag is set, or when [8009050] is true.
            return true;
        }
        //Validate 5-1115
        [ErrorBOE(Tipo = 5, Orden = 1115, Cuadro = "", Condicion = "[8081201] != \"\"", Descripcion = "NOMBRE DEL PRESENTADOR NO INFORMADO.", Codes = "8081201")]
        public object EvalCode_5_1115()
        {
            // EvalCode_5_1115 to 5_1120 apply the same presence test to the presenter fields
            // [8081201] to [8081206]; only an empty string fails.
            return GetValue("8081201") != "";
        }
        //Validate 5-1116
        [ErrorBOE(Tipo = 5, Orden = 1116, Cuadro = "", Condicion = "[8081202] != \"\"", Descripcion = "DNI DEL PRESENTADOR NO INFORMADO.", Codes = "8081202")]
        public object EvalCode_5_1116()
        {
            // The ID field's format is not checked, only that it is non-empty.
            return GetValue("8081202") != "";
        }
        //Validate 5-1117
        [ErrorBOE(Tipo = 5, Orden = 1117, Cuadro = "", Condicion = "[8081203] != \"\"", Descripcion = "DOMICILIO DEL PRESENTADOR NO INFORMADO.", Codes = "8081203")]
        public object EvalCode_5_1117()
        {
            // Presence test on the presenter's address.
            return GetValue("8081203") != "";
        }
        //Validate 5-1118
        [ErrorBOE(Tipo = 5, Orden = 1118, Cuadro = "", Condicion = "[8081204] != \"\"", Descripcion = "CIUDAD DEL PRESENTADOR NO INFORMADO.", Codes = "8081204")]
        public object EvalCode_5_1118()
        {
            // Presence test on the presenter's city.
            return GetValue("8081204") != "";
        }
        //Validate 5-1119
        [ErrorBOE(Tipo = 5, Orden = 1119, Cuadro = "", Condicion = "[8081205] != \"\"", Descripcion = "CÓDIGO POSTAL DEL PRESENTADOR NO INFORMADO.", Codes = "8081205")]
        public object EvalCode_5_1119()
        {
            // Presence test on the presenter's postal code; unlike EvalCode_5_34, no province
            // match is made.
            return GetValue("8081205") != "";
        }
        //Validate 5-1120
        [ErrorBOE(Tipo = 5, Orden = 1120, Cuadro = "", Condicion = "[8081206] != \"\"", Descripcion = "PROVINCIA DEL PRESENTADOR NO INFORMADO.", Codes = "8081206")]
        public object EvalCode_5_1120()
        {
            // Presence test on the presenter's province.
            return GetValue("8081206") != "";
        }
        //Validate 5-1123
        [ErrorBOE(Tipo = 5, Orden = 1123, Cuadro = "", Condicion = "if (ToInt([406009]) < 0) { return ((ToInt([040019]) + ToInt([040029])) > 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "406009, 040019, 040029")]
        public object EvalCode_5_1123()
        {
            // Prior-year rule: a negative personnel-expense figure [406009] requires a positive
            // headcount sum. For example, -12000 with [040019]=2 and [040029]=0 gives 2 > 0, which
            // is true.
            if (ToInt(GetValue("406009")) < 0)
            {
                // The two headcounts are summed, so either one being positive is enough.
                return (ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) > 0;
            }
            else
            {
                // Zero expenses are handled by EvalCode_5_1125; positive expenses pass both rules.
                return true;
            }
        }
        //Validate 5-1124
        [ErrorBOE(Tipo = 5, Orden = 1124, Cuadro = "", Condicion = "if (ToInt([40600]) < 0) { return ((ToInt([04001]) + ToInt([04002])) > 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "40600, 04001, 04002")]
        public object EvalCode_5_1124()
        {
            // Current-year version of EvalCode_5_1123, reading the same codes without the trailing
            // 9.
            if (ToInt(GetValue("40600")) < 0)
            {
                // For example, [40600]=-3000 with both headcounts 0 gives 0 > 0, which is false.
                return (ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) > 0;
            }
            else
            {
                // Zero or positive current-year expenses pass here.
                return true;
            }
        }
        //Validate 5-1125
        [ErrorBOE(Tipo = 5, Orden = 1125, Cuadro = "", Condicion = "if (ToInt([406009]) == 0) { return ((ToInt([040019]) + ToInt([040029])) == 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "406009, 040019, 040029")]
        public object EvalCode_5_1125()
        {
            // Companion of EvalCode_5_1123: zero prior-year expenses require the headcounts to sum
            // to 0. Between the two rules, no expenses means no staff may be shown, and negative
            // expenses mean some staff must be shown.
            if (ToInt(GetValue("406009")) == 0)
            {
                // For example, [040019]=1 and [040029]=0 with zero expenses gives false.
                return (ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) == 0;
            }
            else
            {
                // Non-zero expenses pass here.
                return true;
            }
        }
        //Validate 5-1126
        [ErrorBOE(Tipo = 5, Orden = 1126, Cuadro = "", Condicion = "if (ToInt([40600]) == 0) { return ((ToInt([04001]) + ToInt([04002])) == 0); } else { return true; }", Descripcion = "PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes = "40600, 04001, 04002")]
        public object EvalCode_5_1126()
        {
            // Current-year companion of EvalCode_5_1124.
            if (ToInt(GetValue("40600")) == 0)
            {
                // The headcounts must sum to exactly 0.
                return (ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) == 0;
            }
            else
            {
                // Non-zero expenses pass here.
                return true;
            }
        }
        //Validate 5-1127
        [ErrorBOE(Tipo = 5, Orden = 1127, Cuadro = "", Condicion = "ToInt([217009]) == ToInt([495009])", Descripcion = "EL RESULTADO DEL EJERCICIO DEL AÑO ANTERIOR DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes = "217009, 495009")]
        public object EvalCode_5_1127()
        {
            // Prior-year counterpart of EvalCode_5_1128, comparing [217009] with [495009].
            return ToInt(GetValue("217009")) == ToInt(GetValue("495009"));
        }
        //Validate 5-1128
        [ErrorBOE(Tipo = 5, Orden = 1128, Cuadro = "", Condicion = "ToInt([21700]) == ToInt([49500])", Descripcion = "EL RESULTADO DEL EJERCICIO DEL AÑO ACTUAL DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes = "21700, 49500")]
        public object EvalCode_5_1128()
        {
            // The same comparison as EvalCode_5_24, so a mismatch makes both rules return false,
            // each with its own message.
            return ToInt(GetValue("21700")) == ToInt(GetValue("49500"));
        }
        //Validate 6-1
        [ErrorBOE(Tipo = 6, Orden = 1, Cuadro = "", Condicion = "[01010] != \"\"", Descripcion = "NIF NO VALIDO.", Codes = "01010")]
        public object EvalCode_6_1()
        {
            // The message speaks of an invalid NIF, but only an empty [01010] fails; the format is
            // not checked here.
            return GetValue("01010") != "";
        }
        //Validate 6-4
        [ErrorBOE(Tipo = 6, Orden = 4, Cuadro = "", Condicion = "[040019] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO FIJO EJERCICIO ANTERIOR.", Codes = "040019")]
        public object EvalCode_6_4()
        {
            // Presence test: an explicit "0" is non-empty and passes, while a blank field fails.
            return GetValue("040019") != "";
        }
        //Validate 6-5
        [ErrorBOE(Tipo = 6, Orden = 5, Cuadro = "", Condicion = "[04001] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO FIJO EJERCICIO ACTUAL.", Codes = "04001")]
        public object EvalCode_6_5()
        {
            // Current-year permanent staff field: same presence test.
            return GetValue("04001") != "";
        }
        //Validate 6-6
        [ErrorBOE(Tipo = 6, Orden = 6, Cuadro = "", Condicion = "[040029] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO NO FIJO EJERCICIO ANTERIOR.", Codes = "040029")]
        public object EvalCode_6_6()
        {
            // Prior-year temporary staff field: same presence test.
            return GetValue("040029") != "";
        }
        //Validate 6-7
        [ErrorBOE(Tipo = 6, Orden = 7, Cuadro = "", Condicion = "[04002] != \"\"", Descripcion = "RELLENAR PERSONAL ASALARIADO NO FIJO EJERCICIO ACTUAL.", Codes = "04002")]
        public object EvalCode_6_7()
        {
            // Current-year temporary staff field: same presence test.
            return GetValue("04002") != "";
        }
        //Validate 6-8
        [ErrorBOE(Tipo = 6, Orden = 8, Cuadro = "", Condicion = "ToInt([01901]) > 0", Descripcion = "RELLENAR Nº DE PÁGINAS PRESENTADAS.", Codes = "01901")]
        public object EvalCode_6_8()
        {
            // The page count must convert to a number above zero, so "0" or a negative value
            // fails.
            return ToInt(GetValue("01901")) > 0;
        }
        //Validate 6-9
        [ErrorBOE(Tipo = 6, Orden = 9, Cuadro = "", Condicion = "ToInt([110009]) == ToInt([111009]) + ToInt([112009]) + ToInt([113009]) + ToInt([114009]) + ToInt([115009]) + ToInt([116009]) + ToInt([117009])", Descripcion = "ERROR CUADRE TOTAL ACTIVO NO CORRIENTE EJERCICIO ANTERIOR.", Codes = "110009, 111009, 112009, 113009, 114009, 115009, 116009, 117009")]
        public object EvalCode_6_9()
        {
            return ToInt(GetValue("110009")) == (ToInt(GetValue("111009")) + ToInt(GetValue("112009")) + ToInt(GetValue("113009")) + ToInt(GetValue("114009")) + ToInt(GetValue("115009")) + ToInt(GetValue("116009")) + ToInt(GetValue("117009")));
        }
        //Validate 6-10
        [ErrorBOE(Tipo = 6, Orden = 10, Cuadro = "", Condicion = "ToInt([11000]) == ToInt([11100]) + ToInt([11200]) + ToInt([11300]) + ToInt([11400]) + ToInt([11500]) + ToInt([11600]) + ToInt([11700])", Descripcion = "ERROR CUADRE TOTAL ACTIVO NO CORRIENTE EJERCICIO ACTUAL.", Codes = "11000, 11100, 11200, 11300, 11400, 11500, 11600, 11700")]
        public object EvalCode_6_10()
        {
            // Current-year version, using the same codes without the trailing 9.
            return ToInt(GetValue("11000")) == (ToInt(GetValue("11100")) + ToInt(GetValue("11200")) + ToInt(GetValue("11300")) + ToInt(GetValue("11400")) + ToInt(GetValue("11500")) + ToInt(GetValue("11600")) + ToInt(GetValue("11700")));
        }
        //Validate 6-11
        [ErrorBOE(Tipo = 6, Orden = 11, Cuadro = "", Condicion = "ToInt([120009]) == ToInt([122009]) + ToInt([123009]) + ToInt([124009]) + ToInt([125009]) + ToInt([126009]) + ToInt([127009])", Descripcion = "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ANTERIOR.", Codes = "120009, 122009, 123009, 124009, 125009, 126009, 127009")]
        public object EvalCode_6_11()
        {
            // Adds six lines, 122009 to 127009; no 121009 term appears, as in the attribute's
            // condition.
            return ToInt(GetValue("120009")) == (ToInt(GetValue("122009")) + ToInt(GetValue("123009")) + ToInt(GetValue("124009")) + ToInt(GetValue("125009")) + ToInt(GetValue("126009")) + ToInt(GetValue("127009")));
        }
        //Validate 6-12
        [ErrorBOE(Tipo = 6, Orden = 12, Cuadro = "", Condicion = "ToInt([12000]) == ToInt([12200]) + ToInt([12300]) + ToInt([12400]) + ToInt([12500]) + ToInt([12600]) + ToInt([12700])", Descripcion = "ERROR CUADRE TOTAL ACTIVO CORRIENTE EJERCICIO ACTUAL.", Codes = "12000, 12200, 12300, 12400, 12500, 12600, 12700")]
        public object EvalCode_6_12()
        {
            // Current-year version of EvalCode_6_11, with the same six lines.
            return ToInt(GetValue("12000")) == (ToInt(GetValue("12200")) + ToInt(GetValue("12300")) + ToInt(GetValue("12400")) + ToInt(GetValue("12500")) + ToInt(GetValue("12600")) + ToInt(GetValue("12700")));
        }
        //Validate 6-13
        [ErrorBOE(Tipo = 6, Orden = 13, Cuadro = "", Condicion = "ToInt([123009]) == ToInt([123809]) + ToInt([123709]) + ToInt([123909])", Descripcion = "ERROR CUADRE DEUDORES COMERCIALES EJERCICIO ANTERIOR.", Codes = "123009, 123809, 123709, 123909")]
        public object EvalCode_6_13()
        {
            // [123009] is one of the terms EvalCode_6_11 sums, and its 123809 part is checked
            // again by EvalCode_6_15, which gives a nested check under the current-assets total.
            return ToInt(GetValue("123009")) == (ToInt(GetValue("123809")) + ToInt(GetValue("123709")) + ToInt(GetValue("123909")));
        }
        //Validate 6-14
        [ErrorBOE(Tipo = 6, Orden = 14, Cuadro = "", Condicion = "ToInt([12300]) == ToInt([12380]) + ToInt([12370]) + ToInt([12390])", Descripcion = "ERROR CUADRE DEUDORES COMERCIALES EJERCICIO ACTUAL.", Codes = "12300, 12380, 12370, 12390")]
        public object EvalCode_6_14()
        {
            // Current-year version, with [12380] checked again by EvalCode_6_16.
            return ToInt(GetValue("12300")) == (ToInt(GetValue("12380")) + ToInt(GetValue("12370")) + ToInt(GetValue("12390")));
        }
        //Validate 6-15
        [ErrorBOE(Tipo = 6, Orden = 15, Cuadro = "", Condicion = "ToInt([123809]) == ToInt([123819]) + ToInt([123829])", Descripcion = "ERROR CUADRE CLIENTES POR VENTAS EJERCICIO ANTERIOR.", Codes = "123809, 123819, 123829")]
        public object EvalCode_6_15()
        {
            // For example, [123819]=700 and [123829]=300 require [123809]=1000.
            return ToInt(GetValue("123809")) == (ToInt(GetValue("123819")) + ToInt(GetValue("123829")));
        }
        //Validate 6-16
        [ErrorBOE(Tipo = 6, Orden = 16, Cuadro = "", Condicion = "ToInt([12380]) == ToInt([12381]) + ToInt([12382])", Descripcion = "ERROR CUADRE CLIENTES POR VENTAS EJERCICIO ACTUAL.", Codes = "12380, 12381, 12382")]
        public object EvalCode_6_16()
        {
            // Current-year version of EvalCode_6_15, using the codes without the trailing 9.
            return ToInt(GetValue("12380")) == (ToInt(GetValue("12381")) + ToInt(GetValue("12382")));
        }
        #endregion
    }
}
