/*
 * A TableLayoutPanel that paints its own background: at run time it draws its parent's background
 * under itself so it looks transparent, and in the designer it fills a vertical light gradient.
 * Painting runs from OnPaintBackground through _AplicarEstilo to PaintTransparentBackground. Both
 * of the first two steps do nothing while FUNCIONESESTILOS._CargandoPerfil is set.
 */
using brinoria.db;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;


namespace brinoria.objetos
{
    [Serializable()]
    public class ewtablelayoutpanelbase : System.Windows.Forms.TableLayoutPanel
    {
        private bool _bAplicarEstilos = true;
        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set { _bAplicarEstilos = value; }
        }

        public ewtablelayoutpanelbase()
        {
            // Outside design mode the font is set to 9.5 pt Segoe UI.
            if (!this.DesignMode)
            {
                Font = new Font("Segoe UI", (float)9.5);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // While the shared loading flag is set, even the base background is skipped.
            if (!FUNCIONESESTILOS._CargandoPerfil)
            {
                base.OnPaintBackground(pevent);
                _AplicarEstilo(pevent);
            }
        }

        public bool _AplicarEstilo(PaintEventArgs pevent)
        {
            if (!FUNCIONESESTILOS._CargandoPerfil)
            {
                // A null argument or a cleared _AplicarEstilos flag draws nothing.
                if ((pevent != null) && (_AplicarEstilos))
                {
                    if (this.DesignMode)
                    {
                        LinearGradientBrush brush = new LinearGradientBrush(this.Bounds, SystemColors.ControlLightLight, SystemColors.ControlLight, LinearGradientMode.Vertical);
                        pevent.Graphics.FillRectangle(brush, this.Bounds);
                        brush.Dispose();
                    }
                    else
                    {
                        PaintTransparentBackground(pevent.Graphics, this.ClientRectangle);
                    }
                }
            }
            // Returns true whether or not anything was drawn.
            return true;
        }

        /// <summary>
        /// A virtual hook with an empty body that subclasses can override.
        /// </summary>
        public virtual void _CargarEstilo(string tcClasseBase = "")
        {

        }

        protected void PaintTransparentBackground(Graphics g, Rectangle clipRect)
        {
            if (Parent != null)
            {
                // Offsetting by Location maps the clip rectangle into parent coordinates; a client
                // rectangle (0,0,200,100) at Location (10,20) becomes (10,20,200,100).
                clipRect.Offset(Location);
                PaintEventArgs e = new PaintEventArgs(g, clipRect);
                // Saving the state lets the translation and smoothing changes be undone
                // afterwards.
                GraphicsState state = g.Save();
                g.SmoothingMode = SmoothingMode.HighSpeed;
                try
                {
                    // Shifting by minus Location makes the parent's drawing, done in parent
                    // coordinates, line up with this panel's origin.
                    g.TranslateTransform(-Location.X, -Location.Y);
                    InvokePaintBackground(Parent, e);

                }
                catch (Exception ex)
                {
                    // The error is logged and not rethrown, so painting goes on.
                    DB.Registrar_Error(ex);
                }
                finally
                {
                    g.Restore(state);
                    clipRect.Offset(-Location.X, -Location.Y);
                }
            }
            else
            {
                // With no parent there is nothing to copy, so the gradient is drawn instead.
                LinearGradientBrush brush = new LinearGradientBrush(this.Bounds, SystemColors.ControlLightLight, SystemColors.ControlLight, LinearGradientMode.Vertical);
                g.FillRectangle(brush, this.Bounds);
                brush.Dispose();
            }
        }

    }
}
