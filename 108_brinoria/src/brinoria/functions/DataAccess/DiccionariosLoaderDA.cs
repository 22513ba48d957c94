/*
 * Single-purpose queries used while loading dictionaries: each method reads or updates one
 * setting, count or lookup in the COMUNES, GESTION, TPV or OFFLINE databases through DB. Results
 * come back as a string, a flag or a DataTable. Most go through DB.SQLValor with a table, key
 * field, key value, returned field and database. Flag readers turn stored text into bool by a
 * trimmed, upper-cased comparison. A few forward straight to EW_GLOBAL or DB, and the ticket check
 * can also search the GESTION-1 database. No method keeps state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.ewbase.DataAccess;

namespace brinoria.functions.DataAccess
{
    public class DiccionariosLoaderDA : BaseDA, IDiccionariosLoaderDA
    {
        /// <summary>
        /// Two-key lookup: EMPRESA and CAJA together select the DELEGACION in TPV.DELEG_CAJA.
        /// </summary>
        public string GetDelegacion(string empresa, string caja)
        {
            string cTabla = "DELEG_CAJA";
            string[] cCondiciones = new string[] { "EMPRESA", "CAJA" };
            object[] oValores = new object[] { empresa, caja };
            return Convert.ToString(DB.SQLValor(cTabla, cCondiciones, oValores, "DELEGACION", "TPV"));
        }

        public string GetSaltLinImpresora(string nomDisplay)
        {
            return (string)DB.SQLValor("IMPRESOR", "NOMBRE", nomDisplay, "SALT_LIN", "TPV");
        }

        /// <summary>
        /// Returns the secondary delegations (deleg_sec) linked to the given primary one for the
        /// company; the table is empty when none match.
        /// </summary>
        public DataTable GetDelegaciones(string empresa, string delegacionPri)
        {
            DataTable dtDelegaciones = new DataTable();

            DB.SQLExec("SELECT deleg_sec FROM " + DB.SQLDatabase("TPV", "DELEG_DEL") + @"
                           WHERE empresa = " + DB.SQLString(empresa) + " and deleg_pri = " + DB.SQLString(delegacionPri), ref dtDelegaciones);

            return dtDelegaciones;
        }

        public bool ExisteEmpresa(string empresa)
        {
            // True when the code is found in GESTION.empresa; a null or empty result counts as
            // missing.
            return !string.IsNullOrEmpty((string)DB.SQLValor("empresa", "codigo", empresa, "codigo", "GESTION"));
        }

        public bool TPVInstalado()
        {
            // Installed means MODULOS has a row named TPV; Trim handles padded char values.
            return Convert.ToString(DB.SQLValor("MODULOS", "NOMBRE", "TPV", "NOMBRE", "COMUNES")).Trim() == "TPV";
        }

        public string GetAnyEjercicioPredeterminado()
        {
            // Returns the ANY of the ejercicio marked PREDET = 1.
            return Convert.ToString(DB.SQLValor("EJERCICI", "PREDET", "1", "ANY", "COMUNES"));
        }

        public bool IsTorbetro(string empresa)
        {
            // The field argument carries the EMPRESA condition ahead of ERP, so a non-blank ERP
            // comes back only for a row of this company with the fixed ERP value.
            return !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("CONFIGERP", "EMPRESA = " + DB.SQLString(empresa) + " AND ERP", "MURANO", "ERP", "TPV")));
        }

        public bool IsOfflineInstalado()
        {
            return Convert.ToBoolean(DB.SQLValor("MODULOS", "NOMBRE", "OFFLINE", "INSTALADO", "COMUNES"));
        }

        public bool IsTipoOfflineCentral()
        {
            // Compared after Trim and ToUpper, so ' central' also counts.
            return Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "TIPOOFFLINE", "VALOR", "OFFLINE")).Trim().ToUpper() == "CENTRAL";
        }

        public bool IsOfflineTerminalSeguridad()
        {
            // Only the text .T. counts as true after trimming and upper-casing, so '.t.' matches
            // too; the next two flags read their variables the same way.
            return Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "TERMINALSEGURIDAD", "VALOR", "OFFLINE")).Trim().ToUpper() == ".T.";
        }

        public bool IsComunicaOfflineNet()
        {
            return Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "COMUNICAOFFLINE", "VALOR", "OFFLINE")).Trim().ToUpper() == "NET";
        }

        public bool IsOfflineMigrado()
        {
            return Convert.ToString(DB.SQLValor("VARIABLES", "VARIABLE", "OFFLINEMIGRADO", "VALOR", "OFFLINE")).Trim().ToUpper() == ".T.";
        }

        public string GetClientesVarios()
        {
            return (string)DB.SQLValor("codcom", "1", "1", "CLIVARIOS", "COMUNES");
        }

        public bool IsColorGrupo()
        {
            bool value = false;
            // Checking the column first stops databases without COLORGRUPO from failing the
            // lookup; they report false.
            if (DB.SQLExisteCampo("COMUNES", "codcom", "COLORGRUPO"))
            {
                value = (bool)DB.SQLValor("codcom", "1", "1", "COLORGRUPO", "COMUNES");
            }

            return value;
        }

        public bool IsMultiAlmacen()
        {
            DataTable tabla = new DataTable();

            DB.SQLExec("select count(*) as cuantos from " + DB.SQLDatabase("GESTION", "almacen"), ref tabla);

            // count(*) comes back as int, so the cast holds. It is true only with two or more
            // warehouses, so one warehouse gives false.
            return (int)tabla.Rows[0]["cuantos"] > 1;
        }

        public bool IsMultiVendedor()
        {
            DataTable tabla = new DataTable();

            DB.SQLExec("select count(*) as cuantos from " + DB.SQLDatabase("GESTION", "vendedor"), ref tabla);

            // Same count rule as IsMultiAlmacen, applied to vendedor.
            return (int)tabla.Rows[0]["cuantos"] > 1;
        }

        /// <summary>
        /// Devuelve solo los parámetros configurados...
        /// </summary>
        /// <param name="empresa"></param>
        /// <returns></returns>
        public DataTable GetOpcFlags(string empresa)
        {
            DataTable temporal = new DataTable();

            // The company filter on p sits in WHERE, so flags without an OPCEMP row for this
            // company drop out. o.variable!=' ' also excludes empty variables, because SQL Server
            // ignores trailing spaces in that comparison.
            DB.SQLExec("select o.codigo,o.nombre,o.variable,coalesce(p.estado,cast(0 as bit)) as estado, o.condicion, o.checksum, o.[default] as defecto " +
                            " from " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " o " +
                            " left join " + DB.SQLDatabase("COMUNES", "OPCEMP") + " p on o.codigo=p.tipo_opc " +
                            " where p.empresa=" + DB.SQLString(empresa) + " and o.variable!=' '", ref temporal);
            return temporal;
        }

        /// <summary>
        /// Devuelve los parámetros que no están configurados... busca en OPCFLAG los q no están en OPCEMP por empresa
        /// </summary>
        /// <param name="empresa"></param>
        /// <returns></returns>
        public DataTable GetOpcFlagNotInEMP(string empresa)
        {
            DataTable temporal = new DataTable();

            // Complement of GetOpcFlags: flags with no OPCEMP row for the company, with their
            // default returned as valor. Blank variables are not filtered here.
            DB.SQLExec("select o.variable, o.[default] as valor " +
                            " from " + DB.SQLDatabase("COMUNES", "OPCFLAG") + " o " +
                            " where o.codigo not in " +
                                "(select tipo_opc" +
                                " from " + DB.SQLDatabase("COMUNES", "OPCEMP") + " m" +
                                " where m.empresa=" + DB.SQLString(empresa) + " and m.tipo_opc=o.codigo)", ref temporal);
            return temporal;
        }

        public string GetNombrePais(string codigo)
        {
            return Convert.ToString(DB.SQLValor("PAISES", "CODIGO", codigo, "NOMBRE", "COMUNES"));
        }

        public bool UpdateRutaLibros(string rutaLibros, string empresa)
        {
            // Returns whether the update ran; the path is stored as given.
            return DB.SQLExec("update " + DB.SQLDatabase("gestion", "contacnf") + " " +
                            "set ruta_libr=" + DB.SQLString(rutaLibros) + "\r\n" +
                            "where empresa=" + DB.SQLString(empresa));
        }

        public System.Data.DataTable GetSeccionConsolid(string empresa)
        {
            System.Data.DataTable dtbl = new System.Data.DataTable();

            DB.SQLExec(@"SELECT Seccion 
                FROM " + DB.SQLDatabase("GESTION", "CONSOLID") + @"
                where empresa=" + DB.SQLString(empresa), ref dtbl);

            return dtbl;
        }

        /// <summary>
        /// Obtiene el valor del campo EMP_STOCK en WinFacturacion filtrando por la variable de memoria recibida.
        /// </summary>
        /// <param name="seccion">Variable de memoria a buscar.</param>
        /// <returns>Devuelve el valor como string</returns>
        public string GetEmpStock(string seccion)
        {
            // seccion is used as the FACTUCNF EMPRESA key.
            return Convert.ToString(DB.SQLValor("FACTUCNF", "EMPRESA", seccion, "EMP_STOCK", "GESTION"));
        }

        /// <summary>
        /// Comprueba si existe el campo EMPRESA en la tabla CONFIGERP de TPV.
        /// </summary>
        /// <returns>True si existe el campo</returns>
        public bool ExisteConfigERPTPV()
        {
            return DB.SQLExisteCampo("TPV", "CONFIGERP", "EMPRESA");
        }

        /// <summary>
        /// Devuelve las delegaciones de ConfigERP que corresponden a las empresas de tipo MURANO
        /// </summary>
        /// <param name="empresa">Empresa</param>
        /// <returns>Datatable con campos</returns>
        public System.Data.DataTable GetConfigERPTPV(string empresa)
        {
            DataTable dtConfigERPTPV = new DataTable();

            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("TPV", "CONFIGERP") + @"
                        WHERE empresa = " + DB.SQLString(empresa) + " and erp = 'MURANO' ", ref dtConfigERPTPV);

            return dtConfigERPTPV;
        }

        public Dictionary<string, object> SQLREGValor(string tcTabla, string tcWhere, string tcClave, string tcDatabase = "GESTION")
        {
            // These pass-throughs let callers reach DB and EW_GLOBAL through this interface.
            return DB.SQLREGValor(tcTabla, tcWhere, tcClave, tcDatabase);
        }

        public bool GetDbVariable(string tcNombreVariable, ref object toValor, string tcDbComunesReal = "")
        {
            return EW_GLOBAL._GetDbVariable(tcNombreVariable, ref toValor, tcDbComunesReal);
        }

        public bool SaveDbVariable(string tcNombreVariable, object toValor, string tcTipo = "C", string tcDbComunesReal = "")
        {
            return EW_GLOBAL._SaveDbVariable(tcNombreVariable, toValor, tcTipo, tcDbComunesReal);
        }

        public bool ModuloExiste(string tcModulo)
        {
            return EW_GLOBAL._ModuloExiste(tcModulo);
        }

        public void SetSage50Version()
        {
            EW_GLOBAL._SetSage50Version();
        }

        /// <summary>
        /// Para obtener si existe y el valor de la variable NEW_CALCULOPM
        /// </summary>
        /// <returns></returns>
        public string GetNuevoCalculoStock()
        {
            // Gives an empty string when the value is absent, since Convert.ToString maps null and
            // DBNull to empty.
            return Convert.ToString(DB.SQLValor("VARIABLE", "VARIABLE", "NEW_CALCULOPM", "VALOR", "COMUNES"));
        }

        /// <summary>
        /// Users count as unified only when no existing COMU group database has a visible user with
        /// an empty IDUSUARIO. Groups whose database is missing are skipped, and no groups at all
        /// gives true.
        /// </summary>
        public bool GetUsuariosUnificados()
        {
            DataTable dtGrupos = GrupoempTools.ObtenerTodosLosGrupos(GetCodigoGrupoPrincipal());
            DataTable dtTemporal = new DataTable();


            string cBdAuxUsuarios;

            foreach (DataRow row in dtGrupos.Rows)
            {
                cBdAuxUsuarios = "COMU" + row.Field<string>("codigo").TrimEnd();

                if (DB._SQLExisteBBDD(cBdAuxUsuarios))
                {
                    DB.SQLExec(" SELECT CODIGO \r\n" +
                               " FROM [" + cBdAuxUsuarios + @"].dbo.[usuarios] 
                               WHERE IDUSUARIO = '' AND VISIBLE = 1 ", ref dtTemporal);

                    if (dtTemporal.Rows.Count > 0)
                    {
                        // One such user in any group is enough to return false.
                        return false;
                    }
                }
            }

            return true;
        }

        public bool ExistenRegistrosAlbaranesFacturadosOTickets()
        {
            // Uses the current company and leaves draft tickets out.
            string empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            return ExistenRegistrosAlbaranesFacturadosOTickets(empresa, false);
        }

        public bool ExistenRegistrosAlbaranesFacturadosOTickets(string empresa, bool ticketsBorrador)
        {
            DataTable dttTickets = new DataTable();
            string cEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));

            // A row counts if it has an invoice or its trimmed NUMERO ends in T. With
            // ticketsBorrador, an ending of TB also counts, because 'TB' ends in B: '00012T'
            // always matches, '00012TB' only with the flag.
            DB.SQLExec(@"SELECT TOP 1 EMPRESA FROM " + DB.SQLDatabase("GESTION", "C_ALBVEN") + @" 
                           WHERE EMPRESA = " + DB.SQLString(empresa) + @"
                           AND (FACTURA <> '' OR RIGHT(ltrim(rtrim(NUMERO)), 1) = 'T'" + (ticketsBorrador ? " OR RIGHT(ltrim(rtrim(NUMERO)), 2) = 'TB'" : "") + ")", ref dttTickets);

            if (dttTickets != null && dttTickets.Rows.Count > 0)
                return true;

            // The GESTION-1 database is searched only when the current year finds nothing and an
            // earlier ejercicio exists.
            if (Periodos.Instancia.ExisteEjercicioAnteriorAl(cEjercicio))
            {
                try
                {
                    DB.SQLExec(@"SELECT TOP 1 EMPRESA FROM " + DB.SQLDatabase("GESTION-1", "C_ALBVEN") + @" 
                        WHERE EMPRESA = " + DB.SQLString(empresa) + @"
                        AND (FACTURA <> '' OR RIGHT(ltrim(rtrim(NUMERO)), 1) = 'T'" + (ticketsBorrador ? " OR RIGHT(ltrim(rtrim(NUMERO)), 2) = 'TB'" : "") + ")", ref dttTickets);

                }
                catch
                {
                    // A failed earlier-year query is treated as no rows, so the method returns
                    // false.
                    dttTickets = null;
                }
            }

            return dttTickets != null && dttTickets.Rows.Count > 0;
        }
    }
}
