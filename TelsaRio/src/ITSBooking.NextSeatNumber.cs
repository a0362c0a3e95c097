/*
 * Suggests the next free seat label after a seat the user entered. It scans the seat buttons on
 * activeFarePanel for one whose text matches a candidate label, whose back colour equals
 * AppShared.ChartSeatBackColor, and that IsSeatAlreadySelected does not report as taken.
 * GetNextSeatNo picks the search by the shape of the label: plain numbers go to NextFreeSeatNo,
 * labels with '^' or '-' walk numbers upward, and single letters walk forward toward 'Z' and then
 * backward below the start letter. The field isBackwardSeatSearch is shared across calls; some
 * searches set it, others reset it, and it changes the mode of later searches.
 * OnCheckBlockSeatAvailability drives the flow from a text box, writes the suggestion into the
 * next seat box and then calls PickFreeSeats.
 */
using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns the next single-letter seat after lastSeat, or "" when none is found. Letters
        /// are tried upward from the one after lastSeat up to 'Z'. After that, or once
        /// isBackwardSeatSearch is set, it walks down from the letter before startSeat toward 'A'.
        /// </summary>
        private string FindNextLetterSeat(string startSeat, string lastSeat, string seatType)
        {
            String seatFound = "";
            try
            {
                char seatLetter = 'P';
                Boolean isFound = false;
                // Letters are handled by character code, 65 for 'A' to 90 for 'Z'. An empty
                // lastSeat starts at 'P' (80) without the increment below. Otherwise the search
                // starts one past lastSeat, so lastSeat "C" gives 'D' (68).
                int letterCode = lastSeat != "" ? Convert.ToInt32(lastSeat[0]) : 80;
                // startCode marks where the backward walk begins. An empty startSeat uses 65, so
                // the walk's first step lands on 64 and ends at once.
                int startCode = startSeat != "" ? Convert.ToInt32(startSeat[0]) : 65;
                if (lastSeat != "") letterCode += 1;

                seatLetter = (char)letterCode;

                while (true)
                {
                    // A letter that is already selected is not matched against the buttons; the
                    // else branch below just moves on to the next candidate.
                    if (!IsSeatAlreadySelected(seatLetter.ToString(), ""))
                    {
                        foreach (Control control in activeFarePanel.Controls)
                        {
                            if (control is Button)
                            {
                                Button seatButton = (Button)control;
                                if (seatButton.Text.ToString() == seatLetter.ToString())
                                {
                                    if (seatButton.Text.Trim() != "")
                                    {
                                        // Only a button still showing the chart back colour counts
                                        // as free; buttons in any other colour are passed over.
                                        if (seatButton.BackColor == AppShared.ChartSeatBackColor)
                                        {
                                            seatFound = seatLetter.ToString();
                                            isFound = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        if (!isFound)
                        {
                            letterCode += 1;
                            // The flag isBackwardSeatSearch keeps its value across
                            // calls, and this method never clears it. Once it is true, only the
                            // first letter after lastSeat is tried going forward before the
                            // backward walk starts.
                            if (letterCode <= 90 && !isBackwardSeatSearch)
                            {
                                seatLetter = (char)letterCode;
                                continue;
                            }

                            // The forward walk is used up, so step startCode down one letter at a
                            // time until a letter not already selected turns up. With startSeat
                            // "C" the walk tries 'B', then 'A', and stops at 64.
                            isBackwardSeatSearch = true;
                            Boolean retry = false;
                            while (true)
                            {
                                startCode = startCode - 1;
                                if (startCode < 65 || startCode > 90)
                                {
                                    break;
                                }
                                letterCode = startCode;
                                seatLetter = (char)letterCode;
                                if (!IsSeatAlreadySelected(seatLetter.ToString(), ""))
                                {
                                    retry = true;
                                    break;
                                }
                            }

                            // retry restarts the outer loop with the letter found by the walk;
                            // otherwise the loop ends and seatFound is returned as it stands.
                            if (retry)
                                continue;
                            break;
                        }

                        // A match must also pass the "-" check of IsSeatAlreadySelected. If that
                        // check reports it, the search moves to the letter just before the match
                        // and loops again.
                        if (!IsSeatAlreadySelected(seatFound, "-"))
                            break;
                        isFound = false;
                        int nextCode = Convert.ToInt32(seatFound[0]);
                        nextCode = nextCode - 1;
                        seatLetter = (char)nextCode;
                    }
                    else
                    {
                        // This uses the same stepping as the not-found case: take the next letter
                        // while still within 'Z' and not in backward mode, else walk down from
                        // startCode.
                        letterCode += 1;
                        if (letterCode <= 90 && !isBackwardSeatSearch)
                        {
                            seatLetter = (char)letterCode;
                        }
                        else
                        {
                            isBackwardSeatSearch = true;
                            Boolean retry = false;
                            while (true)
                            {
                                startCode = startCode - 1;
                                if (startCode >= 65 && startCode <= 90)
                                {
                                    letterCode = startCode;
                                    seatLetter = (char)letterCode;
                                    if (!IsSeatAlreadySelected(seatLetter.ToString(), ""))
                                    {
                                        retry = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (retry)
                                continue;
                            break;
                        }
                    }
                }
            }
            catch
            {
            }

            // The empty catch swallows any exception, so the caller gets seatFound as it stood, or
            // "" when the failure came before a match.
            return seatFound;
        }

        /// <summary>
        /// Looks for the next "A"-prefixed numbered seat after lastSeat. For example, lastSeat "A5"
        /// tries A6, A7 and so on through A100, and returns the first one whose button has the
        /// chart colour and passes the "-" check.
        /// </summary>
        private string FindNextSerialSeat(string startSeat, string lastSeat)
        {
            String seatFound = "";
            try
            {
                // Clears the shared backward flag, so a following numeric or letter search starts
                // in forward mode.
                isBackwardSeatSearch = false;
                String seatPrefix = "A";
                Boolean isFound = false;
                // Every "A" is stripped and the rest parsed as a number. A lastSeat without "A"
                // counts as 0, so the search starts at A1. A remainder that is not an integer
                // throws, and the empty catch then returns "".
                int seatNumber = lastSeat.Contains("A") ?
                    Convert.ToInt32(lastSeat.Replace("A", "")) : 0;

                //For fetching next seat number in serial.
                seatNumber = seatNumber + 1;

                while (true)
                {
                    // A number that is already selected ends the search instead of being skipped,
                    // so the result is whatever seatFound holds at that point.
                    if (IsSeatAlreadySelected(seatPrefix + seatNumber.ToString(), ""))
                    {
                        break;
                    }

                    foreach (Control control in activeFarePanel.Controls)
                    {
                        if (control is Button)
                        {
                            Button seatButton = (Button)control;
                            if (seatButton.Text.ToString() == seatPrefix + seatNumber.ToString())
                            {
                                if (seatButton.Text.Trim() != "")
                                {
                                    if (seatButton.BackColor == AppShared.ChartSeatBackColor)
                                    {
                                        seatFound = seatPrefix + seatNumber.ToString();
                                        isFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (!isFound)
                    {
                        // Once seatNumber passes 99 without a match the loop ends, so 100 is the
                        // last number tried.
                        if (seatNumber > 99)
                        {
                            break;
                        }
                        seatNumber = seatNumber + 1;
                    }
                    else
                    {
                        // A match that the "-" check reports as taken is dropped and the next
                        // number is tried. seatFound keeps that label unless a later match
                        // replaces it.
                        if (!IsSeatAlreadySelected(seatFound, "-"))
                            break;
                        isFound = false;
                        seatNumber = seatNumber + 1;
                    }
                }
            }
            catch
            {
            }

            return seatFound;
        }

        /// <summary>
        /// Finds the next seat that pairs a letter with lastSeat's number, moving the letter
        /// forward: lastSeat "B3" tries C3, D3 and so on to Z3. A one-character lastSeat has no
        /// number, so bare letters are tried. An empty startSeat or lastSeat throws on the first
        /// character, and the method returns "".
        /// </summary>
        private string FindNextLetterNumberSeat(string startSeat, string lastSeat)
        {
            String seatFound = "";
            try
            {
                isBackwardSeatSearch = false;

                Char seatLetter = 'A';
                Boolean isFound = false;
                int seatNumber = 0;
                int letterCode = Convert.ToInt32(lastSeat[0]);
                int startCode = Convert.ToInt32(startSeat[0]);
                seatLetter = (char)letterCode;

                if (lastSeat.Length > 1)
                {
                    seatNumber = AppShared.ConvertToInt32(lastSeat.Replace(seatLetter.ToString(), ""));
                }

                letterCode = letterCode + 1;
                seatLetter = (char)letterCode;

                while (true)
                {
                    // A number of 0 is left off, so the candidate label is just the letter.
                    if (!IsSeatAlreadySelected(seatLetter.ToString() +
                        (seatNumber == 0 ? "" : seatNumber.ToString()),
                        ""))
                    {
                        foreach (Control control in activeFarePanel.Controls)
                        {
                            if (control is Button)
                            {
                                Button seatButton = (Button)control;
                                if (seatButton.Text.ToString() == seatLetter.ToString() +
                                    (seatNumber == 0 ? "" : seatNumber.ToString()).Trim())
                                {
                                    if (seatButton.Text.Trim() != "")
                                    {
                                        // A candidate whose letter is '^' never counts as found
                                        // here, even when a button shows that text.
                                        if (seatLetter.ToString() != "^")
                                        {
                                            if (seatButton.BackColor == AppShared.ChartSeatBackColor)
                                            {
                                                seatFound = seatLetter.ToString() +
                                                        (seatNumber == 0 ? "" : seatNumber.ToString()).Trim();
                                                isFound = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        if (!isFound)
                        {
                            letterCode = letterCode + 1;
                            if (letterCode <= 90 && !isBackwardSeatSearch)
                            {
                                seatLetter = (char)letterCode;
                                continue;
                            }

                            // Past 'Z', or in backward mode, the letter walks down from startCode.
                            // Each letter in this walk is checked by IsSeatAlreadySelected without
                            // the number, and the retried candidate carries the number again.
                            isBackwardSeatSearch = true;
                            Boolean retry = false;
                            while (true)
                            {
                                startCode = startCode - 1;
                                if (startCode >= 65 && startCode <= 90)
                                {
                                    letterCode = startCode;
                                    seatLetter = (char)letterCode;
                                    if (!IsSeatAlreadySelected(seatLetter.ToString(), ""))
                                    {
                                        retry = true;
                                        break;
                                    }
                                }
                                else
                                {
                                    break;
                                }
                            }

                            if (retry)
                                continue;
                            break;
                        }

                        // Unlike FindNextLetterSeat, a match rejected by the "-" check moves the
                        // search to the letter after the match, not the one before it.
                        if (!IsSeatAlreadySelected(seatFound, "-"))
                            break;
                        isFound = false;
                        int nextCode = Convert.ToInt32(seatFound[0]);
                        nextCode = nextCode + 1;
                        seatLetter = (char)nextCode;
                    }
                    else
                    {
                        // When the candidate is already selected the letter only moves forward;
                        // past 'Z' the search ends without a backward walk.
                        letterCode = letterCode + 1;
                        if (letterCode > 90)
                        {
                            break;
                        }
                        seatLetter = (char)letterCode;
                    }
                }
            }
            catch
            {
            }

            return seatFound;
        }

        /// <summary>
        /// Runs the same numeric walk as FindNextSerialSeat with a "^" prefix, so lastSeat "^7"
        /// tries ^8 through ^100. A remainder that isn't an integer makes it return "". It leaves
        /// isBackwardSeatSearch untouched.
        /// </summary>
        private String FindNextCaretSeat(string startSeat, string lastSeat)
        {
            String seatFound = "";
            try
            {
                String seatPrefix = "^";
                Boolean isFound = false;
                int seatNumber = lastSeat.Contains("^") ?
                                   Convert.ToInt32(lastSeat.Replace("^", "")) : 0;

                seatNumber = seatNumber + 1;
                while (true)
                {
                    if (IsSeatAlreadySelected(seatPrefix + seatNumber.ToString(), ""))
                    {
                        break;
                    }

                    foreach (Control control in activeFarePanel.Controls)
                    {
                        if (control is Button)
                        {
                            Button seatButton = (Button)control;
                            if (seatButton.Text.ToString() == seatPrefix + seatNumber.ToString())
                            {
                                if (seatButton.Text.Trim() != "")
                                {
                                    if (seatButton.BackColor == AppShared.ChartSeatBackColor)
                                    {
                                        seatFound = seatPrefix + seatNumber.ToString();
                                        isFound = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }

                    if (!isFound)
                    {
                        if (seatNumber > 99)
                        {
                            break;
                        }
                        seatNumber = seatNumber + 1;
                    }
                    else
                    {
                        if (!IsSeatAlreadySelected(seatFound, "-"))
                            break;
                        isFound = false;
                        seatNumber = seatNumber + 1;
                    }
                }
            }
            catch
            {
            }

            return seatFound;
        }

        /// <summary>
        /// Chooses a search by the shape of seatNo and returns the suggestion through nextSeatNo.
        /// The tests run in order, so a label holding both '^' and '-' goes to the caret search.
        /// Multi-character labels with neither, such as "B3", get "".
        /// </summary>
        private void GetNextSeatNo(string seatNo,
                                                        out string nextSeatNo)
        {
            // Set before the try so the out value is defined even when an exception is logged.
            nextSeatNo = "";
            try
            {
                Boolean isNumeric = false;
                int numericSeat = 0;
                isNumeric = int.TryParse(seatNo, out numericSeat);
                if (isNumeric)
                {
                    // The third argument gives NextFreeSeatNo "B" when the shared flag is set and
                    // "M" otherwise. If that finds nothing, the search falls back to letters, and
                    // passing "A" as lastSeat makes FindNextLetterSeat start at 'B'.
                    nextSeatNo = NextFreeSeatNo(seatNo, seatNo,
                                                    isBackwardSeatSearch ? "B" : "M");
                    if (nextSeatNo == "")
                    {
                        nextSeatNo = FindNextLetterSeat("A", "A", "M");
                    }
                }
                else if (seatNo.Contains("^") &&
                    seatNo.Length > 1)
                {
                    nextSeatNo = FindNextCaretSeat(seatNo, seatNo);
                }
                else if (seatNo.Contains("-") &&
                    seatNo.Length > 1)
                {
                    // Labels with '-' go to the serial search, which builds its candidates with an
                    // "A" prefix.
                    nextSeatNo = FindNextSerialSeat(seatNo, seatNo);
                }
                else if (seatNo.Length == 1)
                {
                    // A single letter is searched forward from the next letter. When that fails,
                    // the flag is set and NextFreeSeatNo is called with "A", "9" and mode "M".
                    nextSeatNo = FindNextLetterSeat(seatNo, seatNo, "M");
                    if (nextSeatNo == "")
                    {
                        isBackwardSeatSearch = true;
                        nextSeatNo = NextFreeSeatNo("A", "9", "M");
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Pax Count OnPopulateAvsChart()" + ex.ToString());
            }
        }

        #region "Function and sub for Seat Availibilty Check Chnge"

        /// <summary>
        /// Reads the block seat count from ced0e3fea6ace2167feca21729f26436e and takes the seat
        /// label from the sender text box. It writes the suggested next seat into the box from
        /// GetNextSeatTextBox, then keeps the result of PickFreeSeats in prevControlValue. If
        /// sender is not a TextBox the cast gives null, the Text access throws, and the error is
        /// logged.
        /// </summary>
        private void OnCheckBlockSeatAvailability(object sender)
        {
            try
            {

                int blockSeatCount = AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text);
                String seatNo = (sender as TextBox).Text;

                // With no next text box, nothing is written and PickFreeSeats is not called.
                TextBox nextSeatTextBox = GetNextSeatTextBox();
                if (nextSeatTextBox != null)
                {
                    string nextSeatNo = "";
                    this.GetNextSeatNo(seatNo.ToString(), out nextSeatNo);

                    nextSeatTextBox.Text = nextSeatNo.ToString();
                    // The pnlSeatsMulti panel is used when the checkbox is
                    // ticked or the setting allows fetching all passenger details. Otherwise
                    // pnlSeats is used.
                    Panel chartPanel = cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail ? pnlSeatsMulti :
                        pnlSeats;
                    prevControlValue = PickFreeSeats(blockSeatCount, chartPanel, "");
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("OnCheckBlockSeatAvailability():" + ex.ToString());
            }
        }
        #endregion
    }
}
