using System.IO;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Views;

namespace GalvaVan.Misc
{
    public static class ExtensionMisc
    {
        /// <summary>
        /// A message with one button; the view given gets the focus when it is closed.
        /// </summary>
        public static void AlertMsg(this string titulo, string mensagem, string textoBotao, Context contexto, View focoAoFechar = null)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(contexto);
            builder.SetTitle(titulo);
            builder.SetMessage(mensagem);
            builder.SetPositiveButton(textoBotao, (s, e) =>
            {
                if (focoAoFechar != null)
                    focoAoFechar.RequestFocus();
            });
            builder.Show();
        }

        /// <summary>
        /// The image scaled to width x height, as JPEG.
        /// </summary>
        public static byte[] ResizeImageAndroid(byte[] imagem, int largura, int altura)
        {
            using (Bitmap original = BitmapFactory.DecodeByteArray(imagem, 0, imagem.Length))
            using (Bitmap redimensionada = Bitmap.CreateScaledBitmap(original, largura, altura, false))
            using (MemoryStream ms = new MemoryStream())
            {
                redimensionada.Compress(Bitmap.CompressFormat.Jpeg, 100, ms);
                return ms.ToArray();
            }
        }
    }
}
