/*
 * Shows a small always-on-top window that either displays the wall clock, counts down a chosen
 * length and then keeps counting the overtime, or cycles through a list of lengths. Every menu
 * handler sets the mode field, the target time and the alarm flag, then replaces the single
 * one-second System.Timers.Timer. The timer's Elapsed handler moves onto the UI thread and calls
 * the renderer for the current mode. The renderers share the target time and the remaining span,
 * so pausing with Space keeps the remaining span fixed by sliding the target forward on each tick.
 * Colors, window position, the alarm choice and the last custom inputs live in application
 * settings, which are read in Window_Loaded and saved as soon as they change.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.ComponentModel;
using 会议倒计时器_cj.Properties;

using System.Diagnostics;

using System.Timers;
using System.Media;
using Microsoft.VisualBasic;
using System.Net;
using System.IO;
using MessageBox = System.Windows.MessageBox;
using Application = System.Windows.Application;
using ListBox = System.Windows.Controls.ListBox;
using Label = System.Windows.Controls.Label;
using MenuItem = System.Windows.Controls.MenuItem;

namespace 会议倒计时器_cj
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Local version string. CheckVersion splits it on '-' and compares each part as an integer
        /// with the fetched text, and the about box shows it.
        /// </summary>
        private readonly string version = "2023-04-22";
        /// <summary>
        /// Link shown in the about box and opened by Process.Start when the user presses OK there.
        /// </summary>
        private readonly string puburl = "https://blog.example/article/details/1";
        /// <summary>
        /// Display mode read by OnTimedEvent on every tick: 1 shows the wall clock, 2 a single
        /// countdown that continues into overtime, 3 the repeating list in tomato_times. Any other
        /// value makes ticks do nothing.
        /// </summary>
        private int lb = 1;
        /// <summary>
        /// Pause flag. Space toggles it outside clock mode and ContextMenu_Click clears it. While
        /// it is 1, the countdown renderers hold ts fixed and leave the label unchanged.
        /// </summary>
        private int zt = 0;
        /// <summary>
        /// The only live tick source. Every mode change disposes the old timer before creating a
        /// new one, so two timers never drive the label at once.
        /// </summary>
        private System.Timers.Timer aTimer = null;
        /// <summary>
        /// Remaining time, computed as target minus now. It goes negative after the deadline, and
        /// during a pause it is the amount that is preserved.
        /// </summary>
        private System.TimeSpan ts;
        /// <summary>
        /// Brush for the label text. It is loaded from settings and reapplied at each restart, so a
        /// red overtime color from an earlier countdown is cleared.
        /// </summary>
        private SolidColorBrush fontsColor = new SolidColorBrush(Colors.Green);

        /// <summary>
        /// Target moment of the countdown. Window_Loaded and each menu handler overwrite it before
        /// any tick reads it.
        /// </summary>
        private DateTime dt = Convert.ToDateTime("2015-07-28 03:00:00");
        /// <summary>
        /// When 1, reaching 00:00 does not turn the text red, does not sound or show the warning,
        /// and does not advance the tomato list. Only m0_Click sets it, for a count-up from zero.
        /// </summary>
        private int over_flag = 0;

        /// <summary>
        /// Parameterless signature used to hand the renderers to Dispatcher.Invoke.
        /// </summary>
        private delegate void TimerDispatcherDelegate();

        public MainWindow()
        {
            InitializeComponent();

        }
        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The font scales with window height by the golden-ratio factor. For example, a height
            // of 55 gives a font size of about 34.
            labelTime.FontSize = this.Height * 0.618;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.Topmost = true;

            // The default place is the top-right corner of the primary screen, 155 pixels in from
            // its right edge.
            this.Left = SystemParameters.PrimaryScreenWidth - 155;
            this.Top = 0;

            // A saved coordinate of exactly 0 counts as unset. A window closed flush against the
            // left or top edge therefore comes back at the default place on that axis.
            if (会议倒计时器_cj.Properties.Settings.Default.pos_left != 0)
            {
                this.Left = 会议倒计时器_cj.Properties.Settings.Default.pos_left;
            }

            if (会议倒计时器_cj.Properties.Settings.Default.pos_top != 0)
            {
                this.Top = 会议倒计时器_cj.Properties.Settings.Default.pos_top;
            }

            // Runs synchronously, so a slow network delays the rest of start-up, including the
            // first tick.
            CheckVersion();

            // Starts in clock mode with the alarm armed. dt is set to now, but clock mode does not
            // read it.
            lb = 1;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(0);
            dt = dt.AddSeconds(0);
            aTimer = null;
            // No earlier timer exists at load, so nothing is disposed here, unlike in the menu
            // handlers.
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;

            // The four stored channel bytes rebuild the text brush. The same pattern below
            // rebuilds the background, which is applied to both the label and the window.
            byte A = Settings.Default.font_color_A;
            byte R = Settings.Default.font_color_R;
            byte G = Settings.Default.font_color_G;
            byte B = Settings.Default.font_color_B;
            fontsColor = new SolidColorBrush(Color.FromArgb(A, R, G, B));
            labelTime.Foreground = fontsColor;

            byte bA = Settings.Default.back_color_A;
            byte bR = Settings.Default.back_color_R;
            byte bG = Settings.Default.back_color_G;
            byte bB = Settings.Default.back_color_B;
            labelTime.Background = new SolidColorBrush(Color.FromArgb(bA, bR, bG, bB));
            this.Background = new SolidColorBrush(Color.FromArgb(bA, bR, bG, bB));

            // Restores the saved choice of whether reaching zero plays the sound and shows the
            // warning.
            MenuItem_message.IsChecked = Settings.Default.timeout_alarm;

            // Wires Space to pause and resume.
            this.KeyDown += Window_KeyDown;
        }
        private void label_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Dragging the label moves the window. The final position is saved in Window_Closing.
            this.DragMove();
        }

        private void m0_Click(object sender, RoutedEventArgs e)
        {
            // Count-up mode. The target is now and over_flag is 1, so the display runs past zero
            // at once and shows elapsed time as 00:01, 00:02 and so on, in the normal color and
            // with no alarm.
            lb = 2;
            dt = System.DateTime.Now.AddMinutes(0);
            over_flag = 1;
            // Dispose the running timer before replacing it. Otherwise its Elapsed handler would
            // keep firing alongside the new one.
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            // Restores the chosen color in case an earlier countdown had turned the text red.
            labelTime.Foreground = fontsColor;
        }

        /// <summary>
        /// Each fixed-length handler below follows the same steps: set countdown mode, arm the
        /// alarm, set the target N minutes plus one second ahead, replace the timer and reset the
        /// text color.
        /// </summary>
        private void m1_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(1);
            // The target lies one second beyond the chosen length, here 61 seconds ahead, which
            // makes up for the one-second wait before the first tick updates the label.
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m2_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(2);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m3_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(3);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m4_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            // Four minutes plus the margin puts the target 241 seconds ahead.
            dt = System.DateTime.Now.AddMinutes(4);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void m5_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(5);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m6_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(6);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void m7_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(7);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void m8_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(8);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void m9_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(9);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }


        private void m10_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            // From ten minutes upward the minute part has two digits, so the renderer adds no
            // padding to it.
            dt = System.DateTime.Now.AddMinutes(10);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m12_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(12);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void m15_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(15);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m20_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(20);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m25_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(25);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void m30_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(30);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m35_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(35);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m40_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(40);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m45_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(45);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m50_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(50);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void m55_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(55);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m60_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            // Minutes are never folded into hours, so a 60-minute run starts near 60:00 rather
            // than an hour format.
            dt = System.DateTime.Now.AddMinutes(60);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void m65_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(65);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m70_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(70);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m80_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(80);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m90_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(90);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m100_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(100);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        private void m120_Click(object sender, RoutedEventArgs e)
        {
            lb = 2;
            over_flag = 0;
            // For 120 minutes the minute part shows three digits, starting near 120:00, because it
            // comes straight from TotalMinutes.
            dt = System.DateTime.Now.AddMinutes(120);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        /// <summary>
        /// Custom countdown. Prompts for minutes and then seconds, each prefilled with the last
        /// saved text.
        /// </summary>
        private void mzdy_Click(object sender, RoutedEventArgs e)
        {
            int mi;
            int s;
            string min_tmp = Settings.Default.custom_min;
            string sec_tmp = Settings.Default.custom_sec;

            try
            {
                min_tmp = Interaction.InputBox("倒计时数字\n单位：分钟", "请输入", min_tmp, -1, -1);
                sec_tmp = Interaction.InputBox("倒计时数字\n单位：秒数", "请输入", sec_tmp, -1, -1);
                // Cancel on either box returns an empty string, which fails to parse and sends
                // control to the catch.
                mi = Int32.Parse(min_tmp);
                s = Int32.Parse(sec_tmp);
            }
            catch (System.Exception)
            {
                // Any unparsable input in either prompt resets both values to 60 minutes and 0
                // seconds, and those fallback texts are the ones saved.
                mi = 60;
                s = 0;
                min_tmp = "60";
                sec_tmp = "0";
            }

            // Saved before the countdown starts, so the next prompt is prefilled with these
            // values.
            Settings.Default.custom_min = min_tmp;
            Settings.Default.custom_sec = sec_tmp;
            Settings.Default.Save();

            lb = 2;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(mi);
            // Seconds are added on top of the minutes and the usual extra second. For example,
            // entries of 2 and 30 put the target 2 minutes 31 seconds ahead. Negative entries also
            // parse and move the target earlier.
            dt = dt.AddSeconds(1 + s);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }

        /// <summary>
        /// Toggles whether the deadline sounds and warns, and saves the choice immediately.
        /// </summary>
        private void message_Click(object sender, RoutedEventArgs e)
        {
            if (MenuItem_message.IsChecked)
            {
                MenuItem_message.IsChecked = false;
            }
            else
            {
                MenuItem_message.IsChecked = true;
            }

            Settings.Default.timeout_alarm = MenuItem_message.IsChecked;
            Settings.Default.Save();
        }

        private void time_Click(object sender, RoutedEventArgs e)
        {
            // Back to clock mode. dt and over_flag are reset even though updateUI ignores them.
            lb = 1;
            over_flag = 0;
            dt = System.DateTime.Now.AddMinutes(0);
            dt = dt.AddSeconds(0);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
        }
        private void mg_Click(object sender, RoutedEventArgs e)
        {
            // OK opens the published link with the default handler. Cancel just closes the box.
            if (MessageBox.Show("会议计时软件\n如果出现不能置顶的情况，请右键使用管理员权限运行\n" + version + "\n本软件为二次修改版，原版请点击链接下载\n使用：点右键设置倒计时时间\n超时后会继续计时，显示为红色\n超时有提示\n原软件发布地址：" + puburl + "\n定制开发者：示例开发者", "关于", MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                Process.Start(puburl);
            }
        }

        private void Color_Click(object sender, RoutedEventArgs e)
        {
            // The toolkit assembly is looked up relative to the current working directory. If it
            // is missing, the menu item is disabled for the rest of the session.
            if (!System.IO.File.Exists("Xceed.Wpf.Toolkit.dll"))
            {
                MessageBox.Show("请将Xceed.Wpf.Toolkit.dll与主程序放在同级目录", "注意");
                MenuItem_color.IsEnabled = false;
            }
            else
            {
                // Starts the two-step color choice. This window picks the text color, and when it
                // closes, Picker_Closed opens a second one for the background.
                ColorPicker pick_forecolor = new ColorPicker();
                pick_forecolor.Title = "请选择字体颜色";
                pick_forecolor.Closed += Picker_Closed;
                pick_forecolor.Show();
            }
        }

        /// <summary>
        /// Handles both picker windows and tells them apart by Title. The title set in Color_Click
        /// must match the string compared here, or the text picker would be treated as the
        /// background picker.
        /// </summary>
        private void Picker_Closed(object sender, EventArgs e)
        {
            ColorPicker picker = (ColorPicker)sender;

            if (picker.Title == "请选择字体颜色")
            {
                // With no selection the current text color stays, but the background picker still
                // opens afterwards.
                if (picker.picker.SelectedColor != null)
                {
                    fontsColor = new SolidColorBrush(Color.FromArgb(picker.picker.A, picker.picker.R, picker.picker.G, picker.picker.B));
                    labelTime.Foreground = fontsColor;
                    Settings.Default.font_color_A = picker.picker.A;
                    Settings.Default.font_color_R = picker.picker.R;
                    Settings.Default.font_color_G = picker.picker.G;
                    Settings.Default.font_color_B = picker.picker.B;
                }

                // Chained picker for the background. It reuses this handler and takes the else
                // branch because its title differs.
                ColorPicker pick_backcolor = new ColorPicker();
                pick_backcolor.Title = "请选择背景色";
                pick_backcolor.Closed += Picker_Closed;
                pick_backcolor.Show();
            }
            else
            {
                if (picker.picker.SelectedColor != null)
                {
                    labelTime.Background = new SolidColorBrush(Color.FromArgb(picker.picker.A, picker.picker.R, picker.picker.G, picker.picker.B));
                    // The background goes to both the label and the window, matching
                    // Window_Loaded.
                    this.Background = new SolidColorBrush(Color.FromArgb(picker.picker.A, picker.picker.R, picker.picker.G, picker.picker.B));
                    Settings.Default.back_color_A = picker.picker.A;
                    Settings.Default.back_color_R = picker.picker.R;
                    Settings.Default.back_color_G = picker.picker.G;
                    Settings.Default.back_color_B = picker.picker.B;
                    
                }
            }

            // Settings are saved after either picker closes, even if nothing was selected.
            Settings.Default.Save();
        }

        private void mt_Click(object sender, RoutedEventArgs e)
        {
            Application.Current.Shutdown();
        }

        private void zt_Click(object sender, RoutedEventArgs e)
        {

        }
        /// <summary>
        /// Runs on a thread-pool thread, so it uses Dispatcher.Invoke to run the current mode's
        /// renderer on the UI thread, where the label may be changed. Invoke waits until the
        /// renderer finishes.
        /// </summary>
        private void OnTimedEvent(object sender, EventArgs e)
        {
            if (lb == 1)
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.updateUI));

            }
            else if (lb == 2)
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.updateUIRevert));

            }
            else if (lb == 3)
            {
                this.Dispatcher.Invoke(DispatcherPriority.Normal, new TimerDispatcherDelegate(this.UpdateUITomato));
            }
        }


        /// <summary>
        /// Renderer for mode 2: shows the remaining time as minutes and seconds, then keeps
        /// counting up past zero as overtime.
        /// </summary>
        private void updateUIRevert()
        {
            // While paused, slide the target forward so the remaining span ts stays the same. The
            // label keeps its last text.
            if (zt == 1)
            {
                dt = System.DateTime.Now + ts;
            }
            else
            {
                ts = dt - System.DateTime.Now;
                String ShortSec = ts.Seconds.ToString();
                // Whole minutes come from the integer part of TotalMinutes, which truncates toward
                // zero, and the invariant culture guarantees '.' as the separator. For example, 4
                // minutes 7.3 seconds gives 4.12…, so "4", and ts.Seconds gives 7.
                String ShortMin = ts.TotalMinutes.ToString(System.Globalization.CultureInfo.InvariantCulture);
                String[] ShortMinSp = ShortMin.Split('.');
                ShortMin = ShortMinSp[0];
                // Single digits are padded to two characters and a leading minus is dropped, so
                // values just past the deadline read without a sign. For example, -0.4 minutes
                // gives "-0", which becomes "00".
                if (Int32.Parse(ShortMin) < 10 && Int32.Parse(ShortMin) > -10)
                {
                    if (ShortMin.Substring(0, 1) == "-")
                    {
                        ShortMin = "0" + ShortMin.Split('-')[1];
                    }
                    else
                    {
                        ShortMin = "0" + ShortMin;
                    }
                }
                // Seconds are padded the same way. ts.Seconds is the signed seconds part, so -5
                // becomes "05".
                if (Int32.Parse(ShortSec) < 10 && Int32.Parse(ShortSec) > -10)
                {
                    if (ShortSec.Substring(0, 1) == "-")
                    {
                        ShortSec = "0" + ShortSec.Split('-')[1];
                    }
                    else
                    {
                        ShortSec = "0" + ShortSec;
                    }

                }


                // Two-digit negative values only lose the sign. For example, -12 minutes 30
                // seconds becomes "12" and "30", so overtime reads 12:30 in the same form as a
                // countdown.
                if (Int32.Parse(ShortMin) <= -10)
                {
                    ShortMin = ShortMin.Split('-')[1];

                }
                if (Int32.Parse(ShortSec) <= -10)
                {
                    ShortSec = ShortSec.Split('-')[1];
                }
                labelTime.Content = ShortMin + ":" + ShortSec;
                // Showing 00:00 marks the deadline. The text turns red and stays red while
                // counting on. If the alarm option is checked, an alarm.wav in the working
                // directory plays when present, and a warning box is shown.
                if (labelTime.Content.ToString() == "00:00" && over_flag == 0)
                {
                    labelTime.Foreground = new SolidColorBrush(Colors.Red);
                    if (MenuItem_message.IsChecked)
                    {
                        if (System.IO.File.Exists("alarm.wav"))
                        {
                            MediaPlayer alarm = new MediaPlayer();
                            alarm.Open(new Uri("alarm.wav", UriKind.Relative));
                            alarm.Play();
                        }
                        MessageBox.Show("您已超时！", "将继续计时", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                    }

                }
            }
        }


        /// <summary>
        /// Renderer for mode 3. It formats the time like updateUIRevert, but at 00:00 it moves to
        /// the next length instead of counting overtime, and it never turns the text red.
        /// </summary>
        private void UpdateUITomato()
        {
            if (zt == 1)
            {
                dt = System.DateTime.Now + ts;
            }
            else
            {
                ts = dt - System.DateTime.Now;
                String ShortSec = ts.Seconds.ToString();
                String ShortMin = ts.TotalMinutes.ToString(System.Globalization.CultureInfo.InvariantCulture);
                String[] ShortMinSp = ShortMin.Split('.');
                ShortMin = ShortMinSp[0];
                if (Int32.Parse(ShortMin) < 10 && Int32.Parse(ShortMin) > -10)
                {
                    if (ShortMin.Substring(0, 1) == "-")
                    {
                        ShortMin = "0" + ShortMin.Split('-')[1];
                    }
                    else
                    {
                        ShortMin = "0" + ShortMin;
                    }
                }
                if (Int32.Parse(ShortSec) < 10 && Int32.Parse(ShortSec) > -10)
                {
                    if (ShortSec.Substring(0, 1) == "-")
                    {
                        ShortSec = "0" + ShortSec.Split('-')[1];
                    }
                    else
                    {
                        ShortSec = "0" + ShortSec;
                    }

                }


                if (Int32.Parse(ShortMin) <= -10)
                {
                    ShortMin = ShortMin.Split('-')[1];

                }
                if (Int32.Parse(ShortSec) <= -10)
                {
                    ShortSec = ShortSec.Split('-')[1];
                }
                labelTime.Content = ShortMin + ":" + ShortSec;

                if (labelTime.Content.ToString() == "00:00" && over_flag == 0)
                {
                    if (MenuItem_message.IsChecked)
                    {
                        if (System.IO.File.Exists("alarm.wav"))
                        {
                            MediaPlayer alarm = new MediaPlayer();
                            alarm.Open(new Uri("alarm.wav", UriKind.Relative));
                            alarm.Play();
                        }
                        MessageBox.Show("您已超时！", "将继续计时", MessageBoxButton.OK, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification);
                    }
                    // Moves to the next length in the list and wraps at the end. With 10/20/30,
                    // after the 30-minute run the index returns to 0 and the 10-minute run starts
                    // again.
                    tomato_index++;
                    if (tomato_index == tomato_times.Length)
                    {
                        tomato_index = 0;
                    }
                    lb = 3;
                    // Restarts the same way Tomato_Click does, with the one-second margin and a
                    // fresh timer.
                    dt = System.DateTime.Now.AddMinutes(tomato_times[tomato_index]);
                    dt = dt.AddSeconds(1);
                    aTimer?.Dispose();
                    aTimer = null;
                    aTimer = new System.Timers.Timer(1000);
                    aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
                    aTimer.Interval = 1000;
                    aTimer.Enabled = true;
                    labelTime.Foreground = fontsColor;

                }
            }
        }

        /// <summary>
        /// Clock renderer. Zero-pads the hour, minute and second into HH:mm:ss, so 9:05:03 shows as
        /// 09:05:03. The negative-sign branches never match because DateTime parts are never
        /// negative.
        /// </summary>
        private void updateUI()
        {

            System.DateTime t = System.DateTime.Now;
            String ShortHour;
            String ShortSec = t.Second.ToString();
            String ShortMin = t.Minute.ToString();
            // The minute is already an integer string, so this split leaves it unchanged.
            String[] ShortMinSp = ShortMin.Split('.');
            ShortMin = ShortMinSp[0];
            if (Int32.Parse(ShortMin) < 10 && Int32.Parse(ShortMin) > -10)
            {
                if (ShortMin.Substring(0, 1) == "-")
                {
                    ShortMin = "0" + ShortMin.Split('-')[1];
                }
                else
                {
                    ShortMin = "0" + ShortMin;
                }
            }
            ShortHour = t.Hour.ToString();
            if (Int32.Parse(ShortHour) < 10 && Int32.Parse(ShortHour) > -10)
            {
                if (ShortHour.Substring(0, 1) == "-")
                {
                    ShortHour = "0" + ShortHour.Split('-')[1];
                }
                else
                {
                    ShortHour = "0" + ShortHour;
                }

            }

            if (Int32.Parse(ShortSec) < 10 && Int32.Parse(ShortSec) > -10)
            {
                if (ShortHour.Substring(0, 1) == "-")
                {
                    ShortSec = "0" + ShortSec.Split('-')[1];
                }
                else
                {
                    ShortSec = "0" + ShortSec;
                }

            }
            labelTime.Content = ShortHour + ":" + ShortMin + ":" + ShortSec;
        }

        private void MenuItem_message_Unchecked(object sender, RoutedEventArgs e)
        {
            MenuItem_message.IsChecked = false;
        }
        /// <summary>
        /// Restores the compact 140 by 55 size and moves the window to the right edge of the
        /// primary screen. The top position is kept.
        /// </summary>
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Width = 140;
            this.Height = 55;
            this.Left = SystemParameters.PrimaryScreenWidth - 144;

        }



        /// <summary>
        /// Compares the dash-separated numeric parts of the remote text with the local version
        /// string, left to right, and stops at the first part that differs. Any failure,
        /// whether network, parsing or a mismatched number of parts, is ignored, so start-up
        /// continues without any prompt.
        /// </summary>
        private void CheckVersion()
        {

            try
            {
                string url = "https://code.example/timer/raw/main/version.txt";
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(url);
                httpWebRequest.Method = "GET";
                HttpWebResponse httpResponse = (HttpWebResponse)httpWebRequest.GetResponse();
                StreamReader reader = new StreamReader(httpResponse.GetResponseStream(), Encoding.UTF8);
                string content = reader.ReadToEnd();
                reader.Close();
                // Both strings are split on '-' and compared part by part as integers. For
                // example, fetched 1-3-0 against local 1-2-9 stops at the second part with the
                // local value smaller, so the update prompt appears. int.Parse accepts surrounding
                // whitespace, so a trailing newline in the fetched text still parses.
                string[] cv = content.Split('-');
                string[] cv_local = version.Split('-');
                bool isnew = false;
                for (int i = 0; i < cv.Length; i++)
                {
                    int n = int.Parse(cv[i]);
                    int local = int.Parse(cv_local[i]);
                    if (local < n)
                    {
                        isnew = true;
                        break;
                    }
                    if (local > n)
                    {
                        break;
                    }
                }
                // OK opens the download page. The box caption carries the fetched version text.
                if (isnew)
                {
                    if (MessageBox.Show("有新版本哦，请到网盘上下载！", "新版本提示：" + content, MessageBoxButton.OKCancel, MessageBoxImage.Warning, MessageBoxResult.OK, MessageBoxOptions.ServiceNotification) == MessageBoxResult.OK)
                    {
                        Process.Start("https://pan.example/s/PLACEHOLDER");
                    }
                }
            }
            catch (System.Exception)
            {

            }
            
        }
        /// <summary>
        /// Toggles between a resize grip and a fixed size, and keeps the menu item's check mark in
        /// step.
        /// </summary>
        private void resize_check(object sender, RoutedEventArgs e)
        {
            if (ResizeMode == ResizeMode.CanResizeWithGrip)
            {
                ResizeMode = ResizeMode.NoResize;
                resize_switch.IsChecked = false;
            }
            else
            {
                ResizeMode = ResizeMode.CanResizeWithGrip;
                resize_switch.IsChecked = true;
            }
        }


        /// <summary>
        /// Space pauses or resumes modes 2 and 3. In clock mode it is ignored because there is
        /// nothing to freeze.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Space&&lb!=1)
            {
                if (zt == 0)
                {
                    zt = 1;
                }
                else
                {
                    zt = 0;
                }
            }
            else { }

        }




        /// <summary>
        /// Any click inside the context menu ends a pause. The timer is also re-enabled, although
        /// pausing alone never disables it.
        /// </summary>
        private void ContextMenu_Click(object sender, RoutedEventArgs e)
        {
            if (zt == 1)
            {
                zt = 0;
                aTimer.Enabled = true;
            }
            else { }
            
        }
    
        private void Window_Closing(object sender, CancelEventArgs e)
        {
           // The position is saved on close and restored by Window_Loaded, where zero counts as
           // unset.
           会议倒计时器_cj.Properties.Settings.Default.pos_left = this.Left;
           会议倒计时器_cj.Properties.Settings.Default.pos_top = this.Top;
           会议倒计时器_cj.Properties.Settings.Default.Save();
        }
        /// <summary>
        /// Lengths in minutes for mode 3, parsed from slash-separated input by Tomato_Click. The
        /// array is null until that handler runs.
        /// </summary>
        private int[] tomato_times;
        /// <summary>
        /// Index in tomato_times of the run in progress. It wraps to 0 after the last entry.
        /// </summary>
        private int tomato_index = 0;
        private void Tomato_Click(object sender, RoutedEventArgs e)
       {
            // The prompt is prefilled with the last saved list.
            string tomato_tmp = Settings.Default.tomato;

            try
            {
                tomato_tmp = Interaction.InputBox("请输入番茄钟时间:\n示例：10/20/30\n单位：分钟", "请输入", tomato_tmp, -1, -1);

                // For example, "10/20/30" becomes [10, 20, 30]. Any part that fails to parse sends
                // control to the catch, including an empty string from Cancel or a trailing slash.
                string[] tomatos = tomato_tmp.Split('/');
                tomato_times = new int[tomatos.Length];
                for (int i = 0; i < tomatos.Length; i++)
                {
                    tomato_times[i] = Int32.Parse(tomatos[i]);
                }
            }
            catch (System.Exception)
            {
                // The fallback is a single 60-minute length that repeats indefinitely. This text
                // is also what gets saved.
                tomato_tmp = "60";
                string[] tomatos = tomato_tmp.Split('/');
                tomato_times = new int[tomatos.Length];
                for (int i = 0; i < tomatos.Length; i++)
                {
                    tomato_times[i] = Int32.Parse(tomatos[i]);
                }
            }

            Settings.Default.tomato = tomato_tmp;
            Settings.Default.Save();

            // Starts at the first length with the alarm armed, using the same one-second margin as
            // the fixed countdowns.
            over_flag = 0;
            tomato_index = 0;
            lb = 3;
            dt = System.DateTime.Now.AddMinutes(tomato_times[tomato_index]);
            dt = dt.AddSeconds(1);
            aTimer?.Dispose();
            aTimer = null;
            aTimer = new System.Timers.Timer(1000);
            aTimer.Elapsed += new ElapsedEventHandler(OnTimedEvent);
            aTimer.Interval = 1000;
            aTimer.Enabled = true;
            labelTime.Foreground = fontsColor;
       }
       
    }
}
