namespace Entidades
{
    /// <summary>
    /// Sale operation lookup (Codigo, Nome), the same shape as Vendasz_cOP.
    /// </summary>
    public class VendasCab_Operacoes : Vendasz_cOP
    {
    }
}
