namespace Sage.XBRL.Expressions
{
    public partial class CSharpBOE : ICSharpBOE
    {
        #region generated code
		/// <summary>
		/// Condicion restates the returned expression as text, and Codes lists every cell it reads.
		/// If a cell is edited in the return statement, both strings must be edited to match, or
		/// the stated rule and the evaluated rule will differ. This total sums eleven columns, from
		/// 516019 to 516129, skipping 516109. Every other rule in this region also leaves column 10
		/// out.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 185, Cuadro = "", Condicion = "ToInt([516139]) == (ToInt([516019]) + ToInt([516029]) + ToInt([516039]) + ToInt([516049]) + ToInt([516059])  + ToInt([516069]) + ToInt([516079]) + ToInt([516089]) + ToInt([516099]) + ToInt([516119]) + ToInt([516129]))", Descripcion = "ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.", Codes = "516139, 516019, 516029, 516039, 516049, 516059, 516069, 516079, 516089, 516099, 516119, 516129" )]
		public object EvalCode_6_185() 
		{ 	    // ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.
			// Example: if the eleven parts are 100, 0, 50, 0, 0, 0, 25, 0, 0, 0 and 0, the total
			// cell must hold 175, or the rule returns false and the description is reported.
			return ToInt(GetValue("516139")) == ToInt(GetValue("516019")) + ToInt(GetValue("516029")) + ToInt(GetValue("516039")) + ToInt(GetValue("516049")) + ToInt(GetValue("516059")) + ToInt(GetValue("516069")) + ToInt(GetValue("516079")) + ToInt(GetValue("516089")) + ToInt(GetValue("516099")) + ToInt(GetValue("516119")) + ToInt(GetValue("516129"));
		}
		
		/// <summary>
		/// Prior-year rows end in 9, so 514019 is the prior-year form of row 514, column 01.
		/// Current-year rules use the same codes without the trailing 9, as 51401. The closing
		/// balance in 51101 must equal the opening balance plus the four movement rows 528, 530,
		/// 516 and 524, all taken from column 01.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 186, Cuadro = "", Condicion = "ToInt([51101]) == (ToInt([514019]) + ToInt([528019]) + ToInt([530019]) + ToInt([516019]) + ToInt([524019]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR  VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "51101, 514019, 528019, 530019, 516019, 524019" )]
		public object EvalCode_6_186() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR  VARIACIONES EN CAPITAL ESCRITURADO.
			// All terms are converted with ToInt before adding, so the comparison is made on the
			// converted integers rather than on the raw cell values.
			return ToInt(GetValue("51101")) == ToInt(GetValue("514019")) + ToInt(GetValue("528019")) + ToInt(GetValue("530019")) + ToInt(GetValue("516019")) + ToInt(GetValue("524019"));
		}
		
		/// <summary>
		/// Same row pattern as rule 186, moved to column 02.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 187, Cuadro = "", Condicion = "ToInt([51102]) == (ToInt([514029]) + ToInt([528029]) + ToInt([530029]) + ToInt([516029]) + ToInt([524029]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "51102, 514029, 528029, 530029, 516029, 524029" )]
		public object EvalCode_6_187() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL NO EXIGIDO.
			return ToInt(GetValue("51102")) == ToInt(GetValue("514029")) + ToInt(GetValue("528029")) + ToInt(GetValue("530029")) + ToInt(GetValue("516029")) + ToInt(GetValue("524029"));
		}
		
		/// <summary>
		/// Same row pattern, column 03.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 188, Cuadro = "", Condicion = "ToInt([51103]) == (ToInt([514039]) + ToInt([528039]) + ToInt([530039]) + ToInt([516039]) + ToInt([524039]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "51103, 514039, 528039, 530039, 516039, 524039" )]
		public object EvalCode_6_188() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN PRIMA DE EMISIÓN.
			return ToInt(GetValue("51103")) == ToInt(GetValue("514039")) + ToInt(GetValue("528039")) + ToInt(GetValue("530039")) + ToInt(GetValue("516039")) + ToInt(GetValue("524039"));
		}
		
		/// <summary>
		/// Same row pattern, column 04.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 189, Cuadro = "", Condicion = "ToInt([51104]) == (ToInt([514049]) + ToInt([528049]) + ToInt([530049]) + ToInt([516049]) + ToInt([524049]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.", Codes = "51104, 514049, 528049, 530049, 516049, 524049" )]
		public object EvalCode_6_189() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.
			return ToInt(GetValue("51104")) == ToInt(GetValue("514049")) + ToInt(GetValue("528049")) + ToInt(GetValue("530049")) + ToInt(GetValue("516049")) + ToInt(GetValue("524049"));
		}
		
		/// <summary>
		/// Same row pattern, column 05.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 190, Cuadro = "", Condicion = "ToInt([51105]) == (ToInt([514059]) + ToInt([528059]) + ToInt([530059]) + ToInt([516059]) + ToInt([524059]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "51105, 514059, 528059, 530059, 516059, 524059" )]
		public object EvalCode_6_190() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.
			return ToInt(GetValue("51105")) == ToInt(GetValue("514059")) + ToInt(GetValue("528059")) + ToInt(GetValue("530059")) + ToInt(GetValue("516059")) + ToInt(GetValue("524059"));
		}
		
		/// <summary>
		/// Same row pattern, column 06.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 191, Cuadro = "", Condicion = "ToInt([51106]) == (ToInt([514069]) + ToInt([528069]) + ToInt([530069]) + ToInt([516069]) + ToInt([524069]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "51106, 514069, 528069, 530069, 516069, 524069" )]
		public object EvalCode_6_191() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.
			return ToInt(GetValue("51106")) == ToInt(GetValue("514069")) + ToInt(GetValue("528069")) + ToInt(GetValue("530069")) + ToInt(GetValue("516069")) + ToInt(GetValue("524069"));
		}
		
		/// <summary>
		/// Same row pattern, column 07.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 192, Cuadro = "", Condicion = "ToInt([51107]) == (ToInt([514079]) + ToInt([528079]) + ToInt([530079]) + ToInt([516079]) + ToInt([524079]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "51107, 514079, 528079, 530079, 516079, 524079" )]
		public object EvalCode_6_192() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.
			return ToInt(GetValue("51107")) == ToInt(GetValue("514079")) + ToInt(GetValue("528079")) + ToInt(GetValue("530079")) + ToInt(GetValue("516079")) + ToInt(GetValue("524079"));
		}
		
		/// <summary>
		/// Same row pattern, column 08.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 193, Cuadro = "", Condicion = "ToInt([51108]) == (ToInt([514089]) + ToInt([528089]) + ToInt([530089]) + ToInt([516089]) + ToInt([524089]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "51108, 514089, 528089, 530089, 516089, 524089" )]
		public object EvalCode_6_193() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.
			return ToInt(GetValue("51108")) == ToInt(GetValue("514089")) + ToInt(GetValue("528089")) + ToInt(GetValue("530089")) + ToInt(GetValue("516089")) + ToInt(GetValue("524089"));
		}
		
		/// <summary>
		/// Same row pattern, column 09.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 194, Cuadro = "", Condicion = "ToInt([51109]) == (ToInt([514099]) + ToInt([528099]) + ToInt([530099]) + ToInt([516099]) + ToInt([524099]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "51109, 514099, 528099, 530099, 516099, 524099" )]
		public object EvalCode_6_194() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.
			return ToInt(GetValue("51109")) == ToInt(GetValue("514099")) + ToInt(GetValue("528099")) + ToInt(GetValue("530099")) + ToInt(GetValue("516099")) + ToInt(GetValue("524099"));
		}
		
		/// <summary>
		/// Column 11. Column 10 has no balance rule here, which matches its absence from the total
		/// in rule 185.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 195, Cuadro = "", Condicion = "ToInt([51111]) == (ToInt([514119]) + ToInt([528119]) + ToInt([530119]) + ToInt([516119]) + ToInt([524119]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES EN PATRIMONIO NETO.", Codes = "51111, 514119, 528119, 530119, 516119, 524119" )]
		public object EvalCode_6_195() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES EN PATRIMONIO NETO.
			return ToInt(GetValue("51111")) == ToInt(GetValue("514119")) + ToInt(GetValue("528119")) + ToInt(GetValue("530119")) + ToInt(GetValue("516119")) + ToInt(GetValue("524119"));
		}
		
		/// <summary>
		/// Same row pattern, column 12.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 196, Cuadro = "", Condicion = "ToInt([51112]) == (ToInt([514129]) + ToInt([528129]) + ToInt([530129]) + ToInt([516129]) + ToInt([524129]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "51112, 514129, 528129, 530129, 516129, 524129" )]
		public object EvalCode_6_196() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.
			return ToInt(GetValue("51112")) == ToInt(GetValue("514129")) + ToInt(GetValue("528129")) + ToInt(GetValue("530129")) + ToInt(GetValue("516129")) + ToInt(GetValue("524129"));
		}
		
		/// <summary>
		/// Column 13 holds the totals. Its row 516 term, 516139, is itself checked by rule 185, so
		/// an error in one of that row's parts can fail both rules at once.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 197, Cuadro = "", Condicion = "ToInt([51113]) == (ToInt([514139]) + ToInt([528139]) + ToInt([530139]) + ToInt([516139]) + ToInt([524139]))", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.", Codes = "51113, 514139, 528139, 530139, 516139, 524139" )]
		public object EvalCode_6_197() 
		{ 	    // ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.
			// Example: if the five totals are 1000, 200, -50, 30 and 0, then 51113 must be 1180
			// for this rule to pass.
			return ToInt(GetValue("51113")) == ToInt(GetValue("514139")) + ToInt(GetValue("528139")) + ToInt(GetValue("530139")) + ToInt(GetValue("516139")) + ToInt(GetValue("524139"));
		}
		
		/// <summary>
		/// This is the current-year counterpart of rule 186. The closing balance 52501 equals row
		/// 514 plus rows 528, 530, 516 and 524 in column 01, with no trailing 9 on the codes.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 198, Cuadro = "", Condicion = "ToInt([52501]) == (ToInt([51401]) + ToInt([52801]) + ToInt([53001]) + ToInt([51601]) + ToInt([52401]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "52501, 51401, 52801, 53001, 51601, 52401" )]
		public object EvalCode_6_198() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL ESCRITURADO.
			return ToInt(GetValue("52501")) == ToInt(GetValue("51401")) + ToInt(GetValue("52801")) + ToInt(GetValue("53001")) + ToInt(GetValue("51601")) + ToInt(GetValue("52401"));
		}
		
		/// <summary>
		/// Current year, column 02. Its parts match those of rule 187 without the trailing 9.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 199, Cuadro = "", Condicion = "ToInt([52502]) == (ToInt([51402]) + ToInt([52802]) + ToInt([53002]) + ToInt([51602]) + ToInt([52402]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "52502, 51402, 52802, 53002, 51602, 52402" )]
		public object EvalCode_6_199() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN CAPITAL NO EXIGIDO.
			return ToInt(GetValue("52502")) == ToInt(GetValue("51402")) + ToInt(GetValue("52802")) + ToInt(GetValue("53002")) + ToInt(GetValue("51602")) + ToInt(GetValue("52402"));
		}
		
		/// <summary>
		/// Current year, column 03.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 200, Cuadro = "", Condicion = "ToInt([52503]) == (ToInt([51403]) + ToInt([52803]) + ToInt([53003]) + ToInt([51603]) + ToInt([52403]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "52503, 51403, 52803, 53003, 51603, 52403" )]
		public object EvalCode_6_200() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN PRIMA DE EMISIÓN.
			return ToInt(GetValue("52503")) == ToInt(GetValue("51403")) + ToInt(GetValue("52803")) + ToInt(GetValue("53003")) + ToInt(GetValue("51603")) + ToInt(GetValue("52403"));
		}
		
		/// <summary>
		/// Current year, column 04.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 201, Cuadro = "", Condicion = "ToInt([52504]) == (ToInt([51404]) + ToInt([52804]) + ToInt([53004]) + ToInt([51604]) + ToInt([52404]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.", Codes = "52504, 51404, 52804, 53004, 51604, 52404" )]
		public object EvalCode_6_201() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESERVAS.
			return ToInt(GetValue("52504")) == ToInt(GetValue("51404")) + ToInt(GetValue("52804")) + ToInt(GetValue("53004")) + ToInt(GetValue("51604")) + ToInt(GetValue("52404"));
		}
		
		/// <summary>
		/// Current year, column 05.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 202, Cuadro = "", Condicion = "ToInt([52505]) == (ToInt([51405]) + ToInt([52805]) + ToInt([53005]) + ToInt([51605]) + ToInt([52405]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "52505, 51405, 52805, 53005, 51605, 52405" )]
		public object EvalCode_6_202() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.
			return ToInt(GetValue("52505")) == ToInt(GetValue("51405")) + ToInt(GetValue("52805")) + ToInt(GetValue("53005")) + ToInt(GetValue("51605")) + ToInt(GetValue("52405"));
		}
		
		/// <summary>
		/// Current year, column 06.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 203, Cuadro = "", Condicion = "ToInt([52506]) == (ToInt([51406]) + ToInt([52806]) + ToInt([53006]) + ToInt([51606]) + ToInt([52406]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "52506, 51406, 52806, 53006, 51606, 52406" )]
		public object EvalCode_6_203() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.
			return ToInt(GetValue("52506")) == ToInt(GetValue("51406")) + ToInt(GetValue("52806")) + ToInt(GetValue("53006")) + ToInt(GetValue("51606")) + ToInt(GetValue("52406"));
		}
		
		/// <summary>
		/// Current year, column 07.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 204, Cuadro = "", Condicion = "ToInt([52507]) == (ToInt([51407]) + ToInt([52807]) + ToInt([53007]) + ToInt([51607]) + ToInt([52407]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "52507, 51407, 52807, 53007, 51607, 52407" )]
		public object EvalCode_6_204() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.
			return ToInt(GetValue("52507")) == ToInt(GetValue("51407")) + ToInt(GetValue("52807")) + ToInt(GetValue("53007")) + ToInt(GetValue("51607")) + ToInt(GetValue("52407"));
		}
		
		/// <summary>
		/// Current year, column 08.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 205, Cuadro = "", Condicion = "ToInt([52508]) == (ToInt([51408]) + ToInt([52808]) + ToInt([53008]) + ToInt([51608]) + ToInt([52408]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "52508, 51408, 52808, 53008, 51608, 52408" )]
		public object EvalCode_6_205() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN RESULTADO DEL EJERCICIO.
			return ToInt(GetValue("52508")) == ToInt(GetValue("51408")) + ToInt(GetValue("52808")) + ToInt(GetValue("53008")) + ToInt(GetValue("51608")) + ToInt(GetValue("52408"));
		}
		
		/// <summary>
		/// Current year, column 09.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 206, Cuadro = "", Condicion = "ToInt([52509]) == (ToInt([51409]) + ToInt([52809]) + ToInt([53009]) + ToInt([51609]) + ToInt([52409]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "52509, 51409, 52809, 53009, 51609, 52409" )]
		public object EvalCode_6_206() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN DIVIDENDO A CUENTA.
			return ToInt(GetValue("52509")) == ToInt(GetValue("51409")) + ToInt(GetValue("52809")) + ToInt(GetValue("53009")) + ToInt(GetValue("51609")) + ToInt(GetValue("52409"));
		}
		
		/// <summary>
		/// Current year, column 11. As in the prior year, column 10 is not checked.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 207, Cuadro = "", Condicion = "ToInt([52511]) == (ToInt([51411]) + ToInt([52811]) + ToInt([53011]) + ToInt([51611]) + ToInt([52411]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES EN PATRIMONIO NETO.", Codes = "52511, 51411, 52811, 53011, 51611, 52411" )]
		public object EvalCode_6_207() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN AJUSTES EN PATRIMONIO NETO.
			return ToInt(GetValue("52511")) == ToInt(GetValue("51411")) + ToInt(GetValue("52811")) + ToInt(GetValue("53011")) + ToInt(GetValue("51611")) + ToInt(GetValue("52411"));
		}
		
		/// <summary>
		/// Current year, column 12.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 208, Cuadro = "", Condicion = "ToInt([52512]) == (ToInt([51412]) + ToInt([52812]) + ToInt([53012]) + ToInt([51612]) + ToInt([52412]))", Descripcion = "ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "52512, 51412, 52812, 53012, 51612, 52412" )]
		public object EvalCode_6_208() 
		{ 	    // ERROR CUADRE SALDO FINAL DEL EJERCICIO ACTUAL POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.
			return ToInt(GetValue("52512")) == ToInt(GetValue("51412")) + ToInt(GetValue("52812")) + ToInt(GetValue("53012")) + ToInt(GetValue("51612")) + ToInt(GetValue("52412"));
		}
		
		/// <summary>
		/// This is the current-year column 13 total. No rule in this region checks 51613 against
		/// its own parts, as rule 185 does for 516139.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 209, Cuadro = "", Condicion = "ToInt([52513]) == (ToInt([51413]) + ToInt([52813]) + ToInt([53013]) + ToInt([51613]) + ToInt([52413]))", Descripcion = "ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ACTUAL.", Codes = "52513, 51413, 52813, 53013, 51613, 52413" )]
		public object EvalCode_6_209() 
		{ 	    // ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ACTUAL.
			// Example: if the five totals are 500, 0, 120, -20 and 10, then 52513 must be 610.
			return ToInt(GetValue("52513")) == ToInt(GetValue("51413")) + ToInt(GetValue("52813")) + ToInt(GetValue("53013")) + ToInt(GetValue("51613")) + ToInt(GetValue("52413"));
		}
		
		/// <summary>
		/// Row 530 is one of the parts summed in rules 186 to 197. Here it must itself equal rows
		/// 527 plus 529 in the same column, so a wrong value in 530019 can fail both this rule and
		/// rule 186.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 210, Cuadro = "", Condicion = "ToInt([530019]) == (ToInt([527019]) + ToInt([529019]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "530019, 527019, 529019" )]
		public object EvalCode_6_210() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL ESCRITURADO.
			// Example: if 527019 is 40 and 529019 is -15, then 530019 must be 25.
			return ToInt(GetValue("530019")) == ToInt(GetValue("527019")) + ToInt(GetValue("529019"));
		}
		
		/// <summary>
		/// Same split as rule 210, column 02, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 211, Cuadro = "", Condicion = "ToInt([530029]) == (ToInt([527029]) + ToInt([529029]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "530029, 527029, 529029" )]
		public object EvalCode_6_211() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN CAPITAL NO EXIGIDO.
			return ToInt(GetValue("530029")) == ToInt(GetValue("527029")) + ToInt(GetValue("529029"));
		}
		
		/// <summary>
		/// Same split, column 03, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 212, Cuadro = "", Condicion = "ToInt([530039]) == (ToInt([527039]) + ToInt([529039]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "530039, 527039, 529039" )]
		public object EvalCode_6_212() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN PRIMA DE EMISIÓN.
			return ToInt(GetValue("530039")) == ToInt(GetValue("527039")) + ToInt(GetValue("529039"));
		}
		
		/// <summary>
		/// Same split, column 04, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 213, Cuadro = "", Condicion = "ToInt([530049]) == (ToInt([527049]) + ToInt([529049]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESERVAS.", Codes = "530049, 527049, 529049" )]
		public object EvalCode_6_213() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESERVAS.
			return ToInt(GetValue("530049")) == ToInt(GetValue("527049")) + ToInt(GetValue("529049"));
		}
		
		/// <summary>
		/// Same split, column 05, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 214, Cuadro = "", Condicion = "ToInt([530059]) == (ToInt([527059]) + ToInt([529059]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "530059, 527059, 529059" )]
		public object EvalCode_6_214() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.
			return ToInt(GetValue("530059")) == ToInt(GetValue("527059")) + ToInt(GetValue("529059"));
		}
		
		/// <summary>
		/// Same split, column 06, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 215, Cuadro = "", Condicion = "ToInt([530069]) == (ToInt([527069]) + ToInt([529069]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "530069, 527069, 529069" )]
		public object EvalCode_6_215() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.
			return ToInt(GetValue("530069")) == ToInt(GetValue("527069")) + ToInt(GetValue("529069"));
		}
		
		/// <summary>
		/// Same split, column 07, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 216, Cuadro = "", Condicion = "ToInt([530079]) == (ToInt([527079]) + ToInt([529079]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "530079, 527079, 529079" )]
		public object EvalCode_6_216() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.
			return ToInt(GetValue("530079")) == ToInt(GetValue("527079")) + ToInt(GetValue("529079"));
		}
		
		/// <summary>
		/// Same split, column 08, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 217, Cuadro = "", Condicion = "ToInt([530089]) == (ToInt([527089]) + ToInt([529089]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADO DEL EJERCICIO.", Codes = "530089, 527089, 529089" )]
		public object EvalCode_6_217() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN RESULTADO DEL EJERCICIO.
			return ToInt(GetValue("530089")) == ToInt(GetValue("527089")) + ToInt(GetValue("529089"));
		}
		
		/// <summary>
		/// Same split, column 09, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 218, Cuadro = "", Condicion = "ToInt([530099]) == (ToInt([527099]) + ToInt([529099]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN DIVIDENDO A CUENTA.", Codes = "530099, 527099, 529099" )]
		public object EvalCode_6_218() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN DIVIDENDO A CUENTA.
			return ToInt(GetValue("530099")) == ToInt(GetValue("527099")) + ToInt(GetValue("529099"));
		}
		
		/// <summary>
		/// Same split, column 11, prior year. Column 10 is again left out.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 219, Cuadro = "", Condicion = "ToInt([530119]) == (ToInt([527119]) + ToInt([529119]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN AJUSTES EN PATRIMONIO NETO.", Codes = "530119, 527119, 529119" )]
		public object EvalCode_6_219() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN AJUSTES EN PATRIMONIO NETO.
			return ToInt(GetValue("530119")) == ToInt(GetValue("527119")) + ToInt(GetValue("529119"));
		}
		
		/// <summary>
		/// Same split, column 12, prior year.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 220, Cuadro = "", Condicion = "ToInt([530129]) == (ToInt([527129]) + ToInt([529129]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.", Codes = "530129, 527129, 529129" )]
		public object EvalCode_6_220() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR CON VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.
			return ToInt(GetValue("530129")) == ToInt(GetValue("527129")) + ToInt(GetValue("529129"));
		}
		
		/// <summary>
		/// This is the column 13 total of the split. 530139 is also a part of rule 197, so the two
		/// rules share this cell.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 221, Cuadro = "", Condicion = "ToInt([530139]) == (ToInt([527139]) + ToInt([529139]))", Descripcion = "ERROR CUADRE SALDO TOTAL INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR.", Codes = "530139, 527139, 529139" )]
		public object EvalCode_6_221() 
		{ 	    // ERROR CUADRE SALDO TOTAL INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ANTERIOR.
			return ToInt(GetValue("530139")) == ToInt(GetValue("527139")) + ToInt(GetValue("529139"));
		}
		
		/// <summary>
		/// This is the current-year form of rule 210, with the codes lacking the trailing 9. 53001
		/// is also a part of rule 198.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 222, Cuadro = "", Condicion = "ToInt([53001]) == (ToInt([52701]) + ToInt([52901]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL ESCRITURADO.", Codes = "53001, 52701, 52901" )]
		public object EvalCode_6_222() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL ESCRITURADO.
			// Example: if 52701 is 300 and 52901 is 0, then 53001 must be 300.
			return ToInt(GetValue("53001")) == ToInt(GetValue("52701")) + ToInt(GetValue("52901"));
		}
		
		/// <summary>
		/// Current year, column 02.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 223, Cuadro = "", Condicion = "ToInt([53002]) == (ToInt([52702]) + ToInt([52902]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL NO EXIGIDO.", Codes = "53002, 52702, 52902" )]
		public object EvalCode_6_223() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN CAPITAL NO EXIGIDO.
			return ToInt(GetValue("53002")) == ToInt(GetValue("52702")) + ToInt(GetValue("52902"));
		}
		
		/// <summary>
		/// Current year, column 03.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 224, Cuadro = "", Condicion = "ToInt([53003]) == (ToInt([52703]) + ToInt([52903]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN PRIMA DE EMISIÓN.", Codes = "53003, 52703, 52903" )]
		public object EvalCode_6_224() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN PRIMA DE EMISIÓN.
			return ToInt(GetValue("53003")) == ToInt(GetValue("52703")) + ToInt(GetValue("52903"));
		}
		
		/// <summary>
		/// Current year, column 04.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 225, Cuadro = "", Condicion = "ToInt([53004]) == (ToInt([52704]) + ToInt([52904]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN RESERVAS.", Codes = "53004, 52704, 52904" )]
		public object EvalCode_6_225() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN RESERVAS.
			return ToInt(GetValue("53004")) == ToInt(GetValue("52704")) + ToInt(GetValue("52904"));
		}
		
		/// <summary>
		/// Current year, column 05.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 226, Cuadro = "", Condicion = "ToInt([53005]) == (ToInt([52705]) + ToInt([52905]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.", Codes = "53005, 52705, 52905" )]
		public object EvalCode_6_226() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.
			return ToInt(GetValue("53005")) == ToInt(GetValue("52705")) + ToInt(GetValue("52905"));
		}
		
		/// <summary>
		/// Current year, column 06.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 227, Cuadro = "", Condicion = "ToInt([53006]) == (ToInt([52706]) + ToInt([52906]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.", Codes = "53006, 52706, 52906" )]
		public object EvalCode_6_227() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.
			return ToInt(GetValue("53006")) == ToInt(GetValue("52706")) + ToInt(GetValue("52906"));
		}
		
		/// <summary>
		/// Current year, column 07. This region ends here. The current-year split for columns 08 to
		/// 13 is not among these rules.
		/// </summary>
		[ ErrorBOE( Tipo = 6, Orden = 228, Cuadro = "", Condicion = "ToInt([53007]) == (ToInt([52707]) + ToInt([52907]))", Descripcion = "ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.", Codes = "53007, 52707, 52907" )]
		public object EvalCode_6_228() 
		{ 	    // ERROR CUADRE INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL CON VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.
			// The comparison yields a bool that is boxed to object by the return type. Callers
			// must unbox it or test it as object, not read it as a bool directly.
			return ToInt(GetValue("53007")) == ToInt(GetValue("52707")) + ToInt(GetValue("52907"));
		}
        #endregion
    }
}
