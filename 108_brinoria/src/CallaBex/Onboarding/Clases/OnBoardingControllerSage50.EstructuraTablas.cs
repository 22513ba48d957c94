using brinoria.db;

namespace CallaBex.Onboarding.Clases
{
    public partial class OnBoardingControllerSage50: OnBoardingController
    {
        #region Cerrado

        #region Tablas
        // Tablas propias del OnBoarding
        // Base de datos donde viven las tablas propias del OnBoarding (written from its callers: the
        // ALTER TABLE statements below name it as [ZALLAVIASYS]).
        private const string _TablaBBDD = "ZALLAVIASYS";
        // Nombres de las tablas propias del OnBoarding, tal como las crean los CREATE de abajo.
        private const string TABLA_ONBORDNOD = "ONBORDNOD";
        private const string TABLA_ONBORDETI = "ONBORDETI";
        private const string TABLA_ONBORDVAR = "ONBORDVAR";
        private const string TABLA_ONBORDNOT = "ONBORDNOT";

        /// <summary>
        /// Brings ONBORDNOD to the expected layout and returns false when a statement fails. The
        /// DOMINIO probe decides the path: a table without it is dropped and rebuilt, one with it
        /// only gets DOCUMENTO re-declared, and a missing one is created with a composite primary
        /// key on DOMINIO and ID plus 19 named defaults.
        /// </summary>
        private bool TablaOnbordnod()
        {
            string sSql = string.Empty;
            // Starts true so the existing-table path can fold its single statement in with &&; the
            // create path overwrites it with the result of the CREATE.
            bool valido = true;

            // Crear Tabla ONBORDNOD: Definición de nodos
            bool existTable = DB._SQLExisteTablaBBDD(_TablaBBDD, "ONBORDNOD");
            // A table present without DOMINIO is not migrated: it is dropped, and the create
            // branch below rebuilds it empty, so any rows it held are lost.
            if ((existTable) && (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDNOD", "DOMINIO")))
            {
                // SQLDatabase receives the database name and the bracketed table name, and its
                // result is appended to DROP TABLE; this statement is sent before any SQLBegin
                // call, and a false result returns false at once.
                sSql = "DROP TABLE " + DB.SQLDatabase(_TablaBBDD, "[ONBORDNOD]");
                if (!DB.SQLExec(sSql)) { return (false); }
                // Existence is probed again rather than set to false, so the branch below is
                // chosen from what the database reports after the drop.
                existTable = DB._SQLExisteTablaBBDD(_TablaBBDD, "ONBORDNOD");
            }
            if (existTable)
            {
                DB.SQLBegin();
                // Runs on every call once the table exists, re-declaring DOCUMENTO as char(250)
                // NOT NULL with the same collation as the CREATE below, so an existing table's
                // column matches that definition whatever width it had before.
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ALTER COLUMN DOCUMENTO [char](250) COLLATE Modern_Spanish_CS_AI NOT NULL";
                valido = valido && DB.SQLExec(sSql);
                // Only this one statement sits between SQLBegin and the commit or rollback; the
                // schema cache is not touched on this path.
                if (valido)
                {
                    DB.SQLCommit();
                }
                else
                {
                    DB.SQLRollback();
                }
            }
            else
            {
                DB.SQLBegin();
                // The clustered key (DOMINIO, ID) lets the same ID appear once per DOMINIO value;
                // with IGNORE_DUP_KEY OFF an insert of an existing pair raises an error instead of
                // being skipped. Both the table and its key index are placed on the zallaviad
                // filegroup.
                sSql = " CREATE TABLE [ZALLAVIASYS].[dbo].[onbordnod](" +
                    "  [DOMINIO] [int] NOT NULL," +
                    "  [ID] [int] NOT NULL," +
                    "  [VERSION] [int] NOT NULL," +
                    "  [ORDEN] [int] NOT NULL," +
                    "  [DESCRIP] [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [ICONO] [text] NOT NULL," +
                    "  [VISIBLE] [bit] NOT NULL," +
                    "  [CADUCIDAD] [int] NOT NULL," +
                    "  [IDACCION] [int] NOT NULL," +
                    "  [DOCUMENTO] [char](250) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [IDCAT] [int] NOT NULL," +
                    "  [IDKEY] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [IDNODO] [int] NOT NULL," +
                    "  [MAXNODOS] [int] NOT NULL," +
                    "  [GUID_ID][char](50) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [CREATED] [datetime] NOT NULL," +
                    "  [MODIFIED] [datetime] NOT NULL," +
                    "  [COLOR] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [COMPILACIO] [char](20) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  CONSTRAINT [pk__zallaviasys__onbordnod__id] PRIMARY KEY CLUSTERED " +
                    "  (" +
                    "  [DOMINIO] ASC, [ID] ASC" +
                    "  ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviad] " +
                    " ) ON [zallaviad] ";
                // Plain assignment, not &&: the CREATE result seeds the chain. If it fails, every
                // ALTER below is skipped by short-circuit evaluation, since each runs only while
                // valido is still true.
                valido = DB.SQLExec(sSql);
                // Each default constraint has an explicit name following the
                // df__zallaviasys__<table>__<column> pattern. That keeps the name stable, so later
                // scripts can refer to it or drop it by name.
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__dominio]  DEFAULT ((0)) FOR [DOMINIO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__id]  DEFAULT ((0)) FOR [ID]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__version]  DEFAULT ((0))  FOR [VERSION]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__orden]  DEFAULT ((0))  FOR [ORDEN]";
                valido = valido && DB.SQLExec(sSql);
                // Example of the chain: if this DESCRIP default fails, valido becomes false here,
                // the fourteen ALTER statements after it are never sent, and the block at the end
                // calls SQLRollback.
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__descrip]  DEFAULT ('') FOR [DESCRIP]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__icono]  DEFAULT ('') FOR [ICONO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__visible]  DEFAULT ((0)) FOR [VISIBLE]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__caducidad]  DEFAULT ((0)) FOR [CADUCIDAD]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__idaccion]  DEFAULT ((0)) FOR [IDACCION]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__documento]  DEFAULT ('') FOR [DOCUMENTO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__idcat]  DEFAULT ((0)) FOR [IDCAT]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__idkey]  DEFAULT ('') FOR [IDKEY]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__idnodo]  DEFAULT ((0)) FOR [IDNODO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__maxnodos]  DEFAULT ((0)) FOR [MAXNODOS]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__color]  DEFAULT ('') FOR [COLOR]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__compilacio]  DEFAULT ('') FOR [COMPILACIO]";
                valido = valido && DB.SQLExec(sSql);
                // GUID_ID is a char(50) column; the uniqueidentifier from newid() is converted to
                // its 36-character text form when stored, which fits within the 50 characters.
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__guid_id]  DEFAULT (newid()) FOR [GUID_ID]";
                valido = valido && DB.SQLExec(sSql);
                // MODIFIED and CREATED both default to getdate(), so a row inserted without either
                // value gets the insert time in both.
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__modified] DEFAULT (getdate()) FOR [MODIFIED]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnod] ADD  CONSTRAINT [df__zallaviasys__onbordnod__created] DEFAULT (getdate()) FOR [CREATED]";
                valido = valido && DB.SQLExec(sSql);
                // The commit path is taken only when the CREATE and every ALTER returned true; any
                // false leads to SQLRollback and the method returns false.
                if (valido)
                {
                    DB.SQLCommit();
                    // The key is the database name concatenated with the table constant, so
                    // "ZALLAVIASYS" + "ONBORDNOD" gives "ZALLAVIASYSONBORDNOD"; the entry is
                    // removed, guarded by ContainsKey, before the table is registered.
                    if (DB._dicCacheSchema.ContainsKey(_TablaBBDD + TABLA_ONBORDNOD)) { DB._dicCacheSchema.Remove(_TablaBBDD + TABLA_ONBORDNOD); }
                    // Registration follows the commit, so the schema information learns of the
                    // table only once its creation has been committed.
                    DB._DBsInformationSchema(_TablaBBDD)._AgregarTabla(TABLA_ONBORDNOD);
                }
                else
                {
                    // On this path the cache and schema registration are left as they were, and
                    // false is returned.
                    DB.SQLRollback();
                }
            }

            // True when either branch completed; false from the DOCUMENTO change or any statement
            // of the create chain.
            return (valido);
        }
        /// <summary>
        /// Brings ONBORDETI to the expected layout. An existing table that already has DOMINIO is
        /// passed to ComprobacionesTablaOnbordeti, and on that path the value returned here stays
        /// true.
        /// </summary>
        private bool TablaOnbordeti()
        {
            string sSql = string.Empty;
            bool valido = true;

            // Crear Tabla ONBORDETI: Etiquetas asociadas a nodos
            bool existTable = DB._SQLExisteTablaBBDD(_TablaBBDD, "ONBORDETI");
            // Same DOMINIO test as for nodes: a table without it is dropped and recreated empty,
            // and a failed drop returns false straight away.
            if ((existTable) && (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDETI", "DOMINIO")))
            {
                sSql = "DROP TABLE " + DB.SQLDatabase(_TablaBBDD, "[ONBORDETI]");
                if (!DB.SQLExec(sSql)) { return (false); }
                existTable = DB._SQLExisteTablaBBDD(_TablaBBDD, "ONBORDETI");
            }
            if (!existTable)
            {
                DB.SQLBegin();
                // Six columns and no PRIMARY KEY clause, and the ALTER statements below add only
                // defaults, so no key constraint is declared for this table; it is placed on the
                // zallaviad filegroup.
                sSql = " CREATE TABLE [ZALLAVIASYS].[dbo].[onbordeti](" +
                    "  [DOMINIO] [int] NOT NULL," +
                    "  [DESCRIP] [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [IDNODO] [int] NOT NULL," +
                    "  [GUID_ID][char](50) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [CREATED] [datetime] NOT NULL," +
                    "  [MODIFIED] [datetime] NOT NULL" +
                    "  ) ON [zallaviad] ";
                valido = DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordeti] ADD  CONSTRAINT [df__zallaviasys__onbordeti__dominio]  DEFAULT ('') FOR [DOMINIO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordeti] ADD  CONSTRAINT [df__zallaviasys__onbordeti__descrip]  DEFAULT ('') FOR [DESCRIP]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordeti] ADD  CONSTRAINT [df__zallaviasys__onbordeti__idnodo]  DEFAULT ((0)) FOR [IDNODO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordeti] ADD  CONSTRAINT [df__zallaviasys__onbordeti__guid_id]  DEFAULT (newid()) FOR [GUID_ID]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordeti] ADD  CONSTRAINT [df__zallaviasys__onbordeti__modified] DEFAULT (getdate()) FOR [MODIFIED]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordeti] ADD  CONSTRAINT [df__zallaviasys__onbordeti__created] DEFAULT (getdate()) FOR [CREATED]";
                valido = valido && DB.SQLExec(sSql);
                // Same commit, cache-eviction and registration sequence as for nodes, keyed here
                // on "ZALLAVIASYS" + "ONBORDETI".
                if (valido)
                {
                    DB.SQLCommit();
                    if (DB._dicCacheSchema.ContainsKey(_TablaBBDD + TABLA_ONBORDETI)) { DB._dicCacheSchema.Remove(_TablaBBDD + TABLA_ONBORDETI); }
                    DB._DBsInformationSchema(_TablaBBDD)._AgregarTabla(TABLA_ONBORDETI);
                }
                else
                {
                    DB.SQLRollback();
                }
            }
            else
            {
                // Reached only for a table that passed the DOMINIO test; valido is still true
                // here, so this path returns true.
                ComprobacionesTablaOnbordeti();
            }

            return (valido);
        }

        /// <summary>
        /// Brings ONBORDVAR, which holds a text VALOR per DOMINIO and VARIABLE name, to the
        /// expected layout. It has no existing-table branch: once the table exists with DOMINIO,
        /// the method changes nothing and returns true.
        /// </summary>
        private bool TablaOnbordvar()
        {
            string sSql = string.Empty;
            bool valido = true;

            // Crear Tabla ONBORDVAR: Variables para el gestor de onboarding
            bool existTable = DB._SQLExisteTablaBBDD(_TablaBBDD, "ONBORDVAR");
            if ((existTable) && (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDVAR", "DOMINIO")))
            {
                sSql = "DROP TABLE " + DB.SQLDatabase(_TablaBBDD, "[ONBORDVAR]");
                if (!DB.SQLExec(sSql)) { return (false); }
                existTable = DB._SQLExisteTablaBBDD(_TablaBBDD, "ONBORDVAR");
            }
            if (!existTable)
            {
                DB.SQLBegin();
                // The clustered key (DOMINIO, VARIABLE) allows each VARIABLE name once per
                // DOMINIO. VARIABLE is char(30), so longer names do not fit, while VALOR uses the
                // text type with no such width.
                sSql = " CREATE TABLE [ZALLAVIASYS].[dbo].[onbordvar](" +
                    "  [DOMINIO] [int] NOT NULL," +
                    "  [VARIABLE] [char](30) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [VALOR] [text] NOT NULL," +
                    "  [GUID_ID][char](50) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [CREATED] [datetime] NOT NULL," +
                    "  [MODIFIED] [datetime] NOT NULL," +
                    "  CONSTRAINT [pk__zallaviasys__onbordvar__variable] PRIMARY KEY CLUSTERED " +
                    "  (" +
                    "  [DOMINIO] ASC, [VARIABLE] ASC" +
                    "  ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviad] " +
                    " ) ON [zallaviad] ";
                valido = DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordvar] ADD  CONSTRAINT [df__zallaviasys__onbordvar__dominio]  DEFAULT ('') FOR [DOMINIO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordvar] ADD  CONSTRAINT [df__zallaviasys__onbordvar__variable]  DEFAULT ('') FOR [VARIABLE]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordvar] ADD  CONSTRAINT [df__zallaviasys__onbordvar__valor]  DEFAULT ('') FOR [VALOR]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordvar] ADD  CONSTRAINT [df__zallaviasys__onbordvar__guid_id]  DEFAULT (newid()) FOR [GUID_ID]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordvar] ADD  CONSTRAINT [df__zallaviasys__onbordvar__modified] DEFAULT (getdate()) FOR [MODIFIED]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordvar] ADD  CONSTRAINT [df__zallaviasys__onbordvar__created] DEFAULT (getdate()) FOR [CREATED]";
                valido = valido && DB.SQLExec(sSql);
                // Commit, removal of the "ZALLAVIASYSONBORDVAR" cache entry and registration
                // follow the same sequence as for the other tables.
                if (valido)
                {
                    DB.SQLCommit();
                    if (DB._dicCacheSchema.ContainsKey(_TablaBBDD + TABLA_ONBORDVAR)) { DB._dicCacheSchema.Remove(_TablaBBDD + TABLA_ONBORDVAR); }
                    DB._DBsInformationSchema(_TablaBBDD)._AgregarTabla(TABLA_ONBORDVAR);
                }
                else
                {
                    DB.SQLRollback();
                }
            }

            // True when the table already existed with DOMINIO, otherwise the outcome of the
            // create chain.
            return (valido);
        }

        /// <summary>
        /// Brings ONBORDNOT to the expected layout. After the DOMINIO test it either adds whichever
        /// of ALTO, ANCHO, VERSION, FORMACION, TEMATICA and POPUP are missing, or creates the whole
        /// table, which already includes those six columns.
        /// </summary>
        private bool TablaOnbordnot()
        {
            string sSql = string.Empty;
            bool valido = true;

            // Crear Tabla ONBORDNOT: Notificaciones
            bool existTable = DB._SQLExisteTablaBBDD(_TablaBBDD, "ONBORDNOT");
            // Same drop-and-recreate rule as the other tables for a table that lacks DOMINIO.
            if ((existTable) && (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDNOT", "DOMINIO")))
            {
                sSql = "DROP TABLE " + DB.SQLDatabase(_TablaBBDD, "[ONBORDNOT]");
                if (!DB.SQLExec(sSql)) { return (false); }
                existTable = DB._SQLExisteTablaBBDD(_TablaBBDD, "ONBORDNOT");
            }

            // Each probe adds only an absent column, so once all six exist these checks send
            // nothing. The additions are not grouped under SQLBegin here: the first failure
            // returns false at once and the probes after it are not run.
            if (existTable)
            {
                if (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDNOT", "ALTO"))
                {
                    // NOT NULL with an inline named DEFAULT lets the column be added to a table
                    // that already holds rows, since SQL Server fills existing rows with the
                    // default, 0 here.
                    sSql = " ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] " +
                        "  ADD [ALTO] int NOT NULL CONSTRAINT [df__zallaviasys__onbordnot__alto] DEFAULT ((0))";
                    if (!DB.SQLExec(sSql)) { return (false); }
                }
                if (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDNOT", "ANCHO"))
                {
                    sSql = " ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] " +
                        "  ADD [ANCHO] int NOT NULL CONSTRAINT [df__zallaviasys__onbordnot__ancho] DEFAULT ((0))";
                    if (!DB.SQLExec(sSql)) { return (false); }
                }
                if (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDNOT", "VERSION"))
                {
                    // Text columns are added with the same collation, width and default '' as in
                    // the CREATE below, so an upgraded table and a freshly created one match.
                    sSql = " ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] " +
                        "  ADD VERSION CHAR(20) COLLATE Modern_Spanish_CS_AI NOT NULL CONSTRAINT [df__zallaviasys__onbordnot__version]  DEFAULT ('')";
                    if (!DB.SQLExec(sSql)) { return (false); }
                }
                if (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDNOT", "FORMACION"))
                {
                    // Bit flags are added with default 0, so existing rows read as false.
                    sSql = " ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] " +
                        "  ADD [FORMACION] bit NOT NULL CONSTRAINT [df__zallaviasys__onbordnot__formacion] DEFAULT ((0))";
                    if (!DB.SQLExec(sSql)) { return (false); }
                }
                if (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDNOT", "TEMATICA"))
                {
                    sSql = " ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] " +
                        "  ADD TEMATICA CHAR(50) COLLATE Modern_Spanish_CS_AI NOT NULL CONSTRAINT [df__zallaviasys__onbordnot__tematica]  DEFAULT ('')";
                    if (!DB.SQLExec(sSql)) { return (false); }
                }
                if (!DB.SQLExisteCampo(_TablaBBDD, "ONBORDNOT", "POPUP"))
                {
                    sSql = " ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] " +
                        "  ADD POPUP bit NOT NULL CONSTRAINT [df__zallaviasys__onbordnot__popup] DEFAULT ((0))";
                    if (!DB.SQLExec(sSql)) { return (false); }
                }
            }

            // Entered only when the table was missing or has just been dropped for lacking
            // DOMINIO; a table that went through the column additions above skips this.
            if (!existTable)
            {
                DB.SQLBegin();
                // The clustered key (DOMINIO, ID) allows each ID once per DOMINIO. FECHA_MIN and
                // FECHA_MAX are the only columns declared NULL across the four tables built here.
                sSql = " CREATE TABLE [ZALLAVIASYS].[dbo].[onbordnot](" +
                    "  [DOMINIO] [int] NOT NULL," +
                    "  [ID] [int] NOT NULL," +
                    "  [TITULO] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [DESCRIP] [text] NOT NULL," +
                    "  [ICONO] [text] NOT NULL," +
                    "  [IMAGEN] [text] NOT NULL," +
                    "  [URL] [char](254) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [IDGUIA] [int] NOT NULL," +
                    "  [VISIBLE] [bit] NOT NULL," +
                    "  [FECHA_MIN] [datetime] NULL," +
                    "  [FECHA_MAX] [datetime] NULL," +
                    "  [IDCAT] [int] NOT NULL," +
                    "  [NOTIDPARENT] [int] NOT NULL," +
                    "  [NOTDIASVAL] [int] NOT NULL," +
                    "  [NOTDIASANT] [int] NOT NULL," +
                    "  [IDKEY] [char](20) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [DIASNUEVA] [int] NOT NULL," +
                    "  [ALTO] [int] NOT NULL," +
                    "  [ANCHO] [int] NOT NULL," +
                    "  [GUID_ID][char](50) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [VERSION] [char](20) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [FORMACION] [bit] NOT NULL," +
                    "  [TEMATICA] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL," +
                    "  [POPUP] [bit] NOT NULL," +
                    "  [CREATED] [datetime] NOT NULL," +
                    "  [MODIFIED] [datetime] NOT NULL," +
                    "  CONSTRAINT [pk__zallaviasys__onbordnot__id] PRIMARY KEY CLUSTERED " +
                    "  (" +
                    "  [DOMINIO] ASC, [ID] ASC" +
                    "  ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviad] " +
                    " ) ON [zallaviad] ";
                valido = DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__dominio]  DEFAULT ((0)) FOR [DOMINIO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__id]  DEFAULT ((0)) FOR [ID]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__titulo]  DEFAULT ('') FOR [TITULO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__descrip]  DEFAULT ('') FOR [DESCRIP]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__icono]  DEFAULT ('') FOR [ICONO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__imagen]  DEFAULT ('') FOR [IMAGEN]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__url]  DEFAULT ('') FOR [URL]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__idguia]  DEFAULT ((0)) FOR [IDGUIA]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__visible]  DEFAULT ((0)) FOR [VISIBLE]";
                valido = valido && DB.SQLExec(sSql);
                // Because FECHA_MIN and FECHA_MAX accept NULL, these getdate() defaults apply only
                // when an insert omits the column; an explicit NULL is still stored as NULL.
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__fecha_min] DEFAULT (getdate()) FOR [FECHA_MIN]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__fecha_max] DEFAULT (getdate()) FOR [FECHA_MAX]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__idcat]  DEFAULT ((0)) FOR [IDCAT]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__notidparent]  DEFAULT ((0)) FOR [NOTIDPARENT]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__notdiasval]  DEFAULT ((0)) FOR [NOTDIASVAL]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__notdiasant]  DEFAULT ((0)) FOR [NOTDIASANT]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__idkey]  DEFAULT ('') FOR [IDKEY]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__diasnueva]  DEFAULT ((0)) FOR [DIASNUEVA]";
                valido = valido && DB.SQLExec(sSql);
                // The ALTO, ANCHO, VERSION, FORMACION, POPUP and TEMATICA defaults use the same
                // constraint names the upgrade path gives them inline, so either route leaves
                // identically named constraints.
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__alto]  DEFAULT ((0)) FOR [ALTO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__ancho]  DEFAULT ((0)) FOR [ANCHO]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__guid_id]  DEFAULT (newid()) FOR [GUID_ID]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__version]  DEFAULT ('') FOR [VERSION]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__formacion] DEFAULT ((0)) FOR [FORMACION]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__popup] DEFAULT ((0)) FOR [POPUP]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__tematica] DEFAULT ('') FOR [TEMATICA]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__modified] DEFAULT (getdate()) FOR [MODIFIED]";
                valido = valido && DB.SQLExec(sSql);
                sSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordnot] ADD  CONSTRAINT [df__zallaviasys__onbordnot__created] DEFAULT (getdate()) FOR [CREATED]";
                valido = valido && DB.SQLExec(sSql);
                // Same commit, cache eviction of "ZALLAVIASYSONBORDNOT" and registration as the
                // other tables; a false anywhere in the chain leads to SQLRollback instead.
                if (valido)
                {
                    DB.SQLCommit();
                    if (DB._dicCacheSchema.ContainsKey(_TablaBBDD + TABLA_ONBORDNOT)) { DB._dicCacheSchema.Remove(_TablaBBDD + TABLA_ONBORDNOT); }
                    DB._DBsInformationSchema(_TablaBBDD)._AgregarTabla(TABLA_ONBORDNOT);
                }
                else
                {
                    DB.SQLRollback();
                }

            }

            // True when the table already existed and every missing column was added, otherwise
            // the outcome of the create chain.
            return (valido);
        }

        #endregion

    }
    #endregion
}
