/*
 * Code and name, up to 255 characters, for a machine entry, keyed by Codigo.
 */
#region

using System.ComponentModel.DataAnnotations;

#endregion

namespace Entidades
{
    public class XEROX_Maquinas
    {
        [Key]
        public int Codigo { get; set; }

        [StringLength(255)]
        public string Nome { get; set; }
    }
}
