/*
 * Code-and-name lookup pair, with Codigo as both key and primary field.
 */
#region

using System.ComponentModel.DataAnnotations;

#endregion

namespace Entidades
{
    public class Vendasz_cOP
    {
        [Key]
        [Field (IsPrimaryKey = true)]
        public int Codigo { get; set; }

        public string Nome { get; set; }
    }
}
