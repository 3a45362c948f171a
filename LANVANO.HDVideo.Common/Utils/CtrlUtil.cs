/*
 * Walks Windows Forms control trees recursively to clear input controls, switch them between
 * editable and read-only, and validate them against rules stored in each control's Tag.
 * SetCtrlValidate writes a CtrlValidateRule into Tag, replacing whatever Tag held. BeginValidate
 * later reads that rule back and passes the control's text to DoValidate, so rules must be set
 * before validating. Controls are recognised by their exact runtime type name, so a class derived
 * from TextBox or ComboBox counts as an unknown control, though its children are still visited.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;


namespace LANVANO.HDVideo.Common.Utils
{
    public class CtrlUtil
    {

        /// <summary>
        /// 清空某个控件下，所有的文本框、下拉列表控件状态
        /// </summary>
        /// <param name="parent"></param>
        public static void ClearCtrl(Control parent)
        {
            // With an empty exception list, every matching control under parent is cleared.
            ClearCtrl(parent, string.Empty);
        }

        /// <summary>
        /// 清空某个控件下，所有的文本框、下拉列表控件状态
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="strExceptCtrlIDs">控件ID，以逗号隔开(如，TxtUserName,TxtPassWord).</param>
        public static void ClearCtrl(Control parent, string strExceptCtrlIDs)
        {
            List<string> lstID = new List<string>();

            if (!string.IsNullOrEmpty(strExceptCtrlIDs))
            {
                // Full-width commas also count as separators. Names are not trimmed, so "TxtA,
                // TxtB" excludes "TxtA" and " TxtB", and TxtB is still cleared.
                strExceptCtrlIDs = strExceptCtrlIDs.Replace("，", ",");
                string[] array = strExceptCtrlIDs.Split(',');
                lstID.AddRange(array);
            }

            DoClearCtrl(parent, lstID);

        }

        /// <summary>
        /// 遍历控件，设置文本框是ReadOnly，展开框不可用
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="isReadOnly">true,该控件不可编辑，false,可编辑.</param>
        public static void InitControlState(Control parent, bool isReadOnly)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // A TextBox is made read-only, so its text can still be selected and copied, while
                // the other listed types are disabled; controls of any other type are left as they
                // are.
                switch (ctrl.GetType().Name)
                {
                    case "TextBox":
                        TextBox tb = (TextBox)ctrl;
                        tb.ReadOnly = isReadOnly;
                        break;
                    case "ComboBox":
                        ComboBox cb = (ComboBox)ctrl;
                        cb.Enabled = !isReadOnly;
                        break;
                    case "CheckBox":
                        CheckBox ckb = (CheckBox)ctrl;
                        ckb.Enabled = !isReadOnly;
                        break;
                    case "RadioButton":
                        RadioButton rb = (RadioButton)ctrl;
                        rb.Enabled = !isReadOnly;
                        break;
                    case "ListBox":
                        ListBox lb = (ListBox)ctrl;
                        lb.Enabled = !isReadOnly;
                        break;
                }
                // The method recurses into every child whatever its type, so inputs nested in
                // panels and group boxes are reached.
                InitControlState(ctrl, isReadOnly);
            }
        }

        /// <summary>
        /// 设置控件验证规则
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="strCtrlName">控件显示名称</param>
        /// <param name="isRequired">是否为必填项</param>
        public static void SetCtrlValidate(Control ctrl, string strCtrlName, bool isRequired)
        {
            // Same as the ValidateRule overload with NormalString, which DoValidate checks only
            // for emptiness when the control is required.
            SetCtrlValidate(ctrl, strCtrlName, isRequired, ValidateRule.NormalString);
        }

        /// <summary>
        /// 设置控件验证规则
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="strCtrlName">控件显示名称</param>
        /// <param name="isRequired">是否为必填项</param>
        /// <param name="strMessage">错误消息（默认错误消息为 控件名称+需要验证的项）</param>
        public static void SetCtrlValidate(Control ctrl, string strCtrlName, bool isRequired, string strMessage)
        {
            // The rule is fixed to NormalString, so the only possible failure is an empty required
            // control, and that failure reports strMessage instead of the default text.
            CtrlValidateRule cvr = new CtrlValidateRule { CtrlName = strCtrlName, Required = isRequired, Rules = ValidateRule.NormalString, ErrorMessage = strMessage };
            ctrl.Tag = cvr;
        }

        /// <summary>
        /// 设置控件验证规则
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="strCtrlName">控件显示名称</param>
        /// <param name="isRequired">是否为必填项</param>
        /// <param name="rule">需要验证的项</param>
        public static void SetCtrlValidate(Control ctrl, string strCtrlName, bool isRequired, ValidateRule rule)
        {
            // With an empty ErrorMessage, an empty required control reports "<CtrlName> 为必填项.".
            CtrlValidateRule cvr = new CtrlValidateRule { CtrlName = strCtrlName, Required = isRequired, Rules = rule, ErrorMessage = string.Empty };
            ctrl.Tag = cvr;
        }

        /// <summary>
        /// 递归遍历控件，进行验证
        /// </summary>
        /// <param name="parent">父控件</param>
        /// <param name="strMessage">错误信息</param>
        /// <returns>是否通过验证</returns>
        public static bool BeginValidate(Control parent, ref string strMessage)
        {
            // strMessage is appended to and never reset, so the caller supplies the starting text,
            // usually empty; every failure is collected instead of stopping at the first one.
            bool isCanSave = true;
            foreach (Control ctrl in parent.Controls)
            {
                // Children are validated first, whatever this control's Tag, and a failure at any
                // depth fails the whole result.
                if (!BeginValidate(ctrl, ref strMessage))//递归遍历子控件
                {
                    isCanSave = false;
                }

                // Controls with no Tag, or a Tag of another type, are not validated themselves.
                if (ctrl.Tag == null)
                {
                    continue;
                }

                CtrlValidateRule cvr;
                try
                {
                    cvr = (CtrlValidateRule)ctrl.Tag;
                }
                catch
                {
                    continue;
                }

                string strMessageTemp = string.Empty;//验证错误消息，某个控件验证不通过时赋值.
                bool blIsValidate = true;
                string strInputString = string.Empty;//获取需要校验的文本.

                if (ctrl.GetType().Name == "TextBox")
                {
                    TextBox txt = (TextBox)ctrl;
                    strInputString = txt.Text;
                }
                else if (ctrl.GetType().Name == "ComboBox")
                {
                    ComboBox cbo = (ComboBox)ctrl;
                    // With no item selected, any typed text counts as empty.
                    strInputString = cbo.SelectedIndex == -1 ? "" : cbo.Text;
                }

                // Other control types that carry a rule validate the empty string, so they fail
                // only when marked required.
                blIsValidate = DoValidate(strInputString, cvr, out strMessageTemp);

                if (!blIsValidate)
                {
                    // Messages join in visit order, each followed by "\r\n", and a child's message
                    // comes before its parent's.
                    strMessage = strMessage + strMessageTemp + "\r\n";
                    isCanSave = false;
                }
            }
            return isCanSave;
        }


        /// <summary>
        /// DataGrid 自动调整最后一个column的宽度
        /// </summary>
        /// <param name="ctrl">DataGridView 控件.</param>
        public static void AutoSizeGridLastColume(DataGridView ctrl, int iColumeIndex)
        {
            // With generation off, binding a data source shows only columns defined beforehand.
            ctrl.AutoGenerateColumns = false;
            // The column at iColumeIndex takes the remaining width, and it need not be the last
            // column; an index out of range throws.
            ctrl.Columns[iColumeIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

        }
        #region private Function

        /// <summary>
        /// 清空某个控件下，所有的文本框、下拉列表控件状态
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="lstID">不清空控件ID（为空，则清空所有控件）</param>
        private static void DoClearCtrl(Control parent, List<string> lstID)
        {
            foreach (Control ctrl in parent.Controls)
            {
                // Name matching is exact and case-sensitive, and an excluded control's own
                // children are still cleared by the recursion below.
                if (!lstID.Contains(ctrl.Name))
                {
                    if (ctrl.GetType().Name == "TextBox")
                    {
                        TextBox tb = (TextBox)ctrl;
                        tb.Text = string.Empty;
                    }
                    else if (ctrl.GetType().Name == "ComboBox")
                    {
                        ComboBox cb = (ComboBox)ctrl;
                        // This clears the selection, and the item list stays.
                        cb.SelectedIndex = -1;
                    }
                    else if (ctrl.GetType().Name == "PictureBox")
                    {
                        PictureBox pb = (PictureBox)ctrl;
                        // Only BackgroundImage is cleared; an image set through the Image property
                        // stays.
                        pb.BackgroundImage = null;
                    }
                }
                DoClearCtrl(ctrl, lstID);//遍历子控件
            }
        }

        /// <summary>
        /// 对字符串进行验证
        /// </summary>
        /// <param name="strInputString">输入字符串</param>
        /// <param name="cvr">验证条件</param>
        /// <returns></returns>
        private static bool DoValidate(string strInputString, CtrlValidateRule cvr, out string strMessageTemp)
        {
            strMessageTemp = string.Empty;

            bool isValid = true;

            //必填项为空时验证不通过
            if (cvr.Required)
            {
                // Whitespace-only text is not empty here, so "  " passes the required check.
                if (string.IsNullOrEmpty(strInputString))
                {
                    if (string.IsNullOrEmpty(cvr.ErrorMessage))
                    {
                        strMessageTemp = cvr.CtrlName + " 为必填项.";
                    }
                    else
                    {
                        strMessageTemp = cvr.ErrorMessage;
                    }
                    return false;
                }
            }

            //为空则不需验证
            if (string.IsNullOrEmpty(strInputString))
            {
                // An empty optional field passes without any rule check.
                return true;
            }

            //按验证规则进行验证
            switch (cvr.Rules)
            {
                case ValidateRule.OperationCode://验证视频操作编码
                    // ValidateUtil decides what counts as valid. The texts for rule failures are
                    // built-in, and a custom ErrorMessage does not replace them.
                    if (!ValidateUtil.IsOperatioinCode(strInputString))
                    {
                        isValid = false;
                        strMessageTemp = cvr.CtrlName + " 不是正确的视频编码.";
                    }
                    break;
                case ValidateRule.IsPositiveInteger://验证正整数
                    if (!ValidateUtil.IsPositiveInteger(strInputString))
                    {
                        isValid = false;
                        strMessageTemp = cvr.CtrlName + " 不是正确的正整数.";
                    }
                    break;
                // NormalString, and any rule not listed, accepts every non-empty value.
                default:
                    break;
            }

            return isValid;
        }

        #endregion
    }
}
