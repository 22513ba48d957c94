/*
 * Wraps the initial-stock operations on a `Serie` or a `Montaje` as small command objects, each
 * holding one target. Every class offers `_Execute`, which runs the matching
 * `_Alta`/`_Baja`/`_Cancelar_*_StockInicial` method on the target and returns its result.
 * `_GetQuery` instead returns the matching `ObtenerQuery_*` text without running anything. The two
 * `Alta` classes inherit their target field from `OperacionDeSeries` or `OperacionDeMontajes`. The
 * other four implement `IOperacion` and `IQueryOperacion` themselves and keep their own private
 * field.
 */
using brinoria.docventatpv;
using brinoria.interficies;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.serie.Clases;

namespace brinoria.serie
{
    public class AltaStockInicialOp : OperacionDeSeries
    {
        /// <summary>
        /// The private parameterless constructor leaves only the public one usable from other
        /// classes, so an instance gets its `Serie` when it is built.
        /// </summary>
        private AltaStockInicialOp()
        {
        }

        public AltaStockInicialOp(Serie toSerie)
             : base(toSerie)
        {
        }

        public override bool _Execute()
        {
            return _oSerie._Alta_StockInicial();
        }

        public override string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Alta_StockInicial();
        }
    }

    public class BajaStockInicialOp : IOperacion, IQueryOperacion
    {
        /// <summary>
        /// Set once by the public constructor and read by both methods; the private constructor
        /// leaves it null.
        /// </summary>
        private Serie _oSerie;

        private BajaStockInicialOp()
        {
        }

        public BajaStockInicialOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }

        public bool _Execute()
        {
            // Returns the target's own success flag unchanged.
            return _oSerie._Baja_StockInicial();
        }

        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Baja_StockInicial();
        }
    }

    public class CancelarAltaStockInicialOp : IOperacion, IQueryOperacion
    {
        private Serie _oSerie;

        private CancelarAltaStockInicialOp()
        {
        }

        public CancelarAltaStockInicialOp(Serie toSerie)
        {
            _oSerie = toSerie;
        }

        public bool _Execute()
        {
            return _oSerie._Cancelar_Alta_StockInicial();
        }

        public string _GetQuery()
        {
            return _oSerie.ObtenerQuery_Cancelar_Alta_StockInicial();
        }
    }

    public class AltaStockInicialMontajesOp : OperacionDeMontajes
    {
        private AltaStockInicialMontajesOp()
        {
        }

        public AltaStockInicialMontajesOp(Montaje toMontaje)
             : base(toMontaje)
        {
        }

        public override bool _Execute()
        {
            return _oMontaje._Alta_StockInicial();
        }

        public override string _GetQuery()
        {
            return _oMontaje.ObtenerQuery_Alta_StockInicial();
        }
    }

    public class CancelarAltaStockInicialMontajesOp : IOperacion, IQueryOperacion
    {
        /// <summary>
        /// Set only by the public constructor; both methods call straight into this `Montaje`.
        /// </summary>
        private Montaje _oMontaje;

        private CancelarAltaStockInicialMontajesOp()
        {
        }

        public CancelarAltaStockInicialMontajesOp(Montaje toMontaje)
        {
            _oMontaje = toMontaje;
        }

        public bool _Execute()
        {
            return _oMontaje._Cancelar_Alta_StockInicial();
        }

        public string _GetQuery()
        {
            return _oMontaje.ObtenerQuery_Cancelar_Alta_StockInicial();
        }

    }

    public class CancelarBajaStockInicialMontajesOp : IOperacion, IQueryOperacion
    {
        private Montaje _oMontaje;

        private CancelarBajaStockInicialMontajesOp()
        {
        }

        public CancelarBajaStockInicialMontajesOp(Montaje toMontaje)
        {
            _oMontaje = toMontaje;
        }

        public bool _Execute()
        {
            // Unlike the serial classes, the montaje group has a cancel-drop operation and no
            // plain drop operation.
            return _oMontaje._Cancelar_Baja_StockInicial();
        }

        public string _GetQuery()
        {
            return _oMontaje.ObtenerQuery_Cancelar_Baja_StockInicial();
        }
    }


}
