/*
 * Loads a template's header row from table PLSEPA_C and its detail rows from PLSEPA_D, both in the
 * COMUNES database, filtering by company and code. _Load queries the header and then calls
 * _LoadDetalle. It copies the header columns into its fields only when the detail load reports
 * success. _LoadDetalle empties the shared _Detalle list first and then adds one
 * PlantillaSepaDetalle per returned row, and each of those fills itself from its DataRow.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.tools;
using System.Security.Cryptography;
using System.ComponentModel;


namespace brinoria.contabilidad
{
	public class PlantillaSepa
	{
		public string _Empresa
		{
			get { return _cEmpresa; }
			set { _cEmpresa = value; }
		}
		public string _Codigo
		{
			get { return _cCodigo; }
			set { _cCodigo = value; }
		}
		public string _Nombre
		{
			get { return _cNombre; }
			set { _cNombre = value; }
		}

		private int _nTipoPlant = 0;
		public int _TipoPlant
		{
			get { return _nTipoPlant; }
			set { _nTipoPlant = value; }
		}

		private int _nVersion = 0;
		public int _Version
		{
			get { return _nVersion; }
			set { _nVersion = value; }
		}

		private Boolean _lBasep = false;
		public bool _Basep
		{
			get { return _lBasep; }
			set { _lBasep = value; }
		}

		/// <summary>
		/// The company comes from the global variable when the object is created. Both queries
		/// filter by this field, so set _Empresa before calling _Load to read another company's
		/// templates.
		/// </summary>
		private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
		private string _cCodigo = "";
		private string _cNombre = "";

		/// <summary>
		/// Filled only by _LoadDetalle, which clears it first. Because it is a BindingList, bound
		/// controls receive change notifications for each clear and add.
		/// </summary>
		public BindingList<PlantillaSepaDetalle> _Detalle = new BindingList<PlantillaSepaDetalle>();

		public Boolean _Load (string tcCodigo)
		{
			bool llOk = false;
			DataTable ldTable = new DataTable();
			DataTable ldTableD = new DataTable();

			// A blank or whitespace code returns false without querying, and the header fields
			// keep their previous values.
			if (string.IsNullOrWhiteSpace(tcCodigo))
			{
				return false;
			}

			llOk = DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EMPRESA = {1}  AND CODIGO = {2} ",
				   DB.SQLDatabase("COMUNES", "PLSEPA_C"),
				   DB.SQLString(_cEmpresa),
				   DB.SQLString(tcCodigo)
				   ),
				   ref ldTable);

			// The load needs a successful query and at least one row. Only the first row is read.
			if (llOk && ldTable != null && ldTable.Rows.Count > 0)
			{
				// The detail is loaded before the header fields are assigned. If it returns false,
				// the header keeps its old values, but _Detalle has already been cleared.
				llOk = this._LoadDetalle(tcCodigo);

				if (llOk)
				{
					_cEmpresa = Convert.ToString(ldTable.Rows[0]["empresa"]);
					_cCodigo = Convert.ToString(ldTable.Rows[0]["codigo"]);
					_cNombre = Convert.ToString(ldTable.Rows[0]["nombre"]);
					// Convert.ToInt16 throws OverflowException for values outside -32768..32767
					// and InvalidCastException for a DBNull column.
					_nTipoPlant = Convert.ToInt16(ldTable.Rows[0]["tipoplant"]);
					_nVersion = Convert.ToInt16(ldTable.Rows[0]["version"]);
					_lBasep = Convert.ToBoolean(ldTable.Rows[0]["basep"]);
				}
			}
			else
			{
				llOk = false;
			}
			return llOk;
		}

		public Boolean _LoadDetalle(string tcCodigo)
		{
			bool llOk = false;
			DataTable ldTable = new DataTable();
			PlantillaSepaDetalle loDetalle = null;

			// The list is cleared even when the code is blank, so a blank call leaves it empty.
			_Detalle.Clear();

			if (string.IsNullOrWhiteSpace(tcCodigo))
			{
				return false;
			}

			llOk = DB.SQLExec(string.Format("SELECT * FROM {0} WHERE EMPRESA = {1}  AND CODIGO = {2} ",
			  DB.SQLDatabase("COMUNES", "PLSEPA_D"),
			  DB.SQLString(_cEmpresa),
			  DB.SQLString(tcCodigo)
			  ),
			  ref ldTable);

			// No rows leaves the list empty and returns the query result, so a header with zero
			// detail lines still loads successfully.
			if (ldTable != null && ldTable.Rows.Count > 0)
			{
				foreach (DataRow rowDetalle in ldTable.Rows)
				{
					loDetalle = new PlantillaSepaDetalle();
					loDetalle._Load(rowDetalle);
					_Detalle.Add(loDetalle);
				}
			}
			return llOk;
		}

		public class PlantillaSepaDetalle
		{
			private string _cEmpresa = "";
			private string _cCodigo = "";
			private int _nLinea = 0;
			private string _cCampo = "";
			private string _cValor = "";
			private string _cNodo = "";
			private string _cNodoGrupo = "";
			private string _cValLista = "";
			private int _nTipoCampo = 0;
			private int _nTipoPlant = 0;
			public string _Empresa
			{
				get { return _cEmpresa; }
				set { _cEmpresa = value; }
			}
			public string _Codigo
			{
				get { return _cCodigo; }
				set { _cCodigo = value; }
			}
			public int _Linea
			{
				get { return _nLinea; }
				set { _nLinea = value; }
			}
			public string _Campo
			{
				get { return _cCampo; }
				set { _cCampo = value; }
			}
			public string _Valor
			{
				get { return _cValor; }
				set { _cValor = value; }
			}
			public string _Nodo
			{
				get { return _cNodo; }
				set { _cNodo = value; }
			}
			public string _NodoGrupo
			{
				get { return _cNodoGrupo; }
				set { _cNodoGrupo = value; }
			}
			public string _ValLista
			{
				get { return _cValLista; }
				set { _cValLista = value; }
			}
			public int _TipoCampo
			{
				get { return _nTipoCampo; }
				set { _nTipoCampo = value; }
			}
			public int _TipoPlant
			{
				get { return _nTipoPlant; }
				set { _nTipoPlant = value; }
			}

			/// <summary>
			/// Reads columns by name. A missing column throws ArgumentException. Convert.ToString
			/// turns DBNull into an empty string, while the Int16 conversions throw on DBNull.
			/// </summary>
			public void _Load(DataRow tdRowPlantilla)
			{
				_cEmpresa = Convert.ToString(tdRowPlantilla["empresa"]);
				_cCodigo = Convert.ToString(tdRowPlantilla["codigo"]);
				_nLinea = Convert.ToInt16(tdRowPlantilla["linea"]);
				_cCampo = Convert.ToString(tdRowPlantilla["campo"]);
				_cValor = Convert.ToString(tdRowPlantilla["valor"]);
				_cNodo = Convert.ToString(tdRowPlantilla["nodo"]);
				_cNodoGrupo = Convert.ToString(tdRowPlantilla["nodogrupo"]);
				_cValLista = Convert.ToString(tdRowPlantilla["vallista"]);
				_nTipoCampo = Convert.ToInt16(tdRowPlantilla["tipocampo"]);
				_nTipoCampo = Convert.ToInt16(tdRowPlantilla["tipocampo"]);
			}
		}
	}
}
