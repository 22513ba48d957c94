/*
 * Describes one column as an entity definition, built either from explicit arguments or from a
 * metadata row. The DataRow constructor copies database, table, field and relation identifiers,
 * builds a lower-case code from the maintenance name and field, and keeps a separate definition
 * for the related table's field. _CampoRel holds the id of a related field, and _ColumnRel loads
 * that column lazily on first read by querying columns with that id under the current _Relacion.
 * Changing the id to a different value drops the cached column, so the next read queries again.
 */
using System;
using System.ComponentModel;
using System.Data;

namespace brinoria.formul.Clases
{
	public class ColumnDefEntidad : brinoria.listados.Clases.DefEntidad
	{
		private string _cCodigo;
		private string _cTablaId;

		private ColumnDefEntidad _oDataFieldRelation;

		private int _nCampoRel;
		private ColumnDefEntidad _oColumnRel;

		[Browsable(false)]
		public int _CampoRel
		{
			get { return this._nCampoRel; }
			set
			{
				// Only a different id clears the cache, so assigning the same id keeps the already
				// loaded column.
				if (this._nCampoRel != value)
				{
					this._nCampoRel = value;
					this._oColumnRel = null;
				}
			}
		}

		public ColumnDefEntidad _ColumnRel
		{
			get
			{
				// An id of zero or less means no relation and returns null; a lookup with no rows
				// also leaves null, so the query runs again on the next read.
				if (this._oColumnRel == null && this._nCampoRel > 0)
				{
					string strWhereExt = string.Format("ca.IDCAMPO = {0}", this._nCampoRel);
					// _Relacion must hold integer text here, because Convert.ToInt32 throws on
					// anything else.
					System.Data.DataTable loValores = brinoria.formul.Clases.ColumnDefinitionBase._GetColumns(strWhereExt, Convert.ToInt32(this._Relacion));

					if (loValores.Rows.Count > 0)
					{
						this._oColumnRel = new ColumnDefEntidad(loValores.Rows[0]);
					}
				}

				return this._oColumnRel;
			}
		}
		public string _Codigo
		{
			get
			{
				return this._cCodigo;
			}
			set
			{
				this._cCodigo = value;
			}
		}
		public string _TablaId
		{
			get
			{
				return this._cTablaId;
			}
			set
			{
				this._cTablaId = value;
			}
		}

		/// <summary>
		/// Created empty on first read, so callers reading it never get null unless null was
		/// assigned explicitly.
		/// </summary>
		public ColumnDefEntidad _DataFieldRelation { get { if (this._oDataFieldRelation == null) { this._oDataFieldRelation = new ColumnDefEntidad(); } return this._oDataFieldRelation; } set { this._oDataFieldRelation = value; } }

		public ColumnDefEntidad() : base()
		{
		}

		public ColumnDefEntidad(DataRow toRow, bool tlInicial = false)
		{
			// inicio cargamos los campos relacionados
			string slNombre = Convert.ToString(toRow["NOMBRE"]).Trim();
			// tlInicial selects which column supplies the relation id: ID when true, IDMANTE
			// otherwise.
			string slIdTabla = Convert.ToString(toRow[tlInicial ? "ID" : "IDMANTE"]);
			string slTablaId = Convert.ToString(toRow["ID"]);
			string slIdCampo = Convert.ToString(toRow["IDCAMPO"]).Trim();
			string slCampo = Convert.ToString(toRow["CAMPO"]).Trim();
			string slMante = Convert.ToString(toRow["MANTE"]).Trim().ToLower();
			int idCampoRel = Convert.ToInt32(toRow["IDCAMPOR"]);

			// Example: MANTE "Clientes " and CAMPO "Nombre" give "clientes_nombre"; an empty MANTE
			// gives just "nombre".
			slIdCampo = string.IsNullOrWhiteSpace(slMante) ? string.Format("{0}", slCampo).ToLower() : string.Format("{0}_{1}", slMante, slCampo).ToLower();

			ColumnDefEntidad loMyDataFieldRelation = new brinoria.formul.Clases.ColumnDefEntidad() { _DB = Convert.ToString(toRow["BASEDATOS_REL"]).Trim(), _Tabla = Convert.ToString(toRow["TABLA_REL"]).Trim(), _Campo = Convert.ToString(toRow["CAMPO_REL"]).Trim(), _Empresa = false };
			// fin cargamos los campos relacionados

			this._Codigo = slIdCampo;
			this._DB = Convert.ToString(toRow["BASEDATOS"]).Trim();
			this._TablaId = slTablaId;
			this._Tabla = Convert.ToString(toRow["TABLA"]).Trim();
			this._Campo = slCampo;
			this._Relacion = slIdTabla;

			this._Empresa = false;

			this._DataFieldRelation = loMyDataFieldRelation;

			// Set through the property, which stores the id; the related column is not loaded
			// until _ColumnRel is read.
			this._CampoRel = idCampoRel;
		}

		public ColumnDefEntidad(string tcCodigo, string tcCampo, string tcTabla, string tcRelacion, string tcDb = "GESTION", bool tlEmpresa = false)
			: base(tcCampo, tcTabla, tcRelacion, tcDb, tlEmpresa)
		{
			this._cCodigo = tcCodigo;
		}
	}
}
