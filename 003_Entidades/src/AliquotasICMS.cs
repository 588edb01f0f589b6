/*
 * Builds a fixed two-entry list of state records, each with an abbreviation, an IBGE state code
 * and a decimal Aliquota, and looks up the Aliquota for a given abbreviation.
 */
using System.Collections.Generic;
using System.Linq;

namespace Entidades
{
    public class AliquotasICMS
    {
        public int CodUF_IBGE { get; set; }

        public decimal Aliquota { get; set; }
        public string UF { get; set; }

        public static List<AliquotasICMS> Aliquotas()
        {
            return new List<AliquotasICMS>()
                {
                    new AliquotasICMS { Aliquota = 18, UF = "BA", CodUF_IBGE = 29 }, //Bahia
                    new AliquotasICMS { Aliquota = 18, UF = "SE", CodUF_IBGE = 28 }, //Sergipe
                };
        }
        public static decimal obterAliquotaUF(string UF)
        {
            // The argument is upper-cased before the comparison, so "ba" finds the BA entry.
            // Aliquotas() builds a new list on each call. An unknown abbreviation returns 0 rather
            // than failing.
            List<AliquotasICMS> l = Aliquotas().Where(x => x.UF == UF.ToUpper()).ToList();
            if (l.Count == 0)
            {
                return 0;
            }
            else
            {
                return l[0].Aliquota;
            }
        }
    }
}
