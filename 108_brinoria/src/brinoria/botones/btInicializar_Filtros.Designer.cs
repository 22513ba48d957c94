using System;
using brinoria.objetos;

namespace brinoria.botones
{
    public class btInicializar_Filtros : ewbutton
    {
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;

        public delegate void _Click_After_Handler();
        public event _Click_After_Handler _Click_After;

        public btInicializar_Filtros() : base()
        {
            this.Image = brinoria.images.Properties.Resources.undo_filter;
            this.Text = "Todos";
            this.Click += new System.EventHandler(this.btInicializar_Filtros_Click);
        }
        /*
         * 
         *Nombre de la función: btInicializar_Filtros_Click
         * 
         * Descripción: Se ejecutará al clickar en el botón, este inizializará los filtros
         *              de la ventana.
         *              
         *
         * -Parametro 1: Sender - El objeto que realiza la llamada.
         * -Parametro 2: e - Los argumentos del evento.
         *
         **/
        private void btInicializar_Filtros_Click(object sender, EventArgs e)
        {
            bool Ok = true;
            if (_Click_Before != null) _Click_Before(ref Ok);
            if (Ok)
            {
                var Formulario = this.FindForm();
                if (Formulario != null) ((brinoria.perfiles.Forms.frmGestionPerfil)Formulario)._Inicializar_Filtros_Articulos("");
                if (_Click_After != null) _Click_After();
            }
        }
    }
}
