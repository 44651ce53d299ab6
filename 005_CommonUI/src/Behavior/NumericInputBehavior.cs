/*
 * Restricts WPF TextBox input to non-negative decimal digits through three attached boolean
 * properties: IsNumericInput for plain integers, IsHourInput for 0–23 and IsTimeInput for 0–59.
 * Setting a property runs its change callback, which detaches the handlers from the TextBox and
 * reattaches them when the new value is true. The handlers are a KeyDown filter that refuses
 * non-digit keys, a paste handler that cancels pastes that are not all half-width digits, and a
 * TextChanged handler that normalizes or clamps the text. The hour and minute modes also pad a
 * single digit to two when focus leaves. Elements that are not TextBox are ignored.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Text;
using System.Text.RegularExpressions;

namespace Common.UI.Behavior
{
    /// <summary>
    /// 十進数入力のテキストブロック挙動拡張クラス
    /// </summary>
    public static class NumericInputBehavior
    {
        /// <summary>
        /// アタッチドプロパティ:IsNumericInput
        /// </summary>
        public static readonly DependencyProperty IsNumericInputProperty =
            DependencyProperty.RegisterAttached("IsNumericInput",
                                                typeof(bool),
                                                typeof(NumericInputBehavior),
                                                new PropertyMetadata(false, OnIsNumericInputPropertyChanged));

        /// <summary>
        /// アタッチドプロパティ:IsHourInput
        /// </summary>
        public static readonly DependencyProperty IsHourInputProperty =
            DependencyProperty.RegisterAttached("IsHourInput",
                                                typeof(bool),
                                                typeof(NumericInputBehavior),
                                                new PropertyMetadata(false, OnIsHourInputPropertyChanged));

        /// <summary>
        /// アタッチドプロパティ:IsTimeInput
        /// </summary>
        public static readonly DependencyProperty IsTimeInputProperty =
            DependencyProperty.RegisterAttached("IsTimeInput",
                                                typeof(bool),
                                                typeof(NumericInputBehavior),
                                                new PropertyMetadata(false, OnIsTimeInputPropertyChanged));


        #region アタッチドプロパティの取得/設定

        /// <summary>
        /// アタッチドプロパティ:IsNumericInputの取得
        /// </summary>
        /// <param name="dependencyObject">依存関係オブジェクト</param>
        /// <returns>アタッチドプロパティ:IsNumericInput</returns>
        public static bool GetIsNumericInput(DependencyObject dependencyObject)
        {
            // XAML and bindings reach the attached property through this Get/Set pair by WPF
            // naming convention; the value defaults to false, so no handlers exist until it is set
            // true.
            return (bool)dependencyObject.GetValue(IsNumericInputProperty);
        }

        /// <summary>
        /// アタッチドプロパティ:IsNumericInputの設定
        /// </summary>
        /// <param name="dependencyObject">依存関係オブジェクト</param>
        /// <param name="isNumericInput">アタッチドプロパティ:IsNumericInput</param>
        public static void SetIsNumericInput(DependencyObject dependencyObject, bool isNumericInput)
        {
            // Assigning a different value runs OnIsNumericInputPropertyChanged, which rewires the
            // handlers; assigning the value it already holds raises no change callback.
            dependencyObject.SetValue(IsNumericInputProperty, isNumericInput);
        }

        /// <summary>
        /// アタッチドプロパティ:IsHourInputの取得
        /// </summary>
        /// <param name="dependencyObject">依存関係オブジェクト</param>
        /// <returns>アタッチドプロパティ:IsHourInput</returns>
        public static bool GetIsHourInput(DependencyObject dependencyObject)
        {
            // The change callback reads the property through this getter after the change, so it
            // sees the new value.
            return (bool)dependencyObject.GetValue(IsHourInputProperty);
        }

        /// <summary>
        /// アタッチドプロパティ:IsHourInputの設定
        /// </summary>
        /// <param name="dependencyObject">依存関係オブジェクト</param>
        /// <param name="isHourInput">アタッチドプロパティ:IsHourInput</param>
        public static void SetIsHourInput(DependencyObject dependencyObject, bool isHourInput)
        {
            dependencyObject.SetValue(IsHourInputProperty, isHourInput);
        }

        /// <summary>
        /// アタッチドプロパティ:IsTimeInputの取得
        /// </summary>
        /// <param name="dependencyObject">依存関係オブジェクト</param>
        /// <returns>アタッチドプロパティ:IsTimeInput</returns>
        public static bool GetIsTimeInput(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(IsTimeInputProperty);
        }

        /// <summary>
        /// アタッチドプロパティ:IsTimeInputの設定
        /// </summary>
        /// <param name="dependencyObject">依存関係オブジェクト</param>
        /// <param name="isTimeInput">アタッチドプロパティ:IsTimeInput</param>
        public static void SetIsTimeInput(DependencyObject dependencyObject, bool isTimeInput)
        {
            dependencyObject.SetValue(IsTimeInputProperty, isTimeInput);
        }

        #endregion


        #region テキスト入力制御

        /// <summary>
        /// 数値入力判別
        /// </summary>
        /// <param name="sender">テキストボックスキーダウンイベント発生オブジェクト</param>
        /// <param name="keyEvent">テキストボックスキーダウンイベントデータ</param>
        /// <remarks>
        /// 0～9・BackSpace・Delete・Tab・Enter以外の入力があった場合肯定イベント以外を検出した入力はキャンセルされます。
        /// </remarks>
        private static void CheckWhetherNumericInput(object sender, KeyEventArgs keyEvent)
        {
            // Allows digit keys from the main row (without Shift, which gives symbols) and the
            // numeric pad, plus Back, Delete, Tab and Enter. Every other key that reaches KeyDown
            // is rejected.
            if (((Key.D0 <= keyEvent.Key) && (keyEvent.Key <= Key.D9) && ((keyEvent.KeyboardDevice.Modifiers & ModifierKeys.Shift) == 0))
             || ((Key.NumPad0 <= keyEvent.Key) && (keyEvent.Key <= Key.NumPad9))
             || ((Key.Back == keyEvent.Key) || (Key.Delete == keyEvent.Key))
             || ((Key.Tab == keyEvent.Key) || (Key.Enter == keyEvent.Key)))
            {
                /* すべて問題なしのため何もしない。*/
            }
            else
            {
                // Marking the event handled is how a key is refused; no text is changed here.
                keyEvent.Handled = true;
            }
        }

        /// <summary>
        /// 数値入力可否(スペースバー押下・貼り付け等)判別
        /// </summary>
        /// <param name="sender">テキストボックスキーダウンイベント発生オブジェクト</param>
        /// <param name="dataObjectPastingEvent">データオブジェクトペーストイベントデータ</param>
        /// <remarks>
        /// 半角数値以外のペーストはペーストイベントがキャンセルされます。
        /// </remarks>
        private static void CheckWhetherNumericPast(object sender, DataObjectPastingEventArgs dataObjectPastingEvent)
        {
            // Pastes into anything other than a TextBox pass through untouched.
            if (sender is TextBox)
            {
                // Starts false, so every path that does not reach a successful regex match cancels
                // the paste.
                bool isFormatCorrect = false;

                /* ペーストキャストに失敗した場合にはstring型のデフォルト値であるNULLが入る。 */
                string pasteText = dataObjectPastingEvent.DataObject.GetData(typeof(string)) as string;

                // A half-width character takes one byte in Shift_JIS and a full-width one takes
                // two, so equal counts mean all characters are half-width: "12" gives 2 bytes for
                // 2 characters and continues, "１２" gives 4 for 2 and is refused.
                if (Encoding.GetEncoding("Shift_JIS").GetByteCount(pasteText) == pasteText.Length)
                { /* 半角の場合*/
                    // Anchored at both ends with *, so an empty paste matches and is allowed,
                    // while "12a" or "-5" fails.
                    string pattern = @"^[0-9]*$";

                    if (Regex.IsMatch(pasteText, pattern))
                    {
                        isFormatCorrect = true;
                    }
                }

                if (!isFormatCorrect)
                {
                    // CancelCommand stops the paste itself; setting Handled keeps later pasting
                    // handlers that skip handled events from acting on it.
                    dataObjectPastingEvent.CancelCommand();
                    dataObjectPastingEvent.Handled = true;
                }
            }
        }

        /// <summary>
        /// アタッチドプロパティ:IsNumericInputに変更があった時の処理
        /// </summary>
        /// <param name="sender">アタッチドプロパティ:IsNumericInputにアクセスできるオブジェクト</param>
        /// <param name="dependencyPropertyChangedEvent">依存関係プロパティ変更イベントデータ</param>
        private static void OnIsNumericInputPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            TextBox textBox = sender as TextBox;

            // Objects that are not TextBox keep the property value but get no behavior.
            if (null != textBox)
            {
                // Removing before adding keeps this callback from stacking copies; a new delegate
                // over the same static method compares equal to the stored one, and removing one
                // that was never added does nothing.
                textBox.KeyDown -= new KeyEventHandler(CheckWhetherNumericInput);
                textBox.TextChanged -= new TextChangedEventHandler(AdjustNumericInput);
                DataObject.RemovePastingHandler(textBox, new DataObjectPastingEventHandler(CheckWhetherNumericPast));

                // False leaves every handler detached, so clearing the property turns the behavior
                // off.
                if (GetIsNumericInput(textBox))
                {
                    textBox.KeyDown += new KeyEventHandler(CheckWhetherNumericInput);
                    textBox.TextChanged += new TextChangedEventHandler(AdjustNumericInput);
                    DataObject.AddPastingHandler(textBox, new DataObjectPastingEventHandler(CheckWhetherNumericPast));
                }
            }
        }

        #endregion

        #region テキスト補正制御

        /// <summary>
        /// 数値のテキスト入力補正
        /// </summary>
        /// <param name="sender">テキストボックスキーダウンイベント発生オブジェクト</param>
        /// <param name="textChangedEvent">テキストボックステキスト変更イベントデータ</param>
        private static void AdjustNumericInput(object sender, TextChangedEventArgs textChangedEvent)
        {
            TextBox textBox = sender as TextBox;

            if (null != textBox)
            {
                // Empty text is left alone so the user can clear the box.
                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    int textNumber;
                    // Leading zeros are dropped, so "007" becomes "7"; text too large for an int,
                    // such as "99999999999", fails TryParse and is cleared.
                    if (int.TryParse(textBox.Text, out textNumber))
                    {
                        // Assigning Text raises TextChanged again; the nested call finds "7"
                        // already normalized, so it settles after one round.
                        textBox.Text = textNumber.ToString();
                    }
                    else
                    {
                        // Reached for any text int.TryParse rejects, including overflow.
                        textBox.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// 数値(時)のテキスト入力補正
        /// </summary>
        /// <param name="sender">テキストボックスキーダウンイベント発生オブジェクト</param>
        /// <param name="textChangedEvent">テキストボックステキスト変更イベントデータ</param>
        private static void AdjustHourInput(object sender, TextChangedEventArgs textChangedEvent)
        {
            TextBox textBox = sender as TextBox;

            if (null != textBox)
            {
                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    int textNumber;
                    if (int.TryParse(textBox.Text, out textNumber))
                    {
                        // Text such as "-3" is replaced with "00".
                        if (0 > textNumber)
                        {
                            textBox.Text = "00";
                        }
                        else if (23 < textNumber)
                        {
                            // Values over 23 are clamped, so typing "2" then "5" gives "25", which
                            // becomes "23"; values 0–23 keep the typed text, so "7" stays unpadded
                            // until focus leaves.
                            textBox.Text = "23";
                        }
                    }
                    else
                    {
                        // Unparsable or overflowing text is cleared.
                        textBox.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// 数値(時間)のテキスト入力補正
        /// </summary>
        /// <param name="sender">テキストボックスキーダウンイベント発生オブジェクト</param>
        /// <param name="textChangedEvent">テキストボックステキスト変更イベントデータ</param>
        private static void AdjustTimeInput(object sender, TextChangedEventArgs textChangedEvent)
        {
            TextBox textBox = sender as TextBox;

            if (null != textBox)
            {
                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    int textNumber;
                    if (int.TryParse(textBox.Text, out textNumber))
                    {
                        if (0 > textNumber)
                        {
                            // Text such as "-3" is replaced with "00".
                            textBox.Text = "00";
                        }
                        else if (59 < textNumber)
                        {
                            // Minutes over 59 are clamped, so "75" becomes "59"; values 0–59 are
                            // kept as typed.
                            textBox.Text = "59";
                        }
                    }
                    else
                    {
                        // Unparsable or overflowing text is cleared.
                        textBox.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// 数値(時間)のテキスト2桁補正
        /// </summary>
        /// <param name="sender">テキストボックスキーダウンイベント発生オブジェクト</param>
        /// <param name="routedEvent">ルーテッドイベントデータ</param>
        private static void AdjustTimeWhenLostFocus(object sender, RoutedEventArgs routedEvent)
        {
            TextBox textBox = sender as TextBox;

            if (null != textBox)
            {
                // Empty text stays empty rather than becoming "00".
                if (!string.IsNullOrEmpty(textBox.Text))
                {
                    int textNumber;
                    if (int.TryParse(textBox.Text, out textNumber))
                    {
                        // Only 0–9 are padded, so "5" becomes "05"; "05" parses to 5 and is padded
                        // to "05" again, so a repeated call leaves the text the same.
                        if (0 <= textNumber && 9 >= textNumber)
                        {
                            textBox.Text = "0" + textNumber.ToString();
                        }
                    }
                    else
                    {
                        // Unparsable text is cleared when focus leaves.
                        textBox.Text = "";
                    }
                }
            }
        }

        /// <summary>
        /// アタッチドプロパティ:IsHourInputに変更があった時の処理
        /// </summary>
        /// <param name="sender">アタッチドプロパティ:IsHourInputにアクセスできるオブジェクト</param>
        /// <param name="dependencyPropertyChangedEvent">依存関係プロパティ変更イベントデータ</param>
        private static void OnIsHourInputPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            TextBox textBox = sender as TextBox;

            if (null != textBox)
            {
                // Each handler removed here is the same one added below, so toggling the property
                // does not stack duplicates from this callback.
                textBox.KeyDown -= new KeyEventHandler(CheckWhetherNumericInput);
                textBox.TextChanged -= new TextChangedEventHandler(AdjustHourInput);
                textBox.LostFocus -= new RoutedEventHandler(AdjustTimeWhenLostFocus);
                // AdjustTimeWhenLostFocus takes RoutedEventArgs, and delegate contravariance lets
                // it serve as a KeyboardFocusChangedEventHandler because that event's args derive
                // from RoutedEventArgs.
                textBox.LostKeyboardFocus -= new KeyboardFocusChangedEventHandler(AdjustTimeWhenLostFocus);

                DataObject.RemovePastingHandler(textBox, new DataObjectPastingEventHandler(CheckWhetherNumericPast));

                if (GetIsHourInput(textBox))
                {
                    textBox.KeyDown += new KeyEventHandler(CheckWhetherNumericInput);
                    textBox.TextChanged += new TextChangedEventHandler(AdjustHourInput);
                    textBox.LostFocus += new RoutedEventHandler(AdjustTimeWhenLostFocus);
                    // Both focus events run the padding, which is idempotent, so two calls leave
                    // the same text.
                    textBox.LostKeyboardFocus += new KeyboardFocusChangedEventHandler(AdjustTimeWhenLostFocus);
                    DataObject.AddPastingHandler(textBox, new DataObjectPastingEventHandler(CheckWhetherNumericPast));
                }

            }
        }

        /// <summary>
        /// アタッチドプロパティ:IsTimeInputに変更があった時の処理
        /// </summary>
        /// <param name="sender">アタッチドプロパティ:IsTimeInputにアクセスできるオブジェクト</param>
        /// <param name="dependencyPropertyChangedEvent">依存関係プロパティ変更イベントデータ</param>
        private static void OnIsTimeInputPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            TextBox textBox = sender as TextBox;

            if (null != textBox)
            {
                textBox.KeyDown -= new KeyEventHandler(CheckWhetherNumericInput);
                textBox.TextChanged -= new TextChangedEventHandler(AdjustTimeInput);
                // The minute mode wires only LostFocus for padding, unlike the hour mode, which
                // also uses LostKeyboardFocus.
                textBox.LostFocus -= new RoutedEventHandler(AdjustTimeWhenLostFocus);
                DataObject.RemovePastingHandler(textBox, new DataObjectPastingEventHandler(CheckWhetherNumericPast));

                if (GetIsTimeInput(textBox))
                {
                    textBox.KeyDown += new KeyEventHandler(CheckWhetherNumericInput);
                    textBox.TextChanged += new TextChangedEventHandler(AdjustTimeInput);
                    textBox.LostFocus += new RoutedEventHandler(AdjustTimeWhenLostFocus);
                    DataObject.AddPastingHandler(textBox, new DataObjectPastingEventHandler(CheckWhetherNumericPast));

                }
            }
        }
        #endregion
    }
}
