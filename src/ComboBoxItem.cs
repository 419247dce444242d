using System;

namespace WinVisorApp
{
    /// <summary>
    /// Elemento de un ComboBox: muestra Text y guarda el ID en HiddenValue.
    /// </summary>
    public class ComboBoxItem
    {
        public String Text;
        public String HiddenValue;

        public ComboBoxItem(String strText, String strHiddenValue)
        {
            Text = strText;
            HiddenValue = strHiddenValue;
        }

        public override String ToString()
        {
            return Text;
        }
    }
}
