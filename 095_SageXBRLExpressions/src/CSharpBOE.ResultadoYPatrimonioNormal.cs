
/*
 * Balance checks for the financial section of the income statement, its result subtotals, the
 * statement of recognised income and expense, and the rows of the equity-change table. Each method
 * reads figures by code through GetValue, runs each through ToInt and returns, as object, whether
 * a total equals the sum of its parts. Most checks come in pairs: one reads six-digit codes ending
 * in 9 (the previous year, per the descriptions) and one reads the five-digit current-year codes.
 * Several totals are reused as terms of later checks, so one wrong figure can fail more than one
 * rule.
 */
namespace Sage.XBRL.Expressions
{ 
    public partial class CSharpBOE : ICSharpBOE
    {
	    /// <summary>
	    /// Parts 41421 and 41422 must add to 41420. For ToInt results of 500 and 250, the check
	    /// passes only when 41420 gives 750. Condicion repeats the return expression as text, and
	    /// Codes lists the same codes with the total first, so any edit to the expression needs the
	    /// same edit in both strings.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 90, Cuadro = "", Condicion = "ToInt([41420]) == ToInt([41421]) + ToInt([41422])", Descripcion = "ERROR CUADRE TOTAL INGRESOS FINANCIEROS DE VALORES NEGOCIABLES Y OTROS INSTRUMENTOS FINANCIEROS EJERCICIO ACTUAL.", Codes = "41420, 41421, 41422")]
	    public object EvalCode_1_90()
        {
            // Every operand goes through ToInt before the addition, so the sum and the comparison
            // use the converted figures, not the raw GetValue results.
            return ToInt(GetValue("41420")) == ToInt(GetValue("41421")) + ToInt(GetValue("41422"));
        }
	    /// <summary>
	    /// Previous-year twin of Orden 92. Each code here is the current-year code with a 9
	    /// appended (41500 becomes 415009), and every paired check in this file follows that
	    /// pattern. 415009 is also a term of the Orden 97 sum.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 91, Cuadro = "", Condicion = "ToInt([415009]) == ToInt([415109]) + ToInt([415209]) + ToInt([415309])", Descripcion = "ERROR CUADRE TOTAL GASTOS FINANCIEROS EJERCICIO ANTERIOR.", Codes = "415009, 415109, 415209, 415309")]
	    public object EvalCode_1_91()
        {
            // Three parts here, not two as in Orden 90. With ToInt results of -200, -50 and 0 for
            // 415109, 415209 and 415309, ToInt of 415009 must be -250 for the method to return
            // true.
            return ToInt(GetValue("415009")) == ToInt(GetValue("415109")) + ToInt(GetValue("415209")) + ToInt(GetValue("415309"));
        }
	    /// <summary>
	    /// Current-year financial expenses. 41500 is checked here against its three parts and is
	    /// read again as a term of Orden 98, so a wrong 41500 can fail both checks.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 92, Cuadro = "", Condicion = "ToInt([41500]) == ToInt([41510]) + ToInt([41520]) + ToInt([41530])", Descripcion = "ERROR CUADRE TOTAL GASTOS FINANCIEROS EJERCICIO ACTUAL.", Codes = "41500, 41510, 41520, 41530")]
	    public object EvalCode_1_92()
        {
            return ToInt(GetValue("41500")) == ToInt(GetValue("41510")) + ToInt(GetValue("41520")) + ToInt(GetValue("41530"));
        }
	    /// <summary>
	    /// The previous-year total 416009 must equal its two parts. The same total is one of the
	    /// five terms summed in Orden 97.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 93, Cuadro = "", Condicion = "ToInt([416009]) == ToInt([416109]) + ToInt([416209])", Descripcion = "ERROR CUADRE TOTAL VARIACIÓN DE VALOR RAZONABLE EN INSTRUMENTOS FINANCIEROS EJERCICIO ANTERIOR.", Codes = "416009, 416109, 416209")]
	    public object EvalCode_1_93()
        {
            return ToInt(GetValue("416009")) == ToInt(GetValue("416109")) + ToInt(GetValue("416209"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 93, reading 41600, 41610 and 41620. 41600 feeds the Orden 98
	    /// sum.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 94, Cuadro = "", Condicion = "ToInt([41600]) == ToInt([41610]) + ToInt([41620])", Descripcion = "ERROR CUADRE TOTAL VARIACIÓN DE VALOR RAZONABLE EN INSTRUMENTOS FINANCIEROS EJERCICIO ACTUAL.", Codes = "41600, 41610, 41620")]
	    public object EvalCode_1_94()
        {
            return ToInt(GetValue("41600")) == ToInt(GetValue("41610")) + ToInt(GetValue("41620"));
        }
	    /// <summary>
	    /// The previous-year total 418009 is checked against two parts and is the last of the five
	    /// terms summed in Orden 97.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 95, Cuadro = "", Condicion = "ToInt([418009]) == ToInt([418109]) + ToInt([418209])", Descripcion = "ERROR CUADRE TOTAL DETERIORO Y RESULTADO POR ENAJENACIONES DE INSTRUMENTOS FINANCIEROS EJERCICIO ANTERIOR.", Codes = "418009, 418109, 418209")]
	    public object EvalCode_1_95()
        {
            return ToInt(GetValue("418009")) == ToInt(GetValue("418109")) + ToInt(GetValue("418209"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 95. 41800 is the last of the five terms in Orden 98.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 96, Cuadro = "", Condicion = "ToInt([41800]) == ToInt([41810]) + ToInt([41820])", Descripcion = "ERROR CUADRE TOTAL DETERIORO Y RESULTADO POR ENAJENACIONES DE INSTRUMENTOS FINANCIEROS EJERCICIO ACTUAL.", Codes = "41800, 41810, 41820")]
	    public object EvalCode_1_96()
        {
            return ToInt(GetValue("41800")) == ToInt(GetValue("41810")) + ToInt(GetValue("41820"));
        }
	    /// <summary>
	    /// Previous-year financial result: 492009 must equal the sum of five totals. Three of them
	    /// (415009, 416009, 418009) are checked on their own by Orden 91, 93 and 95; 414009 and
	    /// 417009 are only read here. 492009 then becomes a term of Orden 99.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 97, Cuadro = "", Condicion = "ToInt([492009]) == ToInt([414009]) + ToInt([415009]) + ToInt([416009]) + ToInt([417009]) + ToInt([418009])", Descripcion = "ERROR CUADRE TOTAL RESULTADO FINANCIERO EJERCICIO ANTERIOR.", Codes = "492009, 414009, 415009, 416009, 417009, 418009")]
	    public object EvalCode_1_97()
        {
            // Example: if the five terms give 10, -250, 0, 5 and -15, the sum is -250, so 492009
            // must give -250.
            return ToInt(GetValue("492009")) == ToInt(GetValue("414009")) + ToInt(GetValue("415009")) + ToInt(GetValue("416009")) + ToInt(GetValue("417009")) + ToInt(GetValue("418009"));
        }
	    /// <summary>
	    /// Current-year financial result, with the same five-term shape as Orden 97 but five-digit
	    /// codes. 49200 becomes a term of Orden 100.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 98, Cuadro = "", Condicion = "ToInt([49200]) == ToInt([41400]) + ToInt([41500]) + ToInt([41600]) + ToInt([41700]) + ToInt([41800])", Descripcion = "ERROR CUADRE TOTAL RESULTADO FINANCIERO EJERCICIO ACTUAL.", Codes = "49200, 41400, 41500, 41600, 41700, 41800")]
	    public object EvalCode_1_98()
        {
            return ToInt(GetValue("49200")) == ToInt(GetValue("41400")) + ToInt(GetValue("41500")) + ToInt(GetValue("41600")) + ToInt(GetValue("41700")) + ToInt(GetValue("41800"));
        }
	    /// <summary>
	    /// Previous-year result before tax: 491009 plus the financial result 492009 checked in
	    /// Orden 97. This starts the chain Orden 99, 101, 103, where each checked total becomes the
	    /// first term of the next check.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 99, Cuadro = "", Condicion = "ToInt([493009]) == ToInt([491009]) + ToInt([492009])", Descripcion = "ERROR CUADRE TOTAL RESULTADO ANTES DE IMPUESTOS EJERCICIO ANTERIOR.", Codes = "493009, 491009, 492009")]
	    public object EvalCode_1_99()
        {
            // With ToInt results of 1000 for 491009 and -250 for 492009, 493009 must give 750.
            return ToInt(GetValue("493009")) == ToInt(GetValue("491009")) + ToInt(GetValue("492009"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 99. 49300 becomes the first term of Orden 102.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 100, Cuadro = "", Condicion = "ToInt([49300]) == ToInt([49100]) + ToInt([49200])", Descripcion = "ERROR CUADRE TOTAL RESULTADO ANTES DE IMPUESTOS EJERCICIO ACTUAL.", Codes = "49300, 49100, 49200")]
	    public object EvalCode_1_100()
        {
            return ToInt(GetValue("49300")) == ToInt(GetValue("49100")) + ToInt(GetValue("49200"));
        }
	    /// <summary>
	    /// Previous-year result after tax adds 419009 to 493009 and never subtracts it, so a figure
	    /// that lowers the result must already be negative. For 493009 = 750 and 419009 = -190,
	    /// 494009 must be 560.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 101, Cuadro = "", Condicion = "ToInt([494009]) == ToInt([493009]) + ToInt([419009])", Descripcion = "ERROR CUADRE TOTAL RESULTADO DESPUÉS DE IMPUESTOS EJERCICIO ANTERIOR.", Codes = "494009, 493009, 419009")]
	    public object EvalCode_1_101()
        {
            return ToInt(GetValue("494009")) == ToInt(GetValue("493009")) + ToInt(GetValue("419009"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 101, again a plain addition. 49400 becomes the first term of
	    /// Orden 104.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 102, Cuadro = "", Condicion = "ToInt([49400]) == ToInt([49300]) + ToInt([41900])", Descripcion = "ERROR CUADRE TOTAL RESULTADO DESPUÉS DE IMPUESTOS EJERCICIO ACTUAL.", Codes = "49400, 49300, 41900")]
	    public object EvalCode_1_102()
        {
            return ToInt(GetValue("49400")) == ToInt(GetValue("49300")) + ToInt(GetValue("41900"));
        }
	    /// <summary>
	    /// Previous-year result for the period: 494009 plus 420009, added the same way. This closes
	    /// the chain started at Orden 99.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 103, Cuadro = "", Condicion = "ToInt([495009]) == ToInt([494009]) + ToInt([420009])", Descripcion = "ERROR CUADRE TOTAL RESULTADO DEL EJERCICIO ANTERIOR.", Codes = "495009, 494009, 420009")]
	    public object EvalCode_1_103()
        {
            return ToInt(GetValue("495009")) == ToInt(GetValue("494009")) + ToInt(GetValue("420009"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 103. It closes the chain Orden 100, 102, 104, so a wrong
	    /// 49300 or 49400 shows up in two adjacent checks.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 104, Cuadro = "", Condicion = "ToInt([49500]) == ToInt([49400]) + ToInt([42000])", Descripcion = "ERROR CUADRE TOTAL RESULTADO DEL EJERCICIO ACTUAL.", Codes = "49500, 49400, 42000")]
	    public object EvalCode_1_104()
        {
            return ToInt(GetValue("49500")) == ToInt(GetValue("49400")) + ToInt(GetValue("42000"));
        }
	    /// <summary>
	    /// Previous-year income and expense taken to equity: 592009 must equal seven parts, 500109
	    /// to 500709, whose middle digits step 5001, 5002 up to 5007 before the trailing 09. 500109
	    /// is split further in Orden 107, and 592009 is a term of Orden 113.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 105, Cuadro = "", Condicion = "ToInt([592009]) == ToInt([500109]) + ToInt([500209]) + ToInt([500309]) + ToInt([500409]) + ToInt([500509]) + ToInt([500609]) + ToInt([500709])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE EN EL PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "592009, 500109, 500209, 500309, 500409, 500509, 500609, 500709")]
	    public object EvalCode_1_105()
        {
            return ToInt(GetValue("592009")) == ToInt(GetValue("500109")) + ToInt(GetValue("500209")) + ToInt(GetValue("500309")) + ToInt(GetValue("500409")) + ToInt(GetValue("500509")) + ToInt(GetValue("500609")) + ToInt(GetValue("500709"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 105, with codes 50010 to 50070 in steps of 10. 50010 is split
	    /// in Orden 108, and 59200 feeds Orden 114.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 106, Cuadro = "", Condicion = "ToInt([59200]) == ToInt([50010]) + ToInt([50020]) + ToInt([50030]) + ToInt([50040]) + ToInt([50050]) + ToInt([50060]) + ToInt([50070])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE EN EL PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "59200, 50010, 50020, 50030, 50040, 50050, 50060, 50070")]
	    public object EvalCode_1_106()
        {
            // Seven ToInt results are added before the single comparison, so any one wrong part
            // makes the whole check return false without telling which part was wrong.
            return ToInt(GetValue("59200")) == ToInt(GetValue("50010")) + ToInt(GetValue("50020")) + ToInt(GetValue("50030")) + ToInt(GetValue("50040")) + ToInt(GetValue("50050")) + ToInt(GetValue("50060")) + ToInt(GetValue("50070"));
        }
	    /// <summary>
	    /// Splits the first term of Orden 105 into 500119 and 500129, so a wrong 500109 can fail
	    /// both this check and Orden 105.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 107, Cuadro = "", Condicion = "ToInt([500109]) == ToInt([500119]) + ToInt([500129])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE AL P.NETO POR VALORACIÓN DE INSTRUM. FINANCIEROS EJERCICIO ANTERIOR.", Codes = "500109, 500119, 500129")]
	    public object EvalCode_1_107()
        {
            return ToInt(GetValue("500109")) == ToInt(GetValue("500119")) + ToInt(GetValue("500129"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 107. The parts 50011 and 50012 fall between 50010 and 50020
	    /// in the code numbering, which is why the Orden 106 terms step by 10.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 108, Cuadro = "", Condicion = "ToInt([50010]) == ToInt([50011]) + ToInt([50012])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE AL P.NETO POR VALORACIÓN DE INSTRUM. FINANCIEROS EJERCICIO ACTUAL.", Codes = "50010, 50011, 50012")]
	    public object EvalCode_1_108()
        {
            return ToInt(GetValue("50010")) == ToInt(GetValue("50011")) + ToInt(GetValue("50012"));
        }
	    /// <summary>
	    /// Previous-year transfers to profit and loss: 593009 is checked against six parts, 500809
	    /// to 501309. 500809 is split further in Orden 111, and 593009 is a term of Orden 113.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 109, Cuadro = "", Condicion = "ToInt([593009]) == ToInt([500809]) + ToInt([500909]) + ToInt([501009]) + ToInt([501109]) + ToInt([501209]) + ToInt([501309])", Descripcion = "ERROR CUADRE TOTAL TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS EJERCICIO ANTERIOR.", Codes = "593009, 500809, 500909, 501009, 501109, 501209, 501309")]
	    public object EvalCode_1_109()
        {
            return ToInt(GetValue("593009")) == ToInt(GetValue("500809")) + ToInt(GetValue("500909")) + ToInt(GetValue("501009")) + ToInt(GetValue("501109")) + ToInt(GetValue("501209")) + ToInt(GetValue("501309"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 109, with codes 50080 to 50130 in steps of 10. 50080 is split
	    /// in Orden 112, and 59300 feeds Orden 114.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 110, Cuadro = "", Condicion = "ToInt([59300]) == ToInt([50080]) + ToInt([50090]) + ToInt([50100]) + ToInt([50110]) + ToInt([50120]) + ToInt([50130])", Descripcion = "ERROR CUADRE TOTAL TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS EJERCICIO ACTUAL.", Codes = "59300, 50080, 50090, 50100, 50110, 50120, 50130")]
	    public object EvalCode_1_110()
        {
            return ToInt(GetValue("59300")) == ToInt(GetValue("50080")) + ToInt(GetValue("50090")) + ToInt(GetValue("50100")) + ToInt(GetValue("50110")) + ToInt(GetValue("50120")) + ToInt(GetValue("50130"));
        }
	    /// <summary>
	    /// Splits 500809 into 500819 and 500829, the same two-part pattern that Orden 107 applies
	    /// to 500109.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 111, Cuadro = "", Condicion = "ToInt([500809]) == ToInt([500819]) + ToInt([500829])", Descripcion = "ERROR CUADRE TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS POR VALORACIÓN DE INSTRUM. FINANCIEROS EJERCICIO ANTERIOR.", Codes = "500809, 500819, 500829")]
	    public object EvalCode_1_111()
        {
            return ToInt(GetValue("500809")) == ToInt(GetValue("500819")) + ToInt(GetValue("500829"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 111. A wrong 50080 can fail both this check and Orden 110.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 112, Cuadro = "", Condicion = "ToInt([50080]) == ToInt([50081]) + ToInt([50082])", Descripcion = "ERROR CUADRE TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS POR VALORACIÓN DE INSTRUM. FINANCIEROS EJERCICIO ACTUAL.", Codes = "50080, 50081, 50082")]
	    public object EvalCode_1_112()
        {
            return ToInt(GetValue("50080")) == ToInt(GetValue("50081")) + ToInt(GetValue("50082"));
        }
	    /// <summary>
	    /// Previous-year total of recognised income and expense: 594009 adds 591009 to the totals
	    /// checked in Orden 105 and 109. With 591009 = 560, 592009 = 40 and 593009 = -10, 594009
	    /// must be 590.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 113, Cuadro = "", Condicion = "ToInt([594009]) == ToInt([591009]) + ToInt([592009]) + ToInt([593009])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ANTERIOR.", Codes = "594009, 591009, 592009, 593009")]
	    public object EvalCode_1_113()
        {
            return ToInt(GetValue("594009")) == ToInt(GetValue("591009")) + ToInt(GetValue("592009")) + ToInt(GetValue("593009"));
        }
	    /// <summary>
	    /// Current-year twin of Orden 113. It combines 59100 with the totals checked in Orden 106
	    /// and 110, so it sits on top of four lower checks.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 114, Cuadro = "", Condicion = "ToInt([59400]) == ToInt([59100]) + ToInt([59200]) + ToInt([59300])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ACTUAL.", Codes = "59400, 59100, 59200, 59300")]
	    public object EvalCode_1_114()
        {
            return ToInt(GetValue("59400")) == ToInt(GetValue("59100")) + ToInt(GetValue("59200")) + ToInt(GetValue("59300"));
        }
	    /// <summary>
	    /// First of twelve row checks, Orden 115 to 126, which share one shape. Codes read 5, then
	    /// a two-digit row (11 to 22), then a two-digit column (01 to 13), then 9. Columns 01 to 12
	    /// must add to column 13, so here 511139 must equal the sum of 511019 through 511129.
	    /// Unlike the checks above, these rows have no five-digit twin.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 115, Cuadro = "", Condicion = "ToInt([511139]) == ToInt([511019]) + ToInt([511029]) + ToInt([511039]) + ToInt([511049]) + ToInt([511059]) + ToInt([511069]) + ToInt([511079]) + ToInt([511089]) + ToInt([511099]) + ToInt([511109]) + ToInt([511119]) + ToInt([511129])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO N-2.", Codes = "511139, 511019, 511029, 511039, 511049, 511059, 511069, 511079, 511089, 511099, 511109, 511119, 511129")]
	    public object EvalCode_1_115()
        {
            // Example: if columns 01 to 12 give 100, 0, 0, 20, 0, 0, 0, 0, 0, 0, 0 and -5, column
            // 13 must give 115. With twelve terms, a mistyped code string quietly reads a
            // different figure, so the strings must match the Codes list.
            return ToInt(GetValue("511139")) == ToInt(GetValue("511019")) + ToInt(GetValue("511029")) + ToInt(GetValue("511039")) + ToInt(GetValue("511049")) + ToInt(GetValue("511059")) + ToInt(GetValue("511069")) + ToInt(GetValue("511079")) + ToInt(GetValue("511089")) + ToInt(GetValue("511099")) + ToInt(GetValue("511109")) + ToInt(GetValue("511119")) + ToInt(GetValue("511129"));
        }
	    /// <summary>
	    /// Row 12: columns 512019 to 512129 must add to 512139. Only the row digits differ from
	    /// Orden 115.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 116, Cuadro = "", Condicion = "ToInt([512139]) == ToInt([512019]) + ToInt([512029]) + ToInt([512039]) + ToInt([512049]) + ToInt([512059]) + ToInt([512069]) + ToInt([512079]) + ToInt([512089]) + ToInt([512099]) + ToInt([512109]) + ToInt([512119]) + ToInt([512129])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIOS DE CRITERIO DEL EJERCICIO N-2 Y ANTERIORES.", Codes = "512139, 512019, 512029, 512039, 512049, 512059, 512069, 512079, 512089, 512099, 512109, 512119, 512129")]
	    public object EvalCode_1_116()
        {
            return ToInt(GetValue("512139")) == ToInt(GetValue("512019")) + ToInt(GetValue("512029")) + ToInt(GetValue("512039")) + ToInt(GetValue("512049")) + ToInt(GetValue("512059")) + ToInt(GetValue("512069")) + ToInt(GetValue("512079")) + ToInt(GetValue("512089")) + ToInt(GetValue("512099")) + ToInt(GetValue("512109")) + ToInt(GetValue("512119")) + ToInt(GetValue("512129"));
        }
	    /// <summary>
	    /// Row 13: columns 513019 to 513129 must add to 513139.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 117, Cuadro = "", Condicion = "ToInt([513139]) == ToInt([513019]) + ToInt([513029]) + ToInt([513039]) + ToInt([513049]) + ToInt([513059]) + ToInt([513069]) + ToInt([513079]) + ToInt([513089]) + ToInt([513099]) + ToInt([513109]) + ToInt([513119]) + ToInt([513129])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR ERRORES DEL EJERCICIO N-2 Y ANTERIORES.", Codes = "513139, 513019, 513029, 513039, 513049, 513059, 513069, 513079, 513089, 513099, 513109, 513119, 513129")]
	    public object EvalCode_1_117()
        {
            return ToInt(GetValue("513139")) == ToInt(GetValue("513019")) + ToInt(GetValue("513029")) + ToInt(GetValue("513039")) + ToInt(GetValue("513049")) + ToInt(GetValue("513059")) + ToInt(GetValue("513069")) + ToInt(GetValue("513079")) + ToInt(GetValue("513089")) + ToInt(GetValue("513099")) + ToInt(GetValue("513109")) + ToInt(GetValue("513119")) + ToInt(GetValue("513129"));
        }
	    /// <summary>
	    /// Row 14. Only the middle digits change from Orden 115; the column part 01 to 13 and the
	    /// trailing 9 stay the same in every row check.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 118, Cuadro = "", Condicion = "ToInt([514139]) == ToInt([514019]) + ToInt([514029]) + ToInt([514039]) + ToInt([514049]) + ToInt([514059]) + ToInt([514069]) + ToInt([514079]) + ToInt([514089]) + ToInt([514099]) + ToInt([514109]) + ToInt([514119]) + ToInt([514129])", Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ANTERIOR.", Codes = "514139, 514019, 514029, 514039, 514049, 514059, 514069, 514079, 514089, 514099, 514109, 514119, 514129")]
	    public object EvalCode_1_118()
        {
            return ToInt(GetValue("514139")) == ToInt(GetValue("514019")) + ToInt(GetValue("514029")) + ToInt(GetValue("514039")) + ToInt(GetValue("514049")) + ToInt(GetValue("514059")) + ToInt(GetValue("514069")) + ToInt(GetValue("514079")) + ToInt(GetValue("514089")) + ToInt(GetValue("514099")) + ToInt(GetValue("514109")) + ToInt(GetValue("514119")) + ToInt(GetValue("514129"));
        }
	    /// <summary>
	    /// Row 15: columns 515019 to 515129 must add to 515139.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 119, Cuadro = "", Condicion = "ToInt([515139]) == ToInt([515019]) + ToInt([515029]) + ToInt([515039]) + ToInt([515049]) + ToInt([515059]) + ToInt([515069]) + ToInt([515079]) + ToInt([515089]) + ToInt([515099]) + ToInt([515109]) + ToInt([515119]) + ToInt([515129])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ANTERIOR.", Codes = "515139, 515019, 515029, 515039, 515049, 515059, 515069, 515079, 515089, 515099, 515109, 515119, 515129")]
	    public object EvalCode_1_119()
        {
            return ToInt(GetValue("515139")) == ToInt(GetValue("515019")) + ToInt(GetValue("515029")) + ToInt(GetValue("515039")) + ToInt(GetValue("515049")) + ToInt(GetValue("515059")) + ToInt(GetValue("515069")) + ToInt(GetValue("515079")) + ToInt(GetValue("515089")) + ToInt(GetValue("515099")) + ToInt(GetValue("515109")) + ToInt(GetValue("515119")) + ToInt(GetValue("515129"));
        }
	    /// <summary>
	    /// Row 16: columns 516019 to 516129 must add to 516139.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 120, Cuadro = "", Condicion = "ToInt([516139]) == ToInt([516019]) + ToInt([516029]) + ToInt([516039]) + ToInt([516049]) + ToInt([516059]) + ToInt([516069]) + ToInt([516079]) + ToInt([516089]) + ToInt([516099]) + ToInt([516109]) + ToInt([516119]) + ToInt([516129])", Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes = "516139, 516019, 516029, 516039, 516049, 516059, 516069, 516079, 516089, 516099, 516109, 516119, 516129")]
	    public object EvalCode_1_120()
        {
            return ToInt(GetValue("516139")) == ToInt(GetValue("516019")) + ToInt(GetValue("516029")) + ToInt(GetValue("516039")) + ToInt(GetValue("516049")) + ToInt(GetValue("516059")) + ToInt(GetValue("516069")) + ToInt(GetValue("516079")) + ToInt(GetValue("516089")) + ToInt(GetValue("516099")) + ToInt(GetValue("516109")) + ToInt(GetValue("516119")) + ToInt(GetValue("516129"));
        }
	    /// <summary>
	    /// Row 17: columns 517019 to 517129 must add to 517139.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 121, Cuadro = "", Condicion = "ToInt([517139]) == ToInt([517019]) + ToInt([517029]) + ToInt([517039]) + ToInt([517049]) + ToInt([517059]) + ToInt([517069]) + ToInt([517079]) + ToInt([517089]) + ToInt([517099]) + ToInt([517109]) + ToInt([517119]) + ToInt([517129])", Descripcion = "ERROR CUADRE TOTAL AUMENTOS DE CAPITAL EJERCICIO ANTERIOR.", Codes = "517139, 517019, 517029, 517039, 517049, 517059, 517069, 517079, 517089, 517099, 517109, 517119, 517129")]
	    public object EvalCode_1_121()
        {
            return ToInt(GetValue("517139")) == ToInt(GetValue("517019")) + ToInt(GetValue("517029")) + ToInt(GetValue("517039")) + ToInt(GetValue("517049")) + ToInt(GetValue("517059")) + ToInt(GetValue("517069")) + ToInt(GetValue("517079")) + ToInt(GetValue("517089")) + ToInt(GetValue("517099")) + ToInt(GetValue("517109")) + ToInt(GetValue("517119")) + ToInt(GetValue("517129"));
        }
	    /// <summary>
	    /// Row 18: columns 518019 to 518129 must add to 518139.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 122, Cuadro = "", Condicion = "ToInt([518139]) == ToInt([518019]) + ToInt([518029]) + ToInt([518039]) + ToInt([518049]) + ToInt([518059]) + ToInt([518069]) + ToInt([518079]) + ToInt([518089]) + ToInt([518099]) + ToInt([518109]) + ToInt([518119]) + ToInt([518129])", Descripcion = "ERROR CUADRE TOTAL EJERCICIO ANTERIOR REDUCCIONES DE CAPITAL.", Codes = "518139, 518019, 518029, 518039, 518049, 518059, 518069, 518079, 518089, 518099, 518109, 518119, 518129")]
	    public object EvalCode_1_122()
        {
            return ToInt(GetValue("518139")) == ToInt(GetValue("518019")) + ToInt(GetValue("518029")) + ToInt(GetValue("518039")) + ToInt(GetValue("518049")) + ToInt(GetValue("518059")) + ToInt(GetValue("518069")) + ToInt(GetValue("518079")) + ToInt(GetValue("518089")) + ToInt(GetValue("518099")) + ToInt(GetValue("518109")) + ToInt(GetValue("518119")) + ToInt(GetValue("518129"));
        }
	    /// <summary>
	    /// Row 19: columns 519019 to 519129 must add to 519139.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 123, Cuadro = "", Condicion = "ToInt([519139]) == ToInt([519019]) + ToInt([519029]) + ToInt([519039]) + ToInt([519049]) + ToInt([519059]) + ToInt([519069]) + ToInt([519079]) + ToInt([519089]) + ToInt([519099]) + ToInt([519109]) + ToInt([519119]) + ToInt([519129])", Descripcion = "ERROR CUADRE TOTAL CONVERSIÓN DE PASIVOS FINANCIEROS EN PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "519139, 519019, 519029, 519039, 519049, 519059, 519069, 519079, 519089, 519099, 519109, 519119, 519129")]
	    public object EvalCode_1_123()
        {
            return ToInt(GetValue("519139")) == ToInt(GetValue("519019")) + ToInt(GetValue("519029")) + ToInt(GetValue("519039")) + ToInt(GetValue("519049")) + ToInt(GetValue("519059")) + ToInt(GetValue("519069")) + ToInt(GetValue("519079")) + ToInt(GetValue("519089")) + ToInt(GetValue("519099")) + ToInt(GetValue("519109")) + ToInt(GetValue("519119")) + ToInt(GetValue("519129"));
        }
	    /// <summary>
	    /// Row 20: columns 520019 to 520129 must add to 520139.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 124, Cuadro = "", Condicion = "ToInt([520139]) == ToInt([520019]) + ToInt([520029]) + ToInt([520039]) + ToInt([520049]) + ToInt([520059]) + ToInt([520069]) + ToInt([520079]) + ToInt([520089]) + ToInt([520099]) + ToInt([520109]) + ToInt([520119]) + ToInt([520129])", Descripcion = "ERROR CUADRE TOTAL EJERCICIO ANTERIOR DISTRIBUCIÓN DE DIVIDENDOS.", Codes = "520139, 520019, 520029, 520039, 520049, 520059, 520069, 520079, 520089, 520099, 520109, 520119, 520129")]
	    public object EvalCode_1_124()
        {
            return ToInt(GetValue("520139")) == ToInt(GetValue("520019")) + ToInt(GetValue("520029")) + ToInt(GetValue("520039")) + ToInt(GetValue("520049")) + ToInt(GetValue("520059")) + ToInt(GetValue("520069")) + ToInt(GetValue("520079")) + ToInt(GetValue("520089")) + ToInt(GetValue("520099")) + ToInt(GetValue("520109")) + ToInt(GetValue("520119")) + ToInt(GetValue("520129"));
        }
	    /// <summary>
	    /// Row 21: columns 521019 to 521129 must add to 521139.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 125, Cuadro = "", Condicion = "ToInt([521139]) == ToInt([521019]) + ToInt([521029]) + ToInt([521039]) + ToInt([521049]) + ToInt([521059]) + ToInt([521069]) + ToInt([521079]) + ToInt([521089]) + ToInt([521099]) + ToInt([521109]) + ToInt([521119]) + ToInt([521129])", Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON ACCIONES O PARTICIPACIONES PROPIAS EJERCICIO ANTERIOR.", Codes = "521139, 521019, 521029, 521039, 521049, 521059, 521069, 521079, 521089, 521099, 521109, 521119, 521129")]
	    public object EvalCode_1_125()
        {
            return ToInt(GetValue("521139")) == ToInt(GetValue("521019")) + ToInt(GetValue("521029")) + ToInt(GetValue("521039")) + ToInt(GetValue("521049")) + ToInt(GetValue("521059")) + ToInt(GetValue("521069")) + ToInt(GetValue("521079")) + ToInt(GetValue("521089")) + ToInt(GetValue("521099")) + ToInt(GetValue("521109")) + ToInt(GetValue("521119")) + ToInt(GetValue("521129"));
        }
	    /// <summary>
	    /// Row 22, the last row check. Its columns 522019 to 522129 must add to 522139, and Orden
	    /// runs without gaps from 90 to 126 across these methods.
	    /// </summary>
	    [Sage.XBRL.ErrorBOEAttribute(Tipo = 1, Orden = 126, Cuadro = "", Condicion = "ToInt([522139]) == ToInt([522019]) + ToInt([522029]) + ToInt([522039]) + ToInt([522049]) + ToInt([522059]) + ToInt([522069]) + ToInt([522079]) + ToInt([522089]) + ToInt([522099]) + ToInt([522109]) + ToInt([522119]) + ToInt([522129])", Descripcion = "ERROR CUADRE TOTAL INCREMENTO O REDUCCIÓN DE PATRIMONIO NETO RESULTANTE DE UNA COMBINACIÓN DE NEGOCIOS EJERCICIO ANTERIOR.", Codes = "522139, 522019, 522029, 522039, 522049, 522059, 522069, 522079, 522089, 522099, 522109, 522119, 522129")]
	    public object EvalCode_1_126()
        {
            // Same twelve-term sum as the other row checks, and it returns false whenever any
            // single column is off.
            return ToInt(GetValue("522139")) == ToInt(GetValue("522019")) + ToInt(GetValue("522029")) + ToInt(GetValue("522039")) + ToInt(GetValue("522049")) + ToInt(GetValue("522059")) + ToInt(GetValue("522069")) + ToInt(GetValue("522079")) + ToInt(GetValue("522089")) + ToInt(GetValue("522099")) + ToInt(GetValue("522109")) + ToInt(GetValue("522119")) + ToInt(GetValue("522129"));
        }
    }
}
