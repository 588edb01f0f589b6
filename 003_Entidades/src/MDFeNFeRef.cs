/*
 * Link row joining one VendasCab code to one MDFeCab code, stored with the user code, timestamp
 * and nullable Excluido flag.
 */
namespace Entidades
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    public class MDFeNFeRef
    {
        [Key]
        public int Codigo { get; set; }

        /// <summary>
        /// Both link codes are non-nullable ints, so Required never fails on them and a 0 passes
        /// validation.
        /// </summary>
        [Required(ErrorMessage = "MDFeNFeRef > Campo (CodigoCab_VendasCab) é requerido")]
        public int CodigoCab_VendasCab { get; set; }

        [Required(ErrorMessage = "MDFeNFeRef > Campo (CodigoCab_MDFeCab) é requerido")]
        public int CodigoCab_MDFeCab { get; set; }

        [Required(ErrorMessage = "MDFeNFeRef > Campo (CodigoUsuario) é requerido")]
        public int CodigoUsuario { get; set; }

        public Boolean? Excluido { get; set; }

        public DateTime Agora { get; set; }
    }
}
