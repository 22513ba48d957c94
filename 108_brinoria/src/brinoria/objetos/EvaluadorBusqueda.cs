/*
 * Highlights grid cells whose displayed value contains the search text held in the base class.
 * Evaluar turns each cell value into a string with normalizarValorParaTratamiento and tests it
 * with seHaEncontradoElTexto, using the compare options chosen by _setCaseSensitive. The test is
 * limited by the optional search column and by the row limit set with _setBusquedahaciaAtras. When
 * whole-row marking is on, a match elsewhere in the row also highlights the current cell. Only the
 * background color is changed.
 */
using System.Globalization;
using System.Windows.Forms;

namespace brinoria.objetos
{
    using System;
    using System.Drawing;

    class EvaluadorBusqueda : EvaluadorCeldas
    {
        /// <summary>
        /// Left at CompareOptions.None until _setCaseSensitive is called, which gives an exact,
        /// case-sensitive comparison.
        /// </summary>
        private CompareOptions caseSensitive;
        private bool marcadoFilaCompleta;
        private Color colorResalte;
	    private DataGridViewCellFormattingEventArgs current;

        private int indiceColumnaBusqueda=-1;
        private int filaMaximaBusqueda=-1;

        public EvaluadorBusqueda(Color toColorResalte, Color toColorDefecto)
            : base(eTipoEvaluacion.Busqueda)
        {
            BackColorDefecto=toColorDefecto;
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

       /// <summary>
       /// Rows with an index greater than this value keep the default color. For example, 5 limits
       /// the search to rows 0 to 5, and a negative value removes the limit.
       /// </summary>
       public void _setBusquedahaciaAtras(int tnRowBusquedaHaciaAtras)
       {
           filaMaximaBusqueda = tnRowBusquedaHaciaAtras;          
       }

       public void _setCaseSensitive(bool tlConcidirMayusculasMinusculas)
       {
            // IgnoreNonSpace alone keeps case significant while ignoring nonspacing combining
            // marks. Adding IgnoreCase also lets "ABC" match "abc".
            if (tlConcidirMayusculasMinusculas)
            {
                caseSensitive = CompareOptions.IgnoreNonSpace;
            }
            else
            {
                caseSensitive = CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace;
            }
       }

       public override void Evaluar(System.Object sender, ref System.Windows.Forms.DataGridViewCellFormattingEventArgs e)

        {
	        var  tcValor = string.Empty;

	        current = e;
	        var lBdeTipoManejable = normalizarValorParaTratamiento(e.Value, out tcValor);

	       if (filaValida())
	       {
		       if (columnaValida())
		       {
			       // A value of an unhandled type never matches by itself, but it can still be
			       // highlighted through the whole-row check below.
			       if (lBdeTipoManejable && seHaEncontradoElTexto(tcValor))
			       {
				      e.CellStyle.BackColor = this.colorResalte;
			       }
			       else
			       {
				       if (marcadoFilaCompleta && cumpleAlgunoDeLaFila((sender as gridViewList).Rows[e.RowIndex].Cells))
					       e.CellStyle.BackColor = this.colorResalte;
				       else
					       e.CellStyle.BackColor = this.BackColorDefecto;
			       }
		       }
		       else
		       {
			       // Here a search column is set and this cell lies outside it. The cell is
			       // highlighted only when whole-row marking is on and the search column's cell in
			       // the same row matches.
			       if (marcadoFilaCompleta && cumpleElDeLaColumnaDeBusquedaConcreta((sender as gridViewList).Rows[e.RowIndex].Cells))
				       e.CellStyle.BackColor = this.colorResalte;
			       else
				       e.CellStyle.BackColor = this.BackColorDefecto;
		       }
	       }
	       else
	       {
		       e.CellStyle.BackColor = this.BackColorDefecto;
	       }

        }

		private bool cumpleAlgunoDeLaFila(System.Windows.Forms.DataGridViewCellCollection toCeldas)
       {
            bool lResultado=false;

            int l = 0;

	        string tcValor = string.Empty;

	        if (busquedaEnColumnaConcreta())
	        {
               normalizarValorParaTratamiento(toCeldas[this.indiceColumnaBusqueda].Value, out tcValor);
               lResultado = seHaEncontradoElTexto(tcValor);
	        }
	        else
	        {
               // l walks the cells left to right and the loop stops at the first matching cell.
               while (!lResultado && l<toCeldas.Count)
               {
                   normalizarValorParaTratamiento(toCeldas[l].Value, out tcValor);
                   lResultado = seHaEncontradoElTexto(tcValor);
                   l++;
               }
	        }
            return lResultado;
       }

	   private bool cumpleElDeLaColumnaDeBusquedaConcreta(System.Windows.Forms.DataGridViewCellCollection toCeldas)
	   {
		   var tcValor = string.Empty;

               normalizarValorParaTratamiento(toCeldas[this.indiceColumnaBusqueda].Value, out tcValor);
		   return seHaEncontradoElTexto(tcValor);
	   }


        private bool normalizarValorParaTratamiento(object toValor, out string tcValor)
        {
            bool lResultado=false;
            tcValor = "";
            if (toValor != null)
            {
                lResultado=true;
                // Dispatches on the lowercased runtime type name, so Int32 becomes "int32". Types
                // not listed, such as Double, return false with an empty string.
                switch ((toValor.GetType().Name).ToLower())
                {
                    case "string":
                        tcValor = toValor as string;
                        break;
                    case "int":
                    case "int32":
                    case "decimal":

                        tcValor = toValor.ToString();
                        break;
                    case "datetime":

                        // Dates are searched as text in the format held by
                        // EW_GLOBAL._CustomFormatDate.
                        tcValor = ((DateTime)toValor).ToString(brinoria.global.EW_GLOBAL._CustomFormatDate);
                        break;
                    case "boolean":

                        // Convert.ToString of a bool gives "True" or "False". These lowercase to
                        // "true"/"false" and map back to "True"/"False"; any other text leaves
                        // tcValor empty.
                        string dato= System.Convert.ToString(toValor).ToLower().Trim();

                        if ((dato == "si") || (dato == "true") || (dato == "1"))
                        {
                            tcValor = "True";
                        }
                        if ((dato == "no") || (dato == "false") || (dato == "0"))
                        {
                            tcValor = "False";
                        }
                        
                        break;
                    default:
                        lResultado = false;
                        break;
                }
            
            }

            return lResultado;
        }

        private bool columnaValida()
        {
            bool lResultado=false;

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

        private bool seHaEncontradoElTexto(string tcTexto)
        {

            // IndexOf under the invariant culture returns 0 for an empty search text, so an empty
            // getTexto() matches every handled value.
            bool oResultado= CultureInfo.InvariantCulture.CompareInfo.IndexOf(tcTexto, getTexto(), this.caseSensitive) >= 0;
             return oResultado;
        }
    }

}
