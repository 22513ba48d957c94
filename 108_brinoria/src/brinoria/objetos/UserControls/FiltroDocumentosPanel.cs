/*
 * A panel that stacks FiltroDocumentos controls from top to bottom and stretches or shrinks the
 * ones with more than one element to fill its height. Filters added with _AddFiltro join the list
 * and the Controls collection, and their _Collapse event is subscribed. OrdenarControls recomputes
 * heights and positions on resize, on that event, at construction and after each refresh.
 * Subclasses override _AddFiltros, which the constructor calls, to create their filters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.db;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Panel que apila los filtros y reparte su altura entre los filtros con más de un elemento.
    /// </summary>
    public class FiltroDocumentosPanel : Panel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// List order is stacking order. Adding to the list directly skips Controls and the event
        /// subscription.
        /// </summary>
        public List<FiltroDocumentos> _Filtros = new List<FiltroDocumentos>();

        #region Metodos
        public FiltroDocumentosPanel() : base()
        {
            InitializeComponent();
            _AddFiltros();
        }

        public void _AddFiltro(FiltroDocumentos filtro)
        {
            _Filtros.Add(filtro);
            this.Controls.Add(filtro);
            filtro._Collapse += this.filtro__Collapse;
        }

        public FiltroDocumentos _GetFiltro(string clave)
        {
            // Returns the first filter with that key, or null when none matches.
            FiltroDocumentos filtro = null;
            foreach (FiltroDocumentos f in _Filtros)
            {
                if (f._Clave == clave)
                {
                    filtro = f;
                    break;
                }
            }
            return filtro;
        }

        private void filtro__Collapse(object sender, CollapseEventArgs e)
        {
            OrdenarControls();
        }

        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            OrdenarControls();
        }

        private void OrdenarControls()
        {
            // Filters with zero or one element keep their height; the rest share what is left in
            // proportion to _InitialHeight. For example, a 400 px panel with a 56 px single-item
            // filter and 20 px of spacing leaves 324. Two filters with initial heights 141 and 220
            // (total 361) then get 126.55→127 and 197.45→197. Scaling from initial heights, not
            // current ones, keeps repeated resizes from compounding rounding.
            decimal totalInitialHeight = 0;
            int filtroscollapsed = 0;
            foreach (FiltroDocumentos c in _Filtros)
            {
                if (c._Elementos.Count > 1)
                {
                    totalInitialHeight += c._InitialHeight;
                    filtroscollapsed += 1;
                }
            }

            if (filtroscollapsed > 0)
            {
                decimal totalAvaibleHeight = this.Height - FiltrosIgnorados() - OcultarEspacioTodos();
                // Decimal arithmetic keeps the fractional ratio that integer division would drop.
                var porcentaje = totalAvaibleHeight / totalInitialHeight;
                foreach (FiltroDocumentos c in _Filtros)
                {
                    if (c._Elementos.Count > 1)
                    {
                        c.Height = Convert.ToInt32(c._InitialHeight * porcentaje);
                    }
                }
            }
            // Ordenar filtros
            Control lastControl = null;
            // Each filter starts right below the previous one, and its width leaves 15 px to the
            // right.
            foreach (FiltroDocumentos c in _Filtros)
            {
                if (lastControl != null)
                {
                    c.Top = lastControl.Top + lastControl.Height;
                }
                else
                {
                    c.Top = 0;
                }
                c.Width = this.Width - c.Left - 15;
                lastControl = c;
            }

            #region local methods

            decimal FiltrosIgnorados()
            {
                decimal filtrosignorados = 0;
                foreach (FiltroDocumentos c in _Filtros)
                {
                    if (c._Elementos.Count < 2)
                        filtrosignorados += c.Height;
                }
                return filtrosignorados;
            }

            // Calcula si hay que ocultar el espaciado de la opción marcar todos porque solo hay
            // un filtro y este tiene oculta dicha opción.
            int OcultarEspacioTodos()
            {
                // Reserves 20 px for the select-all row unless the only filter has it hidden.
                if (_Filtros.Count == 1 && _Filtros[0]._OcultarTodos)
                {
                    return 0;
                }
                else
                {
                    return 20;
                }
            }

            #endregion
        }


        /// <summary>
        /// Habilitar este método para crear filtros con elementos.
        /// </summary>
        public virtual void _AddFiltros()
        {
            OrdenarControls();
        }

        public void _Refresh(string clavefiltro, bool keepselecteds = false)
        {
            // Only the first filter with a matching key is reloaded; heights are then shared out
            // again.
            foreach (FiltroDocumentos c in _Filtros)
            {
                if (c._Clave == clavefiltro)
                {
                    c._Refresh(keepselecteds);
                    break;
                }
            }

            OrdenarControls();
        }

        public void _Refresh(bool keepselecteds = false)
        {
            foreach (FiltroDocumentos c in _Filtros)
            {
                c._Refresh(keepselecteds);
            }

            OrdenarControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
