/*
 * Holds the state shared by the cell evaluators used during grid cell formatting: the search text,
 * the default back and fore colors, and a fixed evaluation kind. Callers test that kind with the
 * es* methods instead of checking types. EvaluadorVacio is the evaluator that applies no rule: it
 * restores the default colors and otherwise uses the grid's own cell colors.
 */
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    public abstract class EvaluadorCeldas : brinoria.interficies.IEvaluadorCelda
    {
        public Color BackColorDefecto
        {
            get { return _oColorDefecto; }
            set { _oColorDefecto = value; }
        }
        public abstract void Evaluar(System.Object sender, ref System.Windows.Forms.DataGridViewCellFormattingEventArgs e);

        private string texto = string.Empty;
        private readonly eTipoEvaluacion tipoEvaluador;

        /// <summary>
        /// Color.Transparent stands for "not set". EvaluadorVacio falls back to the grid's colors
        /// while a default stays Transparent.
        /// </summary>
        private Color _oColorDefecto = Color.Transparent;
        private Color _oForeColorDefecto = Color.Transparent;

        public Color ForeColorDefecto
        {
            get { return _oForeColorDefecto; }
            set { _oForeColorDefecto = value; }
        }

        public EvaluadorCeldas(eTipoEvaluacion teTipo)
        {
            tipoEvaluador = teTipo;
        }

        /// <summary>
        /// Without an explicit kind the evaluator counts as Personalizado, so esPersonalizado
        /// returns true.
        /// </summary>
        public EvaluadorCeldas()
        {
            tipoEvaluador = eTipoEvaluacion.Personalizado;
        }

        public bool esBusqueda()
        {
            return tipoEvaluador == eTipoEvaluacion.Busqueda;
        }

        public bool esAnalisis()
        {
            return tipoEvaluador == eTipoEvaluacion.Analisis;
        }

        public bool esPersonalizado()
        {
            return tipoEvaluador == eTipoEvaluacion.Personalizado;
        }

        public bool esColumnaEditable()
        {
            return tipoEvaluador == eTipoEvaluacion.ColumnaEditable;
        }

	    public void setTexto(string tcTexto)
        {
            texto = tcTexto;
        }

        public string getTexto()
        {
            return texto;
        }
    }

    class EvaluadorVacio : EvaluadorCeldas
    {
        public EvaluadorVacio() : base(eTipoEvaluacion.Ninguna) { }

        public override void Evaluar(System.Object sender, ref System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
	        // Example: leaving BackColorDefecto Transparent makes the cell use the grid's
	        // _ColorFondoCelda, while setting it to White forces white. The cast requires the
	        // sender to be a gridViewList.
	        e.CellStyle.BackColor = (this.BackColorDefecto != Color.Transparent) ? 
                            this.BackColorDefecto :
                            ((brinoria.objetos.gridViewList)sender)._ColorFondoCelda;
            e.CellStyle.ForeColor = (this.ForeColorDefecto != Color.Transparent) ?
                            this.ForeColorDefecto :
                            ((brinoria.objetos.gridViewList)sender)._ColorFuenteCelda;
        }
    }
}
