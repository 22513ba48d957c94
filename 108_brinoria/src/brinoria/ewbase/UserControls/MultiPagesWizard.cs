/*
 * Holds an ordered list of wizard pages with an index of the active one, and shows a step bar
 * docked at the top over a public content panel that fills the rest. _AddPage and _RemovePage keep
 * the list unique by _NombrePagina and repaint the bar. _Next and _Before move the index one step
 * at a time. Each move is gated by the overridable _BeforeNext or _BeforeBefore hook and followed
 * by _AfterNext or _AfterBefore. The nested bar panel reads the list and the index from its owner
 * on every paint, so the Load handler must link it through _Parent before any steps are drawn.
 * Only _Before raises _Page_Before and _Page_After.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.ewbase.Clases;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.ewbase.UserControls
{
    public class MultiPagesWizard : UserControl
    {
        #region "Delegados"
        public delegate void Delegar_Page_Before(int tnPage);
        public delegate void Delegar_Page_After(int tnPage);
        #endregion "Delegados"

        #region "Eventos"
        public event Delegar_Page_Before _Page_Before;
        public event Delegar_Page_After _Page_After;
        #endregion "Eventos"

        #region "Atributos"
        private List<PaginaPasoWizard> _oListaPaginas = new List<PaginaPasoWizard>();
        /// <summary>
        /// Index into _oListaPaginas, starting at 0. Only _Next, _Before and _RemovePage change it,
        /// and it stays 0 while the list is empty.
        /// </summary>
        private int _nPaginaActiva;
        #endregion "Atributos"

        #region "Properties"
        /// <summary>
        /// Read only in the Load handler, so changing it after the control has loaded does not show
        /// or hide the bar.
        /// </summary>
        public bool _MostarPasos
        {
            get;
            set;
        } = true;

        // Devuelve la descripción larga del paso actual
        public string _DescripcionLargaPaso
        {
            // Null when the list has no pages, because _ActivePage returns null then.
            get { return this._ActivePage?._DescripcionLargaPaso; }
        }
        #endregion "Properties"

        #region "Funciones y métodos públicos"
        /// <summary>
        /// Returns the list field itself, so pages added through it skip the duplicate-name check
        /// and the bar repaint done by _AddPage.
        /// </summary>
        public List<PaginaPasoWizard> _ListaPaginas { get { return _oListaPaginas; } }
        public int _Index { get { return _nPaginaActiva; } }

        public void _AddPage(PaginaPasoWizard toPaginaPasoWizard)
        {
            // A page whose name is already in the list is silently ignored.
            if (this.IndexPage(toPaginaPasoWizard._NombrePagina) == -1)
            {
                _oListaPaginas.Add(toPaginaPasoWizard);
                this.ewPanelPasos.Invalidate();
            }
        }

        /// <summary>
        /// Matches by _NombrePagina, not by reference, so any page with the same name is removed.
        /// The active index is moved back onto the last page when it would fall past the end.
        /// </summary>
        public void _RemovePage(PaginaPasoWizard toPaginaPasoWizard)
        {
            int lnIndex = this.IndexPage(toPaginaPasoWizard._NombrePagina);

            if (lnIndex != - 1)
            {
                _oListaPaginas.RemoveAt(lnIndex);
                // Keeps the index valid. Example: with 3 pages and index 2, removing any page
                // leaves 2 pages, so the index becomes 1. Removing the only page leaves the index
                // at 0 on an empty list.
                if (_nPaginaActiva >= _oListaPaginas.Count)
                {
                    _nPaginaActiva = Math.Max(0, _oListaPaginas.Count - 1);
                }
                this.ewPanelPasos.Invalidate();
            }
        }

        public PaginaPasoWizard _ActivePage
        {
            get
            {
                if (_oListaPaginas.Count > 0)
                {
                    // Relies on _nPaginaActiva being in range. _RemovePage clamps it, and _Next
                    // and _Before move it only within the list bounds.
                    return _oListaPaginas[_nPaginaActiva];
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Override and return false to keep the index where it is. _Before then returns false and
        /// passes false to _AfterBefore.
        /// </summary>
        public virtual bool _BeforeBefore()
        {
            return true;
        }

        /// <summary>
        ///     Retrocede a la página anterior
        /// </summary>
        /// <returns>True si ya se estaba en la primera página, false si se ha retrocedido o no se ha podido retroceder.</returns>
        public bool _Before()
        {
            bool llPaginaAntesPuedeDesactivarse = false;

            if (this._Page_Before != null)
            {
                // Raised before the hook runs, with the index before any move, whether or not the
                // move then happens.
                this._Page_Before(_nPaginaActiva);
            }

            //  Pantalla previa
            bool llOk = this._BeforeBefore();

            if (llOk)
            {
                // Example: at index 2 with the hook returning true, the index becomes 1 and the
                // result is false. At index 0 the index stays 0 and the result is true.
                if (_nPaginaActiva == 0)
                {
                    llPaginaAntesPuedeDesactivarse = true;
                }
                else
                {
                    llPaginaAntesPuedeDesactivarse = false;
                    _nPaginaActiva--;
                }
            }

            // Receives the same value that _Before returns.
            this._AfterBefore(llPaginaAntesPuedeDesactivarse);

            if (this._Page_After != null)
            {
                // Gets the index after the move.
                this._Page_After(_nPaginaActiva);
            }

            // Repaints the bar so its shading follows the new index.
            ewPanelPasos.Invalidate();
            return llPaginaAntesPuedeDesactivarse;
        }

        public virtual void _AfterBefore(bool tlOk)
        {

        }

        public virtual bool _BeforeNext()
        {
            return true;
        }

        /// <summary>
        ///     Avanza a la página siguiente
        /// </summary>
        /// <returns>True si ya se estaba en la última página, false si se ha avanzado o no se ha podido avanzar.</returns>
        public bool _Next()
        {
            bool llPaginaSigViableSiguente;
            bool llOk = this._BeforeNext();

            if (llOk)
            {
                // Example with 3 pages: from index 1, 3 > 2, so the index becomes 2 and the result
                // is false. From index 2, 3 > 3 fails, so the result is true and the index stays
                // put.
                if (_oListaPaginas.Count > _nPaginaActiva + 1)
                {
                    llPaginaSigViableSiguente = false;
                    _nPaginaActiva++;
                }
                else
                {
                    llPaginaSigViableSiguente = true;
                }
            }
            else
            {
                llPaginaSigViableSiguente = false;
            }

            this._AfterNext(llPaginaSigViableSiguente);
            ewPanelPasos.Invalidate();
            return llPaginaSigViableSiguente;
        }

        public virtual void _AfterNext(bool tlOk)
        {

        }
        #endregion "Funciones y métodos públicos"

        #region "Constructores"
        public MultiPagesWizard()
        {
            this.InitializeComponent();
            // Paints into an off-screen buffer to reduce flicker while the bar repaints on each
            // step.
            this.DoubleBuffered = true;
        }
        #endregion "Constructores"

        #region "Funciones y métodos privados"
        private void MultiPagesWizard_Load(object sender, EventArgs e)
        {
            // Before this link the bar has no access to the page list, so its OnPaint only fills
            // the background.
            this.ewPanelPasos._Parent = this;
            this.ewPanelPasos.Visible = this._MostarPasos;
        }

        /// <summary>
        /// Linear search with the case-sensitive string ==. Returns the first matching position, or
        /// -1 when no page has that name.
        /// </summary>
        private int IndexPage(string tcPageName)
        {
            int lnIndex = -1;

            for (int lnPage = 0; lnPage < _oListaPaginas.Count; lnPage++)
            {
                if (_oListaPaginas[lnPage]._NombrePagina == tcPageName)
                {
                    lnIndex = lnPage;
                    break;
                }
            }

            return lnIndex;
        }
        #endregion "Funciones y métodos privados"

        #region "Funciones y métodos privados heredados"
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion "Funciones y métodos privados heredados"

        #region Componentes diseñador

        private System.ComponentModel.IContainer components;
        private ewPanelProcess ewPanelPasos;
        /// <summary>
        /// Public, so callers can place each page's content in it. It fills the space below the
        /// bar.
        /// </summary>
        public ewpanel ewPanelContent;

        private void InitializeComponent()
        {
            this.ewPanelPasos = new MultiPagesWizard.ewPanelProcess();
            this.ewPanelContent = new ewpanel();
            this.SuspendLayout();
            // 
            // ewPanelPasos
            // 
            this.ewPanelPasos._ColorFondoDisabled = System.Drawing.SystemColors.ControlLight;
            this.ewPanelPasos._ColorFondoEnabled = System.Drawing.Color.FromArgb(((int)(((byte)(65)))), ((int)(((byte)(169)))), ((int)(((byte)(64)))));
            this.ewPanelPasos._ColorLetraDisabled = System.Drawing.Color.Black;
            this.ewPanelPasos._ColorLetraEnabled = System.Drawing.Color.White;
            this.ewPanelPasos.BackColor = System.Drawing.SystemColors.ControlLight;
            this.ewPanelPasos.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewPanelPasos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelPasos.Location = new System.Drawing.Point(0, 0);
            this.ewPanelPasos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelPasos.Name = "ewPanelPasos";
            this.ewPanelPasos.Size = new System.Drawing.Size(150, 40);
            this.ewPanelPasos.TabIndex = 0;
            // 
            // ewPanelContent
            // 
            this.ewPanelContent.AllowDrop = true;
            this.ewPanelContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewPanelContent.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelContent.Location = new System.Drawing.Point(0, 40);
            this.ewPanelContent.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelContent.Name = "ewPanelContent";
            this.ewPanelContent.Size = new System.Drawing.Size(150, 110);
            this.ewPanelContent.TabIndex = 1;
            // 
            // MultiPagesWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewPanelContent);
            this.Controls.Add(this.ewPanelPasos);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MultiPagesWizard";
            this.Load += new System.EventHandler(this.MultiPagesWizard_Load);
            this.ResumeLayout(false);

        }
        #endregion

        #region "Clases internas"
        /// <summary>
        /// Draws the step bar. Each page gets an equal-width cell with its _DescripcionPaso. Steps
        /// already passed are filled in the enabled colour. The active step ends in an arrow unless
        /// it is the last page.
        /// </summary>
        protected internal class ewPanelProcess : ewpanel
        {
            private MultiPagesWizard _oParent;
            private Color _oColorFondoEnabled = Color.FromArgb(65, 169, 64);
            private Color _oColorLetraEnabled = Color.White;
            private Color _oColorFondoDisabled = SystemColors.ControlLight;
            private Color _oColorLetraDisabled = Color.Black;

            [Browsable(true),
            EditorBrowsable(EditorBrowsableState.Always),
            Category("Propiedades de la barra"),
            DisplayName("Color fondo activo"),
            Description("Color fondo activo")]
            public Color _ColorFondoEnabled
            {
                get { return _oColorFondoEnabled; }
                set { _oColorFondoEnabled = value; }
            }

            [Browsable(true),
            EditorBrowsable(EditorBrowsableState.Always),
            Category("Propiedades de la barra"),
            DisplayName("Color letra activo"),
            Description("Color letra activo")]
            public Color _ColorLetraEnabled
            {
                get { return _oColorLetraEnabled; }
                set { _oColorLetraEnabled = value; }
            }

            [Browsable(true),
            EditorBrowsable(EditorBrowsableState.Always),
            Category("Propiedades de la barra"),
            DisplayName("Color fondo inactivo"),
            Description("Color fondo inactivo")]
            public Color _ColorFondoDisabled
            {
                get { return _oColorFondoDisabled; }
                set
                {
                    _oColorFondoDisabled = value;
                    // Also sets BackColor, so the designer and the painted background use the same
                    // disabled colour.
                    base.BackColor = _oColorFondoDisabled;
                }
            }
            [Browsable(true),
            EditorBrowsable(EditorBrowsableState.Always),
            Category("Propiedades de la barra"),
            DisplayName("Color letra inactivo"),
            Description("Color letra inactivo")]
            public Color _ColorLetraDisabled
            {
                get { return _oColorLetraDisabled; }
                set { _oColorLetraDisabled = value; }
            }

            internal MultiPagesWizard _Parent
            {
                get { return _oParent; }
                set { _oParent = value; }
            }

            /// <summary>
            /// Left empty because OnPaint fills the whole client area itself, so a separate
            /// background pass would only add flicker.
            /// </summary>
            protected override void OnPaintBackground(PaintEventArgs e)
            {
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                SolidBrush lobBrocha = new SolidBrush(_oColorFondoDisabled);
                e.Graphics.FillRectangle(lobBrocha, base.ClientRectangle);

                if (_Parent != null)
                {
                    if (_Parent._ListaPaginas.Count > 0)
                    {
                        Color loColor;
                        Rectangle loRectangle;
                        Rectangle loPinturas;
                        int lnStartX = base.ClientRectangle.X;
                        // Integer division. Example: a width of 150 with 4 pages gives cells 37
                        // wide, and the 2 leftover pixels on the right keep the disabled colour.
                        int lnAncho = base.ClientRectangle.Width / _Parent._ListaPaginas.Count;
                        int lnIndex = 0;

                        foreach (PaginaPasoWizard loPasoWizard in _Parent._ListaPaginas)
                        {
                            loRectangle = new Rectangle(lnStartX, base.ClientRectangle.Y, lnAncho, base.ClientRectangle.Height);

                            // Pages before the active one are filled fully. The active page is
                            // also filled fully when it is the last page, since no step follows
                            // for an arrow to point to.
                            if (_Parent._Index > lnIndex || (_Parent._Index == lnIndex && lnIndex == _Parent._ListaPaginas.Count - 1))
                            {
                                lobBrocha = new SolidBrush(_oColorFondoEnabled);
                                e.Graphics.FillRectangle(lobBrocha, loRectangle);
                                loColor = _ColorLetraEnabled;
                            }
                            else if (_Parent._Index == lnIndex)
                            {
                                // Active page that is not the last: a fill 10 px narrower than the
                                // cell plus a triangle whose tip touches the cell's right edge.
                                // Example: a cell at x 0 that is 50 wide gets a fill from 0 to 40
                                // and a triangle from (40, top) to (50, Height/2) to (40, bottom).
                                loPinturas = new Rectangle(lnStartX, base.ClientRectangle.Y, lnAncho - 10, base.ClientRectangle.Height);
                                lobBrocha = new SolidBrush(_oColorFondoEnabled);
                                e.Graphics.FillRectangle(lobBrocha, loPinturas);

                                PointF loP1 = new PointF(lnStartX + loPinturas.Width, loRectangle.Location.Y);
                                PointF loP2 = new PointF(lnStartX + loRectangle.Width, Convert.ToInt32(loRectangle.Height / 2));
                                PointF loP3 = new PointF(lnStartX + loPinturas.Width, loRectangle.Location.Y + base.ClientRectangle.Height);
                                PointF[] loPoligono = new PointF[] { loP1, loP2, loP3 };

                                lobBrocha = new SolidBrush(_oColorFondoEnabled);
                                e.Graphics.FillPolygon(lobBrocha, loPoligono);

                                loColor = _ColorLetraEnabled;
                            }
                            else
                            {
                                // Pages after the active one keep only the background, with the
                                // text in the disabled colour.
                                loColor = _ColorLetraDisabled;
                            }

                            // The text starts 5 px inside the cell but keeps the full cell width.
                            loRectangle = new Rectangle(lnStartX + 5, base.ClientRectangle.Y, lnAncho, base.ClientRectangle.Height);//El texto se desplaza por esta línea
                            TextRenderer.DrawText(e.Graphics, loPasoWizard._DescripcionPaso, this.Font, loRectangle, loColor, TextFormatFlags.VerticalCenter);
                            lnStartX = lnStartX + lnAncho;
                            lnIndex++;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
