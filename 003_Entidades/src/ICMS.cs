/*
 * Holds ICMS rate data per UF code and chooses an interstate rate between two UFs. TodasAliquotas
 * builds a fresh in-memory table of 28 entries, the 27 UF codes plus EX, each time it is called.
 * obterAliquotaInterEstadual looks the codes up in that table. When issuer and destination match,
 * it returns the table rate. Otherwise it returns 12, 7 or 4, based on the issuer's region and,
 * for Sul or Sudeste issuers, on the destination's region.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

    //Tabela Padrão Impostos - InterEstaduais
namespace Entidades
{
    public class ICMS
    {
        /// <summary>
        /// UF is the key, capped at two characters; lookups compare it against upper-cased input,
        /// so table entries must stay upper case.
        /// </summary>
        [Key]
        [StringLength(2)]
        public String UF { get; set; }

        /// <summary>
        /// Outside this class, Valor is the way to write the rate, because AliquotaICMS has a
        /// private setter; both read and write the same value.
        /// </summary>
        public decimal Valor
        {
            get { return AliquotaICMS; }
            set { AliquotaICMS = value; }
        }
        /// <summary>
        /// Range is enforced only when a DataAnnotations validator runs; the initializers in
        /// TodasAliquotas assign the value directly.
        /// </summary>
        [Range(0 , 99)]
        [Field(NotFieldTable = true)]
        public decimal AliquotaICMS { get; private set; }

        [Field(NotFieldTable = true)]
        public decimal pICMSInter { get; set; }
        
        [Range(60 , 100 )]
        [Field(NotFieldTable = true)]
        public decimal pICMSInterPart
        {
            //DIA: 1º de janeiro de cada ano a alíquota passar´por um acréscimo de 20 pontos percentuais
            get
            {
                // The result follows the machine clock's year: 60 in the first listed year, 80 in
                // the next, 100 in any later year, and 0 for any earlier year.
                if (DateTime.Now.Year == 2017)
                    return 60;
                else if (DateTime.Now.Year == 2018)
                    return 80;
                else if (DateTime.Now.Year > 2018)
                    return 100;
                else
                    return 0;
            }
        }
        
        [Range(0 , 2)]
        public decimal pFCPUFDest { get; set; }

        [Field(NotFieldTable = true)]
        public RegioesBrasil RegiaoUF { get; set; }

        /// <summary>
        /// Each call allocates a new list, and obterAliquotaInterEstadual calls it once when the
        /// UFs match and twice otherwise.
        /// </summary>
        public List<ICMS> TodasAliquotas()
        {
            //alíquota interna do estado ---> CONSONÂNCIA COM A SEFAZ DA UF
            return new List<ICMS>
                    {
                        new ICMS { UF = "AC" , AliquotaICMS = 17 , RegiaoUF = RegioesBrasil.Norte },
                        new ICMS { UF = "AL" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "AM" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Norte },
                        new ICMS { UF = "AP" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Norte },
                        new ICMS { UF = "BA" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "CE" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "DF" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Centroeste },
                        new ICMS { UF = "ES" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "GO" , AliquotaICMS = 17 , RegiaoUF = RegioesBrasil.Centroeste },
                        new ICMS { UF = "MA" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "MT" , AliquotaICMS = 17 , RegiaoUF = RegioesBrasil.Centroeste },
                        new ICMS { UF = "MS" , AliquotaICMS = 17 , RegiaoUF = RegioesBrasil.Centroeste },
                        new ICMS { UF = "MG" , AliquotaICMS = 17 , RegiaoUF = RegioesBrasil.Sudeste },
                        new ICMS { UF = "PA" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Norte },
                        new ICMS { UF = "PB" , AliquotaICMS = 17 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "PR" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Sul },
                        new ICMS { UF = "PE" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "PI" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "RN" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "RS" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Sul },
                        new ICMS { UF = "RJ" , AliquotaICMS = 20 , RegiaoUF = RegioesBrasil.Sudeste },
                        new ICMS { UF = "RO" , AliquotaICMS = 17.5m , RegiaoUF = RegioesBrasil.Norte },
                        new ICMS { UF = "RR" , AliquotaICMS = 17 , RegiaoUF = RegioesBrasil.Norte },
                        new ICMS { UF = "SC" , AliquotaICMS = 17 , RegiaoUF = RegioesBrasil.Sul },
                        new ICMS { UF = "SP" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Sudeste },
                        new ICMS { UF = "SE" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Nordeste },
                        new ICMS { UF = "TO" , AliquotaICMS = 18 , RegiaoUF = RegioesBrasil.Norte },
                        new ICMS { UF = "EX" , AliquotaICMS = 4, RegiaoUF = RegioesBrasil.Indefinido },
                    };
        }

        /// <summary>
        /// Codes are matched case-insensitively by upper-casing both; a null argument throws
        /// NullReferenceException at ToUpper.
        /// </summary>
        public decimal obterAliquotaInterEstadual(String UFEmiss , String UFDest) //UFEmiss  = emissor da nota  /  UFDest = Destinatário da Nota
        {
            // When the UFs match, the method returns that UF's table rate, e.g. SP and sp give 18;
            // an unknown code leaves FirstOrDefault null and the property access throws.
            if(UFEmiss.ToUpper() == UFDest.ToUpper())
                return TodasAliquotas().FirstOrDefault(l => l.UF.Equals(UFEmiss.ToUpper())).AliquotaICMS;
                        //alíquota interna para operações e prestações internas acobertadas por isenção ou não-incidência, 
            //observado o disposto no inciso V do § 4º do art. 155 da Consntituição Federal;
            var UFEm = TodasAliquotas().FirstOrDefault(l => l.UF == UFEmiss.ToUpper());
            // UFDt is dereferenced only in the Sul/Sudeste branch. An unknown destination
            // therefore still gets 12 from a Norte, Nordeste or Centroeste issuer, or 4 from EX.
            // An unknown issuer throws at the switch.
            var UFDt = TodasAliquotas().FirstOrDefault(l => l.UF == UFDest.ToUpper());

            switch (UFEm.RegiaoUF)
            {
                case RegioesBrasil.Norte: //MODELO XX
                case RegioesBrasil.Nordeste: //MODELO XX
                case RegioesBrasil.Centroeste: //MODELO XX

                     // An issuer in any of these three regions gets 12 whatever the destination,
                     // e.g. AM to SP returns 12.
                     return 12;

                case RegioesBrasil.Sul:  //MODELO XY
                case RegioesBrasil.Sudeste:
                    
                    // A Sul or Sudeste issuer gets 7 when the destination lies outside both
                    // regions, e.g. PR to BA gives 7; inside them it gets 12, e.g. RS to SP gives
                    // 12.
                    if (UFDt.RegiaoUF != RegioesBrasil.Sul && UFDt.RegiaoUF != RegioesBrasil.Sudeste)
                    return 7; 
                    else
                    return 12;
                
                case RegioesBrasil.Indefinido:// Importação/Exportação
                    
                    // In the table only EX carries Indefinido, so this path runs when EX is the
                    // issuer and the destination differs.
                    return 4;
                

                // Reached for any RegioesBrasil value not handled by the cases above.
                default:
                    throw new Exception("Região não esperada.");
            }
        }
    }
}
