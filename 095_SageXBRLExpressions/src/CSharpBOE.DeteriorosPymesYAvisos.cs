namespace Sage.XBRL.Expressions
{
    /// <summary>
    /// Métodos para evaluar expresiones (no automáticas).
    /// </summary>
    public partial class CSharpBOE : ICSharpBOE
    {
        #region "Errores bloqueantes - Tipo 6"

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_229
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 229, Cuadro = "", Condicion = "ToInt([53008]) == (ToInt([52708]) + ToInt([52908]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "53008, 52708, 52908")]
        public object EvalCode_6_229()
        {
            // Every rule returns true when the check holds, which means no error is reported.
            // Values pass through ToInt before the comparison, so only their integer form is
            // compared. The body must stay identical to the Condicion text in the attribute, since
            // both describe the same rule. Here 53008 must equal 52708 + 52908, for example 300 =
            // 200 + 100.
            return ToInt(GetValue("53008")) == (ToInt(GetValue("52708")) + ToInt(GetValue("52908")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_230
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 230, Cuadro = "", Condicion = "ToInt([53009]) == (ToInt([52709]) + ToInt([52909]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "53009, 52709, 52909")]
        public object EvalCode_6_230()
        {
            // 53009 must equal 52709 + 52909.
            return ToInt(GetValue("53009")) == (ToInt(GetValue("52709")) + ToInt(GetValue("52909")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_231
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 231, Cuadro = "", Condicion = "ToInt([53011]) == (ToInt([52711]) + ToInt([52911]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "53011, 52711, 52911")]
        public object EvalCode_6_231()
        {
            // 53011 must equal 52711 + 52911.
            return ToInt(GetValue("53011")) == (ToInt(GetValue("52711")) + ToInt(GetValue("52911")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_232
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 232, Cuadro = "", Condicion = "ToInt([53012]) == (ToInt([52712]) + ToInt([52912]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "53012, 52712, 52912")]
        public object EvalCode_6_232()
        {
            // 53012 must equal 52712 + 52912.
            return ToInt(GetValue("53012")) == (ToInt(GetValue("52712")) + ToInt(GetValue("52912")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_233
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 233, Cuadro = "", Condicion = "ToInt([53013]) == (ToInt([52713]) + ToInt([52913]))", Descripcion = "ERROR CUADRE SALDO TOTAL INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "53013, 52713, 52913")]
        public object EvalCode_6_233()
        {
            // The total 53013 must equal 52713 + 52913.
            return ToInt(GetValue("53013")) == (ToInt(GetValue("52713")) + ToInt(GetValue("52913")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_234
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 234, Cuadro = "", Condicion = "ToInt([933519]) == (ToInt([933019]) + ToInt([933119]) + ToInt([933219]) + ToInt([933319]) + ToInt([933419]))", Descripcion = "ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE VALORES REPRESENTATIVOS DE DEUDA LARGO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.", Codes = "933519, 933019, 933119, 933219, 933319, 933419")]
        public object EvalCode_6_234()
        {
            // The prior-period total 933519 must equal the sum of the five 9330x9 to 9334x9
            // fields. For example, 10 + 0 + 5 + 0 + 0 requires 15. This total also feeds
            // EvalCode_6_235 and EvalCode_6_246.
            return ToInt(GetValue("933519")) == (ToInt(GetValue("933019")) + ToInt(GetValue("933119")) + ToInt(GetValue("933219")) + ToInt(GetValue("933319")) + ToInt(GetValue("933419")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_235
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 235, Cuadro = "", Condicion = "ToInt([93351]) == (ToInt([933519]) + ToInt([93311]) + ToInt([93321]) + ToInt([93331]) + ToInt([93341]))", Descripcion = "ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE VALORES REPRESENTACTIVOS DE DEUDA LARGO PLAZO AL FINAL DEL EJERCICIO ACTUAL.", Codes = "93351, 933519, 93311, 93321, 93331, 93341")]
        public object EvalCode_6_235()
        {
            // This is a roll-forward check: the closing figure 93351 must equal the prior closing
            // 933519 plus the movement fields 93311 to 93341. With 933519 = 100, 93311 = 20, 93321
            // = -5, 93331 = 0, 93341 = 0, the field 93351 must be 115. Rule 6_234 checks 933519 on
            // its own, so a wrong prior total can fail both rules.
            return ToInt(GetValue("93351")) == (ToInt(GetValue("933519")) + ToInt(GetValue("93311")) + ToInt(GetValue("93321")) + ToInt(GetValue("93331")) + ToInt(GetValue("93341")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_236
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 236, Cuadro = "", Condicion = "ToInt([933529]) == (ToInt([933029]) + ToInt([933129]) + ToInt([933229]) + ToInt([933329]) + ToInt([933429]))", Descripcion = "ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE VALORES REPRESENTATIVOS DE DEUDA CORTO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.", Codes = "933529, 933029, 933129, 933229, 933329, 933429")]
        public object EvalCode_6_236()
        {
            // The prior-period total 933529 must equal the sum of its five parts. It also feeds
            // EvalCode_6_237 and EvalCode_6_247.
            return ToInt(GetValue("933529")) == (ToInt(GetValue("933029")) + ToInt(GetValue("933129")) + ToInt(GetValue("933229")) + ToInt(GetValue("933329")) + ToInt(GetValue("933429")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_237
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 237, Cuadro = "", Condicion = "ToInt([93352]) == (ToInt([933529]) + ToInt([93312]) + ToInt([93322]) + ToInt([93332]) + ToInt([93342]))", Descripcion = "ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE VALORES REPRESENTATIVOS DE DEUDA CORTO PLAZO AL FINAL DEL EJERCICIO ACTUAL.", Codes = "93352, 933529, 93312, 93322, 93332, 93342")]
        public object EvalCode_6_237()
        {
            // Short-term counterpart of EvalCode_6_235. The closing 93352 must equal the prior
            // closing 933529 plus 93312 to 93342, and 933529 is checked by EvalCode_6_236.
            return ToInt(GetValue("93352")) == (ToInt(GetValue("933529")) + ToInt(GetValue("93312")) + ToInt(GetValue("93322")) + ToInt(GetValue("93332")) + ToInt(GetValue("93342")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_238
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 238, Cuadro = "", Condicion = "ToInt([933539]) == (ToInt([933039]) + ToInt([933139]) + ToInt([933239]) + ToInt([933339]) + ToInt([933439]))", Descripcion = "ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE CRÉDITOS, DERIVADOS Y OTROS, LARGO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.", Codes = "933539, 933039, 933139, 933239, 933339, 933439")]
        public object EvalCode_6_238()
        {
            // The prior-period total 933539 must equal the sum of its five parts. It also feeds
            // EvalCode_6_239 and EvalCode_6_246.
            return ToInt(GetValue("933539")) == (ToInt(GetValue("933039")) + ToInt(GetValue("933139")) + ToInt(GetValue("933239")) + ToInt(GetValue("933339")) + ToInt(GetValue("933439")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_239
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 239, Cuadro = "", Condicion = "ToInt([93353]) == (ToInt([933539]) + ToInt([93313]) + ToInt([93323]) + ToInt([93333]) + ToInt([93343]))", Descripcion = "ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE CRÉDITOS, DERIVADOS Y OTROS, LARGO PLAZO AL FINAL DEL EJERCICIO ACTUAL.", Codes = "93353, 933539, 93313, 93323, 93333, 93343")]
        public object EvalCode_6_239()
        {
            // Roll-forward from the prior closing 933539, which is checked by EvalCode_6_238,
            // through 93313 to 93343 to the closing 93353.
            return ToInt(GetValue("93353")) == (ToInt(GetValue("933539")) + ToInt(GetValue("93313")) + ToInt(GetValue("93323")) + ToInt(GetValue("93333")) + ToInt(GetValue("93343")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_240
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 240, Cuadro = "", Condicion = "ToInt([933549]) == (ToInt([933049]) + ToInt([933149]) + ToInt([933249]) + ToInt([933349]) + ToInt([933449]))", Descripcion = "ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE CRÉDITOS, DERIVADOS Y OTROS, CORTO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.", Codes = "933549, 933049, 933149, 933249, 933349, 933449")]
        public object EvalCode_6_240()
        {
            // The prior-period total 933549 must equal the sum of its five parts. It also feeds
            // EvalCode_6_241 and EvalCode_6_247.
            return ToInt(GetValue("933549")) == (ToInt(GetValue("933049")) + ToInt(GetValue("933149")) + ToInt(GetValue("933249")) + ToInt(GetValue("933349")) + ToInt(GetValue("933449")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_241
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 241, Cuadro = "", Condicion = "ToInt([93354]) == (ToInt([933549]) + ToInt([93314]) + ToInt([93324]) + ToInt([93334]) + ToInt([93344]))", Descripcion = "ERROR CUADRE PÉRDIDAS POR DETERIORO DE VALOR DE CRÉDITOS, DERIVADOS Y OTROS, CORTO PLAZO AL FINAL DEL EJERCICIO ACTUAL.", Codes = "93354, 933549, 93314, 93324, 93334, 93344")]
        public object EvalCode_6_241()
        {
            // Roll-forward from the prior closing 933549, which is checked by EvalCode_6_240,
            // through 93314 to 93344 to the closing 93354.
            return ToInt(GetValue("93354")) == (ToInt(GetValue("933549")) + ToInt(GetValue("93314")) + ToInt(GetValue("93324")) + ToInt(GetValue("93334")) + ToInt(GetValue("93344")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_242
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 242, Cuadro = "", Condicion = "ToInt([933559]) == (ToInt([933059]) + ToInt([933159]) + ToInt([933259]) + ToInt([933359]) + ToInt([933459]))", Descripcion = "ERROR CUADRE PÉRDIDAS TOTALES POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS LARGO PLAZO AL FINAL DEL EJERCICIO ANTERIOR (COLUMNA).", Codes = "933559, 933059, 933159, 933259, 933359, 933459")]
        public object EvalCode_6_242()
        {
            // The prior-period column total 933559 must equal the sum of its five parts. It also
            // feeds EvalCode_6_243.
            return ToInt(GetValue("933559")) == (ToInt(GetValue("933059")) + ToInt(GetValue("933159")) + ToInt(GetValue("933259")) + ToInt(GetValue("933359")) + ToInt(GetValue("933459")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_243
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 243, Cuadro = "", Condicion = "ToInt([93355]) == (ToInt([933559]) + ToInt([93315]) + ToInt([93325]) + ToInt([93335]) + ToInt([93345]))", Descripcion = "ERROR CUADRE PÉRDIDAS TOTALES POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS LARGO PLAZO AL FINAL DEL EJERCICIO ACTUAL (COLUMNA).", Codes = "93355, 933559, 93315, 93325, 93335, 93345")]
        public object EvalCode_6_243()
        {
            // Column-total roll-forward: the closing 93355 must equal the prior closing 933559
            // plus 93315 to 93345. The prior closing is checked by EvalCode_6_242.
            return ToInt(GetValue("93355")) == (ToInt(GetValue("933559")) + ToInt(GetValue("93315")) + ToInt(GetValue("93325")) + ToInt(GetValue("93335")) + ToInt(GetValue("93345")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_244
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 244, Cuadro = "", Condicion = "ToInt([933569]) == (ToInt([933069]) + ToInt([933169]) + ToInt([933269]) + ToInt([933369]) + ToInt([933469]))", Descripcion = "ERROR CUADRE PÉRDIDAS TOTALES POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS CORTO PLAZO AL FINAL DEL EJERCICIO ANTERIOR (COLUMNA).", Codes = "933569, 933069, 933169, 933269, 933369, 933469")]
        public object EvalCode_6_244()
        {
            // The prior-period column total 933569 must equal the sum of its five parts. It also
            // feeds EvalCode_6_245.
            return ToInt(GetValue("933569")) == (ToInt(GetValue("933069")) + ToInt(GetValue("933169")) + ToInt(GetValue("933269")) + ToInt(GetValue("933369")) + ToInt(GetValue("933469")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_245
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 245, Cuadro = "", Condicion = "ToInt([93356]) == (ToInt([933569]) + ToInt([93316]) + ToInt([93326]) + ToInt([93336]) + ToInt([93346]))", Descripcion = "ERROR CUADRE PÉRDIDAS TOTALES POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS CORTO PLAZO AL FINAL DEL EJERCICIO ACTUAL (COLUMNA).", Codes = "93356, 933569, 93316, 93326, 93336, 93346")]
        public object EvalCode_6_245()
        {
            // Column-total roll-forward: the closing 93356 must equal the prior closing 933569
            // plus 93316 to 93346. The prior closing is checked by EvalCode_6_244.
            return ToInt(GetValue("93356")) == (ToInt(GetValue("933569")) + ToInt(GetValue("93316")) + ToInt(GetValue("93326")) + ToInt(GetValue("93336")) + ToInt(GetValue("93346")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_246
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 246, Cuadro = "", Condicion = "ToInt([9333559]) == (ToInt([933519]) + ToInt([933539]))", Descripcion = "ERROR CUADRE TOTAL DE PÉRDIDAS POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS LARGO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.", Codes = "9333559, 933519, 933539")]
        public object EvalCode_6_246()
        {
            // The long-term total 9333559 must equal the sum of the two prior-period subtotals
            // 933519 and 933539. For example, 15 + 40 requires 55.
            return ToInt(GetValue("9333559")) == (ToInt(GetValue("933519")) + ToInt(GetValue("933539")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_247
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 247, Cuadro = "", Condicion = "ToInt([9333569]) == (ToInt([933529]) + ToInt([933549]))", Descripcion = "ERROR CUADRE TOTAL DE PÉRDIDAS POR DETERIORO DE VALOR DE ACTIVOS FINANCIEROS CORTO PLAZO AL FINAL DEL EJERCICIO ANTERIOR.", Codes = "9333569, 933529, 933549")]
        public object EvalCode_6_247()
        {
            // The short-term total 9333569 must equal the sum of the prior-period subtotals 933529
            // and 933549.
            return ToInt(GetValue("9333569")) == (ToInt(GetValue("933529")) + ToInt(GetValue("933549")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_248
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 248, Cuadro = "", Condicion = "ToInt([934149]) == (ToInt([934119]) + ToInt([934129]) + ToInt([934139]))", Descripcion = "ERROR CUADRE EN VARIACIONES VALOR RAZONABLE REGISTRADAS EN PÉRDIDAS Y GANANCIAS EN EL EJERCICIO ANTERIOR.", Codes = "934149, 934119, 934129, 934139")]
        public object EvalCode_6_248()
        {
            // The prior-period total 934149 must equal the sum of 934119, 934129 and 934139.
            return ToInt(GetValue("934149")) == (ToInt(GetValue("934119")) + ToInt(GetValue("934129")) + ToInt(GetValue("934139")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_249
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 249, Cuadro = "", Condicion = "ToInt([934349]) == (ToInt([934319]) + ToInt([934329]) + ToInt([934339]))", Descripcion = "ERROR CUADRE EN EL VALOR RAZONABLE DE ACTIVOS FINANCIEROS AL FINAL DEL EJERCICIO ANTERIOR.", Codes = "934349, 934319, 934329, 934339")]
        public object EvalCode_6_249()
        {
            // The prior-period total 934349 must equal the sum of 934319, 934329 and 934339.
            return ToInt(GetValue("934349")) == (ToInt(GetValue("934319")) + ToInt(GetValue("934329")) + ToInt(GetValue("934339")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_250
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 250, Cuadro = "", Condicion = "ToInt([93414]) == (ToInt([93411]) + ToInt([93412]) + ToInt([93413]))", Descripcion = "ERROR CUADRE EN VARIACIONES VALOR RAZONABLE REGISTRADAS EN PÉRDIDAS Y GANANCIAS EN EL EJERCICIO ACTUAL.", Codes = "93414, 93411, 93412, 93413")]
        public object EvalCode_6_250()
        {
            // The current-period total 93414 must equal 93411 + 93412 + 93413. This is the
            // current-period counterpart of EvalCode_6_248.
            return ToInt(GetValue("93414")) == (ToInt(GetValue("93411")) + ToInt(GetValue("93412")) + ToInt(GetValue("93413")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_251
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 251, Cuadro = "", Condicion = "ToInt([95000]) == (ToInt([95001]) + ToInt([95005]))", Descripcion = "ERROR CUADRE CONSUMO DE MERCADERÍAS EJERCICIO ACTUAL.", Codes = "95000, 95001, 95005")]
        public object EvalCode_6_251()
        {
            // The current-period total 95000 must equal 95001 + 95005.
            return ToInt(GetValue("95000")) == (ToInt(GetValue("95001")) + ToInt(GetValue("95005")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_252
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 252, Cuadro = "", Condicion = "ToInt([950009]) == (ToInt([950019]) + ToInt([950059]))", Descripcion = "ERROR CUADRE CONSUMO DE MERCADERÍAS EJERCICIO ANTERIOR.", Codes = "950009, 950019, 950059")]
        public object EvalCode_6_252()
        {
            // The prior-period total 950009 must equal 950019 + 950059. This is the prior-period
            // counterpart of EvalCode_6_251.
            return ToInt(GetValue("950009")) == (ToInt(GetValue("950019")) + ToInt(GetValue("950059")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_253
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 253, Cuadro = "", Condicion = "ToInt([95006]) == (ToInt([95007]) + ToInt([95011]))", Descripcion = "ERROR CUADRE CONSUMO DE MATERIAS PRIMAS Y OTRAS MATERIAS CONSUMIBLES EJERCICIO ACTUAL.", Codes = "95006, 95007, 95011")]
        public object EvalCode_6_253()
        {
            // The current-period total 95006 must equal 95007 + 95011.
            return ToInt(GetValue("95006")) == (ToInt(GetValue("95007")) + ToInt(GetValue("95011")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_254
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 254, Cuadro = "", Condicion = "ToInt([950069]) == (ToInt([950079]) + ToInt([950119]))", Descripcion = "ERROR CUADRE CONSUMO DE MATERIAS PRIMAS Y OTRAS MATERIAS CONSUMIBLES EJERCICIO ANTERIOR.", Codes = "950069, 950079, 950119")]
        public object EvalCode_6_254()
        {
            // The prior-period total 950069 must equal 950079 + 950119. This is the prior-period
            // counterpart of EvalCode_6_253.
            return ToInt(GetValue("950069")) == (ToInt(GetValue("950079")) + ToInt(GetValue("950119")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_255
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 255, Cuadro = "", Condicion = "ToInt([94603]) == (ToInt([94600]) + ToInt([94601]) + ToInt([94602]))", Descripcion = "ERROR CUADRE IMPORTE BRUTO AL CIERRE DEL EJERCICIO DERECHOS EMISIÓN GASES EFECTO INVERNADERO.", Codes = "94603, 94600, 94601, 94602")]
        public object EvalCode_6_255()
        {
            // The closing gross amount 94603 must equal 94600 + 94601 + 94602.
            return ToInt(GetValue("94603")) == (ToInt(GetValue("94600")) + ToInt(GetValue("94601")) + ToInt(GetValue("94602")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_256
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 256, Cuadro = "", Condicion = "ToInt([94607]) == (ToInt([94604]) + ToInt([94605]) + ToInt([94606]))", Descripcion = "ERROR CUADRE CORRECCIONES DE VALOR POR DETERIORO AL CIERRE DEL EJERCICIO DERECHOS EMISIÓN GASES EFECTO INVERNADERO.", Codes = "94607, 94604, 94605, 94606")]
        public object EvalCode_6_256()
        {
            // The closing impairment 94607 must equal 94604 + 94605 + 94606.
            return ToInt(GetValue("94607")) == (ToInt(GetValue("94604")) + ToInt(GetValue("94605")) + ToInt(GetValue("94606")));
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 6_257
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 6, Orden = 257, Cuadro = "", Condicion = "ToInt([94608]) == (ToInt([94610]) + ToInt([94611]) + ToInt([94612]))", Descripcion = "ERROR CUADRE GASTOS DEL EJERCICIO EMISIÓN GASES EFECTO INVERNADERO.", Codes = "94608, 94610, 94611, 94612")]
        public object EvalCode_6_257()
        {
            // The total 94608 must equal the sum of 94610, 94611 and 94612.
            return ToInt(GetValue("94608")) == (ToInt(GetValue("94610")) + ToInt(GetValue("94611")) + ToInt(GetValue("94612")));
        }

        #endregion

        #region "Errores no bloqueantes - Tipo 8"

        /// <summary>
        /// Condición para la evaluación del error tipo: Aviso. Bloqueante o no bloqueante: [Error no bloqueante]. Código del error: 8_1
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 8, Orden = 1, Cuadro = "", Condicion = "if ((ToInt([01011]) == 1 || ToInt([01012]) == 1) && (GetMonths([01101], [01102]) == 12) && (GetMonths([011019], [011029]) == 12)" +
       "       && ((ToInt([10000]) > ToInt([@L1]) && ToInt([40100]) > ToInt([@L2])) || (ToInt([10000]) > ToInt([@L1]) && (ToInt([04001]) + ToInt([04002])) > ToInt([@L3])) || (ToInt([40100]) > ToInt([@L2]) && (ToInt([04001]) + ToInt([04002])) > ToInt([@L3])))" +
       "       && ((ToInt([100009]) > ToInt([@K1]) && ToInt([401009]) > ToInt([@K2])) || (ToInt([100009]) > ToInt([@K1]) && (ToInt([040019]) + ToInt([040029])) > ToInt([@K3])) || (ToInt([401009]) > ToInt([@K2]) && (ToInt([040019]) + ToInt([040029])) > ToInt([@K3]))))" +
       "       { return (Substring([8081010], 0, 1) == \"1\") && (Substring([8081010], 6, 1) == \"1\") && (Substring([8081010], 7, 1) == \"1\"); }" +
       "       else { return true; }"
        , Descripcion = "REVISE LOS DOCUMENTOS APORTADOS DE ACUERDO CON EL ARTÍCULO 181 DE LA LEY DE SOCIEDADES ANÓNIMAS.", Codes = "01011, 01012, 01101, 01102, 011019, 011029, 10000, 40100, 04001, 04002, 100009, 401009, 040019, 040029, 8081010, L1, L2, L3, K1, K2, K3")]
        public object EvalCode_8_1()
        {
            // Warning rule that applies only when 01011 or 01012 equals 1, both periods given by
            // the 01101/01102 and 011019/011029 date pairs span exactly 12 months, and both
            // periods pass a two-out-of-three threshold test. When any of these fails, the else
            // branch returns true and the warning never fires. The thresholds come from GetValue2
            // ("L1".."L3" for the current period, "K1".."K3" for the prior one), not from
            // GetValue, and must be kept in step with the Codes list and the Condicion text. Each
            // group is met when at least two of the three comparisons are true. For example, if
            // 10000 > L1 and 40100 > L2, the group holds whatever 04001 + 04002 is. All
            // comparisons are strict, so a value equal to its threshold does not count.
            if ((ToInt(GetValue("01011")) == 1 || ToInt(GetValue("01012")) == 1) && 
                (GetMonths(GetValue("01101"), GetValue("01102")) == 12) && 
                (GetMonths(GetValue("011019"), GetValue("011029")) == 12)
                && ((ToInt(GetValue("10000")) > ToInt(GetValue2("L1")) && ToInt(GetValue("40100")) > ToInt(GetValue2("L2"))) || (ToInt(GetValue("10000")) > ToInt(GetValue2("L1")) && (ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) > ToInt(GetValue2("L3"))) || (ToInt(GetValue("40100")) > ToInt(GetValue2("L2")) && (ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) > ToInt(GetValue2("L3"))))
                && ((ToInt(GetValue("100009")) > ToInt(GetValue2("K1")) && ToInt(GetValue("401009")) > ToInt(GetValue2("K2"))) || (ToInt(GetValue("100009")) > ToInt(GetValue2("K1")) && (ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) > ToInt(GetValue2("K3"))) || (ToInt(GetValue("401009")) > ToInt(GetValue2("K2")) && (ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) > ToInt(GetValue2("K3")))))
            { return (Substring(GetValue("8081010"), 0, 1) == "1") && (Substring(GetValue("8081010"), 6, 1) == "1") && (Substring(GetValue("8081010"), 7, 1) == "1"); }
            else { return true; }
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Aviso. Bloqueante o no bloqueante: [Error no bloqueante]. Código del error: 8_2
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 8, Orden = 2, Cuadro = "", Condicion = "if ((ToInt([01011]) == 1 || ToInt([01012]) == 1) && (GetMonths([01101], [01102]) == 12) && (GetMonths([011019], [011029]) == 12)" +
       "       && ((ToInt([10000]) > ToInt([@N1]) && ToInt([40100]) > ToInt([@N2])) || (ToInt([10000]) > ToInt([@N1]) && (ToInt([04001]) + ToInt([04002])) > ToInt([@N3])) || (ToInt([40100]) > ToInt([@N2]) && (ToInt([04001]) + ToInt([04002])) > ToInt([@N3])))" +
       "       && ((ToInt([100009]) > ToInt([@M1]) && ToInt([401009]) > ToInt([@M2])) || (ToInt([100009]) > ToInt([@M1]) && (ToInt([040019]) + ToInt([040029])) > ToInt([@M3])) || (ToInt([401009]) > ToInt([@M2]) && (ToInt([040019]) + ToInt([040029])) > ToInt([@M3]))))" +
       "       { return (Substring([8081010], 0, 1) == \"1\") && (Substring([8081010], 1, 1) == \"1\") && (Substring([8081010], 2, 1) == \"1\") && (Substring([8081010], 3, 1) == \"1\"); }" +
       "       else { return true; }"
        , Descripcion = "REVISE LOS DOCUMENTOS APORTADOS DE ACUERDO CON EL ARTÍCULO 190 DE LA LEY DE SOCIEDADES ANÓNIMAS.", Codes = "01011, 01012, 01101, 01102, 011019, 011029, 10000, 40100, 04001, 04002, 100009, 401009, 040019, 040029, 8081010, N1, N2, N3, M1, M2, M3")]
        public object EvalCode_8_2()
        {
            // Same gate as EvalCode_8_1, except that the thresholds are "N1".."N3" and "M1".."M3"
            // and a different set of positions is checked in 8081010. Keep the two rules separate:
            // they share field codes but not threshold keys, so sharing the gate would tie two
            // independent limits together. When the gate is not met, the rule returns true.
            if ((ToInt(GetValue("01011")) == 1 || ToInt(GetValue("01012")) == 1) && 
                (GetMonths(GetValue("01101"), GetValue("01102")) == 12) && 
                (GetMonths(GetValue("011019"), GetValue("011029")) == 12)
                && ((ToInt(GetValue("10000")) > ToInt(GetValue2("N1")) && ToInt(GetValue("40100")) > ToInt(GetValue2("N2"))) || (ToInt(GetValue("10000")) > ToInt(GetValue2("N1")) && (ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) > ToInt(GetValue2("N3"))) || (ToInt(GetValue("40100")) > ToInt(GetValue2("N2")) && (ToInt(GetValue("04001")) + ToInt(GetValue("04002"))) > ToInt(GetValue2("N3"))))
                && ((ToInt(GetValue("100009")) > ToInt(GetValue2("M1")) && ToInt(GetValue("401009")) > ToInt(GetValue2("M2"))) || (ToInt(GetValue("100009")) > ToInt(GetValue2("M1")) && (ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) > ToInt(GetValue2("M3"))) || (ToInt(GetValue("401009")) > ToInt(GetValue2("M2")) && (ToInt(GetValue("040019")) + ToInt(GetValue("040029"))) > ToInt(GetValue2("M3")))))
            { return (Substring(GetValue("8081010"), 0, 1) == "1") && (Substring(GetValue("8081010"), 1, 1) == "1") && (Substring(GetValue("8081010"), 2, 1) == "1") && (Substring(GetValue("8081010"), 3, 1) == "1"); }
            else { return true; }
        }

        #endregion
        
        #region "Errores bloqueantes - Tipo 9"

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 9_1
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 9, Orden = 1, Cuadro = "", Condicion = "[8091001] != \"\"", Descripcion = "RELLENAR PRIMER ADMINISTRADOR.", Codes = "8091001")]
        public object EvalCode_9_1()
        {
            // A blocking check that only tests for a non-empty value. Whitespace counts as filled
            // in.
            return GetValue("8091001") != "";
        }

        #endregion

        #region "Errores no bloqueantes - Tipo 10"

        /// <summary>
        /// Condición para la evaluación del error tipo: Aviso. Bloqueante o no bloqueante: [Error no bloqueante]. Código del error: 10_1
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 10, Orden = 1, Cuadro = "", Condicion = "if (ToInt([01011]) == 1) { return (Substring([8081010], 8, 1) == \"1\"); } else { return true; }", Descripcion = "DEBE PRESENTAR EL ANEXO INFORMATIVO DE LAS ACCIONES PROPIAS.", Codes = "01011, 8081010")]
        public object EvalCode_10_1()
        {
            // Only when 01011 is 1 must position 8 of 8081010 be "1". Any other value of 01011
            // passes.
            if (ToInt(GetValue("01011")) == 1) { return (Substring(GetValue("8081010"), 8, 1) == "1"); }
            else { return true; }
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Aviso. Bloqueante o no bloqueante: [Error no bloqueante]. Código del error: 10_2
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 10, Orden = 2, Cuadro = "", Condicion = "if ((ToInt([21400]) - ToInt([214009])) != 0) { return TieneFichero(\"Acciones\"); } else { return true; }", Descripcion = "PRESENTAR Y CUMPLIMENTAR DOCUMENTO RELATIVO A LOS NEGOCIOS SOBRE LAS ACCIONES O PARTICIPACIONES PROPIAS.", Codes = "21400, 214009")]
        public object EvalCode_10_2()
        {
            // Any nonzero difference between 21400 and 214009 requires the "Acciones" attachment.
            // This includes a negative one: 500 - 800 = -300 still triggers it. Only an exact zero
            // skips the file check and returns true.
            if ((ToInt(GetValue("21400")) - ToInt(GetValue("214009"))) != 0) { return TieneFichero("Acciones"); }
            else { return true; }
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Aviso. Bloqueante o no bloqueante: [Error no bloqueante]. Código del error: 10_3
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 10, Orden = 3, Cuadro = "", Condicion = "if ((ToInt([52505]) - ToInt([51405])) != 0) { return TieneFichero(\"Acciones\"); } else { return true; }", Descripcion = "PRESENTAR Y CUMPLIMENTAR DOCUMENTO RELATIVO A LOS NEGOCIOS SOBRE LAS ACCIONES O PARTICIPACIONES PROPIAS.", Codes = "52505, 51405")]
        public object EvalCode_10_3()
        {
            // Same attachment rule as EvalCode_10_2, driven by the difference between 52505 and
            // 51405. Either sign triggers the check.
            if ((ToInt(GetValue("52505")) - ToInt(GetValue("51405"))) != 0) { return TieneFichero("Acciones"); }
            else { return true; }
        }

        #endregion

        #region "Errores bloqueantes - Tipo 11"

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 11_1
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 11, Orden = 1, Cuadro = "", Condicion = "[01010] != \"\"", Descripcion = "RELLENAR NIF.", Codes = "01010")]
        public object EvalCode_11_1()
        {
            // A blocking check that fails only when the value is exactly the empty string.
            return GetValue("01010") != "";
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 11_2
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 11, Orden = 2, Cuadro = "", Condicion = "((ToInt([01011]) == 1) && (ToInt([01012]) == 0) && ([01013] == \"\"))" +
       "       || ((ToInt([01012]) == 1) && (ToInt([01011]) == 0) && ([01013] == \"\"))" +
       "       || (([01013] != \"\") && (ToInt([01011]) == 0) && (ToInt([01012]) == 0))", Descripcion = "COMPROBAR LA DESCRIPCIÓN DE LA FORMA JURÍDICA DE LA SOCIEDAD.", Codes = "01011, 01012, 01013")]
        public object EvalCode_11_2()
        {
            // The legal-form fields must be filled in exactly one way. Either flag 01011 is 1 with
            // 01012 at 0 and 01013 empty; or 01012 is 1 with 01011 at 0 and 01013 empty; or 01013
            // has text and both flags are 0. So 01011 = 1 and 01012 = 1 fails, all three empty
            // fails, and a flag of 1 together with text in 01013 fails. A flag value other than 0
            // or 1 matches no branch and also fails.
            return (ToInt(GetValue("01011")) == 1 && ToInt(GetValue("01012")) == 0 && GetValue("01013") == "")
       || (ToInt(GetValue("01012")) == 1 && ToInt(GetValue("01011")) == 0 && GetValue("01013") == "")
       || (GetValue("01013") != "" && ToInt(GetValue("01011")) == 0 && ToInt(GetValue("01012")) == 0);
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 11_3
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 11, Orden = 3, Cuadro = "", Condicion = "[01020] != \"\"", Descripcion = "RELLENAR DENOMINACIÓN SOCIAL.", Codes = "01020")]
        public object EvalCode_11_3()
        {
            // Same presence test as EvalCode_11_1, applied to 01020.
            return GetValue("01020") != "";
        }

        /// <summary>
        /// Condición para la evaluación del error tipo: Error. Bloqueante o no bloqueante: [Error bloqueante]. Código del error: 11_4
        /// </summary>
        /// <returns>Devuelve el resultado de la evaluación, puede ser del tipo decimal o string</returns>
        [Sage.XBRL.ErrorBOE(Tipo = 11, Orden = 4, Cuadro = "", Condicion = "[01022] != \"\"", Descripcion = "RELLENAR DOMICILIO SOCIAL.", Codes = "01022")]
        public object EvalCode_11_4()
        {
            // Same presence test as EvalCode_11_1, applied to 01022.
            return GetValue("01022") != "";
        }

        #endregion
    }
}
