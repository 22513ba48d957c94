/*
 * Gathers the rows of one configured table that fall inside the send window, stages them in
 * temporary databases, and copies the related certified-invoice XML files into the temporary
 * folder. A RegistroTabRel, as built by ComprobarFicheros from a configuration row, drives the
 * flow. TratarTablasEnvioEspecial assembles the FROM/JOIN/WHERE part of the query and hands it to
 * ActualizarDatosEnvio, which calls ProcesoActualizarDatos for the _MODIFIED and _CREATED passes.
 * The methods share registro, which is mutated between passes, and the dicTablas and dicDt
 * dictionaries, which carry results (the DELETENET and ACTRIESGO tables, the sent-table flags) to
 * the rest of the class. They also rely on the static _cRaizDataBaseTemporal prefix and the
 * TempFolderName folder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Repository;
using brinoria.ewbase;
using brinoria.db;
using System.Linq;

namespace gardenix.offline.Negocio.Clases
{
    [ExcludeFromCodeCoverage]
    partial class OfflineUploader : OfflineUpAndDown
    {
        /*
         * Tratamiento de envío especial = se tratan de forma especial las tablas que en la secundaria no están relacionadas con nadie.
         * Se trata de evitar:
         *      - tablas que llevarán el campo sucursal vacío.
         */
        static void TratarTablasEnvioEspecial(DataRow item, OfflineDatosComunicaciones datos, RegistroTabRel registro, string tcSucursal, bool tlImagenes, Dictionary<string, bool> dicTablas, Dictionary<string, DataTable> dicDt, ILog_comoffRepository logRepository)
        {
            // The data type derived from the key is used only to tag log entries written by this
            // method.
            string lcTipoDatos = clsOfflineUtils.ObtenerTipoDato(registro._Clave);
            // The empresa and empresecun values are column names, not company codes: they are
            // later appended after the a. and b. aliases in the exclusion filters. A null value
            // here would throw on TrimEnd.
            string lcEmpresa = item.Field<string>("empresa").TrimEnd();
            string lcEmpreseCun = item.Field<string>("empresecun").TrimEnd();
            // An empty result means the logical secondary database could not be resolved. The
            // method then logs Resultado 3 and returns before any query is built and before
            // DELETENET handling runs.
            string lcBdReal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBSecundaria);
            DataTable dtDeleteNet;

            if (string.IsNullOrEmpty(lcBdReal))
            {
                Log_comoffDto MyLogDto = logRepository.GetDto(datos);

                MyLogDto.TipoDato = lcTipoDatos;
                MyLogDto.Resultado = 3;
                MyLogDto.Detalle = $@"No existe la base de datos {registro._DBSecundaria}.";
                logRepository.Insert(MyLogDto);

                return;
            }

            // The status text is reassigned only when it differs, so repeated calls for the same
            // table leave it untouched.
            if (_TextStepDetalle != $@"Revisando datos tabla {registro._DBSecundaria}{"!"}{registro._TablaSecundaria}")
            {
                _TextStepDetalle = $@"Revisando datos tabla {registro._DBSecundaria}{"!"}{registro._TablaSecundaria}";
            }
            string lcSql = string.Empty;
            string lcAdicional = string.Empty;

            // The join source is the principal's temporary table, named with the record's current
            // suffix (_CREATED as set by ComprobarFicheros). If that table does not exist, no rows
            // are gathered, but DELETENET handling below still runs.
            if (clsOfflineUtils.ExisteTablaOffline($@"[{_cRaizDataBaseTemporal}{registro._DBPrincipal}{"].dbo.["}{registro._TablaPrincipal}{registro._Sufijo}{"]"}"))
            {
                // Produces "FROM [realdb].dbo.SECTABLE b INNER JOIN
                // [root+PRINDB].dbo.PRINTABLE_CREATED a ON ... WHERE 1=1". The WHERE 1=1 lets
                // every later filter be appended uniformly with a leading AND.
                lcSql = $@" FROM [{lcBdReal}{"].dbo."}{registro._TablaSecundaria}{" b" +
                    "  INNER JOIN ["}{_cRaizDataBaseTemporal}{registro._DBPrincipal}{"].dbo."}{registro._TablaPrincipal}{registro._Sufijo}{" a " +
                    " ON "}{ObtenerInnerOn(registro._DBPrincipal, registro._DBSecundaria, registro._TablaPrincipal, registro._TablaSecundaria, registro._Relacion, registro._Clave, datos, logRepository)}{" WHERE 1=1 "}";

                // venta sucursales----------------------------------------------------
                if (datos._EnvioArticulos)
                {
                    // The article-per-branch filter is appended only when article sending is on
                    // and the record is GESTION!ARTICULO or one of the stock keys.
                    if (registro._DBPrincipal + "!" + registro._TablaPrincipal == "GESTION!ARTICULO" ||
                        registro._Clave == "STOCKINI" || registro._Clave == "STOCKS")
                    {
                        lcSql = lcSql + Envio_Articulos_Sucursal(datos, registro._TablaSecundaria);
                    }
                }
                // envío de series sólo a las sucursales donde se va a trabajar con ellas
                if (datos._IsCentral && registro._DBPrincipal + "!" + registro._TablaPrincipal == "COMUNES!LETRAS")
                {
                    // Series are restricted per branch only when running on the central side.
                    lcSql = lcSql + Envio_Series_Sucursal(datos);
                }
                // envío de cajas sólo a las sucursales donde se va a trabajar con ellas
                if (datos._IsCentral && registro._DBPrincipal + "!" + registro._TablaPrincipal == "TPV!CAJAS")
                {
                    // Cash registers are likewise restricted per branch only on the central side.
                    lcSql = lcSql + Envio_Cajas_Sucursal(datos);
                }
                //--------------------------------------------------------------------

                if (registro._DBPrincipal != registro._DBSecundaria || registro._TablaPrincipal != registro._TablaSecundaria)
                {
                    // The secondary condition is applied only when principal and secondary differ
                    // in database or table. Its {TABLA} placeholder is mapped to the secondary
                    // alias b.; ComprobarFicheros uppercases the condition, so a lowercase
                    // placeholder would also match.
                    if (!String.IsNullOrEmpty(registro._CondSecun))
                    {
                        lcAdicional = registro._CondSecun;
                        lcAdicional = lcAdicional.Replace("{TABLA}", "b.");
                        lcSql = lcSql + " AND " + lcAdicional;
                    }
                }
                if (!string.IsNullOrWhiteSpace(registro._CondEnv))
                {
                    lcAdicional = registro._CondEnv;
                    // The warehouse, series and cash-register builders run before {TABLA} is
                    // replaced. As a result, any placeholder they emit is also resolved to the
                    // principal alias a.
                    lcAdicional = _offlineConfig.ConstruirFiltroAlmacen(lcAdicional, tcSucursal, datos._Almacenes, registro._TablaSecundaria);
                    lcAdicional = _offlineConfig.ConstruirFiltroLetra(lcAdicional, tcSucursal, datos._Series);
                    lcAdicional = _offlineConfig.ConstruirFiltroCaja(lcAdicional, tcSucursal, datos._Cajas);
                    lcAdicional = lcAdicional.Replace("{TABLA}", $@"{"a."}");
                    lcSql = lcSql + " AND " + lcAdicional;
                }
                //390223 Tratar campo empresa de acuerdo al parámetro de trabajar con grupo de empresas
                clsOfflineUtils.RevisarTablasCampoEmpresa(registro._TablaPrincipal, ref lcEmpresa);
                // RevisarTablasCampoEmpresa can change the column name by reference. When it
                // leaves it blank, the company exclusion on the principal side is skipped;
                // otherwise rows whose company appears in empexclu of the offline database are
                // dropped.
                if (!string.IsNullOrWhiteSpace(lcEmpresa))
                {
                    lcSql = lcSql + $@" AND {"a."}{lcEmpresa}{" NOT IN (SELECT empresa FROM ["}{datos._BdOffline}{"].dbo.empexclu) "}";
                }
                clsOfflineUtils.RevisarTablasCampoEmpresa(registro._TablaSecundaria, ref lcEmpreseCun);
                // The same exclusion is applied to the secondary table through alias b, using its
                // own company column.
                if (!string.IsNullOrWhiteSpace(lcEmpreseCun))
                {
                    lcSql = lcSql + $@" AND {"b."}{lcEmpreseCun}{" NOT IN (SELECT empresa FROM ["}{datos._BdOffline}{"].dbo.empexclu) "}";
                }

                // A fresh image table is created for each call and filled by reference through
                // both passes of ActualizarDatosEnvio. Its contents are not read again in this
                // method.
                DataTable ldtImagenes = new System.Data.DataTable();
                ActualizarDatosEnvio(item, datos, registro, tcSucursal, tlImagenes, dicTablas, dicDt, ref ldtImagenes, lcSql, logRepository);
            }
            // Para el caso de tabla DELETENET hay que partir que no todas son de envío. El caso de tablas centrales = 4.
            // DELETENET - lo pongo por si hubiera que decidir si mandar solo center!master solo borrados de esas dos tablas.
            // DeleteNet lo mando siempre porque se basa en fechas
            dtDeleteNet = dicDt.FirstOrDefault(x => x.Key == "DELETENET").Value;

            // Si estoy en central trato las tablas con prioridad de envío de central
            // Si estoy en sucursal trato las tablas sin prioridad de central. Error corregido 190418
            if ((datos._IsCentral ? Convert.ToBoolean(registro._Prioridad) : !Convert.ToBoolean(registro._Prioridad)))
            {
                // This point is reached only when the record's priority matches the side:
                // prioritised records on the central, non-prioritised ones on a branch. DELETENET
                // is then handled for TipoCom 2, or for TipoCom 1 only in groups 3 and 4.
                // dtDeleteNet is null when dicDt has no DELETENET key, because FirstOrDefault
                // yields a default pair.
                if (datos._TipoCom == 2 || (datos._TipoCom == 1 && (registro._IdGrupo == 3 || registro._IdGrupo == 4)))
                {
                    Gestionar_Tabla_DeleteNet(dtDeleteNet, datos, registro._Nombre, dicDt, registro);
                }
            }
        }

        /// <summary>
        /// Maps one configuration row onto a RegistroTabRel. The string columns read with TrimEnd
        /// must not be null, and the int columns must not be DBNull, or the read throws.
        /// </summary>
        static RegistroTabRel ComprobarFicheros(DataRow item)
        {
            // Fields that depend on "db!table" columns are reset to empty first, so an unparsable
            // value leaves them blank rather than unset.
            RegistroTabRel registro = new RegistroTabRel();
            //Tabla Principal donde se guardan los registros configurados
            string[] lcTemp;
            registro._DBPrincipal = string.Empty;
            registro._TablaPrincipal = string.Empty;
            registro._DBSecundaria = string.Empty;
            registro._TablaSecundaria = string.Empty;
            registro._Empresa = item.Field<string>("empresa").TrimEnd();
            registro._ID = item.Field<int>("id");
            registro._IdGrupo = item.Field<int>("idgrupo");
            registro._Clave = item.Field<string>("clave").TrimEnd();
            registro._Nombre = item.Field<string>("nombre").TrimEnd();
            // The boolean priority is stored as 1 or 0; callers convert it back with
            // Convert.ToBoolean.
            registro._Prioridad = Convert.ToInt32(item.Field<bool>("prioridad"));
            registro._Titulo = item.Field<string>("titulo").TrimEnd().ToUpper();
            // Conditions and the control table name are uppercased so the "{TABLA}" placeholder
            // replacement, which is case-sensitive, finds them.
            registro._CondEnv = item.Field<string>("condenv").TrimEnd().ToUpper();
            registro._CondSecun = item.Field<string>("condsecun").TrimEnd().ToUpper();
            registro._CondCtrl = item.Field<string>("condctrl").TrimEnd().ToUpper();
            registro._NombreTablaCtrl = item.Field<string>("tablactrl").TrimEnd().ToUpper();

            //Se revisa si hay datos puestos en la tabla principal
            if (!string.IsNullOrWhiteSpace(item.Field<string>("principal")))
            {
                // "GESTION!ARTICULO" splits into database GESTION and table ARTICULO. A value with
                // no "!" or with two of them gives a part count other than two, and the principal
                // stays empty.
                lcTemp = item.Field<string>("principal").TrimEnd().Split('!');
                if (lcTemp.Length == 2)
                {
                    registro._DBPrincipal = lcTemp[0].TrimEnd();
                    registro._TablaPrincipal = lcTemp[1].TrimEnd();
                }
            }

            //Se revisa si hay datos puestos en el campo nombre
            if (!string.IsNullOrWhiteSpace(item.Field<string>("nombre")))
            {
                // The nombre column gives the secondary database and table in the same "db!table"
                // form.
                lcTemp = item.Field<string>("nombre").TrimEnd().Split('!');
                if (lcTemp.Length == 2)
                {
                    registro._DBSecundaria = lcTemp[0].TrimEnd();
                    registro._TablaSecundaria = lcTemp[1].TrimEnd();
                }
            }

            //Se revisa si hay datos puestos en el campo tablactrl
            if (!string.IsNullOrWhiteSpace(item.Field<string>("tablactrl")))
            {
                lcTemp = item.Field<string>("tablactrl").TrimEnd().Split('!');
                // Unlike the principal and secondary fields, _DBCondCtrl and _TablaCondCtrl are
                // not reset above, so an unparsable value leaves them at whatever the new object
                // holds.
                if (lcTemp.Length == 2)                
                {
                    registro._DBCondCtrl = lcTemp[0].TrimEnd();
                    registro._TablaCondCtrl = lcTemp[1].TrimEnd();
                }
            }
            // The suffix starts as _CREATED, which is the temporary table name that
            // TratarTablasEnvioEspecial checks for before building its join.
            registro._Sufijo = "_CREATED";
            registro._TipoTabla = item.Field<int>("tipotabla");
            registro._Asientos = item.Field<string>("asientos").TrimEnd();
            registro._Otrasien = item.Field<string>("otrasien").TrimEnd();
            registro._Eos = item.Field<string>("eos").TrimEnd();
            registro._Iva_exen = item.Field<string>("iva_exen").TrimEnd();
            registro._Ivasopor = item.Field<string>("ivasopor").TrimEnd();
            registro._Ivareper = item.Field<string>("ivareper").TrimEnd();
            registro._Retsopor = item.Field<string>("retsopor").TrimEnd();
            registro._Retreper = item.Field<string>("retreper").TrimEnd();
            registro._Compras = item.Field<string>("compras").TrimEnd();
            registro._Relacion = item.Field<string>("relacion").TrimEnd();
            registro._RelaCtrl = item.Field<string>("relactrl").TrimEnd();

            return registro;
        }

        /// <summary>
        /// Runs the _MODIFIED pass first when the record's priority matches the side, or for the
        /// listed document keys and the ENTREGAS table. It then always runs the _CREATED pass.
        /// registro._Sufijo is therefore left as "_CREATED" on return, and one image table collects
        /// results from both passes.
        /// </summary>
        static void ActualizarDatosEnvio(DataRow item, OfflineDatosComunicaciones datos, RegistroTabRel registro, string tcSucursal, bool tlImagenes, Dictionary<string, bool> dicTablas, Dictionary<string, DataTable> dicDt, ref DataTable ldtImagenes, string lcSql, ILog_comoffRepository logRepository)
        {
            //Si el envío es de central y la prioridad del registro es 1, se sigue con el proceso.
            //Si el envío es de sucursal y la prioridad es 0, se sigue con el proceso
            if ((datos._IsCentral && Convert.ToBoolean(registro._Prioridad)) ||
                (!datos._IsCentral && !Convert.ToBoolean(registro._Prioridad)) ||
                registro._Clave == "TPVSINARQUEO" ||
                registro._Clave == "TPVCONARQUEO" ||
                registro._Clave == "FACTURAS" ||
                registro._Clave == "FACTURAC" ||
                registro._TablaSecundaria == "ENTREGAS")
            {
                registro._Sufijo = "_MODIFIED";
                ProcesoActualizarDatos(item, datos, registro, tcSucursal, tlImagenes, dicTablas, dicDt, ref ldtImagenes, lcSql, logRepository);
            }
            registro._Sufijo = "_CREATED";
            ProcesoActualizarDatos(item, datos, registro, tcSucursal, tlImagenes, dicTablas, dicDt, ref ldtImagenes, lcSql, logRepository);
        }

        //Método tiene por fin actualizar los datos de la tabla seleccionada anteriormente mediante el switch
        //Comprueba que la tabla de configuración ha de ser enviada, se comprueba la tabla el numero de registros
        //y se actualiza la ultima fecha de envio mediante la funcion: Actualizar_Ultima_Fecha
        //Tambien dependiendo de si el envío es de imagennes (parámetro tlImagenes) se guardan en un datatable
        static void ProcesoActualizarDatos(DataRow item, OfflineDatosComunicaciones datos, RegistroTabRel registro, string tcSucursal, bool tlImagenes, Dictionary<string, bool> dicTablas, Dictionary<string, DataTable> dicDt, ref DataTable ldtImagenes, string tcSql, ILog_comoffRepository logRepository)
        {
            string lcCondicion = String.Empty;
            DataTable ldtDatos = new DataTable();
            // The branch values looked up here are passed to both image steps at the end of the
            // method.
            Dictionary<string, object> dicTiletileIni = DB.SQLREGValor("SUCURSALES", "CODIGO", tcSucursal, "OFFLINE");
            string lcBdReal = clsOfflineUtils.ObtenerNombreBdReal(registro._DBSecundaria);
            string lcTipoDatos = clsOfflineUtils.ObtenerTipoDato(registro._Clave);
            // The alias chooses which side's CREATED/MODIFIED columns the date window is applied
            // to.
            string lcCampoAlias = ProcesoActualizarDatos_Alias(datos, registro);
            // Cambio para central 181103, si es modificado, creado de un periodo a otro puede que no me coja el modificado por eso no utilizo la fecha a modificado, sino modificado y a creado con anterioridad
            // También pueden ser en mismo periodo
            if (registro._Sufijo == "_MODIFIED")
            {
                string lcFecha = string.Empty;
                // Splitting "_MODIFIED" on '_' gives an empty first part and "MODIFIED", so
                // lcFecha names the MODIFIED column.
                string[] lcTemp = registro._Sufijo.Split('_');
                if (lcTemp.Length == 2)
                {
                    lcFecha = lcTemp[1].TrimEnd();
                }
                lcCondicion = $@" AND {lcCampoAlias}{lcFecha} >= {DB.SQLString(datos._FechaInicial, 0)} AND {lcCampoAlias}{lcFecha} <= {DB.SQLString(datos._FechaFinal, 0)}";
                // The modified pass takes rows whose MODIFIED falls inside the window but whose
                // CREATED falls outside it. For a window from day 1 to day 7, a row created on day
                // 3 and modified on day 5 is left to the _CREATED pass, so it is not sent twice.
                lcCondicion = $@"{lcCondicion}{" AND ("}{lcCampoAlias}{"CREATED < "}{DB.SQLString(datos._FechaInicial, 0)}{" OR "}{lcCampoAlias}{"CREATED > "}{DB.SQLString(datos._FechaFinal, 0)}{")"}";
            }
            else
            {
                // The created pass takes rows whose CREATED falls within the window, both bounds
                // inclusive.
                lcCondicion = $@" AND {lcCampoAlias}{"CREATED >= "}{DB.SQLString(datos._FechaInicial, 0)}{" AND "}{lcCampoAlias}{"CREATED <= "}{DB.SQLString(datos._FechaFinal, 0)}";
            }
            // Only the secondary table's columns (b.*) are selected, so the staged rows match the
            // secondary table's shape.
            string lcSql = $@" SELECT b.* {tcSql}{lcCondicion}";
            // On failure the method logs Resultado 3 and returns early. That skips the
            // last-send-date update and the image and control steps for this pass.
            if (!DB.SQLExec(lcSql, ref ldtDatos, 0, false))
            {
                Log_comoffDto MyLogDto = logRepository.GetDto(datos);

                MyLogDto.TipoDato = lcTipoDatos;
                MyLogDto.Resultado = 3;
                MyLogDto.Detalle = $@"{"No se ha podido ejecutar la instrucción "}{lcSql}{"."}";
                logRepository.Insert(MyLogDto);

                return;
            }
            if (ldtDatos.Rows.Count > 0)
            {
                RegistroDatos(datos, item, lcBdReal, registro._DBSecundaria, registro._TablaSecundaria, ldtDatos, registro._Sufijo, logRepository);
                // The flag is keyed by the first column of the configuration row, marking that
                // this table produced data.
                dicTablas[item[0].ToString()] = true;

                // When the staging table for this suffix already exists, the rows already read are
                // appended to it in bulk.
                if (clsOfflineUtils.ExisteTablaOffline($@"{"[" + _cRaizDataBaseTemporal}{registro._DBSecundaria}{"].dbo.["}{registro._TablaSecundaria}{registro._Sufijo + "]"}"))
                {
                    InsertarDatosBulkMode(ldtDatos, $@"{"[" + _cRaizDataBaseTemporal}{registro._DBSecundaria}{"].dbo.["}{registro._TablaSecundaria}{registro._Sufijo + "]"}");
                }
                else
                {
                    // Otherwise the temporary database is created if needed. The same query is
                    // then run again as SELECT INTO, which creates the staging table with the
                    // selected rows.
                    if (!clsOfflineUtils.ExisteDatabaseOffline($@"{_cRaizDataBaseTemporal + registro._DBSecundaria}"))
                    {
                        CrearDataTable(registro._DBSecundaria, _cRaizDataBaseTemporal);
                    }
                    lcSql = $@" SELECT b.* {"INTO ["}{_cRaizDataBaseTemporal}{registro._DBSecundaria}{"].dbo.["}{registro._TablaSecundaria}{registro._Sufijo}{"]" + tcSql + lcCondicion}";
                    if (!brinoria.db.DB.SQLExec(lcSql))
                    {
                        Log_comoffDto MyLogDto = logRepository.GetDto(datos);

                        MyLogDto.TipoDato = lcTipoDatos;
                        MyLogDto.Resultado = 3;
                        MyLogDto.Detalle = $@"{"No se ha podido ejecutar la instrucción "}{lcSql}{"."}";
                        logRepository.Insert(MyLogDto);

                        return;
                    }
                }

                // Special handling and certified-document copying run only after rows were found
                // and staged.
                ProcesoActualizarDatosEspecial(registro, datos, dicDt);
                ProcesoEnvioDocumentosCertificados(ldtDatos, registro, datos);
            }

            // This step runs even when the query returned no rows. The last send date is updated
            // for the record's id only when the image check passes.
            if (Revisar_Imagenes_Datos(tlImagenes, dicTiletileIni, registro._TablaSecundaria, datos, ref ldtDatos))
            {
                Actualizar_Ultima_Fecha_Envio(registro._ID);
                if (registro._Sufijo == "_CREATED")
                {
                    // The control table is handled only in the _CREATED pass, so it runs once per
                    // ActualizarDatosEnvio call.
                    Gestionar_Tabla_Control(ldtDatos, datos, registro, Convert.ToBoolean(registro._Prioridad), registro._ID, lcTipoDatos, item, dicTablas, logRepository);
                }
                Seleccionar_Imagenes_Envio(tlImagenes, dicTiletileIni, registro._TablaSecundaria, datos, ref ldtImagenes);
            }
        }

        /// <summary>
        /// Dispatches on the secondary table name: invoice and ticket tables go to the
        /// TicketBAI/Batuz copy, ESTVERICER goes to the Verifactu copy, and any other table copies
        /// nothing.
        /// </summary>
        static void ProcesoEnvioDocumentosCertificados(DataTable dtDatos, RegistroTabRel registro, OfflineDatosComunicaciones datos)
        {
            string lcTabla = registro._TablaSecundaria;
            switch (lcTabla)
            {
                case "FCFACTUVEN":
                case "FCTICKETS":
                    ProcesoEnvioDocumentosCertificados_TicketBai_Batuz(dtDatos, datos);
                    break;
                case "ESTVERICER":
                    ProcesoEnvioDocumentosCertificados_Verifactu(dtDatos);
                    break;
            }
        }

        /// <summary>
        /// For each row with SISTEMA 2 or 3, the code copies the XML_CE file and the XMLRESP
        /// response file. They are taken from the server's FACTUCERT tree for the group, company
        /// and fiscal year and placed under TempFolderName\XMLVERIFACTU\company.
        /// </summary>
        static void ProcesoEnvioDocumentosCertificados_Verifactu(DataTable dtDatos)
        {
            string lcGrupoActual = GrupoEmpresa._CodigoGrupoActual();
            string lcRutaOrigen, lcRutaDestino = Path.Combine(TempFolderName, "XMLVERIFACTU");
            string lcRutaFichero = string.Empty, lcRutaFicheroPrincipal = string.Empty;

            foreach (DataRow item in dtDatos.Rows)
            {
                string lcEmpresa = item["EMPRESA"].ToString().TrimEnd();
                string lcEjercicio = item["EJERCICIO"].ToString().TrimEnd();
                // A DBNull SISTEMA makes Convert.ToInt16 throw, which stops the whole loop.
                int lnSistema = Convert.ToInt16(item["SISTEMA"]);
                if (!string.IsNullOrWhiteSpace(item["XML_CE"].ToString()))
                {
                    if (lnSistema == 2 || lnSistema == 3)
                    {
                        // The server root comes from the wc_iniservidor variable, lowercased. The
                        // source path is root\MODULOS\FACTUCERT\group\company\year\C_E.
                        lcRutaOrigen = Path.Combine(DB._GetVariable("wc_iniservidor").ToString().ToLower(), @"MODULOS\FACTUCERT", lcGrupoActual, lcEmpresa, lcEjercicio, "C_E");
                        lcRutaFichero = Path.Combine(lcRutaDestino, lcEmpresa);
                        lcRutaFicheroPrincipal = Path.Combine(lcRutaOrigen, item["XML_CE"].ToString().TrimEnd());
                        // A source file that does not exist is skipped silently, and copy errors
                        // are swallowed. An existing destination file is overwritten.
                        if (File.Exists(lcRutaFicheroPrincipal))
                        {
                            lcRutaFichero = Path.Combine(lcRutaFichero, "C_E");
                            if (!Directory.Exists(lcRutaFichero)) Directory.CreateDirectory(lcRutaFichero);
                            lcRutaFichero = Path.Combine(lcRutaFichero, item["XML_CE"].ToString().TrimEnd());
                            try
                            {
                                File.Copy(lcRutaFicheroPrincipal, lcRutaFichero, true);
                            }
                            catch (Exception)
                            {
                                // NO PASA NADA
                            }
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(item["XMLRESP"].ToString()))
                {
                    if (lnSistema == 2 || lnSistema == 3)
                    {
                        // Responses are read from ENVIO\Respuesta and written to Envio\Respuesta
                        // under the company folder in the destination.
                        lcRutaOrigen = Path.Combine(DB._GetVariable("wc_iniservidor").ToString().ToLower(), @"MODULOS\FACTUCERT", lcGrupoActual, lcEmpresa, lcEjercicio, "ENVIO", "Respuesta");
                        lcRutaFichero = Path.Combine(lcRutaDestino, lcEmpresa);
                        lcRutaFicheroPrincipal = Path.Combine(lcRutaOrigen, item["XMLRESP"].ToString().TrimEnd());
                        if (File.Exists(lcRutaFicheroPrincipal))
                        {
                            lcRutaFichero = Path.Combine(lcRutaFichero, "Envio", "Respuesta");
                            if (!Directory.Exists(lcRutaFichero)) Directory.CreateDirectory(lcRutaFichero);
                            lcRutaFichero = Path.Combine(lcRutaFichero, item["XMLRESP"].ToString().TrimEnd());
                            try
                            {
                                File.Copy(lcRutaFicheroPrincipal, lcRutaFichero, true);
                            }
                            catch (Exception)
                            {
                                // NO PASA NADA
                            }
                        }
                    }
                }
                // No se copia xml de sii
            }
        }

        /// <summary>
        /// Only rows with SISTEMA 1 are processed. Territories 1 and 2 copy into XMLTICKETBAI, and
        /// territory 3 copies into XMLBATUZ, where files from a second location are also selected
        /// by creation time.
        /// </summary>
        static void ProcesoEnvioDocumentosCertificados_TicketBai_Batuz(DataTable dtDatos, OfflineDatosComunicaciones datos)
        {
            string lcGrupoActual = GrupoEmpresa._CodigoGrupoActual();
            string lcRutaDestinoTicketBai = Path.Combine(TempFolderName, "XMLTICKETBAI");
            string lcRutaDestinoBatuz = Path.Combine(TempFolderName, "XMLBATUZ"); // envío xml batuz

            // LETRA is optional in the source table; without it the search mask starts with the
            // number.
            bool lbExisteLetra = dtDatos.Columns.Contains("LETRA");
            foreach (DataRow item in dtDatos.Rows)
            {
                string lcEmpresa = item["EMPRESA"].ToString().TrimEnd();
                string lcEjercicio = item["EJERCICIO"].ToString().TrimEnd();
                int lnSistema = Convert.ToInt16(item["SISTEMA"]);
                int lnTerritorio = Convert.ToInt16(item["TERRITORIO"]);

                // With LETRA "A" and NUMERO "23   45", this yields "A" + "23" + "45" = "A2345". A
                // NUMERO shorter than two characters makes Substring throw.
                string lcSerieNumEnvio = (lbExisteLetra ? item["LETRA"].ToString().TrimEnd() : "") + item["NUMERO"].ToString().Substring(0, 2).TrimEnd() + item["NUMERO"].ToString().Substring(2).ToString().TrimStart();
                string lcFechaFac, lcMascaraBuscar;
                DateTime ltFecha = DateTime.Today;
                // When FECHA_FAC is null or DBNull, today's date is used instead, formatted as
                // ddMMyyyy.
                lcFechaFac = ltFecha.ToString("ddMMyyyy");

                if (item["FECHA_FAC"] != null && item["FECHA_FAC"] != DBNull.Value)
                {
                    ltFecha = Convert.ToDateTime(item["FECHA_FAC"]);
                    lcFechaFac = ltFecha.ToString("ddMMyyyy");
                }

                // Files are looked up as mask + "*.xml", such as A2345- followed by the
                // eight-digit date.
                lcMascaraBuscar = lcSerieNumEnvio + "-" + lcFechaFac;
                string[] lcRutaCarpetaAux1;
                string[] lcRutaCarpetaAux2;
                string lcRutaVerificarCfg = string.Empty, lcRutaVerificarAux1 = string.Empty, lcRutaVerificarBatuz = string.Empty, lcRutaAux2 = string.Empty;
                string lcRutaVerificarAux2 = string.Empty; //POR SI SOLO HUBIERA ENVIO AUX2 Y APUNTASE A LA CARPETA WALLET240 O WALLET140
                string lcRutaDestino = string.Empty;

                // The one-empty-entry defaults are used only when a territory branch below also
                // sets the verification and destination paths.
                lcRutaCarpetaAux1 = new string[] { "" };
                lcRutaCarpetaAux2 = new string[] { "" }; // Para la ruta de la carpeta realtime de las VASCAS
                
                lcRutaVerificarAux1 = string.Empty;
                lcRutaVerificarAux2 = string.Empty;
                lcRutaVerificarCfg = string.Empty;
                lcRutaVerificarBatuz = string.Empty;
                lcRutaAux2 = string.Empty;
                if (lnSistema == 1) // TBAI
                {
                    if (lnTerritorio == 1 || lnTerritorio == 2)
                    {
                        lcRutaVerificarCfg = Path.Combine(DB._GetVariable("wc_iniservidor").ToString().ToLower(), @"MODULOS\FACTUCERT", lcGrupoActual, lcEmpresa);
                        lcRutaDestino = Path.Combine(lcRutaDestinoTicketBai, lcEmpresa, "Ficheros");
                        // The empty entry is the base folder itself. Files in each subfolder are
                        // copied into the same relative subfolder under the destination.
                        lcRutaCarpetaAux1 = new string[] { "", "Respuesta", "Anulados", @"Anulados\Respuesta" };
                    }
                    if (lnTerritorio == 3)
                    {
                        lcRutaVerificarCfg = Path.Combine(DB._GetVariable("wc_iniservidor").ToString().ToLower(), @"MODULOS\FACTUCERT", lcGrupoActual, lcEmpresa);
                        // For territory 3, the FACTUCERT folder still supplies the base and
                        // Anulados files, while the Batuz path supplies the 240 and 140
                        // certified-issued folders and their responses.
                        lcRutaVerificarBatuz = ObtenerRutaFicheroBatuz(lcGrupoActual, lcEmpresa);
                        lcRutaDestino = Path.Combine(lcRutaDestinoBatuz, lcEmpresa, "Ficheros");

                        //EL auxiliar 1 seguirá siendo el de la carpeta ficheros vascos
                        lcRutaCarpetaAux1 = new string[] { "", "Anulados" };
                        lcRutaCarpetaAux2 = new string[] { @"240\files\EMITIDASCERTIFICADAS", @"240\files\EMITIDASCERTIFICADAS\Respuesta",
                                                           @"140\files\EMITIDASCERTIFICADAS", @"140\files\EMITIDASCERTIFICADAS\Respuesta"};
                    }
                }
                // Both paths must be set, which happens only for SISTEMA 1 with territory 1, 2 or
                // 3.
                if (!String.IsNullOrWhiteSpace(lcRutaVerificarCfg) && !String.IsNullOrWhiteSpace(lcRutaDestino))
                {
                    foreach (string lcRutaCarpeta in lcRutaCarpetaAux1)
                    {
                        lcRutaVerificarAux1 = string.Empty;
                        if (Directory.Exists(Path.Combine(lcRutaVerificarCfg, lcRutaCarpeta)))
                        {

                            DirectoryInfo ldiRutaWorkEms = new DirectoryInfo(Path.Combine(lcRutaVerificarCfg, lcRutaCarpeta));
                            if (ldiRutaWorkEms.Exists)
                            {
                                // Every file matching the series-number-date mask in the subfolder
                                // is copied, overwriting existing copies; copy errors are ignored.
                                foreach (FileInfo item1 in ldiRutaWorkEms.GetFiles(lcMascaraBuscar + "*.xml"))
                                {
                                    lcRutaVerificarAux1 = item1.FullName;
                                    if (File.Exists(lcRutaVerificarAux1))
                                    {
                                        lcRutaAux2 = Path.Combine(lcRutaDestino, lcRutaCarpeta);
                                        if (!Directory.Exists(lcRutaAux2)) Directory.CreateDirectory(lcRutaAux2);
                                        lcRutaAux2 = Path.Combine(lcRutaAux2, item1.Name);
                                        try
                                        {
                                            File.Copy(lcRutaVerificarAux1, lcRutaAux2, true);
                                        }
                                        catch (Exception)
                                        {
                                            // NO PASA NADA
                                        }
                                    }
                                }
                            }

                        }
                    }
                }

                // The Batuz folders are not filtered by document name. Because this sits inside
                // the per-row loop, the same files are copied again for every row of the same
                // company.
                if (!String.IsNullOrWhiteSpace(lcRutaVerificarBatuz) && !String.IsNullOrWhiteSpace(lcRutaDestino))
                {
                    foreach (string lcRutaCarpeta in lcRutaCarpetaAux2)
                    {
                        lcRutaVerificarAux2 = string.Empty;
                        if (Directory.Exists(Path.Combine(lcRutaVerificarBatuz, lcRutaCarpeta)))
                        {
                            DirectoryInfo ldiRutaTemp = new DirectoryInfo(Path.Combine(lcRutaVerificarBatuz, lcRutaCarpeta));
                            foreach (var file in ldiRutaTemp.GetFiles("*.xml"))
                            {
                                // Files are chosen when their creation time lies within the send
                                // window, both ends inclusive.
                                if (file.CreationTime >= datos._FechaInicial && file.CreationTime <= datos._FechaFinal)
                                {
                                    lcRutaVerificarAux2 = file.FullName;
                                    if (File.Exists(lcRutaVerificarAux2))
                                    {
                                        lcRutaAux2 = Path.Combine(lcRutaDestino, lcRutaCarpeta);
                                        if (!Directory.Exists(lcRutaAux2)) Directory.CreateDirectory(lcRutaAux2);
                                        lcRutaAux2 = Path.Combine(lcRutaAux2, file.Name);
                                        try
                                        {
                                            File.Copy(lcRutaVerificarAux2, lcRutaAux2, true);
                                        }
                                        catch (Exception)
                                        {
                                            // NO PASA NADA
                                        }
                                    }
                                }
                            }

                        }
                    }

                }
            }
        }

        /// <summary>
        /// Chooses the table alias whose date columns bound the send window. The default is a., the
        /// principal staging table.
        /// </summary>
        static string ProcesoActualizarDatos_Alias(OfflineDatosComunicaciones datos, RegistroTabRel registro)
        {
            string lcCampoAlias = $@"{"a."}";

            // When the record's priority matches the side, the secondary table's own dates (b.)
            // are used.
            if ((datos._IsCentral && Convert.ToBoolean(registro._Prioridad)) || (!datos._IsCentral && !Convert.ToBoolean(registro._Prioridad)))
            {
                lcCampoAlias = $@"{"b."}";
            }
            else
            {
                // 190416 Para que al envío de pedidos (por ejemplo) el campo CREATED sea el del portátil en lugar del central
                if (registro._TablaPrincipal == "C_ALBVEN" && registro._TablaSecundaria == "ENTRE_CL" && !registro._Sobreescribir)
                {
                    // For delivery-note, order and quote pairs that are not marked to overwrite,
                    // the secondary table's CREATED date is used instead of the principal's.
                    lcCampoAlias = $@"{"b."}";
                }
                if (registro._TablaPrincipal == "C_PEDIVE" && registro._TablaSecundaria == "ENTRE_PV" && !registro._Sobreescribir)
                {
                    lcCampoAlias = $@"{"b."}";
                }
                if (registro._TablaPrincipal == "C_PRESUV" && registro._TablaSecundaria == "ENTRE_PR" && !registro._Sobreescribir)
                {
                    lcCampoAlias = $@"{"b."}";
                }
            }
            return lcCampoAlias;
        }

        // Este método para las tablas a las que el riesgo afecta, se crea un datatable con clientes o codigos y empresa para luego tratarlos en el tratamiento especial
        static void TratamientoEspecial_RiesgoCliente(RegistroTabRel registro, OfflineDatosComunicaciones datos, Dictionary<string, DataTable> dicDt)
        {
            // ldtDatos stays empty when no case applies or the staging table is missing, and then
            // nothing is added.
            DataTable ldtDatos = new DataTable();
            // The shared ACTRIESGO table is updated in place. A missing key gives null, which
            // would fail once rows need adding.
            DataTable ldtActRiesgo = dicDt.FirstOrDefault(x => x.Key == "ACTRIESGO").Value; // RIESGOCL a ACTRIESGO

            switch (registro._Clave)
            {
                case "C_PEDIVE":
                    // For order records, the distinct company and customer pairs are read from the
                    // principal's staging table, with the customer exposed as CODIGO.
                    if (registro._TablaPrincipal == "C_PEDIVE" && clsOfflineUtils.ExisteTablaOffline($@"{"[" + _cRaizDataBaseTemporal}{registro._DBPrincipal}{"].[dbo].["}{registro._TablaPrincipal}{registro._Sufijo}{"]"}"))
                    {
                        DB.SQLExec($@"{" SELECT DISTINCT EMPRESA, CLIENTE AS CODIGO FROM [" + _cRaizDataBaseTemporal}{registro._DBPrincipal}{"].[dbo].["}{registro._TablaPrincipal}{registro._Sufijo}{"]"}", ref ldtDatos, 0, false);
                    }
                    break;
                case "C_ALBVEN":
                case "FACTURAS":
                case "TPVCONARQUEO":
                case "TPVSINARQUEO":
                    // Delivery notes, invoices and both TPV keys read customers only when the
                    // principal table is C_ALBVEN.
                    if (registro._TablaPrincipal == "C_ALBVEN" && clsOfflineUtils.ExisteTablaOffline($@"{"[" + _cRaizDataBaseTemporal}{registro._DBPrincipal}{"].[dbo].["}{registro._TablaPrincipal}{registro._Sufijo}{"]"}"))
                    {
                        DB.SQLExec($@"{" SELECT DISTINCT EMPRESA, CLIENTE AS CODIGO FROM [" + _cRaizDataBaseTemporal}{registro._DBPrincipal}{"].[dbo].["}{registro._TablaPrincipal}{registro._Sufijo}{"]"}", ref ldtDatos, 0, false);
                    }
                    break;
                case "CLIENTES":
                    if (registro._TablaPrincipal == "CLIENTES" && clsOfflineUtils.ExisteTablaOffline($@"{"[" + _cRaizDataBaseTemporal}{registro._DBPrincipal}{"].[dbo].["}{registro._TablaPrincipal}{registro._Sufijo}{"]"}"))
                    {
                        // For customer records, staged customer codes are joined with ACTRIESGO to
                        // get their companies. Companies listed in EMPEXCLU are excluded.
                        DB.SQLExec($@"{" SELECT DISTINCT B.EMPRESA, A.CODIGO " +
                            " FROM [" + _cRaizDataBaseTemporal}{registro._DBPrincipal}{"].[dbo].["}{registro._TablaPrincipal}{registro._Sufijo}{"] "}{" A " +
                            " INNER JOIN "}{DB.SQLDatabase("OFFLINE", "ACTRIESGO")}{" B ON A.CODIGO = B.CODIGO " +
                            " WHERE B.EMPRESA NOT IN (SELECT EMPRESA FROM "}{DB.SQLDatabase("OFFLINE", "EMPEXCLU")}{")"}", ref ldtDatos, 0, false);
                    }
                    break;
            }

            if (ldtDatos != null && ldtDatos.Rows.Count > 0)
            {
                foreach (DataRow item in ldtDatos.Rows)
                {
                    // Se comprueba que no esté ya para insertarlo. Hay riesgos activados para el mismo código y empresa y aparecía error
                    if (!ldtActRiesgo.AsEnumerable().Where(dr => dr.Field<string>("empresa") == item.Field<string>("empresa") && dr.Field<string>("codigo") == item.Field<string>("codigo")).Any())
                    {
                        DataRow ldrNuevo = ldtActRiesgo.NewRow();
                        ldrNuevo["empresa"] = item["empresa"];
                        ldrNuevo["codigo"] = item["codigo"];
                        ldtActRiesgo.Rows.Add(ldrNuevo);
                    }
                }
                // Removing and re-adding the key stores the updated table under ACTRIESGO for
                // later special processing.
                dicDt.Remove("ACTRIESGO");
                dicDt.Add("ACTRIESGO", ldtActRiesgo);
            }
        }
    }
}
