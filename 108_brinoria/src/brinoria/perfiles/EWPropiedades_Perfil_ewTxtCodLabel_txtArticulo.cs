/*
 * Profile properties for the article field of a code-and-label control, with the visual type
 * hidden from the grid. Setting the type to Cuadrícula outside loading also prepares grid values,
 * and any other type sets the columns to 0. Every set copies the type to _Tipo_Visual_Comprobar.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using Newtonsoft.Json;

using brinoria.functions;
using brinoria.db;
using brinoria.global;
using brinoria.formul;

namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_ewTxtCodLabel_txtArticulo : EWPropiedades_Perfil_ewTxtCodLabel
    {
        [Category("Tipo")]
        [DisplayName("Tipo")]
        [Description("Tipo de aspecto del elemento.")]
        [Browsable(false)]
        public override _Tipos_Visuales _Tipo_Visual
        {
            get
            {
                return _cTipo_Visual;
            }
            set
            {
                // The saved value lets _Cargando be raised around assignments, so setters that
                // test it skip their checks, and then put back, so a call made during loading
                // leaves it true.
                bool lCargando = _Cargando;
                _Cargando = true;

                _cTipo_Visual = value;

                _Cargando = lCargando;

                if (!_Cargando && value.ToString() == "Cuadrícula")
                {
                    _Cargando = true;

                    if (_Grid_Columnas == 0)
                    {
                        _Grid_Columnas = 1;
                    }

                    _Alto_Filas = 80;

                    // A height of 50 becomes 240; a height of 100 stays.
                    if (_Alto < 80)
                    {
                        _Alto = 240;
                    }

                    _Cargando = lCargando;
                }

                _Tipo_Visual_Comprobar = _cTipo_Visual;

                // This reset runs even while loading, unlike the Cuadrícula branch, which needs
                // _Cargando false.
                if (value.ToString() != "Cuadrícula")
                {
                    _Cargando = true;
                    _Grid_Columnas = 0;
                    _Cargando = lCargando;
                }
            }
        }


        private _Tipos_Visuales _cTipo_Visual;
    }
}
