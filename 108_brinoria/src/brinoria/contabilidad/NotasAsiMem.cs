/*
 * Edits memory notes stored in ASIMEM, each tied to an accounting entry in ASIENTOS that is found
 * by company and entry number. Setting _Numero loads the entry's lines in LINEA order and formats
 * their debit and credit amounts. It then sets _Codigo to the ASI of the first line, first moving
 * an existing note from another line's ASI onto that one. _Load works out the entry number from
 * _Codigo before calling the base load, and _Save fills the company and ASI fields when they are
 * blank. Every query filters by the EMPRESA field or, when that is blank, by the global wc_empresa
 * variable.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using System;
using System.Data;
using System.Linq;
using System.Web;
using brinoria.global.Diccionarios;

namespace brinoria.contabilidad
{
   public class NotasAsiMem : ewMante
   {

        /// <summary>
        /// Holds the last number given to _Numero, and keeps it even when that number finds no
        /// lines.
        /// </summary>
        private string _nNumero = "";
        private string _cFecha = "";
        /// <summary>
        /// Holds the loaded entry's lines, with DEBE_TEXT and HABER_TEXT filled in and with
        /// ASI_NOTA set on each line whose ASI already has a row in ASIMEM.
        /// </summary>
        private System.Data.DataTable _odt;

        public string _Empresa
        {
            get
            {
                // Falls back to the global company when the field is missing or blank, so queries
                // that run before a record is loaded still filter by a company.
                if (!_lisCampos.ContainsKey("EMPRESA") || String.IsNullOrEmpty(Convert.ToString(_lisCampos["EMPRESA"]._NewVal)))
                {
                    return Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                }

                return Convert.ToString(_lisCampos["EMPRESA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("EMPRESA"))
                { _lisCampos["EMPRESA"]._NewVal = value; }
            }
        }

        public string _Numero
        {
            get { return _nNumero; }
            set
            {
                _nNumero = value;
                // Assigning a number loads the entry at once, which can change _Codigo and re-key
                // rows in ASIMEM; an empty value clears the loaded lines, code and date.
                _LoadNumero(value);
            }
        }

        /// <summary>
        /// The display name is the ASI code, and assignments to it are ignored.
        /// </summary>
        public override string _Nombre { get { return _Codigo; } set { } }

        public System.Data.DataTable _Asientos { get { return _odt; } }

        public string _Tipo
        {
            get
            {
                if (!_lisCampos.ContainsKey("NOTA"))
                {
                    return String.Empty;
                }

                return Convert.ToString(_lisCampos["NOTA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("NOTA"))
                { _lisCampos["NOTA"]._NewVal = value; }
            }
        }

        public string _Observaciones
        {
            get
            {
                if (!_lisCampos.ContainsKey("OBSERVA"))
                {
                    return String.Empty;
                }

                return Convert.ToString(_lisCampos["OBSERVA"]._NewVal);
            }
            set
            {
                if (_lisCampos.ContainsKey("OBSERVA"))
                { _lisCampos["OBSERVA"]._NewVal = value; }
            }
        }

        public string _Fecha { get { return this._cFecha; } }

        public NotasAsiMem()
        {
            _Init();
        }

        public NotasAsiMem(string tcCodigo)
        {
            _Init();
            _Codigo = tcCodigo;
        }

        private void _Init()
        {
            _lTodos = true;

            _Clave = "ASI";
            _DataBase = "Gestion";
            _Tabla = "ASIMEM";
            _TituloMantenimiento = "Mantenimiento de notas";


            _Browser_Clave = "ASI";
            _Browser_Campos_No_Visibles = "ASI,LINEA";
            _Browser_Campos = "NUMERO, DEFINICION";
            _Browser_Titulos_Campos = "Número, Descripción";
            _Browser_Datatable_Personalizado = _DataTablePersonalizadoBrownser();
            _Browser_Campo_Predet = "DEFINICION";

            Navegacion._CampoOrdenPrincipal = "NUMERO";
            Navegacion._Tabla = "ASIENTOS";
            // The condition is built only once, with the company known when the object is
            // constructed.
            Navegacion._Condicion = String.Format("EMPRESA = '{0}' ", _Empresa.Replace("'", "''"));

            _TituloMenu = "Nota para la memoria";
            _TituloCabecera = "Notas para la memoria";
            _FormManteBaseType = typeof(Forms.frmMantenimientoNotas);
            _Pantalla = "MNOTAS";

        }

        private System.Data.DataTable _DataTablePersonalizadoBrownser()
        {
            DataTable odt = new DataTable();

            DB.SQLExec(String.Format("SELECT NUMERO, DEFINICION, LINEA, ASI FROM {0} WHERE EMPRESA = '{1}' ", DB.SQLDatabase("GESTION", "ASIENTOS"), _Empresa.Replace("'", "''")), ref odt);

            // CopyToDataTable throws on an empty sequence, so an empty result is returned as it
            // is.
            if (odt.Rows.Count <= 0)
            {
                return odt;
            }

            // Keeps one row per entry number, the one with the lowest LINEA; for example, rows for
            // NUMERO 7 with LINEA 2 and 1 give only the LINEA 1 row.
            return odt.AsEnumerable().GroupBy(loField => new { NUMERO = loField["NUMERO"] }).Select(g => g.OrderBy(loField => loField["LINEA"]).First()).CopyToDataTable();

        }

        public override void _Load()
        {
            DataTable ldtNumero = new DataTable();

            if (!String.IsNullOrEmpty(_Codigo))
            {
                DB.SQLExec(String.Format("SELECT NUMERO FROM {0} WHERE EMPRESA = '{1}' AND ASI = '{2}' ", DB.SQLDatabase("GESTION", "ASIENTOS"), _Empresa.Replace("'", "''"), _Codigo.Replace("'", "''")), ref ldtNumero);

                // When no ASIENTOS row has this ASI, _Numero keeps its previous value.
                if (ldtNumero.Rows.Count > 0)
                {
                    _Numero = Convert.ToString(ldtNumero.Rows[0]["NUMERO"]);
                }
            }
            else
            {
                _Numero = String.Empty;
            }

            // Runs after the _Numero setter, so the base load sees the ASI code that _TrataCodigo
            // may have put in place.
            base._Load();
        }

        public bool _LoadNumero(string tcNumeroAsi)
        {
            if (String.IsNullOrEmpty(tcNumeroAsi))
            {
                _Codigo = "";
                _cFecha = "";
                _odt = new System.Data.DataTable();
            }
            else if (_LoadAsientos(tcNumeroAsi))
            {
                var lcTrataCodigo = _TrataCodigo();
                if(_Codigo != lcTrataCodigo)
                {
                    _Codigo = lcTrataCodigo;
                }
                // The date is taken from the first line, parsed with DateTime.Parse under the
                // current culture, and then reformatted.
                DateTime lodFecha = DateTime.Parse(Convert.ToString(_odt.Rows[0]["FECHA"]));
                _cFecha = lodFecha.ToString(EW_GLOBAL._CustomFormatDate);
                return true;
            }

            // Reached for an empty number or for an entry with no lines; in the second case
            // _Codigo and _cFecha keep their old values.
            return false;
        }

        private string _TrataCodigo()
        {
            // ASI_NOTA is non-null only on lines whose ASI already has a row in ASIMEM, and the
            // first such value is used.
            var lcAsi = _odt.AsEnumerable().Where(loRow => loRow.IsNull("ASI_NOTA") == false).Select(loRow => Convert.ToString(loRow["ASI_NOTA"])).FirstOrDefault();

            if (string.IsNullOrEmpty(lcAsi) == false && Convert.ToString(_odt.Rows[0]["ASI"]) != lcAsi)
            {
                // Example: with lines A1 (LINEA 1) and A2, and a note stored under A2, the ASIMEM
                // rows are re-keyed from A2 to A1, so the note moves to the first line's ASI.
                _ChangeAsi(Convert.ToString(_odt.Rows[0]["ASI"]), lcAsi);
            }

            lcAsi = Convert.ToString(_odt.Rows[0]["ASI"]);

            return lcAsi;
        }

        private bool _LoadAsientos(string tcNumeroAsi)
        {
            ewMascara loMascaraPrecios = new ewMascara(KeyDiccionarioMascara.wc_precioven);
            // The pattern comes from the sale-price mask, and its trailing space ends up in each
            // formatted amount.
            string lcFormatoNUMBER = "{0:" + loMascaraPrecios._Mascara_Net + "} ";

            _odt = new System.Data.DataTable();
            if (!String.IsNullOrWhiteSpace(tcNumeroAsi))
            {
                // OUTER APPLY keeps every ASIENTOS line and gives a null ASI_NOTA when ASIMEM has
                // no row for that ASI; the two empty text columns are filled in below.
                DB.SQLExec(String.Format("SELECT a.LINEA, a.CUENTA, a.ASI, a.FECHA, a.NUMERO, a.DEFINICION, a.DEBE, a.HABER, '' as DEBE_TEXT, '' as HABER_TEXT, a.FACTURA " +
                                         ", b.ASI as ASI_NOTA " +
                                         " FROM {0} a " +
                                         " OUTER APPLY(SELECT TOP 1 ASI FROM {3} WHERE ASI = a.ASI AND EMPRESA = '{1}'  ) as b " +
                                         " WHERE a.EMPRESA = '{1}' AND a.NUMERO = '{2}' ORDER BY LINEA ASC ",
                                         DB.SQLDatabase("GESTION", "ASIENTOS"), _Empresa.Replace("'", "''"), tcNumeroAsi.Replace("'", "''"), DB.SQLDatabase("GESTION", "ASIMEM")), ref _odt);


                if (_odt.Rows.Count > 0)
                {
                    Decimal lcValue;
                    foreach (DataRow loRow in _odt.Rows)
                    {
                        // Only positive amounts get text, so zero, negative or unparseable values
                        // stay empty; for example, DEBE 0 with HABER 150 shows only the HABER
                        // text.
                        if (Decimal.TryParse(Convert.ToString(loRow["DEBE"]), out lcValue) && lcValue > Decimal.Zero)
                        {
                            loRow["DEBE_TEXT"] = String.Format(lcFormatoNUMBER, Convert.ToDecimal(loRow["DEBE"]));
                        }

                        if (Decimal.TryParse(Convert.ToString(loRow["HABER"]), out lcValue) && lcValue > Decimal.Zero)
                        {
                            loRow["HABER_TEXT"] = String.Format(lcFormatoNUMBER, Convert.ToDecimal(loRow["HABER"]));
                        }
                    }
                }
            }

            return _odt.Rows.Count > 0;
        }

        public override bool _Save()
        {
            // A blank company and a blank ASI are filled from the global company and the current
            // _Codigo before the base save runs.
            if (String.IsNullOrEmpty(Convert.ToString(_lisCampos["EMPRESA"]._NewVal)))
            {
                _lisCampos["EMPRESA"]._NewVal = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            }

            if (String.IsNullOrEmpty(Convert.ToString(_lisCampos["ASI"]._NewVal)))
            {
                _lisCampos["ASI"]._NewVal = _Codigo;
            }

            return base._Save();
        }

        /// <summary>
        /// Manda a actualizar el asiento tambien en la tabla hermana.
        /// </summary>
        public void _ChangeAsi(string tcAsi, string tcAsiCodigo = "")
        {
            // With no second argument, the rows keyed by the current _Codigo are renamed to tcAsi.
            tcAsiCodigo = (String.IsNullOrEmpty(tcAsiCodigo)) ? _Codigo : tcAsiCodigo;
            DB.SQLExec(String.Format(" UPDATE {0} SET ASI = '{1}' WHERE ASI = '{2}' AND EMPRESA = '{3}' ", DB.SQLDatabase("GESTION", "ASIMEM"), (tcAsi ?? "").Replace("'", "''"), (tcAsiCodigo ?? "").Replace("'", "''"), _Empresa.Replace("'", "''")));
        }



    }
}
