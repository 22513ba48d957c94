/*
 * Makes sure the onboarding tables in the ZALLAVIASYS database exist in the expected shape, builds
 * the SQL text used to read onboarding nodes, and passes incoming onboarding data to the
 * insert-or-update methods before reporting its newest change time. Each table check creates a
 * missing table and its column defaults inside one transaction. It commits only when every
 * statement succeeded, then removes the table's cached schema entry and registers the table with
 * DB's schema information so later lookups see it. The ONBORDGUIA pair is checked header first,
 * then detail, and an existing copy lacking DOMINIO or VISIBLE is dropped and rebuilt. The query
 * builders only return strings built from the class's _lnDominio and _Usuario values; nothing here
 * runs them.
 */
using System;
using System.Collections.Generic;
using CallaBex.Onboarding.Interfaces;
using System.Data;
using brinoria.db;
using System.Text;
using System.Linq;


namespace CallaBex.Onboarding.Clases
{
    public partial class OnBoardingControllerSage50 : OnBoardingController
    {
        #region Private methods: Comprobacion de tablas BBDD
        /// <summary>
        /// Creates ONBORDCAN when DB reports it absent. Returns true if it already existed or was
        /// fully created, and false if any creation statement failed and the work was rolled back.
        /// An existing table is accepted as it stands, with no column check.
        /// </summary>
        private bool TablaOnbordcan()
        {
            string lcSql = string.Empty;
            // Starts true so an existing table counts as success. From the first failed statement
            // onward it stays false, and through the && short-circuit the remaining ALTER
            // statements are not sent.
            bool llResult = true;

            ///Compruebo si exite la tabla
            if (!DB._SQLExisteTablaBBDD("ZALLAVIASYS", "ONBORDCAN"))
            {
                ///Pongo transaccion en vigor
                DB.SQLBegin();
                // The clustered primary key is ID alone, so two rows can't share an ID. NOMBRE and
                // GUID_ID use a case-sensitive, accent-insensitive collation. The table and its
                // key are placed on the zallaviad filegroup, which must exist on the server or the
                // create fails.
                lcSql = " CREATE TABLE [ZALLAVIASYS].[dbo].[onbordcan]( " +
                          " [ID] [int] NOT NULL, " +
                          " [NOMBRE] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL, " +
                          " [DESCRIP] [text] NOT NULL, " +
                          " [ICONO] [text] NOT NULL, " +
                          " [OBLIGATORIO] [bit] NOT NULL, " +
                          " [VISIBLE] [bit] NOT NULL, " +
                          " [POPUP] [bit] NOT NULL, " +
                          " [GUID_ID][char](50) COLLATE Modern_Spanish_CS_AI NOT NULL, " +
                          " [CREATED] [datetime] NOT NULL, " +
                          " [MODIFIED] [datetime] NOT NULL, " +
                          " CONSTRAINT [pk__zallaviasys__onbordcan__id] PRIMARY KEY CLUSTERED " +
                          "  ( " +
                          " [ID] ASC " +
                          " ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviad] " +
                          " ) ON [zallaviad] ";

                // Column defaults are added afterwards as separately named constraints, one
                // statement each, and each result feeds llResult.
                llResult = DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__id]  DEFAULT ((0)) FOR [ID]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__nombre]  DEFAULT ('') FOR [NOMBRE]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__descrip]  DEFAULT ('') FOR [DESCRIP]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__icono]  DEFAULT ('') FOR [ICONO]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__obligatorio]  DEFAULT ((0)) FOR [OBLIGATORIO]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__visible]  DEFAULT ((0)) FOR [VISIBLE]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__popup]  DEFAULT ((0)) FOR [POPUP]";
                llResult = llResult && DB.SQLExec(lcSql);

                // GUID_ID gets a fresh identifier from newid() whenever an insert leaves it out.
                // CREATED and MODIFIED default to the server time from getdate().
                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__guid_id]  DEFAULT (newid()) FOR [GUID_ID]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__modified] DEFAULT (getdate()) FOR [MODIFIED]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordcan] ADD  CONSTRAINT [df__zallaviasys__onbordcan__created] DEFAULT (getdate()) FOR [CREATED]";
                // This is the last default. The commit, cache removal and schema registration
                // below run only when every statement succeeded. The cache key is the database
                // name followed by the table name (ZALLAVIASYSONBORDCAN) and is removed so the
                // table's structure is read again.
                llResult = llResult && DB.SQLExec(lcSql);

                ///Miro si he hecho todo bien
                if (llResult)
                {
                    ///Guarro Transaccion
                    DB.SQLCommit();

                    //Elimino la estructura indexes de esta tabla para que se vuelva a llamar
                    if (DB._dicCacheSchema.ContainsKey("ZALLAVIASYSONBORDCAN"))
                        DB._dicCacheSchema.Remove("ZALLAVIASYSONBORDCAN");

                    ///Actulizo el schema para que conozca la tabla nueva
                    DB._DBsInformationSchema("ZALLAVIASYS")._AgregarTabla("ONBORDCAN");
                }
                else
                {
                    ///Deshago Transaccion                    
                    DB.SQLRollback();
                }
            }

            return llResult;
        } ///de ONBORDCAN

        /// <summary>
        /// Header first, detail second. It returns false at the first failure, so the detail table
        /// is neither checked nor created when the header check fails.
        /// </summary>
        private bool TablaOnbordguia()
        {
            //Primero miro si existe la cabecera correctamente
            if (!TablaOnbordguia_c())
                return false;

            //ahora miro si existe el detalle correctamente
            if (!TablaOnbordguia_d())
                return false;

            return true;
        } ///de TablaOnbordguia

        /// <summary>
        /// Makes sure ONBORDGUIA_C exists with the DOMINIO and VISIBLE columns. An existing table
        /// missing either one is dropped, with its rows, and rebuilt. Returns false if the drop or
        /// any creation statement fails.
        /// </summary>
        private bool TablaOnbordguia_c()
        {
            string lcSql = string.Empty;
            bool llResult = true;
            // Holds true when the table already exists; the creation block below runs only while
            // it is false.
            bool llNecesitoCrear = DB._SQLExisteTablaBBDD("ZALLAVIASYS", "ONBORDGUIA_C");

            ///Compruebo si exite la tabla
            if (llNecesitoCrear)
            {
                // A missing column triggers the drop, which is not part of the creation
                // transaction, so rolling back a failed create does not bring the dropped table
                // back.
                if (!DB.SQLExisteCampo("ZALLAVIASYS", "ONBORDGUIA_C", "DOMINIO") || !DB.SQLExisteCampo("ZALLAVIASYS", "ONBORDGUIA_C", "VISIBLE"))
                {
                    lcSql = "DROP TABLE " + DB.SQLDatabase("ZALLAVIASYS", "[ONBORDGUIA_C]");
                    // A failed drop returns false before anything is created.
                    if (!DB.SQLExec(lcSql))
                        return false;

                    // Re-reads existence after the drop, normally false, which sends control into
                    // the creation block.
                    llNecesitoCrear = DB._SQLExisteTablaBBDD("ZALLAVIASYS", "ONBORDGUIA_C");
                }
            }

            // Creation follows the same pattern as ONBORDCAN: one transaction, defaults added one
            // by one, commit only if all succeeded, otherwise rollback.
            if (!llNecesitoCrear)
            {
                ///Pongo transaccion en vigor
                DB.SQLBegin();
                // The primary key is DOMINIO plus ID, so the same ID can be reused in different
                // domains but not twice in one.
                lcSql = " CREATE TABLE [ZALLAVIASYS].[dbo].[onbordguia_c]( " +
                          " [DOMINIO] [int] NOT NULL, " +
                          " [ID] [int] NOT NULL, " +
                          " [NOMBRE] [char](50) COLLATE Modern_Spanish_CS_AI NOT NULL, " +
                          " [VISIBLE] [bit] NOT NULL, " +
                          " [ANCHO] [int] NOT NULL, " +
                          " [ALTO] [int] NOT NULL, " +
                          " [GUID_ID][char](50) COLLATE Modern_Spanish_CS_AI NOT NULL, " +
                          " [CREATED] [datetime] NOT NULL, " +
                          " [MODIFIED] [datetime] NOT NULL, " +
                          " CONSTRAINT [pk__zallaviasys__onbordguia_c__id] PRIMARY KEY CLUSTERED " +
                          "  ( " +
                          " [DOMINIO] ASC, [ID] ASC " +
                          " ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviad] " +
                          " ) ON [zallaviad] ";

                llResult = DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__dominio]  DEFAULT ((0)) FOR [DOMINIO]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__id]  DEFAULT ((0)) FOR [ID]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__nombre]  DEFAULT ('') FOR [NOMBRE]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__visible]  DEFAULT ((0)) FOR [VISIBLE]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__ancho]  DEFAULT ((0)) FOR [ANCHO]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__alto]  DEFAULT ((0)) FOR [ALTO]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__guid_id]  DEFAULT (newid()) FOR [GUID_ID]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__modified] DEFAULT (getdate()) FOR [MODIFIED]";
                llResult = llResult && DB.SQLExec(lcSql);

                // On success the cache entry ZALLAVIASYSONBORDGUIA_C is removed and the table is
                // registered with the schema information.
                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_c] ADD  CONSTRAINT [df__zallaviasys__onbordguia_c__created] DEFAULT (getdate()) FOR [CREATED]";
                llResult = llResult && DB.SQLExec(lcSql);

                ///Miro si he hecho todo bien
                if (llResult)
                {
                    ///Guarro Transaccion
                    DB.SQLCommit();

                    //Elimino la estructura indexes de esta tabla para que se vuelva a llamar
                    if (DB._dicCacheSchema.ContainsKey("ZALLAVIASYSONBORDGUIA_C"))
                        DB._dicCacheSchema.Remove("ZALLAVIASYSONBORDGUIA_C");

                    ///Actulizo el schema para que conozca la tabla nueva
                    DB._DBsInformationSchema("ZALLAVIASYS")._AgregarTabla("ONBORDGUIA_C");
                }
                else
                {
                    ///Deshago Transaccion                    
                    DB.SQLRollback();
                }
            }

            // True when the table was already in the expected shape or was created; false on a
            // failed create, which has been rolled back.
            return llResult;
        } ///de TablaOnbordguia_c

        /// <summary>
        /// Applies the same drop-and-rebuild check as the header table, plus an in-place upgrade.
        /// An existing ONBORDGUIA_D that already has DOMINIO and VISIBLE gets DESCRIP and URL added
        /// when they are missing, keeping its rows.
        /// </summary>
        private bool TablaOnbordguia_d()
        {
            string lcSql = string.Empty;
            bool llResult = true;
            // Holds true when the table already exists; the drop below may turn it false.
            bool llNecesitoCrear = DB._SQLExisteTablaBBDD("ZALLAVIASYS", "ONBORDGUIA_D");

            ///Compruebo si exite la tabla
            if (llNecesitoCrear)
            {
                if (!DB.SQLExisteCampo("ZALLAVIASYS", "ONBORDGUIA_D", "DOMINIO") || !DB.SQLExisteCampo("ZALLAVIASYS", "ONBORDGUIA_D", "VISIBLE"))
                {
                    lcSql = "DROP TABLE " + DB.SQLDatabase("ZALLAVIASYS", "[ONBORDGUIA_D]");
                    if (!DB.SQLExec(lcSql))
                        return false;

                    llNecesitoCrear = DB._SQLExisteTablaBBDD("ZALLAVIASYS", "ONBORDGUIA_D");
                }
            }

            // Runs only for a table that survived the column check, so these ALTER statements
            // never target a table about to be created here.
            if (llNecesitoCrear)
            {
                //Si ya existe la tabla habra que actualizar los campos que no siempre estaran 
                //Actualizo campo DESCRIP si no existe
                if (!DB.SQLExisteCampo("ZALLAVIASYS", "ONBORDGUIA_D", "DESCRIP"))
                {
                    // A NOT NULL column added to a table that may already hold rows needs its
                    // default in the same statement; SQL Server fills the existing rows with the
                    // empty string.
                    lcSql = " ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d]  "
                             + " ADD DESCRIP CHAR(100) COLLATE Modern_Spanish_CS_AI NOT NULL "
                             + "CONSTRAINT [df__zallaviasys__onbordguia_d__descrip]  DEFAULT ('')";

                    // These upgrades run outside any transaction. A failure returns false at once,
                    // and a DESCRIP column added before a failed URL step stays in place.
                    if (!DB.SQLExec(lcSql))
                        return false;
                }

                //Actualizo campo URL si no existe
                if (!DB.SQLExisteCampo("ZALLAVIASYS", "ONBORDGUIA_D", "URL"))
                {
                    lcSql = " ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d]  "
                            + " ADD URL CHAR(254) COLLATE Modern_Spanish_CS_AI NOT NULL "
                            + "CONSTRAINT [df__zallaviasys__onbordguia_d__url]  DEFAULT ('')";

                    if (!DB.SQLExec(lcSql))
                        return false;
                }
            }

            // Runs only when the table is absent, either from the start or after the drop above.
            if (!llNecesitoCrear)
            {
                ///Pongo transaccion en vigor
                DB.SQLBegin();
                // New tables get DESCRIP and URL with the same sizes as the upgrade path. The key
                // is DOMINIO plus ID, so IDGUIA is not part of uniqueness and one ID can't appear
                // under two header IDs in the same domain.
                lcSql = " CREATE TABLE [ZALLAVIASYS].[dbo].[onbordguia_d]( " +
                          " [DOMINIO] [int] NOT NULL, " +
                          " [IDGUIA] [int] NOT NULL, " +
                          " [ID] [int] NOT NULL, " +
                          " [DESCRIP] [char](100) COLLATE Modern_Spanish_CS_AI NOT NULL, " +
                          " [VISIBLE] [bit] NOT NULL, " +
                          " [ORDEN] [int] NOT NULL, " +
                          " [HTML] [text] NOT NULL, " +
                          " [URL] [char](254) COLLATE Modern_Spanish_CS_AI NOT NULL, " +
                          " [GUID_ID][char](50) COLLATE Modern_Spanish_CS_AI NOT NULL, " +
                          " [CREATED] [datetime] NOT NULL, " +
                          " [MODIFIED] [datetime] NOT NULL, " +
                          " CONSTRAINT [pk__zallaviasys__onbordguia_d__id] PRIMARY KEY CLUSTERED " +
                          "  ( " +
                          " [DOMINIO] ASC, [ID] ASC " +
                          " ) WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [zallaviad] " +
                          " ) ON [zallaviad] ";

                llResult = DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__dominio]  DEFAULT ((0)) FOR [DOMINIO]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__idguia]  DEFAULT ((0)) FOR [IDGUIA]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__id]  DEFAULT ((0)) FOR [ID]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__orden]  DEFAULT ((0)) " +
                          " FOR [ORDEN]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__descrip]  DEFAULT ('') FOR [DESCRIP]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__visible]  DEFAULT ((0)) FOR [VISIBLE]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__html]  DEFAULT ('') FOR [HTML]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__url]  DEFAULT ('') FOR [URL]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__guid_id]  DEFAULT (newid()) FOR [GUID_ID]";
                llResult = llResult && DB.SQLExec(lcSql);

                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__modified] DEFAULT (getdate()) FOR [MODIFIED]";
                llResult = llResult && DB.SQLExec(lcSql);

                // After this last default, success commits, removes cache entry
                // ZALLAVIASYSONBORDGUIA_D and registers the table; any failure rolls the whole
                // creation back.
                lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[onbordguia_d] ADD  CONSTRAINT [df__zallaviasys__onbordguia_d__created] DEFAULT (getdate()) FOR [CREATED]";
                llResult = llResult && DB.SQLExec(lcSql);

                ///Miro si he hecho todo bien
                if (llResult)
                {
                    ///Guarro Transaccion
                    DB.SQLCommit();

                    //Elimino la estructura indexes de esta tabla para que se vuelva a llamar
                    if (DB._dicCacheSchema.ContainsKey("ZALLAVIASYSONBORDGUIA_D"))
                        DB._dicCacheSchema.Remove("ZALLAVIASYSONBORDGUIA_D");

                    ///Actulizo el schema para que conozca la tabla nueva
                    DB._DBsInformationSchema("ZALLAVIASYS")._AgregarTabla("ONBORDGUIA_D");
                }
                else
                {
                    ///Deshago Transaccion                    
                    DB.SQLRollback();
                }
            }

            return llResult;
        } ///de TablaOnbordguia_d

        /// <summary>
        /// Drops the key or index named pk__zallaviasys__onbordeti__id on ONBORDETI when one is
        /// found, so that table no longer holds that key. The result of the drop is not checked and
        /// nothing is returned.
        /// </summary>
        private void ComprobacionesTablaOnbordeti()
        {
            // Looks up indexes that are not heaps (type above 0) on the user table ONBORDETI with
            // exactly this name, returning whether each backs a primary key. An index or key under
            // any other name is left alone.
            string lcSql = "SELECT schema_name(t.schema_id),  i.name as nombre_indice, i.type_desc as tipo_indice, i.is_primary_key as indice_primario " +
                           "From " + " [ZALLAVIASYS]" + ".sys.indexes i INNER JOIN [ZALLAVIASYS].sys.tables t ON t.object_id= i.object_id " +
                           "WHERE i.type > 0 and t.is_ms_shipped = 0 " +
                           "and t.name = " + DB.SQLString("ONBORDETI") +
                           "and i.name=" + DB.SQLString("pk__zallaviasys__onbordeti__id");


            DataTable ldtDatatable = new DataTable();
            // Only the first matching row is read. Its is_primary_key flag decides between
            // dropping the constraint, which removes its index too, and a plain DROP INDEX,
            // because SQL Server refuses DROP INDEX on an index that enforces a primary key.
            if (DB.SQLExec(lcSql, ref ldtDatatable) && ldtDatatable.Rows.Count > 0)
            {
                if (Convert.ToBoolean(ldtDatatable.Rows[0]["indice_primario"]))
                    lcSql = "ALTER TABLE [ZALLAVIASYS].[dbo].[ONBORDETI] DROP CONSTRAINT [pk__zallaviasys__onbordeti__id]; ";
                else
                    lcSql = "DROP INDEX[pk__zallaviasys__onbordeti__id] ON [ZALLAVIASYS].[dbo].[ONBORDETI]; ";
                
                DB.SQLExec(lcSql);
            }

            // Clear empties the rows; setting the local to null afterwards only releases this
            // method's reference.
            ldtDatatable.Clear();
            ldtDatatable = null;
        }
        #endregion

        #region Private Methods: Consultas
        /// <summary>
        /// Returns, without running it, the SQL for the visible nodes of one screen key in the
        /// current domain whose category is visible, ordered by category order and then node order.
        /// The key is upper-cased on both sides, so case doesn't matter. tcPantalla must not be
        /// null because ToUpper is called on it.
        /// </summary>
        private string ConsultaOnBoarding(string tcPantalla)
        {
            // The left join to ONBORDETI yields one row per tag: a node with three tags comes back
            // three times, and a node with none comes back once with descrip_eti as an empty
            // string and modified_eti null. The node's own idnodo is exposed as idnodopadre.
            string lcSql =
                "Select " +
                "nod.id as idnodo, " +
                "nod.version, " +
                "nod.orden, " +
                "nod.descrip, " +
                "nod.icono, " +
                "nod.visible, " +
                "nod.caducidad, " +
                "nod.modified as modified_node, " +
                "nod.idaccion, " +
                "nod.documento, " +
                "nod.idkey, " +
                "nod.color, " +
                "nod.idcat, " +
                "nod.idnodo as idnodopadre, " +
                "nod.maxnodos, " +
                "nod.compilacio, " +
                "cat.descrip as descrip_cat, " +
                "cat.maxnodos as maxnodos_cat, cat.modified as modified_cat, cat.orden as orden_cat, " +
                "coalesce(eti.descrip,'') as descrip_eti, eti.modified as modified_eti " +
                 "From " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOD") + " nod " +
                 "Inner Join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAT") + " cat " +
                 "On nod.dominio = cat.dominio and nod.idcat = cat.id and cat.visible = 1 " +
                 "Left Join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDETI") + " eti " +
                 "On nod.dominio = eti.dominio and nod.id = eti.idnodo " +
                 "Where UPPER(nod.idkey) = " + DB.SQLString(tcPantalla.ToUpper()) +
                 " and nod.visible = 1 " +
                 " and nod.dominio = " + DB.SQLString(_lnDominio) +
                 " order by cat.orden, nod.orden";

            return lcSql;
        } ///de ConsultaOnBoarding

        /// <summary>
        /// Builds, without running it, a search over node descriptions and tag texts. It returns an
        /// empty string when the title is blank and no tags were given, so callers must check for
        /// that before executing the result.
        /// </summary>
        private string ConsultaFind(string tcTitulo = "", List<string> tlstPosiblesEtiquetas = null)
        {
            // A blank title is accepted when tags exist, and an empty tag list is accepted when
            // the title is set.
            if (string.IsNullOrWhiteSpace(tcTitulo))
            {
                if (tlstPosiblesEtiquetas == null || tlstPosiblesEtiquetas.Count == 0)
                    return "";
            }

            string lcTitulo = string.Empty;

            ///Si tengo algo en titulo genero la parte sql para el titulo
            if (!string.IsNullOrWhiteSpace(tcTitulo))
            {
                //la busqueda debe ser contentsof description y case insensitive
                // SIMULAR CONTAINSTABLE (FULL TEXT) CON LIKE. ENCAPSULO LAS PALABRAS 
                //DENTRO DE UN LIKE QUE DEVUELVE TODAS LAS CATEGORIAS/ETIQUETAS QUE CONTENGAN ESA PALABRA
                tcTitulo = tcTitulo.Replace(" ", "%");
                // Spaces become % wildcards, so the words must appear in that order with anything
                // between them: "Nueva Factura" gives the pattern %nueva%factura%. Lowering both
                // sides makes the match case-insensitive.
                lcTitulo = "lower(nod.descrip) LIKE " + DB.SQLString("%" + tcTitulo.ToLower().Trim() + "%");
            }

            string lcTags = string.Empty;
            if (tlstPosiblesEtiquetas != null && tlstPosiblesEtiquetas.Count > 0)
            {
                StringBuilder lcTags2 = new StringBuilder();
                foreach (var lcPosibleEtiqueta in tlstPosiblesEtiquetas)
                {
                    // Blank entries are skipped. The first kept tag opens the parenthesis and each
                    // later one is joined with or, so any single tag is enough.
                    if (!string.IsNullOrWhiteSpace(lcPosibleEtiqueta))
                    {
                        string lctag = lcPosibleEtiqueta.Replace(" ", "%");
                        if (lcTags2.Length == 0)
                            lcTags2.Append("(coalesce(lower(eti.descrip),'') LIKE " + DB.SQLString("%" + lctag.ToLower().Trim() + "%"));
                        else
                            lcTags2.Append(" or coalesce(lower(eti.descrip),'') LIKE " + DB.SQLString("%" + lctag.ToLower().Trim() + "%"));
                    }
                }

                // Appended after the loop to close the parenthesis opened by the first kept tag.
                lcTags2.Append(" )");

                // The tag group is joined to the title with or, so a node matches on its
                // description or on any tag. With title "caja" and tags "iva" and "banco", the
                // condition reads lower(nod.descrip) LIKE '%caja%' or (… LIKE '%iva%' or … LIKE
                // '%banco%' ).
                lcTags = lcTags2.Length == 0 ? "" : (string.IsNullOrWhiteSpace(lcTitulo) ? " " : " or  ") + lcTags2.ToString();
            }


            // Group O holds the matching nodes themselves, with idnodopadre forced to 0. It
            // carries the current user's help detail, which is an empty string when USRHELP has no
            // row for _Usuario and the node's idkey.
            string lcSql =
            "Select " + 
            "nod.id as idnodo, " +
            "nod.version, " +
            "nod.orden, " +
            "nod.descrip, " +
            "nod.icono, " +
            "nod.visible, " +
            "nod.caducidad, " +
            "nod.modified as modified_node, " +
            "nod.idaccion, " +
            "nod.documento, " +
            "nod.idkey, " +
            "nod.color," +
            "nod.idcat, " +
            "0 as idnodopadre, " +
            "nod.maxnodos, " +
            "cat.descrip as descrip_cat, " +
            "cat.maxnodos as maxnodos_cat, " +
            "nod.compilacio, " +
            "cat.modified as modified_cat, " +
            "coalesce(eti.descrip,'') as descrip_eti, " +
            "eti.modified as modified_eti, " +
            "coalesce(usuhelp.detalle,'') as detalle, " +
            "'O' as grupo " +
            "From " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOD") + " nod " +
            "Inner Join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAT") + " cat " +
            "On nod.dominio = cat.dominio and nod.idcat = cat.id and cat.visible = 1 " +
            "Left Join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDETI") + " eti " +
            "On nod.dominio = eti.dominio and nod.id = eti.idnodo " +
            " Left Join " + DB.SQLDatabase("COMUNES", "USRHELP") + " usuhelp " +
            " On usuhelp.usuario = " + DB.SQLString(_Usuario) + " and nod.idkey = usuhelp.idKey " +
            " Where nod.dominio = " + DB.SQLString(_lnDominio) + " and nod.visible = 1 " +
            " and (" + lcTitulo + lcTags + " ) ";

            // Group F holds visible nodes whose parent id (nod.idnodo) is among the ids matched by
            // the same condition, that is, the children of each match. Inside the subquery the
            // alias nod refers to the inner table.
            string lcSql2 =
               "Select " +
               "nod.id as idnodo, " +
               "nod.version, " +
               "nod.orden, " +
               "nod.descrip, " +
               "nod.icono, " +
               "nod.visible, " +
               "nod.caducidad, " +
               "nod.modified as modified_node, " +
               "nod.idaccion, " +
               "nod.documento, " +
               "nod.idkey, " +
               "nod.color,nod.idcat, " +
               "nod.idnodo as idnodopadre, " + 
               "nod.maxnodos, " +
               "cat.descrip as descrip_cat, " +
               "cat.maxnodos as maxnodos_cat, " +
               "nod.compilacio, " +
               "cat.modified as modified_cat, " +
               "coalesce(eti.descrip,'') as descrip_eti, " +
               "eti.modified as modified_eti, " +
               "coalesce(usuhelp.detalle,'') as detalle, " +
               "'F' as grupo " +
               "From " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOD") + " nod " +
               "Inner Join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAT") + " cat " +
               "On nod.dominio = cat.dominio and nod.idcat = cat.id and cat.visible = 1 " +
               "Left Join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDETI") + " eti " +
               "On nod.dominio = eti.dominio and nod.id = eti.idnodo " +
               " Left Join " + DB.SQLDatabase("COMUNES", "USRHELP") + " usuhelp " +
               " On usuhelp.usuario = " + DB.SQLString(_Usuario) + " and nod.idkey = usuhelp.idKey " +
               " Where nod.dominio = " + DB.SQLString(_lnDominio) + " and nod.visible = 1 " +
               " and nod.idnodo in (Select nod.id " +
               "From " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDNOD") + " nod " +
               "Inner Join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDCAT") + " cat " +
               "On nod.dominio = cat.dominio and nod.idcat = cat.id and cat.visible = 1 " +
               "Left Join " + DB.SQLDatabase("ZALLAVIASYS", "ONBORDETI") + " eti " +
               "On nod.dominio = eti.dominio and nod.id = eti.idnodo " +
               " Left Join " + DB.SQLDatabase("COMUNES", "USRHELP") + " usuhelp " +
               " On usuhelp.usuario = " + DB.SQLString(_Usuario) + " and nod.idkey = usuhelp.idKey " +
               " Where nod.dominio = " + DB.SQLString(_lnDominio) + " and nod.visible = 1 " +
            " and (" + lcTitulo + lcTags + "  )) ";

            //Ahora uno las dos selects
            lcSql =
                    "Select idnodo, version, orden, descrip,  icono, visible, caducidad," +
                    "modified_node, idaccion, documento, idkey,  color, idcat, " +
                     "idnodopadre, maxnodos, descrip_cat, maxnodos_cat, compilacio, modified_cat, descrip_eti, " +
                    "modified_eti, detalle, grupo  From ( " +
                    lcSql +
                    " Union all " + lcSql2 +
                    " ) as t order by idkey, idnodo ";

            // UNION ALL keeps duplicates, so a node that matches and also has a matching parent
            // appears once in each group, and each extra tag row adds another copy. Rows are
            // sorted by idkey, then idnodo.
            return lcSql;
        }
        #endregion

        #region Implementacion de metodos abstractos 

        ///Metodo que inserta en la base de datos o bien actualiza la informacion recibida
        ///Esta organizado por categorias y nodos y tambien tenemos una lista de versiones
        void InformacionOnboarding(ref Dictionary<TipoInformacion, object> tdicInf, ref DateTime? tdFecha)
        {
            // Reset first, so the caller gets null when neither categories nor nodes were sent.
            tdFecha = null;

            // A missing key yields an empty list; a present key must hold exactly the list type
            // cast here or the cast throws InvalidCastException.
            List<ICategoria> loLstCat = tdicInf.ContainsKey(TipoInformacion.Categoria) ? (List<ICategoria>)tdicInf[TipoInformacion.Categoria] : new List<ICategoria>();
            List<INodo> loLstNod = tdicInf.ContainsKey(TipoInformacion.Nodo) ? (List<INodo>)tdicInf[TipoInformacion.Nodo] : new List<INodo>();

            // Versions come from the same dictionary. Below, categories are handled first, then
            // nodes, each passed one at a time to its insert-or-update method, and the version
            // list is passed whole, even when empty.
            List<IVersion> lVersi = tdicInf.ContainsKey(TipoInformacion.Version) ? (List<IVersion>)tdicInf[TipoInformacion.Version] : new List<IVersion>();

            //Primero insertare las categorias
            loLstCat.ForEach(lincat => { InsertUpdateCategoria(lincat); });

            //Ahora insertare los nodos
            loLstNod.ForEach(linnod => { InsertUpdateNodo(linnod); });

            //Ahora actualizo la tabla versiones con las versiones pasadas
            InsertUpdateVersiones(lVersi);

            //Ahora que ya he insertado tengo que obtener la fecha mayor de las categorias y nodos
            if (loLstCat.Count() > 0 || loLstNod.Count() > 0)
            {
                DateTime? ldtInt = null;
                DateTime? ldtMax = null;
                if (loLstCat.Count() > 0)
                    tdFecha = Convert.ToDateTime(loLstCat.Max(lin => lin._FechaUpdate));

                // This repeats the outer test, so it is entered whenever the outer block is, and
                // node dates are read here even when only categories were sent.
                if (loLstCat.Count() > 0 || loLstNod.Count() > 0)
                {
                    // Convert.ToDateTime returns a non-null DateTime, so from here ldtInt and
                    // ldtMax both hold values.
                    ldtInt = Convert.ToDateTime(loLstNod.Max(lin => lin._FechaUpdate));
                    ldtMax = Convert.ToDateTime(loLstNod.Max(lin => lin._FechaEtiqueta));
                    // ldtInt becomes the later of the newest node update and the newest node tag
                    // date.
                    ldtInt = ldtInt > ldtMax ? ldtInt : ldtMax;
                }

                // With no categories tdFecha is still null, the lifted comparison is false, and
                // the node-side date is taken; otherwise the later of the two wins. Example:
                // categories newest at T2, node updates at T1 and tags at T3 with T1 < T2 < T3
                // give T3.
                tdFecha = (tdFecha > ldtInt) ? tdFecha : ldtInt;
            }
        }

        #endregion
    }
}
