/*
 * Handles a purchase delivery-note line: it checks the stored line by its document key and builds
 * the query that finds the sales delivery note this line was sent to.
 */
using System;
using brinoria.db;
using brinoria.interficies;

using System.Windows.Forms;

namespace brinoria.docscompra
{
	public partial class ewDocCompraLinALBARAN : DocsCompra.ewDocCompraLin, brinoria.interficies.IDocCompraLin, brinoria.interficies.IDocumentLinea
	{

		protected override bool _Existe_Linea_Documento()
		{
			// The key is company, number, supplier and line, all taken from the parent document
			// except the line number.
			string[] pcClaves = { "EMPRESA", "NUMERO", "PROVEEDOR", "LINIA" };
			string[] pcValores = new string[4];
			pcValores[0] = _oDocumentoRef._Empresa;
			pcValores[1] = _oDocumentoRef._Numero;
			pcValores[2] = _oDocumentoRef._Cabecera._Proveedor;
			pcValores[3] = Convert.ToString(_Linea);
			// Returns true when the NUMERO lookup comes back null or empty.
			return System.Convert.ToBoolean(String.IsNullOrEmpty(Convert.ToString(DB.SQLValor(_oDocumentoRef._cTablaDatos, pcClaves, pcValores, "NUMERO"))));
		}


		protected override void _Buscar_Documento_Destino_Compras(ref string lcSql)
		{
			// The reference holds the letter in its first two characters and the number in the
			// next ten.
			if (String.IsNullOrWhiteSpace(_AlbaranVenta))
			{
				// An empty string means no destination query is run.
				lcSql = "";
			}
			else
			
			lcSql = "SELECT 'Albarán de venta' as tipo, c.letra,c.numero,sum(d.cajas) as cajas,sum(d.unidades) as unidades " +
								"FROM " + DB.SQLDatabase("C_ALBVEN") + " c INNER JOIN " + DB.SQLDatabase("D_ALBVEN") + " d On c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " +
							"WHERE d.empresa= " + DB.SQLString(_Empresa) + " and d.letra = " + DB.SQLString(_AlbaranVenta.Substring(0, 2)) +
							" AND d.numero = " + DB.SQLString(_AlbaranVenta.Substring(2, 10)) +
							" AND doc = 4 and doc_num = " + DB.SQLString(_Numero) + " and doc_lin = " + DB.SQLString(_Linea) +
							" and proveedor = " + DB.SQLString(_Proveedor) +
							" Group by c.letra, c.numero ";
		}
	}
}
