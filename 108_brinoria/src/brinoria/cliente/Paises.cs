// Written from its callers (frmPaises, the bank account, SEPA and mandate code): the country
// maintenance of COMUNES.PAISES, one record per country code.
using System;
using brinoria.cliente.DataAccess.Clases;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.cliente.Forms;
using brinoria.ewbase;

namespace brinoria.cliente
{
    public class Paises : ewMante
    {
        private IPaisesDA _paisesDA;

        public Paises() : this(null, new PaisesDA())
        {
        }

        public Paises(string tcCodigo) : this(tcCodigo, new PaisesDA())
        {
        }

        public Paises(string tcCodigo, IPaisesDA paisesDA) : base(false, paisesDA)
        {
            _paisesDA = paisesDA ?? new PaisesDA();
            _Init();

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
        }

        private void _Init()
        {
            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Tabla = "PAISES";
            _Pantalla = "PAISES";
            _TituloMantenimiento = "Mantenimiento de países";
            _TituloMenu = "País";
            _TituloCabecera = "Países";
            _FormManteBaseType = typeof(frmPaises);
        }

        private string _GetCampo(string tcCampo)
        {
            return _lisCampos.ContainsKey(tcCampo) ? Convert.ToString(_lisCampos[tcCampo]._NewVal) : "";
        }

        private void _SetCampo(string tcCampo, object txValor)
        {
            if (_lisCampos.ContainsKey(tcCampo))
                _lisCampos[tcCampo]._NewVal = txValor;
        }

        public string _Letra { get { return _GetCampo("LETRA"); } set { _SetCampo("LETRA", value); } }

        public string _Matricula { get { return _GetCampo("MATRICULA"); } set { _SetCampo("MATRICULA", value); } }

        public int _MaxIban
        {
            get { return string.IsNullOrWhiteSpace(_GetCampo("MAXIBAN")) ? 0 : Convert.ToInt32(_GetCampo("MAXIBAN")); }
            set { _SetCampo("MAXIBAN", value); }
        }

        public string _Prefijo { get { return _GetCampo("PREFIJO"); } set { _SetCampo("PREFIJO", value); } }

        public string _Idioma { get { return _GetCampo("IDIOMA"); } set { _SetCampo("IDIOMA", value); } }

        public string _Cod_Intra { get { return _GetCampo("COD_INTRA"); } set { _SetCampo("COD_INTRA", value); } }

        public string _Iso2 { get { return _GetCampo("ISO2"); } set { _SetCampo("ISO2", value); } }

        public string _Iso { get { return _GetCampo("ISO"); } set { _SetCampo("ISO", value); } }

        public string _Estad { get { return _GetCampo("ESTAD"); } set { _SetCampo("ESTAD", value); } }

        public bool _CEE
        {
            get { return _lisCampos.ContainsKey("CEE") && Convert.ToBoolean(_lisCampos["CEE"]._NewVal); }
            set { _SetCampo("CEE", value); }
        }

        public string _Moneda { get { return _GetCampo("MONEDA"); } set { _SetCampo("MONEDA", value); } }
    }
}
