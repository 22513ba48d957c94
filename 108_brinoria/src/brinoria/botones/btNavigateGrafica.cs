// Written from its caller (gridViewList adds it beside the exit button when the listing offers
// charts in _NavigateButtonsGraficas, key -> title) after its sibling btGoogleMaps: no file held
// it.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;

namespace brinoria.botones
{
    /// <summary>
    /// Botón que muestra las gráficas del listado: la única que hay, o un menú para elegirla.
    /// </summary>
    public class btNavigateGrafica : btNavigate
    {
        public btNavigateGrafica(IListados toListado, string tcClave = "")
        {
            _oListado = toListado;
            _cClave = tcClave;
            Name = "btNavigateGrafica";
            Text = toListado._NavigateButtonsGraficas.Count == 1 && toListado._NavigateButtonsGraficas.ContainsKey(tcClave)
                ? toListado._NavigateButtonsGraficas[tcClave]
                : "Gráficas";
            Image = brinoria.images.Properties.Resources.mant_graph;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleRight;
            Click += btNavigateGrafica_Click;
        }

        public btNavigateGrafica() : base()
        {
        }

        private void btNavigateGrafica_Click(object sender, EventArgs e)
        {
            if (_oListado == null || _oListado._NavigateButtonsGraficas.Count == 0)
                return;

            if (_oListado._NavigateButtonsGraficas.Count == 1)
            {
                _oListado._NavigateGrafica(_oListado._NavigateButtonsGraficas.First().Key);
                return;
            }

            // Several charts: a menu under the button lists them by title.
            ContextMenuStrip loMenu = new ContextMenuStrip();
            foreach (var loGrafica in _oListado._NavigateButtonsGraficas)
            {
                string lcClave = loGrafica.Key;
                loMenu.Items.Add(loGrafica.Value, null, (s, a) => _oListado._NavigateGrafica(lcClave));
            }
            loMenu.Show(this, new Point(0, Height));
        }
    }
}
