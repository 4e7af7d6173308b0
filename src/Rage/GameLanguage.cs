/*
 * Lists the supported game languages, numbered from English at zero in declared order.
 */
namespace Rage
{
	public enum GameLanguage
	{
		English,
		French,
		German,
		Italian,
		Spanish,
		Portuguese,
		Polish,
		Russian,
		Korean,
		ChineseTraditional,
		Japanese,
		MexicanSpanish,
		ChineseSimplified
	}
}
