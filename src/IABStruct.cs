/// <summary>
/// Pairs one string key with one string value.
/// </summary>
public struct IABStruct
{
    public string _key;
    public string _val;
}
