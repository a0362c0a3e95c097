/*
 * Builds and toggles the trip summary on the booking form, one visible state per click. On the
 * show path it tears down the controls from the previous build and lays out a fresh group for each
 * row of dsTABLE001. When the row count passes a threshold, it adds a footer panel, marks the
 * active row and scrolls rfrwbSumPan toward it. Otherwise it shows a warning label instead.
 * DisposeSummaryControls must run before each rebuild, so fonts and handles from earlier rows are
 * released. The method also reads and writes shared form state: summaryActiveNo, BlinkQuoteTime,
 * BookDataDBError, rfrStatusJUST, rfrStatusOK and quoteStatus.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.GZip;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {

        /// <summary>
        /// Toggles the trip summary. When rfrRTtrip is hidden, this shows it and rebuilds one set
        /// of controls per row of dsTABLE001. When it is visible, this hides it and moves focus
        /// back. Every size, position and visibility comes from SyteVel, so layout changes
        /// belong there and not here.
        /// </summary>
        private void rfrOK_Click(object sender, EventArgs e)
        {

            // Any exception on either path is logged and rfrRTtrip is hidden. The summary
            // therefore does not stay on screen after a failed, partial rebuild. Nothing is
            // rethrown.
            try
            {
                // With no initial quote the click does nothing at all. The summary is neither
                // shown nor hidden and no seat lookup happens.
                if (this.initialQuoteNotFound)
                    return;

                // The seat lookup runs before the branch, so it happens on both the show click and
                // the hide click.
                this.GetTicketSeat(AppShared.GetDBString(Tables.TK004.RTSEATNUMBER));

                // The branch is chosen by rfrRTtrip.Visible, which the show path sets from
                // SyteVel.SummaryRTOneTrip. If that setting is false, the next click takes the
                // show path again rather than hiding.
                if (!this.rfrRTtrip.Visible)
                {
                    this.rfrRTtrip.Visible = SyteVel.SummaryRTOneTrip;
                    this.rfrTRview.Visible = SyteVel.SummarySingleTrip;
                    this.ccbSummaryWarning.Visible = SyteVel.SummaryWarningVisible;
                    this.ccbSummaryWarning.AutoSize = SyteVel.SummaryWarningAutoSize;
                    this.ccbSummaryWarning.Size = new Size(SyteVel.SummaryWarningWidth, SyteVel.SummaryWarningHeight);
                    this.ccbSummaryWarning.ForeColor = Color.White;
                    this.ccbSummaryWarning.TextAlign = (ContentAlignment)SyteVel.SummaryWarningTextAlign;
                    this.BlinkOrange = SyteVel.SummaryBlinkOrange;
                    this.BlinkQuoteTime = SyteVel.SummaryBlinkQuoteTime;

                    // Each of the three known themes gets its own back colours. For any other
                    // ThemeID the two panels keep whatever back colour they already had.
                    if (SyteVel.ThemeID == UIThemeID.IceThemeID)
                    {
                        this.rfrRTtrip.BackColor = AppShared.FormBackColor;
                        this.rfrTRview.BackColor = AppShared.FormBackColor;
                    }
                    else if (SyteVel.ThemeID == UIThemeID.OriginalThemeID)
                    {
                        this.rfrRTtrip.BackColor = AppShared.SearchBackColor;
                        this.rfrTRview.BackColor = AppShared.PanelFromBackColor;
                    }
                    else if (SyteVel.ThemeID == UIThemeID.NewVersionThemeID)
                    {
                        this.rfrRTtrip.BackColor = AppShared.FormBackColor;
                        this.rfrTRview.BackColor = AppShared.FormBackColor;
                    }

                    // rfrwbSumPan takes the form colour whatever the theme, unlike the two inner
                    // panels above.
                    this.rfrwbSumPan.BackColor = AppShared.FormBackColor;
                    this.rfrRTtrip.BorderStyle = SyteVel.SummaryPanelBorderStyle;

                    this.rfrRTtrip.Size = new Size(SyteVel.SummaryActiveRTTripPanelWidth, SyteVel.SummaryActiveRTTripPanelHeight);
                    this.rfrwbSumPan.Size = new Size(SyteVel.SummaryPanelWidth, SyteVel.SummaryPanelHeight);
                    this.rfrTRview.Size = new Size(SyteVel.SummaryActiveSingleTripPanelWidth, SyteVel.SummaryActiveSingleTripPanelHeight);

                    // This first call positions the acknowledge control for the showing state. A
                    // second call with the Done values follows after the rows are built, and the
                    // hide path uses the Hidden values, giving three placements in all.
                    this.btnSummaryAckLoctation_PC(SyteVel.SummaryAckModeAll, SyteVel.SummaryAckXYUp);

                    this.rfrwbSumPan.AutoScroll = SyteVel.SummaryActiveSingleTripPanelAutoScroll;

                    // These defaults apply only when ThemeID matches none of the three themes:
                    // black for normal and link text, and yellow for the van and quote text.
                    Color _NORMALCOLOR = Color.Black;
                    Color _LINKCOLOR = Color.Black;
                    Color _VANNUMCOLOR = Color.Yellow;

                    if (SyteVel.ThemeID == UIThemeID.IceThemeID)
                        _LINKCOLOR = Color.White;
                    else if (SyteVel.ThemeID == UIThemeID.OriginalThemeID)
                        _LINKCOLOR = Color.Black;
                    else if (SyteVel.ThemeID == UIThemeID.NewVersionThemeID)
                        _LINKCOLOR = Color.Black;


                    // All three known themes map to red, so normal text is red for them and stays
                    // black only for an unknown theme.
                    if (SyteVel.ThemeID == UIThemeID.IceThemeID)
                        _NORMALCOLOR = Color.Red;
                    else if (SyteVel.ThemeID == UIThemeID.OriginalThemeID)
                        _NORMALCOLOR = Color.Red;
                    else if (SyteVel.ThemeID == UIThemeID.NewVersionThemeID)
                        _NORMALCOLOR = Color.Red;

                    if (SyteVel.ThemeID == UIThemeID.IceThemeID)
                        _VANNUMCOLOR = Color.GreenYellow;
                    else if (SyteVel.ThemeID == UIThemeID.OriginalThemeID)
                        _VANNUMCOLOR = Color.Blue;
                    else if (SyteVel.ThemeID == UIThemeID.NewVersionThemeID)
                        _VANNUMCOLOR = Color.Maroon;


                    // Both summary panels share the SyteVel border style.
                    this.rfrTRview.BorderStyle = SyteVel.SummaryPanelBorderStyle;

                    // Controls.Clear only detaches controls, so the previous build's labels and
                    // their fonts are disposed first. Without this step, every reopen would leave
                    // the old row controls allocated.
                    this.DisposeSummaryControls(this.rfrTRview);
                    this.rfrTRview.Controls.Clear();

                    // These are running coordinates. The X values stay fixed while each Y value is
                    // advanced at the bottom of the loop, so each row is drawn below the previous
                    // one.
                    int _XLbl = SyteVel.SummaryLabelInitLocationX;
                    int _YLbl = SyteVel.SummaryLabelInitLocationY;
                    int _XVan = SyteVel.SummaryVanLabelX;
                    int _YVan = SyteVel.SummaryVanLabelY;
                    int _XQuote = SyteVel.SummaryQuoteLabelX;
                    int _YQuote = SyteVel.SummaryQuoteLabelY;
                    int _XSBt = SyteVel.SummaryStatusLabelX;
                    int _YSBX = SyteVel.SummaryStatusLabelY;
                    int _XLunch = SyteVel.SummaryLinkInitLocationX;
                    int _YLunch = SyteVel.SummaryLinkInitLocationY;
                    int _XNOTE = SyteVel.SummaryNOTELabelX;
                    int _YNOTE = SyteVel.SummaryNOTELabelY;
                    // This is the default active row, kept when no row's TK05ID falls inside the
                    // scanned range.
                    this.summaryActiveNo = SyteVel.SummaryActiveRTTripLabelInitActiveNum;

                    // Formats rsNote, then strips the marker. If the text contains
                    // ITSResourceSetting.Question, that string is removed instead of
                    // RsNoteReplace. The result is trimmed.
                    string strReplace = ITSResourceSetting.RsNoteReplace;
                    string strRsnote = this.rsNote.ToString(ITSResourceSetting.RsNoteFormat);

                    if (strRsnote.Contains(ITSResourceSetting.Question))
                        strReplace = ITSResourceSetting.Question;
                    strRsnote = strRsnote.Replace(strReplace, "");
                    strRsnote = strRsnote.Trim();


                    // Splitting on '=' gives the parts before and after the first equals sign. The
                    // parse below runs only when at least two parts exist, and ConvertToInt32
                    // handles non-numeric parts.
                    string[] spltStr = strRsnote.Split(new Char[] { '=' });

                    if (spltStr.Length > 1)
                    {
                        int _labcount = AppShared.ConvertToInt32(spltStr[0]);
                        int _linkcount = AppShared.ConvertToInt32(spltStr[1]);
                    }

                    // Holds the current row's quote status text, which becomes that row's link
                    // text.
                    string _SBText = "";

                    // _ymin starts at SummaryActiveRTTripDocMax and shrinks to the smallest TK05ID
                    // seen inside the accepted range. For example, with DocMax 1000, lower bound 1
                    // and TK05ID values 5, 3 and 0, row 1 wins with 3; the 0 is rejected by the
                    // lower bound.
                    int _ymin = SyteVel.SummaryActiveRTTripDocMax;

                    for (int _rowindex = 0; _rowindex < this.dsTABLE001.Rows.Count; _rowindex++)
                    {
                        int _docno = AppShared.ConvertToInt32(this.dsTABLE001.Rows[_rowindex]["TK05ID"]);

                        // The strict less-than keeps the first row when two rows share the
                        // smallest TK05ID. A TK05ID at or above DocMax never qualifies.
                        if (_docno < _ymin && _docno >= SyteVel.SummaryActiveRTTripLabelInitY)
                        {
                            _ymin = AppShared.ConvertToInt32(this.dsTABLE001.Rows[_rowindex]["TK05ID"]);
                            // The stored number is the row index shifted by SummaryActiveNoPlus,
                            // not the raw index. SetActiveRow and the scroll ranges below both
                            // read this shifted value.
                            this.summaryActiveNo = _rowindex + SyteVel.SummaryActiveNoPlus;
                        }
                        _SBText = AppShared.SafeString(this.dsTABLE001.Rows[_rowindex]["QUOTESTATUS"]);

                        // The booking status is carried on the row's link Tag, so RTTripBtn_Click
                        // can tell which status was clicked.
                        int _BKstatus = AppShared.ConvertToInt32(this.dsTABLE001.Rows[_rowindex]["TK04BKSTATUS"]);

                        Label rfrCDview = new Label();
                        // Each control's name is built from a prefix plus the row index plus an
                        // offset from SyteVel. With equal offsets, the controls of one row share
                        // the same numeric suffix.
                        rfrCDview.Name = "rfcd" + (_rowindex + SyteVel.SummaryCRNumberInitName);
                        rfrCDview.AutoSize = SyteVel.SummaryCRNumberAutoSize;
                        rfrCDview.Size = new Size(SyteVel.SummaryCRNumberWidth, SyteVel.SummaryCRNumberHeight);
                        rfrCDview.ForeColor = _NORMALCOLOR;
                        rfrCDview.TextAlign = (ContentAlignment)SyteVel.SummaryCRNumberTextAlign;
                        // The label text is a running number, a colon and the document code. For
                        // example, row 0 with SummaryCRNumberInitIndex 1 shows "1", the colon and
                        // then the TK04DOCCODE value.
                        rfrCDview.Text = (_rowindex + SyteVel.SummaryCRNumberInitIndex) + AppShared.GetColon() +
                            AppShared.SafeString(dsTABLE001.Rows[_rowindex]["TK04DOCCODE"]);

                        rfrCDview.Location = new Point(_XLbl, _YLbl);
                        // A new Font is created for each control. DisposeSummaryControls releases
                        // these fonts because they are not the parent's Font instance.
                        rfrCDview.Font = new Font(SyteVel.GeneralActiveFontFamal, SyteVel.SummaryCRNumberFontSize, (FontStyle)SyteVel.SummaryCRNumberFontStyle);
                        rfrCDview.MouseHover += new EventHandler(Summary_MouseHover);
                        this.rfrTRview.Controls.Add(rfrCDview);

                        Label rfrRVview = new Label();
                        rfrRVview.Name = "rfVL" + (_rowindex + SyteVel.SummaryLabelVanNameIndex);
                        rfrRVview.AutoSize = SyteVel.SummaryLabelVanNameAutoSize;
                        rfrRVview.Size = new Size(SyteVel.SummaryLabelVanNameWidth, SyteVel.SummaryLabelVanNameHeight);
                        rfrRVview.ForeColor = _VANNUMCOLOR;
                        rfrRVview.TextAlign = (ContentAlignment)SyteVel.SummaryLabelVanNameAlign;
                        rfrRVview.Text = AppShared.SafeString(dsTABLE001.Rows[_rowindex]["TK01VAN"]);
                        rfrRVview.Location = new Point(_XVan, _YVan);
                        rfrRVview.Font = new Font(SyteVel.GeneralNoteFontFamal, SyteVel.SummaryLabelVanNameFontSize, (FontStyle)SyteVel.SummaryLabelVanNameFontStyle);
                        rfrRVview.MouseHover += new EventHandler(Summary_MouseHover);
                        this.rfrTRview.Controls.Add(rfrRVview);

                        Label rfrQTview = new Label();
                        rfrQTview.Name = ITSResourceSetting.SummaryLabelQuotePrefix + (_rowindex + SyteVel.SummaryLabelQuoteIndex);
                        rfrQTview.AutoSize = SyteVel.SummaryLabelQuoteAutoSize;
                        rfrQTview.Size = new Size(SyteVel.SummaryLabelQuoteWidth, SyteVel.SummaryLabelQuoteHeight);
                        rfrQTview.ForeColor = _VANNUMCOLOR;
                        rfrQTview.TextAlign = (ContentAlignment)SyteVel.SummaryLabelQuoteAlign;
                        string _quoteText = AppShared.SafeString(dsTABLE001.Rows[_rowindex][ITSResourceSetting.SummaryLabelQuoteColumn]);
                        // Only the configured old substring is swapped for the new one; the rest
                        // of the quote text is kept as read.
                        if (_quoteText.Contains(ITSResourceSetting.SummaryLabelQuoteOld))
                            _quoteText = _quoteText.Replace(ITSResourceSetting.SummaryLabelQuoteOld, ITSResourceSetting.SummaryLabelQuoteNew);
                        rfrQTview.Text = _quoteText;
                        rfrQTview.Location = new Point(_XQuote, _YQuote);
                        rfrQTview.Font = new Font(SyteVel.GeneralActiveFontFamal, SyteVel.SummaryLabelQuoteFontSize, (FontStyle)SyteVel.SummaryLabelQuoteFontStyle);
                        rfrQTview.MouseHover += new EventHandler(Summary_MouseHover);
                        this.rfrTRview.Controls.Add(rfrQTview);

                        Label rfrSBview = new Label();
                        rfrSBview.Name = "rfSL" + (_rowindex + SyteVel.SummaryLabelStatusIndex);
                        rfrSBview.AutoSize = SyteVel.SummaryLabelStatusAutoSize;
                        // The status label uses the theme's normal colour, red for the known
                        // themes, and is sized after its font is set.
                        rfrSBview.ForeColor = _NORMALCOLOR;
                        rfrSBview.BorderStyle = (BorderStyle)SyteVel.SummaryLabelStatusBorderStyle;
                        rfrSBview.Text = AppShared.SafeString(dsTABLE001.Rows[_rowindex][ITSResourceSetting.SummaryLabelStatusColumn]);
                        rfrSBview.Location = new Point(_XSBt, _YSBX);
                        rfrSBview.Font = new Font(SyteVel.GeneralLinkFontFamal, SyteVel.SummaryLabelStatusFontSize, (FontStyle)SyteVel.SummaryLabelStatusFontStyle);
                        rfrSBview.Size = new Size(SyteVel.SummaryLabelStatusWidth, SyteVel.SummaryLabelStatusHeight);
                        rfrSBview.MouseHover += new EventHandler(Summary_MouseHover);
                        this.rfrTRview.Controls.Add(rfrSBview);


                        LinkLabel rfrFTview = new LinkLabel();
                        rfrFTview.Name = "rfFL" + (_rowindex + SyteVel.SummaryLinkIndex);
                        rfrFTview.AutoSize = SyteVel.SummaryLinkAutoSize;
                        rfrFTview.Font = new Font(SyteVel.GeneralLinkFontFamal, SyteVel.SummaryLinkFontSize, (FontStyle)SyteVel.SummaryLinkFontStyle);
                        rfrFTview.Size = new Size(SyteVel.SummaryLinkWidth, SyteVel.SummaryLinkHeight);
                        rfrFTview.LinkColor = _LINKCOLOR;
                        // The link shows the quote status read at the top of this iteration, not
                        // the status column used by the label above.
                        rfrFTview.Text = _SBText;
                        rfrFTview.Tag = _BKstatus;
                        // The link's X comes after the status label's width, so it starts just
                        // past that label. For example, _XLunch 10 and a status width of 80 put
                        // the link at X 90.
                        rfrFTview.Location = new Point(_XLunch + rfrSBview.Width, _YLunch);
                        // Row links and the footer's link share RTTripBtn_Click. The row links
                        // carry an int booking status in Tag, while the footer link carries
                        // ITSResourceSetting.Minus.
                        rfrFTview.LinkClicked += new LinkLabelLinkClickedEventHandler(this.RTTripBtn_Click);
                        rfrFTview.MouseHover += new EventHandler(Summary_MouseHover);
                        // Only the link handles MouseLeave; the plain labels of the row react only
                        // to hover.
                        rfrFTview.MouseLeave += new EventHandler(Summary_MouseLeave);
                        rfrFTview.LinkBehavior = (LinkBehavior)SyteVel.SummaryLinkBehavior;

                        this.rfrTRview.Controls.Add(rfrFTview);

                        Label rfrStatus = new Label();
                        rfrStatus.Name = "rfST" + (_rowindex + SyteVel.SummaryNoteIndex);
                        rfrStatus.AutoSize = SyteVel.SummaryNoteAutoSize;
                        rfrStatus.ForeColor = _LINKCOLOR;
                        // The note label is as wide as rfrRTtrip, so it spans the whole summary
                        // width.
                        rfrStatus.Size = new Size(this.rfrRTtrip.Width, SyteVel.SummaryNoteHeight);
                        rfrStatus.Font = new Font(SyteVel.GeneralNoteFontFamal, SyteVel.SummaryNoteFontSize, (FontStyle)SyteVel.SummaryNoteFontStyle);
                        // The Comma prefix comes before the TK04NOTE text, and the marker check
                        // below runs on the prefixed string.
                        rfrStatus.Text = ITSResourceSetting.Comma + AppShared.SafeString(dsTABLE001.Rows[_rowindex]["TK04NOTE"]);

                        // When the note contains the marker, the whole text is replaced by the
                        // fixed message and shown white on red, overriding the theme colour set
                        // above.
                        if (rfrStatus.Text.Contains(ITSResourceSetting.SummaryNoteWRONGSDMACHINE))
                        {
                            rfrStatus.Text = ITSResourceSetting.SummaryNoteWRONGSDMACHINETEXT;
                            rfrStatus.BackColor = Color.Red;
                            rfrStatus.ForeColor = Color.White;
                        }

                        rfrStatus.Location = new Point(_XNOTE, _YNOTE);
                        rfrStatus.MouseHover += new EventHandler(Summary_MouseHover);
                        this.rfrTRview.Controls.Add(rfrStatus);

                        Label rfrSpacer = new Label();
                        rfrSpacer.Name = ITSResourceSetting.SummarySpacerName;
                        rfrSpacer.AutoSize = SyteVel.SummarySpacerAutoSize;
                        // The spacer's text colour equals rfrSumBackPanel's back colour, so its
                        // text adds height between rows without being visible.
                        rfrSpacer.ForeColor = this.rfrSumBackPanel.BackColor;
                        rfrSpacer.Text = ITSResourceSetting.SummarySpacerTEXT;
                        rfrSpacer.Location = new Point(SyteVel.SummarySpacerInitX, _YNOTE + SyteVel.SummarySpacerPlusY);
                        rfrSpacer.Font = new Font(SyteVel.GeneralActiveFontFamal, SyteVel.SummarySpacerFontSize, (FontStyle)SyteVel.SummarySpacerFontStyle);
                        this.rfrTRview.Controls.Add(rfrSpacer);

                        // Advances to the next row. The status and link share one Y, while the
                        // number, van and quote share another. For example, with _YLbl 5 and
                        // SummaryPlusLunchY 30, those rows sit at 5, 35 and 65.
                        _YLunch = _YLunch + SyteVel.SummaryLinkPlusY;
                        _YSBX = _YLunch;
                        _YNOTE = _YNOTE + SyteVel.SummaryNOTEPlusY;
                        _YLbl = _YLbl + SyteVel.SummaryPlusLunchY;
                        _YVan = _YLbl;
                        _YQuote = _YLbl;

                        // The panel grows by one row step for each row. With N rows it ends N ×
                        // SummaryPlusLunchY taller than its starting height.
                        this.rfrTRview.Height = this.rfrTRview.Height + SyteVel.SummaryPlusLunchY;


                    }
                    // The footer, active-row marking and scroll happen only when the row count
                    // exceeds SyteVel.EoffSireIndex. Otherwise the else branch shows the warning
                    // label instead.
                    if (this.dsTABLE001.Rows.Count > SyteVel.EoffSireIndex)
                    {
                        Panel rfrEOFFSIREnCheckPanel = new Panel();
                        rfrEOFFSIREnCheckPanel.Name = ITSResourceSetting.SummaryEOFFSIRNAME;
                        rfrEOFFSIREnCheckPanel.Size = new Size(this.rfrTRview.Width - SyteVel.SummaryPlusEoffSireX, SyteVel.SummaryPlusEoffSireY);
                        rfrEOFFSIREnCheckPanel.BorderStyle = (BorderStyle)SyteVel.SummaryPanelEoffSireBorderStyle;
                        rfrEOFFSIREnCheckPanel.BackColor = this.rfrEoffBackPanel.BackColor;
                        rfrEOFFSIREnCheckPanel.Visible = SyteVel.EoffSireVisible;
                        // The footer goes below the lowest bottom edge among the controls already
                        // in rfrTRview. It therefore clears every row, whatever the per-row
                        // spacing produced.
                        int _footerY = 0;
                        foreach (Control _c in this.rfrTRview.Controls)
                            _footerY = Math.Max(_footerY, _c.Bottom);
                        rfrEOFFSIREnCheckPanel.Location = new Point(_XLbl, _footerY);
                        this.rfrTRview.Controls.Add(rfrEOFFSIREnCheckPanel);

                        // The footer's children are positioned relative to the footer panel, not
                        // to rfrTRview, so their SyteVel coordinates are panel-local.
                        Label rfrJUsr = new Label();
                        rfrJUsr.Name = ITSResourceSetting.SummaryWAITBOOKName;
                        rfrJUsr.AutoSize = SyteVel.SummaryWAITBOOKAutoSize;
                        rfrJUsr.Size = new Size(SyteVel.SummaryWAITBOOKWidth, SyteVel.SummaryWAITBOOKHeight);
                        rfrJUsr.ForeColor = System.Drawing.Color.Red;
                        rfrJUsr.BackColor = this.rfrSumBackPanel.BackColor;
                        rfrJUsr.Text = ITSResourceSetting.SummaryNoteWAITBOOKTEXT;
                        rfrJUsr.Location = new Point(SyteVel.SummaryWAITBOOKInitX, SyteVel.SummaryWAITBOOKInitY);
                        rfrJUsr.Font = new Font(SyteVel.GeneralActiveFontFamal, SyteVel.SummaryWAITBOOKFontSize, (FontStyle)SyteVel.SummaryWAITBOOKFontStyle);
                        rfrEOFFSIREnCheckPanel.Controls.Add(rfrJUsr);

                        Label rfrTK04WBUser = new Label();
                        rfrTK04WBUser.Name = ITSResourceSetting.SummaryUSERName;
                        rfrTK04WBUser.AutoSize = SyteVel.SummaryUSERAutoSize;
                        rfrTK04WBUser.ForeColor = System.Drawing.Color.Red;
                        rfrTK04WBUser.BackColor = this.rfrSumBackPanel.BackColor;
                        rfrTK04WBUser.Text = ITSResourceSetting.SummaryNoteUSERTEXT;
                        rfrTK04WBUser.Location = new Point(SyteVel.SummaryUSERInitX, SyteVel.SummaryUSERInitY);
                        rfrTK04WBUser.Font = new Font(SyteVel.GeneralNoteFontFamal, SyteVel.SummaryUSERFontSize, (FontStyle)SyteVel.SummaryUSERFontStyle);
                        rfrEOFFSIREnCheckPanel.Controls.Add(rfrTK04WBUser);

                        Label rfrTK04BKUser = new Label();
                        rfrTK04BKUser.Name = ITSResourceSetting.SummaryUSER2Name;
                        rfrTK04BKUser.AutoSize = SyteVel.SummaryUSER2AutoSize;
                        rfrTK04BKUser.Size = new Size(SyteVel.SummaryUSER2Width, SyteVel.SummaryUSER2Height);
                        rfrTK04BKUser.ForeColor = Color.White;
                        rfrTK04BKUser.TextAlign = (ContentAlignment)SyteVel.SummaryUSER2TextAlign;
                        rfrTK04BKUser.BackColor = this.rfrSumBackPanel.BackColor;
                        rfrTK04BKUser.Text = ITSResourceSetting.SummaryNoteUSER2TEXT;
                        rfrTK04BKUser.Location = new Point(SyteVel.SummaryUSER2InitX, SyteVel.SummaryUSER2InitY);
                        rfrTK04BKUser.Font = new Font(SyteVel.GeneralNoteFontFamal, SyteVel.SummaryUSER2FontSize, (FontStyle)SyteVel.SummaryUSER2FontStyle);
                        rfrEOFFSIREnCheckPanel.Controls.Add(rfrTK04BKUser);

                        Label rfrTK04BKName = new Label();
                        rfrTK04BKName.Name = ITSResourceSetting.SummaryUSER3Name;
                        rfrTK04BKName.AutoSize = SyteVel.SummaryUSER3AutoSize;
                        rfrTK04BKName.ForeColor = Color.Red;
                        rfrTK04BKName.BackColor = this.rfrSumBackPanel.BackColor;
                        rfrTK04BKName.Text = ITSResourceSetting.SummaryNoteUSER3TEXT;
                        rfrTK04BKName.Location = new Point(SyteVel.SummaryUSER3InitX, SyteVel.SummaryUSER3InitY);
                        rfrTK04BKName.Size = new Size(SyteVel.SummaryUSER3Width, SyteVel.SummaryUSER3Height);
                        rfrTK04BKName.Font = new Font(SyteVel.GeneralNoteFontFamal, SyteVel.SummaryUSER3FontSize, (FontStyle)SyteVel.SummaryUSER3FontStyle);
                        rfrEOFFSIREnCheckPanel.Controls.Add(rfrTK04BKName);

                        // This link shares RTTripBtn_Click with the row links. Its Tag is the
                        // Minus string rather than an int status, so the handler can tell it
                        // apart.
                        LinkLabel rfrBKUser = new LinkLabel();
                        rfrBKUser.Name = ITSResourceSetting.SummaryNoteUSER4Text;
                        rfrBKUser.AutoSize = SyteVel.SummaryNoteUSER4AutoSize;
                        rfrBKUser.LinkBehavior = (LinkBehavior)SyteVel.SummaryNoteUSER4LinkBehavior;
                        rfrBKUser.LinkColor = Color.White;
                        rfrBKUser.BackColor = this.rfrSumBackPanel.BackColor;
                        rfrBKUser.Text = ITSResourceSetting.SummaryNoteUSER4TEXT;
                        rfrBKUser.Tag = ITSResourceSetting.Minus;
                        rfrBKUser.Location = new Point(SyteVel.SummaryUSER4InitX, SyteVel.SummaryUSER4InitY);
                        rfrBKUser.Font = new Font(SyteVel.GeneralLinkFontFamal, SyteVel.SummaryUSER4FontSize, (FontStyle)SyteVel.SummaryUSER4FontStyle);
                        rfrBKUser.LinkClicked += new LinkLabelLinkClickedEventHandler(this.RTTripBtn_Click);
                        rfrEOFFSIREnCheckPanel.Controls.Add(rfrBKUser);

                        Label rfrBKName = new Label();
                        rfrBKName.Name = ITSResourceSetting.SummaryUSER5Name;
                        rfrBKName.AutoSize = SyteVel.SummaryUSER5AutoSize;
                        rfrBKName.ForeColor = Color.Red;
                        rfrBKName.BackColor = this.rfrSumBackPanel.BackColor;
                        rfrBKName.Text = ITSResourceSetting.SummaryNoteUSER4TEXT;
                        rfrBKName.Location = new Point(SyteVel.SummaryUSER5InitX, SyteVel.SummaryUSER5InitY);
                        rfrBKName.Size = new Size(this.rfrRTtrip.Width, SyteVel.SummaryNoteUSER5Height);
                        rfrBKName.Font = new Font(SyteVel.GeneralNoteFontFamal, SyteVel.SummaryUSER5FontSize, (FontStyle)SyteVel.SummaryUSER5FontStyle);
                        rfrEOFFSIREnCheckPanel.Controls.Add(rfrBKName);

                        // The button has no text and is enabled per SyteVel.NaviActive. Its width
                        // follows rfrTRview's width minus a SyteVel margin.
                        Button BtnNavi = new Button();
                        BtnNavi.Name = ITSResourceSetting.NaviBtnName;
                        BtnNavi.Text = "";
                        BtnNavi.Enabled = SyteVel.NaviActive;
                        BtnNavi.BackColor = this.rfrSumBackPanel.BackColor;
                        BtnNavi.Location = new Point(SyteVel.NaviBtnLocationX, SyteVel.NaviBtnLocationY);
                        BtnNavi.Size = new Size(this.rfrTRview.Width - SyteVel.NaviBtnSizeWidth, SyteVel.NaviBtnSizeHeight);
                        rfrEOFFSIREnCheckPanel.Controls.Add(BtnNavi);

                        // The error flag is cleared before SetActiveRow, which runs only after
                        // every row control exists.
                        this.BookDataDBError = false;
                        this.SetActiveRow(this.summaryActiveNo);
                        // BlinkQuoteTime is reused here as a scroll position. It starts at
                        // SummaryScrollInitValue and is replaced below when summaryActiveNo falls
                        // inside a configured range.
                        this.BlinkQuoteTime = SyteVel.SummaryScrollInitValue;
                        this.btnSummaryAckLoctation_PC(SyteVel.SummaryAckDoneModeAll, SyteVel.SummaryAckDoneXYUp);
                        this.rfrTRview.Focus();
                        // Lets pending window messages, including painting and layout of the new
                        // controls, run before the scroll position is applied.
                        Application.DoEvents(); //Refresh All obj from Memory to screen

                        // The first range excludes its lower bound while the later ones include
                        // theirs, and the first matching range wins. For example, with ranges 0–5
                        // and 5–10, an active number of 5 takes SummaryScrollValue2.
                        if (this.summaryActiveNo > SyteVel.SummaryScrollRowFrom1 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo1)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue1;
                        else if (this.summaryActiveNo >= SyteVel.SummaryScrollRowFrom2 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo2)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue2;
                        else if (this.summaryActiveNo >= SyteVel.SummaryScrollRowFrom3 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo3)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue3;
                        else if (this.summaryActiveNo >= SyteVel.SummaryScrollRowFrom4 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo4)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue4;
                        else if (this.summaryActiveNo >= SyteVel.SummaryScrollRowFrom5 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo5)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue5;
                        else if (this.summaryActiveNo >= SyteVel.SummaryScrollRowFrom6 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo6)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue6;
                        else if (this.summaryActiveNo >= SyteVel.SummaryScrollRowFrom7 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo7)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue7;
                        else if (this.summaryActiveNo >= SyteVel.SummaryScrollRowFrom8 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo8)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue8;
                        else if (this.summaryActiveNo >= SyteVel.SummaryScrollRowFrom9 && this.summaryActiveNo < SyteVel.SummaryScrollRowTo9)
                            this.BlinkQuoteTime = SyteVel.SummaryScrollValue9;

                        // The scroll handler is called directly with a built ScrollEventArgs whose
                        // new value is BlinkQuoteTime. The summary panel moves as if the user had
                        // scrolled there.
                        this.rfrwbSumPan_Scroll(this.rfrwbSumPan, new ScrollEventArgs((ScrollEventType)SyteVel.SummaryScrollEventType, this.BlinkQuoteTime, (ScrollOrientation)SyteVel.SummaryScrollOrientation));
                    }

                    else
                    {

                        // With too few rows, a warning with a fixed title is placed at the Item0
                        // position instead of the footer.
                        this.ccbSummaryWarning.Text = ITSResourceSetting.BookingTicketCommandTitle0;
                        this.ccbSummaryWarning.Visible = SyteVel.ItemIsAvailabe;
                        this.ccbSummaryWarning.Location = new Point(SyteVel.Item0X, SyteVel.Item0Y);
                    }
                }
                else
                {
                    // The hide path hides only rfrRTtrip. The rows built inside rfrTRview remain
                    // until the next show click disposes them.
                    Application.DoEvents(); //Refresh All obj from Memory to screen
                    this.rfrRTtrip.Visible = false;

                    this.btnSummaryAckLoctation_PC(SyteVel.SummaryAckHiddenModeAll, SyteVel.SummaryAckHiddenXYUp);
                    // Both status flags are cleared so the next show starts from the unset state.
                    this.rfrStatusJUST = false;
                    this.rfrStatusOK = false;
                    // Focus returns to the departure city when there is no quote, otherwise to the
                    // summary-mode checkbox.
                    if (this.quoteStatus == QuoteStatus.None) { this.cmbFromCity.Focus(); } else { this.ckSummaryModeActive.Focus(); }
                }

                Application.DoEvents(); //Refresh All obj from Memory to screen
            }
            catch (Exception ex)
            {
                // The full exception text is logged with the standard error prefix before the
                // summary is hidden.
                AppShared.SetErrorLog(ITSResourceSetting.ERRORMSG + ex.ToString());
                this.rfrRTtrip.Visible = false;
            }
        }

        /// <summary>
        /// Disposes a control tree depth-first, children before their parent. It always takes index
        /// 0 because a disposed WinForms control removes itself from its parent's Controls, so the
        /// loop ends once the collection is empty. An explicitly set font is released after its
        /// control is disposed.
        /// </summary>
        private void DisposeSummaryControls(Control parent)
        {
            while (parent.Controls.Count > 0)
            {
                Control _child = parent.Controls[0];
                this.DisposeSummaryControls(_child);
                // A child that never set its own Font returns the parent's ambient Font instance.
                // That shared font is skipped, because disposing it would break the parent. Fonts
                // assigned at creation, as in the summary builder, are different instances and are
                // disposed.
                Font _font = object.ReferenceEquals(_child.Font, parent.Font) ? null : _child.Font;
                _child.Dispose();
                if (_font != null)
                    _font.Dispose();
            }
        }




    }
}
