/*
 * Carrier for an image's bytes, its file name and a folder name, with no key or validation
 * attributes.
 */
namespace Entidades
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    public class ImgFile
    {
        public byte[] BytesImg { get; set; }
        public string FileName { get; set; }
        public string Pasta { get; set; }
    }
}
