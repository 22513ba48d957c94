/*
 * Lists purchase delivery notes in a browser and loads the chosen one into the open document.
 * _PopulateBrowser sets the document type, calls the base method, then builds the SQL tables,
 * columns, headings and grouping as text. The optional work-site and currency pieces are added
 * under the same flags to both columns and headings, so each heading keeps lining up with its
 * column. _Cargar_Documento moves the document to the selected number and supplier.
 * _Validar_Documento runs the base check only for a document that has content.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.docsven;

namespace brinoria.botones
{
	public class btBrowAlbaranCompra : btBrowDocsCompra
	{

		protected internal override void _PopulateBrowser()
		{
			_TipoDocumento = eTipoDocumento.AlbaranCompra;
			base._PopulateBrowser();
			_Titulo = "Albaranes de compra";
			_Clave = "PROVEEDOR,DOCUMENTO";
			
			// The supplier join is inner, so a note without a matching supplier row is not listed.
			// The contact join only takes the row flagged as default.
			_Tabla = "C_ALBCOM as a INNER JOIN " + DB.SQLDatabase("proveed") + " as b ON a.PROVEEDOR=b.CODIGO";
			_Tabla += " Left Join " + DB.SQLDatabase("gestion", "contlf_pro") + " as t on b.codigo = t.proveedor and t.predet=" + DB.SQLTrue();
			_Tabla += " Left Join " + DB.SQLDatabase("gestion", "portesc") + " as p on a.proveedor = p.proveedor and a.numero = p.albaran";
			if (llObra)
			{
				_Tabla += lcTablaObra;
			}

			if (llDivisaCompra)
			{
				_Tabla += lcTablMoneda;
			}
			
			_Campos = "a.IMPRESO,";
			_Campos += "a.NUMERO as DOCUMENTO, " + lcFecha;
			_Campos += ", " + lcFactura + " as FACTURA";
			_Campos += ", a.PROVEEDOR, Max(b.NOMBRE) As NOMBRE";
			
			if (!_NoVisualizarCostes)
			{
				// IMPORTE is reduced by PRONTO percent: IMPORTE 200 with PRONTO 5 gives 200 - 10 =
				// 190.
				string tdoc = "Max( a.IMPORTE - (a.IMPORTE * a.PRONTO / 100) )";
				
				_Campos += ", Max(a.TOTALDOC) As TOTALDOC, " + tdoc + " As IMPORTE";
				if (llDivisaCompra)
				{
					_Campos += lcCamposMoneda;
				}
			}
			
			_Campos += ", Max(b.email) as email, Max(" + DB.SQLNvl("t.telefono", "''") + ") as telefono";
			_Campos += ", Max(a.encargado) as encargado";
			
			if (llObra)
			{
				_Campos += lcCamposObra;
			}
			_Campos += ", Max(Cast(a.observacio as char(50))) as observacio";

			_Titulos_Campos = "Impreso, Documento, Fecha";
			_Titulos_Campos += ", Factura";
			_Titulos_Campos += ", Proveedor, Nombre proveedor";
			
			if (!_NoVisualizarCostes)
			{
				_Titulos_Campos += ", Total Documento, Base";
				if (llDivisaCompra)
				{
					_Titulos_Campos += lcTitulosMoneda;
				}
			}
			
			_Titulos_Campos += ", Email, Teléfono";
			_Titulos_Campos += ", Encargado";
			
			if (llObra)
			{
				_Titulos_Campos += lcTitulosObra;
			}
			_Titulos_Campos += ", Observaciones";

			// Columns outside this list are wrapped in Max so the grouped query stays valid.
			_GroupBy = "a.NUMERO, a.PROVEEDOR, a.TRASPASADO, a.IMPRESO";
		}

		protected internal override bool _Cargar_Documento(bool aceptar)
		{
			//cargamos codigos y los pasamos
			if (aceptar)
			{
				if (_Documento == null)
				{
					return false;
				}

				// If the selected row is already the loaded document, no navigation happens and
				// false is returned.
				if (_CodigosDiccionario["DOCUMENTO"].ToString() == _Documento._Numero && _CodigosDiccionario["PROVEEDOR"].ToString() == _Documento._Cabecera._Proveedor)
				{
					return false;
				}

				Dictionary<string, object> args = new Dictionary<string, object>();

				args.Add("C.EMPRESA", lcEmpresa);
				args.Add("C.NUMERO", _CodigosDiccionario["DOCUMENTO"]);
				args.Add("C.PROVEEDOR", _CodigosDiccionario["PROVEEDOR"]);

				_Documento._Navegacion._GoTo(args);
			}

			return aceptar;
		}

		protected internal override bool _Validar_Documento()
		{
			bool aceptar = true;

			// A blank number or supplier, or an empty document, skips the base check and is
			// accepted.
			if (!string.IsNullOrWhiteSpace(_Documento._Numero) && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor) && !_Documento._Documento_Vacio())
			{
				aceptar = base._Validar_Documento();
			}

			return aceptar;
		}
	}
}
