using System;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.Onboarding.Interfaces;

namespace CallaBex.Onboarding.UserControls
{
    /// <summary>
    /// One news category in the news settings: a check box with the category's description. A
    /// required category is shown checked and cannot be switched off. _Presentar is the user's
    /// choice, which UserConfiguracionNoticias copies back into the category on save.
    /// </summary>
    public class UserConfiguracionCategoria : UserControl
    {
        public delegate void _Click_CategoriaSeleccion_Handler();
        public event _Click_CategoriaSeleccion_Handler _Click_CategoriaSeleccion;

        private INoticiaCategoria _oNoticiaCategoria;
        private CheckBox checkBoxCategoria;

        /// <summary>
        /// Set when the host gives the item a fixed height, so it no longer fits its height to the
        /// text.
        /// </summary>
        public bool _DisableResize { get; set; }

        public INoticiaCategoria _NoticiaCategoria
        {
            get { return _oNoticiaCategoria; }
        }

        public bool _Presentar
        {
            get { return checkBoxCategoria.Checked; }
        }

        public UserConfiguracionCategoria(INoticiaCategoria toNoticiaCategoria)
        {
            checkBoxCategoria = new CheckBox();
            checkBoxCategoria.Dock = DockStyle.Fill;
            checkBoxCategoria.Font = new Font("Segoe UI", 9F);
            checkBoxCategoria.TextAlign = ContentAlignment.MiddleLeft;
            Controls.Add(checkBoxCategoria);
            Size = new Size(200, 26);

            _oNoticiaCategoria = toNoticiaCategoria;
            checkBoxCategoria.Text = toNoticiaCategoria._Descripcion;
            checkBoxCategoria.Checked = toNoticiaCategoria._Obligatorio || toNoticiaCategoria._Presentar;
            checkBoxCategoria.Enabled = !toNoticiaCategoria._Obligatorio;
            checkBoxCategoria.CheckedChanged += CheckBoxCategoria_CheckedChanged;
            SizeChanged += UserConfiguracionCategoria_SizeChanged;
            AjustarAlto();
        }

        private void CheckBoxCategoria_CheckedChanged(object sender, EventArgs e)
        {
            if (_Click_CategoriaSeleccion != null)
                _Click_CategoriaSeleccion();
        }

        private void UserConfiguracionCategoria_SizeChanged(object sender, EventArgs e)
        {
            AjustarAlto();
        }

        private void AjustarAlto()
        {
            if (_DisableResize)
                return;
            // The text wraps within the width left beside the box.
            int lnAlto = TextRenderer.MeasureText(checkBoxCategoria.Text ?? "", checkBoxCategoria.Font,
                new Size(Math.Max(Width - 20, 1), int.MaxValue), TextFormatFlags.WordBreak).Height + 8;
            if (Height != Math.Max(lnAlto, 26))
                Height = Math.Max(lnAlto, 26);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                checkBoxCategoria.CheckedChanged -= CheckBoxCategoria_CheckedChanged;
                SizeChanged -= UserConfiguracionCategoria_SizeChanged;
            }
            base.Dispose(disposing);
        }
    }
}
