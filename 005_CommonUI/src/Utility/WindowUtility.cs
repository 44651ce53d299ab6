/*
 * Window helpers: centers a child window on its parent within the work area, makes it owned and
 * shows it modally, shows message boxes in fixed button and icon styles, and walks the visual tree
 * to find an ancestor, a descendant or the hosting window of a given type.
 */
using System;
using System.Windows;
using System.Windows.Media;

namespace Common.UI.Utility
{
    public class WindowUtility
    {
        #region 子ウィンドウ開閉

        /// <summary>
        /// 親ウィンドウに依存する子ウィンドウとして設定する
        /// </summary>
        /// <param name="parentWindow"></param>
        /// <param name="targetWindow"></param>
        public static void SetSubWindow(Window parentWindow, Window targetWindow)
        {
            //上下位置を計算
            double win_top = parentWindow.Top + (parentWindow.Height / 2 - targetWindow.Height / 2);
            // Centers on the parent: with parent Top 100 and Height 600 and child Height 200,
            // win_top is 100 + (300 - 100) = 300; left is computed the same way.
            double win_left = parentWindow.Left + (parentWindow.Width / 2 - targetWindow.Width / 2);

            //上へはみ出るか？
            if (0 <= win_top)
            {
                //下へはみ出るか？
                if (win_top + targetWindow.Height < SystemParameters.WorkArea.Height)
                {
                    // A position that fits keeps the centered value; the bottom edge is compared
                    // with WorkArea.Height, so the work area is measured from 0.
                    targetWindow.Top = win_top;
                }
                else
                {
                    // A child that would cross the bottom is pinned so its bottom edge meets the
                    // work area: with a work area height of 1040 and a child of 300, Top becomes
                    // 740.
                    targetWindow.Top = SystemParameters.WorkArea.Height - targetWindow.Height;
                }
            }
            else
            {
                // A centered position above the top edge is replaced with 0.
                targetWindow.Top = 0;
            }

            //左へはみ出るか？
            if (0 <= win_left)
            {
                //右へはみ出るか？
                if (win_left + targetWindow.Width < SystemParameters.WorkArea.Width)
                {
                    targetWindow.Left = win_left;
                }
                else
                {
                    // The same clamp is applied horizontally: a child that would reach past the
                    // right edge is aligned to it.
                    targetWindow.Left = SystemParameters.WorkArea.Width - targetWindow.Width;
                }
            }
            else
            {
                // A centered position left of the screen is replaced with 0.
                targetWindow.Left = 0;
            }

            //オーナー設定
            targetWindow.Owner = parentWindow;

        }

        /// <summary>
        /// 子ウィンドウを表示（位置調整と子ウィンドウ設定を同時に行う）
        /// </summary>
        /// <param name="parentWindow"></param>
        /// <param name="targetWindow"></param>
        public static Nullable<bool> ShowSubWindow(Window parentWindow, Window targetWindow)
        {
            //子ウィンドウに設定する
            SetSubWindow(parentWindow, targetWindow);

            //子ウィンドウを表示する
            return targetWindow.ShowDialog();
        }

        #endregion

        #region メッセージボックス

        /// <summary>
        /// とくに注目するイベントではないときのメッセージボックス表示
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessageBox(string title, string message)
        {
            // DefaultDesktopOnly shows the box with no owner window; with Yes and No buttons the
            // caller compares the result against Yes.
            return MessageBox.Show(message, title, MessageBoxButton.YesNo, MessageBoxImage.None, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// とくに注目するイベントではないときのメッセージボックス表示
        /// (　　後ろ側のウィンドウを消去してしまうため使わないのが吉。)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        /// <returns></returns>
        public static MessageBoxResult ShowMessageBox(Window owner, string title, string message)
        {
            // The owner overload has the same Yes and No buttons and no icon.
            return MessageBox.Show(owner, message, title, MessageBoxButton.YesNo, MessageBoxImage.None);
        }

        /// <summary>
        /// ユーザー操作に対する通知メッセージ
        /// (ウィンドウの問題で各処理でメッセージの出力に制御が必要になるので独立させた)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public static void ShowInfoBox(string title, string message)
        {
            // Box with only an OK button and the Asterisk icon, shown without an owner.
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// ユーザー操作に対する通知メッセージ
        /// (ウィンドウの問題で各処理でメッセージの出力に制御が必要になるので独立させた)
        /// (　　後ろ側のウィンドウを消去してしまうため使わないのが吉。)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public static void ShowInfoBox(Window owner, string title, string message)
        {
            MessageBox.Show(owner, message, title, MessageBoxButton.OK, MessageBoxImage.None);
        }

        /// <summary>
        /// 注目すべきメッセージボックス表示
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public static void ShowCautionMessageBox(string title, string message)
        {
            // Uses the same ownerless DefaultDesktopOnly placement as ShowMessageBox, with OK and
            // the Exclamation icon; UIException.ShowMessage calls it.
            MessageBox.Show(message, title, MessageBoxButton.OK, MessageBoxImage.Exclamation, MessageBoxResult.None, MessageBoxOptions.DefaultDesktopOnly);
        }

        /// <summary>
        /// 注目すべきメッセージボックス表示
        /// (　　後ろ側のウィンドウを消去してしまうため使わないのが吉。)
        /// </summary>
        /// <param name="title"></param>
        /// <param name="message"></param>
        public static void ShowCautionMessageBox(Window owner, string title, string message)
        {
            MessageBox.Show(owner, message, title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
        }       

        #endregion

        #region コンポーネント探索

        public static T getParentComponent<T>(FrameworkElement obj) where T : FrameworkElement
        {
            // The walk stops with null if a parent is not a FrameworkElement, even when a matching
            // ancestor lies further up.
            FrameworkElement parent = VisualTreeHelper.GetParent(obj) as FrameworkElement;

            // 親オブジェクトが見つからない
            if (parent == null)
            {
                // default(T) is null here because T is a class.
                return default(T);
            }

            // 型が一緒ならば
            if ((parent is T) || (parent.GetType().BaseType == typeof(T)) ) 
            {
                // The first match going up is returned, so the nearest ancestor of type T wins.
                return (T)parent;
            }
            else
            {
                // さらに上の親で確認する
                return getParentComponent<T>(parent);
            }
        }

        /// <summary>
        /// 指定したコンポーネントの子コンポーネントを検索し、指定したクラス名のものを返す
        /// </summary>
        /// <typeparam name="T">クラス</typeparam>
        /// <param name="obj">親コンポーネント</param>
        /// <returns>見つかった子</returns>
        public static T getChildComponent<T>(DependencyObject obj) where T : DependencyObject
        {
            // Depth-first in child order: each child is tested before its own subtree, and obj
            // itself is never tested.
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                // 子を取得
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null && child is T)
                {
                    return (T)child;
                }

                // 再帰的に深さ優先で検索
                T childTmp = getChildComponent<T>(child);

                //再起で見つかる時にnullが見つかってしまうと、次のノードが検索されない。
                //値が見つかったときだけ返却するようにする。
                if (childTmp != null)
                {
                    return childTmp;
                }
            }

            // No descendant is of type T, which includes an obj with no children.
            return null;

        }

        public static T getWindow<T>(DependencyObject obj) where T : Window
        {
            // Window.GetWindow returns the window hosting obj, and the as cast gives null when
            // that window is not a T.
            T window = Window.GetWindow(obj) as T;

            if (window == null)
            {
                // Thrown both when obj has no hosting window and when its window is of another
                // type; the message names both types.
                throw new ArgumentException(obj.GetType().FullName + "の属するウィンドウは" + typeof(T).FullName + "ではありません");
            }

            return window;
        }

        #endregion


    }
}
