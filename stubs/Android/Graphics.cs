// Stand-in for the Android host (not the real Android API): Android.Graphics and
// Android.Graphics.Drawables. Nothing is drawn; colours and resources are only recorded.
// Bitmap hands on to System.Drawing (libgdiplus) for decoding, scaling and compressing.
using System;
using System.IO;

namespace Android.Graphics
{
    public struct Color : IEquatable<Color>
    {
        readonly uint argb;

        Color(uint argb) { this.argb = argb; }

        public byte A { get { return (byte)(argb >> 24); } }
        public byte R { get { return (byte)(argb >> 16); } }
        public byte G { get { return (byte)(argb >> 8); } }
        public byte B { get { return (byte)argb; } }

        public int ToArgb() { return unchecked((int)argb); }

        public static Color Argb(int alpha, int red, int green, int blue)
        {
            return new Color(((uint)(alpha & 0xFF) << 24) | ((uint)(red & 0xFF) << 16) | ((uint)(green & 0xFF) << 8) | (uint)(blue & 0xFF));
        }

        public static Color Rgb(int red, int green, int blue) { return Argb(255, red, green, blue); }

        public static Color AntiqueWhite { get { return new Color(0xFFFAEBD7); } }
        public static Color Black { get { return new Color(0xFF000000); } }
        public static Color Blue { get { return new Color(0xFF0000FF); } }
        public static Color DarkGray { get { return new Color(0xFFA9A9A9); } }
        public static Color DarkSlateBlue { get { return new Color(0xFF483D8B); } }
        public static Color DimGray { get { return new Color(0xFF696969); } }
        public static Color Gray { get { return new Color(0xFF808080); } }
        public static Color Green { get { return new Color(0xFF008000); } }
        public static Color LightGray { get { return new Color(0xFFD3D3D3); } }
        public static Color LightSlateGray { get { return new Color(0xFF778899); } }
        public static Color LightYellow { get { return new Color(0xFFFFFFE0); } }
        public static Color Orange { get { return new Color(0xFFFFA500); } }
        public static Color Purple { get { return new Color(0xFF800080); } }
        public static Color Red { get { return new Color(0xFFFF0000); } }
        public static Color SlateGray { get { return new Color(0xFF708090); } }
        public static Color Transparent { get { return new Color(0x00000000); } }
        public static Color White { get { return new Color(0xFFFFFFFF); } }

        public bool Equals(Color other) { return argb == other.argb; }
        public override bool Equals(object obj) { return obj is Color && Equals((Color)obj); }
        public override int GetHashCode() { return (int)argb; }
        public static bool operator ==(Color a, Color b) { return a.argb == b.argb; }
        public static bool operator !=(Color a, Color b) { return a.argb != b.argb; }
        public override string ToString() { return "#" + argb.ToString("X8"); }
    }

    public enum TypefaceStyle { Normal = 0, Bold = 1, Italic = 2, BoldItalic = 3 }

    [Flags]
    public enum PaintFlags { UnderlineText = 8, StrikeThruText = 16 }

    public sealed class Typeface : Java.Lang.Object
    {
        readonly string nome;

        Typeface(string nome) { this.nome = nome; }

        public static Typeface Default { get; } = new Typeface("default");
        public static Typeface DefaultBold { get; } = new Typeface("default-bold");
        public static Typeface SansSerif { get; } = new Typeface("sans-serif");

        public override string ToString() { return nome; }
    }

    /// <summary>A decoded image (System.Drawing underneath).</summary>
    public sealed class Bitmap : Java.Lang.Object
    {
        internal readonly System.Drawing.Bitmap Imagem;

        internal Bitmap(System.Drawing.Bitmap imagem) { Imagem = imagem; }

        public int Width { get { return Imagem.Width; } }
        public int Height { get { return Imagem.Height; } }

        public static Bitmap CreateScaledBitmap(Bitmap src, int dstWidth, int dstHeight, bool filter)
        {
            // The filter argument is ignored in this stub, so scaling always uses System.Drawing's
            // default interpolation, while Android uses filter to choose bilinear filtering.
            return new Bitmap(new System.Drawing.Bitmap(src.Imagem, dstWidth, dstHeight));
        }

        public bool Compress(CompressFormat format, int quality, Stream stream)
        {
            if (format == CompressFormat.Png)
            {
                Imagem.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                return true;
            }
            var codec = Array.Find(System.Drawing.Imaging.ImageCodecInfo.GetImageEncoders(), c => c.FormatID == System.Drawing.Imaging.ImageFormat.Jpeg.Guid);
            var parametros = new System.Drawing.Imaging.EncoderParameters(1);
            parametros.Param[0] = new System.Drawing.Imaging.EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
            Imagem.Save(stream, codec, parametros);
            return true;
        }

        protected override void Dispose(bool disposing) { Imagem.Dispose(); }

        public sealed class CompressFormat : Java.Lang.Object
        {
            CompressFormat() { }
            public static CompressFormat Jpeg { get; } = new CompressFormat();
            public static CompressFormat Png { get; } = new CompressFormat();
        }
    }

    public static class BitmapFactory
    {
        /// <summary>Decodes an image; null when the bytes are not an image (as on Android).</summary>
        public static Bitmap DecodeByteArray(byte[] data, int offset, int length)
        {
            try
            {
                var ms = new MemoryStream(data, offset, length);
                using (var imagem = System.Drawing.Image.FromStream(ms))
                    return new Bitmap(new System.Drawing.Bitmap(imagem));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}

namespace Android.Graphics.Drawables
{
    /// <summary>What a view's background is: a colour or a drawable resource id.</summary>
    public class Drawable : Java.Lang.Object
    {
    }

    public class ColorDrawable : Drawable
    {
        public ColorDrawable(Android.Graphics.Color color) { Color = color; }

        public Android.Graphics.Color Color { get; }
    }

    /// <summary>A drawable loaded from the app's resources (stand-in: only the id is kept).</summary>
    public class ResourceDrawable : Drawable
    {
        public ResourceDrawable(int resourceId) { ResourceId = resourceId; }

        public int ResourceId { get; }
    }
}
