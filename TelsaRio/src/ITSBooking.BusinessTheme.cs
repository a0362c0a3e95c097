/*
 * Applies one of several colour themes to the ITSBooking form, chosen by the numeric value of
 * SyteVel.ThemeID. BusinessTheme always sets one image first, then runs a separate if block for
 * each theme number from 5 to 13. Themes 5 to 7 pass sixteen theme strings to ApplyThemeValues,
 * and themes 8 to 13 pass seventeen to ApplyExtendedThemeValues. Theme 5 also clears added picture
 * boxes from two containers and recolours the form. Any exception is written to the error log
 * instead of reaching the caller.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Printing;
using System.Management;
using System.Web;
using System.IO.Ports;
using System.Net.NetworkInformation;
using System.Runtime.Remoting;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using CrystalDecisions.CrystalReports.Engine;



namespace TelsaRio
{
	public partial class ITSBooking : System.Windows.Forms.Form
	{
		/// <summary>
		/// Builds the theme strings for the current SyteVel.ThemeID and hands them to the matching
		/// apply method. A ThemeID outside 5 to 13 matches no block, so only the image assignment
		/// below takes effect.
		/// </summary>
		private void BusinessTheme()
		{
			// Each local starts with a value so that it is definitely assigned wherever it is
			// passed. Each branch then overwrites the locals it uses before its call.
			string themeValue1 = "";
			string themeValue2 = "";
			string themeValue3 = "";
			string themeValue4 = "";
			string themeValue5 = "";
			string themeValue6 = "";
			string themeValue7 = "";
			string themeValue8 = "";
			string themeValue9 = "";
			string themeValue10 = "";
			string themeValue11 = "";
			string themeValue12 = "";
			string themeValue13 = "";
			string themeValue14 = "";
			string themeValue15 = "";
			string themeValue16 = "";
			// Only the extended branches for themes 8 to 13 use this value. ApplyThemeValues takes
			// just the first sixteen.
			string themeValue17 = "";

			// One handler covers all branches, so a failure partway through a theme leaves the
			// changes made before it in place.
			try
			{
				// This runs before any ThemeID test, so this image is set for every theme,
				// including unmatched ones.
				c8298458f6026bfe8ecd09535675615d3.Image = (Image)Properties.Resources.PD_Variation_W;
				// Each theme test is a separate if rather than else if, so every comparison is
				// evaluated in turn.
				if (SyteVel.ThemeID == 5)
				{
					// Resets animationIndex to zero and stops c92f6422387581ab15b3c31a0b21e4be8
					// before the picture boxes below are taken off the form.
					animationIndex = 0;
					c92f6422387581ab15b3c31a0b21e4be8.Stop();
					// The controls are copied with ToList so that removing items does not change
					// the collection being enumerated. Removing while iterating the live Controls
					// collection would break the loop.
					foreach (Control control in c81c4ed73547a08f9719833ebc84d5f47.Controls.Cast<Control>().ToList())
					{
						// The null check runs first, so a PictureBox with no Tag is skipped
						// instead of throwing on ToString. Controls that are not PictureBox are
						// never removed.
						if (control is PictureBox && control.Tag != null && control.Tag.ToString() == "")
						{
							c81c4ed73547a08f9719833ebc84d5f47.Controls.Remove(control);
						}
					}
					// The same removal rule is applied to a second container, again working from a
					// snapshot of its controls.
					foreach (Control control in ccb637d27e3704a558a6a01442afab287.Controls.Cast<Control>().ToList())
					{
						if (control is PictureBox && control.Tag != null && control.Tag.ToString() == "")
						{
							ccb637d27e3704a558a6a01442afab287.Controls.Remove(control);
						}
					}
					themeValue1 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue2 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue12 = "";
					themeValue6 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					// The arguments are positional and follow numeric order, not the order in
					// which the locals were assigned above. Any reordering here changes which
					// value lands in which parameter.
					ApplyThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16);
					// Of the sixteen-value themes, only theme 5 calls SetBackColor, starting from
					// the form itself.
					SetBackColor(this, ColorTranslator.FromHtml(""));
				}
				// Themes 6 and 7 use the same sixteen-value path as theme 5, without the image
				// cleanup or the SetBackColor call.
				if (SyteVel.ThemeID == 6)
				{
					themeValue1 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue2 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue12 = "";
					themeValue6 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					ApplyThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16);
				}
				if (SyteVel.ThemeID == 7)
				{
					themeValue1 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue2 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue12 = "";
					themeValue6 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					ApplyThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16);
				}
				// Themes 8 through 13 share this pattern: assign seventeen values, call
				// ApplyExtendedThemeValues, then pump messages.
				if (SyteVel.ThemeID == 8)
				{
					themeValue2 = "";
					themeValue1 = "";
					themeValue6 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue12 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					themeValue17 = "";
					ApplyExtendedThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16, themeValue17);
					// Application.DoEvents processes pending window messages, such as paint
					// requests, before BusinessTheme returns.
					Application.DoEvents();
				}
				if (SyteVel.ThemeID == 9)
				{
					themeValue2 = "";
					themeValue1 = "";
					themeValue6 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue12 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					themeValue17 = "";
					ApplyExtendedThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16, themeValue17);
					Application.DoEvents();
				}
				if (SyteVel.ThemeID == 10)
				{
					themeValue2 = "";
					themeValue1 = "";
					themeValue6 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue12 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					themeValue17 = "";
					ApplyExtendedThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16, themeValue17);
					Application.DoEvents();
				}
				if (SyteVel.ThemeID == 11)
				{
					themeValue2 = "";
					themeValue1 = "";
					themeValue6 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue12 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					themeValue17 = "";
					ApplyExtendedThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16, themeValue17);
					Application.DoEvents();
				}
				if (SyteVel.ThemeID == 12)
				{
					themeValue2 = "";
					themeValue1 = "";
					themeValue6 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue12 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					themeValue17 = "";
					ApplyExtendedThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16, themeValue17);
					Application.DoEvents();
				}
				if (SyteVel.ThemeID == 13)
				{
					themeValue2 = "";
					themeValue1 = "";
					themeValue6 = "";
					themeValue3 = "";
					themeValue4 = "";
					themeValue5 = "";
					themeValue13 = "";
					themeValue16 = "";
					themeValue14 = "";
					themeValue15 = "";
					themeValue12 = "";
					themeValue7 = "";
					themeValue8 = "";
					themeValue9 = "";
					themeValue10 = "";
					themeValue11 = "";
					themeValue17 = "";
					ApplyExtendedThemeValues(themeValue1, themeValue2, themeValue3, themeValue4, themeValue5, themeValue6, themeValue7, themeValue8, themeValue9, themeValue10, themeValue11, themeValue12, themeValue13, themeValue14, themeValue15, themeValue16, themeValue17);
					Application.DoEvents();
				}
			}

			catch (Exception ex)
			{
				// The log entry is the method name, a colon, and ex.ToString(), so it includes the
				// exception type and stack trace. The exception is not rethrown, so callers cannot
				// tell that theming failed.
				AppShared.SetErrorLog("BusinessTheme" + ":" + ex.ToString());
			}
		}
	}
}
