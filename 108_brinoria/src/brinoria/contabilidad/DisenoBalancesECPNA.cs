/*
 * Sets up the design of the recognised income and expense statement, stored in table ECPN as type
 * "N" and filtered to that type in navigation and browser. Because the designs built on ECPN are
 * kept apart by type, the code is kept as "CODE|N" in the base and returned without the suffix.
 * Duplicar follows the same order as the other designs: save, copy rows, save again.
 */
using System;

namespace brinoria.contabilidad
{
    public class DisenoBalancesECPNA : DisenoBalances
    {
        public DisenoBalancesECPNA()
            : base()
        {
            this._Clave = "CODIGO,TIPO";
            this._Tabla = "ECPN";
            this._Pantalla = "ECPNA";
            this._Pb = "N";
            Navegacion._Condicion = " TIPO = 'N' ";
            this._Browser_Campos_No_Visibles = "TIPO";
            this._Browser_Clave = "CODIGO,TIPO";
            this._Browser_Condicion = " TIPO = 'N' ";
            this._TituloMantenimiento = "Diseño de balance de estado de ingresos y gastos reconocidos";
            this._FormManteBaseType = typeof(brinoria.contabilidad.frmDisenoBalances);

            _Load();
        }

        public DisenoBalancesECPNA(string codigo) : this()
        {
            _Codigo = codigo;
        }

        /// <summary>
        /// Getter example: a stored "A01|N" returns "A01"; a value with no bar, or with a bar at
        /// position 0, comes back unchanged. Setter example: "A01" is stored as "A01|N"; a value
        /// that already holds a bar, or is blank, is stored as given.
        /// </summary>
        public override string _Codigo
        {
            get
            {
                string _cod = base._Codigo;
                if (! String.IsNullOrWhiteSpace(_cod) &&  _cod.IndexOf("|") > 0)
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
        }

        public override bool Duplicar(string nuevoCodigo)
        {
            // The initializer runs after the constructor, so _Pb is already "N" when the _Codigo
            // setter appends it.
            var copia = new DisenoBalancesECPNA()
            {
                _Codigo = nuevoCodigo,
                _Nombre = _Nombre,
                _Tipo_Informe = _Tipo_Informe
            };
            copia._Save();

            return _anuales.Duplicar(nuevoCodigo) && copia._Save();
        }

        public override string _ObtenerNumero()
        {
            return this._ObtenerNumero(this._Tabla, this._Pb);
        }
    }
}
