/*
 * City record with an internal key, an IBGE code, a Nome of up to 35 characters and a UF of at
 * most 2 characters.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class cidades
    {
		[Field(IsPrimaryKey = true)]
		[Key]
		public int Codigo { get; set; }

		public int CodigoIBGE { get; set; }

		[StringLength(35)]
		public string Nome { get; set; }

		[StringLength(2)]
		public string UF { get; set; }

    }
}
