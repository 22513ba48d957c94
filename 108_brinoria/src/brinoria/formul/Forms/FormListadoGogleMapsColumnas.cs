/*
 * Builds and edits the map column set for a listing: a fixed "contador" entry plus each visible
 * numeric column from _ColumnsList. Load creates a new config in _oGoogle, keeps the saved flag
 * and title from _GoogleMapsColumns where a key matches, and binds the entries to the grid. Accept
 * replaces _GoogleMapsColumns only if _oGoogle validates. Cancel leaves it unchanged. Both
 * properties must be set before the form loads.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.formul.Clases;
using brinoria.images.Properties;
using System.Collections.Generic;
using System.Data;

namespace brinoria.formul.Forms
{
    public partial class FormListadoGogleMapsColumnas : FormDialog
    {
        #region Eventos

        public FormListadoGogleMapsColumnas()
        {
            InitializeComponent();

            // Especificamos que el formulario no debe llamar a ninguna función que afecte el control de accesos.
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarCrearTareaProgramada = false;
            _MostrarGestionAccesos = false;
            _MostrarDuplicarListado = false;
        }

        private void FormListadoPosicionColumnas_Load(object sender, EventArgs e)
        {
            // Only columns that are both visible and numeric are offered.
            List<ColumnDefinition> loColumnas = _ColumnsList.Where(loCol => loCol.Value._Visible && loCol.Value._IsNumeric).Select(loCol => loCol.Value).ToList();

            //Creamos una nueva instancia para generarla.

            _oGoogle = new GoogleMapsConfig(true);
            GoogleMapsConfig.GoogleMapsConfigColums loConfigColums;
            // The "contador" entry is added first and keeps its saved flag and title. Without a
            // saved entry it starts active with the title "localización".
            if (_GoogleMapsColumns._Columns.ContainsKey("contador"))
            {
                loConfigColums = new GoogleMapsConfig.GoogleMapsConfigColums(_GoogleMapsColumns._Columns["contador"]._Activo);
                loConfigColums._Titulo = _GoogleMapsColumns._Columns["contador"]._Titulo;
            }
            else
            {
                loConfigColums = new GoogleMapsConfig.GoogleMapsConfigColums(true, "localización");
            }

            _oGoogle._Columns.Add("contador", loConfigColums);

            foreach (ColumnDefinition loColumna in loColumnas)
            {
                // Saved settings are matched by _Codigo. A column that was not saved before starts
                // active under its own listing title.
                if (_GoogleMapsColumns._Columns.ContainsKey(loColumna._Codigo))
                {
                    loConfigColums = new GoogleMapsConfig.GoogleMapsConfigColums(_GoogleMapsColumns._Columns[loColumna._Codigo]._Activo);
                    loConfigColums._Titulo = _GoogleMapsColumns._Columns[loColumna._Codigo]._Titulo;
                }
                else
                {
                    loConfigColums = new GoogleMapsConfig.GoogleMapsConfigColums(true, loColumna._Titulo);
                }
                // Set in both branches, so every column entry links to its definition, while
                // "contador" has none.
                loConfigColums._ColumnDefinition = loColumna;
                // Dictionary.Add throws on a repeated key, so each _Codigo must be unique and
                // differ from "contador".
                _oGoogle._Columns.Add(loColumna._Codigo, loConfigColums);
            }

            // With auto-generation off, only the designer columns appear, bound through _Activo
            // and _Titulo.
            ewGridColumnasNumericas.AutoGenerateColumns = false;
            ewGridColumnasNumericas.DataSource = _oGoogle._Columns.Values.ToList();
         }
        #endregion

        #region Botones Aceptar y Cancelar
        /// <summary>
        /// Cerramos el formulario con el resultado Cancel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocCancelar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Cerramos el formulario con el resultado ok.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if(_oGoogle._IsValid())
            {
                _GoogleMapsColumns = _oGoogle;

                DialogResult = DialogResult.OK;
            }
            else
            {
                _MessageBox(_oGoogle._ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                // None keeps the dialog open so the user can correct the selection.
                DialogResult = DialogResult.None;
            }
            
        }

        #endregion

        //El tamaño de los botones se hace en Shown, se debe llamar siempre luego de Load y Load debe estar al principio.
        private void FormListadoPosicionColumnas_Shown(object sender, EventArgs e)
        {
            // Puts Accept 5 pixels left of Cancel: with Cancel at X=330 and Accept 140 wide,
            // Accept moves to 330 − 145 = 185.
            btDocAceptar1.Left = btDocCancelar1.Location.X - (5 + btDocAceptar1.Width);
        }
    }
}
