/*
 * A from/to range filter over works, whose two ends are txtObraVentas boxes created in
 * _InitFiltrosDesdeHasta. The parameterless constructor runs _Init, which runs the base setup,
 * then the designer code, then _Parametrizacion_Demorada. The filter title is not fixed: it is
 * rebuilt from the global variable wc_desobra on every read.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    public class txtObraDesdeHasta : txtFiltroBase
    {
        #region Fields

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Properties

        /// <summary>
        /// Example: a wc_desobra of " PROYECTOS " trims to "PROYECTOS" and returns "Proyectos",
        /// while "OBRA" or an empty value returns "Obras". A value stored through the setter,
        /// including the designer's "Obra", is overwritten on the next read.
        /// </summary>
        public override string _TituloFiltro
        {
            get {
               
                _cTituloFiltro = Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();
                if (string.IsNullOrWhiteSpace(_cTituloFiltro))
                {
                    _cTituloFiltro = "Obras";
                }
                else if (_cTituloFiltro.ToLower().Trim() == "obra")
                {
                    _cTituloFiltro = "Obras";    
                }
                else
                {
                    // The string here is trimmed and not blank, so taking its first character
                    // cannot fail, and a one-letter value gives an empty remainder.
                    _cTituloFiltro = _cTituloFiltro.Substring(0, 1).ToUpper() + _cTituloFiltro.Substring(1).ToLower();
                }
                return _cTituloFiltro;
            }
            set { _cTituloFiltro = value; }
        }
        private string _cTituloFiltro = string.Empty;

        #endregion

        public txtObraDesdeHasta() : base()
        {
            _Init();
        }

        public txtObraDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {            
        }

        #region Overriders

        public override void _Init()
        {
            base._Init();

            InitializeComponent();

            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            // Rellenamos los Obras
            _oFiltroDesde = new txtObraVentas();
            _oFiltroHasta = new txtObraVentas();
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _TituloFiltro
            // 
            this._TituloFiltro = "Obra";
            // 
            // _VariableFiltro
            // 
            this._VariableFiltro = "Obra";
            // 
            // txtObraDesdeHasta
            // 
            this.Name = "txtObraDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
