/*
 * Works like the counters panel, but for the grid of data-transfer records. It locks, resizes and,
 * in edit mode, fills the grid from one tab-separated clipboard row per click. Each row also
 * carries a description, a numeric detail value and free-text observations, and its boolean flags
 * are read more leniently. Outside edit mode, only the _Traspasar column can stay editable.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using CallaBex.S50.NuevoEjercicio.Clases;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class GrupoEmpTraspasoDatos : UserControl
    {
        public GrupoEmpTraspasoDatos()
        {
            InitializeComponent();

            // Button visibility is fixed here from _ModoEdicion at construction.
            ewbutton1.Visible = GrupoEmpConfig._ModoEdicion;
        }

        public ManteGridTraspasarDatos _ManteGridTraspasarDatos
        {
            get
            {
                return this.manteGridTraspasarDatos;
            }
        }

        private void ewbutton1_Click(object sender, EventArgs e)
        {
            object clipBoardData = Clipboard.GetData("Text");
            if (clipBoardData != null)
            {
                // Line breaks are not trimmed here, so the last field of a copied row can end in
                // "\r\n". GetBoolValue trims, so "X\r\n" still reads as true.
                string[] dato = clipBoardData.ToString().Split('\t');
                // At least 22 fields (indices 0 to 21) are needed. A shorter row adds nothing.
                // This layout has one more column than the counters panel, so the flag indices are
                // shifted by one.
                // A row whose field 4 is not an integer adds nothing either.
                int presentarDetalle;
                if (dato.Count() > 21 && int.TryParse(dato[4], out presentarDetalle))
                {
                    // _TraspasoDatos is null after InitializeComponent and must be assigned before
                    // this click. The new record is added first and then filled.
                    var traspasoDato = manteGridTraspasarDatos._TraspasoDatos.Add();

                    traspasoDato._TipoDato = dato[0];
                    traspasoDato._TipoDatoVisible = dato[1];
                    traspasoDato._Nombre = dato[2];
                    // Fields 3 and 5 are copied as text without any check.
                    traspasoDato._Descripcion = dato[3];
                    // Field 4 was parsed as an integer before the row was added.
                    traspasoDato._PresentarDetalle = presentarDetalle;
                    traspasoDato._Observaciones = dato[5];
                    traspasoDato._PremiumAsistente = this.GetBoolValue(dato[6]);
                    traspasoDato._PremiumGrupo = this.GetBoolValue(dato[7]);
                    traspasoDato._StandardAsistente = this.GetBoolValue(dato[8]);
                    traspasoDato._StandardGrupo = this.GetBoolValue(dato[9]);
                    traspasoDato._EssentialAsistente = this.GetBoolValue(dato[10]);
                    traspasoDato._EssentialGrupo = this.GetBoolValue(dato[11]);
                    traspasoDato._PremiumSoloContaAsistente = this.GetBoolValue(dato[12]);
                    traspasoDato._PremiumSoloContaGrupo = this.GetBoolValue(dato[13]);
                    traspasoDato._StandarSoloContaAsistente = this.GetBoolValue(dato[14]);
                    traspasoDato._StandarSoloContaGrupo = this.GetBoolValue(dato[15]);
                    traspasoDato._EssentialSoloContaAsistente = this.GetBoolValue(dato[16]);
                    traspasoDato._EssentialSoloContaGrupo = this.GetBoolValue(dato[17]);
                    traspasoDato._AsesorFiscalAsistente = this.GetBoolValue(dato[18]);
                    traspasoDato._AsesorFiscalGrupo = this.GetBoolValue(dato[19]);
                    traspasoDato._TorbetroAsistente = this.GetBoolValue(dato[20]);
                    traspasoDato._TorbetroGrupo = this.GetBoolValue(dato[21]);
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the grid and the button together. Outside edit mode, every column but
        /// the one bound to _Traspasar is made read-only regardless of tlReadOnly. It is not made
        /// editable again here.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            this.manteGridTraspasarDatos._ReadOnly = tlReadOnly;

            ewbutton1.Enabled = !tlReadOnly;

            if (GrupoEmpConfig._ModoEdicion == true)
                return;

            foreach (DataGridViewColumn columna in manteGridTraspasarDatos._Grid.Columns)
            {
                if (columna.DataPropertyName != "_Traspasar")
                    columna.ReadOnly = true;
            }
        }

        private bool GetBoolValue(string stringvalue)
        {
            // Trims and uppercases in the current culture before comparing, so " si ", "x" and
            // "Verdadero" give true, while "no" or an empty field gives false.
            return (stringvalue.Trim().ToUpper() == "VERDADERO" || stringvalue.Trim().ToUpper() == "SI" || stringvalue.Trim().ToUpper() == "X");
        }

        private void mantegridContadores_Resize(object sender, EventArgs e)
        {
        }

        private void GrupoEmpContadores_Resize(object sender, EventArgs e)
        {
            // The grid top is 20 in edit mode and 0 otherwise.
            if (GrupoEmpConfig._ModoEdicion == true)
                manteGridTraspasarDatos.Top = 20;
            else
                manteGridTraspasarDatos.Top = 0;

            manteGridTraspasarDatos.Left = 0;
            manteGridTraspasarDatos.Width = this.Width - (manteGridTraspasarDatos.Left * 2);
            // With Left at 0, the grid spans the full width and the height below Top. For example,
            // a 428-pixel control outside edit mode gives a 428-pixel grid.
            manteGridTraspasarDatos.Height = this.Height - manteGridTraspasarDatos.Top - manteGridTraspasarDatos.Left;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // Resizes from the outside in: the second ancestor to the third, the parent to the
            // second, then this control to the parent. Each step reads an already updated size.
            // Three ancestors must exist when visibility changes.
            base.OnVisibleChanged(e);
            this.Parent.Parent.Width = this.Parent.Parent.Parent.Width;
            this.Parent.Parent.Height = this.Parent.Parent.Parent.Height;

            this.Parent.Width = this.Parent.Parent.Width;
            this.Parent.Height = this.Parent.Parent.Height;

            this.Width = this.Parent.Width;
            this.Height = this.Parent.Height;
        }
    }
}
