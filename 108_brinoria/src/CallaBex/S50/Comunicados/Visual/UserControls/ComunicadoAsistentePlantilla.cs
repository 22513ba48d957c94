/*
 * A wizard-style step that edits how a communication is sent, its subject and its template body,
 * all bound to the Comunicados object passed to the constructor. OnLoad fills the send-type combo
 * from the TipoEnvioComunicados values and a fixed email-options table. It then hands the
 * communication to the embedded template editor and calls _Refresh to create the data bindings.
 * Picking a send type shows or hides the email and printer controls in the top panel. _Refresh
 * does nothing until the control has been created, so binding happens from OnLoad or from later
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using brinoria.@global;

using brinoria.ewbase;

using brinoria.objetos;
using brinoria.interficies;
using CallaBex.S50.Comunicados.Negocio.Clases;

namespace CallaBex.S50.Comunicados.Visual.UserControls
{
    public partial class ComunicadoAsistentePlantilla : UserControl
    {
        /// <summary>
        /// Read once per instance from the global variable "wl_dirmail". It decides whether the
        /// email-options combo shows option 1 or 2, and whether the one-by-one validation checkbox
        /// can appear.
        /// </summary>
        private bool _bEnvioDirectoEmail = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));
        public CallaBex.S50.Comunicados.Negocio.Clases.Comunicados _Comunicado { get; set; }

        public ComunicadoAsistentePlantilla(CallaBex.S50.Comunicados.Negocio.Clases.Comunicados toComunicado)
        {
            InitializeComponent();
            _Comunicado = toComunicado;
        }

        public string _ErrorMessage
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Read live from the embedded editor's HTML, so it returns the current edits rather than a
        /// stored copy.
        /// </summary>
        public string _Cuerpo
        {
            get
            {
                return configuracionPlantillaComunicado1._CkEditor._HtmlTexto;
            }
        }

        /// <summary>
        /// Always true, so this step never reports a validation failure.
        /// </summary>
        public bool _ValidaSiguiente()
        {
            return true;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            var lEnumTipoEnvios = new Dictionary<String, CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados>();
            // Each key is the value's description, so two enum values with the same description
            // would make ToDictionary throw.
            lEnumTipoEnvios = Enum.GetValues(typeof(CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados)).Cast<CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados>().Select(loTipo => loTipo).ToDictionary(f => f.__GetDescription());
            // With a list of KeyValuePair as source, the combo shows the description and
            // SelectedValue returns the enum value that the selection handler tests.
            ewCmbTipoEnvio.DisplayMember = "Key";
            ewCmbTipoEnvio.ValueMember = "Value";
            ewCmbTipoEnvio.DataSource = lEnumTipoEnvios.ToList();

            DataTable _dtbAuxiliar = new DataTable();
            _dtbAuxiliar.Columns.Add("id", typeof(int));
            _dtbAuxiliar.Columns.Add("nombre", typeof(string));
            // Row 0 is a blank entry. _Refresh selects 1 or 2 and disables the combo, so it only
            // displays the setting.
            _dtbAuxiliar.Rows.Add(0, "                ");
            _dtbAuxiliar.Rows.Add(1, "Envío directo   ");
            _dtbAuxiliar.Rows.Add(2, "Gestor de correo");
            ewcombobox2.DataSource = _dtbAuxiliar;
            ewcombobox2.ValueMember = "id";
            ewcombobox2.DisplayMember = "nombre";

            configuracionPlantillaComunicado1._ForzarMaximizar = true;
            configuracionPlantillaComunicado1._Mante = _Comunicado;
            configuracionPlantillaComunicado1._IsAsistente = true;

            // Starts from DocPrint's printer; the binding to _Impresora in _Refresh can then
            // replace it.
            DocPrint ldcoImpresora = new DocPrint();
            ewcomboImpresora.Printer = ldcoImpresora._Printer;
            _Refresh();
        }

        private void ewCmbTipoEnvio_SelectedValueChanged(object sender, EventArgs e)
        {
            // Skips changes where SelectedValue is not a TipoEnvioComunicados value, for example
            // null while the data source is being set.
            if (ewCmbTipoEnvio.SelectedValue is CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados)
            {
                ewpanel1.SuspendLayout();
                // For printed sending, every email-related control is hidden. Otherwise the email
                // options show, and the checkbox shows only when direct email is on.
                if ((CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados)ewCmbTipoEnvio.SelectedValue == CallaBex.S50.Comunicados.Negocio.Clases.TipoEnvioComunicados.Impreso)
                {
                    ewCkValidar.Visible = false;
                    ewlblImpresora.Visible = ewcomboImpresora.Visible = false;
                    ewcomboImpresora.Enabled = true;
                    ewOpcionesEnvioMail.Visible = ewcombobox2.Visible = false;
                }
                else
                {
                    ewCkValidar.Visible = _bEnvioDirectoEmail;
                    ewlblImpresora.Visible = ewcomboImpresora.Visible = false;
                    ewcomboImpresora.Enabled = false;
                    ewOpcionesEnvioMail.Visible = ewcombobox2.Visible = true;
                }
                ewpanel1.ResumeLayout();
            }
        }

        public void _Refresh()
        {
            if (this.Created)
            {
                // Clearing each binding before adding it stops repeated _Refresh calls from
                // binding the same property twice, which would throw.
                ewtxtAsunto.DataBindings.Clear();
                // The subject writes back on every change. The other bindings use the default
                // update mode.
                ewtxtAsunto.DataBindings.Add("Text", _Comunicado, "_Asunto", true, DataSourceUpdateMode.OnPropertyChanged);

                ewCmbTipoEnvio.DataBindings.Clear();
                ewCmbTipoEnvio.DataBindings.Add("SelectedValue", _Comunicado, "_TipoEnvio", true);

                ewcombobox2.SelectedValue = _bEnvioDirectoEmail ? 1 : 2;
                ewcombobox2.Enabled = false;

                ewCkValidar.DataBindings.Clear();
                ewCkValidar.DataBindings.Add("Checked", _Comunicado, "_EmailValidarUnoAUno", true);
                // Set explicitly to match the selection handler: the checkbox is visible only for
                // email sending with direct email on.
                ewCkValidar.Visible = (_bEnvioDirectoEmail && _Comunicado._TipoEnvio == TipoEnvioComunicados.EMail);

                ewcomboImpresora.DataBindings.Clear();
                ewcomboImpresora.DataBindings.Add("Printer", _Comunicado, "_Impresora", true);

                configuracionPlantillaComunicado1._Mante = _Comunicado;
                configuracionPlantillaComunicado1._Refresh();
            }
        }
    }
}
