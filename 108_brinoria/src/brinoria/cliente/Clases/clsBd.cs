// Written from its caller (clsLimiteCredito.RiesgoCliente, "objeto para conectarse a la bd"):
// runs a statement or stored procedure with its parameters on the program's connection.
using System.Data;
using System.Data.SqlClient;

using brinoria.db;

namespace brinoria.cliente.Clases
{
    public class clsBd
    {
        /// <summary>The rows the command returns, read on a connection of its own.</summary>
        public DataTable DataTable(string tcSql, CommandType teTipo, SqlParameter[] taParametros)
        {
            DataTable ldtResultado = new DataTable();
            using (SqlConnection loConexion = new SqlConnection(DB.Conexion))
            using (SqlCommand loComando = new SqlCommand(tcSql, loConexion) { CommandType = teTipo })
            {
                if (taParametros != null)
                    loComando.Parameters.AddRange(taParametros);
                using (SqlDataAdapter loAdaptador = new SqlDataAdapter(loComando))
                    loAdaptador.Fill(ldtResultado);
            }
            return ldtResultado;
        }
    }
}
