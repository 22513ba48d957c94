/*
 * Hour picker offering the 24 whole hours of a day in a drop-down list bound to a sorted key/label
 * dictionary. _Hora sets the selection by key. The combo's change handler copies the chosen key
 * back into _cHora and raises _Hora_Changed_Async, so reading _Hora returns whatever the user or
 * caller last selected. _GetNexHour walks the same dictionary to find the following hour, wrapping
 * from 23:00 to 00:00.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace Instalador.UserControls
{
    public partial class txtHoras : UserControl
    {

        #region "--Propiedades"

        private string _cHora = "";
        [
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
        public string _Hora
        {
            get { return this._cHora; }
            set
            {
                if (!string.IsNullOrWhiteSpace(value))
                {
                    // Invoke runs the selection on the combo's UI thread when called from another
                    // thread. Blank or whitespace values are ignored and keep the current selection.
                    if (this.cmbHoras.InvokeRequired)
                        this.cmbHoras.Invoke((MethodInvoker)(() => this.cmbHoras.SelectedValue = value));
                    else
                        this.cmbHoras.SelectedValue = value;
                }
            }
        }

        private string _cTipo = "";
        public string _Tipo
        {
            get { return this._cTipo; }
            set { this._cTipo = value; }
        }
        #endregion

        #region "--Delegados"

        protected internal delegate void _Hora_Changed(string tcTipo);
        /// <summary>
        /// Raised directly inside the selection handler with the new hour key, on the thread that
        /// changed the selection.
        /// </summary>
        protected internal event _Hora_Changed _Hora_Changed_Async = null;

        #endregion
        private SortedDictionary<string, string> _dicHoras = new SortedDictionary<string, string>();

        public txtHoras()
        {
            InitializeComponent();
            this.CargarHoras();
        }
        /// <summary>
        /// Returns the key that follows tcHora in sorted order, or an empty string when tcHora is
        /// not a listed key. The loop assigns each key before testing the flag, so it stops on the
        /// key after the match. For 23:00 the match is the last key, the loop ends with value still
        /// 23:00, and the final check turns it into 00:00. Example: 09:00 gives 10:00.
        /// </summary>
        public string _GetNexHour(string tcHora)
        {
            if (!this._dicHoras.ContainsKey(tcHora)) return "";

            string value = "";
            bool pasodia = false;

            foreach (KeyValuePair<string, string> item in this._dicHoras)
            {
                value = item.Key;
                if (pasodia) break;
                if (item.Key == tcHora) pasodia = true;
            }

            if (tcHora == "23:00" & pasodia) value = "00:00";

            return value;
        }
        private void CargarHoras()
        {
            // Zero-padded HH:mm keys make the dictionary's string order match clock order, which
            // both the list and _GetNexHour depend on.
            SortedDictionary<string, string> dicHoras = new SortedDictionary<string, string>
            {
                { "00:00", "A las 0:00 horas"},
                { "01:00", "A las 1:00 horas"},
                { "02:00", "A las 2:00 horas"},
                { "03:00", "A las 3:00 horas"},
                { "04:00", "A las 4:00 horas"},
                { "05:00", "A las 5:00 horas"},
                { "06:00", "A las 6:00 horas"},
                { "07:00", "A las 7:00 horas"},
                { "08:00", "A las 8:00 horas"},
                { "09:00", "A las 9:00 horas"},
                { "10:00", "A las 10:00 horas"},
                { "11:00", "A las 11:00 horas"},
                { "12:00", "A las 12:00 horas"},
                { "13:00", "A las 13:00 horas"},
                { "14:00", "A las 14:00 horas"},
                { "15:00", "A las 15:00 horas"},
                { "16:00", "A las 16:00 horas"},
                { "17:00", "A las 17:00 horas"},
                { "18:00", "A las 18:00 horas"},
                { "19:00", "A las 19:00 horas"},
                { "20:00", "A las 20:00 horas"},
                { "21:00", "A las 21:00 horas"},
                { "22:00", "A las 22:00 horas"},
                { "23:00", "A las 23:00 horas"}
            };

            // The combo shows each Value label and reports the Key as SelectedValue, which is the
            // value _Hora sets.
            this.cmbHoras.DataSource = new BindingSource(dicHoras, null);
            this.cmbHoras.DisplayMember = "Value";
            this.cmbHoras.ValueMember = "Key";
            this._dicHoras = dicHoras;
        }

        private void cmbHoras_SelectedIndexChanged(object sender, EventArgs e)
        {
            this._cHora = ((KeyValuePair<string, string>)this.cmbHoras.SelectedItem).Key;
            if (this._Hora_Changed_Async != null)
                this._Hora_Changed_Async(this._cHora);
        }

    }
}
