using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml;
using System.ServiceProcess;
using System.Collections.Generic;
using System.Windows.Forms;
using static Instalador.Clases.VerificarGrupos;
using Criptografia;
using System.Globalization;
using Instalador.Clases;

namespace Instalador.ClasesInstalar
{
    public class InstalarBase : VerificarBase
    {
        private Grupo oGrupoVerif;
        public Grupo _GrupoVerif
        {
            get
            {
                if (oGrupoVerif == null)
                {
                    // The group is loaded on first read, so the length table is read only once per
                    // instance unless it is replaced through the setter.
                    _ObtenerLongitudes();
                }

                return oGrupoVerif;
            }
            set
            {
                oGrupoVerif = value;
            }
        }

        public bool _ObtenerLongitudes()
        {
            ClassLongitud oLongitud = new ClassLongitud();
            oLongitud._CargarLongitudes();

            oGrupoVerif = new Instalador.Clases.VerificarGrupos.Grupo();

            // Obtenemos campos para comprobaciones de BDs
            foreach (CampoLongitud oCampo in oLongitud._Longitudes)
            {
                // Each length key gets the prefix "LEN_" to form the field name used by the
                // database checks.
                oGrupoVerif._Campos.Add(new Instalador.Clases.VerificarGrupos.Campo("LEN_" + oCampo.Clave, oCampo.Len));
            }

            return true;
        }


        /// <summary>
        /// Crear bd vacía apartir de Sage50_update
        /// </summary>
        /// <param name="tcDbAlias"></param>
        /// <param name="tcBd"></param>
        /// <returns></returns>
        public bool _CrearBaseDatos(string tcDbAlias, string tcBd)
        {
            VerificarTablas oVerifActualizaoisSage1 = new VerificarTablas();
            oVerifActualizaoisSage1._TipoActualizacion = TipoActualizacion.Total;
            this._Eventos(oVerifActualizaoisSage1);
            // A null or empty table list means there is no schema to create, and the method stops
            // before creating the database.
            List<Tabla> lsTablas = oVerifActualizaoisSage1._UpdateTables(tcDbAlias, tcBd);
            if (lsTablas == null || !lsTablas.Any())
            {
                return false;
            }

            //
            CreateBd oCreateBd1 = new CreateBd(tcDbAlias, tcBd, lsTablas, _GrupoVerif, false);
            this._Eventos(oCreateBd1);
            if (!oCreateBd1._CrearBaseDatos())
            {
                return false;
            }

            // Añadir a diccionario instalación
            if (!Instalador.Clases.Params._Instalar._dicBds.ContainsKey(tcDbAlias))
            {
                Instalador.Clases.Params._Instalar._dicBds.Add(tcDbAlias, tcBd);
            }

            // No se porque tengo que verificar esto aquí.
            if (lsTablas != null && lsTablas.Any())
            {
                // The SYS update runs only after the database has been created successfully.
                oVerifActualizaoisSage1._UpdateSageSYS(tcDbAlias, tcBd, lsTablas);
            }

            return true;
        }

        /// <summary>
        /// Realizar ajustes en BdComunes: Insertar licencia, actualizar Password, copiar SEPA, 
        /// </summary>
        /// <param name="tcComunes"></param>
        /// <param name="tcGestion"></param>
        /// <param name="tlEsGrupoPripal">Esta incorporación se encarga de actualizar la pasarela de acuerdo a lo que se haya realizado</param>
        /// <returns></returns>
        public bool _AjustarDatosServer(string tcComunes, string tcGestion, bool tlEsGrupoPripal = true)
        {
            // Datos tipo instalación
            if (Functions._EsInstalacionTrial())
            {
                DB._SaveDbVariable("wc_trial", Functions._GetTypeInstal().ToString().ToLower(), "C", tcComunes);
            }

            // Cálculo PMs por nueva fórmula
            DB._SaveDbVariable("NEW_CALCULOPM", ".T.", "L", Params._Instalar._BdComunes);

            // Insertar licencia
            Functions._SaveLog(Params._LogFile, "Ajustando datos servidor, insertar licencia ...", false, true, eTiposAviso.SinAviso);
            string lcLicencia = Params._ObtenerLicenciaInstal();
            // With no installation licence, CODCOM keeps its current LICENCIA and CLAVE values.
            if (!string.IsNullOrWhiteSpace(lcLicencia))
            {
                // Obtener datos licencia
                string lsSql = "";
                string lcCadLicencia = "";
                string lcClaveFinal = "";
                Criptografia.Criptografia._GuardarLicencia(lcLicencia, ref lcCadLicencia, ref lcClaveFinal);

                // Actualizar datos              
                lsSql = "UPDATE " + DB.SQLDatabaseReal(tcComunes, "CODCOM") + " SET LICENCIA = " + DB.SQLString(lcCadLicencia) + ", CLAVE = " + DB.SQLString(lcClaveFinal);
                this.SQLExecTabla(lsSql, "CODCOM");
            }

            // Insertar usuario
            Functions._SaveLog(Params._LogFile, "Ajustando datos servidor, insertar usuario ...", false, true, eTiposAviso.SinAviso);
            // The supervisor hash is set only when there is no licence. With a licence, the
            // supervisor password is cleared to an empty string.
            string lcPasswordSupervisor = (string.IsNullOrWhiteSpace(Params._Licencia)) ? "<SUPERVISOR_PASSWORD_HASH>" : "";   // nosuelta =>  operarios
            string lsSqlPwd = "UPDATE " + DB.SQLDatabaseReal(tcComunes, "USUARIOS") + " SET CLAVE = " + DB.SQLString(lcPasswordSupervisor) + " WHERE codigo = 'SUPERVISOR'";
            this.SQLExecTabla(lsSqlPwd, "USUARIOS");

            // Copiar SEPA
            Functions._SaveLog(Params._LogFile, "Ajustando datos servidor, insertar SEPA ...", false, true, eTiposAviso.SinAviso);
            this._InsertarSepa(tcComunes, tcGestion);

            //  Aceptar EULA
            Functions._SaveLog(Params._LogFile, "Ajustando datos servidor, insertar EULA ...", false, true, eTiposAviso.SinAviso);
            ClassEula oEula = new ClassEula();
            oEula._CheckEula(tcComunes);

            // Ajustes alianzas
            this.AjustarDatosServerAlianza(tcComunes, tcGestion, tlEsGrupoPripal);

            return true;
        }

        /// <summary>
        /// Realizar ajustes gestión
        /// </summary>
        /// <returns></returns>
        public bool _AjustarDatosGestion()
        {
            // Insertar ejercicio
            string lsSql = string.Empty;
            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdComunes, "EJERCICI"));
            // Insertar nulos y despues actualizar
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdComunes, "EJERCICI") +
                " ([ANY], RUTA, RUTASER, CONEXION, PERIODOINI, PERIODOFIN, PREDET, ANTERIOR) VALUES (" +
                DB.SQLString(Params._Instalar._EjerNuevo) + ", " +  // ANY
                DB.SQLString(Params._Instalar._BdGestion) + ", " + // RUTA
                DB.SQLString(Params._Instalar._BdGestion) + ", " + // RUTASER
                DB.SQLString(Params._Instalar._BdGestion) + ", " + //  CONEXION
                DB.SQLString(Params._Instalar._FechaIniEjer) + ", " +  // PERIODOINI
                DB.SQLString(Params._Instalar._FechaFinEjer) + ", " +   // PERIODOFIN
                DB.SQLTrue()  + ", " +  // PREDET
                "''" +      // ANTERIOR
                ")";
            this.SQLExecTabla(lsSql, "EJERCICI");

            // Insertar Empresa y habilitar el resto de tablas de registros por empresa
            this.InsertarEmpresa();
            // If the start date is null, the VAT quarters take the current year from DateTime.Now.
            DateTime lDataFiIni = Params._Instalar._FechaIniEjer ?? DateTime.Now;  // Fecha ini ejer se ha definido como nullable
            this.InsertarPeriodosIVA(lDataFiIni, "DATA_IVA");
            this.InsertarPeriodosIVA(lDataFiIni, "DATA_RET");
            this.InsertarPeriodos("LLIS_PER");
            this.InsertarPeriodos("LLIS_RET");
            this.InsertarFactucnf();
            this.InsertarCotiza();
            this.InsertarCfgfact();
            this.InsertarFlags();
            // The WL_FIMPFE default is switched on before OPCEMP is rebuilt, because
            // InsertarOpcemp copies each OPCFLAG default into the company's state.
            this.ActivarOpcflags();
            this.InsertarOpcemp();
            this.InsertarContador();
            this.InsertarContacnf();
            this.InsertarCodigos();
            this.InsertarVendedor();
            this.InsertarClientes();
            this.InsertarMeses();

            // Usuarios CodigoVerifacattion
            this._InsertarUsuarios(Params._Instalar._BdComunes);

            // Tabla accesogrup
            this._RevisarTablaAccesogrup();

            // Copiar registros de tablas ASINOM y ASIDEFIN de la comunes a la gestión
            this.CopiarTabla(Params._Instalar._BdComunes, Params._Instalar._BdGestion, "ASIDEFIN");
            this.CopiarTabla(Params._Instalar._BdComunes, Params._Instalar._BdGestion, "ASINOM");

            // Insertar datos a bdcomunes al crear el grupo
            Instalador.Clases.DB._SaveDbVariable("wd_CritCajaAnyos", "2", "I", Params._Instalar._BdComunes);

            // Insertar URL Ayuda Sage50
            DB._SaveDbVariable("wc_ayuda", Params._UrlAyuda, "C", Params._Instalar._BdComunes);

            return true;
        }

        public void _Eventos(Object loObject)
        {
            ((VerificarBase)loObject)._Progreso += new VerificarBase.Delegar_Progreso(InstalBase__Progreso);
            ((VerificarBase)loObject)._Error += new VerificarBase.Delegar_Error(InstalBase__Error);
        }

        /// <summary>
        /// Obtener nombre de bd comunes
        /// </summary>
        /// <returns></returns>
        public string _ObtenerBdComunes()
        {
            string lcSufijo = "";
            string lcNuevaBD = "";
            DataTable loData = new DataTable();
            
            if (string.IsNullOrWhiteSpace(DB.Conexion))
            {
                return "";
            }
            
            

            // The candidate must be exactly 8 characters, "COMU" plus a four-character suffix. Any
            // other length gives an empty result.
            lcNuevaBD = DB._Obtener_NuevaDb_Comunes("COMU", 8);    // Añadimos 4 para comprobar el sufijo que usará la BD de comunes  

            if (string.IsNullOrWhiteSpace(lcNuevaBD))
            {
                return "";
            }


            if (!string.IsNullOrWhiteSpace(lcNuevaBD) && lcNuevaBD.Length == 8)
            {
                lcSufijo = lcNuevaBD.Substring(4, 4);
            }

            if (string.IsNullOrWhiteSpace(lcSufijo))
            {
                return "";
            }

            return lcNuevaBD;
        }

        /// <summary>
        /// Obtener nombre de bd gestión
        /// </summary>
        /// <returns></returns>
        public string _ObtenerBdGestion()
        {
            bool lbExisteElGrupo = false;
            string lcSufijo = "";
            string lcNuevaBD = "";

            // The fiscal year and its dates must be set before the loop, because the candidate
            // name is built from _EjerNuevo.
            Params._Instalar._EjerNuevo = this.ObtenerEjercicio();
            this.ObtenerFechasEjercicio();

            // Obteneos las BBDD que existen actualmente relacionadas con contaplus
            DataTable loDataExiste = new DataTable();
            loDataExiste.Columns.Add(new DataColumn("name", typeof(string)));

            // Obtener bds base addons que quedarán exceptuadas al crear el nombre de la bd
            Params._Instalar._AddonsBase = this.ObtenerAddons();

            // Comprobar existencia de bbdd con estos datos. En caso afirmativo recalcular
            do
            {
                lcNuevaBD = DB._Obtener_NuevaDb_Gestion(Params._Instalar._EjerNuevo, 6, loDataExiste);
                if (string.IsNullOrWhiteSpace(lcNuevaBD))
                {
                    return "";
                }

                // Characters 5 and 6 of the name are the two-character group suffix. The name must
                // be at least 6 characters long, or Substring throws.
                Params._Instalar._Sufijo = lcNuevaBD.Substring(4, 2);
                if (Params._Instalar._Sufijo.Trim().Length != 2)
                {
                    return "";
                }

                lbExisteElGrupo = CrearGrupo_Comprobar_Existencia_BdNuevas(Params._Instalar._EjerNuevo, Params._Instalar._Sufijo);
                if (lbExisteElGrupo)
                {
                    DataRow loRow = loDataExiste.NewRow();
                    loRow["name"] = lcNuevaBD.Trim();
                    loDataExiste.Rows.Add(loRow);
                }
            } while (lbExisteElGrupo);
            
            // The name is checked once more after the loop, and an empty string is returned if the
            // database already exists.
            if (DB._SQLDatabaseExist(lcNuevaBD))
            {
                return "";
            }

            return lcNuevaBD;
        }




        /// <summary>
        /// Generar la nueva bd del addon
        /// </summary>
        /// <param name="tcBd"></param>
        /// <param name="tcSufijo"></param>
        /// <returns></returns>
        public string _ObtenerNombreBdAddon(string tcBd, string tcSufijo)
        {
            // The result is always six characters plus the suffix. Longer names are truncated and
            // shorter ones are padded with '0'.
            if (tcBd.Length > 6)
            {
                tcBd = tcBd.Substring(0, 6);
            }
            tcBd = tcBd.PadRight(6, '0') + tcSufijo;
            return tcBd;
        }

        /// <summary>
        /// Crear el fichero cfgclisrv.xml según la configuración
        /// </summary>
        /// <param name="tcComunes"></param>
        public bool _CrearCfgclisrv(string tcComunes)
        {
            try
            {
                string rutaArchivo = Path.Combine(Params._Rutaservidor, "cfgclisrv.xml");

                XmlDocument doc = new XmlDocument();

                // If the file exists, another cfgclisrv node is appended to the existing VFPData.
                // Running this repeatedly leaves several entries.
                if (!System.IO.File.Exists(rutaArchivo))
                {
                    doc.LoadXml("<?xml version = \"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?><VFPData> </VFPData>");
                }
                else
                {
                    doc.Load(rutaArchivo);
                }


                XmlNode VFPData = doc.SelectSingleNode("VFPData");

                XmlNode CFGCLISRV = doc.CreateElement("cfgclisrv");

                XmlNode User = doc.CreateElement("user");
                User.InnerText = "Sage50";
                CFGCLISRV.AppendChild(User);

                XmlNode Password = doc.CreateElement("password");
                // The password is padded to 15 characters before encryption, so the stored value
                // always covers a fixed 15-character block.
                Password.InnerText = Functions._Encripta(Params._SqlPassword.PadRight(15), "<ENCRYPTION_KEY>");
                CFGCLISRV.AppendChild(Password);

                XmlNode IP = doc.CreateElement("ip");
                IP.InnerText = Params._SqlInstancia;
                CFGCLISRV.AppendChild(IP);

                XmlNode Port = doc.CreateElement("port");
                Port.InnerText = "0";
                CFGCLISRV.AppendChild(Port);

                XmlNode Comunes = doc.CreateElement("comunes");
                Comunes.InnerText = tcComunes;
                CFGCLISRV.AppendChild(Comunes);

                XmlNode Server = doc.CreateElement("server");
                Server.InnerText = "SQLSERVER";
                CFGCLISRV.AppendChild(Server);

                XmlNode Autwin = doc.CreateElement("autwin");
                // An empty SQL password switches the file to Windows authentication.
                Autwin.InnerText = (string.IsNullOrWhiteSpace(Params._SqlPassword)) ? "true" : "false";
                CFGCLISRV.AppendChild(Autwin);

                XmlNode Odbc = doc.CreateElement("odbc");
                Odbc.InnerText = "SQL Server Native Client 11.0";
                CFGCLISRV.AppendChild(Odbc);

                VFPData.AppendChild(CFGCLISRV);

                doc.Save(rutaArchivo);
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, "Incidencia al crear el fichero 'cfgclisrv.xml' " + ex.Message, false, true, eTiposAviso.Aviso);
            }

            // Write failures are only logged. The method always returns true.
            return true;
        }

        /// <summary>
        /// Crear el fichero terminal.xml según la configuración
        /// </summary>
        public bool _CrearFicheroTerminal()
        {
            try
            {
                string rutaArchivo = Path.Combine(Params._Rutaservidor, "terminal.xml");

                XmlDocument doc = new XmlDocument();

                // terminal.xml is rebuilt from scratch each time, so earlier content is replaced.
                doc.LoadXml("<?xml version = \"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?><VFPData> </VFPData>");
              
                XmlNode VFPData = doc.SelectSingleNode("VFPData");

                XmlNode CFGCLISRV = doc.CreateElement("terminal");

                XmlNode lsRuta = doc.CreateElement("ruta");
                lsRuta.InnerText = Path.Combine(Params._Rutaterminal, Params._NombreSage50Exe);
                CFGCLISRV.AppendChild(lsRuta);

                VFPData.AppendChild(CFGCLISRV);

                doc.Save(rutaArchivo);
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, "Incidencia al crear el fichero 'terminal.xml' " + ex.Message, false, true, eTiposAviso.Aviso);
            }

            return true;
        }

        /// <summary>
        /// Crear el fichero asemblies.config de las versiones de la terminal y del servidor para acceder a contaplus_api
        /// </summary>
        public bool _CrearFicheroAssemblies()
        {
            try
            {
                // Montar ruta
                string lcRuta = @"C:\ProgramData\Sage\sage50term\";
                Functions._CreateFolderTemp(lcRuta);

                string rutaArchivo = Path.Combine(lcRuta, "assemblies.config");

                XmlDocument doc = new XmlDocument();
                // assemblies.config is also rebuilt from scratch each time. Any error only goes to
                // the log.
                doc.LoadXml("<?xml version = \"1.0\" encoding=\"Windows-1252\" standalone=\"yes\"?><VFPData> </VFPData>");

                XmlNode VFPData = doc.SelectSingleNode("VFPData");

                XmlNode Terminales = doc.CreateElement("terminal");

                XmlNode Servidor = doc.CreateElement("servidor");
                Servidor.InnerText = Params._Rutaservidor;
                Terminales.AppendChild(Servidor);

                XmlNode Terminal = doc.CreateElement("terminal");
                Terminal.InnerText = Params._Rutaterminal;
                Terminales.AppendChild(Terminal);

                XmlNode Version = doc.CreateElement("version");
                Version.InnerText = Params._versionCd;
                Terminales.AppendChild(Version);

                VFPData.AppendChild(Terminales);

                doc.Save(rutaArchivo);
            }
            catch (Exception ex)
            {
                Functions._SaveLog(Params._LogFile, "Incidencia al crear el fichero 'assemblies.config' " + ex.Message, false, true, eTiposAviso.Aviso);
            }

            return true;
        }

        /// <summary>
        /// Añadir un grupo a la tabla
        /// </summary>
        /// <param name="tcCodigo">Codigo de la empresa</param>
        /// <param name="tcNombre">Nombre de la empresa</param>
        /// <param name="tlPripal">Empresa pripal</param>
        /// <param name="tcCodigoPripal">Codigo empresa pripal</param>
        /// <returns></returns>
        public bool _AddGruposEmpresa(string tcCodigo, string tcNombre, bool tlPripal, string tcCodigoPripal)
        {
            string lsSql = string.Empty;

            // For a main group, rows whose codpripal points to this code are deleted as well,
            // which removes its dependent groups before re-insertion.
            string lsCodigoPripal = (tlPripal) ? " or codpripal = " + DB.SQLString(tcCodigo) : "";

            // Elminar si existe
            lsSql = "DELETE FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + 
                    " WHERE codigo = " + DB.SQLString(tcCodigo) + " " + lsCodigoPripal;
            this.SQLExecTabla(lsSql, "GRUPOSEMP");

            // Existe: Habilitamos bbdd asociadas, en caso contrario creamos el registro
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + " (CODIGO, NOMBRE, PRIPAL, CODPRIPAL, SXPLOGIN) " +
                     @"VALUES (" + DB.SQLString(tcCodigo) + @",
                                " + DB.SQLString(tcNombre) + @" , 
                                " + ((tlPripal) ? DB.SQLTrue() : DB.SQLFalse()) + @" , 
                                " + DB.SQLString(tcCodigoPripal) + @",
                                1)";

            return this.SQLExecTabla(lsSql, "GRUPOSEMP");
        }


        /// <summary>
        /// Nofica progreso con opción a desactivar la propiedad Mostarbarra.
        /// Esta función la llama el actualizador ecosage
        /// </summary>
        /// <param name="tcMessage">Mensaje a mostrar</param>
        public void _NotificarProgresoBarra(string tcMessage)
        {
            NotificarProgreso(tcMessage, false, 0, true, 0, true);
        }

        /// <summary>
        /// Añadir claves al registro
        /// </summary>
        public void _AddClavesRegistro()
        {
            string lcHkey_Local = "HKEY_LOCAL_MACHINE";
            string lcKey_Local = @"SOFTWARE\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION";
            if (!Functions._ModifyRegistryKey(lcHkey_Local + @"\" + lcKey_Local, "sage.50.exe", 11001))
            {
                NotificarProgreso(@"Se ha producido un error al modificar registro " + Functions._MsgError, false, 0, true, 0, false);
            }

            // Averiguar versión de IE
            object lnVersion = Functions._GetRegistryKey(@"SOFTWARE\Microsoft\Internet Explorer", "svcVersion");
            int lnVersionie = 0;
            try
            {
                lnVersionie = System.Convert.ToInt16(lnVersion.ToString().Substring(0, 2));
            }
            catch { lnVersionie = 0; }

            

            // Only the first two characters of svcVersion are read. For example, "11.0" maps to
            // 11001 and "9.1" reads as "9.", which fails and falls back to 7000. A missing value
            // also falls back to 7000.
            if (lnVersionie >= 11)
            {
                lnVersionie = 11001;
            }
            else if (lnVersionie == 10)
            {
                lnVersionie = 10001;
            }
            else if (lnVersionie == 9)
            {
                lnVersionie = 9999;
            }
            else if (lnVersionie == 8)
            {
                lnVersionie = 8888;
            }
            else
            {
                lnVersionie = 7000;
            }

            if (!Functions._ModifyRegistryKey("HKEY_CURRENT_USER" + @"\" + lcKey_Local, "CallaBex.Migrations.Plus.S50.exe", lnVersionie))
            {
                NotificarProgreso(@"Se ha producido un error al modificar registro " + Functions._MsgError, false, 0, true, 0, false);
            }
        }

        /// <summary>
        /// Insertar usuarios en dbf se Bdcomunes
        /// </summary>
        /// <param name="tcComunes"></param>
        /// <returns></returns>
        public bool _InsertarUsuarios(string tcComunes)
        {
            string lcSql = "";
            DataTable loData = new DataTable();

            // Comprobar si ya existe el usuario SAGESYSTEM
            lcSql = "SELECT * FROM " + DB.SQLDatabaseReal(tcComunes, "USUARIOS") + " WHERE CODIGO='SAGESYSTEM'";
            DB.SQLExec(lcSql, ref loData, 0, false);
            // The user is inserted only when SAGESYSTEM is not found. The method returns false
            // when it already exists.
            bool lbInsertar = (loData != null && loData.Rows.Count > 0) ? false : true;
            Functions._DisposeDatatable(loData);

            // Usuario no existe: Insertar
            if (lbInsertar)
            {
                string lcClave = "";
                string lcUsuario = "SAGESYSTEM";
                string lcCreated = System.Convert.ToString(DateTime.Now);
                // The check hash uses an empty key, the database, the user and the creation text,
                // and that same creation text is stored in created.
                string lcCodigoVerificacion = Functions._SHA1(lcClave + tcComunes + lcUsuario + lcCreated);
                lcSql = "INSERT INTO " + DB.SQLDatabaseReal(tcComunes, "USUARIOS") + Environment.NewLine +
                " (codigo, nombre, clave, visible, validcheck, created) VALUES (" +
                DB.SQLString("SAGESYSTEM") + ", " + DB.SQLString("USUARIO SAGESYSTEM") + ", " + DB.SQLString("<SYSTEM_USER_PASSWORD_HASH>") + ", " +
                DB.SQLFalse() + ", " + DB.SQLString(lcCodigoVerificacion) + ", " + DB.SQLString(lcCreated) + " )";
                lbInsertar = this.SQLExecTabla(lcSql, "USUARIOS");
            }

            return lbInsertar;
        }

        /// <summary>
        /// Inserta el GRUPO para la empresa, en caso de que exista lo deja como lo encuentra
        /// </summary>
        /// <param name="codigo">Codigo de la empresa</param>
        /// <returns></returns>
        public bool _InsertarCtrlGrupos(string codigo)
        {
            DataTable loData = new DataTable();
            string lnNewId = "1";
            // The new ID is MAX plus one, or 1 on an empty table. It is read before the insert, so
            // two runs at the same time could get the same ID.
            if (DB.SQLExec("SELECT CAST(COALESCE(MAX(ID) + 1,1) as INT) as NEWID FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "CTRLGRUPOS") + " ", ref loData))
            {
                lnNewId = Convert.ToString(loData.Rows[0]["NEWID"]).Trim();
            }

            string lnTipo = "0";
            string lcFechaActual = Convert.ToString(DateTime.Now);
            string lcComunes = string.Empty;
            Dictionary<string, string> loDatosGrupo = this._ObtenerDatosGruposEmp(codigo);
            if (loDatosGrupo.ContainsKey("comunes"))
            {
                lcComunes = loDatosGrupo["comunes"];
            }
            // The hash uses the ID, type, database and timestamp as the text stored in CREATED.
            // Any change to those values breaks the match.
            string lcValidcheck = Functions._SHA1(lnNewId + lnTipo + lcComunes + lcFechaActual);


            string lcDetalle = Params._AssemblyTipo == TipoProceso.Instalar
                ? "Instalación de " + Params._NombreProducto
                : (Params._TipoAplicacionActualizacion == TipoAplicacionActualizacion.Sage50 ? "Actualización a versión " + Params._versionCd + " de " + Params._NombreProducto : Params._NombreProductoEw);

            string lcSql = " INSERT INTO " + DB.SQLDatabaseReal("ZALLAVIASYS", "CTRLGRUPOS") + " (ID, TIPO, COMUNES, DETALLE, VALIDCHECK, CREATED) " +
            " VALUES (" + DB.SQLString(lnNewId) + "," + DB.SQLString(lnTipo) + "," + DB.SQLString(lcComunes) + "," + DB.SQLString(lcDetalle) + "," + DB.SQLString(lcValidcheck) + "," + DB.SQLString(lcFechaActual) + ")";


            return this.SQLExecTabla(lcSql, "CTRLGRUPOS");
        }

        /// <summary>
        /// Se mete un validcheck para el grupo de la empresa
        /// </summary>
        /// <param name="codigo">Codigo de la empresa</param>
        /// <returns>True o False en caso de que ha sido exitoso ono el resultado</returns>
        public bool _AddValidCheckGruposEmpresa(string codigo)
        {
            string lsSql = string.Empty;
            string lcCreated = string.Empty;
            string lcComunes = string.Empty;
            
            string lcLicen = Params._ObtenerLicenciaInstal();

            // The group is missing when the dictionary is empty. In that case the hash is built
            // from the licence alone plus empty strings.
            foreach (var registro in this._ObtenerDatosGruposEmp(codigo))
            {
                if (registro.Key == "created")
                {
                    lcCreated = registro.Value;
                }
                if (registro.Key == "comunes")
                {
                    lcComunes = registro.Value;
                }
            }


            string lcValidCheck = Functions._SHA1(lcLicen + lcComunes + lcCreated);

            string lcSql = " UPDATE " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP");     
                lcSql += "  SET  VALIDCHECK = " + DB.SQLString(lcValidCheck);       
                lcSql += "  WHERE codigo = " + DB.SQLString(codigo) + "";

            return this.SQLExecTabla(lcSql, "GRUPOSEMP");
        }

        /// <summary>
        /// Obtiene el Created, Nombre y las comunes segun el grupo
        /// </summary>
        /// <param name="Codigo">Codigo del grupo de empresa segun la tabla grupoemp</param>
        /// <returns>Division de informacion del created, nombre y comunes del grupo</returns>
        private Dictionary<string, string> _ObtenerDatosGruposEmp(string codigo)
        {
            Dictionary<string, string> datosGrupo = new Dictionary<string, string>();
            DataTable loData = new DataTable();
            // There is no space before WHERE, so the query text relies on how SQLDatabaseReal ends
            // its output.
            DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "GRUPOSEMP") + "WHERE CODIGO = " + DB.SQLString(codigo), ref loData);
            if (loData != null && loData.Rows.Count > 0)
            {
                datosGrupo.Add("created", loData.Rows[0]["CREATED"].ToString());
                datosGrupo.Add("nombre", loData.Rows[0]["NOMBRE"].ToString().Trim());
                // The common database name is always "COMU" plus the group code, not a stored
                // value.
                datosGrupo.Add("comunes", "COMU" + loData.Rows[0]["CODIGO"].ToString().Trim());
            }
            Functions._DisposeDatatable(loData);
            return datosGrupo;
        }


        /// <summary>
        /// Actualizar validcheck a users
        /// </summary>
        /// <param name="tcComunes"></param>
        /// <returns></returns>
        public bool _ActualizarValidCheckUsuarios(string tcComunes)
        {
            string lcSql = "";
            DataTable loData = new DataTable();

            // tcComunes here is the group suffix, not a full name. "COMU" is added in front of it.
            string lcBdComunes = "COMU" + tcComunes;
            // Actualizar datos
            lcSql = "SELECT * FROM " + DB.SQLDatabaseReal(lcBdComunes, "USUARIOS") + " ";
            DB.SQLExec(lcSql, ref loData, 0, false);    // Busquedas sin ademas Sin backuo

            bool lbCovertir = (loData != null && loData.Rows.Count > 0) ? true : false;


            // Si es usuario 4.50 pasar a verificacion 5.0
            if (lbCovertir)
            {
                DB._Crear_ValidCheckUsuarios(lcBdComunes);
            }

            // If loData is null, this loop throws. Only an empty result skips it safely.
            foreach (DataRow loRow in loData.Rows)
            {
                // Actualizar datos              
                string lcLicen = Params._ObtenerLicenciaInstal();
                string lcUsuario = loRow["codigo"].ToString().Trim();
                string lcCreated = loRow["created"].ToString();
                string lcCodigoVerificacion = Functions._SHA1(lcLicen + lcBdComunes + lcUsuario + lcCreated);


                lcSql = " UPDATE " + DB.SQLDatabaseReal(lcBdComunes, "USUARIOS") + "  SET  VALIDCHECK = " + DB.SQLString(lcCodigoVerificacion) + "  WHERE codigo = " + DB.SQLString(lcUsuario) + "";
                
                this.SQLExecTabla(lcSql, "USUARIOS");
            }

            Functions._DisposeDatatable(loData);

            return lbCovertir;
        }

        public void _RevisarTablaAccesogrup()
        {
            // Comprobar tabla accesogrup
            if (DB._SQLExisteTabla("ACCESOGRUP", "ZALLAVIASYS"))
            {
                DataTable loData = new DataTable();
                DB.SQLExec("SELECT * FROM " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP"), ref loData, 0, false); // Sin backuo
                // ACCESOGRUP is dropped only when it exists and has no rows.
                if (loData != null && loData.Rows.Count == 0)
                {
                    DB.SQLExec("DROP TABLE " + DB.SQLDatabaseReal("ZALLAVIASYS", "ACCESOGRUP"));
                }
            }
        }

        public List<ClassAddon> ObtenerAddons(bool tlBase = true)
        {
            GestionAddon oGestion = new GestionAddon();
            oGestion._CargarAddons();
            if (tlBase)
            {
                return oGestion._ObtenerAddonsBase();
            }

            return oGestion._Addons;
        }

        /// <summary>
        /// Conectar con Sage50
        /// </summary>
        /// <param name="tcRuta"></param>
        /// <param name="tcComunes"></param>
        /// <param name="tcEmpresa"></param>
        /// <returns></returns>
        public bool _ConectarSage50(string tcRuta, string tcComunes = "", string tcEmpresa = "")
        {
            if (!main_s50._Connect_Sage50(tcRuta, tcComunes, ""))
            {
                NotificarError("No se ha podido conectar " + main_s50._ErrorString);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Crear grupo: comprobar exitencia de bds
        /// </summary>
        /// <param name="tcEjerNuevo"></param>
        /// <param name="tcSufijo"></param>
        /// <returns></returns>
        private bool CrearGrupo_Comprobar_Existencia_BdNuevas(string tcEjerNuevo, string tcSufijo)
        {
            // Comprobar existencia de bbdd generada
            string lcGestion = tcEjerNuevo + tcSufijo;
            if (DB._SQLDatabaseExist(lcGestion))
            {
                return true;
            }

            // Gestión, comprobar rango +-15 años par añadir bbdd a la lista
            // Esta lista es por si Hay bbdd desordenadas. 
            short lnEjerNuevo = System.Convert.ToInt16(tcEjerNuevo);
            string lcNombreBBDDMin = System.Convert.ToString(lnEjerNuevo - 15) + tcSufijo;
            string lcNombreBBDDMax = System.Convert.ToString(lnEjerNuevo + 15) + tcSufijo;
            if (CrearGrupo_ExistenBdsGestion(lcNombreBBDDMin, lcNombreBBDDMax))
            {
                return true;
            }

            // Base/Addons: comprobar existencia
            foreach (ClassAddon oAddon in Params._Instalar._AddonsBase)
            {
                lcGestion = oAddon.Nombre.Trim();
                if (lcGestion.Length > 6)
                {
                    lcGestion = lcGestion.Substring(0, 6);
                }

                lcGestion = lcGestion.PadRight(6, '0') + tcSufijo;
                if (DB._SQLDatabaseExist(lcGestion))
                {
                    return true;
                }
            }


            return false;
        }


        /// <summary>
        /// Comprobar existencia bds en un determinado rango 
        /// </summary>
        /// <param name="tcNombreBBDDMin"></param>
        /// <param name="tcNombreBBDDMax"></param>
        /// <returns></returns>
        private bool CrearGrupo_ExistenBdsGestion(string tcNombreBBDDMin, string tcNombreBBDDMax)
        {
            bool lbResult = false;
            string lcSql = string.Empty;
            DataTable loData = new DataTable();

            tcNombreBBDDMin = tcNombreBBDDMin.Trim();
            tcNombreBBDDMax = tcNombreBBDDMax.Trim();

            if (string.IsNullOrWhiteSpace(tcNombreBBDDMin) || string.IsNullOrWhiteSpace(tcNombreBBDDMax))
            {
                return lbResult;
            }

            // Obtenemos los últimos 2 caracteres de la bbddgestion
            string lcEmpresa = "";
            // The last two characters are taken as the suffix only when both bounds have the same
            // length. Otherwise the filter compares against an empty string.
            if (tcNombreBBDDMin.Length == tcNombreBBDDMax.Length)
            {
                int lnUltimoCaracter = tcNombreBBDDMin.Length;
                lcEmpresa = tcNombreBBDDMin.Substring(lnUltimoCaracter - 2, 2);
            }

            // Comprobar existencia bbdd en un rango determinado
            lbResult = DB.SQLExec("IF EXISTS (SELECT 1 FROM [master].sys.databases " +
                        " WHERE name >= " + DB.SQLString(tcNombreBBDDMin) + " and name <= " + DB.SQLString(tcNombreBBDDMax) + " and right(name,2)=" + DB.SQLString(lcEmpresa) + ")" +
                        " SELECT 1 AS ExisteBBDD " +
                        " ELSE " +
                        " SELECT 0 AS ExisteBBDD ", ref loData);

            // When the query fails, lbResult stays false, so an error reads as "no database in
            // range".
            if (lbResult && loData.Rows.Count > 0)
            {
                lbResult = System.Convert.ToBoolean(loData.Rows[0]["ExisteBBDD"]);
            }

            return lbResult;
        }


        private string ObtenerEjercicio()
        {
            string lcEnero = "";
            // From 15 December onwards the new fiscal year is the next one. For example,
            // 20/12/2024 gives "2025" and 14/12/2024 gives "2024".
            if (DateTime.Now.Month == 12)
            {
                // A partir del día 15 de diciembre se inicia el año posterior
                if (DateTime.Now.Day >= 15)
                {
                    lcEnero = System.Convert.ToString(DateTime.Now.Year + 1);
                }
                else
                {
                    lcEnero = System.Convert.ToString(DateTime.Now.Year);
                }
            }
            else
            {
                lcEnero = System.Convert.ToString(DateTime.Now.Year);
            }
            return lcEnero;
        }

        private void ObtenerFechasEjercicio()
        {
            // The fiscal year always runs from 1 January to 31 December of _EjerNuevo, so
            // _EjerNuevo must already be set and must be a number.
            Params._Instalar._FechaIniEjer = new DateTime(Convert.ToInt16(Params._Instalar._EjerNuevo), 1, 1);
            Params._Instalar._FechaFinEjer = new DateTime(Convert.ToInt16(Params._Instalar._EjerNuevo), 12, 31);
        }


        /// <summary>
        /// Insertar empresa, primero borra
        /// </summary>
        /// <returns></returns>
        private bool InsertarEmpresa()
        {
            string lsSql = "";
            // The first two digits of the year are dropped before appending "50000". For example,
            // year "2025" gives "2550000", and that value goes into FRACEE. This assumes
            // _EjerNuevo has at least two characters.
            string lcRutaAlmacen = Params._Instalar._EjerNuevo.Substring(2).Trim() + "50000";

            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "empresa"));
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "empresa") + Environment.NewLine +
               " (CODIGO,NOMBRE,MONEDA,PERIODOINI,PERIODOFIN,DIGITOS,DECIMALES,ARTICULO,FAMILIA,VENDEDOR,TIPO,FRACEE,TPC,REFUNDIR,ALMACEN,LETRA,ALBFADI) VALUES (" +
               DB.SQLString(Params._Instalar._Empresa) + ", " +  // CODIGO
               DB.SQLString("SIN NOMBRE DE EMPRESA") + ", " + // NOMBRE
               DB.SQLString("000") + ", " + // MONEDA
               DB.SQLString(Params._Instalar._FechaIniEjer) + ", " + //  PERIODOINI
               DB.SQLString(Params._Instalar._FechaFinEjer) + ", " +  // PERIODOFIN
               DB.SQLString("8") + ", " +   // DIGITOS
               DB.SQLString("2") + ", " +  // DECIMALES
               DB.SQLString("8") + ", " +      // ARTICULO
               DB.SQLString("2") + ", " +      // FAMILIA
               DB.SQLString("2") + ", " +      // VENDEDOR
               DB.SQLString("Normal") + ", " +      // TIPO
               DB.SQLString(lcRutaAlmacen) + ", " +      // FRACEE
               DB.SQLString("999.99") + ", " +      // TPC
               DB.SQLString(0) + ", " +      // REFUNDIR
               DB.SQLString("00") + ", " +      // ALMACEN
               DB.SQLString("SF") + ", " +      // LETRA
               DB.SQLString("SD") + " )";      // ALBFADI

            return this.SQLExecTabla(lsSql, "EMPRESA");
        }

        /// <summary>
        /// Insertar factucnf
        /// </summary>
        /// <returns></returns>
        private bool InsertarFactucnf()
        {
            string lsSql = "";

            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "FACTUCNF"));
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "FACTUCNF") + Environment.NewLine +
               " (EMPRESA,CONVERSION,EMP_STOCK,DIAS_ENTRE,UNIDADES,ALBAVEN,FACTUVEN,PEDIVEN,DEPOVEN,PRESUVEN,PEDICOM,ALBACOM,FACTUCOM,GRANUNIDADES, " +
               " ENVIO,ENVIO2,RECIBO,REC_ESPE,PRESUVEN2,RECCUOTA,PAGARE,TICKET,ENTREGA,VALE,CAJAS,CALBDTOS,VALBDTOS,TIT_CENTRO,TRASPVEN,TRASPCOM,TIT_UNID, " +
               " TIT_CAJAS,TIT_IMP_AR,PRECOM,DEPCOM,REPARTO,V_IVA_DOL,V_CTA_DOL,C_IVA_DOL,C_CTA_DOL,TARIFAPRET,RUTAEXP) VALUES (" +
               DB.SQLString(Params._Instalar._Empresa) + ", " +  // EMPRESA
               DB.SQLString("1") + ", " + // CONVERSION
               DB.SQLString(Params._Instalar._Empresa) + ", " + // EMP_STOCK
               DB.SQLString("15") + ", " + // DIAS_ENTRE
               DB.SQLString("999,999.99") + ", " +  // UNIDADES
               DB.SQLString("ALBAVEN") + ", " +   // ALBAVEN
               DB.SQLString("FACTUVEN") + ", " +  // FACTUVEN
               DB.SQLString("PEDIVEN") + ", " +      // PEDIVEN
               DB.SQLString("DEPOVEN") + ", " +      // DEPOVEN
               DB.SQLString("PRESUVEN") + ", " +      // PRESUVEN
               DB.SQLString("PEDICOM") + ", " +      // PEDICOM
               DB.SQLString("ALBACOM") + ", " +      // ALBACOM
               DB.SQLString("FACTUCOM") + ", " +      // FACTUCOM
               DB.SQLString("999,999.99") + ", " +      // GRANUNIDADES
               DB.SQLString("ENVIO") + ", " +      // ENVIO
               DB.SQLString("ENVIO2") + ", " +      // ENVIO2
               DB.SQLString("RECIBO") + ", " +      // RECIBO
               DB.SQLString("REC_ESPE") + ", " +      // REC_ESPE
               DB.SQLString("PRESUVEN") + ", " +      // PRESUVEN2
               DB.SQLString("RECCUOTA") + ", " +      // RECCUOTA
               DB.SQLString("PAGARE") + ", " +      // PAGARE
               DB.SQLString("TICKET") + ", " +      // TICKET
               DB.SQLString("ENTREGA") + ", " +      // ENTREGA
               DB.SQLString("VALE") + ", " +      // VALE
               DB.SQLFalse() + ", " +      // CAJAS
               DB.SQLString("2") + ", " +      // CALBDTOS
               DB.SQLString("2") + ", " +      // VALBDTOS
               DB.SQLString("Obras") + ", " +      // TIT_CENTRO
               DB.SQLTrue() + ", " +      // TRASPVEN
               DB.SQLTrue() + ", " +      // TRASPCOM
               DB.SQLString("Unidades") + ", " +      // TIT_UNID
               DB.SQLString("Cajas") + ", " +      // TIT_CAJAS
               DB.SQLString("P. Verde") + ", " +      // TIT_IMP_AR
               DB.SQLString("PRECOM") + ", " +      // PRECOM
               DB.SQLString("DEPOCOM") + ", " +      // DEPOCOM
               DB.SQLString("HOJA_REP") + ", " +      // REPARTO
               DB.SQLString("03") + ", " +      // V_IVA_DOL
               DB.SQLString("70000001") + ", " +      // V_CTA_DOL
               DB.SQLString("03") + ", " +      // C_IVA_DOL
               DB.SQLString("60000001") + ", " +      // C_CTA_DOL
               DB.SQLString("TD") + ", " +      // TARIFAPRET
               DB.SQLString(Path.Combine(Params._Rutaservidor, @"DOCS_SAGE\")) + " )";      // RUTAEXP

            return this.SQLExecTabla(lsSql, "FACTUCNF");
        }

        /// <summary>
        /// InsertarCotiza
        /// </summary>
        /// <returns></returns>
        private bool InsertarCotiza()
        {
            string lsSql = "";

            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "COTIZA"));
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "COTIZA") + Environment.NewLine +
               " (MEMPRESA,CODIGO,FECHA,COTIZA,COTEUROS) VALUES (" +
               DB.SQLString("000") + ", " +  // MEMPRESA
               DB.SQLString("000") + ", " + // CODIGO
               DB.SQLString(DateTime.Now.ToString()) + ", " + // FECHA
               DB.SQLString("1") + ", " + // COTIZA
               DB.SQLString("1") + " )";  // COTEUROS

            return this.SQLExecTabla(lsSql, "COTIZA");
        }


        /// <summary>
        /// Insertar cfgfact
        /// </summary>
        /// <returns></returns>
        private bool InsertarCfgfact()
        {
            string lsSql = "";

            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CFGFACT"));
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CFGFACT") + Environment.NewLine +
               " (EMPRESA,REPFACT,IMPFACT,FACTAGRUP,PRESCAB1,IMPFACT2,PRESALB2,IMPCAB2,AGRUOBRA2,FACTALB2,FACTAGRUP2,PRESPREV2,AGRUPSER2) VALUES (" +
               DB.SQLString(Params._Instalar._Empresa) + ", " +  // EMPRESA
               DB.SQLFalse() + ", " + // REPFACT
               DB.SQLTrue() + ", " + // IMPFACT
               DB.SQLFalse() + ", " + // FACTAGRUP
               DB.SQLFalse() + ", " + // PRESCAB1
               DB.SQLTrue() + ", " + // IMPFACT2
               DB.SQLTrue() + ", " + // PRESALB2
               DB.SQLTrue() + ", " + // IMPCAB2
               DB.SQLTrue() + ", " + // AGRUOBRA2
               DB.SQLFalse() + ", " + // FACTALB2
               DB.SQLFalse() + ", " + // FACTAGRUP2
               DB.SQLFalse() + ", " + // PRESPREV2
               DB.SQLFalse() + " )";  // AGRUPSER2
            return this.SQLExecTabla(lsSql, "CFGFACT");
        }

        /// <summary>
        /// Insertar Flags
        /// </summary>
        /// <returns></returns>
        private bool InsertarFlags()
        {
            string lsSql = "";

            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "FLAGS"));
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "FLAGS") + Environment.NewLine +
               " (EMPRESA,POINT,SEPARATOR,BROWSER,INF_ADI) VALUES (" +
               DB.SQLString(Params._Instalar._Empresa) + ", " +  // EMPRESA
               DB.SQLString(".") + ", " + // POINT
               DB.SQLString(",") + ", " + // SEPARATOR
               DB.SQLString("8421504") + ", " + // BROWSER
               DB.SQLTrue() + " )";  // INF_ADI
            return this.SQLExecTabla(lsSql, "FLAGS");
        }

        /// <summary>
        /// Activar registro de la tabla OPCFLAG
        /// </summary>
        /// <returns></returns>
        private bool ActivarOpcflags()
        {
            string lsSql = "";

            lsSql = @"
                     UPDATE " + DB.SQLDatabaseReal(Params._Instalar._BdComunes, "OPCFLAG") + @"
                            SET [DEFAULT] = " + DB.SQLTrue() + @" 
                            WHERE VARIABLE='WL_FIMPFE'";
            return this.SQLExecTabla(lsSql, "OPCFLAG");
        }

        /// <summary>
        /// Actualiza las opciones en OPCEMP
        /// </summary>
        /// <returns></returns>
        private bool InsertarOpcemp()
        {
            string lsSql = "";
            // Eliminar los posibles registros que haya de OPCEMP
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdComunes, "OPCEMP"));
            lsSql = @"INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdComunes, "OPCEMP") + @"
                (empresa, tipo_opc, estado) 
              select " + DB.SQLString(Params._Instalar._Empresa) +
                @", codigo,  [default] " +
                " FROM " + DB.SQLDatabaseReal(Params._Instalar._BdComunes, "OPCFLAG");
            return this.SQLExecTabla(lsSql, "OPCEMP");
        }

        /// <summary>
        /// Insertar contador
        /// </summary>
        /// <returns></returns>
        private bool InsertarContador()
        {
            string lsSql = "";
            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CONTADOR"));
            // The same year-suffix rule applies here with "00000". For example, "2025" gives
            // "2500000", and that value goes into CUOTAS.
            string lcRutaAlmacen = Params._Instalar._EjerNuevo.Substring(2).Trim() + "00000";
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CONTADOR") + Environment.NewLine +
               " (EMPRESA,SERIES,TYC,CUOTAS) VALUES (" +
               DB.SQLString(Params._Instalar._Empresa) + ", " +  // EMPRESA
               DB.SQLString("0") + ", " + // SERIES
               DB.SQLString("0") + ", " + // TYC
               DB.SQLString(lcRutaAlmacen) + " )";  // CUOTAS
            return this.SQLExecTabla(lsSql, "CONTADOR");
        }


        /// <summary>
        /// Insertar contacnf
        /// </summary>
        /// <returns></returns>
        private bool InsertarContacnf()
        {
            string lsSql = "";
            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CONTACNF"));
            lsSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CONTACNF") + Environment.NewLine +
               " (EMPRESA,DIAS_RIESGO,CARTAS,DIRPAGA,COBROEFEC,AUTIVARET,AUTODIFCAM) VALUES (" +
               DB.SQLString(Params._Instalar._Empresa) + ", " +  // EMPRESA
               DB.SQLString("15") + ", " + // DIAS_RIESGO
               DB.SQLString(Path.Combine(Params._Rutaterminal, @"Reports\")) + ", " + // CARTAS
               DB.SQLString(Path.Combine(Params._Rutaterminal, @"Reports\Pagares\")) + ", " + // DIRPAGA
               "''" + ", " + // COBROEFEC
               DB.SQLTrue() + ", " + // AUTIVARET
               DB.SQLTrue() + " )";  // AUTODIFCAM
            return this.SQLExecTabla(lsSql, "CONTACNF");
        }

        /// <summary>
        /// Insertar los codigos de la bd de gestión
        /// </summary>
        /// <returns></returns>
        private bool InsertarCodigos()
        {
            string lcSql = "";
            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CODIGOS"));
            lcSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CODIGOS") + Environment.NewLine +
               " (EMPRESA,PAIS,VENDEDOR,NAT1,NAT2,REGESTAT,MODOTRANS,RUTAIDEP,OPERARIO) VALUES (" +
               DB.SQLString(Params._Instalar._Empresa) + ", " +  // EMPRESA
               DB.SQLString("034") + ", " + // PAIS
               DB.SQLString("01") + ", " + // VENDEDOR
               DB.SQLString("9") + ", " + // NAT1
               DB.SQLString("1") + ", " + // NAT2
               DB.SQLString("1") + ", " + // REGESTAT
               DB.SQLString("3") + ", " + // MODOTRANS
               DB.SQLString(Path.Combine(Params._Rutaservidor, @"Documentos\INTRASTAT\")) + ", " + // RUTAIDEP
               DB.SQLString("01") + " )";  // OPERARIO
            return this.SQLExecTabla(lcSql, "CODIGOS");
        }

        private bool InsertarVendedor()
        {
            string lcSql = "";
            // Eliminar los posibles registros que haya
            DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "VENDEDOR"));
            lcSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "VENDEDOR") + Environment.NewLine +
               " (CODIGO,NOMBRE) VALUES (" +
               DB.SQLString("01") + ", " + // CODIGO
               DB.SQLString("VENDEDOR POR DEFECTO") + " )"; // NOMBRE
            return this.SQLExecTabla(lcSql, "VENDEDOR");
        }



        /// <summary>
        /// Insertar Cliente de contado
        /// </summary>
        /// <returns></returns>
        private bool InsertarClientes()
        {
            // The cash customer is inserted without clearing CLIENTES first. If code 43000001
            // already exists, the outcome depends on the table's keys.
            string lcSql = "";
            lcSql = "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "CLIENTES") + Environment.NewLine +
               " (CODIGO,NOMBRE,COMUNITARI,CONTADO) VALUES (" +
               DB.SQLString("43000001") + ", " +  //CODIGO
               DB.SQLString("CLIENTE CONTADO") + ", " + // NOMBRE
               DB.SQLString("1") + ", " + // COMUNITARI
               DB.SQLTrue() + " )";  // CONTADO
            return this.SQLExecTabla(lcSql, "CLIENTES");
        }

        /// <summary>
        /// Insertar meses de la bd de gestión
        /// </summary>
        /// <returns></returns>
        private bool InsertarMeses()
        {
            // The twelve INSERT statements are joined into one batch and run in a single call, so
            // a failure is reported once against MESES. Month names come from the current culture,
            // so the stored text depends on the machine's regional settings.
            string lcSql = "";
            for (int lnCod = 1; lnCod < 13; lnCod++)
            {
                lcSql += "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, "MESES") + Environment.NewLine +
                " (EMPRESA,CODIGO,MES,CERRADO) VALUES (" +
                DB.SQLString(Params._Instalar._Empresa) + ", " +  // EMPRESA
                DB.SQLString(lnCod) + ", " + // CODIGO
                DB.SQLString(this.ObtenerNombreMes(lnCod).ToUpper()) + ", " + // MES
                DB.SQLFalse() + " )";  // CERRADO
            }

            return this.SQLExecTabla(lcSql, "MESES");
        }

        /// <summary>
        /// Insertar los registros con los clientes de la bbddgesiton
        /// </summary>
        /// <param name="tcBdComunes"></param>
        /// <param name="tcBdGestion"></param>
        public bool _InsertarSepa(string tcBdComunes, string tcBdGestion)
        {
            
            DataTable loData = new DataTable();

            // Obtenemos los códigos en la base de datos de gestión les empresas (último año)
            string lcSql = "SELECT codigo FROM " + DB.SQLDatabaseReal(tcBdGestion, "empresa") + " order by codigo";
            DB.SQLExec(lcSql, ref loData);

            if (loData != null && loData.Rows.Count > 0)
            {
                //Procesamos el Datatable creando una lista
                List<string> lsEmpresas = loData.AsEnumerable().Select(x => x["codigo"].ToString().Trim().ToUpper()).ToList();
                if (lsEmpresas != null && lsEmpresas.Any())
                {                    
                    GestionCopiadoRegistros oCopiado = new GestionCopiadoRegistros();
                    oCopiado._CopiarRegistrosSepa(tcBdComunes, lsEmpresas);
                }              

            }
            Functions._DisposeDatatable(loData);

            return true;
        }

        /// <summary>
        /// Nuevo método para rellenar los datos de ActResult
        /// La tabla ActResult y Parametros se deben de rellenar desde el lado del cliente
        /// ya que las máquinas en la red pueden tener diferencias horarias.
        /// Se provoco que en clientes la fecha de las tablas fueran desfasadas por no tener sincronizadas 
        /// las máquinas del cliente con el servidor
        /// </summary>
        /// <param name="tcComunes"></param>
        /// <returns></returns>
        public bool _InsertarActResult(string tcComunes)
        {
            // This is filled in on the client side, because machine clocks on the network can
            // differ.
            Params._GestionResultados.InsertarRegistroActResult(tcComunes);
            return true;
        }



        /// <summary>
        /// Copiar tabla de la bd origen a la destino
        /// </summary>
        /// <param name="tcBdOrigen"></param>
        /// <param name="tcBdDestino"></param>
        /// <param name="tcTabla"></param>
        private bool CopiarTabla(string tcBdOrigen, string tcBdDestino, string tcTabla)
        {
            Tabla oTablaCopiar = new Tabla();

            // Obtenemos las columnas de ambas tablas
            List<Columna> loColumnas = new List<Columna>();
            if (!this.ObtenerCampos(tcBdOrigen, tcBdDestino, tcTabla, ref loColumnas))
            {
                // If the column lookup fails or there are no shared columns, the copy is skipped
                // and the method still reports success.
                return true;
            }

            // Copiamos la tabla
            oTablaCopiar._Tabla = tcTabla;
            oTablaCopiar._DBReal = tcBdDestino;
            oTablaCopiar._Columnas = loColumnas;
            oTablaCopiar._CopiarContenido(tcBdOrigen, true);

            return true;
        }

        /// <summary>
        /// Obtener los campos comunes de la tabla en origen y destino
        /// </summary>
        /// <param name="tcBdOrigen"></param>
        /// <param name="tcBdDestino"></param>
        /// <param name="tcTabla"></param>
        /// <param name="tlsColumnas"></param>
        /// <returns></returns>
        private bool ObtenerCampos(string tcBdOrigen, string tcBdDestino, string tcTabla, ref List<Columna> tlsColumnas)
        {
            bool lbExiste = false;

            // Campos a procesar
            List<string> lolistaControl = new List<string>() { "guid_id", "created", "modified" };

            // Campos a copiar
            List<string> loListaCampos = new List<string>();

            // Campos en origen y destino
            DataTable loDatosOrigen = new DataTable();
            DataTable loDatosDestino = new DataTable();

            // "where 1 = 0" returns the column schema without any rows.
            string lcSqlOrigen = "select * from " + DB.SQLDatabaseReal(tcBdOrigen, tcTabla) + " where 1 = 0 ";
            string lcSqlDestino = "select * from " + DB.SQLDatabaseReal(tcBdDestino, tcTabla) + " where 1 = 0";

            tlsColumnas = new List<Columna>();

            if (!DB.SQLExec(lcSqlOrigen, ref loDatosOrigen))
            {
                return lbExiste;
            }

            if (!DB.SQLExec(lcSqlDestino, ref loDatosDestino))
            {
                return lbExiste;
            }

            foreach (DataColumn loColumna in loDatosOrigen.Columns)
            {
                if (loDatosDestino.Columns.Contains(loColumna.ColumnName) && !lolistaControl.Contains(loColumna.ColumnName))
                {
                    loListaCampos.Add(loColumna.ColumnName);
                    tlsColumnas.Add(new Columna(loColumna.ColumnName, false));  // No incluyen el nombre de tabla origen
                }
            }

            return (loListaCampos.Count > 0);
        }

        // Obtener el nombre del mes en función del número del mes
        private string ObtenerNombreMes(int tnMes)
        {
            DateTimeFormatInfo dtinfo = CultureInfo.CurrentCulture.DateTimeFormat;
            return dtinfo.GetMonthName(tnMes);
        }

        /// <summary>
        /// Actualizar la tabla de períodos de IVA, insertando únicamente cuatro períodos al año
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private bool InsertarPeriodosIVA(DateTime dtData, string tcTabla)
        {
            // There is no truncate before these inserts either, so calling this again duplicates
            // the quarter rows for the company.
            string lsSql = "";
            int lnMes = 0;
            // Quarters end at months 3, 6, 9 and 12. For a fiscal year starting in 2025 this
            // inserts periods 1 to 4 dated 31/03/2025, 30/06/2025, 30/09/2025 and 31/12/2025, and
            // both REPER and SOPOR get the same date.
            for (int lnCont = 1; lnCont <= 4; lnCont++)
            {
                lnMes += 3;
                DateTime lcFecha = this.ObtenerFinMes(dtData, lnMes);
                lsSql += "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, tcTabla) + Environment.NewLine +
                     " (EMPRESA, PERIODO, REPER, SOPOR) VALUES (" + DB.SQLString(Params._Instalar._Empresa) +
                     ", " + DB.SQLString(lnCont) + ", " + DB.SQLString(lcFecha) + ", " + DB.SQLString(lcFecha) + " );" + Environment.NewLine;
            }

            return this.SQLExecTabla(lsSql, tcTabla);
        }

        /// <summary>
        /// Actualizar tablas de períodos de pagos, insertando únicamente cuatro períodos al año
        /// </summary>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private bool InsertarPeriodos(string tcTabla)
        {
            // There is no truncate before these inserts, unlike the other seeding methods, so
            // running this twice on the same table adds a second set of four rows.
            string lsSql = "";
            for (int lnCont = 1; lnCont <= 4; lnCont++)
            {
                lsSql += "INSERT INTO " + DB.SQLDatabaseReal(Params._Instalar._BdGestion, tcTabla) + Environment.NewLine +
                     " (EMPRESA, PERIODO, PAG_SOPOR, PAG_REPER, LIQUI_RET, PAG_COM, ASI_RET, VISTA) VALUES (" + DB.SQLString(Params._Instalar._Empresa) +
                     ", " + DB.SQLString(lnCont) + ", " + DB.SQLString("0") + ", " + DB.SQLString("0") + ", " + DB.SQLString("0") +
                     ", " + DB.SQLFalse() + ", " + DB.SQLString("") + ", " + DB.SQLFalse() + " );" + Environment.NewLine;
            }

            return this.SQLExecTabla(lsSql, tcTabla);
        }

        /// <summary>
        /// Obtener fecha del mes del año
        /// </summary>
        /// <param name="dtData"></param>
        /// <param name="tnMes"></param>
        /// <returns></returns>
        private DateTime ObtenerFinMes(DateTime dtData, int tnMes)
        {
            // Fecha 1 del mes
            DateTime ldFecha = new DateTime(dtData.Year, tnMes, 1);

            // Sumamos un mes
            ldFecha = ldFecha.AddMonths(1);

            // Restar un día para obtener fecha fin del mes
            ldFecha = ldFecha.AddDays(-1);

            return ldFecha;
        }

        /// <summary>
        /// Ejecutar instrucción SQL para actualizar tabla y notificar
        /// </summary>
        /// <param name="tcSql"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        public bool SQLExecTabla(string tcSql, string tcTabla)
        {
            // Errors are reported through NotificarError with the table name, and the caller only
            // gets false back.
            if (!DB.SQLExec(tcSql))
            {
                NotificarError("Error al actualizar la tabla '" + tcTabla + "' ( " + DB.Error_Message + ")");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Ajustar datos server alianzas
        /// </summary>
        /// <param name="tcComunes"></param>
        /// <param name="tcGestion"></param>
        /// <param name="tlEsGrupoPripal"></param>
        /// <returns></returns>
        private bool AjustarDatosServerAlianza(string tcComunes, string tcGestion, bool tlEsGrupoPripal)
        {
            // Alianza Azure
            if (Functions._EsEmpresaAlianza(Params.eAlianzas.Azure))
            {
                // Activar flag de entono AZURE, envío de correos al final del proceso
                DB._SaveDbVariable("wl_Azure_Environment", ".T.", "L", tcComunes);

                // Desactivar el uso de outlook
                List<DB.QueryParams> loParamsQuery = new List<DB.QueryParams>();
                loParamsQuery.Add(new DB.QueryParams("@variable", "WL_DIRMAIL", SqlDbType.NVarChar));
                loParamsQuery.Add(new DB.QueryParams("@default", "1", SqlDbType.Int));
                loParamsQuery.Add(new DB.QueryParams("@visible", "0", SqlDbType.Int));                
                DB.SQLExecParams(@"
                         UPDATE " + DB.SQLDatabaseReal(tcComunes, "OPCFLAG") + @"
                                SET [DEFAULT]  = @default,
                                    VISIBLE = @visible
                                WHERE VARIABLE = @variable", loParamsQuery);

                // Insertar Opcemp 9050 Activar outlook en envío de correos
                this.InsertarOpcemp(tcComunes, Params._Instalar._Empresa, 9050, true);

            }


            // Comprobar si se ha instalado en Program Files
            if (Functions.IsPathInProgramFiles(Params._Rutaservidor))
            {
                DB._SaveDbVariable("wl_ProgramFiles", ".T.", "L", tcComunes);
            }

            return true;

        }


        /// <summary>
        /// This works as an upsert: it updates the existing company option and inserts it only when
        /// the update changed no rows.
        /// </summary>
        private bool InsertarOpcemp(string tcComunes, string tcEmpresa, int tlTipoOpc, bool tlValor)
        {
            List<DB.QueryParams> loParamsQuery = new List<DB.QueryParams>();
            loParamsQuery.Add(new DB.QueryParams("@empresa", tcEmpresa, SqlDbType.NVarChar));
            loParamsQuery.Add(new DB.QueryParams("@tipo_opc", System.Convert.ToString(tlTipoOpc), SqlDbType.Int));
            loParamsQuery.Add(new DB.QueryParams("@estado", (tlValor) ? "1" : "0", SqlDbType.Int));

            int lnRegistros = 0;
            DB.SQLExecParams(@"
                         UPDATE " + DB.SQLDatabaseReal(tcComunes, "OPCEMP") + @"
                                SET [ESTADO]  = @estado
                                WHERE empresa = @empresa AND 
                                      tipo_opc = @tipo_opc", out lnRegistros, loParamsQuery);

            if (lnRegistros == 0)
            {
                DB.SQLExecParams(@"
                       INSERT INTO " + DB.SQLDatabaseReal(tcComunes, "OPCEMP") + @"
                       (empresa, tipo_opc, estado)
                       VALUES (@empresa, @tipo_opc, @estado)", loParamsQuery);
            }

            return true;
        }


        protected void InstalBase__Error(Exception exception)
        {
            this.NotificarError(exception.Message);
        }

        protected void InstalBase__Progreso(ProgresoEventArgs progreso)
        {
            this.NotificarProgreso(progreso._Progreso, progreso._Error, progreso._Porcentaje, progreso._GuardarLog, progreso._PorcentajeMax, progreso._MostrarBarra);
        }

        protected void InstalBase__ProcesoNext(string tcRutaFichero, int tnPorcentaje)
        {
            // File copy progress is shown on a scale of 100 and is not logged.
            this.NotificarProgreso("Copiando fichero (" + Path.GetFileName(tcRutaFichero) + ")", false, tnPorcentaje, false, 100, true);
        }

    }
}
