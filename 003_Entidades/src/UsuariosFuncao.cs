namespace Entidades
{
    /// <summary>
    /// User function lookup (Codigo, Nome), the same shape as Empregados_Funcao.
    /// </summary>
    public class UsuariosFuncao : Empregados_Funcao
    {
    }
}
