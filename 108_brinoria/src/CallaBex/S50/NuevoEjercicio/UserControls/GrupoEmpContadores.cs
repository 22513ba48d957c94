/*
 * Hosts the counters grid inside a titled panel and lets it be locked, resized and, in edit mode,
 * filled from the clipboard. A paste button, shown only when GrupoEmpConfig._ModoEdicion is true
 * at construction, adds one record per click from a tab-separated text row whose boolean flags are
 * written as VERDADERO. _BloquearControles decides what stays editable, and the two size handlers
 * keep the grid and its containers filling the available space.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using CallaBex.S50.NuevoEjercicio.Clases;

namespace CallaBex.S50.NuevoEjercicio.UserControls
{
    public partial class GrupoEmpContadores : UserControl
    {
        public GrupoEmpContadores()
        {
            InitializeComponent();

            // Read only here, so a later change of _ModoEdicion does not show or hide the button.
            ewbutton1.Visible = GrupoEmpConfig._ModoEdicion;
        }

        public ManteGridContadores _MantegridContadores
        {
            get
            {
                return this.mantegridContadores;
            }
        }

        private void ewbutton1_Click(object sender, EventArgs e)
        {
            object clipBoardData = Clipboard.GetData("Text");
            if (clipBoardData != null)
            {
                // TrimEnd drops a trailing line break, so a row ending "\tVERDADERO\r\n" leaves
                // "VERDADERO" as the last field and it compares equal.
                string[] dato = clipBoardData.ToString().TrimEnd('\r', '\n').Split('\t');
                int contadorValor;
                long numeroValor;
                // Needs at least 21 fields (indices 0 to 20), and extra fields are ignored. All
                // checks run before Add, so a rejected row leaves the collection untouched.
                if (dato.Count() > 20 && int.TryParse(dato[3], out contadorValor) && long.TryParse(dato[4], out numeroValor))
                {
                    // _Contadores is null after InitializeComponent and has to be assigned before
                    // this click, or this call throws NullReferenceException.
                    var contador = mantegridContadores._Contadores.Add();
                    contador._TipoDato = dato[0];
                    contador._TipoDatoVisible = dato[1];
                    contador._Nombre = dato[2];
                    // Fields 3 and 4 must be integers in the current culture, or the row adds
                    // nothing.
                    contador._Contador = contadorValor;
                    contador._Numero = numeroValor;
                    // Fields 5 to 20 become flags, and each is true only for exactly VERDADERO.
                    contador._PremiumAsistente = this.GetBoolValue(dato[5]);
                    contador._PremiumGrupo = this.GetBoolValue(dato[6]);
                    contador._StandardAsistente = this.GetBoolValue(dato[7]);
                    contador._StandardGrupo = this.GetBoolValue(dato[8]);
                    contador._EssentialAsistente = this.GetBoolValue(dato[9]);
                    contador._EssentialGrupo = this.GetBoolValue(dato[10]);
                    contador._PremiumSoloContaAsistente = this.GetBoolValue(dato[11]);
                    contador._PremiumSoloContaGrupo = this.GetBoolValue(dato[12]);
                    contador._StandarSoloContaAsistente = this.GetBoolValue(dato[13]);
                    contador._StandarSoloContaGrupo = this.GetBoolValue(dato[14]);
                    contador._EssentialSoloContaAsistente = this.GetBoolValue(dato[15]);
                    contador._EssentialSoloContaGrupo = this.GetBoolValue(dato[16]);
                    contador._AsesorFiscalAsistente = this.GetBoolValue(dato[17]);
                    contador._AsesorFiscalGrupo = this.GetBoolValue(dato[18]);
                    contador._TorbetroAsistente = this.GetBoolValue(dato[19]);
                    contador._TorbetroGrupo = this.GetBoolValue(dato[20]);
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the grid and the paste button together. Outside edit mode, every column
        /// except the one bound to _Contador is also made read-only, whatever tlReadOnly is.
        /// Nothing here makes those columns editable again.
        /// </summary>
        public void _BloquearControles(bool tlReadOnly)
        {
            this.mantegridContadores._ReadOnly = tlReadOnly;

            ewbutton1.Enabled = !tlReadOnly;

            if (GrupoEmpConfig._ModoEdicion == true)
                return;

            foreach (DataGridViewColumn columna in mantegridContadores._Grid.Columns)
            {
                if (columna.DataPropertyName != "_Contador")
                    columna.ReadOnly = true;
            }
        }

        private bool GetBoolValue(string stringvalue)
        {
            // Uses an exact, case-sensitive comparison without trimming, so "verdadero" or
            // "VERDADERO " both give false.
            return stringvalue == "VERDADERO";
        }

        private void mantegridContadores_Resize(object sender, EventArgs e)
        {
        }

        private void GrupoEmpContadores_Resize(object sender, EventArgs e)
        {
            // The grid starts 20 pixels down in edit mode and at the top otherwise.
            if (GrupoEmpConfig._ModoEdicion == true)
                mantegridContadores.Top = 20;
            else
                mantegridContadores.Top = 0;

            mantegridContadores.Left = 0;
            // Left is 0, so the grid takes the full width and the height below Top. For example, a
            // 428-pixel control in edit mode gives 428 - 20 = 408.
            mantegridContadores.Width = this.Width - (mantegridContadores.Left * 2);
            mantegridContadores.Height = this.Height - mantegridContadores.Top - mantegridContadores.Left;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            // Sizes from the outside in: the second ancestor to the third, then the parent to the
            // second, then this control to the parent. This way each step copies a size that was
            // already updated. Three ancestors must exist whenever visibility changes.
            this.Parent.Parent.Width = this.Parent.Parent.Parent.Width;
            this.Parent.Parent.Height = this.Parent.Parent.Parent.Height;

            this.Parent.Width = this.Parent.Parent.Width;
            this.Parent.Height = this.Parent.Parent.Height;

            this.Width = this.Parent.Width;
            this.Height = this.Parent.Height;
        }
    }
}
