/*
 * Sets up the inherited sales-document handling for point-of-sale tickets by choosing the screen,
 * data key and document type in the constructor. Both overrides only forward to the base methods,
 * so all querying and copying comes from TipoVentasAlbaven.
 */
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.listados;
using brinoria.listados.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;
using System.Windows.Forms;
using brinoria.global;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoTpvTickets : TipoVentasAlbaven, IDatos
    {
        public TipoTpvTickets()
        {
            _pantalla = Listados.Pantalla.Ticket;
            _clave = Config.eTipoDato.Tickets;
            _tipoDoc = Config.eTipoDoc.Ticket;
        }

        #region IDatos

        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            base._ObtenerDatos(ref tdtDatos, ref tLstDetalle);
        }

        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            return base._TraspasarDato(toDetalle);
        }

        #endregion
    }
}
