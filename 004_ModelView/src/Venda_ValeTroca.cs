/*
 * Holds company text fields, a cupom number and dates; DataEmissao is a preformatted string while
 * DataVenda stays a DateTime.
 */
using System;

namespace ModelView
{
    public class Venda_ValeTroca
    {

        public string NomeEmpresa { get; set; }
        public string EnderecoEmpresa { get; set; }
        public string CepCidadeEmpresa { get; set; }
        public string DataEmissao { get; set; }
        public int NumeroCupom { get; set; }
        public DateTime DataVenda { get; set; }
        public int QtdDiasTroca { get; set; }

    }
}
