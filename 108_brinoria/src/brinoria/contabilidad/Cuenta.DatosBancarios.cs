// Written from its callers in 038 (ManteExtCuentas, the offline extension of the accounts screen,
// which lists the account's banks and queues the removed ones as deletions of GESTION!BANC_CUE
// "WHERE banco = ... AND cuenta = ..."): the banks of an account, kept in BANC_CUE (CUENTA, BANCO);
// the same kind of relation as the account's Giros over GIRO_CUE.
using System;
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
                _AddCampoTRel("_Banco", "Banco", true, true, true, "Banco", gridColumnsTypes.Texto);
            }

            public class DatoBancario : ILinTRel
            {
                public string _Cuenta { get; set; } = "";
                public string _Banco { get; set; } = "";

                public DatoBancario() { }

                /// <summary>A line with a bank counts as filled.</summary>
                public bool Fila_Plena()
                {
                    return !string.IsNullOrWhiteSpace(_Banco);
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
                public ClaveTRel _Banco { get; set; }

                public Clave()
                {
                    _Cuenta = new ClaveTRel();
                    _Cuenta._EsFiltro = true;
                    _Banco = new ClaveTRel();
                }
            }
        }
    }
}
