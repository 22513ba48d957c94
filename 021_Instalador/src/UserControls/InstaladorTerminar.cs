// Written from its callers (the "pgFinalizar" page of frmInstaladorAsistente): the end of the
// install, whether to open the program, and the help link (_Url).
using System;
using System.Drawing;
using System.Windows.Forms;
using InstaladorBase = CallaBex.S50.WizardBase.UserControls.WizardBaseUserControl;

namespace Instalador.UserControls
{
    public class InstaladorTerminar : InstaladorBase
    {
        public delegate void _Click_OpenApplication_Handler(bool llClose);
        public event _Click_OpenApplication_Handler _Click_OpenApplication;

        protected CheckBox chAbrir;
        protected Label lblResultado;
        protected LinkLabel lnkAyuda;
        public string _Url = "https://help.vendor.example/help50c/Content/INSTALACION/instalacion.htm";

        public bool _OpenApplication => chAbrir.Checked;

        private Clases.Instalar _oInstalar;
        public Clases.Instalar _Instalar
        {
            get { return _oInstalar; }
            set { _oInstalar = value; lblResultado.Text = Resultado(); }
        }

        public InstaladorTerminar()
        {
            Panel loCuerpo = new Panel { Dock = DockStyle.Fill, Padding = new Padding(10, 40, 10, 5) };
            lblResultado = new Label { Dock = DockStyle.Top, Height = 60, Font = new Font("Arial", 9.5F), Text = Resultado() };
            chAbrir = new CheckBox { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 9.5F), Text = "Abrir " + Clases.Params._NombreProducto + " al finalizar", Checked = true };
            lnkAyuda = new LinkLabel { Dock = DockStyle.Top, Height = 30, Font = new Font("Arial", 9.5F), Text = "¿Dudas? Consulta la ayuda" };
            lnkAyuda.LinkClicked += (s, e) => Clases.Functions.OpenUrl(_Url);
            loCuerpo.Controls.Add(lnkAyuda);
            loCuerpo.Controls.Add(chAbrir);
            loCuerpo.Controls.Add(lblResultado);
            Controls.Add(loCuerpo);
            loCuerpo.BringToFront();
        }

        protected virtual string Resultado()
        {
            if (_oInstalar != null && _oInstalar._ExisteError) return "El proceso ha finalizado con incidencias: " + _oInstalar._MsgError;
            return "El proceso ha finalizado.";
        }

        /// <summary>Abre el programa desde esta página (el asistente lo hace por _Click_OpenApplication).</summary>
        protected void AbrirAplicacion(bool llClose) => _Click_OpenApplication?.Invoke(llClose);
    }
}
