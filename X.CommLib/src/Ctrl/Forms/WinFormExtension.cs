using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace X.CommLib.Ctrl.Forms
{
    /// <summary>
    /// 窗体、控件扩展方法
    /// </summary>
    public static class WinFormExtension
    {
        /// <summary>
        /// 在控件的线程上执行并等待完成
        /// </summary>
        public static void Invoke(this Control control, MethodInvoker method)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(method);
                return;
            }
            method();
        }

        /// <summary>
        /// 在控件的线程上排队执行；控件还没有句柄时直接执行
        /// </summary>
        public static void BeginInvoke(this Control control, MethodInvoker method)
        {
            if (control.IsHandleCreated)
            {
                control.BeginInvoke(method);
                return;
            }
            method();
        }

        /// <summary>
        /// 在控件的线程上读取值
        /// </summary>
        public static TValue GetControlValue<TControl, TValue>(this TControl control, Func<TControl, TValue> getValue) where TControl : Control
        {
            if (control.InvokeRequired)
            {
                return (TValue)control.Invoke(new Func<TValue>(() => getValue(control)));
            }
            return getValue(control);
        }

        public static string GetControlText(this Control control)
        {
            return control.GetControlValue<Control, string>(ctrl => ctrl.Text);
        }

        /// <summary>
        /// 按住左键拖动窗体或其上的标签、面板时移动窗体
        /// </summary>
        public static void SetFormMoveWithControl(this Form form)
        {
            var start = Point.Empty;
            MouseEventHandler mouseDown = (sender, e) => start = e.Location;
            MouseEventHandler mouseMove = (sender, e) =>
            {
                if (e.Button == MouseButtons.Left)
                {
                    form.Location += new Size(e.X - start.X, e.Y - start.Y);
                }
            };
            var controls = form.Controls.Cast<Control>().Where(control => control is Label || control is Panel);
            foreach (var control in controls.Concat(new[] { form }))
            {
                control.MouseDown += mouseDown;
                control.MouseMove += mouseMove;
            }
        }

        /// <summary>
        /// 将窗体显示到最前面
        /// </summary>
        public static void TopWindow(this Form form)
        {
            form.TopMost = true;
            form.Activate();
            form.TopMost = false;
        }
    }
}
