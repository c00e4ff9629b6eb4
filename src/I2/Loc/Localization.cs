/*
 * Enums shared by the localization namespace: spreadsheet update modes, language data flags,
 * per-translation flags that fit in a byte, and plural categories numbered zero to five.
 */
using UnityEngine;

namespace I2.Loc
{
    public enum eSpreadsheetUpdateMode
    {
        None        =0,
        Replace        ,
        Merge        ,
        AddNewTerms
    }

	public enum eLanguageDataFlags
	{
		DISABLED		= 1,
		KEEP_LOADED		= 2,
		NOT_LOADED		= 4
	}

    public enum TranslationFlag : byte
    {
        Normal = 0x1,
        AutoTranslated = 0x2
    }

    public enum ePluralType
    {
        Zero    = 0,
        One        = 1,
        Two        = 2,
        Few        = 3,
        Many    = 4,
        Plural    = 5
    }
}
