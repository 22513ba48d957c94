// Written from its callers (frmArticulo's "tabAvanzadas" page and the pages that subscribe to
// it): the article's advanced data, reimbursable expenses, units per box and weight. Each change
// is told to the pages that depend on it.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.articulo.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox;

namespace brinoria.articulo.UserControls
{
    public class ArticulosPaginaGeneralAvanzadas : PaginaManteBase, ITabMante,
        IObservable<CambioSuplido>, IObservable<CambioArtUniCaja>, IObservable<CambioArtPeso>, IObserver<CambioArtSeries>
    {
        private readonly List<IObserver<CambioSuplido>> _lisObservadoresCambioSuplido = new List<IObserver<CambioSuplido>>();
        private readonly List<IObserver<CambioArtUniCaja>> _lisObservadoresCambioArtUniCaja = new List<IObserver<CambioArtUniCaja>>();
        private readonly List<IObserver<CambioArtPeso>> _lisObservadoresCambioArtPeso = new List<IObserver<CambioArtPeso>>();
        private bool _bIsBinding;

        public Articulo _oArticulo { get { return (Articulo)_ewMante; } }

        public ArticulosPaginaGeneralAvanzadas()
        {
            InitializeComponent();
        }

        public ArticulosPaginaGeneralAvanzadas(ewMante toArticulo, FormBase loForm = null)
        {
            InitializeComponent();
            if (!this.DesignMode)
            {
                this._ewMante = toArticulo;
                this._oForm = loForm;
                eventosControles();
            }
        }

        protected override void eventosControles()
        {
            ewchkSuplidos.CheckedChanged += (s, e) =>
            {
                if (_bIsBinding) return;
                _oArticulo._Suplidos = ewchkSuplidos.Checked;
                _lisObservadoresCambioSuplido.ForEach(loEle => loEle.OnNext(new CambioSuplido(this, ewchkSuplidos.Checked)));
            };
            ewTxtUnicaja.ValueChanged += (s, e) =>
            {
                if (_bIsBinding) return;
                _lisObservadoresCambioArtUniCaja.ForEach(loEle => loEle.OnNext(new CambioArtUniCaja(this, ewTxtUnicaja.Value)));
            };
            ewTxtPeso.ValueChanged += (s, e) =>
            {
                if (_bIsBinding) return;
                _oArticulo._Peso = ewTxtPeso.Value;
                _lisObservadoresCambioArtPeso.ForEach(loEle => loEle.OnNext(new CambioArtPeso(this, ewTxtPeso.Value)));
            };
        }

        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            ewchkSuplidos.Enabled = !llReadOnlyPaginas;
            ewTxtUnicaja.ReadOnly = llReadOnlyPaginas;
            ewTxtPeso.ReadOnly = llReadOnlyPaginas;
        }

        public override void _Binding()
        {
            // Existing bindings are only reread; adding them again would throw.
            _bIsBinding = true;
            try
            {
                if (ewchkSuplidos.DataBindings["Checked"] != null)
                    ewchkSuplidos.DataBindings[0].ReadValue();
                else
                    ewchkSuplidos.DataBindings.Add("Checked", _ewMante, "_Suplidos", true);

                if (ewTxtUnicaja.DataBindings["Value"] != null)
                    ewTxtUnicaja.DataBindings[0].ReadValue();
                else
                    ewTxtUnicaja.DataBindings.Add("Value", _ewMante, "_Unicaja", true);

                if (ewTxtPeso.DataBindings["Value"] != null)
                    ewTxtPeso.DataBindings[0].ReadValue();
                else
                    ewTxtPeso.DataBindings.Add("Value", _ewMante, "_Peso", true);
            }
            finally
            {
                _bIsBinding = false;
            }
        }

        #region IObservable
        public IDisposable Subscribe(IObserver<CambioSuplido> toObservador)
        {
            if (!_lisObservadoresCambioSuplido.Contains(toObservador))
                _lisObservadoresCambioSuplido.Add(toObservador);
            return _lisObservadoresCambioSuplido as IDisposable;
        }

        public IDisposable Subscribe(IObserver<CambioArtUniCaja> toObservador)
        {
            if (!_lisObservadoresCambioArtUniCaja.Contains(toObservador))
                _lisObservadoresCambioArtUniCaja.Add(toObservador);
            return _lisObservadoresCambioArtUniCaja as IDisposable;
        }

        public IDisposable Subscribe(IObserver<CambioArtPeso> toObservador)
        {
            if (!_lisObservadoresCambioArtPeso.Contains(toObservador))
                _lisObservadoresCambioArtPeso.Add(toObservador);
            return _lisObservadoresCambioArtPeso as IDisposable;
        }
        #endregion

        #region IObserver<CambioArtSeries>
        /// <summary>
        /// Nothing on this page depends on the serial numbers option.
        /// </summary>
        public void OnNext(CambioArtSeries toCambioArtSeries)
        {
        }

        public void OnError(Exception error)
        {
        }

        public void OnCompleted()
        {
        }
        #endregion

        private void InitializeComponent()
        {
            this.ewchkSuplidos = new brinoria.objetos.ewcheckbox();
            this.ewlabelUnicaja = new brinoria.objetos.ewlabel();
            this.ewTxtUnicaja = new brinoria.txtbox.ewTxtUnidades();
            this.ewlabelPeso = new brinoria.objetos.ewlabel();
            this.ewTxtPeso = new brinoria.txtbox.ewTxtPeso();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUnicaja)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPeso)).BeginInit();
            this.SuspendLayout();
            // 
            // ewchkSuplidos
            // 
            this.ewchkSuplidos.AutoSize = true;
            this.ewchkSuplidos.Location = new System.Drawing.Point(16, 16);
            this.ewchkSuplidos.Name = "ewchkSuplidos";
            this.ewchkSuplidos.TabIndex = 0;
            this.ewchkSuplidos.Text = "Suplidos";
            this.ewchkSuplidos.UseVisualStyleBackColor = true;
            // 
            // ewlabelUnicaja
            // 
            this.ewlabelUnicaja.AutoSize = true;
            this.ewlabelUnicaja.Location = new System.Drawing.Point(16, 52);
            this.ewlabelUnicaja.Name = "ewlabelUnicaja";
            this.ewlabelUnicaja.Text = "Unidades por caja";
            // 
            // ewTxtUnicaja
            // 
            this.ewTxtUnicaja.Location = new System.Drawing.Point(150, 49);
            this.ewTxtUnicaja.Name = "ewTxtUnicaja";
            this.ewTxtUnicaja.Size = new System.Drawing.Size(100, 24);
            this.ewTxtUnicaja.TabIndex = 1;
            // 
            // ewlabelPeso
            // 
            this.ewlabelPeso.AutoSize = true;
            this.ewlabelPeso.Location = new System.Drawing.Point(16, 84);
            this.ewlabelPeso.Name = "ewlabelPeso";
            this.ewlabelPeso.Text = "Peso";
            // 
            // ewTxtPeso
            // 
            this.ewTxtPeso.Location = new System.Drawing.Point(150, 81);
            this.ewTxtPeso.Name = "ewTxtPeso";
            this.ewTxtPeso.Size = new System.Drawing.Size(100, 24);
            this.ewTxtPeso.TabIndex = 2;
            // 
            // ArticulosPaginaGeneralAvanzadas
            // 
            this.Controls.Add(this.ewchkSuplidos);
            this.Controls.Add(this.ewlabelUnicaja);
            this.Controls.Add(this.ewTxtUnicaja);
            this.Controls.Add(this.ewlabelPeso);
            this.Controls.Add(this.ewTxtPeso);
            this.Name = "ArticulosPaginaGeneralAvanzadas";
            this.Size = new System.Drawing.Size(600, 300);
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtUnicaja)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewTxtPeso)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private brinoria.objetos.ewcheckbox ewchkSuplidos;
        private brinoria.objetos.ewlabel ewlabelUnicaja;
        private brinoria.txtbox.ewTxtUnidades ewTxtUnicaja;
        private brinoria.objetos.ewlabel ewlabelPeso;
        private brinoria.txtbox.ewTxtPeso ewTxtPeso;
    }
}
