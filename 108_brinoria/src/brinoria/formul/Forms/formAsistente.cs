using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public partial class FormAsistente : FormBase
    {
       
        protected int liPasoActivo;
        protected Dictionary<string, TabPage> ltpTabPages = new Dictionary<string, TabPage>();

        public FormAsistente()
        {
            InitializeComponent();
        }


        public virtual void FormAsistente_Shown(object sender, EventArgs e)
        {
            //Permitimos que se inicialice el formulario en modo diseño porque en el propio método hay código que se debe ignorar
            if (System.Diagnostics.Process.GetCurrentProcess().ProcessName != "devenv")
            {
                
                this.InitializeFormAsistente();
                
            }

            //Establecemos la primera página por defecto
            this.changeBehaviour("tabInicio", false, true, false);

        }

        protected virtual void InitializeFormAsistente()
        {

            this.CenterToScreen();
            this.liPasoActivo = 0;

            //Por cada tab de la página la agregamos a la lista, porque vamos a ir discriminando cuales tiene que aparecer y cuales no en función del tab en el que estemos
            foreach (TabPage oPage in this.ewTabAsistente.TabPages)
            {
                // Pages are keyed by Name, so two pages with the same name, or running this twice
                // on one form, makes Add throw.
                this.ltpTabPages.Add(oPage.Name, oPage);
            }

            //Le indicamos al TABCONTROL que oculte los tabs ya que cada paso vendrá sólo con su botón NEXT/PREVIOUS
            this.ewTabAsistente.SizeMode = TabSizeMode.Fixed;
            this.ewTabAsistente.Appearance = TabAppearance.FlatButtons;
            // With fixed sizing, a 1-pixel item height leaves the tab headers effectively
            // invisible, so navigation goes only through the buttons.
            this.ewTabAsistente.ItemSize = new System.Drawing.Size(0, 1);

        }


        /// <summary>
        /// Each flag enables its button, and the defaults leave all three disabled.
        /// </summary>
        protected virtual void changeBehaviour(string tcActiveTab = "", bool lbbtAnterior = false, bool lbbtSiguiente = false, bool lbbtEjecutar = false)
        {

            // This runs while the previous page is still the one shown.
            this.beforeTabChange(tcActiveTab);

            //Agregamos al TABCONTROL sólo el tab activo, para ello primero eliminamos todos los tabcontrol y despues solo añadimos el que está activo para que se muestre.
            int liPasoSecuencia = 0;

            foreach (KeyValuePair<string, TabPage> citem in this.ltpTabPages)
            {
                // Every page is taken out of the tab control and only the one whose name matches
                // is put back, so just one step is ever visible. If no name matches, no page is
                // shown and liPasoActivo keeps its previous value.
                this.ewTabAsistente.TabPages.Remove(citem.Value);

                if (citem.Key == tcActiveTab)
                {
                    this.ewTabAsistente.TabPages.Add(citem.Value);
                    // The step number is the page's position in ltpTabPages, counting from 0, so
                    // the third page collected gives 2.
                    liPasoActivo = liPasoSecuencia;
                }

                liPasoSecuencia++;
            }

            //Establecemos el comportamiento de los botones en función del comportamiento que se a definido en cada ciclo
            this.btSiguiente.Enabled = lbbtSiguiente;
            this.btAnterior.Enabled = lbbtAnterior;
            this.btEjecutar.Enabled = lbbtEjecutar;

            //Llamamos al evento con codigo adicional definido en cada tab
            this.afterTabChange(tcActiveTab);

        }



        protected virtual void beforeTabChange(string tcActiveTab = "")
        {

            if (tcActiveTab == "tabInicio")
            {
                ;
            }

        }

        protected virtual void afterTabChange(string tcActiveTab = "")
        {
            if (tcActiveTab == "tabInicio")
            {
                ;
            }

        }
        

    /// <summary>
    /// The base version always returns to tabInicio, and derived wizards choose the next page from
    /// liPasoActivo.
    /// </summary>
    protected virtual void btSiguiente_Click(object sender, EventArgs e)
        {
            switch (liPasoActivo)
            {
                case 0:
                    ;
                    break;

                default:
                    break;
            }

            this.changeBehaviour("tabInicio", false, true, false);
        }

        protected virtual void btAnterior_Click(object sender, EventArgs e)
        {
            switch (liPasoActivo)
            {
                case 0:
                    ;
                    break;

                default:
                    break;
            }

            this.changeBehaviour("tabInicio", false, true, false);
        }



        protected virtual void btCancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        protected void OnClosing(CancelEventArgs e)
        {

            if (this._MessageBox("¿Desea cerrar el asistente?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.No)
            {
                e.Cancel = true;
                return;
            }

            e.Cancel = false;
        }
      
        /// <summary>
        /// The assistant's own process, run by Ejecutar; each assistant overrides it (written from
        /// its callers).
        /// </summary>
        protected virtual void _ExecuteAsistenteProcess()
        {
        }

        protected virtual void btEjecutar_Click(object sender, EventArgs e)
        {
            if (this._MessageBox("¿Desea finalizar y guardar la configuración del asistente?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) == DialogResult.No)
            {
                return;
            }

            // Buttons are disabled so they cannot be pressed again while the process runs.
            // Afterwards all four are enabled, whatever each step had set. An exception from the
            // process leaves all four disabled.
            this.btSiguiente.Enabled = false;
            this.btAnterior.Enabled = false;
            this.btEjecutar.Enabled = false;
            this.btCancelar.Enabled = false;

            this._ExecuteAsistenteProcess();

            this.btSiguiente.Enabled = true;
            this.btAnterior.Enabled = true;
            this.btEjecutar.Enabled = true;
            this.btCancelar.Enabled = true;

        }
    }
}
