/*
 * Plain listing row with Codigo, Modelo, Marca, valorVenda, nomePessoa, Cor, QtdPortas, Km, Ano,
 * the TipoCombustivel and TipoDirecao strings, and two bool flags.
 */
namespace ModelView
{
    public class ProdutosCarroMV
    {
        public int Codigo { get; set; }
        public string Modelo { get; set; }
        public string Marca { get; set; }
        public decimal valorVenda { get; set; }
        public string nomePessoa { get; set; }
        public string Cor { get; set; }
        public int QtdPortas { get; set; }
        public int Km { get; set; }
        public int Ano { get; set; }
        public string TipoCombustivel { get; set; }
        public string TipoDirecao { get; set; }
        public bool VidrosEletricos { get; set; }
        public bool ArCondicionado { get; set; }

    }
}
