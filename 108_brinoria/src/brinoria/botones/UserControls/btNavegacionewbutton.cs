/*
 * Four navigation buttons, holding the move_previous, move_next, move_first and move_last bitmaps,
 * share one base class. When EW_GLOBAL._EsEjecutable is set, that base creates a
 * btNavegacionEstilosBase and loads one fixed style key. Each OnPaint picks a mode before calling
 * the base paint. With styles applied and _MostrarImagen off, it clears Image and then draws
 * glyphs through DrawImage. Otherwise it restores its stock bitmap if Image is null and draws
 * nothing more. _EsEjecutable is tested first in every condition, so when it is false the cast on
 * _PropiedadesDeEstilos never runs.
 */
using brinoria.@global;
using brinoria.images;
using brinoria.images.Properties;
using brinoria.objetos;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.botones.UserControls
{
    public class btNavegacionewbuttonAnterior : btNavegacionewbutton
    {
        public btNavegacionewbuttonAnterior()
        {
        }
        /// <summary>
        /// Image is cleared before base.OnPaint, so the base paint has no bitmap to draw under the
        /// arrow drawn afterwards.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (EW_GLOBAL._EsEjecutable && ((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._AplicarEstilos && !((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._MostrarImagen)
            {
                if (this.Image != null)
                    this.Image = null;
            }
            else
            {
                // Restoring only when null keeps any Image set from outside and brings the stock
                // bitmap back after a styled paint cleared it.
                if ((object)this.Image == null)
                    this.Image = Resources.move_previous;
            }
            base.OnPaint(e);
            // This test is the exact negation of the first one, so glyphs are drawn only in the
            // mode where Image was just cleared.
            if (!EW_GLOBAL._EsEjecutable || ((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._MostrarImagen || !((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._AplicarEstilos)
                return;
            Rectangle clipRectangle = e.ClipRectangle;
            Graphics graphics = e.Graphics;
            // Only a single left arrow is drawn, at offset 0; the move_first variant uses the same
            // call with a different offset.
            DrawImage.FltexaEsquerra(this, e, 0);
        }
    }
    public class btNavegacionewbuttonSeguent : btNavegacionewbutton
    {
        public btNavegacionewbuttonSeguent()
        {
        }
        /// <summary>
        /// Same two-mode logic as the move_previous button, with the right-arrow glyph and the
        /// move_next bitmap.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (EW_GLOBAL._EsEjecutable && ((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._AplicarEstilos && !((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._MostrarImagen)
            {
                if (this.Image != null)
                    this.Image = null;
            }
            else
            {
                if ((object)this.Image == null)
                    this.Image = Resources.move_next;
            }
            base.OnPaint(e);
            if (!EW_GLOBAL._EsEjecutable || ((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._MostrarImagen || !((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._AplicarEstilos)
                return;
            Rectangle clipRectangle = e.ClipRectangle;
            Graphics graphics = e.Graphics;
            DrawImage.FletxaDreta(this, e, 0);
        }
    }
    public class btNavegacionewbuttonPrimer : btNavegacionewbutton
    {
        public btNavegacionewbuttonPrimer()
        {
        }
        /// <summary>
        /// Same two-mode logic, but the styled mode draws two glyphs instead of one.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (EW_GLOBAL._EsEjecutable && ((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._AplicarEstilos && !((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._MostrarImagen)
            {
                if (this.Image != null)
                    this.Image = null;
            }
            else
            {
                if ((object)this.Image == null)
                    this.Image = Resources.move_first;
            }
            base.OnPaint(e);
            if (!EW_GLOBAL._EsEjecutable || ((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._MostrarImagen || !((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._AplicarEstilos)
                return;
            Rectangle clipRectangle = e.ClipRectangle;
            Graphics graphics = e.Graphics;
            // The arrow is drawn at offset 5 and the bar at -19, both drawn over the same surface
            // after the base paint.
            DrawImage.FltexaEsquerra(this, e, 5);
            DrawImage.BarraVertical(this, e, -19);
        }
    }
    public class btNavegacionewbuttonUltim : btNavegacionewbutton
    {
        public btNavegacionewbuttonUltim()
        {
        }
        /// <summary>
        /// Mirrors the move_first button with right-hand glyphs.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            if (EW_GLOBAL._EsEjecutable && ((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._AplicarEstilos && !((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._MostrarImagen)
            {
                if (this.Image != null)
                    this.Image = null;
            }
            else
            {
                if ((object)this.Image == null)
                    this.Image = Resources.move_last;
            }
            base.OnPaint(e);
            if (!EW_GLOBAL._EsEjecutable || ((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._MostrarImagen || !((btNavegacionEstilosBase)this._PropiedadesDeEstilos)._AplicarEstilos)
                return;
            Rectangle clipRectangle = e.ClipRectangle;
            Graphics graphics = e.Graphics;
            // Offsets are -3 for the arrow and 0 for the bar, against 5 and -19 on the move_first
            // button.
            DrawImage.FletxaDreta(this, e, -3);
            DrawImage.BarraVertical(this, e, 0);
        }
    }
    public class btNavegacionewbutton : ewbutton
    {
        public btNavegacionewbutton()
        {
            // Outside the executable, no style object is built here, and every paint test
            // short-circuits before touching it.
            if (!EW_GLOBAL._EsEjecutable)
                return;
            this._PropiedadesDeEstilos = new btNavegacionEstilosBase(this, "", "brinoria.objetos.ewbutton");
            // The key is a fixed literal, not the runtime type, so all four subclasses load the
            // same style.
            this._PropiedadesDeEstilos._CargarEstilo("brinoria.botones.btNavegacionewbutton");
        }
    }
}
