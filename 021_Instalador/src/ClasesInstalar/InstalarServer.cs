/*
 * Sets up a server installation on SQL Server, in one of two modes chosen by the Azure
 * reprovisioning flag. The normal path connects as Sage50, validates tables, creates the common
 * and management databases, installs base addons, copies program files and then fills in server
 * data. The reprovisioning path finds user databases left in an earlier SQL Server data folder,
 * copies them and attaches them to the new instance. It then copies program files and restores
 * libraries and modules from a saved data folder. Results pass between steps through shared state
 * in Params and Params._Instalar, so the order of the steps matters.
 */
#region Using
using Instalador.Clases;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
#endregion

namespace Instalador.ClasesInstalar
{
    /// <summary>
    /// Installs the server part. Every step reports problems through NotificarError and returns
    /// false so the caller can stop.
    /// </summary>
    public class InstalarServer : InstalarBase
    {
        #region Instalar Server
        public InstalarServer() : base() { }

        /// <summary>
        /// Entry point. Picks the reprovisioning flow when Params._AzureReprovisioning is set, and
        /// the normal creation flow otherwise.
        /// </summary>
        public bool _InstalServer()
        {
            if( !Params._AzureReprovisioning )
            {
                return this.InstalServer();
            }

            return this.InstalServerReprovisioning();
        }

        /// <summary>
        /// Normal creation flow. Each step that can fail stops the whole process at once. The steps
        /// after the file copy only write to the log, and their results do not change the returned
        /// value.
        /// </summary>
        private bool InstalServer()
        {
            this._NotificarProgresoBarra( "Creando servidor ..." );

            // Comprobamos contraseña conexion SQL
            bool llSqlPasswordEmpty = string.IsNullOrEmpty( Params._SqlPassword );

            // Connects to the master database of the configured instance as Sage50. The last
            // argument says whether the password is empty, so a blank password is passed on as its
            // own case instead of being tried as a value.
            if( !DB.SQLConnect( Params._SqlInstancia, "Sage50", Params._SqlPassword, "", "master", 0, "sqlserver", "", 1800, llSqlPasswordEmpty ) )
            {
                this.NotificarError( string.Concat( "No se ha podido conectar a la instancia ", Params._SqlInstancia, " con el usuario Sage50 (", DB.Error_Message, ")" ) );
                return false;
            }

            #region Validaciones
            if( !this.Validaciones() )
            {
                return false;
            }
            #endregion

            #region Creacion bd comunes
            // The common database is created before the management database. Its name stays in
            // Params._Instalar._BdComunes, and later steps read it from there.
            Params._Instalar._BdComunes = this._ObtenerBdComunes();
            this.NotificarProgreso( "Creando base de datos COMUNES (" + Params._Instalar._BdComunes + ") ...", false, 10 );

            if( !this._CrearBaseDatos( "comunes", Params._Instalar._BdComunes ) )
            {
                return false;
            }
            #endregion

            #region Creacion bd gestion
            Params._Instalar._BdGestion = this._ObtenerBdGestion();
            this.NotificarProgreso( "Creando base de datos GESTION (" + Params._Instalar._BdGestion + ") ...", false, 30 );

            if( !this._CrearBaseDatos( "gestion", Params._Instalar._BdGestion ) )
            {
                return false;
            }

            // Runs only after the management database exists, because it adjusts data inside that
            // database.
            this._AjustarDatosGestion();
            #endregion

            #region Addons
            if( !this.InstalarAddons() )
            {
                return false;
            }
            #endregion

            #region Copiar ficheros
            this.NotificarProgreso( "Copiando ficheros ... ", false, 60 );

            if( !this.CopiarFicheros() )
            {
                return false;
            }
            #endregion

            this.NotificarProgreso( "Ajustando datos servidor ... ", false, 90 );
            // Runs after the file copy, using both database names stored during creation.
            this._AjustarDatosServer( Params._Instalar._BdComunes, Params._Instalar._BdGestion );

            Functions._SaveLog( Params._LogFile, "Ajustando datos servidor, insertar tabla actresult ...", false );
            this._InsertarActResult( Params._Instalar._BdComunes );

            // The cfgclisrv file is written only when the company is not in the Azure alliance.
            if( !Functions._EsEmpresaAlianza( Params.eAlianzas.Azure ) )
            {
                Functions._SaveLog( Params._LogFile, "Ajustando datos servidor, crear fichero cfgclisrv ...", false );
                this._CrearCfgclisrv( Params._Instalar._BdComunes );
            }

            Functions._SaveLog( Params._LogFile, "Ajustando datos servidor, insertar grupos empresa ...", false );
            // Must run before the next three calls. It sets Params._Instalar._GrupoEmpresa, and
            // those calls read that value. Its boolean result is not checked here.
            this.CrearGruposEmpresa();

            Functions._SaveLog( Params._LogFile, "Ajustando datos servidor, insertar tabla ctrlgrupos ...", false );
            this._InsertarCtrlGrupos( Params._Instalar._GrupoEmpresa );

            Functions._SaveLog( Params._LogFile, "Ajustando datos servidor, insertar validcheck en grupos empresa ...", false );
            this._AddValidCheckGruposEmpresa( Params._Instalar._GrupoEmpresa );

            Functions._SaveLog( Params._LogFile, "Ajustando datos servidor, insertar validcheck en usuarios ...", false );
            this._ActualizarValidCheckUsuarios( Params._Instalar._GrupoEmpresa );

            Functions._SaveLog( Params._LogFile, "Ajustando datos servidor, dar permisos carpeta ...", false );
            Functions._PermisosServicioRedCarpeta( Params._Rutaservidor );

            Functions._SaveLog( Params._LogFile, "Finalizado proceso creación servidor ...", false );
            return true;
        }

        /// <summary>
        /// Clears the shared database dictionary, then runs table validation through a
        /// ValidateUpdateTables instance. The instance is passed to _Eventos first, and its result
        /// becomes the result of this method.
        /// </summary>
        private bool Validaciones()
        {
            Params._Instalar._dicBds = new Dictionary<string, string>();

            ValidateUpdateTables loValidate = new ValidateUpdateTables();
            this._Eventos( loValidate );

            return loValidate._ValidateTables();
        }

        /// <summary>
        /// Installs the base addons through an InstalarAddons instance that is passed to _Eventos
        /// first. The result is returned unchanged.
        /// </summary>
        private bool InstalarAddons()
        {
            InstalarAddons loAddons = new InstalarAddons();
            this._Eventos( loAddons );

            return loAddons._InstalarAddonsBase();
        }

        /// <summary>
        /// Copies the files listed in version/actfiles.json, then copies the installer executable
        /// into the server's terminal folder.
        /// </summary>
        private bool CopiarFicheros()
        {
            // The whole combined path is lowercased, not just the file name.
            string lcFileJson = Path.Combine( Params._Rutainstall, "version", "actfiles.json" ).ToLower();

            if( !File.Exists( lcFileJson ) )
            {
                this.NotificarError( "No se ha encontrado el json con la lista de ficheros." );
                return false;
            }

            // Inicio proceso
            bool llResult = this.CopiarFicherosTask( lcFileJson );

            // Copiamos instalador al servidor
            string lcNombreExe = Params._NombreActualizaExe.EndsWith( "exe" ) ? Params._NombreActualizaExe : Params._NombreActualizaExe + ".exe";
            // This copy runs whether or not the main copy succeeded, so the result returned is
            // only that of the main copy. The ".exe" suffix is added only when the name does not
            // already end in "exe". The check is case-sensitive, so "Actualiza" becomes
            // "Actualiza.exe".
            Functions._CopyFile( Path.Combine( Params._Rutainstall, lcNombreExe ), Path.Combine( Params._Rutaservidor, "terminal", lcNombreExe ), true, false );

            return llResult;
        }

        /// <summary>
        /// Runs the full copy through UpdateFicheros and passes it the lowercased addon names. The
        /// Utilcs and Reports folders are copied afterwards, but only if that copy succeeded.
        /// </summary>
        private bool CopiarFicherosTask( string tcFileJson )
        {
            Functions._CreateFolderTemp( Params._Rutaservidor );

            // Loads the base addons only when no earlier step has filled them in. It falls back to
            // an empty list, so the Select below never runs on null.
            if( Params._Instalar._AddonsBase == null )
            {
                Params._Instalar._AddonsBase = this.ObtenerAddons( true );
                if( Params._Instalar._AddonsBase == null )
                {
                    Params._Instalar._AddonsBase = new List<ClassAddon>();
                }
            }

            List<string> loAddons = Params._Instalar._AddonsBase.AsEnumerable().Select( loAddon => loAddon.Nombre.ToLower() ).ToList();

            // Called before UpdateFicheros is built, which suggests the library folder name must
            // be resolved before the copy starts.
            Params._ObtenerCarpetaLibrerias();

            UpdateFicheros loUpdate = new UpdateFicheros( Params._Rutainstall, Params._Rutaservidor, tcFileJson, Params._Instalar._BdComunes, TipoActualizacion.Total, loAddons );
            // The handlers are attached before _Copiar runs, so the errors, progress and step
            // changes it raises go through this installer's own handlers.
            loUpdate._ProcesoError += this.InstalBase__Error;
            loUpdate._Progreso += this.InstalBase__Progreso;
            loUpdate._ProcesoNext += this.InstalBase__ProcesoNext;
            bool llResult = loUpdate._Copiar();

            if( llResult )
            {
                if( new DirectoryInfo( Path.Combine( Params._Rutainstall, "Utilcs" ) ).Exists )
                {
                    Functions._CopyFolder( Path.Combine( Params._Rutainstall, "Utilcs" ), Path.Combine( Params._Rutaservidor, "Utilcs" ), true );
                }

                if( new DirectoryInfo( Path.Combine( Params._Rutainstall, "Reports" ) ).Exists )
                {
                    this.NotificarProgreso( "Copiando ficheros reports ... ", false, 70 );
                    Functions._CopyFolder( Path.Combine( Params._Rutainstall, "Reports" ), Path.Combine( Params._Rutaservidor, "Reports" ), true );
                }
            }

            return llResult;
        }

        /// <summary>
        /// Takes the group code from the common database name after its first four characters. For
        /// example, "COMU0001" gives "0001". It deletes any existing group with that code, then
        /// adds it again as the main group.
        /// </summary>
        private bool CrearGruposEmpresa()
        {
            var lcGrupo = Params._Instalar._BdComunes.Substring( 4 ).Trim();

            Params._Instalar._GrupoEmpresa = lcGrupo;

            // Eliminar grupo principal para una recreación limpia y evitar duplicados al instalar sobre servidores existentes
            DB.SQLExec( "DELETE FROM " + DB.SQLDatabaseReal( "ZALLAVIASYS", "GRUPOSEMP" ) + " WHERE codigo = " + DB.SQLString( Params._Instalar._GrupoEmpresa ) + " " );

            if( !this._AddGruposEmpresa( lcGrupo, "GRUPO PRINCIPAL", true, Params._Instalar._GrupoEmpresa ) )
            {
                this.NotificarError( "Error al actualizar la tabla 'GRUPOSEMP'" );
                return false;
            }

            return true;
        }
        #endregion


        #region Instalar Server Reprovisioning - Azure
        /// <summary>
        /// Reprovisioning flow. It attaches databases from the previous instance and records which
        /// of them are common databases. It then copies the normal program files, followed by the
        /// libraries and modules recovered from the Azure data folder.
        /// </summary>
        private bool InstalServerReprovisioning()
        {
            this.NotificarProgreso( "Creando bases de datos en modo recuperación ...", false, 10 );

            // Starts with an empty list of common databases. RestaurarBasesDatos fills it as it
            // registers each database.
            Params._Instalar._ListComunes = new List<string>();

            if( !this.RestaurarBasesDatos() )
            {
                return false;
            }

            // Any common database found during the restore takes priority. "COMU0001" is used only
            // when none was found, so that CopiarFicheros still has a name.
            if( string.IsNullOrWhiteSpace( Params._Instalar._BdComunes ) )
            {
                // Valor por defecto cuando no se ha encontrado ninguna base de datos de comunes.
                Params._Instalar._BdComunes = "COMU0001";
            }

            this.NotificarProgreso( "Copiando ficheros ... ", false, 50 );

            if( !this.CopiarFicheros() )
            {
                return false;
            }

            this.NotificarProgreso( "Copiando ficheros reprovisioning ... ", false, 55 );

            // Runs after CopiarFicheros, so the version folders that copy just created are deleted
            // and replaced with the recovered one.
            if( !this.CopiarFicherosReprovisioning() )
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Recovers libraries and modules from the Librerias folder under the Azure data path. If
        /// that folder does not exist there is nothing to recover, and the result is success. Any
        /// exception is reported and makes the method return false.
        /// </summary>
        private bool CopiarFicherosReprovisioning()
        {
            string lcCarpetaLibrerias = Path.Combine( Params._AzureSageDataFolderPath, "Librerias" );
            if( !Directory.Exists( lcCarpetaLibrerias ) )
            {
                return true;
            }

            try
            {
                // Se toma la carpeta de versión más alta que contenga el ejecutable.
                var loCarpetaLibreriasFuente = new DirectoryInfo( lcCarpetaLibrerias ).GetDirectories()
                    .Where( loDir => ( Regex.IsMatch( loDir.Name, @"^[0-9]{4}\.[0-9]{1}\.[0-9]{1,3}$" ) || Regex.IsMatch( loDir.Name, @"^50\.[0-9]{4}\.[0-9]{1,3}$" ) ) && File.Exists( Path.Combine( loDir.FullName, Params._FileExe ) ) )
                    .OrderByDescending( loDir => new Version( loDir.Name ) )
                    .ThenBy( loDir => loDir.Name, StringComparer.Ordinal )
                    .FirstOrDefault();

                if( loCarpetaLibreriasFuente != null )
                {
                    this.NotificarProgreso( "Recuperando librerías de la versión " + loCarpetaLibreriasFuente.Name + " ..." );

                    // Se borran las carpetas de versión existentes en el servidor antes de copiar la recuperada.
                    foreach( var loCarpetaLibrerias in new DirectoryInfo( Params._Rutaservidor ).GetDirectories() )
                    {
                        if( Regex.IsMatch( loCarpetaLibrerias.Name, @"^[0-9]{4}\.[0-9]{1}\.[0-9]{1,3}$" ) || Regex.IsMatch( loCarpetaLibrerias.Name, @"^50\.[0-9]{4}\.[0-9]{1,3}$" ) )
                        {
                            loCarpetaLibrerias.Delete( true );
                        }
                    }

                    string lcDestinoCarpetaLibrerias = Path.Combine( Params._Rutaservidor, loCarpetaLibreriasFuente.Name );

                    this.CopiarCarpetaReprovisioning( loCarpetaLibreriasFuente, lcDestinoCarpetaLibrerias );
                    // Records the recovered version as the active library folder, so later steps
                    // use it.
                    Params._CarpetaLibrerias = loCarpetaLibreriasFuente.Name;
                    Functions._SaveLog( Params._LogFile, "Recuperadas las librerías de " + loCarpetaLibreriasFuente.FullName + " en " + lcDestinoCarpetaLibrerias + ".", false, true );
                }

                // The modulos folder is recovered even if no library version folder was found. It
                // is copied into the server's MODULOS folder.
                string lcCarpetaModulos = Path.Combine( lcCarpetaLibrerias, "modulos" );
                if( Directory.Exists( lcCarpetaModulos ) )
                {
                    this.NotificarProgreso( "Recuperando módulos ..." );

                    string lcDestinoCarpetaModulos = Path.Combine( Params._Rutaservidor, "MODULOS" );
                    this.CopiarCarpetaReprovisioning( new DirectoryInfo( lcCarpetaModulos ), lcDestinoCarpetaModulos );
                    Functions._SaveLog( Params._LogFile, "Recuperados los módulos de " + lcCarpetaModulos + " en " + lcDestinoCarpetaModulos + ".", false, true );
                }
            }
            catch( Exception loEx )
            {
                this.NotificarError( "No se han podido recuperar los ficheros de " + lcCarpetaLibrerias + " (" + loEx.Message + ")" );
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies a whole tree, overwriting existing files. All subfolders are created first so
        /// that every file copy has a folder to go into.
        /// </summary>
        private void CopiarCarpetaReprovisioning( DirectoryInfo toOrigen, string tcDestino )
        {
            Directory.CreateDirectory( tcDestino );

            foreach( var loCarpeta in toOrigen.GetDirectories( "*", SearchOption.AllDirectories ) )
            {
                // Builds the relative path by cutting off the source path and its separator. For
                // example, with source C:\A\Lib and folder C:\A\Lib\x\y, the result is "x\y".
                string lcRelativo = loCarpeta.FullName.Substring( toOrigen.FullName.Length + 1 );
                Directory.CreateDirectory( Path.Combine( tcDestino, lcRelativo ) );
            }

            foreach( var loFichero in toOrigen.GetFiles( "*", SearchOption.AllDirectories ) )
            {
                string lcRelativo = loFichero.FullName.Substring( toOrigen.FullName.Length + 1 );
                File.Copy( loFichero.FullName, Path.Combine( tcDestino, lcRelativo ), true );
            }
        }

        /// <summary>
        /// Finds the most recent earlier data folder and attaches each user database in it to the
        /// new instance. A missing data path, a missing previous folder or a folder with no .mdf
        /// file is only logged, and the method still returns true. Failures while copying,
        /// attaching or changing the owner return false.
        /// </summary>
        private bool RestaurarBasesDatos()
        {
            string lcRutaDatos = DB._SQLRutaData();
            if( string.IsNullOrWhiteSpace( lcRutaDatos ) )
            {
                Functions._SaveLog( Params._LogFile, "No se ha podido obtener la ruta de datos de la nueva instancia de SQL Server.", false, true );
                return true;
            }

            DirectoryInfo loCarpetaDatosAnterior = this.ObtenerRutaDatosAnterior( Params._AzureRutaSqlPath, lcRutaDatos );
            if( loCarpetaDatosAnterior == null )
            {
                Functions._SaveLog( Params._LogFile, "No se ha encontrado una carpeta anterior con bases de datos en " + Params._AzureRutaSqlPath + ".", false, true );
                return true;
            }

            List<FileInfo> loFicheros = this.ObtenerFicherosBasesDatos( loCarpetaDatosAnterior.FullName );

            // Each .mdf file stands for one database. Its name without extension is the database
            // name.
            List<FileInfo> loFicherosMdf = loFicheros.Where( loFichero => string.Equals( loFichero.Extension, ".mdf", StringComparison.OrdinalIgnoreCase ) ).ToList();
            if( loFicherosMdf.Count == 0 )
            {
                Functions._SaveLog( Params._LogFile, "No existen bases de datos de usuario en " + loCarpetaDatosAnterior.FullName + ".", false, true );
                return true;
            }

            foreach( FileInfo loFicheroMdf in loFicherosMdf )
            {
                string lcNombreBd = Path.GetFileNameWithoutExtension( loFicheroMdf.Name );
                // Picks the files that belong to this database: those named exactly like it, or
                // starting with its name followed by "_". For example, "COMU0001.mdf",
                // "COMU0001_LOG.ldf" and "COMU0001_2.ndf" all belong to COMU0001.
                List<FileInfo> loFicherosBd = loFicheros.Where( loFichero => this.EsFicheroDeBaseDatos( loFichero, lcNombreBd ) ).ToList();

                // The database is skipped unless one of its files is named <name>_LOG, with any
                // extension.
                if( !loFicherosBd.Any( loFichero => string.Equals( Path.GetFileNameWithoutExtension( loFichero.Name ), lcNombreBd + "_LOG", StringComparison.OrdinalIgnoreCase ) ) )
                {
                    Functions._SaveLog( Params._LogFile, "No se ha encontrado el fichero de log para la base de datos " + loFicheroMdf.Name + ".", false, true );
                    continue;
                }

                // A database that is already attached is not attached again, but it is still
                // registered as a common database if its name qualifies.
                if( DB._SQLDatabaseExist( lcNombreBd ) )
                {
                    this.RegistrarComunesReprovisioning( lcNombreBd );
                    Functions._SaveLog( Params._LogFile, "La base de datos " + lcNombreBd + " ya existe en la nueva instancia.", false, true );
                    continue;
                }

                string lcMdfDestino = Path.Combine( lcRutaDatos, loFicheroMdf.Name );
                // Skips the database if a data file with the same name is already in the new data
                // folder, so that file is not overwritten.
                if( File.Exists( lcMdfDestino ) )
                {
                    Functions._SaveLog( Params._LogFile, "El fichero de datos " + lcMdfDestino + " ya existe en la nueva instancia.", false, true );
                    continue;
                }

                if( !this.CopiarFicherosBaseDatos( loFicherosBd, lcRutaDatos ) )
                {
                    return false;
                }

                // Doubles any closing bracket so the name stays valid inside the bracketed
                // identifier.
                string lcNombreBdSql = lcNombreBd.Replace( "]", "]]" );
                // Builds one "(FILENAME = ...)" entry per file, using its path in the new data
                // folder. For example: "(FILENAME = 'D:\Data\X.mdf'), (FILENAME =
                // 'D:\Data\X_LOG.ldf')".
                string lcFicherosCreacion = string.Join( ", ", loFicherosBd.Select( loFichero => "(FILENAME = " + DB.SQLString( Path.Combine( lcRutaDatos, loFichero.Name ) ) + ")" ) );

                if( !DB.SQLExec( "CREATE DATABASE [" + lcNombreBdSql + "] ON " + lcFicherosCreacion + " FOR ATTACH" ) )
                {
                    this.NotificarError( "No se ha podido crear la base de datos " + lcNombreBd + " (" + DB.Error_Message + ")" );
                    return false;
                }

                // After the attach, ownership goes to Sage50, the same login the normal flow
                // connects with.
                if( !DB._SQLChangeOwnerBd( lcNombreBdSql, "Sage50" ) )
                {
                    this.NotificarError( "No se ha podido cambiar el owner de la base de datos " + lcNombreBd + " (" + DB.Error_Message + ")" );
                    return false;
                }

                this.RegistrarComunesReprovisioning( lcNombreBd );
            }

            return true;
        }

        /// <summary>
        /// Only names longer than five characters that start with "COMU", in any case, count as
        /// common databases. Each name is added to the list once, compared without regard to case.
        /// The first one registered becomes _BdComunes, unless a value is already set.
        /// </summary>
        private void RegistrarComunesReprovisioning( string tcNombreBd )
        {
            if( tcNombreBd.Length <= 5 || !tcNombreBd.StartsWith( "COMU", StringComparison.OrdinalIgnoreCase ) )
            {
                return;
            }

            Functions._SaveLog( Params._LogFile, "Comunes encontrado " + tcNombreBd + ".", false, true );

            if( !Params._Instalar._ListComunes.Contains( tcNombreBd, StringComparer.OrdinalIgnoreCase ) )
            {
                Params._Instalar._ListComunes.Add( tcNombreBd );
            }

            if( string.IsNullOrWhiteSpace( Params._Instalar._BdComunes ) )
            {
                Params._Instalar._BdComunes = tcNombreBd;
            }
        }

        /// <summary>
        /// Looks for the data folder of an earlier instance under tcRutaDatos. It returns null when
        /// the path is empty or missing, when nothing qualifies, or when an exception occurs.
        /// Exceptions are only logged.
        /// </summary>
        private DirectoryInfo ObtenerRutaDatosAnterior( string tcRutaDatos, string tcRutaActual )
        {
            if( string.IsNullOrWhiteSpace( tcRutaDatos ) || !Directory.Exists( tcRutaDatos ) )
            {
                return null;
            }

            try
            {
                DirectoryInfo loRutaDatos = new DirectoryInfo( tcRutaDatos );

                // Se priorizan las carpetas de instancia SQL Server distintas de la actual que contengan bases de datos.
                DirectoryInfo[] loCarpetasSql = loRutaDatos.GetDirectories()
                    .Where( this.EsCarpetaInstanciaSqlServer )
                    .Where( loCarpeta => !this.EsLaRutaActual( loCarpeta.FullName, tcRutaActual ) )
                    .Where( loCarpeta => this.ObtenerFicherosBasesDatos( loCarpeta.FullName ).Any( loFichero => string.Equals( loFichero.Extension, ".mdf", StringComparison.OrdinalIgnoreCase ) ) )
                    .OrderByDescending( loCarpeta => loCarpeta.LastWriteTimeUtc )
                    .ThenByDescending( loCarpeta => loCarpeta.Name, StringComparer.OrdinalIgnoreCase )
                    .ToArray();

                if( loCarpetasSql.Length > 0 )
                {
                    Functions._SaveLog( Params._LogFile, "Carpeta anterior seleccionada para el reprovisionamiento: " + loCarpetasSql[ 0 ].FullName + ".", false, true );
                    return loCarpetasSql[ 0 ];
                }

                // If no instance subfolder qualifies, the root itself is used when it holds user
                // .mdf files. This is skipped when the current data path lies under the root.
                if( !this.EsLaRutaActual( loRutaDatos.FullName, tcRutaActual ) && this.ObtenerFicherosBasesDatos( loRutaDatos.FullName ).Any( loFichero => string.Equals( loFichero.Extension, ".mdf", StringComparison.OrdinalIgnoreCase ) ) )
                {
                    // Bases de datos situadas directamente en la ruta indicada.
                    return loRutaDatos;
                }
            }
            catch( Exception loEx )
            {
                Functions._SaveLog( Params._LogFile, "No se han podido buscar las bases de datos anteriores: " + loEx.Message, false, true );
            }

            return null;
        }

        private bool EsCarpetaInstanciaSqlServer( DirectoryInfo toCarpeta )
        {
            return toCarpeta != null && toCarpeta.Name.StartsWith( "MSSQL", StringComparison.OrdinalIgnoreCase );
        }

        /// <summary>
        /// Lists every .mdf, .ndf and .ldf file at any depth, leaving out SQL Server system
        /// database files. If reading fails, the error is logged and an empty list is returned,
        /// which callers treat as no databases.
        /// </summary>
        private List<FileInfo> ObtenerFicherosBasesDatos( string tcRuta )
        {
            try
            {
                DirectoryInfo loCarpeta = new DirectoryInfo( tcRuta );
                return loCarpeta.GetFiles( "*.*", SearchOption.AllDirectories )
                    .Where( loFichero => string.Equals( loFichero.Extension, ".mdf", StringComparison.OrdinalIgnoreCase ) || string.Equals( loFichero.Extension, ".ndf", StringComparison.OrdinalIgnoreCase ) || string.Equals( loFichero.Extension, ".ldf", StringComparison.OrdinalIgnoreCase ) )
                    .Where( loFichero => !this.EsFicheroBaseDatosSistema( loFichero.Name ) )
                    .ToList();
            }
            catch( Exception loEx )
            {
                Functions._SaveLog( Params._LogFile, "No se han podido leer los ficheros de bases de datos de " + tcRuta + ": " + loEx.Message, false, true );
                return new List<FileInfo>();
            }
        }

        /// <summary>
        /// Treats two paths as the same location when, after full-path normalization and trimming
        /// of trailing separators, they are equal or one contains the other. For example, C:\Data
        /// and C:\Data\MSSQL16\DATA count as the same location. The comparison ignores case.
        /// </summary>
        private bool EsLaRutaActual( string tcRuta, string tcRutaActual )
        {
            string lcRutaNormalizada = Path.GetFullPath( tcRuta ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar );
            string lcRutaActualNormalizada = Path.GetFullPath( tcRutaActual ).TrimEnd( Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar );

            return string.Equals( lcRutaNormalizada, lcRutaActualNormalizada, StringComparison.OrdinalIgnoreCase )
                || lcRutaActualNormalizada.StartsWith( lcRutaNormalizada + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase )
                || lcRutaNormalizada.StartsWith( lcRutaActualNormalizada + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase );
        }

        /// <summary>
        /// Matches the file names of the master, model, msdb, tempdb and resource databases, plus
        /// numbered forms such as temp2 or model3.
        /// </summary>
        private bool EsFicheroBaseDatosSistema( string tcNombreFichero )
        {
            string lcNombre = Path.GetFileNameWithoutExtension( tcNombreFichero );
            return string.Equals( lcNombre, "master", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "mastlog", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "model", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "modellog", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "MSDBData", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "MSDBLog", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "tempdb", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "tempdev", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "templog", StringComparison.OrdinalIgnoreCase )
                || string.Equals( lcNombre, "mssqlsystemresource", StringComparison.OrdinalIgnoreCase )
                || this.EsFicheroBaseDatosSistemaNumerado( lcNombre, "temp" )
                || this.EsFicheroBaseDatosSistemaNumerado( lcNombre, "model" );
        }

        /// <summary>
        /// True only when the name starts with the prefix and the rest is a whole number. For
        /// example, "temp5" matches, while "temp" alone and "tempx" do not.
        /// </summary>
        private bool EsFicheroBaseDatosSistemaNumerado( string tcNombre, string tcPrefijo )
        {
            int lnNumero;
            return tcNombre.StartsWith( tcPrefijo, StringComparison.OrdinalIgnoreCase ) && tcNombre.Length > tcPrefijo.Length && int.TryParse( tcNombre.Substring( tcPrefijo.Length ), out lnNumero );
        }

        private bool EsFicheroDeBaseDatos( FileInfo toFichero, string tcNombreBd )
        {
            string lcNombreFichero = Path.GetFileNameWithoutExtension( toFichero.Name );
            return string.Equals( lcNombreFichero, tcNombreBd, StringComparison.OrdinalIgnoreCase ) || lcNombreFichero.StartsWith( tcNombreBd + "_", StringComparison.OrdinalIgnoreCase );
        }

        /// <summary>
        /// Copies the files into the destination, overwriting any file there and creating the
        /// folder if needed. The first exception stops the copy, is reported, and makes the method
        /// return false. Files already copied stay where they are.
        /// </summary>
        private bool CopiarFicherosBaseDatos( List<FileInfo> toFicheros, string tcRutaDestino )
        {
            try
            {
                Directory.CreateDirectory( tcRutaDestino );

                foreach( FileInfo loFichero in toFicheros )
                {
                    string lcDestino = Path.Combine( tcRutaDestino, loFichero.Name );
                    File.Copy( loFichero.FullName, lcDestino, true );
                    Functions._SaveLog( Params._LogFile, "Copiado fichero de base de datos " + loFichero.FullName + " a " + lcDestino + ".", false, true );
                }
            }
            catch( Exception loEx )
            {
                this.NotificarError( "No se han podido copiar los ficheros de bases de datos a " + tcRutaDestino + " (" + loEx.Message + ")" );
                return false;
            }

            return true;
        }
        #endregion
    }
}
