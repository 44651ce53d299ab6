using System;

namespace AdminConsole.UI.Commands
{
    /// <summary>
    /// 変更すると未保存の編集ありとなるプロパティに付ける（ModelBase.CanDiscardExecute）
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class DiscardChangesAttribute : Attribute
    {
    }
}
