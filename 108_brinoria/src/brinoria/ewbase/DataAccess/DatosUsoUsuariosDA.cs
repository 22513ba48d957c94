/*
 * Builds one UNION ALL query over the USUARIOS table of every company group. The result lists each
 * group's visible users except SUPERVISOR, and each row is mapped into a DatosUsoDeUsuarioDTO.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.ewbase.DataAccess
{
    public class DatosUsoUsuariosDA : BaseDA, IDatosUsoUsuariosDA
    {
        public IEnumerable<DatosUsoDeUsuarioDTO> ObtenerDatosDeUsoSobreUsuariosMultigrupo()
        {
            List<brinoria.usuario.Clases.GrupoEmpresaItem> grupos = new List<brinoria.usuario.Clases.GrupoEmpresaItem>();
            var gruposSinPrefijoSobreBD = GrupoEmpresa._DbComunesRealTodosGrupos();
            if (gruposSinPrefijoSobreBD.Any())
            {
                gruposSinPrefijoSobreBD.ForEach(grp => grupos.Add(new brinoria.usuario.Clases.GrupoEmpresaItem(grp)));

            }

            // {0} becomes the group code as a literal and {1} the group's USUARIOS table. The LEFT
            // JOIN with uniusers keeps users that have no matching entry, and COALESCE gives them
            // an empty Email.
            string queryAddon = "SELECT '{0}' AS GRUPO, U.CODIGO, U.NOMBRE, U.IDUSUARIO, U.CLOUDID, u.SINCUENTA, U.ULT_FECHA, COALESCE(eu.EMAIL, '') AS EMAIL " + Environment.NewLine +
                        "FROM {1} U " + Environment.NewLine +
                        "LEFT JOIN ZALLAVIASYS..uniusers eu on eu.IDUSUARIO = U.IDUSUARIO " + Environment.NewLine +
                        "WHERE U.CODIGO<> 'SUPERVISOR' AND U.VISIBLE = 1 " + Environment.NewLine;
            string query = string.Empty;
            string union = string.Empty;
            DataTable dt = new DataTable();
            List<DatosUsoDeUsuarioDTO> lst = new List<DatosUsoDeUsuarioDTO>();
            // Each group adds one SELECT branch. The separator is empty before the first branch
            // and "UNION ALL" after it, so branches are joined without a leading union.
            foreach (brinoria.usuario.Clases.GrupoEmpresaItem gp in grupos)
            {
                string q = string.Format(queryAddon, gp.Codigo, SQLDatabaseReal(gp.BaseDeDatos, "USUARIOS"));
                query += union + q;
                union = "UNION ALL " + Environment.NewLine;
            }

            if (SQLExec(query, ref dt) && dt.Rows.Count > 0)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    // UltFecha stays null when ULT_FECHA is DBNull; every other column is
                    // converted directly.
                    var dto = new DatosUsoDeUsuarioDTO()
                    {
                        Grupo = Convert.ToString(dr["GRUPO"]).TrimEnd(),
                        Codigo = Convert.ToString(dr["CODIGO"]).TrimEnd(),
                        Nombre = Convert.ToString(dr["NOMBRE"]).TrimEnd(),
                        IdUsuario = Convert.ToString(dr["IDUSUARIO"]).TrimEnd(),
                        CloudId = Convert.ToBoolean(dr["CLOUDID"]),
                        SinCuenta = Convert.ToBoolean(dr["SINCUENTA"]),
                        UltFecha = dr["ULT_FECHA"] == DBNull.Value || dr["ULT_FECHA"] == null ? null : Convert.ToDateTime(dr["ULT_FECHA"]),
                        Email = Convert.ToString(dr["EMAIL"]).TrimEnd(),
                    };
                    lst.Add(dto);
                }
            }
            return lst;
        }
    }

    public class DatosUsoDeUsuarioDTO
    {
        public string Grupo { get; set; }

        public string Codigo { get; set; }

        public string Nombre { get; set; }

        public string IdUsuario { get; set; }

        public bool CloudId { get; set; }

        public bool SinCuenta { get; set; }

        public DateTime? UltFecha { get; set; }

        public string Email { get; set; }
    }


}
