/// <summary>
/// Two build variants with explicit values zero and one.
/// </summary>
public enum AppType
{
    GooglePlay_iOsFree = 0,
    Amazon_iOsFull = 1
}
