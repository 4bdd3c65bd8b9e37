// Stand-in for DevExpress.Xpf.Editors (DevExpress WPF): the editors are plain WPF controls. Bind
// SpinEdit.Value, ToggleSwitch.IsChecked, DateEdit.SelectedDate and PasswordBoxEdit.Password (all two-way by default).
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DevExpress.Xpf.Editors
{
    /// <summary>
    /// A text box holding a number; the typed text is committed to Value when the box loses keyboard focus.
    /// </summary>
    public class SpinEdit : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            nameof(Value), typeof(decimal), typeof(SpinEdit),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((SpinEdit)d).Text = ((decimal)e.NewValue).ToString(CultureInfo.CurrentCulture)));

        public SpinEdit()
        {
            Text = Value.ToString(CultureInfo.CurrentCulture);
        }

        public decimal Value
        {
            get => (decimal)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            if (decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out decimal value))
            {
                SetCurrentValue(ValueProperty, value);
            }
            Text = Value.ToString(CultureInfo.CurrentCulture);
        }
    }

    public class ToggleSwitch : CheckBox
    {
    }

    public class DateEdit : DatePicker
    {
    }

    /// <summary>
    /// A password box whose Password can be bound.
    /// </summary>
    public class PasswordBoxEdit : ContentControl
    {
        public static readonly DependencyProperty PasswordProperty = DependencyProperty.Register(
            nameof(Password), typeof(string), typeof(PasswordBoxEdit),
            new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((PasswordBoxEdit)d).OnPasswordChanged((string)e.NewValue)));

        private readonly PasswordBox box = new PasswordBox();

        public PasswordBoxEdit()
        {
            Content = box;
            box.PasswordChanged += (s, e) => SetCurrentValue(PasswordProperty, box.Password);
        }

        public string Password
        {
            get => (string)GetValue(PasswordProperty);
            set => SetValue(PasswordProperty, value);
        }

        private void OnPasswordChanged(string password)
        {
            if (box.Password != (password ?? string.Empty))
            {
                box.Password = password ?? string.Empty;
            }
        }
    }
}
