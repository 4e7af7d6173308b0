/*
 * Saddle presets with explicit values 0 to 7, so their order and numbers stay fixed.
 */
namespace Rage
{
	public enum SaddlePreset
	{
		KnellerMotherHubbardSaddle = 0,
LumleyRanchCutterSaddle = 1,
KnellerDakotaSaddle = 2,
StengerRopingSaddle = 3,
GerdenTrailSaddle = 4,
LumleyMcClellandSaddle = 5,
GerdenVaqueroSaddle = 6,
NuevoParaiso = 7
	}
}
