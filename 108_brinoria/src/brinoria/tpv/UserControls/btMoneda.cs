/*
 * Coin tile for counting cash, showing an image above a read-only count. Clicking the image or the
 * tile adds one coin, highlights the tile and clears the highlight on _ConnectedCoins. Every count
 * change writes the sum of quantity times value over _ConnectedCoins into _Resultado. Gaining
 * focus selects the tile without adding a coin. _ConnectedCoins and _Botonera must be set before
 * the first click or focus, because selection reads both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones.UserControls;
using brinoria.objetos;

namespace brinoria.tpv.UserControls
{
    public partial class btMoneda : UserControl
    {

        private bool _llIsSelected = false;
        private int _liCant = 0;
        private decimal _lnValor = 0;
        private Image _loImage;
        private List<btMoneda> _relacionados;
        private btNumerosTactiles _botonera = null;
        private ewtextbox _resultado = null;

        public btMoneda()
        {
            InitializeComponent();
            // _loImage is still null here, so the picture stays empty until _Image is set.
            imgEu.Image = _loImage;
        }

        public decimal _CoinValue
        {
            get
            {
                return this._lnValor;
            }
            set
            {
                this._lnValor = value;
            }
        }

        public int _CoinQuantity
        {
            get
            {
                // Parsing also refreshes _liCant, so the next click counts up from what the box
                // shows; non-numeric text reads as 0.
                if (int.TryParse(ewtextbox1.Text, out _liCant))
                    return _liCant;
                else
                    return 0;
            }
        }

        public List<btMoneda> _ConnectedCoins
        {
            get
            {
                return this._relacionados;
            }
            set
            {
                this._relacionados = value;
            }
        }

        public ewtextbox _Resultado
        {
            get
            {
                return this._resultado;
            }
            set
            {
                this._resultado = value;
            }
        }

        public Image _Image
        {
            get
            {
                return _loImage;
            }
            set
            {
                _loImage = value;
                imgEu.Image = _loImage;
                Refresh();
            }
        }

        public btNumerosTactiles _Botonera
        {
            get
            {
                return _botonera;
            }
            set
            {
                _botonera = value;
            }
        }

        protected void _SelectCoin(bool addCoin = true)
        {
            foreach (btMoneda loMoneda in _relacionados)
            {
                loMoneda._DesSelectCoin();
            }

            // If _ConnectedCoins contains this tile, its flag was just cleared, so the toggle
            // always ends selected.
            _llIsSelected = !_llIsSelected;
            panelBorder.BackColor = (_llIsSelected ? Color.Green : Color.White);

            if (addCoin)
            {
                _liCant += 1;
                // For example, 3 becomes 4, and setting the text raises TextChanged, which
                // recomputes the total.
                ewtextbox1.Text = Convert.ToString(_liCant);
            }


            // Later keypad input goes into this tile's count box.
            _botonera._otxtBox = ewtextbox1;
            Focus();
            Refresh();

        }

        protected void _DesSelectCoin()
        {
            _llIsSelected = false;
            panelBorder.BackColor = (_llIsSelected ? Color.Green : Color.White);
        }

        private void imgEu5_Click(object sender, EventArgs e)
        {
            _SelectCoin();
        }

        private void ewtextbox1_TextChanged(object sender, EventArgs e)
        {
            if (_resultado != null)
            {
                decimal _ln_resultado = 0;

                // Only coins in the list are summed, so this tile's own count is included only if
                // the list holds it. For example, 3 × 0.50 plus 1 × 2 gives 3.50.
                foreach (btMoneda loMoneda in _relacionados)
                {
                    _ln_resultado += (loMoneda._CoinQuantity) * (loMoneda._CoinValue);
                }

                // Two decimals with the current culture's separators, e.g. 1234.5 shows as
                // 1,234.50 under en-US.
                _resultado.Text = _ln_resultado.ToString("#,##0.00");
            }
        }

        public void _Focus()
        {
            this._SelectCoin(false);
        }

        private void btMoneda_Enter(object sender, EventArgs e)
        {
            this._SelectCoin(false);
        }

        private void btMoneda_Load(object sender, EventArgs e)
        {
            // FindForm needs the tile to already sit on a form when Load fires.
            BackColor = FindForm().BackColor;
            this.panel1.BackColor = BackColor;
        }
    }
}
