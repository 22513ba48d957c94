/*
 * Stores and reads per-screen saved configurations in the COMUNES list_userc table. Each row
 * carries an id, screen (pantalla), owner user, a TiposConfiguraciones type (Mostrar, Buscar or
 * Analizar), a name, and public and default flags. Reads return the current user's rows plus all
 * public rows. Saves either update an existing id or insert a new named row, and each successful
 * save or delete sets the cached _oPresentaciones list to null so the next _GetPresentaciones call
 * queries again. The file also builds SQL WHERE fragments from a filter dictionary, and caches
 * whether the GESTION PLANS table holds exactly one plan.
 */
namespace brinoria.listados.Clases
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml.Linq;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.formul;
    using brinoria.functions;
    using brinoria.reports;
    using Microsoft.VisualBasic;
    using Ionic.Zip;
    using log4net;


    public partial class Listados : IListados, IProgresoObservable<ProgresoProceso>, ICloneable, IObserver<brinoria.ewbase.Clases.ValoresEstablecidos>, IDisposable
    {
        #region Seccion - Metodos

        /// <summary>
        /// Fills ldtResultados with rows of the given type for the current screen that the current
        /// user owns or that are public, and returns true when at least one row came back.
        /// _SaveListUserC uses it to choose between update and insert, and _DeleteListUserC uses it
        /// to check that something exists before deleting.
        /// </summary>
        protected bool _GetListUserC(Listados.TiposConfiguraciones toTipoConfiguracion, ref DataTable ldtResultados, int tnId = -1)
        {
            string lcSQLString = String.Empty;
            // The current user comes from the global variable wc_usuario and is read again on each
            // call, so a change of user is picked up without rebuilding the listing.
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            lcSQLString = "select id, pantalla, usuario, configuracion, tipo, nombre, publico "
                    + " from " + DB.SQLDatabase("COMUNES", "list_userc")
                    + " where pantalla=" + DB.SQLString(this._PropiedadesListado["pantalla"])
                    + " and ( usuario=" + DB.SQLString(lcUsuario) + "  OR publico = 1 ) "
                    + " and tipo = " + DB.SQLString((int)toTipoConfiguracion);

            // The default tnId of -1, or any negative id, adds no id condition, so every visible
            // row of that type is returned.
            if (tnId >= 0) { lcSQLString += " and id=" + DB.SQLString(tnId); }
            DB.SQLExec(lcSQLString, ref ldtResultados);

            // Returns false both when the query leaves the table null and when it returns no rows.
            if (ldtResultados != null && ldtResultados.Rows.Count > 0) { return true; }
            else { return false; }



        }

        /// <summary>
        /// Runs the same query as _GetListUserC but matches by nombre instead of id. Because public
        /// rows are included, a public row of another user with the same name can also come back;
        /// callers only read Rows[0].
        /// </summary>
        protected bool _GetListUserCNombre(Listados.TiposConfiguraciones toTipoConfiguracion, ref DataTable ldtResultados, string tcNombre)
        {
            string lcSQLString = String.Empty;
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            DB.SQLExec("select id, pantalla, usuario, configuracion, tipo, nombre, publico "
                    + " from " + DB.SQLDatabase("COMUNES", "list_userc")
                    + " where pantalla=" + DB.SQLString(this._PropiedadesListado["pantalla"])
                    + " and (usuario=" + DB.SQLString(lcUsuario) + " OR publico = 1 )"
                    + " and tipo = " + DB.SQLString((int)toTipoConfiguracion)
                    + " and nombre=" + DB.SQLString(tcNombre), ref ldtResultados);

            if (ldtResultados != null && ldtResultados.Rows.Count > 0) { return true; }
            else { return false; }

        }

        /// <summary>
        /// Looks up a name on the current screen across every type, because there is no tipo
        /// condition, and returns the id column (first in the select list) of the first row.
        /// Returns 0 when nothing matches. Rows written by the three-part _SaveUserPresentacion
        /// share one id and one name, so any of them gives the same id.
        /// </summary>
        public int _GetIdConfigByNombre(string tcNombre)
        {
            DataTable ldtResultados = new DataTable();
            string lcSQLString = String.Empty;
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));


            DB.SQLExec("select id, pantalla, usuario, configuracion, tipo, nombre "
                    + " from " + DB.SQLDatabase("COMUNES", "list_userc")
                    + " where pantalla=" + DB.SQLString(this._PropiedadesListado["pantalla"])
                    + " and ( usuario = " + DB.SQLString(lcUsuario) + " OR publico = 1 )"
                    + " and nombre = " + DB.SQLString(tcNombre), ref ldtResultados);

            if (ldtResultados.Rows.Count > 0) { return Convert.ToInt32(ldtResultados.Rows[0][0]); }
            else { return 0; }


        }

        /// <summary>
        /// Returns true when a row of this type with this name is already visible to the user,
        /// whether it is the user's own row or a public one. For example, if one user has a public
        /// Buscar row named "Ventas", another user's attempt to insert a new Buscar row named
        /// "Ventas" finds it here and is refused.
        /// </summary>
        protected bool _CheckNameListUserC(Listados.TiposConfiguraciones toTipoConfiguracion, string tcNombre)
        {
            DataTable lEWPresentacion = new DataTable();
            string lcSQLString = String.Empty;
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            DB.SQLExec(string.Format("select id, pantalla, usuario, configuracion, tipo, nombre  from {0} where pantalla={1} and ( usuario = {2} OR publico = 1 ) and tipo = {3} and nombre = {4}", DB.SQLDatabase("COMUNES", "list_userc"), DB.SQLString(this._PropiedadesListado["pantalla"]), DB.SQLString(lcUsuario), DB.SQLString((int)toTipoConfiguracion), DB.SQLString(tcNombre)), ref lEWPresentacion);

            if (lEWPresentacion != null && lEWPresentacion.Rows.Count > 0) { return true; }
            else { return false; }

        }

        /// <summary>
        /// Upsert for one configuration row. If an existing visible row with the id is found, it is
        /// updated. Otherwise a new row is inserted, but only when the name is non-blank and not
        /// already used by a visible row of the same type. Returns true on update or insert. On a
        /// refused insert it returns false and leaves the reason in _Error_Message.
        /// </summary>
        protected bool _SaveListUserC(Listados.TiposConfiguraciones toTipoConfiguracion, string tcConfiguracion, int tnId = -1, string tcNombre = "", bool tlPublico = false, bool tlDefecto = false)
        {
            string lcSQLString = String.Empty;
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
            DataTable ldtResultados = new DataTable();
            bool tlRetVal = false;

            // A negative id means "new": the next id is the highest id in the table plus one.
            if (tnId < 0)
                tnId = this._GetNextIdListUserC(toTipoConfiguracion);

            // The existence check uses the user/public visibility rule. An id that belongs to
            // another user's private row counts as missing and falls through to the insert branch.
            // An id freshly taken from _GetNextIdListUserC finds nothing and always goes to
            // insert.
            if (this._GetListUserC(toTipoConfiguracion, ref ldtResultados, tnId))
            {
                // The update matches on id, screen and type only. The usuario column is not
                // changed, so the row keeps its original owner.
                DB.SQLExec("update " + DB.SQLDatabase("COMUNES", "list_userc")
                        + " set configuracion = " + DB.SQLString(tcConfiguracion)
                        + ", nombre = " + DB.SQLString(tcNombre)
                        + ", publico = " + (tlPublico ? DB.SQLTrue() : DB.SQLFalse())
                        + ", defecto = " + (tlDefecto ? DB.SQLTrue() : DB.SQLFalse())
                        + " where id=" + DB.SQLString(tnId) + " and pantalla=" + DB.SQLString(this._PropiedadesListado["pantalla"])
                        + " and tipo = " + DB.SQLString((int)toTipoConfiguracion));

                if (tlDefecto)
                {
                    // When this row becomes the default, every row on the screen that is the
                    // user's private row or any public row gets defecto 0, across all types,
                    // except rows with this id, which get 1. For example, if ids 4 and 7 were
                    // default, saving id 9 as default leaves only id 9's rows set. All three types
                    // saved under id 9 stay default together.
                    _ = DB.SQLExec(string.Format("UPDATE {0} SET DEFECTO = CASE WHEN ID = {3} THEN 1 ELSE 0 END WHERE PANTALLA = {2} AND ((PUBLICO = 0 AND USUARIO = {1}) OR PUBLICO = 1)",
                        DB.SQLDatabase("COMUNES", "list_userc"),
                        DB.SQLString(lcUsuario),
                        DB.SQLString(this._PropiedadesListado["pantalla"]),
                        DB.SQLString(tnId)));
                }

                tlRetVal = true;
            }
            else
            {
                // A blank name never inserts. With tlDefecto false and no matching row, the method
                // returns false and sets _Error_Message, even though that message speaks of a
                // duplicate name.
                if (!string.IsNullOrWhiteSpace(tcNombre) && !this._CheckNameListUserC(toTipoConfiguracion, tcNombre))
                {

                    // A new row is always owned by the current user. The public and default flags
                    // use DB.SQLTrue/SQLFalse, so their literal form depends on the database
                    // layer.
                    DB.SQLExec("insert into " + DB.SQLDatabase("COMUNES", "list_userc") + " (id, pantalla, usuario, configuracion, tipo, nombre, publico, defecto) " +
                        " values (" + DB.SQLString(tnId) + "," + DB.SQLString(this._PropiedadesListado["pantalla"]) + "," + DB.SQLString(lcUsuario) +
                        "," + DB.SQLString(tcConfiguracion) + ", " + DB.SQLString((int)toTipoConfiguracion) + "," + DB.SQLString(tcNombre) + ", " + (tlPublico ? DB.SQLTrue() : DB.SQLFalse()) + "," + (tlDefecto ? DB.SQLTrue() : DB.SQLFalse()) + " )");

                    if (tlDefecto)
                    {
                        _ = DB.SQLExec(
                            string.Format("UPDATE {0} SET DEFECTO = CASE WHEN ID = {3} THEN 1 ELSE 0 END WHERE PANTALLA = {2} AND ((PUBLICO = 0 AND USUARIO = {1}) OR PUBLICO = 1) ",
                            DB.SQLDatabase("COMUNES", "list_userc"),
                            DB.SQLString(lcUsuario),
                            DB.SQLString(this._PropiedadesListado["pantalla"]),
                            DB.SQLString(tnId)
                            )
                        );

                    }

                    tlRetVal = true;
                }
                else
                    _Error_Message = "No se ha podido crear el registro ya que existe otro registro con el mismo nombre.";
            }
            // Only a successful save discards the cached presentation list. A refused insert
            // leaves the cache as it was.
            if (tlRetVal)
                _oPresentaciones = null;
            return tlRetVal;
        }

        /// <summary>
        /// Deletes rows of one type on this screen that are owned by the current user. A negative
        /// tnId removes all of the user's rows of that type. Returns false only when the delete
        /// statement fails. If nothing visible matches, nothing is run and the result is still
        /// true.
        /// </summary>
        protected bool _DeleteListUserC(Listados.TiposConfiguraciones toTipoConfiguracion, int tnId = -1)
        {
            string lcSQLString = String.Empty;
            DataTable ldtResultados = new DataTable();
            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

            // The existence check also accepts public rows of other users, but the delete below is
            // limited to usuario = current user. For such a row the delete runs, removes nothing,
            // and the method returns true.
            if (this._GetListUserC(toTipoConfiguracion, ref ldtResultados, tnId))
            {

                lcSQLString = "delete from " + DB.SQLDatabase("COMUNES", "list_userc") + " where pantalla=" + DB.SQLString(this._PropiedadesListado["pantalla"]) + " and usuario=" + DB.SQLString(lcUsuario) + " and tipo = " + DB.SQLString((int)toTipoConfiguracion);
                if (tnId >= 0)
                    lcSQLString += " and id=" + DB.SQLString(tnId);


                if (DB.SQLExec(lcSQLString))
                {
                    _oPresentaciones = null;
                }
                else { return false; }
            }

            return true;
        }

        /// <summary>
        /// Deletes every row with this id on the current screen, whatever its type or owner. This
        /// removes all three rows written under one id by the three-part _SaveUserPresentacion.
        /// Returns the result of SQLExec and clears the cache only on success.
        /// </summary>
        public bool _DeleteListUserC(int tnId)
        {
            string lcSQLString = String.Empty;
            DataTable ldtResultados = new DataTable();

            string lcPantalla = $"PANTALLA  = {DB.SQLString(this._PropiedadesListado["pantalla"])}";
            string lcId = $"ID = {DB.SQLString(tnId)}";

            lcSQLString = $"DELETE FROM {DB.SQLDatabase("COMUNES", "list_userc")} WHERE {lcPantalla} AND {lcId} ";


            if (DB.SQLExec(lcSQLString))
            {
                _oPresentaciones = null;
                return true;
            }

            else return false;

        }

        /// <summary>
        /// Next id is MAX(id) over the whole table, whatever the type, plus one. An empty table gives 1 through
        /// COALESCE. If the query returns no rows, the listing's own "id" property is used instead.
        /// </summary>
        protected int _GetNextIdListUserC(Listados.TiposConfiguraciones toTipoConfiguracion)
        {
            // Fallback id used only when the query returns no rows.
            int lnRetVal = Convert.ToInt32(this._PropiedadesListado["id"]);
            DataTable ldtResultados = new DataTable();
            // MAX runs over the whole table, so ids are unique across all screens and types. For
            // example, existing ids 3, 8 and 12 give 13.
            string lcSQLString = "select COALESCE(MAX(id), 0) + 1 as nextId from " + DB.SQLDatabase("COMUNES", "list_userc");


            DB.SQLExec(lcSQLString, ref ldtResultados);
            if (ldtResultados != null && ldtResultados.Rows.Count > 0)
                lnRetVal = Convert.ToInt32(ldtResultados.Rows[0]["nextId"]);
            return lnRetVal;
        }

        #region Seccion - Metodos para gestionar la presentacion


        /// <summary>
        /// Only rows of type Mostrar are searched. Other types with the same name are ignored.
        /// </summary>
        protected bool _GetUserPresentacion(ref DataTable tdtPresentacion, string tcNombre)
        { return this._GetListUserCNombre(Listados.TiposConfiguraciones.Mostrar, ref tdtPresentacion, tcNombre); }

        /// <summary>
        /// Saves a private, non-default Mostrar row under the given or default name.
        /// </summary>
        public bool _SaveUserPresentacion(XElement tConfig, int tnId = -1, string tcNombre = "Presentación")
        { return this._SaveListUserC(Listados.TiposConfiguraciones.Mostrar, tConfig.ToString(), tnId, tcNombre); }

        /// <summary>
        /// Saves the display, search and analysis configurations as three rows of different types
        /// that share one id, name, and set of flags.
        /// </summary>
        public bool _SaveUserPresentacion(XElement toConfig, XElement toConfigBuscar, XElement toConfigAnalizar, int tnId = -1, string tcNombre = "Presentación", bool tlPublico = false, bool tlDefecto = false)
        {
            string lcSQLString = String.Empty;

            // The id is computed once, before any of the three saves. If each save computed its
            // own, each type would get a different id. This query falls back to 0, not to the
            // listing's id property as _GetNextIdListUserC does.
            if (tnId < 0)
            {
                DataTable ldtResultados = new DataTable();
                lcSQLString = "select COALESCE(MAX(id), 0) + 1 as nextId from " + DB.SQLDatabase("COMUNES", "list_userc");
                DB.SQLExec(lcSQLString, ref ldtResultados);
                tnId = ldtResultados != null && ldtResultados.Rows.Count > 0 ? Convert.ToInt32(ldtResultados.Rows[0]["nextId"]) : 0;
            }

            // The non-short-circuit & runs all three saves even if one fails, and the result is
            // true only when all three succeed. The duplicate-name check is per type, so the
            // Mostrar row inserted first does not block the Buscar or Analizar row with the same
            // name.
            return (
            this._SaveListUserC(Listados.TiposConfiguraciones.Mostrar, toConfig.ToString(), tnId, tcNombre, tlPublico, tlDefecto)
            & this._SaveListUserC(Listados.TiposConfiguraciones.Buscar, toConfigBuscar.ToString(), tnId, tcNombre, tlPublico, tlDefecto)
            & this._SaveListUserC(Listados.TiposConfiguraciones.Analizar, toConfigAnalizar.ToString(), tnId, tcNombre, tlPublico, tlDefecto)
            );

        }

        /// <summary>
        /// Same as the one-configuration overload above, with the public and default flags passed
        /// through.
        /// </summary>
        public bool _SaveUserPresentacion(XElement tConfig, int tnId = -1, string tcNombre = "Presentación", bool tlPublico = false, bool tlDefecto = false)
        { return this._SaveListUserC(Listados.TiposConfiguraciones.Mostrar, tConfig.ToString(), tnId, tcNombre, tlPublico, tlDefecto); }


        /// <summary>
        /// A negative id falls back to the listing's own id property. Only the current user's
        /// Mostrar row is deleted; any Buscar or Analizar rows under the same id stay.
        /// </summary>
        public bool _DeleteUserPresentacion(int tnId = -1)
        {
            if (tnId < 0)
                tnId = Convert.ToInt32(this._PropiedadesListado["id"]);

            return this._DeleteListUserC(Listados.TiposConfiguraciones.Mostrar, tnId);
        }

        /// <summary>
        /// Loads the first Mostrar row with this name. It parses its configuracion column into
        /// tConfig and makes that row the selected configuration. XElement.Parse throws if the
        /// stored text is not well-formed XML.
        /// </summary>
        public bool _LoadUserPresentacion(ref XElement tConfig, string tcNombre)
        {
            DataTable ldtPresentacion = new DataTable();

            if (this._GetUserPresentacion(ref ldtPresentacion, tcNombre))
            {
                tConfig = XElement.Parse(ldtPresentacion.Rows[0]["configuracion"].ToString());
                _SelectedConfig = ldtPresentacion.Rows[0];
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Selects the Mostrar row with this id without parsing its configuration. A negative id
        /// matches every visible Mostrar row, and the first one is selected.
        /// </summary>
        public bool _LoadUserPresentacion(int tnId)
        {
            DataTable ldtPresentacion = new DataTable();

            if (this._GetListUserC(Listados.TiposConfiguraciones.Mostrar, ref ldtPresentacion, tnId))
            {
                _SelectedConfig = ldtPresentacion.Rows[0];
                return true;
            }
            else
                return false;

        }

        /// <summary>
        /// The setter clears _oAddedColumns and _oConfig along with the row, so nothing held for
        /// the previous selection survives a change of configuration.
        /// </summary>
        public virtual DataRow _SelectedConfig
        {
            get { return this._oSelectedConfig; }

            set
            {
                this._oSelectedConfig = value;
                this._oAddedColumns = null;
                this._oConfig = null;
            }
        }

        #endregion Seccion - Metodos para gestionar la presentacion

        #region Seccion - Metodos para gestionar Busquedas

        /// <summary>
        /// Returns the visible Buscar rows, narrowed to one id when tnId is 0 or more.
        /// </summary>
        public bool _GetUserBuscar(ref DataTable tdtPresentacion, int tnId = -1)
        { return this._GetListUserC(Listados.TiposConfiguraciones.Buscar, ref tdtPresentacion, tnId); }

        /// <summary>
        /// The search text is stored as the row name. The row is saved private and not default.
        /// </summary>
        public bool _SaveUserBuscar(string tcTexto, string tcConfig, int tnId = -1)
        { return this._SaveListUserC(Listados.TiposConfiguraciones.Buscar, tcConfig, tnId, tcTexto); }

        public bool _SaveUserBuscar(string tcTexto, string tcConfig, int tnId = -1, bool tlPublico = false, bool tlDefecto = false)
        { return this._SaveListUserC(Listados.TiposConfiguraciones.Buscar, tcConfig, tnId, tcTexto, tlPublico, tlDefecto); }


        /// <summary>
        /// With the default -1, every Buscar row of the current user on this screen is deleted.
        /// </summary>
        public bool _DeleteUserBuscar(int tnId = -1)
        { return this._DeleteListUserC(Listados.TiposConfiguraciones.Buscar, tnId); }

        #endregion Seccion - Metodos para gestionar Busquedas

        #region Seccion - Metodos para gestionar Analisis

        /// <summary>
        /// Returns the visible Analizar rows, narrowed to one id when tnId is 0 or more.
        /// </summary>
        public bool _GetUserAnalisis(ref DataTable tdtPresentacion, int tnId = -1)
        { return this._GetListUserC(Listados.TiposConfiguraciones.Analizar, ref tdtPresentacion, tnId); }

        /// <summary>
        /// The text is stored as the row name. The row is saved private and not default.
        /// </summary>
        public bool _SaveUserAnalisis(string tcTexto, string tcConfig, int tnId = -1)
        { return this._SaveListUserC(Listados.TiposConfiguraciones.Analizar, tcConfig, tnId, tcTexto); }

        public bool _SaveUserAnalisis(string tcTexto, string tcConfig, int tnId = -1, bool tlPublico = false, bool tlDefecto = false)
        { return this._SaveListUserC(Listados.TiposConfiguraciones.Analizar, tcConfig, tnId, tcTexto, tlPublico, tlDefecto); }

        /// <summary>
        /// With the default -1, every Analizar row of the current user on this screen is deleted.
        /// </summary>
        public bool _DeleteUserAnalisis(int tnId = -1)
        { return this._DeleteListUserC(Listados.TiposConfiguraciones.Analizar, tnId); }

        #endregion Seccion - Metodos para gestionar Analisis

        /// <summary>
        /// Lazily loads and caches the list of saved configurations for the screen. There is no
        /// type condition, and the GROUP BY folds the up to three rows that share id, name, user
        /// and flags into one. For example, id 9 saved as Mostrar, Buscar and Analizar appears
        /// once. The cache lasts until a save, a delete, or a call with tlAddNewRow sets it to
        /// null.
        /// </summary>
        private DataTable _GetPresentaciones()
        {
            if (_oPresentaciones == null)
            {
                string sql = string.Empty;
                string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));

                this._oPresentaciones = new DataTable();
                DB.SQLExec(string.Format("select id, nombre, usuario, publico, defecto from {0} " +
                                         " where pantalla= {1} " +
                                         " and (usuario = {2} " +
                                         " OR publico = 1 " +
                                         ") GROUP BY id, nombre, usuario, publico, defecto ",
                        DB.SQLDatabase("COMUNES", "list_userc"),
                        DB.SQLString(this._PropiedadesListado["pantalla"]),
                        DB.SQLString(lcUsuario)),
                    ref _oPresentaciones);
            }

            return _oPresentaciones;
        }

        /// <summary>
        /// Hands the caller a copy of the cached list, or a filtered clone when a name is given, so
        /// changes made by the caller, such as the blank row below, never reach the cache. Returns
        /// true only when the result has rows.
        /// </summary>
        public bool _GetUserListUserC(ref DataTable tdtPresentacion, string tcNombre = "", bool tlAddNewRow = false)
        {
            // Asking for the blank row also forces a fresh query.
            if (tlAddNewRow)
                _oPresentaciones = null;

            DataTable _EWPresentacion = this._GetPresentaciones();

            if (_EWPresentacion != null)
            {
                if (!String.IsNullOrEmpty(tcNombre))
                {
                    tdtPresentacion = _EWPresentacion.Clone();
                    // Single quotes are doubled because the name is embedded in a DataTable.Select
                    // expression. A name such as Lo'Nuevo becomes nombre = 'Lo''Nuevo'.
                    foreach (DataRow dr in _EWPresentacion.Select(string.Format("nombre = '{0}' ", tcNombre.Replace("'", "''"))))
                    {
                        tdtPresentacion.ImportRow(dr);
                    }
                }
                else tdtPresentacion = _EWPresentacion.Copy();
            }

            // When the result is empty, the method returns false and no blank row is added, even
            // if tlAddNewRow is true.
            if (tdtPresentacion != null && tdtPresentacion.Rows.Count > 0)
            {
                if (tlAddNewRow)
                {
                    // The blank row goes first, with an empty name, the current user, and both
                    // flags off. Its id is left unset.
                    DataRow ldEWPresentacion = tdtPresentacion.NewRow();
                    ldEWPresentacion["nombre"] = "";
                    ldEWPresentacion["usuario"] = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                    ldEWPresentacion["defecto"] = false;
                    ldEWPresentacion["publico"] = false;
                    tdtPresentacion.Rows.InsertAt(ldEWPresentacion, 0);
                }

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Obtiene el codigo del plan analítico único, si es que exite, en tal caso, lo sugiere en el txtPlanAnaliticoDesdeHasta de la búsqueda rápida
        /// </summary>
        protected virtual bool ObtencionPlanAnaliticoUnico(out string codigoPlanUnico, bool gestionarUI = false)
        {
            codigoPlanUnico = String.Empty;

            // Whether there is a single plan is worked out once per instance by SoloHayUnPlan.
            // Later calls reuse the cached answer and code.
            if (SoloHayUnPlan())
            {
                codigoPlanUnico = this._soloHayUnPlanCodigo;

                if (gestionarUI && this.diccionarioControlesFiltros.ContainsKey("txtPlanAnaliticoDesdeHasta"))
                {
                    // The control's ResetearFiltrosNivelesAnaliticos value is saved and set to
                    // false only while the single plan code is written as its Unico value, then
                    // put back.
                    bool resetFiltrosAcumulados = ((brinoria.txtbox.UserControls.txtPlanAnaliticoDesdeHasta)this.diccionarioControlesFiltros["txtPlanAnaliticoDesdeHasta"]).ResetearFiltrosNivelesAnaliticos;
                    ((brinoria.txtbox.UserControls.txtPlanAnaliticoDesdeHasta)this.diccionarioControlesFiltros["txtPlanAnaliticoDesdeHasta"]).ResetearFiltrosNivelesAnaliticos = false;

                    var filtroVisual = new ConfiguradorFiltroVisual
                    {
                        _Unico = codigoPlanUnico
                    };

                    ((IEwFiltro)this.diccionarioControlesFiltros["txtPlanAnaliticoDesdeHasta"])._SetValuesFrom_ConfiguradorFiltroVisual(filtroVisual);

                    ((brinoria.txtbox.UserControls.txtPlanAnaliticoDesdeHasta)this.diccionarioControlesFiltros["txtPlanAnaliticoDesdeHasta"]).ResetearFiltrosNivelesAnaliticos = resetFiltrosAcumulados;

                }

                return true;
            }

            return false;
        }



        /// <summary>
        /// Queries the plan table on the first call only and caches the answer in _soloHayUnPlan.
        /// The answer is true only when the query succeeds and returns exactly one row, and that
        /// row's code is stored with trailing spaces trimmed. Zero rows, several rows, or a failed
        /// query cache false.
        /// </summary>
        private bool SoloHayUnPlan()
        {
            if (!this._soloHayUnPlan.HasValue)
            {
                string sql = $"SELECT CODIGO FROM {DB.SQLDatabase("GESTION", "PLANS")} ";

                DataTable ldTable = new DataTable();

                if (DB.SQLExec(sql, ref ldTable) && ldTable.Rows.Count == 1)
                {
                    this._soloHayUnPlan = true;
                    this._soloHayUnPlanCodigo = Convert.ToString(ldTable.Rows[0]["CODIGO"]).TrimEnd();
                }
                else
                {
                    this._soloHayUnPlan = false;
                }
            }

            return this._soloHayUnPlan.Value.Equals(true);
        }



        /// <inheritdoc /> 
        protected virtual bool _ActionRun(string key, out string messageDescription)
        {
            // Always returns false. The message names the action by its _Name when the key is
            // found in _NavigateButtonsActions, and by the raw key otherwise.
            var accion = this._NavigateButtonsActions.Find(f => f._Key == key);

            messageDescription = $"La acción {(accion != null ? accion._Name : key)} no está preparada para ser automatizada en esta versión";

            return false;
        }

        #region Filtros

        /// <summary>
        /// With the wl_torbetro setting on, the client column used is always clienteerp, whatever
        /// column name is passed.
        /// </summary>
        protected string _Codigo_Cliente(string tcAlias, string tcCodigoCliente = "codigo")
        {
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                return tcAlias + ".clienteerp";
            }
            else
            {
                return tcAlias + "." + tcCodigoCliente;
            }
        }

        /// <summary>
        /// The number part of an order filter value written as two characters of series followed by
        /// the number, padded to ten characters; a shorter value keeps whatever follows the series.
        /// </summary>
        protected static string _NumeroPedido(string lcValor)
        {
            // The value must have at least two characters, or Substring throws. A two-character
            // value yields ten spaces. For example, "AB12345" gives "12345" padded to "
            // 12345", and "AB1234567890" keeps only "12345678".
            return lcValor.Substring(2, Math.Min(8, lcValor.Length - 2)).PadLeft(10);
        }

        /// <summary>
        /// The enum member's name is the prefix of the dictionary keys read by the string overload.
        /// </summary>
        protected string _Filtro_String(Dictionary<string, object> toFiltros, _Tipo_Filtro_String teFiltro, string tcAlias, string tcCampo, _Operador_Condicional teOperador = _Operador_Condicional.And, bool tlAddCoalesce = false)
        {
            return this._Filtro_String(toFiltros, teFiltro.ToString(), tcAlias, tcCampo, teOperador, tlAddCoalesce);
        }

        /// <summary>
        /// Reads the dictionary keys formed by the filter name plus Lista, Desde, Hasta and Unico,
        /// and returns a condition on alias.field. That condition is an IN list, an equality, or a
        /// range, with a list condition and a value condition joined by AND. It is prefixed by "
        /// And " or " Or " according to teOperador. With none of the keys present, the result is an
        /// empty string.
        /// </summary>
        protected string _Filtro_String(Dictionary<string, object> toFiltros, string teFiltro, string tcAlias, string tcCampo, _Operador_Condicional teOperador = _Operador_Condicional.And, bool tlAddCoalesce = false)
        {
            bool tlUnico = false;
            bool tlDesde = false;
            bool tlHasta = false;

            bool tlConvertirCliente = false;


            string lcSQLString = string.Empty;
            string lcDesde = string.Empty;
            string lcHasta = string.Empty;
            string lcUnico = string.Empty;
            string lcConCampos = string.Empty;
            string lcCodigoCliente = "";
            object loValor = null;

            // Alias and field are trimmed. A blank alias leaves the column unqualified.
            tcAlias = tcAlias.Trim();

            tcCampo = tcCampo.Trim();


            //Valores por Defecto
            bool tlTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            // Under wl_torbetro a client filter always targets the ClienteErp column.
            if (tlTorbetro && teFiltro == _Tipo_Filtro_String.Cliente.ToString()) { tcCampo = "ClienteErp"; }
            // CuentaCliente reads the same dictionary keys as Cliente. Under wl_torbetro its values
            // are converted with _Cliente_ERP_To_EW.
            if (teFiltro == _Tipo_Filtro_String.CuentaCliente.ToString())
            {
                teFiltro = _Tipo_Filtro_String.Cliente.ToString();
                if (tlTorbetro) { tlConvertirCliente = true; }
            }

            if (string.IsNullOrWhiteSpace(tcAlias))
            { lcConCampos = ""; }
            else { lcConCampos = tcAlias + "."; }

            //Lista
            toFiltros.TryGetValue(teFiltro + "Lista", out loValor);
            if (loValor != null)
            {

                List<string> tlLista;
                // A Lista value may be a comma-separated string or a List<string>. Items split
                // from a string are not trimmed, so "1, 2" yields "1" and " 2".
                if (loValor.GetType().ToString() == typeof(string).ToString())
                {
                    tlLista = Convert.ToString(loValor).Split(',').ToList<string>();
                }
                else { tlLista = (List<string>)loValor; }

                if (tlLista.Count > 0)
                {
                    // Each item is formatted by DB.SQLString. A comma follows each item except the
                    // last, which closes the parenthesis. For example, two items give field IN
                    // (a,b).
                    lcSQLString = lcConCampos + tcCampo + " IN (";
                    var loContador = 0;
                    foreach (string u in tlLista)
                    {
                        loContador += 1;

                        lcCodigoCliente = u;
                        if (tlConvertirCliente && !string.IsNullOrWhiteSpace(u)) lcCodigoCliente = FUNCTIONS._Cliente_ERP_To_EW(u);

                        lcSQLString += DB.SQLString(lcCodigoCliente);

                        if (tlLista.Count == loContador)
                            lcSQLString += ")";
                        else
                            lcSQLString += ",";
                    }
                }
            }

            toFiltros.TryGetValue(teFiltro + "Desde", out loValor);
            // Each value is passed through DB.SQLString before it is compared or used in the
            // condition.
            if (loValor != null) { lcDesde = DB.SQLString(Convert.ToString(loValor)); loValor = null; tlDesde = true; }

            toFiltros.TryGetValue(teFiltro + "Hasta", out loValor);
            if (loValor != null) { lcHasta = DB.SQLString(Convert.ToString(loValor)); loValor = null; tlHasta = true; }

            toFiltros.TryGetValue(teFiltro + "Unico", out loValor);
            if (loValor != null) { lcUnico = DB.SQLString(Convert.ToString(loValor)); loValor = null; tlUnico = true; }
            else if (!string.IsNullOrWhiteSpace(lcDesde) && !string.IsNullOrWhiteSpace(lcHasta) && lcDesde == lcHasta) { lcUnico = lcDesde; tlUnico = true; }

            // Here the client conversion is applied to values already formatted by DB.SQLString,
            // whereas list items above are converted before formatting.
            if (tlConvertirCliente)
            {
                if (!string.IsNullOrWhiteSpace(lcUnico)) { lcUnico = FUNCTIONS._Cliente_ERP_To_EW(lcUnico); }
                if (!string.IsNullOrWhiteSpace(lcDesde)) { lcDesde = FUNCTIONS._Cliente_ERP_To_EW(lcDesde); }
                if (!string.IsNullOrWhiteSpace(lcHasta)) { lcHasta = FUNCTIONS._Cliente_ERP_To_EW(lcHasta); }
            }

            // A single value takes precedence over the range. AND is added only when a list
            // condition was already written.
            if (tlUnico)
            {

                if (!string.IsNullOrWhiteSpace(lcSQLString)) { lcSQLString += " AND "; }
                // COALESCE compares NULL columns as an empty string, so those rows can match
                // filters on blank or low values.
                if (tlAddCoalesce)
                {
                    lcSQLString = lcSQLString + "COALESCE(" + lcConCampos + tcCampo + ",'') = " + lcUnico;
                }
                else
                {
                    lcSQLString = lcSQLString + lcConCampos + tcCampo + " = " + lcUnico;
                }
            }
            else if (tlDesde || tlHasta)
            {
                if (!string.IsNullOrWhiteSpace(lcSQLString)) { lcSQLString += " AND "; }
                if (tlDesde)
                {
                    if (tlAddCoalesce)
                    {
                        lcSQLString = lcSQLString + "COALESCE(" + lcConCampos + tcCampo + ",'') >= " + lcDesde;
                    }
                    else
                    {
                        lcSQLString = lcSQLString + lcConCampos + tcCampo + " >= " + lcDesde;
                    }
                }

                // With only Hasta present there is no lower bound, so no joining AND is written.
                // For example, the result is field <= value.
                if (tlHasta)
                {
                    if (tlDesde)
                    {
                        if (tlAddCoalesce)
                        {
                            lcSQLString = lcSQLString + " AND COALESCE(" + lcConCampos + tcCampo + ",'') <= " + lcHasta;
                        }
                        else
                        {
                            lcSQLString = lcSQLString + " AND " + lcConCampos + tcCampo + " <= " + lcHasta;
                        }
                    }
                    else
                    {
                        if (tlAddCoalesce)
                        {
                            lcSQLString = lcSQLString + "COALESCE(" + lcConCampos + tcCampo + ",'') <= " + lcHasta;
                        }
                        else
                        {
                            lcSQLString = lcSQLString + lcConCampos + tcCampo + " <= " + lcHasta;
                        }
                    }
                }

            }

            // The operator prefix is added only to a non-empty condition, so callers can append
            // the result unconditionally. _Operador_Condicional.None returns the bare condition.
            if (!string.IsNullOrWhiteSpace(lcSQLString))
            {
                switch (teOperador)
                {
                    case _Operador_Condicional.None:
                        break;
                    case _Operador_Condicional.And:
                        lcSQLString = " And " + lcSQLString;
                        break;
                    case _Operador_Condicional.Or:
                        lcSQLString = " Or " + lcSQLString;
                        break;
                    default:
                        break;
                }
            }

            return lcSQLString;

        }


        /// <summary>
        /// Reports whether the filter holds a single value or range. The result is true when
        /// DB.SQLString yields non-empty text for Desde, Hasta or Unico, or when Desde and Hasta
        /// are equal. When a Lista key is present, the first branch runs and sets no flag, so the
        /// result is false whatever the list holds.
        /// </summary>
        protected bool _Filtro_Vacio(Dictionary<string, object> toFiltros, _Tipo_Filtro_String teFiltro, string tcCampo)
        {
            bool tlUnico = false;
            bool tlDesde = false;
            bool tlHasta = false;

            string lcSQLString = string.Empty;
            string lcDesde = string.Empty;
            string lcHasta = string.Empty;
            string lcUnico = string.Empty;
            string lcConCampos = string.Empty;
            object loValor = null;

            tcCampo = tcCampo.Trim();

            //Lista
            toFiltros.TryGetValue(teFiltro.ToString() + "Lista", out loValor);
            if (loValor != null)
            {
                List<string> tlLista = loValor is string ? Convert.ToString(loValor).Split(',').ToList<string>() : (List<string>)loValor;
                if (tlLista.Count > 0)
                {
                    lcSQLString = lcConCampos + tcCampo + " IN (";
                    var loContador = 0;
                    foreach (string u in tlLista)
                    {
                        loContador += 1;
                        lcSQLString += DB.SQLString(u);
                        if (tlLista.Count == loContador)
                            lcSQLString += ")";
                        else
                            lcSQLString += ",";
                    }

                }
            }
            else
            {
                toFiltros.TryGetValue(teFiltro.ToString() + "Desde", out loValor);
                if (loValor != null) { lcDesde = DB.SQLString(Convert.ToString(loValor)); loValor = null; tlDesde = !string.IsNullOrEmpty(lcDesde); }

                toFiltros.TryGetValue(teFiltro.ToString() + "Hasta", out loValor);
                if (loValor != null) { lcHasta = DB.SQLString(Convert.ToString(loValor)); loValor = null; tlHasta = !string.IsNullOrEmpty(lcHasta); }

                toFiltros.TryGetValue(teFiltro.ToString() + "Unico", out loValor);

                if (loValor != null)
                {
                    lcUnico = DB.SQLString(Convert.ToString(loValor)); loValor = null; tlUnico = !string.IsNullOrEmpty(lcUnico);
                }
                else if (!string.IsNullOrWhiteSpace(lcDesde) && !string.IsNullOrWhiteSpace(lcHasta) && lcDesde == lcHasta) { tlUnico = !string.IsNullOrEmpty(lcDesde); }
            }
            return (tlUnico || tlHasta || tlDesde);
        }

        /// <summary>
        /// Passes the enum member's name as the key prefix to the string overload of _Filtro_Fecha.
        /// </summary>
        protected string _Filtro_Fecha(Dictionary<string, object> toFiltros, _Tipo_Filtro_Fecha teFiltro, string tcAlias, string tcCampo, _Operador_Condicional teOperador = _Operador_Condicional.And)
        {
            return this._Filtro_Fecha(toFiltros, teFiltro.ToString(), tcAlias, tcCampo, teOperador);
        }
        #endregion

        #endregion Seccion - Metodos

    }
}
