/*
 * Builds a minimum/maximum filter for units. It places two txtUnidades inputs side by side inside
 * the inherited ewRecuadro1 frame, titled "Unidad". Both constructors run _Init. _Init creates the
 * inputs, hands them to the base class as its from/to filters and then runs the base's deferred
 * setup.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtUnidadMinMax : txtFiltroMinMaxUnidad
    {
        private IContainer components;

        /// <summary>
        /// Created in InitializeComponent. _Init also hands these same two controls to the base
        /// through _oFiltroDesde and _oFiltroHasta.
        /// </summary>
        private objetos.txtUnidades FiltroDesde;
        private objetos.txtUnidades FiltroHasta;

        #region Constructors

        //Constructor para diseñador
        public txtUnidadMinMax() : base()
        {
            _Init();
        }

        //Constructor espefico para edición
        public txtUnidadMinMax(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        private void _Init()
        {
            // Must run first. Until it does, FiltroDesde and FiltroHasta are null, and the base
            // would be handed null filters.
            InitializeComponent();
            _oFiltroDesde = FiltroDesde;
            _oFiltroHasta = FiltroHasta;
            // Assigned before _Parametrizacion_Demorada, so that step runs with this value already
            // in place.
            _ValidarValorHasta = false;
            _Parametrizacion_Demorada();
        }

        #endregion

        #region Dispose Cleanup
        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.FiltroDesde = new brinoria.objetos.txtUnidades();
            this.FiltroHasta = new brinoria.objetos.txtUnidades();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.FiltroHasta);
            this.ewRecuadro1.Controls.Add(this.FiltroDesde);
            this.ewRecuadro1.Text = "Unidad";
            // 
            // FiltroDesde
            // 
            this.FiltroDesde.Location = new System.Drawing.Point(156, 24);
            this.FiltroDesde.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroDesde.Name = "FiltroDesde";
            this.FiltroDesde.Size = new System.Drawing.Size(237, 23);
            this.FiltroDesde.TabIndex = 3;
            // 
            // FiltroHasta
            // 
            this.FiltroHasta.Location = new System.Drawing.Point(445, 24);
            this.FiltroHasta.Margin = new System.Windows.Forms.Padding(2);
            this.FiltroHasta.Name = "FiltroHasta";
            this.FiltroHasta.Size = new System.Drawing.Size(237, 23);
            this.FiltroHasta.TabIndex = 4;
            // 
            // _TituloFiltro
            // 
            _TituloFiltro = "Unidad";
            // 
            // _VariableFiltro
            // 
            _VariableFiltro = "Unidad";
            // 
            // txtUnidadMinMax
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "txtUnidadMinMax";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        #endregion

    }
}
