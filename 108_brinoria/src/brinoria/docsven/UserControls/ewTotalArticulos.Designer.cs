using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using brinoria.ewbase;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.docsven.UserControls
{
    public class ewTotalArticulos:objetos.ewlabel, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {
        private _TiposDeCalculos _eTipoCalculo;
        private dynamic _oDocumento;
        private System.ComponentModel.IContainer components;

        public enum _TiposDeCalculos
        {
            _TotalLineas     = 0,
            _DistintosArticulos = 1,
            _TotalUnidades = 2
        }

        #region    Constructors paticulars
        public ewTotalArticulos()
        {
            this.InitializeComponent();
        }
        #endregion
        #region Propietats Publiques
        public _TiposDeCalculos _TipoCalculo
        {
            get { return this._eTipoCalculo; }
            set
            {
                this._eTipoCalculo = value;
                this._Refresh();
            }
        }
        #endregion

        #region Interface IObjetoDocumento
        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set
            {
                this._oDocumento = value;
                if (this._oDocumento == null)
                    return;
            }

        }
        #endregion

        #region Interface IObjetoRefresh
        public void _Refresh()
        {
            if (this._oDocumento == null)
                return;
            switch (this._eTipoCalculo)
            {
                default:
                    break;
                case _TiposDeCalculos._TotalLineas:
                    this.Text = this._oDocumento._Lineas.Count.ToString();
                    break;
                case _TiposDeCalculos._DistintosArticulos:
                    int iArticulos = this._CalcularDistincCodis();
                    this.Text = iArticulos.ToString();
                    break;
                case _TiposDeCalculos._TotalUnidades:
                    decimal dUnitats = this._CalcularTotalUnitats();
                    ewMascara oMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades);
                    this.Text = dUnitats.ToString(oMascara._Mascara_Net);
                    break;
            }
        }


        private int _CalcularDistincCodis()
        {
            List<string> lstArticulos = new List<string>();
            int iItem = 0;
            while (iItem < this._oDocumento._Lineas.Count)
            {
                string sArticulo = this._oDocumento._Lineas[iItem]._Articulo;
                if (!string.IsNullOrWhiteSpace(sArticulo) && !lstArticulos.Contains((sArticulo)))
                    lstArticulos.Add(sArticulo);
                iItem++;
            }
            return lstArticulos.Count();
        }

        private decimal _CalcularTotalUnitats()
        {
            decimal dTotal = default(decimal);
            int iItem = 0;
            while (iItem < this._oDocumento._Lineas.Count)
            {
                decimal dUnidades = this._oDocumento._Lineas[iItem]._Unidades;
                dTotal = dTotal + dUnidades;
                iItem++;
            }
            return dTotal;

        }

        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region Codi generat pel Disseny de Windows Forms
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ewTotalArticulos
            this.Name = "ewTotalArticulos";
            this.ResumeLayout(false);
        }
        #endregion

    }
}
