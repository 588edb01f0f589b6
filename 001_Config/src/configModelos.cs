using System.Xml.Serialization;

/// <summary>
/// Tipo de impressora ativa (Cupom Normal, ou Bobina 44 Col.)
/// </summary>
public enum TipoImpressora
{
    /// <summary>
    /// XmlSerializer stores the member name, not its number, so renaming a member here makes
    /// existing files fail to load, while changing the numbers does not affect them.
    /// </summary>
    NENHUMA = 0,

    BOBINA46COL = 1,
    
    A4 = 2,

    A4DETALHADO = 3,
    
    A4DUPLICADO = 4
}

/// <summary>
/// Tipo de PDV
/// </summary>
public enum tipoPDV
{
    /// <summary>
    /// Padrão - venda normal
    /// </summary>
    NORMAL = 1,
    /// <summary>
    /// impressora etiquetadora ? normal ?
    /// </summary>
    DELIVERY  = 2,
    /// <summary>
    /// Agenda
    /// </summary>
    AGENDA = 3,
    /// <summary>
    /// Calçados
    /// </summary>
    CALCADOS = 4,
    /// <summary>
    /// Delivery
    /// </summary>
    DELIVERY_TOUCH = 5,
    PDV = 6,
    RESTAURANTE = 7,
    MarketeriaUmaTela = 8,
    MarketeriaDuasTelas = 9,
    Crediario = 10,
}

/// <summary>
/// The default value 0 is Compacta, so a file saved without this element loads with the compact
/// print type.
/// </summary>
public enum tipoImpressao
{
    Compacta = 0,
    Normal = 1,
    Detalhada = 2
}
