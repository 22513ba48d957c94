/*
 * Keeps the attached files of one communication as detail rows of a parent Comunicados record, in
 * table ADJUNTOC of the GESTION database, ordered by LINEA. The company comes from the global
 * variable wc_empresa, read once per instance, and the communication code comes from the parent
 * record. Before each load and save, the two filter keys are refilled from these values, so the
 * base class works with that communication's lines. Each Linea holds a file name and a user, and
 * it counts as filled only when the file name has visible text.
 */
using System;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.interficies;

namespace CallaBex.S50.Comunicados.Negocio.Clases
{
    public class FicherosAdjuntosComunicados : ewManteTRel<FicherosAdjuntosComunicados.Linea, FicherosAdjuntosComunicados.Clave>
    {
        public Comunicados _oComunicado
        {
            // The parent is held by the base class as _ewMantePrincipal; a parent of any other
            // type makes this cast throw.
            get { return (Comunicados)_ewMantePrincipal; }
        }

        /// <summary>
        /// ToString throws if the global variable comes back null, so construction needs wc_empresa
        /// to be set.
        /// </summary>
        private string _lcEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim();

        #region "Construcutores"

        public FicherosAdjuntosComunicados()
        {
            crearEstructura();
        }

        /// <summary>
        /// Keys set here are overwritten by _Load and _Save with the parent's code, so tcCodigo
        /// only matters until then.
        /// </summary>
        public FicherosAdjuntosComunicados(string tcCodigo)
        {
            crearEstructura();

            _Claves._Empresa._Valor = _lcEmpresa;
            _Claves._Codigo._Valor = tcCodigo;
        }

        #endregion

        #region "crearEstructura, Load y Save"

        private void crearEstructura()
        {
            _DataBase = "GESTION";
            _Tabla = "ADJUNTOC";
            _OrdenarPor = "LINEA";
            _Condicion = "";
            _Titulo_Browser = "";

            // Empresa and Codigo are filter keys shared by every row, and Linea numbers the rows
            // within them (see Clave).
            _AddCampoTRel("_Empresa", "Empresa", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Codigo", "Codigo", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Linea", "Linea", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");

            _AddCampoTRel("_Fichero", "Fichero", true, true, true, "Fichero", gridColumnsTypes.Texto, null, 0, null, "");
            _AddCampoTRel("_Usuario", "Usuario", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
        }

        /// <summary>
        /// Needs the parent to be set first: with no parent, _oComunicado is null and reading
        /// _Codigo throws before anything loads.
        /// </summary>
        public override void _Load()
        {
            _Claves._Empresa._Valor = _lcEmpresa;
            _Claves._Codigo._Valor = _oComunicado._Codigo;

            base._Load();
        }

        /// <summary>
        /// Keys are refreshed on every save, so the rows follow the parent's current code even if
        /// it changed after loading.
        /// </summary>
        public override bool _Save()
        {
            _Claves._Empresa._Valor = _lcEmpresa;
            _Claves._Codigo._Valor = _oComunicado._Codigo;

            // Reports the result of the base save.
            return base._Save();
        }

        #endregion


        #region "Clase Clave"

        public class Clave : IClaves
        {
            public ClaveTRel _Empresa { get; set; }
            public ClaveTRel _Codigo { get; set; }
            public brinoria.ewbase.ClaveTRel _Linea { get; set; }

            public Clave()
            {
                _Empresa = new ClaveTRel(); _Empresa._EsFiltro = true; _Empresa._EsCampoLinea = false;
                _Codigo = new ClaveTRel(); _Codigo._EsFiltro = true; _Codigo._EsCampoLinea = false;
                // Linea is the only key that is not a filter; it tells rows of the same company
                // and code apart.
                _Linea = new ClaveTRel(); _Linea._EsFiltro = false; _Linea._EsCampoLinea = true;
            }
        }

        #endregion

        #region "Clase Lineas"

        public class Linea : ILinTRel
        {

            #region "Campos"

            private string _cEmpresa = "";
            private string _cCodigo = "";
            private int _nLinea;
            private string _cFichero = "";
            private string _cUsuario = "";

            protected FicherosAdjuntosComunicados _oParent;

            #endregion

            #region "Propiedades"

            public string _Empresa
            {
                get { return _cEmpresa; }
                set { _cEmpresa = value; }
            }

            public string _Codigo
            {
                get { return _cCodigo; }
                set { _cCodigo = value; }
            }

            public int _Linea
            {
                get { return _nLinea; }
                set { _nLinea = value; }
            }

            public string _Fichero
            {
                get { return _cFichero; }
                set { _cFichero = value; }
            }

            public string _Usuario
            {
                get { return _cUsuario; }
                set { _cUsuario = value; }
            }

            public object _Parent
            {
                get { return _oParent; }
                // Assigning anything other than a FicherosAdjuntosComunicados throws here.
                set { _oParent = (FicherosAdjuntosComunicados)value; }
            }

            public Comunicados _oComunicado
            {
                get { return _oParent._oComunicado; }
            }

            #endregion

            #region "Constructor"

            public Linea()
            {

            }

            #endregion

            #region "Metodos"

            /// <summary>
            /// A null, empty or whitespace-only name such as "  " gives false.
            /// </summary>
            public bool Fila_Plena()
            {
                return !string.IsNullOrWhiteSpace(_Fichero);
            }

            #endregion
        }

        #endregion
    }
}
