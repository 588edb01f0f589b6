/*
 * Two plain classes: Pizza, holding a Sabor with its costs, values, slice counts and a
 * MateriaPrima list of ProdutoMV, and ProdutoMV itself.
 */
using System.Collections.Generic;

namespace ModelView
{
    public class Pizza
    {
        public Pizza()
        {
            // Created empty so items can be added without a null check.
            MateriaPrima = new List<ProdutoMV>();
        }

        public int SeqItem { get; set; }
        public int CodigoPizzaSabor { get; set; }
        public string Sabor { get; set; }
        public decimal CustoSabor { get; set; }
        /// <summary>
        /// CustoFatia and ValorFatias are stored values; nothing here derives them from CustoSabor,
        /// ValorSabor or QtdFatias.
        /// </summary>
        public decimal CustoFatia { get; set; }
        public decimal ValorSabor { get; set; }
        public decimal QtdFatias { get; set; }
        public decimal ValorFatias { get; set; }
        public string OBS { get; set; }
        public List<ProdutoMV> MateriaPrima { get; set; }
    }

    public class ProdutoMV
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public decimal Qtde { get; set; }
        public decimal Custo { get; set; }
        public decimal Venda { get; set; }
        public string Familia { get; set; }
        public string Marca { get; set; }
        public string Categoria { get; set; }
        public string OBS { get; set; }
    }
}
