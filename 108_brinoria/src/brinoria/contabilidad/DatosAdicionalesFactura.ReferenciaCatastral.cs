/*
 * Finds the cadastral reference for the invoice's additional data, first from a supplied client or
 * supplier and otherwise from the entry's account. It also decides whether reference assignment
 * still applies and tidies the stored reference data. The methods share instance state:
 * _lAsignarReferencia, which ValidarAsignarReferenciaCatastral can only clear, is read by
 * ComprobarDatosAdicionalesReferenciaCatastral.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization.Formatters.Binary;
using brinoria.interficies;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.docscompra;
using brinoria.cliente;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura : IDatosAdicionalesFactura
    {
        #region ReferenciaCatastral
        /// <summary>
        /// Returns the cadastral code and puts the formatted reference in tcReferencia; both stay
        /// empty when no code is found.
        /// </summary>
        private string ObtenerReferenciaCatastral(ref string tcReferencia, dynamic toCliPro = null)
        {
            string lcReferCatastral = "";
            tcReferencia = "";

            if (toCliPro != null)
            {
                if (toCliPro is Proveedor || toCliPro is Cliente)
                {
                    lcReferCatastral = toCliPro._ReferCatastral;
                    // A client with a billing client takes that billing client's code instead,
                    // even if the billing client's code is blank.
                    if (toCliPro is Cliente && !String.IsNullOrWhiteSpace(toCliPro._ClienteFactura))
                    {
                        using (Cliente loCliFra = new Cliente(toCliPro._ClienteFactura))
                        {
                            lcReferCatastral = loCliFra._ReferCatastral;
                        }
                    }
                }
            }

            // The account is consulted only when the supplied entity gave no code, including when
            // its billing client had none.
            if (String.IsNullOrWhiteSpace(lcReferCatastral) && !String.IsNullOrWhiteSpace(this._Cuenta))
            {
                if (FUNCTIONS._Es_Cliente(this._Cuenta))
                {
                    using (Cliente loCli = new Cliente(this._Cuenta))
                    {
                        lcReferCatastral = loCli._ReferCatastral;
                        if (!String.IsNullOrWhiteSpace(loCli._ClienteFactura))
                        {
                            using (Cliente loCliFra = new Cliente(loCli._ClienteFactura))
                            {
                                lcReferCatastral = loCliFra._ReferCatastral;
                            }
                        }
                    }
                }
                else if (FUNCTIONS._Es_Proveedor(this._Cuenta))
                {
                    using (Proveedor loPro = new Proveedor(this._Cuenta))
                    {
                        lcReferCatastral = loPro._ReferCatastral;
                    }
                }
            }

            if (!String.IsNullOrWhiteSpace(lcReferCatastral))
            {
                // The reference text is read back from AsientosDatosReferenciaCatastral after
                // setting _Codigo, so its format comes from that class.
                IAsientosDatosReferenciaCatastral loReferencia = new AsientosDatosReferenciaCatastral();
                loReferencia._Codigo = lcReferCatastral;
                tcReferencia = loReferencia._Referencia;
            }

            return lcReferCatastral;
        }
        #endregion

        #region ValidarAsignarReferenciaCatastral
        /// <summary>
        /// Can only set _lAsignarReferencia to false, never to true; a null invoice leaves it
        /// unchanged.
        /// </summary>
        private void ValidarAsignarReferenciaCatastral(dynamic toFactura)
        {
            if (toFactura != null)
            {
                if (!toFactura._ValidacionTipoOperacionFactura(false))
                {
                    _lAsignarReferencia = false;
                }
            }
        }
        #endregion

        #region ComprobarDatosAdicionalesReferenciaCatastral
        private void ComprobarDatosAdicionalesReferenciaCatastral()
        {
            if (!this._lAsignarReferencia)
            {
                // An explicit false for automatic assignment keeps existing reference data, while
                // null or true discards it and resets _Operacion to 0.
                if (_AsignacionAutomatica == null || _AsignacionAutomatica == true)
                {
                    this._DatosReferenciasCatastrales = null;
                    this._DatosGenerales._Operacion = 0;
                }
            }

            // A single reference with a zero taxable base has its amounts recomputed from its
            // _Importe through ImporteReferencias.
            if (this._DatosReferenciasCatastrales != null &&
                this._DatosReferenciasCatastrales._Referencias != null &&
                this._DatosReferenciasCatastrales._Referencias.Count > 0 &&
                this._DatosReferenciasCatastrales._Referencias.Count == 1 &&
                this._DatosReferenciasCatastrales._Referencias[0]._BImpo == 0)
            {
                IAsientosDatosReferenciaCatastral loReferencia = this._DatosReferenciasCatastrales._Referencias[0];
                this.ImporteReferencias(ref loReferencia, this._DatosReferenciasCatastrales._Referencias[0]._Importe);
            }
        }
        #endregion
    }
}
