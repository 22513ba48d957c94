using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;


namespace brinoria.db
{
    public static partial class GrupoempTools
    {
        #region Metodo Crear Grupo Empresa

        //Ajustar los datos en las bases de datos del nuevo grupo
        private static bool CrearGrupo_AjustarDatosBds()
        {
            bool lRes = false;
            string lcValor = string.Empty;

            ActualizarBarraProgreso();
            if (_Log)
            {
                Guardar_Mensaje("INICIO PROCESO AJUSTE DE DATOS EN LAS BASES DE DATOS DEL NUEVO GRUPO." + Environment.NewLine);
            }

            //Ajustar las bases de datos comunes
            lRes = AjustarDatos_Bd(_DbComunesGrNuevo, "COMUNES", "");
            ActualizarBarraProgreso();
            if (!lRes) { return false; }

            //Restaurar los indices y valores por defecto de las bases de datos comunes
            lRes = Restore_Indices_ValoresDefecto(_DbComunesGrOrigen, _DbComunesGrNuevo);
            ActualizarBarraProgreso();
            if (!lRes) { return false; }

            //Ajustar los datos de las bases de datos de ejercicio del nuevo grupo
            lRes = lRes && AjustarDatos_Bd(_DbEjerGrNuevo, "GESTION", "");
            ActualizarBarraProgreso();
            if (!lRes) { return false; }

            //Restaurar los indices y valores por defecto de las bases de datos ejercicio
            lRes = Restore_Indices_ValoresDefecto(_DbEjerGrOrigen, _DbEjerGrNuevo);
            ActualizarBarraProgreso();
            if (!lRes) { return false; }

            //Ajustar los datos de las bases de datos del nuevo grupo
            string cNameModule = "";
            string cax_bd = "";
            foreach (DataRow row in _dtBdAddonsGrNuevo.Rows)
            {
                cNameModule = Convert.ToString(row["nombre"]).Trim().ToUpper();
                cax_bd = Convert.ToString(row["nom_conex"]).Trim();

                lRes = AjustarDatos_Bd(cax_bd, "ADDON", cNameModule);
                if (!lRes) { return false; }

                                //Restaurar los indices y valores por defecto de las bases de datos de los addons
                DataRow[] dtrAnexo = _dtBdAddonsGrOrigen.Select("nombre = '" + cNameModule.Replace("'", "''") + "'");
                // Indexes and defaults are restored only when the add-on also exists in the origin
                // group with a connection name.
                if (dtrAnexo.Count() > 0)
                {
                    lcValor = Convert.ToString(dtrAnexo[0]["nom_conex"]).Trim();
                    if (!string.IsNullOrEmpty(lcValor))
                    {
                        lRes = Restore_Indices_ValoresDefecto(lcValor, cax_bd);
                        if (!lRes) { return false; }
                    }
                }
            }
            ActualizarBarraProgreso();
            //Definir las longitudes de los campos y de las tablas
            if (!_LongitudesEstandar)
            {
                if (_Log)
                {
                    Guardar_Mensaje("CREACIÓN DEL NUEVO GRUPO CON LAS MISMAS LONGITUDES DE CAMPO QUE EN EL GRUPO ORIGEN." + Environment.NewLine);
                }

            }

            else
            {
                lRes = CrearGrupo_Longitudes();
                if (!lRes) { return false; }
            }
            ActualizarBarraProgreso();

            // Runs after the length step so the account adjustment sees the final lengths. Its
            // result is not checked.
            AjustarTablaCuentas_Paso2();
            ActualizarBarraProgreso();
            if (_Log)
            {
                Guardar_Mensaje("PROCESO DE AJUSTE DE DATOS EN LAS BASES DE DATOS DEL NUEVO GRUPO FINALIZADO CORRECTAMENTE." +
                Environment.NewLine);
                Guardar_Mensaje("FIN PROCESO AJUSTE DE DATOS EN LAS BASES DE DATOS DEL NUEVO GRUPO." + Environment.NewLine);
            }

            ActualizarBarraProgreso();

            return true;
        }

        /// <summary>
        /// Ajusta los datos de las tabla del GESTION Comunes del nuevo grupo
        /// </summary>
        /// <param name="tcTabla">Tabla a aplicar la instruccion pasada</param>
        /// <param name="tcNombreBaseDatos">Nombre de la base de datos a aplicar la instrucción</param>
        /// <returns></returns>
        private static bool CrearGrupo_AjustarDatos_TablaComunes(string tcTabla, string tcNombreBaseDatos)
        {
            string lcInstr = "";
            DataTable lcDataTable = new DataTable();
            switch (tcTabla)
            {
                #region ACCESOLIC

                case "ACCESOLIC":
                    // No tiene registros; por tanto, no se puede hacer nada con ella.
                    break;

                #endregion ACCESOLIC

                #region ACCE_MON

                case "ACCE_MON":
                    if (_ConservarUsuarios) { break; }
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE USUARIO!='SUPERVISOR'");
                    break;

                #endregion ACCE_MON

                #region ASIDEFIN

                case "ASIDEFIN":
                    break;

                #endregion ASIDEFIN

                #region ASINOM

                case "ASINOM":
                    //Cuentas predeterminadas con un saldo de únicamente 3 dígitos
                    AjustarTablasPredefinidos(tcNombreBaseDatos);
                    break;

                #endregion ASINOM

                #region CODCOM

                case "CODCOM":
                    lcInstr = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "CODCOM") +
                              " SET EMAILO365='', IDCALO365='', TOKENO365='', RRIDSO365='', CMPCALO365='', BROWSER=0, PRCLIENT=0, PLANTILLAS=0 ";
                    DB.SQLExec(lcInstr);

                    RevisarCamposCuentasCodCom(tcNombreBaseDatos);
                    break;

                #endregion CODCOM

                #region COMPRCNF

                case "COMPRCNF":
                    // Every row gets the same fixed serial number.
                    lcInstr =
                      "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "COMPRCNF") + " SET NUMSERIE=100000000000";
                    DB.SQLExec(lcInstr);
                    break;

                #endregion COMPRCNF

                #region DATA_IV2

                case "DATA_IV2":
                case "DATA_RE2":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla));

                    // Without partitioning the tables stay empty after the truncate. With it, four
                    // quarterly periods are written for the new year and four for the following
                    // year.
                    if (!_CfgEjerPartiGrNuevo) { break; }

                    lcInstr = string.Empty;
                    int lnPeriodsAlta = 3;
                    // _EjerNuevo must hold a numeric year, otherwise Convert.ToInt32 throws.
                    DateTime ldPeriodo = new DateTime(Convert.ToInt32(_EjerNuevo), 1, 1);
                    for (int i = 1; i <= 4; i++)
                    {
                        // Each period ends the day before the start of the next quarter. For year
                        // 2024, i=1 gives 2024-04-01 minus 1 day, which is 2024-03-31. i=4 gives
                        // 2024-12-31.
                        DateTime ldFinPeriodo = ldPeriodo.AddMonths(i * lnPeriodsAlta);
                        string lcFinPeriodo = DB.SQLString(ldFinPeriodo.AddDays(-1));

                        lcInstr = lcInstr +
                                  "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) +
                                  " (PERIODO, SOPOR, REPER, EMPRESA, EJERCICIO) VALUES (" + i + ", " + lcFinPeriodo + ", " + lcFinPeriodo +
                                  ", " + DB.SQLString(_EmpresaGrNuevo) + "," + (_EjerNuevo) + "); ";
                    }


                    ldPeriodo = ldPeriodo.AddYears(1);
                    for (int i = 1; i <= 4; i++)
                    {
                        DateTime ldFinPeriodo = ldPeriodo.AddMonths(i * lnPeriodsAlta);
                        string lcFinPeriodo = DB.SQLString(ldFinPeriodo.AddDays(-1));

                        lcInstr = lcInstr +
                                  "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) +
                                  " (PERIODO, SOPOR, REPER, EMPRESA, EJERCICIO) VALUES (" + i + ", " + lcFinPeriodo + ", " + lcFinPeriodo +
                                  ", " + DB.SQLString(_EmpresaGrNuevo) + "," + (Convert.ToInt32(_EjerNuevo) + 1).ToString() + "); ";
                    }
                    DB.SQLExec(lcInstr);
                    break;

                #endregion DATA_IV2 && DATA_RE2

                #region EJERCICI

                case "EJERCICI":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "EJERCICI"));
                    lcInstr = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "EJERCICI") +
                              " ([ANY], RUTA, RUTASER, CONEXION, PERIODOINI, PERIODOFIN, PREDET, ANTERIOR) VALUES (" +
                              DB.SQLString(_EjerNuevo) + ", " + DB.SQLString(_DbEjerGrNuevo) + ", " + DB.SQLString(_DbEjerGrNuevo) + ", " + DB.SQLString(_DbEjerGrNuevo) + ", " +
                              DB.SQLString(_FechaIniEjerNuevo) + ", " + DB.SQLString(_FechaFinEjerNuevo) + ", " + DB.SQLTrue() + ", '')";
                    DB.SQLExec(lcInstr);
                    break;

                #endregion EJERCICI

                #region FORMULS

                case "FORMULS":
                    // La tabla de fórmulas.  Contiene todas las fórmulas de todos los addons.
                    break;

                #endregion FORMULS

                #region FPAG_GIR

                case "FPAG_GIR":
                    if (_ConservarClientes) { break; }

                    DB.SQLExec("DELETE FROM " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla));
                    break;

                #endregion FPAG_GIR

                #region LETRAS

                case "LETRAS":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla));
                    lcInstr = "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) +
                              " (CODIGO, NOMBRE) VALUES ('SF','SERIE DEFECTO')";
                    lcInstr = lcInstr + "INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) +
                              " (CODIGO, NOMBRE) VALUES ('SD','SERIE ALBARANES AUTOMATICOS')";
                    DB.SQLExec(lcInstr);
                    break;

                #endregion LETRAS

                #region LICENCIA

                case "LICENCIA":
                    // La tabla LICENCIA ya NO se borra a mayores.
                    // Lo hace ya el generador del nuevo grupo.
                    break;

                #endregion LICENCIA

                #region MODULOS

                case "MODULOS":
                    //MODULOS: QUITAR MODULOS DE TIPO ADDON QUE NO ESTEN INSTALADOS.  Dejar/Poner los que queden instalados no visibles e instalados
                    string _DeleteAddons = "";
                    //Obtener los add-on en el grupo origen
                    foreach (string lcModulo in _AddonsInstal)
                    {
                        // Builds one "NOMBRE != x AND" clause per installed add-on. The DELETE
                        // then removes every module that is not in _AddonsInstal. With no add-ons
                        // installed the string stays empty and nothing is deleted.
                        _DeleteAddons += " NOMBRE != " + DB.SQLString(lcModulo.Trim().ToUpper()) + " AND ";
                    }
                    if (!string.IsNullOrWhiteSpace(_DeleteAddons))
                    {
                        // Cuts the final "AND " (4 characters) so the WHERE clause ends on a
                        // condition.
                        _DeleteAddons = _DeleteAddons.Substring(0, _DeleteAddons.Length - 4);
                        lcInstr = "DELETE FROM " + DB.SQLDatabaseReal(tcNombreBaseDatos, "MODULOS") + " WHERE " + _DeleteAddons;
                        DB.SQLExec(lcInstr);
                    }

                    // The order of these two UPDATEs matters. First every non-type-4 row, plus
                    // ECOMMERCE and PREVENTA, is hidden, uninstalled and reset to type 0. Then
                    // type-4 rows and FACTUCERT are marked visible and installed. ECOMMERCE and
                    // PREVENTA are excluded again so they stay off.
                    lcInstr = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "MODULOS") + " SET CONTROL='', ID=0,VISIBLE=" + DB.SQLFalse() +
                              ",INSTALADO=" + DB.SQLFalse() + ",TIPO=0 WHERE (TIPO != 4 OR NOMBRE = 'ECOMMERCE' OR NOMBRE = 'PREVENTA')";
                    DB.SQLExec(lcInstr);

                    lcInstr = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "MODULOS") + " SET CONTROL='', ID=0,VISIBLE=" + DB.SQLTrue() +
                              ",INSTALADO=" + DB.SQLTrue() + " WHERE (TIPO = 4 OR NOMBRE = 'FACTUCERT') AND NOMBRE <> 'ECOMMERCE' AND NOMBRE <> 'PREVENTA'";
                    DB.SQLExec(lcInstr);

                    //Actualizar la conexión de los add-on del nuevo grupo
                    string lcNombreAddon = "";
                    string lcConexAddon = "";
                    string lcComentario = "";
                    foreach (DataRow ldrAddon in _dtBdAddonsGrNuevo.Rows)
                    {
                        lcNombreAddon = Convert.ToString(ldrAddon["nombre"]).Trim().ToUpper();
                        lcConexAddon = Convert.ToString(ldrAddon["nom_conex"]).Trim().ToUpper();
                        lcComentario = "Instalación del módulo de " + lcNombreAddon + " Fecha: " + DateTime.Today.Date.ToString("dd/MM/yy");

                        // Points each add-on of the new group at its own new connection. The
                        // add-on name is matched upper-cased and trimmed, as stored above.
                        lcInstr = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "MODULOS") + " SET NOM_CONEX=" + DB.SQLString(lcConexAddon) +
                                  ", TABLAS=" + DB.SQLString(lcConexAddon) + ", COMENTARIO=" + DB.SQLString(lcComentario) +
                                  " WHERE NOMBRE=" + DB.SQLString(lcNombreAddon);
                        DB.SQLExec(lcInstr);
                    }
                    break;

                #endregion MODULOS

                #region OPCEMP

                case "OPCEMP":
                    // Rows for other companies are removed first, so the updates below only touch
                    // options of the new company.
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) +
                               " WHERE EMPRESA != " + DB.SQLString(_EmpresaGrNuevo) + " ");

                    if (tcTabla == "OPCEMP")
                    {
                        // Every option of the new company is switched off first. Only the fixed
                        // list, plus any codes CheckOpcFlags adds, is then switched back on.
                        lcInstr = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") +
                                  " SET ESTADO = " + DB.SQLFalse() + " WHERE EMPRESA = " + DB.SQLString(_EmpresaGrNuevo) + " ";
                        DB.SQLExec(lcInstr);

                        // Buscamos los tipo_opc que se van a actualizar:
                        var lnFmSet = new List<int>
                        {
                            9003, 9040, 9100, 9110, 10023, 10035, 10314, 10330, 10339, 10405, 10920, 20008, 20014, 30003, 30015,
                            30020, 31017, 34003, 40002, 50002, 50003, 14030, 20050, 30010, 30203
                        };


                        //Ajustar el valor de apuntes previstos
                        CheckOpcFlags(ref lnFmSet);

                        // Ahora los actualizamos:
                        lcInstr = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") +
                                  " SET ESTADO = " + DB.SQLTrue() + " WHERE EMPRESA = " + DB.SQLString(_EmpresaGrNuevo) + " AND (";
                        foreach (var i in lnFmSet)
                        {
                            lcInstr += " TIPO_OPC = " + i + " OR ";
                        }
                        // Removes the trailing "OR " (3 characters) and closes the bracket. The
                        // list is never empty, so the clause is always valid.
                        lcInstr = lcInstr.Substring(0, lcInstr.Length - 3) + ")";
                        DB.SQLExec(lcInstr);


                        // Hacemos la particion presupuestaria si está definido por FLAG
                        // Crea el flag cfgEjerParti en la tabla OPCEMP
                        DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") +
                                   " where empresa=" + DB.SQLString(_EmpresaGrNuevo) + " and tipo_opc=9008", ref lcDataTable);
                        if (lcDataTable.Rows.Count == 0)
                        {
                            DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") +
                                       " (EMPRESA,TIPO_OPC,ESTADO) VALUES (" + DB.SQLString(_EmpresaGrNuevo) + ",9008," +
                                       ((_CfgEjerPartiGrNuevo) ? DB.SQLTrue() : DB.SQLFalse()) + ")");
                        }
                        else
                        {
                            lcInstr = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") + " SET ESTADO=" +
                                      ((_CfgEjerPartiGrNuevo) ? DB.SQLTrue() : DB.SQLFalse()) + " WHERE EMPRESA=" + DB.SQLString(_EmpresaGrNuevo) +
                                      " AND TIPO_OPC=9008";
                            DB.SQLExec(lcInstr);
                        }

                        // Crea el flag GenerFactu en la tabla OPCEMP

                        //Verificar que tiene la opcion de generación de facturas activa
                        bool lnEstGenFact = false;
                        // The 50030 state is read from the origin group's common database, not
                        // from the new one. It defaults to false unless exactly one row is found.
                        DB.SQLExec("select estado from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "OPCEMP") + "  where empresa=" +
                                   DB.SQLString(_EmpresaGrNuevo) + " and tipo_opc=50030", ref lcDataTable);
                        if (lcDataTable.Rows.Count == 1)
                        {
                            lnEstGenFact = Convert.ToBoolean(lcDataTable.Rows[0]["estado"]);
                        }


                        DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") + " where empresa=" +
                                   DB.SQLString(_EmpresaGrNuevo) + " and tipo_opc=50030", ref lcDataTable);
                        if (lcDataTable.Rows.Count == 0)
                        {
                            DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") + " (EMPRESA,TIPO_OPC,ESTADO) VALUES (" +
                                       DB.SQLString(_EmpresaGrNuevo) + ",50030," + ((lnEstGenFact) ? DB.SQLTrue() : DB.SQLFalse()) + ")");
                        }
                        else
                        {
                            lcInstr = "UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPCEMP") + " SET ESTADO=" +
                                      ((lnEstGenFact) ? DB.SQLTrue() : DB.SQLFalse()) + " WHERE EMPRESA=" + DB.SQLString(_EmpresaGrNuevo) +
                                      " AND TIPO_OPC=50030";
                            DB.SQLExec(lcInstr);
                        }

                        //Activar Opcion Genera Conceptos facturables cuando Addon ConceptosFacturables esté activo en el grupo origen
                        if (AddonGrupoOrigen("ConceptosFacturables"))
                        {
                            // Option 10006 is enabled only when the ConservarUsuarios add-on
                            // exists in the origin group.
                            ActivarOpcflag(tcNombreBaseDatos, 10006, true);
                        }

                        //Activar el flag 30203 para registro de las estadísticas de las cuentas
                        ActivarOpcflag(tcNombreBaseDatos, 30203, true);
                    }

                    break;

                #endregion OPCEMP

                #region OPCESPUS

                case "OPCESPUS":
                    if (_ConservarUsuarios) { break; }
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE USUARIO!='SUPERVISOR'");
                    break;

                #endregion OPCESPUS

                #region OPC_USER

                case "OPC_USER":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER"));
                    lcInstr = "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('01','01',1); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('02','01',1); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('03','01',0); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('04','01',0); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('05','01',0); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('06','01',1); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('07','01',1); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('08','01',1); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('09','01',0); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('10','01',0); ";
                    lcInstr = lcInstr + "insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPC_USER") + " (opctpv, operario, valor) values ('11','01',0); ";
                    DB.SQLExec(lcInstr);
                    break;

                #endregion OPC_USER

                #region OPERARIO

                case "OPERARIO":
                    DB.SQLExec("TRUNCATE TABLE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPERARIO"));
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, "OPERARIO") +
                               " (CODIGO, NOMBRE) VALUES ('01','OPERARIO PRINCIPAL')");
                    break;

                #endregion OPERARIO

                #region OTROSCFG

                case "OTROSCFG":
                    //Se llama a otrosCFG para insertar el registro vacío de la empresa
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE EMPRESA != " +
                               DB.SQLString(_EmpresaGrNuevo) + " ");
                    if (tcTabla == "OTROSCFG")
                    {
                        DB.SQLExec("select empresa from " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " where empresa=" +
                                   DB.SQLString(_EmpresaGrNuevo), ref lcDataTable);
                        if (lcDataTable.Rows.Count == 0)
                        {
                            DB.SQLExec("INSERT INTO " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " (EMPRESA) VALUES (" +
                                       DB.SQLString(_EmpresaGrNuevo) + ")");
                        }
                    }

                    break;

                #endregion OTROSCFG

                #region PERF_USERS

                case "PERF_USERS":
                    if (_ConservarUsuarios) { break; }
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE USUARIO!='SUPERVISOR'");
                    break;

                #endregion PERF_USERS

                #region PLSEPA_C

                case "PLSEPA_C":
                    // Resincronizar todos los registros (que no pertenezcan a la empresa actual) de la tabla de parametrización plsepa_c
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE EMPRESA!='' AND EMPRESA!=" +
                               DB.SQLString(_EmpresaGrNuevo));
                    break;

                #endregion PLSEPA_C

                #region PLSEPA_D

                case "PLSEPA_D":
                    // Resincronizar todos los registros (que no pertenezcan a la empresa actual) de la tabla de datos plsepa_d
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE EMPRESA!='' AND EMPRESA!=" +
                               DB.SQLString(_EmpresaGrNuevo));
                    break;

                #endregion PLSEPA_D

                #region PRGS

                case "PRGS":
                    //Vacía la tabla prgs para que no aparezcan opciones duplicadas del anexo y de la master
                    string _DeleteDuplicados = "";
                    //Obtener los add-on en el grupo origen
                    foreach (string _Exe in _AddonsInstal)
                    {
                        _DeleteDuplicados += " MODULO != " + DB.SQLString(_Exe.Trim().ToUpper()) + " AND ";
                    }
                    // With no installed add-ons the DELETE is skipped, so PRGS keeps every row
                    // rather than losing them all.
                    if (string.IsNullOrWhiteSpace(_DeleteDuplicados)) { break; }
                    _DeleteDuplicados = _DeleteDuplicados.Substring(0, _DeleteDuplicados.Length - 4);

                    lcInstr = "DELETE FROM " + DB.SQLDatabaseReal(tcNombreBaseDatos, "PRGS") + " WHERE " + _DeleteDuplicados;
                    DB.SQLExec(lcInstr);
                    break;
                #endregion PRGS

                #region USRBROWSER

                case "USRBROWSER":
                    if (_ConservarUsuarios) { break; }
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE USUARIO!='SUPERVISOR'");
                    break;

                #endregion USRBROWSER

                #region USRDESKTOP

                case "USRDESKTOP":
                    if (_ConservarUsuarios) { break; }
                    // Rows with an empty USUARIO are kept as well as SUPERVISOR's.
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE USUARIO!='' AND USUARIO!='SUPERVISOR'");
                    break;

                #endregion USRDESKTOP

                #region USRHELP

                case "USRHELP":
                    // No vamos a guardar los textos de las ayudas de cada registro al generar un nuevo grupo.  No se podría hacer.
                    // En un pantalla nueva de ayuda conservaríamos el texto anterior; y en una pantalla modificada también (si coincide el ID)
                    // En cambio en una pantalla que no existe más el texto de ayuda se perdería;  por tanto su borramos.
                    break;

                #endregion USRHELP

                #region USRNOTREM

                case "USRNOTREM":
                    // Eliminar todos los registros para los usuarios que no están ya presentes
                    // Escogemos así USRNOTREM en lugar de RNOTIREMLOG porque siempre hay una sola referencia por usuario.
                    // En cambio el mensaje a través del tiempo tendríamos cientos de líneas por usuario.
                    break;

                #endregion USRNOTREM

                #region USRWIDGET

                case "USRWIDGET":
                    if (_ConservarUsuarios) { break; }
                    //USRWIDGET
                    // Eliminar todos los registros para los usuarios que no están ya presentes:
                    DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, tcTabla) + " WHERE USUARIO!='SUPERVISOR'");
                    break;

                #endregion USRWIDGET

                #region USUARIOS

                case "USUARIOS":
                    //Eliminar del grupo que se genera los usuarios salvo los que son del tipo Administrador y SAGESYSTEM que tiene idusuario vacío
                    //NO copiamos los usuarios de un grupo a otro
                    // Eliminar todos los registros para los usuarios que no están ya presentes:
                    if (!_ConservarUsuarios)
                    {
                        // Removes only local users (empty IDUSUARIO) other than SUPERVISOR and
                        // SAGESYSTEM. Users linked through IDUSUARIO remain.
                        DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "USUARIOS") + " WHERE CODIGO != 'SUPERVISOR' AND CODIGO != 'SAGESYSTEM' AND IDUSUARIO = '' ");
                        //Eliminar los usuarios que no están en la tabla usuarios de la tabla usrnotrem
                        DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "USRNOTREM") + @" 
                                      WHERE usuario not in (select codigo from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "USUARIOS") + ")");
                        //Eliminar los usuarios que no están en la tabla usuarios de la tabla USRHELP
                        DB.SQLExec("DELETE FROM  " + DB.SQLDatabaseReal(tcNombreBaseDatos, "USRHELP") + @" 
                                      WHERE usuario not in (select codigo from " + DB.SQLDatabaseReal(tcNombreBaseDatos, "USUARIOS") + ")");
                    }

                    // Crear registros nuevos en ACCESOGRUP
                    // ACCESOGRUP: creamos a mayores registros de ACCESOGRUP para los nuevos registros de la tabla de USUARIOS
                    string lcNombreGrupo = tcNombreBaseDatos.Substring(4);
                    // The group code is taken from characters 4 to 7 of the current common
                    // database name, so that name needs at least 8 characters. The new group name
                    // is everything from character 4 on.
                    string lcCodGrupoPripal = _Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));

                    //Eliminar posibles mas usuarios que el grupo principal
                    DB.SQLExec("DELETE FROM " + DB.SQLDatabase("ZALLAVIASYS", "accesogrup") + " FROM " + DB.SQLDatabase("ZALLAVIASYS", "accesogrup") + " a " +
                     " INNER JOIN ( " +
                     " SELECT DISTINCT c.IDSAGE50, " + DB.SQLString(lcNombreGrupo) + " as GRUPO, c.MODULO, c.USUARIO " +
                     " FROM " + DB.SQLDatabaseReal(tcNombreBaseDatos, "usuarios") + " a " +
                     " INNER JOIN " + DB.SQLDatabase("ZALLAVIASYS", "uniusers") + " b on a.idusuario = b.IDUSUARIO  " +
                     " INNER JOIN " + DB.SQLDatabase("ZALLAVIASYS", "accesogrup") + " c on b.IDSAGE50 = c.IDSAGE50 " +
                     " WHERE a.idusuario != '' and c.grupo = " + DB.SQLString(lcCodGrupoPripal) +
                     "            ) b ON a.idsage50 = b.idsage50 AND a.grupo = b.grupo AND a.modulo = b.modulo AND a.usuario = b.usuario "
                     );

                    // Copies the principal group's access rows to the new group for users with a
                    // non-empty idusuario. SUPERVISOR keeps its level. Other users keep theirs
                    // only when users are preserved, otherwise they get level 0.
                    DB.SQLExec("INSERT INTO " + DB.SQLDatabase("ZALLAVIASYS", "accesogrup") + " (IDSAGE50, GRUPO, MODULO, USUARIO, NIVEL, GUID_ID) " +
                               " SELECT DISTINCT c.IDSAGE50, " + DB.SQLString(lcNombreGrupo) + " as GRUPO, c.MODULO, c.USUARIO, " +
                               " CASE WHEN c.USUARIO = 'SUPERVISOR' THEN c.NIVEL ELSE "+(_ConservarUsuarios ? " c.NIVEL ":DB.SQLString(0))+" END as NIVEL, c.GUID_ID " +
                               " FROM " + DB.SQLDatabaseReal(tcNombreBaseDatos, "usuarios") + " a " +
                               " INNER JOIN " + DB.SQLDatabase("ZALLAVIASYS", "uniusers") + " b on a.idusuario = b.IDUSUARIO  " +
                               " INNER JOIN " + DB.SQLDatabase("ZALLAVIASYS", "accesogrup") + " c on b.IDSAGE50 = c.IDSAGE50 " +
                               " WHERE a.idusuario != '' and c.grupo = " + DB.SQLString(lcCodGrupoPripal)
                                );

                    break;

                #endregion USUARIOS

                #region VARIABLE

                case "VARIABLE":
                    // Eliminar todos los registros de la tabla de variables de uso único del grupo anterior (p.ej. wl_sagebankfeeds precisa de licencia o se mostraría un error)
                    lcInstr = "DELETE FROM " + DB.SQLDatabaseReal(tcNombreBaseDatos, "VARIABLE") +
                              " WHERE LOWER(VARIABLE)='wc_sbforganization' or LOWER(VARIABLE)='wc_sbfsigningkey' or LOWER(VARIABLE)='wc_sbfemailadmin' or " +
                              "LOWER(VARIABLE)='wc_sbfcompany' or LOWER(VARIABLE)='wl_sagebankfeeds' or LOWER(VARIABLE)='wl_sbforgcmpinauthservice' or " +
                              "LOWER(VARIABLE)='wc_ant_sbforganization' or LOWER(VARIABLE)='wc_ant_sbfsigningkey' or LOWER(VARIABLE)='wl_sagecapture' or " +
                              "LOWER(VARIABLE)='wl_dts_lanzado' or LOWER(VARIABLE)='new_calculopm' or LOWER(VARIABLE)='wl_gestcomercial' or LOWER(VARIABLE)='wn_dts_tipo' or " +
                              "LOWER(VARIABLE)='wl_hidesxpfunctions' or LOWER(VARIABLE)='aviso_ultcost' ";
                    DB.SQLExec(lcInstr);

                    // El flag NEW_CALCULOPM debe estar siempre en la tabla de variables
                    DB.SQLExec("insert into " + DB.SQLDatabaseReal(tcNombreBaseDatos, "VARIABLE") + " (variable, tipo, valor) values ('NEW_CALCULOPM','L','.T.')");
                    break;

                #endregion VARIABLE

                #region default

                default:
                    break;

                #endregion default
            }
            return true;
        }


        /// <summary>
        /// Ajusta la tabla CodCom de la base de datos comunes
        /// </summary>
        /// <param name="tcNombreBaseDatosComunesReal">Nombre de la base de datos real COMUNES</param>
        private static void RevisarCamposCuentasCodCom(string tcNombreBaseDatosComunesReal)
        {
            string lcInstr = string.Empty;
            string lcCamposCuentasCodCom = string.Empty;

            string lcNomClsCta = string.Empty;
            string lcUpd = string.Empty;

            // Construyo los nombres de campo cuenta de CodCom para sacar sus valores en el Select.
            for (int i = 0; i < _CuentasCodComCd.GetLength(0); i++)
            {
                lcNomClsCta = _CuentasCodComCd[i, 0];
                lcCamposCuentasCodCom = lcCamposCuentasCodCom + lcNomClsCta + ", ";
            }

            // Borro la coma y el espacio de la última iteración del FOR
            lcCamposCuentasCodCom = lcCamposCuentasCodCom.Substring(0, lcCamposCuentasCodCom.Length - 2);


            // The column list is built from the first column of _CuentasCodComCd, so every name in
            // that array must exist as a CODCOM column or the SELECT fails.
            lcInstr = "select " + lcCamposCuentasCodCom + " from " + DB.SQLDatabaseReal(tcNombreBaseDatosComunesReal, "CODCOM");
            var lcDataTable = new System.Data.DataTable();
            DB.SQLExec(lcInstr, ref lcDataTable);
            if (lcDataTable.Rows.Count == 0) { return; }

            string lcClsCtaCodCom = string.Empty;
            string lcListaSource = string.Empty;
            string lcCuentaSource = string.Empty;
            string lcCuentaGeneradaOrigen = string.Empty;

            bool lbLlevaCambios = false;
            bool lbChangeAnyValue = false;

            // Without standard lengths the configured account length _LenCuenta is used, otherwise
            // 8. The padding below is that length minus 8, so a length below 8 would give a
            // negative count and make the string constructor throw.
            int ln_tamanyoCuenta = _LongitudesEstandar ? 8 : _LenCuenta;

            // Solo añadiré al relleno el tamaño de la cuenta menos 8 -> dado que es la cuenta más larga que tenemos.
            // Esto lo hago para que sea compatible con el estándar de 8, pasando previamente a nuevas longitudes.
            string lcRellenoCeros = new string('0', ln_tamanyoCuenta - 8);

            for (int i = 0; i < _CuentasCodComCd.GetLength(0); i++)
            {

                lcClsCtaCodCom = _CuentasCodComCd[i, 0];
                lcListaSource = _CuentasCodComCd[i, 1];
                // Only the first CODCOM row is read and checked. The UPDATE below has no WHERE
                // clause, so its SET applies to every row in the table.
                lcCuentaSource = lcDataTable.Rows[0][lcClsCtaCodCom].ToString();


                // Cuenta vacía o que no empieza por un dígito del 1 al 9.
                lbChangeAnyValue = string.IsNullOrWhiteSpace(lcCuentaSource) || lcCuentaSource[0] < '1' || lcCuentaSource[0] > '9';

                // Accounts shorter than 3 characters that start with a valid digit skip the prefix
                // check and keep their value.
                if (!lbChangeAnyValue && lcCuentaSource.Length >= 3)
                {
                    // Comparamos los 3 primeros dígitos de las cuentas / cta control
                    if (lcCuentaSource.Substring(0, 3) != lcListaSource.Substring(0, 3)) { lbChangeAnyValue = true; }

                }

                if (lbChangeAnyValue) // Algo se ha modificado
                {
                    // Llevará cambios en el Update
                    lbLlevaCambios = true;

                    // Rebuilds the account from the reference value: its first 4 characters, then
                    // zeros, then characters 4 to 7. With a length of 10 and a reference of
                    // "43000000" this gives "4300" + "00" + "0000" = "4300000000". The reference
                    // must have at least 8 characters.
                    lcCuentaGeneradaOrigen = lcListaSource.Substring(0, 4) + lcRellenoCeros + lcListaSource.Substring(4, 4);

                    lcUpd = lcUpd + lcClsCtaCodCom + " = " + DB.SQLString(lcCuentaGeneradaOrigen) + ", ";
                }


            }

            // Ejecuto el update solo si hay cambios.
            if (!lbLlevaCambios) { return; }

            //Quito la coma de la última iteración
            lcUpd = lcUpd.Substring(0, lcUpd.Length - 2);


            // Lanzo el Update
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatosComunesReal, "CODCOM") + " SET " + lcUpd);
        }


        //Funcion que nos trae las O.flag que se activaran al generar y que deben estar activas, siempre...
        private static void CheckOpcFlags(ref List<int> lstOpcFlagsActivar)
        {
            //9050 - (Azure) Activate editor interaction with cloud
            int entorno = 9050;

            // Option 9050 is added only in Azure environments, and never twice. The list is passed
            // by ref and extended in place.
            if (Convert.ToBoolean(DB._GetVariable("wl_Azure_Environment"))){
                if (!lstOpcFlagsActivar.Contains(entorno))
                    lstOpcFlagsActivar.Add(entorno);
            }
        }


        /// <summary>
        /// Ajusta las tablas predefinidos ya que para estas tablas solo corresponden tres caracteres de cuenta
        /// </summary>
        /// <param name="tcNombreBaseDatos">Nombre de la base de datos</param>
        private static void AjustarTablasPredefinidos(string tcNombreBaseDatos)
        {
            // Predefined entry accounts of 8 or more characters are cut to their first 3
            // characters, once spaces are trimmed.
            DB.SQLExec("UPDATE " + DB.SQLDatabaseReal(tcNombreBaseDatos, "ASIDEFIN") +
                       " SET CUENTA = LEFT(LTRIM(CUENTA),3) WHERE LEN(LTRIM(RTRIM(CUENTA))) >= 8 ");
        }

        #endregion

    }
}
