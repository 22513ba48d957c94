using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos.Widgets
{
    /// <summary>
    /// Paleta del escritorio en edición: muestra el nombre del diseño, deja elegir un widget del
    /// catálogo de objetos del escritorio y añadirlo, y guardar o cancelar la edición. Todo se
    /// pide al controlador del escritorio.
    /// </summary>
    public class PanelWidgets : System.Windows.Forms.Panel
    {
        private readonly ewlabel _oTitulo;
        private readonly ewcombobox _oWidgets;
        private readonly ewbutton _oAnadir;
        private readonly ewbutton _oGuardar;
        private readonly ewbutton _oCancelar;
        private string _cNombre = "";

        public PanelWidgets()
        {
            Size = new Size(260, 120);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.WhiteSmoke;

            _oTitulo = new ewlabel { Location = new Point(8, 6), Size = new Size(244, 20), Font = new Font("Segoe UI", 9.5f, FontStyle.Bold) };
            _oWidgets = new ewcombobox { Location = new Point(8, 32), Size = new Size(170, 24), DropDownStyle = ComboBoxStyle.DropDownList };
            _oAnadir = new ewbutton { Location = new Point(184, 31), Size = new Size(68, 26), Text = "Añadir" };
            _oGuardar = new ewbutton { Location = new Point(8, 84), Size = new Size(118, 28), Text = "Guardar diseño" };
            _oCancelar = new ewbutton { Location = new Point(134, 84), Size = new Size(118, 28), Text = "Cancelar" };

            _oAnadir.Click += (sender, e) => _AnadirWidget();
            _oGuardar.Click += (sender, e) => _ControladorDesktop?._SaveDesktop();
            _oCancelar.Click += (sender, e) => _ControladorDesktop?._CancelDesktop();

            Controls.AddRange(new Control[] { _oTitulo, _oWidgets, _oAnadir, _oGuardar, _oCancelar });
            _CargarWidgets();
        }

        /// <summary>
        /// Nombre del diseño en edición.
        /// </summary>
        public string _Nombre
        {
            get { return _cNombre; }
            set
            {
                _cNombre = value ?? "";
                _oTitulo.Text = "Diseño: " + _cNombre.Trim();
            }
        }

        public ControladorDesktop _ControladorDesktop { get; set; }

        /// <summary>
        /// Clase del widget elegido en la paleta ("" si no hay ninguno).
        /// </summary>
        public string _ClaseSeleccionada
        {
            get { return _oWidgets.SelectedValue == null ? "" : Convert.ToString(_oWidgets.SelectedValue).Trim(); }
        }

        private void _AnadirWidget()
        {
            if (_ControladorDesktop != null && !string.IsNullOrWhiteSpace(_ClaseSeleccionada))
                _ControladorDesktop._AddWidget(_ClaseSeleccionada);
        }

        /// <summary>
        /// Catálogo de objetos del escritorio (nombre visible y clase).
        /// </summary>
        private void _CargarWidgets()
        {
            DataTable ldtObjetos = new DataTable("Objetos");
            if (!new sage._50.Desktop()._GetObjetos(ref ldtObjetos) || !ldtObjetos.Columns.Contains("clase"))
                return;

            bool llNombre = ldtObjetos.Columns.Contains("nombre");
            var loLista = ldtObjetos.AsEnumerable()
                .Select(r => new
                {
                    Clase = Convert.ToString(r["clase"]).Trim(),
                    Nombre = llNombre && !string.IsNullOrWhiteSpace(Convert.ToString(r["nombre"])) ? Convert.ToString(r["nombre"]).Trim() : Convert.ToString(r["clase"]).Trim()
                })
                .Where(o => o.Clase != "")
                .OrderBy(o => o.Nombre)
                .ToList();

            _oWidgets.DisplayMember = "Nombre";
            _oWidgets.ValueMember = "Clase";
            _oWidgets.DataSource = loLista;
        }
    }
}
