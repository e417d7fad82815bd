/*
 * Code-behind for a WPF window whose constructor only loads its XAML-defined layout.
 */
namespace 会议倒计时器_cj
{
    /// <summary>
    /// ColorPicker.xaml 的交互逻辑
    /// </summary>
    public partial class ColorPicker : System.Windows.Window
    {
        public ColorPicker()
        {
            InitializeComponent();
        }
    }
}
