/*
 * Sets the text color of grid cells from the outcome of an analysis. A cell whose bound DataRow is
 * in _DataRow gets the highlight color, other cells in scope get ColorNoCumple, and cells out of
 * scope get ForeColorDefecto. Evaluar keeps the formatting event in current for the column and row
 * checks. It follows the background evaluator step for step but writes ForeColor.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Data;

namespace brinoria.objetos
{
    using System;


    class EvaluadorAnalisisLetra : EvaluadorCeldas
    {

        public Color ColorNoCumple
        {
            get { return _oColorNoCumple; }
            set { _oColorNoCumple = value; }
        }

        public DataRow[] _DataRow
        {

            get {return _oDataRow;}
            set {_oDataRow = value;}
        }

		/// <summary>
		/// Starts empty, so until results are assigned every in-scope cell takes ColorNoCumple.
		/// </summary>
		DataRow[] _oDataRow = new DataRow[0];
        Color _oColorNoCumple ;
        bool _lOmitirSiNoCumple = false;

        bool marcadoFilaCompleta;
        Color colorResalte;
	    DataGridViewCellFormattingEventArgs current;

        private int indiceColumnaBusqueda=-1;
        private int filaMaximaBusqueda=-1;

        public EvaluadorAnalisisLetra(Color toColorResalte, Color toColorNoCumple)
            : base(eTipoEvaluacion.Analisis)
        {
            ColorNoCumple = toColorNoCumple; 
            colorResalte = toColorResalte; 
        }

        /// <summary>
        /// Chains to the two-color constructor and also records the flag in _lOmitirSiNoCumple.
        /// </summary>
        public EvaluadorAnalisisLetra(Color toColorResalte, Color toColorNoCumple, Boolean tlOmitirSiNoCumple)
            : this(toColorResalte, toColorNoCumple)
        {
            ColorNoCumple = toColorNoCumple; 
            colorResalte = toColorResalte; 
            _lOmitirSiNoCumple = tlOmitirSiNoCumple;
        }

        public void setColorResalte(Color toColor)
        {
            colorResalte = toColor;
        }

       public void _setColumnaBusqueda(int tnIndiceColumnaBuscar)
       {
            indiceColumnaBusqueda=tnIndiceColumnaBuscar;
       }


       public void _setResalteFila(bool tlResaltarTodaLaLinea)
       {
            marcadoFilaCompleta = tlResaltarTodaLaLinea;
       }

        public override void Evaluar(System.Object sender, ref System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
	        current = e;

	        // Only cells whose row is bound to a DataRowView are touched; the others keep their
	        // existing ForeColor.
	        if ((sender as gridViewList).Rows[e.RowIndex].DataBoundItem is DataRowView)
	        {
		        var dataSource = ((sender as gridViewList).Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

		        if(filaValida())
		        {
			        // Example: with search column 3 and whole-row marking off, only column 3 is
			        // colored. The other columns get ForeColorDefecto, which is Color.Transparent
			        // unless changed.
			        if(columnaValida() || (marcadoFilaCompleta) )
			        {
						if (_DataRow.Contains(dataSource))
							e.CellStyle.ForeColor = this.colorResalte;
						else
							e.CellStyle.ForeColor = this.ColorNoCumple;
			        }
			        else
			        {
				        e.CellStyle.ForeColor = this.ForeColorDefecto;
			        }
		        }
		        else
		        {
			        e.CellStyle.ForeColor = this.ForeColorDefecto;
		        }
	        }
        }

        private bool columnaValida()
        {
            bool lResultado=false;

            // indiceColumnaBusqueda defaults to -1, which lets every column pass until
            // _setColumnaBusqueda picks one.
            if ( (indiceColumnaBusqueda <0) || (indiceColumnaBusqueda == current.ColumnIndex))
            {
                lResultado=true;
            }
            
            return lResultado;
        }


        private bool filaValida()
        {
            bool lResultado=true;
	
	        // filaMaximaBusqueda starts at -1, so no row is excluded; a value n excludes rows with
	        // an index above n.
	        if(filaMaximaBusqueda >= 0 && filaMaximaBusqueda < current.RowIndex)
	        {
                lResultado = false;
	        }
	
            return lResultado;
        }

        private bool busquedaEnColumnaConcreta()
        {
            return indiceColumnaBusqueda >= 0;
        }

    }

}
