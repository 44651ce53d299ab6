/*
 * The values are fixed at 0, 1 and 2, so an integer in that range casts directly to a member.
 */
namespace AdminConsole.UI.Models
{
    /// <summary>
    /// 警告・障害一覧の表示切替（表示切替ポップアップのボタンのTag 0～2）
    /// </summary>
    public enum WarnModel
    {
        ALL = 0,
        OCCURING = 1,
        ERRORINFO = 2,
    }
}
