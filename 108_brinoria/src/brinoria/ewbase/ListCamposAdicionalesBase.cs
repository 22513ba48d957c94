/*
 * Loads, edits and writes back the additional-field values of one record, whose key columns live
 * in the _Codigo dictionary and are turned into SQL filters by _Where. _Load runs the subclass
 * query from _GetSql, wraps each row in a CampoAdicional subtype chosen by its TIPO column, calls
 * the _LoadValores hook and records a SHA1 of all values as the baseline. _Save compares a fresh
 * hash with that baseline and, only once _Load or _CopyInfo has filled the list, runs the INSERT
 * or UPDATE statements built by _CreateSQL, optionally repeating them for the next exercise.
 * Setting _ClienteProveedor or calling _Refresh clears the loaded flag and reloads. MULTICAM rows
 * for one field are rebuilt by _AfterSaveCampoAdicional through the subclass hooks that read and
 * delete them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using brinoria.docsven;
using brinoria.listados.Clases;
using brinoria.db;

namespace brinoria.ewbase
{
    // La clase ListCamposAdicionales contendrá una lista de CamposAdicionales.
    public abstract class ListCamposAdicionalesBase : brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ITraspasoSiguienteEjercicio
    {
        
        
        /// <summary>
        /// Name of the table holding the values, one row per field and key, with CAMPO and VALOR
        /// columns plus the _Codigo key columns.
        /// </summary>
        protected abstract string _Tabla { get; }
        /// <summary>
        /// Column of MCAMPOS used as a flag compared with 1: only fields whose column equals 1 are
        /// inserted by _AddNewValues, deleted by _DeleteCamposVisibles or returned by _GetCampo.
        /// </summary>
        protected abstract string _Campo { get; }
        /// <summary>
        /// Module name given to DB.SQLDatabase in every query; when it is GESTION in any letter
        /// case, _Save may also write to the next exercise.
        /// </summary>
        protected abstract string _DB { get; }

        /// <summary>
        /// Hook run by _Load after the list is built and before the baseline hash is taken, so
        /// values it sets count as unchanged; its result is ignored.
        /// </summary>
        protected abstract bool _LoadValores();
        /// <summary>
        /// Query for _Load; each row must carry TIPO, CODIGO_CAMPO, NOMBRE_CAMPO and VALOR, and a
        /// NULL VALOR marks the field as having no stored value.
        /// </summary>
        protected abstract string _GetSql();

        /// <summary>
        /// SHA1 of the joined values at the last load or save, or empty when any field had no
        /// stored value; _HasChanges compares against it.
        /// </summary>
        private string _cValuesInicial = string.Empty;
        /// <summary>
        /// Set by _Load and _CopyInfo and cleared by _Refresh; _Load does nothing while it is true
        /// and _Save refuses to write while it is false.
        /// </summary>
        private bool _bIsLoad = false;

        protected string _cClienteProveedor;

        /// <summary>
        /// Key columns of the record, name to value; backs _Codigo, which creates it on first use.
        /// </summary>
        private Dictionary<string, string> _oCodigo;

       
        /// <summary>
        /// Must return rows with string columns fichero, codigo and campo, since
        /// _AfterSaveCampoAdicional joins on them before bulk-writing the table to MULTICAM.
        /// </summary>
        public abstract System.Data.DataTable _GetDataMultiCamToUpdate(brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional);
        /// <summary>
        /// Receives the MULTICAM rows already stored for the field; it runs before the bulk write,
        /// so those rows are not stored twice.
        /// </summary>
        public abstract void _DeleteDataMultiCam(System.Data.DataTable toDt, brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional);

        /// <summary>
        /// Read by _Save: any value other than Nada, with _DB as GESTION, repeats the writes for
        /// the next exercise.
        /// </summary>
        public enumerations.AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; set; }

        public string _ClienteProveedor
        {
            get { return _cClienteProveedor; }
            set
            {
                // Any change reloads the list at once through _Refresh, discarding unsaved edits.
                _cClienteProveedor = value;
                _Refresh();
            }
        }

        /// <summary>
        /// Value of the CODIGO key, or an empty string when the dictionary is empty or lacks that
        /// key.
        /// </summary>
        public virtual string _GetCodigo()
        {
            if (_Codigo.Count <= 0 || !_Codigo.ContainsKey("CODIGO"))
                return "";

            return _oCodigo["CODIGO"];
        }

        /// <summary>
        /// Created empty on first read, so _Where and the inserts never see null; assigning
        /// replaces the key set used by later queries but does not reload.
        /// </summary>
        protected Dictionary<string, string> _Codigo
        {
            get
            {
                if (_oCodigo == null)
                {
                    _oCodigo = new Dictionary<string, string>();
                }
                return _oCodigo;
            }
            set { 
                _oCodigo = value;
            }
        }
        /// <summary>
        /// One field with its current and initial value; the initial value is what _CreateSQL
        /// compares against to decide on an UPDATE.
        /// </summary>
        public class CampoAdicional
        {
            private string _cKey;
            private bool _lHasValue;

            protected string _cValorInicial;
            protected string _cValor;
            protected brinoria.ewbase.Clases.CamposAdicionales _oCampoAdicional;
            protected string _cErrorMessage;
            private string _cCodigo;
            private string _cDataBase;
            private string _cNombre;

            /// <summary>
            /// Text of CAMPO=code followed by each key as NAME=value with no separator, each part
            /// passed through DB.SQLString with length 0 and a space; only the first constructor
            /// builds it, so clones hold null here.
            /// </summary>
            internal string _Key => this._cKey;

            

            public string _Codigo => this._cCodigo;
            public string _Descripcion => this._cNombre;
            public string _ErrorMessage => this._cErrorMessage;

            /// <summary>
            /// When unset, a CamposAdicionales is created holding only the database and code,
            /// without the name; the setter copies database, code and name from the new object, or
            /// empty strings for null.
            /// </summary>
            public brinoria.ewbase.Clases.CamposAdicionales _Campo
            {
                get
                {
                    if (this._oCampoAdicional == null)
                    {
                        this._oCampoAdicional = new Clases.CamposAdicionales();
                        this._oCampoAdicional._DataBase = this._cDataBase;
                        this._oCampoAdicional._Codigo = this._cCodigo;
                    }
                    return this._oCampoAdicional;
                }
                set
                {
                    this._oCampoAdicional = value;
                    this._cDataBase = this._oCampoAdicional != null ? this._oCampoAdicional._DataBase : "";
                    this._cCodigo = this._oCampoAdicional != null ? this._oCampoAdicional._Codigo  : "";
                    this._cNombre = this._oCampoAdicional != null ? this._oCampoAdicional._Nombre : "";
                }
            }

            public virtual string _Valor { get => this._cValor; set => this._cValor = value; }
            public virtual string _ValorInicial{ get => this._cValorInicial; set => this._cValorInicial = value; }
            
            /// <summary>
            /// Reading cuts the value to _Campo._Longitud characters: with Longitud 5, ABCDEFG
            /// reads as ABCDE. Writing stores the text unchanged.
            /// </summary>
            public virtual string _Text {
                get
                {
                    // Nos aseguramos que el campo tenga la longitud adecuada.
                    if (this._cValor.Length <= this._Campo._Longitud)
                        return this._cValor;
                    else
                        return this._cValor.Substring(0, this._Campo._Longitud); }
                set { this._cValor = value; }
            }
                        
            /// <summary>
            /// True when the value differs from the value at load or last save, by ordinal string
            /// comparison.
            /// </summary>
            private bool _HasChanges => this._cValor != this._cValorInicial;


            /// <summary>
            /// Fixed at construction from whether the row had a stored VALOR; saving does not
            /// update it.
            /// </summary>
            public bool _HasValue => this._lHasValue;
                        

            /// <summary>
            /// Null or empty values become empty and others are trimmed, and the result is both
            /// current and initial value, so a new field starts unchanged. The second argument is
            /// stored as the field code and the third as the name.
            /// </summary>
            public CampoAdicional(Dictionary<string, string> toCodigo, string tcCampo, string tcNombre, string tcValor, bool tlExist, string tcDb = "GESTION")
            {
                this._cNombre = tcNombre;
                this._cDataBase = tcDb;
                this._cCodigo = tcCampo;
                this._Valor = this._ValorInicial = string.IsNullOrEmpty(tcValor) ? string.Empty : tcValor.Trim();
                this._lHasValue = tlExist;

                this._cKey = $"CAMPO={brinoria.db.DB.SQLString(tcCampo, 0, ' ')}";
                foreach (var item in toCodigo) 
                {
                    this._cKey += $"{item.Key}={brinoria.db.DB.SQLString(item.Value, 0, ' ')}"; 
                }
            }
                                        
            /// <summary>
            /// Takes code, name and database from toCampo through the _Campo setter; _Key is left
            /// unset.
            /// </summary>
            public CampoAdicional(brinoria.ewbase.Clases.CamposAdicionales toCampo, string tcValor, bool tlExist)
            {
                this._Campo = toCampo;
                this._Valor = this._ValorInicial = string.IsNullOrEmpty(tcValor) ? string.Empty : tcValor.Trim();
                this._lHasValue = tlExist;
            }

            /// <summary>
            /// Always yields a plain CampoAdicional through the second constructor, so the
            /// overrides of the logical and date subtypes do not carry over, and the value is
            /// trimmed again.
            /// </summary>
            public CampoAdicional _Clone()
            {
                return new ListCamposAdicionalesBase.CampoAdicional(this._Campo, this._Valor, this._HasValue);
            }

            /// <summary>
            /// Accepts any value and clears the previous error; subclasses may override it to
            /// reject values and set _cErrorMessage.
            /// </summary>
            public virtual bool _ValidaValor(string tcValor)
            {
                this._cErrorMessage = "";
                return true;
            }

            


        }

        protected class CampoAdicionalLogico : CampoAdicional
        {
            /// <summary>
            /// Unlike the base type, the value is returned without cutting it to the field length.
            /// </summary>
            public override string _Text
            {
                get { return this._cValor; }
                set { this._cValor = value; }
            }
            /// <summary>
            /// Arguments pass through by position, so the second becomes the field code and the
            /// third the name, whatever the parameter names here.
            /// </summary>
            public CampoAdicionalLogico(Dictionary<string, string> toCodigo, string tcNombre, string tcCampo, string tcValor, bool tlExist, string tcDb = "GESTION")
                : base(toCodigo, tcNombre, tcCampo, tcValor, tlExist, tcDb)
            {
            }
        }

        /// <summary>
        /// Date field whose empty value reads as null through _Valor and whose _Text is reformatted
        /// when the value parses as a date.
        /// </summary>
        protected class CampoAdicionalFecha : CampoAdicional
        {
            public override string _Text
            {
                get { return this._ValidaFormato(this._Valor); }
                set
                {
                    // Goes to the base setter, which stores into _cValor directly, so a null
                    // written here stays null, unlike through the _Valor setter.
                    base._Text = value;
                }
            }
            public override string _Valor
            {
                // El control de fecha FA_DATETIMEPICKER limpia con null.
                get { if (!string.IsNullOrEmpty(this._cValor))
                        return this._cValor;
                    else
                        return null; }

                // Null, as sent by the date control, is stored as an empty string; the getter
                // turns empty back into null.
                set {

                    if (value == null)
                        value = string.Empty;

                    this._cValor = value; }
            }

            /// <summary>
            /// Parses with the current culture; a date in a field of length 10 gets a four-digit
            /// year, any other length a two-digit year, and empty or unparseable text is returned
            /// unchanged.
            /// </summary>
            private string _ValidaFormato(string tcFecha)
            {

                DateTime ldFecha;
                if (!string.IsNullOrEmpty(tcFecha) && DateTime.TryParse(tcFecha, out ldFecha))
                {
                    // Formato por defecto.
                    tcFecha = this._Campo._Longitud == 10 ? ldFecha.ToString("dd/MM/yyyy") : ldFecha.ToString("dd/MM/yy");
                }
                return tcFecha;
            }
            public CampoAdicionalFecha(Dictionary<string, string> toCodigo, string tcNombre, string tcCampo, string tcValor, bool tlExist, string tcDb = "GESTION")
                : base(toCodigo, tcNombre, tcCampo, tcValor, tlExist, tcDb)
            {
            }
        }

        /// <summary>
        /// Field of type H; it keeps every behaviour of the base type.
        /// </summary>
        protected class CampoAdicionalLink : CampoAdicional
        {
            public CampoAdicionalLink(Dictionary<string, string> toCodigo, string tcNombre, string tcCampo, string tcValor, bool tlExist, string tcDb = "GESTION")
                : base(toCodigo, tcNombre, tcCampo, tcValor, tlExist, tcDb)
            {
            }
        }

        /// <summary>
        /// Backing list, created on first access by _ListaCampos.
        /// </summary>
        private System.ComponentModel.BindingList<CampoAdicional> _oValores;
        public System.ComponentModel.BindingList<CampoAdicional> _ListaCampos
        {
            get
            {
                if (this._oValores == null)
                    this._oValores = new System.ComponentModel.BindingList<CampoAdicional>();
                return this._oValores;
            }
        }

        /// <summary>
        /// Hook before a field definition is saved; the base always allows it.
        /// </summary>
        public virtual bool _BeforeSaveCampoAdicional(brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional)
        {
            return true;
        }

        /// <summary>
        /// True when at least one field had a stored value at construction; false for an empty
        /// list.
        /// </summary>
        public bool _HasValues()
        {
            return this._ListaCampos.Any(f => f._HasValue);
        }

        /// <summary>
        /// Compares the baseline with a fresh hash; while the baseline is empty because a field
        /// lacked a stored value, any non-empty hash counts as a change.
        /// </summary>
        public bool _HasChanges()
        {
            return (this._cValuesInicial != this._GetSha1Values() );
        }

        /// <summary>
        /// Rebuilds the MULTICAM rows for one field: takes the rows the subclass wants stored,
        /// keeps the VALOR of rows already there, deletes the old rows and bulk-writes the new set;
        /// the result is that of the bulk write.
        /// </summary>
        public virtual bool _AfterSaveCampoAdicional(brinoria.ewbase.Clases.CamposAdicionales toCampoAdicional, bool lbSave = true)
        {
          
            DataTable dataToUpdate = new DataTable();

            DataTable lodt = this._GetDataMultiCamToUpdate(toCampoAdicional);

            // Existing rows for this field code only, across every FICHERO and CODIGO.
            brinoria.db.DB.SQLExec($"SELECT FICHERO, CODIGO, CAMPO, VALOR FROM {DB.SQLDatabase(this._DB, "MULTICAM")} WHERE CAMPO = {DB.SQLString(toCampoAdicional?._Codigo)} ", ref dataToUpdate);

            // When nothing is stored yet, the subclass table is written as returned, with no
            // delete.
            if (dataToUpdate != null && dataToUpdate.Rows.Count > 0)
            {
                // Conservamos los valores ya existentes para no duplicar campos al volver a grabarlos.
                lodt = lodt
                        .AsEnumerable()
                        .GroupJoin(dataToUpdate.AsEnumerable(),
                                    a => new { fichero = a.Field<string>("fichero").Trim(), codigo = a.Field<string>("codigo").Trim(), campo = a.Field<string>("campo").Trim() },
                                    b => new { fichero = b.Field<string>("fichero").Trim(), codigo = b.Field<string>("codigo").Trim(), campo = b.Field<string>("campo").Trim() },
                                    (a, leftJoin) => new { a, leftJoin = leftJoin })
                                    .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                                        ((a, c) => new
                                        {
                                            fichero = a.a.Field<string>("fichero"),
                                            codigo = a.a.Field<string>("codigo").Trim(),
                                            campo = a.a.Field<string>("campo"),
                                            valor = c != null ? c.Field<string>("valor") : ""                                            
                                        })
                                    ).__CopyToDataTable();

                // lodt now holds each requested row with the stored valor of the row matching its
                // trimmed fichero, codigo and campo, or empty if none; the old rows are removed so
                // the bulk write does not duplicate them.
                this._DeleteDataMultiCam(dataToUpdate, toCampoAdicional);


            }

            // Grabamos en un volcado en lugar de uno a uno.                        
            return brinoria.db.DB._SQLVolcadoMasivo(lodt, DB.SQLDatabase(this._DB, "MULTICAM"));

        }

        /// <summary>
        /// Replaces this list with clones of toList's fields and marks it loaded so _Save can
        /// write; the baseline hash and key set are not copied, and the result is always true.
        /// </summary>
        public bool _CopyInfo(ListCamposAdicionalesBase toList)
        {
            this._ListaCampos.Clear();
            foreach (CampoAdicional loCampoAdicional in toList._ListaCampos)
            {
                this._ListaCampos.Add(loCampoAdicional._Clone());
            }
            this._bIsLoad = true;


            return true;
        }

        /// <summary>
        /// Joins each key as prefix.NAME = quoted value with AND between them: keys K1 and K2 with
        /// prefix M give M.K1 = ... AND M.K2 = .... With no keys it returns an empty string, which
        /// callers put right after WHERE, so at least one key is needed.
        /// </summary>
        protected virtual string _Where(string tcPrefix = "")
        {
            string lcSql = "";
            // An empty prefix stays empty; any other gets a trailing dot.
            tcPrefix = string.IsNullOrEmpty(tcPrefix) ? tcPrefix : string.Format("{0}.", tcPrefix);

            foreach (KeyValuePair<string, string> loCodigo in this._Codigo)
            {
                lcSql += " " + string.Format("{3} {2}{0} = {1} ", loCodigo.Key, DB.SQLString(loCodigo.Value), tcPrefix, string.IsNullOrEmpty(lcSql) ? "" : "AND");

            }
            return lcSql;
        }

        /// <summary>
        /// Fills the list once; returns false without querying when already loaded, so _Refresh is
        /// the way to reload.
        /// </summary>
        public bool _Load()
        {
            DataTable ldtTabla = new DataTable();
            if (!this._bIsLoad)
            {
                brinoria.db.DB.SQLExec(this._GetSql(), ref ldtTabla);

                this._ListaCampos.Clear();
                foreach (DataRow rOpcion in ldtTabla.Rows)
                {
                    CampoAdicional loCampo = null;
                    // L, D and H pick the logical, date and link subtypes; any other TIPO,
                    // including NULL, which converts to empty, gives the base type.
                    switch (System.Convert.ToString(rOpcion["TIPO"]))
                    {
                        case "L":
                            loCampo = new ListCamposAdicionalesBase.CampoAdicionalLogico(this._Codigo, System.Convert.ToString(rOpcion["CODIGO_CAMPO"]), System.Convert.ToString(rOpcion["NOMBRE_CAMPO"]), System.Convert.ToString(rOpcion["VALOR"]), !rOpcion.IsNull("VALOR"), this._DB);
                            break;

                        case "D":
                            loCampo = new ListCamposAdicionalesBase.CampoAdicionalFecha(this._Codigo, System.Convert.ToString(rOpcion["CODIGO_CAMPO"]), System.Convert.ToString(rOpcion["NOMBRE_CAMPO"]), System.Convert.ToString(rOpcion["VALOR"]), !rOpcion.IsNull("VALOR"), this._DB);
                            break;

                        case "H":
                            loCampo = new ListCamposAdicionalesBase.CampoAdicionalLink(this._Codigo, System.Convert.ToString(rOpcion["CODIGO_CAMPO"]), System.Convert.ToString(rOpcion["NOMBRE_CAMPO"]), System.Convert.ToString(rOpcion["VALOR"]), !rOpcion.IsNull("VALOR"), this._DB);
                            break;

                        default:
                            loCampo = new ListCamposAdicionalesBase.CampoAdicional(this._Codigo, System.Convert.ToString(rOpcion["CODIGO_CAMPO"]), System.Convert.ToString(rOpcion["NOMBRE_CAMPO"]), System.Convert.ToString(rOpcion["VALOR"]), !rOpcion.IsNull("VALOR"), this._DB);
                            break;
                    }


                    this._ListaCampos.Add(loCampo);
                }


                // Runs before the baseline so values set by the hook are not seen as changes.
                this._LoadValores();
                // An empty baseline is used when any field lacked a stored value, which keeps
                // _HasChanges reporting a change.
                this._cValuesInicial = (this._ListaCampos.Where(f => !f._HasValue).Count() > 0 ? "" : this._GetSha1Values());
                this._bIsLoad = true;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Values joined with | in list order and hashed; null values join as empty, so both the
        /// order and the count of fields affect the result.
        /// </summary>
        private string _GetSha1Values()
        {
            return brinoria.functions.FUNCTIONS._SHA1(String.Join("|", this._ListaCampos.Select(f => f._Valor)));
        }

        /// <summary>
        /// Inserts, for every MCAMPOS row whose _Campo column is 1, a row with that code, an empty
        /// value and this record's key values, in one INSERT ... SELECT.
        /// </summary>
        public bool _AddNewValues()
        {
            string lcCampos = String.Join(", ", this._Codigo.Keys);
            string lcValores = String.Join(", ", this._Codigo.Values.Select(f => DB.SQLString(f)));


            return brinoria.db.DB.SQLExec(string.Format(
                "INSERT INTO {0} (CAMPO, VALOR, {3}) SELECT CODIGO,'', {4} FROM {1} WHERE {2} = 1 ",
                    DB.SQLDatabase(this._DB, this._Tabla), DB.SQLDatabase(this._DB, "MCAMPOS"), this._Campo, lcCampos, lcValores));
        }


        /// <summary>
        /// Writes only when the hash differs from the baseline; returns false only when there are
        /// changes but nothing was loaded, and true otherwise, including when nothing changed.
        /// </summary>
        public bool _Save()
        {
            string lcSql;
            bool lbRetorno = true;

            if (this._HasChanges())
            {
                if (this._bIsLoad)
                {
                    lcSql = this._CreateSQL(this._DB);
                    if (!string.IsNullOrEmpty(lcSql))
                        brinoria.db.DB.SQLExec(lcSql);

                    if (this._DB.ToUpper() == "GESTION" && 
                        this._TraspasoUltimoEjercicio != enumerations.AccionTraspasoUltimoEjercicio.Nada)
                    {
                        // Same statements against the next exercise: an Ejercicio_EW of 24 gives
                        // 25, passed to DB.SQLDatabase in place of _DB; the UPDATE check still
                        // uses the initial values read from this exercise.
                        lcSql = this._CreateSQL((Convert.ToInt32(DB.Ejercicio_EW) + 1).ToString());
                        if (!string.IsNullOrEmpty(lcSql))
                            brinoria.db.DB.SQLExec(lcSql);
                    }


                    // Hemos salvado los datos, así que nos aseguramos que no estén marcados
                    // como cambiados.
                    this._ListaCampos.ToList().ForEach(f =>
                        {
                            // Null date values become empty initial values, matching how
                            // _CreateSQL normalises them, so the next save compares like with
                            // like.
                            f._ValorInicial = (string.IsNullOrEmpty(f._Valor) ? string.Empty : f._Valor);
                        });

                    // New baseline, empty again while any field is flagged as having no stored
                    // value.
                    this._cValuesInicial = (this._ListaCampos.Where(f => !f._HasValue).Count() > 0 ? "" : this._GetSha1Values());
                }
                else
                    lbRetorno = false;

            }
            return lbRetorno;
        }

        /// <summary>
        /// Reads the CAMPO codes already stored for this key, then inserts a row for each field
        /// without one and updates fields whose value differs from the initial value; unchanged
        /// existing fields add nothing, and an empty string means nothing to run.
        /// </summary>
        private string _CreateSQL(string tcDB)
        {
            StringBuilder loSQLBuilder = new StringBuilder();
            string lcCampos = String.Join(", ", this._Codigo.Keys);
            string lcValores = String.Join(", ", this._Codigo.Values.Select(f => DB.SQLString(f)));
            string lcValor;

            DataTable ldtTabla = new DataTable();
            brinoria.db.DB.SQLExec("SELECT CAMPO FROM " + DB.SQLDatabase(tcDB, this._Tabla) + " WHERE " + _Where(""), ref ldtTabla);

            foreach (CampoAdicional loCampo in this._ListaCampos)
            {
                // Null, which date fields return for empty, is written as an empty string.
                lcValor = string.IsNullOrEmpty(loCampo._Valor) ? string.Empty : loCampo._Valor;
                // The match is on the exact CAMPO text against the field code, with no trimming.
                if (!ldtTabla.AsEnumerable().Any(f => Convert.ToString(f["CAMPO"]) == loCampo._Codigo))
                {
                    loSQLBuilder.AppendFormat("INSERT INTO {0} (CAMPO, VALOR, {1}) VALUES ({2},  {3}, {4} );  ",
                        DB.SQLDatabase(tcDB, this._Tabla), lcCampos, brinoria.db.DB.SQLString(loCampo._Campo._Codigo), brinoria.db.DB.SQLString(lcValor), lcValores);
                }
                else if (lcValor != loCampo._ValorInicial)
                    loSQLBuilder.AppendLine("UPDATE " + DB.SQLDatabase(tcDB, this._Tabla) + " SET valor=" +
                                              brinoria.db.DB.SQLString(lcValor) + " WHERE " + _Where("") + " AND campo=" +
                                              brinoria.db.DB.SQLString(loCampo._Codigo) + ";");
            }
            return loSQLBuilder.ToString();
        }

        /// <summary>
        /// Removes every row of _Tabla for this key, whatever its flag in MCAMPOS.
        /// </summary>
        public virtual bool _Delete()
        {
            

            return brinoria.db.DB.SQLExec(string.Format("DELETE FROM {0} WHERE {1} ", DB.SQLDatabase(this._DB, this._Tabla), this._Where("")));
        }
        
        /// <summary>
        /// Removes only rows whose field has 1 in the _Campo column of MCAMPOS, with the key filter
        /// written against the ml alias.
        /// </summary>
        private bool _DeleteCamposVisibles()
        {
            return brinoria.db.DB.SQLExec(string.Format(
                " DELETE  ml FROM {0} as ml INNER JOIN {1} as mc ON  mc.CODIGO = ml.CAMPO WHERE {2} AND mc.{3} = 1 ",
                DB.SQLDatabase(this._DB, this._Tabla), DB.SQLDatabase(this._DB, "MCAMPOS"), _Where("ml"), this._Campo));
                    
        }


        /// <summary>
        /// Two parameters per field, wc_CANombre plus code with the trimmed name and wc_CAValor
        /// plus code with the value or empty; Dictionary.Add throws if two fields share a code. The
        /// argument is not read.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            Dictionary<string,object> dicRetorno = new Dictionary<string, object>();
            
            // Inicializamos siempre los parámetros comunes                        
            foreach (CampoAdicional campoAdicional in this._ListaCampos)
            {                                
                 dicRetorno.Add(string.Format("wc_CANombre{0}", campoAdicional._Codigo), campoAdicional._Descripcion.Trim()); 
                 dicRetorno.Add(string.Format("wc_CAValor{0}", campoAdicional._Codigo), campoAdicional._Valor == null ? string.Empty : campoAdicional._Valor);
            }

            return dicRetorno;
        }

        /// <summary>
        /// Get-only with an initializer, so it always reports NoTraspasado.
        /// </summary>
        public enumerations.ResultadoTraspasoSiguienteEjercicio _ResultadoTraspasoSiguienteEjercicio { get; } = enumerations.ResultadoTraspasoSiguienteEjercicio.NoTraspasado;

        /// <summary>
        /// Leaves _Codigo empty; keys must be added before any query, since _Where builds the
        /// filters from them.
        /// </summary>
        protected ListCamposAdicionalesBase() 
        {
        }

        /// <summary>
        /// Starts with the single key CODIGO.
        /// </summary>
        protected ListCamposAdicionalesBase(string tcCodigo) 
        {
            this._Codigo.Add("CODIGO", tcCodigo);
        }

        public string _Modulo => this._DB;

        /// <summary>
        /// Sales and purchase types share codes: PropuestaCompra gives 3, while AlbaranVenta,
        /// AlbaranCompra and any type not listed give 1.
        /// </summary>
        public string _GetTipo(docsven.eTipoDocumento toTipo)
        {
            string lcRetorno;
            switch (toTipo)
            {


                case docsven.eTipoDocumento.AlbaranVenta:
                    lcRetorno = "1";
                    break;
                case docsven.eTipoDocumento.PedidoVenta:
                    lcRetorno = "2";
                    break;
                case docsven.eTipoDocumento.PresupuestoVenta:
                    lcRetorno = "4";
                    break;
                case docsven.eTipoDocumento.DepositoVenta:
                    lcRetorno = "5";
                    break;
                case docsven.eTipoDocumento.AlbaranCompra:
                    lcRetorno = "1";
                    break;
                case docsven.eTipoDocumento.PedidoCompra:
                    lcRetorno = "2";
                    break;
                case docsven.eTipoDocumento.PropuestaCompra:
                    lcRetorno = "3";
                    break;
                case docsven.eTipoDocumento.DepositoCompra:
                    lcRetorno = "4";
                    break;

                default:
                    lcRetorno = "1";
                    break;
            }
            return lcRetorno;
        }

        /// <summary>
        /// Drops the loaded state and reloads, so unsaved edits are lost; returns the _Load result,
        /// which is true here.
        /// </summary>
        public bool _Refresh()
        {
            this._bIsLoad = false;
            return this._Load();
        }
        /// <summary>
        /// When loaded, returns the first listed field with that code or null; otherwise queries
        /// just that field without adding it to the list.
        /// </summary>
        public CampoAdicional _GetCampo(string tcCodigoCampo)
        {
            CampoAdicional loCamoAdicional = null;

            if (this._bIsLoad)
            {
                var query = from loCampoAdicional in this._ListaCampos
                            where loCampoAdicional._Codigo == tcCodigoCampo
                            select loCampoAdicional;

                
                loCamoAdicional = query == null ? null : query.FirstOrDefault();
            }
            else
            {            
                DataTable ldtTabla = new DataTable();

                // The C flag test in WHERE drops rows with no matching MCAMPOS entry, so only
                // stored rows of this key whose field is flagged 1 come back.
                brinoria.db.DB.SQLExec(string.Format("SELECT M.*, C.CODIGO as 'CODIGO_CAMPO', C.NOMBRE as 'NOMBRE_CAMPO' , C.TIPO FROM {2} M LEFT JOIN {0} C ON M.CAMPO = C.CODIGO AND C.CODIGO = {4} AND {1} WHERE C.{3} = 1 ", 
                        DB.SQLDatabase(this._DB, "MCAMPOS"), this._Where("M"), DB.SQLDatabase(this._DB, this._Tabla), this._Campo, DB.SQLString(tcCodigoCampo)), ref ldtTabla);

                foreach (DataRow rOpcion in ldtTabla.Rows)
                {
                    // There is no H case here, so a link field comes back as the base type; with
                    // several rows the last one wins, and with none the result is null.
                    switch (System.Convert.ToString(rOpcion["TIPO"]))
                    {
                        case "L":
                            loCamoAdicional = new ListCamposAdicionalesBase.CampoAdicionalLogico(this._Codigo, System.Convert.ToString(rOpcion["CODIGO_CAMPO"]), System.Convert.ToString(rOpcion["NOMBRE_CAMPO"]), System.Convert.ToString(rOpcion["VALOR"]), !rOpcion.IsNull("VALOR"), this._DB);
                            break;

                        case "D":
                            loCamoAdicional = new ListCamposAdicionalesBase.CampoAdicionalFecha(this._Codigo, System.Convert.ToString(rOpcion["CODIGO_CAMPO"]), System.Convert.ToString(rOpcion["NOMBRE_CAMPO"]), System.Convert.ToString(rOpcion["VALOR"]), !rOpcion.IsNull("VALOR"), this._DB);
                            break;


                        default:
                            loCamoAdicional = new ListCamposAdicionalesBase.CampoAdicional(this._Codigo, System.Convert.ToString(rOpcion["CODIGO_CAMPO"]), System.Convert.ToString(rOpcion["NOMBRE_CAMPO"]), System.Convert.ToString(rOpcion["VALOR"]), !rOpcion.IsNull("VALOR"), this._DB);
                            break;
                    }
                }
            }
            return loCamoAdicional;
        }


    }
}
