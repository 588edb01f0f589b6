/*
 * Plain data holders: ReciboPgto gathers the values of one paid instalment, and RegimeTributario
 * pairs a numeric code with a name and can list a fixed set of them.
 */
using System.Collections.Generic;

namespace Entidades
{
    public class ReciboPgto
    {
        public int CodigoCab { get; set; }
        public string nomePessoa { get; set; }
        public string CpfPessoa { get; set; }
        public string nomeUsuario { get; set; }
        public int NumeroCupom { get; set; }
        public string Forma_Pgto { get; set; }
        public System.DateTime DataPgto { get; set; }
        public string NumeroParcela { get; set; }
        public decimal ValorParcela { get; set; }
        public decimal ValorJuros { get; set; }
        public decimal ValorDesconto { get; set; }
        public decimal ValorPago { get; set; }
        public decimal SaldoDevedor { get; set; }
    }

    public class RegimeTributario
    {
        public int Codigo { get; set; }
        public string Nome { get; set; }

        /// <summary>
        /// Builds a new list of the same three fixed entries on each call, so callers may change it
        /// freely; the method is per instance, so a RegimeTributario must exist to call it.
        /// </summary>
        public List<RegimeTributario> Todos()
        {
            return new List<RegimeTributario>
            {
                new RegimeTributario{ Codigo = 1, Nome = "SIMPLES NACIONAL"},
                new RegimeTributario{ Codigo = 2, Nome = "SIMPLES NACIONAL COM EXCESSO DE RECEITA"},
                new RegimeTributario{ Codigo = 3, Nome = "REGIME NORMAL"},
            };
        }
    }
}
