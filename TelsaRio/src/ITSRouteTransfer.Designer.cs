using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// Layout stays suspended until every control is configured and added, then runs once.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSRouteTransfer));
            this.La_Top = new System.Windows.Forms.Label();
            this.GB_Ngay = new System.Windows.Forms.GroupBox();
            this.La_NgayNC = new System.Windows.Forms.Label();
            this.Tx_NgayCT = new System.Windows.Forms.TextBox();
            this.Tx_ChungTu = new System.Windows.Forms.TextBox();
            this.La_LastUpdate = new System.Windows.Forms.Label();
            this.La_ChungTu = new System.Windows.Forms.Label();
            this.La_NgayTao = new System.Windows.Forms.Label();
            this.Cb_Status = new System.Windows.Forms.ComboBox();
            this.La_Line4 = new System.Windows.Forms.Label();
            this.De_NgayHachToan = new System.Windows.Forms.DateTimePicker();
            this.La_NgayHachToan = new System.Windows.Forms.Label();
            this.Bt_Find = new System.Windows.Forms.Button();
            this.Cb_SchoolYear = new System.Windows.Forms.ComboBox();
            this.Gb_NguoiHD = new System.Windows.Forms.GroupBox();
            this.Tx_MoTaCongViec = new System.Windows.Forms.TextBox();
            this.La_Seperate2 = new System.Windows.Forms.Label();
            this.Bt_SortAccounting = new System.Windows.Forms.Button();
            this.La_MoTaCongViec = new System.Windows.Forms.Label();
            this.Cb_UserHD = new System.Windows.Forms.ComboBox();
            this.La_NgayThuChi = new System.Windows.Forms.Label();
            this.De_NgayThuChi = new System.Windows.Forms.DateTimePicker();
            this.La_LoaiThuChi = new System.Windows.Forms.Label();
            this.Cb_TypeReport = new System.Windows.Forms.ComboBox();
            this.La_ThuChi = new System.Windows.Forms.Label();
            this.La_LoaiThanhToan = new System.Windows.Forms.Label();
            this.Cb_ThuChi = new System.Windows.Forms.ComboBox();
            this.Cb_LoaiThuChi = new System.Windows.Forms.ComboBox();
            this.Bt_AmountError = new System.Windows.Forms.Button();
            this.Pa_LBack = new System.Windows.Forms.Panel();
            this.Pa_RBack = new System.Windows.Forms.Panel();
            this.La_ProcessStatus = new System.Windows.Forms.Label();
            this.Pr_Top = new System.Windows.Forms.ProgressBar();
            this.Pr_Main = new System.Windows.Forms.Panel();
            this.Pro_Process = new System.Windows.Forms.ProgressBar();
            this.La_NumberLoadingFields = new System.Windows.Forms.Label();
            this.La_NumberLoad = new System.Windows.Forms.Label();
            this.Gb_Error = new System.Windows.Forms.GroupBox();
            this.La_Error = new System.Windows.Forms.Label();
            this.La_ErrorValue = new System.Windows.Forms.Label();
            this.La_ErrorNote = new System.Windows.Forms.Label();
            this.Gb_Scene = new System.Windows.Forms.GroupBox();
            this.La_RouteIDName = new System.Windows.Forms.Label();
            this.La_RouteIDValue = new System.Windows.Forms.Label();
            this.La_RouteIDNote = new System.Windows.Forms.Label();
            this.Pa_l = new System.Windows.Forms.Panel();
            this.Bt_ReAmount = new System.Windows.Forms.Button();
            this.Bt_ControlAmount = new System.Windows.Forms.Button();
            this.Pa_rBack = new System.Windows.Forms.Panel();
            this.Pic_Close = new System.Windows.Forms.Timer(this.components);
            this.Pic_Cancel = new System.Windows.Forms.PictureBox();
            this.cLinkDongDuAn = new System.Windows.Forms.LinkLabel();
            this.Pa_Report_viewer = new System.Windows.Forms.Panel();
            this.crystalReportViewer2 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.Pa_LastUpdate = new System.Windows.Forms.Panel();
            this.cLinkProjectClose = new System.Windows.Forms.LinkLabel();
            this.bgRefreshTransfer = new System.ComponentModel.BackgroundWorker();
            this.bg2 = new System.ComponentModel.BackgroundWorker();
            this.ToolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.CbChietTinh = new System.Windows.Forms.CheckBox();
            this.GB_Ngay.SuspendLayout();
            this.Gb_NguoiHD.SuspendLayout();
            this.Pr_Main.SuspendLayout();
            this.Gb_Error.SuspendLayout();
            this.Gb_Scene.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Cancel)).BeginInit();
            this.Pa_Report_viewer.SuspendLayout();
            this.Pa_LastUpdate.SuspendLayout();
            this.SuspendLayout();
            // 
            // La_Top
            // 
            this.La_Top.BackColor = System.Drawing.Color.FromArgb(ValueTable.Int(241666), ValueTable.Int(241670), ValueTable.Int(241674));
            this.La_Top.Font = CodeControlLayout.HiddenFont(StringTable.Get(11485), ValueTable.Float(241678), (System.Drawing.FontStyle)ValueTable.Int(241682), (System.Drawing.GraphicsUnit)ValueTable.Int(241686), (byte)ValueTable.Int(241690));
            this.La_Top.Location = new System.Drawing.Point(ValueTable.Int(241694), ValueTable.Int(241698));
            this.La_Top.Name = StringTable.Get(36336);
            this.La_Top.Size = new System.Drawing.Size(ValueTable.Int(241702), ValueTable.Int(241706));
            this.La_Top.TabIndex = ValueTable.Int(241710);
            this.La_Top.Text = StringTable.Get(341546);
            this.La_Top.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(ValueTable.Int(241714));
            // 
            // GB_Ngay
            // 
            this.GB_Ngay.Controls.Add(this.La_NgayNC);
            this.GB_Ngay.Controls.Add(this.Tx_NgayCT);
            this.GB_Ngay.Controls.Add(this.Tx_ChungTu);
            this.GB_Ngay.Controls.Add(this.La_LastUpdate);
            this.GB_Ngay.Controls.Add(this.La_ChungTu);
            this.GB_Ngay.Controls.Add(this.La_NgayTao);
            this.GB_Ngay.Controls.Add(this.Cb_Status);
            this.GB_Ngay.Controls.Add(this.La_Line4);
            this.GB_Ngay.Controls.Add(this.De_NgayHachToan);
            this.GB_Ngay.Controls.Add(this.La_NgayHachToan);
            this.GB_Ngay.Controls.Add(this.Bt_Find);
            this.GB_Ngay.Controls.Add(this.Cb_SchoolYear);
            this.GB_Ngay.Location = new System.Drawing.Point(ValueTable.Int(241718), ValueTable.Int(241722));
            this.GB_Ngay.Name = StringTable.Get(154863);
            this.GB_Ngay.Size = new System.Drawing.Size(ValueTable.Int(241726), ValueTable.Int(241730));
            this.GB_Ngay.TabIndex = ValueTable.Int(241734);
            this.GB_Ngay.TabStop = ValueTable.Int(241738) != 0;
            // 
            // La_NgayNC
            // 
            this.La_NgayNC.AutoSize = ValueTable.Int(241742) != 0;
            this.La_NgayNC.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(241746), (System.Drawing.FontStyle)ValueTable.Int(241750), (System.Drawing.GraphicsUnit)ValueTable.Int(241754), (byte)ValueTable.Int(241758));
            this.La_NgayNC.ForeColor = System.Drawing.Color.Red;
            this.La_NgayNC.Location = new System.Drawing.Point(ValueTable.Int(241762), ValueTable.Int(241766));
            this.La_NgayNC.Name = StringTable.Get(341595);
            this.La_NgayNC.Size = new System.Drawing.Size(ValueTable.Int(241770), ValueTable.Int(241774));
            this.La_NgayNC.TabIndex = ValueTable.Int(241778);
            this.La_NgayNC.Text = StringTable.Get(15469);
            // 
            // Tx_NgayCT
            // 
            this.Tx_NgayCT.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(241782);
            this.Tx_NgayCT.Enabled = ValueTable.Int(241786) != 0;
            this.Tx_NgayCT.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(241790), (System.Drawing.FontStyle)ValueTable.Int(241794), (System.Drawing.GraphicsUnit)ValueTable.Int(241798), (byte)ValueTable.Int(241802));
            this.Tx_NgayCT.Location = new System.Drawing.Point(ValueTable.Int(241806), ValueTable.Int(241810));
            this.Tx_NgayCT.Name = StringTable.Get(154912);
            this.Tx_NgayCT.Size = new System.Drawing.Size(ValueTable.Int(241814), ValueTable.Int(241818));
            this.Tx_NgayCT.TabIndex = ValueTable.Int(241822);
            // 
            // Tx_ChungTu
            // 
            this.Tx_ChungTu.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(241826);
            this.Tx_ChungTu.Enabled = ValueTable.Int(241830) != 0;
            this.Tx_ChungTu.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(241834), (System.Drawing.FontStyle)ValueTable.Int(241838), (System.Drawing.GraphicsUnit)ValueTable.Int(241842), (byte)ValueTable.Int(241846));
            this.Tx_ChungTu.Location = new System.Drawing.Point(ValueTable.Int(241850), ValueTable.Int(241854));
            this.Tx_ChungTu.Name = StringTable.Get(154923);
            this.Tx_ChungTu.Size = new System.Drawing.Size(ValueTable.Int(241858), ValueTable.Int(241862));
            this.Tx_ChungTu.TabIndex = ValueTable.Int(241866);
            // 
            // La_LastUpdate
            // 
            this.La_LastUpdate.AutoSize = ValueTable.Int(241870) != 0;
            this.La_LastUpdate.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(241874), (System.Drawing.FontStyle)ValueTable.Int(241878), (System.Drawing.GraphicsUnit)ValueTable.Int(241882), (byte)ValueTable.Int(241886));
            this.La_LastUpdate.ForeColor = System.Drawing.Color.Red;
            this.La_LastUpdate.Location = new System.Drawing.Point(ValueTable.Int(241890), ValueTable.Int(241894));
            this.La_LastUpdate.Name = StringTable.Get(154938);
            this.La_LastUpdate.Size = new System.Drawing.Size(ValueTable.Int(241898), ValueTable.Int(241902));
            this.La_LastUpdate.TabIndex = ValueTable.Int(241906);
            this.La_LastUpdate.Text = StringTable.Get(92254);
            // 
            // La_ChungTu
            // 
            this.La_ChungTu.AutoSize = ValueTable.Int(241910) != 0;
            this.La_ChungTu.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(241914), (System.Drawing.FontStyle)ValueTable.Int(241918), (System.Drawing.GraphicsUnit)ValueTable.Int(241922), (byte)ValueTable.Int(241926));
            this.La_ChungTu.ForeColor = System.Drawing.Color.Red;
            this.La_ChungTu.Location = new System.Drawing.Point(ValueTable.Int(241930), ValueTable.Int(241934));
            this.La_ChungTu.Name = StringTable.Get(154951);
            this.La_ChungTu.Size = new System.Drawing.Size(ValueTable.Int(241938), ValueTable.Int(241942));
            this.La_ChungTu.TabIndex = ValueTable.Int(241946);
            this.La_ChungTu.Text = StringTable.Get(12278);
            // 
            // La_NgayTao
            // 
            this.La_NgayTao.AutoSize = ValueTable.Int(241950) != 0;
            this.La_NgayTao.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(241954), (System.Drawing.FontStyle)ValueTable.Int(241958), (System.Drawing.GraphicsUnit)ValueTable.Int(241962), (byte)ValueTable.Int(241966));
            this.La_NgayTao.ForeColor = System.Drawing.Color.Red;
            this.La_NgayTao.Location = new System.Drawing.Point(ValueTable.Int(241970), ValueTable.Int(241974));
            this.La_NgayTao.Name = StringTable.Get(154968);
            this.La_NgayTao.Size = new System.Drawing.Size(ValueTable.Int(241978), ValueTable.Int(241982));
            this.La_NgayTao.TabIndex = ValueTable.Int(241986);
            this.La_NgayTao.Text = StringTable.Get(154989);
            // 
            // Cb_Status
            // 
            this.Cb_Status.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)ValueTable.Int(241990);
            this.Cb_Status.FlatStyle = (System.Windows.Forms.FlatStyle)ValueTable.Int(241994);
            this.Cb_Status.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(241998), (System.Drawing.FontStyle)ValueTable.Int(242002), (System.Drawing.GraphicsUnit)ValueTable.Int(242006), (byte)ValueTable.Int(242010));
            this.Cb_Status.FormattingEnabled = ValueTable.Int(242014) != 0;
            this.Cb_Status.Location = new System.Drawing.Point(ValueTable.Int(242018), ValueTable.Int(242022));
            this.Cb_Status.Name = StringTable.Get(155004);
            this.Cb_Status.Size = new System.Drawing.Size(ValueTable.Int(242026), ValueTable.Int(242030));
            this.Cb_Status.TabIndex = ValueTable.Int(242034);
            // 
            // La_Line4
            // 
            this.La_Line4.AutoSize = ValueTable.Int(242038) != 0;
            this.La_Line4.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(242042), (System.Drawing.FontStyle)ValueTable.Int(242046), (System.Drawing.GraphicsUnit)ValueTable.Int(242050), (byte)ValueTable.Int(242054));
            this.La_Line4.ForeColor = System.Drawing.Color.Red;
            this.La_Line4.Location = new System.Drawing.Point(ValueTable.Int(242058), ValueTable.Int(242062));
            this.La_Line4.Name = StringTable.Get(155023);
            this.La_Line4.Size = new System.Drawing.Size(ValueTable.Int(242066), ValueTable.Int(242070));
            this.La_Line4.TabIndex = ValueTable.Int(242074);
            this.La_Line4.Text = StringTable.Get(155044);
            // 
            // De_NgayHachToan
            // 
            this.De_NgayHachToan.CalendarFont = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242078), (System.Drawing.FontStyle)ValueTable.Int(242082), (System.Drawing.GraphicsUnit)ValueTable.Int(242086), (byte)ValueTable.Int(242090));
            this.De_NgayHachToan.CustomFormat = StringTable.Get(28338);
            this.De_NgayHachToan.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242094), (System.Drawing.FontStyle)ValueTable.Int(242098), (System.Drawing.GraphicsUnit)ValueTable.Int(242102), (byte)ValueTable.Int(242106));
            this.De_NgayHachToan.Format = CodeControlLayout.HiddenEnum<System.Windows.Forms.DateTimePickerFormat>(ValueTable.Int(242110));
            this.De_NgayHachToan.Location = new System.Drawing.Point(ValueTable.Int(242114), ValueTable.Int(242118));
            this.De_NgayHachToan.Name = StringTable.Get(341624);
            this.De_NgayHachToan.RightToLeft = (System.Windows.Forms.RightToLeft)ValueTable.Int(242122);
            this.De_NgayHachToan.Size = new System.Drawing.Size(ValueTable.Int(242126), ValueTable.Int(242130));
            this.De_NgayHachToan.TabIndex = ValueTable.Int(242134);
            this.De_NgayHachToan.Value = CodeControlLayout.HiddenDate(ValueTable.Int(242138), ValueTable.Int(242142), ValueTable.Int(242146), ValueTable.Int(242150), ValueTable.Int(242154), ValueTable.Int(242158), ValueTable.Int(242162));
            // 
            // La_NgayHachToan
            // 
            this.La_NgayHachToan.AutoSize = ValueTable.Int(242166) != 0;
            this.La_NgayHachToan.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(242170), (System.Drawing.FontStyle)ValueTable.Int(242174), (System.Drawing.GraphicsUnit)ValueTable.Int(242178), (byte)ValueTable.Int(242182));
            this.La_NgayHachToan.ForeColor = System.Drawing.Color.Red;
            this.La_NgayHachToan.Location = new System.Drawing.Point(ValueTable.Int(242186), ValueTable.Int(242190));
            this.La_NgayHachToan.Name = StringTable.Get(155090);
            this.La_NgayHachToan.Size = new System.Drawing.Size(ValueTable.Int(242194), ValueTable.Int(242198));
            this.La_NgayHachToan.TabIndex = ValueTable.Int(242202);
            this.La_NgayHachToan.Text = StringTable.Get(309152);
            // 
            // Bt_Find
            // 
            this.Bt_Find.BackColor = System.Drawing.Color.FromArgb(ValueTable.Int(242206), ValueTable.Int(242210), ValueTable.Int(242214));
            this.Bt_Find.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242218), (System.Drawing.FontStyle)ValueTable.Int(242222), (System.Drawing.GraphicsUnit)ValueTable.Int(242226), (byte)ValueTable.Int(242230));
            this.Bt_Find.Location = new System.Drawing.Point(ValueTable.Int(242234), ValueTable.Int(242238));
            this.Bt_Find.Name = StringTable.Get(341645);
            this.Bt_Find.Size = new System.Drawing.Size(ValueTable.Int(242242), ValueTable.Int(242246));
            this.Bt_Find.TabIndex = ValueTable.Int(242250);
            this.Bt_Find.Text = StringTable.Get(21697);
            this.Bt_Find.UseVisualStyleBackColor = ValueTable.Int(242254) != 0;
            // 
            // Cb_SchoolYear
            // 
            this.Cb_SchoolYear.AutoCompleteMode = (System.Windows.Forms.AutoCompleteMode)ValueTable.Int(242258);
            this.Cb_SchoolYear.AutoCompleteSource = CodeControlLayout.HiddenEnum<System.Windows.Forms.AutoCompleteSource>(ValueTable.Int(242262));
            this.Cb_SchoolYear.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)ValueTable.Int(242266);
            this.Cb_SchoolYear.FlatStyle = (System.Windows.Forms.FlatStyle)ValueTable.Int(242270);
            this.Cb_SchoolYear.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242274), (System.Drawing.FontStyle)ValueTable.Int(242278), (System.Drawing.GraphicsUnit)ValueTable.Int(242282), (byte)ValueTable.Int(242286));
            this.Cb_SchoolYear.FormattingEnabled = ValueTable.Int(242290) != 0;
            object[] schoolYearItems = new object[CodeControlLayout.HiddenCount(ValueTable.Int(242294))];
            schoolYearItems[ValueTable.Int(242298)] = StringTable.Get(12278);
            this.Cb_SchoolYear.Items.AddRange(schoolYearItems);
            this.Cb_SchoolYear.Location = new System.Drawing.Point(ValueTable.Int(242302), ValueTable.Int(242306));
            this.Cb_SchoolYear.Name = StringTable.Get(341664);
            this.Cb_SchoolYear.Size = new System.Drawing.Size(ValueTable.Int(242310), ValueTable.Int(242314));
            this.Cb_SchoolYear.TabIndex = ValueTable.Int(242318);
            // 
            // Gb_NguoiHD
            // 
            this.Gb_NguoiHD.Controls.Add(this.Tx_MoTaCongViec);
            this.Gb_NguoiHD.Controls.Add(this.La_Seperate2);
            this.Gb_NguoiHD.Controls.Add(this.Bt_SortAccounting);
            this.Gb_NguoiHD.Controls.Add(this.La_MoTaCongViec);
            this.Gb_NguoiHD.Controls.Add(this.Cb_UserHD);
            this.Gb_NguoiHD.Controls.Add(this.La_NgayThuChi);
            this.Gb_NguoiHD.Controls.Add(this.De_NgayThuChi);
            this.Gb_NguoiHD.Controls.Add(this.La_LoaiThuChi);
            this.Gb_NguoiHD.Controls.Add(this.Cb_TypeReport);
            this.Gb_NguoiHD.Controls.Add(this.La_ThuChi);
            this.Gb_NguoiHD.Controls.Add(this.La_LoaiThanhToan);
            this.Gb_NguoiHD.Controls.Add(this.Cb_ThuChi);
            this.Gb_NguoiHD.Controls.Add(this.Cb_LoaiThuChi);
            this.Gb_NguoiHD.Location = new System.Drawing.Point(ValueTable.Int(242322), ValueTable.Int(242326));
            this.Gb_NguoiHD.Name = StringTable.Get(155224);
            this.Gb_NguoiHD.Size = new System.Drawing.Size(ValueTable.Int(242330), ValueTable.Int(242334));
            this.Gb_NguoiHD.TabIndex = ValueTable.Int(242338);
            this.Gb_NguoiHD.TabStop = ValueTable.Int(242342) != 0;
            // 
            // Tx_MoTaCongViec
            // 
            this.Tx_MoTaCongViec.Location = new System.Drawing.Point(ValueTable.Int(242346), ValueTable.Int(242350));
            this.Tx_MoTaCongViec.Name = StringTable.Get(154893);
            this.Tx_MoTaCongViec.Size = new System.Drawing.Size(ValueTable.Int(242354), ValueTable.Int(242358));
            this.Tx_MoTaCongViec.TabIndex = ValueTable.Int(242362);
            this.Tx_MoTaCongViec.Visible = ValueTable.Int(242366) != 0;
            // 
            // La_Seperate2
            // 
            this.La_Seperate2.AutoSize = ValueTable.Int(242370) != 0;
            this.La_Seperate2.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(242374), (System.Drawing.FontStyle)ValueTable.Int(242378), (System.Drawing.GraphicsUnit)ValueTable.Int(242382), (byte)ValueTable.Int(242386));
            this.La_Seperate2.ForeColor = System.Drawing.Color.Red;
            this.La_Seperate2.Location = new System.Drawing.Point(ValueTable.Int(242390), ValueTable.Int(242394));
            this.La_Seperate2.Name = StringTable.Get(341685);
            this.La_Seperate2.Size = new System.Drawing.Size(ValueTable.Int(242398), ValueTable.Int(242402));
            this.La_Seperate2.TabIndex = ValueTable.Int(242406);
            this.La_Seperate2.Text = StringTable.Get(15469);
            // 
            // Bt_SortAccounting
            // 
            this.Bt_SortAccounting.BackColor = System.Drawing.Color.FromArgb(ValueTable.Int(242410), ValueTable.Int(242414), ValueTable.Int(242418));
            this.Bt_SortAccounting.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242422), (System.Drawing.FontStyle)ValueTable.Int(242426), (System.Drawing.GraphicsUnit)ValueTable.Int(242430), (byte)ValueTable.Int(242434));
            this.Bt_SortAccounting.Location = new System.Drawing.Point(ValueTable.Int(242438), ValueTable.Int(242442));
            this.Bt_SortAccounting.Name = StringTable.Get(155281);
            this.Bt_SortAccounting.Size = new System.Drawing.Size(ValueTable.Int(242446), ValueTable.Int(242450));
            this.Bt_SortAccounting.TabIndex = ValueTable.Int(242454);
            this.Bt_SortAccounting.Text = StringTable.Get(21697);
            this.Bt_SortAccounting.UseVisualStyleBackColor = ValueTable.Int(242458) != 0;
            // 
            // La_MoTaCongViec
            // 
            this.La_MoTaCongViec.AutoSize = ValueTable.Int(242462) != 0;
            this.La_MoTaCongViec.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(242466), (System.Drawing.FontStyle)ValueTable.Int(242470), (System.Drawing.GraphicsUnit)ValueTable.Int(242474), (byte)ValueTable.Int(242478));
            this.La_MoTaCongViec.ForeColor = System.Drawing.Color.Red;
            this.La_MoTaCongViec.Location = new System.Drawing.Point(ValueTable.Int(242482), ValueTable.Int(242486));
            this.La_MoTaCongViec.Name = StringTable.Get(155304);
            this.La_MoTaCongViec.Size = new System.Drawing.Size(ValueTable.Int(242490), ValueTable.Int(242494));
            this.La_MoTaCongViec.TabIndex = ValueTable.Int(242498);
            this.La_MoTaCongViec.Text = StringTable.Get(15469);
            // 
            // Cb_UserHD
            // 
            this.Cb_UserHD.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)ValueTable.Int(242502);
            this.Cb_UserHD.FlatStyle = (System.Windows.Forms.FlatStyle)ValueTable.Int(242506);
            this.Cb_UserHD.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242510), (System.Drawing.FontStyle)ValueTable.Int(242514), (System.Drawing.GraphicsUnit)ValueTable.Int(242518), (byte)ValueTable.Int(242522));
            this.Cb_UserHD.FormattingEnabled = ValueTable.Int(242526) != 0;
            this.Cb_UserHD.Location = new System.Drawing.Point(ValueTable.Int(242530), ValueTable.Int(242534));
            this.Cb_UserHD.Name = StringTable.Get(155327);
            this.Cb_UserHD.Size = new System.Drawing.Size(ValueTable.Int(242538), ValueTable.Int(242542));
            this.Cb_UserHD.TabIndex = ValueTable.Int(242546);
            // 
            // La_NgayThuChi
            // 
            this.La_NgayThuChi.AutoSize = ValueTable.Int(242550) != 0;
            this.La_NgayThuChi.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(242554), (System.Drawing.FontStyle)ValueTable.Int(242558), (System.Drawing.GraphicsUnit)ValueTable.Int(242562), (byte)ValueTable.Int(242566));
            this.La_NgayThuChi.ForeColor = System.Drawing.Color.Red;
            this.La_NgayThuChi.Location = new System.Drawing.Point(ValueTable.Int(242570), ValueTable.Int(242574));
            this.La_NgayThuChi.Name = StringTable.Get(155350);
            this.La_NgayThuChi.Size = new System.Drawing.Size(ValueTable.Int(242578), ValueTable.Int(242582));
            this.La_NgayThuChi.TabIndex = ValueTable.Int(242586);
            this.La_NgayThuChi.Text = StringTable.Get(341718);
            // 
            // De_NgayThuChi
            // 
            this.De_NgayThuChi.CalendarFont = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242590), (System.Drawing.FontStyle)ValueTable.Int(242594), (System.Drawing.GraphicsUnit)ValueTable.Int(242598), (byte)ValueTable.Int(242602));
            this.De_NgayThuChi.CustomFormat = StringTable.Get(28338);
            this.De_NgayThuChi.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242606), (System.Drawing.FontStyle)ValueTable.Int(242610), (System.Drawing.GraphicsUnit)ValueTable.Int(242614), (byte)ValueTable.Int(242618));
            this.De_NgayThuChi.Format = CodeControlLayout.HiddenEnum<System.Windows.Forms.DateTimePickerFormat>(ValueTable.Int(242622));
            this.De_NgayThuChi.Location = new System.Drawing.Point(ValueTable.Int(242626), ValueTable.Int(242630));
            this.De_NgayThuChi.Name = StringTable.Get(341737);
            this.De_NgayThuChi.RightToLeft = (System.Windows.Forms.RightToLeft)ValueTable.Int(242634);
            this.De_NgayThuChi.Size = new System.Drawing.Size(ValueTable.Int(242638), ValueTable.Int(242642));
            this.De_NgayThuChi.TabIndex = ValueTable.Int(242646);
            this.De_NgayThuChi.Value = CodeControlLayout.HiddenDate(ValueTable.Int(242650), ValueTable.Int(242654), ValueTable.Int(242658), ValueTable.Int(242662), ValueTable.Int(242666), ValueTable.Int(242670), ValueTable.Int(242674));
            // 
            // La_LoaiThuChi
            // 
            this.La_LoaiThuChi.AutoSize = ValueTable.Int(242678) != 0;
            this.La_LoaiThuChi.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(242682), (System.Drawing.FontStyle)ValueTable.Int(242686), (System.Drawing.GraphicsUnit)ValueTable.Int(242690), (byte)ValueTable.Int(242694));
            this.La_LoaiThuChi.ForeColor = System.Drawing.Color.Red;
            this.La_LoaiThuChi.Location = new System.Drawing.Point(ValueTable.Int(242698), ValueTable.Int(242702));
            this.La_LoaiThuChi.Name = StringTable.Get(155402);
            this.La_LoaiThuChi.Size = new System.Drawing.Size(ValueTable.Int(242706), ValueTable.Int(242710));
            this.La_LoaiThuChi.TabIndex = ValueTable.Int(242714);
            this.La_LoaiThuChi.Text = StringTable.Get(15505);
            // 
            // Cb_TypeReport
            // 
            this.Cb_TypeReport.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)ValueTable.Int(242718);
            this.Cb_TypeReport.FlatStyle = (System.Windows.Forms.FlatStyle)ValueTable.Int(242722);
            this.Cb_TypeReport.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242726), (System.Drawing.FontStyle)ValueTable.Int(242730), (System.Drawing.GraphicsUnit)ValueTable.Int(242734), (byte)ValueTable.Int(242738));
            this.Cb_TypeReport.FormattingEnabled = ValueTable.Int(242742) != 0;
            object[] typeReportItems = new object[CodeControlLayout.HiddenCount(ValueTable.Int(242746))];
            typeReportItems[ValueTable.Int(242750)] = StringTable.Get(12278);
            this.Cb_TypeReport.Items.AddRange(typeReportItems);
            this.Cb_TypeReport.Location = new System.Drawing.Point(ValueTable.Int(242754), ValueTable.Int(242758));
            this.Cb_TypeReport.Name = StringTable.Get(341762);
            this.Cb_TypeReport.Size = new System.Drawing.Size(ValueTable.Int(242762), ValueTable.Int(242766));
            this.Cb_TypeReport.TabIndex = ValueTable.Int(242770);
            // 
            // La_ThuChi
            // 
            this.La_ThuChi.AutoSize = ValueTable.Int(242774) != 0;
            this.La_ThuChi.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(242778), (System.Drawing.FontStyle)ValueTable.Int(242782), (System.Drawing.GraphicsUnit)ValueTable.Int(242786), (byte)ValueTable.Int(242790));
            this.La_ThuChi.ForeColor = System.Drawing.Color.Red;
            this.La_ThuChi.Location = new System.Drawing.Point(ValueTable.Int(242794), ValueTable.Int(242798));
            this.La_ThuChi.Name = StringTable.Get(155436);
            this.La_ThuChi.Size = new System.Drawing.Size(ValueTable.Int(242802), ValueTable.Int(242806));
            this.La_ThuChi.TabIndex = ValueTable.Int(242810);
            this.La_ThuChi.Text = StringTable.Get(92254);
            // 
            // La_LoaiThanhToan
            // 
            this.La_LoaiThanhToan.AutoSize = ValueTable.Int(242814) != 0;
            this.La_LoaiThanhToan.Font = CodeControlLayout.HiddenFont(StringTable.Get(9701), ValueTable.Float(242818), (System.Drawing.FontStyle)ValueTable.Int(242822), (System.Drawing.GraphicsUnit)ValueTable.Int(242826), (byte)ValueTable.Int(242830));
            this.La_LoaiThanhToan.ForeColor = System.Drawing.Color.Red;
            this.La_LoaiThanhToan.Location = new System.Drawing.Point(ValueTable.Int(242834), ValueTable.Int(242838));
            this.La_LoaiThanhToan.Name = StringTable.Get(155447);
            this.La_LoaiThanhToan.Size = new System.Drawing.Size(ValueTable.Int(242842), ValueTable.Int(242846));
            this.La_LoaiThanhToan.TabIndex = ValueTable.Int(242850);
            this.La_LoaiThanhToan.Text = StringTable.Get(12278);
            // 
            // Cb_ThuChi
            // 
            this.Cb_ThuChi.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)ValueTable.Int(242854);
            this.Cb_ThuChi.FlatStyle = (System.Windows.Forms.FlatStyle)ValueTable.Int(242858);
            this.Cb_ThuChi.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242862), (System.Drawing.FontStyle)ValueTable.Int(242866), (System.Drawing.GraphicsUnit)ValueTable.Int(242870), (byte)ValueTable.Int(242874));
            this.Cb_ThuChi.FormattingEnabled = ValueTable.Int(242878) != 0;
            object[] thuChiItems = new object[CodeControlLayout.HiddenCount(ValueTable.Int(242882))];
            thuChiItems[ValueTable.Int(242886)] = StringTable.Get(12278);
            this.Cb_ThuChi.Items.AddRange(thuChiItems);
            this.Cb_ThuChi.Location = new System.Drawing.Point(ValueTable.Int(242890), ValueTable.Int(242894));
            this.Cb_ThuChi.Name = StringTable.Get(21281);
            this.Cb_ThuChi.Size = new System.Drawing.Size(ValueTable.Int(242898), ValueTable.Int(242902));
            this.Cb_ThuChi.TabIndex = ValueTable.Int(242906);
            // 
            // Cb_LoaiThuChi
            // 
            this.Cb_LoaiThuChi.DropDownStyle = (System.Windows.Forms.ComboBoxStyle)ValueTable.Int(242910);
            this.Cb_LoaiThuChi.FlatStyle = (System.Windows.Forms.FlatStyle)ValueTable.Int(242914);
            this.Cb_LoaiThuChi.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242918), (System.Drawing.FontStyle)ValueTable.Int(242922), (System.Drawing.GraphicsUnit)ValueTable.Int(242926), (byte)ValueTable.Int(242930));
            this.Cb_LoaiThuChi.FormattingEnabled = ValueTable.Int(242934) != 0;
            this.Cb_LoaiThuChi.Location = new System.Drawing.Point(ValueTable.Int(242938), ValueTable.Int(242942));
            this.Cb_LoaiThuChi.Name = StringTable.Get(21331);
            this.Cb_LoaiThuChi.Size = new System.Drawing.Size(ValueTable.Int(242946), ValueTable.Int(242950));
            this.Cb_LoaiThuChi.TabIndex = ValueTable.Int(242954);
            // 
            // Bt_AmountError
            // 
            this.Bt_AmountError.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(242958), (System.Drawing.FontStyle)ValueTable.Int(242962), (System.Drawing.GraphicsUnit)ValueTable.Int(242966), (byte)ValueTable.Int(242970));
            this.Bt_AmountError.Location = new System.Drawing.Point(ValueTable.Int(242974), ValueTable.Int(242978));
            this.Bt_AmountError.Name = StringTable.Get(155495);
            this.Bt_AmountError.Size = new System.Drawing.Size(ValueTable.Int(242982), ValueTable.Int(242986));
            this.Bt_AmountError.TabIndex = ValueTable.Int(242990);
            this.Bt_AmountError.Text = StringTable.Get(12811);
            this.Bt_AmountError.UseVisualStyleBackColor = ValueTable.Int(242994) != 0;
            this.Bt_AmountError.Visible = ValueTable.Int(242998) != 0;
            // 
            // Pa_LBack
            // 
            this.Pa_LBack.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243002);
            this.Pa_LBack.Location = new System.Drawing.Point(ValueTable.Int(243006), ValueTable.Int(243010));
            this.Pa_LBack.Name = StringTable.Get(155983);
            this.Pa_LBack.Size = new System.Drawing.Size(ValueTable.Int(243014), ValueTable.Int(243018));
            this.Pa_LBack.TabIndex = ValueTable.Int(243022);
            this.Pa_LBack.Visible = ValueTable.Int(243026) != 0;
            // 
            // Pa_RBack
            // 
            this.Pa_RBack.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243030);
            this.Pa_RBack.Location = new System.Drawing.Point(ValueTable.Int(243034), ValueTable.Int(243038));
            this.Pa_RBack.Name = StringTable.Get(155944);
            this.Pa_RBack.Size = new System.Drawing.Size(ValueTable.Int(243042), ValueTable.Int(243046));
            this.Pa_RBack.TabIndex = ValueTable.Int(243050);
            this.Pa_RBack.Visible = ValueTable.Int(243054) != 0;
            // 
            // La_ProcessStatus
            // 
            this.La_ProcessStatus.BackColor = System.Drawing.Color.Transparent;
            this.La_ProcessStatus.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243058), (System.Drawing.FontStyle)ValueTable.Int(243062), (System.Drawing.GraphicsUnit)ValueTable.Int(243066), (byte)ValueTable.Int(243070));
            this.La_ProcessStatus.ForeColor = System.Drawing.Color.Red;
            this.La_ProcessStatus.Location = new System.Drawing.Point(ValueTable.Int(243074), ValueTable.Int(243078));
            this.La_ProcessStatus.Name = StringTable.Get(155876);
            this.La_ProcessStatus.Size = new System.Drawing.Size(ValueTable.Int(243082), ValueTable.Int(243086));
            this.La_ProcessStatus.TabIndex = ValueTable.Int(243090);
            this.La_ProcessStatus.Text = StringTable.Get(155903);
            this.La_ProcessStatus.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(ValueTable.Int(243094));
            this.La_ProcessStatus.Visible = ValueTable.Int(243098) != 0;
            // 
            // Pr_Top
            // 
            this.Pr_Top.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Pr_Top.Location = new System.Drawing.Point(ValueTable.Int(243102), ValueTable.Int(243106));
            this.Pr_Top.Name = StringTable.Get(155859);
            this.Pr_Top.Size = new System.Drawing.Size(ValueTable.Int(243110), ValueTable.Int(243114));
            this.Pr_Top.Step = ValueTable.Int(243118);
            this.Pr_Top.Style = (System.Windows.Forms.ProgressBarStyle)ValueTable.Int(243122);
            this.Pr_Top.TabIndex = ValueTable.Int(243126);
            this.Pr_Top.Visible = ValueTable.Int(243130) != 0;
            // 
            // Pr_Main
            // 
            this.Pr_Main.BackColor = System.Drawing.Color.White;
            this.Pr_Main.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243134);
            this.Pr_Main.Controls.Add(this.Pro_Process);
            this.Pr_Main.Controls.Add(this.La_NumberLoadingFields);
            this.Pr_Main.Controls.Add(this.La_NumberLoad);
            this.Pr_Main.ForeColor = System.Drawing.Color.Red;
            this.Pr_Main.Location = new System.Drawing.Point(ValueTable.Int(243138), ValueTable.Int(243142));
            this.Pr_Main.Name = StringTable.Get(155644);
            this.Pr_Main.Size = new System.Drawing.Size(ValueTable.Int(243146), ValueTable.Int(243150));
            this.Pr_Main.TabIndex = ValueTable.Int(243154);
            this.Pr_Main.Visible = ValueTable.Int(243158) != 0;
            // 
            // Pro_Process
            // 
            this.Pro_Process.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Pro_Process.Location = new System.Drawing.Point(ValueTable.Int(243162), ValueTable.Int(243166));
            this.Pro_Process.Name = StringTable.Get(155665);
            this.Pro_Process.Size = new System.Drawing.Size(ValueTable.Int(243170), ValueTable.Int(243174));
            this.Pro_Process.Step = ValueTable.Int(243178);
            this.Pro_Process.Style = (System.Windows.Forms.ProgressBarStyle)ValueTable.Int(243182);
            this.Pro_Process.TabIndex = ValueTable.Int(243186);
            // 
            // La_NumberLoadingFields
            // 
            this.La_NumberLoadingFields.AutoSize = ValueTable.Int(243190) != 0;
            this.La_NumberLoadingFields.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243194), (System.Drawing.FontStyle)ValueTable.Int(243198), (System.Drawing.GraphicsUnit)ValueTable.Int(243202), (byte)ValueTable.Int(243206));
            this.La_NumberLoadingFields.Location = new System.Drawing.Point(ValueTable.Int(243210), ValueTable.Int(243214));
            this.La_NumberLoadingFields.Name = StringTable.Get(11453);
            this.La_NumberLoadingFields.Size = new System.Drawing.Size(ValueTable.Int(243218), ValueTable.Int(243222));
            this.La_NumberLoadingFields.TabIndex = ValueTable.Int(243226);
            this.La_NumberLoadingFields.Text = StringTable.Get(155684);
            // 
            // La_NumberLoad
            // 
            this.La_NumberLoad.AutoSize = ValueTable.Int(243230) != 0;
            this.La_NumberLoad.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243234), (System.Drawing.FontStyle)ValueTable.Int(243238), (System.Drawing.GraphicsUnit)ValueTable.Int(243242), (byte)ValueTable.Int(243246));
            this.La_NumberLoad.Location = new System.Drawing.Point(ValueTable.Int(243250), ValueTable.Int(243254));
            this.La_NumberLoad.Name = StringTable.Get(155755);
            this.La_NumberLoad.Size = new System.Drawing.Size(ValueTable.Int(243258), ValueTable.Int(243262));
            this.La_NumberLoad.TabIndex = ValueTable.Int(243266);
            this.La_NumberLoad.Text = StringTable.Get(36393);
            // 
            // Gb_Error
            // 
            this.Gb_Error.Controls.Add(this.La_Error);
            this.Gb_Error.Controls.Add(this.La_ErrorValue);
            this.Gb_Error.Controls.Add(this.La_ErrorNote);
            this.Gb_Error.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243270), (System.Drawing.FontStyle)ValueTable.Int(243274), (System.Drawing.GraphicsUnit)ValueTable.Int(243278), (byte)ValueTable.Int(243282));
            this.Gb_Error.ForeColor = System.Drawing.Color.Red;
            this.Gb_Error.Location = new System.Drawing.Point(ValueTable.Int(243286), ValueTable.Int(243290));
            this.Gb_Error.Name = StringTable.Get(105227);
            this.Gb_Error.Size = new System.Drawing.Size(ValueTable.Int(243294), ValueTable.Int(243298));
            this.Gb_Error.TabIndex = ValueTable.Int(243302);
            this.Gb_Error.TabStop = ValueTable.Int(243306) != 0;
            this.Gb_Error.Text = StringTable.Get(341787);
            // 
            // La_Error
            // 
            this.La_Error.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.La_Error.Font = CodeControlLayout.HiddenFont(StringTable.Get(9606), ValueTable.Float(243310), (System.Drawing.FontStyle)ValueTable.Int(243314), (System.Drawing.GraphicsUnit)ValueTable.Int(243318), (byte)ValueTable.Int(243322));
            this.La_Error.ForeColor = System.Drawing.Color.Red;
            this.La_Error.Location = new System.Drawing.Point(ValueTable.Int(243326), ValueTable.Int(243330));
            this.La_Error.Name = StringTable.Get(341810);
            this.La_Error.Size = new System.Drawing.Size(ValueTable.Int(243334), ValueTable.Int(243338));
            this.La_Error.TabIndex = ValueTable.Int(243342);
            this.La_Error.Text = StringTable.Get(338633);
            this.La_Error.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(ValueTable.Int(243346));
            // 
            // La_ErrorValue
            // 
            this.La_ErrorValue.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.La_ErrorValue.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243350);
            this.La_ErrorValue.Font = CodeControlLayout.HiddenFont(StringTable.Get(9606), ValueTable.Float(243354), (System.Drawing.FontStyle)ValueTable.Int(243358), (System.Drawing.GraphicsUnit)ValueTable.Int(243362), (byte)ValueTable.Int(243366));
            this.La_ErrorValue.ForeColor = System.Drawing.Color.Red;
            this.La_ErrorValue.Location = new System.Drawing.Point(ValueTable.Int(243370), ValueTable.Int(243374));
            this.La_ErrorValue.Name = StringTable.Get(341839);
            this.La_ErrorValue.Size = new System.Drawing.Size(ValueTable.Int(243378), ValueTable.Int(243382));
            this.La_ErrorValue.TabIndex = ValueTable.Int(243386);
            this.La_ErrorValue.Text = StringTable.Get(338514);
            this.La_ErrorValue.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(ValueTable.Int(243390));
            // 
            // La_ErrorNote
            // 
            this.La_ErrorNote.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.La_ErrorNote.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243394);
            this.La_ErrorNote.Font = CodeControlLayout.HiddenFont(StringTable.Get(9606), ValueTable.Float(243398), (System.Drawing.FontStyle)ValueTable.Int(243402), (System.Drawing.GraphicsUnit)ValueTable.Int(243406), (byte)ValueTable.Int(243410));
            this.La_ErrorNote.ForeColor = System.Drawing.Color.Red;
            this.La_ErrorNote.Location = new System.Drawing.Point(ValueTable.Int(243414), ValueTable.Int(243418));
            this.La_ErrorNote.Name = StringTable.Get(341868);
            this.La_ErrorNote.Size = new System.Drawing.Size(ValueTable.Int(243422), ValueTable.Int(243426));
            this.La_ErrorNote.TabIndex = ValueTable.Int(243430);
            this.La_ErrorNote.Text = StringTable.Get(338594);
            this.La_ErrorNote.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(ValueTable.Int(243434));
            // 
            // Gb_Scene
            // 
            this.Gb_Scene.Controls.Add(this.La_RouteIDName);
            this.Gb_Scene.Controls.Add(this.La_RouteIDValue);
            this.Gb_Scene.Controls.Add(this.La_RouteIDNote);
            this.Gb_Scene.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243438), (System.Drawing.FontStyle)ValueTable.Int(243442), (System.Drawing.GraphicsUnit)ValueTable.Int(243446), (byte)ValueTable.Int(243450));
            this.Gb_Scene.ForeColor = System.Drawing.Color.Red;
            this.Gb_Scene.Location = new System.Drawing.Point(ValueTable.Int(243454), ValueTable.Int(243458));
            this.Gb_Scene.Name = StringTable.Get(110327);
            this.Gb_Scene.Size = new System.Drawing.Size(ValueTable.Int(243462), ValueTable.Int(243466));
            this.Gb_Scene.TabIndex = ValueTable.Int(243470);
            this.Gb_Scene.TabStop = ValueTable.Int(243474) != 0;
            this.Gb_Scene.Text = StringTable.Get(341907);
            // 
            // La_RouteIDName
            // 
            this.La_RouteIDName.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.La_RouteIDName.Font = CodeControlLayout.HiddenFont(StringTable.Get(9606), ValueTable.Float(243478), (System.Drawing.FontStyle)ValueTable.Int(243482), (System.Drawing.GraphicsUnit)ValueTable.Int(243486), (byte)ValueTable.Int(243490));
            this.La_RouteIDName.ForeColor = System.Drawing.Color.Red;
            this.La_RouteIDName.Location = new System.Drawing.Point(ValueTable.Int(243494), ValueTable.Int(243498));
            this.La_RouteIDName.Name = StringTable.Get(341934);
            this.La_RouteIDName.Size = new System.Drawing.Size(ValueTable.Int(243502), ValueTable.Int(243506));
            this.La_RouteIDName.TabIndex = ValueTable.Int(243510);
            this.La_RouteIDName.Text = StringTable.Get(338541);
            this.La_RouteIDName.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(ValueTable.Int(243514));
            // 
            // La_RouteIDValue
            // 
            this.La_RouteIDValue.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.La_RouteIDValue.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243518);
            this.La_RouteIDValue.Font = CodeControlLayout.HiddenFont(StringTable.Get(9606), ValueTable.Float(243522), (System.Drawing.FontStyle)ValueTable.Int(243526), (System.Drawing.GraphicsUnit)ValueTable.Int(243530), (byte)ValueTable.Int(243534));
            this.La_RouteIDValue.ForeColor = System.Drawing.Color.Red;
            this.La_RouteIDValue.Location = new System.Drawing.Point(ValueTable.Int(243538), ValueTable.Int(243542));
            this.La_RouteIDValue.Name = StringTable.Get(341967);
            this.La_RouteIDValue.Size = new System.Drawing.Size(ValueTable.Int(243546), ValueTable.Int(243550));
            this.La_RouteIDValue.TabIndex = ValueTable.Int(243554);
            this.La_RouteIDValue.Text = StringTable.Get(338514);
            this.La_RouteIDValue.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(ValueTable.Int(243558));
            // 
            // La_RouteIDNote
            // 
            this.La_RouteIDNote.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.La_RouteIDNote.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243562);
            this.La_RouteIDNote.Font = CodeControlLayout.HiddenFont(StringTable.Get(9606), ValueTable.Float(243566), (System.Drawing.FontStyle)ValueTable.Int(243570), (System.Drawing.GraphicsUnit)ValueTable.Int(243574), (byte)ValueTable.Int(243578));
            this.La_RouteIDNote.ForeColor = System.Drawing.Color.Red;
            this.La_RouteIDNote.Location = new System.Drawing.Point(ValueTable.Int(243582), ValueTable.Int(243586));
            this.La_RouteIDNote.Name = StringTable.Get(341998);
            this.La_RouteIDNote.Size = new System.Drawing.Size(ValueTable.Int(243590), ValueTable.Int(243594));
            this.La_RouteIDNote.TabIndex = ValueTable.Int(243598);
            this.La_RouteIDNote.Text = StringTable.Get(338471);
            this.La_RouteIDNote.TextAlign = CodeControlLayout.HiddenEnum<System.Drawing.ContentAlignment>(ValueTable.Int(243602));
            // 
            // Pa_l
            // 
            this.Pa_l.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Pa_l.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243606);
            this.Pa_l.Location = new System.Drawing.Point(ValueTable.Int(243610), ValueTable.Int(243614));
            this.Pa_l.Name = StringTable.Get(155462);
            this.Pa_l.Size = new System.Drawing.Size(ValueTable.Int(243618), ValueTable.Int(243622));
            this.Pa_l.TabIndex = ValueTable.Int(243626);
            // 
            // Bt_ReAmount
            // 
            this.Bt_ReAmount.BackColor = System.Drawing.Color.FromArgb(ValueTable.Int(243630), ValueTable.Int(243634), ValueTable.Int(243638));
            this.Bt_ReAmount.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243642), (System.Drawing.FontStyle)ValueTable.Int(243646), (System.Drawing.GraphicsUnit)ValueTable.Int(243650), (byte)ValueTable.Int(243654));
            this.Bt_ReAmount.ForeColor = System.Drawing.Color.Red;
            this.Bt_ReAmount.Location = new System.Drawing.Point(ValueTable.Int(243658), ValueTable.Int(243662));
            this.Bt_ReAmount.Name = StringTable.Get(16586);
            this.Bt_ReAmount.Size = new System.Drawing.Size(ValueTable.Int(243666), ValueTable.Int(243670));
            this.Bt_ReAmount.TabIndex = ValueTable.Int(243674);
            this.Bt_ReAmount.Text = StringTable.Get(16605);
            this.Bt_ReAmount.UseVisualStyleBackColor = ValueTable.Int(243678) != 0;
            // 
            // Bt_ControlAmount
            // 
            this.Bt_ControlAmount.BackColor = System.Drawing.Color.FromArgb(ValueTable.Int(243682), ValueTable.Int(243686), ValueTable.Int(243690));
            this.Bt_ControlAmount.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243694), (System.Drawing.FontStyle)ValueTable.Int(243698), (System.Drawing.GraphicsUnit)ValueTable.Int(243702), (byte)ValueTable.Int(243706));
            this.Bt_ControlAmount.ForeColor = System.Drawing.Color.Red;
            this.Bt_ControlAmount.Location = new System.Drawing.Point(ValueTable.Int(243710), ValueTable.Int(243714));
            this.Bt_ControlAmount.Name = StringTable.Get(11785);
            this.Bt_ControlAmount.Size = new System.Drawing.Size(ValueTable.Int(243718), ValueTable.Int(243722));
            this.Bt_ControlAmount.TabIndex = ValueTable.Int(243726);
            this.Bt_ControlAmount.Text = StringTable.Get(95465);
            this.Bt_ControlAmount.UseVisualStyleBackColor = ValueTable.Int(243730) != 0;
            // 
            // Pa_rBack
            // 
            this.Pa_rBack.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Pa_rBack.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243734);
            this.Pa_rBack.Location = new System.Drawing.Point(ValueTable.Int(243738), ValueTable.Int(243742));
            this.Pa_rBack.Name = StringTable.Get(155187);
            this.Pa_rBack.Size = new System.Drawing.Size(ValueTable.Int(243746), ValueTable.Int(243750));
            this.Pa_rBack.TabIndex = ValueTable.Int(243754);
            // 
            // Pic_Close
            // 
            // 
            // Pic_Cancel
            // 
            this.Pic_Cancel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Pic_Cancel.Image = Properties.Resources.Button_Delete_icon;
            this.Pic_Cancel.Location = new System.Drawing.Point(ValueTable.Int(243758), ValueTable.Int(243762));
            this.Pic_Cancel.Name = StringTable.Get(342041);
            this.Pic_Cancel.Size = new System.Drawing.Size(ValueTable.Int(243766), ValueTable.Int(243770));
            this.Pic_Cancel.SizeMode = (System.Windows.Forms.PictureBoxSizeMode)ValueTable.Int(243774);
            this.Pic_Cancel.TabIndex = ValueTable.Int(243778);
            this.Pic_Cancel.TabStop = ValueTable.Int(243782) != 0;
            // 
            // cLinkDongDuAn
            // 
            this.cLinkDongDuAn.AutoSize = ValueTable.Int(243786) != 0;
            this.cLinkDongDuAn.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243790), (System.Drawing.FontStyle)ValueTable.Int(243794), (System.Drawing.GraphicsUnit)ValueTable.Int(243798), (byte)ValueTable.Int(243802));
            this.cLinkDongDuAn.LinkBehavior = (System.Windows.Forms.LinkBehavior)ValueTable.Int(243806);
            this.cLinkDongDuAn.Location = new System.Drawing.Point(ValueTable.Int(243810), ValueTable.Int(243814));
            this.cLinkDongDuAn.Name = StringTable.Get(156306);
            this.cLinkDongDuAn.Size = new System.Drawing.Size(ValueTable.Int(243818), ValueTable.Int(243822));
            this.cLinkDongDuAn.TabIndex = ValueTable.Int(243826);
            this.cLinkDongDuAn.TabStop = ValueTable.Int(243830) != 0;
            this.cLinkDongDuAn.Text = StringTable.Get(156335);
            // 
            // Pa_Report_viewer
            // 
            this.Pa_Report_viewer.Controls.Add(this.crystalReportViewer2);
            this.Pa_Report_viewer.Location = new System.Drawing.Point(ValueTable.Int(243834), ValueTable.Int(243838));
            this.Pa_Report_viewer.Name = StringTable.Get(156380);
            this.Pa_Report_viewer.Size = new System.Drawing.Size(ValueTable.Int(243842), ValueTable.Int(243846));
            this.Pa_Report_viewer.TabIndex = ValueTable.Int(243850);
            // 
            // crystalReportViewer2
            // 
            this.crystalReportViewer2.ActiveViewIndex = ValueTable.Int(243854);
            this.crystalReportViewer2.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243858);
            this.crystalReportViewer2.Cursor = System.Windows.Forms.Cursors.Default;
            this.crystalReportViewer2.Dock = (System.Windows.Forms.DockStyle)ValueTable.Int(243862);
            this.crystalReportViewer2.Location = new System.Drawing.Point(ValueTable.Int(243866), ValueTable.Int(243870));
            this.crystalReportViewer2.Name = StringTable.Get(156401);
            this.crystalReportViewer2.SelectionFormula = "";
            this.crystalReportViewer2.Size = new System.Drawing.Size(ValueTable.Int(243874), ValueTable.Int(243878));
            this.crystalReportViewer2.TabIndex = ValueTable.Int(243882);
            this.crystalReportViewer2.ViewTimeSelectionFormula = "";
            // 
            // Pa_LastUpdate
            // 
            this.Pa_LastUpdate.BorderStyle = (System.Windows.Forms.BorderStyle)ValueTable.Int(243886);
            this.Pa_LastUpdate.Controls.Add(this.cLinkProjectClose);
            this.Pa_LastUpdate.Location = new System.Drawing.Point(ValueTable.Int(243890), ValueTable.Int(243894));
            this.Pa_LastUpdate.Name = StringTable.Get(342062);
            this.Pa_LastUpdate.Size = new System.Drawing.Size(ValueTable.Int(243898), ValueTable.Int(243902));
            this.Pa_LastUpdate.TabIndex = ValueTable.Int(243906);
            this.Pa_LastUpdate.Visible = ValueTable.Int(243910) != 0;
            // 
            // cLinkProjectClose
            // 
            this.cLinkProjectClose.AutoSize = ValueTable.Int(243914) != 0;
            this.cLinkProjectClose.Font = CodeControlLayout.HiddenFont(StringTable.Get(8975), ValueTable.Float(243918), (System.Drawing.FontStyle)ValueTable.Int(243922), (System.Drawing.GraphicsUnit)ValueTable.Int(243926), (byte)ValueTable.Int(243930));
            this.cLinkProjectClose.Location = new System.Drawing.Point(ValueTable.Int(243934), ValueTable.Int(243938));
            this.cLinkProjectClose.Name = StringTable.Get(342091);
            this.cLinkProjectClose.Size = new System.Drawing.Size(ValueTable.Int(243942), ValueTable.Int(243946));
            this.cLinkProjectClose.TabIndex = ValueTable.Int(243950);
            this.cLinkProjectClose.TabStop = ValueTable.Int(243954) != 0;
            this.cLinkProjectClose.Text = StringTable.Get(29121);
            // 
            // bgRefreshTransfer
            // 
            // 
            // bg2
            // 
            // 
            // CbChietTinh
            // 
            this.CbChietTinh.AutoSize = ValueTable.Int(243958) != 0;
            this.CbChietTinh.Font = CodeControlLayout.HiddenFont(StringTable.Get(9645), ValueTable.Float(243962), (System.Drawing.FontStyle)ValueTable.Int(243966), (System.Drawing.GraphicsUnit)ValueTable.Int(243970), (byte)ValueTable.Int(243974));
            this.CbChietTinh.Location = new System.Drawing.Point(ValueTable.Int(243978), ValueTable.Int(243982));
            this.CbChietTinh.Name = StringTable.Get(156498);
            this.CbChietTinh.Size = new System.Drawing.Size(ValueTable.Int(243986), ValueTable.Int(243990));
            this.CbChietTinh.TabIndex = ValueTable.Int(243994);
            this.CbChietTinh.Text = StringTable.Get(156533);
            this.CbChietTinh.UseVisualStyleBackColor = ValueTable.Int(243998) != 0;
            // 
            // ITSRouteTransfer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(ValueTable.Float(244002), ValueTable.Float(244006));
            this.AutoScaleMode = (System.Windows.Forms.AutoScaleMode)ValueTable.Int(244010);
            this.ClientSize = new System.Drawing.Size(ValueTable.Int(244014), ValueTable.Int(244018));
            this.ControlBox = ValueTable.Int(244022) != 0;
            this.Controls.Add(this.CbChietTinh);
            this.Controls.Add(this.Pa_LastUpdate);
            this.Controls.Add(this.Pa_Report_viewer);
            this.Controls.Add(this.cLinkDongDuAn);
            this.Controls.Add(this.Pic_Cancel);
            this.Controls.Add(this.Bt_AmountError);
            this.Controls.Add(this.Pa_LBack);
            this.Controls.Add(this.Pa_RBack);
            this.Controls.Add(this.La_ProcessStatus);
            this.Controls.Add(this.Pr_Top);
            this.Controls.Add(this.Pr_Main);
            this.Controls.Add(this.Gb_Error);
            this.Controls.Add(this.Gb_Scene);
            this.Controls.Add(this.Pa_l);
            this.Controls.Add(this.Bt_ReAmount);
            this.Controls.Add(this.Bt_ControlAmount);
            this.Controls.Add(this.Pa_rBack);
            this.Controls.Add(this.GB_Ngay);
            this.Controls.Add(this.Gb_NguoiHD);
            this.Controls.Add(this.La_Top);
            // 
            // route transfer: the source trip (route, from, to, date, time, Show) on the first row,
            // the target trip (route, date, time, Show) on the second, the two seat charts side by
            // side and the request buttons under them. The plainest layout: the hidden tables
            // hold the real one.
            // 
            this.ClientSize = new System.Drawing.Size(984, 520);
            this.cmbSourceRoute.SetBounds(8, 8, 200, 24);
            this.cmbTransferFromCity.SetBounds(212, 8, 150, 24);
            this.cmbTransferToCity.SetBounds(366, 8, 150, 24);
            this.dtpSourceDate.SetBounds(520, 8, 130, 24);
            this.cmbSourceTime.SetBounds(654, 8, 110, 24);
            this.btnShowSource.SetBounds(768, 8, 90, 24);
            this.btnShowSource.Text = "Show";
            this.cmbTargetRoute.SetBounds(8, 40, 200, 24);
            this.dtpTargetDate.SetBounds(520, 40, 130, 24);
            this.cmbTargetTime.SetBounds(654, 40, 110, 24);
            this.btnShowTarget.SetBounds(768, 40, 90, 24);
            this.btnShowTarget.Text = "Show";
            this.SeatPanel_11.SetBounds(8, 72, 480, 400);
            this.SeatPanel_22.SetBounds(8, 72, 480, 400);
            this.SeatPanel_33.SetBounds(496, 72, 480, 400);
            this.SeatPanel_44.SetBounds(496, 72, 480, 400);
            this.btnChangeRouteSeating01.SetBounds(8, 480, 120, 28);
            this.btnChangeRouteSeating01.Text = "Move Seat";
            this.btnSaveRouteTransfer.SetBounds(132, 480, 120, 28);
            this.btnSaveRouteTransfer.Text = "Save";
            this.btnCancelRouteTransfer.SetBounds(256, 480, 120, 28);
            this.btnCancelRouteTransfer.Text = "Cancel";
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.cmbSourceRoute, this.cmbTransferFromCity, this.cmbTransferToCity, this.dtpSourceDate, this.cmbSourceTime, this.btnShowSource,
                this.cmbTargetRoute, this.dtpTargetDate, this.cmbTargetTime, this.btnShowTarget,
                this.SeatPanel_11, this.SeatPanel_22, this.SeatPanel_33, this.SeatPanel_44, this.btnChangeRouteSeating01, this.btnSaveRouteTransfer, this.btnCancelRouteTransfer });
            // The route, city, time and date lists that the load (ITSRouteTransfer_Load) fills
            // under their plain names are these source-trip controls.
            this.cboRoute = this.cmbSourceRoute;
            this.cboFromCity = this.cmbTransferFromCity;
            this.cboToCity = this.cmbTransferToCity;
            this.cboRouteTimings = this.cmbSourceTime;
            this.dtpQBTDate = this.dtpSourceDate;
            this.ActiveControl = this.cmbSourceRoute;
            this.cmbSourceRoute.SelectionChangeCommitted += new System.EventHandler(this.cmbSourceRoute_SelectionChangeCommitted);
            this.cmbTransferFromCity.SelectionChangeCommitted += new System.EventHandler(this.cmbTransferFromCity_SelectionChangeCommitted);
            this.cmbTransferToCity.SelectionChangeCommitted += new System.EventHandler(this.cmbTransferToCity_SelectionChangeCommitted);
            this.dtpSourceDate.ValueChanged += new System.EventHandler(this.dtpSourceDate_ValueChanged);
            this.cmbSourceTime.SelectionChangeCommitted += new System.EventHandler(this.cmbSourceTime_SelectionChangeCommitted);
            this.cmbSourceTime.SelectionChangeCommitted += new System.EventHandler(this.cmbSourceTime_EnableShowTarget);
            this.btnShowSource.Click += new System.EventHandler(this.btnShowSource_Click);
            this.cmbTargetRoute.SelectionChangeCommitted += new System.EventHandler(this.cmbTargetRoute_SelectionChangeCommitted);
            this.btnShowTarget.Click += new System.EventHandler(this.btnShowTarget_Click);
            this.btnChangeRouteSeating01.MouseClick += new System.Windows.Forms.MouseEventHandler(this.btnChangeRouteSeating01_Click);
            this.btnSaveRouteTransfer.Click += new System.EventHandler(this.btnSaveRouteTransfer_Click);
            this.btnCancelRouteTransfer.Click += new System.EventHandler(this.btnCancelRouteTransfer_Click);
            this.FormBorderStyle = (System.Windows.Forms.FormBorderStyle)ValueTable.Int(244026);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.Get(9094))));
            this.KeyPreview = ValueTable.Int(244030) != 0;
            // Ctrl+P (the transfer-report filter) is read by the window's own KeyDown; the hidden
            // table's value reads false.
            this.KeyPreview = true;
            this.MaximizeBox = ValueTable.Int(244034) != 0;
            this.Name = StringTable.Get(342110);
            this.StartPosition = (System.Windows.Forms.FormStartPosition)ValueTable.Int(244038);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ITSRouteTransfer_FormClosed);
            this.Load += new System.EventHandler(this.ITSRouteTransfer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ITSRouteTransfer_KeyDown);
            this.GB_Ngay.ResumeLayout(ValueTable.Int(244042) != 0);
            this.GB_Ngay.PerformLayout();
            this.Gb_NguoiHD.ResumeLayout(ValueTable.Int(244046) != 0);
            this.Gb_NguoiHD.PerformLayout();
            this.Pr_Main.ResumeLayout(ValueTable.Int(244050) != 0);
            this.Pr_Main.PerformLayout();
            this.Gb_Error.ResumeLayout(ValueTable.Int(244054) != 0);
            this.Gb_Scene.ResumeLayout(ValueTable.Int(244058) != 0);
            ((System.ComponentModel.ISupportInitialize)(this.Pic_Cancel)).EndInit();
            this.Pa_Report_viewer.ResumeLayout(ValueTable.Int(244062) != 0);
            this.Pa_LastUpdate.ResumeLayout(ValueTable.Int(244066) != 0);
            this.Pa_LastUpdate.PerformLayout();
            this.ResumeLayout(ValueTable.Int(244070) != 0);
            this.PerformLayout();

        }
    }
}
