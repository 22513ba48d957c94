/*
 * Declares the data-access contract the rest of the program uses to reach SQL databases. It covers
 * reading single values or whole rows, running statements with or without parameters, and running
 * one statement across several ejercicios. It also builds database-qualified table names, checks
 * whether databases, tables and fields exist, and groups work through SQLBegin, SQLCommit and
 * SQLRollback. AliasDB, ObtenerDbComunes and Ejercicio_EW are settable state exposed next to the
 * methods. The ManteTRel_ methods each take a Type plus SQL text for table maintenance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Management;
using System.Windows.Forms;
using brinoria.db.interficies;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.formul;
using brinoria.objetos;
using brinoria.reports;
using System.Drawing.Printing;
using brinoria.tpv.Clases;
using brinoria.contabilidad;
using brinoria.tpv;
using brinoria.docsven;
using brinoria.images;
using System.Collections;

namespace brinoria.interficies
{
    /// <summary>
    /// Interfaz de la clase que inteacciona con la base de datos
    /// </summary>
    public interface IBaseDA
    {

        #region Properties and Fields

        /// <summary>
        /// Diccionario con la correspondencia del alias y la base de datos fisica
        /// Para interactuar con una base de datos alias usaremos el nombre del alias como prefijo en el nombre de tabla e ignoraremos los parámetros de ejercicio e instancia <empty>/SPA/ etc.
        /// </summary>
        Dictionary<string, string> AliasDB
        {
            get;
            set;
        }
        /// <summary>
        /// Obtiene las bases de datos comunes
        /// </summary>
        string ObtenerDbComunes
        {
            get;
            set;
        }


        /// <summary>
        /// Obtiene el ejercicio en el que se está ejecluto actualmente el SQL.
        /// </summary>
        string Ejercicio_EW
        {
            get;
            set;
        }
        #endregion

        #region Methods
        /// <summary>
        /// tnLongitud defaults to 0, tcRelleno to a space and tlIzquierda to false, so a
        /// one-argument call uses all three defaults.
        /// </summary>
        string SQLString(object txValor, int tnLongitud = 0, char tcRelleno = ' ', bool tlIzquierda = false);

        object SQLValor(string tcTabla, string tcWhere, string tcClave, string tcValor, String tcDatabase = "GESTION");

        /// <summary>
        /// Array overload: field names and key values come as two arrays instead of one pair.
        /// </summary>
        object SQLValor(string tcTabla, string[] tcWhere, object[] tcClave, string tcValor, String tcDatabase = "GESTION");

        string SQLDatabase(string tcDatabase, string tcTabla);

        /// <summary>
        /// With tlSys optional, a two-argument call fits both this and the previous overload; C#
        /// then prefers the one that needs no default argument.
        /// </summary>
        string SQLDatabase(string tcDatabase, string tcTabla, bool tlSys = false);

        string SQLDatabaseReal(string tcDatabaseReal, string tcTabla);

        string SQLDatabase(string tcTabla);

        void Registrar_Error(Exception toEx);

        int SQLAnchuraCampo(string tcDatabaseLogica, string tcTabla, string tcCampo);

        string GetCodigoGrupoPrincipal();

        void PreloadSchemas();

        /// <summary>
        /// The database checked defaults to ZALLAVIASYS when none is given.
        /// </summary>
        bool SQLExisteTabla(string tcNombreTabla, string tcNombreBBDD = "ZALLAVIASYS");

        /// <summary>
        /// Takes the database first and the table second, the reverse order of SQLExisteTabla.
        /// </summary>
        bool SQLExisteTablaBBDD(string tcNombreBBDD, string tcNombreTabla);

        bool SQLExisteBBDD(string tcNombreBBDD);

        string SQLIif(string tcExpreVerif, string tcExpreCierta, string tcExpreFalse);

        bool SQLExecEjer(string tcSql, string[] tcEjercicios);

        /// <summary>
        /// Runs tcSql for the ejercicios listed in tcEjercicios and fills dtTabla, which is passed
        /// by ref.
        /// </summary>
        bool SQLExecEjer(string tcSql, ref DataTable dtTabla, string[] tcEjercicios);

        bool SQLExec(string tcSql);

        /// <summary>
        /// dtTabla is passed by ref, so the implementation may hand back a different instance;
        /// tnNumeroRegistros defaults to 0 and tlNoResetDataTable to false.
        /// </summary>
        bool SQLExec(string tcSql, ref DataTable dtTabla, int tnNumeroRegistros = 0, bool tlNoResetDataTable = false);

        /// <summary>
        /// Reports the affected row count through an out parameter alongside the bool result.
        /// </summary>
        bool SQLExec(string tcSql, out int tnFilasAfectadas);

        bool SQLExecParams(string sql, ref DataTable tabla, IEnumerable<IQueryParams> parameters, int tnNumeroRegistros = 0, bool tlNoResetDataTable = false);

        bool SQLExecParams(string tcSql, IEnumerable<IQueryParams> parameters);

        bool SQLExecParams(string sql, out int filasAfectadas, IEnumerable<IQueryParams> parameters);

        bool _EsPenultimoEjercicio();

        /// <summary>
        /// SQLBegin, SQLCommit and SQLRollback take no arguments, so the transaction they act on is
        /// held by the implementation, not passed in by the caller.
        /// </summary>
        void SQLBegin();

        void SQLCommit();

        void SQLRollback();

        string SQLTrue();

        string SQLFalse();

        void _SetTimeCacheTo(Int32 tnMinutos);

        bool _UsamosCache();

        bool SQLExisteCampo(string tcNombreModulo, string tcNombreTabla, string tcNombreCampo);

        /// <summary>
        /// Returns a whole row as a dictionary keyed by string instead of one value; tcDatabase
        /// defaults to GESTION.
        /// </summary>
        Dictionary<string, object> SQLREGValor(string tcTabla, string tcWhere, string tcClave, String tcDatabase = "GESTION");

        Dictionary<string, object> SQLREGValor(string tcTabla, string[] tcWhere, object[] tcClave, String tcDatabase = "GESTION");

        ITableInformationSchema TablesInformationSchema(string tcDatabase, string tcTabla);

        bool SQLExecEjerParams(string tcSql, ref DataTable dtTabla, string[] tcEjercicios, IEnumerable<IQueryParams> parameters);

        bool ManteTRel_ValidarDato(Type type, string tcSql, ref DataTable tdtValor);

        bool ManteTRel_TraspasarSiguienteEjercicio(Type type, string tcSql);

        void ManteTRel_LoadItems(Type type, string tcSql, ref DataTable tdtItems);

        bool ManteTRel_LoadItem(Type type, string tcSql, ref DataTable tdtItem);

        bool ManteTRel_Actualizar_Registro_Tabla(Type type, string tcSql);

        bool ManteTRel_SaveItem(Type type, string tcSql);

        bool ManteTRel_BorrarTodosRegistros(Type type, string tcSql);

        bool ManteTRel_BorrarRegistroDataRow(Type type, string tcSql);

        bool ManteTRel_BorrarRegistroLinTRel(Type type, string tcSql);

        bool ManteTRel_MaxLinea(Type type, string tcSql, ref DataTable tdtMaxLin);

        #endregion
    }
}
