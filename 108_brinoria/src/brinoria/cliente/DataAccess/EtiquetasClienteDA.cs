/*
 * Stores named label configurations in COMUNES ETIQUETAS, and reads a customer's addresses and
 * contacts. Label rows are keyed by terminal, type and name. Inserts stamp the current terminal
 * and user; Load and Update touch only the current terminal's rows; Delete matches on type and
 * name alone, so it removes them for every terminal. The two readers fill a Tipo column with an
 * enum value mapped from each row's numeric type.
 */
using System;
using brinoria.db;
using System.Data;
using brinoria.@global;
using CallaBex.S50.CloudId;

namespace brinoria.cliente.DataAccess
{
    public class EtiquetasClienteDA : IEtiquetasClienteDA
    {
        /// <summary>
        /// Reads only the nombre and config columns of loRegistro, so the row needs at least those
        /// two. Terminal and user come from session variables, not from the row.
        /// </summary>
        public bool Insert(DataRow loRegistro, string TipoEtiqueta)
        {
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " (terminal, usuario, tipo, nombre, config) " +
                            " VALUES(" + DB.SQLString(EW_GLOBAL._GetVariable("wc_terminal"), 0, ' ', false) +
                                        ", " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET", 0, ' ', false) +
                                        ", " + DB.SQLString(TipoEtiqueta, 0, ' ', false) +
                                        ", " + DB.SQLString(loRegistro["nombre"], 0, ' ', false) +
                                        ", " + DB.SQLString(loRegistro["config"], 0, ' ', false) +
                             ")");
        }

        public bool Insert(string tcTipoEtiqueta, string tcNombre, string tcXml)
        {
            return DB.SQLExec("INSERT INTO " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + " (terminal, usuario, tipo, nombre, config) " +
                        " VALUES(" + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_terminal")), 0, ' ', false) +
                        ", " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")) + "_NET", 0, ' ', false) +
                        ", " + DB.SQLString(tcTipoEtiqueta, 0, ' ', false) +
                        ", " + DB.SQLString(tcNombre, 0, ' ', false) +
                        ", " + DB.SQLString(tcXml, 0, ' ', false) +
            ")");
        }

        /// <summary>
        /// A blank tcNombre drops the name filter and returns every configuration of that type for
        /// the current terminal. Otherwise only rows with that exact name are returned.
        /// </summary>
        public DataTable Load(string tcTipoEtiqueta, string tcNombre)
        {
            DataTable oDatos = new DataTable();
            string lcQuery = "SELECT nombre, config, terminal FROM " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + 
                " WHERE terminal = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_terminal"), 0, ' ', false) +
                " AND tipo = " + DB.SQLString(tcTipoEtiqueta, 0, ' ', false);
            if (!string.IsNullOrWhiteSpace(tcNombre))
            {
                lcQuery += " AND nombre = " + DB.SQLString(tcNombre, 0, ' ', false);
            }
            DB.SQLExec(lcQuery, ref oDatos);
            return oDatos;
        }

        /// <summary>
        /// Changes only config. When no row matches the current terminal, type and name, nothing is
        /// updated and no row is created.
        /// </summary>
        public bool Update(string tcTipoEtiqueta, string tcNombre, string tcXml)
        {
            return DB.SQLExec("UPDATE " + DB.SQLDatabase("COMUNES", "ETIQUETAS") + 
                " SET config = " + DB.SQLString(tcXml, 0, ' ', false) +
                " WHERE terminal = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_terminal"), 0, ' ', false) +
                " AND tipo = " + DB.SQLString(tcTipoEtiqueta, 0, ' ', false) +
                " AND nombre = " + DB.SQLString(tcNombre, 0, ' ', false));
        }

        public bool Delete(string tcTipoEtiqueta, string tcNombre)
        {
            string lcQuery = string.Empty;
            return DB.SQLExec("DELETE FROM " + DB.SQLDatabase("COMUNES", "ETIQUETAS") +
            " WHERE tipo = " + DB.SQLString(tcTipoEtiqueta, 0, ' ', false) +
            " AND nombre = " + DB.SQLString(tcNombre, 0, ' ', false));
        }

        public DataTable GetDirecciones(string tcCodigo)
        {
            DataTable oResultado = new DataTable();
            // Tipo starts as an empty string and is overwritten per row below, while the stored
            // type is kept as Tipo_Dir. The indexer finds "tipo" because DataTable column names
            // match case-insensitively.
            DB.SQLExec("SELECT '' AS Tipo,Direccion,Codpos,Poblacion,Provincia,Telefono,Fax,Linea,Tipo AS Tipo_Dir " + " FROM " + DB.SQLDatabase("GESTION", "ENV_CLI") + " WHERE cliente = " + DB.SQLString(tcCodigo), ref oResultado);
            foreach(DataRow oColDir in oResultado.Rows)
            {
                object lcColTipDir = oColDir["Tipo_Dir"];
                // Only a boxed Int32 enters the switch; a value of 7, DBNull, or a number read as
                // another type such as Int16 ends as SinDescripcion.
                if(lcColTipDir is int)
                {
                    switch((int)lcColTipDir)
                    {
                        case 2: oColDir["tipo"] = Cliente.Direcciones.TiposDirecciones.Facturacion; break;
                        case 3: oColDir["tipo"] = Cliente.Direcciones.TiposDirecciones.Envios; break;
                        case 4: oColDir["tipo"] = Cliente.Direcciones.TiposDirecciones.RemesaCsb; break;
                        case 5: oColDir["tipo"] = Cliente.Direcciones.TiposDirecciones.EnvioComunicados; break;
                        default: oColDir["tipo"] = Cliente.Direcciones.TiposDirecciones.SinDescripcion; break;
                    }
                }
                else
                {
                    oColDir["tipo"] = Cliente.Direcciones.TiposDirecciones.SinDescripcion;
                }
            }
            return oResultado;
        }

        public DataTable GetContactos(string tcCodigo)
        {
            DataTable oResultado = new DataTable();
            // Same layout as GetDirecciones: Tipo is a placeholder filled per row, and the stored
            // type is kept as Tipo_Con.
            DB.SQLExec("SELECT '' AS Tipo,Persona,Cargo,Telefono,Observa,Email,Linea,Tipo AS Tipo_Con " + " FROM " + DB.SQLDatabase("GESTION", "CONTLF_CLI") + " WHERE cliente = " + DB.SQLString(tcCodigo), ref oResultado);
            foreach(DataRow oColDir in oResultado.Rows)
            {
                object lcColTipCon = oColDir["Tipo_Con"];
                if(lcColTipCon is int)
                {
                    switch((int)lcColTipCon)
                    {
                        case 1: oColDir["tipo"] = Cliente.ContacTelefs.Tipo.Contacto; break;
                        case 2: oColDir["tipo"] = Cliente.ContacTelefs.Tipo.General; break;
                        default: oColDir["tipo"] = Cliente.ContacTelefs.Tipo.Todos; break;
                    }
                }
                else
                {
                    oColDir["tipo"] = Cliente.ContacTelefs.Tipo.Todos;
                }
            }
            return oResultado;
        }

    }
}
