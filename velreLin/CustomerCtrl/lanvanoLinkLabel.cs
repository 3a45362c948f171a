using System;
using System.Drawing;
using System.Windows.Forms;

namespace velreLin.CustomerCtrl
{
    /// <summary>
    /// 鼠标进入、离开时切换图片的链接
    /// </summary>
    public class lanvanoLinkLabel : LinkLabel
    {
        /// <summary>
        /// 鼠标进入时的图片
        /// </summary>
        public Image MouseEnterImage { get; set; }

        /// <summary>
        /// 鼠标离开时的图片
        /// </summary>
        public Image MouseLeaveImage { get; set; }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            Image = MouseEnterImage;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            Image = MouseLeaveImage;
        }
    }
}
