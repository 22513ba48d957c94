// Written from its callers: NewsRemember (new UserControlNewsPopUP(pending news, contextual help
// by screen), added to the main window, found and removed again by its type name), frmNewsPopUp
// (hosts it docked) and frmPrincipal (finds it by name): no file of the first commit held this
// control. It shows the pending news one at a time, with the previous and next items, a link to
// the item's web page and a close button.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CallaBex.Onboarding.Clases;
using CallaBex.Onboarding.Interfaces;
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.objetos;

namespace brinoria.ewbase.UserControls
{
    public class UserControlNewsPopUP : UserControl
    {
        private readonly List<NewsRemember._NewPopUp> _lisNews;
        private readonly Dictionary<string, AyudaContextual> _dicAyuda;
        private int _nActual;

        private ewlabel ewlabelTitulo;
        private ewlabel ewlabelDescripcion;
        private ewlabel ewlabelPosicion;
        private LinkLabel linkVerMas;
        private ewbutton btAnterior;
        private ewbutton btSiguiente;
        private ewbutton btCerrar;

        public UserControlNewsPopUP()
            : this(new List<NewsRemember._NewPopUp>(), new Dictionary<string, AyudaContextual>())
        {
        }

        public UserControlNewsPopUP(List<NewsRemember._NewPopUp> tlisNews, Dictionary<string, AyudaContextual> tdicAyuda)
        {
            _lisNews = tlisNews ?? new List<NewsRemember._NewPopUp>();
            _dicAyuda = tdicAyuda ?? new Dictionary<string, AyudaContextual>();
            InitializeComponent();

            // The main window finds it by this name.
            Name = nameof(UserControlNewsPopUP);

            // Starts on the item marked as current, else the first one.
            _nActual = Math.Max(0, _lisNews.FindIndex(n => n._Actual));
            Mostrar();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            // Placed on the main window it sits in the bottom right corner.
            if (Parent is Form && Dock == DockStyle.None)
            {
                Location = new Point(Math.Max(0, Parent.ClientSize.Width - Width - 10), Math.Max(0, Parent.ClientSize.Height - Height - 10));
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                BringToFront();
            }
        }

        private void Mostrar()
        {
            bool llHay = _lisNews.Count > 0;
            NewsRemember._NewPopUp loNew = llHay ? _lisNews[_nActual] : null;

            _lisNews.ForEach(n => n._Actual = (n == loNew));
            ewlabelTitulo.Text = loNew?._Noticia?._Titulo ?? string.Empty;
            ewlabelDescripcion.Text = loNew?._Noticia?._Descripcion ?? string.Empty;
            ewlabelPosicion.Text = llHay ? (_nActual + 1) + " de " + _lisNews.Count : string.Empty;
            linkVerMas.Visible = loNew?._Noticia != null && loNew._Noticia._EsUrlHttp();
            btAnterior.Enabled = llHay && _nActual > 0;
            btSiguiente.Enabled = llHay && _nActual < _lisNews.Count - 1;
        }

        private void btAnterior_Click(object sender, EventArgs e)
        {
            if (_nActual > 0) _nActual--;
            Mostrar();
        }

        private void btSiguiente_Click(object sender, EventArgs e)
        {
            if (_nActual < _lisNews.Count - 1) _nActual++;
            Mostrar();
        }

        private void linkVerMas_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string lcUrl = _lisNews.Count > 0 ? _lisNews[_nActual]._Noticia?._Url : null;
            // The controller opens it and records the opening.
            if (!string.IsNullOrWhiteSpace(lcUrl))
                FUNCTIONS._OnBoardingController()._OnClickNoticiasURL(_lisNews[_nActual]._Noticia);
        }

        private void btCerrar_Click(object sender, EventArgs e)
        {
            // Closing postpones the item: the controller offers when to be reminded of it.
            if (_lisNews.Count > 0)
                FUNCTIONS._OnBoardingController()._OnClickRememberLater(new NoticiaParam(_lisNews[_nActual]._Noticia, eRememberPantalla.Popup));
            // Inside frmNewsPopUp the window closes; on the main window the control goes away.
            if (FindForm() is brinoria.ewbase.Forms.frmNewsPopUp loForm)
            {
                loForm.Close();
                return;
            }
            Parent?.Controls.Remove(this);
            Dispose();
        }

        private void InitializeComponent()
        {
            this.ewlabelTitulo = new brinoria.objetos.ewlabel();
            this.ewlabelDescripcion = new brinoria.objetos.ewlabel();
            this.ewlabelPosicion = new brinoria.objetos.ewlabel();
            this.linkVerMas = new System.Windows.Forms.LinkLabel();
            this.btAnterior = new brinoria.objetos.ewbutton();
            this.btSiguiente = new brinoria.objetos.ewbutton();
            this.btCerrar = new brinoria.objetos.ewbutton();
            this.SuspendLayout();
            // 
            // ewlabelTitulo
            // 
            this.ewlabelTitulo.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.ewlabelTitulo.Location = new System.Drawing.Point(10, 10);
            this.ewlabelTitulo.Name = "ewlabelTitulo";
            this.ewlabelTitulo.Size = new System.Drawing.Size(300, 40);
            // 
            // ewlabelDescripcion
            // 
            this.ewlabelDescripcion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelDescripcion.Location = new System.Drawing.Point(10, 52);
            this.ewlabelDescripcion.Name = "ewlabelDescripcion";
            this.ewlabelDescripcion.Size = new System.Drawing.Size(300, 90);
            // 
            // linkVerMas
            // 
            this.linkVerMas.AutoSize = true;
            this.linkVerMas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.linkVerMas.Location = new System.Drawing.Point(10, 146);
            this.linkVerMas.Name = "linkVerMas";
            this.linkVerMas.Text = "Ver más";
            this.linkVerMas.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkVerMas_LinkClicked);
            // 
            // ewlabelPosicion
            // 
            this.ewlabelPosicion.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.ewlabelPosicion.Location = new System.Drawing.Point(90, 176);
            this.ewlabelPosicion.Name = "ewlabelPosicion";
            this.ewlabelPosicion.Size = new System.Drawing.Size(70, 24);
            this.ewlabelPosicion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btAnterior
            // 
            this.btAnterior.Location = new System.Drawing.Point(10, 174);
            this.btAnterior.Name = "btAnterior";
            this.btAnterior.Size = new System.Drawing.Size(75, 28);
            this.btAnterior.Text = "<";
            this.btAnterior.Click += new System.EventHandler(this.btAnterior_Click);
            // 
            // btSiguiente
            // 
            this.btSiguiente.Location = new System.Drawing.Point(165, 174);
            this.btSiguiente.Name = "btSiguiente";
            this.btSiguiente.Size = new System.Drawing.Size(75, 28);
            this.btSiguiente.Text = ">";
            this.btSiguiente.Click += new System.EventHandler(this.btSiguiente_Click);
            // 
            // btCerrar
            // 
            this.btCerrar.Location = new System.Drawing.Point(245, 174);
            this.btCerrar.Name = "btCerrar";
            this.btCerrar.Size = new System.Drawing.Size(65, 28);
            this.btCerrar.Text = "Cerrar";
            this.btCerrar.Click += new System.EventHandler(this.btCerrar_Click);
            // 
            // UserControlNewsPopUP
            // 
            this.BackColor = System.Drawing.Color.White;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.ewlabelTitulo);
            this.Controls.Add(this.ewlabelDescripcion);
            this.Controls.Add(this.linkVerMas);
            this.Controls.Add(this.ewlabelPosicion);
            this.Controls.Add(this.btAnterior);
            this.Controls.Add(this.btSiguiente);
            this.Controls.Add(this.btCerrar);
            this.Size = new System.Drawing.Size(320, 212);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
