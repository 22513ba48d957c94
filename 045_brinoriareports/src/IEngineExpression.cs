/*
 * Builds the expression text that a report variable evaluates, with one class for each kind of
 * source. Each subclass implements _GenerateExpression and a default name. The shared base stores
 * a normalized _VarName and falls back to that default when none is set. GlovaBarExpression reads
 * a global variable, the CampoAdicionales classes read additional document fields through SQL or a
 * helper function, and SQLValorExpression turns a chain of selected nodes into a SELECT with inner
 * joins. The '" + ... + "' fragments close and reopen the quoted text so that report field values
 * are spliced in.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.reports {
	public class GlovaBarExpression:IEngineExpression {
		public override string _GenerateExpression() {
			// Example: _VarName "total" yields GetVariable("total").
			return string.Format(@"GetVariable(""{0}"")", _VarName);
		}
		public override string _InitialVarName {
			get{ return "Variable";}
		}
	}
	/// <summary>
	/// Shared data for additional-field expressions: the field code, the report table name used as
	/// a prefix for key fields, and the document type.
	/// </summary>
	public abstract class CampoAdicionalesExpression : IEngineExpression {
		private String _cCodigo;
		public String _Codigo {
			get{ return _cCodigo;}
			set{ _cCodigo = value;}
		}

		private String _cReportObject;
		public String _ReportObject {
			get{ return _cReportObject;}
			set{ _cReportObject = value;}
		}

		private TipoDocumento _oTipoDocumento;
		public TipoDocumento _TipoDocumento {
			get{ return _oTipoDocumento;}
			set{ _oTipoDocumento = value;}
		}
	}
	public class CampoAdicionalesTextExpression : CampoAdicionalesExpression {
		public override string _InitialVarName {
			get{ return "CampoTextAdi";}
		}
		public override string _GenerateExpression() {
			String lcSQL;
			//SELECT CARACTERISTICA FROM ALBV_ADI WHERE EMPRESA = CString(Albaran_Cabecera.EMPRESA) AND NUMERO = CString(Albaran_Cabecera.NUMERO) AND LETRA = CString(Albaran_Cabecera.LETRA)
			lcSQL=String.Format("SELECT {0} FROM GESTION!{1} WHERE EMPRESA = '\" + CString({2}.EMPRESA) + \"' AND NUMERO = '\" + CString({2}.NUMERO) + \"' AND LETRA = '\" + CString({2}.LETRA) + \"' ", _Codigo, _GetTable(), _ReportObject);

			// Example: code COLOR, an order document and report object Cab give ValorSQL("SELECT
			// COLOR FROM GESTION!PEDV_ADI WHERE EMPRESA = '" + CString(Cab.EMPRESA) + "' AND
			// NUMERO = ... AND LETRA = ... ").
			return String.Format(@"ValorSQL(""{0}"")", lcSQL);
		}
		private object _GetTable() {
			string lcTabla;

			// Albaven and any type without its own case map to ALBV_ADI.
			switch (_TipoDocumento._TipoDocumento) {
				case TipoDocumento.eTipoDocumento.Presuven:
					lcTabla = "PRES_ADI";
					break;
				case TipoDocumento.eTipoDocumento.Pediven:
					lcTabla = "PEDV_ADI";
					break;
				case TipoDocumento.eTipoDocumento.Depoven:
					lcTabla = "DEPV_ADI";
					break;
				case TipoDocumento.eTipoDocumento.Albaven:
				default:
					lcTabla = "ALBV_ADI";
					break;
			}

			return lcTabla;
		}
	}
	public class CampoAdicionalesFieldExpression : CampoAdicionalesExpression {
		public override string _InitialVarName {
			get{ return "CampoAdi";}
		}
		/// <summary>
		/// Purchase documents are keyed by EMPRESA, NUMERO and PROVEEDOR, and sales documents by
		/// EMPRESA, NUMERO, LETRA and CLIENTE.
		/// </summary>
		public override string _GenerateExpression() {
			string lcExpression;
			//Valor_Adi_Doc_Venta("CAMPO", CString(Albaran_Cabecera.EMPRESA),  CString(Albaran_Cabecera.NUMERO),  CString(Albaran_Cabecera.LETRA),  CString(Albaran_Cabecera.CLIENTE), False)

			if (_TipoDocumento._IsDocCompra) {
				lcExpression = String.Format(@"Valor_Adi_Doc_Compra(""{0}"", CString({1}.EMPRESA), CString({1}.NUMERO), CString({1}.PROVEEDOR), false)", _Codigo, _ReportObject);
			}
			else {
				lcExpression = String.Format(@"Valor_Adi_Doc_Venta(""{0}"", CString({1}.EMPRESA),  CString({1}.NUMERO),  CString({1}.LETRA),  CString({1}.CLIENTE), false)", _Codigo, _ReportObject);
			}
			return lcExpression;
		}
	}
	public class SQLValorExpression : IEngineExpression {
		private Report _oReport;

		private System.Collections.Generic.List<brinoria.reports.Form.NodePath> _oPathNodeSelected;
		public System.Collections.Generic.List<brinoria.reports.Form.NodePath> _PathNodeSelected {
			get { return _oPathNodeSelected; }
			set { _oPathNodeSelected = value; }
		}

		/// <summary>
		/// An empty node list returns an empty string. One node gives a direct field reference, and
		/// several nodes give a ValorSQL query.
		/// </summary>
		public override string _GenerateExpression() {
			string lcExpression ="";
			string lcTable = "";

			if (_oPathNodeSelected.Count == 1) {
				brinoria.reports.Form.NodePath toNode = _oPathNodeSelected[0];
				lcExpression = _GetField(toNode._DataField._Table, toNode._DataField._Column);
			} else if (_oPathNodeSelected.Count > 1) {
				string lcValorSQL ="";

				for (int i = 0; i < _oPathNodeSelected.Count; i++) {
					brinoria.reports.Form.NodePath toNode = _oPathNodeSelected[i];

					// The first node is the selected field: its column is selected from its own
					// table under the alias ori.
					if (i == 0) {	//Primera tabla del SQL
						lcTable = "ori";
						lcValorSQL = String.Format("SELECT {3}.{0} FROM {1}!{2} as {3} ", toNode._DataField._Column, toNode._DataField._DataBase, toNode._DataField._Table, lcTable);
					} else if (i == _oPathNodeSelected.Count-1) {	//Última tabla del SQL
						if(toNode._RelationDataField.Count>0){
							string lcSubWhere=string.Empty;
							foreach(brinoria.reports.Form.NodePath.RelationDataField oRelation in toNode._RelationDataField){
								if(!string.IsNullOrEmpty(lcSubWhere)){
									lcSubWhere+=" AND ";
								}
								// When one side of a relation has no column, the other side's text
								// goes to _GetField, which reads a "column:value" form as a
								// literal condition.
								if(string.IsNullOrEmpty(oRelation._DataFieldA._Column) || string.IsNullOrEmpty(oRelation._DataFieldB._Column)){
									lcSubWhere+=string.Format("{0}", _GetField(lcTable, string.IsNullOrEmpty(oRelation._DataFieldB._Column)?oRelation._DataFieldA._Column:oRelation._DataFieldB._Column));
								}
								else{
									lcSubWhere+=string.Format("{0}.{1} = '\" + {2} + \"' ", lcTable, oRelation._DataFieldB._Column, _GetField(oRelation._DataFieldA._Table, oRelation._DataFieldA._Column));
								}
							}
							lcValorSQL = lcValorSQL + " WHERE " + lcSubWhere;
						}
						else{
							lcValorSQL += String.Format(" WHERE {0}.{1} = '\" + {2} + \"' ", lcTable, toNode._DataFieldRelation._Column, _GetField(toNode._DataField._Table, toNode._DataField._Column));
						}
					}
					else {
						// Each middle node adds an INNER JOIN aliased i plus its index. Only the
						// first complete relation writes the table and ON, and later ones add
						// conditions joined by AND.
						if(toNode._RelationDataField.Count>0){
							string lcSubInnerJoin=string.Empty;
							bool llJoinTable=false;
							foreach(brinoria.reports.Form.NodePath.RelationDataField oRelation in toNode._RelationDataField){
								if(!string.IsNullOrEmpty(lcSubInnerJoin)){
									lcSubInnerJoin+=" AND ";
								}
								if(string.IsNullOrEmpty(oRelation._DataFieldA._Column) || string.IsNullOrEmpty(oRelation._DataFieldB._Column)){
									lcSubInnerJoin+=string.Format("{0}", _GetField(lcTable, string.IsNullOrEmpty(oRelation._DataFieldB._Column)?oRelation._DataFieldA._Column:oRelation._DataFieldB._Column));
								}
								else{
									lcSubInnerJoin+=string.Format(llJoinTable ? "{3}.{4} = i{0}.{5} " : " {1}!{2} as i{0} ON {3}.{4} = i{0}.{5} ", i, oRelation._DataFieldA._DataBase, oRelation._DataFieldA._Table, lcTable, oRelation._DataFieldA._Column, oRelation._DataFieldB._Column);
									llJoinTable=true;
								}
							}
							lcValorSQL = lcValorSQL + " INNER JOIN " + lcSubInnerJoin;
						}
						else{
							lcValorSQL += String.Format(" INNER JOIN {1}!{2} as i{0} ON {3}.{4} = i{0}.{5}  ", i, toNode._DataField._DataBase, toNode._DataField._Table, lcTable, toNode._DataFieldRelation._Column, toNode._DataField._Column);				
						}
						
						// The new alias becomes the table that the next node joins against.
						// Example: with three nodes, ori is joined to i1, and the WHERE then tests
						// i1.
						lcTable = string.Format("i{0}", i);
					}
				}
				
				lcExpression = String.Format(@"ValorSQL(""{0}"")", lcValorSQL);
			}
			return lcExpression;
		}
		/// <summary>
		/// Turns a table and column into text for the query. "column:value" becomes a condition;
		/// otherwise the result is a field of the report table, renamed to the report column whose
		/// DataLink equals "table.column".
		/// </summary>
		private string _GetField(String tcTable, String tcColumn) {
			string lcDataField;
			if (tcColumn.Contains(":")) {
				String[] lcVar = tcColumn.Split(':');
				String lcValorSQL = lcVar[1].Trim();

				DataRow[] toFound = new DataRow[0];
				// A bare value is looked up among the global variables and, if found, spliced in
				// as GetVariable. A value quoted on one side only gets the missing quote, so 'ES
				// becomes 'ES'.
				if (!lcValorSQL.StartsWith("'") && !lcValorSQL.EndsWith("'")) {
					toFound = _oReport._DataTrasp._GlobalVar.Select(string.Format("Variable = '{0}'", lcValorSQL.Replace("'", "''")));
				} else if (lcValorSQL.StartsWith("'") && !lcValorSQL.EndsWith("'")) {
					lcValorSQL += "'";
				} else if (!lcValorSQL.StartsWith("'") && lcValorSQL.EndsWith("'")) {
					lcValorSQL = "'" + lcValorSQL;
				}
				
				lcDataField = string.Format("{0}.{1} = {2} ", tcTable, lcVar[0], (toFound.Length>0?string.Format("\" + GetVariable(\"{0}\") + \"", lcValorSQL):lcValorSQL));
			} else {
				lcDataField = string.Format("{0}.{1}", _oReport._TableName, tcColumn);
				string lcInicial= string.Format("{0}.{1}", tcTable, tcColumn);
				// The first report column whose DataLink matches wins; without a match, the column
				// keeps its own name under the report table.
				foreach (DataColumn toColumn in _oReport._ReportData.Columns) {
					if (toColumn.ExtendedProperties.ContainsKey("DataLink")) {
						if (lcInicial == Convert.ToString(toColumn.ExtendedProperties["DataLink"])) {
							return string.Format("{0}.{1}", _oReport._TableName, toColumn.ColumnName);
						}
					}
				}
			}
			return lcDataField;
		}
		
		public SQLValorExpression(Report toReport){
			_oReport=toReport;
		}
		public override string _InitialVarName {
			get{ return "SQLValor";}
		}
	}
	/// <summary>
	/// Base for all expressions: subclasses supply the generated text and a default name.
	/// </summary>
	public abstract class IEngineExpression {
		public abstract string _GenerateExpression();
		public abstract string _InitialVarName{get;}
		
		private String _cVarName;
		public string _VarName{
			get{ 
				if(!string.IsNullOrEmpty(_cVarName)){
					return _cVarName;
				}
				else{
					return _InitialVarName;
				}
			}
			// Stored names pass through _ValidateName, so they are lowercase ASCII letters and
			// digits only.
			set{ _cVarName=this._ValidateName(value);}
		}
		
		/// <summary>
		/// Lowercases the text, folds accented vowels and ñ to plain letters, then removes
		/// everything outside a-z and 0-9. Example: "Año Fiscal" becomes "anofiscal".
		/// </summary>
		private string _ValidateName(string inputString){
			inputString=inputString.ToLower();
			//permitted characters are a to z 0 to 9 only
			Regex loRegExpA=new Regex(@"[á|à|ä|â]", RegexOptions.Compiled);
			Regex loRegExpE=new Regex(@"[é|è|ë|ê]", RegexOptions.Compiled);
			Regex loRegExpI=new Regex(@"[í|ì|ï|î]", RegexOptions.Compiled);
			Regex loRegExpO=new Regex(@"[ó|ò|ö|ô]", RegexOptions.Compiled);
			Regex loRegExpU=new Regex(@"[ú|ù|ü|û]", RegexOptions.Compiled);
			Regex loRegExpN=new Regex(@"[ñ|Ñ]", RegexOptions.Compiled);

			inputString = loRegExpA.Replace(inputString, "a");
			inputString = loRegExpE.Replace(inputString, "e");
			inputString = loRegExpI.Replace(inputString, "i");
			inputString = loRegExpO.Replace(inputString, "o");
			inputString = loRegExpU.Replace(inputString, "u");
			inputString = loRegExpN.Replace(inputString, "n");
			
			inputString = Regex.Replace(inputString.ToLower(), "[^a-z0-9]+", "", RegexOptions.Compiled);   
			return inputString;
		}
	}
}
