/*
 * Checks that figures in a statement of changes in equity add up, with one validation rule per
 * method on the partial CSharpBOE class. Each EvalCode_6_N method reads cells by numeric code
 * through GetValue, converts each with ToInt, and returns, boxed as object, whether a target cell
 * equals the sum of other cells (or, in two rules, one other cell). The ErrorBOEAttribute on each
 * method holds the same rule as text in Condicion, the codes involved in Codes and the message in
 * Descripcion. Its Tipo and Orden repeat the two numbers in the method name.
 */
using System.Xml.Schema;
using Sage.XBRL;
namespace Sage.XBRL.Expressions{
#region CSharpBOE
public partial class CSharpBOE : ICSharpBOE{
	/// <summary>
	/// Condicion is the method body written with each [code] standing for ToInt(GetValue("code")).
	/// Codes lists the target code first and then every addend in the same order as the body. If
	/// either the text or the body changes, update the other to match, because nothing here checks
	/// that they agree. Cuadro is empty on every rule in this file.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=59,Cuadro="",Condicion="ToInt([517139]) == ToInt([517019]) + ToInt([517029]) + ToInt([517039]) + ToInt([517049]) + ToInt([517059]) + ToInt([517069]) + ToInt([517079]) + ToInt([517089]) + ToInt([517099]) + ToInt([517119]) + ToInt([517129])",Descripcion="ERROR CUADRE TOTAL AUMENTOS DE CAPITAL EJERCICIO ANTERIOR.",Codes="517139, 517019, 517029, 517039, 517049, 517059, 517069, 517079, 517089, 517099, 517119, 517129")]
	public object EvalCode_6_59(){
	// The target 517139 is row prefix 517 with column suffix 139. It is compared with that row's
	// columns 019 to 099, 119 and 129; suffix 109 is not among the addends. For example, 517019 =
	// 100, 517049 = 50 and every other addend 0 pass only if 517139 reads as 150.
	return ToInt(GetValue("517139")) == ToInt(GetValue("517019")) + ToInt(GetValue("517029")) + ToInt(GetValue("517039")) + ToInt(GetValue("517049")) + ToInt(GetValue("517059")) + ToInt(GetValue("517069")) + ToInt(GetValue("517079")) + ToInt(GetValue("517089")) + ToInt(GetValue("517099")) + ToInt(GetValue("517119")) + ToInt(GetValue("517129"));}
	/// <summary>
	/// Same row-total shape as the rule above, applied to row 518. The Descripcion refers to
	/// capital reductions in the previous year.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=60,Cuadro="",Condicion="ToInt([518139]) == ToInt([518019]) + ToInt([518029]) + ToInt([518039]) + ToInt([518049]) + ToInt([518059]) + ToInt([518069]) + ToInt([518079]) + ToInt([518089]) + ToInt([518099]) + ToInt([518119]) + ToInt([518129])",Descripcion="ERROR CUADRE TOTAL EJERCICIO ANTERIOR REDUCCIONES DE CAPITAL.",Codes="518139, 518019, 518029, 518039, 518049, 518059, 518069, 518079, 518089, 518099, 518119, 518129")]
	public object EvalCode_6_60(){
	return ToInt(GetValue("518139")) == ToInt(GetValue("518019")) + ToInt(GetValue("518029")) + ToInt(GetValue("518039")) + ToInt(GetValue("518049")) + ToInt(GetValue("518059")) + ToInt(GetValue("518069")) + ToInt(GetValue("518079")) + ToInt(GetValue("518089")) + ToInt(GetValue("518099")) + ToInt(GetValue("518119")) + ToInt(GetValue("518129"));}
	/// <summary>
	/// Row 526 uses the same twelve-code pattern: columns 019 to 099, 119 and 129 summed into 139.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=61,Cuadro="",Condicion="ToInt([526139]) == ToInt([526019]) + ToInt([526029]) + ToInt([526039]) + ToInt([526049]) + ToInt([526059]) + ToInt([526069]) + ToInt([526079]) + ToInt([526089]) + ToInt([526099]) + ToInt([526119]) + ToInt([526129])",Descripcion="ERROR CUADRE TOTAL OTRAS OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ANTERIOR.",Codes="526139, 526019, 526029, 526039, 526049, 526059, 526069, 526079, 526089, 526099, 526119, 526129")]
	public object EvalCode_6_61(){
	return ToInt(GetValue("526139")) == ToInt(GetValue("526019")) + ToInt(GetValue("526029")) + ToInt(GetValue("526039")) + ToInt(GetValue("526049")) + ToInt(GetValue("526059")) + ToInt(GetValue("526069")) + ToInt(GetValue("526079")) + ToInt(GetValue("526089")) + ToInt(GetValue("526099")) + ToInt(GetValue("526119")) + ToInt(GetValue("526129"));}
	/// <summary>
	/// Row 524's per-column cells 524019 to 524049 are also addends in rules 6_90 to 6_93 further
	/// down. Changing any of them affects both this total and those column balances.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=62,Cuadro="",Condicion="ToInt([524139]) == ToInt([524019]) + ToInt([524029]) + ToInt([524039]) + ToInt([524049]) + ToInt([524059]) + ToInt([524069]) + ToInt([524079]) + ToInt([524089]) + ToInt([524099]) + ToInt([524119]) + ToInt([524129])",Descripcion="ERROR CUADRE TOTAL OTRAS VARIACIONES DE PATRIMONIO NETO EJERCICIO ANTERIOR.",Codes="524139, 524019, 524029, 524039, 524049, 524059, 524069, 524079, 524089, 524099, 524119, 524129")]
	public object EvalCode_6_62(){
	// The comparison passes only on exact equality after ToInt, so a difference of one unit fails
	// the rule.
	return ToInt(GetValue("524139")) == ToInt(GetValue("524019")) + ToInt(GetValue("524029")) + ToInt(GetValue("524039")) + ToInt(GetValue("524049")) + ToInt(GetValue("524059")) + ToInt(GetValue("524069")) + ToInt(GetValue("524079")) + ToInt(GetValue("524089")) + ToInt(GetValue("524099")) + ToInt(GetValue("524119")) + ToInt(GetValue("524129"));}
	/// <summary>
	/// The five-digit codes follow a second scheme: a three-digit row, then column 01 to 09, 11 or
	/// 12, with column 13 as the total. Column 10 is not among the addends, just as 109 is absent
	/// in the six-digit rows.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=63,Cuadro="",Condicion="ToInt([51113]) == ToInt([51101]) + ToInt([51102]) + ToInt([51103]) + ToInt([51104]) + ToInt([51105]) + ToInt([51106]) + ToInt([51107]) + ToInt([51108]) + ToInt([51109]) + ToInt([51111]) + ToInt([51112])",Descripcion="ERROR CUADRE TOTAL SALDO FINAL DEL EJERCICIO ANTERIOR.",Codes="51113, 51101, 51102, 51103, 51104, 51105, 51106, 51107, 51108, 51109, 51111, 51112")]
	public object EvalCode_6_63(){
	// Cells 51101 to 51104 are also the targets of rules 6_90 to 6_93. A value there must equal
	// this row's column sum here and the column's five-row sum there.
	return ToInt(GetValue("51113")) == ToInt(GetValue("51101")) + ToInt(GetValue("51102")) + ToInt(GetValue("51103")) + ToInt(GetValue("51104")) + ToInt(GetValue("51105")) + ToInt(GetValue("51106")) + ToInt(GetValue("51107")) + ToInt(GetValue("51108")) + ToInt(GetValue("51109")) + ToInt(GetValue("51111")) + ToInt(GetValue("51112"));}
	/// <summary>
	/// Row 512 in the five-digit scheme is checked the same way. It is a different code from the
	/// six-digit 512019 to 512139 used in rules 6_78 to 6_89.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=64,Cuadro="",Condicion="ToInt([51213]) == ToInt([51201]) + ToInt([51202]) + ToInt([51203]) + ToInt([51204]) + ToInt([51205]) + ToInt([51206]) + ToInt([51207]) + ToInt([51208]) + ToInt([51209]) + ToInt([51211]) + ToInt([51212])",Descripcion="ERROR CUADRE TOTAL AJUSTES POR CAMBIOS DE CRITERIO DEL EJERCICIO ANTERIOR.",Codes="51213, 51201, 51202, 51203, 51204, 51205, 51206, 51207, 51208, 51209, 51211, 51212")]
	public object EvalCode_6_64(){
	return ToInt(GetValue("51213")) == ToInt(GetValue("51201")) + ToInt(GetValue("51202")) + ToInt(GetValue("51203")) + ToInt(GetValue("51204")) + ToInt(GetValue("51205")) + ToInt(GetValue("51206")) + ToInt(GetValue("51207")) + ToInt(GetValue("51208")) + ToInt(GetValue("51209")) + ToInt(GetValue("51211")) + ToInt(GetValue("51212"));}
	/// <summary>
	/// Row 513: columns 01 to 09, 11 and 12 must add up to 51313.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=65,Cuadro="",Condicion="ToInt([51313]) == ToInt([51301]) + ToInt([51302]) + ToInt([51303]) + ToInt([51304]) + ToInt([51305]) + ToInt([51306]) + ToInt([51307]) + ToInt([51308]) + ToInt([51309]) + ToInt([51311]) + ToInt([51312])",Descripcion="ERROR CUADRE TOTAL AJUSTES POR ERRORES DEL EJERCICIO ANTERIOR.",Codes="51313, 51301, 51302, 51303, 51304, 51305, 51306, 51307, 51308, 51309, 51311, 51312")]
	public object EvalCode_6_65(){
	return ToInt(GetValue("51313")) == ToInt(GetValue("51301")) + ToInt(GetValue("51302")) + ToInt(GetValue("51303")) + ToInt(GetValue("51304")) + ToInt(GetValue("51305")) + ToInt(GetValue("51306")) + ToInt(GetValue("51307")) + ToInt(GetValue("51308")) + ToInt(GetValue("51309")) + ToInt(GetValue("51311")) + ToInt(GetValue("51312"));}
	/// <summary>
	/// Row 514 in the five-digit scheme. The Descripcion places it at the start of the current
	/// year, while the six-digit 514 codes belong to the previous year.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=66,Cuadro="",Condicion="ToInt([51413]) == ToInt([51401]) + ToInt([51402]) + ToInt([51403]) + ToInt([51404]) + ToInt([51405]) + ToInt([51406]) + ToInt([51407]) + ToInt([51408]) + ToInt([51409]) + ToInt([51411]) + ToInt([51412])",Descripcion="ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ACTUAL.",Codes="51413, 51401, 51402, 51403, 51404, 51405, 51406, 51407, 51408, 51409, 51411, 51412")]
	public object EvalCode_6_66(){
	return ToInt(GetValue("51413")) == ToInt(GetValue("51401")) + ToInt(GetValue("51402")) + ToInt(GetValue("51403")) + ToInt(GetValue("51404")) + ToInt(GetValue("51405")) + ToInt(GetValue("51406")) + ToInt(GetValue("51407")) + ToInt(GetValue("51408")) + ToInt(GetValue("51409")) + ToInt(GetValue("51411")) + ToInt(GetValue("51412"));}
	/// <summary>
	/// Unlike the row totals, this rule compares one cell of the statement with 49500, the only
	/// code in this file outside the 51xxx to 53xxx ranges. By its Descripcion, that cell holds the
	/// profit-and-loss balance.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=67,Cuadro="",Condicion="ToInt([52813]) == ToInt([49500])",Descripcion="ERROR CUADRE RESULTADO DE LA CUENTA DE PÉRDIDAS Y GANANCIAS EJERCICIO ACTUAL NO COINCIDE CON EL SALDO DE LA CUENTA DE PÉRDIDAS Y GANANCIAS.",Codes="52813, 49500")]
	public object EvalCode_6_67(){
	// With a single value on each side, the rule passes whenever both convert to the same number,
	// including when both convert to zero.
	return ToInt(GetValue("52813")) == ToInt(GetValue("49500"));}
	/// <summary>
	/// Together with rule 6_67, this ties three cells together. For example, if 49500 reads as
	/// 3200, then both 52813 and 52808 must read as 3200 for the two rules to pass.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=68,Cuadro="",Condicion="ToInt([52808]) == ToInt([52813])",Descripcion="ERROR CUADRE RESULTADO CUENTA PÉRDIDAS Y GANANCIAS EJERCICIO ACTUAL (IMPORTE FILA Y COLUMNA TOTAL) EN ESTADO CAMBIOS PATRIMONIO NETO.",Codes="52808, 52813")]
	public object EvalCode_6_68(){
	// 52808 is row 528 in column 08, and 52813 is the same row's total column. This rule therefore
	// requires row 528 to hold its whole amount in column 08.
	return ToInt(GetValue("52808")) == ToInt(GetValue("52813"));}
	/// <summary>
	/// Row 530 is checked with the same eleven-addend pattern. Its six-digit counterparts 530019 to
	/// 530049 feed rules 6_90 to 6_93.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=69,Cuadro="",Condicion="ToInt([53013]) == ToInt([53001]) + ToInt([53002]) + ToInt([53003]) + ToInt([53004]) + ToInt([53005]) + ToInt([53006]) + ToInt([53007]) + ToInt([53008]) + ToInt([53009]) + ToInt([53011]) + ToInt([53012])",Descripcion="ERROR CUADRE TOTAL INGRESOS Y GASTOS RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL.",Codes="53013, 53001, 53002, 53003, 53004, 53005, 53006, 53007, 53008, 53009, 53011, 53012")]
	public object EvalCode_6_69(){
	return ToInt(GetValue("53013")) == ToInt(GetValue("53001")) + ToInt(GetValue("53002")) + ToInt(GetValue("53003")) + ToInt(GetValue("53004")) + ToInt(GetValue("53005")) + ToInt(GetValue("53006")) + ToInt(GetValue("53007")) + ToInt(GetValue("53008")) + ToInt(GetValue("53009")) + ToInt(GetValue("53011")) + ToInt(GetValue("53012"));}
	/// <summary>
	/// Row 527 follows the five-digit row-total pattern. Its Descripcion refers to tax income
	/// spread over several years.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=70,Cuadro="",Condicion="ToInt([52713]) == ToInt([52701]) + ToInt([52702]) + ToInt([52703]) + ToInt([52704]) + ToInt([52705]) + ToInt([52706]) + ToInt([52707]) + ToInt([52708]) + ToInt([52709]) + ToInt([52711]) + ToInt([52712])",Descripcion="ERROR CUADRE INGRESOS FISCALES A DISTRIBUIR EN VARIOS EJERCICIOS EJERCICIO ACTUAL.",Codes="52713, 52701, 52702, 52703, 52704, 52705, 52706, 52707, 52708, 52709, 52711, 52712")]
	public object EvalCode_6_70(){
	return ToInt(GetValue("52713")) == ToInt(GetValue("52701")) + ToInt(GetValue("52702")) + ToInt(GetValue("52703")) + ToInt(GetValue("52704")) + ToInt(GetValue("52705")) + ToInt(GetValue("52706")) + ToInt(GetValue("52707")) + ToInt(GetValue("52708")) + ToInt(GetValue("52709")) + ToInt(GetValue("52711")) + ToInt(GetValue("52712"));}
	/// <summary>
	/// Row 529: columns 01 to 09, 11 and 12 must add up to 52913.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=71,Cuadro="",Condicion="ToInt([52913]) == ToInt([52901]) + ToInt([52902]) + ToInt([52903]) + ToInt([52904]) + ToInt([52905]) + ToInt([52906]) + ToInt([52907]) + ToInt([52908]) + ToInt([52909]) + ToInt([52911]) + ToInt([52912])",Descripcion="ERROR CUADRE OTROS INGRESOS FISCALES RECONOCIDOS EN PATRIMONIO NETO EJERCICIO ACTUAL.",Codes="52913, 52901, 52902, 52903, 52904, 52905, 52906, 52907, 52908, 52909, 52911, 52912")]
	public object EvalCode_6_71(){
	return ToInt(GetValue("52913")) == ToInt(GetValue("52901")) + ToInt(GetValue("52902")) + ToInt(GetValue("52903")) + ToInt(GetValue("52904")) + ToInt(GetValue("52905")) + ToInt(GetValue("52906")) + ToInt(GetValue("52907")) + ToInt(GetValue("52908")) + ToInt(GetValue("52909")) + ToInt(GetValue("52911")) + ToInt(GetValue("52912"));}
	/// <summary>
	/// Row 516 uses the five-digit total. Its six-digit cells 516019 to 516049 also appear as
	/// addends in rules 6_90 to 6_93.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=72,Cuadro="",Condicion="ToInt([51613]) == ToInt([51601]) + ToInt([51602]) + ToInt([51603]) + ToInt([51604]) + ToInt([51605]) + ToInt([51606]) + ToInt([51607]) + ToInt([51608]) + ToInt([51609]) + ToInt([51611]) + ToInt([51612])",Descripcion="ERROR CUADRE TOTAL OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.",Codes="51613, 51601, 51602, 51603, 51604, 51605, 51606, 51607, 51608, 51609, 51611, 51612")]
	public object EvalCode_6_72(){
	return ToInt(GetValue("51613")) == ToInt(GetValue("51601")) + ToInt(GetValue("51602")) + ToInt(GetValue("51603")) + ToInt(GetValue("51604")) + ToInt(GetValue("51605")) + ToInt(GetValue("51606")) + ToInt(GetValue("51607")) + ToInt(GetValue("51608")) + ToInt(GetValue("51609")) + ToInt(GetValue("51611")) + ToInt(GetValue("51612"));}
	/// <summary>
	/// 51713 is a separate code from 517139 in rule 6_59. The two rules check different cells,
	/// which their Descriptions assign to the current and the previous year.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=73,Cuadro="",Condicion="ToInt([51713]) == ToInt([51701]) + ToInt([51702]) + ToInt([51703]) + ToInt([51704]) + ToInt([51705]) + ToInt([51706]) + ToInt([51707]) + ToInt([51708]) + ToInt([51709]) + ToInt([51711]) + ToInt([51712])",Descripcion="ERROR CUADRE TOTAL AUMENTOS DE CAPITAL EJERCICIO ACTUAL.",Codes="51713, 51701, 51702, 51703, 51704, 51705, 51706, 51707, 51708, 51709, 51711, 51712")]
	public object EvalCode_6_73(){
	return ToInt(GetValue("51713")) == ToInt(GetValue("51701")) + ToInt(GetValue("51702")) + ToInt(GetValue("51703")) + ToInt(GetValue("51704")) + ToInt(GetValue("51705")) + ToInt(GetValue("51706")) + ToInt(GetValue("51707")) + ToInt(GetValue("51708")) + ToInt(GetValue("51709")) + ToInt(GetValue("51711")) + ToInt(GetValue("51712"));}
	/// <summary>
	/// Row 518 is checked in the current-year scheme, in parallel with rule 6_60 for 518139.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=74,Cuadro="",Condicion="ToInt([51813]) == ToInt([51801]) + ToInt([51802]) + ToInt([51803]) + ToInt([51804]) + ToInt([51805]) + ToInt([51806]) + ToInt([51807]) + ToInt([51808]) + ToInt([51809]) + ToInt([51811]) + ToInt([51812])",Descripcion="ERROR CUADRE TOTAL REDUCCIONES DE CAPITAL EJERCICIO ACTUAL.",Codes="51813, 51801, 51802, 51803, 51804, 51805, 51806, 51807, 51808, 51809, 51811, 51812")]
	public object EvalCode_6_74(){
	return ToInt(GetValue("51813")) == ToInt(GetValue("51801")) + ToInt(GetValue("51802")) + ToInt(GetValue("51803")) + ToInt(GetValue("51804")) + ToInt(GetValue("51805")) + ToInt(GetValue("51806")) + ToInt(GetValue("51807")) + ToInt(GetValue("51808")) + ToInt(GetValue("51809")) + ToInt(GetValue("51811")) + ToInt(GetValue("51812"));}
	/// <summary>
	/// Row 526 is checked in the current-year scheme, in parallel with rule 6_61. Both Descriptions
	/// name other operations with partners or owners.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=75,Cuadro="",Condicion="ToInt([52613]) == ToInt([52601]) + ToInt([52602]) + ToInt([52603]) + ToInt([52604]) + ToInt([52605]) + ToInt([52606]) + ToInt([52607]) + ToInt([52608]) + ToInt([52609]) + ToInt([52611]) + ToInt([52612])",Descripcion="ERROR CUADRE TOTAL OTRAS OPERACIONES CON SOCIOS O PROPIETARIOS EJERCICIO ACTUAL.",Codes="52613, 52601, 52602, 52603, 52604, 52605, 52606, 52607, 52608, 52609, 52611, 52612")]
	public object EvalCode_6_75(){
	return ToInt(GetValue("52613")) == ToInt(GetValue("52601")) + ToInt(GetValue("52602")) + ToInt(GetValue("52603")) + ToInt(GetValue("52604")) + ToInt(GetValue("52605")) + ToInt(GetValue("52606")) + ToInt(GetValue("52607")) + ToInt(GetValue("52608")) + ToInt(GetValue("52609")) + ToInt(GetValue("52611")) + ToInt(GetValue("52612"));}
	/// <summary>
	/// Row 524 is checked in the current-year scheme, in parallel with rule 6_62.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=76,Cuadro="",Condicion="ToInt([52413]) == ToInt([52401]) + ToInt([52402]) + ToInt([52403]) + ToInt([52404]) + ToInt([52405]) + ToInt([52406]) + ToInt([52407]) + ToInt([52408]) + ToInt([52409]) + ToInt([52411]) + ToInt([52412])",Descripcion="ERROR CUADRE TOTAL OTRAS VARIACIONES DE PATRIMONIO NETO EJERCICIO ACTUAL.",Codes="52413, 52401, 52402, 52403, 52404, 52405, 52406, 52407, 52408, 52409, 52411, 52412")]
	public object EvalCode_6_76(){
	return ToInt(GetValue("52413")) == ToInt(GetValue("52401")) + ToInt(GetValue("52402")) + ToInt(GetValue("52403")) + ToInt(GetValue("52404")) + ToInt(GetValue("52405")) + ToInt(GetValue("52406")) + ToInt(GetValue("52407")) + ToInt(GetValue("52408")) + ToInt(GetValue("52409")) + ToInt(GetValue("52411")) + ToInt(GetValue("52412"));}
	/// <summary>
	/// Row 525 holds the current-year final balance per its Descripcion. Its total 52513 is checked
	/// only against its own columns here.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=77,Cuadro="",Condicion="ToInt([52513]) == ToInt([52501]) + ToInt([52502]) + ToInt([52503]) + ToInt([52504]) + ToInt([52505]) + ToInt([52506]) + ToInt([52507]) + ToInt([52508]) + ToInt([52509]) + ToInt([52511]) + ToInt([52512])",Descripcion="ERROR CUADRE TOTAL SALDO FINAL EJERCICIO ACTUAL.",Codes="52513, 52501, 52502, 52503, 52504, 52505, 52506, 52507, 52508, 52509, 52511, 52512")]
	public object EvalCode_6_77(){
	// This is the last row-total rule in the file. The rules that follow check a column down
	// several rows instead of a row across columns.
	return ToInt(GetValue("52513")) == ToInt(GetValue("52501")) + ToInt(GetValue("52502")) + ToInt(GetValue("52503")) + ToInt(GetValue("52504")) + ToInt(GetValue("52505")) + ToInt(GetValue("52506")) + ToInt(GetValue("52507")) + ToInt(GetValue("52508")) + ToInt(GetValue("52509")) + ToInt(GetValue("52511")) + ToInt(GetValue("52512"));}
	/// <summary>
	/// From here to rule 6_89, each rule fixes one column suffix and requires row 514 to equal rows
	/// 511 + 512 + 513 in that column. Suffixes run 019 to 099, then 119, 129 and 139.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=78,Cuadro="",Condicion="ToInt([514019]) == ToInt([511019]) + ToInt([512019]) + ToInt([513019])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL ESCRITURADO.",Codes="514019, 511019, 512019, 513019")]
	public object EvalCode_6_78(){
	// Example: 511019 = 1000, 512019 = -200 and 513019 = 50 pass only if 514019 reads as 850. A
	// negative addend lowers the expected value the same way here.
	return ToInt(GetValue("514019")) == ToInt(GetValue("511019")) + ToInt(GetValue("512019")) + ToInt(GetValue("513019"));}
	/// <summary>
	/// Same three-row sum for column 029.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=79,Cuadro="",Condicion="ToInt([514029]) == ToInt([511029]) + ToInt([512029]) + ToInt([513029])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL NO EXIGIDO.",Codes="514029, 511029, 512029, 513029")]
	public object EvalCode_6_79(){
	return ToInt(GetValue("514029")) == ToInt(GetValue("511029")) + ToInt(GetValue("512029")) + ToInt(GetValue("513029"));}
	/// <summary>
	/// Column 039: 514039 must equal the sum of rows 511, 512 and 513 in that column.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=80,Cuadro="",Condicion="ToInt([514039]) == ToInt([511039]) + ToInt([512039]) + ToInt([513039])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN PRIMA DE EMISIÓN.",Codes="514039, 511039, 512039, 513039")]
	public object EvalCode_6_80(){
	return ToInt(GetValue("514039")) == ToInt(GetValue("511039")) + ToInt(GetValue("512039")) + ToInt(GetValue("513039"));}
	/// <summary>
	/// Column 049. 514049 is reused as an addend in rule 6_93.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=81,Cuadro="",Condicion="ToInt([514049]) == ToInt([511049]) + ToInt([512049]) + ToInt([513049])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.",Codes="514049, 511049, 512049, 513049")]
	public object EvalCode_6_81(){
	return ToInt(GetValue("514049")) == ToInt(GetValue("511049")) + ToInt(GetValue("512049")) + ToInt(GetValue("513049"));}
	/// <summary>
	/// Column 059 follows the same pattern.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=82,Cuadro="",Condicion="ToInt([514059]) == ToInt([511059]) + ToInt([512059]) + ToInt([513059])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN ACCIONES Y PARTICIPACIONES EN PATRIMONIO PROPIAS.",Codes="514059, 511059, 512059, 513059")]
	public object EvalCode_6_82(){
	return ToInt(GetValue("514059")) == ToInt(GetValue("511059")) + ToInt(GetValue("512059")) + ToInt(GetValue("513059"));}
	/// <summary>
	/// Column 069 follows the same pattern.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=83,Cuadro="",Condicion="ToInt([514069]) == ToInt([511069]) + ToInt([512069]) + ToInt([513069])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADOS DE EJERCICIOS ANTERIORES.",Codes="514069, 511069, 512069, 513069")]
	public object EvalCode_6_83(){
	return ToInt(GetValue("514069")) == ToInt(GetValue("511069")) + ToInt(GetValue("512069")) + ToInt(GetValue("513069"));}
	/// <summary>
	/// Column 079 follows the same pattern.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=84,Cuadro="",Condicion="ToInt([514079]) == ToInt([511079]) + ToInt([512079]) + ToInt([513079])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN OTRAS APORTACIONES DE SOCIOS.",Codes="514079, 511079, 512079, 513079")]
	public object EvalCode_6_84(){
	return ToInt(GetValue("514079")) == ToInt(GetValue("511079")) + ToInt(GetValue("512079")) + ToInt(GetValue("513079"));}
	/// <summary>
	/// Column 089 follows the same pattern.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=85,Cuadro="",Condicion="ToInt([514089]) == ToInt([511089]) + ToInt([512089]) + ToInt([513089])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN RESULTADO DEL EJERCICIO.",Codes="514089, 511089, 512089, 513089")]
	public object EvalCode_6_85(){
	return ToInt(GetValue("514089")) == ToInt(GetValue("511089")) + ToInt(GetValue("512089")) + ToInt(GetValue("513089"));}
	/// <summary>
	/// Column 099 follows the same pattern. The next rule moves straight to 119, matching the
	/// absence of 109 in the row totals above.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=86,Cuadro="",Condicion="ToInt([514099]) == ToInt([511099]) + ToInt([512099]) + ToInt([513099])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN DIVIDENDO A CUENTA.",Codes="514099, 511099, 512099, 513099")]
	public object EvalCode_6_86(){
	return ToInt(GetValue("514099")) == ToInt(GetValue("511099")) + ToInt(GetValue("512099")) + ToInt(GetValue("513099"));}
	/// <summary>
	/// Column 119 follows the same pattern.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=87,Cuadro="",Condicion="ToInt([514119]) == ToInt([511119]) + ToInt([512119]) + ToInt([513119])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN AJUSTES EN PATRIMONIO NETO.",Codes="514119, 511119, 512119, 513119")]
	public object EvalCode_6_87(){
	return ToInt(GetValue("514119")) == ToInt(GetValue("511119")) + ToInt(GetValue("512119")) + ToInt(GetValue("513119"));}
	/// <summary>
	/// Column 129 follows the same pattern.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=88,Cuadro="",Condicion="ToInt([514129]) == ToInt([511129]) + ToInt([512129]) + ToInt([513129])",Descripcion="ERROR CUADRE SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES EN SUBVENCIONES, DONACIONES Y LEGADOS RECIBIDOS.",Codes="514129, 511129, 512129, 513129")]
	public object EvalCode_6_88(){
	return ToInt(GetValue("514129")) == ToInt(GetValue("511129")) + ToInt(GetValue("512129")) + ToInt(GetValue("513129"));}
	/// <summary>
	/// Column 139 is the total column of each six-digit row. Values consistent with rules 6_59 to
	/// 6_62 and 6_78 to 6_88 can still fail here if the row totals themselves disagree.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=89,Cuadro="",Condicion="ToInt([514139]) == ToInt([511139]) + ToInt([512139]) + ToInt([513139])",Descripcion="ERROR CUADRE TOTAL SALDO AJUSTADO INICIO EJERCICIO ANTERIOR POR VARIACIONES TOTAL.",Codes="514139, 511139, 512139, 513139")]
	public object EvalCode_6_89(){
	// 514139, 511139, 512139 and 513139 appear in no other rule in this file, so this is their
	// only check here.
	return ToInt(GetValue("514139")) == ToInt(GetValue("511139")) + ToInt(GetValue("512139")) + ToInt(GetValue("513139"));}
	/// <summary>
	/// From here on, a five-digit previous-year final balance must equal the sum of five six-digit
	/// cells in one column: rows 514, 528, 530, 516 and 524. The missing space before the third
	/// plus sign in Condicion changes nothing, because the body is what runs.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=90,Cuadro="",Condicion="ToInt([51101]) == ToInt([514019]) + ToInt([528019])+ ToInt([530019]) + ToInt([516019]) + ToInt([524019])",Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL ESCRITURADO.",Codes="51101, 514019, 528019, 530019, 516019, 524019")]
	public object EvalCode_6_90(){
	// Example: 514019 = 600, 528019 = 0, 530019 = 0, 516019 = 400 and 524019 = -50 pass only if
	// 51101 reads as 950. The same 51101 must also satisfy the row total in rule 6_63.
	return ToInt(GetValue("51101")) == ToInt(GetValue("514019")) + ToInt(GetValue("528019")) + ToInt(GetValue("530019")) + ToInt(GetValue("516019")) + ToInt(GetValue("524019"));}
	/// <summary>
	/// Column 02 of the final balance is checked against the column 029 cells of the five rows.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=91,Cuadro="",Condicion="ToInt([51102]) == ToInt([514029]) + ToInt([528029]) + ToInt([530029]) + ToInt([516029]) + ToInt([524029])",Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN CAPITAL NO EXIGIDO.",Codes="51102, 514029, 528029, 530029, 516029, 524029")]
	public object EvalCode_6_91(){
	return ToInt(GetValue("51102")) == ToInt(GetValue("514029")) + ToInt(GetValue("528029")) + ToInt(GetValue("530029")) + ToInt(GetValue("516029")) + ToInt(GetValue("524029"));}
	/// <summary>
	/// Column 03 of the final balance is checked against the column 039 cells.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=92,Cuadro="",Condicion="ToInt([51103]) == ToInt([514039]) + ToInt([528039]) + ToInt([530039]) + ToInt([516039]) + ToInt([524039])",Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN PRIMA DE EMISIÓN.",Codes="51103, 514039, 528039, 530039, 516039, 524039")]
	public object EvalCode_6_92(){
	return ToInt(GetValue("51103")) == ToInt(GetValue("514039")) + ToInt(GetValue("528039")) + ToInt(GetValue("530039")) + ToInt(GetValue("516039")) + ToInt(GetValue("524039"));}
	/// <summary>
	/// Column 04 of the final balance is checked against the column 049 cells. These rules cover
	/// columns 01 to 04 only.
	/// </summary>
	[ErrorBOEAttribute(Tipo=6,Orden=93,Cuadro="",Condicion="ToInt([51104]) == ToInt([514049]) + ToInt([528049]) + ToInt([530049]) + ToInt([516049]) + ToInt([524049])",Descripcion="ERROR CUADRE SALDO FINAL DEL EJERCICIO ANTERIOR POR VARIACIONES EN RESERVAS.",Codes="51104, 514049, 528049, 530049, 516049, 524049")]
	public object EvalCode_6_93(){
	// The final two closing braces end this method and the partial class.
	return ToInt(GetValue("51104")) == ToInt(GetValue("514049")) + ToInt(GetValue("528049")) + ToInt(GetValue("530049")) + ToInt(GetValue("516049")) + ToInt(GetValue("524049"));}}
#endregion
}
