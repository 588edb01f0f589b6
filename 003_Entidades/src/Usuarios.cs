using System.ComponentModel.DataAnnotations;

namespace Entidades
{
    /// <summary>
    /// User of the app; the function name comes from UsuariosFuncao and is not a stored column.
    /// </summary>
    public class Usuarios
    {
        [Key]
        [Field(IsPrimaryKey = true)]
        public int Codigo { get; set; }
        public int CodigoIdentificacao { get; set; }
        public string Nome { get; set; }
        public string Senha { get; set; }
        public int CodigoFuncao { get; set; }
        public bool AlteraProduto { get; set; }
        public bool Ret_AlteraTabPreco { get; set; }

        [Field(NotFieldTable = true)]
        public string funcaoUsuario { get; set; }
        /// <summary>
        /// A user's code as the sale's user.
        /// </summary>
        [Field(NotFieldTable = true)]
        public int CodigoUsuario { get { return Codigo; } }
    }
}
