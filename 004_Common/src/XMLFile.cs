namespace Common
{
    /// <summary>
    /// XMLIOで読み書きできるクラスの目印
    /// </summary>
    public interface XMLFile
    {
    }
}
