using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    /// <summary>
    /// State (unidade federativa): code, abbreviation and name.
    /// </summary>
    public class UFs
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int CodUF { get; set; }
        public string UF { get; set; }
        public string Nome { get; set; }
    }
}
