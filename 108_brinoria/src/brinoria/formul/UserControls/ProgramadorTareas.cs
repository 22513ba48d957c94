using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace brinoria.formul.UserControls
{
    /// <summary>
    /// Written from its callers (frmComunicados: NombreVisible, _TareaActual, Refresh(),
    /// _GetXmlConfiguracionString()) and from Tarea, whose _ParseXML reads the XML this control
    /// writes: the editor of a task's schedule (name, enabled, date range or always, and a daily,
    /// weekly or monthly rule). Day and month names are those of the current culture, capitalised,
    /// as Tarea compares them.
    /// </summary>
    public class ProgramadorTareas : UserControl
    {
        private static readonly string[] aOcurrencias = { "Primer", "Segundo", "Tercer", "Cuarto", "Último" };

        private Tarea _oTarea = new Tarea();

        private readonly Label lblNombre = new Label { Text = "Nombre", AutoSize = true };
        private readonly TextBox txtNombre = new TextBox { Name = "txtNombre", Width = 200 };
        private readonly CheckBox chkHabilitado = new CheckBox { Name = "chkHabilitado", Text = "Habilitada", AutoSize = true };
        private readonly CheckBox chkSiempre = new CheckBox { Name = "chkSiempre", Text = "Siempre", AutoSize = true };
        private readonly DateTimePicker dtpFechaIni = new DateTimePicker { Name = "dtpFechaIni", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly DateTimePicker dtpFechaFin = new DateTimePicker { Name = "dtpFechaFin", Format = DateTimePickerFormat.Short, Width = 100 };
        private readonly RadioButton ewrbDiariamente = new RadioButton { Name = "ewrbDiariamente", Text = "Diariamente", AutoSize = true, Checked = true };
        private readonly RadioButton ewrbSemanalmente = new RadioButton { Name = "ewrbSemanalmente", Text = "Semanalmente", AutoSize = true };
        private readonly RadioButton ewrbMensualmente = new RadioButton { Name = "ewrbMensualmente", Text = "Mensualmente", AutoSize = true };
        private readonly NumericUpDown numDiariamente = new NumericUpDown { Name = "numDiariamente", Minimum = 0, Maximum = 999, Value = 1, Width = 50 };
        private readonly NumericUpDown numSemanalmente = new NumericUpDown { Name = "numSemanalmente", Minimum = 0, Maximum = 99, Value = 1, Width = 50 };
        private readonly CheckedListBox clbSemanalmenteDias = new CheckedListBox { Name = "clbSemanalmenteDias", CheckOnClick = true, Height = 110 };
        private readonly CheckedListBox clbMeses = new CheckedListBox { Name = "clbMeses", CheckOnClick = true, Height = 110 };
        private readonly RadioButton rbMensualDias = new RadioButton { Name = "rbMensualDias", Text = "Días", AutoSize = true, Checked = true };
        private readonly RadioButton rbMensualEl = new RadioButton { Name = "rbMensualEl", Text = "El", AutoSize = true };
        private readonly CheckedListBox clbMensualmenteDias = new CheckedListBox { Name = "clbMensualmenteDias", CheckOnClick = true, Height = 110 };
        private readonly CheckedListBox clbEl1 = new CheckedListBox { Name = "clbEl1", CheckOnClick = true, Height = 110 };
        private readonly CheckedListBox clbEl2 = new CheckedListBox { Name = "clbEl2", CheckOnClick = true, Height = 110 };

        public ProgramadorTareas()
        {
            clbSemanalmenteDias.Items.AddRange(NombresDias());
            clbEl2.Items.AddRange(NombresDias());
            clbMeses.Items.AddRange(Enumerable.Range(1, 12).Select(n => (object)Capitalizar(DateTimeFormatInfo.CurrentInfo.GetMonthName(n))).ToArray());
            clbMensualmenteDias.Items.AddRange(Enumerable.Range(1, 31).Select(n => (object)n.ToString()).Concat(new object[] { "Último" }).ToArray());
            clbEl1.Items.AddRange(aOcurrencias);

            FlowLayoutPanel loGeneral = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            loGeneral.Controls.AddRange(new Control[] { lblNombre, txtNombre, chkHabilitado, chkSiempre, dtpFechaIni, dtpFechaFin });

            FlowLayoutPanel loPeriodicidad = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            loPeriodicidad.Controls.AddRange(new Control[] { ewrbDiariamente, numDiariamente, ewrbSemanalmente, numSemanalmente, ewrbMensualmente });

            // The monthly tab choice is its own radio group, apart from the periodicity buttons.
            Panel loTabMensual = new Panel { AutoSize = true };
            rbMensualEl.Left = 60;
            loTabMensual.Controls.AddRange(new Control[] { rbMensualDias, rbMensualEl });
            loPeriodicidad.Controls.Add(loTabMensual);

            FlowLayoutPanel loListas = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            loListas.Controls.AddRange(new Control[] { clbSemanalmenteDias, clbMeses, clbMensualmenteDias, clbEl1, clbEl2 });

            Controls.Add(loListas);
            Controls.Add(loPeriodicidad);
            Controls.Add(loGeneral);

            chkSiempre.CheckedChanged += (s, e) => _ActivarControles();
            ewrbDiariamente.CheckedChanged += (s, e) => _ActivarControles();
            ewrbSemanalmente.CheckedChanged += (s, e) => _ActivarControles();
            ewrbMensualmente.CheckedChanged += (s, e) => _ActivarControles();
            rbMensualDias.CheckedChanged += (s, e) => _ActivarControles();
            _ActivarControles();
        }

        /// <summary>Shows or hides the task's name.</summary>
        public bool NombreVisible
        {
            get { return txtNombre.Visible; }
            set
            {
                txtNombre.Visible = value;
                lblNombre.Visible = value;
            }
        }

        /// <summary>
        /// The task as the control shows it. Setting it loads its schedule into the controls;
        /// reading it gives a task built from what the controls hold.
        /// </summary>
        public Tarea _TareaActual
        {
            get
            {
                Tarea loTarea = new Tarea { _Id = _oTarea._Id };
                loTarea._Configuracion = _GetXmlConfiguracionString();
                return loTarea;
            }
            set
            {
                _oTarea = value ?? new Tarea();
                _CargarTarea();
            }
        }

        public override void Refresh()
        {
            _CargarTarea();
            base.Refresh();
        }

        /// <summary>The schedule in the XML form that Tarea._Configuracion reads.</summary>
        public string _GetXmlConfiguracionString()
        {
            string lcTipo = ewrbSemanalmente.Checked ? ewrbSemanalmente.Name : ewrbMensualmente.Checked ? ewrbMensualmente.Name : ewrbDiariamente.Name;
            XElement loXml = new XElement("Tarea",
                new XElement("Periodicidad",
                    new XElement("nombre", txtNombre.Text.Trim()),
                    new XElement("fechainicio", dtpFechaIni.Value.Date.ToString()),
                    new XElement("fechafin", dtpFechaFin.Value.Date.ToString()),
                    new XElement("siempre", chkSiempre.Checked.ToString()),
                    new XElement("habilitado", chkHabilitado.Checked.ToString()),
                    new XElement("tipoperiodicidad", lcTipo),
                    new XElement("mensualmente_tab", (rbMensualEl.Checked ? TipoPeriodicidadMensual.El : TipoPeriodicidadMensual.Dias).ToString()),
                    new XElement("diariamente_repetir", Convert.ToInt32(numDiariamente.Value).ToString()),
                    new XElement("semanalmente_repetir", Convert.ToInt32(numSemanalmente.Value).ToString()),
                    new XElement("semanalmente_dias", Marcados(clbSemanalmenteDias)),
                    new XElement("mensualmente_meses", Marcados(clbMeses)),
                    new XElement("mensualmente_dias", Marcados(clbMensualmenteDias)),
                    new XElement("mensualmente_el1", Marcados(clbEl1)),
                    new XElement("mensualmente_el2", Marcados(clbEl2))));
            return loXml.ToString();
        }

        private void _CargarTarea()
        {
            Tarea loTarea = _oTarea;
            bool llConfigurada = !string.IsNullOrWhiteSpace(loTarea._Configuracion);

            txtNombre.Text = loTarea._Nombre ?? "";
            chkHabilitado.Checked = loTarea._Habilitado;
            chkSiempre.Checked = !llConfigurada || loTarea._Siempre;
            dtpFechaIni.Value = llConfigurada && loTarea._FechaIni > dtpFechaIni.MinDate ? loTarea._FechaIni : DateTime.Today;
            dtpFechaFin.Value = llConfigurada && loTarea._FechaFin > dtpFechaFin.MinDate ? loTarea._FechaFin : DateTime.Today;
            ewrbDiariamente.Checked = loTarea._TipoPeriodicidad == TipoPeriodicidad.Diariamente;
            ewrbSemanalmente.Checked = loTarea._TipoPeriodicidad == TipoPeriodicidad.Semanalmente;
            ewrbMensualmente.Checked = loTarea._TipoPeriodicidad == TipoPeriodicidad.Mensualmente;
            rbMensualDias.Checked = loTarea._TipoMensual == TipoPeriodicidadMensual.Dias;
            rbMensualEl.Checked = loTarea._TipoMensual == TipoPeriodicidadMensual.El;
            numDiariamente.Value = Math.Max(numDiariamente.Minimum, Math.Min(numDiariamente.Maximum, loTarea._DiariamenteRepetirCada));
            numSemanalmente.Value = Math.Max(numSemanalmente.Minimum, Math.Min(numSemanalmente.Maximum, llConfigurada ? loTarea._SemanalmenteRepetirCada : 1));
            Marcar(clbSemanalmenteDias, loTarea._SemanalmenteDias);
            Marcar(clbMeses, loTarea._MensualmenteMeses);
            Marcar(clbMensualmenteDias, loTarea._MensualmenteDias);
            Marcar(clbEl1, loTarea._El1);
            Marcar(clbEl2, loTarea._El2);
            _ActivarControles();
        }

        private void _ActivarControles()
        {
            dtpFechaIni.Enabled = !chkSiempre.Checked;
            dtpFechaFin.Enabled = !chkSiempre.Checked;
            numDiariamente.Enabled = ewrbDiariamente.Checked;
            numSemanalmente.Enabled = ewrbSemanalmente.Checked;
            clbSemanalmenteDias.Enabled = ewrbSemanalmente.Checked;
            clbMeses.Enabled = ewrbMensualmente.Checked;
            rbMensualDias.Enabled = ewrbMensualmente.Checked;
            rbMensualEl.Enabled = ewrbMensualmente.Checked;
            clbMensualmenteDias.Enabled = ewrbMensualmente.Checked && rbMensualDias.Checked;
            clbEl1.Enabled = ewrbMensualmente.Checked && rbMensualEl.Checked;
            clbEl2.Enabled = ewrbMensualmente.Checked && rbMensualEl.Checked;
        }

        private static object[] NombresDias()
        {
            // Monday first, as the week is shown.
            string[] laDias = CultureInfo.CurrentCulture.DateTimeFormat.DayNames;
            return Enumerable.Range(1, 7).Select(n => (object)Capitalizar(laDias[n % 7])).ToArray();
        }

        private static string Capitalizar(string tcTexto)
        {
            return string.IsNullOrEmpty(tcTexto) ? tcTexto : tcTexto.First().ToString().ToUpper() + tcTexto.Substring(1);
        }

        private static string Marcados(CheckedListBox toLista)
        {
            return string.Join(",", toLista.CheckedItems.Cast<object>().Select(o => Convert.ToString(o)));
        }

        private static void Marcar(CheckedListBox toLista, string[] taValores)
        {
            for (int i = 0; i < toLista.Items.Count; i++)
            {
                toLista.SetItemChecked(i, taValores != null && taValores.Contains(Convert.ToString(toLista.Items[i])));
            }
        }
    }
}
