using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.usuario.interficies;

namespace brinoria.objetos
{
    /// <summary>
    /// Un diseño del escritorio en SelectorDesktopAddon: una ficha con su nombre (en negrita el
    /// diseño cargado) que se marca y desmarca con un clic, con el color de selección del
    /// selector. Lleva el acceso del usuario al diseño (2 permitido, 0 denegado), que _Save
    /// guarda en USRDESKACC.
    /// </summary>
    public class ItemSelectorDesktopAddon : UserControl
    {
        private const int ACCESO_PERMITIDO = 2;

        private readonly IAccesoMultigrupo _oDatosAcceso;
        private readonly Color _oSelectBackColor;
        private readonly ewlabel _oNombre;
        private bool _lSeleccionado;

        public delegate void _Click_Select_Desktop_Handler(ItemSelectorDesktopAddon toItemSelectorDesktopAddon);
        public event _Click_Select_Desktop_Handler _Click_Select_Desktop;

        public ItemSelectorDesktopAddon(IAccesoMultigrupo toDatosAcceso, DataRow tdrDesktop, int tnIdDesktopActual, Color toSelectBackColor, int tnColumna)
        {
            _oDatosAcceso = toDatosAcceso;
            _oSelectBackColor = toSelectBackColor;
            _Columna = tnColumna;
            _Id = Convert.ToInt32(tdrDesktop["id"]);
            // Sin acceso registrado el acceso es el de alta: permitido.
            _Acceso = tdrDesktop.Table.Columns.Contains("acceso") && tdrDesktop["acceso"] != DBNull.Value ? Convert.ToInt32(tdrDesktop["acceso"]) : ACCESO_PERMITIDO;

            Name = "ItemDesktop" + Convert.ToString(_Id);
            Dock = DockStyle.Fill;
            Margin = new Padding(4);
            BorderStyle = BorderStyle.FixedSingle;
            BackColor = Color.White;
            Cursor = Cursors.Hand;

            _oNombre = new ewlabel
            {
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter,
                Font = new Font("Segoe UI", 11F, _Id == tnIdDesktopActual ? FontStyle.Bold : FontStyle.Regular)
            };
            Controls.Add(_oNombre);
            _NombreDesktop = Convert.ToString(tdrDesktop["nombre"]).Trim();

            Click += Item_Click;
            _oNombre.Click += Item_Click;
        }

        public int _Id { get; }

        /// <summary>
        /// Columna del selector en que está la ficha.
        /// </summary>
        public int _Columna { get; }

        public int _Acceso { get; set; }

        public string _NombreDesktop
        {
            get { return _oNombre.Text; }
            set { _oNombre.Text = value; }
        }

        public bool _Seleccionado
        {
            get { return _lSeleccionado; }
            set
            {
                _lSeleccionado = value;
                BackColor = value ? _oSelectBackColor : Color.White;
                _oNombre.ForeColor = value ? Color.White : SystemColors.ControlText;
            }
        }

        /// <summary>
        /// Guarda el acceso del usuario (el de los datos de acceso o el de la sesión) al diseño.
        /// </summary>
        public void _Save()
        {
            string lcUsuario = _oDatosAcceso != null ? _oDatosAcceso.CodigoUsuario : Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim();
            sage._50.BussinessUsrDeskAcc loUsrDeskAcc = _oDatosAcceso != null ? new sage._50.BussinessUsrDeskAcc(_oDatosAcceso) : new sage._50.BussinessUsrDeskAcc();
            loUsrDeskAcc._Save(lcUsuario, _Id, _Acceso);
        }

        private void Item_Click(object sender, EventArgs e)
        {
            _Seleccionado = !_Seleccionado;
            _Click_Select_Desktop?.Invoke(this);
        }
    }
}
