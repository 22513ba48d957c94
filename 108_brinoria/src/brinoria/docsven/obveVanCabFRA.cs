/*
 * Extends the TPV sales header with invoice state: direct-invoice and different-operation-date
 * flags, an optional invoice date, a text code and lists of integer and LineaGiro entries, shared
 * with the partial class's other parts.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.objetos.UserControls;
using brinoria.ewbase.Clases;
using brinoria.ewbase.DataAccess.Interfaz;
using brinoria.docventatpv;

// ************************************************************************
// Nombre clase:	obveVanCabFRA.cs
//
// ************************************************************************

namespace brinoria.docsven
{
	[System.Serializable()] 
	public partial class obveVanCabFRA : obveVanCabTPV
	{
		protected bool _lFacturaDirecta = false;
		protected bool _lDiferenteFechaOperacion = false;
		/// <summary>
		/// Stays null until assigned, so any reader must handle the no-date case.
		/// </summary>
		protected internal System.Nullable<System.DateTime> _dFechaFac = null;
        protected internal string _cSIIFraMod = "";
		private BindingList<System.Int32> lsGiros = new BindingList<Int32>();
		private BindingList<LineaGiro> lsGirosPrc = new BindingList<LineaGiro>();

        private IContabilidadDA contabilidadDA;

		#region Constructor

		public obveVanCabFRA() : base()
		{
		}
		/// <summary>
		/// Runs the parameterless base constructor first, then stores the given parent object in
		/// _oDocVentaRef.
		/// </summary>
		public obveVanCabFRA(object toParent) : base()
		{
			_oDocVentaRef = toParent;
		}

		#endregion
		
		#region Propiedades

		#endregion

		#region Propiedades Internas

		/// <summary>
		/// Returns and replaces the _lsGiros reference itself, so callers change the same list
		/// instance and not a copy.
		/// </summary>
		protected internal BindingList<System.Int32> _blGiros
		{
			get
			{
				return _lsGiros;
			}
			set
			{
				_lsGiros = value;
			}
		}
		#endregion

		#region Funciones

		#endregion
		#region Eventos

		#endregion
	}
}
