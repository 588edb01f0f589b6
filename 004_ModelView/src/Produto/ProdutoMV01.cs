/*
 * Flat product record grouping identity, pricing, stock, classification and tax codes as settable
 * properties, with no logic, so keeping related fields consistent falls to whoever fills it.
 */
using System;

namespace ModelView.Produto
{
    public class ProdutoMV01
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }
        public string Apelido { get; set; }
        public decimal Custo { get; set; }
        public decimal valorVenda { get; set; }
        public decimal Estoque { get; set; }
        public string Marca { get; set; }
        public string Categoria { get; set; }
        public string Familia { get; set; }
        public int CodCategoria { get; set; }
        public int CodFamilia { get; set; }
        public int CodMarca { get; set; }
        /// <summary>
        /// Stored as a 64-bit number, so long barcodes fit but leading zeros are lost.
        /// </summary>
        public Int64 CodBarra { get; set; }
        public string CodEmpresa { get; set; }

        public string CodFornecedor { get; set; }

        public string CodFabrica { get; set; }

        public int CodTipo { get; set; }

        public int CodigoUsuario { get; set; }

        public string UNMED { get; set; }

        public string NCM { get; set; }
        public string CEST { get; set; }

        public decimal EstoqueMinimo { get; set; }

        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        public bool? Excluido { get; set; }

        public bool ItemSelecionado { get; set; }

        public string Combustivel_CodigoANP { get; set; }
    }
}
