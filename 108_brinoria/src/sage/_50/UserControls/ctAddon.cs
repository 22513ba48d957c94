// Written from its caller (oSetupAddons, the add-ons setup page, which places one card per add-on
// of its table and keeps the add-ons acted on): the card of one add-on with its name, description
// and type, and its install and activate badges. Acting on a badge chooses the add-on in the page's
// SetupAddons (selection mode: the new-company wizard) or installs / activates or deactivates it
// through it, and then raises _Click_Accion_Addon with the add-on as it is left.
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace sage._50.UserControls
{
    public class ctAddon : UserControl
    {
        public delegate void _Click_Accion_Addon_Handler(_Addon toAddon);
        public event _Click_Accion_Addon_Handler _Click_Accion_Addon;

        private readonly DataRow _oRow;
        private readonly oSetupAddons _oSetup;
        private readonly Label _lblNombre = new Label();
        private readonly Label _lblDescripcion = new Label();
        private readonly lblTipoAddon _lblTipo = new lblTipoAddon();
        private readonly lblInstalarAddon _lblInstalar = new lblInstalarAddon();
        private readonly lblActivarAddon _lblActivar = new lblActivarAddon();

        public ctAddon(DataRow toRow, oSetupAddons toSetup)
        {
            _oRow = toRow;
            _oSetup = toSetup;

            _lblNombre.Font = new Font("Segoe UI", 12f, FontStyle.Bold);
            _lblNombre.SetBounds(10, 10, 440, 26);
            _lblNombre.Text = Campo("nombre");
            _lblDescripcion.SetBounds(10, 40, 440, 120);
            _lblDescripcion.Text = Campo("descrip");
            _lblTipo.Location = new Point(10, 170);
            int lnTipo;
            // The add-on table's codes: 1 included, 2 contractable, 3 customisable, 6 complementary;
            // 4 and 5 count as included.
            if (int.TryParse(Campo("tipo"), out lnTipo) && lnTipo >= 1 && lnTipo <= 6)
                _lblTipo._tipoAddon = new[] { lblTipoAddon.enumtipoAddon.Incluido, lblTipoAddon.enumtipoAddon.Contratable, lblTipoAddon.enumtipoAddon.Personalizable,
                    lblTipoAddon.enumtipoAddon.Incluido, lblTipoAddon.enumtipoAddon.Incluido, lblTipoAddon.enumtipoAddon.AddonTercero }[lnTipo - 1];
            _lblTipo._Refresh();

            _lblInstalar.Location = new Point(240, 200);
            _lblInstalar._accionAddon = lblInstalarAddon.enumAccionAddon.Instalar;
            _lblInstalar._Click_Accion += (ref bool tlOk) => tlOk = Accion(true, true);
            _lblActivar.Location = new Point(240, 200);
            _lblActivar._ActivarAddon = Logico("activo") ? lblActivarAddon.enumEstadoActivarAddon.Activado : lblActivarAddon.enumEstadoActivarAddon.Desactivado;
            _lblActivar._Click_Accion += (ref bool tlOk) => tlOk = Accion(true, _lblActivar._ActivarAddon == lblActivarAddon.enumEstadoActivarAddon.Activado);
            _lblInstalar.Visible = !Logico("instalado");
            _lblActivar.Visible = Logico("instalado");

            Controls.AddRange(new Control[] { _lblNombre, _lblDescripcion, _lblTipo, _lblInstalar, _lblActivar });
        }

        /// <summary>The add-on's code (its database name, column "bd").</summary>
        public string _Addon { get { return Campo("bd"); } }

        /// <summary>The article the add-on is sold as.</summary>
        public string _Articulo { get { return Campo("articulo"); } }

        /// <summary>Installs the add-on, as its install badge does.</summary>
        public void _Instalar()
        {
            _lblInstalar._OnClick(this, EventArgs.Empty);
        }

        private bool Accion(bool tlInstalado, bool tlActivo)
        {
            int lnId;
            int.TryParse(Campo("id"), out lnId);
            if (_oSetup._ModoSeleccion)
                _oSetup._oControlAddons._SeleccionarAddon(lnId, Campo("nombre"));
            else if (!(tlActivo ? _oSetup._oControlAddons._InstalarAddon(lnId, _Addon) : _oSetup._oControlAddons._DesInstalarAddon(lnId, _Addon)))
                return false;
            _lblInstalar.Visible = !tlInstalado;
            _lblActivar.Visible = tlInstalado;
            if (tlInstalado && _lblActivar._ActivarAddon != (tlActivo ? lblActivarAddon.enumEstadoActivarAddon.Activado : lblActivarAddon.enumEstadoActivarAddon.Desactivado))
            {
                _lblActivar._ActivarAddon = tlActivo ? lblActivarAddon.enumEstadoActivarAddon.Activado : lblActivarAddon.enumEstadoActivarAddon.Desactivado;
                _lblActivar._Refresh();
            }
            _Addon loAddon = new _Addon
            {
                bd = _Addon,
                nombre = Campo("nombre"),
                libreria = Campo("libreria"),
                clase = Campo("clase"),
                descrip = Campo("descrip"),
                articulo = _Articulo,
                instalado = tlInstalado,
                activo = tlActivo
            };
            int lnValor;
            if (int.TryParse(Campo("tipo"), out lnValor)) loAddon.tipo = lnValor;
            _Click_Accion_Addon?.Invoke(loAddon);
            return true;
        }

        private string Campo(string tcColumna)
        {
            return _oRow.Table.Columns.Contains(tcColumna) ? Convert.ToString(_oRow[tcColumna]).Trim() : string.Empty;
        }

        private bool Logico(string tcColumna)
        {
            bool llValor;
            return bool.TryParse(Campo(tcColumna), out llValor) && llValor;
        }
    }
}
