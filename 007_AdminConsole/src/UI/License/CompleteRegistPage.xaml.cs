/*
 * The upload page navigates to this final licence page once registration succeeds.
 */
namespace AdminConsole.UI.License
{
    /// <summary>
    /// CompleteRegistPage.xaml の相互作用ロジック
    /// </summary>
    public partial class CompleteRegistPage : LicensePage
    {
        public CompleteRegistPage()
        {
            InitializeComponent();
        }
    }
}
