/*
 * Checks arithmetic balance rules between reported values in a statement of changes in equity.
 * Each rule is a parameterless method that reads values by code through GetValue, converts each
 * one with ToInt, and returns whether a target value equals the sum of its parts. The
 * ErrorBOEAttribute on each method holds the rule's type, its order number, the same condition
 * written as text, a description and the list of codes it reads. The methods write no shared
 * state, so they can be evaluated in any order. Orden 152–156 balance the prior year's adjusted
 * opening, 157–169 the prior year's final balance, 170–182 the current year's adjusted opening,
 * and 183–197 the current year's final balance; a target checked in one group is an addend in a
 * later group.
 */
using Sage.XBRL.Expressions;

namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// Every rule here has Tipo 12 and an empty Cuadro, and Orden runs from 152 to 197. In
        /// Condicion, each bracketed code corresponds to a GetValue call with the same string in
        /// the body, and Codes lists those strings with the target first. When a code is edited,
        /// change it in all three places so the attribute still describes what the method computes.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 152, Cuadro = "", Condicion = "ToInt([514099]) == ToInt([511099]) + ToInt([512099]) + ToInt([513099])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "514099, 511099, 512099, 513099")]
        public object EvalCode_12_152()
        {
            // The comparison produces a bool, which is boxed to object on return; true means the
            // rule holds. Example: 511099 = 40, 512099 = -10 and 513099 = 0 add up to 30, so the
            // method returns true only if 514099 converts to 30. A difference of even one unit
            // after ToInt returns false.
            return ToInt(GetValue("514099")) == ToInt(GetValue("511099")) + ToInt(GetValue("512099")) + ToInt(GetValue("513099"));
        }

        /// <summary>
        /// Same pattern as Orden 152 for the codes ending in 109: the 514 code is compared with the
        /// sum of the 511, 512 and 513 codes of the same row.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 153, Cuadro = "", Condicion = "ToInt([514109]) == ToInt([511109]) + ToInt([512109]) + ToInt([513109])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "514109, 511109, 512109, 513109")]
        public object EvalCode_12_153()
        {
            // Each operand is converted before the addition, so the sum is built from ToInt
            // results and never from the raw values GetValue returns.
            return ToInt(GetValue("514109")) == ToInt(GetValue("511109")) + ToInt(GetValue("512109")) + ToInt(GetValue("513109"));
        }

        /// <summary>
        /// Row ending 119, same three-addend pattern; 514119 is later an addend in Orden 167.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 154, Cuadro = "", Condicion = "ToInt([514119]) == ToInt([511119]) + ToInt([512119]) + ToInt([513119])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES POR CAMBIO DE VALOR.", Codes = "514119, 511119, 512119, 513119")]
        public object EvalCode_12_154()
        {
            return ToInt(GetValue("514119")) == ToInt(GetValue("511119")) + ToInt(GetValue("512119")) + ToInt(GetValue("513119"));
        }

        /// <summary>
        /// Row ending 129, same pattern; 514129 is later an addend in Orden 168.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 155, Cuadro = "", Condicion = "ToInt([514129]) == ToInt([511129]) + ToInt([512129]) + ToInt([513129])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "514129, 511129, 512129, 513129")]
        public object EvalCode_12_155()
        {
            return ToInt(GetValue("514129")) == ToInt(GetValue("511129")) + ToInt(GetValue("512129")) + ToInt(GetValue("513129"));
        }

        /// <summary>
        /// The row ending 139 is the total row of this group, and it is checked column-wise like
        /// the item rows, against 511139, 512139 and 513139.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 156, Cuadro = "", Condicion = "ToInt([514139]) == ToInt([511139]) + ToInt([512139]) + ToInt([513139])", Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES TOTAL.", Codes = "514139, 511139, 512139, 513139")]
        public object EvalCode_12_156()
        {
            // Example: 511139 = 500, 512139 = 20 and 513139 = -5 require 514139 to be 515. That
            // value is also an addend in Orden 169, so changing it affects both checks.
            return ToInt(GetValue("514139")) == ToInt(GetValue("511139")) + ToInt(GetValue("512139")) + ToInt(GetValue("513139"));
        }

        /// <summary>
        /// From here the shape changes: a five-digit target is compared with four six-digit addends
        /// from the 514, 515, 516 and 524 groups of the same row.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 157, Cuadro = "", Condicion = "ToInt([51101]) == ToInt([514019]) + ToInt([515019]) + ToInt([516019]) + ToInt([524019])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51101, 514019, 515019, 516019, 524019")]
        public object EvalCode_12_157()
        {
            // Example: 514019 = 1000, 515019 = 200, 516019 = -50 and 524019 = 0 give 1150, so
            // 51101 must convert to 1150. 51101 is carried forward as an addend in Orden 170.
            return ToInt(GetValue("51101")) == ToInt(GetValue("514019")) + ToInt(GetValue("515019")) + ToInt(GetValue("516019")) + ToInt(GetValue("524019"));
        }

        /// <summary>
        /// Row 02: 51102 must equal 514029 + 515029 + 516029 + 524029. 51102 is reused as an addend
        /// in Orden 171.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 158, Cuadro = "", Condicion = "ToInt([51102]) == ToInt([514029]) + ToInt([515029]) + ToInt([516029]) + ToInt([524029])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51102, 514029, 515029, 516029, 524029")]
        public object EvalCode_12_158()
        {
            // A negative addend lowers the sum. For example, 0 + 0 + 0 + (-300) requires 51102 to
            // be -300.
            return ToInt(GetValue("51102")) == ToInt(GetValue("514029")) + ToInt(GetValue("515029")) + ToInt(GetValue("516029")) + ToInt(GetValue("524029"));
        }

        /// <summary>
        /// Row 03: 51103 is checked against the 03 row codes of the 514, 515, 516 and 524 groups,
        /// and feeds Orden 172.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 159, Cuadro = "", Condicion = "ToInt([51103]) == ToInt([514039]) + ToInt([515039]) + ToInt([516039]) + ToInt([524039])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51103, 514039, 515039, 516039, 524039")]
        public object EvalCode_12_159()
        {
            return ToInt(GetValue("51103")) == ToInt(GetValue("514039")) + ToInt(GetValue("515039")) + ToInt(GetValue("516039")) + ToInt(GetValue("524039"));
        }

        /// <summary>
        /// Row 04: 51104 against the four 049 codes; 51104 feeds Orden 173.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 160, Cuadro = "", Condicion = "ToInt([51104]) == ToInt([514049]) + ToInt([515049]) + ToInt([516049]) + ToInt([524049])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.", Codes = "51104, 514049, 515049, 516049, 524049")]
        public object EvalCode_12_160()
        {
            return ToInt(GetValue("51104")) == ToInt(GetValue("514049")) + ToInt(GetValue("515049")) + ToInt(GetValue("516049")) + ToInt(GetValue("524049"));
        }

        /// <summary>
        /// Row 05: 51105 against the four 059 codes; 51105 feeds Orden 174.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 161, Cuadro = "", Condicion = "ToInt([51105]) == ToInt([514059]) + ToInt([515059]) + ToInt([516059]) + ToInt([524059])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51105, 514059, 515059, 516059, 524059")]
        public object EvalCode_12_161()
        {
            return ToInt(GetValue("51105")) == ToInt(GetValue("514059")) + ToInt(GetValue("515059")) + ToInt(GetValue("516059")) + ToInt(GetValue("524059"));
        }

        /// <summary>
        /// Row 06: 51106 against the four 069 codes; 51106 feeds Orden 175.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 162, Cuadro = "", Condicion = "ToInt([51106]) == ToInt([514069]) + ToInt([515069]) + ToInt([516069]) + ToInt([524069])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51106, 514069, 515069, 516069, 524069")]
        public object EvalCode_12_162()
        {
            return ToInt(GetValue("51106")) == ToInt(GetValue("514069")) + ToInt(GetValue("515069")) + ToInt(GetValue("516069")) + ToInt(GetValue("524069"));
        }

        /// <summary>
        /// Row 07: 51107 against the four 079 codes; 51107 feeds Orden 176.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 163, Cuadro = "", Condicion = "ToInt([51107]) == ToInt([514079]) + ToInt([515079]) + ToInt([516079]) + ToInt([524079])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51107, 514079, 515079, 516079, 524079")]
        public object EvalCode_12_163()
        {
            return ToInt(GetValue("51107")) == ToInt(GetValue("514079")) + ToInt(GetValue("515079")) + ToInt(GetValue("516079")) + ToInt(GetValue("524079"));
        }

        /// <summary>
        /// Row 08: 51108 against the four 089 codes; 51108 feeds Orden 177.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 164, Cuadro = "", Condicion = "ToInt([51108]) == ToInt([514089]) + ToInt([515089]) + ToInt([516089]) + ToInt([524089])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51108, 514089, 515089, 516089, 524089")]
        public object EvalCode_12_164()
        {
            return ToInt(GetValue("51108")) == ToInt(GetValue("514089")) + ToInt(GetValue("515089")) + ToInt(GetValue("516089")) + ToInt(GetValue("524089"));
        }

        /// <summary>
        /// Row 09 is the first row whose 514 addend is also the target of an earlier rule here
        /// (Orden 152).
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 165, Cuadro = "", Condicion = "ToInt([51109]) == ToInt([514099]) + ToInt([515099]) + ToInt([516099]) + ToInt([524099])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51109, 514099, 515099, 516099, 524099")]
        public object EvalCode_12_165()
        {
            // Changing 514099 affects two results: Orden 152, where it must equal 511099 + 512099
            // + 513099, and this rule, where it is one of four addends for 51109.
            return ToInt(GetValue("51109")) == ToInt(GetValue("514099")) + ToInt(GetValue("515099")) + ToInt(GetValue("516099")) + ToInt(GetValue("524099"));
        }

        /// <summary>
        /// Row 10: 514109 is the target of Orden 153 and an addend here; 51110 feeds Orden 179.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 166, Cuadro = "", Condicion = "ToInt([51110]) == ToInt([514109]) + ToInt([515109]) + ToInt([516109]) + ToInt([524109])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "51110, 514109, 515109, 516109, 524109")]
        public object EvalCode_12_166()
        {
            return ToInt(GetValue("51110")) == ToInt(GetValue("514109")) + ToInt(GetValue("515109")) + ToInt(GetValue("516109")) + ToInt(GetValue("524109"));
        }

        /// <summary>
        /// Row 11: 514119 is the target of Orden 154 and an addend here; 51111 feeds Orden 180.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 167, Cuadro = "", Condicion = "ToInt([51111]) == ToInt([514119]) + ToInt([515119]) + ToInt([516119]) + ToInt([524119])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "51111, 514119, 515119, 516119, 524119")]
        public object EvalCode_12_167()
        {
            return ToInt(GetValue("51111")) == ToInt(GetValue("514119")) + ToInt(GetValue("515119")) + ToInt(GetValue("516119")) + ToInt(GetValue("524119"));
        }

        /// <summary>
        /// Row 12: 514129 is the target of Orden 155 and an addend here; 51112 feeds Orden 181.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 168, Cuadro = "", Condicion = "ToInt([51112]) == ToInt([514129]) + ToInt([515129]) + ToInt([516129]) + ToInt([524129])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51112, 514129, 515129, 516129, 524129")]
        public object EvalCode_12_168()
        {
            return ToInt(GetValue("51112")) == ToInt(GetValue("514129")) + ToInt(GetValue("515129")) + ToInt(GetValue("516129")) + ToInt(GetValue("524129"));
        }

        /// <summary>
        /// The total row 13 is checked column-wise like the item rows. 514139, the target of Orden
        /// 156, is an addend here.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 169, Cuadro = "", Condicion = "ToInt([51113]) == ToInt([514139]) + ToInt([515139]) + ToInt([516139]) + ToInt([524139])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.", Codes = "51113, 514139, 515139, 516139, 524139")]
        public object EvalCode_12_169()
        {
            // Example: 514139 = 515, 515139 = 100, 516139 = 0 and 524139 = 35 give 650, so 51113
            // must be 650. 51113 is then an addend in Orden 182.
            return ToInt(GetValue("51113")) == ToInt(GetValue("514139")) + ToInt(GetValue("515139")) + ToInt(GetValue("516139")) + ToInt(GetValue("524139"));
        }

        /// <summary>
        /// Current-year adjusted opening: each 514xx target is the sum of the prior-year final
        /// value 511xx, checked by Orden 157–169, and the 512xx and 513xx values of the same row.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 170, Cuadro = "", Condicion = "ToInt([51401]) == ToInt([51101]) + ToInt([51201]) + ToInt([51301])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51401, 51101, 51201, 51301")]
        public object EvalCode_12_170()
        {
            // Example: 51101 = 1150, 51201 = 0 and 51301 = 25 require 51401 to be 1175. Because
            // 51101 is also the target of Orden 157, a change to it can turn both rules false at
            // once.
            return ToInt(GetValue("51401")) == ToInt(GetValue("51101")) + ToInt(GetValue("51201")) + ToInt(GetValue("51301"));
        }

        /// <summary>
        /// Row 02: 51402 = 51102 + 51202 + 51302; 51402 feeds Orden 184.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 171, Cuadro = "", Condicion = "ToInt([51402]) == ToInt([51102]) + ToInt([51202]) + ToInt([51302])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51402, 51102, 51202, 51302")]
        public object EvalCode_12_171()
        {
            return ToInt(GetValue("51402")) == ToInt(GetValue("51102")) + ToInt(GetValue("51202")) + ToInt(GetValue("51302"));
        }

        /// <summary>
        /// Row 03: 51403 = 51103 + 51203 + 51303; 51403 feeds Orden 185.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 172, Cuadro = "", Condicion = "ToInt([51403]) == ToInt([51103]) + ToInt([51203]) + ToInt([51303])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51403, 51103, 51203, 51303")]
        public object EvalCode_12_172()
        {
            return ToInt(GetValue("51403")) == ToInt(GetValue("51103")) + ToInt(GetValue("51203")) + ToInt(GetValue("51303"));
        }

        /// <summary>
        /// Row 04: 51404 = 51104 + 51204 + 51304; 51404 feeds Orden 186.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 173, Cuadro = "", Condicion = "ToInt([51404]) == ToInt([51104]) + ToInt([51204]) + ToInt([51304])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes = "51404, 51104, 51204, 51304")]
        public object EvalCode_12_173()
        {
            return ToInt(GetValue("51404")) == ToInt(GetValue("51104")) + ToInt(GetValue("51204")) + ToInt(GetValue("51304"));
        }

        /// <summary>
        /// Row 05: 51405 = 51105 + 51205 + 51305; 51405 feeds Orden 187.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 174, Cuadro = "", Condicion = "ToInt([51405]) == ToInt([51105]) + ToInt([51205]) + ToInt([51305])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51405, 51105, 51205, 51305")]
        public object EvalCode_12_174()
        {
            return ToInt(GetValue("51405")) == ToInt(GetValue("51105")) + ToInt(GetValue("51205")) + ToInt(GetValue("51305"));
        }

        /// <summary>
        /// Row 06: 51406 = 51106 + 51206 + 51306; 51406 feeds Orden 188.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 175, Cuadro = "", Condicion = "ToInt([51406]) == ToInt([51106]) + ToInt([51206]) + ToInt([51306])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51406, 51106, 51206, 51306")]
        public object EvalCode_12_175()
        {
            return ToInt(GetValue("51406")) == ToInt(GetValue("51106")) + ToInt(GetValue("51206")) + ToInt(GetValue("51306"));
        }

        /// <summary>
        /// Row 07: 51407 = 51107 + 51207 + 51307; 51407 feeds Orden 189.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 176, Cuadro = "", Condicion = "ToInt([51407]) == ToInt([51107]) + ToInt([51207]) + ToInt([51307])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51407, 51107, 51207, 51307")]
        public object EvalCode_12_176()
        {
            return ToInt(GetValue("51407")) == ToInt(GetValue("51107")) + ToInt(GetValue("51207")) + ToInt(GetValue("51307"));
        }

        /// <summary>
        /// Row 08: 51408 = 51108 + 51208 + 51308; 51408 feeds Orden 190 and 196.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 177, Cuadro = "", Condicion = "ToInt([51408]) == ToInt([51108]) + ToInt([51208]) + ToInt([51308])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51408, 51108, 51208, 51308")]
        public object EvalCode_12_177()
        {
            return ToInt(GetValue("51408")) == ToInt(GetValue("51108")) + ToInt(GetValue("51208")) + ToInt(GetValue("51308"));
        }

        /// <summary>
        /// Row 09: 51409 = 51109 + 51209 + 51309; 51409 feeds Orden 191 and 197.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 178, Cuadro = "", Condicion = "ToInt([51409]) == ToInt([51109]) + ToInt([51209]) + ToInt([51309])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51409, 51109, 51209, 51309")]
        public object EvalCode_12_178()
        {
            return ToInt(GetValue("51409")) == ToInt(GetValue("51109")) + ToInt(GetValue("51209")) + ToInt(GetValue("51309"));
        }

        /// <summary>
        /// Row 10: 51410 = 51110 + 51210 + 51310; 51410 feeds Orden 192.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 179, Cuadro = "", Condicion = "ToInt([51410]) == ToInt([51110]) + ToInt([51210]) + ToInt([51310])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "51410, 51110, 51210, 51310")]
        public object EvalCode_12_179()
        {
            return ToInt(GetValue("51410")) == ToInt(GetValue("51110")) + ToInt(GetValue("51210")) + ToInt(GetValue("51310"));
        }

        /// <summary>
        /// Row 11: 51411 = 51111 + 51211 + 51311; 51411 feeds Orden 193.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 180, Cuadro = "", Condicion = "ToInt([51411]) == ToInt([51111]) + ToInt([51211]) + ToInt([51311])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIO DE VALOR.", Codes = "51411, 51111, 51211, 51311")]
        public object EvalCode_12_180()
        {
            return ToInt(GetValue("51411")) == ToInt(GetValue("51111")) + ToInt(GetValue("51211")) + ToInt(GetValue("51311"));
        }

        /// <summary>
        /// Row 12: 51412 = 51112 + 51212 + 51312; 51412 feeds Orden 194.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 181, Cuadro = "", Condicion = "ToInt([51412]) == ToInt([51112]) + ToInt([51212]) + ToInt([51312])", Descripcion = "ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51412, 51112, 51212, 51312")]
        public object EvalCode_12_181()
        {
            return ToInt(GetValue("51412")) == ToInt(GetValue("51112")) + ToInt(GetValue("51212")) + ToInt(GetValue("51312"));
        }

        /// <summary>
        /// Total row 13, checked column-wise: 51413 = 51113 + 51213 + 51313.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 182, Cuadro = "", Condicion = "ToInt([51413]) == ToInt([51113]) + ToInt([51213]) + ToInt([51313])", Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ACTUAL POR VARIACIONES TOTALES.", Codes = "51413, 51113, 51213, 51313")]
        public object EvalCode_12_182()
        {
            // Example: 51113 = 650, 51213 = 0 and 51313 = -50 require 51413 to be 600. 51413 is
            // then an addend in Orden 195.
            return ToInt(GetValue("51413")) == ToInt(GetValue("51113")) + ToInt(GetValue("51213")) + ToInt(GetValue("51313"));
        }

        /// <summary>
        /// Current-year final balance: each 525xx target is the sum of the adjusted opening 514xx
        /// and the 515xx, 516xx and 524xx values of the same row.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 183, Cuadro = "", Condicion = "ToInt([52501]) == ToInt([51401]) + ToInt([51501]) + ToInt([51601]) + ToInt([52401])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "52501, 51401, 51501, 51601, 52401")]
        public object EvalCode_12_183()
        {
            // Example: 51401 = 1175, 51501 = 300, 51601 = -100 and 52401 = 0 give 1375, so 52501
            // must convert to 1375. This is the last link in the chain that runs from 514019
            // through 51101 and 51401 to 52501.
            return ToInt(GetValue("52501")) == ToInt(GetValue("51401")) + ToInt(GetValue("51501")) + ToInt(GetValue("51601")) + ToInt(GetValue("52401"));
        }

        /// <summary>
        /// Row 02: 52502 = 51402 + 51502 + 51602 + 52402.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 184, Cuadro = "", Condicion = "ToInt([52502]) == ToInt([51402]) + ToInt([51502]) + ToInt([51602]) + ToInt([52402])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "52502, 51402, 51502, 51602, 52402")]
        public object EvalCode_12_184()
        {
            return ToInt(GetValue("52502")) == ToInt(GetValue("51402")) + ToInt(GetValue("51502")) + ToInt(GetValue("51602")) + ToInt(GetValue("52402"));
        }

        /// <summary>
        /// Row 03: 52503 = 51403 + 51503 + 51603 + 52403.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 185, Cuadro = "", Condicion = "ToInt([52503]) == ToInt([51403]) + ToInt([51503]) + ToInt([51603]) + ToInt([52403])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "52503, 51403, 51503, 51603, 52403")]
        public object EvalCode_12_185()
        {
            return ToInt(GetValue("52503")) == ToInt(GetValue("51403")) + ToInt(GetValue("51503")) + ToInt(GetValue("51603")) + ToInt(GetValue("52403"));
        }

        /// <summary>
        /// Row 04: 52504 = 51404 + 51504 + 51604 + 52404.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 186, Cuadro = "", Condicion = "ToInt([52504]) == ToInt([51404]) + ToInt([51504]) + ToInt([51604]) + ToInt([52404])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes = "52504, 51404, 51504, 51604, 52404")]
        public object EvalCode_12_186()
        {
            return ToInt(GetValue("52504")) == ToInt(GetValue("51404")) + ToInt(GetValue("51504")) + ToInt(GetValue("51604")) + ToInt(GetValue("52404"));
        }

        /// <summary>
        /// Row 05: 52505 = 51405 + 51505 + 51605 + 52405.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 187, Cuadro = "", Condicion = "ToInt([52505]) == ToInt([51405]) + ToInt([51505]) + ToInt([51605]) + ToInt([52405])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "52505, 51405, 51505, 51605, 52405")]
        public object EvalCode_12_187()
        {
            return ToInt(GetValue("52505")) == ToInt(GetValue("51405")) + ToInt(GetValue("51505")) + ToInt(GetValue("51605")) + ToInt(GetValue("52405"));
        }

        /// <summary>
        /// Row 06: 52506 = 51406 + 51506 + 51606 + 52406.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 188, Cuadro = "", Condicion = "ToInt([52506]) == ToInt([51406]) + ToInt([51506]) + ToInt([51606]) + ToInt([52406])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "52506, 51406, 51506, 51606, 52406")]
        public object EvalCode_12_188()
        {
            return ToInt(GetValue("52506")) == ToInt(GetValue("51406")) + ToInt(GetValue("51506")) + ToInt(GetValue("51606")) + ToInt(GetValue("52406"));
        }

        /// <summary>
        /// Row 07: 52507 = 51407 + 51507 + 51607 + 52407.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 189, Cuadro = "", Condicion = "ToInt([52507]) == ToInt([51407]) + ToInt([51507]) + ToInt([51607]) + ToInt([52407])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "52507, 51407, 51507, 51607, 52407")]
        public object EvalCode_12_189()
        {
            return ToInt(GetValue("52507")) == ToInt(GetValue("51407")) + ToInt(GetValue("51507")) + ToInt(GetValue("51607")) + ToInt(GetValue("52407"));
        }

        /// <summary>
        /// Row 08: 52508 = 51408 + 51508 + 51608 + 52408, where 51408 is the target of Orden 177.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 190, Cuadro = "", Condicion = "ToInt([52508]) == ToInt([51408]) + ToInt([51508]) + ToInt([51608]) + ToInt([52408])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "52508, 51408, 51508, 51608, 52408")]
        public object EvalCode_12_190()
        {
            return ToInt(GetValue("52508")) == ToInt(GetValue("51408")) + ToInt(GetValue("51508")) + ToInt(GetValue("51608")) + ToInt(GetValue("52408"));
        }

        /// <summary>
        /// Row 09: 52509 = 51409 + 51509 + 51609 + 52409, where 51409 is the target of Orden 178.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 191, Cuadro = "", Condicion = "ToInt([52509]) == ToInt([51409]) + ToInt([51509]) + ToInt([51609]) + ToInt([52409])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "52509, 51409, 51509, 51609, 52409")]
        public object EvalCode_12_191()
        {
            return ToInt(GetValue("52509")) == ToInt(GetValue("51409")) + ToInt(GetValue("51509")) + ToInt(GetValue("51609")) + ToInt(GetValue("52409"));
        }

        /// <summary>
        /// Row 10: 52510 = 51410 + 51510 + 51610 + 52410.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 192, Cuadro = "", Condicion = "ToInt([52510]) == ToInt([51410]) + ToInt([51510]) + ToInt([51610]) + ToInt([52410])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTROS INSTRUMENTOS DE PATRIMONIO NETO.", Codes = "52510, 51410, 51510, 51610, 52410")]
        public object EvalCode_12_192()
        {
            return ToInt(GetValue("52510")) == ToInt(GetValue("51410")) + ToInt(GetValue("51510")) + ToInt(GetValue("51610")) + ToInt(GetValue("52410"));
        }

        /// <summary>
        /// Row 11: 52511 = 51411 + 51511 + 51611 + 52411.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 193, Cuadro = "", Condicion = "ToInt([52511]) == ToInt([51411]) + ToInt([51511]) + ToInt([51611]) + ToInt([52411])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES POR CAMBIOS DE VALOR.", Codes = "52511, 51411, 51511, 51611, 52411")]
        public object EvalCode_12_193()
        {
            return ToInt(GetValue("52511")) == ToInt(GetValue("51411")) + ToInt(GetValue("51511")) + ToInt(GetValue("51611")) + ToInt(GetValue("52411"));
        }

        /// <summary>
        /// Row 12: 52512 = 51412 + 51512 + 51612 + 52412.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 194, Cuadro = "", Condicion = "ToInt([52512]) == ToInt([51412]) + ToInt([51512]) + ToInt([51612]) + ToInt([52412])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "52512, 51412, 51512, 51612, 52412")]
        public object EvalCode_12_194()
        {
            return ToInt(GetValue("52512")) == ToInt(GetValue("51412")) + ToInt(GetValue("51512")) + ToInt(GetValue("51612")) + ToInt(GetValue("52412"));
        }

        /// <summary>
        /// Total row 13 of the current-year final balance, checked column-wise like the item rows.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 195, Cuadro = "", Condicion = "ToInt([52513]) == ToInt([51413]) + ToInt([51513]) + ToInt([51613]) + ToInt([52413])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ACTUAL.", Codes = "52513, 51413, 51513, 51613, 52413")]
        public object EvalCode_12_195()
        {
            // Example: 51413 = 600, 51513 = 300, 51613 = -100 and 52413 = 0 give 800, so 52513
            // must be 800. This total is the target of no other rule here.
            return ToInt(GetValue("52513")) == ToInt(GetValue("51413")) + ToInt(GetValue("51513")) + ToInt(GetValue("51613")) + ToInt(GetValue("52413"));
        }

        /// <summary>
        /// Compares 52508 with 51408 + 51508 + 51608 + 52408 and returns the boxed bool. Example:
        /// 50 + 10 + 0 + 0 requires 52508 to be 60.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 196, Cuadro = "", Condicion = "ToInt([52508]) == ToInt([51408]) + ToInt([51508]) + ToInt([51608]) + ToInt([52408])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "52508, 51408, 51508, 51608, 52408")]
        public object EvalCode_12_196()
        {
            return ToInt(GetValue("52508")) == ToInt(GetValue("51408")) + ToInt(GetValue("51508")) + ToInt(GetValue("51608")) + ToInt(GetValue("52408"));
        }

        /// <summary>
        /// Compares 52509 with 51409 + 51509 + 51609 + 52409 and returns the boxed bool. Example:
        /// -20 + 0 + 5 + 0 requires 52509 to be -15.
        /// </summary>
        [ErrorBOEAttribute(Tipo = 12, Orden = 197, Cuadro = "", Condicion = "ToInt([52509]) == ToInt([51409]) + ToInt([51509]) + ToInt([51609]) + ToInt([52409])", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "52509, 51409, 51509, 51609, 52409")]
        public object EvalCode_12_197()
        {
            return ToInt(GetValue("52509")) == ToInt(GetValue("51409")) + ToInt(GetValue("51509")) + ToInt(GetValue("51609")) + ToInt(GetValue("52409"));
        }
    }
}
