/*
 * Manages the custom fields of a service type, stored in the SERVICES database. The base class is
 * configured through _Tabla, _Campo, _DB and _GetSql: MCAMPOS field definitions are joined to
 * their MULTICAM values, and the same _GetCodigo() value serves as the field's FAMILIA. Saving a
 * field calls _BeforeSaveCampoAdicional and then _AfterSaveCampoAdicional. The second of these
 * runs _CreateValuesCampos, which adds MULTICA2 value rows for existing service records. _Delete
 * cleans the family's definitions out of MCAMPOS and VALMULTI.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;

namespace gardenix.services.Negocio.Clases
{
    public class ListCamposAdicionalesTipoServicio : ListCamposAdicionalesBase
    {
        public ListCamposAdicionalesTipoServicio(string tcCodigo)                    : base(tcCodigo)
        {
            // Adds the "FICHERO" key, read back in _CreateValuesCampos to choose the MULTICAM row
            // whose FICHERO is "CLIENTE" as the default value source.
            _Codigo.Add("FICHERO", "CLIENTE");
        }
        protected override string _Tabla
        {
            get { return "MULTICAM"; }
        }
        protected override string _Campo
        {
            get { return "CLIENTE"; }
        }
        protected override string _DB
        {
            get { return "SERVICES"; }
        }
        protected override string _GetSql()
        {
            // C drives the query, so the LEFT JOIN keeps every definition flagged in the CLIENTE
            // column, even one with no MULTICAM row; the M columns are then null.
            return string.Format("SELECT M.*, C.CODIGO as 'CODIGO_CAMPO', C.NOMBRE as 'NOMBRE_CAMPO', C.TIPO " +
                                                               "FROM {2} C " +
                                                               "LEFT JOIN {0} M ON M.CAMPO = C.CODIGO AND  {1} " + 
                                                               "WHERE C.{3} = 1 AND FAMILIA = {4} ", DB.SQLDatabase(_DB, _Tabla), _Where("M"),  DB.SQLDatabase(_DB, "MCAMPOS"), this._Campo, DB.SQLString(this._GetCodigo()));
        }
        protected override bool _LoadValores()
        {
                // No values are loaded here, and the method reports success.
                return true;

        }
        public override bool _BeforeSaveCampoAdicional(brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional)
        {
            // A null field is left alone, but the method still returns true so the save goes on.
            if (toCampoAdicional != null)
            {
                toCampoAdicional._Familia = this._GetCodigo();
                toCampoAdicional._Clientes = true;
                toCampoAdicional._Ventas = true;
            }
            return true;
        }
        public override bool _AfterSaveCampoAdicional(brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional, bool lbSave = true)
        {
            return this._CreateValuesCampos(toCampoAdicional);
        }
        public bool _CreateValuesCampos(brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional = null)
        {
            StringBuilder lcSql;
            string lcCampo;
            List<string> loSqls = new List<string>();

            if (toCampoAdicional != null)
            {
                // Only a field entering as new gets value rows; an edited field produces no SQL.
                if (toCampoAdicional._Estado == ewMante._EstadosMantenimiento.EntrandoNuevo)
                {
                    lcCampo = DB.SQLString(toCampoAdicional._Codigo);
                    lcSql = new StringBuilder();
                    // Each service with TIPOSERV equal to _Codigo["CODIGO"] is selected. The LEFT
                    // JOIN to MULTICA2 plus "m.CAMPO is Null" keeps only services that lack a row
                    // for this field. The value is the MULTICAM default, or '' when there is none.
                    lcSql.AppendFormat(" SELECT c.EMPRESA, c.EJERCICIO, c.LETRA, c.NUMERO, {1}, ISNULL(mu.VALOR, '') FROM {0} c ", DB.SQLDatabase("SERVICES", "C_SERVICIOS"), lcCampo);
                    lcSql.AppendFormat(" LEFT JOIN {0} m ON m.FICHERO = c.EJERCICIO AND c.LETRA = m.LETRA AND c.NUMERO = m.NUMERO  AND m.CAMPO = {1} ", DB.SQLDatabase("SERVICES", "MULTICA2"), lcCampo);
                    lcSql.AppendFormat(" LEFT JOIN {0} mu ON mu.CAMPO = {2} AND mu.FICHERO = {1} " , DB.SQLDatabase("SERVICES", "MULTICAM"), DB.SQLString(this._Codigo["FICHERO"]), lcCampo); 
                    lcSql.AppendFormat(" WHERE c.TIPOSERV = {0} AND m.CAMPO is Null ", DB.SQLString(this._Codigo["CODIGO"]));
                    loSqls.Add(lcSql.ToString());

                }
            }
            else
            {
                // With no field given, the same select is built once for every field in
                // _ListaCampos.
                foreach (CampoAdicional p in _ListaCampos)
                {
                    lcCampo = DB.SQLString(p._Codigo);
                    lcSql = new StringBuilder();

                    lcSql.AppendFormat(" SELECT c.EMPRESA, c.EJERCICIO, c.LETRA, c.NUMERO, {1}, ISNULL(mu.VALOR, '') FROM {0} c ", DB.SQLDatabase("SERVICES", "C_SERVICIOS"), lcCampo);
                    lcSql.AppendFormat(" LEFT JOIN {0} m ON m.FICHERO = c.EJERCICIO AND c.LETRA = m.LETRA AND c.NUMERO = m.NUMERO  AND m.CAMPO = {1} ", DB.SQLDatabase("SERVICES", "MULTICA2"), lcCampo);
                    lcSql.AppendFormat(" LEFT JOIN {0} mu ON mu.CAMPO = {2} AND mu.FICHERO = {1} ", DB.SQLDatabase("SERVICES", "MULTICAM"), DB.SQLString(this._Codigo["FICHERO"]), lcCampo);
                    lcSql.AppendFormat(" WHERE c.TIPOSERV = {0} AND m.CAMPO is Null ", DB.SQLString(this._Codigo["CODIGO"]));
                    loSqls.Add(lcSql.ToString());
                }

            }
            // When no select was built, the method skips the INSERT, which would otherwise have an
            // empty source, and still returns true.
            if (loSqls.Count > 0)
            {
                lcSql = new StringBuilder();

                // All selects go in one INSERT; for fields A and B this becomes "INSERT INTO
                // MULTICA2 (...) SELECT …A… UNION SELECT …B…".
                lcSql.AppendFormat(" INSERT INTO {0} (EMPRESA, FICHERO, LETRA, NUMERO, CAMPO, VALOR ) {1}",
                                    DB.SQLDatabase("SERVICES", "MULTICA2"), string.Join(" UNION ", loSqls));
                DB.SQLExec(lcSql.ToString());
            }
            return true;
        }
        public override bool _Delete()
        {
            // The extra deletes run only after the base delete succeeds; otherwise false is
            // returned and nothing more is removed.
            if (base._Delete( ))
            {
                // VALMULTI goes first because its rows are found by joining to the MCAMPOS rows
                // that the next statement deletes.
                DB.SQLExec(string.Format("DELETE V FROM {0} V INNER JOIN {1} M ON V.CODIGO = M.CODIGO AND M.FAMILIA = {2} ", DB.SQLDatabase(_DB, "VALMULTI"), DB.SQLDatabase(_DB, "MCAMPOS"), DB.SQLString(_GetCodigo())));
                DB.SQLExec(string.Format("DELETE FROM {0} WHERE FAMILIA = {1} ", DB.SQLDatabase(_DB, "MCAMPOS"), DB.SQLString(_GetCodigo())));
                return true;
            }

            return false;
        }
        public override System.Data.DataTable _GetDataMultiCamToUpdate(brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional)
        {
            DataTable toDt = new DataTable();
            // Returns MULTICAM rows whose CAMPO equals this code. FICHERO is the literal
            // 'CLIENTES' and VALOR is blank; the result is filled through the ref table.
            DB.SQLExec(string.Format("SELECT 'CLIENTES' as FICHERO, CODIGO, CAMPO, '' as VALOR FROM {0} WHERE CAMPO = {1}",
                                        DB.SQLDatabase(_DB, "MULTICAM"), DB.SQLString(this._GetCodigo())), ref toDt, 0, false);
            
            return toDt;
        }
        public override void _DeleteDataMultiCam(System.Data.DataTable toDt, brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional)
        {
        }
    }
}
