/*
 * Minimum-maximum amount filter built on txtFiltroMinMax. InitializeComponent places two
 * txtImporte fields inside ewRecuadro1, titled "Importe", and _Init hands them to the base as the
 * from and to ends. Both constructors call _Init.
 */
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.objetos;

namespace brinoria.txtbox.UserControls
{
    public class txtImporteMinMax : txtFiltroMinMax
    {
        #region Código generado por el Diseñador de Windows Forms

        private System.ComponentModel.IContainer components;

        public txtImporteMinMax() : base()
        {
            _Init();
        }

        public txtImporteMinMax(bool tlEditando = false) : base(tlEditando)
        {
            _Init();
        }

        /// <summary>
        ///     Initialization
        /// </summary>
        private void _Init()
        {
            // This must come first: it creates FiltroDesde and FiltroHasta, which would still be
            // null when assigned below.
            InitializeComponent();

            _oFiltroDesde = FiltroDesde;
            _oFiltroHasta = FiltroHasta;
            _ValidarValorHasta = false;

            // Runs last, once both ends and the validation flag are set.
            _Parametrizacion_Demorada();
        }

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent here never assigns components, so it stays null and only the
            // base disposal runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Designer-created fields; _Init also stores them in the base's _oFiltroDesde and
        /// _oFiltroHasta.
        /// </summary>
        private brinoria.objetos.txtImporte FiltroDesde;
        private brinoria.objetos.txtImporte FiltroHasta;

        /// <summary>
        ///     Método necesario para admitir el Diseñador. No se puede modificar
        ///     el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.FiltroDesde = new brinoria.objetos.txtImporte();
            this.FiltroHasta = new brinoria.objetos.txtImporte();
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Controls.Add(this.FiltroHasta);
            this.ewRecuadro1.Controls.Add(this.FiltroDesde);
            this.ewRecuadro1.Text = "Importe";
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
            // txtImporteMinMax
            //
            this._TituloFiltro = "Importe";
            this._VariableFiltro = "Importe";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "txtImporteMinMax";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
