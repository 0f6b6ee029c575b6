namespace WelmeRex.StdLib.BaseUtil
{
    /// <summary>
    /// Marks a class whose members can be copied from another instance with CopyMember.
    /// </summary>
    public interface ICopyMember
    {
    }
}
