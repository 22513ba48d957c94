using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.docsven.UserControls;
using brinoria.global;
using brinoria.txtbox.UserControls;

namespace brinoria.objetos
{
    public class txtTipoFactura : ewtxtcodlabel, IObjetoDocumento, IObjetoRefresh
    {
        private bool _lSeriesFactura;
        private dynamic _oDocumento;
        private txtFacturaDoc _otxtFacturaDoc;
        public txtFacturaDoc _txtNumero
        {
            get { return _otxtFacturaDoc; }
            set
            {
                _otxtFacturaDoc = value;
                if (_otxtFacturaDoc != null && _lSeriesFactura)
                {
                    _otxtFacturaDoc._Factura_Changed += _otxtFacturaDoc__Factura_Changed;
                }
            }
        }
        public dynamic _Documento { get => _oDocumento; set => _oDocumento = value; }

        private Dictionary<string, bool> _dictSeries = new Dictionary<string, bool>();
        private string _cNumeroAnterior = string.Empty;

        public txtTipoFactura()
        {
            Preparar_DataTable();

            _Mostrar_Mante = false;

            _Tipo_Visual = _Tipos_Visuales.Combo;

            if (!DesignMode)
            {
                _Ancho_Despleg_Combo = 100;

                _lSeriesFactura = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser")) &&
                                  Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
                Width = 100;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            TooltipsCombobox();
        }

        public override void _Refresh()
        {
            base._Refresh();

            if (_oDocumento == null) return;
            
            RefreshTipoDocumento();
        }

        public void _Suscripcion_Eventos()
        {
            _Codigo_Cambiado += txtTipoFactura__Codigo_Cambiado;
            _Codigo_Cambiado_Before += txtTipoFactura__Codigo_Cambiado_Before;
        }

        public void _Cancelar_Suscripcion_Eventos()
        {
            _Codigo_Cambiado -= txtTipoFactura__Codigo_Cambiado;
            _Codigo_Cambiado_Before -= txtTipoFactura__Codigo_Cambiado_Before;
        }

        private void _otxtFacturaDoc__Factura_Changed(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(_otxtFacturaDoc._Numero)) //En caso de modificar la factura existente
            {
                RefreshTipoDocumento();
                return;
            }

            string lcSerie = _otxtFacturaDoc._Letra;
            if (!string.IsNullOrWhiteSpace(lcSerie)) // En el caso de nueva factura
            {
                string lcCodigo = EsSerieRectificativa(lcSerie) ? "1" : "0";
                AsignarTipoFactura(lcCodigo);
            }
        }

        /// <summary>
        /// Asigna el tipo de factura si es necesario y gestiona los eventos de RefreshFacturaRectificativa y _Suscripcion_Eventos.
        /// </summary>
        /// <param name="tcCodigo"></param>
        private void AsignarTipoFactura(string tcCodigo)
        {
            _Cancelar_Suscripcion_Eventos();
            if (tcCodigo != _Codigo)
            {
                RefreshFacturaRectificativa(tcCodigo == "1");
                _Codigo = tcCodigo;
                TooltipsCombobox();
            }
            _Suscripcion_Eventos();
        }

        private void RefreshFacturaRectificativa(bool tlRectificativa)
        {
            if (_lSeriesFactura)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _oDocumento._FacturaRectificativa = tlRectificativa;
            }
            else
            {
                _oDocumento._FacturaRectificativa = false;
            }
        }

        private void TooltipsCombobox()
        {
            // Tooltip Combobox
            foreach (ewcombobox cb in this.Controls.OfType<ewcombobox>())
            {
                toolTipTxtCodLabel.SetToolTip(cb, (_Codigo == "1") ? "Rectificativa" : "Normal");
            }
        }

        private void RefreshTipoDocumento()
        {
            string lcFactura = _oDocumento._Cabecera._Factura;

            bool llNumeroCambiado = _cNumeroAnterior != lcFactura;
            if (_ReadOnly)
            {
                _ReadOnly = false;
            }
            if (string.IsNullOrWhiteSpace(lcFactura))
            {
                if (llNumeroCambiado || _Codigo == "1")
                {
                    AsignarTipoFactura("0");
                }
            }
            else if (llNumeroCambiado)
            {
                string lcCodigo = EsFacturaRectificativa(lcFactura) ? "1" : "0";
                AsignarTipoFactura(lcCodigo);
            }
        }

        private void Preparar_DataTable()
        {
            DataTable lDataT = new DataTable();
            lDataT.Columns.Add  ("codigo", typeof(int  ));
            lDataT.Columns.Add  ("nombre", typeof(string));
            lDataT.Rows.Add(     0       , "Normal"       );
            lDataT.Rows.Add(     1       , "Rectificativa");

            _Clave       = "codigo";
            _Concepto    = "nombre";
            _DataTable   =  lDataT;
        }

        private void txtTipoFactura__Codigo_Cambiado_Before(ref bool tlOk)
        {
            if (_oDocumento == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                _Documento._MessageBox("No se puede cambiar el tipo si se ha entrado un número de factura.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);

                tlOk = false;
            }
        }

        private void SeleccionarSerieFactura(bool tlRectificativa = false)
        {
            var kvpSerie = _dictSeries.Where(kvp => kvp.Value == tlRectificativa).FirstOrDefault();
            if (!string.IsNullOrWhiteSpace(kvpSerie.Key))
            {
                string lcSerie = SerieDefecto(tlRectificativa);
                bool lSerieRectificativa = EsSerieRectificativa(lcSerie);
                if (lSerieRectificativa == tlRectificativa) // Solo si la serie por defecto coincide con el tipo de factura ponemos el valor por defecto.
                {
                    _otxtFacturaDoc._Letra = lcSerie;
                    return;
                }
                _otxtFacturaDoc._Letra = kvpSerie.Key;
            }
        }

        private string SerieDefecto(bool tlRectificativa = false)
        {
            string lcSerie = string.Empty;
            if (tlRectificativa)
            {
                lcSerie = Convert.ToString(EW_GLOBAL._GetVariable("wc_letrarecttpv"));
                if (string.IsNullOrWhiteSpace(lcSerie)) //fallback
                {
                    lcSerie = EW_GLOBAL._Empresa._LetraRect;
                }
            }
            if (string.IsNullOrWhiteSpace(lcSerie))
            {
                lcSerie = Convert.ToString(EW_GLOBAL._GetVariable("wc_letratpv"));
            }
            if (string.IsNullOrEmpty(lcSerie))
            {
                lcSerie = Convert.ToString(EW_GLOBAL._GetVariable("wc_letra"));
            }
            return lcSerie;
        }

        private bool EsFacturaRectificativa(string tcFactura)
        {
            bool llResultado = false;

            string lcUsuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            llResultado = tcFactura.Trim().Length < 10 && tcFactura.Trim().Substring(0, 1) == "R" ? true : false;
            if (!llResultado && Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")) &&
                     Convert.ToBoolean(EW_GLOBAL._GetVariable("Wl_SerFact")) &&
                     tcFactura.Trim().Length > 8)
            {
                string lcLetra = tcFactura.Trim().Substring(0, 2);
                llResultado = EsSerieRectificativa(lcLetra);
            }

            return llResultado;
        }

        private bool EsSerieRectificativa(string tcLetra)
        {
            bool llResultado = false;
            if (_dictSeries.Count == 0)
            {
                _dictSeries = CONTABILIDAD._SeriesRectificativas();
            }
            if (_dictSeries.ContainsKey(tcLetra))
            {
                llResultado = _dictSeries[tcLetra];
            }
            return llResultado;
        }

        private void txtTipoFactura__Codigo_Cambiado()
        {
            if (_oDocumento == null)
            {
                return;
            }

            if (string.IsNullOrWhiteSpace(_oDocumento._Numero))
            {
                if (_otxtFacturaDoc != null)
                {
                    if (_lSeriesFactura)
                    {
                        bool lSerieRectificativa = false;
                        string lcSerie = _otxtFacturaDoc._Letra;
                        lSerieRectificativa = EsSerieRectificativa(lcSerie);

                        //Que sea rectificativa, pero la serie no, cambiamos la serie
                        if (_Codigo == "1")
                        {
                            if (!lSerieRectificativa)
                            {
                                SeleccionarSerieFactura(true);
                            }
                        }
                        else // Que no sea rectificativa pero sí que lo sea la serie, cambiamos la serie
                        {
                            if (lSerieRectificativa)
                            {
                                SeleccionarSerieFactura();
                            }
                        }
                    }
                    else
                    {
                        RefreshFacturaRectificativa(_Codigo == "1");
                    }
                }
                TooltipsCombobox();
            }
        }

    }
}
