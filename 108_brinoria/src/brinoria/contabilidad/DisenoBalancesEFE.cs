/*
 * Sets up the cash flow statement design: table ECPN, type "F", column type "L", navigation and
 * browser limited to TIPO 'F', and a column-based edit form. The code carries a "|F" suffix in
 * storage and is returned bare. _Load builds the row table with type "F" and the observation and
 * sign tables with the column type "L"; Duplicar copies all three before the final save of the
 * header copy.
 */
using System;

namespace brinoria.contabilidad
{
    public class DisenoBalancesEFE : DisenoBalances
    {
        public DisenoBalancesEFE()
            : base()
        {
            this._Clave = "CODIGO,TIPO";
            this._Tabla = "ECPN";
            this._Pantalla = "EFE";
            this._Pb = "F";
            this._PbColumna = "L";
            Navegacion._Condicion = " TIPO = 'F' ";
            this._Browser_Campos_No_Visibles = "TIPO";
            this._Browser_Clave = "CODIGO,TIPO";
            this._Browser_Condicion = " TIPO = 'F' ";
            this._TituloMantenimiento = "Diseño de balance estado de flujos de efectivo";
            this._FormManteBaseType = typeof(brinoria.contabilidad.frmDisenoBalancesColumnas);

            _Load();
        }

        public DisenoBalancesEFE(string codigo)
            : this()
        {
            _Codigo = codigo;
        }

        /// <summary>
        /// Example: "E5" is stored as "E5|F" and read back as "E5"; blank values or ones already
        /// holding a bar are stored as given.
        /// </summary>
        public override string _Codigo
        {
            get
            {
                string _cod = base._Codigo;
                if (!String.IsNullOrWhiteSpace(_cod) && _cod.IndexOf("|") > 0)
                {
                    _cod = _cod.Split(new string[] { "|" }, StringSplitOptions.None)[0].ToString().Trim();
                }
                return _cod;
            }
            set
            {
                if (!string.IsNullOrWhiteSpace(value) && value.IndexOf("|") < 0)
                {
                    value = value + "|" + _Pb;
                }
                base._Codigo = value;
            }
        }

        public override void _Load()
        {
            base._Load();
            this._anuales = new DisenoBalances_TablaAnuales(this._Codigo, this._Pb);
            // Observations and signs are keyed by the column type _PbColumna, not by _Pb.
            this._anualesObs = new brinoria.contabilidad.DisenoBalances_TablaBalObsv(this._Codigo, _PbColumna);
            this._anualesSigno = new brinoria.contabilidad.DisenoBalances_TablaBalSigno(this._Codigo, _PbColumna);
        }

        public override bool Duplicar(string nuevoCodigo)
        {
            var copia = new DisenoBalancesEFE()
            {
                _Codigo = nuevoCodigo,
                _Nombre = _Nombre,
                _Tipo_Informe = _Tipo_Informe
            };
            copia._Save();

            // Evaluated left to right and stops at the first false, so later tables are not copied
            // once one fails.
            return this._anuales.Duplicar(nuevoCodigo) && this._anualesObs.Duplicar(nuevoCodigo) && this._anualesSigno.Duplicar(nuevoCodigo) && copia._Save();

        }
        public override string _ObtenerNumero()
        {
            return this._ObtenerNumero(this._Tabla, this._Pb);
        }
    }
}
