/*
 * Colors the background of grid cells by whether each cell's underlying DataRow appears in an
 * analysis result array. Evaluar stores the formatting event in current so that columnaValida and
 * filaValida can read its column and row index. It then gives the highlight color to rows in
 * _oDataRow and ColorNoCumple to the others. Cells outside the chosen column get BackColorDefecto
 * when the whole row is not marked. The row array and the options must be set before the grid
 * formats cells.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Data;

namespace brinoria.objetos
{
    using System;

    class EvaluadorAnalisisFondo : EvaluadorCeldas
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
        Color _oColorNoCumple ;

        DataRow[] _oDataRow;

        bool marcadoFilaCompleta;
        Color colorResalte;
	    DataGridViewCellFormattingEventArgs current;

        private int indiceColumnaBusqueda=-1;
        private int filaMaximaBusqueda=-1;

        public EvaluadorAnalisisFondo(Color toColorResalte, Color toColorNoCumple)
            : base(eTipoEvaluacion.Analisis)
        {
            ColorNoCumple = toColorNoCumple;
            colorResalte = toColorResalte;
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

	        // Rows not bound to a DataRowView keep whatever style the grid already gave them.
	        if ((sender as gridViewList).Rows[e.RowIndex].DataBoundItem is DataRowView)
	        {
		        var dataSource = ((sender as gridViewList).Rows[e.RowIndex].DataBoundItem as DataRowView).Row;

		        if(filaValida())
		        {
			        // With a search column set and whole-row marking off, only that column is
			        // colored; with marking on, every cell of the row is.
			        if(columnaValida() || (marcadoFilaCompleta) )
			        {
						if (_oDataRow.Contains(dataSource))
							e.CellStyle.BackColor = this.colorResalte;
						else
							e.CellStyle.BackColor = this.ColorNoCumple;
			        }
			        else
			        {
				        e.CellStyle.BackColor = this.BackColorDefecto;
			        }
		        }
		        else
		        {
			        e.CellStyle.BackColor = this.BackColorDefecto;
		        }
	        }
        }

        private bool columnaValida()
        {
            bool lResultado=false;

            // A negative index means no specific column, so every column qualifies.
            if ( (indiceColumnaBusqueda <0) || (indiceColumnaBusqueda == current.ColumnIndex))
            {
                lResultado=true;
            }
            
            return lResultado;
        }


        private bool filaValida()
        {
            bool lResultado=true;
	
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
