using System;
using System.IO;
using System.Windows.Forms;
using brinoria.images;
using brinoria.db;
using brinoria.functions;
using System.Drawing;
using brinoria.@global;


namespace brinoria.objetos {
   public class ewpicturebox : PictureBox {

      public ewpicturebox() {
         // Creamos la fuente para que quede registrada en todos los ewpictureBox que lo soliciten
         if (!this.DesignMode) {
				this.Font = new System.Drawing.Font("Arial", 9.5F);
         }
      }

      /// <summary>
      /// Carga la imagen en el control
      /// </summary>
      /// <param name="tcNombreFichero">fichero</param>
      /// <returns>true si la imagen es cargada con éxito</returns>
      public bool _LoadFromFile(string tcNombreFichero) {
         bool result = false;
         if (!string.IsNullOrWhiteSpace(tcNombreFichero)) {
            if (!Path.IsPathRooted(tcNombreFichero)) {
               tcNombreFichero = Path.Combine(FUNCTIONS._GetDefaultDestinationPath(), Path.GetFileName(tcNombreFichero));
            }
            if (File.Exists(tcNombreFichero)) {
               try {
						// The picture is loaded into memory from a temp copy, so no file stays
						// locked and the source stays free to replace or delete.
						string temp = Path.GetTempFileName();
						try {
							File.Copy(tcNombreFichero, temp, true);
							Image old = this.Image;
							this.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(temp)));
							if (old != null && old == this.loadedImage) old.Dispose();
							this.loadedImage = this.Image;
						} finally {
							File.Delete(temp);
						}
						result = true;
					} catch (Exception ex) {
						// On failure the current picture stays and the error is logged.
						result = false;
						DB.Registrar_Error(ex);
					}
            } else {
               this.Image = (Image)brinoria.images.Properties.Resources.message_warning_64;
            }
         } else {
            this.Image = (Image)brinoria.images.Properties.Resources.picture_no_available;
         }
         return result;
      }

      Image loadedImage;
      bool disposed;
      protected override void Dispose(bool disposing) {
         // Repeated Dispose calls are ignored. The picture is detached only on explicit disposal.
         if (this.disposed) return;
         if (disposing) {
            this.Image = null;
         }
         this.disposed = true;
         base.Dispose(disposing);
      }
   }
}
