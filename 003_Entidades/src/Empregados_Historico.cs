/*
 * One record per CodigoPessoa entry, linking a function code and a situation code with decimal
 * fields for fixed salary, other expenses, production and commission. DataAdm and DataDem are
 * stored as date-only columns and may be null. Excluido and Agora are the nullable flag and
 * timestamp pair also used by other entities.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    public class Empregados_Historico
    {
        [Key]
        public int Codigo { get; set; }
        public int CodigoPessoa { get; set; }
        public int CodigoFuncao { get; set; }
        [Column(TypeName = "date")]
        public DateTime? DataAdm { get; set; }
        [Column(TypeName = "date")]
        public DateTime? DataDem { get; set; }
        public decimal SalarioFixo { get; set; }
        public bool? ExameAdm { get; set; }
        public int CodigoUsuario { get; set; }
        public int CodigoSituacao { get; set; }

        public bool? Excluido { get; set; }
        public DateTime? Agora { get; set; }

        [StringLength(255)]
        public string MotivoDemissao { get; set; }
        public decimal OutrasDesp { get; set; }
        public decimal Producao { get; set; }
        public decimal Comissao { get; set; }
        public int QtdFilhos { get; set; }
    }
}
