/*
 * Maintains conciliation rules stored in the "reglas" table of the COMUNES database, exposing each
 * column as a string property read and written through the base class's _Campo by mapped field
 * name. Passing a code to the constructor loads that record, and _Suma_Numero assigns new codes of
 * the form AUT plus seven digits. Before a save, the field checks in _Save_Before_noEsperaCodigo
 * must pass before Validar looks for a conflicting rule. After a successful delete, the rule's
 * code is blanked in the CONCILIA table of GESTION.
 */
#undef DEBUG
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.Odbc;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

using brinoria.@global;

using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Attributes;

namespace brinoria.contabilidad
{
    public class Reglas : ewbase.ewMante
    {
        public bool _EnUso;

        [FieldName("Concepto")]
        [DisplayName("CONCEPTO")]
        public string _Concepto
        {
            // Convert.ToString turns null or DBNull into an empty string, so the Trim calls in
            // Validar and the save checks get "" for missing values.
            get { return Convert.ToString(_Campo(GetFieldName("_Concepto"))); }
            set { _Campo(GetFieldName("_Concepto"), value); }
        }

        [FieldName("Textbus")]
        [DisplayName("TEXTBUS")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Textbus
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Textbus"))); }
            set { _Campo(GetFieldName("_Textbus"), value); }
        }

        [FieldName("Ctadebe")]
        [DisplayName("CTADEBE")]
        public string _Ctadebe
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Ctadebe"))); }
            set { _Campo(GetFieldName("_Ctadebe"), value); }
        }

        [FieldName("Ctahaber")]
        [DisplayName("CTAHABER")]
        public string _Ctahaber
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Ctahaber"))); }
            set { _Campo(GetFieldName("_Ctahaber"), value); }
        }

        [FieldName("Banco")]
        [DisplayName("BANCO")]
        public string _Banco
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Banco"))); }
            set { _Campo(GetFieldName("_Banco"), value); }
        }

        [FieldName("Textdef")]
        [DisplayName("TEXTDEF")]
        [DefaultValue("")]
        [DataType(DataType.Text)]
        public string _Textdef
        {
            get { return Convert.ToString(_Campo(GetFieldName("_Textdef"))); }
            set { _Campo(GetFieldName("_Textdef"), value); }
        }

        public Reglas()
        {
            Inicializar();
        }

        public Reglas(string tcCodigo)
        {
            // Inicializar has to run first because it sets the key, database and table that _Load
            // uses, and it resets _Codigo to empty, which would overwrite a code assigned earlier.
            Inicializar();
            _Codigo = tcCodigo;
            _Load();
        }

        void Inicializar()
        {
            _Clave = "Codigo";
            _DataBase = "COMUNES";
            _Tabla = "reglas";

            _TituloMantenimiento = "Mantenimiento de reglas de conciliación";
            _Pantalla = "Reglas";

            _FormManteBaseType = typeof(frmReglas);

            _Codigo = string.Empty;
        }

        public override bool _Suma_Numero()
        {
            DataTable loTabla = new DataTable();

            _Codigo = "";

            // Takes the last seven characters of the highest matching code. For example, a maximum
            // of AUT0000041 gives "0000041", which becomes 41 + 1 = 42 and then AUT0000042.
            DB.SQLExec(String.Format("SELECT RIGHT( Max([CODIGO]), 7 ) FROM {0} WHERE [CODIGO] LIKE 'AUT[0-9][0-9][0-9][0-9][0-9][0-9][0-9]%' ", DB.SQLDatabase("COMUNES", "REGLAS")), ref loTabla);
            // With no matching codes, MAX returns NULL, so the first column is empty and numbering
            // starts at AUT0000001.
            if (loTabla.Rows.Count > 0 && !String.IsNullOrEmpty(loTabla.Rows[0][0].ToString()))
            {
                _Codigo = "AUT" + (Convert.ToInt32(loTabla.Rows[0][0]) + 1).ToString().PadLeft(7, '0');
            }
            else
            {
                _Codigo = "AUT0000001";
            }

            // Both branches assign a non-empty code, so this returns true unless the conversion
            // above throws.
            return !string.IsNullOrEmpty(_Codigo);
        }

        public Boolean Validar()
        {
            Boolean llValida = true;
            DataTable loTabla = new DataTable();

            // Searches for a different rule (CODIGO !=) that has the same concept, search text and
            // bank. The {0} placeholder is filled with the table name when the query runs.
            string lcSQL = "SELECT * FROM {0} WHERE CODIGO != " + DB.SQLString(_Codigo.Trim()) + " AND CONCEPTO = " + DB.SQLString(_Concepto.Trim()) + " AND TEXTBUS = " + DB.SQLString(_Textbus.Trim()) + " AND BANCO = " + DB.SQLString(_Banco.Trim()) + " ";

            // If both accounts are filled, any rule matching the three fields counts as a
            // conflict. If only one account is filled, the conflicting rule must also have that
            // account filled. For example, a debit-only rule does not clash with an otherwise
            // identical credit-only rule.
            if (string.IsNullOrEmpty(_Ctadebe.Trim()) || string.IsNullOrEmpty(_Ctahaber.Trim()))
            {
                if (!string.IsNullOrEmpty(_Ctadebe.Trim()))
                {
                    lcSQL += " AND NOT ( CTADEBE IS NULL OR CTADEBE = '')";
                }
                if (!string.IsNullOrEmpty(_Ctahaber.Trim()))
                {
                    lcSQL += " AND NOT ( CTAHABER IS NULL OR CTAHABER = '')";
                }
            }

            DB.SQLExec(String.Format(lcSQL, DB.SQLDatabase("COMUNES", "REGLAS")), ref loTabla);
            // Any returned row whose first column is non-empty marks this rule as a duplicate.
            if (loTabla.Rows.Count > 0 && !String.IsNullOrEmpty(loTabla.Rows[0][0].ToString()))
            {
                llValida = false;
            }

            return llValida;
        }

        public override bool _Save_Before()
        {
            Boolean llOk = base._Save_Before();

            // No checks are made while the record is still waiting for a code.
            if (_Estado != _EstadosMantenimiento.EsperandoCodigo)
            {
                // Validar runs only when the field checks passed, because llOk is tested first.
                llOk = _Save_Before_noEsperaCodigo(llOk);
                if (llOk && !(Validar()))
                {
                    // The wording is chosen by which account fields are filled, matching the
                    // filter Validar added for that case.
                    if ((!string.IsNullOrEmpty(_Ctadebe.Trim()) && !string.IsNullOrEmpty(_Ctahaber.Trim())))
                    {
                        _Error_Message = "No se puede guardar esta regla porque actualmente existe otra regla con las mismas condiciones y valor informado en el campo cuenta DEBE y/o HABER.";
                    }
                    else if (!string.IsNullOrEmpty(_Ctadebe.Trim()))
                    {
                        _Error_Message = "No se puede guardar esta regla porque actualmente existe otra regla con las mismas condiciones y valor informado en el campo cuenta DEBE.";
                    }
                    else
                    {
                        _Error_Message = "No se puede guardar esta regla porque actualmente existe otra regla con las mismas condiciones y valor informado en el campo cuenta HABER.";
                    }

                    if (_FormMante != null)
                    {
                        // A duplicate error is shown on the bank control.
                        _FormMante._SetError_OnControl("_Banco", _Error_Message);
                    }

                    llOk = false;
                }
            }

            return llOk;
        }

        public Boolean _Save_Before_noEsperaCodigo(Boolean llOk)
        {
            // Each check runs only if the earlier ones passed, so _Error_Message keeps the first
            // failure and only one control is marked.
            if (llOk && string.IsNullOrEmpty(_Concepto.Trim()))
            {
                _Error_Message = "No se puede dejar en blanco el campo 'Concepto común'.";

                if (_FormMante != null)
                {
                    _FormMante._SetError_OnControl("_Concepto", _Error_Message);
                }

                llOk = false;
            }


            if (llOk && string.IsNullOrEmpty(_Textbus.Trim()))
            {
                _Error_Message = "No se puede dejar en blanco el campo 'Texto a buscar'.";

                if (_FormMante != null)
                {
                    _FormMante._SetError_OnControl("_Textbus", _Error_Message);
                }

                llOk = false;
            }

            // At least one account is required. This also means Validar never runs with both
            // accounts empty.
            if (llOk && string.IsNullOrEmpty(_Ctadebe.Trim()) && string.IsNullOrEmpty(_Ctahaber.Trim()))
            {
                _Error_Message = "No se pueden dejar en blanco los campos 'Cuenta debe' y 'Cuenta haber'. Al menos uno de los dos campos se debe informar.";

                if (_FormMante != null)
                {
                    _FormMante._SetError_OnControl("_Ctadebe", _Error_Message);
                }

                llOk = false;
            }

            return llOk;
        }

        public override bool _Delete()
        {
            // The code is captured before base._Delete, so the CONCILIA update uses the deleted
            // rule's code whatever the base call does to the record state.
            string lcCodigo = _Codigo;
            bool lbOk = base._Delete();

            if (lbOk)
            {
                // Quita la regla borrada de las partidas que la tuviesen aplicada.
                DB.SQLExec(" UPDATE " + DB.SQLDatabase("GESTION", "CONCILIA") + " SET REGLA = ''  WHERE regla = " + DB.SQLString(lcCodigo));
            }

            return lbOk;
        }
    }
}
