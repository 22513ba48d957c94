/*
 * Checks everything needed to create a new group from an existing source group, then offers
 * helpers to back up, restore, drop and disconnect SQL Server databases, plus a log writer.
 * CrearGrupo_Comprobaciones_Previas fills shared static fields that Backup_Bd and Restore_Bd later
 * read: source and new database names, the new suffix, the add-on tables, the backup folder, code
 * lengths, account prefixes and the company code. The helpers report failure by returning false
 * and setting _Error_Message. When _Log is set, each step also appends a timestamped line through
 * Guardar_Mensaje. RevisarBaseDatosEnUso collects the add-on, fiscal-year and common databases of
 * a group to delete and forces their connections closed through RevisarEnuso;
 * BorrarGrupo_Remove_Bd drops one database and confirms that it is gone.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;

namespace brinoria.db
{
    /// <summary>
    /// Clase que contiene funcionalidades relacionadas con los Grupos y Ejercicios de Zallavia.
    /// <para>Incluye funciones  para creación de grupo/ejercicio en base a muestra existente,borrado de grupos existentes </para>
    /// <para>y borrado de ejercicios en grupos existentes</para>
    /// </summary>
    public static partial class GrupoempTools
    {
        /// <summary>
        /// Comprobaciones previas a la creación de un grupo o ejercicio.
        /// </summary>
        /// <param name="tcGrupo">Grupo donde se quiere crear una nueva base de datos o grupo.</param>
        /// <param name="tcGrOrigen">Grupo origen, si se indica se utilizará para obtener bases de datos origen. Si no, se utilizarán los datos del grupo principal.</param>
        /// <returns></returns>
        private static bool CrearGrupo_Comprobaciones_Previas(string tcGrupo, string tcGrOrigen)
        {
            // loTempo is passed by ref to several later queries: the default fiscal year, CODCOM
            // and EMPRESA.
            DataTable loTempo = new DataTable();
            Boolean lbOk;
            Boolean lbRevisar;

            // Each failure below sets _Error_Message whether or not logging is on, so the caller
            // can always read why false came back. Guardar_Mensaje runs only when _Log is set.
            if (_Log)
            { Guardar_Mensaje("INICIO COMPROBACIONES PREVIAS" + Environment.NewLine); }

            // Validación de parámetros y funciones iniciales
            if (String.IsNullOrWhiteSpace(tcGrupo))
            {
                // A null, empty or whitespace group code stops the checks before any database is
                // touched.
                _Error_Message = ("No se ha recibido el parámetro código de grupo a crear.");
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }

            //existe la tabla gruposemp?
            if (!DB._SQLExisteTablaBBDD("ZALLAVIASYS", "GRUPOSEMP"))
            {
                _Error_Message = ("No se ha detectado la tabla zallaviasys.gruposemp, no se creará el grupo " + tcGrupo);
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            else
            {
                if (_Log) { Guardar_Mensaje("Existe la tabla GruposEmp: OK."); }
            }
            // The current group is read from the common database name: characters 4 to 7 after
            // trimming, so "COMU0003" gives "0003". This matches the "COMU" + code naming used
            // below. Substring throws if the trimmed name has fewer than 8 characters.
            DataTable loGrupos = new DataTable();
            //me guardo el grupo actual, al que estoy conectado
            String lcGrActual = DB.DbComunes.Trim().Substring(4, 4);
            if (_Log) { Guardar_Mensaje("Conexión origen: grupo " + lcGrActual + " con base de datos de COMUNES (" + DB.DbComunes + ")"); }

            //Obtener grupo principal a partir del grupo origen en relación al grupo principal
            string lcCod_GrPripal = _Obtener_CodGrupoPripal(lcGrActual);
            // The principal group must appear exactly once with pripal set to true. Zero rows and
            // duplicate rows both abort. loGrupos is cleared first because the same table is
            // reused for the source-group query.
            loGrupos.Clear();
            DB.SQLExec(@"SELECT * FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo=" + DB.SQLString(lcCod_GrPripal) + " and pripal=" + DB.SQLTrue() + "" , ref loGrupos);
            if (loGrupos.Rows.Count != 1)
            {
                _Error_Message = ("No se ha detectado el grupo principal de la instalación en la tabla zallaviasys.gruposemp para el grupo activo " + lcGrActual
                    + ", no se creará el grupo " + tcGrupo);
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            else
            {
                if (_Log) { Guardar_Mensaje("Grupo principal asociado al grupo actual: " + Convert.ToString(loGrupos.Rows[0]["codigo"])); }
                // _GrupoPrincipal is taken from the returned row, not from lcCod_GrPripal, so the
                // stored value is the code as the table holds it.
                _GrupoPrincipal = Convert.ToString(loGrupos.Rows[0]["codigo"]);
            }

            //Establecer grupo origen de los datos para la creación del grupo
            if (!String.IsNullOrWhiteSpace(tcGrOrigen))
            {
                // An explicit source group must match exactly one row in gruposemp. Without one,
                // the principal group becomes the source at the else branch below.
                loGrupos.Clear();
                DB.SQLExec(@"SELECT * FROM [ZALLAVIASYS].[dbo].[gruposemp] where codigo=" + DB.SQLString(tcGrOrigen) + "" , ref loGrupos);
                if (loGrupos.Rows.Count != 1)
                {
                    _Error_Message = ("No se ha detectado el grupo origen " + tcGrOrigen + " en la tabla de grupos, no se creará el grupo " + tcGrupo);
                    if (_Log) { Guardar_Mensaje(_Error_Message); }
                    return false;
                }
                else
                {
                    if (_Log) { Guardar_Mensaje("Grupo origen de la creación de grupo: " + tcGrOrigen); }
                    _GrupoOrigen = tcGrOrigen;
                }
            }
            else
            {
                _GrupoOrigen = _GrupoPrincipal;
            }
            if (_Log) { Guardar_Mensaje("Grupo origen que se utilizará para la creación del nuevo grupo: " + _GrupoOrigen ); }
            if (_Log) { Guardar_Mensaje("Grupo a crear: " + tcGrupo ); }

            //Obtener nombre de la base de datos de comunes relacionada con el grupo origen que se utilizará y comprobaciones de existencia
            _DbComunesGrOrigen = "COMU" + _GrupoOrigen.Trim();
            // The source group's common database must already exist, while the new group's common
            // database checked next must not. Together these two checks stop the copy from reading
            // a missing source or overwriting an existing group.
            if (!DB._SQLExisteBBDD(_DbComunesGrOrigen))
            {
                _Error_Message = ("No se ha detectado en el servidor SQL la base de datos de COMUNES (" + _DbComunesGrOrigen + ") asociada al grupo (" + _GrupoOrigen
                    + ") que se pretende utilizar para la creación del nuevo grupo, no se creará el grupo " + tcGrupo);
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            if (_Log) { Guardar_Mensaje("Base de datos de COMUNES del grupo origen: " + _DbComunesGrOrigen); Guardar_Mensaje("Base de datos de COMUNES del grupo origen existe en el servidor SQL."); }

            //Obtener nombre de la base de datos de comunes del grupo que se pretende crear
            _DbComunesGrNuevo = "COMU" + tcGrupo.Trim();
            if (DB._SQLExisteBBDD(_DbComunesGrNuevo))
            {
                _Error_Message = ("La base de datos " + _DbComunesGrNuevo + " correspondiente al nuevo grupo a crear (" + tcGrupo + ") ya existe en el servidor. Imposible crear grupo.");
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            if (_Log) { Guardar_Mensaje("Base de datos de COMUNES del grupo a crear " + tcGrupo + ": " + _DbComunesGrNuevo); Guardar_Mensaje("Base de datos de COMUNES del grupo a crear no existe en el servidor SQL."); }

            //Obtener Add-ons según el grupo principal
            if (_Log) { Guardar_Mensaje("Obteniendo los Add-ons base"); }
            ObtenerAddonsBase();

            //Obtener Add-ons del grupo origen quitando los que no estén en la lista de Add-ons instalados
            if (_Log) { Guardar_Mensaje("Obteniendo bases de datos de Add-ons de grupo origen " + _GrupoOrigen + " (COMU" + _GrupoOrigen + ")"); }
            // Lists the source group's add-ons from its modulos table. nom_conex holds the
            // database name and nombre the add-on name. Rows whose nombre is not installed are
            // removed further down.
            DB.SQLExec(@"select nom_conex,nombre from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "modulos"), ref _dtBdAddonsGrOrigen);
            if (_Log) { String lcEntorno = "Detectados "; Guardar_Mensaje(lcEntorno + _dtBdAddonsGrOrigen.Rows.Count.ToString() + " Add-ons."); foreach (DataRow loMod in _dtBdAddonsGrOrigen.Rows) { Guardar_Mensaje(Convert.ToString(loMod["nom_conex"])); } }

            //Obtener la BD de EJERCICIO predeterminada del grupo origen
            _DbEjerGrOrigen = "";
            if (_Log) { Guardar_Mensaje("Obteniendo base de datos de ejercicio predeterminado de " + _DbComunesGrOrigen); }
            // Exactly one fiscal year must be flagged predet. Its conexion, ANY, PERIODOINI and
            // PERIODOFIN values become the source year database, year code and period bounds. No
            // default year, or more than one, aborts.
            DB.SQLExec(@"select * from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "ejercici") + " where predet=" + DB.SQLTrue(), ref loTempo);
            if (loTempo.Rows.Count == 1)
            {
                _DbEjerGrOrigen = Convert.ToString(loTempo.Rows[0]["conexion"]).Trim();
                _EjerOrigen = Convert.ToString(loTempo.Rows[0]["ANY"]).Trim() ;
                _FechaIniEjerOrigen = Convert.ToDateTime(loTempo.Rows[0]["PERIODOINI"]) ;
                _FechaFinEjerOrigen = Convert.ToDateTime(loTempo.Rows[0]["PERIODOFIN"]);
                if (_Log) { Guardar_Mensaje("Base de datos de EJERCICIO predeterminado de grupo origen: " + _DbEjerGrOrigen); Guardar_Mensaje("Ejercicio predeterminado en grupo origen: " + _EjerOrigen); }
            }
            else
            {
                _Error_Message = ("No se ha detectado la base de datos de ejercicio predeterminado en el grupo origen " + _GrupoOrigen + ", imposible crear grupo " + tcGrupo);
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            // The database named in the default year row must also exist on the server, since
            // later steps back it up.
            if (!DB._SQLExisteBBDD(_DbEjerGrOrigen))
            {
                _Error_Message = ("La base de datos de EJERCICIO " + _DbEjerGrOrigen + " correspondiente al nuevo grupo a crear (" + tcGrupo + ") no existe en el servidor, imposible crear grupo.");
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            else
            {
                if (_Log) { Guardar_Mensaje("La base de datos de ejercicio predeterminado del grupo origen " + _GrupoOrigen + " " + _DbEjerGrOrigen + " existe en el servidor SQL: OK"); }
            }

            //Generación de nombres para las bases de datos del NUEVO ejercicio del nuevo grupo y comprobaciones de no existencia
            lbRevisar = false;
            // Holds the names rejected so far. Each rejected name is added here and passed back to
            // the name generator on the next pass of the loop.
            DataTable loBdsExistentes = new DataTable();

            loBdsExistentes.Columns.Add(new DataColumn("name", typeof(String)));

            do
            {
                // An empty result from the generator ends the loop with failure instead of
                // retrying forever.
                _DbEjerGrNuevo = DB._Obtener_NuevaDb_Gestion(_EjerNuevo, 6, loBdsExistentes);
                if (String.IsNullOrWhiteSpace(_DbEjerGrNuevo))
                {
                    _Error_Message = ("No se ha podido obtener el nombre de la base de datos de ejercicio a crear para el nuevo grupo,  imposible crear grupo " + tcGrupo);
                    if (_Log) { Guardar_Mensaje(_Error_Message); }
                    return false;
                }
                if (_Log) { Guardar_Mensaje("Asignado nombre a base de datos de EJERCICIO de nuevo grupo: " + _DbEjerGrNuevo); }

                // The suffix is the two characters at positions 4 and 5 of the generated name; a
                // name whose fifth and sixth characters are "07" gives "07". The suffix is later
                // attached to every add-on database of the new group. A suffix with blanks fails
                // the length check after Trim, and a name shorter than 6 characters makes
                // Substring throw.
                _SufiBdEjerGrNuevo = _DbEjerGrNuevo.Substring(4, 2);
                if (_SufiBdEjerGrNuevo.Trim().Length != 2)
                {
                    _Error_Message = ("El sufijo del nombre de la base de datos de EJERCICIO origen " + _DbEjerGrOrigen + " no tiene el formato correcto, debería tener 2 carácteres: " + _SufiBdEjerGrNuevo);
                    if (_Log) { Guardar_Mensaje(_Error_Message); }
                    return false;
                }
                if (_Log) { Guardar_Mensaje("Sufijo para las bases de datos del nuevo grupo: " + _SufiBdEjerGrNuevo); }

                // A true result means some database that would carry this suffix already exists.
                // The name is then recorded and the loop generates another candidate until a free
                // suffix is found.
                lbRevisar = CrearGrupo_Comprobar_Existencia_BdNuevas(_EjerNuevo, _SufiBdEjerGrNuevo);
                if (lbRevisar == true)
                {
                    if (_Log) { Guardar_Mensaje("Alguna de las nuevas bases de datos a crear en el nuevo grupo con el sufijo " + _SufiBdEjerGrNuevo + " ya existe, se reintenta la generación de nombres de bds. con nuevo sufijo."); }

                    DataRow ldRow = loBdsExistentes.NewRow();
                    ldRow["name"] = _DbEjerGrNuevo.Trim();
                    loBdsExistentes.Rows.Add(ldRow);
                }
            } while (lbRevisar == true);

            // The chosen fiscal-year name is checked once more on its own after the loop has
            // settled on a suffix.
            if (DB._SQLExisteBBDD(_DbEjerGrNuevo))
            {
                _Error_Message = ("La base de datos " + _DbEjerGrNuevo + " correspondiente al ejercicio del nuevo grupo a crear (" + tcGrupo + ") ya existe en el servidor, imposible crear grupo.");
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            else
            {
                if (_Log) { Guardar_Mensaje("La base de datos de EJERCICIO " + _DbEjerGrNuevo + " que se creará para el nuevo grupo no existe en el servidor SQL: OK"); }
            }

            //Filt; quitar los Add-ons que no están en la lista de Add-ons instalados
            lbRevisar = false;
            String lcAXIntance = "";
            String lcDbAddon = "";
            // Walks backwards so that removing or marking rows does not shift the index of rows
            // not yet visited. Names are trimmed and uppercased before the lookup, so
            // _AddonsInstal must hold uppercase names for a match.
            for (int i = _dtBdAddonsGrOrigen.Rows.Count - 1; i >= 0; i--)
            {
                lcAXIntance = Convert.ToString(_dtBdAddonsGrOrigen.Rows[i]["nombre"]).Trim().ToUpper();
                if (!_AddonsInstal.Contains(lcAXIntance)) { lbRevisar = true; _dtBdAddonsGrOrigen.Rows[i].Delete(); }
            }
            if (lbRevisar)
            {
                // AcceptChanges removes the rows marked as deleted. The foreach loops below read
                // every row's fields, and reading a deleted row would throw.
                _dtBdAddonsGrOrigen.AcceptChanges();
            }

            //dejo creado un objeto datatable similar a COMU__ADDONS donde voy adjuntando los datos de la base de datos de add-ons para el nuevo ejercicio después de las comprobaciones: existencia, formato, propiedad, etc.
            lcDbAddon = "";
            // Clone copies only the columns. The new table then gets one row per kept add-on,
            // holding the same nombre and the renamed database.
            _dtBdAddonsGrNuevo = _dtBdAddonsGrOrigen.Clone();
            _dtBdAddonsGrNuevo.Clear();
            foreach (DataRow loMod in _dtBdAddonsGrOrigen.Rows)
            {
                // The new add-on database name swaps the last two characters of the source name
                // for the new suffix. For example, "ADDX05" with suffix "07" becomes "ADDX07". A
                // name shorter than 2 characters makes Substring throw.
                lcDbAddon = Convert.ToString(loMod["nom_conex"]).Trim();
                lcDbAddon = lcDbAddon.Substring(0, lcDbAddon.Length - 2);
                lcDbAddon = lcDbAddon + _SufiBdEjerGrNuevo;
                lcAXIntance = Convert.ToString(loMod["nombre"]).Trim().ToUpper();

                // One existing target add-on database is enough to abort the whole check, so no
                // partial set of add-ons is ever planned.
                if (DB._SQLExisteBBDD(lcDbAddon))
                {
                    _Error_Message = ("La base de datos " + lcDbAddon + " correspondiente al nuevo grupo a crear (" + tcGrupo + ") ya existe en el servidor, imposible crear grupo.");
                    if (_Log) { Guardar_Mensaje(_Error_Message); }
                    return false;
                }
                else
                {
                    DataRow ldRow = _dtBdAddonsGrNuevo.NewRow();
                    ldRow["nombre"] = loMod["nombre"];
                    ldRow["nom_conex"] = lcDbAddon;
                    _dtBdAddonsGrNuevo.Rows.Add(ldRow);
                    if (_Log) { Guardar_Mensaje("La base de datos del Add-On " + lcAXIntance + " " + lcDbAddon + " correspondiente al nuevo grupo a crear (" + tcGrupo + ") no existe en el servidor: OK"); }
                }
            }

            //Obtener ruta de Backup Servidor SQL
            _CarpetaBackupServidorSql = DB._SQLRutaBackup();
            // Backup_Bd and Restore_Bd both use this folder, so a blank result stops here rather
            // than failing later during the copy.
            if (_CarpetaBackupServidorSql == null || String.IsNullOrWhiteSpace(_CarpetaBackupServidorSql))
            {
                _Error_Message = ("No se ha podido averiguar la carpeta de Backup del servidor SQL.");
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            if (_Log) { Guardar_Mensaje("Obtenida ruta de Backup en el servidor SQL " + _CarpetaBackupServidorSql + ": OK"); }


            //Obtener longitudes de códigos
            if (_Log) { Guardar_Mensaje("Obteniendo nº de dígitos anchura de campos CUENTA, MARCA, FAMILIA, VENDEDOR según base de datos de ejercicio en grupo origen."); }
            // With _LongitudesEstandar set, fixed widths are used: 8 for accounts and 2 for the
            // other fields. Otherwise each width is read from the matching table of the source
            // fiscal-year database, passing the same numbers as the last argument.
            if (!_LongitudesEstandar)
            {
                _LenCuenta = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "cuentas", "cuenta contable", 8);
                _LenMarca = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "marcas", "marca", 2);
                _LenFamilia = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "familias", "familia", 2);
                _LenVendedor = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "vendedor", "vendedor", 2);
                _LenAlmacen = CrearGrupo_Obtener_LenCampo(_DbEjerGrOrigen, "almacen", "almacén", 2);
            }
            else
            {
                _LenCuenta = 8;
                _LenMarca = 2;
                _LenFamilia = 2;
                _LenVendedor = 2;
                _LenAlmacen = 2;
            }

            //Obtener prefijos 3 dígitos
            DB.SQLExec(@"select * from " + DB.SQLDatabaseReal(_DbComunesGrOrigen, "codcom"), ref loTempo);
            // Only the first CODCOM row is used. Each prefix is the first three characters of its
            // column, so a value shorter than 3 characters makes Substring throw. Any prefix that
            // is blank fails the check below, and an empty table fails at the else branch.
            if (loTempo.Rows.Count > 0)
            {
                _PrefijoCli3 = Convert.ToString(loTempo.Rows[0]["cliente"]).Substring(0,3);
                _PrefijoPro3 = Convert.ToString(loTempo.Rows[0]["proveed"]).Substring(0, 3);
                _PrefijoAcr3 = Convert.ToString(loTempo.Rows[0]["acreed"]).Substring(0, 3); 
                _PrefijoBan3 = Convert.ToString(loTempo.Rows[0]["banco"]).Substring(0, 3);
                _PrefijoCaj3 = Convert.ToString(loTempo.Rows[0]["caja"]).Substring(0, 3);
                _PrefijoCom3 = Convert.ToString(loTempo.Rows[0]["compra"]).Substring(0, 3);
                _PrefijoVen3 = Convert.ToString(loTempo.Rows[0]["venta"]).Substring(0, 3);
                _PrefijoDeudor3 = Convert.ToString(loTempo.Rows[0]["deudor"]).Substring(0, 3);

                if (String.IsNullOrWhiteSpace(_PrefijoCli3) || String.IsNullOrWhiteSpace(_PrefijoPro3) || String.IsNullOrWhiteSpace(_PrefijoAcr3) || String.IsNullOrWhiteSpace(_PrefijoBan3)
                    || String.IsNullOrWhiteSpace(_PrefijoCom3) || String.IsNullOrWhiteSpace(_PrefijoVen3) || String.IsNullOrWhiteSpace(_PrefijoCaj3) || String.IsNullOrWhiteSpace(_PrefijoDeudor3))
                {
                    _Error_Message = ("No se ha podido detectar los prefijos de 3 dígitos para alguna de las cuentas contables de clientes, deudores, proveedores, acreedores, bancos, compras o ventas en el grupo origen " + _GrupoOrigen
                    + ", alguno de ellos está vacío.");
                    if (_Log) { Guardar_Mensaje(_Error_Message); }
                    return false;
                }
            }
            else
            {
                _Error_Message = ("No se ha podido detectar los prefijos de 3 dígitos para alguna de las cuentas contables de clientes, deudores, proveedores, acreedores, bancos, compras o ventas. No hay registros en COMUNES.CODCOM en el grupo origen " + _GrupoOrigen);
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }



            // Company "01" is used when the source year has it. Otherwise the first code in
            // ascending order is used, for example "02" when the codes are "02" and "05". An empty
            // EMPRESA table aborts.
            DB.SQLExec(@"select codigo from " + DB.SQLDatabaseReal(_DbEjerGrOrigen, "empresa") + " where codigo='01'" , ref loTempo);
            if (loTempo.Rows.Count == 1 && Convert.ToString(loTempo.Rows[0]["codigo"]) == "01")
            {
                _EmpresaGrNuevo = "01";
            }
            else
            {
                DB.SQLExec(@"select codigo from " + DB.SQLDatabaseReal(_DbEjerGrOrigen, "empresa") + " order by codigo" , ref loTempo);
                if (loTempo.Rows.Count == 0)
                {
                    _Error_Message = ("No se ha detectado ningún registro en la tabla EMPRESA de la base de datos de ejercicio " + _DbEjerGrOrigen + " del grupo origen  " + _GrupoOrigen + ", no se creará el grupo.");
                    if (_Log) { Guardar_Mensaje(_Error_Message); }
                    return false;
                }
                else
                {
                    _EmpresaGrNuevo = Convert.ToString(loTempo.Rows[0]["codigo"]);
                }
            }


            //comprobación variables en blanco
            lcAXIntance = "";
            // Final sweep: the name of every blank field is appended to lcAXIntance, which is
            // reused here as a text buffer. All the missing names are then reported in one message
            // instead of stopping at the first.
            if (String.IsNullOrWhiteSpace(_GrupoPrincipal)) { lcAXIntance += "_GrupoPrincipal "; }
            if (String.IsNullOrWhiteSpace(_GrupoOrigen)) { lcAXIntance += "_GrupoOrigen "; }
            if (String.IsNullOrWhiteSpace(_DbComunesGrOrigen)) { lcAXIntance += "_DbComunesGrOrigen "; }
            if (String.IsNullOrWhiteSpace(_DbEjerGrOrigen)) { lcAXIntance += "_DbEjerGrOrigen "; }
            if (String.IsNullOrWhiteSpace(_DbComunesGrNuevo)) { lcAXIntance += "_DbComunesGrNuevo "; }
            if (String.IsNullOrWhiteSpace(_DbEjerGrNuevo)) { lcAXIntance += "_DbEjerGrNuevo "; }
            if (String.IsNullOrWhiteSpace(_CarpetaBackupServidorSql)) { lcAXIntance += "_CarpetaBackupServidorSql "; }
            if(String.IsNullOrWhiteSpace(_EmpresaGrNuevo)) { lcAXIntance += "_EmpresaGrNuevo "; }
            if (String.IsNullOrWhiteSpace(_SufiBdEjerGrNuevo)) { lcAXIntance += "_SufiBdEjerGrNuevo "; }
            if (String.IsNullOrWhiteSpace(_EjerOrigen)) { lcAXIntance += "_EjerOrigen "; }
            if (_FechaIniEjerOrigen == null) { lcAXIntance += "_FechaIniEjerOrigen "; }
            if (_FechaFinEjerOrigen == null) { lcAXIntance += "_FechaFinEjerOrigen "; }
            if (!String.IsNullOrWhiteSpace(lcAXIntance))
            {
                _Error_Message = ("Al finalizar las comprobaciones previas a la creación del grupo se han detectado propiedades internas sin valor: " + lcAXIntance);
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }

            //comprobación identidad de nombre de bases de datos para estructuras contrarias (orígen-destino)
            if (_DbComunesGrOrigen == _DbComunesGrNuevo)
            {
                _Error_Message = ("Al finalizar las comprobaciones previas a la creación del nuevo grupo se han detectado identico valor en los nombres de bases de datos de COMUNES del grupo origen y del grupo nuevo a crear: "
                                                    + _DbComunesGrOrigen);
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }

            if (_DbEjerGrOrigen == _DbEjerGrNuevo)
            {
                _Error_Message = ("Al finalizar las comprobaciones previas a la creación del nuevo grupo se han detectado identico valor en los nombres de bases de datos de EJERCICIO del grupo origen y del grupo nuevo a crear: "
                                + _DbEjerGrOrigen);
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }


            //Verificar que existe la tabla TABSYS en bases de datos COMUNES y ADDONS del grupo origen
            if (_Log) { Guardar_Mensaje("Verificando la existencia de la tabla TABSYS en las bases de datos COMUNES y ADDOns del grupo origen."); }
            // TABSYS must exist in the source common database first, and then in each kept add-on
            // database in the loop below. The first failure returns false.
            if (!CrearGrupo_Comprobar_TabSys("COMUNES", _DbComunesGrOrigen, ""))
            { return false; }
            else
            { if (_Log) { Guardar_Mensaje("Existe la tabla TABSYS en todas las bases de datos COMUNES y ADDONS del grupo origen: OK."); } }

            lcAXIntance = "";
            foreach (DataRow loMod in _dtBdAddonsGrOrigen.Rows)
            {
                lcAXIntance = Convert.ToString(loMod["nombre"]).Trim();
                lcDbAddon = Convert.ToString(loMod["nom_conex"]).Trim().ToUpper();

                lbOk = CrearGrupo_Comprobar_TabSys("ADDON", lcDbAddon, lcAXIntance);
                if (!lbOk)
                { return false; }
            }

            if (_Log) { Guardar_Mensaje("Comprobaciones previas a la creación del grupo satisfactorias: OK." + Environment.NewLine); Guardar_Mensaje("FIN COMPROBACIONES PREVIAS" + Environment.NewLine); }
            return true;
        }

        /// <summary>
        /// Backs up tcDb into _CarpetaBackupServidorSql, so CrearGrupo_Comprobaciones_Previas must
        /// have filled that folder first. tcMensajeLog only labels the log and error text.
        /// </summary>
        private static bool Backup_Bd(string tcDb, string tcMensajeLog = "")
        {
            if (_Log) { Guardar_Mensaje("Realizando copia base de datos " + tcDb); }
            if (DB._DbBackup(tcDb, _CarpetaBackupServidorSql))
            {
                if (_Log) { Guardar_Mensaje("La copia de seguridad de la base de datos de " + tcMensajeLog + " " + tcDb + " se ha realizado correctamente: OK"); }
            }
            else
            {
                _Error_Message = ("La copia de seguridad de la base de datos de " + tcMensajeLog + " " + tcDb + " NO se ha realizado correctamente.");
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Restores the backup of tcDbNombreViejo from the shared backup folder as tcDbNombreNuevo,
        /// with _UserPropBdGrNuevo passed to DB._DbRestore. A restore that succeeds the first time
        /// returns true.
        /// </summary>
        private static bool Restore_Bd(string tcDbNombreViejo, string tcDbNombreNuevo, string tcMensalog = "")
        {
            bool lbOk = false;

            if (_Log) { Guardar_Mensaje("Realizando restauración de la copia de la base de datos de " + tcMensalog + " del grupo origen " + tcDbNombreViejo + " con nuevo nombre " + tcDbNombreNuevo); }
            // DB.Error_Message is cleared first, so any text appended to the failure message
            // belongs to this restore only.
            DB.Error_Message = "";
            lbOk = DB._DbRestore(tcDbNombreViejo, tcDbNombreNuevo, _CarpetaBackupServidorSql, _UserPropBdGrNuevo);
            if (lbOk)
            {
                if (_Log) { Guardar_Mensaje("La creación de la nueva base de datos de " + tcMensalog + " " + tcDbNombreNuevo + " se ha realizado correctamente: OK"); }
            }
            else
            {
                // Without _CrearGrupoP, a failed restore simply fails. With it, any partly created
                // target is dropped, the restore is retried through restoreUsuario using the
                // current login, and the saved credentials are reconnected whatever the retry
                // returns.
                if (String.IsNullOrWhiteSpace(_CrearGrupoP))
                {
                    // Si no se lanza desde el programa CREAGRUPOEJER.EXE
                    _Error_Message = ("NO se ha podido restaurar la copia de seguridad de la base de datos de " + tcMensalog + " " + tcDbNombreViejo + " como " + tcDbNombreNuevo + ", imposible crear grupo. Error: " + DB.Error_Message);
                    if (_Log) { Guardar_Mensaje(_Error_Message); }
                    return false;
                }
                else
                {
                    borrarBaseDatos(tcDbNombreNuevo);
                    if (_Log) { Guardar_Mensaje("NO se ha podido restaurar la copia de seguridad de la base de datos de " + tcMensalog + " " + tcDbNombreViejo + " como " + tcDbNombreNuevo + ". Error: " + DB.Error_Message);
                                Guardar_Mensaje("Intentando restaurar la base de datos con el usuario 'sa'"); }

                    string xLogin = string.Empty, xPassword = string.Empty;
                    // The current login and password are captured before the retry so that
                    // conectarUsuario can restore the same session afterwards.
                    datosConexionActual(out xLogin, out xPassword);

                    string xMensaje = string.Empty;
                    lbOk = restoreUsuario(tcDbNombreViejo, tcDbNombreNuevo, xLogin, out xMensaje, tcMensalog);

                    // reinicializamos la aplicación a nuestro usuario por si acaso fallara el proceso beckup restore ejecutado anteriormente
                    conectarUsuario(xLogin, xPassword);

                    if (lbOk == false)
                    {
                        _Error_Message = xMensaje;
                        if (_Log) { Guardar_Mensaje(_Error_Message); }
                        return false;
                    }
                }
            }
            return lbOk;
        }


        /// <summary>
        /// Only the PorTablas creation mode rebuilds indexes and defaults; every other mode returns
        /// true at once. If reading the new database's indexes or defaults fails, that update is
        /// skipped, the method carries on, and _Error_Message is left set.
        /// </summary>
        private static bool Restore_Indices_ValoresDefecto(string tcDbNombreViejo, string tcDbNombreNuevo)
        {
            DataTable loTemp;

            // La generacion de nuevo grupo no necesita restaurar los indices ni los valores por defecto
            if (_TipoOperativaCreacionGrupoEjer != TipoOperativaCreacion.PorTablas) return true;
          
            if (_Log)   {  Guardar_Mensaje("Revisando índices y valores por defecto de la base de datos " + tcDbNombreNuevo);    }

            //Eliminación de índices de las tablas nuevas y creación de los índices de la BBDD origen
            loTemp = new DataTable();
            // The new database's current indexes are read, then passed with both names to the
            // update, which rebuilds them from the old database.
            if (ObtenerIndicesDb(tcDbNombreNuevo, ref loTemp))
                if (!CrearGrupoEjer_Actualizar_Indices(tcDbNombreViejo, tcDbNombreNuevo, "", loTemp))
                    return false;

            //Eliminación de valores por defecto de los campos de las tablas nuevas y creación de los valores de la BBDD origen
            loTemp = new DataTable();
            if (ObtenerValoresDefectoDb(tcDbNombreNuevo, ref loTemp))
                if (!CrearGrupoEjer_Actualizar_ValoresDefecto(tcDbNombreViejo, tcDbNombreNuevo, "", loTemp))
                    return false;

            if (_Log)   {  Guardar_Mensaje("Se han revisado los índices y valores por defecto de la base de datos " + tcDbNombreNuevo);    }
            return true;
        }


        /// <summary>
        /// Assigns a fresh DataTable to the caller's reference before filling it. The caller
        /// therefore always receives a new table, even when the read fails.
        /// </summary>
        private static bool ObtenerIndicesDb(string tcDb, ref DataTable dtIndices)
        {
            dtIndices = new DataTable();
            if (!DB._DbIndicesCampos(tcDb, ref dtIndices))
            {
                _Error_Message = "No se pudieron obtener los índices de las tablas de la base de datos " + tcDb;
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Works the same way as ObtenerIndicesDb, but reads column default values instead of
        /// indexes.
        /// </summary>
        private static bool ObtenerValoresDefectoDb(string tcDb, ref DataTable dtValoresDefecto)
        {
            dtValoresDefecto = new DataTable();
            if (!DB._DbValoresDefectoCampos(tcDb, ref dtValoresDefecto))
            {
                _Error_Message = "No se pudieron obtener los valores por defecto de las tablas de la base de datos " + tcDb;
                if (_Log) { Guardar_Mensaje(_Error_Message); }
                return false;
            }
            return true;
        }


        /// <summary>
        /// A database that does not exist counts as success: lbOk stays true and only a log line is
        /// written.
        /// </summary>
        private static bool BorrarGrupo_Remove_Bd(string tcDb, string tcMensajeLog = "")
        {
            bool lbOk = true;
            string lcSql = "";
            if (!DB._SQLExisteBBDD(tcDb))
            {
                if (_Log) { Guardar_Mensaje("Se pretendía eliminar la base de datos " + tcMensajeLog + " " + tcDb + " pero no se ha detectado su existencia en el servidor de datos SQL."); }
            }
            else
            {
                // Each "]" in the name is doubled, so the bracketed identifier stays a single name
                // even when it contains that character.
                lcSql = "DROP DATABASE [" + tcDb.Replace("]", "]]") + "]";
                if (_Log) { Guardar_Mensaje("Eliminación de la base " + tcMensajeLog + " " + tcDb); }
                lbOk = DB.SQLExec(lcSql);
                if (_Log)
                {
                    Guardar_Mensaje("Resultado de " + lcSql + ": " + (lbOk ? "OK" : "KO"));
                    if (!lbOk && !String.IsNullOrWhiteSpace(DB.Error_Message)) { Guardar_Mensaje("Motivo : " + DB.Error_Message); }

                    Guardar_Mensaje("Verificando existencia da la base de datos " + tcDb + " tras borrado.");
                }

                // Existence is checked again after the DROP. A database that is still present
                // returns false even if the DROP itself reported success.
                if (DB._SQLExisteBBDD(tcDb))
                {
                    lbOk = false;
                    if (_Log) { Guardar_Mensaje("La base de datos " + tcDb + " aún existe en el servidor SQL, no quedó eliminada."); }
                }
                else
                {
                    if (_Log) { Guardar_Mensaje("La base de datos " + tcDb + " fue correctamente eliminada y ya no existe en el servidor SQL: OK"); }
                }
            }
            return lbOk;
        }


        /// <summary>
        /// Builds the set of databases belonging to the group being deleted: its add-on databases,
        /// its fiscal-year databases and its common database. It tries to close their connections
        /// and returns false if any of them could not be freed.
        /// </summary>
        private static bool RevisarBaseDatosEnUso()
        {
            string lcMensaje = string.Empty;
            bool lbOk = true;

            // Keys are database names, with the add-on name, year or "COMUNES" as the value. The
            // same name added twice makes Dictionary.Add throw.
            Dictionary<string, string> loDbsYaProcesadas = new Dictionary<string, string>();
            string lcDbsEnUso = string.Empty;

            //leemos cada add on y ejercicios
            foreach (DataRow loRow in _dtBdAddonsGrBorrar.Rows)
            {
                loDbsYaProcesadas.Add(Convert.ToString(loRow["nom_conex"]).Trim(), Convert.ToString(loRow["nombre"]).Trim());
            }

            //leemos cada ejercicio
            foreach (DataRow loRow in _dtBdEjerGrBorrar.Rows)
            {
                loDbsYaProcesadas.Add(Convert.ToString(loRow["conexion"]).Trim(), Convert.ToString(loRow["any"]).Trim());
            }

            // Comunes
            loDbsYaProcesadas.Add(_DbComunesGrBorrar, "COMUNES");

            // Every database is tried even after one fails, so the error lists all databases still
            // in use. The first name is preceded by a space and the rest by ", ", giving " A, B".
            foreach (KeyValuePair<string, string> loDb in loDbsYaProcesadas)
            {
                lcMensaje = "";
                if (RevisarEnuso(loDb.Key, ref lcMensaje) == false)
                {
                    lcDbsEnUso += (!String.IsNullOrWhiteSpace(lcDbsEnUso) ? ", " : " ") + loDb.Key;
                    lbOk = false;
                    if (_Log) { Guardar_Mensaje(lcMensaje); }
                }
                else
                {
                    if (_Log) { Guardar_Mensaje("La base de datos " + loDb + " se han cerrado todas las conexiones pendientes."); }
                }
            }

            if (!lbOk) _Error_Message = "Las siguientes bases de datos se encuentran en uso: " + lcDbsEnUso;

            return lbOk;
        }


        /// <summary>
        /// Closes all other connections to tcDb. A database that does not exist returns true, so
        /// the caller treats it as not in use.
        /// </summary>
        private static bool RevisarEnuso(string tcDb, ref string tcMensajeLog)
        {
            string lcSql = string.Empty;

            // Primero se debe comprobar que la BBDD existe para evitar errores.
            if (!DB._SQLExisteBBDD(tcDb))
                return true;

            // The session switches to master so that it does not itself hold a connection to the
            // database being switched to single-user.
            DB.SQLExec("USE master; ");

            string lcDbSql = tcDb.Replace("]", "]]");
            // SINGLE_USER WITH ROLLBACK IMMEDIATE rolls back and disconnects other sessions, and
            // MULTI_USER then reopens the database. The net effect is to drop existing connections
            // without leaving the database locked.
            lcSql = "ALTER DATABASE [" + lcDbSql + "] SET SINGLE_USER WITH ROLLBACK IMMEDIATE; ALTER DATABASE [" + lcDbSql + "] SET MULTI_USER; ";

            bool lbOk = DB.SQLExec(lcSql);

            // The server error is used when there is one; otherwise a generic message naming the
            // database is used.
            if (!lbOk) tcMensajeLog = String.IsNullOrWhiteSpace(DB.Error_Message) ? "En la base de datos " + tcDb + " no se han podido cerrar las conexiones." : DB.Error_Message;

            return lbOk;

        }





        /// <summary>
        /// On first use the log path is chosen through _Obtener_RutaLog_Automatica("0000", 1). Each
        /// call then opens the file in append mode, creating it if needed, and writes one
        /// ISO-8859-1 line with a millisecond timestamp, such as "2000-01-31 09:05:07.123 text".
        /// </summary>
        private static void Guardar_Mensaje(string tcTexto = "")
        {
            if (String.IsNullOrWhiteSpace(_RutaFicheroLog))
            {
                _RutaFicheroLog = _Obtener_RutaLog_Automatica("0000", 1);
            }
            // Write failures are caught and passed to DB.Registrar_Error instead of being thrown,
            // so a logging problem does not abort the group operation that called it.
            try
            {
                StreamWriter writer = null;
                using (writer = new StreamWriter(File.Open(_RutaFicheroLog, FileMode.Append), Encoding.GetEncoding("iso-8859-1")))
                {
                    writer.WriteLine("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"), tcTexto);
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(new Exception("Error al guardar el log en fichero: " + e.Message));
            }
        }

        private static void CopiarStringLog_Fichero(string tcFichero)
        {
        }
    }
}
