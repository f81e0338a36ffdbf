/// <summary>
/// Declares an empty public class with no members or state.
/// </summary>
public class ObfuscationSettings
{
}
