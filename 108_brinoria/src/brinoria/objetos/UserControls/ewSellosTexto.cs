// Written from their callers (the document screens and frmAsientos create these stamps in code):
// no file held them, and no image of them stands in the tree, so each one is a text stamp of
// ewSello showing its word.
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Sello de tipo Texto: muestra su texto en rojo dentro de un marco, con el tamaño del texto.
    /// </summary>
    public class ewSelloTexto : ewSello
    {
        public ewSelloTexto(string tcTexto)
        {
            // The type goes first: the Texto properties keep their value only on a Texto stamp.
            _TipoSello = ewSello.enumTipoSellos.Texto;
            _TextoSello = tcTexto;
            _TextoColor = Color.Firebrick;
            _MarcoSelloTextoMostrar = true;
            _MarcoSelloTextoAncho = 6;
            _ColorMarcoSelloTexto = Color.Firebrick;
            Size loTexto = TextRenderer.MeasureText(tcTexto, _Font);
            this.Size = new Size(loTexto.Width + 30, loTexto.Height + 20);
        }
    }

    /// <summary>
    /// Sello que marca los documentos cancelados (pedidos, presupuestos, depósitos, propuestas).
    /// </summary>
    public class ewSelloCancelado : ewSelloTexto
    {
        public ewSelloCancelado() : base("CANCELADO")
        {
        }
    }

    /// <summary>
    /// Sello que marca las facturas traspasadas de ejercicio.
    /// </summary>
    public class ewSelloTraspEjer : ewSelloTexto
    {
        public ewSelloTraspEjer() : base("TRASPASO EJERCICIO")
        {
        }
    }

    /// <summary>
    /// Sello que marca los tickets reservados del TPV.
    /// </summary>
    public class ewSelloReservado : ewSelloTexto
    {
        public ewSelloReservado() : base("RESERVADO")
        {
        }
    }

    /// <summary>
    /// Sello que marca los tickets con factura electrónica.
    /// </summary>
    public class ewSelloFacturaElectronica : ewSelloTexto
    {
        public ewSelloFacturaElectronica() : base("FACTURA ELECTRÓNICA")
        {
        }
    }

    /// <summary>
    /// Sello que marca los lotes bloqueados.
    /// </summary>
    public class ewSelloBloqueado : ewSelloTexto
    {
        public ewSelloBloqueado() : base("BLOQUEADO")
        {
        }
    }

    /// <summary>
    /// Sello que marca los albaranes no facturables.
    /// </summary>
    public class ewSelloNoFacturable : ewSelloTexto
    {
        public ewSelloNoFacturable() : base("NO FACTURABLE")
        {
        }
    }

    /// <summary>
    /// Sello que marca los asientos de un mes cerrado.
    /// </summary>
    public class ewSelloMesCerrado : ewSelloTexto
    {
        public ewSelloMesCerrado() : base("MES CERRADO")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de apertura.
    /// </summary>
    public class ewSelloApertura : ewSelloTexto
    {
        public ewSelloApertura() : base("APERTURA")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de regularización.
    /// </summary>
    public class ewSelloRegularizacion : ewSelloTexto
    {
        public ewSelloRegularizacion() : base("REGULARIZACIÓN")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de cierre.
    /// </summary>
    public class ewSelloCierre : ewSelloTexto
    {
        public ewSelloCierre() : base("CIERRE")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de cierre de los grupos 8 y 9.
    /// </summary>
    public class ewSelloGrupo8y9 : ewSelloTexto
    {
        public ewSelloGrupo8y9() : base("CIERRE GRUPOS 8 Y 9")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de aplicación de resultados.
    /// </summary>
    public class ewSelloAplicacionResultados : ewSelloTexto
    {
        public ewSelloAplicacionResultados() : base("APLICACIÓN RESULTADOS")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de liquidación.
    /// </summary>
    public class ewSelloLiquidacion : ewSelloTexto
    {
        public ewSelloLiquidacion() : base("LIQUIDACIÓN")
        {
        }
    }

    /// <summary>
    /// Sello que marca los asientos conciliados.
    /// </summary>
    public class ewSelloConciliado : ewSelloTexto
    {
        public ewSelloConciliado() : base("CONCILIADO")
        {
        }
    }

    /// <summary>
    /// Sello que marca los asientos de ISV.
    /// </summary>
    public class ewSelloISV : ewSelloTexto
    {
        public ewSelloISV() : base("ISV")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de regularización de la prorrata.
    /// </summary>
    public class ewSelloRegularizacionProrrata : ewSelloTexto
    {
        public ewSelloRegularizacionProrrata() : base("REGULARIZACIÓN PRORRATA")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de regularización de la prorrata de bienes de inversión.
    /// </summary>
    public class ewSelloRegularizacionProrrataBi : ewSelloTexto
    {
        public ewSelloRegularizacionProrrataBi() : base("REGULARIZACIÓN PRORRATA B.I.")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de diferencias de cambio de un cobro.
    /// </summary>
    public class ewSelloDiferenciasCobro : ewSelloTexto
    {
        public ewSelloDiferenciasCobro() : base("DIFERENCIAS CAMBIO COBRO")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de diferencias de cambio de un pago.
    /// </summary>
    public class ewSelloDiferenciasPago : ewSelloTexto
    {
        public ewSelloDiferenciasPago() : base("DIFERENCIAS CAMBIO PAGO")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de diferencias de cambio del cierre.
    /// </summary>
    public class ewSelloDiferenciasCierre : ewSelloTexto
    {
        public ewSelloDiferenciasCierre() : base("DIFERENCIAS CAMBIO CIERRE")
        {
        }
    }

    /// <summary>
    /// Sello que marca el asiento de diferencias de cambio de banco o caja.
    /// </summary>
    public class ewSelloDiferenciasBancoCaja : ewSelloTexto
    {
        public ewSelloDiferenciasBancoCaja() : base("DIFERENCIAS CAMBIO BANCO/CAJA")
        {
        }
    }

    /// <summary>
    /// Sello que marca los asientos de gastos importados.
    /// </summary>
    public class ewSelloExpenses : ewSelloTexto
    {
        public ewSelloExpenses() : base("GASTOS")
        {
        }
    }
}
