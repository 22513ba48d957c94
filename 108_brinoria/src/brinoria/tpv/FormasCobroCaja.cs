/*
 * Maintains the per-till payment method list in caj_fcob, keyed by company and till. _FormasCobro
 * is filled once in the constructor. _Empresa and _Caja must be set before _Load, which reads the
 * till's rows joined to F_COBROS and the currency table. _Load then sets forma_cob as the primary
 * key and adds any payment method not yet listed, writing each added row to the database straight
 * away. _Actualizar_Formas_Cobro_Caja writes every row back.
 */
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using System;

namespace brinoria.tpv
{
	public class FormasCobroCaja : ewMante
	{
		private bool _lDivisaActiva = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_sage50")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_divisaventa"));


		public string _Empresa
		{
			get
			{
				return _cEmpresa;
			}
			set
			{
				_cEmpresa = value;
			}
		}

		public string _Caja
		{
			get
			{
				return _cCaja;
			}
			set
			{
				_cCaja = value;
			}
		}

		public DataTable _FormasCobro = new DataTable();
		public DataTable _FormasCobroCaja = new DataTable();
		private string _cEmpresa = "";
		private string _cCaja = "";

		public FormasCobroCaja()
		{
			_Clave = "empresa,caja";
			_DataBase = "Tpv";
			_Tabla = "caj_fcob";
			_TituloMantenimiento = "Formas de cobro por caja";
			_Obtener_Formas_Cobro();
		}

		private void _Obtener_Formas_Cobro()
		{
			DB.SQLExec("SELECT a.codigo, a.nombre, a.cuenta FROM " + DB.SQLDatabase("TPV", "F_COBROS") + " a ORDER BY a.codigo", ref _FormasCobro);
		}

		/// <summary>
		/// Rows.Find needs the primary key that _Load sets on forma_cob. A missing method is added
		/// with its own name and account as the till's starting account, and it is saved at once.
		/// </summary>
		private void _Revisar_Formas_Cobro()
		{
			DataRow ldrNewRow;

			foreach (DataRow ldrForma in _FormasCobro.Rows)
			{
				if (_FormasCobroCaja.Rows.Find(ldrForma["codigo"].ToString()) == null)
				{
					ldrNewRow = _FormasCobroCaja.NewRow();
					ldrNewRow["empresa"] = _Empresa;
					ldrNewRow["Caja"] = _Caja;
					ldrNewRow["forma_cob"] = ldrForma["codigo"];
					ldrNewRow["nombre"] = ldrForma["nombre"];
					ldrNewRow["cuenta"] = ldrForma["cuenta"];
					_FormasCobroCaja.Rows.Add(ldrNewRow);
					_Update_Forma_Cobro(ldrNewRow);
				}
			}
		}

		/// <summary>
		/// Upsert on the three key fields. When the lookup of FORMA_COB returns blank, a row is
		/// inserted. Otherwise only CUENTA is updated. Example: company E, till C and method F with
		/// no stored row are inserted with the row's account.
		/// </summary>
		private bool _Update_Forma_Cobro(DataRow toRow)
		{
			string lcSql;
			if (string.IsNullOrEmpty(Convert.ToString(DB.SQLValor(_Tabla, new[] { "EMPRESA", "CAJA", "FORMA_COB" }, new[] { toRow["Empresa"].ToString(), toRow["Caja"].ToString(), toRow["Forma_cob"].ToString() }, "FORMA_COB", _DataBase))))
			{
				lcSql = "Insert Into " + DB.SQLDatabase(_DataBase, _Tabla) + "(EMPRESA, CAJA, FORMA_COB, CUENTA) Values(" + DB.SQLString(toRow["Empresa"].ToString()) + ", " + DB.SQLString(toRow["Caja"].ToString()) + ", " + DB.SQLString(toRow["Forma_cob"].ToString()) + ", " + DB.SQLString(toRow["Cuenta"].ToString()) + ")";
			}
			else
			{
				lcSql = " Update " + DB.SQLDatabase(_DataBase, _Tabla) + " Set CUENTA = " + DB.SQLString(toRow["Cuenta"].ToString()) + " Where EMPRESA = " + DB.SQLString(toRow["Empresa"].ToString()) + " And CAJA = " + DB.SQLString(toRow["Caja"].ToString()) + "  And FORMA_COB = " + DB.SQLString(toRow["Forma_cob"].ToString());
			}

			return DB.SQLExec(lcSql);
		}

		public override void _Load()
		{
			string lcSql = string.Format("SELECT a.empresa, a.caja, a.forma_cob, b.nombre, {1} as divisa, a.cuenta FROM {0} a ", DB.SQLDatabase("TPV", "CAJ_FCOB"), DB.SQLIif("RTRIM(ISNULL(SIMBOLO, '')) = '' ", "ISNULL(ABREV, '')", "ISNULL(SIMBOLO, '')"));
			string lcJoin = string.Format("INNER JOIN {0} b ON a.forma_cob = b.codigo ", DB.SQLDatabase("TPV", "F_COBROS"));
			string lcJoin2 = string.Format("LEFT JOIN {0} d ON d.CODIGO = b.MONEDA ", DB.SQLDatabase("GESTION", "MONEDA"));
			string lcWhere = string.Format("WHERE a.empresa = {0} ", DB.SQLString(_Empresa)) + string.Format(" AND a.caja = {0} ", DB.SQLString(_Caja));

			string lcOrder = "ORDER BY forma_cob";

			// The key and the completion of missing methods run only when the query succeeds.
			if (DB.SQLExec(lcSql + lcJoin + lcJoin2 + lcWhere + lcOrder, ref _FormasCobroCaja))
			{
				_FormasCobroCaja.PrimaryKey = new[] { _FormasCobroCaja.Columns["forma_cob"] };
				_Revisar_Formas_Cobro();
			}
		}

		/// <summary>
		/// &amp;= keeps going after a failed write, so every row is still attempted, and the method
		/// returns false if any write failed.
		/// </summary>
		public bool _Actualizar_Formas_Cobro_Caja()
		{
			bool lReturn = true;
			foreach (DataRow ldFcob in _FormasCobroCaja.Rows)
			{
				lReturn &= _Update_Forma_Cobro(ldFcob);
			}
			return lReturn;
		}

		/// <summary>
		/// Does not call the base delete. It removes every row for the current company and till in
		/// one statement.
		/// </summary>
		public override bool _Delete()
		{
			return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("TPV", "CAJ_FCOB") + " WHERE empresa = " + DB.SQLString(_Empresa) + " AND caja = " + DB.SQLString(_Caja));
		}


	}
}
