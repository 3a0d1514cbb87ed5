/// <summary>
/// Three gender values, with UNKNOW as the zero default.
/// </summary>
public enum Gender
{
    UNKNOW,
    MALE,
    FEMALE
}
