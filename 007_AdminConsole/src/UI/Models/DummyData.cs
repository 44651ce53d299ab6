/*
 * Supplies the warning/failure row type and a factory that returns a new empty list on every call,
 * so anything bound to it shows no rows.
 */
using System.Collections.Generic;

namespace AdminConsole.UI.Models
{
    /// <summary>
    /// 警告・障害一覧のダミー行
    /// </summary>
    public class DummyWarnFailure
    {
    }

    /// <summary>
    /// 画面のダミーデータ
    /// </summary>
    public static class DummyData
    {
        /// <summary>
        /// 警告・障害のダミー一覧（画面はこの一覧を表示しないので空）
        /// </summary>
        public static List<DummyWarnFailure> getDummyWarnFailureList()
        {
            return new List<DummyWarnFailure>();
        }
    }
}
