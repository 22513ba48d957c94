/*
 * Maintains the "Escandal" table of the "Gestion" database on top of ewMante, working through an
 * IEscandallosDA that is replaced by a new EscandallosDA when none is supplied. Each constructor
 * ends in the two-argument one. That constructor stores the data access and sets the table, key,
 * screen and form settings. If an article code was passed, it then copies the code into both
 * _Codigo and _CodigoDesgloseArbol. _LoadEscandal asks the data access for the rows of
 * _CodigoDesgloseArbol, so the tree shown can follow a different code than _Codigo. _Save_Before
 * never stops a save.
 */
using brinoria.@global;
using brinoria.ewbase;
using brinoria.functions;
using System.Diagnostics.CodeAnalysis;
using brinoria.reports;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Clases;

namespace brinoria.articulo
{
    public class Escandallos : ewMante
    {
        #region Atributos Privados
        /// <summary>
        /// Used by _Save_Before and _LoadEscandal. The constructor's fallback means it is not null
        /// once construction ends, even if the caller passed null.
        /// </summary>
        private readonly IEscandallosDA _escandallosDA;
        #endregion

        #region Atributos Publicos
        private string _cCodigo = string.Empty;
        public string _Codigo
        {
            get { return _cCodigo; }
            set
            {
                _cCodigo = value;
            }
        }

        private string _cDefinicion = string.Empty;
        public string _Definicion
        {
            get { return _cDefinicion; }
            set
            { _cDefinicion = value; }
        }

        /// <summary>
        /// Code whose breakdown _LoadEscandal reads. It starts equal to the constructor's article
        /// code but can be set on its own afterwards.
        /// </summary>
        private string _cCodigoDesgloseArbol = string.Empty;
        public string _CodigoDesgloseArbol
        {
            get { return _cCodigoDesgloseArbol; }
            set { _cCodigoDesgloseArbol = value; }
        }
        #endregion

        #region Constructor
        public Escandallos()
            : this(null, new EscandallosDA())
        {

        }

        public Escandallos(string tcArticulo)
            : this(tcArticulo, new EscandallosDA())
        {           
        }

        public Escandallos(IEscandallosDA escandallosDA)
            : this(null, escandallosDA)
        {

        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tcArticulo"></param>
        public Escandallos(string tcArticulo, IEscandallosDA escandallosDA)
            : base (false, escandallosDA)
        {
            // The base class receives escandallosDA exactly as passed, so only this class's own
            // field gets the fallback instance.
            _escandallosDA = escandallosDA ?? new EscandallosDA();
            this._Init();

            // A null or empty article code leaves both codes at their initial empty strings.
            if (!string.IsNullOrEmpty(tcArticulo))
            {
                this._Codigo = tcArticulo;
                this._CodigoDesgloseArbol = tcArticulo;
            }
        }

        /// <summary>
        /// Propiedades
        /// </summary>
        private void _Init()
        {
            this._lTodos = true;
            this._Clave = "Codigo";
            this._DataBase = "Gestion";
            this._Tabla = "Escandal";
            this._Pantalla = "ESCANDAL";
            this._FormManteBaseType = typeof(frmArbolEscandallos);
            this._TituloMantenimiento = "Mantenimiento de Escandallos";
            this._TituloMenu = "Escandallos";
            this._TituloCabecera = "Escandallos";
        }

        public override bool _Save_Before()
        {
            // The count query only runs when the record is not merely being displayed, and its
            // result does not change the outcome, since true is returned either way.
            if (this._Estado != _EstadosMantenimiento.MostrandoRegistro)
            {
                _escandallosDA.GetTotalEscandallosCount();
            }

            return true;
        }

        public override bool _Delete()
        {
            return base._Delete();
        }


        /// <summary>
        /// Mostrar ventana de Escandallos
        /// </summary>
        /// <param name="toParent"></param>
        [ExcludeFromCodeCoverage]
        public override void _Show(Form toParent = null)
        {
            base._Show(toParent);

            // _FormMante is only adjusted when base._Show left a form there. Otherwise showing
            // ends without further changes.
            if (this._FormMante != null)
            {
                this._FormMante._Relleno = '0';
            }
        }

        //Carga tabla de escandallo correspondiente dependiendo del código 
        public DataTable _LoadEscandal()
        {
            // Keys on _CodigoDesgloseArbol rather than _Codigo.
            return _escandallosDA.LoadEscandal(this._CodigoDesgloseArbol);
        }
    }
}
