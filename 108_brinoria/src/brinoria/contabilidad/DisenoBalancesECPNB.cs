/*
 * Sets up the total changes in equity statement design: table ECPN, type "T", column type "C",
 * navigation and browser limited to TIPO 'T', and a column-based edit form. The code is stored
 * with a "|T" suffix and returned without it, as in the other ECPN designs. _Load adds both the
 * row table and the IS table, and Duplicar copies both before the final save of the header copy.
 */
using System;

namespace brinoria.contabilidad
{
    public class DisenoBalancesECPNB : DisenoBalances
    {
        public DisenoBalancesECPNB()
            : base()
        {
            this._Clave = "CODIGO,TIPO";
            this._Tabla = "ECPN";
            this._Pantalla = "ECPNB";
            this._Pb = "T";
            this._PbColumna = "C";
            Navegacion._Condicion = " TIPO = 'T' ";
            this._Browser_Campos_No_Visibles = "TIPO";
            this._Browser_Clave = "CODIGO,TIPO";
            this._Browser_Condicion = " TIPO = 'T' ";
            this._TituloMantenimiento = "Diseño de balance de estado total de cambios";
            this._FormManteBaseType = typeof(brinoria.contabilidad.frmDisenoBalancesColumnas);

            _Load();
        }

        public DisenoBalancesECPNB(string codigo)
            : this()
        {
            _Codigo = codigo;
        }

        /// <summary>
        /// Example: setting "X1" stores "X1|T" and reading it returns "X1"; blank values and values
        /// already containing a bar pass through unchanged.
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
            this._anualesIS = new DisenoBalances_TablaAnuales_IS(this._Codigo, this._Pb);
        }

        public override bool Duplicar(string nuevoCodigo)
        {
            var copia = new DisenoBalancesECPNB()
            {
                _Codigo = nuevoCodigo,
                _Nombre = _Nombre,
                _Tipo_Informe = _Tipo_Informe
            };
            copia._Save();

            // Evaluated left to right: if the row copy fails, the IS rows are not copied and the
            // header copy is not saved a second time.
            return this._anuales.Duplicar(nuevoCodigo) && this._anualesIS.Duplicar(nuevoCodigo) && copia._Save();
        }
        public override string _ObtenerNumero()
        {
            return this._ObtenerNumero(this._Tabla, this._Pb);
        }
    }
}
