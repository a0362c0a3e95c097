/*
 * Holds the name parts used by the hold, cancel and registration methods of ITSDatabase, which
 * build each procedure name, parameter name and log prefix by joining TID with one IDS field.
 * Being static readonly, they can be set only by an initializer or a static constructor of
 * ITSDatabase.
 */
namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        // Procedure and parameter names of ITSDatabase.HoldAndCancel.cs, kept by the obfuscator as fields whose
        // values are hidden: declared under those names, their values are not available (null).
        private static readonly string TID;
        /// <summary>
        /// IDS212706 names the company id parameter in InsertTempHold, ReleaseTempHold,
        /// InsertRecordForPcRegister and BookingCancel, so one change affects all four.
        /// </summary>
        private static readonly string IDS114392, IDS130726, IDS146103, IDS174483, IDS176098, IDS183718;
        private static readonly string IDS184762, IDS212706, IDS213731, IDS229259, IDS261309, IDS268576;
        private static readonly string IDS280959, IDS291797, IDS293024, IDS310179, IDS318917, IDS356565;
        private static readonly string IDS377245, IDS385429, IDS387979, IDS396924, IDS398106, IDS411701;
        private static readonly string IDS421662, IDS423454, IDS436517, IDS441938, IDS484923, IDS493134;
        private static readonly string IDS496484, IDS527605, IDS543362, IDS558114, IDS595015, IDS623840;
        private static readonly string IDS636827, IDS650434, IDS666683, IDS703456, IDS715535, IDS715620;
        private static readonly string IDS735977, IDS752749, IDS757720, IDS767769, IDS784894, IDS784909;
        private static readonly string IDS791161, IDS799903, IDS822716, IDS836818, IDS842059, IDS843062;
        /// <summary>
        /// BookingCancel also uses TID + IDS921126 as the column name read from dtAdminUserLogin.
        /// </summary>
        private static readonly string IDS865637, IDS866935, IDS873763, IDS874623, IDS921126, IDS931665;
        private static readonly string IDS947222, IDS954950, IDS961129, IDS976176, IDS976370;
    }
}
