/*
 * Quantity per product, keyed by CodProduto and held as a decimal so fractional quantities fit.
 */
using System.ComponentModel.DataAnnotations;

namespace Entidades
{

    public class EstoqueAtual
    {
        [Key]
        public int CodProduto { get; set; }

        public decimal Qtd { get; set; }
    }
}
