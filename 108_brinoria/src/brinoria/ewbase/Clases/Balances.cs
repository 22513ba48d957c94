/*
 * Maintains the yearly profit-and-loss and balance-sheet definitions. BalancePerdidaDetalles edits
 * the detail lines held in the Anuales table of the Gestion database, filtered by file code and by
 * the P/B type. Perdida and Balance are header maintenances that differ only in type letter,
 * table, screen and title. Each header class sets its configuration in _Init before calling _Load,
 * so the table and code are known when loading starts.
 */
using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using System;
using System.Windows.Forms;
namespace brinoria.ewbase.Clases
{
    // ------------------- Balances de perdidas y ganancias - Detalles
    public class BalancePerdidaDetalles : ewManteTRel<BalancePerdidaDetalles.DetalleBalance, BalancePerdidaDetalles.Clave>
    {
        public BalancePerdidaDetalles()
        {
            CrearEstructura();
        }
        public BalancePerdidaDetalles(string tcCodigo, string tcPb)
        {
            CrearEstructura();

            // Both keys are marked as filters in Clave, so a detail built this way only loads
            // lines for this file code and this P/B type.
            _Claves._Fitxer._Valor = tcCodigo;
            _Claves._Pb._Valor = tcPb;
        }

        private void CrearEstructura()
        {
            // columnas de cabecera
            _DataBase = "Gestion";
            _Tabla = "Anuales";
            // No extra condition is added here, so the rows are limited only by the filter keys.
            _Condicion = "";

            // columnas de lineas
            base._AddCampoTRel("_Fitxer", "Fitxer", false, true, false, "");
            base._AddCampoTRel("_Definicio", "Definicio", true, true, true, "Definición");
            base._AddCampoTRel("_Pare", "Pare", false, true, false, "");
            base._AddCampoTRel("_Clau", "Clau", true, true, true, "Clave");
            base._AddCampoTRel("_Pb", "Pb", false, true, false, "");    // P  o   B
            base._AddCampoTRel("_Fc", "Fc", false, true, false, "");
            // The property name and the database column name differ here: _Descripcio maps to
            // Descripcion.
            base._AddCampoTRel("_Descripcio", "Descripcion", false, true, false, "");
        }

        /// <summary>
        /// One detail line. Every getter trims its value, and every setter stores the value only
        /// when it differs from the stored one.
        /// </summary>
        public class DetalleBalance : ILinTRel
        {
            private BalancePerdidaDetalles loParent;

            public string _Fitxer { get { return _cFitxer.Trim(); } set { if (value != _cFitxer) { _cFitxer = value; } } }
            public string _Definicio { get { return _cDefinicio.Trim(); } set { if (value != _cDefinicio) { _cDefinicio = value; } } }
            public string _Pare { get { return _cPare.Trim(); } set { if (value != _cPare) { _cPare = value; } } }
            public string _Clau { get { return _cClau.Trim(); } set { if (value != _cClau) { _cClau = value; } } }
            public string _Pb { get { return _cPb.Trim(); } set { if (value != _cPb) { _cPb = value; } } }
            public string _Fc { get { return _cFc.Trim(); } set { if (value != _cFc) { _cFc = value; } } }
            public string _Descripcio { get { return _cDescripcio.Trim(); } set { if (value != _cDescripcio) { _cDescripcio = value; } } }
            public string _Formula { get { return _cFormula.Trim(); } set { if (value != _cFormula) { _cFormula = value; } } }

            // Columnas del Dataset
            private string _cFitxer = "";
            private string _cDefinicio = "";
            private string _cPare = "";
            private string _cClau = "";
            private string _cPb = "";
            private string _cFc = "";
            private string _cDescripcio = "";
            private string _cFormula = "";


            public DetalleBalance()
            {

            }
            /// <summary>
            /// A line counts as full only when Fitxer, Pb and Clau are all non-blank after
            /// trimming. For example, a Clau of "  " makes the line not full, while a blank
            /// Definicio does not.
            /// </summary>
            public bool Fila_Plena()
            {
                return (!string.IsNullOrWhiteSpace(_Fitxer) && !string.IsNullOrWhiteSpace(_Pb) && !string.IsNullOrWhiteSpace(_Clau));
            }
            /// <summary>
            /// The setter casts, so assigning any object that is not a BalancePerdidaDetalles
            /// throws InvalidCastException.
            /// </summary>
            public object _Parent { get { return loParent; } set { loParent = (BalancePerdidaDetalles)value; } }
        }

        /// <summary>
        /// Fitxer and Pb act as filters on the loaded set, while Clau identifies a line inside that
        /// set.
        /// </summary>
        public class Clave : IClaves
        {
            public ClaveTRel _Fitxer { get; set; }
            public ClaveTRel _Clau { get; set; }
            public ClaveTRel _Pb { get; set; }

            public Clave()
            {
                _Fitxer = new ClaveTRel(); _Fitxer._EsFiltro = true;
                _Pb = new ClaveTRel(); _Pb._EsFiltro = true;
                _Clau = new ClaveTRel();
            }
        }
    }

    public class Perdida : ewManteBalancePerdida
    {
        public Perdida()
        {
            this._Init();
        }
        public Perdida(string tcCodigo)
        {
            // Configuration has to come before _Load, because loading reads the table and code set
            // by _Init.
            this._Init(tcCodigo);
            _Load();
        }
        private void _Init(string tcCodigo = "")
        {
            // "P" marks the profit-and-loss variant, in the same field where Balance uses "B".
            this._TipoPb = "P";
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "PERANUAL";
            _Pantalla = "PERANUAL";
            _TituloMantenimiento = "Mantenimiento de perdidas";
            _Codigo = tcCodigo;
        }
    }

    public class Balance : ewManteBalancePerdida
    {
        public Balance()
        {
            this._Init();
        }
        public Balance(string tcCodigo)
        {
            this._Init(tcCodigo);
            _Load();
        }
        private void _Init(string tcCodigo = "")
        {
            // "B" is the balance counterpart of the "P" used by Perdida. Only this letter, the
            // table, the screen and the title separate the two classes.
            this._TipoPb = "B";
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "CTAANUAL";
            _Pantalla = "CTAANUAL";
            _TituloMantenimiento = "Mantenimiento de balances";
            _Codigo = tcCodigo;
        }
    }

}
