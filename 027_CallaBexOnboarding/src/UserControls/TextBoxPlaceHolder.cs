/*
 * Turns a TextBox into a field that shows hint text while it is empty, by writing the hint into
 * Text itself. Enter moves the caret to the start while the hint is shown. The first key other
 * than Return or Tab clears the hint. Leaving the field, or deleting all of its text, puts the
 * hint back. Return or Tab stores the current Text and raises _Changed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CallaBex.Onboarding.UserControls
{
    public partial class TextBoxPlaceHolder : TextBox
    {
        public delegate void _Changed_Handler();
        public event _Changed_Handler _Changed;
        private string _cOldValue = string.Empty;
        private string _cPlaceHolder = "Place Holder...";

        public string _PlaceHolder
        {
            get { return _cPlaceHolder; }
            // The new hint is written only if Text is blank, so a previous hint still sitting in
            // Text is not replaced.
            set
            {
                _cPlaceHolder = value;

                if (this.Text != _cPlaceHolder)
                {
                    PlaceHolder();
                }
            }
        }

        public TextBoxPlaceHolder()
        {
            InitializeComponent();
            // The placeholder handlers are wired only at run time, not in the designer.
            if (!this.DesignMode)
            {
                // Suscribir eventos
                SubscripcionEventos();
            }
        }

        private void SubscripcionEventos()
        {
            this.Enter += new EventHandler(TextBoxPlaceHolder_Enter);
            this.KeyPress += new KeyPressEventHandler(TextBoxPlaceHolder_KeyPress);
            this.Leave += new EventHandler(TextBoxPlaceHolder_Leave);
            this.KeyDown += new KeyEventHandler(TextBoxPlaceHolder_KeyDown);
        }

        #region Eventos

        private void TextBoxPlaceHolder_Enter(object sender, EventArgs e)
        {
            if (this.Text == _PlaceHolder)
            {
                this.SelectionStart = 0;
            }
        }

        private void TextBoxPlaceHolder_Leave(object sender, EventArgs e)
        {
            PlaceHolder();
        }

        #endregion

        #region Metodos
        private void OldValueChanged()
        {
            _cOldValue = this.Text;
            if (_Changed != null)
            {
                _Changed();
            }
        }

        /// <summary>
        /// Muestra un texto detras del control en un color sutilmente opaco
        /// </summary>
        /// <param name="tlClear">Si es true el control se limpia de texto sin importar si esta vacio</param>
        private void PlaceHolder(bool tlClear = false)
        {
            // With tlClear, even non-empty text is wiped, so the hint is always shown afterwards.
            if (tlClear)
            {
                this.Text = string.Empty;
            }

            if (string.IsNullOrWhiteSpace(this.Text))
            {
                this.Text = _cPlaceHolder;
                this.ForeColor = Color.FromArgb(0, 127, 127, 127);
            }
        }
        #endregion

        #region TextBox

        private void TextBoxPlaceHolder_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Return and Tab are checked first, so committing while the hint is shown leaves the
            // hint in place. KeyPress fires before the character is inserted, so clearing the hint
            // here makes the typed character the first one.
            if (e.KeyChar == Convert.ToChar(Keys.Return) || e.KeyChar == Convert.ToChar(Keys.Tab))
            {
                OldValueChanged();
            }
            else if (this.Text == _cPlaceHolder)
            {
                this.Text = string.Empty;
                this.ResetForeColor();
            }
            else if (e.KeyChar == Convert.ToChar(Keys.Back) && (this.Text.Length == 1 || this.Text.Length == this.SelectionLength))
            {
                PlaceHolder(true);
            }
        }

        private void TextBoxPlaceHolder_KeyDown(object sender, KeyEventArgs e)
        {
            // For "abc" with all 3 characters selected, the default Delete is suppressed and the
            // hint is restored.
            if (e.KeyCode == Keys.Delete && this.SelectionLength == this.Text.Length)
            {
                e.Handled = e.SuppressKeyPress = true;
                PlaceHolder(true);
            }
        }

        #endregion

    }
}
