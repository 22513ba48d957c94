/*
 * Thin WinForms control subclasses with toolbox icons, plus a few with behaviour of their own. A
 * print button is preset as an OK dialog button. A numeric box takes its decimals and range from
 * the mask looked up for wc_tpc. A tooltip owner-draws itself in an error or warning colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos
{
    [ToolboxBitmap(typeof(ToolBar))]
    public class ewtoolbar : ToolBar
    {
        public ewtoolbar()
        {
            if (!this.DesignMode)
            {
                this.Font = new Font("Arial", 9.5f);
            }
        }
    }

    [ToolboxBitmap(typeof(MenuStrip))]
    public class ewmenustrip : ewmenustripbase
    {
    }

    public class ewToolStripContainer : ewToolStripContainerbase
    {
    }

    [ToolboxBitmap(typeof(StatusStrip))]
    public class ewstatusstrip : ewstatusstripbase
    {
    }

    [ToolboxBitmap(typeof(ContextMenuStrip))]
    public class ewcontextmenustrip : ewcontextmenustripbase
    {
        public ewcontextmenustrip()
        {
        }

        public ewcontextmenustrip(IContainer component) : base(component)
        {
        }
    }

    [ToolboxBitmap(typeof(ToolStrip))]
    public class ewtoolstrip : ewtoolstripbase
    {
    }

    public class btImprimir : ewbutton
    {
        public btImprimir()
        {
            this.Image = brinoria.images.Properties.Resources.doc_print;
            this.Text = "&Imprimir";
            // With DialogResult set, clicking this button in a modal form sets the form's result
            // to OK and closes it.
            DialogResult = DialogResult.OK;
            this.Click += new EventHandler(btImprimir_Click);
        }

        public void btImprimir_Click(object sender, EventArgs e)
        {
        }
    }

    public class ewToolStripProgressBar : ToolStripProgressBar
    {
    }

    public class ewToolStripLabel : ToolStripLabel
    {
    }

    public class ewToolStripStatusLabel : ToolStripStatusLabel
    {
    }

    public class ewTpc : ewnumericupdown
    {
        /// <summary>
        /// Parses the mask text assigned in _Refresh; the decimals and range it derives are copied
        /// onto the control.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascara = new brinoria.ewbase.ewMascara();

        public ewTpc()
        {
            if (!this.DesignMode)
            {
                this.Font = new Font("Arial", 9.5f);
                this.TextAlign = HorizontalAlignment.Right;
                _Refresh();
            }
        }

        /// <summary>
        /// Does nothing unless EW_GLOBAL._EsEjecutable is true. Otherwise it assigns the wc_tpc
        /// mask text to _oMascara and copies the resulting decimal places and maximum/minimum onto
        /// the control, with a step of 1 and no thousands separator.
        /// </summary>
        public void _Refresh()
        {
            if (!brinoria.@global.EW_GLOBAL._EsEjecutable)
            {
                return;
            }

            _oMascara._Mascara_VFP = Convert.ToString(brinoria.@global.EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));
            DecimalPlaces = _oMascara._Num_Decimales;
            Maximum = _oMascara._Rango_Max;
            Minimum = _oMascara._Rango_Min;
            Increment = decimal.One;
            ThousandsSeparator = false;
        }
    }

    public class ewTreeView : ewTreeViewbase
    {
    }

    public class ewTreeNode : TreeNode
    {
    }

    public class ewToolTip : ToolTip
    {
    }

    public class ewErrorToolTip : ewToolTip
    {
        /// <summary>
        /// Selected colour kind. It is only written through _ColorSel, which has no getter.
        /// </summary>
        private ErrorToolTipColor eColorSel;

        public ErrorToolTipColor _ColorSel
        {
            // Each assignment recomputes the background colour at once through AssignColor.
            set
            {
                eColorSel = value;
                AssignColor();
            }
        }

        /// <summary>
        /// Starts as the error border colour from a new ewtextbox's style properties and is
        /// replaced by AssignColor. The Draw handler paints with whatever this holds.
        /// </summary>
        private Color _colorError = new ewtextbox()._PropiedadesDeEstilos._ColorBorderError;

        public ewErrorToolTip()
        {
            // OwnerDraw sends painting to the Draw handler, so the custom colours are used instead
            // of the system tooltip look.
            OwnerDraw = true;
            this.BackColor = _colorError;
            this.ForeColor = Color.White;
            IsBalloon = false;
            Draw += new DrawToolTipEventHandler(EwErrorToolTip_Draw);
        }

        /// <summary>
        /// Builds new event args carrying _colorError and white so DrawBackground and DrawBorder
        /// use those colours. It then draws the original text centred both ways.
        /// </summary>
        private void EwErrorToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            Rectangle loBounds = e.Bounds;
            DrawToolTipEventArgs loArgs = new DrawToolTipEventArgs(e.Graphics, e.AssociatedWindow, e.AssociatedControl, loBounds, e.ToolTipText, _colorError, Color.White, e.Font);
            loArgs.DrawBackground();
            loArgs.DrawBorder();
            e.DrawText(TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        private void AssignColor()
        {
            // Aviso maps to the fixed RGB value (230, 108, 29). Any other value, including Error,
            // goes back to the ewtextbox error border colour.
            if (eColorSel == ErrorToolTipColor.Aviso)
            {
                _colorError = Color.FromArgb(230, 108, 29);
            }
            else
            {
                _colorError = new ewtextbox()._PropiedadesDeEstilos._ColorBorderError;
            }
            this.BackColor = _colorError;
        }

        public enum ErrorToolTipColor
        {
            Error = 0,
            Aviso = 1,
        }
    }

    public class ewImagen : PictureBox
    {
        public string _Ruta_Imagen = string.Empty;
    }
}
