// Stand-in for the C1TextBox input box: a TextBox with a typed Value (bindable through ValueChanged)
// and an edit mask where '9' takes one digit and the mask's length limits the text.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Input
{
    public class C1TextBox : TextBox, ISupportInitialize
    {
        private string editMask = string.Empty;

        public event EventHandler ValueChanged;

        public Type DataType { get; set; } = typeof(string);

        public string EditMask
        {
            get { return editMask; }
            set
            {
                editMask = value ?? string.Empty;
                MaxLength = editMask.Length > 0 ? editMask.Length : 32767;
            }
        }

        public object Value
        {
            get
            {
                if (DataType == typeof(string))
                    return Text;
                if (Text.Length == 0)
                    return DBNull.Value;
                return Convert.ChangeType(Text, DataType);
            }
            set { Text = Convert.ToString(value); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// A typed character must fit the mask at the caret: a digit under '9', the same character
        /// under any other mask character.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            int pos = SelectionStart;
            if (editMask.Length > 0 && !char.IsControl(e.KeyChar) && (pos >= editMask.Length
                || (editMask[pos] == '9' ? !char.IsDigit(e.KeyChar) : e.KeyChar != editMask[pos])))
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }
}
