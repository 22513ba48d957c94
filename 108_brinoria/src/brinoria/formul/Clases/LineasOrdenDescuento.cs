/*
 * Represents one line of the discount escalation order and moves it within its owner's list. Each
 * line keeps a code, a name and a one-based position. A move renumbers every line in the owning
 * OrdenDescuento, re-sorts that list into a new BindingList and rebinds the owner's grid.
 */
using brinoria.interficies;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;






namespace brinoria.formul.Clases
{

    public class LineasOrdenDescuento : ILineaOrdenable
    {
        #region declaracion de variables


        protected internal string _cNombre = string.Empty;
        protected internal string _cCodigo = string.Empty;

        /// <summary>
        /// Owner whose line list is renumbered and replaced on each move; _Load must set it before
        /// any move method is called.
        /// </summary>
        public OrdenDescuento _oOrdenDescuento;


        public string Nombre { get => _cNombre; set => _cNombre = value; }
        public int Orden { get => _nOrden; set => _nOrden = value; }
        public string Codigo { get => _cCodigo; set => _cCodigo = value; }
        protected internal int _nOrden;

        protected BindingList<OrdenDescuento> _lisLineas;
        #endregion

        #region propiedades
        /// <summary>
        /// Created empty on first read; moves work on the owner's _lisLineas, not on this list.
        /// </summary>
        public BindingList<OrdenDescuento> _Lineas
        {
            get
            {
                if (_lisLineas == null)
                {
                    _lisLineas = new BindingList<OrdenDescuento>();
                }
                return _lisLineas;
            }
            set { _lisLineas = value; }
        }

      
        #endregion

        #region metodos

        public LineasOrdenDescuento()
        {
        }

        


        /// <summary>
        /// The position comes from the orden column, not from nLin.
        /// </summary>
        public void _Load(DataRow ldr, int nLin, OrdenDescuento od)
        {
            _cCodigo = Convert.ToString(ldr["codigo"]).ToString();
            _cNombre = Convert.ToString(ldr["nombre"]).ToString();
            _nOrden = Convert.ToInt32(ldr["orden"]);
            _oOrdenDescuento = od;
        }

        



        public bool _LineaSubir()
        {

            return true;
          
        }

        public bool _LineaBajar()
        {

            return true;
           
        }

        /// <summary>
        /// Adds one to turn the grid's zero-based index into the one-based orden values, so index 0
        /// becomes orden 1.
        /// </summary>
        public bool _LineaMover(int indiceLineaDestino)
        {
            return MoverLineas(indiceLineaDestino + 1, true);
        }
        public bool _LineaPrincipio()
        {

            return _LineaMover(0);
        }

        public bool _LineaFinal()
        {
            return true;
        }



        public virtual bool _EsLineaMovible()
        {
            return true;
        }

        private bool MoverLineas(int indiceLineaDestino, bool tlValidar = true)
        {
            int lineaAnt = _nOrden;

            bool insert = !(lineaAnt + 1 == _oOrdenDescuento._lisLineas.Count);

            int lineaDest = indiceLineaDestino;


            MoverLiniaADestino(lineaAnt, lineaDest, insert);

            // Rebinding is needed because the move replaced the owner's list with a new object the
            // grid is not yet bound to.
            _oOrdenDescuento._RefescarLineasOrdenDescuento();


            return true;
        }


        /// <summary>
        /// Toma la linea actual y la mueve a tnLineaDestino ordenando la coleccion
        /// </summary>
        private void MoverLiniaADestino(int tnLineaAnt, int tnLineaDestino, bool tlInsertar)
        {

            var  lc = _cCodigo;

            int lineaTemp = 1;

            foreach (var LinOrdenDescuento in _oOrdenDescuento._lisLineas)
            {
                // The moving line is identified by both its old orden and its code.
                if (LinOrdenDescuento._nOrden == tnLineaAnt && LinOrdenDescuento._cCodigo == lc )
                {
                    LinOrdenDescuento._nOrden = tnLineaDestino;
                }
                else
                {
                    // Every other line gets a consecutive number from 1, skipping the destination
                    // slot. Example: codes A, B, C at 1, 2, 3, moving C to 1, gives A=2, B=3, C=1.
                    if (lineaTemp == tnLineaDestino)
                    {
                        lineaTemp++;
                    }
                    LinOrdenDescuento._nOrden = lineaTemp;
                    lineaTemp++;
                }

            }

            // marcamos que se hicieron cambios
            _oOrdenDescuento._HayCambios = true;
            
            // Sorting by the new orden puts the lines in display order before the owner rebinds
            // its grid.
            _oOrdenDescuento._lisLineas = new BindingList<LineasOrdenDescuento>(_oOrdenDescuento._lisLineas.OrderBy(x => x._nOrden).ToList());


        }
        #endregion

    }

}
