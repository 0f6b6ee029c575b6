namespace WelmeRex.StdLib.UniqueIDs
{
    /// <summary>
    /// An object identified by a unique id.
    /// </summary>
    public interface IUid<T>
    {
        T Uid { get; set; }
    }
}
