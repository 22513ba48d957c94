using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.db;
using brinoria.docsven;
using brinoria.empresa;
using brinoria.interficies;
using brinoria.usuario;
using brinoria.@global;
using brinoria.ewbase.Clases;


namespace brinoria.docscompra
{
    /// <summary>
    /// Albaranes de proveedor
    /// </summary>
    public partial class ewDocCompraCabALBARAN : DocsCompra.ewDocCompraCab, IMarcaFacturable
    {        
        #region [ Propiedades Locales ]

        public override string _Obra
        {
            get { return _cObra; }
            set
            {
                // The previous project code is saved before the base setter runs, so the change
                // check below and the warning's old-project lookup can still see it.
                string cObraAnterior = string.Empty;
                cObraAnterior = _cObra;

                base._Obra = value;

                // Comprobar que no se modifique a vacio
                if (!string.IsNullOrWhiteSpace(_cObra) && cObraAnterior != _cObra)
                {
                    Dictionary<string, object> dicPropiedadesObra = new Dictionary<string, object>();
                    dicPropiedadesObra = DB.SQLREGValor("obra", "codigo", _cObra, "comunes");   // Leer datos de la obra

                    bool isp = Convert.ToInt16(_oProveedor._Campo("comunitari")) <= 1;

                    // Reverse charge applies only when the project record has isp set and the
                    // supplier's comunitari value is 0 or 1; otherwise it is cleared, even if it
                    // was set before.
                    _Isp = Convert.ToBoolean(dicPropiedadesObra["isp"]) && isp;
                    if (_Isp)
                    {
                        // Reverse charge and the cash-accounting flag are kept mutually exclusive
                        // here; when reverse charge is off, _Recc is left unchanged.
                        _Recc = false;
                    }

                    // Si el documento ya tiene líneas con IVA, avisar cuando el cambio de obra implique otro tipo de ISP
                    if (_oDocumentoRef._Hay_Lineas_Con_IVA())
                    {
                        Dictionary<string, object> dicPropiedadesObraAnterior = new Dictionary<string, object>();
                        dicPropiedadesObraAnterior = DB.SQLREGValor("obra", "codigo", cObraAnterior, "comunes");   // Leer datos de la obra
                        // Whether the old project would have applied reverse charge, using the
                        // same supplier rule, so the warning appears only when the outcome
                        // actually changes.
                        bool isponew = (isp && Convert.ToBoolean(dicPropiedadesObraAnterior["isp"]));
                        // Because isp is required, suppliers outside the 0–1 range never get the
                        // warning, even though _Isp was just cleared for them.
                        if (isp && isponew != _Isp)
                        {
                            string cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_IVA"));
                            _oDocumentoRef._MessageBox("El cambio de obra implica un tipo de ISP distinto." + Environment.NewLine + Environment.NewLine + "Para revisar los tipos de " + cIva + " debe acceder a la comprobación de " + cIva + " desde el botón de opciones.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        }
                    }

                    // Refrescar el formulario del documento
                    _oDocumentoRef._Refrescar_Form();
                }
            }
        }


        public override string _FormaPago
        {
            get
            {
                return base._FormaPago;
            }

            set
            {
                // Instalments are rebuilt only on a real change, and before base._FormaPago is
                // updated, so _CambiarGirosDocumento runs while the old payment method is still
                // stored.
                if (base._FormaPago != value)
                {
                    _CambiarGirosDocumento(value);
                }

                base._FormaPago = value;
            }
        }

        public bool _GirosMesesCompletos
        {
            get
            {
                return _lGirosMesesCompletos;
            }

            set
            {
                _lGirosMesesCompletos = value;
            }
        }

        public GastosAdicionales _GastosAdicionales
        {
            get
            {
                // The document reference is attached on first read, so a collection assigned
                // through the setter without one gets it before use.
                if (_oGastosAdicionales._Documento == null)
                {
                    _oGastosAdicionales._Documento = _oDocumentoRef;
                }
                return _oGastosAdicionales;
            }

            set
            {
                _oGastosAdicionales = value;
            }
        }

        #endregion [ Propiedades Locales ]



        public string _DescFac
        {
            get { return _cDescFac; }
            set { _cDescFac = value; }
        }

        /// <summary>
        /// Este código será utilizado en las versiones anteriores a 2015.50 o que estén utilizando el módulo de certificaciones en desarrollo.
        /// Para cada giro se grabará el número de la factura. 
        /// Contacte con el asesor informático para adaptar este módulo de certificaciones a la nueva forma de dar los giros indicando un 
        /// porcentaje o la base imponible sobre la que recaerán cada uno de ellos.
        /// </summary>
        [Obsolete("Propiedad obsoleta a partir de 1 de Octubre 2023, a raiz de las adaptaciones realizadas para poder aplicar % de reparto del importe de la factura entre los diferentes giros, permitiendo aplicar una distribución no proporcional entre los diferentes giros contrariamente a como hacía hasta ahora. Utilice en su lugar la propiedad _GirosPrc", false)]
        public BindingList<int> _Giros
        {
            get
            {
                // Only delivery notes load the list; any other document type gets a new empty list
                // on every read.
                if (_oDocumentoRef._TipoDocumento == eTipoDocumento.AlbaranCompra)
                {
                    // Loading is deferred until the document has a number, and it is retried on
                    // each read while the list is still null or empty.
                    if (!string.IsNullOrWhiteSpace(_oDocumentoRef._Numero) && (_blGiros == null || (_blGiros != null && _blGiros.Count == 0)))
                    {
                        _Load_Giros(null);
                    }

                    return _blGiros;
                }
                return new BindingList<int>();
            }
        }
    }
}
