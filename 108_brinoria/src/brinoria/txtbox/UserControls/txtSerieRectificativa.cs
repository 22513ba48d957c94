using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.docsven;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control del campo serie que lista las series de facturación rectificativas (Abono) o marcadas como rectificativas para el modelo 340.
    /// </summary>
    public class txtSerieRectificativa : brinoria.txtbox.UserControls.txtSerie
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public txtSerieRectificativa()
        {
            this.InitializeComponent();
            if (EW_GLOBAL._EsEjecutable)
            {
                // The setter also rebuilds _Browser_Condicion, so the corrective-series filter is
                // applied only when running as the executable.
                _CodigoEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                // The validation hook is attached only in the executable, not at design time.
                base._ValidacionCrearCodigo += new DelegarValidacionCrearCodigo(TxtSerieRectificativa__ValidacionCrearCodigo);
            }
        }

        #region Variables privadas

        private string _cCodigoEmpresa;

        #endregion

        #region Propiedades

        /// <summary>
        /// Indica el codigo de la empresa
        /// </summary>
        public string _CodigoEmpresa
        {
            set
            {
                _cCodigoEmpresa = value;

                // Letra already exists here, because field initialisers run before the constructor
                // body that calls this setter. After any validation, it holds the Letras of the
                // last code that was checked.
                var lcSQL = "SELECT letra from " + DB.SQLDatabase("MODRECTI") + " where modelo = " +  DB.SQLString(Letra._Modelo340) + " and empresa = " + DB.SQLString(_cCodigoEmpresa);

                // The opposite of txtSerieNormal: series with FACT_RECT = 1, or whose codigo
                // appears among the letters MODRECTI lists for model 340 in this company.
                this._Browser_Condicion = "FACT_RECT = 1 or codigo in (" + lcSQL + ")";                
            }
        }

        #endregion

        #region Variables protegidas

        private Letras Letra = new Letras();

        #endregion Variables protegidas
        #region Métodos Protegidos
        /// <summary>
        /// _MostrarCodigoNombreEnDescripcion
        /// </summary>
        public override void _MostrarCodigoNombreEnDescripcion()
        {
            /// Inicializamos el datatable que alimenta al combo para que no contenga el código de las series.
            DataTable ldtSeries = FUNCTIONS._ObtenerSeriesCodigoNombre(true);
            this._DataTable = ldtSeries;
            this._PrimeraVez = true;
            this._Refresh();

        }
        /// <summary>
        /// Se trata de un álgún código de serie no es rectificativo no permitimos seleccionarlo.
        /// </summary>
        /// <param name="tcCodigo"></param>
        /// <returns></returns>
        private bool TxtSerieRectificativa__ValidacionCrearCodigo(string tcCodigo)
        {
            bool lbRet = true;

            // This replaces the shared Letra field, which the _CodigoEmpresa setter reads for
            // _Modelo340.
            Letra = new Letras(tcCodigo);

            if (Letra._Existe_Registro())
            {
                // The text is only stored in _MensajeNoSePuedeCrear; this method shows nothing
                // itself.
                _MensajeNoSePuedeCrear =
                    "La serie indicada no está marcada como rectificativa para SII o modelos. Revise la serie en el mantenimiento de series de documentos.";

                lbRet = false;
            }

            return lbRet;
        }
        #endregion

        #region Métodos Públicos

        /// <summary>
        /// _Refrescar_Descripcion_Datatable_Personalizado
        /// </summary>
        /// <param name="tcTextoLabel"></param>
        /// <returns></returns>
        public override bool _Refrescar_Descripcion_Datatable_Personalizado(out string tcTextoLabel)
        {
            // Requires _Browser_Datatable_Personalizado to be set. Rows with a null codigo are
            // skipped, and the comparison with _Codigo is exact, with no trimming or case folding.
            var linq = from loLetras in _Browser_Datatable_Personalizado.AsEnumerable()
                       where !loLetras.IsNull("codigo") && ((string)loLetras["codigo"]) == _Codigo
                       select new
                       {
                           Nombre = loLetras["nombre"],
                       };

            if (linq.Count() > 0)
            {
                tcTextoLabel = linq.FirstOrDefault().Nombre.ToString();
            }
            else
            {
                // With no match the label is left empty. The method returns true either way.
                tcTextoLabel = "";
            }

            return true;
        }

        #endregion

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
