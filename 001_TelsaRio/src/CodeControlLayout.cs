using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Gives a window's controls that its designer code leaves unmade or without a size (fields
    /// its code uses under names no designer creates, and sizes read from the hidden layout
    /// tables, which give 0) an instance and a place: they are set out, in field order, in one
    /// flow panel that fills the window. A button or check box with no text shows its field name.
    /// </summary>
    internal static class CodeControlLayout
    {
        public static void Place(Form form)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Name = "flowCodeControls";
            flow.AutoScroll = true;
            int placed = 0;
            foreach (FieldInfo field in form.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                Type type = field.FieldType;
                if (type.IsAbstract || typeof(Form).IsAssignableFrom(type) || field.IsInitOnly) continue;
                if (typeof(Control).IsAssignableFrom(type))
                {
                    Control ctrl = (Control)field.GetValue(form);
                    if (ctrl == null)
                    {
                        ctrl = (Control)Activator.CreateInstance(type);
                        ctrl.Name = field.Name;
                        field.SetValue(form, ctrl);
                    }
                    if (ctrl.Parent != null && ctrl.Width > 0 && ctrl.Height > 0 && ctrl.Parent.Width > 0)
                    {
                        placed++;
                        continue;
                    }
                    if ((ctrl is ButtonBase) && ctrl.Text == "") ctrl.Text = field.Name;
                    bool isBox = ctrl is Panel || ctrl is GroupBox || ctrl is DataGridView || ctrl is ListView || ctrl is ListBox;
                    ctrl.Size = new Size(Math.Max(ctrl.Width, isBox ? 360 : 130), Math.Max(ctrl.Height, isBox ? 160 : 24));
                    flow.Controls.Add(ctrl);
                }
                else if ((type == typeof(Timer) || type == typeof(ToolTip) || type == typeof(BackgroundWorker)) && field.GetValue(form) == null)
                {
                    field.SetValue(form, Activator.CreateInstance(type));
                }
            }
            if (form.Width < 300 || form.Height < 200) form.Size = new Size(1000, 700);
            if (flow.Controls.Count == 0) return;
            // Beside controls the designer did place, the flow takes the bottom of the window.
            flow.Dock = placed > 0 ? DockStyle.Bottom : DockStyle.Fill;
            flow.Height = 260;
            form.Controls.Add(flow);
            flow.BringToFront();
        }
    }
}
