/// <summary>
/// Internal interface exposing one read-only flag, isSingletonObject, to its implementers.
/// </summary>
internal interface ISingletonMonoBehaviour
{
    bool isSingletonObject { get; }
}
