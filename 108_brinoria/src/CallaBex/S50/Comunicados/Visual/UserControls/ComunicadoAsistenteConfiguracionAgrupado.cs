using brinoria.ewbase.Clases;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using static CallaBex.S50.Comunicados.Visual.UserControls.ComunicadoAsistenteConfiguracion;
using static brinoria.objetos.UserControls.Mantegrid;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public partial class ComunicadoAsistenteConfiguracionAgrupado : UserControl
    {
        /// <summary>
        /// Variables usadas en método publico
        /// </summary>
        private List<CheckFields> _oListColumns = new List<CheckFields>();

        /// <summary>
        /// Get y set de la lista de columnas que se pasarán para completar el grid de este user control
        /// </summary>
        public List<ComunicadoAsistenteConfiguracion.CheckFields> _ListColumns
        {
            get 
            {
                return _oListColumns;
            }
            set
            {
                _oListColumns = value;
                // Assigning a new list rebinds the grid at once once the control has been
                // created; before that, OnCreateControl binds it. The constructor fills the field directly, so it does not rebind.
                if (Created)
                {
                    _Refresh();
                }
            }
        }

        /// <summary>
        /// Inicio de componentes
        /// </summary>
        /// <param name="toListColumns">Lista de columnas que se pasarán para completar el grid de este user control</param>
        public ComunicadoAsistenteConfiguracionAgrupado(List<ComunicadoAsistenteConfiguracion.CheckFields> toListColumns)
        {
            InitializeComponent();
            // The list is only stored here. The grid columns are built in OnCreateControl, and
            // binding waits until they exist.
            _oListColumns = toListColumns;
        }

        /// <summary>
        /// Creación del los componentes que se usarán en este user control
        /// </summary>
        protected override void OnCreateControl()
        {
            //organizamos el grid
            if (ewGridColumns.Columns.Count == 0)
            {
                //columna del caption
                using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
                {
                    oColumn.HeaderText = "Columna";
                    oColumn.Name = "CAPTION";
                    oColumn.Visible = true;
                    // The property names _Caption, _Function and _Name must match CheckFields
                    // exactly, or the cells stay empty with no error.
                    oColumn.DataPropertyName = "_Caption";
                    oColumn.ValueType = typeof(string);
                    oColumn.ReadOnly = true;
                    oColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    // Columns.Add keeps using this column after the using block disposes it.
                    ewGridColumns.Columns.Add(oColumn);
                }

                //columna del combo de la función
                using (ewDataGridViewComboBoxColumn oColumn = new ewDataGridViewComboBoxColumn())
                {
                    oColumn.Name = "FUNCTION";
                    oColumn.HeaderText = "Acciones";
                    oColumn.DataPropertyName = "_Function";
                    oColumn.FlatStyle = FlatStyle.Flat;
                    oColumn.Width = 200;
                    oColumn.ReadOnly = false;
                    // The cell value is bound to _Function, so each combo list must hold the row's
                    // current value. The always-present None and Count entries cover that for
                    // every column type.
                    oColumn.ValueType = typeof(string);
                    oColumn.DisplayMember = "Key";
                    // Each row's data source is a dictionary turned into a list of pairs: Key, the
                    // description, is shown, and Value, the TypeFunction, is stored in _Function.
                    oColumn.ValueMember = "Value";
                    oColumn.Visible = true;
                    ewGridColumns.Columns.Add(oColumn);
                }

                //columna del name
                using (ewDataGridViewTextBoxColumn oColumn = new ewDataGridViewTextBoxColumn())
                {
                    oColumn.Name = "NAME";
                    // The hidden name column holds each row's _Name, so a row can be traced back
                    // to its field even when captions repeat.
                    oColumn.Visible = false;
                    oColumn.DataPropertyName = "_Name";
                    oColumn.ValueType = typeof(string);
                    oColumn.ReadOnly = true;
                    ewGridColumns.Columns.Add(oColumn);
                }

                //recargar las columnas en el evento DataBindingComplete
                ewGridColumns.DataBindingComplete += EwGridColumns_DataBindingComplete;

                // Without this the grid would add its own columns for every public property of
                // CheckFields next to the three defined above.
                ewGridColumns.AutoGenerateColumns = false;
            }

            //asignamos la info del botón de ayuda
            btInfo1._TextoInformacion = _GetInfo();

            // This binds the list passed to the constructor. It runs on every control creation;
            // the column set is built only once thanks to the Count check above.
            _Refresh();
        }

        /// <summary>
        /// Información del botón de ayuda que se visualizará en este user control
        /// </summary>
        /// <returns>Devuelve la información del botón de ayuda que se visualizará en este user control</returns>
        private TextoInformacion _GetInfo()
        {
            TextoInformacion oInfo = new TextoInformacion();
            oInfo._TextoParrafos = new List<string>();

            oInfo._Titulo = "Acciones sobre las columnas seleccionadas del listado";
            // This help text is meant to match the descriptions of the actions that
            // _GetValuesFunctionByType offers.
            oInfo._TextoParrafos.Add("Podrá totalizar las columnas, sumar su valor, presentar su máximo o mínimo valor, su media, concatenar o contar los registros de dichas columnas.");
            oInfo._TextoParrafos.Add("<b>• Sumar:</b> Permitirá sumar los valores de la columna.");
            oInfo._TextoParrafos.Add("<b>• Contar:</b> Permitirá contar los registros de dicha columna.");
            oInfo._TextoParrafos.Add("<b>• Concatenar:</b> Permitirá juntar los valores de dicha columna.");
            oInfo._TextoParrafos.Add("<b>• Máximo:</b> Permitirá mostrar el máximo valor de dicha columna.");
            oInfo._TextoParrafos.Add("<b>• Mínimo:</b> Permitirá mostrar el mínimo valor de dicha columna.");
            oInfo._TextoParrafos.Add("<b>• Media:</b> Permitirá mostrar el valor medio de dicha columna");
            // Help example for two rows: Count 2; Concatenate "Juan, Margarita"; Sum of Importe
            // 10+20=30; Max of Pendiente max(5,10)=10; Min of Pagado min(2,5)=2; Average of
            // Impagado (8+2)/2=5.
            string strCuerpo = "<style> table, td {border: 1px #000000 solid; } table { margin-top:50px; border-collapse: collapse;} #grisoscuro td {background-color:#C0C0C0;} #gris td {background-color:#f2f2f2;}</style>";
            strCuerpo += " <table cellpadding=\"5\">\r\n" +
                            "                            <tr id=\"grisoscuro\">\r\n" +
                            "                                <td>Cuenta</td><td>Nombre</td><td>Importe</td><td>Pendiente</td><td>Pagado</td><td>Impagado</td>\r\n" +
                            "                            </tr>\r\n" +
                            "                            <tr>\r\n" +
                            "                                <td>43000002</td><td>Juan</td><td>10</td><td>5</td><td>2</td><td>8</td>\r\n" +
                            "                            </tr>\r\n" +
                            "                            <tr>\r\n" +
                            "                                <td>43000003</td><td>Margarita</td><td>20</td><td>10</td><td>5</td><td>2</td>\r\n" +
                            "                            <tr id=\"gris\">\r\n" +
                            "                                <td>Contar</td><td>Concatenar</td><td>Sumar</td><td>Máximo</td><td>Mínimo</td><td>Media</td>\r\n" +
                            "                            </tr>\r\n" +
                            "                                <td>2</td><td>Juan, Margarita</td><td>30</td><td>10</td><td>2</td><td>5</td>\r\n" +
                            "                            </tr>\r\n" +
                            "                        </table>";
            oInfo._TextoParrafos.Add(strCuerpo);

            return oInfo;
        }

        /// <summary>
        /// Acciones a realizar cuando el grid ha terminado de cargarse con la info de la lista de columnas
        /// </summary>
        /// <param name="sender">objeto sender</param>
        /// <param name="e">argumentos del evento</param>
        private void EwGridColumns_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            foreach (DataGridViewRow oRow in ewGridColumns.Rows)
            {
                // Rows with no bound CheckFields item are skipped.
                CheckFields oCheck = oRow.DataBoundItem as CheckFields;

                if (oCheck != null)
                {
                    //asignamos las funciones posibles para la columna, que dependerán del valor en si de la columna
                    (oRow.Cells["FUNCTION"] as DataGridViewComboBoxCell).DataSource = _GetValuesFunctionByType(oCheck).ToList();
                }
            }
        }

        /// <summary>
        /// Método para refrescar los objetos del grid.
        /// Mirará cuales son seleccionadas y pondrá el grid con las seleccionadas
        /// </summary>
        private void _Refresh()
        {
            List<CheckFields> oListColumns = new List<CheckFields>();

            //pasamos al grid la lista de columnas enviada que están checked.
            oListColumns = _oListColumns.Where(f => f._Checked == true).ToList();

            // A new BindingList wraps a filtered copy, so the grid shows only the columns checked
            // at refresh time. Checking or unchecking an item later is not reflected until
            // _Refresh runs again. Rebinding also raises DataBindingComplete, which refills every
            // row's combo.
            ewGridColumns.DataSource = new BindingList<CheckFields>(oListColumns);
        }

        /// <summary>
        /// Método para devolver las posibles funciones que se pueden aplicar en dicha columna
        /// </summary>
        /// <param name="toCheck">Objeto CheckField del que revisas la función</param>
        /// <returns></returns>
        private Dictionary<string, CheckFields.TypeFunction> _GetValuesFunctionByType(CheckFields toCheck)
        {
            Dictionary<string, CheckFields.TypeFunction> oDicFuncion = new Dictionary<string, CheckFields.TypeFunction>();

            //agregamos la función ninguna siempre
            oDicFuncion.Add(CheckFields.TypeFunction.Ninguna.__GetDescription(), CheckFields.TypeFunction.Ninguna);
            
            //agregamos la de contar siempre
            oDicFuncion.Add(CheckFields.TypeFunction.Contar.__GetDescription(), CheckFields.TypeFunction.Contar);

            //revisamos el tipo de columna que es
            if (toCheck._TypeColum == typeof(string))
            {
                //si es un string agregamos la función de concatenar al resultado
                oDicFuncion.Add(CheckFields.TypeFunction.Concatenar.__GetDescription(), CheckFields.TypeFunction.Concatenar);
            }
            else if (toCheck._TypeColum == typeof(decimal) || toCheck._TypeColum == typeof(float) || toCheck._TypeColum == typeof(int))
            {
                //si es un decimal, float o int agregamos la función de sumar, máximo, minimo y media al resultado
                oDicFuncion.Add(CheckFields.TypeFunction.Sumar.__GetDescription(), CheckFields.TypeFunction.Sumar);
                oDicFuncion.Add(CheckFields.TypeFunction.Maximo.__GetDescription(), CheckFields.TypeFunction.Maximo);
                // Only decimal, float and int columns get the numeric actions; other numeric types
                // such as double or long fall through to just None and Count.
                oDicFuncion.Add(CheckFields.TypeFunction.Minimo.__GetDescription(), CheckFields.TypeFunction.Minimo);
                oDicFuncion.Add(CheckFields.TypeFunction.Media.__GetDescription(), CheckFields.TypeFunction.Media);
            }

            return oDicFuncion;
        }
    }
}
