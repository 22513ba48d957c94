/*
 * Holds one database group entry used by the database diagnostics: group code and name, type,
 * database name, addon, default flag, existence flag and exercise. It is built either from
 * explicit values or from a DataRow. Both constructors call DB._SQLExisteBBDD, so creating an
 * instance queries the server to fill _Existe.
 */
using System;
using System.Data;

namespace brinoria.ewbase.Diagnostico
{
    public class InfoGrupos
    {
        private DataBasePruebaDiagnosticaBase.TipoBd _cTipo = DataBasePruebaDiagnosticaBase.TipoBd.vacio;
        private bool _cPredeterminado = false;
        private bool _lExiste = false;
        public string _Grupo { get { return _cGrupo; } set { _cGrupo = value; } }
        public string _NombreGrupo { get { return _cNombreGrupo; } set { _cNombreGrupo = value; } }
        public DataBasePruebaDiagnosticaBase.TipoBd _Tipo { get { return _cTipo; } set { _cTipo = value; } }
        public string _Addon { get { return _cAddon; } set { _cAddon = value; } }
        public string _Bd { get { return _cBd; } set { _cBd = value; } }
        public bool _Predeterminado { get { return _cPredeterminado; } set { _cPredeterminado = value; } }
        public bool _Existe { get { return _lExiste; } set { _lExiste = value; } }
        public string _Ejercicio { get { return _cEjercicio; } set { _cEjercicio = value; } }

        private string _cGrupo = "";
        private string _cNombreGrupo = "";
        private string _cAddon = "";
        private string _cBd = "";
        private string _cEjercicio = "";

        /// <summary>
        /// Leaves addon and exercise as empty strings and the default flag as false.
        /// </summary>
        public InfoGrupos(string tcGrupo, string tcNombreGrupo, DataBasePruebaDiagnosticaBase.TipoBd tcTipo, string tcBd)
        {
            this._Grupo = tcGrupo;
            this._NombreGrupo = tcNombreGrupo;
            this._Tipo = tcTipo;
            this._Bd = tcBd;
            this._Existe = brinoria.db.DB._SQLExisteBBDD(this._Bd);
        }
        /// <summary>
        /// Expects the columns grupo, nombregrupo, tipo, bd, addon, predeterminado and ejercicio.
        /// Convert.ToString turns DBNull into an empty string, but Convert.ToBoolean throws on
        /// DBNull in predeterminado.
        /// </summary>
        public InfoGrupos(DataRow dtRow)
        {
            this._Grupo = Convert.ToString(dtRow["grupo"]).Trim();
            this._NombreGrupo = Convert.ToString(dtRow["nombregrupo"]).Trim();
            // Trimming first lets padded values in the row still match, while a value such as
            // "Comunes" in another letter case maps to vacio.
            this._Tipo = this.GetTipoBd(Convert.ToString(dtRow["tipo"]).Trim());
            this._Bd = Convert.ToString(dtRow["bd"]).Trim();
            this._Addon = Convert.ToString(dtRow["addon"]).Trim();
            this._Predeterminado = Convert.ToBoolean(dtRow["predeterminado"]);
            // Relies on _Bd having been assigned above.
            this._Existe = brinoria.db.DB._SQLExisteBBDD(this._Bd);
            this._Ejercicio = Convert.ToString(dtRow["ejercicio"]).Trim();

        }

        /// <summary>
        /// The match is exact and case-sensitive; any other text, including padding, maps to vacio.
        /// </summary>
        private DataBasePruebaDiagnosticaBase.TipoBd GetTipoBd(string tcTipo)
        {
            switch (tcTipo)
            {
                case "comunes":
                    return DataBasePruebaDiagnosticaBase.TipoBd.comunes;
                case "ejercicio":
                    return DataBasePruebaDiagnosticaBase.TipoBd.ejercicio;
                case "addon":
                    return DataBasePruebaDiagnosticaBase.TipoBd.addon;
                default:
                    return DataBasePruebaDiagnosticaBase.TipoBd.vacio;
            }
        }

    }
}
