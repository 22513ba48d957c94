// Written from its callers (frmCuentasContables): the due days (giros) of an account that is its
// own related entity (465 and short/long-term debt accounts), kept in GIRO_CUE (CUENTA, GIRO, LINEA,
// PRCREPARTO) as Nivel3 reads them; the same relation as the supplier's Giros over GIRO_PRO. The
// payment forecasts read them through _Giros() and _GirosPrc(), as they read the supplier's.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;

namespace brinoria.contabilidad
{
    public partial class Cuenta
    {
        private Giros _oGiros;

        public Giros _TRelGiros
        {
            get
            {
                if (_oGiros == null)
                {
                    _oGiros = new Giros(_Codigo) { _ewMantePrincipal = this };
                    _oGiros._Load();
                }
                else if (Convert.ToString(_oGiros._Claves._Cuenta._Valor) != _Codigo)
                {
                    _oGiros._Claves._Cuenta._Valor = _Codigo;
                    _oGiros._Load();
                }
                _AddManteTRel(_oGiros);
                return _oGiros;
            }
        }

        /// <summary>
        /// Días de vencimiento de la cuenta, de menor a mayor, como Proveedor._Giros(); null sin código.
        /// </summary>
        public List<int> _Giros()
        {
            if (string.IsNullOrWhiteSpace(_Codigo)) return null;
            return _TRelGiros._Items.Where(g => g.Fila_Plena()).OrderBy(g => g._Giro).Select(g => g._Giro).ToList();
        }

        /// <summary>
        /// Días de vencimiento y porcentaje de reparto de la cuenta, numerados 1, 2, 3... por día,
        /// como Proveedor._GirosPrc(); null sin código.
        /// </summary>
        public List<ewbase.Clases.LineaGiro> _GirosPrc()
        {
            if (string.IsNullOrWhiteSpace(_Codigo)) return null;
            int lnNumGiro = 0;
            return _TRelGiros._Items.Where(g => g.Fila_Plena()).OrderBy(g => g._Giro)
                .Select(g => new ewbase.Clases.LineaGiro { _NumGiro = ++lnNumGiro, _Giro = g._Giro, _Porcentaje = g._Porcentaje }).ToList();
        }

        /// <summary>
        /// Relación para mantenimiento de los giros de pago de la cuenta.
        /// </summary>
        public class Giros : ewManteTRel<Giros.Giro, Giros.Clave>
        {
            public override string _NombreManteTRel { get { return "Giros"; } }

            public Giros()
            {
                CrearEstructura();
            }

            public Giros(string tcCuenta)
            {
                CrearEstructura();
                _Claves._Cuenta._Valor = tcCuenta;
            }

            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Giro_cue";
                _Condicion = "";
                ewMascara loMascaraGiro = new ewMascara("999");
                loMascaraGiro._Rango_Max = 999;
                loMascaraGiro._Rango_Min = 0;
                ewMascara loMascaraPorcentaje = new ewMascara("999.99");
                loMascaraPorcentaje._Rango_Max = 100.00M;
                loMascaraPorcentaje._Rango_Min = 0.01M;

                _AddCampoTRel("_Cuenta", "Cuenta", false, true, false, "", gridColumnsTypes.Texto);
                // The forecast number is shown only; _Load numbers it.
                _AddCampoTRel("_NumGiro", "", true, false, false, "Nº previsión", gridColumnsTypes.Número, loMascaraGiro);
                _AddCampoTRel("_Giro", "Giro", true, true, true, "Días de vencimiento", gridColumnsTypes.Número, loMascaraGiro)._PermiteDuplicados = false;
                _AddCampoTRel("_Porcentaje", "Prcreparto", true, true, true, "% Reparto importe", gridColumnsTypes.Número, loMascaraPorcentaje);
                _AddCampoTRel("_Linia", "Linea", false, true, false, "", gridColumnsTypes.Texto);
            }

            /// <summary>
            /// Numbers the loaded due days 1, 2, 3... for display; the number is not stored.
            /// </summary>
            public override void _Load()
            {
                base._Load();
                int lnNumGiro = 0;
                foreach (Giro gir in _Items)
                {
                    lnNumGiro++;
                    gir._NumGiro = lnNumGiro;
                }
            }

            public class Giro : ILinTRel, ILineaGiro
            {
                private string _cCuenta = "";
                private int _nGiro;
                private int _nLinia;
                private decimal _nPorcentaje = 0.00M;
                private int _nNumGiro;

                public string _Cuenta { get { return _cCuenta; } set { _cCuenta = value; } }
                public int _Giro
                {
                    get { return _nGiro; }
                    set
                    {
                        // The same line and due days may not be entered twice.
                        if (loParent != null && !loParent._bIsLoading && value != this._nGiro && loParent._Items.Where(g => g._Linia.ToString() + g._Giro.ToString() == this._Linia.ToString() + value.ToString()).Count() > 0)
                        {
                            FUNCTIONS._MessageBox("Ha introducido un valor que ya está asignado a otro registro.No se permiten valores duplicados en este campo.", "Verificar dato", MessageBoxButtons.OK, MessageBoxIcon.Error, null);
                            value = this._nGiro;
                            loParent._Refresh("_Giro");
                        }
                        _nGiro = value;
                    }
                }
                public int _Linia { get { return _nLinia; } set { _nLinia = value; } }
                public int _NumGiro { get { return _nNumGiro; } set { _nNumGiro = value; } }
                public decimal _Porcentaje { get { return _nPorcentaje; } set { _nPorcentaje = value; } }

                public Giro() { }

                /// <summary>A non-negative due-days value makes the line count as filled.</summary>
                public bool Fila_Plena()
                {
                    return _Giro >= 0;
                }

                private Giros loParent;
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (Giros)value; }
                }
            }

            public class Clave : IClaves
            {
                public ClaveTRel _Cuenta { get; set; }
                public ClaveTRel _Linia { get; set; }

                public Clave()
                {
                    _Cuenta = new ClaveTRel();
                    _Cuenta._EsFiltro = true;
                    _Linia = new ClaveTRel();
                    _Linia._EsCampoLinea = true;
                }
            }
        }
    }
}
