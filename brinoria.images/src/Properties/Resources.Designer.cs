namespace brinoria.images.Properties {
    using System;

    /// <summary>
    /// Strongly typed access to the images of brinoria.images, read from
    /// brinoria.images.Properties.Resources.resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("brinoria.images.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static System.Drawing.Bitmap working_animated80x20 {
            get {
                object obj = ResourceManager.GetObject("working_animated80x20", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap AccessTo {
            get {
                object obj = ResourceManager.GetObject("AccessTo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Agrupacion_opciones_48x48 {
            get {
                object obj = ResourceManager.GetObject("Agrupacion_opciones_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Attachment_32x32 {
            get {
                object obj = ResourceManager.GetObject("Attachment_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap BankFeeds_32x32 {
            get {
                object obj = ResourceManager.GetObject("BankFeeds_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon Callevanode {
            get {
                object obj = ResourceManager.GetObject("Callevanode", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap Casio_animado {
            get {
                object obj = ResourceManager.GetObject("Casio_animado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Comisiones_32x32 {
            get {
                object obj = ResourceManager.GetObject("Comisiones_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Copy_Add {
            get {
                object obj = ResourceManager.GetObject("Copy_Add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Cuenta_Banco_24x24 {
            get {
                object obj = ResourceManager.GetObject("Cuenta_Banco_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Direccion_17x17 {
            get {
                object obj = ResourceManager.GetObject("Direccion_17x17", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DocVenta_Adi {
            get {
                object obj = ResourceManager.GetObject("DocVenta_Adi", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DocVenta_VentasCli_16x16 {
            get {
                object obj = ResourceManager.GetObject("DocVenta_VentasCli_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Docs_Notas_32x32 {
            get {
                object obj = ResourceManager.GetObject("Docs_Notas_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Edition16x16 {
            get {
                object obj = ResourceManager.GetObject("Edition16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Edition32x32 {
            get {
                object obj = ResourceManager.GetObject("Edition32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EditionByOtherUser16x16 {
            get {
                object obj = ResourceManager.GetObject("EditionByOtherUser16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EditionByOtherUser32x32 {
            get {
                object obj = ResourceManager.GetObject("EditionByOtherUser32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap EstadisCliente_32x32 {
            get {
                object obj = ResourceManager.GetObject("EstadisCliente_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap FinTech50_48 {
            get {
                object obj = ResourceManager.GetObject("FinTech50_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Form_New_16x16 {
            get {
                object obj = ResourceManager.GetObject("Form_New_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Form_Ok_16x16 {
            get {
                object obj = ResourceManager.GetObject("Form_Ok_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Form_Print_32x32 {
            get {
                object obj = ResourceManager.GetObject("Form_Print_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Giros2_32x32 {
            get {
                object obj = ResourceManager.GetObject("Giros2_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Go_Back {
            get {
                object obj = ResourceManager.GetObject("Go_Back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Go_First {
            get {
                object obj = ResourceManager.GetObject("Go_First", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Go_Last {
            get {
                object obj = ResourceManager.GetObject("Go_Last", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Go_Next {
            get {
                object obj = ResourceManager.GetObject("Go_Next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Lotes_32x32 {
            get {
                object obj = ResourceManager.GetObject("Lotes_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Mandato_32x32 {
            get {
                object obj = ResourceManager.GetObject("Mandato_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Office365 {
            get {
                object obj = ResourceManager.GetObject("Office365", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Peso_32x32 {
            get {
                object obj = ResourceManager.GetObject("Peso_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PestanaCabecera {
            get {
                object obj = ResourceManager.GetObject("PestanaCabecera", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PestanaClientes {
            get {
                object obj = ResourceManager.GetObject("PestanaClientes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PestanaLineas {
            get {
                object obj = ResourceManager.GetObject("PestanaLineas", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap PestanaPlanificaciones {
            get {
                object obj = ResourceManager.GetObject("PestanaPlanificaciones", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SageNetworkConnected_32x32 {
            get {
                object obj = ResourceManager.GetObject("SageNetworkConnected_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SageNetworkError_32x32 {
            get {
                object obj = ResourceManager.GetObject("SageNetworkError_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SageNetworkSync_32x32 {
            get {
                object obj = ResourceManager.GetObject("SageNetworkSync_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SageNetworkWaiting_32x32 {
            get {
                object obj = ResourceManager.GetObject("SageNetworkWaiting_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SageNetwork_32x32 {
            get {
                object obj = ResourceManager.GetObject("SageNetwork_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Series_32x32 {
            get {
                object obj = ResourceManager.GetObject("Series_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TPV_CobrosTIC_48x48 {
            get {
                object obj = ResourceManager.GetObject("TPV_CobrosTIC_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap TimeProgram {
            get {
                object obj = ResourceManager.GetObject("TimeProgram", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VentasCli_32x32 {
            get {
                object obj = ResourceManager.GetObject("VentasCli_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap VentasUlt_32x32 {
            get {
                object obj = ResourceManager.GetObject("VentasUlt_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardBarra {
            get {
                object obj = ResourceManager.GetObject("WizardBarra", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardConfigurarEmpresa {
            get {
                object obj = ResourceManager.GetObject("WizardConfigurarEmpresa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardCrearEmpresa {
            get {
                object obj = ResourceManager.GetObject("WizardCrearEmpresa", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardCrearGrupo {
            get {
                object obj = ResourceManager.GetObject("WizardCrearGrupo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardInfo {
            get {
                object obj = ResourceManager.GetObject("WizardInfo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardPendiente {
            get {
                object obj = ResourceManager.GetObject("WizardPendiente", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardPlay {
            get {
                object obj = ResourceManager.GetObject("WizardPlay", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardTerminado {
            get {
                object obj = ResourceManager.GetObject("WizardTerminado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap WizardTrabajando {
            get {
                object obj = ResourceManager.GetObject("WizardTrabajando", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_change {
            get {
                object obj = ResourceManager.GetObject("_16_change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_data_management {
            get {
                object obj = ResourceManager.GetObject("_16_data_management", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_doc_pdf {
            get {
                object obj = ResourceManager.GetObject("_16_doc_pdf", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_export {
            get {
                object obj = ResourceManager.GetObject("_16_export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_import {
            get {
                object obj = ResourceManager.GetObject("_16_import", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_note {
            get {
                object obj = ResourceManager.GetObject("_16_note", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_reward {
            get {
                object obj = ResourceManager.GetObject("_16_reward", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_stamp {
            get {
                object obj = ResourceManager.GetObject("_16_stamp", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _24_blocked {
            get {
                object obj = ResourceManager.GetObject("_24_blocked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _24_copy {
            get {
                object obj = ResourceManager.GetObject("_24_copy", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _24_crearfile {
            get {
                object obj = ResourceManager.GetObject("_24_crearfile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _24_unblocked {
            get {
                object obj = ResourceManager.GetObject("_24_unblocked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _24px_balance_sheet {
            get {
                object obj = ResourceManager.GetObject("_24px_balance_sheet", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _24px_e_reconcile {
            get {
                object obj = ResourceManager.GetObject("_24px_e_reconcile", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _24px_edit_purchase_order {
            get {
                object obj = ResourceManager.GetObject("_24px_edit_purchase_order", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _32_accountant {
            get {
                object obj = ResourceManager.GetObject("_32_accountant", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _32_cheques {
            get {
                object obj = ResourceManager.GetObject("_32_cheques", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _32_produccion_capture {
            get {
                object obj = ResourceManager.GetObject("_32_produccion_capture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _32_produccion_lock {
            get {
                object obj = ResourceManager.GetObject("_32_produccion_lock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _32_produccion_unlock {
            get {
                object obj = ResourceManager.GetObject("_32_produccion_unlock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _checked {
            get {
                object obj = ResourceManager.GetObject("_checked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _unchecked {
            get {
                object obj = ResourceManager.GetObject("_unchecked", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap access_16 {
            get {
                object obj = ResourceManager.GetObject("access_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap account {
            get {
                object obj = ResourceManager.GetObject("account", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap accounting_entry_preset {
            get {
                object obj = ResourceManager.GetObject("accounting_entry_preset", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap accounts_Level_16 {
            get {
                object obj = ResourceManager.GetObject("accounts_Level_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap accounts_Selected_14 {
            get {
                object obj = ResourceManager.GetObject("accounts_Selected_14", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap add_line_16 {
            get {
                object obj = ResourceManager.GetObject("add_line_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap add_ons {
            get {
                object obj = ResourceManager.GetObject("add_ons", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap align_botton_16 {
            get {
                object obj = ResourceManager.GetObject("align_botton_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap align_left_16 {
            get {
                object obj = ResourceManager.GetObject("align_left_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap align_right_16 {
            get {
                object obj = ResourceManager.GetObject("align_right_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap align_top_16 {
            get {
                object obj = ResourceManager.GetObject("align_top_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap anul_linea_16 {
            get {
                object obj = ResourceManager.GetObject("anul_linea_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap arrow_left16 {
            get {
                object obj = ResourceManager.GetObject("arrow_left16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap arrow_right16 {
            get {
                object obj = ResourceManager.GetObject("arrow_right16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap aviso_icon {
            get {
                object obj = ResourceManager.GetObject("aviso_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ayuda_pantalla {
            get {
                object obj = ResourceManager.GetObject("ayuda_pantalla", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap billing {
            get {
                object obj = ResourceManager.GetObject("billing", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap blank_32x32 {
            get {
                object obj = ResourceManager.GetObject("blank_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap bring_to_front_16 {
            get {
                object obj = ResourceManager.GetObject("bring_to_front_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap calendar_16 {
            get {
                object obj = ResourceManager.GetObject("calendar_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap calendario_32 {
            get {
                object obj = ResourceManager.GetObject("calendario_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cambio_escritorio_derecha {
            get {
                object obj = ResourceManager.GetObject("cambio_escritorio_derecha", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cambio_escritorio_izquierda {
            get {
                object obj = ResourceManager.GetObject("cambio_escritorio_izquierda", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cancel_16x16 {
            get {
                object obj = ResourceManager.GetObject("cancel_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cancel_32x32 {
            get {
                object obj = ResourceManager.GetObject("cancel_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap capture_1 {
            get {
                object obj = ResourceManager.GetObject("capture_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cash_count {
            get {
                object obj = ResourceManager.GetObject("cash_count", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cash_count_search {
            get {
                object obj = ResourceManager.GetObject("cash_count_search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cfg_usabilidad {
            get {
                object obj = ResourceManager.GetObject("cfg_usabilidad", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap change_turn {
            get {
                object obj = ResourceManager.GetObject("change_turn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap check {
            get {
                object obj = ResourceManager.GetObject("check", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap check_all_16 {
            get {
                object obj = ResourceManager.GetObject("check_all_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap check_none_16 {
            get {
                object obj = ResourceManager.GetObject("check_none_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap chincheta_gris {
            get {
                object obj = ResourceManager.GetObject("chincheta_gris", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap chincheta_transparente {
            get {
                object obj = ResourceManager.GetObject("chincheta_transparente", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap chincheta_verde {
            get {
                object obj = ResourceManager.GetObject("chincheta_verde", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap close {
            get {
                object obj = ResourceManager.GetObject("close", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap codebar {
            get {
                object obj = ResourceManager.GetObject("codebar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap codigos_barras {
            get {
                object obj = ResourceManager.GetObject("codigos_barras", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap collapse_16 {
            get {
                object obj = ResourceManager.GetObject("collapse_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap columns {
            get {
                object obj = ResourceManager.GetObject("columns", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap columns_16 {
            get {
                object obj = ResourceManager.GetObject("columns_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap companies {
            get {
                object obj = ResourceManager.GetObject("companies", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap companies_allowed_16 {
            get {
                object obj = ResourceManager.GetObject("companies_allowed_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap companies_denied_16 {
            get {
                object obj = ResourceManager.GetObject("companies_denied_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap company_allowed_16 {
            get {
                object obj = ResourceManager.GetObject("company_allowed_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap company_denied_16 {
            get {
                object obj = ResourceManager.GetObject("company_denied_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap company_setup_16 {
            get {
                object obj = ResourceManager.GetObject("company_setup_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap components {
            get {
                object obj = ResourceManager.GetObject("components", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap configuracion_pantalla {
            get {
                object obj = ResourceManager.GetObject("configuracion_pantalla", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap confirm_receipt {
            get {
                object obj = ResourceManager.GetObject("confirm_receipt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap confirm_request {
            get {
                object obj = ResourceManager.GetObject("confirm_request", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap counter {
            get {
                object obj = ResourceManager.GetObject("counter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap credit_limit {
            get {
                object obj = ResourceManager.GetObject("credit_limit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cuenta_sage {
            get {
                object obj = ResourceManager.GetObject("cuenta_sage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap customer_sales_statistics {
            get {
                object obj = ResourceManager.GetObject("customer_sales_statistics", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap customers {
            get {
                object obj = ResourceManager.GetObject("customers", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cut_16 {
            get {
                object obj = ResourceManager.GetObject("cut_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap delay_ticket {
            get {
                object obj = ResourceManager.GetObject("delay_ticket", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap delete_invoices {
            get {
                object obj = ResourceManager.GetObject("delete_invoices", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap delete_last_line {
            get {
                object obj = ResourceManager.GetObject("delete_last_line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap delete_line_16 {
            get {
                object obj = ResourceManager.GetObject("delete_line_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap delivery {
            get {
                object obj = ResourceManager.GetObject("delivery", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap design_delete {
            get {
                object obj = ResourceManager.GetObject("design_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap design_new {
            get {
                object obj = ResourceManager.GetObject("design_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap desktop_delete_16 {
            get {
                object obj = ResourceManager.GetObject("desktop_delete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap desktop_menu_16 {
            get {
                object obj = ResourceManager.GetObject("desktop_menu_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap discount {
            get {
                object obj = ResourceManager.GetObject("discount", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap diseny_perfil1 {
            get {
                object obj = ResourceManager.GetObject("diseny_perfil1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap displays {
            get {
                object obj = ResourceManager.GetObject("displays", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_accounts_color {
            get {
                object obj = ResourceManager.GetObject("doc_accounts_color", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_comments_white {
            get {
                object obj = ResourceManager.GetObject("doc_comments_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_delete {
            get {
                object obj = ResourceManager.GetObject("doc_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_forecast {
            get {
                object obj = ResourceManager.GetObject("doc_forecast", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_last_buys {
            get {
                object obj = ResourceManager.GetObject("doc_last_buys", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_navigate {
            get {
                object obj = ResourceManager.GetObject("doc_navigate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_new {
            get {
                object obj = ResourceManager.GetObject("doc_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_new_16 {
            get {
                object obj = ResourceManager.GetObject("doc_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_observa_1 {
            get {
                object obj = ResourceManager.GetObject("doc_observa_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_observa_2 {
            get {
                object obj = ResourceManager.GetObject("doc_observa_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_print {
            get {
                object obj = ResourceManager.GetObject("doc_print", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_print_16 {
            get {
                object obj = ResourceManager.GetObject("doc_print_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_sales {
            get {
                object obj = ResourceManager.GetObject("doc_sales", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_transfer {
            get {
                object obj = ResourceManager.GetObject("doc_transfer", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap docs {
            get {
                object obj = ResourceManager.GetObject("docs", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap docs_32x32_1 {
            get {
                object obj = ResourceManager.GetObject("docs_32x32_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap document_add_16x16 {
            get {
                object obj = ResourceManager.GetObject("document_add_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap document_add_32x32 {
            get {
                object obj = ResourceManager.GetObject("document_add_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap document_delete_16x16 {
            get {
                object obj = ResourceManager.GetObject("document_delete_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap document_delete_32x32 {
            get {
                object obj = ResourceManager.GetObject("document_delete_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap duplicate_16 {
            get {
                object obj = ResourceManager.GetObject("duplicate_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap duplicate_last_line {
            get {
                object obj = ResourceManager.GetObject("duplicate_last_line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap editar_16x16 {
            get {
                object obj = ResourceManager.GetObject("editar_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap efactura1 {
            get {
                object obj = ResourceManager.GetObject("efactura1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap email {
            get {
                object obj = ResourceManager.GetObject("email", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap email_16 {
            get {
                object obj = ResourceManager.GetObject("email_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap email_white {
            get {
                object obj = ResourceManager.GetObject("email_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon envio_etiquetas {
            get {
                object obj = ResourceManager.GetObject("envio_etiquetas", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Icon envio_reparto {
            get {
                object obj = ResourceManager.GetObject("envio_reparto", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap error_warning_red_16 {
            get {
                object obj = ResourceManager.GetObject("error_warning_red_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exit {
            get {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap expand_16 {
            get {
                object obj = ResourceManager.GetObject("expand_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap export {
            get {
                object obj = ResourceManager.GetObject("export", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap export_report_16 {
            get {
                object obj = ResourceManager.GetObject("export_report_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportr_csv_36 {
            get {
                object obj = ResourceManager.GetObject("exportr_csv_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportr_excel_36 {
            get {
                object obj = ResourceManager.GetObject("exportr_excel_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportr_html_36 {
            get {
                object obj = ResourceManager.GetObject("exportr_html_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportr_pdf_36 {
            get {
                object obj = ResourceManager.GetObject("exportr_pdf_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportr_txt_36 {
            get {
                object obj = ResourceManager.GetObject("exportr_txt_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportr_xls_36 {
            get {
                object obj = ResourceManager.GetObject("exportr_xls_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportr_xml_36 {
            get {
                object obj = ResourceManager.GetObject("exportr_xml_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportw_16 {
            get {
                object obj = ResourceManager.GetObject("exportw_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap extract {
            get {
                object obj = ResourceManager.GetObject("extract", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap facebook_16 {
            get {
                object obj = ResourceManager.GetObject("facebook_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap facebook_32 {
            get {
                object obj = ResourceManager.GetObject("facebook_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap facebook_gray_32 {
            get {
                object obj = ResourceManager.GetObject("facebook_gray_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap favorite_16 {
            get {
                object obj = ResourceManager.GetObject("favorite_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap favorite_48 {
            get {
                object obj = ResourceManager.GetObject("favorite_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap filetype_csv_32 {
            get {
                object obj = ResourceManager.GetObject("filetype_csv_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap filetype_excel_32 {
            get {
                object obj = ResourceManager.GetObject("filetype_excel_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap filetype_html_32 {
            get {
                object obj = ResourceManager.GetObject("filetype_html_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap filetype_pdf_32 {
            get {
                object obj = ResourceManager.GetObject("filetype_pdf_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap filetype_txt_32 {
            get {
                object obj = ResourceManager.GetObject("filetype_txt_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap filetype_xml_32 {
            get {
                object obj = ResourceManager.GetObject("filetype_xml_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap filter {
            get {
                object obj = ResourceManager.GetObject("filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap filtrar_anadir {
            get {
                object obj = ResourceManager.GetObject("filtrar_anadir", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap folder16open {
            get {
                object obj = ResourceManager.GetObject("folder16open", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap folder_16 {
            get {
                object obj = ResourceManager.GetObject("folder_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap folder_32 {
            get {
                object obj = ResourceManager.GetObject("folder_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap folder_48 {
            get {
                object obj = ResourceManager.GetObject("folder_48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap folder_64 {
            get {
                object obj = ResourceManager.GetObject("folder_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fondo_label_aviso {
            get {
                object obj = ResourceManager.GetObject("fondo_label_aviso", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fondo_label_aviso_grande {
            get {
                object obj = ResourceManager.GetObject("fondo_label_aviso_grande", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fondo_label_error {
            get {
                object obj = ResourceManager.GetObject("fondo_label_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fondo_label_error_grande {
            get {
                object obj = ResourceManager.GetObject("fondo_label_error_grande", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fondo_label_informacion {
            get {
                object obj = ResourceManager.GetObject("fondo_label_informacion", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fondo_label_informacion_grande {
            get {
                object obj = ResourceManager.GetObject("fondo_label_informacion_grande", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap fondo_label_ok {
            get {
                object obj = ResourceManager.GetObject("fondo_label_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap general {
            get {
                object obj = ResourceManager.GetObject("general", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap general_32x32_1 {
            get {
                object obj = ResourceManager.GetObject("general_32x32_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap general_48x48 {
            get {
                object obj = ResourceManager.GetObject("general_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_3D_16 {
            get {
                object obj = ResourceManager.GetObject("graph_3D_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_area_16 {
            get {
                object obj = ResourceManager.GetObject("graph_area_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_bar_16 {
            get {
                object obj = ResourceManager.GetObject("graph_bar_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_circle_16 {
            get {
                object obj = ResourceManager.GetObject("graph_circle_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_cylinder_16 {
            get {
                object obj = ResourceManager.GetObject("graph_cylinder_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_data_16 {
            get {
                object obj = ResourceManager.GetObject("graph_data_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_line_16 {
            get {
                object obj = ResourceManager.GetObject("graph_line_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_point_16 {
            get {
                object obj = ResourceManager.GetObject("graph_point_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graph_type_16 {
            get {
                object obj = ResourceManager.GetObject("graph_type_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap help_24 {
            get {
                object obj = ResourceManager.GetObject("help_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap help_black_16 {
            get {
                object obj = ResourceManager.GetObject("help_black_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap home_16 {
            get {
                object obj = ResourceManager.GetObject("home_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_accesoa24x24 {
            get {
                object obj = ResourceManager.GetObject("icon_accesoa24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_accounts_add {
            get {
                object obj = ResourceManager.GetObject("icon_accounts_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_accounts_remove {
            get {
                object obj = ResourceManager.GetObject("icon_accounts_remove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_books_24 {
            get {
                object obj = ResourceManager.GetObject("icon_books_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_books_16 {
            get {
                object obj = ResourceManager.GetObject("icon_books_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_books_32 {
            get {
                object obj = ResourceManager.GetObject("icon_books_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_books_documents_16 {
            get {
                object obj = ResourceManager.GetObject("icon_books_documents_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_books_documents_32 {
            get {
                object obj = ResourceManager.GetObject("icon_books_documents_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_certificate {
            get {
                object obj = ResourceManager.GetObject("icon_certificate", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_change_32x32 {
            get {
                object obj = ResourceManager.GetObject("icon_change_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_code_html {
            get {
                object obj = ResourceManager.GetObject("icon_code_html", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_comprar24x24 {
            get {
                object obj = ResourceManager.GetObject("icon_comprar24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_correcto {
            get {
                object obj = ResourceManager.GetObject("icon_correcto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_down_16_gray {
            get {
                object obj = ResourceManager.GetObject("icon_down_16_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_download_16 {
            get {
                object obj = ResourceManager.GetObject("icon_download_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_dropdown_white16x16 {
            get {
                object obj = ResourceManager.GetObject("icon_dropdown_white16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_error {
            get {
                object obj = ResourceManager.GetObject("icon_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_eye16 {
            get {
                object obj = ResourceManager.GetObject("icon_eye16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_help24x24 {
            get {
                object obj = ResourceManager.GetObject("icon_help24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_inventory_services_2x {
            get {
                object obj = ResourceManager.GetObject("icon_inventory_services_2x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_leftright_16 {
            get {
                object obj = ResourceManager.GetObject("icon_leftright_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_menu_16 {
            get {
                object obj = ResourceManager.GetObject("icon_menu_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_notifica_numero33x28 {
            get {
                object obj = ResourceManager.GetObject("icon_notifica_numero33x28", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_notificaciones24x24 {
            get {
                object obj = ResourceManager.GetObject("icon_notificaciones24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_pushpin_16 {
            get {
                object obj = ResourceManager.GetObject("icon_pushpin_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_registrar24x24 {
            get {
                object obj = ResourceManager.GetObject("icon_registrar24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_report {
            get {
                object obj = ResourceManager.GetObject("icon_report", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_reset_16 {
            get {
                object obj = ResourceManager.GetObject("icon_reset_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_right {
            get {
                object obj = ResourceManager.GetObject("icon_right", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_sync {
            get {
                object obj = ResourceManager.GetObject("icon_sync", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_tax {
            get {
                object obj = ResourceManager.GetObject("icon_tax", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_taxgrey {
            get {
                object obj = ResourceManager.GetObject("icon_taxgrey", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_tellamamos24x24 {
            get {
                object obj = ResourceManager.GetObject("icon_tellamamos24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_updown_16 {
            get {
                object obj = ResourceManager.GetObject("icon_updown_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_user_2x {
            get {
                object obj = ResourceManager.GetObject("icon_user_2x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_video_play_16 {
            get {
                object obj = ResourceManager.GetObject("icon_video_play_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_waiting {
            get {
                object obj = ResourceManager.GetObject("icon_waiting", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_wrench {
            get {
                object obj = ResourceManager.GetObject("icon_wrench", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap import_24 {
            get {
                object obj = ResourceManager.GetObject("import_24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap import_products {
            get {
                object obj = ResourceManager.GetObject("import_products", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap import_report_16 {
            get {
                object obj = ResourceManager.GetObject("import_report_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap imprimir {
            get {
                object obj = ResourceManager.GetObject("imprimir", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap info_16 {
            get {
                object obj = ResourceManager.GetObject("info_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap informacion_pantalla {
            get {
                object obj = ResourceManager.GetObject("informacion_pantalla", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap insert_line {
            get {
                object obj = ResourceManager.GetObject("insert_line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap insert_linea_32x32 {
            get {
                object obj = ResourceManager.GetObject("insert_linea_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap invoices {
            get {
                object obj = ResourceManager.GetObject("invoices", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap journal_entry_24x24 {
            get {
                object obj = ResourceManager.GetObject("journal_entry_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap label_36 {
            get {
                object obj = ResourceManager.GetObject("label_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap led_green_16 {
            get {
                object obj = ResourceManager.GetObject("led_green_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap led_red_16 {
            get {
                object obj = ResourceManager.GetObject("led_red_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap led_yellow_16 {
            get {
                object obj = ResourceManager.GetObject("led_yellow_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap link_16 {
            get {
                object obj = ResourceManager.GetObject("link_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_analysis_16 {
            get {
                object obj = ResourceManager.GetObject("list_analysis_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_btn_resultados_down_16x11 {
            get {
                object obj = ResourceManager.GetObject("list_btn_resultados_down_16x11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_btn_resultados_up_16x11 {
            get {
                object obj = ResourceManager.GetObject("list_btn_resultados_up_16x11", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_delay_tickets {
            get {
                object obj = ResourceManager.GetObject("list_delay_tickets", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_filter {
            get {
                object obj = ResourceManager.GetObject("list_filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_imprimir_24x24 {
            get {
                object obj = ResourceManager.GetObject("list_imprimir_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_options {
            get {
                object obj = ResourceManager.GetObject("list_options", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_procesos {
            get {
                object obj = ResourceManager.GetObject("list_procesos", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap loading_small {
            get {
                object obj = ResourceManager.GetObject("loading_small", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_callevan_asesor_contable_gray {
            get {
                object obj = ResourceManager.GetObject("logo_callevan_asesor_contable_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_callevan_essential_gray {
            get {
                object obj = ResourceManager.GetObject("logo_callevan_essential_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_callevan_premium_gray {
            get {
                object obj = ResourceManager.GetObject("logo_callevan_premium_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_callevan_standard_gray {
            get {
                object obj = ResourceManager.GetObject("logo_callevan_standard_gray", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_aviso {
            get {
                object obj = ResourceManager.GetObject("logo_label_aviso", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_aviso2 {
            get {
                object obj = ResourceManager.GetObject("logo_label_aviso2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_aviso_grande {
            get {
                object obj = ResourceManager.GetObject("logo_label_aviso_grande", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_error {
            get {
                object obj = ResourceManager.GetObject("logo_label_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_error_grande {
            get {
                object obj = ResourceManager.GetObject("logo_label_error_grande", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_informacion {
            get {
                object obj = ResourceManager.GetObject("logo_label_informacion", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_informacion2 {
            get {
                object obj = ResourceManager.GetObject("logo_label_informacion2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_informacion_grande {
            get {
                object obj = ResourceManager.GetObject("logo_label_informacion_grande", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_label_ok {
            get {
                object obj = ResourceManager.GetObject("logo_label_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_negro_login {
            get {
                object obj = ResourceManager.GetObject("logo_negro_login", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_sage {
            get {
                object obj = ResourceManager.GetObject("logo_sage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_Generado_Albaran {
            get {
                object obj = ResourceManager.GetObject("sello_Generado_Albaran", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_Generado_Ticket {
            get {
                object obj = ResourceManager.GetObject("sello_Generado_Ticket", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_Acabado {
            get {
                object obj = ResourceManager.GetObject("sello_Acabado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Undo_16x16 {
            get {
                object obj = ResourceManager.GetObject("Undo_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap paste_16 {
            get {
                object obj = ResourceManager.GetObject("paste_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Form_Propiedades_16x16 {
            get {
                object obj = ResourceManager.GetObject("Form_Propiedades_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap design_sales_16 {
            get {
                object obj = ResourceManager.GetObject("design_sales_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap design_orders_16 {
            get {
                object obj = ResourceManager.GetObject("design_orders_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap design_invoices_16 {
            get {
                object obj = ResourceManager.GetObject("design_invoices_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap logo_verde_asistentes_32 {
            get {
                object obj = ResourceManager.GetObject("logo_verde_asistentes_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap lupa_48x48 {
            get {
                object obj = ResourceManager.GetObject("lupa_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap maintenance {
            get {
                object obj = ResourceManager.GetObject("maintenance", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap maintenance_16 {
            get {
                object obj = ResourceManager.GetObject("maintenance_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap maintenance_16grey {
            get {
                object obj = ResourceManager.GetObject("maintenance_16grey", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_accept {
            get {
                object obj = ResourceManager.GetObject("mant_accept", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_accept_16 {
            get {
                object obj = ResourceManager.GetObject("mant_accept_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_delete {
            get {
                object obj = ResourceManager.GetObject("mant_delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_delete_16 {
            get {
                object obj = ResourceManager.GetObject("mant_delete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_edit {
            get {
                object obj = ResourceManager.GetObject("mant_edit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_edit_16 {
            get {
                object obj = ResourceManager.GetObject("mant_edit_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_graph {
            get {
                object obj = ResourceManager.GetObject("mant_graph", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_graph_16 {
            get {
                object obj = ResourceManager.GetObject("mant_graph_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_list {
            get {
                object obj = ResourceManager.GetObject("mant_list", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_new {
            get {
                object obj = ResourceManager.GetObject("mant_new", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_new_16 {
            get {
                object obj = ResourceManager.GetObject("mant_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_undo {
            get {
                object obj = ResourceManager.GetObject("mant_undo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_undo_16 {
            get {
                object obj = ResourceManager.GetObject("mant_undo_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap maps {
            get {
                object obj = ResourceManager.GetObject("maps", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap maps_16 {
            get {
                object obj = ResourceManager.GetObject("maps_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap menu_activar {
            get {
                object obj = ResourceManager.GetObject("menu_activar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap menu_contratar {
            get {
                object obj = ResourceManager.GetObject("menu_contratar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap message_error_64 {
            get {
                object obj = ResourceManager.GetObject("message_error_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap message_information_64 {
            get {
                object obj = ResourceManager.GetObject("message_information_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap message_question_64 {
            get {
                object obj = ResourceManager.GetObject("message_question_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap message_warning_64 {
            get {
                object obj = ResourceManager.GetObject("message_warning_64", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_16x16 {
            get {
                object obj = ResourceManager.GetObject("move_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_down {
            get {
                object obj = ResourceManager.GetObject("move_down", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_down_16 {
            get {
                object obj = ResourceManager.GetObject("move_down_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_first_16 {
            get {
                object obj = ResourceManager.GetObject("move_first_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_last_16 {
            get {
                object obj = ResourceManager.GetObject("move_last_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_next_16 {
            get {
                object obj = ResourceManager.GetObject("move_next_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_previous_16 {
            get {
                object obj = ResourceManager.GetObject("move_previous_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_up {
            get {
                object obj = ResourceManager.GetObject("move_up", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_up_16 {
            get {
                object obj = ResourceManager.GetObject("move_up_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap multiples_formas_cobro_32x32 {
            get {
                object obj = ResourceManager.GetObject("multiples_formas_cobro_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap navigate_16 {
            get {
                object obj = ResourceManager.GetObject("navigate_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap news_info_30x30 {
            get {
                object obj = ResourceManager.GetObject("news_info_30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap noticias_pantalla {
            get {
                object obj = ResourceManager.GetObject("noticias_pantalla", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap observa_24x24 {
            get {
                object obj = ResourceManager.GetObject("observa_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap observa_con_datos_16x16 {
            get {
                object obj = ResourceManager.GetObject("observa_con_datos_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap observa_datos_16x16 {
            get {
                object obj = ResourceManager.GetObject("observa_datos_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap observanueva_16x16 {
            get {
                object obj = ResourceManager.GetObject("observanueva_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap offline_process {
            get {
                object obj = ResourceManager.GetObject("offline_process", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap opciones_off_32x32 {
            get {
                object obj = ResourceManager.GetObject("opciones_off_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap opciones_on_32x32 {
            get {
                object obj = ResourceManager.GetObject("opciones_on_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap open_cash {
            get {
                object obj = ResourceManager.GetObject("open_cash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap open_folder {
            get {
                object obj = ResourceManager.GetObject("open_folder", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap open_folder_review_16 {
            get {
                object obj = ResourceManager.GetObject("open_folder_review_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap options {
            get {
                object obj = ResourceManager.GetObject("options", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap options_16 {
            get {
                object obj = ResourceManager.GetObject("options_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap others {
            get {
                object obj = ResourceManager.GetObject("others", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap paper_pencil_48x48 {
            get {
                object obj = ResourceManager.GetObject("paper_pencil_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap partescostes {
            get {
                object obj = ResourceManager.GetObject("partescostes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap pay_invoices {
            get {
                object obj = ResourceManager.GetObject("pay_invoices", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap paybill {
            get {
                object obj = ResourceManager.GetObject("paybill", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap payment_conditions {
            get {
                object obj = ResourceManager.GetObject("payment_conditions", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap payment_methods {
            get {
                object obj = ResourceManager.GetObject("payment_methods", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap pegg_rect {
            get {
                object obj = ResourceManager.GetObject("pegg_rect", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap picture {
            get {
                object obj = ResourceManager.GetObject("picture", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap picture_no_available {
            get {
                object obj = ResourceManager.GetObject("picture_no_available", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_1 {
            get {
                object obj = ResourceManager.GetObject("planes_16_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_1_1 {
            get {
                object obj = ResourceManager.GetObject("planes_16_1_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_1_a {
            get {
                object obj = ResourceManager.GetObject("planes_16_1_a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_1_n {
            get {
                object obj = ResourceManager.GetObject("planes_16_1_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_a {
            get {
                object obj = ResourceManager.GetObject("planes_16_a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_a_1 {
            get {
                object obj = ResourceManager.GetObject("planes_16_a_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_a_n {
            get {
                object obj = ResourceManager.GetObject("planes_16_a_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_n {
            get {
                object obj = ResourceManager.GetObject("planes_16_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_n_1 {
            get {
                object obj = ResourceManager.GetObject("planes_16_n_1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_n_a {
            get {
                object obj = ResourceManager.GetObject("planes_16_n_a", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap planes_16_n_n {
            get {
                object obj = ResourceManager.GetObject("planes_16_n_n", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap preview_document {
            get {
                object obj = ResourceManager.GetObject("preview_document", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap prevision {
            get {
                object obj = ResourceManager.GetObject("prevision", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap print_32x32_2 {
            get {
                object obj = ResourceManager.GetObject("print_32x32_2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap print_doc {
            get {
                object obj = ResourceManager.GetObject("print_doc", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap printer_16x16 {
            get {
                object obj = ResourceManager.GetObject("printer_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap product_sales_statistics {
            get {
                object obj = ResourceManager.GetObject("product_sales_statistics", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap products {
            get {
                object obj = ResourceManager.GetObject("products", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap rates {
            get {
                object obj = ResourceManager.GetObject("rates", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap refresh {
            get {
                object obj = ResourceManager.GetObject("refresh", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap refresh_16 {
            get {
                object obj = ResourceManager.GetObject("refresh_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap replace_cash {
            get {
                object obj = ResourceManager.GetObject("replace_cash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap reports {
            get {
                object obj = ResourceManager.GetObject("reports", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap resources {
            get {
                object obj = ResourceManager.GetObject("resources", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap restore_16 {
            get {
                object obj = ResourceManager.GetObject("restore_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sage_logo_black {
            get {
                object obj = ResourceManager.GetObject("sage_logo_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sage_logo_green {
            get {
                object obj = ResourceManager.GetObject("sage_logo_green", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sage_logo_white {
            get {
                object obj = ResourceManager.GetObject("sage_logo_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sales {
            get {
                object obj = ResourceManager.GetObject("sales", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap salir {
            get {
                object obj = ResourceManager.GetObject("salir", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap salir_16x16 {
            get {
                object obj = ResourceManager.GetObject("salir_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap salir_24x24 {
            get {
                object obj = ResourceManager.GetObject("salir_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap salir_sage50 {
            get {
                object obj = ResourceManager.GetObject("salir_sage50", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap save {
            get {
                object obj = ResourceManager.GetObject("save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap save_16 {
            get {
                object obj = ResourceManager.GetObject("save_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap search {
            get {
                object obj = ResourceManager.GetObject("search", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap search_16 {
            get {
                object obj = ResourceManager.GetObject("search_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap search_keyword_16 {
            get {
                object obj = ResourceManager.GetObject("search_keyword_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap select_16 {
            get {
                object obj = ResourceManager.GetObject("select_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap selector_desktop {
            get {
                object obj = ResourceManager.GetObject("selector_desktop", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap selector_desktop_selected {
            get {
                object obj = ResourceManager.GetObject("selector_desktop_selected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_Servicio_Abierto {
            get {
                object obj = ResourceManager.GetObject("sello_Servicio_Abierto", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_Servicio_Cerrado {
            get {
                object obj = ResourceManager.GetObject("sello_Servicio_Cerrado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_cobrada {
            get {
                object obj = ResourceManager.GetObject("sello_cobrada", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_contabilizada {
            get {
                object obj = ResourceManager.GetObject("sello_contabilizada", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_facturado {
            get {
                object obj = ResourceManager.GetObject("sello_facturado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap send_to_back_16 {
            get {
                object obj = ResourceManager.GetObject("send_to_back_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap separator_16 {
            get {
                object obj = ResourceManager.GetObject("separator_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap settings {
            get {
                object obj = ResourceManager.GetObject("settings", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap settings_16 {
            get {
                object obj = ResourceManager.GetObject("settings_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap signo_mas {
            get {
                object obj = ResourceManager.GetObject("signo_mas", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap signo_menos {
            get {
                object obj = ResourceManager.GetObject("signo_menos", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sincro_16x16 {
            get {
                object obj = ResourceManager.GetObject("sincro_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap stamp_charged {
            get {
                object obj = ResourceManager.GetObject("stamp_charged", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap stamp_group {
            get {
                object obj = ResourceManager.GetObject("stamp_group", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap stamp_loss {
            get {
                object obj = ResourceManager.GetObject("stamp_loss", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap stamp_paid {
            get {
                object obj = ResourceManager.GetObject("stamp_paid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap stocks {
            get {
                object obj = ResourceManager.GetObject("stocks", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap subcategories {
            get {
                object obj = ResourceManager.GetObject("subcategories", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap subfamilias_24x24 {
            get {
                object obj = ResourceManager.GetObject("subfamilias_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap table_grey_16 {
            get {
                object obj = ResourceManager.GetObject("table_grey_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap take_out_cash {
            get {
                object obj = ResourceManager.GetObject("take_out_cash", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap tarifas {
            get {
                object obj = ResourceManager.GetObject("tarifas", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap telefono_16x16 {
            get {
                object obj = ResourceManager.GetObject("telefono_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap textbox_16 {
            get {
                object obj = ResourceManager.GetObject("textbox_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap total_discount {
            get {
                object obj = ResourceManager.GetObject("total_discount", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap tpv_16x16 {
            get {
                object obj = ResourceManager.GetObject("tpv_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap transfer_tickets {
            get {
                object obj = ResourceManager.GetObject("transfer_tickets", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap trash_16 {
            get {
                object obj = ResourceManager.GetObject("trash_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap twitter_16 {
            get {
                object obj = ResourceManager.GetObject("twitter_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap twitter_32 {
            get {
                object obj = ResourceManager.GetObject("twitter_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap twitter_gray_32 {
            get {
                object obj = ResourceManager.GetObject("twitter_gray_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap undo_filter {
            get {
                object obj = ResourceManager.GetObject("undo_filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user32_sage50_black {
            get {
                object obj = ResourceManager.GetObject("user32_sage50_black", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_allowed_16 {
            get {
                object obj = ResourceManager.GetObject("user_allowed_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_copy_access_16 {
            get {
                object obj = ResourceManager.GetObject("user_copy_access_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_denied_16 {
            get {
                object obj = ResourceManager.GetObject("user_denied_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_menu_access_16 {
            get {
                object obj = ResourceManager.GetObject("user_menu_access_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_screen_access_16 {
            get {
                object obj = ResourceManager.GetObject("user_screen_access_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap users_16 {
            get {
                object obj = ResourceManager.GetObject("users_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap viewdetails16 {
            get {
                object obj = ResourceManager.GetObject("viewdetails16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap viewimage16 {
            get {
                object obj = ResourceManager.GetObject("viewimage16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap viewlist16 {
            get {
                object obj = ResourceManager.GetObject("viewlist16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap viewmosaico16 {
            get {
                object obj = ResourceManager.GetObject("viewmosaico16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap warning_16 {
            get {
                object obj = ResourceManager.GetObject("warning_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap warning_black_on_solid_white_90x90 {
            get {
                object obj = ResourceManager.GetObject("warning_black_on_solid_white_90x90", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap widget_previouslists_no_configure {
            get {
                object obj = ResourceManager.GetObject("widget_previouslists_no_configure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap zoom {
            get {
                object obj = ResourceManager.GetObject("zoom", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap zoom_16 {
            get {
                object obj = ResourceManager.GetObject("zoom_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Asiento_32x32 {
            get {
                object obj = ResourceManager.GetObject("Asiento_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Asiento_32x32_Disabled {
            get {
                object obj = ResourceManager.GetObject("Asiento_32x32_Disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap BankFeeds_24x24 {
            get {
                object obj = ResourceManager.GetObject("BankFeeds_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap BorrarUltLin_16_ {
            get {
                object obj = ResourceManager.GetObject("BorrarUltLin_16_", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap DescuentoLineal_48x48 {
            get {
                object obj = ResourceManager.GetObject("DescuentoLineal_48x48", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Go_Next_16 {
            get {
                object obj = ResourceManager.GetObject("Go_Next_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Ordenante_24x24 {
            get {
                object obj = ResourceManager.GetObject("Ordenante_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap Perfil_Guardar {
            get {
                object obj = ResourceManager.GetObject("Perfil_Guardar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap SageAssitant_Icon_Main_60x60 {
            get {
                object obj = ResourceManager.GetObject("SageAssitant_Icon_Main_60x60", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap _16_calculator {
            get {
                object obj = ResourceManager.GetObject("_16_calculator", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap accounts_Tree {
            get {
                object obj = ResourceManager.GetObject("accounts_Tree", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap activar {
            get {
                object obj = ResourceManager.GetObject("activar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap activar_deshabilitado {
            get {
                object obj = ResourceManager.GetObject("activar_deshabilitado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap activar_prueba {
            get {
                object obj = ResourceManager.GetObject("activar_prueba", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap administrative_centers {
            get {
                object obj = ResourceManager.GetObject("administrative_centers", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap asistencia_remota30x30 {
            get {
                object obj = ResourceManager.GetObject("asistencia_remota30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap brands {
            get {
                object obj = ResourceManager.GetObject("brands", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap cash_count_union {
            get {
                object obj = ResourceManager.GetObject("cash_count_union", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap categories {
            get {
                object obj = ResourceManager.GetObject("categories", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap centro_conocimiento30x30 {
            get {
                object obj = ResourceManager.GetObject("centro_conocimiento30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap chemical_black_on_transparent_icon30x30 {
            get {
                object obj = ResourceManager.GetObject("chemical_black_on_transparent_icon30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap classes {
            get {
                object obj = ResourceManager.GetObject("classes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap creditcard_black_white {
            get {
                object obj = ResourceManager.GetObject("creditcard_black_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap debt_ticket {
            get {
                object obj = ResourceManager.GetObject("debt_ticket", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap desactivar {
            get {
                object obj = ResourceManager.GetObject("desactivar", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap desactivar_prueba {
            get {
                object obj = ResourceManager.GetObject("desactivar_prueba", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap design_change {
            get {
                object obj = ResourceManager.GetObject("design_change", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap desplazar_derecha {
            get {
                object obj = ResourceManager.GetObject("desplazar_derecha", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap desplazar_izquierda {
            get {
                object obj = ResourceManager.GetObject("desplazar_izquierda", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_comments_blue {
            get {
                object obj = ResourceManager.GetObject("doc_comments_blue", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_incluir_articulos_a_cero {
            get {
                object obj = ResourceManager.GetObject("doc_incluir_articulos_a_cero", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap doc_lectura_automatica {
            get {
                object obj = ResourceManager.GetObject("doc_lectura_automatica", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap editar_tipo {
            get {
                object obj = ResourceManager.GetObject("editar_tipo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Icon error_icon {
            get {
                object obj = ResourceManager.GetObject("error_icon", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        public static System.Drawing.Bitmap evisor {
            get {
                object obj = ResourceManager.GetObject("evisor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap expand {
            get {
                object obj = ResourceManager.GetObject("expand", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap export_16 {
            get {
                object obj = ResourceManager.GetObject("export_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap exportr_doc_36 {
            get {
                object obj = ResourceManager.GetObject("exportr_doc_36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap grabaciones {
            get {
                object obj = ResourceManager.GetObject("grabaciones", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap grad_cap {
            get {
                object obj = ResourceManager.GetObject("grad_cap", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap graphic_filter {
            get {
                object obj = ResourceManager.GetObject("graphic_filter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_add {
            get {
                object obj = ResourceManager.GetObject("icon_add", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_add_2x {
            get {
                object obj = ResourceManager.GetObject("icon_add_2x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_arrow_down_16 {
            get {
                object obj = ResourceManager.GetObject("icon_arrow_down_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_arrow_up_16 {
            get {
                object obj = ResourceManager.GetObject("icon_arrow_up_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_columns_2x {
            get {
                object obj = ResourceManager.GetObject("icon_columns_2x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_down_16_white {
            get {
                object obj = ResourceManager.GetObject("icon_down_16_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_filter_16_white {
            get {
                object obj = ResourceManager.GetObject("icon_filter_16_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_no_filter_16 {
            get {
                object obj = ResourceManager.GetObject("icon_no_filter_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_no_filters_16 {
            get {
                object obj = ResourceManager.GetObject("icon_no_filters_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap icon_refresh_2x {
            get {
                object obj = ResourceManager.GetObject("icon_refresh_2x", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap info {
            get {
                object obj = ResourceManager.GetObject("info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_analizar_enter_24x24 {
            get {
                object obj = ResourceManager.GetObject("list_analizar_enter_24x24", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_analizar_expresion_36x36 {
            get {
                object obj = ResourceManager.GetObject("list_analizar_expresion_36x36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_analizar_fondo_36x36 {
            get {
                object obj = ResourceManager.GetObject("list_analizar_fondo_36x36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_btn_help_18x18 {
            get {
                object obj = ResourceManager.GetObject("list_btn_help_18x18", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_colorpicker_50x25 {
            get {
                object obj = ResourceManager.GetObject("list_colorpicker_50x25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_colorpicker_font_50x25 {
            get {
                object obj = ResourceManager.GetObject("list_colorpicker_font_50x25", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_mostrar_filas_36x36 {
            get {
                object obj = ResourceManager.GetObject("list_mostrar_filas_36x36", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap list_oper {
            get {
                object obj = ResourceManager.GetObject("list_oper", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap log_file_icon {
            get {
                object obj = ResourceManager.GetObject("log_file_icon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap log_file_icon_disabled {
            get {
                object obj = ResourceManager.GetObject("log_file_icon_disabled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap mant_list_16 {
            get {
                object obj = ResourceManager.GetObject("mant_list_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_first {
            get {
                object obj = ResourceManager.GetObject("move_first", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_last {
            get {
                object obj = ResourceManager.GetObject("move_last", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_next {
            get {
                object obj = ResourceManager.GetObject("move_next", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap move_previous {
            get {
                object obj = ResourceManager.GetObject("move_previous", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap new_function {
            get {
                object obj = ResourceManager.GetObject("new_function", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sage_city30x30 {
            get {
                object obj = ResourceManager.GetObject("sage_city30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sage_sugerencias30x30 {
            get {
                object obj = ResourceManager.GetObject("sage_sugerencias30x30", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_Autofactura {
            get {
                object obj = ResourceManager.GetObject("sello_Autofactura", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_aceptado {
            get {
                object obj = ResourceManager.GetObject("sello_aceptado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_aparcado {
            get {
                object obj = ResourceManager.GetObject("sello_aparcado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sello_traspasado {
            get {
                object obj = ResourceManager.GetObject("sello_traspasado", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap sign_scan {
            get {
                object obj = ResourceManager.GetObject("sign_scan", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap skype_32 {
            get {
                object obj = ResourceManager.GetObject("skype_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap skype_gray_32 {
            get {
                object obj = ResourceManager.GetObject("skype_gray_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap some_payments {
            get {
                object obj = ResourceManager.GetObject("some_payments", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap some_receipts {
            get {
                object obj = ResourceManager.GetObject("some_receipts", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap stamp_finished {
            get {
                object obj = ResourceManager.GetObject("stamp_finished", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_control {
            get {
                object obj = ResourceManager.GetObject("user_control", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_delete_16 {
            get {
                object obj = ResourceManager.GetObject("user_delete_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_gauge_16 {
            get {
                object obj = ResourceManager.GetObject("user_gauge_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_list_access_16 {
            get {
                object obj = ResourceManager.GetObject("user_list_access_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_new_16 {
            get {
                object obj = ResourceManager.GetObject("user_new_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_password_16 {
            get {
                object obj = ResourceManager.GetObject("user_password_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_screen_desktop_16 {
            get {
                object obj = ResourceManager.GetObject("user_screen_desktop_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_special_access_16 {
            get {
                object obj = ResourceManager.GetObject("user_special_access_16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap user_usability {
            get {
                object obj = ResourceManager.GetObject("user_usability", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap widget_graphic_no_configure {
            get {
                object obj = ResourceManager.GetObject("widget_graphic_no_configure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap widget_report_no_configure {
            get {
                object obj = ResourceManager.GetObject("widget_report_no_configure", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap working_animated4 {
            get {
                object obj = ResourceManager.GetObject("working_animated4", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
