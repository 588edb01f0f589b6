using System.Collections.Generic;

namespace Entidades
{
    /// <summary>
    /// Tax regime code; 3 is the value CFOP checks to add CST codes directly.
    /// </summary>
    public class CRT
    {
        public int Codigo { get; set; }
        public string  Nome { get;set;}

        /// <summary>
        /// Instance method that returns a new list on each call, with codes 0 to 3.
        /// </summary>
        public List<CRT> todos(){
            return new List<CRT>()
            {
                new CRT  (){Codigo = 0, Nome = "PESSOA FISICA"},
                new CRT(){Codigo = 1, Nome = "SIMPLES NACIONAL"},
                new CRT(){Codigo = 2, Nome = "SIMPLES NACIONAL COM EXCESSO DE RECEITA BRUTA"},
                new CRT(){ Codigo = 3, Nome = "REGIME NORMAL" },
            };
        }
    }
}
