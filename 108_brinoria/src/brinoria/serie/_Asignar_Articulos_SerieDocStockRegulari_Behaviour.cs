/*
 * Checks a serial against a stock-regularization document line and sets the line's units to +1, -1
 * or 0. It first validates the serial's subscription, then reads the serial's tri-state
 * `_Disponible` result and picks the positive or negative regularization path. For `Montaje`
 * serials it uses `MontajeDocStockRegulari`, otherwise `SerieDocStockRegulari`. Each path writes
 * `_nUnidades` and `_nUnidadesConSerie` on the line and mirrors the units in this object's
 * `_Unidades`.
 */
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.serie
{
    public class _Asignar_Articulos_SerieDocStockRegulari_Behaviour : IValidadorSerie
    {
        /// <summary>
        /// Last units value this object wrote to the line (1, -1 or 0); left unchanged when a
        /// regularization call returns false.
        /// </summary>
        private Decimal _nUnidades;

        public Decimal _Unidades
        {
            get
            {
                return this._nUnidades;
            }
            set
            {
                this._nUnidades = value;
            }
        }

        public _Asignar_Articulos_SerieDocStockRegulari_Behaviour() { }
        /// <summary>
        /// Returns false only when the subscription check fails; otherwise returns true, even if
        /// the regularization call declined and nothing was written.
        /// </summary>
        public bool _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            string _mensajeSeVende = string.Empty;
            
            // The check fills `_mensajeSeVende`, which is then shown to the user before the line's
            // units are reset to 0.
            if (!toSerie._Suscripcion_Valida(ref _mensajeSeVende))
            {
                brinoria.functions.FUNCTIONS._MessageBox(_mensajeSeVende, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M, true);
                this._nUnidades = 0;
                return false;
            };

            // A null result falls through to the else branch, since `GetValueOrDefault` turns null
            // into false.
            bool? nullable = toSerie._Disponible("");

            if (nullable.GetValueOrDefault())
            {
                // `Montaje` is tested first, so a `Montaje` serial never takes the generic
                // `SerieDocStockRegulari` path.
                if (toSerie is Montaje)
                {
                    MontajeDocStockRegulari montajeDocStockRegulari = new MontajeDocStockRegulari(toSerie._Codigo, toLinea);
                    montajeDocStockRegulari._Obtener_Articulo("");
                    if (montajeDocStockRegulari._Regularizacion_Serie(toLinea))
                    {

                        // `_nUnidades` is written as a decimal and `_nUnidadesConSerie` as an int,
                        // with different final flags.
                        Serie._UpdateSilentLinea(toLinea, "_nUnidades", 1.0M, true);
                        Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
                        this._nUnidades = 1.0M;
                    }
                }
                else
                {
                    SerieDocStockRegulari serieDocStockRegulari = new SerieDocStockRegulari(toSerie._Codigo, toLinea);
                    serieDocStockRegulari._Obtener_Articulo("");
                    if (serieDocStockRegulari._Regularizacion_Serie(toLinea))
                    {

                        Serie._UpdateSilentLinea(toLinea, "_nUnidades", 1.0M, true);
                        Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
                        this._nUnidades = 1.0M;
                    }
                }
            }
            else
            {
                nullable = toSerie._Disponible("");
                bool flag = false;
                // True only for a real false; null skips both regularizations and goes to the
                // zeroing branch.
                if (nullable.GetValueOrDefault() == flag & nullable.HasValue)
                {
                    if (toSerie is Montaje)
                    {
                        MontajeDocStockRegulari montajeDocStockRegulari = new MontajeDocStockRegulari(toSerie._Codigo, toLinea);
                        montajeDocStockRegulari._Obtener_Articulo("");
                        if (montajeDocStockRegulari._Regularizacion_Serie(toLinea))
                        {

                            // Negative units are written after the `Montaje` regularization call
                            // returns true.
                            Serie._UpdateSilentLinea(toLinea, "_nUnidades", -1.0M, true);
                            Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", -1, false);
                            this._nUnidades = -1.0M;
                        }
                    }
                    else
                    {
                        SerieDocStockRegulari serieDocStockRegulari = new SerieDocStockRegulari(toSerie._Codigo, toLinea);
                        serieDocStockRegulari._Obtener_Articulo("");
                        if (serieDocStockRegulari._Regularizacion_negativa_Serie(toLinea))
                        {
                            Serie._UpdateSilentLinea(toLinea, "_nUnidades", -1.0M, true);
                            Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", -1, false);
                            this._nUnidades = -1.0M;
                        }
                    }
                }
                else
                {
                    // Reached when `_Disponible` returns null, leaving both unit fields at 0.
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M, true);
                    Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
                    this._nUnidades = 0;
                }
            }
            return true;
        }
    }
}
