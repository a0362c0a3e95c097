namespace TelsaRio
{
    /// <summary>
    ///  اختیارات سایر شرکتها
    /// </summary>
    public class PROP_OtherCompanyRights
    {
        #region مشاهده صورتحساب طرف حساب 

        /// <summary>
        /// Every flag in this class is a plain bool with no initializer, so a new instance grants
        /// nothing: every statement view, every transfer action and every extra right starts as
        /// false until a caller sets it.
        /// </summary>
        private bool _OCBR_Confirm;
        /// <summary>
        /// مشاهده صورتحساب رزرو تأیید شده
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_Confirm
        {
            // The properties only store and return their backing field. Nothing here checks one
            // flag against another, so any combination can be assigned and read back unchanged.
            get { return _OCBR_Confirm; }
            set { _OCBR_Confirm = value; }
        }

        private bool _OCBR_Phone;
        /// <summary>
        /// مشاهده صورتحساب رزرو تلفنی
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_Phone
        {
            get { return _OCBR_Phone; }
            set { _OCBR_Phone = value; }
        }

        private bool _OCBR_Agent;
        /// <summary>
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_Agent
        {
            get { return _OCBR_Agent; }
            set { _OCBR_Agent = value; }
        }

        private bool _OCBR_Branch;
        /// <summary>
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_Branch
        {
            get { return _OCBR_Branch; }
            set { _OCBR_Branch = value; }
        }

        private bool _OCBR_Guest;
        /// <summary>
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_Guest
        {
            get { return _OCBR_Guest; }
            set { _OCBR_Guest = value; }
        }

        private bool _OCBR_BankCard;
        /// <summary>
        /// مشاهده صورتحساب رزرو اینترنتی
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_BankCard
        {
            get { return _OCBR_BankCard; }
            set { _OCBR_BankCard = value; }
        }

        private bool _OCBR_CompanyCard;
        /// <summary>
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_CompanyCard
        {
            get { return _OCBR_CompanyCard; }
            set { _OCBR_CompanyCard = value; }
        }

        private bool _OCBR_AgentQuota;
        /// <summary>
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_AgentQuota
        {
            get { return _OCBR_AgentQuota; }
            set { _OCBR_AgentQuota = value; }
        }

        private bool _OCBR_Waiting;
        /// <summary>
        /// مشاهده صورتحساب رزرو در لیست انتظار
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_Waiting
        {
            get { return _OCBR_Waiting; }
            set { _OCBR_Waiting = value; }
        }

        private bool _OCBR_Open;
        /// <summary>
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_Open
        {
            get { return _OCBR_Open; }
            set { _OCBR_Open = value; }
        }

        private bool _OCBR_Wallet;
        /// <summary>
        /// true مشاهده 
        /// false عدم مشاهده
        /// </summary>
        public bool OCBR_Wallet
        {
            get { return _OCBR_Wallet; }
            set { _OCBR_Wallet = value; }
        }

        private bool _OCBR_RemotePayment;

        /// <summary>
        /// This statement flag has the same Create, Modify and Cancel set further down. Setting it
        /// does not change those three, and setting them does not change it.
        /// </summary>
        public bool OCBR_RemotePayment
        {
            get { return _OCBR_RemotePayment; }
            set { _OCBR_RemotePayment = value; }
        }


        #endregion

        #region مجوزهای مربوط به طرف حساب

        #region رزرواینزتینتی

        /// <summary>
        /// Each booking channel has three independent rights: Create, Modify and Cancel. The class
        /// does not require Create before Modify or Cancel, and it does not tie them to the
        /// matching statement view flag. For example, OCBR_Confirm_Cancel can be true while
        /// OCBR_Confirm and OCBR_Confirm_Create are both false.
        /// </summary>
        private bool _OCBR_Confirm_Create;
        /// <summary>
        /// ثبت جابجایی سفر در رزرو تأیید شده
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_Confirm_Create
        {
            get { return _OCBR_Confirm_Create; }
            set { _OCBR_Confirm_Create = value; }
        }

        private bool _OCBR_Confirm_Modify;
        /// <summary>
        /// تغییر جابجایی سفر در رزرو تأیید شده
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_Confirm_Modify
        {
            get { return _OCBR_Confirm_Modify; }
            set { _OCBR_Confirm_Modify = value; }
        }

        private bool _OCBR_Confirm_Cancel;
        /// <summary>
        /// لغو جابجایی سفر در رزرو تأیید شده
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_Confirm_Cancel
        {
            get { return _OCBR_Confirm_Cancel; }
            set { _OCBR_Confirm_Cancel = value; }
        }

        #endregion

        //----------------------

        #region رزرو تلفنی

        private bool _OCBR_Phone_Create;
        /// <summary>
        /// ثبت جابجایی سفر در رزرو تلفنی
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_Phone_Create
        {
            // This is the Create right of the phone booking channel. It follows the same Create,
            // Modify and Cancel pattern as the confirmed booking channel above.
            get { return _OCBR_Phone_Create; }
            set { _OCBR_Phone_Create = value; }
        }

        private bool _OCBR_Phone_Modify;
        /// <summary>
        /// تغییر جابجایی سفر در رزرو تلفنی
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_Phone_Modify
        {
            get { return _OCBR_Phone_Modify; }
            set { _OCBR_Phone_Modify = value; }
        }

        private bool _OCBR_Phone_Cancel;
        /// <summary>
        /// لغو جابجایی سفر در رزرو تلفنی
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_Phone_Cancel
        {
            get { return _OCBR_Phone_Cancel; }
            set { _OCBR_Phone_Cancel = value; }
        }

        #endregion

        //-------------------------

        #region نماینده

        private bool _OCBR_Agent_Create;
        /// <summary>
        /// ثبت جابجایی سفر نماینده
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_Agent_Create
        {
            // These agent rights are kept apart from OCBR_OnlineAgent*, OCBR_APIAgent* and
            // OCBR_B2CAgent*. A true value here grants nothing to those channels, and a true value
            // there grants nothing here.
            get { return _OCBR_Agent_Create; }
            set { _OCBR_Agent_Create = value; }
        }

        private bool _OCBR_Agent_Modify;
        /// <summary>
        /// تغییر جابجایی سفر نماینده
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_Agent_Modify
        {
            get { return _OCBR_Agent_Modify; }
            set { _OCBR_Agent_Modify = value; }
        }

        private bool _OCBR_Agent_Cancel;
        /// <summary>
        /// لغو جابجایی سفر نماینده
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_Agent_Cancel
        {
            get { return _OCBR_Agent_Cancel; }
            set { _OCBR_Agent_Cancel = value; }
        }

        #endregion

        //-----------------

        #region شعبه

        private bool _OCBR_Branch_Create;
        /// <summary>
        /// ثبت جابجایی سفر شعبه
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_Branch_Create
        {
            get { return _OCBR_Branch_Create; }
            set { _OCBR_Branch_Create = value; }
        }

        private bool _OCBR_Branch_Modify;
        /// <summary>
        /// تغییر جابجایی سفر شعبه
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_Branch_Modify
        {
            get { return _OCBR_Branch_Modify; }
            set { _OCBR_Branch_Modify = value; }
        }

        private bool _OCBR_Branch_Cancel;
        /// <summary>
        /// لغو جابجایی سفر شعبه
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_Branch_Cancel
        {
            get { return _OCBR_Branch_Cancel; }
            set { _OCBR_Branch_Cancel = value; }
        }

        #endregion

        //--------------------

        #region مهمان

        private bool _OCBR_Guest_Create;
        /// <summary>
        /// ثبت جابجایی سفر مهمان
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_Guest_Create
        {
            get { return _OCBR_Guest_Create; }
            set { _OCBR_Guest_Create = value; }
        }

        private bool _OCBR_Guest_Modify;
        /// <summary>
        /// تغییر جابجایی سفر مهمان
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_Guest_Modify
        {
            get { return _OCBR_Guest_Modify; }
            set { _OCBR_Guest_Modify = value; }
        }

        private bool _OCBR_Guest_Cancel;
        /// <summary>
        /// لغو جابجایی سفر مهمان
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_Guest_Cancel
        {
            get { return _OCBR_Guest_Cancel; }
            set { _OCBR_Guest_Cancel = value; }
        }

        #endregion

        //--------------------

        #region کارتهای بانکی

        private bool _OCBR_BankCard_Create;
        /// <summary>
        /// ثبت جابجایی سفر در کارتهای بانکی
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_BankCard_Create
        {
            get { return _OCBR_BankCard_Create; }
            set { _OCBR_BankCard_Create = value; }
        }

        private bool _OCBR_BankCard_Modify;
        /// <summary>
        /// تغییر جابجایی سفر در کارتهای بانکی
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_BankCard_Modify
        {
            get { return _OCBR_BankCard_Modify; }
            set { _OCBR_BankCard_Modify = value; }
        }

        private bool _OCBR_BankCard_Cancel;
        /// <summary>
        /// لغو جابجایی سفر در کازتهای بانکی
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_BankCard_Cancel
        {
            get { return _OCBR_BankCard_Cancel; }
            set { _OCBR_BankCard_Cancel = value; }
        }

        #endregion

        //---------------

        #region کارت اعتباری

        private bool _OCBR_CompanyCard_Create;
        /// <summary>
        /// ثبت جابجایی سفر در کارت های اعتباری
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_CompanyCard_Create
        {
            get { return _OCBR_CompanyCard_Create; }
            set { _OCBR_CompanyCard_Create = value; }
        }

        private bool _OCBR_CompanyCard_Modify;
        /// <summary>
        /// تغییر جابجایی سفر در کارت های اعتباری
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_CompanyCard_Modify
        {
            get { return _OCBR_CompanyCard_Modify; }
            set { _OCBR_CompanyCard_Modify = value; }
        }

        private bool _OCBR_CompanyCard_Cancel;
        /// <summary>
        /// لغو جابجایی سفر در کارت های اعتباری
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_CompanyCard_Cancel
        {
            get { return _OCBR_CompanyCard_Cancel; }
            set { _OCBR_CompanyCard_Cancel = value; }
        }

        #endregion

        //--------------

        #region توزیع سهمیه بین نمایندگان

        private bool _OCBR_AgentQuota_Create;
        /// <summary>
        /// ثبت جابجایی سفر در توزیع سهمیه بین نمایندگان
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_AgentQuota_Create
        {
            // The quota distribution rights are separate from the agent channel rights. Changing
            // OCBR_Agent_* does not affect these values.
            get { return _OCBR_AgentQuota_Create; }
            set { _OCBR_AgentQuota_Create = value; }
        }

        private bool _OCBR_AgentQuota_Modify;
        /// <summary>
        /// تغییر جابجایی سفر در توزیع سهمیه بین نمایندگان
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_AgentQuota_Modify
        {
            get { return _OCBR_AgentQuota_Modify; }
            set { _OCBR_AgentQuota_Modify = value; }
        }

        private bool _OCBR_AgentQuota_Cancel;
        /// <summary>
        /// لغو جابجایی سفر در توزیع سهمیه بین نمایندگان
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_AgentQuota_Cancel
        {
            get { return _OCBR_AgentQuota_Cancel; }
            set { _OCBR_AgentQuota_Cancel = value; }
        }

        #endregion

        //------------------

        #region رزرو در لیست انتظار

        private bool _OCBR_Waiting_Create;
        /// <summary>
        /// ثبت جابجایی سفر در رزرو در لیست انتظار
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_Waiting_Create
        {
            get { return _OCBR_Waiting_Create; }
            set { _OCBR_Waiting_Create = value; }
        }

        private bool _OCBR_Waiting_Modify;
        /// <summary>
        /// تغییر جابجایی سفر در رزرو در لیست انتظار
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_Waiting_Modify
        {
            get { return _OCBR_Waiting_Modify; }
            set { _OCBR_Waiting_Modify = value; }
        }

        private bool _OCBR_Waiting_Cancel;
        /// <summary>
        /// لغو جابجایی سفر در رزرو در لیست انتظار
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_Waiting_Cancel
        {
            get { return _OCBR_Waiting_Cancel; }
            set { _OCBR_Waiting_Cancel = value; }
        }

        #endregion

        //------------------

        #region رزرو درب باز

        private bool _OCBR_Open_Create;
        /// <summary>
        /// ثبت جابجایی سفر در رزرو درب باز
        /// true ثبت 
        /// false عدم ثبت
        /// </summary>
        public bool OCBR_Open_Create
        {
            get { return _OCBR_Open_Create; }
            set { _OCBR_Open_Create = value; }
        }

        private bool _OCBR_Open_Modify;
        /// <summary>
        /// تغییر جابجایی سفر در رزرو درب باز
        /// true تغییر 
        /// false عدم تغییر
        /// </summary>
        public bool OCBR_Open_Modify
        {
            get { return _OCBR_Open_Modify; }
            set { _OCBR_Open_Modify = value; }
        }

        private bool _OCBR_Open_Cancel;
        /// <summary>
        /// لغو جابجایی سفر در رزرو درب باز
        /// true لغو 
        /// false عدم لغو
        /// </summary>
        public bool OCBR_Open_Cancel
        {
            get { return _OCBR_Open_Cancel; }
            set { _OCBR_Open_Cancel = value; }
        }

        #endregion

        //------------------

        #region رزرواینترنتی نماینده

        private bool _OCBR_OnlineAgentCreate;
        /// <summary>
        /// ثبت جابجایی سفر در رزرواینترنتی نماینده
        /// </summary>
        public bool OCBR_OnlineAgentCreate
        {
            // Unlike the channels above, these names have no underscore before Create, Modify or
            // Cancel. Any code that reads flags by building names from a channel prefix has to
            // allow for both spellings.
            get { return _OCBR_OnlineAgentCreate; }
            set { _OCBR_OnlineAgentCreate = value; }
        }
        private bool _OCBR_OnlineAgentModify;
        /// <summary>
        /// تغییر جابجایی سفر در رزرو اینترنتی نماینده
        /// </summary>
        public bool OCBR_OnlineAgentModify
        {
            get { return _OCBR_OnlineAgentModify; }
            set { _OCBR_OnlineAgentModify = value; }
        }

        private bool _OCBR_OnlineAgentCancel;
        /// <summary>
        /// لغو جابجایی سفر در رزرو اینترنتی نماینده
        /// </summary>
        public bool OCBR_OnlineAgentCancel
        {
            get { return _OCBR_OnlineAgentCancel; }
            set { _OCBR_OnlineAgentCancel = value; }
        }

        #endregion

        //---------------

        #region نمایندگان متصل به API درون سازمانی

        private bool _OCBR_APIAgentCreate;
        /// <summary>
        /// ثبت جابجایی سفر در رزرو نمایندگان متصل به API درون سازمانی
        /// </summary>
        public bool OCBR_APIAgentCreate
        {
            // Rights for agents linked through the internal API, held apart from both the plain
            // agent and the online agent channels.
            get { return _OCBR_APIAgentCreate; }
            set { _OCBR_APIAgentCreate = value; }
        }
        private bool _OCBR_APIAgentModify;
        /// <summary>
        /// تغییر جابجایی سفر در رزرو نمایندگان متصل به API درون سازمانی
        /// </summary>
        public bool OCBR_APIAgentModify
        {
            get { return _OCBR_APIAgentModify; }
            set { _OCBR_APIAgentModify = value; }
        }
        private bool _OCBR_APIAgentCancel;
        /// <summary>
        /// لغوجابجایی سفر در رزرو نمایندگان متصل به API درون سازمانی
        /// </summary>
        public bool OCBR_APIAgentCancel
        {
            get { return _OCBR_APIAgentCancel; }
            set { _OCBR_APIAgentCancel = value; }
        }

        #endregion

        //------------------

        #region نمایندگان B2C متصل به API 

        private bool _OCBR_B2CAgentCreate;
        /// <summary>
        /// These three B2C agent flags have no descriptions of their own. They behave exactly like
        /// the other per-channel Create, Modify and Cancel triples.
        /// </summary>
        public bool OCBR_B2CAgentCreate
        {
            get { return _OCBR_B2CAgentCreate; }
            set { _OCBR_B2CAgentCreate = value; }
        }
        private bool _OCBR_B2CAgentModify;
        public bool OCBR_B2CAgentModify
        {
            get { return _OCBR_B2CAgentModify; }
            set { _OCBR_B2CAgentModify = value; }
        }
        private bool _OCBR_B2CAgentCancel;
        public bool OCBR_B2CAgentCancel
        {
            get { return _OCBR_B2CAgentCancel; }
            set { _OCBR_B2CAgentCancel = value; }
        }

        #endregion



        /// <summary>
        /// The remote payment transfer rights match OCBR_RemotePayment in the statement section,
        /// with no underscore before the action name.
        /// </summary>
        private bool _OCBR_RemotePaymentCreate;

        public bool OCBR_RemotePaymentCreate
        {
            get { return _OCBR_RemotePaymentCreate; }
            set { _OCBR_RemotePaymentCreate = value; }
        }

        private bool _OCBR_RemotePaymentModify;

        public bool OCBR_RemotePaymentModify
        {
            get { return _OCBR_RemotePaymentModify; }
            set { _OCBR_RemotePaymentModify = value; }
        }

        private bool _OCBR_RemotePaymentCancel;

        public bool OCBR_RemotePaymentCancel
        {
            get { return _OCBR_RemotePaymentCancel; }
            set { _OCBR_RemotePaymentCancel = value; }
        }


        //-------------------

        private bool _OCBR_AllowReprint;
        /// <summary>
        /// مجوز چاپ مجدد بلیط جابجا شده
        /// </summary>
        public bool OCBR_AllowReprint
        {
            // This only allows reprinting a ticket that has already been transferred. It does not
            // allow the transfer itself, which still depends on the channel flags.
            get { return _OCBR_AllowReprint; }
            set { _OCBR_AllowReprint = value; }
        }


        private bool _OCBR_ModifyonOtherRoute;
        /// <summary>
        /// اجازه جابجایی یک بلیط را به سفر دیگر آژانس دیگر ممکن می سازد
        /// </summary>
        public bool OCBR_ModifyonOtherRoute
        {
            // This allows moving a ticket onto a trip of another agency. It is held apart from
            // OCBR_AllowFromToCity, so one can be true while the other is false.
            get { return _OCBR_ModifyonOtherRoute; }
            set { _OCBR_ModifyonOtherRoute = value; }
        }

        private bool _OCBR_AllowFromToCity;
        /// <summary>
        /// اجازه تغییر شهر مبدا و مقصد در جابجایی
        /// </summary>
        public bool OCBR_AllowFromToCity
        {
            // This allows changing the origin and destination cities during a transfer. It is
            // independent of the fare right below.
            get { return _OCBR_AllowFromToCity; }
            set { _OCBR_AllowFromToCity = value; }
        }

        private bool _OS_AllowModifyCharge;
        /// <summary>
        /// اجازه ویرایش قیمت بلیط در جابجایی
        /// </summary>
        public bool OS_AllowModifyCharge
        {
            // This one uses the OS_ prefix rather than OCBR_, so it must be looked up by this
            // exact name. It allows editing the ticket price during a transfer.
            get { return _OS_AllowModifyCharge; }
            set { _OS_AllowModifyCharge = value; }
        }


        private bool _OCBR_AllowNonReported;
        /// <summary>
        /// اجازه جابجایی سفر با ریپورت نشده
        /// </summary>
        public bool OCBR_AllowNonReported
        {
            // This allows transferring to or from a trip that has not been reported. A false value
            // means no such transfer is granted.
            get { return _OCBR_AllowNonReported; }
            set { _OCBR_AllowNonReported = value; }
        }


        private bool _OCBR_StopBooking;
        /// <summary>
        /// دارای مجوز توقف فروش
        /// </summary>
        public bool OCBR_StopBooking
        {
            // The right to stop sales. It is not tied to any booking channel or transfer flag.
            get { return _OCBR_StopBooking; }
            set { _OCBR_StopBooking = value; }
        }



        private bool _OCBR_WalletCreate;
        /// <summary>
        /// ثبت تغییر سفر کیف پول
        /// </summary>
        public bool OCBR_WalletCreate
        {
            // The wallet transfer rights match OCBR_Wallet in the statement section and follow the
            // unseparated Create, Modify and Cancel naming.
            get { return _OCBR_WalletCreate; }
            set { _OCBR_WalletCreate = value; }
        }
        private bool _OCBR_WalletModify;
        /// <summary>
        /// تغییر سفر کیف پول
        /// </summary>
        public bool OCBR_WalletModify
        {
            get { return _OCBR_WalletModify; }
            set { _OCBR_WalletModify = value; }
        }

        private bool _OCBR_WalletCancel;
        /// <summary>
        /// لغو تغییر سفر کیف پول
        /// </summary>
        public bool OCBR_WalletCancel
        {
            get { return _OCBR_WalletCancel; }
            set { _OCBR_WalletCancel = value; }
        }


        //------------------

        private bool _OCBR_SentOwnBookingSMS;

        /// <summary>
        /// This flag has no description. Like every other flag in the class, it defaults to false.
        /// </summary>
        public bool OCBR_SentOwnBookingSMS
        {
            get { return _OCBR_SentOwnBookingSMS; }
            set { _OCBR_SentOwnBookingSMS = value; }
        }


        //-----

        public bool _OCBR_DisplayBookingTagToolTip;

        /// <summary>
        /// This property reads and writes _OCBR_DisplayBookingTagToolTip, which is itself public.
        /// Writing the field directly and writing through the property give the same stored value.
        /// </summary>
        public bool OCBR_DisplayBookingTagToolTip
        {
            get { return _OCBR_DisplayBookingTagToolTip; }
            set { _OCBR_DisplayBookingTagToolTip = value; }
        }


        #endregion
    }
}
