/*
 * Supplies display metadata for the sales-document line grid: column names, a handler signature
 * for colouring rows before they paint, a factory of named line styles, and event arguments that
 * carry a grid row's pre-paint data plus colours. The style factory stands on its own. The event
 * arguments pair with the delegate: handlers receive the wrapped WinForms arguments and can write
 * the two public colour fields.
 */
using CallaBex.S50.WebView;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    public partial class gridArtDocVenta : objetos.UserControls.Mantegrid, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {
        /// <summary>
        /// Members take implicit values from 0 in declared order, so Articulo is 0 and Cajaserv is
        /// 29. Inserting or reordering a member changes the number of every member after it for any
        /// code that uses the underlying integers.
        /// </summary>
        public enum NomColsArtDocVenta
        {
            Articulo,
            Suplido,
            Definicion,
            Talla,
            Color,
            Cajas,
            Peso,
            Unidades,
            Precio,
            Dto1,
            Dto2,
            Dto3,
            Dto4,
            Dto5,
            Dto6,
            Importe,
            PuntoVerde,
            Puntos,
            Servidas,
            PrecioDivisa,
            ImporteDivisa,
            PrecioIVA,
            ImporteIVA,
            PrecioDivisaIVA,
            ImporteDivisaIVA,
            Vendedor,
            Agrupacion,
            NumAgrup,
            UnidAgrup,
            Cajaserv
        }

        /// <summary>
        /// Takes this file's RowPrePaintEventArgs rather than the WinForms type, so a handler
        /// reaches the grid arguments through its e field and reports colours back on the same
        /// object.
        /// </summary>
        public delegate void _RowPrePaintColors_Handler(object sender, RowPrePaintEventArgs e);

    }
    public static class EstilosLineasVenta
    {
        /// <summary>
        /// Builds a fresh dictionary of new style objects on every call, so one caller's changes
        /// never reach another. Nine styles are always added and a tenth depends on a global
        /// variable. Add throws ArgumentException if two styles share a _Nombre key.
        /// </summary>
        public static Dictionary<string, objetos.ewEstiloLineaVenta> _EstilsLiniesVenda()
        {
            Dictionary<string, objetos.ewEstiloLineaVenta> _EstilsLiniesVenda = new Dictionary<string, objetos.ewEstiloLineaVenta>();
            // Each style is given a name, two colours and a description, and the dictionary key is
            // read back from the object's _Nombre.
            objetos.ewEstiloLineaVenta _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("Comentario", SystemColors.Window, Color.Blue, "Línea de comentario");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("ConSerie", Color.PaleGreen, SystemColors.ControlText, "Línea con todas las series de artículo");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("SinSerie", Color.Salmon, SystemColors.ControlText, "Línea sin ninguna serie de artículo");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("AlgunaSerie", Color.Moccasin, SystemColors.ControlText, "Línea a la que le faltan series de artículo");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("Negativa", SystemColors.Window, Color.Red, "Línea negativa");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("Invitacion", Color.WhiteSmoke, Color.FromArgb(0, 128, 0), "Línea invitación");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("Servidas", Color.LightGreen, SystemColors.ControlText, "Línea pedido totalmente servida");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("Reservado", Color.FromArgb(255, 255, 185), SystemColors.ControlText, "Línea reservada");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("Entregado", Color.FromArgb(192, 255, 255), SystemColors.ControlText, "Línea entregada");
            _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            // Only add the Christmas-lot style when the global variable "wl_torbetro" converts to
            // false; a null value also converts to false, so the style is present then too.
            if (!Convert.ToBoolean(@global.EW_GLOBAL._GetVariable("wl_torbetro")))
            {
                _ewEstiloLineaVenta = new objetos.ewEstiloLineaVenta("LoteNavidad", Color.FromArgb(210, 233, 255), SystemColors.ControlText, "Línea que contiene lotes de navidad");
                _EstilsLiniesVenda.Add(_ewEstiloLineaVenta._Nombre, _ewEstiloLineaVenta);
            }
            return _EstilsLiniesVenda;
        }
    }

    public class RowPrePaintEventArgs : EventArgs
    {
        /// <summary>
        /// Wraps the grid's own pre-paint arguments, giving handlers the row being painted.
        /// </summary>
        public DataGridViewRowPrePaintEventArgs e;

        /// <summary>
        /// Both colours start as Color.Empty, so a colour a handler never assigns still reports
        /// IsEmpty as true, which lets a reader tell it apart from one that was set.
        /// </summary>
        public Color ForeColor = default;

        public Color BackColor = default;
    }
}
