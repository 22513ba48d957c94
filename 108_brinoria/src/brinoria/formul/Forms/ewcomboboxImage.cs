/*
 * Draws a drop-down list whose items are data rows, placing an icon chosen by each row's "tipo"
 * column before its "nombre" text. The constructor enables fixed-height owner drawing, so every
 * row is painted by OnDrawItem.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using brinoria.objetos;

namespace brinoria.formul.Forms {
    class ewcomboboxImage : ewcombobox {

        public ewcomboboxImage() {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }
        protected override void OnDrawItem(DrawItemEventArgs e) {
            e.DrawBackground();
            e.DrawFocusRectangle();
            // Index is -1 when there is nothing to draw; items must be DataRowView rows, and a
            // blank type gets only background and focus.
            if (e.Index >= 0 && !string.IsNullOrWhiteSpace((((System.Data.DataRowView)Items[e.Index])["tipo"]).ToString())) {
                System.Drawing.Image img = null;

                brinoria.listados.Clases.Listados.TiposConfiguraciones tipo = (brinoria.listados.Clases.Listados.TiposConfiguraciones)(Convert.ToInt32(((System.Data.DataRowView)Items[e.Index])["tipo"].ToString()));


                // Any type besides these two leaves img null, so that row shows no name either.
                switch (tipo) {
                    case brinoria.listados.Clases.Listados.TiposConfiguraciones.Buscar:
                        img = global::brinoria.images.Properties.Resources.search_keyword_16;
                        break;
                    case brinoria.listados.Clases.Listados.TiposConfiguraciones.Analizar:
                        img = global::brinoria.images.Properties.Resources.list_analysis_16;
                        break;
                }
                if (img != null) {
                    DropDownItem myItem = new DropDownItem(img);
                    e.Graphics.DrawImage(myItem.Image, e.Bounds.Left + 2, e.Bounds.Top + 3, 14, 14);
                    // The text starts after the image's own width, not the 14 pixels it is drawn
                    // at.
                    e.Graphics.DrawString(((System.Data.DataRowView)Items[e.Index])["nombre"].ToString(), e.Font, new SolidBrush(e.ForeColor), e.Bounds.Left + myItem.Image.Width, e.Bounds.Top + 2);
                }
            }
            base.OnDrawItem(e);
        }
    }
    public class DropDownItem {
        private Image img;

        public Image Image {
            get { return img; }
            set { img = value; }
        }
        // Constructor.
        public DropDownItem(Image val) {
            img = val;
        }
    }

}
