// Written from its callers (frmCPostal and the address screens that look up a postal code):
// the postal code maintenance of GESTION.CODPOS. One postal code may hold several towns, one per
// line, so the key is "CODIGO|LINEA"; a code given without its line takes its lowest line, and
// a town then set for it (a new pair) goes to the code's next free line.
using System;
using System.Data;
using brinoria.cliente.DataAccess.Clases;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.cliente.Forms;
using brinoria.ewbase;

namespace brinoria.cliente
{
    public class CPostal : ewMante
    {
        private ICPostalDA _cpostalDA;

        public CPostal() : this(null, null, new CPostalDA())
        {
        }

        public CPostal(string tcCodigo) : this(tcCodigo, null, new CPostalDA())
        {
        }

        public CPostal(string tcCodigo, string tcLinea) : this(tcCodigo, tcLinea, new CPostalDA())
        {
        }

        public CPostal(string tcCodigo, string tcLinea, ICPostalDA cpostalDA) : base(false, cpostalDA)
        {
            _cpostalDA = cpostalDA ?? new CPostalDA();
            _Init();

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                // A code that already carries its line ("28001|00002") is taken as given.
                if (tcCodigo.Contains("|"))
                    _Codigo = tcCodigo;
                else
                    _Codigo = tcCodigo + "|" + (string.IsNullOrEmpty(tcLinea) ? _cpostalDA.ObtenerLineaMin(tcCodigo) : tcLinea);
            }
        }

        private void _Init()
        {
            _Clave = "CODIGO,LINEA";
            _DataBase = "GESTION";
            _Tabla = "CODPOS";
            _Campo_Nombre = "POBLACION";
            _Pantalla = "CODPOS";
            _TituloMantenimiento = "Mantenimiento de códigos postales";
            _TituloMenu = "Código postal";
            _TituloCabecera = "Códigos postales";
            _FormManteBaseType = typeof(frmCPostal);
            _Browser_Campos = "CODIGO, POBLACION, PROVINCIA, LINEA";
            _Browser_Campos_No_Visibles = "LINEA";
            _Browser_Clave = "CODIGO, LINEA";
        }

        private string _GetCampo(string tcCampo)
        {
            return _lisCampos.ContainsKey(tcCampo) ? Convert.ToString(_lisCampos[tcCampo]._NewVal) : "";
        }

        private void _SetCampo(string tcCampo, string tcValor)
        {
            if (_lisCampos.ContainsKey(tcCampo))
                _lisCampos[tcCampo]._NewVal = tcValor;
        }

        private bool _lCodigoSinLinea;

        /// <summary>
        /// The key "CODIGO|LINEA". A bare code ("28001", as the field buttons and the imports give
        /// it) takes its lowest line, as the constructor does.
        /// </summary>
        public new string _Codigo
        {
            get { return base._Codigo; }
            set
            {
                _lCodigoSinLinea = !string.IsNullOrEmpty(value) && !value.Contains("|");
                base._Codigo = _lCodigoSinLinea ? value + "|" + _cpostalDA.ObtenerLineaMin(value) : value;
            }
        }

        public string _Linea
        {
            get { return _GetCampo("LINEA"); }
            set { _SetCampo("LINEA", value); }
        }

        public string _Poblacion
        {
            get { return _GetCampo("POBLACION"); }
            set
            {
                // A town set for a bare code that is stored (033's imports creating a code and town
                // pair not stored yet) is a new pair: it goes to the code's next free line, as
                // _DuplicarCodPos does, and the code's lowest line is left as it is.
                if (_lCodigoSinLinea && _Estado != _EstadosMantenimiento.EntrandoNuevo)
                {
                    string lcCodigo = _GetCampo("CODIGO").TrimEnd();
                    _lisCampos.Clear();
                    base._Codigo = lcCodigo + "|" + _cpostalDA.ObtenerSiguienteLinea(lcCodigo);
                }
                _SetCampo("POBLACION", value);
            }
        }

        public string _Provincia
        {
            get { return _GetCampo("PROVINCIA"); }
            set { _SetCampo("PROVINCIA", value); }
        }

        /// <summary>
        /// Municipality of the code; when the record holds none, the one stored for the same code
        /// and town is used.
        /// </summary>
        public string _CPostalM
        {
            get
            {
                string lcCPostalM = _GetCampo("CPOSTALM");
                if (string.IsNullOrWhiteSpace(lcCPostalM) && !string.IsNullOrWhiteSpace(_GetCampo("CODIGO")))
                    lcCPostalM = _cpostalDA.ObtenerCPostalm(_GetCampo("CODIGO"), _Poblacion);
                return lcCPostalM;
            }
            set { _SetCampo("CPOSTALM", value); }
        }

        public string _Longi
        {
            get { return _GetCampo("LONGI"); }
            set { _SetCampo("LONGI", value); }
        }

        public string _Lati
        {
            get { return _GetCampo("LATI"); }
            set { _SetCampo("LATI", value); }
        }

        public string _ProvinERP
        {
            get { return _GetCampo("PROVINERP"); }
            set { _SetCampo("PROVINERP", value); }
        }

        public string _PoblacERP
        {
            get { return _GetCampo("POBLACERP"); }
            set { _SetCampo("POBLACERP", value); }
        }

        /// <summary>
        /// Codes with their municipality name for the regional browser.
        /// </summary>
        public DataTable _LoadBrowser()
        {
            return _cpostalDA.ObtenerBrowserDataTable();
        }

        /// <summary>
        /// Copies the shown postal code to the next free line of the same code and shows the copy.
        /// </summary>
        public void _DuplicarCodPos()
        {
            string lcCodigo = _GetCampo("CODIGO").TrimEnd();
            if (string.IsNullOrWhiteSpace(lcCodigo))
                return;

            IResultadoDuplicacion loResultado = _Duplicar(lcCodigo + "|" + _cpostalDA.ObtenerSiguienteLinea(lcCodigo));
            if (loResultado.EjecucionCorrecta)
            {
                _Codigo = loResultado.CodigoDestino;
                _Load();
            }
        }
    }
}
