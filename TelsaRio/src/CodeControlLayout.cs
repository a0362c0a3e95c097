using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Gives a window's controls that its designer code leaves unmade or without a size (fields
    /// its code uses under names no designer creates, and sizes read from the hidden layout
    /// tables, which give 0) an instance and a place: they are set out, in field order, in rows
    /// under the controls the designer did place, shown and enabled.
    /// A button or check box with no text shows its field name; a combo no designer makes holds
    /// one blank item.
    /// </summary>
    internal static class CodeControlLayout
    {
        public static void Place(Form form)
        {
            List<Control> loose = new List<Control>();
            int top = 4;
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
                        // The list items of a combo no designer makes are not in the project:
                        // one blank item stands for them, so the code can select the first.
                        if (ctrl is ComboBox) ((ComboBox)ctrl).Items.Add("");
                    }
                    if (ctrl.Parent != null && ctrl.Width > 0 && ctrl.Height > 0 && ctrl.Parent.Width > 0)
                    {
                        if (ctrl.Parent == form) top = Math.Max(top, ctrl.Bottom + 4);
                        continue;
                    }
                    if ((ctrl is ButtonBase) && ctrl.Text == "") ctrl.Text = field.Name;
                    // Its designer state came from the hidden tables too (all flags read false).
                    ctrl.Visible = true;
                    ctrl.Enabled = true;
                    ctrl.Dock = DockStyle.None;
                    bool isBox = ctrl is Panel || ctrl is GroupBox || ctrl is DataGridView || ctrl is ListView || ctrl is ListBox;
                    ctrl.Size = new Size(Math.Max(ctrl.Width, isBox ? 360 : 130), Math.Max(ctrl.Height, isBox ? 160 : 24));
                    loose.Add(ctrl);
                }
                else if ((type == typeof(Timer) || type == typeof(ToolTip) || type == typeof(BackgroundWorker)) && field.GetValue(form) == null)
                {
                    field.SetValue(form, Activator.CreateInstance(type));
                }
            }
            if (form.Width <= 300 && form.Height <= 300) form.Size = new Size(1000, 700);
            // Rows left to right under the placed controls, as wide as the window.
            int x = 4, y = top, rowHeight = 0;
            foreach (Control ctrl in loose)
            {
                if (x > 4 && x + ctrl.Width > Math.Max(form.ClientSize.Width, 600))
                {
                    x = 4;
                    y += rowHeight + 4;
                    rowHeight = 0;
                }
                ctrl.Location = new Point(x, y);
                form.Controls.Add(ctrl);
                x += ctrl.Width + 4;
                rowHeight = Math.Max(rowHeight, ctrl.Height);
            }
            form.AutoScroll = true;
        }

        /// <summary>
        /// A font from the hidden layout tables. Their sizes read as 0, which Font refuses: such a
        /// font is the default control font instead.
        /// </summary>
        public static Font HiddenFont(string familyName, float emSize, FontStyle style = FontStyle.Regular, GraphicsUnit unit = GraphicsUnit.Point, byte gdiCharSet = 1)
        {
            return emSize > 0 ? new Font(familyName, emSize, style, unit, gdiCharSet) : Control.DefaultFont;
        }

        /// <summary>
        /// A setting from the hidden layout tables. They read as 0, which some settings (text
        /// alignment, date format) do not have: such a setting takes its first value instead.
        /// </summary>
        public static T HiddenEnum<T>(int value) where T : struct
        {
            return Enum.IsDefined(typeof(T), value) ? (T)Enum.ToObject(typeof(T), value) : (T)Enum.GetValues(typeof(T)).GetValue(0);
        }

        /// <summary>An item count from the hidden layout tables (0): the list holds the one item the designer sets.</summary>
        public static int HiddenCount(int count)
        {
            return Math.Max(count, 1);
        }

        /// <summary>
        /// A date from the hidden layout tables. Their parts read as 0, which DateTime refuses: such
        /// a date is today instead.
        /// </summary>
        public static DateTime HiddenDate(int year, int month, int day, int hour, int minute, int second, int millisecond)
        {
            return year > 0 && month > 0 && day > 0 ? new DateTime(year, month, day, hour, minute, second, millisecond) : DateTime.Today;
        }
    }
}
