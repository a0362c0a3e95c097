/*
 * Holds one question record with four answer options and a separate answer string, keyed by two
 * integer ids; the properties only store and return their fields.
 */
namespace TelsaRio.Class.Properties
{
    public class Prop_AdminQuestions
    {
        private int _EM_ID;
        private int _AFM_ID;
        private string _AFM_Questions;
        private string _AFM_Ans1;
        private string _AFM_Ans2;
        private string _AFM_Ans3;
        private string _AFM_Ans4;
        /// <summary>
        /// All string fields start as null because the constructor sets nothing, and AFM_Answer is
        /// not checked against the four options, so any text is accepted, including text that
        /// matches none of them.
        /// </summary>
        private string _AFM_Answer;

        public Prop_AdminQuestions()
        { 
        }
        public int EM_ID
        {
            get { return _EM_ID; }
            set { _EM_ID = value; }
        }
        public int AFM_ID
        {
            get { return _AFM_ID; }
            set { _AFM_ID = value; }
        }
        public string AFM_Questions
        {
            get { return _AFM_Questions; }
            set { _AFM_Questions = value; }
        }
        public string AFM_Ans1
        {
            get { return _AFM_Ans1; }
            set { _AFM_Ans1 = value; }
        }
        public string AFM_Ans2 
        {
            get { return _AFM_Ans2; }
            set { _AFM_Ans2 = value; }
        }
        public string AFM_Ans3 
        {
            get { return _AFM_Ans3; }
            set { _AFM_Ans3 = value; }
        }
        public string AFM_Ans4 
        {
            get { return _AFM_Ans4; }
            set { _AFM_Ans4 = value; }
        }
        public string AFM_Answer 
        {
            get { return _AFM_Answer; }
            set { _AFM_Answer = value; }
        }
    }
}
