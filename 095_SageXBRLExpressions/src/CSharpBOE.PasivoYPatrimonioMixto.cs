/*
 * Holds balance checks for the equity-and-liabilities side and for the income and equity-change
 * tables. Each method reads a fixed set of codes through GetValue, converts each one with ToInt
 * and returns a boxed bool that is true only when the first code equals the sum of the rest. None
 * of these methods calls another method or writes a field, so the order in which they are
 * evaluated does not change any result. Each method carries an ErrorBOE attribute whose Condicion
 * restates the same expression with the codes in square brackets, and whose Codes lists those
 * codes with the total first. Totals checked here reappear as parts of larger totals checked
 * further down, so one wrong subtotal can make several checks return false.
 */
using System.Windows.Forms;
using Microsoft.CSharp;
using Sage.XBRL;

namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        /// <summary>
        /// Condicion, Codes and the return expression must name the same codes in the same roles.
        /// If only one of them is edited, the attribute no longer describes what the method
        /// computes.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 52, Cuadro = "", Condicion = "ToInt([22000]) == ToInt([22100]) + ToInt([22200]) + ToInt([22300]) + ToInt([22400]) + ToInt([22500])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIO DE VALOR EJERCICIO ACTUAL.", Codes = "22000, 22100, 22200, 22300, 22400, 22500")]
        public object EvalCode_12_52 () 
        {

			// Each operand goes through ToInt before the addition, so the sum is of converted
			// values. For example, with 22100..22500 at 100, 50, 0, -20 and 30, the parts add to
			// 160 and the result is true only if 22000 also converts to 160.
			return ToInt(GetValue("22000")) == ToInt(GetValue("22100")) + ToInt(GetValue("22200")) + ToInt(GetValue("22300")) + ToInt(GetValue("22400")) + ToInt(GetValue("22500"));

        }


        /// <summary>
        /// This is the previous-year counterpart of 12_54. Every previous-year code is its
        /// current-year code with a 9 appended (20000 becomes 200009), and every ANTERIOR/ACTUAL
        /// pair in this file follows that pattern.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 53, Cuadro = "", Condicion = "ToInt([200009]) == ToInt([210009]) + ToInt([220009]) + ToInt([230009])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "200009, 210009, 220009, 230009")]
        public object EvalCode_12_53 () 
        {

			// With 210009, 220009 and 230009 at 500, 200 and -50, the parts add to 650, so 200009
			// must convert to 650 for a true result.
			return ToInt(GetValue("200009")) == ToInt(GetValue("210009")) + ToInt(GetValue("220009")) + ToInt(GetValue("230009"));

        }


        /// <summary>
        /// 22000 is checked against its own parts in 12_52, and 20000 is used again as a part of
        /// 30000 in 12_70. A wrong value here can therefore fail all three checks.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 54, Cuadro = "", Condicion = "ToInt([20000]) == ToInt([21000]) + ToInt([22000]) + ToInt([23000])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "20000, 21000, 22000, 23000")]
        public object EvalCode_12_54 () 
        {

			// The comparison uses ==, so a difference of even one unit after ToInt makes the
			// method return false.
			return ToInt(GetValue("20000")) == ToInt(GetValue("21000")) + ToInt(GetValue("22000")) + ToInt(GetValue("23000"));

        }


        /// <summary>
        /// The previous-year version of 12_56 applies the same four-part sum to the codes ending in
        /// 9.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 55, Cuadro = "", Condicion = "ToInt([311009]) == ToInt([311109]) + ToInt([311209]) + ToInt([311309]) + ToInt([311409])", Descripcion = "ERROR CUADRE TOTAL PROVISIONES A LARGO PLAZO EJERCICIO ANTERIOR.", Codes = "311009, 311109, 311209, 311309, 311409")]
        public object EvalCode_12_55 () 
        {

			// 311009 is also one of the seven parts of 310009 in 12_59.
			return ToInt(GetValue("311009")) == ToInt(GetValue("311109")) + ToInt(GetValue("311209")) + ToInt(GetValue("311309")) + ToInt(GetValue("311409"));

        }


        /// <summary>
        /// With 31110..31140 at 10, 0, 5 and 5, the parts add to 20, so 31100 must convert to 20
        /// for a true result.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 56, Cuadro = "", Condicion = "ToInt([31100]) == ToInt([31110]) + ToInt([31120]) + ToInt([31130]) + ToInt([31140])", Descripcion = "ERROR CUADRE TOTAL PROVISIONES A LARGO PLAZO EJERCICIO ACTUAL.", Codes = "31100, 31110, 31120, 31130, 31140")]
        public object EvalCode_12_56 () 
        {

			// 31100 is the first part of 31000 in 12_60.
			return ToInt(GetValue("31100")) == ToInt(GetValue("31110")) + ToInt(GetValue("31120")) + ToInt(GetValue("31130")) + ToInt(GetValue("31140"));

        }


        /// <summary>
        /// This check has five parts. 312009 is reused as a part of 310009 in 12_59.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 57, Cuadro = "", Condicion = "ToInt([312009]) == ToInt([312109]) + ToInt([312209]) + ToInt([312309]) + ToInt([312409]) + ToInt([312509])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A LARGO PLAZO EJERCICIO ANTERIOR.", Codes = "312009, 312109, 312209, 312309, 312409, 312509")]
        public object EvalCode_12_57 () 
        {

			// All six codes are converted separately before the comparison, so the order of the
			// parts does not affect the result.
			return ToInt(GetValue("312009")) == ToInt(GetValue("312109")) + ToInt(GetValue("312209")) + ToInt(GetValue("312309")) + ToInt(GetValue("312409")) + ToInt(GetValue("312509"));

        }


        /// <summary>
        /// The current-year version of 12_57 uses 31210 through 31250 as parts.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 58, Cuadro = "", Condicion = "ToInt([31200]) == ToInt([31210]) + ToInt([31220]) + ToInt([31230]) + ToInt([31240]) + ToInt([31250])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A LARGO PLAZO EJERCICIO ACTUAL.", Codes = "31200, 31210, 31220, 31230, 31240, 31250")]
        public object EvalCode_12_58 () 
        {

			// 31200 is a part of 31000 in 12_60, so both checks depend on this value.
			return ToInt(GetValue("31200")) == ToInt(GetValue("31210")) + ToInt(GetValue("31220")) + ToInt(GetValue("31230")) + ToInt(GetValue("31240")) + ToInt(GetValue("31250"));

        }


        /// <summary>
        /// This check has seven parts, 311009 to 317009. The first two are themselves totals
        /// checked in 12_55 and 12_57.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 59, Cuadro = "", Condicion = "ToInt([310009]) == ToInt([311009]) + ToInt([312009]) + ToInt([313009]) + ToInt([314009]) + ToInt([315009]) + ToInt([316009]) + ToInt([317009])", Descripcion = "ERROR CUADRE TOTAL PASIVO NO CORRIENTE EJERCICIO ANTERIOR.", Codes = "310009, 311009, 312009, 313009, 314009, 315009, 316009, 317009")]
        public object EvalCode_12_59 () 
        {

			// 310009 is a part of 300009 in 12_69.
			return ToInt(GetValue("310009")) == ToInt(GetValue("311009")) + ToInt(GetValue("312009")) + ToInt(GetValue("313009")) + ToInt(GetValue("314009")) + ToInt(GetValue("315009")) + ToInt(GetValue("316009")) + ToInt(GetValue("317009"));

        }


        /// <summary>
        /// For example, with 31100 = 20, 31200 = 300 and 31300..31700 all at 0, the parts add to
        /// 320, so 31000 must be 320 for a true result.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 60, Cuadro = "", Condicion = "ToInt([31000]) == ToInt([31100]) + ToInt([31200]) + ToInt([31300]) + ToInt([31400]) + ToInt([31500]) + ToInt([31600]) + ToInt([31700])", Descripcion = "ERROR CUADRE TOTAL PASIVO NO CORRIENTE EJERCICIO ACTUAL.", Codes = "31000, 31100, 31200, 31300, 31400, 31500, 31600, 31700")]
        public object EvalCode_12_60 () 
        {

			// 31000 becomes one of the three parts of 30000 in 12_70.
			return ToInt(GetValue("31000")) == ToInt(GetValue("31100")) + ToInt(GetValue("31200")) + ToInt(GetValue("31300")) + ToInt(GetValue("31400")) + ToInt(GetValue("31500")) + ToInt(GetValue("31600")) + ToInt(GetValue("31700"));

        }


        /// <summary>
        /// This is a five-part previous-year check. 323009 is reused as a part of 320009 in 12_67.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 61, Cuadro = "", Condicion = "ToInt([323009]) == ToInt([323109]) + ToInt([323209]) + ToInt([323309]) + ToInt([323409]) + ToInt([323509])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A CORTO PLAZO EJERCICIO ANTERIOR.", Codes = "323009, 323109, 323209, 323309, 323409, 323509")]
        public object EvalCode_12_61 () 
        {

			// Each of the six codes is read once through GetValue.
			return ToInt(GetValue("323009")) == ToInt(GetValue("323109")) + ToInt(GetValue("323209")) + ToInt(GetValue("323309")) + ToInt(GetValue("323409")) + ToInt(GetValue("323509"));

        }


        /// <summary>
        /// The current-year version of 12_61 checks 32300 against 32310 through 32350.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 62, Cuadro = "", Condicion = "ToInt([32300]) == ToInt([32310]) + ToInt([32320]) + ToInt([32330]) + ToInt([32340]) + ToInt([32350])", Descripcion = "ERROR CUADRE TOTAL DEUDAS A CORTO PLAZO EJERCICIO ACTUAL.", Codes = "32300, 32310, 32320, 32330, 32340, 32350")]
        public object EvalCode_12_62 () 
        {

			// 32300 feeds 32000 in 12_68.
			return ToInt(GetValue("32300")) == ToInt(GetValue("32310")) + ToInt(GetValue("32320")) + ToInt(GetValue("32330")) + ToInt(GetValue("32340")) + ToInt(GetValue("32350"));

        }


        /// <summary>
        /// This check has seven parts. 325109 is itself a total, checked against two parts in
        /// 12_65.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 63, Cuadro = "", Condicion = "ToInt([325009]) == ToInt([325109]) + ToInt([325209]) + ToInt([325309]) + ToInt([325409]) + ToInt([325509]) + ToInt([325609]) + ToInt([325709])", Descripcion = "ERROR CUADRE TOTAL ACREEDORES COMERCIALES Y OTRAS CUENTAS A PAGAR EJERCICIO ANTERIOR.", Codes = "325009, 325109, 325209, 325309, 325409, 325509, 325609, 325709")]
        public object EvalCode_12_63 () 
        {

			// 325009 is a part of 320009 in 12_67.
			return ToInt(GetValue("325009")) == ToInt(GetValue("325109")) + ToInt(GetValue("325209")) + ToInt(GetValue("325309")) + ToInt(GetValue("325409")) + ToInt(GetValue("325509")) + ToInt(GetValue("325609")) + ToInt(GetValue("325709"));

        }


        /// <summary>
        /// 32510, the first part here, is checked against 32511 and 32512 in 12_66. A mismatch
        /// there usually shows up in this check as well.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 64, Cuadro = "", Condicion = "ToInt([32500]) == ToInt([32510]) + ToInt([32520]) + ToInt([32530]) + ToInt([32540]) + ToInt([32550]) + ToInt([32560]) + ToInt([32570])", Descripcion = "ERROR CUADRE TOTAL ACREEDORES COMERCIALES Y OTRAS CUENTAS A PAGAR EJERCICIO ACTUAL.", Codes = "32500, 32510, 32520, 32530, 32540, 32550, 32560, 32570")]
        public object EvalCode_12_64 () 
        {

			// With 32510..32570 at 40, 0, 10, 0, 5, 0 and 5, the parts add to 60, so 32500 must be
			// 60 for a true result.
			return ToInt(GetValue("32500")) == ToInt(GetValue("32510")) + ToInt(GetValue("32520")) + ToInt(GetValue("32530")) + ToInt(GetValue("32540")) + ToInt(GetValue("32550")) + ToInt(GetValue("32560")) + ToInt(GetValue("32570"));

        }


        /// <summary>
        /// This is a two-part check, and it sits at the lowest level of the 325009 tree.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 65, Cuadro = "", Condicion = "ToInt([325109]) == ToInt([325119]) + ToInt([325129])", Descripcion = "ERROR CUADRE TOTAL PROVEEDORES EJERCICIO ANTERIOR.", Codes = "325109, 325119, 325129")]
        public object EvalCode_12_65 () 
        {

			// If both parts are 0, the result is true only when 325109 also converts to 0.
			return ToInt(GetValue("325109")) == ToInt(GetValue("325119")) + ToInt(GetValue("325129"));

        }


        /// <summary>
        /// This is the current-year form of 12_65, using the five-digit codes.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 66, Cuadro = "", Condicion = "ToInt([32510]) == ToInt([32511]) + ToInt([32512])", Descripcion = "ERROR CUADRE TOTAL PROVEEDORES EJERCICIO ACTUAL.", Codes = "32510, 32511, 32512")]
        public object EvalCode_12_66 () 
        {

			// 32510 feeds 32500 in 12_64.
			return ToInt(GetValue("32510")) == ToInt(GetValue("32511")) + ToInt(GetValue("32512"));

        }


        /// <summary>
        /// This check has seven parts. 323009 and 325009 are checked further down in 12_61 and
        /// 12_63.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 67, Cuadro = "", Condicion = "ToInt([320009]) == ToInt([321009]) + ToInt([322009]) + ToInt([323009]) + ToInt([324009]) + ToInt([325009]) + ToInt([326009]) + ToInt([327009])", Descripcion = "ERROR CUADRE TOTAL PASIVO CORRIENTE EJERCICIO ANTERIOR.", Codes = "320009, 321009, 322009, 323009, 324009, 325009, 326009, 327009")]
        public object EvalCode_12_67 () 
        {

			// 320009 becomes a part of 300009 in 12_69.
			return ToInt(GetValue("320009")) == ToInt(GetValue("321009")) + ToInt(GetValue("322009")) + ToInt(GetValue("323009")) + ToInt(GetValue("324009")) + ToInt(GetValue("325009")) + ToInt(GetValue("326009")) + ToInt(GetValue("327009"));

        }


        /// <summary>
        /// 32300 and 32500 come from 12_62 and 12_64, so all three checks must hold for the
        /// current-year liability figures to agree.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 68, Cuadro = "", Condicion = "ToInt([32000]) == ToInt([32100]) + ToInt([32200]) + ToInt([32300]) + ToInt([32400]) + ToInt([32500]) + ToInt([32600]) + ToInt([32700])", Descripcion = "ERROR CUADRE TOTAL PASIVO CORRIENTE EJERCICIO ACTUAL.", Codes = "32000, 32100, 32200, 32300, 32400, 32500, 32600, 32700")]
        public object EvalCode_12_68 () 
        {

			// With 32100..32700 at 0, 0, 80, 0, 60, 0 and 0, the parts add to 140, so 32000 must
			// be 140 for a true result.
			return ToInt(GetValue("32000")) == ToInt(GetValue("32100")) + ToInt(GetValue("32200")) + ToInt(GetValue("32300")) + ToInt(GetValue("32400")) + ToInt(GetValue("32500")) + ToInt(GetValue("32600")) + ToInt(GetValue("32700"));

        }


        /// <summary>
        /// This is the top of the previous-year tree: it combines the results of 12_53, 12_59 and
        /// 12_67.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 69, Cuadro = "", Condicion = "ToInt([300009]) == ToInt([200009]) + ToInt([310009]) + ToInt([320009])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO Y PASIVO EJERCICIO ANTERIOR.", Codes = "300009, 200009, 310009, 320009")]
        public object EvalCode_12_69 () 
        {

			// For example, with 200009 = 650, 310009 = 320 and 320009 = 140, the sum is 1110, so
			// 300009 must convert to 1110.
			return ToInt(GetValue("300009")) == ToInt(GetValue("200009")) + ToInt(GetValue("310009")) + ToInt(GetValue("320009"));

        }


        /// <summary>
        /// This is the top of the current-year tree: 20000, 31000 and 32000 are the totals checked
        /// in 12_54, 12_60 and 12_68.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 70, Cuadro = "", Condicion = "ToInt([30000]) == ToInt([20000]) + ToInt([31000]) + ToInt([32000])", Descripcion = "ERROR CUADRE TOTAL PATRIMONIO NETO Y PASIVO EJERCICIO ACTUAL.", Codes = "30000, 20000, 31000, 32000")]
        public object EvalCode_12_70 () 
        {

			// This can return false even when every lower check passes, if 30000 itself differs
			// from the sum of the three totals.
			return ToInt(GetValue("30000")) == ToInt(GetValue("20000")) + ToInt(GetValue("31000")) + ToInt(GetValue("32000"));

        }


        /// <summary>
        /// The Orden values jump from 70 to 105, and this check starts a separate group of codes
        /// beginning with 5. It has seven parts, 500109 to 500709.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 105, Cuadro = "", Condicion = "ToInt([592009]) == ToInt([500109]) + ToInt([500209]) + ToInt([500309]) + ToInt([500409]) + ToInt([500509]) + ToInt([500609]) + ToInt([500709])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE EN EL PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "592009, 500109, 500209, 500309, 500409, 500509, 500609, 500709")]
        public object EvalCode_12_105 () 
        {

			// 500109 is itself checked against two parts in 12_107. 592009 is reused as a part of
			// 594009 in 12_113.
			return ToInt(GetValue("592009")) == ToInt(GetValue("500109")) + ToInt(GetValue("500209")) + ToInt(GetValue("500309")) + ToInt(GetValue("500409")) + ToInt(GetValue("500509")) + ToInt(GetValue("500609")) + ToInt(GetValue("500709"));

        }


        /// <summary>
        /// This is the current-year form of 12_105. Its parts step by ten, from 50010 to 50070.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 106, Cuadro = "", Condicion = "ToInt([59200]) == ToInt([50010]) + ToInt([50020]) + ToInt([50030]) + ToInt([50040]) + ToInt([50050]) + ToInt([50060]) + ToInt([50070])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE EN EL PATRIMONIO NETO EJERCICIO ACTUAL.", Codes = "59200, 50010, 50020, 50030, 50040, 50050, 50060, 50070")]
        public object EvalCode_12_106 () 
        {

			// With 50010..50070 at 30, 0, 0, -10, 0, 5 and 0, the parts add to 25, so 59200 must
			// convert to 25 for a true result.
			return ToInt(GetValue("59200")) == ToInt(GetValue("50010")) + ToInt(GetValue("50020")) + ToInt(GetValue("50030")) + ToInt(GetValue("50040")) + ToInt(GetValue("50050")) + ToInt(GetValue("50060")) + ToInt(GetValue("50070"));

        }


        /// <summary>
        /// This is a two-part check. Its total, 500109, is the first part in 12_105.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 107, Cuadro = "", Condicion = "ToInt([500109]) == ToInt([500119]) + ToInt([500129])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE AL P.NETO POR VALORACIÓN DE INSTRUM. FINANCIEROS EJERCICIO ANTERIOR.", Codes = "500109, 500119, 500129")]
        public object EvalCode_12_107 () 
        {

			// The total and both parts go through ToInt in the same way, so a value that converts
			// on one side converts equally on the other.
			return ToInt(GetValue("500109")) == ToInt(GetValue("500119")) + ToInt(GetValue("500129"));

        }


        /// <summary>
        /// 50010 is the first part of 59200 in 12_106.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 108, Cuadro = "", Condicion = "ToInt([50010]) == ToInt([50011]) + ToInt([50012])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS IMPUTADOS DIRECTAMENTE AL P.NETO POR VALORACIÓN DE INSTRUM. FINANCIEROS EJERCICIO ACTUAL.", Codes = "50010, 50011, 50012")]
        public object EvalCode_12_108 () 
        {

			// For example, with 50011 = 40 and 50012 = -10, the result is true only if 50010 is
			// 30.
			return ToInt(GetValue("50010")) == ToInt(GetValue("50011")) + ToInt(GetValue("50012"));

        }


        /// <summary>
        /// This check has six parts, 500809 to 501309. 593009 feeds 594009 in 12_113.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 109, Cuadro = "", Condicion = "ToInt([593009]) == ToInt([500809]) + ToInt([500909]) + ToInt([501009]) + ToInt([501109]) + ToInt([501209]) + ToInt([501309])", Descripcion = "ERROR CUADRE TOTAL TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS EJERCICIO ANTERIOR.", Codes = "593009, 500809, 500909, 501009, 501109, 501209, 501309")]
        public object EvalCode_12_109 () 
        {

			// 500809 is itself the total in 12_111.
			return ToInt(GetValue("593009")) == ToInt(GetValue("500809")) + ToInt(GetValue("500909")) + ToInt(GetValue("501009")) + ToInt(GetValue("501109")) + ToInt(GetValue("501209")) + ToInt(GetValue("501309"));

        }


        /// <summary>
        /// This is the current-year form of 12_109. Its parts run from 50080 to 50130.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 110, Cuadro = "", Condicion = "ToInt([59300]) == ToInt([50080]) + ToInt([50090]) + ToInt([50100]) + ToInt([50110]) + ToInt([50120]) + ToInt([50130])", Descripcion = "ERROR CUADRE TOTAL TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS EJERCICIO ACTUAL.", Codes = "59300, 50080, 50090, 50100, 50110, 50120, 50130")]
        public object EvalCode_12_110 () 
        {

			// 59300 becomes a part of 59400 in 12_114.
			return ToInt(GetValue("59300")) == ToInt(GetValue("50080")) + ToInt(GetValue("50090")) + ToInt(GetValue("50100")) + ToInt(GetValue("50110")) + ToInt(GetValue("50120")) + ToInt(GetValue("50130"));

        }


        /// <summary>
        /// This is a two-part previous-year check. Its total, 500809, is the first part in 12_109.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 111, Cuadro = "", Condicion = "ToInt([500809]) == ToInt([500819]) + ToInt([500829])", Descripcion = "ERROR CUADRE TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS POR VALORACIÓN DE INSTRUM. FINANCIEROS EJERCICIO ANTERIOR.", Codes = "500809, 500819, 500829")]
        public object EvalCode_12_111 () 
        {

			// With 500819 = 12 and 500829 = 3, 500809 must convert to 15 for a true result.
			return ToInt(GetValue("500809")) == ToInt(GetValue("500819")) + ToInt(GetValue("500829"));

        }


        /// <summary>
        /// The codes here follow the five-digit current-year pattern. 50080 is the first part of
        /// 59300 in 12_110.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 112, Cuadro = "", Condicion = "ToInt([50080]) == ToInt([50081]) + ToInt([50082])", Descripcion = "ERROR CUADRE TRANSFERENCIAS A LA CUENTA DE PÉRDIDAS Y GANANCIAS POR VALORACIÓN DE INSTRUM. FINANCIEROS EJERCICIO ANTERIOR.", Codes = "50080, 50081, 50082")]
        public object EvalCode_12_112 () 
        {

			// The result is true only when 50080 equals 50081 + 50082 after each is converted.
			return ToInt(GetValue("50080")) == ToInt(GetValue("50081")) + ToInt(GetValue("50082"));

        }


        /// <summary>
        /// This is a three-part previous-year total. Its second and third parts are checked in
        /// 12_105 and 12_109.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 113, Cuadro = "", Condicion = "ToInt([594009]) == ToInt([591009]) + ToInt([592009]) + ToInt([593009])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ANTERIOR.", Codes = "594009, 591009, 592009, 593009")]
        public object EvalCode_12_113 () 
        {

			// For example, with 591009 = 100, 592009 = 25 and 593009 = -15, 594009 must be 110.
			return ToInt(GetValue("594009")) == ToInt(GetValue("591009")) + ToInt(GetValue("592009")) + ToInt(GetValue("593009"));

        }


        /// <summary>
        /// This is the current-year form of 12_113. 59200 and 59300 come from 12_106 and 12_110.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 114, Cuadro = "", Condicion = "ToInt([59400]) == ToInt([59100]) + ToInt([59200]) + ToInt([59300])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ACTUAL.", Codes = "59400, 59100, 59200, 59300")]
        public object EvalCode_12_114 () 
        {

			// 59100 is not checked against any parts among these methods; here it only adds to the
			// total.
			return ToInt(GetValue("59400")) == ToInt(GetValue("59100")) + ToInt(GetValue("59200")) + ToInt(GetValue("59300"));

        }


        /// <summary>
        /// From here through 12_122, each check has twelve parts. The codes share a three-digit
        /// prefix, the next two digits run from 01 to 12 as the parts and 13 as the total, and
        /// every code ends in 9.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 115, Cuadro = "", Condicion = "ToInt([511139]) == ToInt([511019]) + ToInt([511029]) + ToInt([511039]) + ToInt([511049]) + ToInt([511059]) + ToInt([511069]) + ToInt([511079]) + ToInt([511089]) + ToInt([511099]) + ToInt([511109]) + ToInt([511119]) + ToInt([511129])", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO N-2.", Codes = "511139, 511019, 511029, 511039, 511049, 511059, 511069, 511079, 511089, 511099, 511109, 511119, 511129")]
        public object EvalCode_12_115 () 
        {

			// With all twelve parts at 0 except 511019 = 1000 and 511129 = -200, 511139 must
			// convert to 800.
			return ToInt(GetValue("511139")) == ToInt(GetValue("511019")) + ToInt(GetValue("511029")) + ToInt(GetValue("511039")) + ToInt(GetValue("511049")) + ToInt(GetValue("511059")) + ToInt(GetValue("511069")) + ToInt(GetValue("511079")) + ToInt(GetValue("511089")) + ToInt(GetValue("511099")) + ToInt(GetValue("511109")) + ToInt(GetValue("511119")) + ToInt(GetValue("511129"));

        }


        /// <summary>
        /// This uses the same twelve-part layout as 12_115, with the prefix 512.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 116, Cuadro = "", Condicion = "ToInt([512139]) == ToInt([512019]) + ToInt([512029]) + ToInt([512039]) + ToInt([512049]) + ToInt([512059]) + ToInt([512069]) + ToInt([512079]) + ToInt([512089]) + ToInt([512099]) + ToInt([512109]) + ToInt([512119]) + ToInt([512129])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR CAMBIOS DE CRITERIO DEL EJERCICIO N-2 Y ANTERIORES.", Codes = "512139, 512019, 512029, 512039, 512049, 512059, 512069, 512079, 512089, 512099, 512109, 512119, 512129")]
        public object EvalCode_12_116 () 
        {

			// Adding twelve converted values leaves more room for a single misentered part to make
			// the check false.
			return ToInt(GetValue("512139")) == ToInt(GetValue("512019")) + ToInt(GetValue("512029")) + ToInt(GetValue("512039")) + ToInt(GetValue("512049")) + ToInt(GetValue("512059")) + ToInt(GetValue("512069")) + ToInt(GetValue("512079")) + ToInt(GetValue("512089")) + ToInt(GetValue("512099")) + ToInt(GetValue("512109")) + ToInt(GetValue("512119")) + ToInt(GetValue("512129"));

        }


        /// <summary>
        /// This uses the same twelve-part layout, with the prefix 513.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 117, Cuadro = "", Condicion = "ToInt([513139]) == ToInt([513019]) + ToInt([513029]) + ToInt([513039]) + ToInt([513049]) + ToInt([513059]) + ToInt([513069]) + ToInt([513079]) + ToInt([513089]) + ToInt([513099]) + ToInt([513109]) + ToInt([513119]) + ToInt([513129])", Descripcion = "ERROR CUADRE TOTAL AJUSTES POR ERRORES DEL EJERCICIO N-2 Y ANTERIORES.", Codes = "513139, 513019, 513029, 513039, 513049, 513059, 513069, 513079, 513089, 513099, 513109, 513119, 513129")]
        public object EvalCode_12_117 () 
        {

			// True only when 513139 equals the sum of 513019 through 513129 in steps of ten.
			return ToInt(GetValue("513139")) == ToInt(GetValue("513019")) + ToInt(GetValue("513029")) + ToInt(GetValue("513039")) + ToInt(GetValue("513049")) + ToInt(GetValue("513059")) + ToInt(GetValue("513069")) + ToInt(GetValue("513079")) + ToInt(GetValue("513089")) + ToInt(GetValue("513099")) + ToInt(GetValue("513109")) + ToInt(GetValue("513119")) + ToInt(GetValue("513129"));

        }


        /// <summary>
        /// This uses the same twelve-part layout, with the prefix 514.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 118, Cuadro = "", Condicion = "ToInt([514139]) == ToInt([514019]) + ToInt([514029]) + ToInt([514039]) + ToInt([514049]) + ToInt([514059]) + ToInt([514069]) + ToInt([514079]) + ToInt([514089]) + ToInt([514099]) + ToInt([514109]) + ToInt([514119]) + ToInt([514129])", Descripcion = "ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ANTERIOR.", Codes = "514139, 514019, 514029, 514039, 514049, 514059, 514069, 514079, 514089, 514099, 514109, 514119, 514129")]
        public object EvalCode_12_118 () 
        {

			// No check among these methods links 514139 to the totals of 12_115 through 12_117;
			// each row is checked only across its own parts.
			return ToInt(GetValue("514139")) == ToInt(GetValue("514019")) + ToInt(GetValue("514029")) + ToInt(GetValue("514039")) + ToInt(GetValue("514049")) + ToInt(GetValue("514059")) + ToInt(GetValue("514069")) + ToInt(GetValue("514079")) + ToInt(GetValue("514089")) + ToInt(GetValue("514099")) + ToInt(GetValue("514109")) + ToInt(GetValue("514119")) + ToInt(GetValue("514129"));

        }


        /// <summary>
        /// This uses the same twelve-part layout, with the prefix 515.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 119, Cuadro = "", Condicion = "ToInt([515139]) == ToInt([515019]) + ToInt([515029]) + ToInt([515039]) + ToInt([515049]) + ToInt([515059]) + ToInt([515069]) + ToInt([515079]) + ToInt([515089]) + ToInt([515099]) + ToInt([515109]) + ToInt([515119]) + ToInt([515129])", Descripcion = "ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ANTERIOR.", Codes = "515139, 515019, 515029, 515039, 515049, 515059, 515069, 515079, 515089, 515099, 515109, 515119, 515129")]
        public object EvalCode_12_119 () 
        {

			// For example, with 515019 = 50, 515049 = 25 and the other parts at 0, 515139 must
			// convert to 75.
			return ToInt(GetValue("515139")) == ToInt(GetValue("515019")) + ToInt(GetValue("515029")) + ToInt(GetValue("515039")) + ToInt(GetValue("515049")) + ToInt(GetValue("515059")) + ToInt(GetValue("515069")) + ToInt(GetValue("515079")) + ToInt(GetValue("515089")) + ToInt(GetValue("515099")) + ToInt(GetValue("515109")) + ToInt(GetValue("515119")) + ToInt(GetValue("515129"));

        }


        /// <summary>
        /// This uses the same twelve-part layout, with the prefix 516.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 120, Cuadro = "", Condicion = "ToInt([516139]) == ToInt([516019]) + ToInt([516029]) + ToInt([516039]) + ToInt([516049]) + ToInt([516059]) + ToInt([516069]) + ToInt([516079]) + ToInt([516089]) + ToInt([516099]) + ToInt([516109]) + ToInt([516119]) + ToInt([516129])", Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes = "516139, 516019, 516029, 516039, 516049, 516059, 516069, 516079, 516089, 516099, 516109, 516119, 516129")]
        public object EvalCode_12_120 () 
        {

			// As with the other twelve-part rows, the result depends only on values converted
			// through ToInt, and nothing is written back.
			return ToInt(GetValue("516139")) == ToInt(GetValue("516019")) + ToInt(GetValue("516029")) + ToInt(GetValue("516039")) + ToInt(GetValue("516049")) + ToInt(GetValue("516059")) + ToInt(GetValue("516069")) + ToInt(GetValue("516079")) + ToInt(GetValue("516089")) + ToInt(GetValue("516099")) + ToInt(GetValue("516109")) + ToInt(GetValue("516119")) + ToInt(GetValue("516129"));

        }


        /// <summary>
        /// This uses the same twelve-part layout, with the prefix 517.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 121, Cuadro = "", Condicion = "ToInt([517139]) == ToInt([517019]) + ToInt([517029]) + ToInt([517039]) + ToInt([517049]) + ToInt([517059]) + ToInt([517069]) + ToInt([517079]) + ToInt([517089]) + ToInt([517099]) + ToInt([517109]) + ToInt([517119]) + ToInt([517129])", Descripcion = "ERROR CUADRE TOTAL AUMENTOS DE CAPITAL EJERCICIO ANTERIOR.", Codes = "517139, 517019, 517029, 517039, 517049, 517059, 517069, 517079, 517089, 517099, 517109, 517119, 517129")]
        public object EvalCode_12_121 () 
        {

			// True only when 517139 equals the converted sum of its twelve parts.
			return ToInt(GetValue("517139")) == ToInt(GetValue("517019")) + ToInt(GetValue("517029")) + ToInt(GetValue("517039")) + ToInt(GetValue("517049")) + ToInt(GetValue("517059")) + ToInt(GetValue("517069")) + ToInt(GetValue("517079")) + ToInt(GetValue("517089")) + ToInt(GetValue("517099")) + ToInt(GetValue("517109")) + ToInt(GetValue("517119")) + ToInt(GetValue("517129"));

        }


        /// <summary>
        /// This uses the same twelve-part layout, with the prefix 518. It is the last of the row
        /// checks in this group.
        /// </summary>
        [ErrorBOE(Tipo = 12, Orden = 122, Cuadro = "", Condicion = "ToInt([518139]) == ToInt([518019]) + ToInt([518029]) + ToInt([518039]) + ToInt([518049]) + ToInt([518059]) + ToInt([518069]) + ToInt([518079]) + ToInt([518089]) + ToInt([518099]) + ToInt([518109]) + ToInt([518119]) + ToInt([518129])", Descripcion = "ERROR CUADRE TOTAL EJERCICIO ANTERIOR REDUCCIONES DE CAPITAL.", Codes = "518139, 518019, 518029, 518039, 518049, 518059, 518069, 518079, 518089, 518099, 518109, 518119, 518129")]
        public object EvalCode_12_122 () 
        {

			// Each of the thirteen codes is read and converted once, and the boxed comparison is
			// the only result.
			return ToInt(GetValue("518139")) == ToInt(GetValue("518019")) + ToInt(GetValue("518029")) + ToInt(GetValue("518039")) + ToInt(GetValue("518049")) + ToInt(GetValue("518059")) + ToInt(GetValue("518069")) + ToInt(GetValue("518079")) + ToInt(GetValue("518089")) + ToInt(GetValue("518099")) + ToInt(GetValue("518109")) + ToInt(GetValue("518119")) + ToInt(GetValue("518129"));

        }


    }
}
