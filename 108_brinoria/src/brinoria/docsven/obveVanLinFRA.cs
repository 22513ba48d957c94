/*
 * Represents an invoice sales line built on the TPV line class. It keeps a delivery note number
 * and letter in fixed-width form, an optional date that falls back to the document header date,
 * and read-only "real" number, letter and line values. Constructors either attach the line to a
 * parent document and share its form, or build it from an article through the inherited
 * initializer and then copy the header's salesperson. Changing the line position notifies the
 * parent document, and the origin action opens the linked delivery note.
 */
using System;
using System.Windows.Forms;
using brinoria.ewbase;

namespace brinoria.docsven
{

    public partial class obveVanLinFRA : brinoria.docventatpv.obveVanLinTPV
    {

        public obveVanLinFRA()
        {
        }

        public obveVanLinFRA(dynamic toParent)
        {
            // The parent is dynamic, so _oForm is resolved on it at run time.
            _oDocVentaRef = toParent;
            _oForm = toParent._oForm;
        }

        public obveVanLinFRA(dynamic toDocVenta, brinoria.articulo.Articulo toArticulo, decimal tnUnidades = 1, decimal tnPrecio = 0, int tnInsertLinea = -1, int tnTipoDoc = 0)
        {
            // Runs first, because the next line reads the salesperson from _oDocVentaRef's header.
            Inicializar_Constructor_obveVan_Lin(toDocVenta, toArticulo, tnUnidades, tnPrecio, tnInsertLinea, tnTipoDoc);
            _Vendedor = _oDocVentaRef._Cabecera._Vendedor;
            _oForm = toDocVenta._oForm;
        }

        #region Campos protegidos

        protected internal string _lcNumero = string.Empty;
        protected internal string _lcLetra = string.Empty;
        protected internal DateTime? _dFecha;

        #endregion
        #region Campos Propiedades

        protected internal string _cNumeroReal = string.Empty;
        protected internal string _cLetraReal = string.Empty;
        protected internal int _nLineaReal;
        protected internal int _nTipoLinea;
        private bool _lLineaVirtual;

        #endregion
        #region Propiedades

        public override string _Numero
        {
            get
            {
                if (_lcNumero != null)
                {
                    // Re-normalises on every read, so a value such as "123" is returned
                    // right-aligned as seven spaces followed by "123".
                    _lcNumero = _lcNumero.Trim().PadLeft(10);
                }

                return _lcNumero;
            }

            set
            {
                // Keeps the stored number at ten characters, so values compare the same however
                // they were spaced.
                _lcNumero = value.Trim().PadLeft(10);
            }
        }

        public override string _Letra
        {
            get
            {
                // Letters are left-aligned to two characters, for example "A" becomes "A ".
                return _lcLetra.Trim().PadRight(2);
            }

            set
            {
                _lcLetra = value.Trim().PadRight(2);
            }
        }

        /// <inheritdoc/>
        public DateTime _Fecha
        {
            get
            {
                // A line with no date of its own reports the document header date.
                if (!_dFecha.HasValue)
                {
                    return _oDocVentaRef._Cabecera._Fecha;
                }
                else
                {
                    return Convert.ToDateTime(_dFecha);
                }
            }
        }

        /// <summary>
        /// Indica si la línea usa series.
        /// </summary>
        public override bool _UsaSeries
        {
            get
            {
                return _lUsaSeries;
            }

            set
            {
                ewCampo lcCampo = new ewCampo { _OldVal = _lUsaSeries, _NewVal = value };

                _lUsaSeries = value;
            }
        }

        /// <inheritdoc/>
        public bool _LineaVirtual
        {
            get
            {
                return _lLineaVirtual;
            }

            internal set
            {
                _lLineaVirtual = value;
            }
        }

        /// <inheritdoc/>
        public override string _NumeroReal
        {
            get
            {
                return _cNumeroReal;
            }
        }

        /// <inheritdoc/>
        public override string _LetraReal
        {
            get
            {
                return _cLetraReal;
            }
        }

        /// <inheritdoc/>
        public override int _LineaReal
        {
            get
            {
                return _nLineaReal;
            }
        }

        /// <summary>
        /// Posición que ocupa la línea en el documento.
        /// </summary>
        public override int _Linea
        {
            get
            {
                return _nLinea;
            }

            set
            {
                ewCampo lcCampo = new ewCampo(_nLinea, value);
                _nLinea = value;
                // Fires the parent event only when the new position differs, so assigning the same
                // value raises nothing.
                if (lcCampo._Changed())
                {
                    _oDocVentaRef._Dispara_Event_Lin(CampsDocVentaLin.Linea, this, lcCampo);
                }
            }
        }

        #endregion

        #region Métodos

        /// <inheritdoc/>
        public override void _Show_Documento_Linea_Origen()
        {
            // Without a form, nothing is shown and no message appears.
            if (_oDocVentaRef._oForm == null)
            {
                return;
            }

            // An unset number reads back as ten spaces, which is whitespace, so a line with no
            // delivery note stops here with an informational message.
            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _oDocVentaRef._MessageBox("No hay albarán asociado a esta línea.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Opens the sales delivery note identified by company, number and letter.
            _Presentar_Documento(eTipoDocumento.AlbaranVenta, _Empresa, _Numero, _Letra, "");

            return;
        }

        #endregion

    }

}
