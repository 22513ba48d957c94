using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.ewbase.Clases;
using brinoria.functions;

namespace brinoria.docscompra
{
	public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, brinoria.interficies.IMarcaFacturable
	{
		protected internal bool _Save_Giros()
		{
			bool lexec = true;
			DataTable localSQLExec = new DataTable();
			// Existing line numbers are loaded before writing so that lines no longer in the list
			// can be found afterwards.
			brinoria.db.DB.SQLExec("select empresa, numero, proveedor, linea from " + brinoria.db.DB.SQLDatabase("gestion", "alb_fpa2") + " where empresa=" + brinoria.db.DB.SQLString(_oDocumentoRef._Empresa) + " and numero=" + brinoria.db.DB.SQLString(_oDocumentoRef._Numero) + " and proveedor =" + brinoria.db.DB.SQLString(_Proveedor, 0, ' ', false) + " order by linea", ref localSQLExec);
			List<int> source = (from x in localSQLExec.AsEnumerable()
				select x.Field<int>("linea")).ToList();
			int gi = 0;
			string s = "";
            foreach (LineaGiro giro in _GirosPrc)
			{
				gi++;
				s = "IF EXISTS (select empresa, numero, proveedor, linea from " + brinoria.db.DB.SQLDatabase("gestion", "alb_fpa2") + " where empresa=" + brinoria.db.DB.SQLString(_oDocumentoRef._Empresa) + " and numero=" + brinoria.db.DB.SQLString(_oDocumentoRef._Numero) + " and proveedor=" + brinoria.db.DB.SQLString(_Proveedor, 0, ' ', false) + " and linea=" + brinoria.db.DB.SQLString(gi, 0, ' ', false) + ") " + "UPDATE " + brinoria.db.DB.SQLDatabase("gestion", "alb_fpa2") + " " + "set giro=" + brinoria.db.DB.SQLString(Convert.ToInt32(giro._Giro), 0, ' ', false) + ", " + "prcreparto = " + brinoria.db.DB.SQLString(Convert.ToDecimal(giro._Porcentaje), 0, ' ', false) + ", " + "modified=" + brinoria.db.DB.SQLString(DateTime.Now, 0, ' ', false) + " " + "where empresa=" + brinoria.db.DB.SQLString(_oDocumentoRef._Empresa) + " and numero=" + brinoria.db.DB.SQLString(_oDocumentoRef._Numero) + " and proveedor=" + brinoria.db.DB.SQLString(_Proveedor, 0, ' ', false) + " and linea=" + brinoria.db.DB.SQLString(gi, 0, ' ', false) + " " + "ELSE insert into " + brinoria.db.DB.SQLDatabase("gestion", "alb_fpa2") + "(empresa, numero, proveedor, giro, prcreparto, linea) " + "values(" + brinoria.db.DB.SQLString(_oDocumentoRef._Empresa) + "," + brinoria.db.DB.SQLString(_oDocumentoRef._Numero) + "," + brinoria.db.DB.SQLString(_Proveedor, 0, ' ', false) + "," + brinoria.db.DB.SQLString(Convert.ToInt32(giro._Giro), 0, ' ', false) + "," + brinoria.db.DB.SQLString(Convert.ToDecimal(giro._Porcentaje), 0, ' ', false) + "," + brinoria.db.DB.SQLString(gi, 0, ' ', false) + ")";
				// Because && short-circuits, once one statement fails the remaining upserts in
				// this loop are not sent.
				lexec = lexec && brinoria.db.DB.SQLExec(s);
				if (source.Contains(gi))
				{
					source.Remove(gi);
				}
			}
			foreach (int item in source)
			{
				// SQLExec comes before lexec here, so every delete runs even after an earlier
				// failure.
				lexec = brinoria.db.DB.SQLExec("delete from " + brinoria.db.DB.SQLDatabase("gestion", "alb_fpa2") + " where empresa=" + brinoria.db.DB.SQLString(_oDocumentoRef._Empresa) + " and numero=" + brinoria.db.DB.SQLString(_oDocumentoRef._Numero) + " and proveedor=" + brinoria.db.DB.SQLString(_Proveedor, 0, ' ', false) + " and linea=" + brinoria.db.DB.SQLString(item, 0, ' ', false)) && lexec;
			}
			if (!lexec)
			{
				_oDocumentoRef._MessageBox("No se han podido actualizar los giros del albarán", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
			}
			// The lookup table is disposed on both outcomes before the result is returned.
			FUNCTIONS._DisposeDatatable(ref localSQLExec);
			return lexec;
		}
	}
}
