/*
 * Defines COM-visible data holders that a COM client fills and links into a record tree. Two root
 * classes each hold a header, a Sujetos part, a Factura part and a HuellaTBAI part. Two classes
 * keep collections that can be filled either by assigning a whole array or by calling an Add
 * method repeatedly. Their array getter returns an assigned array first and otherwise copies the
 * added items into a new array. Dispose cascades from a root down through Sujetos and Factura,
 * disposing some children and only dropping references to others, and swallows any exception
 * raised on the way.
 */
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Common.V1_0;
using CallaBex.TicketBAI.Interfaces.Entities.ComModel.Invoice.V1_0;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace CallaBex.TicketBAI.Entities.ComModel.Invoice.V1_0
{
    //-------------- CLASS SubsanacionModificacionTicketBaiCom ---------------
    [ComVisible(true)]
    [Guid("7648963C-91A7-4DBA-997E-3C1CF78B3388")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.SubsanacionModificacionTicketBaiCom")]
    [ComSourceInterfaces(typeof(ISubsanacionModificacionTicketBaiCom_V1_0))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SubsanacionModificacionTicketBaiCom : ISubsanacionModificacionTicketBaiCom_V1_0, IDisposable
    {
        /// <summary>
        /// Header of the correction record; its interface type differs from the one TicketBaiCom
        /// uses, and Dispose below only drops this reference without disposing it.
        /// </summary>
        public ICabeceraZuzenduCom_V1_0 Cabecera { get; set; }

        public ISujetosCom_V1_0 Sujetos { get; set; }

        public IFacturaCom_V1_0 Factura { get; set; }

        public IHuellaTBAICom_V1_0 HuellaTBAI { get; set; }

        // Opcional, para su guardado en "VF_TICKETBAI"
        public string SignatureValueFirmaFactura { get; set; }

        /// <summary>
        /// Tears down in a fixed order: Cabecera is only released, then Sujetos, Factura and
        /// HuellaTBAI are each disposed before their reference is cleared. The catch swallows any
        /// exception, so if one child's Dispose throws, the members after it keep their references
        /// and are not disposed. Calling Dispose again does nothing further, because each step
        /// first checks for null.
        /// </summary>
        public void Dispose()
        {
            try 
            { 
                if (this.Cabecera != null) { this.Cabecera = null; }
                if (this.Sujetos != null) { this.Sujetos.Dispose(); this.Sujetos = null; }
                if (this.Factura != null) { this.Factura.Dispose(); this.Factura = null; }
                if (this.HuellaTBAI != null) { this.HuellaTBAI.Dispose(); this.HuellaTBAI = null; }
            }
            catch (Exception) { }
        }
    }

    //------------------ CLASS TicketBaiCom -------------------
    [ComVisible(true)]
    [Guid("6CCEAA60-FE77-4CA5-912C-C2932C15E0D4")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.TicketBaiCom")]
    [ComSourceInterfaces(typeof(ITicketBaiCom_V1_0))]
    [ClassInterface(ClassInterfaceType.None)]
    public class TicketBaiCom : ITicketBaiCom_V1_0, IDisposable
    {
        public ICabeceraCom_V1_0 Cabecera { get; set; }

        public ISujetosCom_V1_0 Sujetos { get; set; }

        public IFacturaCom_V1_0 Factura { get; set; }

        public IHuellaTBAICom_V1_0 HuellaTBAI { get; set; }

        /// <summary>
        /// Same teardown as the correction class: Cabecera is dropped without Dispose, the other
        /// three are disposed and then cleared, and any exception ends the sequence silently.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.Cabecera != null) { this.Cabecera = null; }
                if (this.Sujetos != null) { this.Sujetos.Dispose(); this.Sujetos = null; }
                if (this.Factura != null) { this.Factura.Dispose(); this.Factura = null; }
                if (this.HuellaTBAI != null) { this.HuellaTBAI.Dispose(); this.HuellaTBAI = null; }
            }
            catch (Exception) { }
        }
    }

    //------------------ CLASS SujetosCom -------------------
    [ComVisible(true)]
    [Guid("42E152B2-36CD-4CF6-83DF-891F4C37A432")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.SujetosCom")]
    [ComSourceInterfaces(typeof(ISujetosCom_V1_0))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SujetosCom : ISujetosCom_V1_0
    {
        /// <summary>
        /// Recipients added one at a time through AddDestinatario; the list is created on the first
        /// add and kept apart from the assigned array below.
        /// </summary>
        private List<IIDDestinatarioCom_V1_0> _destinatariosList = null;
        /// <summary>
        /// Array assigned through the Destinatarios setter; while it is non-null it hides
        /// everything in the list.
        /// </summary>
        private IIDDestinatarioCom_V1_0[] _destinatariosField = null;

        public IEmisorCom_V1_0 Emisor { get; set; }

        public IIDDestinatarioCom_V1_0[] Destinatarios
        {
            // Resolution order: an assigned array is returned as is; otherwise a non-empty list is
            // copied with ToArray, so each read yields a new array and edits to it do not reach
            // the list; otherwise the result is null. Example: two AddDestinatario calls and no
            // assignment give a two-element array, but after Destinatarios = new[] { x } reads
            // return only x until null is assigned again.
            get
            {
                if (_destinatariosField != null)
                {
                    return _destinatariosField;
                }
                else
                {
                    // Convertimos la lista a un Array
                    if (_destinatariosList != null && _destinatariosList.Count > 0)
                    {
                        return _destinatariosList.ToArray();
                    }
                    else
                    {
                        return _destinatariosField;
                    }
                }
            }
            set
            {
                _destinatariosField = value;
            }
        }

        public bool VariosDestinatariosSpecified { get; set; }

        public string VariosDestinatarios { get; set; }

        public string EmitidaPorTercerosODestinatario { get; set; }

        public bool EmitidaPorTercerosODestinatarioSpecified { get; set; }

        // Métodos
        public void AddDestinatario(IIDDestinatarioCom_V1_0 destinatarioCom)
        {
            // Creates the list lazily on the first call and appends in call order, accepting null
            // and repeated entries. Any failure is rethrown as a plain Exception that carries only
            // the original message behind a prefix, with no inner exception.
            try
            {
                if (_destinatariosList == null)
                {
                    _destinatariosList = new List<IIDDestinatarioCom_V1_0>();
                }

                _destinatariosList?.Add(destinatarioCom);
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir un destinatario a la lista. " + ex.Message);
            }
        }

        /// <summary>
        /// Disposes every recipient held in the list and in the assigned array, then drops both
        /// along with the Emisor reference, which is never disposed. The foreach casts each entry
        /// to the concrete IDDestinatarioCom class. An entry of another implementing type, or a
        /// null entry, therefore raises an exception that the empty catch absorbs, and the teardown
        /// ends at that point.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this._destinatariosList != null)
                {
                    foreach (IDDestinatarioCom item in this._destinatariosList)
                    {
                        item.Dispose();
                    }
                    this._destinatariosList.Clear();
                    this._destinatariosList = null;
                }

                if (this._destinatariosField != null)
                {
                    foreach (IDDestinatarioCom item in this._destinatariosField)
                    {
                        item.Dispose();
                    }
                    this._destinatariosField = null;
                }

                if (this.Emisor != null) { this.Emisor = null; }
            }
            catch (Exception) { }
        }
    }

    //------------------ CLASS IDDestinatarioCom -------------------
    [ComVisible(true)]
    [Guid("DDD556D3-BBCE-435F-A867-C70C413AD929")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.IDDestinatarioCom")]
    [ComSourceInterfaces(typeof(IIDDestinatarioCom_V1_0))]
    [ClassInterface(ClassInterfaceType.None)]
    public class IDDestinatarioCom : IIDDestinatarioCom_V1_0
    {
        /// <summary>
        /// Single backing value shared by Item, Item_NIF and Item_IDOtro: a recipient carries
        /// either a NIF string or an IDOtro object, and whichever setter ran last wins.
        /// </summary>
        private object _itemField = null;

        public object Item
        {
            get { return this._itemField; }
            set { this._itemField = value; }
        }

        public string Item_NIF
        {
            // Cast, not conversion: if the shared value holds an IDOtro object this getter throws
            // InvalidCastException, and a null value reads back as null; likewise, after Item_NIF
            // = "X" the Item_IDOtro getter throws.
            get { return (string)this._itemField; }
            set { this._itemField = value; }
        }

        public IIDOtroCom_V1_0 Item_IDOtro
        {
            get { return (IIDOtroCom_V1_0)this._itemField; }
            set { this._itemField = value; }
        }

        public string ApellidosNombreRazonSocial { get; set; }

        public string CodigoPostal { get; set; }

        public string Direccion { get; set; }

        public void Dispose()
        {
            try
            {
                if (((this._itemField) != null))
                {
                    this._itemField = null;
                }
            }
            catch (Exception) { }
        }
    }

    //------------------ CLASS FacturaCom -------------------

    [ComVisible(true)]
    [Guid("AAECDD92-5DB5-4936-A79D-D2FC8D5DFF8D")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.FacturaCom")]
    [ComSourceInterfaces(typeof(IFacturaCom_V1_0))]
    [ClassInterface(ClassInterfaceType.None)]
    public class FacturaCom : IFacturaCom_V1_0
    {
        public ICabeceraFacturaTypeCom_V1_0 CabeceraFactura { get; set; }

        public IDatosFacturaTypeCom_V1_0 DatosFactura { get; set; }

        public ITipoDesgloseTypeCom_V1_0 TipoDesglose { get; set; }

        /// <summary>
        /// Disposes the header, data and breakdown parts in that order, clearing each reference
        /// after its Dispose; an exception from one stops the rest silently.
        /// </summary>
        public void Dispose()
        {
            try
            {
                if (this.CabeceraFactura != null) { this.CabeceraFactura.Dispose(); this.CabeceraFactura = null; }
                if (this.DatosFactura != null) { this.DatosFactura.Dispose(); this.DatosFactura = null; }
                if (this.TipoDesglose != null) { this.TipoDesglose.Dispose(); this.TipoDesglose = null; }
            }
            catch (Exception) { }
        }
    }

    //------------------ CLASS CabeceraFacturaTypeCom -------------------
    [ComVisible(true)]
    [Guid("0BA9E0AF-B8A7-4BF1-8936-09FD90DA1B30")]
    [ProgId("CallaBex_TicketBAI_Invoice_V1_0.CabeceraFacturaTypeCom")]
    [ComSourceInterfaces(typeof(ICabeceraFacturaTypeCom_V1_0))]
    [ClassInterface(ClassInterfaceType.None)]
    public class CabeceraFacturaTypeCom : ICabeceraFacturaTypeCom_V1_0
    {
        public string SerieFactura { get; set; }

        public string NumFactura { get; set; }

        public string FechaExpedicionFactura { get; set; }

        public string HoraExpedicionFactura { get; set; }

        public bool FacturaSimplificadaSpecified { get; set; }

        public bool FacturaEmitidaSustitucionSimplificadaSpecified { get; set; }

        public string FacturaSimplificada { get; set; }

        public string FacturaEmitidaSustitucionSimplificada { get; set; }

        public IFacturaRectificativaTypeCom_V1_0 FacturaRectificativa { get; set; }

        /// <summary>
        /// Entries added through AddFacturaRectificadaSustituida; read only when no array has been
        /// assigned to FacturasRectificadasSustituidas.
        /// </summary>
        private List<IIDFacturaRectificadaSustituidaTypeCom_V1_0> _facturasRectificadasSustituidasList = null;
        private IIDFacturaRectificadaSustituidaTypeCom_V1_0[] _facturasRectificadasSustituidasField = null;

        public IIDFacturaRectificadaSustituidaTypeCom_V1_0[] FacturasRectificadasSustituidas
        {
            // Same precedence as SujetosCom.Destinatarios: the assigned array first, else a fresh
            // copy of a non-empty list, else null.
            get
            {
                if (this._facturasRectificadasSustituidasField != null)
                {
                    return _facturasRectificadasSustituidasField;
                }
                else
                {
                    // Convertimos la lista a un Array
                    if (_facturasRectificadasSustituidasList != null && _facturasRectificadasSustituidasList.Count > 0)
                    {
                        return _facturasRectificadasSustituidasList.ToArray();
                    }
                    else
                    {
                        return this._facturasRectificadasSustituidasField;
                    }
                }
            }
            set
            {
                this._facturasRectificadasSustituidasField = value;
            }
        }

        // Metodos
        public void AddFacturaRectificadaSustituida(IIDFacturaRectificadaSustituidaTypeCom_V1_0 idFacturaRectificadaSustituidaTypeCom)
        {
            // Lazily creates the list on first use and appends the entry in call order, null
            // included; any failure surfaces as a plain Exception with a prefixed message and no
            // inner exception.
            try
            {
                if (_facturasRectificadasSustituidasList == null)
                {
                    _facturasRectificadasSustituidasList = new List<IIDFacturaRectificadaSustituidaTypeCom_V1_0>();
                }

                if (_facturasRectificadasSustituidasList != null)
                {
                    _facturasRectificadasSustituidasList.Add(idFacturaRectificadaSustituidaTypeCom);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Error al añadir una factura rectificada sustituida a la lista. " + ex.Message);
            }
        }

        public void Dispose()
        {
            try
            {
                // Unlike SujetosCom, the entries in the list and in the array are not disposed
                // here, only cleared or dropped; FacturaRectificativa is the only child that is
                // disposed.
                if (this._facturasRectificadasSustituidasList != null)
                {
                    this._facturasRectificadasSustituidasList.Clear();
                    this._facturasRectificadasSustituidasList = null;
                }
                if (this._facturasRectificadasSustituidasField != null)
                {
                    this._facturasRectificadasSustituidasField = null;
                }

                if (this.FacturaRectificativa != null) { this.FacturaRectificativa.Dispose(); this.FacturaRectificativa = null; }
            }
            catch (Exception) { }
        }
    }
}
