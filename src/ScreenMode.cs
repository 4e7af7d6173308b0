/// <summary>
/// Four screen modes, each with an explicit non-sequential uint value.
/// </summary>
internal enum ScreenMode : uint
{
	PauseMap = 227584209u,
	Legend = 2794804692u,
	Embedded = 2292057362u,
	Radar = 3103374064u
}
