/*
 * Runs as a post-process on the common database and recomputes several option flags from data. It
 * first picks a management database from the ejercici table. From that database's contents it then
 * sets the deposit and the two currency flags. It also removes option 9001 and copies option
 * 30050's company state into s50. obtenerBdGestion has to fill _cDataBaseGestion before the flag
 * steps read it, and RevisionOpcflags keeps that order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
namespace Instalador.Clases
{
	public class ProcesoDTSOpcflags : ProcesoDTSPostBase
	{
		#region Variables
		InfoGrupo _oInfoGrupo;
		/// <summary>
		/// Starts empty and stays empty when the common database lists no fiscal years;
		/// opcflagDepositos checks for that.
		/// </summary>
		string _cDataBaseGestion = "";

		string _cDataBaseComunes
		{
			get { return _oInfoGrupo._ComunesInfo._bd; }
		}
		#endregion
		#region Propiedades
		public override TipoProcesoAdicional _TipoProceso
		{
			get { return TipoProcesoAdicional.PostProceso; }
		}		
		
		public override  List<AccionProcesoAdicional> _AccionProcesoAdicional
		{
			get { List<AccionProcesoAdicional> tlstAcciones = new List<AccionProcesoAdicional>();
				tlstAcciones.Add(AccionProcesoAdicional.Comunes);
				return tlstAcciones; }
		}
		
		public override string _Descripcion
		{
			get { return "Revisión opcflags."; }
		}
		
		public override bool _EjecutarSiempre 
		{
			get { return true; }
		}
		#endregion
		#region Constructor
		public ProcesoDTSOpcflags(): base()
		{

        }
		#endregion
	
		#region Metodos
		public override bool _Execute(InfoGrupo toInfoGrupo, AccionProcesoAdicional toAction)
		{

			_oInfoGrupo = toInfoGrupo;

			return RevisionOpcflags();			
		}

		private bool RevisionOpcflags()
		{
			obtenerBdGestion();
            opcflagDepositos();
            opcflagDivisaComprasVentas();
            opcflagOperarios();
			opcflagLiqIvaFechaExp();
			opcflagControlCaja();
			return true;
		}

		/// <summary>
		/// Uses the year whose predet is true. Otherwise, because the query orders by [any]
		/// descending, it takes the newest year's conexion.
		/// </summary>
		private void obtenerBdGestion()
		{
			string lcSql = string.Empty;
			DataTable loEjercicios = new DataTable();
			DB.SQLExec("select [any] as ejercicio, conexion, predet from " + DB.SQLDatabaseReal(_cDataBaseComunes, "ejercici") + " order by [any] desc", ref loEjercicios,0,false);
			if (loEjercicios.Rows.Count == 0)
			{
				return;
			}
			DataRow[] loEjerciciosPredet = loEjercicios.Select("predet=true");
			if (loEjerciciosPredet.Count() > 0)
			{
                _cDataBaseGestion = Convert.ToString(loEjerciciosPredet[0]["conexion"]).Trim();
			}
			else 
			{
				_cDataBaseGestion = Convert.ToString(loEjercicios.Rows[0]["conexion"]).Trim();
			}
			Functions._DisposeDatatable(loEjercicios);
		}

		private void opcflagDepositos()
		{
			if (string.IsNullOrEmpty(_cDataBaseGestion))
			{
				return;
			}
			bool lbValor = false;
			string lcSql = string.Empty;
			DataTable loDatos = new DataTable();
			DataTable loPrueba = new DataTable();
			// The flag is true when at least one purchase deposit header with non-blank empresa,
			// numero and proveedor has lines. When none has, sales deposits are checked the same
			// way. The flag is written whether the result is true or false.
			DB.SQLExec("select count(*) as numdepcom from " + DB.SQLDatabaseReal(_cDataBaseGestion, "c_depcom") + " c inner join " + DB.SQLDatabaseReal(_cDataBaseGestion, "d_depcom") + " d on c.empresa=d.empresa and c.numero=d.numero where c.empresa!=" + DB.SQLString("") + " and c.numero!=" + DB.SQLString("") + " and c.proveedor!=" + DB.SQLString(""), ref loDatos,0);
			lbValor = (Convert.ToInt32(loDatos.Rows[0]["numdepcom"]) > 0);
			if (!lbValor)
			{
				DB.SQLExec("select count(*) as numdepven from " + DB.SQLDatabaseReal(_cDataBaseGestion, "c_albdep") + " c inner join " + DB.SQLDatabaseReal(_cDataBaseGestion, "d_albdep") + @" d on c.empresa=d.empresa and c.numero=d.numero and c.letra=d.letra where c.empresa!=" + DB.SQLString("") + " and c.numero!=" + DB.SQLString("") + " and c.letra!=" + DB.SQLString("") + " and c.cliente!=" + DB.SQLString(""), ref loDatos,0);
				lbValor = (Convert.ToInt32(loDatos.Rows[0]["numdepven"]) > 0);
			}
			Functions._DisposeDatatable(loDatos);
			_ActivarOpcflag(_cDataBaseGestion, _cDataBaseComunes, 0, "WL_DEPOSITOS", lbValor);
		}

		private void opcflagDivisaComprasVentas()
		{
			string lcSql = string.Empty;
			DataTable loDatos = new DataTable();
			// Any FLAGS row with divisa true switches both the purchase and the sales currency
			// option on together; with none, both go off.
			DB.SQLExec("select * from " + DB.SQLDatabaseReal(_cDataBaseGestion, "flags") + " where divisa=" + DB.SQLTrue(), ref loDatos,0);
			bool lbValor = loDatos != null && loDatos.Rows.Count > 0;
			_ActivarOpcflag(_cDataBaseGestion, _cDataBaseComunes, 0, "WL_DIVISACOMPRA", lbValor);
			_ActivarOpcflag(_cDataBaseGestion, _cDataBaseComunes, 0, "WL_DIVISAVENTA", lbValor);
			Functions._DisposeDatatable(loDatos);
		}

		private void opcflagOperarios()
		{
			string lcSql = string.Empty;
            // Option 9001 is removed from both the flag table and the per-company table in one
            // batch.
            lcSql = "delete from " + DB.SQLDatabase("comunes", "opcflag") + " where codigo=9001;" +
                "delete from " + DB.SQLDatabase("comunes", "opcemp") + " where tipo_opc=9001";
			DB.SQLExec(lcSql);
		}

		private void opcflagControlCaja()
		{

		}

		private void opcflagLiqIvaFechaExp() 
		{
			string lcSql = string.Empty;
			DataTable loDatos = new DataTable();			
			// s50 becomes true when at least one company has option 30050 active, and false
			// otherwise.
			DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(_cDataBaseComunes, "opcemp") + " where tipo_opc=30050 and estado=" + DB.SQLTrue(),ref loDatos,0,false );			
			bool lbValor = loDatos.Rows.Count > 0;
			DB.SQLExec("update " + DB.SQLDatabaseReal(_cDataBaseComunes, "opcflag") + " set s50=" + (lbValor ? DB.SQLTrue() : DB.SQLFalse()) + " where codigo=30050");
			Functions._DisposeDatatable(loDatos);
		}
		#endregion
	}
}
