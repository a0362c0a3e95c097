/*
 * Keyboard navigation for the settings form: the combo boxes and the update button handle KeyDown
 * by casting the pressed key's code to int and comparing it with a value returned by a call taking
 * a numeric argument. On a match a handler moves focus to another control, or, for cmbTheme, runs
 * the cancel handler. None of the handlers sets e.Handled, so the focused control still receives
 * the key.
 */
using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSChangeSetting : Form
    {
        /// <summary>
        /// The two checks are separate ifs rather than else-if, so a key equal to both values would
        /// run both actions in order.
        /// </summary>
        private void cmbTheme_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187866))
            {
                cd2c0d7b9ff60d210bebc1891f6b4571c.Focus();
            }
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187870))
            {
                // Calls the cancel button's click logic directly, with
                // cfd4a0720967c9b8c6f38e14f15a39290 as the sender and an empty EventArgs.
                btnCancel_Click(cfd4a0720967c9b8c6f38e14f15a39290, new System.EventArgs());
            }
        }
        private void cmbBookingStatus_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187874))
            {
                c804581e8a2cbd0177d781c37e27f3088.Focus();
            }
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187878))
            {
                cb1b12a8d6e9af16c42f13a92cdf5275d.Focus();
            }
        }
        private void cmbDateSet_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187882))
            {
                c5f7898b0eaea9adb778892f24ea6a2d7.Focus();
            }
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187886))
            {
                cd2c0d7b9ff60d210bebc1891f6b4571c.Focus();
            }
        }
        private void cmbCrystalUse_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187890))
            {
                c4375ac1c873805715bfaf978c57d4d1f.Focus();
            }
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187894))
            {
                c804581e8a2cbd0177d781c37e27f3088.Focus();
            }
        }
        /// <summary>
        /// Only one check here, so the update button offers a single focus move.
        /// </summary>
        private void UpdateButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if ((int)e.KeyCode == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(187898))
            {
                c5f7898b0eaea9adb778892f24ea6a2d7.Focus();
            }
        }
    }
}
