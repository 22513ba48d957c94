/*
 * Lists the additional fields of one service record, using MCAMPOS for the field definitions,
 * MULTICA2 through the base class's query and MULTICAM when filling values. The constructor sets
 * the family and a key of company, number, letter and exercise. _GetSql and _LoadValores then
 * build the queries that the base class runs and applies.
 */
using System;
using System.Linq;
using System.Data;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;

namespace gardenix.services.Negocio.Clases
{
    public class ListCamposAdicionalesServicio : ListCamposAdicionalesBase
    {
        public ListCamposAdicionalesServicio(string tcTipoServicio, string tcEjercicio, string tcEmpresa, string tcLetra, string tcNumero)
        {
            // The service type is used in _GetSql as the FAMILIA filter, so only field definitions
            // of that family are listed.
            _cClienteProveedor = tcTipoServicio;

            _Codigo.Add("EMPRESA", tcEmpresa);
            _Codigo.Add("NUMERO", tcNumero);
            _Codigo.Add("LETRA", tcLetra);
            _Codigo.Add("FICHERO", tcEjercicio);
        }

        protected override string _Tabla { get { return "MULTICA2"; } }

        /// <summary>
        /// _Campo is used as a column name, so the queries keep only definitions whose CLIENTE
        /// column equals 1.
        /// </summary>
        protected override string _Campo { get { return "CLIENTE"; } }

        protected override string _DB { get { return "SERVICES"; } }

        public override void _DeleteDataMultiCam(DataTable toDt, CamposAdicionales toCampoAdicional)
        {
            // Returns at once, so deleting leaves both toDt and the database unchanged for this
            // list.
            return;
        }

        public override DataTable _GetDataMultiCamToUpdate(CamposAdicionales toCampoAdicional)
        {
            DataTable ldtDatos = new DataTable();
            // Yields one row per MULTICAM entry of this field, with FICHERO fixed to 'CLIENTES'
            // and VALOR set to an empty string.
            DB.SQLExec(string.Format("SELECT 'CLIENTES' AS FICHERO, CODIGO, CAMPO, '' AS VALOR FROM {0} WHERE CAMPO = {1}",
                DB.SQLDatabase(_DB, "MULTICAM"),
                DB.SQLString(toCampoAdicional._Codigo)),
                ref ldtDatos);

            return ldtDatos;
        }

        protected override string _GetSql()
        {
            // Cogemos el multicampo asociado.
            return string.Format(
                    "SELECT M.*, C.CODIGO as 'CODIGO_CAMPO', C.NOMBRE as 'NOMBRE_CAMPO', C.TIPO " +
                    "FROM {2} C " +
                    "LEFT JOIN {0} M " +
                    "ON M.CAMPO = C.CODIGO AND {1} " +
                    "WHERE C.{4} = 1 AND C.FAMILIA = {3}",
                        DB.SQLDatabase(_DB, _Tabla),
                        _Where("M"),
                        DB.SQLDatabase(_DB, "MCAMPOS"),
                        DB.SQLString(_cClienteProveedor),
                        _Campo);
        }

        protected override bool _LoadValores()
        {
            DataTable ldt = new DataTable();

            DB.SQLExec(string.Format("SELECT M.*, C.CODIGO as 'CODIGO_CAMPO', C.TIPO " +
                    "FROM {2} C " +
                    "INNER JOIN {0} M " +
                    "ON M.CAMPO = C.CODIGO AND {1} " +
                    "WHERE C.{3} = 1 ",
                        DB.SQLDatabase(_DB, "MULTICAM"),
                        string.Format("M.CODIGO = {0}", DB.SQLString(_ClienteProveedor)),
                        DB.SQLDatabase(_DB, "MCAMPOS"),
                        _Campo), ref ldt);

            foreach (DataRow ldrRow in ldt.Rows)
            {
                // Rows are matched by field code to the first field still without a value, so two
                // rows for one code fill two fields in order. A row with no free matching field is
                // skipped.
                CampoAdicional loCampoAdicional = _ListaCampos.Where(loCampo => loCampo._Codigo == Convert.ToString(ldrRow["CODIGO_CAMPO"]) && !loCampo._HasValue).FirstOrDefault();
                if (loCampoAdicional != null)
                {
                    loCampoAdicional._Valor = Convert.ToString(ldrRow["VALOR"]).Trim();
                }
            }

            // Returns true even when the query found no rows.
            return true;
        }
    }
}
