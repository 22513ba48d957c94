/*
 * Marks a document that has a number but no _Asi value with a salmon "Pendiente de contabilizar"
 * banner. Styling is fixed once, when the control is created. Visibility is recomputed only when
 * _Refresh is called, so assigning _Documento alone does not update it.
 */
using System;
using brinoria.interficies;
using static brinoria.@global.EW_GLOBAL;

namespace brinoria.objetos
{
    public class lblPendienteContabilizar : ewlabel
    {
        private dynamic _oDocumento;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            if (!this.DesignMode)
            {
                // Outside profile editing, the banner starts hidden until _Refresh decides
                // otherwise.
                if (!Convert.ToBoolean(_EdicionPerfiles))
                {
                    this.Visible = false;
                }
                _PropiedadesDeEstilos._AplicarEstilos = false;
                this.BackColor = System.Drawing.Color.Salmon;
                this.ForeColor = System.Drawing.Color.White;
                this.Text = "Pendiente de contabilizar";
                this.Width = 200;
            }
        }

        public void _Refresh()
        {
            if (_Documento == null) return;

            bool actualVisible = false;
            // For example, a non-blank _Numero with a blank _Asi shows the banner, while a blank
            // _Numero or any non-blank _Asi hides it.
            if ( !String.IsNullOrWhiteSpace(_Documento._Numero) 
                && ( String.IsNullOrWhiteSpace(_Documento._Asi) ) )
            {
                actualVisible = true;
            }
            if (Visible != actualVisible) { Visible = actualVisible; }
        }
    }
}
