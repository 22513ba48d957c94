/*
 * Extends CheckedListBox with the same style mechanism as the other controls and optional images
 * per item. OnPaint lets the base paint and then, outside design mode, hands the PaintEventArgs to
 * the style object. OnDrawItem draws the base item. Once _ListImages holds at least one entry, it
 * repaints the item from 16 px in: background, an image looked up by the item's trimmed text, and
 * the item text in black.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;

using System.Linq;

namespace brinoria.objetos
{
    /// <summary>
    /// Estende ewcheckedlistbox amb la possibilitat d'aplicar-li estils a partir dels mètodes ja existents
    /// a la classe base.
    /// </summary>
    public class ewcheckedlistbox : System.Windows.Forms.CheckedListBox
    {
        #region PropiedadesEstilos

        ewcheckedlistboxEstilosBase _oPropiedadesDeEstilos;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [System.ComponentModel.Category("Apariencia"),
        System.ComponentModel.DisplayName("Propiedades del estilo")]
        public ewcheckedlistboxEstilosBase _PropiedadesDeEstilos
        {
            get { return _oPropiedadesDeEstilos; }
            set
            {
                _oPropiedadesDeEstilos = value;
            }
        }

        #endregion


        /// <summary>
        /// Keys are matched against each item's ToString() with Trim() applied, so an item " Alfa "
        /// uses the image stored under "Alfa"; a null value leaves the image slot empty.
        /// </summary>
        public Dictionary<string, Image> _ListImages = new Dictionary<string, Image>();

        #region Constructor
        public ewcheckedlistbox()
        {
            _oPropiedadesDeEstilos = new ewcheckedlistboxEstilosBase(this, string.Empty);
        }
        #endregion

        #region OnPaint
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!this.DesignMode)
            {
                // Applied after the base paint so the style's drawing lands on top; skipped in
                // design mode.
                _oPropiedadesDeEstilos._AplicarEstilo(e);
            }
        }
        #endregion

        #region OnDrawItem
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            base.OnDrawItem(e);

            // An empty dictionary leaves the base drawing untouched, and Index is -1 when there is
            // no item to draw, so the Items lookups below stay in range.
            if (_ListImages.Count > 0 && e.Index >= 0)
            {
                // The first 16 px of the item are left as the base drew them; for bounds X=0,
                // Width=200 the new area is X=16, Width=184.
                Rectangle newrect = new Rectangle(
                            e.Bounds.Location.X + 16,
                            e.Bounds.Location.Y,
                            e.Bounds.Size.Width - 16,
                            e.Bounds.Size.Height);


                // Repaints the background over the shifted area only, wiping the text the base
                // drew there before the image and text are redrawn.
                new DrawItemEventArgs(e.Graphics,
                    e.Font, newrect,
                    e.Index, e.State).DrawBackground();



                if (_ListImages.ContainsKey(this.Items[e.Index].ToString().Trim()))
                {
                    Image oImagen = _ListImages[this.Items[e.Index].ToString().Trim()];
                    if (oImagen != null)
                    {
                        // The image is scaled to a square whose side is the item height, placed
                        // right after the untouched 16 px.
                        e.Graphics.DrawImage(oImagen,
                            new Rectangle(e.Bounds.X + 16,
                                e.Bounds.Y,
                                e.Bounds.Height,
                                e.Bounds.Height));

                    }

                }

                SolidBrush sb2 = new SolidBrush(Color.Black);
                // Text starts past the 16 px, the square image and a 2 px gap: for bounds X=0,
                // Y=40, Height=18 it is drawn at (36, 42).
                Point p = new Point(e.Bounds.X + e.Bounds.Height + 2 + 16,
                    e.Bounds.Y + 2);

                e.Graphics.DrawString(this.Items[e.Index].ToString(), e.Font, sb2, p);
            }


        }
        #endregion


    }
}
