using System.ComponentModel;
using System.Xml.Serialization;
using AdminConsole.UI.Commands;

namespace AdminConsole.UI.Models
{
    /// <summary>
    /// 画面モデルの基底クラス
    /// DiscardChanges属性のプロパティが変更されると CanDiscardExecute（未保存の編集あり）が立つ
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private bool canDiscardExecute;

        /// <summary>
        /// 読込・保存後に変更されたかどうか（設定ファイルには書かない）
        /// </summary>
        [XmlIgnore]
        public bool CanDiscardExecute
        {
            get { return canDiscardExecute; }
            set
            {
                canDiscardExecute = value;
                OnPropertyChanged("CanDiscardExecute");
            }
        }

        protected void OnPropertyChanged(string name)
        {
            var prop = GetType().GetProperty(name);
            if (prop != null && prop.IsDefined(typeof(DiscardChangesAttribute), true))
            {
                CanDiscardExecute = true;
            }

            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(name));
            }
        }

        /// <summary>
        /// 現在の値を基準とし、未保存の編集なしにする
        /// </summary>
        public void ResetDiscardCommand()
        {
            CanDiscardExecute = false;
        }
    }
}
