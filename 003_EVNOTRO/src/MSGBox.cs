/*
 * Shows a modal message dialog whose title and message go into two text elements through the Title
 * and Message properties. The static Show builds one, keeps it on top of other windows and blocks
 * until a button closes it. It returns true from the Yes handler and false from the No handler. A
 * left-button press on the window drags it.
 */
namespace EVNOTRO
{
    /// <summary>
    /// MsgBox.xaml 的交互逻辑
    /// </summary>
    public partial class MsgBox
    {
        public MsgBox()
        {
            InitializeComponent();
        }
        public string Title
        {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }
        public string Message
        {
            get { return lblMsg.Text; }
            set { lblMsg.Text = value; }
        }
        public static bool? Show(string msg, string title)
        {
            MsgBox msgbox = new MsgBox();
            msgbox.Title = title;
            msgbox.Message = msg;
            msgbox.Topmost = true;
            // ShowDialog returns only after the window closes, so the result is the DialogResult
            // set by whichever button handler ran.
            return msgbox.ShowDialog();
        }

        // 拖动窗体
        private void main_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // 单击鼠标左键拖动
            if (e.LeftButton == System.Windows.Input.MouseButtonState.Pressed)
            {
                this.DragMove();
            }
        }

        private void NoButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        private void YesButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
