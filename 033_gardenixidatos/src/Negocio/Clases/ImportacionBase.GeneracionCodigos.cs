// Written from its callers: the members of ImportacionBase that the other pieces call and no piece
// holds (CrearMante, ComprobarExisteCodigo and CrearCodigo read the code and name fields of a
// table, the new codes they propose and their length; the code of a customer or supplier read from
// the file). Their behaviour follows those callers and the siblings that do the same inline
// (ImportacionBase.4 pads customer and supplier codes to the account length).
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
using brinoria.@global;

namespace gardenix.idatos.Negocio.Clases
{
    public partial class ImportacionBase
    {
        /// <summary>
        /// Fills codigoNombre with the code field (index 0, the table's key field) and the name
        /// field (index 1, the NOMBRE field) of the data dictionary's fields of table idMante. An
        /// entry is null when the table has no such field.
        /// </summary>
        protected void GetCodigoNombre(int idMante, List<DataRow> codigoNombre)
        {
            DataTable dtCampos = new DataTable();
            DB.SQLExecParams("SELECT idtabla, campo, nombre, idcampo, clave FROM " + DB.SQLDatabase("COMUNES", "CAMPOS") +
                " WHERE idtabla = @idtabla", ref dtCampos, new List<DB.QueryParams> { new DB.QueryParams("@idtabla", idMante.ToString(), SqlDbType.Int) });
            GetCodigoNombre(dtCampos, codigoNombre);
        }

        /// <summary>
        /// The same from the field rows the caller has already read (columns CAMPO and CLAVE).
        /// </summary>
        protected void GetCodigoNombre(DataTable dtCampos, List<DataRow> codigoNombre)
        {
            IEnumerable<DataRow> campos = dtCampos == null ? Enumerable.Empty<DataRow>() : dtCampos.AsEnumerable();
            codigoNombre.Add(campos.FirstOrDefault(r => r["CLAVE"] != DBNull.Value && Convert.ToBoolean(r["CLAVE"])));
            codigoNombre.Add(campos.FirstOrDefault(r => Convert.ToString(r["CAMPO"]).Trim().ToUpper() == "NOMBRE"));
        }

        /// <summary>
        /// A code that the import may create in baseDatos.tabla: the table's own kind of code where
        /// the import has one (NewCodigoEspecial), else the lowest number, zero-padded to the
        /// field's width, that is neither among the existing codes nor among the file's values.
        /// </summary>
        protected string NewCodigo(string baseDatos, string tabla, List<string> codigosExistentes, List<string> valoresCSV, string campo)
        {
            if (string.IsNullOrWhiteSpace(campo))
                campo = "CODIGO";
            int size = DB.SQLAnchuraCampo(baseDatos, tabla, campo);
            string codigo = NewCodigoEspecial(baseDatos, tabla, size);
            if (!string.IsNullOrEmpty(codigo))
                return codigo;

            HashSet<string> usados = new HashSet<string>((codigosExistentes ?? new List<string>()).Concat(valoresCSV ?? new List<string>())
                .Where(c => c != null).Select(c => c.Trim().ToUpper()));
            int numero = 1;
            do
            {
                codigo = size > 0 ? numero.ToString().PadLeft(size, '0') : numero.ToString();
                numero++;
            } while (usados.Contains(codigo));
            return codigo;
        }

        /// <summary>
        /// The table's own kind of new code (articles: the company's prefix and counter); empty
        /// where the import has none, so that NewCodigo numbers it.
        /// </summary>
        protected virtual string NewCodigoEspecial(string nombreTabla, string nombreBBDD, int size)
        {
            return string.Empty;
        }

        /// <summary>
        /// Fits a proposed code to the length of the table idMante (AsignoTextosLongitud): longer
        /// codes are cut, numeric ones are zero-padded on the left. Unknown lengths leave it as is.
        /// </summary>
        protected string AjustarLongitud(string valor, int idMante)
        {
            int longitud = AsignoTextosLongitud(new Dictionary<int, string>(), idMante);
            if (longitud <= 0 || valor == null)
                return valor;
            valor = valor.Trim();
            if (valor.Length > longitud)
                return valor.Substring(0, longitud);
            if (valor.Length > 0 && valor.All(char.IsDigit))
                return valor.PadLeft(longitud, '0');
            return valor;
        }

        /// <summary>
        /// A customer (field 18) or supplier (field 1079) code shorter than the account length
        /// becomes its account: 430 or 400, zeros, then the code (25 with length 10 under field 18
        /// gives 4300000025). Other values are returned as they are.
        /// </summary>
        protected string valorColumnaClienteProveedor(string valor, RegistroPlinter_D registroD, string nombre)
        {
            string codigo = (valor ?? string.Empty).Trim();
            int longitudCuenta = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos);
            if (codigo.Length == 0 || codigo.Length >= longitudCuenta || (registroD._Idcampo != 18 && registroD._Idcampo != 1079))
                return valor;
            string prefijo = registroD._Idcampo == 18 ? "430" : "400";
            return prefijo + new string('0', Math.Max(0, longitudCuenta - (codigo.Length + 3))) + codigo;
        }
    }
}
