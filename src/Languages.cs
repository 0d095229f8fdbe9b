/// <summary>
/// Game languages.
/// </summary>
public enum Languages
{
    /// <summary>
    /// Implicit values 0 to 10, so reordering changes each member's number.
    /// </summary>
    TR,
    EN,
    PT,
    KR,
    FR,
    DE,
    ES,
	RU,
	IT,
	AR,
	ZH
}
