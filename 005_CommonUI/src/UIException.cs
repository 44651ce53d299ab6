/*
 * Application exception carrying an error code. Message prefixes the code, and two helpers show
 * that message in a caution box or a Yes/No box.
 */
using System;
using Common.UI.Utility;

namespace Common.UI
{
    //例外用クラス
    public class UIException : Exception
    {

        #region プロパティ

        /// <summary>
        /// エラーコード
        /// </summary>
        public string Code
        {
            get;
            protected set;
        }

        /// <summary>
        /// メッセージ
        /// </summary>
        public override string Message
        {
            get
            {
                if (string.IsNullOrEmpty(this.Code))
                {
                    return base.Message;
                }
                // With Code "E01" and message "failed" this returns "[E01] failed"; a null or
                // empty code returns the bare message.
                return string.Format("[{0}] {1}", this.Code, base.Message);
            }
        }

        #endregion

        #region コンストラクタ

        public UIException(string code, string message)
            : base(message)
        {
            this.Code = code;
        }

        public UIException(string code, string message, Exception innerException)
            : base(message, innerException)
        {
            this.Code = code;
        }

        #endregion

        #region メソッド

        //通常エラーのメッセージ表示を行うメソッド
        public virtual void ShowMessage()
        {
            WindowUtility.ShowCautionMessageBox("エラー", this.Message);
        }

        //中断許可エラーのメッセージ表示を行うメソッド
        public virtual bool ShowYesNoMessage()
        {
            var dialogResult = false;

            // Yes maps to true; any other result gives false.
            if (WindowUtility.ShowMessageBox("エラー", this.Message) == System.Windows.MessageBoxResult.Yes)
            {
                dialogResult = true;
            }

            return dialogResult;
        }

        public override string ToString()
        {
            // Unlike Message, the prefix is added even when Code is empty, giving "[] " before the
            // base text.
            return string.Format("[{0}] {1}", this.Code, base.ToString());
        }

        #endregion

    }
}
