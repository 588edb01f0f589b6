/*
 * Adapter that offers every file in a given directory as an image view sized from the screen.
 * Count and GetView both call Thumb, which lists the directory again on each call, so files added
 * or removed show up on the next call, and an empty directory gives Count 0. Each view loads its
 * file path as a URI and stores that path in its Tag.
 */
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Content.Res;
using Android.Net;
using Android.Views;
using Android.Widget;
using Java.Lang;
using Entidades;
using Extensions;

namespace GalvaVan
{
    public class ImageAdapter : BaseAdapter
    {
        Context context;
        string diretorio;
        private int[] thumbIds = { Resource.Drawable.anuncio1, Resource.Drawable.anuncio2, Resource.Drawable.anuncio3, Resource.Drawable.anuncio4, Resource.Drawable.anuncio5, Resource.Drawable.anuncio6, Resource.Drawable.anuncio8 };

        public ImageAdapter(Context contexto, string diretorio)
        {
            context = contexto;
            this.diretorio = diretorio;
        }
        public override int Count//saber quantas imagens tem na subpasta
        {
            get { return this.Thumb().Count; }
        }
        public override Java.Lang.Object GetItem(int position)
        {
            return null;           
        }
        public override long GetItemId(int position)
        {
            return 0;
        }
        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // The size comes from the system display metrics, not from the passed context.
            int alturaTela = Resources.System.DisplayMetrics.HeightPixels;
            int larguraTela = Resources.System.DisplayMetrics.WidthPixels;
            ImageView imagem = new ImageView(context);

             
            Android.Net.Uri uri;
            List<ImgFile> thumb = this.Thumb();
            for (int z = 0; z < thumb.Count; z++)
            {
                // Each pass reads thumb[position], so the view ends up showing the file at
                // position.
                uri = Android.Net.Uri.Parse(thumb[position].FileName.ToString());
                imagem.SetImageURI(uri);
                imagem.LayoutParameters = new Gallery.LayoutParams(larguraTela.ConvertPXtoPercent(95), alturaTela.ConvertPXtoPercent(50));
                imagem.SetScaleType(ImageView.ScaleType.FitXy);
                // Tag holds the file path, readable from the view later.
                imagem.Tag = thumb[position].FileName.ToString();
            }
            return imagem;
        }
        public List<ImgFile> Thumb()
        {
            List<ImgFile> imgFiles = new List<ImgFile>();
            // Directory.GetFiles returns full paths, in no guaranteed order.
            string[] arquivos = Directory.GetFiles(diretorio);
            for (int i = 0; i < arquivos.Length; i++)
            {
                imgFiles.Add(new ImgFile { FileName = arquivos[i] });
            }
            return imgFiles;
        }
    }
}
