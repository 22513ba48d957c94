/*
 * Decides line units after a serial is assigned to an initial stock line, keeping `_Unidades` in
 * step with what it writes.
 */
using System;
using brinoria.functions;
using brinoria.interficies;
using System.Windows.Forms;
using velnetor;
using brinoria.ewbase;

namespace brinoria.serie
{
    public class _Asignar_Articulos_SerieDocStockInicial_Behaviour : IValidadorSerie
    {
        /// <summary>
        /// Mirrors the last units value written by `_Asignar_Articulos_Serie` and is exposed
        /// through `_Unidades`.
        /// </summary>
        private decimal _nUnidades;

        public decimal _Unidades
        {
            get { return _nUnidades; }
            set { _nUnidades = value; }
        }

        public _Asignar_Articulos_SerieDocStockInicial_Behaviour()
        {
        }

        /// <summary>
        /// An invalid subscription shows a message, silently sets line units to 0 and returns
        /// false. Otherwise it returns true, even when registration fails.
        /// </summary>
        public Boolean _Asignar_Articulos_Serie(Serie toSerie, IDocumentLinea toLinea)
        {
            String oError = string.Empty;

            if (!toSerie._Suscripcion_Valida(ref oError))
            {
                FUNCTIONS._MessageBox(oError, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK, true);
                Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M, true);
                _nUnidades = 0M;
                return false;
            }

            // `_Disponible` is nullable: true changes nothing. False registers the serial as
            // initial stock, setting units to 1 on success and leaving them untouched on failure.
            // Null sets units to 0.
            if (toSerie._Disponible() != true)
            {
                if (toSerie._Disponible() == false)
                {
                    // A separate `SerieDocStockInicial` for the same code and line is created and
                    // disposed after registering.
                    using (SerieDocStockInicial toDocStock = new SerieDocStockInicial(toSerie._Codigo, toLinea))
                    {
                        // Called before `_Alta_StockInicial`, so the article is read first.
                        toDocStock._Obtener_Articulo();
                        if (toDocStock._Alta_StockInicial(toLinea))
                        {
                            Serie._UpdateSilentLinea(toLinea, "_nUnidades", 1M, true);
                            Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 1, false);
                            _nUnidades = 1M;
                        }
                    }
                }
                else
                {
                    Serie._UpdateSilentLinea(toLinea, "_nUnidades", 0M, true);
                    Serie._UpdateSilentLinea(toLinea, "_nUnidadesConSerie", 0, false);
                    _nUnidades = 0M;
                }
            }

            return true;
        }
    }
}
