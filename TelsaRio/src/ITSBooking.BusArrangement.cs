/*
 * Builds the seat chart for one bus arrangement. It clears the target container, loads the
 * arrangement's rows from the "BusType" XML or from the in-memory dataset, and keeps only active,
 * undeleted seats. It then adds one button per row, placed on a grid. The grid's cell size,
 * spacing and origin come from the first row's Width, the highest ROW_NO among orientation-90
 * rows, and which of the 0 and 180 orientations occur. Single-floor charts are drawn into one of
 * two panels picked by the _cmbFloorNo1 flag; that panel is then shown, the other is emptied
 * through DisposeChartControls, and frame strips, previous/next arrows and a hidden legend are
 * added.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking 
    {
        /// <summary>
        /// Returns the arrangement's rows as they came from the source, without the active/deleted
        /// filters or the added columns. The table is empty when no booking type is chosen or no
        /// row matches paraBAM_ArrangementID. Along the way the method sets several form fields:
        /// dt_SeatNew, _pnlChart, _cmbFloorNo1, _WidthOld, height1 to height3 and the seat
        /// navigation fields.
        /// </summary>
        public DataTable BusArrangement(object ParaPanel1, object ParaPanel2, int paraBAM_ArrangementID, AppShared.ChartType paraChartType) 
        {
            Control ctlChart = null;
            DataTable dtSeat = new DataTable();

            // A booking type value that converts to 0 means none is chosen; the chart is left as
            // it is and an empty table is returned.
            if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 0) {
                return dtSeat;
            }

            try {
                // DoEvents lets pending paint and input messages run between the slow steps, so
                // event handlers can run while this method is only part way through.
                Application.DoEvents();
                if (paraChartType == AppShared.ChartType._1Floor) {
                    ParaPanel1 = ParaPanel1 as Panel;
                    ParaPanel2 = ParaPanel2 as Panel;

                    // Single-floor charts alternate between the two panels, and the flag is
                    // flipped here so the block after the seat loop knows which one to show. When
                    // the flag is true on entry, ParaPanel1 is drawn into and the flag ends false,
                    // which makes that block show Panel40 and empty Panel2.
                    if (_cmbFloorNo1) {
                        ctlChart = ParaPanel1 as Panel;
                        _cmbFloorNo1 = false;
                    } else {
                        ctlChart = ParaPanel2 as Panel;
                        _cmbFloorNo1 = true;
                    }
                    // Old controls and the fonts they own are disposed first; Clear on its own
                    // would only detach them from the panel.
                    DisposeChartControls(ctlChart);
                    ctlChart.Controls.Clear();
                    _pnlChart = ctlChart as Panel;
                    
                }  else if (paraChartType == AppShared.ChartType._2Floor) {
                    // Two-floor charts draw straight into the GroupBox. Both single-floor panels
                    // are hidden and emptied without disposal, dtFloorSeat is emptied, and the
                    // flag is set to true so the next single-floor draw uses ParaPanel1. _pnlChart
                    // keeps its earlier value on this path.
                    ctlChart = ParaPanel1 as GroupBox;
                    ctlChart.Controls.Clear();
                    Panel40.Visible = false;
                    Panel2.Visible = false;
                    Panel40.Controls.Clear();
                    Panel2.Controls.Clear();
                    dtFloorSeat.Rows.Clear();
                    _cmbFloorNo1 = true;
                    
                }  else if (paraChartType == AppShared.ChartType._3Floor) {
                    // Three-floor charts draw into ParaPanel1 every time, with no alternation.
                    ctlChart = ParaPanel1 as Panel;
                    ctlChart.Controls.Clear();
                    _pnlChart = ParaPanel1 as Panel;
                    
                }
                Application.DoEvents();

                string Row = string.Empty;
                string Column = string.Empty;
                string Height = string.Empty;
                string Width = string.Empty;
                string SeatText = string.Empty;
                string ReserveCode = string.Empty;
                string SeatIndicator = string.Empty;
                string SeatValue = string.Empty;
                string SeatOrient = string.Empty;
                string FrameBooking = string.Empty;

                DataSet dsNew = new DataSet();
                // Seat layouts come either from the decrypted "BusType" XML or from a DataSet.Copy
                // of ITSDatabase.ds_BusArrangement, so the filters below change only the copy's
                // views.
                if (!AppShared.XmlSourceMemory) {
                    dsNew = AppShared.Decrypt_ReadXml("BusType");
                }  else {
                    dsNew = ITSDatabase.ds_BusArrangement.Copy();
                }

                // dt_SeatNew is a field, not a local, so the rows drawn last stay on the form
                // after the method returns.
                dt_SeatNew = new DataTable();
                // Only the first table is read. Its default view is filtered to the arrangement
                // ID, turned into a new table, and the filter is cleared again. When the table has
                // no rows the filter is skipped and ToTable yields an empty table with the same
                // columns.
                if (dsNew.Tables.Count > 0) {
                    if (dsNew.Tables[0].Rows.Count > 0) {
                        dsNew.Tables[0].DefaultView.RowFilter = "BAM_ArrangementID = " + paraBAM_ArrangementID;
                    }
                    dt_SeatNew = dsNew.Tables[0].DefaultView.ToTable();
                    dsNew.Tables[0].DefaultView.RowFilter = string.Empty;
                }


                // The copy is taken before the extra columns and the active/deleted filters, so
                // the caller receives every row stored for the arrangement.
                dtSeat = dt_SeatNew.Copy();

                if (dt_SeatNew.Rows.Count == 0) {
                    return dtSeat;
                }

                // Four columns are added and filled for every row: FIRST_COL, X and Y start at 0
                // and the frame-booking column at "NON_FRAME". Y becomes 1 only where orientation1
                // is 180.
                DataColumn colX = dt_SeatNew.Columns.Add("X", typeof(int));
                DataColumn colY = dt_SeatNew.Columns.Add("Y", typeof(int));
                DataColumn colFF = dt_SeatNew.Columns.Add(ITSDatabase._FrameBooking, typeof(string));
                DataColumn colFF1 = dt_SeatNew.Columns.Add("FIRST_COL", typeof(int));
                

                for (int i = 0; i <= dt_SeatNew.Rows.Count - 1; i += 1) {
                    dt_SeatNew.Rows[i]["FIRST_COL"] = 0;
                    dt_SeatNew.Rows[i]["X"] = 0;
                    dt_SeatNew.Rows[i][ITSDatabase._FrameBooking] = "NON_FRAME";
                    dt_SeatNew.Rows[i]["Y"] = 0;
                    if (AppShared.ConvertToInt32(dt_SeatNew.Rows[i]["orientation1"]) == 180) {
                        dt_SeatNew.Rows[i]["Y"] = 1;
                    }
                }

                // Judging by the Location formula below, _Top serves as the x origin of the grid
                // and _Height as its y origin. Both start from defaults and may be overridden by
                // the width and row checks that follow.
                int _Top = 50;
                int _Height = paraChartType == AppShared.ChartType._1Floor ? AppShared.SeatHeight : AppShared.SeatSmallHeight;
                // Each filter is skipped on an empty table. ToTable keeps the added columns, so
                // the result holds only active, undeleted seats with X, Y, FIRST_COL and the frame
                // column.
                if (dt_SeatNew.Rows.Count > 0) {
                    dt_SeatNew.DefaultView.RowFilter = "BIT_ACTIVE = 1";
                }
                dt_SeatNew = dt_SeatNew.DefaultView.ToTable();
                if (dt_SeatNew.Rows.Count > 0) {
                    dt_SeatNew.DefaultView.RowFilter = "BIT_DELETE = 0";
                }
                dt_SeatNew = dt_SeatNew.DefaultView.ToTable();
                // The first remaining row's reservation code is used when choosing exit offsets
                // for _Top; inside the seat loop ReserveCode is then set again for each seat.
                if (dt_SeatNew.Rows.Count > 0) {
                    ReserveCode = AppShared.SafeString(dt_SeatNew.Rows[0]["cod_reservationcode"]);
                }
                // bFD records whether any seat has orientation 0 and bCD whether any has 180.
                // Per-seat sizing uses one set of branches when exactly one is present, another
                // when both are, and keeps the defaults when neither is.
                bool bFD = false;
                bool bCD = false;
                DataTable dtTemp0 = dt_SeatNew.Copy();
                if (dtTemp0.Rows.Count > 0) {
                    dtTemp0.DefaultView.RowFilter = "Orientation1 = 0";
                }
                dtTemp0 = dtTemp0.DefaultView.ToTable();
                bFD = dtTemp0.Rows.Count > 0;

                dtTemp0 =  dt_SeatNew.Copy();
                if (dtTemp0.Rows.Count > 0) {
                    dtTemp0.DefaultView.RowFilter = "Orientation1 = 180";
                }
                dtTemp0 = dtTemp0.DefaultView.ToTable();
                bCD = dtTemp0.Rows.Count > 0;

                // The first row's Width stands for the whole chart. If the filters removed every
                // row, Rows[0] throws here, the catch logs it, and the container is left cleared.
                int m_Width = AppShared.ConvertToInt32(dt_SeatNew.Rows[0]["Width"]);
                _WidthOld = m_Width;
 
                // Each width test is a separate if, so when several constants match, the later one
                // sets _Top. On a single-floor chart most widths use SeatTop, and for several
                // widths a first row with the block code picks an exit offset instead.
                if (m_Width == AppShared.SeatSmallWidth) {
                    _Top = paraChartType == AppShared.ChartType._1Floor ? AppShared.SeatTop : AppShared.SeatSmallTop;
                }
                if (m_Width == AppShared.SeatSmallWidth5) {
                    _Top = paraChartType == AppShared.ChartType._1Floor ? AppShared.SeatTop : AppShared.SeatSmallTop5;
                }
                if (m_Width == AppShared.SeatSmallWidth6) {
                    _Top = paraChartType == AppShared.ChartType._1Floor ? AppShared.SeatTop : AppShared.SeatSmallTop6;
                }

                if (m_Width == AppShared.SeatSmallWidth7) {
                    _Top = paraChartType == AppShared.ChartType._1Floor ? (ReserveCode == AppShared.ChartTextBlock ? AppShared.SeatSmallTopExit7 : AppShared.SeatTop) : AppShared.SeatSmallTop7;
                }
                if (m_Width == AppShared.SeatSmallWidth15) {
                    _Top = paraChartType == AppShared.ChartType._1Floor ? (ReserveCode == AppShared.ChartTextBlock ? AppShared.SeatSmallTopExit15 : AppShared.SeatTop) : AppShared.SeatSmallTop15;
                }
                if (m_Width == AppShared.SeatNormalWidth) {
                    _Top = paraChartType == AppShared.ChartType._1Floor ? (ReserveCode == AppShared.ChartTextBlock ? AppShared.SeatSmallTopExit6 : AppShared.SeatTop) : AppShared.SeatSmallTop6;
                }
                if (m_Width == AppShared.SeatWidth) {
                    _Top = paraChartType == AppShared.ChartType._1Floor ? (ReserveCode == AppShared.ChartTextBlock ? AppShared.SeatSmallTopExit : AppShared.SeatNormalTop) : AppShared.SeatSmallTop;
                }

                // _MaxRow is the largest ROW_NO among orientation-90 rows. It stays 0 when there
                // are none, and then _Height keeps its default.
                DataTable dtTemp00 = dt_SeatNew.Copy();
                if (dtTemp00.Rows.Count > 0) {
                    dtTemp00.DefaultView.RowFilter = "Orientation1 = 90";
                }
                dtTemp00 = dtTemp00.DefaultView.ToTable();
                int _MaxRow = 0;
                for (int w = 0; w < dtTemp00.Rows.Count; w += 1) {
                    if (AppShared.ConvertToInt32(dtTemp00.Rows[w]["ROW_NO"]) > _MaxRow) {
                        _MaxRow = AppShared.ConvertToInt32(dtTemp00.Rows[w]["ROW_NO"]);
                    }
                }

                // _MaxRow picks the y origin. With SeatWidth and _MaxRow 12, _Height becomes 40.
                // With another width and _MaxRow 13, it is 30 when the first row's code is
                // ChartTextNothing and 25 otherwise. Row counts without a case here keep the
                // default.
                if (m_Width == AppShared.SeatWidth) {
                    if (_MaxRow == 10) {
                        _Height = paraChartType == AppShared.ChartType._1Floor ? 60 : 40;
                    }
                    if (_MaxRow == 11) {
                        _Height = 45;
                    }
                    if (_MaxRow == 12) {
                        _Height = 40;
                    }
                    if (_MaxRow == 13) {
                        _Height = 35;
                    }
                    if (_MaxRow == 14) {
                        _Height = 30;
                    }
                } else {
                    if (_MaxRow == 10) {
                        _Height = paraChartType == AppShared.ChartType._1Floor ? 60 : 40;
                    }
                    if (_MaxRow == 11) {
                        _Height = paraChartType == AppShared.ChartType._1Floor ? 55 : 35;
                    }
                    if (_MaxRow == 12) {
                        _Height = 30;
                    }
                    if (_MaxRow == 13) {
                        _Height = ReserveCode == AppShared.ChartTextNothing ? 30 : 25;
                    }
                    if (_MaxRow == 14) {
                        _Height = ReserveCode == AppShared.ChartTextNothing ? 25 : 20;
                    }
                    if (_MaxRow == 15) {
                        _Height = 20;
                    }
                }

                // Upper/lower indicators are shown unless the company setting turns them off, and
                // in every case when any row has BIT_BERTH = 1.
                int ShowUpDown = 0;
                DataTable dtBerth = dt_SeatNew.Copy();
                dtBerth.DefaultView.RowFilter = "BIT_BERTH = 1";
                dtBerth = dtBerth.DefaultView.ToTable();
                if (!ITSCompanySetting.OS_NotDisplayUBLBOnChart || dtBerth.Rows.Count > 0) {
                    ShowUpDown = 1;
                }

                // The static-seat count and the hover, active, previous and next seat references
                // are cleared before the new chart's buttons are created.
                _StaticSeatCount = 0;
                _PrevSeat = null;
                _NextSeat = null;
                _HoverSeat = null;
                _ActiveSeat = null;

                // One button per remaining row: ROW_NO and COL_NO place it, ROW_SPAN and COL_SPAN
                // size it, and orientation1 decides its state and colours.
                for (int i = 0; i <= dt_SeatNew.Rows.Count - 1; i += 1) {
                    Row = AppShared.SafeString(dt_SeatNew.Rows[i]["ROW_NO"]);
                    Column = AppShared.SafeString(dt_SeatNew.Rows[i]["COL_NO"]);
                    Height = AppShared.SafeString(dt_SeatNew.Rows[i]["ROW_SPAN"]);
                    Width = AppShared.SafeString(dt_SeatNew.Rows[i]["COL_SPAN"]);
                    SeatText = AppShared.SafeString(dt_SeatNew.Rows[i]["seat_text"]);
                    SeatIndicator = AppShared.SafeString(dt_SeatNew.Rows[i]["TXT_INDICATOR"]);
                    ReserveCode = AppShared.SafeString(dt_SeatNew.Rows[i]["cod_reservationcode"]);
                    SeatOrient = AppShared.SafeString(dt_SeatNew.Rows[i]["orientation1"]);
                    SeatValue = AppShared.SafeString(dt_SeatNew.Rows[i]["SEAT_VALUE"]);
                    string FirstRow = AppShared.SafeString(dt_SeatNew.Rows[i]["ROW_NO"]);
                    // The bus type name is written on every pass, so the value from the last row
                    // is the one that stays.
                    _BusInfo.BusTypeName = AppShared.SafeString(dt_SeatNew.Rows[i]["TXT_BUS_TYPE_NAME_SC"]);

                    Control btnX = new Button();
                    ((Button)btnX).TextAlign = ContentAlignment.TopLeft;
                    // Frame-booked seats are named by BAN_SEAT_ID. All others are named by
                    // reservation code plus indicator, so two such seats with equal code and
                    // indicator get the same Name.
                    btnX.AccessibleName = ReserveCode + SeatIndicator + FrameBooking;
                    if (AppShared.ConvertToBoolean(dt_SeatNew.Rows[i]["BIT_FRAME_BOOKING"])) {
                        btnX.Name = AppShared.SafeString(dt_SeatNew.Rows[i]["BAN_SEAT_ID"]) + FrameBooking;
                   }  else {
                        btnX.Name = ReserveCode + SeatIndicator + FrameBooking;
                    }

                    _FlatStyle = FlatStyle.Flat;
                    // Blocked seats get a red Popup border 5 pixels wide. _FlatStyle is reset to
                    // Flat for each seat but is only applied to the button in this branch.
                    if (ReserveCode == AppShared.ChartTextBlock) {
                        ((Button)btnX).FlatAppearance.BorderColor = Color.Red;
                        _FlatStyle = FlatStyle.Popup;
                        ((Button)btnX).FlatStyle = _FlatStyle;
                        ((Button)btnX).FlatAppearance.BorderSize = 5;
                    }

                    // Spans that convert to 0 are replaced by ChartTextNothing, so the span checks
                    // further down, which compare against that constant, pick them up.
                    if (AppShared.ConvertToInt32(Width) == 0) {
                        Width = AppShared.ChartTextNothing;
                    }
                    if (AppShared.ConvertToInt32(Height) == 0) {
                        Height = AppShared.ChartTextNothing;
                    }
                    // The SeatIndicator test runs last, so an indicator of 0 gives middle-left
                    // text even where the width asked for centred text.
                    if (AppShared.ConvertToInt32(Width) == (int)AppShared.SeatOrient.Center) {
                        ((Button)btnX).TextAlign = ContentAlignment.MiddleCenter;
                    }
                    if (AppShared.ConvertToInt32(SeatIndicator) == 0) {
                        ((Button)btnX).TextAlign = ContentAlignment.MiddleLeft;
                    }

                    // _Width0 and _Height0 are the size of one span unit, _Left is the spacing
                    // between columns and _Top0 the spacing between rows. These defaults stay when
                    // neither orientation 0 nor 180 occurs.
                    int _Height0 = AppShared._SeatHeight;
                    int _Width0 = AppShared._SeatWidth;
                    int _Left = AppShared.SeatLeftNormal;
                    int _Top0 = AppShared.SeatTop;
                    // Exactly one of the two orientations is present. The else-if tests are tried
                    // in order and the first true one wins, so an earlier range test can claim a
                    // layout that a later exact-width test would also match.
                    if (!bFD & bCD || bFD & !bCD) {
                        if (m_Width < AppShared.SeatSmallWidth & _MaxRow > 12) {
                            _Height0 = AppShared.SeatSmallExitWidth;
                            _Width0 = AppShared.SeatSmallExitWidth;
                            _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallLeftNormal : AppShared.SeatLeftNormal;
                            _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallTop : AppShared.SeatSmallTopExit;
                        } else if (m_Width >= AppShared.SeatSmallWidth & _MaxRow > 14) {
                            _Height0 = AppShared.SeatSmallWidth;
                            _Width0 = AppShared.SeatSmallWidth;
                        } else if (m_Width == AppShared.SeatSmallWidth5 & _MaxRow == 14) {
                            _Height0 = AppShared.SeatSmallWidth5;
                            _Width0 = AppShared.SeatSmallWidth5;
                            _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallLeftNormal5 : AppShared.SeatLeftNormal;
                            _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallTop5 : AppShared.SeatSmallTopExit;
                        } else if (m_Width == AppShared.SeatSmallWidth5 & _MaxRow == 13) {
                            _Height0 = AppShared.SeatSmallWidth5;
                            _Width0 = AppShared.SeatSmallWidth5;
                            _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallLeftNormal5 : AppShared.SeatSmallLeftNormal;
                            _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallTop5 : AppShared.SeatSmallTop;
                        } else if (m_Width == AppShared.SeatSmallWidth6 & _MaxRow >= 13) {
                            _Height0 = AppShared.SeatSmallWidth6;
                            _Width0 = AppShared.SeatSmallWidth6;
                            _Left = AppShared.SeatSmallLeftNormal5;
                            _Top0 = AppShared.SeatSmallTop6;
                        } else if (m_Width == AppShared.SeatSmallWidth6 & _MaxRow == 12) {
                            _Height0 = AppShared.SeatSmallWidth6;
                            _Width0 = AppShared.SeatSmallWidth6;
                            _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallLeftNormal5 : AppShared.SeatLeftNormal;
                            _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallTop6 : AppShared.SeatSmallTopExit6;
                        } else if (m_Width == AppShared.SeatSmallWidth7 & _MaxRow > 11) {
                            _Height0 = AppShared.SeatSmallWidth7;
                            _Width0 = AppShared.SeatSmallWidth7;
                            _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallLeftNormal7 : AppShared.SeatLeftNormal;
                            _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallTop7 : AppShared.SeatSmallTopExit7;
                        } else if (m_Width == AppShared.SeatSmallWidth7 & _MaxRow == 11) {
                            _Height0 = AppShared.SeatSmallWidth7;
                            _Width0 = AppShared.SeatSmallWidth7;
                            _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallLeftNormal7 : AppShared.SeatSmallLeftNormal5;
                            _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallTop7 : AppShared.SeatSmallTop6;
                        } else if (m_Width >= AppShared.SeatSmallWidth15 & _MaxRow >= 11) {
                            _Height0 = AppShared.SeatSmallWidth15;
                            _Width0 = AppShared.SeatSmallWidth15;
                            _Left = AppShared.SeatSmallLeftNormal15;
                            _Top0 = AppShared.SeatSmallTop15;
                        } else if (m_Width == AppShared.SeatSmallWidth15 & _MaxRow == 10) {
                            _Height0 = AppShared.SeatSmallWidth15;
                            _Width0 = AppShared.SeatSmallWidth15;
                            _Left = AppShared.SeatSmallLeftNormal15;
                            _Top0 = AppShared.SeatSmallTopExit15;
                        } else if (m_Width == AppShared.SeatNormalWidth) {
                            _Height0 = AppShared.SeatNormalWidth;
                            _Width0 = AppShared.SeatNormalWidth;
                            _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatLeftNormal : AppShared.SeatColumnJumpWidth;
                            _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatNormalTop : AppShared.SeatTop;
                        } else {
                            _Height0 = AppShared.SeatHeight;
                            _Width0 = AppShared.SeatHeight;
                            _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatLeftNormal : AppShared.SeatColumnJumpWidth;
                            _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatTop : AppShared.SeatNormalTop;
                        }
                    } else if (bFD) {
                        if (bCD) {
                            if (m_Width < AppShared.SeatSmallWidth & _MaxRow > 12) {
                                _Height0 = AppShared.SeatSmallExitWidth;
                                _Width0 = AppShared.SeatSmallExitWidth;
                                _Left = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallLeftNormal : AppShared.SeatLeftMaxDBL;
                                _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallTop : AppShared.SeatSmallTopExit;
                            } else if (m_Width >= AppShared.SeatSmallWidth & _MaxRow > 12) {
                                _Height0 = AppShared.SeatSmallWidth;
                                _Width0 = AppShared.SeatSmallWidth;
                                _Left = AppShared.SeatLeftMaxDBL;
                                _Top0 = ReserveCode == AppShared.ChartTextNothing ? AppShared.SeatSmallTop : AppShared.SeatSmallTopExit;
                            } else if (m_Width == AppShared.SeatSmallWidth7) {
                                _Width0 = AppShared.SeatSmallWidth7;
                                _Height0 = AppShared.SeatSmallWidth7;
                                _Left = AppShared.SeatSmallLeftNormal7;
                                _Top0 = AppShared.SeatSmallTop7;
                            } else {
                                _Height0 = AppShared.SeatHeight;
                                _Width0 = AppShared.SeatHeight;
                                _Left = AppShared.SeatLeftMaxDBL;
                                _Top0 = AppShared.SeatTop;
                            }
                        }
                    }

                    // Size is unit times span plus 2; if _Width0 were 40 and COL_SPAN 2, the
                    // button would be 82 wide. A span replaced by ChartTextNothing counts as
                    // whatever ConvertToInt32 makes of it.
                    btnX.Size = new Size((_Width0 * AppShared.ConvertToInt32(Width)) + 2, (_Height0 * AppShared.ConvertToInt32(Height)) + 2);
                    // A seat with no indicator whose column span is not "1" is made taller by
                    // SeatTop.
                    if (SeatIndicator == AppShared.ChartTextNothing) {
                        if (Width != 1.ToString()) {
                            btnX.Size = new Size(btnX.Width, btnX.Height + AppShared.SeatTop);
                        }
                    }


                    // X = _Top + _Left × (COL_NO − 1) and Y = _Height + _Top0 × (ROW_NO − 1). For
                    // example, with _Top 50, _Left 45 and column 3, X is 50 + 90 = 140.
                    btnX.Location = new Point(_Top + _Left * (AppShared.ConvertToInt32(Column) - 1), _Height + _Top0 * (AppShared.ConvertToInt32(Row) - 1));
                    // A seat with no row span and a column span of "1" is moved up by SeatTop,
                    // widened by SeatNormalTop and shortened by the same amount.
                    if (Height == AppShared.ChartTextNothing) {
                        if (Width == 1.ToString()) {
                            btnX.Location = new Point(btnX.Location.X, btnX.Location.Y - AppShared.SeatTop);
                            btnX.Size = new Size(btnX.Width + AppShared.SeatNormalTop, btnX.Height - AppShared.SeatNormalTop);
                        }
                    }


                    // Blocked seats on the three listed widths shrink by SeatSmallExitTop in both
                    // directions. This happens after placement, so their top-left corner stays
                    // where it is.
                    if (m_Width == AppShared.SeatSmallWidth5) {
                        if (ReserveCode == AppShared.ChartTextBlock) {
                            btnX.Size = new Size(btnX.Width - AppShared.SeatSmallExitTop, btnX.Height - AppShared.SeatSmallExitTop);
                        }
                    }
                    if (m_Width == AppShared.SeatSmallWidth6) {
                        if (ReserveCode == AppShared.ChartTextBlock) {
                            btnX.Size = new Size(btnX.Width - AppShared.SeatSmallExitTop, btnX.Height - AppShared.SeatSmallExitTop);
                        }
                    }
                    if (m_Width == AppShared.SeatSmallWidth15) {
                        if (ReserveCode == AppShared.ChartTextBlock) {
                            btnX.Size = new Size(btnX.Width - AppShared.SeatSmallExitTop, btnX.Height - AppShared.SeatSmallExitTop);
                        }
                    }


                    // height1, height2 and height3 end up holding the size of the last button of
                    // each kind drawn in this chart.
                    if (SeatIndicator == AppShared.ChartTextBlock) {
                        height1 = btnX.Size;
                    }
                    if (SeatIndicator == AppShared.ChartTextNothing) {
                        if (Width != 1.ToString()) 
                            height2 = btnX.Size;
                    }
                    if (SeatIndicator == AppShared.ChartTextNothing) {
                        if (Height != 1.ToString()) 
                            height3 = btnX.Size;
                    }

                    btnX.Text = SeatText;
                    // Each button gets its own new Font. Because it is not the parent's font
                    // object, DisposeChartControls disposes it with the button.
                    btnX.Font = new Font(SyteVel.MSSansSerif, AppShared.SeatFont(), FontStyle.Regular);

                    // For rows whose ROW_NO equals ChartTextNothing, with indicators on, a label
                    // and an arrow icon are added 30 pixels above the button when any seat's
                    // PHONE_NO equals this column. The column text goes into the filter expression
                    // unquoted.
                    if (FirstRow == AppShared.ChartTextNothing & ShowUpDown == 1) {
                        dtTemp00 = dt_SeatNew.Copy();
                        dtTemp00.DefaultView.RowFilter = "PHONE_NO = " + Column;
                        dtTemp00 = dtTemp00.DefaultView.ToTable();

                        if (dtTemp00.Rows.Count > 0) {
                            Label lblMsg = new Label();
                            lblMsg.Name = AppShared.ChartTextMsg + Convert.ToString(i + 1);
                            lblMsg.Location = new Point(btnX.Location.X, btnX.Location.Y - 30);
                            // A SeatValue equal to ChartTextNothing selects the error text and the
                            // down image; any other value selects the OK text and the up image.
                            lblMsg.Text = SeatValue == AppShared.ChartTextNothing ? AppShared.ChartTextMsgErr : AppShared.ChartTextMsgOk;
                            lblMsg.Height = 30;
                            lblMsg.AutoSize = true;
                            lblMsg.TextAlign = ContentAlignment.MiddleCenter;
                            lblMsg.Font = new Font(SyteVel.MSSansSerif, AppShared.SeatFont() + 1, FontStyle.Regular);
                            lblMsg.BringToFront();
                            // The label's text colour follows the theme: white for Dark, red for
                            // Almond and black for any other theme.
                            if (SyteVel.ThemeID == (int)AppShared.Theme.Dark) {
                                lblMsg.ForeColor = Color.White;
                           } else if (SyteVel.ThemeID == (int)AppShared.Theme.Almond) {
                                lblMsg.ForeColor = Color.Red;
                            }  else {
                                lblMsg.ForeColor = Color.Black;
                            }
                            ctlChart.Controls.Add(lblMsg);

                            PictureBox PictureBox1 = new PictureBox();
                            PictureBox1.Name = "chart_picturebox_icon";
                            PictureBox1.Size = new Size(20, SeatValue == AppShared.ChartTextNothing ? 26 : 28);
                            PictureBox1.Image = SeatValue == AppShared.ChartTextNothing ? Properties.Resources.down : Properties.Resources.up;
                            PictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
                            PictureBox1.Location = new Point(btnX.Location.X + 30, btnX.Location.Y - 30);
                            ctlChart.Controls.Add(PictureBox1);
                        }

                        dtTemp00.Dispose();
                    }

                    // Mouse and key handlers are attached here only for single-floor charts.
                    if (paraChartType == AppShared.ChartType._1Floor) {
                        btnX.MouseHover += MySeatButton_MouseHover;
                        btnX.Click += MySeatButton_Click;
                        btnX.Leave += MySeatButton_Leave;
                        btnX.MouseDown += MySeatButton_MouseDown;
                        btnX.MouseMove += MySeatButton_MouseMove;
                        btnX.KeyDown += MySeatButton_KeyDown;
                        btnX.MouseLeave += MySeatButton_MouseLeave;
                    }

                    // orientation1 sets the seat's state: ChartTextNothing disables and hides it
                    // with the off text, "1" enables it in reserved colours with the
                    // ChartTextChart tag, ChartSEATLESS hides it, and ChartTextBlock gives it a
                    // hidden static label.
                    if (SeatOrient == AppShared.ChartTextNothing) {
                        btnX.Enabled = false;
                        btnX.Visible = false;
                        btnX.BackColor = Color.White;
                        btnX.Text = AppShared.ChartTextOff;
                    }
                    if (SeatOrient == 1.ToString()) {
                        btnX.Enabled = true;
                        btnX.Tag = AppShared.ChartTextChart;
                        btnX.BackColor = AppShared.ReserveSeatBackColor;
                        btnX.ForeColor = Color.Yellow;
                    }
                    if (SeatOrient == AppShared.ChartSEATLESS) {
                        btnX.Visible = false;
                        btnX.BackColor = AppShared.ChartSeatBackColor;
                    }
                    // A static seat is counted in _StaticSeatCount and gets a hidden label in the
                    // button's colours near its bottom edge. The fixed width of 80 is replaced by
                    // the Size set after it.
                    if (SeatOrient == AppShared.ChartTextBlock) {
                        btnX.BackColor = AppShared.ChartSeatBackColor;
                        btnX.ForeColor = Color.Black;

                        _StaticSeatCount += 1;
                        Label lbl = new Label();
                        lbl.Name = AppShared.ChartTextStatic + btnX.Text;
                        lbl.Visible = false;
                        lbl.Text = btnX.Text;
                        lbl.AutoSize = false;
                        lbl.Width = 80;
                        lbl.TextAlign = ContentAlignment.TopLeft;
                        lbl.Size = new Size(btnX.Width - 8, 25);
                        if (m_Width == AppShared.SeatSmallWidth) {
                            lbl.Font = new Font(SyteVel.MSSansSerif, AppShared.SeatFont() - 0, FontStyle.Regular);
                       }  else {
                            lbl.Font = new Font(SyteVel.MSSansSerif, AppShared.SeatFont() + 0, FontStyle.Regular);
                        }
                        lbl.BackColor = btnX.BackColor;
                        lbl.ForeColor = btnX.ForeColor;
                        lbl.Tag = AppShared.ChartTextStatic;
                        lbl.Location = new Point(btnX.Location.X + 8, btnX.Location.Y + btnX.Height - 20);
                        ctlChart.Controls.Add(lbl);
                        // BringToFront puts the label at the top of the z-order, and the button
                        // added afterwards goes behind it, so the label covers the button once it
                        // is made visible.
                        lbl.BringToFront();
                    }
                    ctlChart.Controls.Add(btnX);
                }
                Label40.Visible = false;
                Application.DoEvents();

                // The panel just drawn into is made visible and brought to the front before the
                // other one is hidden, disposed and cleared. _pnlChart then points at the panel
                // now shown.
                if (paraChartType == AppShared.ChartType._1Floor) {
                    if (_cmbFloorNo1) {
                        Panel2.Visible = true;
                        Panel2.BringToFront();
                        Panel40.Visible = false;
                        Application.DoEvents();
                        DisposeChartControls(Panel40);
                        Panel40.Controls.Clear();
                        _pnlChart = Panel2;
                   }  else {
                        Panel40.Visible = true;
                        Panel40.BringToFront();
                        Application.DoEvents();
                        Panel2.Visible = false;
                        DisposeChartControls(Panel2);
                        Panel2.Controls.Clear();
                        _pnlChart = Panel40;
                    }
                }
                Application.DoEvents();

                // For three-floor charts _pnlChart is set to ParaPanel1 again, as it was at the
                // start.
                if (paraChartType == AppShared.ChartType._3Floor) {
                    _pnlChart = ParaPanel1 as Panel;
                }

                // Single-floor charts get a border of labels in btnX0's colour: a 50-pixel strip
                // at the top, 5 at the bottom and 10 on each side. The strips are sized from
                // Panel40's dimensions whichever panel is shown.
                if (paraChartType == AppShared.ChartType._1Floor) {
                    Label lblH21 = new Label();
                    lblH21.Name = "lblH21";
                    lblH21.Width = Panel40.Width;
                    lblH21.Height = 5;
                    lblH21.BackColor = btnX0.BackColor;
                    lblH21.Location = new Point(0, Panel40.Height - 5);
                    _pnlChart.Controls.Add(lblH21);

                    Label lblH22 = new Label();
                    lblH22.Name = "lblH22";
                    lblH22.Width = Panel40.Width;
                    lblH22.Height = 50;
                    lblH22.BackColor = btnX0.BackColor;
                    lblH22.Location = new Point(0, 0);
                    _pnlChart.Controls.Add(lblH22);

                    Label lblV21 = new Label();
                    lblV21.Name = "lblV21";
                    lblV21.Width = 10;
                    lblV21.Height = Panel40.Height;
                    lblV21.BackColor = btnX0.BackColor;
                    lblV21.Location = new Point(0, 0);
                    _pnlChart.Controls.Add(lblV21);

                    Label lblV22 = new Label();
                    lblV22.Name = "lblV22";
                    lblV22.Width = 10;
                    lblV22.Height = Panel40.Height;
                    lblV22.BackColor = btnX0.BackColor;
                    lblV22.Location = new Point(Panel40.Width - 10, 0);
                    _pnlChart.Controls.Add(lblV22);

                    // The previous arrow sits at the top left and the next arrow at the bottom
                    // right. Both use the same handlers but carry different Name and Tag values.
                    PictureBox PictureV201 = new PictureBox();
                    PictureV201.Size = new Size(45, 155);
                    PictureV201.Image = Properties.Resources.PrevChart4;
                    PictureV201.Tag = "PictureV201";
                    PictureV201.Name = "PictureV201";
                    PictureV201.SizeMode = PictureBoxSizeMode.StretchImage;
                    PictureV201.Location = new Point(10, 45);
                    PictureV201.MouseHover += My_OnMouseHover;
                    PictureV201.MouseLeave += My_OnMouseLeave;
                    PictureV201.Click += Control_MouseDown;
                    PictureV201.MouseDown += PictureV201_MouseDown;
                    PictureV201.MouseUp += PictureV201_MouseUp;
                    _pnlChart.Controls.Add(PictureV201);


                    PictureBox PictureV202 = new PictureBox();
                    PictureV202.Size = new Size(45, 155);
                    PictureV202.Tag = "PictureV202";
                    PictureV202.Name = "PictureV202";
                    PictureV202.Image = Properties.Resources.NextChart4;
                    PictureV202.SizeMode = PictureBoxSizeMode.StretchImage;
                    // The next arrow is inset 10 pixels from the right and 50 from the bottom: X =
                    // panel width − 45 − 10 and Y = panel height − 155 − 50.
                    PictureV202.Location = new Point(_pnlChart.Width - PictureV202.Width - 10, _pnlChart.Height - PictureV202.Height - 50);
                    PictureV202.MouseHover += My_OnMouseHover;
                    PictureV202.MouseLeave += My_OnMouseLeave;
                    PictureV202.Click += Control_MouseDown;
                    PictureV202.MouseDown += PictureV201_MouseDown;
                    PictureV202.MouseUp += PictureV201_MouseUp;
                    _pnlChart.Controls.Add(PictureV202);

                    // The legend bar starts hidden, sits level with the next arrow, and holds a
                    // close link plus a close icon taken from frmPopScreen's resources.
                    Panel lblChartLegend = new Panel();
                    lblChartLegend.Size = new Size(_pnlChart.Width - PictureV202.Width - 30, 45);
                    lblChartLegend.Tag = "lblChartLegend";
                    lblChartLegend.Name = "lblChartLegend";
                    lblChartLegend.Location = new Point(15, _pnlChart.Height - PictureV202.Height - 50);
                    lblChartLegend.BackColor = btnX0.BackColor;
                    lblChartLegend.Visible = false;
                    lblChartLegend.BringToFront();

                    LinkLabel btnClose = new LinkLabel();
                    btnClose.LinkBehavior = LinkBehavior.AlwaysUnderline;
                    btnClose.LinkColor = Color.White;
                    btnClose.LinkClicked += BtnClose_LinkClicked;
                    btnClose.Location = new Point(300, 8);
                    btnClose.Name = "btnClose";
                    btnClose.Tag = "btnClose";
                    btnClose.AutoSize = true;
                    btnClose.Font = new Font(SyteVel.Tahoma, 10, FontStyle.Bold);
                    lblChartLegend.Controls.Add(btnClose);
                    
                    PictureBox PictureBox23 = new PictureBox();
                    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPopScreen));
                    PictureBox23.Image = (Image)resources.GetObject("BtnClose.Image");
                    PictureBox23.Dock = DockStyle.Right;
                    PictureBox23.Cursor = Cursors.Hand;
                    PictureBox23.Name = "BtnClose";
                    PictureBox23.Size = new Size(25, 25);
                    PictureBox23.SizeMode = PictureBoxSizeMode.Zoom;
                    PictureBox23.TabStop = false;
                    PictureBox23.Click += new System.EventHandler(this.BtnClose_Click);
                    PictureBox23.BringToFront();
                    lblChartLegend.Controls.Add(PictureBox23);

                    _pnlChart.Controls.Add(lblChartLegend);
                    // Arrow visibility follows cmb_RouteTimeCount. With one entry both arrows are
                    // hidden, on the last entry the next arrow is hidden, and on the first the
                    // previous one is. With three entries and index 2, only the previous arrow
                    // shows.
                    if (cmb_RouteTimeCount.Items.Count == 1) {
                        PictureV201.Visible = false;
                        PictureV202.Visible = false;
                    }  else {
                        PictureV201.Visible = true;
                        PictureV202.Visible = true;
                    }
                    if (cmb_RouteTimeCount.SelectedIndex == cmb_RouteTimeCount.Items.Count - 1) {
                        PictureV202.Visible = false;
                    }
                    if (cmb_RouteTimeCount.SelectedIndex == 0) {
                        PictureV201.Visible = false;
                    }
                }

                // dtViewSeat starts empty for each new chart.
                dtViewSeat = new DataTable();
                // When Panel3 is visible it stays in front of the newly drawn chart.
                if (Panel3.Visible) {
                    Panel3.BringToFront();
                }  else {
                    _pnlChart.BringToFront();
                }

                // Panel_DateTime is reset and started again after every successful draw.
                Panel_DateTime.Reset();
                Panel_DateTime.Stop();
                Panel_DateTime.Start();
                // Bus details are always shown on Panel40, whichever chart type was drawn.
                ShowBusDetail(dt_Busname, Panel40);

                Application.DoEvents();
            }  catch (Exception ex) {
                // Any exception is logged with the method name, and the method still returns
                // dtSeat, holding whatever had been copied before the failure.
                AppShared.SetErrorLog("BusArrangement(): " + ex.ToString());
            }
            Application.DoEvents();

            return dtSeat;
        }

        /// <summary>
        /// Disposes every descendant of parent, deepest first, but not parent itself.
        /// </summary>
        private static void DisposeChartControls(Control parent)
        {
            // The loop runs backwards because disposing a child removes it from parent.Controls,
            // which would shift later indices in a forward loop.
            for (int c = parent.Controls.Count - 1; c >= 0; c--) {
                Control child = parent.Controls[c];
                DisposeChartControls(child);
                Font font = child.Font;
                // The font is read before Dispose and released only when it is not the parent's
                // own Font object. A child without a font of its own returns its parent's font,
                // which must stay usable.
                bool ownFont = !object.ReferenceEquals(font, parent.Font);
                child.Dispose();
                if (ownFont) {
                    font.Dispose();
                }
            }
        }
    }
}
