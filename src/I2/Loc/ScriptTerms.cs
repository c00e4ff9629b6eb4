/*
 * Each constant names a localization term, and its value is the same text as its name, so code can
 * pass the constant wherever a term string is expected. The prefix groups terms by screen or
 * system: account sign-in, purchase receipts, input prompts, start screen, system messages and
 * title screen.
 */
namespace I2.Loc
{
    public static class ScriptTerms
    {
        public const string ACC_SignInFail = "ACC_SignInFail";
        public const string ACC_SignInSuccess = "ACC_SignInSuccess";
        public const string ACC_SigningIn = "ACC_SigningIn";
        public const string ACC_SkipSignIn = "ACC_SkipSignIn";
        public const string IAP_CheckReceipts = "IAP_CheckReceipts";
        public const string IAP_NoReceipt = "IAP_NoReceipt";
        public const string IAP_ReceiptConfirmed = "IAP_ReceiptConfirmed";
        public const string IAP_ReceiptTimeout = "IAP_ReceiptTimeout";
        public const string INPUT_ClickToStart = "INPUT_ClickToStart";
        public const string INPUT_PressAnyButton = "INPUT_PressAnyButton";
        public const string INPUT_TapToStart = "INPUT_TapToStart";
        public const string START_AGameBy = "START_AGameBy";
        public const string SYS_Initialising = "SYS_Initialising";
        public const string SYS_Loading = "SYS_Loading";
        public const string SYS_Version = "SYS_Version";
        /// <summary>
        /// TitleScreen looks up this term and TITLE_MyBestScore by literal strings; for this one it
        /// replaces "##" in the translation with the top scorer's name, so the translated text must
        /// keep that marker.
        /// </summary>
        public const string TITLE_HighScoreBy = "TITLE_HighScoreBy";
        public const string TITLE_MyBestScore = "TITLE_MyBestScore";
    }
}
