/*
 * Edits a profile element's visual type together with its grid column count and row height, so
 * these stay consistent when edited as properties. Changing the type outside loading resets the
 * dependent values: a grid gets at least one column and taller rows, and any other type gets no
 * columns and a fixed height. The inherited _Cargando flag is raised around these resets so the
 * column and row-height setters skip their checks and messages. The type last assigned is kept in
 * _Tipo_Visual_Comprobar, which those two setters use for their checks.
 */
using System.ComponentModel;
using System.Linq;

namespace brinoria.perfiles
{
    public class EWPropiedades_Perfil_ewDivisa : EWPropiedades_Perfil_Ampliado
    {
        private int _nGrid_Columnas = 2;
        private int _nAlto_Filas = 80;
        private _Tipos_Visuales_txtSelTipoDoc _cTipo_Visual;
        /// <summary>
        /// Assigned only at the end of the type setter, after the dependent resets, so later checks
        /// in the column and row-height setters see the new type.
        /// </summary>
        public dynamic _Tipo_Visual_Comprobar;

        [RefreshProperties(RefreshProperties.All)]
        [Category("Tipo"), DisplayName("Tipo"), Description("Tipo de aspecto del elemento."), Browsable(true)]
        public _Tipos_Visuales_txtSelTipoDoc _Tipo_Visual
        {
            get { return _cTipo_Visual; }
            set
            {
                // The caller's flag is saved and restored so a change made during loading leaves
                // loading in effect.
                bool cargando = _Cargando;
                _Cargando = true;
                _cTipo_Visual = value;
                _Cargando = cargando;

                // Values already stored are kept while loading; only a change made with the flag
                // clear resets them.
                if (!_Cargando)
                {
                    _Cargando = true;
                    // Example: switching to the grid with 0 columns and a height of 50 gives 1
                    // column, row height 80 and height 240.
                    if (value.ToString() == "Cuadrícula")
                    {
                        if (_Grid_Columnas == 0) _Grid_Columnas = 1;

                        _Alto_Filas = 80;
                        if (_Alto < 80) _Alto = 240;
                    }
                    else
                    {
                        // Any other type gets no columns and a height of 21.
                        _Grid_Columnas = 0;
                        if (_Alto != 21) _Alto = 21;
                    }
                    _Cargando = cargando;
                }

                _Tipo_Visual_Comprobar = _cTipo_Visual;
                // After choosing the grid style the column count is kept at no less than 1 with
                // validation suppressed.
                if (value.ToString() == "Cuadrícula")
                {
                    _Cargando = true;
                    if (_Grid_Columnas == 0) _Grid_Columnas = 1;
                    _Cargando = cargando;
                }
            }
        }

        [Category("Tipo"), DisplayName("Columnas"), Description("Número de columnas de la cuadrícula."), Browsable(true)]
        public int _Grid_Columnas
        {
            get { return _nGrid_Columnas; }
            set
            {
                // A rejected value leaves the stored count as it was; for example, setting 3 under
                // a non-grid type shows the message and keeps 0.
                if (!_Cargando && _Perfiles._Estilo_Cuadricula(_Tipo_Visual_Comprobar.ToString()) == false && value != 0)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Es necesario tener seleccionado el tipo visual 'Cuadrícula' para poder definir el número de columnas.", "Gestión de perfiles", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                else if (!_Cargando && _Perfiles._Estilo_Cuadricula(_Tipo_Visual_Comprobar.ToString()) == true && value == 0)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Si ha seleccionado el tipo visual 'Cuadrícula' es necesario que al menos tengamos una columna.", "Gestión de perfiles", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    // Under the grid type a count of 0 is coerced to 1 instead of being rejected.
                    value = 1;
                }
                _nGrid_Columnas = value;
            }
        }

        [Category("Tipo"), DisplayName("Alto filas"), Description("Alto de las filas de la cuadrícula."), Browsable(true)]
        public int _Alto_Filas
        {
            get { return _nAlto_Filas; }
            set
            {
                // Outside the grid type only 80, the default, is accepted.
                if (!_Cargando && _Perfiles._Estilo_Cuadricula(_Tipo_Visual_Comprobar.ToString()) == false && value != 80)
                {
                    brinoria.functions.FUNCTIONS._MessageBox("Es necesario tener seleccionado el tipo visual 'Cuadrícula' para poder definir el alto de las filas.", "Gestión de perfiles", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                _nAlto_Filas = value;
            }
        }
    }
}
