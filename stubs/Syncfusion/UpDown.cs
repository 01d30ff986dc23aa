// Stand-in for the UpDown control of Syncfusion.Shared.WPF, which the NuGet registry here does not
// serve: a numeric text box with only the members that Page_RightView_VGT_Control calls, mapped to
// the XAML namespace that page uses.
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]

namespace Syncfusion.Windows.Shared
{
    /// <summary>
    /// Shows Value with NumberDecimalDigits decimals. A number typed by the operator becomes Value
    /// on Enter or when the box loses focus; any other text is put back to Value.
    /// </summary>
    public class UpDown : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value", typeof(double?), typeof(UpDown), new PropertyMetadata((double?)0.0, OnValueChanged));

        private int numberDecimalDigits = 2;

        /// <summary>
        /// Raised on every change of Value, typed or set from code; setting the same value again
        /// raises nothing.
        /// </summary>
        public event PropertyChangedCallback ValueChanged;

        public UpDown()
        {
            ShowValue();
        }

        public double? Value
        {
            get { return (double?)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public int NumberDecimalDigits
        {
            get { return numberDecimalDigits; }
            set { numberDecimalDigits = value; ShowValue(); }
        }

        private static void OnValueChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpDown upDown = (UpDown)d;
            upDown.ShowValue();
            upDown.ValueChanged?.Invoke(d, e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Key == Key.Enter)
            {
                TakeTypedValue();
            }
        }

        protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            base.OnLostKeyboardFocus(e);
            TakeTypedValue();
        }

        private void TakeTypedValue()
        {
            double typed;
            if (double.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out typed))
            {
                Value = typed;
            }
            ShowValue();
        }

        private void ShowValue()
        {
            Text = Value.HasValue ? Value.Value.ToString("F" + numberDecimalDigits, CultureInfo.CurrentCulture) : "";
        }
    }
}
