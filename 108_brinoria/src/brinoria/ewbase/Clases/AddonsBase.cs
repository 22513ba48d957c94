/*
 * Builds, on first request, the list of add-ons that must always be present. The list holds a
 * single entry whose fields CargarAddon fills from fixed values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.@global;
using sage._50;
using brinoria.functions;

namespace brinoria.ewbase.Clases
{
    public class AddonsBase
    {

		private List<_Addon> _lstAddonsObligatorios;
        /// <summary>
        /// Lazy: the first get fills the backing list, and later gets return that same list
        /// instance. Changes a caller makes to the list therefore persist for every later reader.
        /// </summary>
        public List<_Addon> _AddonsObligatorios
        {
            get
            {
                if (_lstAddonsObligatorios == null)
                {
                    CargarAddonsObligatorios();
                }
                return _lstAddonsObligatorios;
            }
        }
               
		private void CargarAddonsObligatorios()
        {
            _lstAddonsObligatorios = new List<_Addon>();
            _lstAddonsObligatorios.Add(CargarAddon("STUDENT"));
        }

        /// <summary>
        /// The name is compared after ToUpper, so "student" also matches; any other name returns an
        /// _Addon left at its default field values.
        /// </summary>
        private _Addon CargarAddon(string tcAddon)
        {
			_Addon loAddon = new _Addon();

			if ( tcAddon.ToUpper() == "STUDENT" )
			{
				loAddon.id = "26" ;
				loAddon.articulo = "ASF50ESTUDIAN" ;
				loAddon.bd = "STUDENT" ;
				loAddon.nombre = "Estudiantes" ;
				loAddon.solucion = 0 ;
				loAddon.libreria = "gardenix.student" ;
				loAddon.clase = "student" ;
				loAddon.visible = "0" ;
                loAddon.descrip = "Edición especial para alumnos que deseen formarse con Sage 50cloud" ;
				loAddon.versiomin = "50.0.7660";
				loAddon.tipo = 2 ;
                loAddon.observa = "La versión educativa de Sage 50cloud ofrece un entorno de trabajo específicamente pensado para formarse en aspectos de gestión comercial y contabilidad con el software para Pymes líder del mercado." ;
				loAddon.asesor = 0 ;
				loAddon.obligatorio = 1 ;
				loAddon.disponible = 1 ;
			}
			
			return loAddon;
		}
    }//class
}
