/*
 * Entry-date picker that starts at a remembered date and keeps that date current. When the global
 * option WL_F_ASI, read through EW_GLOBAL, is true, construction loads the date stored under
 * wd_fechaultimoasiento, and each value change writes the new date back. When the option is false
 * the picker starts at today and stores nothing.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.@global;
using System.Reflection;
using sage;
using brinoria;
namespace brinoria.objetos
{
    public partial class ewdateAsiento : ewdate
    {
        /// <summary>
        /// Re-declared only to hide Value from designer serialization, so the designer writes no
        /// fixed date over the one set at construction.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] public new DateTime Value {
            get { return base.Value; }
            set { base.Value = value; }
        }

        public ewdateAsiento() : base()
        {
            InicializarFecha();
        }

        /// <summary>
        /// Sets Value and _OldValue together, so the base class's OnLeave and OnLostFocus treat the
        /// loaded date as unchanged.
        /// </summary>
        public void InicializarFecha()
        {
            _OldValue = this.Value = ObtenerFecha();
        }

        public DateTime ObtenerFecha()
        {
            if (usarUltimaFechaAsiento())
                return getUltimaFechaAsiento();
            return DateTime.Today;
        }
        private const string NOMBRE_VARIABLE = "wd_fechaultimoasiento";
        private const string NOMBRE_OPCFLAG = "WL_F_ASI";

        /// <summary>
        /// Same reflection copy as the base _Clonar, but producing an ewdateAsiento. The clone's
        /// constructor has already run InicializarFecha, and the copied properties then overwrite
        /// that date.
        /// </summary>
        public ewdateAsiento _Clonar() {
            ewdateAsiento oClon;
            oClon = new ewdateAsiento();
            PropertyInfo[] propiedades = typeof(ewdateAsiento).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo propiedad in propiedades)
            {
                if (propiedad.CanWrite)
                {
                    switch (propiedad.Name)
                    {
                        case "WindowTarget":
                        case "_PropiedadesDeEstilos":
                            break;
                        default:
                            try
                            {
                                propiedad.SetValue(oClon, propiedad.GetValue(this, null), null);
                            }
                            catch (Exception ex)
                            {
                                DB.Registrar_Error(ex);
                            }
                            break;
                    }
                }
            }
            return oClon;
        }

        /// <summary>
        /// The base handler runs first; the date is then stored when the option is on. This also
        /// covers the notification that OnCloseUp in the base class raises.
        /// </summary>
        protected override void OnValueChanged(EventArgs eventargs)
        {
            base.OnValueChanged(eventargs);
            actualizarFechaUltimoAsiento();
        }

        private void actualizarFechaUltimoAsiento()
        {
            if (usarUltimaFechaAsiento())
                setUltimaFechaAsiento(Convert.ToDateTime(this.Value));
        }

        private DateTime getUltimaFechaAsiento()
        {
            // Convert.ToDateTime throws if the stored variable cannot be converted to a date.
            return Convert.ToDateTime(EW_GLOBAL._GetVariable(NOMBRE_VARIABLE, DateTime.Today));
        }
        private bool setUltimaFechaAsiento(DateTime tdNuevaFecha)
        {
            return EW_GLOBAL._SetVariable(NOMBRE_VARIABLE, tdNuevaFecha);
        }
        private bool usarUltimaFechaAsiento()
        {
            return Convert.ToBoolean(EW_GLOBAL._GetVariable(NOMBRE_OPCFLAG, false));
        }
    }
}
