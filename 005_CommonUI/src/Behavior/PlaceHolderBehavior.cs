/*
 * Shows a hint text inside an empty TextBox or PasswordBox by replacing the control's Background
 * with a VisualBrush that paints a Label holding the hint. Setting any of the three attached
 * properties (text, foreground, background) runs the same path: it hooks Loaded and TextChanged or
 * PasswordChanged on the control, then repaints at once. Each repaint checks whether the text or
 * password is empty. If it is, a new brush is built from the current attached values; if not, the
 * attached Background brush is put back. The control's own Background is overwritten in both
 * cases, so the attached Background is what the control shows once text is entered.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Common.UI.Behavior
{
    /// <summary>
    /// 输入框水印提示行为。
    /// </summary>
    public static class PlaceHolderBehavior
    {
        /// <summary>
        /// 水印提示属性。
        /// </summary>
        public static readonly DependencyProperty PlaceHolderTextProperty = DependencyProperty.RegisterAttached(
            "PlaceHolderText", typeof(string), typeof(PlaceHolderBehavior), new PropertyMetadata((string) null, OnPlaceHolderTextPropertyChanged));

        /// <summary>
        /// 获取自定义属性的获取操作。
        /// </summary>
        /// <param name="dependencyObject">自定义属性依赖于依赖对象。</param>
        /// <returns>返回获取属性的实例对象。</returns>
        public static string GetPlaceHolderText(DependencyObject dependencyObject)
        {
            return dependencyObject.GetValue(PlaceHolderTextProperty) as string;
        }

        /// <summary>
        /// 设置自定义属性的设置操作。
        /// </summary>
        /// <param name="dependencyObject">自定义属性依赖于依赖对象。</param>
        /// <param name="placeHolderText">指定设置属性的实例对象。</param>
        public static void SetPlaceHolderText(DependencyObject dependencyObject, string placeHolderText)
        {
            dependencyObject.SetValue(PlaceHolderTextProperty, placeHolderText);
        }

        /// <summary>
        /// 水印提示的前景色属性。
        /// </summary>
        public static readonly DependencyProperty ForegroundProperty = DependencyProperty.RegisterAttached(
            "Foreground", typeof(Brush), typeof(PlaceHolderBehavior), new PropertyMetadata(new SolidColorBrush(Color.FromRgb(153, 153, 153)), OnForegroundPropertyChanged));

        /// <summary>
        /// 获取水印提示的前景色属性的获取操作。
        /// </summary>
        /// <param name="dependencyObject">前景色属性依赖于依赖对象。</param>
        /// <returns>返回获取属性的实例对象。</returns>
        public static Brush GetForeground(DependencyObject dependencyObject)
        {
            return dependencyObject.GetValue(ForegroundProperty) as Brush;
        }

        /// <summary>
        /// 设置水印提示的前景色属性的设置操作。
        /// </summary>
        /// <param name="dependencyObject">水印提示的前景色属性依赖于依赖对象。</param>
        /// <param name="foreground">指定设置属性的实例对象。</param>
        public static void SetForeground(DependencyObject dependencyObject, Brush foreground)
        {
            dependencyObject.SetValue(ForegroundProperty, foreground);
        }

        /// <summary>
        /// 水印提示的背景色属性。
        /// </summary>
        public static readonly DependencyProperty BackgroundProperty = DependencyProperty.RegisterAttached(
            "Background", typeof(Brush), typeof(PlaceHolderBehavior), new PropertyMetadata(new SolidColorBrush(Colors.White), OnBackgroundPropertyChanged));

        /// <summary>
        /// 获取水印提示的背景色属性的获取操作。
        /// </summary>
        /// <param name="dependencyObject">背景色属性依赖于依赖对象。</param>
        /// <returns>返回获取属性的实例对象。</returns>
        public static Brush GetBackground(DependencyObject dependencyObject)
        {
            return dependencyObject.GetValue(BackgroundProperty) as Brush;
        }

        /// <summary>
        /// 设置水印提示的背景色属性的设置操作。
        /// </summary>
        /// <param name="dependencyObject">水印提示的背景色属性依赖于依赖对象。</param>
        /// <param name="background">指定设置属性的实例对象。</param>
        public static void SetBackground(DependencyObject dependencyObject, Brush background)
        {
            dependencyObject.SetValue(BackgroundProperty, background);
        }

        /// <summary>
        /// 创建设置水印提示行为的视觉类。
        /// </summary>
        /// <param name="targetControl">操作的目标控件。</param>
        /// <returns>返回视觉类以进行后续的设置水印提示行为的操作。</returns>
        private static VisualBrush MakePlaceHolder(Control targetControl)
        {
            // A new Label is built on every call, so it always reflects the current text and
            // colours. Its width is the whole work-area width, so long hints are not clipped by
            // the Label itself. Its height is the control's ActualHeight, which is 0 before the
            // first layout pass; the repaint on Loaded supplies the real height. The 12-unit left
            // padding keeps the hint off the control's left edge.
            VisualBrush placeHolder = new VisualBrush(new Label
            {
                Content = GetPlaceHolderText(targetControl),
                Foreground = GetForeground(targetControl),
                Background = GetBackground(targetControl),
                VerticalContentAlignment = VerticalAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Left,
                Width = SystemParameters.WorkArea.Width,
                Height = targetControl.ActualHeight,
                Padding = new Thickness(12, 0, 0, 0)
            })
            {
                // With Stretch.None the Label is drawn at its own size instead of being scaled to
                // fill the control. Left and Center alignment pin it to the left edge, centred
                // vertically, and anything past the control's right edge is cut off.
                Stretch = Stretch.None,
                TileMode = TileMode.None,
                AlignmentX = AlignmentX.Left,
                AlignmentY = AlignmentY.Center
            };
            return placeHolder;
        }

        /// <summary>
        /// 设置单行文本框控件的水印提示行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        private static void OperatePlaceHolderOfTextBox(object sender)
        {
            TextBox textBoxSender = sender as TextBox;
            if (null != textBoxSender)
            {
                // Null and empty text both count as empty, so the hint shows. Each repaint with
                // empty text allocates a fresh brush and Label.
                if (string.IsNullOrEmpty(textBoxSender.Text))
                {
                    textBoxSender.Background = MakePlaceHolder(textBoxSender);
                }
                else
                {
                    // Restores the attached Background, white by default, not whatever Background
                    // the control had before the behaviour was attached.
                    textBoxSender.Background = GetBackground(textBoxSender);
                }
            }
        }

        /// <summary>
        /// 通过有效化处理显示单行文本框水印提示行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        /// <param name="routedEvent">路由事件处理的基本对象。</param>
        private static void OperatePlaceHolderOfTextBoxWithLoaded(object sender, RoutedEventArgs routedEvent)
        {
            // Loaded runs after layout, so ActualHeight is known and the hint brush gets the
            // control's real height.
            OperatePlaceHolderOfTextBox(sender);
        }

        /// <summary>
        /// 通过文本框文本更改化处理显示单行文本框水印提示行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        /// <param name="textChangedEvent">文本框文本更改路由事件处理的基本对象。</param>
        private static void OperatePlaceHolderOfTextBoxWithTextChanged(object sender, TextChangedEventArgs textChangedEvent)
        {
            OperatePlaceHolderOfTextBox(sender);
        }

        /// <summary>
        /// 通过水印提示行为属性更改化处理显示单行文本框水印提示行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        private static void OnPlaceHolderTextPropertyChangedWithTextBox(DependencyObject sender)
        {
            var self = sender as TextBox;
            if (null != self)
            {
                // Removing each handler before adding it keeps exactly one subscription per
                // control, even when several of the attached properties are set on it or one of
                // them changes many times. Removing a handler that was never added does nothing.
                self.Loaded -= OperatePlaceHolderOfTextBoxWithLoaded;
                self.TextChanged -= OperatePlaceHolderOfTextBoxWithTextChanged;
                self.Loaded += OperatePlaceHolderOfTextBoxWithLoaded;
                self.TextChanged += OperatePlaceHolderOfTextBoxWithTextChanged;
            }
        }

        /// <summary>
        /// 设置密码框控件的水印提示行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        private static void OperatePlaceHolderOfPasswordBox(object sender)
        {
            PasswordBox passwordSender = sender as PasswordBox;
            if (null != passwordSender)
            {
                // Reads the Password property because PasswordBox has no Text. An empty password
                // shows the hint and any typed character hides it.
                if (string.IsNullOrEmpty(passwordSender.Password))
                {
                    passwordSender.Background = MakePlaceHolder(passwordSender);
                }
                else
                {
                    passwordSender.Background = GetBackground(passwordSender);
                }
            }
        }
        
        /// <summary>
        /// 通过有效化处理显示密码框水印提示行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        /// <param name="routedEvent">路由事件处理的基本对象。</param>
        private static void OperatePlaceHolderOfPasswordBox(object sender, RoutedEventArgs routedEvent)
        {
            // One overload serves both Loaded and PasswordChanged, since both events use the
            // RoutedEventHandler signature.
            OperatePlaceHolderOfPasswordBox(sender);
        }

        /// <summary>
        /// 通过水印提示行为属性更改化处理显示密码框水印提示行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        private static void OnPlaceHolderTextPropertyChangedWithPasswordBox(DependencyObject sender)
        {
            var selfPassword = sender as PasswordBox;
            if (null != selfPassword)
            {
                // The method-group conversion selects the two-parameter overload of
                // OperatePlaceHolderOfPasswordBox, the one that matches RoutedEventHandler.
                selfPassword.Loaded -= OperatePlaceHolderOfPasswordBox;
                selfPassword.PasswordChanged -= OperatePlaceHolderOfPasswordBox;
                selfPassword.Loaded += OperatePlaceHolderOfPasswordBox;
                selfPassword.PasswordChanged += OperatePlaceHolderOfPasswordBox;
            }
        }

        /// <summary>
        /// 水印提示行为属性更改化处理行为的顶级处理。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        private static void OnPlaceHolderBehaviorPropertyChanged(DependencyObject sender)
        {
            // Each of the four calls casts with "as" and returns without effect for the wrong
            // control type, so any DependencyObject can be passed. Targets that are neither
            // TextBox nor PasswordBox are left untouched.
            OnPlaceHolderTextPropertyChangedWithTextBox(sender);
            OnPlaceHolderTextPropertyChangedWithPasswordBox(sender);
            // Repainting immediately makes a runtime change of text or colour visible without
            // waiting for the next Loaded or text event. Before layout, the Label height is 0
            // until Loaded repaints.
            OperatePlaceHolderOfTextBox(sender);
            OperatePlaceHolderOfPasswordBox(sender);
        }

        /// <summary>
        /// 水印提示文本属性更改化处理行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        /// <param name="dependencyPropertyChangedEvent">依赖项属性更改事件处理的事件信息的基本实例。</param>
        private static void OnPlaceHolderTextPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            // The callback runs only when a value is actually set or changed, not for the
            // registered default, so attaching any one of the three properties is enough to turn
            // the behaviour on.
            OnPlaceHolderBehaviorPropertyChanged(sender);
        }

        /// <summary>
        /// 前景色属性更改化处理行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        /// <param name="dependencyPropertyChangedEvent">依赖项属性更改事件处理的事件信息的基本实例。</param>
        private static void OnForegroundPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            // A new foreground rebuilds the hint brush straight away. If no hint text was set, the
            // Label has null content and only the attached Background is painted.
            OnPlaceHolderBehaviorPropertyChanged(sender);
        }

        /// <summary>
        /// 背景色属性更改化处理行为。
        /// </summary>
        /// <param name="sender">用户界面操作的提示类或者设置只读依赖项属性。</param>
        /// <param name="dependencyPropertyChangedEvent">依赖项属性更改事件处理的事件信息的基本实例。</param>
        private static void OnBackgroundPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs dependencyPropertyChangedEvent)
        {
            // A new background both colours the hint Label and becomes the brush restored once
            // text is entered.
            OnPlaceHolderBehaviorPropertyChanged(sender);
        }
    }
}
