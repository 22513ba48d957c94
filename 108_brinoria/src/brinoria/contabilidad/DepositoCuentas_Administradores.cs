/*
 * Keeps ten free-text administrator entries for the current company in the DC_ADM table of the
 * GESTION database, one row per POSICION from 1 to 10, and exposes them as _Administrador1 to
 * _Administrador10. The company code comes from the global wc_empresa variable, read when the
 * object is built. The constructor sets the ewMante maintenance metadata and then calls _Load.
 * _Load creates the ten rows when the company has none and otherwise copies each row's ADMINISTRA
 * into the matching property. _Save writes the properties back one position at a time, and _Cancel
 * reloads from the database.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.global;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class DepositoCuentas_Administradores : ewMante
    {
        internal DepositoCuentas _parent_Biz_Rule;

        /// <summary>
        /// DefaultValue is only metadata and does not assign the field, so each slot stays null
        /// until _Load finds its row; _Save turns null into an empty string.
        /// </summary>
        [DefaultValue("")]
        string __Administrador1;

        [DefaultValue("")]
        string __Administrador2;

        [DefaultValue("")]
        string __Administrador3;

        [DefaultValue("")]
        string __Administrador4;

        [DefaultValue("")]
        string __Administrador5;

        [DefaultValue("")]
        string __Administrador6;

        [DefaultValue("")]
        string __Administrador7;

        [DefaultValue("")]
        string __Administrador8;

        [DefaultValue("")]
        string __Administrador9;

        [DefaultValue("")]
        string __Administrador10;

        /// <summary>
        /// Plain pass-through properties with no change tracking; the number in each name is the
        /// POSICION it is loaded from and saved to.
        /// </summary>
        public String _Administrador1
        {
            get { return __Administrador1; }
            set { __Administrador1 = value; }
        }

        public String _Administrador2
        {
            get { return __Administrador2; }
            set { __Administrador2 = value; }
        }

        public String _Administrador3
        {
            get { return __Administrador3; }
            set { __Administrador3 = value; }
        }

        public String _Administrador4
        {
            get { return __Administrador4; }
            set { __Administrador4 = value; }
        }

        public String _Administrador5
        {
            get { return __Administrador5; }
            set { __Administrador5 = value; }
        }

        public String _Administrador6
        {
            get { return __Administrador6; }
            set { __Administrador6 = value; }
        }

        public String _Administrador7
        {
            get { return __Administrador7; }
            set { __Administrador7 = value; }
        }

        public String _Administrador8
        {
            get { return __Administrador8; }
            set { __Administrador8 = value; }
        }

        public String _Administrador9
        {
            get { return __Administrador9; }
            set { __Administrador9 = value; }
        }

        public String _Administrador10
        {
            get { return __Administrador10; }
            set { __Administrador10 = value; }
        }

        /// <summary>
        /// Field initializers run before the constructor body, so the company code is ready when
        /// the constructor assigns _Codigo; both globals are read once per instance, and later
        /// changes to them are not seen.
        /// </summary>
        internal string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();
        internal string _lcAny = EW_GLOBAL._GetVariable("wc_any").ToString().Trim();

        public DepositoCuentas_Administradores()
        {
            // Called with no argument, so _Codigo is first set to an empty string and then
            // replaced with the company code before loading.
            inicializarConstructor();

            _Codigo = _lcEmpresa;
            _Load();
        }

        private void inicializarConstructor(string tcCodigo = "")
        {
            _Clave = "CODIGO,CODIGODC";
            _DataBase = "GESTION";
            _Tabla = "DC_ADM";
            _Pantalla = "DEPOCUEN";
            _FormManteBaseType = typeof(frmDepositoCuentas);
            _Codigo = tcCodigo;
        }

        /// <summary>
        /// Reloads after the base cancel so the properties go back to the values stored in DC_ADM,
        /// dropping unsaved edits.
        /// </summary>
        public override void _Cancel()
        {
            base._Cancel();
            this._Load();
        }

        public override void _Load()
        {
            _Pantalla = "DEPOCUEN";

            // COMPROBAR QUE EL REGISTRO EXISTE Y CREARLO EN CASO DE QUE NO
            DataTable ldt = new DataTable();
            // Fetches every row for the company in one query, and the ten position lookups below
            // all read from this result.
            string vcSql = "SELECT * FROM " + DB.SQLDatabase("GESTION", "DC_ADM") + " WHERE codigo = " + DB.SQLString(_lcEmpresa);
            DB.SQLExec(vcSql, ref ldt);

            // With no rows for the company, ten placeholder rows are inserted for POSICION 1 to 10
            // with ADMINISTRA set to a single space, giving _Save's UPDATEs a row to match. The
            // method then returns without reading, so the properties keep their current values
            // (null on a fresh instance).
            if (ldt != null && ldt.Rows.Count == 0)
            {
                string vcInsert = "INSERT INTO " + DB.SQLDatabase("GESTION", "DC_ADM") + " (Codigo, POSICION, ADMINISTRA) VALUES ({0}, '{1}', '{2}')";
                for (int i = 1; i <= 10; i++)
                {
                    DB.SQLExec(string.Format(vcInsert, DB.SQLString(_lcEmpresa), i, " "));
                }
                return;
            }

            //CODIGO	POSICION	ADMINISTRA

            //1		Nombre Si es individual o Nombre y Apellidos
            //2		Apellidos
            //3		D.N.I.
            //4		Documento acreditativo de la identidad
            //5		Número
            //6		País de emisión / Expedidor
            //7		Representando a
            //8		N.I.F.
            //9			Datos del documento notarial de apoderamiento
            //10			Protocolo

            // Administrador1
            DataRow ldtAdmin1 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 1).FirstOrDefault();
            // Field<int> expects POSICION to be a non-null integer. If a position is duplicated,
            // FirstOrDefault takes the first match. A missing position leaves the property
            // unchanged rather than cleared. Convert.ToString turns a DBNull ADMINISTRA into an
            // empty string. The nine lookups below follow the same rules.
            if (ldtAdmin1 != null) _Administrador1 = Convert.ToString(ldtAdmin1["ADMINISTRA"]);

            // Administrador2
            DataRow ldtAdmin2 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 2).FirstOrDefault();
            if (ldtAdmin2 != null) _Administrador2 = Convert.ToString(ldtAdmin2["ADMINISTRA"]);

            // Administrador3
            DataRow ldtAdmin3 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 3).FirstOrDefault();
            if (ldtAdmin3 != null) _Administrador3 = Convert.ToString(ldtAdmin3["ADMINISTRA"]);

            // Administrador4
            DataRow ldtAdmin4 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 4).FirstOrDefault();
            if (ldtAdmin4 != null) _Administrador4 = Convert.ToString(ldtAdmin4["ADMINISTRA"]);

            // Administrador5
            DataRow ldtAdmin5 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 5).FirstOrDefault();
            if (ldtAdmin5 != null) _Administrador5 = Convert.ToString(ldtAdmin5["ADMINISTRA"]);

            // Administrador6
            DataRow ldtAdmin6 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 6).FirstOrDefault();
            if (ldtAdmin6 != null) _Administrador6 = Convert.ToString(ldtAdmin6["ADMINISTRA"]);

            // Administrador7
            DataRow ldtAdmin7 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 7).FirstOrDefault();
            if (ldtAdmin7 != null) _Administrador7 = Convert.ToString(ldtAdmin7["ADMINISTRA"]);

            // Administrador8
            DataRow ldtAdmin8 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 8).FirstOrDefault();
            if (ldtAdmin8 != null) _Administrador8 = Convert.ToString(ldtAdmin8["ADMINISTRA"]);

            // Administrador9
            DataRow ldtAdmin9 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 9).FirstOrDefault();
            if (ldtAdmin9 != null) _Administrador9 = Convert.ToString(ldtAdmin9["ADMINISTRA"]);

            // Administrador10
            DataRow ldtAdmin10 = ldt.AsEnumerable().Where(row => row.Field<int>("POSICION") == 10).FirstOrDefault();
            if (ldtAdmin10 != null) _Administrador10 = Convert.ToString(ldtAdmin10["ADMINISTRA"]);
        }

        public override bool _Save()
        {
            int i = 1;
            string lcEmpresa = DB.SQLString(_lcEmpresa);
            // {0} and {1} each appear twice, so one Format call fills both SET and WHERE: for
            // company 01 and position 3 the filter becomes codigo = (DB.SQLString of 01) AND
            // POSICION = 3.
            string vcUpdate = "UPDATE " + DB.SQLDatabase("GESTION", "DC_ADM") + " SET CODIGO = {0}, POSICION = {1}, ADMINISTRA = {2} WHERE codigo = {0} AND POSICION = {1}";
            // The && chain runs the updates in order from position 1 to 10. It stops at the first
            // SQLExec that returns false, so positions after a failure are not written and the
            // result is true only when all ten succeed.
            return i != 0 &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 1, DB.SQLString(_Administrador1 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 2, DB.SQLString(_Administrador2 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 3, DB.SQLString(_Administrador3 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 4, DB.SQLString(_Administrador4 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 5, DB.SQLString(_Administrador5 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 6, DB.SQLString(_Administrador6 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 7, DB.SQLString(_Administrador7 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 8, DB.SQLString(_Administrador8 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 9, DB.SQLString(_Administrador9 ?? string.Empty))) &&
                   DB.SQLExec(string.Format(vcUpdate, lcEmpresa, 10, DB.SQLString(_Administrador10 ?? string.Empty)));
        }
    }
}
