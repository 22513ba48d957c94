// Written from its callers in 038 (ManteExtCuentas, the offline extension of the accounts screen,
// which lists the account's banks and queues the removed ones as deletions of GESTION!BANC_CUE
// "WHERE banco = ... AND cuenta = ..."): the banks of an account, kept in BANC_CUE (CUENTA, CODIGO and
// the columns Nivel3 copies to the customer's or supplier's banks); the same kind of relation as the
// account's Giros over GIRO_CUE and the supplier's DatosBancarios over BANC_PRO.
using System;
using System.Linq;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.contabilidad
{
    public partial class Cuenta
    {
        private DatosBancarios _oDatosBancarios;

        public DatosBancarios _TRelDatosBancarios
        {
            get
            {
                if (_oDatosBancarios == null)
                {
                    _oDatosBancarios = new DatosBancarios(_Codigo) { _ewMantePrincipal = this };
                    _oDatosBancarios._Load();
                }
                else if (Convert.ToString(_oDatosBancarios._Claves._Cuenta._Valor) != _Codigo)
                {
                    _oDatosBancarios._Claves._Cuenta._Valor = _Codigo;
                    _oDatosBancarios._Load();
                }
                _AddManteTRel(_oDatosBancarios);
                return _oDatosBancarios;
            }
        }

        /// <summary>
        /// Banco predeterminado: Nombre banco predet.
        /// </summary>
        public string _BancoPredet_Nombre { get { return Convert.ToString(_BancoPredet(false)?._Banco); } set { _BancoPredet(true)._Banco = value; } }

        /// <summary>
        /// Banco predeterminado: Dirección banco predet.
        /// </summary>
        public string _BancoPredet_Direccion { get { return Convert.ToString(_BancoPredet(false)?._Direccion); } set { _BancoPredet(true)._Direccion = value; } }

        /// <summary>
        /// Banco predeterminado: Código postal banco predet.
        /// </summary>
        public string _BancoPredet_Codpos { get { return Convert.ToString(_BancoPredet(false)?._CodPos); } set { _BancoPredet(true)._CodPos = value; } }

        /// <summary>
        /// Banco predeterminado: Población banco predet.
        /// </summary>
        public string _BancoPredet_Poblacion { get { return Convert.ToString(_BancoPredet(false)?._Poblacion).Trim(); } set { _BancoPredet(true)._Poblacion = value.Trim(); } }

        /// <summary>
        /// The default bank row (the first marked _Orden), as the supplier's; with tlCrear, a new
        /// row marked default when there is none, so repeated writes go to the same row (a new row
        /// that an add-on refuses takes the value and drops it, as the supplier's).
        /// </summary>
        private DatosBancarios.DatoBancario _BancoPredet(bool tlCrear)
        {
            DatosBancarios.DatoBancario loDato = _TRelDatosBancarios._Items.ToList().Find(p => p._Orden);
            if (loDato == null && tlCrear)
            {
                loDato = _TRelDatosBancarios._NewItem(-1) ?? new DatosBancarios.DatoBancario();
                loDato._Orden = true;
            }
            return loDato;
        }

        /// <summary>
        /// Relación de los bancos de la cuenta.
        /// </summary>
        public class DatosBancarios : ewManteTRel<DatosBancarios.DatoBancario, DatosBancarios.Clave>
        {
            public override string _NombreManteTRel { get { return "DatosBancarios"; } }

            public DatosBancarios()
            {
                CrearEstructura();
            }

            public DatosBancarios(string tcCuenta)
            {
                CrearEstructura();
                _Claves._Cuenta._Valor = tcCuenta;
            }

            private void CrearEstructura()
            {
                _DataBase = "Gestion";
                _Tabla = "Banc_cue";
                _Condicion = "";

                _AddCampoTRel("_Cuenta", "Cuenta", false, true, false, "", gridColumnsTypes.Texto);
                _AddCampoTRel("_Orden", "Orden", true, true, true, "Predet.", gridColumnsTypes.Lógico);
                _AddCampoTRel("_Banco", "Banco", true, true, true, "Banco", gridColumnsTypes.Texto);
                _AddCampoTRel("_TipoCta", "TipoCta", false, true, false, "");
                _AddCampoTRel("_Iban", "Iban", false, true, false, "");
                _AddCampoTRel("_CuentaIban", "CuentaIban", false, true, false, "");
                _AddCampoTRel("_CtaBanco", "CtaBanco", false, true, false, "");
                _AddCampoTRel("_CtaSucur", "CtaSucur", false, true, false, "");
                _AddCampoTRel("_DigCon", "DigCon", false, true, false, "");
                _AddCampoTRel("_CtaCuenta", "CtaCuenta", false, true, false, "");
                _AddCampoTRel("_Swift", "Swift", false, true, false, "");
                _AddCampoTRel("_Direccion", "Direccion", false, true, false, "");
                _AddCampoTRel("_CodPos", "Codpos", false, true, false, "");
                _AddCampoTRel("_Poblacion", "Poblacion", false, true, false, "");
                _AddCampoTRel("_Provincia", "Provincia", false, true, false, "");
                _AddCampoTRel("_Linia", "Codigo", false, true, false, "");
            }

            public class DatoBancario : ILinTRel
            {
                public string _Cuenta { get; set; } = "";
                public bool _Orden { get; set; }
                public string _Banco { get; set; } = "";
                public string _TipoCta { get; set; } = "";
                public string _Iban { get; set; } = "";
                public string _CuentaIban { get; set; } = "";
                public string _CtaBanco { get; set; } = "";
                public string _CtaSucur { get; set; } = "";
                public string _DigCon { get; set; } = "";
                public string _CtaCuenta { get; set; } = "";
                public string _Swift { get; set; } = "";
                public string _Direccion { get; set; } = "";
                public string _CodPos { get; set; } = "";
                public string _Poblacion { get; set; } = "";
                public string _Provincia { get; set; } = "";
                public int _Linia { get; set; }

                public DatoBancario() { }

                /// <summary>A line with a bank, a bank code or the default mark counts as filled, as the supplier's.</summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Banco) || !string.IsNullOrWhiteSpace(_CtaBanco) || _Orden;
                }

                private DatosBancarios loParent;
                public object _Parent
                {
                    get { return loParent; }
                    set { loParent = (DatosBancarios)value; }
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
