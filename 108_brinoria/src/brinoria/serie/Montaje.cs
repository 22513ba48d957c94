/*
 * Montaje is a Serie whose records live in the MODELO table of the COMUNES database, keyed by
 * CODIGO. The constructor runs _Init to set that table metadata and uses the given code as both
 * _Codigo and _Serie. The lookup methods fall back to _Serie when no code is passed. _Disponible
 * also reads the warehouse from the optional document line kept by _Init. A static, lazily filled
 * flag records whether DEFIMODE holds any rows.
 */
using System;
using System.Data;

namespace brinoria.serie
{
    public partial class Montaje : brinoria.serie.Serie
    {
        /// <summary>
        /// Boxed bool shared by all instances; null means DEFIMODE has not been counted yet.
        /// </summary>
        private static object TieneModelos;
        public static object _TieneModelos
        {
            get
            {
                // The count query runs only while the cache is null, so later reads reuse the
                // first answer until the setter assigns a new value (assigning null forces a
                // recount).
                if (Montaje.TieneModelos == null)
                {
                    DataTable dtModelos = new DataTable();
                    db.DB.SQLExec("Select count(codigo) as modelos From " + db.DB.SQLDatabase("COMUNES", "DEFIMODE"), ref dtModelos, 0, false);
                    // Reads Rows[0] directly, relying on the count query always returning one row.
                    if (dtModelos != null && Convert.ToInt32(dtModelos.Rows[0]["modelos"]) > 0)
                    {
                        Montaje.TieneModelos = true;
                    }
                    else
                    {
                        Montaje.TieneModelos = false;
                    }
                }
                return Montaje.TieneModelos;
            }
            set { Montaje.TieneModelos = value; }
        }

        #region "Propiedades"



        #endregion
        #region "Constructores"
        /// <summary>
        /// Constructor con código de montaje y línea de documento
        /// </summary>
        public Montaje(string tcMontaje, dynamic toDocumentoLinea = null)
        {
            // _Init does all setup; the document line is optional.
            _Init(tcMontaje, toDocumentoLinea);
        }

        #endregion
        #region "Metodos Publicos"

        private void _Init(string tcMontaje = "", dynamic toDocumentoLinea = null)
        {
            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Tabla = "MODELO";
            _Modelo = true;
            _Codigo = tcMontaje;
            _Serie = tcMontaje;
            // Without a document line, _oDocLin keeps its current value and _Disponible uses the
            // global warehouse.
            if (toDocumentoLinea != null)
            {
                this._oDocLin = toDocumentoLinea;
            }
        }
        /// <summary>
        /// Returns whether the query ran, not whether a row matched; with no match _cArticulo is
        /// left unchanged. Returns false without querying when both the argument and _Serie are
        /// blank.
        /// </summary>
        public override bool _Obtener_Articulo(string tcCodigo = "")
        {
            string Articulo = String.Empty;

            bool llOk = false;
            if (String.IsNullOrWhiteSpace(tcCodigo))
            {
                if (String.IsNullOrWhiteSpace(this._Serie))
                {
                    return llOk;
                }
                else
                {
                    tcCodigo = this._Serie;
                }

            }
            DataTable dtConsulta = new DataTable();
            llOk = db.DB.SQLExec("SELECT ARTICULO FROM" + db.DB.SQLDatabase("COMUNES", "MODELO") + " WHERE CODIGO = " + db.DB.SQLString(tcCodigo), ref dtConsulta);
            if (llOk && dtConsulta.Rows.Count > 0)
            {
                this._cArticulo = dtConsulta.Rows[0]["ARTICULO"].ToString();
            }
            return llOk;
        }
        /// <summary>
        /// Tri-state result: null when there is no code or no row for that code and warehouse,
        /// false when any of NUM_VENT, NUM_DEPO or CLIENTE is non-empty, and true otherwise. For
        /// example, NUM_VENT '' and CLIENTE 'X' gives false.
        /// </summary>
        public override bool? _Disponible(string tcCodigo = "")
        {
            string sql = String.Empty;
            bool? llOk = null;
            if (String.IsNullOrWhiteSpace(tcCodigo))
            {
                if (String.IsNullOrWhiteSpace(this._Serie))
                {
                    return llOk;
                }
                else
                {
                    tcCodigo = this._Serie;
                }

            }
            DataTable dtConsulta = new DataTable();
            sql = "SELECT CODIGO, (CASE WHEN NUM_VENT <> '' OR NUM_DEPO <> '' OR CLIENTE <> '' THEN " + db.DB.SQLFalse() + " ELSE " + db.DB.SQLTrue() + " END) as DISPONIBLE " +
                "  FROM " + db.DB.SQLDatabase("COMUNES", "MODELO") + " WHERE CODIGO = " + db.DB.SQLString(tcCodigo);
            // The warehouse defaults to the global wc_almacen; a non-blank _Almacen on the
            // document line overrides it.
            string lcAlmacen = brinoria.global.EW_GLOBAL._GetVariable("wc_almacen").ToString();
            if (this._oDocLin != null && !string.IsNullOrWhiteSpace(this._oDocLin._Almacen))
            {
                lcAlmacen = this._oDocLin._Almacen;
            }
            sql += " AND ALMACEN = " + db.DB.SQLString(lcAlmacen);
            db.DB.SQLExec(sql, ref dtConsulta);
            // The success flag of SQLExec is ignored, so an empty result simply leaves null.
            if (dtConsulta.Rows.Count > 0)
            {
                if (!Convert.ToBoolean(dtConsulta.Rows[0]["DISPONIBLE"]))
                {
                    llOk = false;
                }
                else
                {
                    llOk = true;
                }
            }
            return llOk;
        }

        #endregion

        #region "Central"
        /// <summary>
        /// Draws numbers until one is not already a MODELO.CODIGO. Counting the first draw, at most
        /// 13 are tried (i runs 0 through 11) before giving up; on failure _Codigo is left
        /// unchanged and false is returned.
        /// </summary>
        private bool _Obtener_Codigo_Montaje(string tcEmpresa)
        {
            bool llOk = true;
            int i = 0;
            string lcNuevoNumero = brinoria.functions.FUNCTIONS._SumaNumero(tcEmpresa, "MODELO", "CONTADOR", "GESTION", "empresa");
            while (db.DB.SQLValor("MODELO", "CODIGO", lcNuevoNumero, "CODIGO", "COMUNES").ToString() != "")
            {
                lcNuevoNumero = brinoria.functions.FUNCTIONS._SumaNumero(tcEmpresa, "MODELO", "CONTADOR", "GESTION", "empresa");
                if (i > 10)
                {
                    llOk = false;
                    break;
                }
                i = i + 1;
            }
            if (llOk)
            {
                _Codigo = lcNuevoNumero;
            }

            return llOk;
        }
        #endregion
    }
}
