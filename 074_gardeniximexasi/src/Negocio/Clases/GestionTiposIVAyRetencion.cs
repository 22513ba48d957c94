/*
 * Holds the data of a VAT type and of a withholding type in memory, each behind its own interface,
 * as get/set properties over backing fields. The VAT class keeps its fields protected, so derived
 * classes can fill them directly, including the error message and link id, which have no public
 * setter. The withholding class uses private fields and keeps every distinct percentage assigned
 * to it. It reports a single rate only when exactly one value was given.
 */
using brinoria.db;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using System;
using System.Collections.Generic;
using System.Linq;

namespace gardenix.imexasi.Negocio.Clases
{
    /// <summary>
    /// VAT type record: account codes and labels are strings, the rate and surcharge are decimals,
    /// and the rest are flags and ints. Every property can be read and written except the error
    /// message and the link id.
    /// </summary>
    public class GestionTipoIVABase : IGestionTipoIVA
    {
        public string _Codigo
        {
            get { return _cCodigo; }
            set { _cCodigo = value; }
        }

        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        public string _Cta_IVA_Rep
        {
            get { return _cCtaIVARepercutido; }
            set { _cCtaIVARepercutido = value; }
        }

        public string _Cta_IVA_Sop
        {
            get { return _cCtaIVASoportado; }
            set { _cCtaIVASoportado = value; }
        }

        public string _IVA_CEE
        {
            get { return _cIVA_CEE; }
            set { _cIVA_CEE = value; }
        }

        public string _Cta_REC_Sop
        {
            get { return _cCta_REC_Sop; }
            set { _cCta_REC_Sop = value; }
        }

        public string _Cta_REC_Rep
        {
            get { return _cCta_REC_Rep; }
            set { _cCta_REC_Rep = value; }
        }

        public string _Pendevrep
        {
            get { return _cPendevrep; }
            set { _cPendevrep = value; }
        }

        public string _Pendedsop
        {
            get { return _cPendedsop; }
            set { _cPendedsop = value; }
        }

        public string _Recrepcdev
        {
            get { return _cRecrepcdev; }
            set { _cRecrepcdev = value; }
        }

        public string _Recsopcdev
        {
            get { return _cRecsopcdev; }
            set { _cRecsopcdev = value; }
        }

        public string _Cta_IVA_Sop_Nodeduc
        {
            get { return _cCta_IVA_Sop_Nodeduc; }
            set { _cCta_IVA_Sop_Nodeduc = value; }
        }

        public string _Pendedsop_Nodeduc
        {
            get { return _cPendedsop_Nodeduc; }
            set { _cPendedsop_Nodeduc = value; }
        }

        public decimal _IVA
        {
            get { return _nIVA; }
            set { _nIVA = value; }
        }

        public decimal _Recargo
        {
            get { return _nRecargo; }
            set { _nRecargo = value; }
        }

        public string _Guid
        {
            get { return _cGuid; }
            set { _cGuid = value; }
        }

        /// <summary>
        /// Each bool flag starts as false until its property is set.
        /// </summary>
        protected bool _lIVA_Servicios;
        public bool _IVA_Servicios
        {
            get { return _lIVA_Servicios; }
            set { _lIVA_Servicios = value; }
        }

        protected bool _lIGICImplicito;
        public bool _IGICImplicito
        {
            get { return _lIGICImplicito; }
            set { _lIGICImplicito = value; }
        }

        /// <summary>
        /// These two flags are exposed further down through _SujeCero and _Exento.
        /// </summary>
        protected bool _lSujeCero;
        protected bool _lExento;

        protected int _nTipoImp;
        protected int _nTipo;
        public int _Tipo
        {
            get { return _nTipo; }
            set { _nTipo = value; }
        }

        public int _TipoImp
        {
            get { return _nTipoImp; }
            set { _nTipoImp = value; }
        }

        /// <summary>
        /// Read-only from outside. Nothing in this class assigns the error text, so it stays empty
        /// unless a derived class writes _cMensajeError.
        /// </summary>
        public string _Mensaje_Error
        {
            get { return _cMensajeError; }
        }

        /// <summary>
        /// The constructor fills this once per instance with a new upper-case GUID string, so two
        /// objects created one after the other get different values. There is no setter.
        /// </summary>
        public string _GuidEnlace
        {
            get { return _cGuidEnlace; }
        }

        public string _GuidIVA_CEE
        {
            get { return _cGuidIVA_CEE; }
            set { _cGuidIVA_CEE = value; }
        }

        public bool _SujeCero
        {
            get { return _lSujeCero; }
            set { _lSujeCero = value; }
        }

        public bool _Exento
        {
            get { return _lExento; }
            set { _lExento = value; }
        }

        /// <summary>
        /// Every string field starts as string.Empty, so a fresh object returns empty text rather
        /// than null until a setter assigns another value.
        /// </summary>
        protected string _cMensajeError = string.Empty;
        protected string _cCodigo = string.Empty;
        protected string _cNombre = string.Empty;
        protected string _cIVA_CEE = string.Empty;
        protected string _cCtaIVARepercutido = string.Empty;
        protected string _cCtaIVASoportado = string.Empty;
        protected string _cCta_REC_Sop = string.Empty;
        protected string _cCta_REC_Rep = string.Empty;
        protected string _cPendevrep = string.Empty;
        protected string _cPendedsop = string.Empty;
        protected string _cRecrepcdev = string.Empty;
        protected string _cRecsopcdev = string.Empty;
        protected string _cCta_IVA_Sop_Nodeduc = string.Empty;
        protected string _cPendedsop_Nodeduc = string.Empty;

        protected string _cGuid = string.Empty;

        protected string _cGuidEnlace = string.Empty;

        protected string _cGuidIVA_CEE = string.Empty;

        /// <summary>
        /// The rate and surcharge start at zero and are stored exactly as given, with no range
        /// check.
        /// </summary>
        protected decimal _nIVA = 0.0M;
        protected decimal _nRecargo = 0.0M;
        //Constructor
        public GestionTipoIVABase()
        {
            //Crear un guid de referencia que nos servira para saber si tenemos que actualizar o añadir nuevo.
            _cGuidEnlace = Convert.ToString((Guid.NewGuid())).ToUpper();
        }
    }

    /// <summary>
    /// Withholding type record with private backing fields. Its rate is kept as a list of distinct
    /// percentages rather than a single value.
    /// </summary>
    public class GestionTipoRetencionBase : IGestionTipoRetencion
    {
        private string _cCodigo = string.Empty;
        public string _Codigo
        {
            get { return _cCodigo; }
            set { _cCodigo = value; }
        }

        private string _cNombre = string.Empty;
        public string _Nombre
        {
            get { return _cNombre; }
            set { _cNombre = value; }
        }

        /// <summary>
        /// Derived rate: the only stored percentage, or 0 when no value or more than one distinct
        /// value was assigned. Example: assigning 15 and then 15 leaves [15] and yields 15, while
        /// assigning 15 and then 7 leaves [15, 7] and yields 0.
        /// </summary>
        private decimal _nPorcentajeRetencion
        {
            get
            {
                return (_lstPorcentajes.Count == 1 ? _lstPorcentajes[0] : 0.0m);
            }
        }
        public decimal _Retencion
        {
            get { return _nPorcentajeRetencion; }
            // Assigning does not replace the rate; it appends to _lstPorcentajes. After two
            // different assignments, reading back gives 0, not the last value.
            set { AddPorcentaje(value); }
        }

        private string _cCTA_RE_REP = string.Empty;
        public string _CTA_RE_REP
        {
            get { return _cCTA_RE_REP; }
            set { _cCTA_RE_REP = value; }
        }

        private string _cCTA_RE_SOP = string.Empty;
        public string _CTA_RE_SOP
        {
            get { return _cCTA_RE_SOP; }
            set { _cCTA_RE_SOP = value; }
        }

        private string _cG_Contri = string.Empty;
        public string _G_Contri
        {
            get { return _cG_Contri; }
            set { _cG_Contri = value; }
        }

        private string _cGuid = string.Empty;
        public string _Guid
        {
            get { return _cGuid; }
            set { _cGuid = value; }
        }

        private bool _lApliPorcen;
        public bool _ApliPorcen
        {
            get { return _lApliPorcen; }
            set { _lApliPorcen = value; }
        }

        /// <summary>
        /// The list only grows: nothing in the class removes entries. Once two different values are
        /// stored, _Retencion reads 0 for the rest of the object's life.
        /// </summary>
        private List<decimal> _lstPorcentajes = new List<decimal>();
        /// <summary>
        /// Returns true when the percentage was new and stored, and false when it was already
        /// present.
        /// </summary>
        private bool AddPorcentaje(decimal tnPorcentaje)
        {
            // Decimal equality ignores scale, so 15m and 15.00m count as the same value and the
            // second is not added.
            if (_lstPorcentajes.Contains(tnPorcentaje))
            {
                return false;
            }
            else
            {
                _lstPorcentajes.Add(tnPorcentaje);
                return true;
            }
        }
    }
}
