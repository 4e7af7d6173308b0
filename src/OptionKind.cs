/// <summary>
/// Each option has an explicit uint value, so reordering the members changes none of them.
/// </summary>
internal enum OptionKind : uint
{
	OptionA = 2376147223u,
	OptionB = 1957895139u,
	OptionC = 966099553u,
	OptionD = 1930537175u,
	OptionE = 2333203615u,
	OptionF = 1410457948u,
	OptionG = 781617433u,
	OptionH = 2905328666u,
	OptionI = 1245041746u
}
