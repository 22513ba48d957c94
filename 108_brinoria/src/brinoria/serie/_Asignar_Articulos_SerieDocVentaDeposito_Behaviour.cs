/*
 * Assigns a scanned serial to a deposit sales line. It checks the series subscription, the
 * serial's availability and its warehouse, then creates the deposit and silently sets the line to
 * one unit, or zero on failure. _nUnidades mirrors the units the last call left on the line. The
 * four operation classes each wrap a Serie: _Execute runs one deposit action and _GetQuery returns
 * the query for that same action.
 */
using System.Windows.Forms;

using brinoria.interficies; using brinoria.functions; using brinoria.db;
using brinoria.docsven;
using brinoria.articulo;
using System.Data; using brinoria.docventatpv;  using brinoria.serie.Clases;
using static brinoria.docsven.Docsven;

namespace brinoria.serie
{
    /// <summary>
    /// Implementación de validador de series para la programación de documentos de venta DEPÓSITO.
    /// </summary>
    public class _Asignar_Articulos_SerieDocVentaDeposito_Behaviour : IValidadorSerie
    {
        #region PROPIEDADES

        /// <summary>
        /// variable miembro para la propiedad _Unidades
        /// </summary>
        private decimal _nUnidades;
        /// <summary>
        /// Propiedad _Unidades
        /// </summary>
        public decimal _Unidades
        {
            // Holds 1 after a deposit is created, 0 after a failed check, and is otherwise left as
            // it was.
            get { return _nUnidades; }
            set { _nUnidades = value; }
        }

        #endregion

        #region MÉTODOS

        /// <summary>
        /// Constructor.
        /// </summary>
        public _Asignar_Articulos_SerieDocVentaDeposito_Behaviour()
        {
        }

        /// <summary>
        /// Modulo para el bien/udsSerie.
        /// Asocia un número de serie a una linea de documento de venta en depósito.
        /// </summary>
        /// <param name="toSerie">Instancia de la serie a comprobar.</param>
        /// <param name="toLinea">Linea del documento de venta.</param>
        /// <returns>Verdadero/Falso</returns>
        public bool _Asignar_Articulos_Serie(Serie toSerie, brinoria.interficies.IDocumentLinea toLinea)
        {
            var lcMensajeError = string.Empty;
            // toLinea is cast to obveVanLinDEPOSITO, so any other line type throws here.
            if (!brinoria.docventatpv
                .ExtensionesOperacionesExtendidas
                .__Suscripcion_Valida(
                    (obveVanLinDEPOSITO)toLinea,
                    brinoria.enumerations.eTipoExtension.series,
                    ref lcMensajeError))
            {
                functions.FUNCTIONS._MessageBox(
                    lcMensajeError,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK,
                    true,
                    "");

                // On a failed subscription the line's units are set to zero without raising change
                // events, and the method stops.
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.Zero, true);
                _nUnidades = default(decimal);
                return false;
            }

            // True means the serial is in stock. The else branch below covers both false and null.
            bool? llDisponible = toSerie._Disponible(); ;
            if (llDisponible == true)
            {
                // Compares the ALMACEN field as text with no trimming, so the codes must match
                // exactly. On a mismatch the line's units are left unchanged.
                if (toSerie._Campo("ALMACEN").ToString() != toLinea._Almacen)
                {
                    functions.FUNCTIONS._MessageBox("El almacén donde se encuentra la serie no corresponde al almacén del documento.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    return false;
                }
                // If the deposit cannot be created, nothing is set and the method goes on to
                // recalculate and return true.
                if (toSerie._Crear_Deposito_Venta(toLinea))
                {
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.One, true);
                    ((IDocVentaLin)toLinea)._UsaSeries = true;
                    Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
                    _nUnidades = 1;
                }
            }
            else
            {
                // Asks again to tell an unavailable serial (false) from one with no record (null).
                llDisponible = toSerie._Disponible();
                if (llDisponible == false)
                {
                    // The wording depends on whether toSerie is a Montaje.
                    lcMensajeError = (toSerie is Montaje ? "El montaje" : "La serie") + " no esta disponible, no se permiten operaciones de venta";
                    functions.FUNCTIONS._MessageBox(lcMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    ((IDocVentaLin)toLinea)._UsaSeries = true;
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.Zero, true);
                    _nUnidades = default(decimal);
                    return false;
                }
                else 
                {
                    lcMensajeError = (toSerie is Montaje ? "El montaje" : "La serie") + " no existe, no se permiten operaciones de venta";

                    // The user's answer to this message does not change what follows. Units are
                    // zeroed and, unlike the unavailable case, the method goes on and returns
                    // true.
                    functions.FUNCTIONS._MessageBox(lcMensajeError, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK, true, "");
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", decimal.Zero, true);
                    ((IDocVentaLin)toLinea)._UsaSeries = true;
                    Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
                    _nUnidades = default(decimal);
                }
            }

            //Recalcula las líneas del documento.
            if (toLinea is obveVanLinDEPOSITO)
            {
                ((obveVanLinDEPOSITO)toLinea)._Recalcular_Lineas(true);
            }
            // Reached after a deposit is created, after a failed creation, and after a missing
            // serial.
            return true;
        }

        #endregion
    }

    /// <summary>
    /// Each of these classes is built only through its public Serie constructor, because the
    /// parameterless one is private and would leave _oSerie null.
    /// </summary>
    public class CrearDepositoVentaOp : IOperacion, IQueryOperacion
    {
        #region Miembros

        Serie _oSerie;

        #endregion

        #region Constructores

        CrearDepositoVentaOp()
        {

        }

        public CrearDepositoVentaOp(Serie toSerie)
        {
            this._oSerie = toSerie;
        }

        #endregion

        #region IOperacion Miembros

        public bool _Execute()
        {
            // Creates the deposit sale for the wrapped serial, with no line passed.
            return _oSerie._Crear_Deposito_Venta();
        }

        #endregion

        #region IQueryOperacion Miembros

        public string _GetQuery()
        {
            // The query text for the same creation that _Execute runs.
            return _oSerie.ObtenerQuery_Crear_Deposito_Venta();
        }

        #endregion
    }

    public class AbonoDepositoVentaOp : IOperacion, IQueryOperacion
    {
        #region Miembros

        Serie _oSerie;

        #endregion

        #region Constructores

        AbonoDepositoVentaOp()
        {

        }

        public AbonoDepositoVentaOp(Serie toSerie)
        {
            this._oSerie = toSerie;
        }

        #endregion

        #region IOperacion Miembros

        public bool _Execute()
        {
            // Credits (abonos) the deposit sale for the wrapped serial.
            return _oSerie._Abono_Deposito_Venta();
        }

        #endregion

        #region IQueryOperacion Miembros

        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Abono_Deposito_Venta();
        }

        #endregion
    }

    public class CancelarDepositoVentaOp : IOperacion, IQueryOperacion
    {
        #region Miembros

        Serie _oSerie;

        #endregion

        #region Constructores

        CancelarDepositoVentaOp()
        {

        }

        public CancelarDepositoVentaOp(Serie toSerie)
        {
            this._oSerie = toSerie;
        }

        #endregion

        #region IOperacion Miembros

        public bool _Execute()
        {
            // Cancels the deposit sale for the wrapped serial.
            return _oSerie._Cancelar_Deposito_Venta();
        }

        #endregion

        #region IQueryOperacion Miembros

        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Cancelar_Deposito_Venta();
        }

        #endregion
    }

    public class CancelarAbonoDepositoVentaOp : IOperacion, IQueryOperacion
    {
        #region Miembros

        Serie _oSerie;

        #endregion

        #region Constructores

        CancelarAbonoDepositoVentaOp()
        {

        }

        public CancelarAbonoDepositoVentaOp(Serie toSerie)
        {
            this._oSerie = toSerie;
        }

        #endregion

        #region IOperacion Miembros

        public bool _Execute()
        {
            // Cancels a credit of a deposit sale for the wrapped serial.
            return _oSerie._Cancelar_Abono_Deposito_Venta();
        }

        #endregion

        #region IQueryOperacion Miembros

        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Cancelar_Abono_Deposito_Venta();
        }

        #endregion
    }
}
