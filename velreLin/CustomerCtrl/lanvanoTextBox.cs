using System;
using System.Drawing;
using System.Windows.Forms;

namespace velreLin.CustomerCtrl
{
    /// <summary>
    /// 带提示文字的文本框：为空时以灰色显示提示文字，获得焦点时清除
    /// </summary>
    public class lanvanoTextBox : TextBox
    {
        private string placeholder = string.Empty;

        /// <summary>
        /// 提示文字
        /// </summary>
        public string Placeholder
        {
            get { return placeholder; }
            set
            {
                placeholder = value;
                ShowPlaceholder();
            }
        }

        private void ShowPlaceholder()
        {
            if (!string.IsNullOrEmpty(placeholder) && Text == string.Empty)
            {
                Text = placeholder;
                ForeColor = Color.DarkGray;
            }
        }

        protected override void OnEnter(EventArgs e)
        {
            if (!string.IsNullOrEmpty(placeholder) && Text == placeholder)
            {
                Text = string.Empty;
                ForeColor = Color.Black;
            }
            base.OnEnter(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            ShowPlaceholder();
        }
    }
}
