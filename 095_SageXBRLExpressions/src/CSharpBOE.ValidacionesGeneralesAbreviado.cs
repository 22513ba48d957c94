/*
 * Validation rules for a filing's data, with one public method per rule. Each method returns a
 * boolean boxed as object, which is true when the rule's condition holds. Every method reads
 * fields by numeric code strings through GetValue, converts them with ToInt, ToDate, ToBoolean or
 * Substring as needed, and combines the results with plain C# operators; no method calls another.
 * Each method carries an ErrorBOE attribute: its Tipo and Orden repeat the two numbers in the
 * method name, Condicion restates the body as an expression string, Descripcion gives the message
 * text, and Codes lists the field codes the condition uses. Conditional rules return true from
 * their else branch, so a rule whose trigger is absent passes.
 */
using Sage.XBRL;
using System;

namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE: Sage.XBRL.Expressions.ICSharpBOE {
        
        /// <summary>
        /// Passes when the total 515139 equals the sum of its twelve component fields, 515019
        /// through 515129 in steps of ten, each taken through ToInt. Example: components of 100,
        /// 40, -15 and nine zeros sum to 125, so 515139 must convert to 125. The comparison is
        /// exact equality, so a difference of one unit fails. Codes ending in 9 here belong to the
        /// year the Descripcion calls the prior one.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=1, Orden=283, Cuadro="", Condicion="ToInt([515139]) == (ToInt([515019]) + ToInt([515029]) + ToInt([515039]) + ToInt([515049]) + ToInt([515059]) + ToInt([515069]) + ToInt([515079]) + ToInt([515089]) + ToInt([515099]) + ToInt([515109]) + ToInt([515119]) + ToInt([515129]))", Descripcion="ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ANTERIOR.", Codes="515139, 515019, 515029, 515039, 515049, 515059, 515069, 515079, 515089, 515099, 515109, 515119, 515129")]        
        public object EvalCode_1_283 () { 
			return ((this.ToInt(this.GetValue("515139")) == (this.ToInt(this.GetValue("515019")) + this.ToInt(this.GetValue("515029")) + this.ToInt(this.GetValue("515039")) + this.ToInt(this.GetValue("515049")) + this.ToInt(this.GetValue("515059")) + this.ToInt(this.GetValue("515069")) + this.ToInt(this.GetValue("515079")) + this.ToInt(this.GetValue("515089")) + this.ToInt(this.GetValue("515099")) + this.ToInt(this.GetValue("515109")) + this.ToInt(this.GetValue("515119")) + this.ToInt(this.GetValue("515129")))));
        }
        
        /// <summary>
        /// Same twelve-term balance on the five-digit codes 51501 to 51512 with total 51513.
        /// Dropping the trailing 9 from a code gives the current-year counterpart, and the same
        /// pairing recurs below (406009 and 40600, 100009 and 10000, 217009 and 21700), so keep
        /// both members of a pair in step when editing.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=1, Orden=284, Cuadro="", Condicion="ToInt([51513]) == (ToInt([51501]) + ToInt([51502]) + ToInt([51503]) + ToInt([51504]) + ToInt([51505]) + ToInt([51506]) + ToInt([51507]) + ToInt([51508]) + ToInt([51509]) + ToInt([51510]) + ToInt([51511]) + ToInt([51512]))", Descripcion="ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EJERCICIO ACTUAL.", Codes="51513, 51501, 51502, 51503, 51504, 51505, 51506, 51507, 51508, 51509, 51510, 51511, 51512")]        
        public object EvalCode_1_284 () { 
			return ((this.ToInt(this.GetValue("51513")) == (this.ToInt(this.GetValue("51501")) + this.ToInt(this.GetValue("51502")) + this.ToInt(this.GetValue("51503")) + this.ToInt(this.GetValue("51504")) + this.ToInt(this.GetValue("51505")) + this.ToInt(this.GetValue("51506")) + this.ToInt(this.GetValue("51507")) + this.ToInt(this.GetValue("51508")) + this.ToInt(this.GetValue("51509")) + this.ToInt(this.GetValue("51510")) + this.ToInt(this.GetValue("51511")) + this.ToInt(this.GetValue("51512")))));
        }
        
        /// <summary>
        /// Seven-term balance where the parts step by 100, from 51701 to 52301. Example: parts 10,
        /// 0, 5, 0, 0, 0 and -3 add to 12, so 51601 must convert to 12.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=1, Orden=285, Cuadro="", Condicion="ToInt([51601]) == (ToInt([51701]) + ToInt([51801]) + ToInt([51901]) + ToInt([52001]) + ToInt([52101]) + ToInt([52201]) + ToInt([52301]))", Descripcion="ERROR CUADRE SALDO OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes="51601, 51701, 51801, 51901, 52001, 52101, 52201, 52301")]        
        public object EvalCode_1_285 () { 
			return ((this.ToInt(this.GetValue("51601")) == (this.ToInt(this.GetValue("51701")) + this.ToInt(this.GetValue("51801")) + this.ToInt(this.GetValue("51901")) + this.ToInt(this.GetValue("52001")) + this.ToInt(this.GetValue("52101")) + this.ToInt(this.GetValue("52201")) + this.ToInt(this.GetValue("52301")))));
        }
        
        /// <summary>
        /// Three-part total: 94603 must equal 94600 + 94601 + 94602 after ToInt.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=1, Orden=286, Cuadro="", Condicion="ToInt([94603]) == (ToInt([94600]) + ToInt([94601]) + ToInt([94602]))", Descripcion="ERROR CUADRE IMPORTE BRUTO AL CIERRE DEL EJERCICIO DERECHOS EMISIÓN GASES EFECTO INVERNADERO.", Codes="94603, 94600, 94601, 94602")]        
        public object EvalCode_1_286 () { 
			return ((this.ToInt(this.GetValue("94603")) == (this.ToInt(this.GetValue("94600")) + this.ToInt(this.GetValue("94601")) + this.ToInt(this.GetValue("94602")))));
        }
        
        /// <summary>
        /// Same shape: the total is 94607 and its parts are 94604, 94605 and 94606.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=1, Orden=287, Cuadro="", Condicion="ToInt([94607]) == (ToInt([94604]) + ToInt([94605]) + ToInt([94606]))", Descripcion="ERROR CUADRE CORRECCIONES DE VALOR POR DETERIORO AL CIERRE DEL EJERCICIO DERECHOS EMISIÓN GASES EFECTO INVERNADERO.", Codes="94607, 94604, 94605, 94606")]        
        public object EvalCode_1_287 () { 
			return ((this.ToInt(this.GetValue("94607")) == (this.ToInt(this.GetValue("94604")) + this.ToInt(this.GetValue("94605")) + this.ToInt(this.GetValue("94606")))));
        }
        
        /// <summary>
        /// Here the total is 94608 and its parts are 94610 to 94612, so the total's code is not
        /// simply the one after its parts as in the two rules above; keep the pairing as written.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=1, Orden=288, Cuadro="", Condicion="ToInt([94608]) == (ToInt([94610]) + ToInt([94611]) + ToInt([94612]))", Descripcion="ERROR CUADRE GASTOS DEL EJERCICIO EMISIÓN GASES EFECTO INVERNADERO.", Codes="94608, 94610, 94611, 94612")]        
        public object EvalCode_1_288 () { 
			return ((this.ToInt(this.GetValue("94608")) == (this.ToInt(this.GetValue("94610")) + this.ToInt(this.GetValue("94611")) + this.ToInt(this.GetValue("94612")))));
        }
        
        /// <summary>
        /// First rule of Tipo 2. It passes only when the value read for the field differs from the
        /// empty string, and the same test repeats in the presence rules below.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1, Cuadro="", Condicion="[01010] != \"\"", Descripcion="RELLENAR NIF.", Codes="01010")]        
        public object EvalCode_2_1 () { 
			return (this.GetValue("01010") != "");
        }
        
        /// <summary>
        /// Accepts exactly three combinations of flags 01011 and 01012 with the text field 01013.
        /// The first is 01011 at 1, 01012 at 0 and no text; the second is 01012 at 1, 01011 at 0
        /// and no text; the third is text present with both flags at 0. Any other mix fails, for
        /// example both flags at 1, or one flag at 1 with text in 01013.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=2, Cuadro="", Condicion="((ToInt([01011]) == 1) && (ToInt([01012]) == 0) && ([01013] == \"\"))       || ((ToInt([01012]) == 1) && (ToInt([01011]) == 0) && ([01013] == \"\"))       || (([01013] != \"\") && (ToInt([01011]) == 0) && (ToInt([01012]) == 0))", Descripcion="COMPROBAR LA DESCRIPCIÓN DE LA FORMA JURÍDICA DE LA SOCIEDAD.", Codes="01011, 01012, 01013")]        
        public object EvalCode_2_2 () { 
			return ((this.ToInt(this.GetValue("01011")) == 1) && (this.ToInt(this.GetValue("01012")) == 0) && (this.GetValue("01013") == "")) || ((this.ToInt(this.GetValue("01012")) == 1) && (this.ToInt(this.GetValue("01011")) == 0) && (this.GetValue("01013") == "")) || ((this.GetValue("01013") != "") && (this.ToInt(this.GetValue("01011")) == 0) && (this.ToInt(this.GetValue("01012")) == 0));
        }
        
        /// <summary>
        /// Presence check on 01020, with the same non-empty test as 2_1.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=3, Cuadro="", Condicion="[01020] != \"\"", Descripcion="RELLENAR DENOMINACIÓN SOCIAL.", Codes="01020")]        
        public object EvalCode_2_3 () { 
			return (this.GetValue("01020") != "");
        }
        
        /// <summary>
        /// Presence check on 01022.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=4, Cuadro="", Condicion="[01022] != \"\"", Descripcion="RELLENAR DOMICILIO SOCIAL.", Codes="01022")]        
        public object EvalCode_2_4 () { 
			return (this.GetValue("01022") != "");
        }
        
        /// <summary>
        /// Presence check on 01023.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=5, Cuadro="", Condicion="[01023] != \"\"", Descripcion="RELLENAR MUNICIPIO.", Codes="01023")]        
        public object EvalCode_2_5 () { 
			return (this.GetValue("01023") != "");
        }
        
        /// <summary>
        /// Presence check on 01025, which rule 2_34 also compares against the postal code prefix.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=6, Cuadro="", Condicion="[01025] != \"\"", Descripcion="RELLENAR PROVINCIA.", Codes="01025")]        
        public object EvalCode_2_6 () { 
			return (this.GetValue("01025") != "");
        }
        
        /// <summary>
        /// Dependent presence check: once 01041 holds any value, 01040 must hold one too. When
        /// 01041 is empty the rule passes without reading 01040.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=7, Cuadro="", Condicion="if ([01041] != \"\") { return ([01040] != \"\"); } else { return true; }", Descripcion="RELLENAR NIF SOCIEDAD DOMINANTE DIRECTA.", Codes="01041, 01040")]        
        public object EvalCode_2_7 () { 
			if (this.GetValue("01041") != "")
				{
				return (this.GetValue("01040") != "");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Same dependency between 01061 and 01060.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=8, Cuadro="", Condicion="if ([01061] != \"\") { return ([01060] != \"\"); } else { return true; }", Descripcion="RELLENAR NIF SOCIEDAD DOMINANTE ÚLTIMA DEL GRUPO.", Codes="01061, 01060")]        
        public object EvalCode_2_8 () { 
			if (this.GetValue("01061") != "")
				{
				return (this.GetValue("01060") != "");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Presence check on 02009.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=9, Cuadro="", Condicion="[02009] != \"\"", Descripcion="RELLENAR ACTIVIDAD PRINCIPAL.", Codes="02009")]        
        public object EvalCode_2_9 () { 
			return (this.GetValue("02009") != "");
        }
        
        /// <summary>
        /// Only tests that 01101 is non-empty; ordering against the start date is handled by 2_11.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=10, Cuadro="", Condicion="[01101] != \"\"", Descripcion="COMPROBAR FECHA DE CIERRE.", Codes="01101")]        
        public object EvalCode_2_10 () { 
			return (this.GetValue("01101") != "");
        }
        
        /// <summary>
        /// Compares the two dates only when both fields are non-empty, so neither is handed to
        /// ToDate while empty. The comparison is strict: a start one day before the close passes,
        /// while equal start and close dates fail.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=11, Cuadro="", Condicion="if ([01102] != \"\" && [01101] != \"\") { return (ToDate([01102]) < ToDate([01101])); } else { return true; }", Descripcion="FECHA DE INICIO DEL EJERCICIO ACTUAL SUPERIOR A LA FECHA DE CIERRE.", Codes="01102, 01101")]        
        public object EvalCode_2_11 () { 
			if ((this.GetValue("01102") != "") && (this.GetValue("01101") != ""))
				{
				return (this.ToDate(this.GetValue("01102")) < this.ToDate(this.GetValue("01101")));
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Same ordering rule for the start field 011029 and the close field 011019. Rules 2_22,
        /// 2_24, 2_30 and 2_31 also read these to decide whether prior-year figures belong in the
        /// filing.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=12, Cuadro="", Condicion="if ([011029] != \"\" && [011019] != \"\") { return (ToDate([011029]) < ToDate([011019])); } else { return true; }", Descripcion="FECHA DE INICIO DEL EJERCICIO ANTERIOR SUPERIOR A LA FECHA DE CIERRE.", Codes="011029, 011019")]        
        public object EvalCode_2_12 () { 
			if ((this.GetValue("011029") != "") && (this.GetValue("011019") != ""))
				{
				return (this.ToDate(this.GetValue("011029")) < this.ToDate(this.GetValue("011019")));
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Compares against null rather than the empty string, and passes as soon as any one of the
        /// three fields is non-null. It fails only when all three are null.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=13, Cuadro="", Condicion="([09001] != null) || ([09002] != null) || ([09003] != null)", Descripcion="INDICAR UNIDADES.", Codes="09001, 09002, 09003")]        
        public object EvalCode_2_13 () { 
			return ((this.GetValue("09001") != null) || (this.GetValue("09002") != null) || (this.GetValue("09003") != null));
        }
        
        /// <summary>
        /// Applies only when 406009 is nonzero in either sign, through Math.Abs; then 040019 +
        /// 040029 must be positive. Rule 2_17 covers the zero case, so together they require the
        /// sum to be positive when the expense field is nonzero and exactly zero when it is zero.
        /// Example: an expense of -5000 with counts 0 and 0 fails here.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=15, Cuadro="", Condicion="if (Math.Abs(ToInt([406009])) > 0) { return (ToInt([040019]) + ToInt([040029]) > 0); } else { return true; }", Descripcion="PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes="406009, 040019, 040029")]        
        public object EvalCode_2_15 () { 
			if ((Math.Abs(this.ToInt(this.GetValue("406009"))) > 0))
				{
				return ((this.ToInt(this.GetValue("040019")) + this.ToInt(this.GetValue("040029"))) > 0);
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Current-year twin of 2_15, on 40600, 04001 and 04002.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=16, Cuadro="", Condicion="if (Math.Abs(ToInt([40600])) > 0) { return (ToInt([04001]) + ToInt([04002]) > 0); } else { return true; }", Descripcion="PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes="40600, 04001, 04002")]        
        public object EvalCode_2_16 () { 
			if ((Math.Abs(this.ToInt(this.GetValue("40600"))) > 0))
				{
				return ((this.ToInt(this.GetValue("04001")) + this.ToInt(this.GetValue("04002"))) > 0);
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Complement of 2_15: when 406009 converts to zero, the two counts must add to exactly
        /// zero. Counts of 2 and -2 pass by that arithmetic, while 1 and 0 fail.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=17, Cuadro="", Condicion="if (ToInt([406009]) == 0) { return (ToInt([040019]) + ToInt([040029]) == 0); } else { return true; }", Descripcion="PERSONAL EJERCICIO ANTERIOR: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes="406009, 040019, 040029")]        
        public object EvalCode_2_17 () { 
			if ((this.ToInt(this.GetValue("406009")) == 0))
				{
				return ((this.ToInt(this.GetValue("040019")) + this.ToInt(this.GetValue("040029"))) == 0);
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Current-year twin of 2_17.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=18, Cuadro="", Condicion="if (ToInt([40600]) == 0) { return (ToInt([04001]) + ToInt([04002]) == 0); } else { return true; }", Descripcion="PERSONAL EJERCICIO ACTUAL: DISCREPANCIA ENTRE LOS GASTOS Y LAS CIFRAS DE PERSONAL.", Codes="40600, 04001, 04002")]        
        public object EvalCode_2_18 () { 
			if ((this.ToInt(this.GetValue("40600")) == 0))
				{
				return ((this.ToInt(this.GetValue("04001")) + this.ToInt(this.GetValue("04002"))) == 0);
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Prior-year totals 100009 and 300009, which the Descripcion names as assets and
        /// liabilities, must be equal after ToInt.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=19, Cuadro="", Condicion="ToInt([100009]) == ToInt([300009])", Descripcion="ACTIVO NO IGUAL A PASIVO EJERCICIO ANTERIOR.", Codes="100009, 300009")]        
        public object EvalCode_2_19 () { 
			return (this.ToInt(this.GetValue("100009")) == this.ToInt(this.GetValue("300009")));
        }
        
        /// <summary>
        /// Current-year version of 2_19, on 10000 and 30000.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=20, Cuadro="", Condicion="ToInt([10000]) == ToInt([30000])", Descripcion="ACTIVO NO IGUAL A PASIVO EJERCICIO ACTUAL.", Codes="10000, 30000")]        
        public object EvalCode_2_20 () { 
			return (this.ToInt(this.GetValue("10000")) == this.ToInt(this.GetValue("30000")));
        }
        
        /// <summary>
        /// Only checks that 10000 is non-empty, so any non-empty text passes here, including a
        /// zero.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=21, Cuadro="", Condicion="[10000] != \"\"", Descripcion="ACTIVO EJERCICIO ACTUAL SIN CUMPLIMENTAR.", Codes="10000")]        
        public object EvalCode_2_21 () { 
			return (this.GetValue("10000") != "");
        }
        
        /// <summary>
        /// Ties the presence of 100009 to the prior start date 011029 in both directions. If 100009
        /// has a value the date must have one, and if 100009 is empty the date must be empty too.
        /// Filling the date while leaving 100009 empty therefore fails.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=22, Cuadro="", Condicion="if ([100009] != \"\") { return [011029] != \"\"; } else { return [011029] == \"\"; }", Descripcion="ACTIVO EJERCICIO ANTERIOR SIN CUMPLIMENTAR.", Codes="100009, 011029")]        
        public object EvalCode_2_22 () { 
			if ((this.GetValue("100009") != ""))
				{
				return (this.GetValue("011029") != "");
			}
			else
				{
				return (this.GetValue("011029") == "");
			}
        }
        
        /// <summary>
        /// Presence check on the current total 30000.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=23, Cuadro="", Condicion="[30000] != \"\"", Descripcion="PASIVO EJERCICIO ACTUAL SIN CUMPLIMENTAR.", Codes="30000")]        
        public object EvalCode_2_23 () { 
			return (this.GetValue("30000") != "");
        }
        
        /// <summary>
        /// Same two-way tie between 300009 and the prior start date 011029.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=24, Cuadro="", Condicion="if ([300009] != \"\") { return [011029] != \"\"; } else { return [011029] == \"\"; }", Descripcion="PASIVO EJERCICIO ANTERIOR SIN CUMPLIMENTAR.", Codes="300009, 011029")]        
        public object EvalCode_2_24 () { 
			if ((this.GetValue("300009") != ""))
				{
				return (this.GetValue("011029") != "");
			}
			else
				{
				return (this.GetValue("011029") == "");
			}
        }
        
        /// <summary>
        /// Prior-year result 217009 must equal 495009 after ToInt. Per the Descripcion, one is the
        /// profit-and-loss result and the other the balance sheet figure.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=25, Cuadro="", Condicion="ToInt([217009]) == ToInt([495009])", Descripcion="EL RESULTADO DEL EJERCICIO DEL EJERCICIO ANTERIOR DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes="217009, 495009")]        
        public object EvalCode_2_25 () { 
			return (this.ToInt(this.GetValue("217009")) == this.ToInt(this.GetValue("495009")));
        }
        
        /// <summary>
        /// Current-year version of 2_25, on 21700 and 49500.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=26, Cuadro="", Condicion="ToInt([21700]) == ToInt([49500])", Descripcion="EL RESULTADO DEL EJERCICIO DEL EJERCICIO ACTUAL DE LA CUENTA DE PÉRDIDAS Y GANANCIAS NO COINCIDE CON EL SALDO DEL BALANCE.", Codes="21700, 49500")]        
        public object EvalCode_2_26 () { 
			return (this.ToInt(this.GetValue("21700")) == this.ToInt(this.GetValue("49500")));
        }
        
        /// <summary>
        /// An inequality, not an equality: 23000 must be at least 230009 minus 40900. Example:
        /// 230009 = 100 and 40900 = 30 give a floor of 70, so 23000 = 80 passes and 60 fails.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=27, Cuadro="", Condicion="ToInt([23000]) >= ToInt([230009]) - ToInt([40900])", Descripcion="COMPROBAR EL MOVIMIENTO DE LAS SUBVENCIONES, DONACIONES Y LEGADOS DEL EJERCICIO ACTUAL.", Codes="23000, 230009, 40900")]        
        public object EvalCode_2_27 () { 
			return (this.ToInt(this.GetValue("23000")) >= (this.ToInt(this.GetValue("230009")) - this.ToInt(this.GetValue("40900"))));
        }
        
        /// <summary>
        /// Works in the opposite direction from 2_22 and 2_24. With no prior start date, both prior
        /// totals must convert to zero through ToInt; this tests the numbers rather than whether
        /// the fields are empty.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=30, Cuadro="", Condicion="if ([011029] == \"\") { return ((ToInt([100009]) == 0) && (ToInt([300009]) == 0)); } else { return true; }", Descripcion="SI NO INFORMA LA FECHA INICIAL DEL EJERCICIO ANTERIOR, EL TOTAL ACTIVO Y TOTAL PASIVO DEL EJERCICIO ANTERIOR NO DEBEN INFORMARSE.", Codes="011029, 100009, 300009")]        
        public object EvalCode_2_30 () { 
			if ((this.GetValue("011029") == ""))
				{
				return ((this.ToInt(this.GetValue("100009")) == 0) && (this.ToInt(this.GetValue("300009")) == 0));
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Same as 2_30, keyed on the prior close date 011019 instead of the start date.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=31, Cuadro="", Condicion="if ([011019] == \"\") { return ((ToInt([100009]) == 0) && (ToInt([300009]) == 0)); } else { return true; }", Descripcion="SI NO INFORMA LA FECHA FINAL DEL EJERCICIO ANTERIOR, EL TOTAL ACTIVO Y TOTAL PASIVO DEL EJERCICIO ANTERIOR NO DEBEN INFORMARSE.", Codes="011019, 100009, 300009")]        
        public object EvalCode_2_31 () { 
			if ((this.GetValue("011019") == ""))
				{
				return ((this.ToInt(this.GetValue("100009")) == 0) && (this.ToInt(this.GetValue("300009")) == 0));
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Presence check on 01031.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=32, Cuadro="", Condicion="[01031] != \"\"", Descripcion="RELLENAR TELÉFONO DE LA EMPRESA.", Codes="01031")]        
        public object EvalCode_2_32 () { 
			return (this.GetValue("01031") != "");
        }
        
        /// <summary>
        /// Presence check on 8081208.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=33, Cuadro="", Condicion="[8081208] != \"\"", Descripcion="RELLENAR TELÉFONO DEL PRESENTANTE.", Codes="8081208")]        
        public object EvalCode_2_33 () { 
			return (this.GetValue("8081208") != "");
        }
        
        /// <summary>
        /// Takes the first two characters of 01024 through Substring(value, 0, 2) and requires them
        /// to equal 01025 as text. Example: a 01024 value of 12345 yields 12, so 01025 must hold
        /// exactly 12. A province stored in any other form, such as a name, fails.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=34, Cuadro="", Condicion="Substring([01024], 0, 2) == [01025]", Descripcion="EL CÓDIGO POSTAL NO COINCIDE CON LA PROVINCIA.", Codes="01024, 01025")]        
        public object EvalCode_2_34 () { 
			return (this.Substring(this.GetValue("01024"), 0, 2) == this.GetValue("01025"));
        }
        
        /// <summary>
        /// Presence check on 02001 only; no code list is consulted here.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=35, Cuadro="", Condicion="[02001] != \"\"", Descripcion="RELLENAR CNAE / CNAE NO VÁLIDO.", Codes="02001")]        
        public object EvalCode_2_35 () { 
			return (this.GetValue("02001") != "");
        }
        
        /// <summary>
        /// Returns the ToBoolean result directly. The Condicion's comparison with true gives the
        /// same value for a bool, so the rule passes only when 8080819 converts to true.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1000, Cuadro="", Condicion="ToBoolean([8080819]) == true", Descripcion="DEBE PRESENTAR LA INFORMACIÓN MEDIO AMBIENTAL (POSITIVA O NEGATIVA).", Codes="8080819")]        
        public object EvalCode_2_1000 () { 
			return this.ToBoolean(this.GetValue("8080819"));
        }
        
        /// <summary>
        /// Presence check on 8081001.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1001, Cuadro="", Condicion="[8081001] != \"\"", Descripcion="TIENE QUE INFORMAR EL REGISTRO MERCANTIL DONDE PRESENTA LAS CUENTAS ANUALES EN LA PANTALLA DE DATOS REGISTRALES.", Codes="8081001")]        
        public object EvalCode_2_1001 () { 
			return (this.GetValue("8081001") != "");
        }
        
        /// <summary>
        /// Passes only when 8080811 converts to true.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1002, Cuadro="", Condicion="ToBoolean([8080811]) == true", Descripcion="TIENE QUE PRESENTAR EL CERTIFICADO DE ACUERDO.", Codes="8080811")]        
        public object EvalCode_2_1002 () { 
			return this.ToBoolean(this.GetValue("8080811"));
        }
        
        /// <summary>
        /// 8080801 must convert to true. Rules 2_1004 to 2_1006 then key off the same flag.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1003, Cuadro="", Condicion="ToBoolean([8080801]) == true", Descripcion="SI PRESENTA MODELO ABREVIADO DEBE INDICAR BALANCE DE SITUACIÓN ABREVIADO.", Codes="8080801")]        
        public object EvalCode_2_1003 () { 
			return this.ToBoolean(this.GetValue("8080801"));
        }
        
        /// <summary>
        /// When 8080801 is true, 8080803 must be true as well. With 8080801 false this rule passes,
        /// although 2_1003 fails in that case.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1004, Cuadro="", Condicion="if (ToBoolean([8080801]) == true) { return (ToBoolean([8080803]) == true); } else { return true; }", Descripcion="SI PRESENTA BALANCE DE SITUACIÓN ABREVIADO TIENE QUE PRESENTAR PÉRDIDAS Y GANANCIAS MODELO ABREVIADO.", Codes="8080801, 8080803")]        
        public object EvalCode_2_1004 () { 
			if (this.ToBoolean(this.GetValue("8080801")))
				{
				return this.ToBoolean(this.GetValue("8080803"));
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Same dependency: a true 8080801 requires a true 8080805.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1005, Cuadro="", Condicion="if (ToBoolean([8080801]) == true) { return (ToBoolean([8080805]) == true); } else { return true; }", Descripcion="SI PRESENTA BALANCE DE SITUACIÓN PARA ABREVIADO TIENE QUE PRESENTAR LA MEMORIA MODELO ABREVIADO.", Codes="8080801, 8080805")]        
        public object EvalCode_2_1005 () { 
			if (this.ToBoolean(this.GetValue("8080801")))
				{
				return this.ToBoolean(this.GetValue("8080805"));
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Same dependency: a true 8080801 requires a true 8080854.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1006, Cuadro="", Condicion="if (ToBoolean([8080801]) == true) { return (ToBoolean([8080854]) == true); } else { return true; }", Descripcion="SI PRESENTA BALANCE DE SITUACIÓN ABREVIADO TIENE QUE PRESENTAR EL ESTADO DE CAMBIOS DE PATRIMONIO NETO MODELO ABREVIADO.", Codes="8080801, 8080854")]        
        public object EvalCode_2_1006 () { 
			if (this.ToBoolean(this.GetValue("8080801")))
				{
				return this.ToBoolean(this.GetValue("8080854"));
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Rules 1100 to 1109 come in pairs, one pair per attachment kind. The first rule of a pair
        /// forbids an attached file when the flag is false, and the second requires one when the
        /// flag is true, so together they demand that the flag match what TieneFichero reports. The
        /// string passed to TieneFichero selects the kind and must stay identical across both rules
        /// of a pair.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1100, Cuadro="", Condicion="if (ToBoolean([8080807]) == false) { return (TieneFichero(\"Gestion\") == false); } else { return true; }", Descripcion="HA ADJUNTADO UN FICHERO DE INFORME DE GESTIÓN Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes="8080807")]        
        public object EvalCode_2_1100 () { 
			if (!this.ToBoolean(this.GetValue("8080807")))
				{
				return !this.TieneFichero("Gestion");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// True-flag half of the Gestion pair: with 8080807 set, TieneFichero must report a file.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1101, Cuadro="", Condicion="if (ToBoolean([8080807]) == true) { return (TieneFichero(\"Gestion\") == true); } else { return true; }", Descripcion="HA MARCADO EL INDICADOR DE INFORME DE GESTIÓN EN LA HOJA DE PRESENTACIÓN Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes="8080807")]        
        public object EvalCode_2_1101 () { 
			if (this.ToBoolean(this.GetValue("8080807")))
				{
				return this.TieneFichero("Gestion");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// False-flag half for the Auditoria kind, flag 8080817.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1102, Cuadro="", Condicion="if (ToBoolean([8080817]) == false) { return (TieneFichero(\"Auditoria\") == false); } else { return true; }", Descripcion="HA ADJUNTADO UN FICHERO DE TIPO AUDITORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes="8080817")]        
        public object EvalCode_2_1102 () { 
			if (!this.ToBoolean(this.GetValue("8080817")))
				{
				return !this.TieneFichero("Auditoria");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// True-flag half for Auditoria.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1103, Cuadro="", Condicion="if (ToBoolean([8080817]) == true) { return (TieneFichero(\"Auditoria\") == true); } else { return true; }", Descripcion="HA MARCADO EL INDICADOR DE INFORME DE AUDITORÍA Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes="8080817")]        
        public object EvalCode_2_1103 () { 
			if (this.ToBoolean(this.GetValue("8080817")))
				{
				return this.TieneFichero("Auditoria");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// False-flag half for the Convocatoria kind, flag 8080823.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1104, Cuadro="", Condicion="if (ToBoolean([8080823]) == false) { return (TieneFichero(\"Convocatoria\") == false); } else { return true; }", Descripcion="HA ADJUNTADO UN FICHERO DE ANUNCIOS DE CONVOCATORIA Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes="8080823")]        
        public object EvalCode_2_1104 () { 
			if (!this.ToBoolean(this.GetValue("8080823")))
				{
				return !this.TieneFichero("Convocatoria");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// True-flag half for Convocatoria.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1105, Cuadro="", Condicion="if (ToBoolean([8080823]) == true) { return (TieneFichero(\"Convocatoria\") == true); } else { return true; }", Descripcion="HA MARCADO EL INDICADOR DE ANUNCIOS DE CONVOCATORIA Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes="8080823")]        
        public object EvalCode_2_1105 () { 
			if (this.ToBoolean(this.GetValue("8080823")))
				{
				return this.TieneFichero("Convocatoria");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// False-flag half for the SICAV kind, flag 8080821.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1106, Cuadro="", Condicion="if (ToBoolean([8080821]) == false) { return (TieneFichero(\"SICAV\") == false); } else { return true; }", Descripcion="HA ADJUNTADO UN FICHERO DE CERTIFICADO SICAV Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes="8080821")]        
        public object EvalCode_2_1106 () { 
			if (!this.ToBoolean(this.GetValue("8080821")))
				{
				return !this.TieneFichero("SICAV");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// True-flag half for SICAV.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1107, Cuadro="", Condicion="if (ToBoolean([8080821]) == true) { return (TieneFichero(\"SICAV\") == true); } else { return true; }", Descripcion="HA MARCADO EL INDICADOR DE CERTIFICADO SICAV Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes="8080821")]        
        public object EvalCode_2_1107 () { 
			if (this.ToBoolean(this.GetValue("8080821")))
				{
				return this.TieneFichero("SICAV");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// False-flag half for the Otros kind, flag 8080812.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1108, Cuadro="", Condicion="if (ToBoolean([8080812]) == false) { return (TieneFichero(\"Otros\") == false); } else { return true; }", Descripcion="HA ADJUNTADO ALGÚN FICHERO DE TIPO OTROS Y NO HA MARCADO EL INDICADOR EN LA HOJA DE PRESENTACIÓN.", Codes="8080812")]        
        public object EvalCode_2_1108 () { 
			if (!this.ToBoolean(this.GetValue("8080812")))
				{
				return !this.TieneFichero("Otros");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// True-flag half for Otros.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1109, Cuadro="", Condicion="if (ToBoolean([8080812]) == true) { return (TieneFichero(\"Otros\") == true); } else { return true; }", Descripcion="HA MARCADO EL INDICADOR DE OTROS FICHEROS Y NO HA ADJUNTADO NINGÚN FICHERO.", Codes="8080812")]        
        public object EvalCode_2_1109 () { 
			if (this.ToBoolean(this.GetValue("8080812")))
				{
				return this.TieneFichero("Otros");
			}
			else
				{
				return true;
			}
        }
        
        /// <summary>
        /// Keys on the text field 8080814 rather than the 8080812 flag: while 8080814 is empty, no
        /// Otros file may be attached. Its Codes lists only 8080814, even though the body also
        /// calls TieneFichero.
        /// </summary>
        [Sage.XBRL.ErrorBOE(Tipo=2, Orden=1110, Cuadro="", Condicion="if ([8080814] == \"\") { return (TieneFichero(\"Otros\") == false); } else { return true; }", Descripcion="NO SE HA INFORMADO EL NÚMERO DE OTROS FICHEROS Y HA ADJUNTADO ALGÚN FICHERO DE TIPO OTROS.", Codes="8080814")]        
        public object EvalCode_2_1110 () { 
			if ((this.GetValue("8080814") == ""))
				{
				return !this.TieneFichero("Otros");
			}
			else
				{
				return true;
			}
        }
    }
}
