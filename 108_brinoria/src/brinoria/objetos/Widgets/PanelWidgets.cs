using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.objetos.Widgets
{
    /// <summary>
    /// Paleta del escritorio en edición: muestra el nombre del diseño, una ficha (WidgetPanel)
    /// por cada objeto del catálogo del escritorio, que se añade con su botón o arrastrándola al
    /// escritorio, y deja guardar o cancelar la edición. Todo se pide al controlador del escritorio.
    /// </summary>
    public class PanelWidgets : System.Windows.Forms.Panel
    {
        private readonly ewlabel _oTitulo;
        private readonly FlowLayoutPanel _oWidgets;
        private readonly ewbutton _oGuardar;
        private readonly ewbutton _oCancelar;
        private string _cNombre = "";
        private ControladorDesktop _oControladorDesktop;

        public PanelWidgets()
        {
            Size = new Size(290, 420);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.WhiteSmoke;

            _oTitulo = new ewlabel { Location = new Point(8, 6), Size = new Size(272, 20), Font = new Font("Segoe UI", 9.5f, FontStyle.Bold) };
            _oWidgets = new FlowLayoutPanel { Location = new Point(4, 30), Size = new Size(280, 346), AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
            _oGuardar = new ewbutton { Location = new Point(8, 384), Size = new Size(132, 28), Text = "Guardar diseño" };
            _oCancelar = new ewbutton { Location = new Point(148, 384), Size = new Size(132, 28), Text = "Cancelar" };

            _oGuardar.Click += (sender, e) => _ControladorDesktop?._SaveDesktop();
            _oCancelar.Click += (sender, e) => _ControladorDesktop?._CancelDesktop();

            Controls.AddRange(new Control[] { _oTitulo, _oWidgets, _oGuardar, _oCancelar });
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

        /// <summary>
        /// Controlador del escritorio, que también reciben las fichas para añadir su widget.
        /// </summary>
        public ControladorDesktop _ControladorDesktop
        {
            get { return _oControladorDesktop; }
            set
            {
                _oControladorDesktop = value;
                foreach (WidgetPanel loWidget in _oWidgets.Controls.OfType<WidgetPanel>())
                    loWidget._ControladorDesktop = value;
            }
        }

        /// <summary>
        /// Una ficha por objeto del catálogo del escritorio, por su nombre visible.
        /// </summary>
        private void _CargarWidgets()
        {
            DataTable ldtObjetos = new DataTable("Objetos");
            if (!new sage._50.Desktop()._GetObjetos(ref ldtObjetos) || !ldtObjetos.Columns.Contains("clase"))
                return;

            foreach (DataRow loObjeto in ldtObjetos.AsEnumerable()
                         .Where(r => !string.IsNullOrWhiteSpace(Convert.ToString(r["clase"])))
                         .OrderBy(r => Convert.ToString(r["nombre"]).Trim()))
                _oWidgets.Controls.Add(new WidgetPanel(loObjeto));
        }
    }
}
