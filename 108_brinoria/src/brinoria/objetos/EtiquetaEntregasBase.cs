/*
 * Base for a coloured label tied to a document, with visibility recomputed on each _Refresh.
 * Subclasses supply IsVisible and the double-click action. The constructor picks the font from a
 * global flag and starts the label visible only in design mode or profile editing. Outside those
 * modes it stays hidden until _Documento is set and _Refresh runs.
 */
using System;
using System.Drawing;

namespace brinoria.objetos
{
    public abstract class EtiquetaEntregasBase : brinoria.objetos.ewlabel, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {
        /// <summary>
        /// Text always returns this field, so subclasses change the caption by writing it in their
        /// constructor or in _Refresh.
        /// </summary>
        protected string _cText = "Entregas a cuenta";
        private object _oDocumento;

        [System.ComponentModel.Browsable(false)]
        public override System.Drawing.Color BackColor { get { return System.Drawing.Color.FromArgb(0, 96, 167); } }

        [System.ComponentModel.Browsable(false)]
        public override System.Drawing.Color ForeColor { get { return System.Drawing.Color.White; } }

        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }

        [System.ComponentModel.Browsable(false)]
        public override string Text { get => _cText; }

        public EtiquetaEntregasBase()
        {
            Font = (System.Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_sage50")) ? new Font("Segoe UI", 9.5f) : new Font("Arial UI", 9.5f));
            Visible = DesignMode || @global.EW_GLOBAL._EdicionPerfiles;
            this.DoubleClick += Entregas_DoubleClick;
        }

        private void Entregas_DoubleClick(object sender, EventArgs e)
        {
            ClickAction(sender, e);
        }

        public virtual void _Refresh()
        {
            // Short-circuit: IsVisible runs only when _Documento is non-null, which subclasses
            // rely on when they read the document.
            Visible = !this.DesignMode && !@global.EW_GLOBAL._EdicionPerfiles ? _Documento != null && IsVisible() : true;

            // Runs on every refresh, so the label is raised above sibling controls.
            BringToFront();
        }

        protected abstract void ClickAction(object sender, EventArgs e);

        protected abstract bool IsVisible();
    }
}
